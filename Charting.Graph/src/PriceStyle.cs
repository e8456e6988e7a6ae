using System.Windows.Forms;
using Core;

namespace Charting.Graph
{
    /// <summary>
    /// Builds the chart's Price Style menu; each item carries the control's price style number, as
    /// the toolbar's price style buttons do. PriceType numbers the styles as the style label reads
    /// them.
    /// </summary>
    public class PriceStyle
    {
        public enum PriceType
        {
            STANDARD,
            HEIKEN,
            POINTFIG,
            RENKO,
            KAGI,
            THREELINE,
            EQUIVOL,
            EQUIVOLSHAD,
            CANDLE
        }

        private CMenu _menu;
        private Chart _chart;

        public CMenu MakeMenu(string menuname, Chart chart)
        {
            _chart = chart;
            _menu = new CMenu(menuname);
            Add(STOCKCHARTXLib.PriceStyle.psSTANDARD, "Standard");
            Add(STOCKCHARTXLib.PriceStyle.psHEIKIN, "Heiken Ashi");
            Add(STOCKCHARTXLib.PriceStyle.psPOINTFIG, "Point and Figure");
            Add(STOCKCHARTXLib.PriceStyle.psRENKO, "Renko");
            Add(STOCKCHARTXLib.PriceStyle.psKAGI, "Kagi");
            Add(STOCKCHARTXLib.PriceStyle.psTHREELINE, "Three Line Break");
            Add(STOCKCHARTXLib.PriceStyle.psEQUIVOL, "Equi Volume");
            Add(STOCKCHARTXLib.PriceStyle.psEQUIVOLSHADOW, "Equi Volume Shadow");
            Add(STOCKCHARTXLib.PriceStyle.psCANDLE, "Candle Volume");
            return _menu;
        }

        private void Add(STOCKCHARTXLib.PriceStyle style, string text)
        {
            var mit = new ToolStripMenuItem(text);
            mit.Click += (sender, e) => _chart.SetPriceStyle((int)style);
            _menu.DropDownItems.Add(mit);
        }
    }
}
