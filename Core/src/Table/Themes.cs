/*
 * Switches the application's colour theme. A themes menu lists the ThemesName members. If the
 * THEMES feature is accepted, a click deletes the custom chart colour file, stores the id in
 * LoginManager.ThemeId, applies it with LoadTheme, raises "ThemeChanged" and invalidates the main
 * form. LoadTheme writes row, text, header, index-panel and price colours into TableDefaults and
 * menu colours into Office2007Renderer. It also records the id that TableManagers reads through
 * CurrentThemeId, but existing TableManager objects are not changed here.
 */
#region

using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

#endregion

namespace Core.Table
{
    public class Themes
    {
        /// <summary>
        /// Member values serve as menu item tags and theme ids. Member names are the Strings keys
        /// for the menu text and the labels LoadTheme switches on.
        /// </summary>
        public enum ThemesName
        {
            DARK = 0,
            LIGHT = 1
        }
        private static readonly Color Dark1 = Color.FromArgb(28, 28, 28);
        private static readonly Color Dark2 = Color.FromArgb(40, 40, 40);
        private static readonly Color Light1 = Color.FromArgb(250, 250, 250);
        private static readonly Color Light2 = Color.FromArgb(255, 255, 255);
        /// <summary>
        /// Only the "BLUE" branch of LoadTheme uses these.
        /// </summary>
        private static readonly Color Blue1 = Color.FromArgb(0, 0, 64);
        private static readonly Color Blue2 = Color.FromArgb(0, 0, 64);
        /// <summary>
        /// Fixed at type initialization from LoginManager.ChartDataPath.
        /// </summary>
        private static readonly string ChartCustFilePath = LoginManager.ChartDataPath + "\\cstclrdata.dat";
        /// <summary>
        /// Row and alternate-row colours of the current theme; they stay Empty until LoadTheme
        /// first runs.
        /// </summary>
        private static Color _color1;
        private static Color _color2;
        public static Color Color1
        {
            get { return _color1; }
            set { _color1 = value; }
        }
        public static Color Color2
        {
            get { return _color2; }
            set { _color2 = value; }
        }

        /// <summary>
        /// Shared by every menu made here, it holds whichever menu was built or opened last.
        /// </summary>
        private static CMenu _menu;
        private static ToolStripMenuItem _mit;
        /// <summary>
        /// Starts at 0, which is DARK, until LoadTheme runs.
        /// </summary>
        private static int _ctid;

        #region Methods
        /// <summary>
        /// Builds the items right away so the menu is populated before it is first opened, then
        /// rebuilds them on every opening.
        /// </summary>
        public static CMenu MakeMenu(string menuname)
        {
            _menu = new CMenu(menuname);
            _menu.DropDownOpening += menu_DropDownOpening;
            menu_DropDownOpening(_menu, EventArgs.Empty);

            return _menu;
        }

        private static void menu_DropDownOpening(object sender, EventArgs e)
        {
            // View and Tools > Configure each hold a themes menu: the one opening is rebuilt.
            _menu = (CMenu)sender;
            // Rebuilding from scratch lets each opening check only the current theme, since
            // CheckOnClick may have toggled other items.
            _menu.DropDownItems.Clear();
            for (int id = 0; id < Enum.GetNames(typeof(ThemesName)).Length; id++)
            {
                // Enum.Parse on the loop number gives the member, whose name is the Strings key;
                // for example, 1 becomes LIGHT.
                _mit = new ToolStripMenuItem(Strings.Strings.Get((Enum.Parse(typeof(ThemesName), id.ToString())).ToString()))
                {
                    CheckOnClick = true,
                    Tag = id
                };
                _mit.Click += Fire;
                _menu.DropDownItems.Add(_mit);
            } 

            // When _ctid has no matching item, such as 2 with two members, the item at index 1
            // (LIGHT) is checked instead.
            if (_menu.DropDownItems.Count <= _ctid)
            {
                ((ToolStripMenuItem)_menu.DropDownItems[1]).Checked = true;
                return;
            }
            ((ToolStripMenuItem)_menu.DropDownItems[_ctid]).Checked = true;
        }

        private static void Fire(object src, EventArgs e)
        {
            // Checked before anything else, so without the feature a click changes nothing.
            if (!FeatureMaster.Accepted("THEMES"))
            {
                return;
            }
            // The chart colour file is deleted on any accepted click, even when the chosen theme
            // is already current.
            if (File.Exists(ChartCustFilePath))
            {
                File.Delete(ChartCustFilePath);
            }

            var mit = src as ToolStripMenuItem;
            if (mit == null)
            {
                return;
            }
            // Tag holds the int set when the item was built.
            int id = int.Parse((mit.Tag).ToString());
            LoginManager.ThemeId = id;
            LoadTheme(id);                
            // Raised after LoadTheme so handlers see the new TableDefaults values.
            EventManager.Invoke("ThemeChanged", null);
            AppFrame.AppForm.Invalidate(true);
        }

