/*
 * Holds the process-wide table colours and fonts in static fields that any code can read or
 * overwrite. Themes.LoadTheme replaces many of the colours, and the TableManagers static
 * constructor copies a saved font and text-colour set in. TableColumn and TableManager
 * constructors read these values only when they run. A later change reaches existing objects only
 * when TableManagers.Update copies fonts and text colours into them.
 */
#region

using System.Drawing;

#endregion

namespace Core.Table
{
    public class TableDefaults
    {
        /// <summary>
        /// Backed by Wndframetextcolor; each branch of Themes.LoadTheme assigns it.
        /// </summary>
        public static Color WatchlistControlTextcolor
        {
            get { return Wndframetextcolor; }
            set { Wndframetextcolor = value; }
        }
        public static Color IndexPanelColor
        {
            get { return indexpanelbackcolor; }
            set { indexpanelbackcolor = value; }
        }
        public static Color ChangeUpColor
        {
            get { return changeUpColor; }
            set { changeUpColor = value; }
        }
        public static Color ChangeDownColor
        {
            get { return changeDownColor; }
            set { changeDownColor = value; }
        }
        public static Color TickUp
        {
            get { return tickUp; }
            set { tickUp = value; }
        }
        public static Color TickDown
        {
            get { return tickDown; }
            set { tickDown = value; }
        }
        /// <summary>
        /// Read-only, so it keeps its initial value.
        /// </summary>
        public static Color TickEqual
        {
            get { return tickEqual; }
        }
        /// <summary>
        /// Callers receive the shared Font object itself, and TableManager constructors store this
        /// same reference rather than a copy.
        /// </summary>
        public static Font HeaderFont
        {
            get { return headerFont; }
            set { headerFont = value; }
        }
        public static Font ItemsFont
        {
            get { return itemsFont; }
            set { itemsFont = value; }
        }
        public static Color ItemsColor
        {
            get { return itemscolor; }
            set { itemscolor = value; }
        }
        /// <summary>
        /// TableColumn constructors without colour arguments copy this and AlternateRowColor when
        /// the column is built. A theme change after that leaves the column's colours as they were.
        /// </summary>
        public static Color RowColor
        {
            get { return rowColor; }
            set { rowColor = value; }
        }
        public static Color AlternateRowColor
        {
            get { return alternateRowColor; }
            set { alternateRowColor = value; }
        }
        /// <summary>
        /// No branch of Themes.LoadTheme assigns BackColor, so it stays at the system Control
        /// colour unless other code sets it.
        /// </summary>
        public static Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }
        /// <summary>
        /// TableManager constructors take their ItemsColor from this property, not from ItemsColor.
        /// Themes.LoadTheme sets it only in the DARK and LIGHT branches.
        /// </summary>
        public static Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }
        /// <summary>
        /// When the saved colour is empty, the TableManagers static constructor falls back to the
        /// same ARGB value this field starts with.
        /// </summary>
        public static Color SelectionBackColor
        {
            get { return selectionBackColor; }
            set { selectionBackColor = value; }
        }
        public static Color SelectionForeColor
        {
            get { return selectionForeColor; }
            set { selectionForeColor = value; }
        }
        public static Color HeaderBackColor
        {
            get { return headerBackColor; }
            set { headerBackColor = value; }
        }
        public static Color HeaderGradientColor
        {
            get { return headerGradientColor; }
            set { headerGradientColor = value; }
        }
        public static Color HeaderForeColor
        {
            get { return headerForeColor; }
            set { headerForeColor = value; }
        }
        public static Color GridColor
        {
            get { return gridColor; }
            set { gridColor = value; }
        }
        public static Color EmptyColColor
        {
            get { return emptyColColor; }
            set { emptyColColor = value; }
        }
        /// <summary>
        /// The DARK theme swaps in darker price shades; LIGHT, BLUE and the default branch restore
        /// the values these fields start with.
        /// </summary>
        public static Color PriceLight
        {
            get { return priceLightColor; }
            set { priceLightColor = value; }
        }
        public static Color PriceDark
        {
            get { return priceDarkColor; }
            set { priceDarkColor = value; }
        }

        /// <summary>
        /// No branch of Themes.LoadTheme sets the volume, bid or ask shades, so they keep their
        /// initial values unless other code changes them.
        /// </summary>
        public static Color VolumeLight
        {
            get { return volLightColor; }
            set { volLightColor = value; }
        }
        public static Color VolumeDark
        {
            get { return volDarkColor; }
            set { volDarkColor = value; }
        }
        public static Color BidLight
        {
            get { return bidLightColor; }
            set { bidLightColor = value; }
        }
        public static Color BidDark
        {
            get { return bidDarkColor; }
            set { bidDarkColor = value; }
        }
        public static Color AskLight
        {
            get { return askLightColor; }
            set { askLightColor = value; }
        }
        public static Color AskDark
        {
            get { return askDarkColor; }
            set { askDarkColor = value; }
        }
        public static Color IndexPanelName
        {
            get { return indexpanelname; }
            set { indexpanelname = value; }
        }
        public static Color IndexPanelPrice
        {
            get { return indexpanelprice; }
            set { indexpanelprice = value; }
        }
        public static Color IndexPanelChange
        {
            get { return indexpanelchange; }
            set { indexpanelchange = value; }
        }
        /// <summary>
        /// The name starts with a lower-case letter, and the property is backed by
        /// lblHighValBColor; no theme assigns it.
        /// </summary>
        public static Color lblHighValColor
        {
            get { return lblHighValBColor; }
            set { lblHighValBColor = value; }
        }
        public static Color lblLowValColor
        {
            get { return lblLowValBColor; }
            set { lblLowValBColor = value; }
        }
        /// <summary>
        /// Color.FromArgb with three arguments gives a fully opaque colour (alpha 255). These
        /// values apply until a theme or the saved settings replace them.
        /// </summary>
        private static Color tickUp = Color.FromArgb(50, 205, 50);
        private static Color tickDown = Color.FromArgb(255, 99, 71);
        private static Color tickEqual = Color.FromArgb(255, 255, 128);
        private static Color changeUpColor = Color.Green;
        private static Color changeDownColor = Color.Red;
        private static Color rowColor = Color.White;
        private static Color alternateRowColor = Color.FromArgb(250, 250, 250);
        private static Color backColor = SystemColors.Control;
        private static Color foreColor = Color.Black;
        private static Color selectionBackColor = Color.FromArgb(253, 191, 130);
        private static Color selectionForeColor = Color.White;
        private static Color headerBackColor = Color.DarkGray;
        private static Color headerGradientColor = Color.WhiteSmoke;
        private static Color headerForeColor = Color.White;
        private static Color gridColor = Color.White;
        private static Color emptyColColor = Color.AliceBlue;
        private static Color priceLightColor = Color.FromArgb(90, 201, 224);
        private static Color priceDarkColor = Color.FromArgb(75, 187, 211);
        private static Color bidLightColor = Color.FromArgb(234, 234, 255);
        private static Color bidDarkColor = Color.FromArgb(221, 221, 255);
        private static Color askLightColor = Color.FromArgb(254, 237, 253);
        private static Color askDarkColor = Color.FromArgb(253, 225, 230);
        private static Color volLightColor = Color.FromArgb(248, 234, 152);
        private static Color volDarkColor = Color.FromArgb(247, 227, 121);
        /// <summary>
        /// If the named family is not installed, GDI+ substitutes another family when the Font is
        /// created. TableManagers detects the same fallback for Open Sans by comparing Font.Name.
        /// </summary>
        private static Font headerFont = new Font("Franklin Gothic Medium Cond", 10, FontStyle.Regular);
        private static Font itemsFont = new Font("Franklin Gothic Medium Cond", 9.75F, FontStyle.Regular);
        private static Color itemscolor = Color.Black;
        private static Color indexpanelname = Color.FromArgb(255, 255, 255);
        private static Color indexpanelprice = Color.FromArgb(255, 158, 18);
        private static Color indexpanelchange = Color.Green;
        private static Color indexpanelbackcolor = Color.FromArgb(3, 40, 116);
        /// <summary>
        /// Same value that the LIGHT, BLUE and default theme branches assign to
        /// WatchlistControlTextcolor.
        /// </summary>
        private static Color Wndframetextcolor = Color.FromArgb(21, 66, 139);
        private static Color lblHighValBColor = Color.FromArgb(173, 215, 91);
        private static Color lblLowValBColor = Color.FromArgb(255, 60, 60);
    }
}
