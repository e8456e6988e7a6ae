/*
 * Shows an OppurtunityFinder control, with its tool bar hidden, filling a window captioned from
 * the "OPPURTUNITYFINDER" string. It keeps the window's bounds and its maximized or minimized
 * state in application settings across sessions. OnLoad applies the saved state and bounds, then
 * runs the screen check, and builds the control last. OnFormClosed stores the normal-state bounds
 * and flags and saves them. Releasing Escape closes the window.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using STOCKCHARTXLib;
using Core;
using Charting;
using NLog;

namespace Prog
{
    public class FrmOppurtunityFinder : WSForm
    {
        /// <summary>
        /// Win32 WM_KEYUP (0x0101), so Escape closes the window on key release.
        /// </summary>
        private const int WM_KEYUP = 257;
        protected override void SetText()
        {
            var args = Args;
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
        public override bool Accept(object args)
        {
            return true;
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Maximised is checked first, so it wins if both flags are set. Every branch applies
            // the saved Location and Size.
            if (Prog.Properties.Settings.Default.OppurtunityFinderMaximised)
            {
                this.WindowState = FormWindowState.Maximized;
                this.Location = Prog.Properties.Settings.Default.OppurtunityFinderWinLocation;
                this.Size = Prog.Properties.Settings.Default.OppurtunityFinderWinSize;
            }
            else if (Prog.Properties.Settings.Default.OppurtunityFinderMinimised)
            {
                this.WindowState = FormWindowState.Minimized;
                this.Location = Prog.Properties.Settings.Default.OppurtunityFinderWinLocation;
                this.Size = Prog.Properties.Settings.Default.OppurtunityFinderWinSize;
            }
            else
            {
                this.Location = Prog.Properties.Settings.Default.OppurtunityFinderWinLocation;
                this.Size = Prog.Properties.Settings.Default.OppurtunityFinderWinSize;
            }

            Screen[] screens = Screen.AllScreens;
            // If the saved location lies on no screen, Reset clears every stored setting, not only
            // this window's. The reset changes only the stored values: this window keeps the
            // bounds applied above, and OnFormClosed later stores those bounds over the reset
            // ones. A location found on any screen ends the loop before the reset.
            foreach (var screen in screens)
            {
                if (screen.Bounds.Contains(Prog.Properties.Settings.Default.OppurtunityFinderWinLocation))
                {
                    break;
                }
                else
                {
                    if (screen == screens[screens.Length - 1])
                    {
                        Prog.Properties.Settings.Default.Reset();
                    }
                }
            }

            Text = Strings.Strings.Get("OPPURTUNITYFINDER");
            OppurtunityFinder oppfinder = new OppurtunityFinder(true);
            oppfinder.ToolBarVisible = false;
            oppfinder.Dock = DockStyle.Fill;
            this.Controls.Add(oppfinder);

        }
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // RestoreBounds is stored for maximized and minimized windows because Location and
            // Size would then describe the maximized or minimized window, not its normal bounds.
            if (this.WindowState == FormWindowState.Maximized)
            {
                Prog.Properties.Settings.Default.OppurtunityFinderWinLocation = this.RestoreBounds.Location;
                Prog.Properties.Settings.Default.OppurtunityFinderWinSize = this.RestoreBounds.Size;
                Prog.Properties.Settings.Default.OppurtunityFinderMaximised = true;
                Prog.Properties.Settings.Default.OppurtunityFinderMinimised = false;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                Prog.Properties.Settings.Default.OppurtunityFinderWinLocation = this.Location;
                Prog.Properties.Settings.Default.OppurtunityFinderWinSize = this.Size;
                Prog.Properties.Settings.Default.OppurtunityFinderMaximised = false;
                Prog.Properties.Settings.Default.OppurtunityFinderMinimised = false;
            }
            else
            {
                Prog.Properties.Settings.Default.OppurtunityFinderWinLocation = this.RestoreBounds.Location;
                Prog.Properties.Settings.Default.OppurtunityFinderWinSize = this.RestoreBounds.Size;
                Prog.Properties.Settings.Default.OppurtunityFinderMaximised = false;
                Prog.Properties.Settings.Default.OppurtunityFinderMinimised = true;
            }
            // Save also persists, for every setting, any Reset made in OnLoad.
            Prog.Properties.Settings.Default.Save();
        }   
    }
}
