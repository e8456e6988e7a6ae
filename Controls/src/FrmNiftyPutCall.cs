/*
 * Shows a NiftyPutCallView that fills the form, and keeps the window's placement in application
 * settings. OnLoad restores the saved location, size and maximised or minimised state, then resets
 * the settings if the saved location lies on no current screen. The FormClosing handler writes the
 * placement back and saves it. Releasing Escape closes the form, which runs that same save.
 */
#region using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Core;
using ExData;
using Data;
using Core.Table;
using Symbols;

#endregion

namespace Controls
{
    public class FrmNiftyPutCall : WSForm
    {
        #region private veriables
        private NiftyPutCallView NPC;

        /// <summary>
        /// Windows key-up message code, compared with Message.Msg in ProcessKeyPreview.
        /// </summary>
        const int WM_KEYUP = 0x101;

        private IContainer components;
        #endregion

        #region Constructor
        public FrmNiftyPutCall()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which sets a placeholder title that this line
            // replaces.
            Text = Strings.Strings.Get("NIFTYPCANLY");
            NPC = new NiftyPutCallView();
            // Fill docking makes the view take the whole client area and resize with the form.
            NPC.Dock = DockStyle.Fill;
            this.Controls.Add(NPC);
        }
        #endregion

        #region Overriden Procedures

        /// <summary>
        /// Every event source is accepted; there is no filtering.
        /// </summary>
        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Maximised is checked first, so if both saved flags are true the window opens
            // maximised.
            if (Properties.Settings.Default.NiftyPutCallMaximised == true)
            {
                WindowState = FormWindowState.Maximized;
                this.Location = Properties.Settings.Default.NiftyPutCallWinLocation;
                this.Size = Properties.Settings.Default.NiftyPutCallWinSize;
            }
            else if (Properties.Settings.Default.NiftyPutCallMinimised == true)
            {
                WindowState = FormWindowState.Minimized;
                this.Location = Properties.Settings.Default.NiftyPutCallWinLocation;
                this.Size = Properties.Settings.Default.NiftyPutCallWinSize;
            }
            else
            {
                this.Location = Properties.Settings.Default.NiftyPutCallWinLocation;
                this.Size = Properties.Settings.Default.NiftyPutCallWinSize;
            }
            // Checks the saved location against each screen in turn. The first screen that
            // contains it ends the loop, and settings are reset only when the last screen also
            // misses. After a reset the window takes the restored default bounds.
            foreach (Screen var in Screen.AllScreens)
            {
                if (var.Bounds.Contains(Properties.Settings.Default.NiftyPutCallWinLocation))
                {
                    break;
                }
                else
                {
                    if (var != Screen.AllScreens[Screen.AllScreens.Length - 1])
                    {
                        continue;
                    }
                    else
                    {
                        // Reset returns every property of this settings class to its default, not
                        // only the window placement ones. Nothing is persisted until the form
                        // closes and Save runs.
                        Properties.Settings.Default.Reset();
                        this.Location = Properties.Settings.Default.NiftyPutCallWinLocation;
                        this.Size = Properties.Settings.Default.NiftyPutCallWinSize;
                        return;
                    }

                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose; the base cleanup runs in
            // both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Form Events
        private void FrmNiftyPutCall_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                // RestoreBounds holds the normal-state bounds, so reopening and un-maximising
                // returns to the size the user chose rather than the full screen area.
                Properties.Settings.Default.NiftyPutCallWinLocation = this.RestoreBounds.Location;
                Properties.Settings.Default.NiftyPutCallWinSize = this.RestoreBounds.Size;
                Properties.Settings.Default.NiftyPutCallMaximised = true;
                Properties.Settings.Default.NiftyPutCallMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.NiftyPutCallWinLocation = this.Location;
                Properties.Settings.Default.NiftyPutCallWinSize = this.Size;
                Properties.Settings.Default.NiftyPutCallMaximised = false;
                Properties.Settings.Default.NiftyPutCallMinimised = false;
            }
            else
            {
                // A minimised window's own Location is moved off-screen by Windows, so the restore
                // bounds are saved instead.
                Properties.Settings.Default.NiftyPutCallWinLocation = this.RestoreBounds.Location;
                Properties.Settings.Default.NiftyPutCallWinSize = this.RestoreBounds.Size;
                Properties.Settings.Default.NiftyPutCallMaximised = false;
                Properties.Settings.Default.NiftyPutCallMinimised = true;
            }
            // Without Save the new values last only for the current session.
            Properties.Settings.Default.Save();
        }
        #endregion

        #region KeyProcessing

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // On key-up, WParam carries the virtual key code. Closing here raises FormClosing,
                // so the placement is still saved.
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    this.Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }
        #endregion

        #region Designer

        /// <summary>
        /// The FormClosing handler wired here is the only place the window placement is saved.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "FrmNiftyPutCall";
            this.FormClosing += new FormClosingEventHandler(this.FrmNiftyPutCall_FormClosing);
        }

        #endregion
    }
}
