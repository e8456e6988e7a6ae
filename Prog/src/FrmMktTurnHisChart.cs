using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Core;

namespace Prog
{
    /// <summary>
    /// Chart of a market's turnover history for the period the history view shows: a column a day
    /// for the cash and for the F&amp;O turnover. Args (from MktTurnOverHistoryUC): the market's
    /// name, the period's name and the rows (List of MarketTOhistory).
    /// </summary>
    public class FrmMktTurnHisChart : WSForm
    {
        private const int WM_KEYUP = 0x0101;
        private readonly Chart _chart = new Chart { Dock = DockStyle.Fill };

        public FrmMktTurnHisChart()
        {
            var area = new ChartArea("TO");
            area.AxisX.Title = "Date";
            area.AxisY.Title = "Turnover";
            area.AxisY.LabelStyle.Format = "N0";
            _chart.ChartAreas.Add(area);
            _chart.Legends.Add(new Legend("TO") { Docking = Docking.Top });
            _chart.Series.Add(new Series("Cash") { ChartType = SeriesChartType.Column, ToolTip = "#VALX Cash: #VALY{N2}" });
            _chart.Series.Add(new Series("F&O") { ChartType = SeriesChartType.Column, ToolTip = "#VALX F&O: #VALY{N2}" });
            Controls.Add(_chart);
        }

        /// <summary>
        /// A null or short Args, or rows of another type, leaves the chart empty.
        /// </summary>
        protected override void SetText()
        {
            var args = Args as object[];
            if (args == null || args.Length < 3) return;
            Text = args[0] + " Turnover History - " + args[1];
            var rows = args[2] as List<MarketTOhistory>;
            if (rows == null) return;
            foreach (MarketTOhistory row in rows)
            {
                _chart.Series["Cash"].Points.AddXY(row.Date, row.Cashturnover);
                _chart.Series["F&O"].Points.AddXY(row.Date, row.FOturnover);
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
