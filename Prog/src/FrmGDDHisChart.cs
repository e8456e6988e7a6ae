using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Core;

namespace Prog
{
    /// <summary>
    /// Chart of a symbol's gross delivery history as the history view lists it: a column a day for
    /// the traded volume and for the delivered quantity, and the delivery % as a line on the right
    /// axis. Args (from Grosshistory): the market id, the symbol's token and the rows.
    /// </summary>
    public class FrmGDDHisChart : WSForm
    {
        private const int WM_KEYUP = 0x0101;
        private readonly Chart _chart = new Chart { Dock = DockStyle.Fill };

        public FrmGDDHisChart()
        {
            var area = new ChartArea("GDD");
            area.AxisX.Title = "Date";
            area.AxisY.Title = "Quantity";
            area.AxisY.LabelStyle.Format = "N0";
            area.AxisY2.Enabled = AxisEnabled.True;
            area.AxisY2.Title = "Delivery %";
            _chart.ChartAreas.Add(area);
            _chart.Legends.Add(new Legend("GDD") { Docking = Docking.Top });
            _chart.Series.Add(new Series("Volume") { ChartType = SeriesChartType.Column, ToolTip = "#VALX Volume: #VALY{N0}" });
            _chart.Series.Add(new Series("Delivery") { ChartType = SeriesChartType.Column, ToolTip = "#VALX Delivery: #VALY{N0}" });
            _chart.Series.Add(new Series("Delivery %") { ChartType = SeriesChartType.Line, YAxisType = AxisType.Secondary, ToolTip = "#VALX Delivery: #VALY{N2}%" });
            Controls.Add(_chart);
        }

        /// <summary>
        /// The points run in the list's order (its row keys). A null or short Args leaves it empty.
        /// </summary>
        protected override void SetText()
        {
            var args = Args as object[];
            if (args == null || args.Length < 3) return;
            int token = args[1] is int ? (int)args[1] : 0;
            Text = "Delivery History - " + Symbols.Symbols.Ticker(token);
            var rows = args[2] as Dictionary<int, Grosshistory.GrossDlyData>;
            if (rows == null) return;
            foreach (Grosshistory.GrossDlyData row in rows.OrderBy(r => r.Key).Select(r => r.Value))
            {
                _chart.Series["Volume"].Points.AddXY(row.Date, row.Vol);
                _chart.Series["Delivery"].Points.AddXY(row.Date, row.Gdd);
                _chart.Series["Delivery %"].Points.AddXY(row.Date, row.Gddper);
            }
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP && m.WParam.ToInt32() == (int)Keys.Escape)
                Close();
            return base.ProcessKeyPreview(ref m);
        }
    }
}
