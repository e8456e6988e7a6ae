/*
 * Builds a Tools drop-down for one chart and turns each click into one call on that chart.
 * MakeMenu keeps the chart and the menu in fields, hooks the opening event and fills the items at
 * once. Each later opening clears and re-adds every item, so the drag item's check mark is read
 * from the chart at that moment. An item's Tag holds its ToolType as an int; Toolsmi unboxes it
 * and DisplayMenu calls the matching chart method. MakeMenu must run before any opening or click,
 * since both handlers read the fields.
 */
using System;
using System.Windows.Forms;
using Charting.Images;
using Core;

namespace Charting.Graph
{
    /// <summary>
    /// Builds the chart's Tools menu: series width, crosshair and zoom, then the tools that open
    /// another window or fetch data for the symbol; item positions follow the ToolType order.
    /// </summary>
    public class ToolsBox
    {
        /// <summary>
        /// Set by MakeMenu; the opening and click handlers read them, so they stay null until then.
        /// </summary>
        private CMenu _menu;
        private Chart _chart;

        /// <summary>
        /// Each item's Tag is its position here, which DisplayMenu switches on.
        /// </summary>
        private enum ToolType
        {
            INCWEIGHT,
            DECWEIGHT,
            CROSSHAIR,

            ZOOMIN,
            ZOOMOUT,
            SELECTIVEZOOM,
            RESETZOOM,
            DRAGCHART,
            RESETDRAG,

            SETALERT,
            MBP,
            SIGNALS,

            DWLDHISTORY,
            APPLYCA
        }

        /// <summary>
        /// Call once per instance: the hooked handler always fills whatever _menu holds at that
        /// moment.
        /// </summary>
        public CMenu MakeMenu(string menuname, Chart chart)
        {
            _chart = chart;
            _menu = new CMenu(menuname);
            // Rebuilt on every opening so the drag item shows its current state.
            _menu.DropDownOpening += menu_DropDownOpening;
            // The menu is filled now as well, so it has its items before the first opening.
            menu_DropDownOpening(_menu, EventArgs.Empty);
            return _menu;
        }

        private void menu_DropDownOpening(object sender, EventArgs e)
        {
            // Without clearing, each opening would append a second set of items.
            _menu.DropDownItems.Clear();
            Add(ToolType.INCWEIGHT, Strings.Strings.Get("er_increaseserieswidth"), "INCWEIGHT");
            Add(ToolType.DECWEIGHT, Strings.Strings.Get("er_decreaseserieswidth"), "DECWEIGHT");
            Add(ToolType.CROSSHAIR, Strings.Strings.Get("er_crosshair"), "CROSSHAIR");
            _menu.DropDownItems.Add(new ToolStripSeparator());
            Add(ToolType.ZOOMIN, Strings.Strings.Get("er_zoomin"), "ZOOMIN");
            Add(ToolType.ZOOMOUT, Strings.Strings.Get("er_zoomout"), "ZOOMOUT");
            Add(ToolType.SELECTIVEZOOM, Strings.Strings.Get("Selective_zoom"), "");
            Add(ToolType.RESETZOOM, Strings.Strings.Get("er_resetzoom"), "RESETZOOM");
            // Add returns the item so its check mark can be set here, from the chart's current
            // drag state.
            Add(ToolType.DRAGCHART, Strings.Strings.Get("DRAGZOOMYAXIS"), "").Checked = _chart.GetDragandDropEnable();
            Add(ToolType.RESETDRAG, "Reset Y Axis", "");
            _menu.DropDownItems.Add(new ToolStripSeparator());
            Add(ToolType.SETALERT, Strings.Strings.Get("SETALERT"), "SETALERT");
            Add(ToolType.MBP, Strings.Strings.Get("MBP"), "MBP");
            // Signals are offered only where the feature is on, as the toolbar's button is.
            if (FeatureMaster.AcceptedSilent("BUYSELLSIGNALS"))
                Add(ToolType.SIGNALS, "Signals", "SIGNALS");
            _menu.DropDownItems.Add(new ToolStripSeparator());
            // Dispatch goes by Tag, not by place in the drop-down, so leaving Signals out moves no
            // other item's action.
            Add(ToolType.DWLDHISTORY, "Download History", "DOWNLOAD");
            Add(ToolType.APPLYCA, "Apply CA", "APPLYCA");
        }

        /// <summary>
        /// The Tag is the ToolType boxed as an int. The image is looked up by key, and several
        /// items pass an empty key.
        /// </summary>
        private ToolStripMenuItem Add(ToolType type, string text, string img)
        {
            var mit = new ToolStripMenuItem(text) { Tag = (int)type, Image = ChartImages.Get(img) };
            mit.Click += Toolsmi;
            _menu.DropDownItems.Add(mit);
            return mit;
        }

        /// <summary>
        /// One handler serves every item; a sender that isn't a menu item is ignored.
        /// </summary>
        private void Toolsmi(object src, EventArgs e)
        {
            var mit = src as ToolStripMenuItem;
            if (mit == null)
            {
                return;
            }
            // For example, Zoom In carries Tag 3, which casts back to ZOOMIN and calls ZoomIn on
            // the chart.
            DisplayMenu((ToolType)(int)mit.Tag);
        }

        private void DisplayMenu(ToolType type)
        {
            // There is no default branch, so a value outside the enum does nothing.
            switch (type)
            {
                case ToolType.INCWEIGHT:
                    // The tags the width buttons carry: "IW" widens, any other narrows.
                    _chart.SetSeriesWeight("IW");
                    break;
                case ToolType.DECWEIGHT:
                    _chart.SetSeriesWeight("DW");
                    break;
                case ToolType.CROSSHAIR:
                    _chart.SetCrossHair();
                    break;
                case ToolType.ZOOMIN:
                    _chart.ZoomIn();
                    break;
                case ToolType.ZOOMOUT:
                    _chart.ZoomOut();
                    break;
                case ToolType.SELECTIVEZOOM:
                    _chart.SelectiveZoom();
                    break;
                case ToolType.RESETZOOM:
                    _chart.ResetZoom();
                    break;
                case ToolType.DRAGCHART:
                    // No check state is changed here; the next opening reads it back through
                    // GetDragandDropEnable.
                    _chart.DragZoomEnabledisable();
                    break;
                case ToolType.RESETDRAG:
                    _chart.ResetDragChart();
                    break;
                case ToolType.SETALERT:
                    _chart.SetAlert();
                    break;
                case ToolType.MBP:
                    _chart.ShowMbp();
                    break;
                case ToolType.SIGNALS:
                    _chart.SelectSignal();
                    break;
                case ToolType.DWLDHISTORY:
                    _chart.DwldHistory();
                    break;
                case ToolType.APPLYCA:
                    _chart.ApplyCa();
                    break;
            }
        }
    }
}
