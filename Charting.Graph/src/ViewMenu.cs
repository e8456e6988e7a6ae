/*
 * Builds a View drop-down for one chart whose items show or hide parts of the chart, set its scale
 * and alignment, or open windows beside it. As in the Tools menu, MakeMenu hooks the opening event
 * and fills the items at once. Each opening rebuilds the items with check marks read from chart
 * getters and one LoginManager flag, and a click goes through the item's Tag to DisplayMenu.
 * Toggles read the current state and pass its negation, scale and alignment items pass a fixed
 * value, and the last three items only open a window.
 */
using System;
using System.Windows.Forms;
using Charting.Images;
using Core;
using STOCKCHARTXLib;

namespace Charting.Graph
{
    /// <summary>
    /// Builds the chart's View menu: what the chart shows (titles, grids, scale, levels) and the
    /// windows beside it; item positions follow the ViewType order.
    /// </summary>
    public class ViewMenu
    {
        /// <summary>
        /// Set by MakeMenu and read by both handlers, so MakeMenu must run first.
        /// </summary>
        private CMenu _menu;
        private Chart _chart;

        /// <summary>
        /// Each item's Tag is its position here, which DisplayMenu switches on.
        /// </summary>
        private enum ViewType
        {
            TOOLBAR,
            DISPLAYTITLES,
            TITLEBORDERS,
            PANELSEPARATORS,
            VERTICALGRID,
            HORIZONTALGRID,
            DARVASBOXES,
            DATESEPARATOR,

            /// <summary>
            /// These four set a value rather than flip one, so their items are never checked.
            /// </summary>
            LINEARSCALE,
            SEMILOGSCALE,
            ALIGNLEFT,
            ALIGNRIGHT,

            /// <summary>
            /// Both are flags held on the chart as properties and saved with its settings when
            /// changed.
            /// </summary>
            RSLEVELS,
            PREVIOUSCLOSE,

            /// <summary>
            /// These three open a window and hold no state, so they are never checked.
            /// </summary>
            INFOPANEL,
            DATAVIEW,
            COLORS
        }

        public CMenu MakeMenu(string menuname, Chart chart)
        {
            _chart = chart;
            _menu = new CMenu(menuname);
            // Rebuilt on every opening so the check marks show the chart's current state.
            _menu.DropDownOpening += menu_DropDownOpening;
            // The menu is filled now too, so the items exist before the first opening.
            menu_DropDownOpening(_menu, EventArgs.Empty);
            return _menu;
        }

        private void menu_DropDownOpening(object sender, EventArgs e)
        {
            // Clearing first keeps each opening to one set of items.
            _menu.DropDownItems.Clear();
            Add(ViewType.TOOLBAR, "Toolbar", "", _chart.IsToolbarVisible());
            Add(ViewType.DISPLAYTITLES, Strings.Strings.Get("er_disp_titles"), "DISPLAYTITLE", _chart.GetTitleShown());
            Add(ViewType.TITLEBORDERS, Strings.Strings.Get("er_titleborder"), "TITLEBORDER", _chart.GetTitleBorderShown());
            Add(ViewType.PANELSEPARATORS, Strings.Strings.Get("er_panelseparator"), "PANELSEPARATOR", _chart.GetPanelSeparatorShown());
            // The grid getters store and save the flipped state, so they are read on click only.
            Add(ViewType.VERTICALGRID, Strings.Strings.Get("er_grid") + " - " + Strings.Strings.Get("er_vertical"), "VGRID", false);
            Add(ViewType.HORIZONTALGRID, Strings.Strings.Get("er_grid") + " - " + Strings.Strings.Get("er_horizontal"), "HGRID", false);
            Add(ViewType.DARVASBOXES, Strings.Strings.Get("er_darvaboxes"), "DARVABOXES", _chart.GetDarvaboxShow());
            // The date separator's state lives in LoginManager, not on the chart, and the click
            // reads the same flag.
            Add(ViewType.DATESEPARATOR, "Date Separator", "", LoginManager.Ischartdateshowhidesepreator);
            _menu.DropDownItems.Add(new ToolStripSeparator());
            // These items stay unchecked whichever scale or side is in use; the menu doesn't show
            // the current one.
            Add(ViewType.LINEARSCALE, Strings.Strings.Get("er_scaletypelinear"), "LINEARSCALE", false);
            Add(ViewType.SEMILOGSCALE, Strings.Strings.Get("er_scaletypesemilog"), "SEMILOGSCALE", false);
            Add(ViewType.ALIGNLEFT, Strings.Strings.Get("er_scalealignleft"), "ALIGNLEFT", false);
            Add(ViewType.ALIGNRIGHT, Strings.Strings.Get("er_scalealignright"), "ALIGNRIGHT", false);
            _menu.DropDownItems.Add(new ToolStripSeparator());
            Add(ViewType.RSLEVELS, Strings.Strings.Get("SHOWRSILEVELS"), "RSLEVELS", _chart.GetRSbtnChked());
            Add(ViewType.PREVIOUSCLOSE, "Previous Close", "PRECLOSE", _chart.GetPClsBtnChk());
            _menu.DropDownItems.Add(new ToolStripSeparator());
            Add(ViewType.INFOPANEL, "Show Info Panel", "INFOPANEL", false);
            Add(ViewType.DATAVIEW, Strings.Strings.Get("DATAVIEW"), "DATAVIEW", false);
            Add(ViewType.COLORS, Strings.Strings.Get("er_colors"), "CUSTOMIZECOLORS", false);
        }

