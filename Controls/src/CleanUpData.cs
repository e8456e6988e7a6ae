/*
 * Builds a menu with three cleanup entries and runs the matching cleanup when one is clicked.
 * MakeMenu stores the menu in a static field, hooks DropDownOpening and fills it once straight
 * away, so the entries exist before the first opening; every later opening clears and rebuilds
 * them. Each entry's Tag holds its CleanUpType position, which Cleanups parses back and
 * DisplayMenu switches on.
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
    public class CleanUpData
    {
        private enum CleanUpType
        {
            CLEANUPCHARTINTRA, CLEANUPCHARTEOD, PERSISTANCE,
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
            int cnt = Enum.GetNames(typeof(CleanUpType)).Length;
            for (int i = 0; i < cnt; i++)
            {
                // Enum.Parse on the numeric string returns the member with that value, so i = 2
                // gives PERSISTANCE, whose name is then the key for the localized label.
                _mit = new ToolStripMenuItem(Strings.Strings.Get(Enum.Parse(typeof(CleanUpType), i.ToString()).ToString()));
                _mit.Tag = i;

                _mit.Click += Cleanups;
                _menu.DropDownItems.Add(_mit);
            }
        }

        private static void Cleanups(object src, EventArgs e)
        {
            ToolStripMenuItem mit = src as ToolStripMenuItem;
            if (mit == null) return;
            DisplayMenu(Int32.Parse(mit.Tag.ToString()));
        }

        private static void DisplayMenu(int submenuId)
        {
            // Case numbers follow CleanUpType order; any other id does nothing.
            switch (submenuId)
            {
                case 0:
                    CleanChartIntraData.CleanUp();
                    break;
                case 1:
                    CleanChartIntraData.CleanUpEodData();
                    break;
                case 2:
                    LoginManager.IsClearPersistance = true;
                    CleanUserPersistance.CleanUp();
                    break;
            }
        }
    }
}
