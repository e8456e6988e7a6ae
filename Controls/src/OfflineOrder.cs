/*
 * Builds an offline-order menu with buy and sell items labelled with Ctrl key hints. MakeMenu
 * stores the menu in a static field, hooks DropDownOpening and fills it once, and each opening
 * clears and rebuilds the items. A click parses the item's Tag back to its enum index, and
 * DisplayMenu raises LoginManager.IsMenuOrderform before asking TradeFactory for the offline order
 * on the last selected token.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Core;
using Images;
using Strings;

using Timer = System.Windows.Forms.Timer;

namespace Controls
{
    public class OfflineOrder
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
        private enum OrderMenu
        {
            OffBuy, OffSell
        }
        #endregion


        static void menu_DropDownOpening(object sender, EventArgs e)
        {

            _menu.DropDownItems.Clear();

            for (var i = 0; i < Enum.GetNames(typeof(OrderMenu)).Length; i++)
            {
                // The numeric string parses to the member with value i, which lines up only
                // because OffBuy and OffSell keep the default values 0 and 1.
                var sval = Enum.Parse(typeof(OrderMenu), i.ToString()).ToString();
                var s = Strings.Strings.Get(sval);

                _mit = new ToolStripMenuItem(Strings.Strings.Get(sval)) { Tag = i };
                // ShortcutKeyDisplayString shows the text only; it binds no key.
                if (sval == "OffBuy")
                    _mit.ShortcutKeyDisplayString = "Ctrl + F1";
                else if (sval == "OffSell")
                    _mit.ShortcutKeyDisplayString = "Ctrl + F2";


                _mit.Click += OffOrder;
                _menu.DropDownItems.Add(_mit);
            }
        }

        private static void OffOrder(object src, EventArgs e)
        {
            var nitem = src as ToolStripMenuItem;
            if (nitem == null) return;

            DisplayMenu(int.Parse(nitem.Tag.ToString()));

        }

       
        static void DisplayMenu(int submenuId)
        {
            // LastTokenSelected is read when the item is clicked, so the order uses whatever token
            // was selected last at that moment.
            switch (submenuId)
            {
                case 0: 
                    LoginManager.IsMenuOrderform = true;
                    TradeFactory.OfflineBuyOrder(LoginManager.LastTokenSelected);
                    break;
                case 1:
                    LoginManager.IsMenuOrderform = true;
                    TradeFactory.OfflineSellOrder(LoginManager.LastTokenSelected);
                    break;
            }
        }


    }


}
