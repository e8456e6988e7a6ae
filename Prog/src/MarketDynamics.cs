using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core;

namespace Prog
{
    /// <summary>
    /// How the chosen market's cash symbols move today: how many stand in each band of change
    /// (down 5 % or more, 2 to 5 % down, up to 2 % down, unchanged, up to 2 % up, 2 to 5 % up, up
    /// 5 % or more), as columns, counted again every ten seconds. The Market Dynamics window
    /// (FrmMarketDynamics) and the dashboard host it; showMarkets puts the market picker on the
    /// tool bar. The columns are drawn here: Mono's System.Windows.Forms.DataVisualization charts
    /// throw.
    /// </summary>
    public class MarketDynamics : WndFrame
    {
        private static readonly string[] Bands = { "<= -5%", "-5% to -2%", "-2% to 0", "0", "0 to 2%", "2% to 5%", ">= 5%" };

        private readonly Panel _chart = new Panel { Dock = DockStyle.Fill };
        private readonly int[] _counts = new int[Bands.Length];
        private readonly ToolStripComboBox _cboMarket = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Timer _timer = new Timer { Interval = 10000 };
        private int _mid;

        public MarketDynamics(bool showMarkets)
        {
            _chart.Paint += (s, e) => Draw(e.Graphics);
            _chart.Resize += (s, e) => _chart.Invalidate();
            AddTableControl(_chart);
            CaptionText = Strings.Strings.Get("MKTDYNAMICS");
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
                _cboMarket.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            _cboMarket.SelectedIndexChanged += (s, e) =>
            {
                _mid = UC.GetBrokerMktID(_cboMarket.SelectedIndex);
                Count();
            };
            if (showMarkets) AddToolBarItems(new ToolStripItem[] { _cboMarket });
            if (_cboMarket.Items.Count > 0) _cboMarket.SelectedIndex = 0;
            _timer.Tick += (s, e) => Count();
            _timer.Start();
            AppLogs.Logs.WriteFeatureCount("MKTDYNAMICS");
        }

        /// <summary>
        /// The band of a change in per cent: 0 to 6, as Bands names them.
        /// </summary>
        private static int Band(float changePc)
        {
            if (changePc <= -5) return 0;
            if (changePc <= -2) return 1;
            if (changePc < 0) return 2;
            if (changePc == 0) return 3;
            if (changePc < 2) return 4;
            if (changePc < 5) return 5;
            return 6;
        }

        private void Count()
        {
            try
            {
                var counts = _counts;
                Array.Clear(counts, 0, counts.Length);
                List<int> tokens = _mid > 0 ? Symbols.Symbols.CashTokens(_mid) : new List<int>();
                foreach (int t in tokens)
                {
                    float chg;
                    if (float.TryParse(Data.Symbol.Value(t, "SYMBOL_CHANGEPC"), out chg))
                        counts[Band(chg)]++;
                }
                _chart.Invalidate();
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "Market Dynamics");
            }
        }

        /// <summary>
        /// A column a band, its count above it and its name below, red for the falling bands,
        /// grey for the unchanged and green for the rising ones.
        /// </summary>
        private void Draw(Graphics g)
        {
            int max = Math.Max(1, _counts.Max());
            int width = _chart.ClientSize.Width / Bands.Length;
            int bottom = _chart.ClientSize.Height - Font.Height - 4;
            int top = Font.Height + 4;
            for (int i = 0; i < Bands.Length; i++)
            {
                int height = (bottom - top) * _counts[i] / max;
                var column = new Rectangle(i * width + width / 4, bottom - height, width / 2, height);
                using (var brush = new SolidBrush(i < 3 ? Color.Red : i == 3 ? Color.Gray : Color.Green))
                    g.FillRectangle(brush, column);
                TextRenderer.DrawText(g, _counts[i].ToString(), Font, new Rectangle(i * width, column.Top - Font.Height - 2, width, Font.Height), ForeColor);
                TextRenderer.DrawText(g, Bands[i], Font, new Rectangle(i * width, bottom + 2, width, Font.Height), ForeColor);
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            _timer.Stop();
            base.OnHandleDestroyed(e);
        }
    }
}
