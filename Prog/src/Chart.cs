/*
 * Builds a chart context menu whose only entry is an indicators submenu, which is refilled from
 * the chart's indicator list each time it opens. Indicators asks the chart for its indicators,
 * sorts them by name, keeps only the names in a fixed list, and tags each item with the
 * indicator's index. Clicking an item reads that index back from the tag and passes the name and
 * index to the chart's AddIndicator.
 */
using System;
using System.Linq;
using Core;
using ExData;
using SDlg;
using Table = Core.Table;

namespace Prog
{
    internal class LChartCMenu
    {
        private CCMenu _menu;
        private FrmCTXChart _chart;

        public System.Windows.Forms.ContextMenuStrip MkMenu(FrmCTXChart chart)
        {
            _menu = new CCMenu();
            _chart = chart;

            // The indicators entry is its own CMenu, and its items are rebuilt on every drop-down
            // opening rather than once here.
            _menu.Items.Add(new Indicators().MakeMenu("er_indicators", _chart));

            _menu.Opening += new System.ComponentModel.CancelEventHandler(menu_Opening);

            return _menu;
        }

        private void menu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Any failure in this handler, including a sender that is not a CCMenu, is caught
                // and logged, so it does not stop the menu from opening.
                var menu = (CCMenu) sender;
                var mitems = menu.Items;
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }
    }

    internal class IndItem
    {
        public int IndIndex { get; set; }
        public string IndName { get; set; }
    }

    internal class Indicators
    {
        private CMenu _menu;
        private System.Windows.Forms.ToolStripMenuItem _mit;
        private FrmCTXChart _chart;

        /// <summary>
        /// An indicator appears in the submenu only when its name matches one of these strings
        /// exactly, with the same case; other names from the chart are left out.
        /// </summary>
        private readonly string[] _allowedIndicators = { "Bollinger Bands", "Donchian Channel", "Exponential Moving Average",
                "High/Low Bands", "Keltner Channel", "Moving Average Envelope", "Parabolic SAR",
                "Simple Moving Average", "Time Series Moving Average", "Triangular Moving Average", "Typical Price",
                "Variable Moving Average", "VIDYA Moving Average", "VWAP", "Weighted Close",
                "Weighted Moving Average"};

        /// <summary>
        /// Draws the drop-down with MyColors, so a selected item gets the colour set there.
        /// </summary>
        class MyRenderer : System.Windows.Forms.ToolStripProfessionalRenderer
        {
            public MyRenderer() : base(new MyColors()) { }
        }
        class MyColors : System.Windows.Forms.ProfessionalColorTable
        {
            public override System.Drawing.Color MenuItemSelected => System.Drawing.Color.FromArgb(255, 178, 102);
        }

        public CMenu MakeMenu(string menuname, FrmCTXChart chart)
        {
            _chart = chart;
            _menu = new CMenu(menuname);
            _menu.DropDownOpening += menu_DropDownOpening;
            // Calling the handler once here fills the submenu before it is first opened.
            menu_DropDownOpening(_menu, EventArgs.Empty);
            return _menu;
        }

        private void menu_DropDownOpening(object sender, EventArgs e)
        {
            // Clearing comes first, so a null list from the chart leaves an empty submenu rather
            // than old items.
            _menu.DropDown.Items.Clear();
            _mit = null;
            var indicatorslist = _chart.GetIndicatorsList();
            if (indicatorslist == null) return;
            // Sorting uses string order, so "VWAP" and "Bollinger Bands" come out as "Bollinger
            // Bands", then "VWAP".
            indicatorslist = indicatorslist.OrderBy(o => o.IndName).ToList();
            var dropdown = new System.Windows.Forms.ToolStripDropDown { LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Table };
            ((System.Windows.Forms.TableLayoutSettings)dropdown.LayoutSettings).ColumnCount = 1;
            dropdown.BackColor = Table.Themes.Color1;
            foreach (var item in indicatorslist)
            {
                var key = item.IndName;
                if (_allowedIndicators.Contains(key))
                {
                    // The tag holds the index from the chart's list, and IndicatorStylemi parses
                    // it back with int.Parse.
                    _mit = new System.Windows.Forms.ToolStripMenuItem(key) { Tag = item.IndIndex };
                    _mit.Click += IndicatorStylemi;
                    dropdown.Items.Add(_mit);
                }
            }
            // A new drop-down replaces the previous one on every opening.
            _menu.DropDown = dropdown;
            _menu.DropDown.Renderer = new MyRenderer();
            dropdown.BackColor = Table.Themes.Color1;
            // _menu.DropDown is now the same object as dropdown, so this Color2 value is the
            // background that stays after the earlier Color1 assignments.
            _menu.DropDown.BackColor = Table.Themes.Color2;
            _menu.DropDown.ForeColor = Table.TableDefaults.ForeColor;
        }

        private void IndicatorStylemi(Object src, EventArgs e)
        {
            var srcmi = src as System.Windows.Forms.ToolStripMenuItem;
            if (srcmi == null || string.IsNullOrEmpty(srcmi.Text)) return;
            // Tag was set to an int, so ToString and Parse give back the same index: 7 becomes "7"
            // and then 7 again.
            var id = int.Parse(srcmi.Tag.ToString());
            DisplayMenu(srcmi.Text, id);
        }

        private void DisplayMenu(string name, int submenuId)
        {
            _chart.AddIndicator(name, submenuId);
        }
    }
}
