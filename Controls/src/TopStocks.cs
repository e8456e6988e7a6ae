/*
 * Builds a top-stocks menu with two entries and opens a workspace window for the one clicked. The
 * menu is filled once in MakeMenu and rebuilt from TSKType on each DropDownOpening. Each item's
 * Tag holds its enum position, which TopStk parses and DisplayMenu switches on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using AppLogs;
using Core;
using WL;
using Images;
using Strings;

namespace Controls
{
    public class TopStocks
    {
        private enum TSKType
        {
            INTRADAY, TOPSTOCKHISTORY,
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
            int cnt = Enum.GetNames(typeof(TSKType)).Length;
            for (int i = 0; i < cnt; i++)
            {
                _mit = new ToolStripMenuItem(Strings.Strings.Get(Enum.Parse(typeof(TSKType), i.ToString()).ToString()));
                _mit.Tag = i;
                _mit.Click += TopStk;
                _menu.DropDownItems.Add(_mit);
            }
        }

        private static void TopStk(object src, EventArgs e)
        {
            ToolStripMenuItem mit = src as ToolStripMenuItem;
            if (mit == null) return;
            DisplayMenu(Int32.Parse(mit.Tag.ToString()));
        }

        /// <summary>
        /// Ids other than 0 and 1 fall through without effect.
        /// </summary>
        private static void DisplayMenu(int submenuId)
        {
            switch (submenuId)
            {
                case 0:
                    // Entitlement strictly above FeatureMaster.UserGold opens FrmTopStocks; equal
                    // or lower entitlement opens FrmTopStockLowEnd.
                    if (LoginManager.Entitlement > FeatureMaster.UserGold)
                    {
                        // Each window is created under "Prog" with no arguments, using the bounds
                        // WindowsBound.Get returns for the same form name.
                        WorkSpace.Manager.Create("Prog", "FrmTopStocks", null, WindowsBound.Get("FrmTopStocks"));
                    }
                    else
                    {
                        WorkSpace.Manager.Create("Prog", "FrmTopStockLowEnd", null, WindowsBound.Get("FrmTopStockLowEnd"));                        
                    }
                    break;
                case 1:
                    // The history window opens only when FeatureMaster.Accepted approves
                    // TOPSTOCKSHISTORY; otherwise the click does nothing.
                    if (FeatureMaster.Accepted("TOPSTOCKSHISTORY"))
                    {
                       WorkSpace.Manager.Create("Prog", "FrmTopStockHistory", null, WindowsBound.Get("FrmTopStockHistory"));
                    }
                    break;
            }
        }
    }
}
