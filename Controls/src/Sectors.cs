/*
 * Builds a sectors menu with one item that opens the sector map window. MakeMenu stores the menu
 * in a static field, hooks DropDownOpening and fills it once, and each opening clears and rebuilds
 * the item. The click handler parses the item's Tag back to its index, and DisplayMenu opens
 * FrmSectorMap only when FeatureMaster accepts SECTORMAP.
 */
using System;
using System.Windows.Forms;
using Core;
using Images;
using Strings;

namespace Controls
{
    public class Sectors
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
        private enum SectorType
        {
            SECTORMAP
        }
        #endregion


        static void menu_DropDownOpening(object sender, EventArgs e)
        {

            _menu.DropDownItems.Clear();

            for (var i = 0; i < Enum.GetNames(typeof(SectorType)).Length; i++)
            {
                var sval = Enum.Parse(typeof(SectorType), i.ToString()).ToString();

                // The item is always shown; the feature check waits until the click in
                // DisplayMenu.
                _mit = new ToolStripMenuItem(Strings.Strings.Get(sval)) { Tag = i };
                _mit.Click += Sector;
                _menu.DropDownItems.Add(_mit);
            }
        }

        private static void Sector(object src, EventArgs e)
        {
            var nitem = src as ToolStripMenuItem;
            if (nitem == null) return;

            DisplayMenu(int.Parse(nitem.Tag.ToString()));

        }

        static void DisplayMenu(int submenuId)
        {

            if (submenuId == 0)
            {
                // If the feature is refused, the click does nothing here; what Accepted itself
                // does then is up to FeatureMaster.
                if (FeatureMaster.Accepted("SECTORMAP"))
                {
                    // WindowsBound.Get supplies the saved bounds for the window by its form name.
                    WorkSpace.Manager.Create("Controls", "FrmSectorMap", null, Core.WindowsBound.Get("FrmSectorMap"));
                }
            }
        }


    }


}
