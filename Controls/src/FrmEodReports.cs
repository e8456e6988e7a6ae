/*
 * Shows an EodReports control filling the whole window, closes the window when Escape is released,
 * and remembers the window's state, position and size between sessions through application
 * settings. OnLoad applies the saved flags and bounds, then moves the window onto the primary
 * screen if no screen holds the saved top-left corner. FormClosing writes the bounds and flags
 * back and saves them.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controls.Properties;

namespace Controls
{
    public partial class FrmEodReports : Core.WSForm
    {
        private EodReports EOD;
        /// <summary>
        /// Win32 message number for a key release, so Escape closes the window on release rather
        /// than on press.
        /// </summary>
        const int WM_KEYUP = 257;
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // ProcessKeyPreview sees keys sent to child controls, so
                // this also works while the reports panel has focus.
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    this.Close();

                }
            }
            return base.ProcessKeyPreview(ref m);
        }
        /// <summary>
        /// Accepts every event source, whatever its type.
        /// </summary>
        public override bool Accept(Core.IEventSource eventSrc) { return true; }
        public FrmEodReports()
        {
            InitializeComponent();
            this.Text = Strings.Strings.Get("EODREPORT");
            // The reports control is docked to fill, so it resizes with the window and takes all
            // of the client area.
            EOD = new EodReports();
            EOD.Dock = DockStyle.Fill;
            this.Controls.Add(EOD);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The maximised flag is checked first, so if both saved flags were true the window
            // would open maximised.
            if (Settings.Default.EodReportsMaximised == true)
            {
                this.WindowState = FormWindowState.Maximized;
                this.Location = Settings.Default.EodReportsWinLocation;
                this.Size = Settings.Default.EodReportsWinSize;
            }
            else if (Settings.Default.EodReportsMinimised == true)
            {
                this.WindowState = FormWindowState.Minimized;
                this.Location = Settings.Default.EodReportsWinLocation;
                this.Size = Settings.Default.EodReportsWinSize;
            }
            else
            {
                this.Location = Settings.Default.EodReportsWinLocation;
                this.Size = Settings.Default.EodReportsWinSize;
            }

            //Check if saved window location is outside the current screen
            Screen[] screens = Screen.AllScreens;
            foreach (Screen screen in screens)
            {
                // Only the saved top-left corner is tested. A window whose corner sits on a screen
                // is kept where it is, even if most of it lies off that screen.
                if (screen.Bounds.Contains(Settings.Default.EodReportsWinLocation) == true)
                {
                    break;
                }
                else if (screen == screens[screens.Length - 1])//All monitors checked, but not contained in saved location so move onto the primary screen
                {
                    // Reached only after the last screen is checked and no screen holds the saved
                    // top-left corner. Only the EOD window location is changed; other settings are kept.
                    this.Location = Screen.PrimaryScreen.WorkingArea.Location;
                    // This change reaches disk only through the Save call when the form closes.
                    Settings.Default.EodReportsWinLocation = this.Location;
                    break;
                }
            }
        }

        private void FrmEodReports_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                // RestoreBounds holds the normal-state bounds, so the stored size is the
                // unmaximised one rather than the full screen.
                Settings.Default.EodReportsWinLocation = this.RestoreBounds.Location;
                Settings.Default.EodReportsWinSize = this.RestoreBounds.Size;
                Settings.Default.EodReportsMaximised = true;
                Settings.Default.EodReportsMinimised = false;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                Settings.Default.EodReportsWinLocation = this.Location;
                Settings.Default.EodReportsWinSize = this.Size;
                Settings.Default.EodReportsMaximised = false;
                Settings.Default.EodReportsMinimised = false;
            }
            else
            {
                // This branch covers the minimised state, where Location holds no usable position,
                // so the normal-state bounds are stored instead.
                Settings.Default.EodReportsWinLocation = this.RestoreBounds.Location;
                Settings.Default.EodReportsWinSize = this.RestoreBounds.Size;
                Settings.Default.EodReportsMaximised = false;
                Settings.Default.EodReportsMinimised = true;
            }
            // Persists all four values together.
            Settings.Default.Save();
        }
    }
}