        public static int CurrentThemeId()
        {
            return _ctid;
        }
            /// <summary>
            /// Enum.Parse accepts any integer, and ToString of an undefined value returns its
            /// digits. For example, 2 gives "2" and takes the default branch, which applies the
            /// light palette.
            /// </summary>
            public static void LoadTheme(int themeId)
        {
            // Stored before the switch, so CurrentThemeId reports the requested id even when it is
            // not a defined member.
            _ctid = themeId; //Update current Theme Id
            switch ((Enum.Parse(typeof(ThemesName), themeId.ToString())).ToString())
            {
                case "DARK":
                    _color1 = Dark1;
                    _color2 = Dark2;
                    TableDefaults.RowColor = Dark1;
                    TableDefaults.AlternateRowColor = Dark2;
                    TableDefaults.ItemsColor = Color.White;
                    TableDefaults.ForeColor = Color.White;
                    TableDefaults.IndexPanelName = Color.FromArgb(195, 195, 195);
                    TableDefaults.IndexPanelPrice = Color.FromArgb(220, 162, 78);
                    TableDefaults.IndexPanelChange = Color.GreenYellow;
                    TableDefaults.IndexPanelColor = Color.FromArgb(102, 102, 102);
                    TableDefaults.WatchlistControlTextcolor = Color.FromArgb(255, 255, 255);
                    TableDefaults.ChangeUpColor = Color.GreenYellow;
                    TableDefaults.HeaderBackColor = Color.Black;
                    TableDefaults.HeaderForeColor = Color.White;
                    Core.TSRenderer.Office2007Renderer._textContextMenuItem = Core.TSRenderer.Office2007Renderer._textMenuStripItem = Color.FromArgb(255, 255, 255);
                    TableDefaults.PriceLight = Color.FromArgb(18, 91, 107);
                    TableDefaults.PriceDark = Color.FromArgb(27, 102, 118);
                    break;
                case "LIGHT":
                    _color1 = Light1;
                    _color2 = Light2;
                    TableDefaults.RowColor = Light1;
                    TableDefaults.AlternateRowColor = Light2;
                    TableDefaults.ItemsColor = Color.Black;
                    TableDefaults.ForeColor = Color.Black;
                    TableDefaults.IndexPanelName = Color.Black;
                    TableDefaults.IndexPanelPrice = Color.FromArgb(220, 162, 78);
                    TableDefaults.IndexPanelChange = Color.Green;
                    TableDefaults.IndexPanelColor = Color.FromArgb(255, 255, 255);
                    TableDefaults.WatchlistControlTextcolor = Color.FromArgb(21, 66, 139);
                    TableDefaults.ChangeUpColor = Color.Green;
                    TableDefaults.HeaderBackColor = Color.DarkGray;
                    TableDefaults.HeaderForeColor = Color.White;
                    TableDefaults.PriceLight = Color.FromArgb(90, 201, 224);
                    TableDefaults.PriceDark = Color.FromArgb(75, 187, 211);
                    Core.TSRenderer.Office2007Renderer._textContextMenuItem = Core.TSRenderer.Office2007Renderer._textMenuStripItem = Color.FromArgb(21, 66, 139);
                    break;
                case "BLUE":
                    _color1 = Blue1;
                    _color2 = Blue2;
                    TableDefaults.RowColor = Blue1;
                    TableDefaults.AlternateRowColor = Blue2;
                    // Unlike DARK and LIGHT, this branch and the default one leave
                    // TableDefaults.ForeColor at whatever it held before.
                    TableDefaults.ItemsColor = Color.FromArgb(255, 255, 128);
                    TableDefaults.IndexPanelName = Color.FromArgb(255, 255, 255);
                    TableDefaults.IndexPanelPrice = Color.FromArgb(255, 158, 18);
                    TableDefaults.IndexPanelChange = Color.GreenYellow;
                    TableDefaults.IndexPanelColor = Color.FromArgb(3, 40, 116);
                    TableDefaults.WatchlistControlTextcolor = Color.FromArgb(21, 66, 139);
                    TableDefaults.ChangeUpColor = Color.Green;
                    TableDefaults.HeaderBackColor = Color.FromArgb(0, 0, 50);
                    TableDefaults.HeaderForeColor = Color.FromArgb(255, 255, 128);
                    TableDefaults.PriceLight = Color.FromArgb(90, 201, 224);
                    TableDefaults.PriceDark = Color.FromArgb(75, 187, 211);
                    // Uses the items colour assigned just above.
                    Core.TSRenderer.Office2007Renderer._textContextMenuItem = Core.TSRenderer.Office2007Renderer._textMenuStripItem = TableDefaults.ItemsColor;
                    break;
                default:
                    _color1 = Light1;
                    _color2 = Light2;
                    TableDefaults.RowColor = Light1;
                    TableDefaults.AlternateRowColor = Light2;
                    TableDefaults.ItemsColor = Color.Black;
                    TableDefaults.IndexPanelName = Color.Black;
                    TableDefaults.IndexPanelPrice = Color.FromArgb(220, 162, 78);
                    TableDefaults.IndexPanelChange = Color.Green;
                    TableDefaults.IndexPanelColor = Color.FromArgb(255, 255, 255);
                    TableDefaults.WatchlistControlTextcolor = Color.FromArgb(21, 66, 139);
                    TableDefaults.ChangeUpColor = Color.Green;
                    TableDefaults.HeaderBackColor = Color.DarkGray;
                    TableDefaults.HeaderForeColor = Color.White;
                    TableDefaults.PriceLight = Color.FromArgb(90, 201, 224);
                    TableDefaults.PriceDark = Color.FromArgb(75, 187, 211);
                    Core.TSRenderer.Office2007Renderer._textContextMenuItem = Core.TSRenderer.Office2007Renderer._textMenuStripItem = Color.FromArgb(21, 66, 139);
                    break;
            }

            // Set after the switch so every branch shares it; the image margin runs from the
            // alternate colour to the row colour.
            Core.TSRenderer.Office2007Renderer._contextMenuBack = _color2;
            Core.TSRenderer.Office2007Renderer.ImageMarginColor1 = _color2;
            Core.TSRenderer.Office2007Renderer.ImageMarginColor2 = _color1;
        }
        #endregion
    }
}
