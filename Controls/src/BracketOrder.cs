/*
 * Builds a bracket-order menu with buy and sell items, each labelled with a Shift key hint.
 * MakeMenu stores the menu statically, hooks DropDownOpening and fills it once, and each opening
 * rebuilds the items. A click parses the item's Tag back to its enum index, and DisplayMenu raises
 * LoginManager.IsMenuOrderform before asking TradeFactory for the bracket order on the last
 * selected token.
 */
using System;
using System.Windows.Forms;
using Core;
using Images;
using Strings;

using Timer = System.Windows.Forms.Timer;

namespace Controls
{
    public class BracketOrder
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
        private enum BOOrderMenu
        {
            BrktBuy, BrktSell
        }
        #endregion


        static void menu_DropDownOpening(object sender, EventArgs e)
        {

            _menu.DropDownItems.Clear();

            for (var i = 0; i < Enum.GetNames(typeof(BOOrderMenu)).Length; i++)
            {
                // The numeric string parses to the member whose value is i, which matches i only
                // because the members keep default values 0 and 1.
                var sval = Enum.Parse(typeof(BOOrderMenu), i.ToString()).ToString();

                _mit = new ToolStripMenuItem(Strings.Strings.Get(sval)) { Tag = i };
                _mit.Click += BOOrder;
                // The label text is display only; it registers no shortcut.
                if (sval == "BrktBuy")
                    _mit.ShortcutKeyDisplayString = "Shift + F8";
                else if (sval == "BrktSell")
                    _mit.ShortcutKeyDisplayString = "Shift + F9";

                _menu.DropDownItems.Add(_mit);
            }
        }

        private static void BOOrder(object src, EventArgs e)
        {
            var nitem = src as ToolStripMenuItem;
            if (nitem == null) return;

            DisplayMenu(int.Parse(nitem.Tag.ToString()));

        }

       
        static void DisplayMenu(int submenuId)
        {
            // Setting IsMenuOrderform before the TradeFactory call means the flag is already true
            // while the order is requested.
            switch (submenuId)
            {
                case 0:
                    LoginManager.IsMenuOrderform = true;
                    TradeFactory.BracketOrderBuy(LoginManager.LastTokenSelected);
                    break;
                case 1:
                    LoginManager.IsMenuOrderform = true;
                    TradeFactory.BracketOrderSell(LoginManager.LastTokenSelected);
                    break;
            }
        }
    }


}
