/*
 * Shows the MarketDynamics control filling a window captioned from the "MKTDYNAMICS" string. On
 * load it restores the window's bounds and its maximized or minimized state from application
 * settings, and on close it writes them back. OnLoad builds the control first, then applies the
 * saved state and bounds, then checks the saved location against the connected screens.
 * OnFormClosed stores the state flags and the normal-state bounds and calls Save, so the next
 * OnLoad reads what this one left. Releasing Escape closes the window.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ExData;
using Core;
using Strings;
using AxSTOCKCHARTXLib;
using STOCKCHARTXLib;
using SDlg;
using Charting;
using NLog;

namespace Prog
{
    public class FrmMarketDynamics : WSForm
    {

        /// <summary>
        /// Win32 WM_KEYUP (0x0101), so Escape closes the window on key release.
        /// </summary>
        private const int WM_KEYUP = 257;
        MarketDynamics mainctrl;
        protected override void SetText()
        {
            Text = Strings.Strings.Get("MKTDYNAMICS");

        }
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (Int32)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            BuildControls();

            // When OnFormClosed writes the flags, at most one of them is true. If both are set
            // anyway, Maximised wins. All three branches apply the saved Location and Size.
            if (Prog.Properties.Settings.Default.MarketDynamicsMaximised)
            {
                this.WindowState = FormWindowState.Maximized;
                this.Location = Prog.Properties.Settings.Default.MarketDynamicsWinLocation;
                this.Size = Prog.Properties.Settings.Default.MarketDynamicsWinSize;
            }
            else if (Prog.Properties.Settings.Default.MarketDynamicsMinimised)
            {
                this.WindowState = FormWindowState.Minimized;
                this.Location = Prog.Properties.Settings.Default.MarketDynamicsWinLocation;
                this.Size = Prog.Properties.Settings.Default.MarketDynamicsWinSize;
            }
            else
            {
                this.Location = Prog.Properties.Settings.Default.MarketDynamicsWinLocation;
                this.Size = Prog.Properties.Settings.Default.MarketDynamicsWinSize;
            }

            // If the saved location lies on no current screen, for example after a monitor was
            // removed, all settings are reset so the next session opens at the defaults. The reset
            // clears every stored setting, not only this window's, and the reset bounds are then
            // applied to this window so it opens on screen and saves them on close.
            Screen[] screens = Screen.AllScreens;
            // A location on any screen ends the loop at once, and the reset runs only when the
            // last screen is reached with no match. For example, with screens A and B and a
            // location on B, A fails, B matches, and nothing is reset.
            foreach (var screen in screens)
            {
                if (screen.Bounds.Contains(Prog.Properties.Settings.Default.MarketDynamicsWinLocation))
                {
                    break;
                }
                else
                {
                    if (screen == screens[screens.Length - 1])
                    {
                        Prog.Properties.Settings.Default.Reset();
                        this.Location = Prog.Properties.Settings.Default.MarketDynamicsWinLocation;
                        this.Size = Prog.Properties.Settings.Default.MarketDynamicsWinSize;
                    }
                }
            }

        }
        private void BuildControls()
        {
            mainctrl = new MarketDynamics(true);
            mainctrl.Dock = DockStyle.Fill;
            mainctrl.RightToLeft = RightToLeft.Inherit;
            // The user cannot shrink the window below a width of 550. A height of 0 sets no
            // minimum height.
            this.MinimumSize = new Size(550, 0);

            Controls.Add(mainctrl);

        }
        /// <summary>
        /// Returns true for any args, unlike FrmMBP, which matches on a token.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // For maximized and minimized windows RestoreBounds is stored, which holds the
            // normal-state bounds. Reopening in the normal state then gets a usable size rather
            // than the maximized or minimized one.
            if (this.WindowState == FormWindowState.Maximized)
            {
                Prog.Properties.Settings.Default.MarketDynamicsWinLocation = this.RestoreBounds.Location;
                Prog.Properties.Settings.Default.MarketDynamicsWinSize = this.RestoreBounds.Size;
                Prog.Properties.Settings.Default.MarketDynamicsMaximised = true;
                Prog.Properties.Settings.Default.MarketDynamicsMinimised = false;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                Prog.Properties.Settings.Default.MarketDynamicsWinLocation = this.Location;
                Prog.Properties.Settings.Default.MarketDynamicsWinSize = this.Size;
                Prog.Properties.Settings.Default.MarketDynamicsMaximised = false;
                Prog.Properties.Settings.Default.MarketDynamicsMinimised = false;
            }
            else
            {
                Prog.Properties.Settings.Default.MarketDynamicsWinLocation = this.RestoreBounds.Location;
                Prog.Properties.Settings.Default.MarketDynamicsWinSize = this.RestoreBounds.Size;
                Prog.Properties.Settings.Default.MarketDynamicsMaximised = false;
                Prog.Properties.Settings.Default.MarketDynamicsMinimised = true;
            }
            // Without Save the values last only for this process.
            Prog.Properties.Settings.Default.Save();
        }
    }
}
