using System;
using System.Windows.Forms;
using Core;

namespace Charting.Graph
{
    /// <summary>
    /// Builds the chart's Indicators menu from the indicators the chart offers, by name; a click
    /// adds that indicator to the chart.
    /// </summary>
    public class Indicators
    {
        private CMenu _menu;
        private Chart _chart;

        public CMenu MakeMenu(string menuname, Chart chart)
        {
            _chart = chart;
            _menu = new CMenu(menuname);
            // Rebuilt on every opening: the chart fills its list once the control has loaded.
            _menu.DropDownOpening += menu_DropDownOpening;
            menu_DropDownOpening(_menu, EventArgs.Empty);
            return _menu;
        }

        private void menu_DropDownOpening(object sender, EventArgs e)
        {
            _menu.DropDownItems.Clear();
            var indicatorslist = _chart.GetIndicatorsList();
            if (indicatorslist == null) return;
            foreach (var item in indicatorslist)
            {
                var mit = new ToolStripMenuItem(item.IndName) { Tag = item.IndIndex };
                mit.Click += Indicatorsmi;
                _menu.DropDownItems.Add(mit);
            }
        }

        private void Indicatorsmi(object src, EventArgs e)
        {
            var mit = src as ToolStripMenuItem;
            if (mit == null || string.IsNullOrEmpty(mit.Text))
            {
                return;
            }
            _chart.AddIndicator(mit.Text, (int)mit.Tag);
        }
    }
}
