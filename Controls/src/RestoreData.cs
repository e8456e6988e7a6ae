/*
 * Builds a restore menu whose one item asks for confirmation and then writes a one-byte udd.dat
 * file into the user's folder. MakeMenu stores the menu statically, hooks DropDownOpening and
 * fills it once, and each opening rebuilds the item. The click handler parses the item's Tag back
 * to index 0, which DisplayMenu handles.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Images;
using Strings;
using Timer = System.Windows.Forms.Timer;


namespace Controls
{
    public class RestoreData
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
        private enum RestoreType
        {

            USERDATA
        }
        #endregion


        static void menu_DropDownOpening(object sender, EventArgs e)
        {

            _menu.DropDownItems.Clear();

            for (var i = 0; i < Enum.GetNames(typeof(RestoreType)).Length; i++)
            {
                var sval = Enum.Parse(typeof(RestoreType), i.ToString()).ToString();

                _mit = new ToolStripMenuItem(Strings.Strings.Get(sval)) { Tag = i };
                _mit.Click += Restores;

                _menu.DropDownItems.Add(_mit);
            }
        }

        private static void Restores(object src, EventArgs e)
        {
            var nitem = src as ToolStripMenuItem;
            if (nitem == null) return;

            DisplayMenu(int.Parse(nitem.Tag.ToString()));

        }


        static void DisplayMenu(int submenuId)
        {
            if (submenuId == 0)
            {
                // The prompt says a restart is needed, and nothing here restarts the application
                // or loads data.
                var ret = ConfirmBox.Show("You must re-start the application for the user data to take effect...", ConfirmBox.Buttons.OKCancel, ConfirmBox.Icons.Information);
                // Cancel or closing the box writes nothing; only OK goes on.
                if (ret == DialogResult.OK)
                {
                    // WriteAllBytes creates the file or replaces an existing one, and the path is
                    // the user folder joined with a backslash and the file name.
                    System.IO.File.WriteAllBytes(LoginManager.UserPathOnly + @"\udd.dat", new byte[] { 49 });
                }
            }        
        }
    }
}
