/*
 * Builds a technical reports menu with one item that opens the DMA crossover report window.
 * MakeMenu stores the menu statically, hooks DropDownOpening and fills it once, and each opening
 * clears and rebuilds the item. The click handler parses the item's Tag back to index 0, and
 * DisplayMenu opens FrmDMACrossOver through WorkSpace.Manager only when FeatureMaster accepts the
 * DMACRSOSSOVER feature key.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Core;
using Images;
using Strings;

namespace Controls
{
    public class TechnicalRpt
    {

        #region Menuname

        private static CMenu _menu;
        private static ToolStripMenuItem _mit;


        public static CMenu MakeMenu(string menuname)
        {
            _menu = new CMenu(menuname) { Image = Images.Images.Get(menuname) };

            _menu.DropDownOpening += menu_DropDownOpening;
            menu_DropDownOpening(_menu, EventArgs.Empty);
            return _menu;
        }

        #endregion



        #region Menu Details
        private enum RptType
        {
            DMACRSOSSOVER
        }
        #endregion


        static void menu_DropDownOpening(object sender, EventArgs e)
        {

            _menu.DropDownItems.Clear();

            for (var i = 0; i < Enum.GetNames(typeof(RptType)).Length; i++)
            {
                var sval = Enum.Parse(typeof(RptType), i.ToString()).ToString();

                // The item is always shown, since the feature check runs only when it is clicked,
                // in DisplayMenu.
                _mit = new ToolStripMenuItem(Strings.Strings.Get(sval)) { Tag = i };
                _mit.Click += TechRpt;
                _menu.DropDownItems.Add(_mit);
            }
        }

        private static void TechRpt(object src, EventArgs e)
        {
            var nitem = src as ToolStripMenuItem;
            if (nitem == null) return;

            DisplayMenu(int.Parse(nitem.Tag.ToString()));

        }


        static void DisplayMenu(int submenuId)
        {
            // Index 0 is the only enum member; any other value does nothing.
            if (submenuId == 0)
            {
                if (FeatureMaster.Accepted("DMACRSOSSOVER"))
                    WorkSpace.Manager.Create("Controls", "FrmDMACrossOver", null, WindowsBound.Get("FrmDMACrossOver"));
            }
        }
    }
}
