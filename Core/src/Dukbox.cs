using System;
using System.Drawing;
using System.Windows.Forms;

namespace Core
{
    /// <summary>
    /// The "Did you know" box: the string table's tips DIDUKNOW1, DIDUKNOW2 … shown one a day in
    /// turn. The day and the tip last shown are kept in the Store (DIDUKNOWDATE, DIDUKNOWNO).
    /// </summary>
    public class Dukbox : Form
    {
        private readonly Label _lblTip;
        private int _tip;

        private static int TipCount
        {
            get
            {
                int n = 0;
                while (Strings.Strings.Get("DIDUKNOW" + (n + 1)) != "") n++;
                return n;
            }
        }

        /// <summary>
        /// True when a tip is due: on the first call of a new day, or on any call when anyday is
        /// set (Help > Did you know). count is set to the tip to show: the next one on a new day,
        /// the one last shown otherwise.
        /// </summary>
        public static bool isnewday(ref int count, bool anyday)
        {
            int n = TipCount;
            if (n == 0) return false;
            int last;
            int.TryParse(Store.Get("DIDUKNOWNO"), out last);
            bool newday = Store.Get("DIDUKNOWDATE") != DateTime.Today.ToString("yyyyMMdd");
            if (!newday && !anyday) return false;
            count = newday || last < 1 ? last % n + 1 : Math.Min(last, n);
            return true;
        }

        /// <summary>
        /// Shows tip count; Next steps on through the tips. The tip shown last is remembered.
        /// </summary>
        public static void Show2(int count, bool anyday)
        {
            if (TipCount == 0) return;
            using (var box = new Dukbox(count))
                box.ShowDialog();
        }

        private Dukbox(int tip)
        {
            Text = "Did you know?";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(400, 160);
            _lblTip = new Label { Dock = DockStyle.Fill, Padding = new Padding(12), TextAlign = ContentAlignment.MiddleLeft };
            var btnNext = new Button { Text = "Next", Size = new Size(75, 23) };
            var btnClose = new Button { Text = "Close", Size = new Size(75, 23), DialogResult = DialogResult.OK };
            var pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 33, FlowDirection = FlowDirection.RightToLeft };
            pnlButtons.Controls.Add(btnClose);
            pnlButtons.Controls.Add(btnNext);
            Controls.Add(_lblTip);
            Controls.Add(pnlButtons);
            AcceptButton = CancelButton = btnClose;
            btnNext.Click += (s, e) => ShowTip(_tip % TipCount + 1);
            ShowTip(tip);
        }

        private void ShowTip(int tip)
        {
            _tip = Math.Max(1, Math.Min(tip, TipCount));
            _lblTip.Text = Strings.Strings.Get("DIDUKNOW" + _tip);
            Store.Insert("DIDUKNOWDATE", DateTime.Today.ToString("yyyyMMdd"));
            Store.Insert("DIDUKNOWNO", _tip.ToString());
        }
    }
}
