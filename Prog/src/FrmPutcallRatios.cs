/*
 * Hosts one PutcallRatio control that fills the window, with a localized title, and keeps the
 * window's placement across sessions through application settings. On load it applies the saved
 * location, size and maximized or minimized flag. It then checks the saved location against the
 * screens and resets the settings to their defaults if no screen contains it. On closing it stores
 * the placement and state, then saves. Releasing Escape closes the form, and both Accept overloads
 * accept everything.
 */
using System;
using System.Windows.Forms;

using Strings;
using Core;

using ic = System.ComponentModel;

namespace Prog
{
    public class FrmPutcallRatios : WSForm
    {
        /// <summary>
        /// Windows message code for a key release, matched in ProcessKeyPreview.
        /// </summary>
        private const int WM_KEYUP = 0x101;

        #region fields

        private readonly PutcallRatio SDA;
        private ic::IContainer components;

        #endregion
           
        #region ctor

        public FrmPutcallRatios()
        {
            InitializeComponent();

            // Runs after InitializeComponent, so this localized title replaces the literal one set
            // there.
            this.Text = Strings.Strings.Get("PUTCALLRATIO");

            // Docked to fill, so the control resizes with the form.
            this.SDA = new PutcallRatio(true, false) { Dock = DockStyle.Fill };
            this.Controls.Add(this.SDA);
        }

        #endregion

        #region methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Maximized is tested first, so if both saved flags were true the window opens
            // maximized.
            if (Properties.Settings.Default.PutcallRatiosMaximised)
            {
                this.WindowState = FormWindowState.Maximized;

                this.Location = Properties.Settings.Default.PutcallRatiosWinLocation;

                this.Size = Properties.Settings.Default.PutcallRatiosWinSize;
            }
            else if (Properties.Settings.Default.PutcallRatiosMinimised)
            {
                this.WindowState = FormWindowState.Minimized;

                this.Location = Properties.Settings.Default.PutcallRatiosWinLocation;

                this.Size = Properties.Settings.Default.PutcallRatiosWinSize;
            }
            else
            {
                this.Location = Properties.Settings.Default.PutcallRatiosWinLocation;

                this.Size = Properties.Settings.Default.PutcallRatiosWinSize;
            }

            // The loop stops at the first screen whose bounds contain the saved location; only a
            // miss on the last screen triggers the reset. With two screens and the point on
            // neither, i=0 fails and i=1 is the last index, so defaults are applied.
            var screens = Screen.AllScreens;

            for (var i = 0; i < screens.Length; i++)
                if (screens[i].Bounds.Contains(Properties.Settings.Default.PutcallRatiosWinLocation))
                    break;
                else if (i == screens.Length - 1)
                {
                    Properties.Settings.Default.Reset();

                    this.Location = Properties.Settings.Default.PutcallRatiosWinLocation;

                    this.Size = Properties.Settings.Default.PutcallRatiosWinSize;
                    return;
                }
        }

        private void FrmPutcallRatios_FormClosing(object sender, FormClosingEventArgs e)
        {
            // RestoreBounds holds the normal-state geometry; saving Location and Size here would
            // store the maximized bounds as the normal ones.
            if (this.WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.PutcallRatiosWinLocation = this.RestoreBounds.Location;

                Properties.Settings.Default.PutcallRatiosWinSize = this.RestoreBounds.Size;

                Properties.Settings.Default.PutcallRatiosMaximised = true;

                Properties.Settings.Default.PutcallRatiosMinimised = false;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.PutcallRatiosWinLocation = this.Location;

                Properties.Settings.Default.PutcallRatiosWinSize = this.Size;

                Properties.Settings.Default.PutcallRatiosMaximised = false;

                Properties.Settings.Default.PutcallRatiosMinimised = false;
            }
            else
            {
                Properties.Settings.Default.PutcallRatiosWinLocation = this.RestoreBounds.Location;

                Properties.Settings.Default.PutcallRatiosWinSize = this.RestoreBounds.Size;

                Properties.Settings.Default.PutcallRatiosMaximised = false;

                Properties.Settings.Default.PutcallRatiosMinimised = true;
            }


            // Writes the values to persistent storage; otherwise they last only until the program
            // exits.
            Properties.Settings.Default.Save();
        }

        public override bool Accept(object args)
        {
            return true;
        }

        public override bool Accept(IEventSource src)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_KEYUP:
                    // For key messages WParam carries the virtual key code.
                    if (m.WParam.ToInt32() == (int)Keys.Escape)
                        this.Close();
                    break;
            }
            // The base handler still runs after Close is requested, so normal key preview
            // processing continues.
            return base.ProcessKeyPreview(ref m);
        }

        #endregion

        #region Framework supplied 

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not from a
            // finalizer.
            if (disposing && (this.components != null))
                this.components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Framework supplied 
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new ic::Container();

            this.AutoScaleMode = AutoScaleMode.Font;

            this.Text = "PutCallratios";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPutcallRatios_FormClosing);
        }

        #endregion
    }
}
