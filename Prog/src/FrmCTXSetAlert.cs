/*
 * A window that sets an alert for one market symbol, titled with the symbol and its market and
 * closed by releasing Escape. Accept compares an incoming event source with the window's own by
 * market and symbol. On load it restores the saved bounds and the maximised or minimised state,
 * and resets the settings when the saved location lies on no screen. On close it stores those
 * values again.
 */
using System.Windows.Forms;
using Core;
using SDlg;
using Strings;
using Prog.Properties;
using System.Drawing;
using System;

namespace Prog
{
    public class FrmCTXSetAlert : WSForm
    {
        /// <summary>
        /// Windows message sent when a key is released; ProcessKeyPreview checks for it.
        /// </summary>
        private const int WM_KEYUP = 0x0101;

        protected override void SetText()
        {
            var src = EventSource as IMarketSymbol;
            // A source with symbol "ABC" in market 2 gives the localized SETALERT text followed by
            // " - ABC (2)". Without an IMarketSymbol source the title ends at " - ".
            string header = Strings.Strings.Get("SETALERT") + " - ";
            if (src != null)
            {
                header += src.SymbolId;
                header += " (" + src.MarketId + ")";
            }
            Text = header;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == FrmCTXSetAlert.WM_KEYUP)
            {
                // Close runs on key release, and the message is still passed on to the base
                // handler afterwards.
                if ((int)m.WParam == (int)Keys.Escape) Close();
            }
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Returns false when either side is not an IMarketSymbol. It returns true only when both
        /// the market id and the symbol id are equal.
        /// </summary>
        public override bool Accept(IEventSource eventSrc)
        {
            var src = EventSource as IMarketSymbol;
            if (src == null) return false;
            var esrc = eventSrc as IMarketSymbol;
            if (esrc == null) return false;
            return src.MarketId == esrc.MarketId && src.SymbolId == esrc.SymbolId; 
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The maximised flag is tested before the minimised one, so if both were stored as
            // true the window opens maximised. Location and size are still applied so the window
            // has its normal bounds to restore to.
            if (Settings.Default.CTXSetAlertMaximised)
            {
                WindowState = FormWindowState.Maximized;
                this.Location = Settings.Default.CTXSetAlertWinLocation;
                Size = Settings.Default.CTXSetAlertWinSize;
            }
            else if (Settings.Default.CTXSetAlertMinimised)
            {
                WindowState = FormWindowState.Minimized;
                this.Location = Settings.Default.CTXSetAlertWinLocation;
                Size = Settings.Default.CTXSetAlertWinSize;
            }
            else
            {
                Location = Settings.Default.CTXSetAlertWinLocation;
                Size = Settings.Default.CTXSetAlertWinSize;
            }
            // check if window is visible on any screen else reset the Location.
            Screen[] sc;
            sc = Screen.AllScreens;
            // The loop stops at the first screen that contains the location; when none does,
            // Reset clears all saved settings and the window takes the default bounds.
            for (int iCounter = 0; iCounter < sc.Length; iCounter++)
            {
                if (sc[iCounter].Bounds.Contains(Settings.Default.CTXSetAlertWinLocation))
                {
                    break;
                }
                if (iCounter != sc.Length - 1)
                {
                    continue;
                }
                Settings.Default.Reset();
                Location = Settings.Default.CTXSetAlertWinLocation;
                Size = Settings.Default.CTXSetAlertWinSize;
                return;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (WindowState == FormWindowState.Maximized)
            {
                // RestoreBounds is saved when the window is maximised or minimised, so the next
                // load gets the normal-state position and size rather than the full-screen or
                // iconic bounds.
                Settings.Default.CTXSetAlertWinLocation = RestoreBounds.Location;
                Settings.Default.CTXSetAlertWinSize = RestoreBounds.Size;
                Settings.Default.CTXSetAlertMaximised = true;
                Settings.Default.CTXSetAlertMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Settings.Default.CTXSetAlertWinLocation = Location;
                Settings.Default.CTXSetAlertWinSize = Size;
                Settings.Default.CTXSetAlertMaximised = false;
                Settings.Default.CTXSetAlertMinimised = false;
            }
            else
            {
                Settings.Default.CTXSetAlertWinLocation = RestoreBounds.Location;
                Settings.Default.CTXSetAlertWinSize = RestoreBounds.Size;
                Settings.Default.CTXSetAlertMaximised = false;
                Settings.Default.CTXSetAlertMinimised = true;
            }

            // Save writes all the values above at once; without it the changes last only for this
            // run.
            Settings.Default.Save();
        }
    }
}
