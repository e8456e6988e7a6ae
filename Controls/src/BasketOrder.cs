/*
 * Builds a basket-order menu whose buy and sell items open basket orders for the last selected
 * token. MakeMenu stores the menu statically, hooks DropDownOpening and fills it once, so every
 * opening clears and rebuilds the two items. An item's Tag holds its enum index; the click handler
 * parses it back and DisplayMenu picks the buy or sell call from it.
 */
using System;
using System.Windows.Forms;
using Core;
using Images;
using Strings;


namespace Controls
{
    public class BasketOrder
    {

        #region Menuname

        private static CMenu _menu;
        /// <summary>
        /// Holds only the most recently created item, because each loop pass overwrites it.
        /// </summary>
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
        private enum BSOrderMenu
        {
            BsktBuy, BsktSell
        }
        #endregion


        static void menu_DropDownOpening(object sender, EventArgs e)
        {
            _menu.DropDownItems.Clear();

            for (var i = 0; i < Enum.GetNames(typeof(BSOrderMenu)).Length; i++)
            {
                var sval = Enum.Parse(typeof(BSOrderMenu), i.ToString()).ToString();

                _mit = new ToolStripMenuItem(Strings.Strings.Get(sval)) { Tag = i };
                // ShortcutKeyDisplayString only sets the text shown beside the item and binds no
                // key.
                if (sval == "BsktBuy")
                    _mit.ShortcutKeyDisplayString = "Ctrl + B";
                else if (sval == "BsktSell")
                    _mit.ShortcutKeyDisplayString = "Ctrl + S";
                _mit.Click += BasketOrderclick;
                _menu.DropDownItems.Add(_mit);
            }
        }

        private static void BasketOrderclick(object src, EventArgs e)
        {
            var nitem = src as ToolStripMenuItem;
            if (nitem == null) return;

            // Tag holds a boxed int, so ToString then int.Parse turns it back into the enum index.
            DisplayMenu(int.Parse(nitem.Tag.ToString()));

        }
        
        static void DisplayMenu(int submenuId)
        {
            // Index 0 is BsktBuy and 1 is BsktSell, following enum order;
            // LoginManager.LastTokenSelected is read at click time, not when the menu is built.
            switch (submenuId)
            {
                case 0:
                    TradeFactory.BasketOrderBuy(LoginManager.LastTokenSelected);
                    break;
                case 1:
                    TradeFactory.BasketOrderSell(LoginManager.LastTokenSelected);
                    break;
                case 2:
                    TradeFactory.BasketOrderBuy(LoginManager.LastTokenSelected);
                    break;
                case 3:
                    TradeFactory.BasketOrderSell(LoginManager.LastTokenSelected);
                    break;
               
            }
        }


    }


}
