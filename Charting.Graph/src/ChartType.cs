using System;
using System.Windows.Forms;
using Charting.Images;
using Core;

namespace Charting.Graph
{
    /// <summary>
    /// Builds the chart's Chart Type menu: how the price series are drawn. Each item's Tag is the
    /// chart style's number, the one the toolbar's style buttons carry.
    /// </summary>
    public class ChartType
    {
        private CMenu _menu;
        private Chart _chart;

        public CMenu MakeMenu(string menuname, Chart chart)
        {
            _chart = chart;
            _menu = new CMenu(menuname);
            Add(503, "er_stockbarcharts", "BAR");
            Add(501, "er_candlestickcharts", "CANDLE");
            Add(502, "er_linechart", "LINE");
            Add(506, "er_hlcchart", "HLC");
            Add(500, "er_ohlcchart", "OHLC");
            return _menu;
        }

        private void Add(int style, string key, string img)
        {
            var mit = new ToolStripMenuItem(Strings.Strings.Get(key)) { Tag = style, Image = ChartImages.Get(img) };
            mit.Click += ChartStylemi;
            _menu.DropDownItems.Add(mit);
        }

        private void ChartStylemi(object src, EventArgs e)
        {
            var mit = src as ToolStripMenuItem;
            if (mit == null)
            {
                return;
            }
            _chart.ChartStyleChange((int)mit.Tag);
        }
    }
}
