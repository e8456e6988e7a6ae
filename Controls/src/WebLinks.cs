/*
 * Builds an exchange web-links menu whose entries depend on the OMS vendor and opens the chosen
 * link from FeatureMaster.WebLinks. Each DropDownOpening clears and rebuilds the items, so the
 * vendor is checked every time the menu opens. Items carry their enum position in Tag. Positions 0
 * to 2 are NSE, BSE and MCX in both enums, but position 3 differs, so DisplayMenu checks the
 * vendor again to choose between SEBI and NCDEX.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using AppLogs;
using Core;
using WL;
using Images;
using Strings;

namespace Controls
{
    public class WebLinks
    {
        /// <summary>
        /// Entries for BELDAVEX and CLIQUE; members must stay in the order that DisplayMenu's cases
        /// expect.
        /// </summary>
        private enum WLType
        {
            NSE, BSE, MCX, SEBI
        } 

        /// <summary>
        /// Entries for Nortavio; shares its first three positions with WLType and puts NCDEX at
        /// position 3.
        /// </summary>
        private enum WLTypeNortavio
        {
            NSE, BSE, MCX, NCDEX
        }
       
        private static CMenu _menu;
        private static ToolStripMenuItem _mit;

        public static CMenu MakeMenu(string menuname)
        {
            _menu = new CMenu(menuname);
            _menu.Image = Images.Images.Get(menuname);
            _menu.DropDownOpening += menu_DropDownOpening;
            menu_DropDownOpening(_menu, EventArgs.Empty);
            return _menu;
        }

        private static void menu_DropDownOpening(object sender, EventArgs e)
        {
            _menu.DropDownItems.Clear();

            // Nortavio gets the NCDEX list, while BELDAVEX and CLIQUE get the SEBI list; any other
            // vendor gets an empty submenu.
            if (TradeFactory.OmsVendorInitialized == OmsVendor.Nortavio)
            {
                int cntfylist = Enum.GetNames(typeof(WLTypeNortavio)).Length;
                for (int i = 0; i < cntfylist; i++)
                {
                    // Enum.Parse on the numeric string gives the member with that value, e.g. i =
                    // 3 gives NCDEX, whose name keys the localized label.
                    _mit = new ToolStripMenuItem(Strings.Strings.Get(Enum.Parse(typeof(WLTypeNortavio), i.ToString()).ToString()));
                    _mit.Tag = i;

                    _mit.Click += weblink;
                    _menu.DropDownItems.Add(_mit);
                }
            }
            else if (TradeFactory.OmsVendorInitialized == OmsVendor.BELDAVEX)
            {
                int cnt = Enum.GetNames(typeof(WLType)).Length;
                for (int i = 0; i < cnt; i++)
                {
                    _mit = new ToolStripMenuItem(Strings.Strings.Get(Enum.Parse(typeof(WLType), i.ToString()).ToString()));
                    _mit.Tag = i;

                    _mit.Click += weblink;
                    _menu.DropDownItems.Add(_mit);
                }
            }
            else if (TradeFactory.OmsVendorInitialized == OmsVendor.CLIQUE)
            {
                int cntcq = Enum.GetNames(typeof(WLType)).Length;
                for (int i = 0; i < cntcq; i++)
                {
                    _mit = new ToolStripMenuItem(Strings.Strings.Get(Enum.Parse(typeof(WLType), i.ToString()).ToString()));
                    _mit.Tag = i;

                    _mit.Click += weblink;
                    _menu.DropDownItems.Add(_mit);
                }
            }
        }

        private static void weblink(object src, EventArgs e)
        {
            ToolStripMenuItem mit = src as ToolStripMenuItem;
            if (mit == null) return;
            // Tag was stored as the loop index, so parsing its text gives back the enum position.
            DisplayMenu(Int32.Parse(mit.Tag.ToString()));
        }

        private static void DisplayMenu(int submenuId)
        {
            switch (submenuId)
            {
                case 0:                   
                    // Positions 0 to 2 open the same keys for every vendor.
                    System.Diagnostics.Process.Start(FeatureMaster.WebLinks["NSE"]);                    
                    break;
                case 1:
                    System.Diagnostics.Process.Start(FeatureMaster.WebLinks["BSE"]);
                    break;
                case 2:
                    System.Diagnostics.Process.Start(FeatureMaster.WebLinks["MCX"]);
                    break;
                case 3:
                    // Position 3 opens SEBI for BELDAVEX or CLIQUE and NCDEX for every other
                    // vendor, which for Nortavio matches the NCDEX item built in its list.
                    if (TradeFactory.OmsVendorInitialized == OmsVendor.BELDAVEX)
                    {
                        System.Diagnostics.Process.Start(FeatureMaster.WebLinks["SEBI"]);
                    }
                    else if (TradeFactory.OmsVendorInitialized == OmsVendor.CLIQUE)
                    {
                        System.Diagnostics.Process.Start(FeatureMaster.WebLinks["SEBI"]);
                    }
                    else
                    {
                        //NCDEX
                        System.Diagnostics.Process.Start(FeatureMaster.WebLinks["NCDEX"]);
                    }
                    break;
            }
        }
    }
}
