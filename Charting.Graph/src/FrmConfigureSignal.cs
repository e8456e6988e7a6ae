/*
 * Edits the numbers of one signal rule in a dialog. The constructor lays out a labelled box for
 * each caption, SetText finds the chart's rule by key and fills the boxes from its ArgsVal, and OK
 * parses the boxes into a copy of those values and passes it to SetParams before closing. The
 * subclasses differ only in key, title and captions. _chart is set only in SetText, so until that
 * has run OK just closes the window.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Core;

namespace Charting.Graph
{
    /// <summary>
    /// The settings of one of the chart's signal rules (the signals menu's Configure buttons open
    /// them through WorkSpace.Manager with the ChartCtrl as Args): one box for each of the rule's
    /// ArgsVal, in order. OK hands the numbers to the rule, whole numbers where the rule holds
    /// them (a box that does not parse keeps its value); the signals menu saves them when it
    /// closes.
    /// </summary>
    public class FrmConfigureSignal : WSForm
    {
        private readonly string _key;
        private readonly string _title;
        private readonly TextBox[] _boxes;
        private ChartCtrl _chart;

        protected FrmConfigureSignal(string key, string title, params string[] captions)
        {
            _key = key;
            _title = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            // There is one box per caption, and the rule's ArgsVal may be longer or shorter, so
            // every loop below stops at the shorter of the two.
            _boxes = captions.Select(c => new TextBox { Width = 60 }).ToArray();
            // With two columns, caption i lands in column 0 and its box in column 1 of the same
            // row.
            var table = new CTableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            for (int i = 0; i < captions.Length; i++)
            {
                table.Controls.Add(new CLabel { Text = captions[i], AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(_boxes[i]);
            }
            var btnOk = new CButton { Text = "OK", Dock = DockStyle.Bottom };
            btnOk.Click += btnOk_Click;
            Controls.Add(table);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
        }

        protected override void SetText()
        {
            Text = _title;
            // When Args is not a ChartCtrl or the chart has no rule under the key, the boxes stay
            // empty and OK changes nothing.
            _chart = Args as ChartCtrl;
            if (_chart == null || !_chart.SignalDict.ContainsKey(_key)) return;
            object[] args = _chart.SignalDict[_key].ArgsVal;
            for (int i = 0; i < _boxes.Length && i < args.Length; i++)
                _boxes[i].Text = Convert.ToString(args[i], CultureInfo.InvariantCulture);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (_chart != null && _chart.SignalDict.ContainsKey(_key))
            {
                ISignal signal = _chart.SignalDict[_key];
                // The copy keeps the rule's own array untouched until SetParams. An entry whose
                // box fails to parse keeps its old value in the copy.
                object[] args = (object[])signal.ArgsVal.Clone();
                for (int i = 0; i < _boxes.Length && i < args.Length; i++)
                {
                    int whole;
                    float value;
                    // The type of the current value decides how the box is read. An int 14 with
                    // "14.5" typed fails the int parse and stays 14. A float with "2.5" becomes
                    // 2.5f. Floats are read in the invariant culture, so "2,5" fails and the old
                    // value stays.
                    if (args[i] is int && int.TryParse(_boxes[i].Text, out whole))
                        args[i] = whole;
                    else if (!(args[i] is int) && float.TryParse(_boxes[i].Text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                        args[i] = value;
                }
                signal.SetParams(args);
            }
            // The window closes whether or not a rule was found.
            Close();
        }
    }

    public class FrmConfigureSMA : FrmConfigureSignal
    {
        /// <summary>
        /// Captions are matched to ArgsVal by position, so their order must follow the order of the
        /// rule's values.
        /// </summary>
        public FrmConfigureSMA() : base("SMA", "SMA", "Short period", "Long period") { }
    }

    public class FrmConfigureEMA : FrmConfigureSignal
    {
        public FrmConfigureEMA() : base("EMA", "EMA", "Short period", "Long period") { }
    }

    public class FrmConfigureMACD : FrmConfigureSignal
    {
        public FrmConfigureMACD() : base("MACD", "MACD", "Long period", "Short period", "Signal period") { }
    }

    public class FrmConfigureRSI : FrmConfigureSignal
    {
        public FrmConfigureRSI() : base("RSI", "RSI", "Period", "Low band", "High band") { }
    }

    public class FrmConfigureStoch : FrmConfigureSignal
    {
        public FrmConfigureStoch() : base("STOCHASTIC", "Stochastic", "%K period", "%K slowing", "%D period") { }
    }

    public class FrmConfigureSupTrend : FrmConfigureSignal
    {
        public FrmConfigureSupTrend() : base("SUPTREND", "Super Trend", "Period", "Multiplier") { }
    }
}
