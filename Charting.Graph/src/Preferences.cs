using System;
using System.Linq;
using System.Windows.Forms;
using Core;

namespace Charting.Graph
{
    /// <summary>
    /// The chart's Settings window (File menu), opened through WorkSpace.Manager: the interval a
    /// chart starts with and where intraday bars begin. It stores them under "ChartPreferences" as
    /// the eleven flags Chart.LoadChartPreferences reads when a chart loads: positions 0 to 8 the
    /// interval (1, 5, 10, 15, 30, 60 minutes, day, week, month), 9 bars from the hour, 10 bars
    /// from the market's open.
    /// </summary>
    public class Preferences : WSForm
    {
        private readonly CRadioButton[] _options;
        private readonly CButton _btnSave;

        public Preferences()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;

            string[] captions = { "1 Min", "5 Min", "10 Min", "15 Min", "30 Min", "60 Min", "Day", "Week", "Month", "Hour", "Market Open" };
            _options = captions.Select(c => new CRadioButton { Text = c, AutoSize = true }).ToArray();

            var grpInterval = new CGroupBox { Text = "Default Interval", Dock = DockStyle.Top, Height = 96 };
            var pnlInterval = new CTableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3 };
            pnlInterval.Controls.AddRange(_options.Take(9).ToArray<Control>());
            grpInterval.Controls.Add(pnlInterval);

            var grpAggregate = new CGroupBox { Text = "Intraday Bars From", Dock = DockStyle.Top, Height = 48 };
            var pnlAggregate = new CFlowLayoutPanel { Dock = DockStyle.Fill };
            pnlAggregate.Controls.AddRange(_options.Skip(9).ToArray<Control>());
            grpAggregate.Controls.Add(pnlAggregate);

            _btnSave = new CButton { Text = "Save", Dock = DockStyle.Bottom };
            _btnSave.Click += btnSave_Click;

            Controls.Add(_btnSave);
            Controls.Add(grpAggregate);
            Controls.Add(grpInterval);
            AcceptButton = _btnSave;
            LoadPreferences();
        }

        /// <summary>
        /// One Settings window serves every chart, so an open one is brought to the front.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }

        protected override void SetText()
        {
            Text = "Chart Preferences";
        }

        private void LoadPreferences()
        {
            // A chart with nothing stored starts at 5 minutes, its bars from the hour.
            _options[1].Checked = _options[9].Checked = true;
            string[] flags = Store.Get("ChartPreferences").Split(new[] { ",", "\t" }, StringSplitOptions.None);
            for (int i = 0; i < flags.Length && i < _options.Length; i++)
            {
                bool b;
                if (bool.TryParse(flags[i], out b) && b)
                    _options[i].Checked = true;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Store.Insert("ChartPreferences", string.Join(",", _options.Select(o => o.Checked.ToString())));
            Close();
        }
    }
}