        /// <summary>
        /// Unlike the Tools menu's Add, this one takes the check state as an argument and returns
        /// nothing.
        /// </summary>
        private void Add(ViewType type, string text, string img, bool isChecked)
        {
            var mit = new ToolStripMenuItem(text) { Tag = (int)type, Checked = isChecked, Image = ChartImages.Get(img) };
            mit.Click += Viewsmi;
            _menu.DropDownItems.Add(mit);
        }

        /// <summary>
        /// Shared by all items; senders other than menu items are ignored.
        /// </summary>
        private void Viewsmi(object src, EventArgs e)
        {
            var mit = src as ToolStripMenuItem;
            if (mit == null)
            {
                return;
            }
            // For example, Panel Separators carries Tag 3 and casts back to PANELSEPARATORS.
            DisplayMenu((ViewType)(int)mit.Tag);
        }

        private void DisplayMenu(ViewType type)
        {
            // A toggle passes the opposite of its getter: with titles shown, Display Titles calls
            // ShowHideTitle(false).
            switch (type)
            {
                case ViewType.TOOLBAR:
                    _chart.ToolbarVisible(!_chart.IsToolbarVisible());
                    break;
                case ViewType.DISPLAYTITLES:
                    _chart.ShowHideTitle(!_chart.GetTitleShown());
                    break;
                case ViewType.TITLEBORDERS:
                    _chart.ShowHideTitleBorder(!_chart.GetTitleBorderShown());
                    break;
                case ViewType.PANELSEPARATORS:
                    _chart.ShowHidePanelSeparator(!_chart.GetPanelSeparatorShown());
                    break;
                case ViewType.VERTICALGRID:
                    _chart.VerticalGridShowHide(!_chart.GetVerticalGridShown());
                    break;
                case ViewType.HORIZONTALGRID:
                    _chart.HorizontalGridShowHide(!_chart.GetHorizontalGridShown());
                    break;
                case ViewType.DARVASBOXES:
                    _chart.ShowHideDarvasBox(!_chart.GetDarvaboxShow());
                    break;
                case ViewType.DATESEPARATOR:
                    _chart.DateSeparatorShowHide(!LoginManager.Ischartdateshowhidesepreator);
                    break;
                case ViewType.LINEARSCALE:
                    // The library's ScaleType and AlignModes values are passed to the chart as
                    // plain ints.
                    _chart.SetScaleType((int)ScaleType.stLINEAR);
                    break;
                case ViewType.SEMILOGSCALE:
                    _chart.SetScaleType((int)ScaleType.stSEMILOG);
                    break;
                case ViewType.ALIGNLEFT:
                    _chart.SetAlignment((int)AlignModes.amkLEFT);
                    break;
                case ViewType.ALIGNRIGHT:
                    // Any value but left aligns right; 2 is the scale menu's tag for right.
                    _chart.SetAlignment(2);
                    break;
                case ViewType.RSLEVELS:
                    // As the toolbar button: the new state is kept and saved with the settings.
                    _chart.IsRsLevel = !_chart.GetRSbtnChked();
                    _chart.ShowRsLevel(_chart.IsRsLevel);
                    _chart.SaveSet();
                    break;
                case ViewType.PREVIOUSCLOSE:
                    // The same three steps as RS levels: flip the property from the button state,
                    // show it, then save.
                    _chart.IsPCls = !_chart.GetPClsBtnChk();
                    _chart.ShowPreClose(_chart.IsPCls);
                    _chart.SaveSet();
                    break;
                case ViewType.INFOPANEL:
                    // The window items call the chart with no argument and read no state.
                    _chart.ShowInfoPanel();
                    break;
                case ViewType.DATAVIEW:
                    _chart.ShowDataView();
                    break;
                case ViewType.COLORS:
                    _chart.CustomizeColor();
                    break;
            }
        }
    }
}
