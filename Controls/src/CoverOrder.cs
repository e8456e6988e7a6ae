/*
 * Builds a cover-order menu whose buy and sell items open cover orders for the last selected
 * token. MakeMenu stores the menu in a static field, hooks DropDownOpening and fills it once, and
 * each opening clears and rebuilds the items. The click handler parses an item's Tag back to its
 * enum index, and DisplayMenu raises LoginManager.IsMenuOrderform before the TradeFactory call.
 */
using System;
using System.Windows.Forms;
using Core;
using Images;
using Strings;


namespace Controls
{
    public class CoverOrder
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
        private enum COOrderMenu
        {
            CoverOrderBuy, CoverOrderSell
        }
        #endregion


        static void menu_DropDownOpening(object sender, EventArgs e)
        {

            _menu.DropDownItems.Clear();

            for (var i = 0; i < Enum.GetNames(typeof(COOrderMenu)).Length; i++)
            {
                // Parsing i as text yields the member whose value is i, so this depends on the
                // default 0 and 1 values.
                var sval = Enum.Parse(typeof(COOrderMenu), i.ToString()).ToString();

                _mit = new ToolStripMenuItem(Strings.Strings.Get(sval)) { Tag = i };
                _mit.Click += COOrder;
                // These strings only label the item with a key hint; no key is bound here.
                if (sval == "CoverOrderBuy")
                    _mit.ShortcutKeyDisplayString = "Shift + F1";
                else if (sval == "CoverOrderSell")
                    _mit.ShortcutKeyDisplayString = "Shift + F2";

                _menu.DropDownItems.Add(_mit);
            }
        }

        private static void COOrder(object src, EventArgs e)
        {
            var nitem = src as ToolStripMenuItem;
            if (nitem == null) return;

            DisplayMenu(int.Parse(nitem.Tag.ToString()));

        }

        static void DisplayMenu(int submenuId)
        {
            // Index 0 is CoverOrderBuy and 1 is CoverOrderSell; other values match no case, so
            // nothing happens.
            switch (submenuId)
            {
                case 0:
                    LoginManager.IsMenuOrderform = true;
                    TradeFactory.CoverOrderBuy(LoginManager.LastTokenSelected);
                    break;
                case 1:
                    LoginManager.IsMenuOrderform = true;
                    TradeFactory.CoverOrderSell(LoginManager.LastTokenSelected);
                    break;
            }
        }


    }


}
