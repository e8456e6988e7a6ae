/*
 * Builds a backup menu whose one item writes out the user data and then backs it up. MakeMenu
 * keeps the menu in a static field, hooks its DropDownOpening event and fills it once at once, so
 * later openings clear and rebuild the items. Each item carries its enum index in Tag, which the
 * click handler parses back for DisplayMenu.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Images;
using Strings;

namespace Controls
{
    public class BackupData
    {

        #region Menuname

        /// <summary>
        /// Shared by MakeMenu and the rebuild handler; a second MakeMenu call replaces it, and
        /// rebuilding then targets the newer menu.
        /// </summary>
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
        private enum BackupType
        {
            USERDATA
        }
        #endregion


        static void menu_DropDownOpening(object sender, EventArgs e)
        {

            _menu.DropDownItems.Clear();

            for (var i = 0; i < Enum.GetNames(typeof(BackupType)).Length; i++)
            {
                // Enum.Parse on a numeric string returns the member with that value, so index i
                // matches a member only while members keep default values counting from 0.
                var sval = Enum.Parse(typeof(BackupType), i.ToString()).ToString();

                _mit = new ToolStripMenuItem(Strings.Strings.Get(sval)) { Tag = i };
                _mit.Click += Backups;
                _menu.DropDownItems.Add(_mit);
            }
        }

        private static void Backups(object src, EventArgs e)
        {
            var nitem = src as ToolStripMenuItem;
            if (nitem == null) return;

            DisplayMenu(int.Parse(nitem.Tag.ToString()));

        }


        static void DisplayMenu(int submenuId)
        {
            if (submenuId == 0)
            {
                // The save runs before BackUpFile, so the backup is taken after the current user
                // data is written.
                UserData.SaveLUserData();
                UserData.BackUpFile();

            }
        }
    }
}
