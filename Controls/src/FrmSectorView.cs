/*
 * Hosts a SectorView that fills the form and keeps the window's placement between sessions in
 * application settings. OnLoad restores the saved size, location and window state, then checks the
 * saved corner against the screens. The FormClosing handler writes the placement back and saves
 * it. SetText keeps the first string argument in mmval.
 */
using System;
using Core;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Net.Http;
using Data;
using Core.Table;
namespace Controls
{
    public partial class FrmSectorView : WSForm
    {
        string mmval;
        SectorView sv;
        public FrmSectorView()
        {
            InitializeComponent();
        }

        protected override void SetText()
        {
            // Args is cast directly to string[]. A null value returns early, and any other value
            // needs at least one element for args[0].
            var args = (string[])Args;
            if (args == null) return;

            mmval = args[0];
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            sv = new SectorView();
            this.Text = Strings.Strings.Get("SECTORPERF");
            sv.Dock = DockStyle.Fill;
            Controls.Add(sv);

            // Maximised is tested before Minimised, so if both flags were stored as true the
            // window opens maximised. Location and Size are applied in every branch.
            if (Properties.Settings.Default.SectorViewMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Properties.Settings.Default.SectorViewWinLocation;
                Size = Properties.Settings.Default.SectorViewWinSize;
            }
            else if (Properties.Settings.Default.SectorViewMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Properties.Settings.Default.SectorViewWinLocation;
                Size = Properties.Settings.Default.SectorViewWinSize;
            }
            else
            {
                Location = Properties.Settings.Default.SectorViewWinLocation;
                Size = Properties.Settings.Default.SectorViewWinSize;
            }

            // Only the saved top-left corner is tested. If no screen contains it, the window is
            // moved to the top-left corner of the primary screen's working area.
            var arrScreens = Screen.AllScreens;
            // The loop stops at the first screen whose bounds contain the saved corner. Reaching
            // the last index means no screen matched. For example, with two screens and the corner
            // on neither, i = 1 triggers the move.
            for (int i = 0; i < arrScreens.Length; i++)
            {
                if (arrScreens[i].Bounds.Contains(Properties.Settings.Default.SectorViewWinLocation))
                    break;
                else if (i == arrScreens.Length - 1)
                {
                    Location = Screen.PrimaryScreen.WorkingArea.Location;
                    return;
                }
            }
        }

        /// <summary>
        /// This handler is wired to FormClosing in InitializeComponent. For a maximised or
        /// minimised window it stores RestoreBounds, the normal placement, rather than the current
        /// Location and Size. That gives the next OnLoad a usable normal position and size.
        /// </summary>
        private void FrmSectorView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                // Save window location and size
                Properties.Settings.Default.SectorViewWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.SectorViewWinSize = RestoreBounds.Size;
                // In the maximised and minimised branches exactly one flag is true; for a normal
                // window both are false.
                Properties.Settings.Default.SectorViewMaximised = true;
                Properties.Settings.Default.SectorViewMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.SectorViewWinLocation = Location;
                Properties.Settings.Default.SectorViewWinSize = Size;
                Properties.Settings.Default.SectorViewMaximised = false;
                Properties.Settings.Default.SectorViewMinimised = false;
            }
            else
            {
                Properties.Settings.Default.SectorViewWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.SectorViewWinSize = RestoreBounds.Size;
                Properties.Settings.Default.SectorViewMaximised = false;
                Properties.Settings.Default.SectorViewMinimised = true;

            }
            // Don't forget to save the settings
            Properties.Settings.Default.Save();
        }

        public override bool Accept(IEventSource eventSrc)
        {

            return true;
        }

    }
}
