/*
 * Shows two groups of paired radio buttons, set from LoginManager's live and trend flags after
 * LoginManager.ScannerEvent runs. OK writes all four checked states, compressed, to SSEvent.dat
 * under the user path, copies the once choices back into the two flags and closes the window.
 * Cancel closes without writing or changing anything.
 */
using System;
using System.Windows.Forms;
using Core;
using X.Pack;

namespace Controls
{
    /// <summary>
    /// The settings menu's scanner event window: whether the live and the trend scanner show each
    /// condition once per symbol or every time it occurs. The choice is kept in SSEvent.dat
    /// ("live once|live every|trend once|trend every"), which the scanners read when they open.
    /// </summary>
    public class FrmScannersingleevent : WSForm
    {
        private CGroupBox grpLive;
        private CRadioButton rbLiveOnce;
        private CRadioButton rbLiveEvery;
        private CGroupBox grpTrend;
        private CRadioButton rbTrendOnce;
        private CRadioButton rbTrendEvery;
        private Button btnOK;
        private Button btnCancel;

        public FrmScannersingleevent()
        {
            InitializeComponent();
            // Runs before the buttons are read from the two flags. Each pair is set as
            // complements, so one button per group starts checked.
            LoginManager.ScannerEvent();
            rbLiveOnce.Checked = LoginManager.IsSingleTimeeventLSScanner;
            rbLiveEvery.Checked = !LoginManager.IsSingleTimeeventLSScanner;
            rbTrendOnce.Checked = LoginManager.IsSingleTimeeventTSScanner;
            rbTrendEvery.Checked = !LoginManager.IsSingleTimeeventTSScanner;
        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Booleans concatenate as their names, so the text is like "True|False|False|True".
            // Both buttons of a pair are written, in the order the class summary gives.
            Compression.Compress(rbLiveOnce.Checked + "|" + rbLiveEvery.Checked + "|" + rbTrendOnce.Checked + "|" + rbTrendEvery.Checked,
                LoginManager.UserPath + "\\SSEvent.dat");
            // Only the once buttons set the flags; an every choice is stored as false.
            LoginManager.IsSingleTimeeventLSScanner = rbLiveOnce.Checked;
            LoginManager.IsSingleTimeeventTSScanner = rbTrendOnce.Checked;
            Close();
        }

        /// <summary>
        /// Places the two buttons inside their own group box at fixed offsets. This keeps the live
        /// pair and the trend pair apart from each other.
        /// </summary>
        private static CGroupBox Group(string text, int top, CRadioButton once, CRadioButton every)
        {
            once.AutoSize = every.AutoSize = true;
            once.Location = new System.Drawing.Point(10, 18);
            once.Text = "Each condition once per symbol";
            every.Location = new System.Drawing.Point(10, 42);
            every.Text = "Every time it occurs";
            var grp = new CGroupBox { Text = text, Location = new System.Drawing.Point(12, top), Size = new System.Drawing.Size(235, 70) };
            grp.Controls.Add(once);
            grp.Controls.Add(every);
            return grp;
        }

        private void InitializeComponent()
        {
            this.rbLiveOnce = new Core.CRadioButton();
            this.rbLiveEvery = new Core.CRadioButton();
            this.rbTrendOnce = new Core.CRadioButton();
            this.rbTrendEvery = new Core.CRadioButton();
            this.grpLive = Group(Strings.Strings.Get("LIVESCANNER"), 8, this.rbLiveOnce, this.rbLiveEvery);
            this.grpTrend = Group(Strings.Strings.Get("TRENDSCANNER"), 84, this.rbTrendOnce, this.rbTrendEvery);
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(91, 162);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = Strings.Strings.Get("OK");
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(172, 162);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = Strings.Strings.Get("CANCEL");
            this.btnCancel.Click += (s, e) => this.Close();
            // 
            // FrmScannersingleevent
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(259, 197);
            this.Controls.Add(this.grpLive);
            this.Controls.Add(this.grpTrend);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmScannersingleevent";
            this.Text = Strings.Strings.Get("SETSCANNEREVENT");
            this.ResumeLayout(false);
        }
    }
}
