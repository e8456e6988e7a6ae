/*
 * Hosts an Openinterest control that fills the form, and keeps the window's placement in
 * application settings between sessions. OnLoad applies the saved state, location and size, and
 * FormClosing writes them back and saves. The saved location is checked against the connected
 * screens, and the settings are reset when it lies on none of them. Pressing Escape closes the
 * form, and both Accept overloads accept everything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Controls;

namespace Prog
{
    public class FrmOpeninterest : WSForm
    {

        private const int WM_KEYUP = 0x0101;
        /// <summary>
        /// Created in the constructor after InitializeComponent and docked to fill the whole client
        /// area.
        /// </summary>
        private readonly Openinterest ZZA;
        private System.ComponentModel.IContainer components;

        public FrmOpeninterest()
        {
            InitializeComponent();
            Text = Strings.Strings.Get("OPENINTEREST");
            ZZA = new Openinterest(true, false);
            ZZA.Dock = DockStyle.Fill;
            Controls.Add(ZZA);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The maximised flag is tested before the minimised one. Every branch applies the
            // saved location and size, so a maximized or minimized window still has its normal
            // bounds to return to.
            if (Properties.Settings.Default.OpeninterestMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Properties.Settings.Default.OpeninterestWinLocation;
                Size = Properties.Settings.Default.OpeninterestWinSize;
            }
            else if (Properties.Settings.Default.OpeninterestMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Properties.Settings.Default.OpeninterestWinLocation;
                Size = Properties.Settings.Default.OpeninterestWinSize;
            }
            else
            {
                Location = Properties.Settings.Default.OpeninterestWinLocation;
                Size = Properties.Settings.Default.OpeninterestWinSize;
            }
            // Stops at the first screen whose bounds contain the saved location. If the last
            // screen also misses, the stored settings are reset. The bounds already applied to
            // this window stay as they are.
            var screens = Screen.AllScreens;
            for (int i = 0; i < screens.Length; i++)
            {
                if (screens[i].Bounds.Contains(Properties.Settings.Default.OpeninterestWinLocation))
                    break;
                if (i != screens.Length - 1) continue;
                // Reset clears every stored setting, not only this form's values, so later loads
                // start from the defaults.
                Properties.Settings.Default.Reset();
                return;
            }
        }

        private void FrmOpeninterest_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When maximized or minimized, Location and Size are not the normal bounds, so
            // RestoreBounds is stored instead. That lets OnLoad set a proper normal size before
            // applying the window state.
            if (WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.OpeninterestWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.OpeninterestWinSize = RestoreBounds.Size;
                Properties.Settings.Default.OpeninterestMaximised = true;
                Properties.Settings.Default.OpeninterestMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.OpeninterestWinLocation = Location;
                Properties.Settings.Default.OpeninterestWinSize = Size;
                Properties.Settings.Default.OpeninterestMaximised = false;
                Properties.Settings.Default.OpeninterestMinimised = false;
            }
            else
            {
                Properties.Settings.Default.OpeninterestWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.OpeninterestWinSize = RestoreBounds.Size;
                Properties.Settings.Default.OpeninterestMaximised = false;
                Properties.Settings.Default.OpeninterestMinimised = true;
            }
            // Without this call the changed values would not outlive the current session.
            Properties.Settings.Default.Save();
        }
        /// <summary>
        /// Returns true for any argument, including null.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }

        public override bool Accept(Core.IEventSource src)
        {
            return true;
        }
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // The check runs on key-up, not key-down, so the Escape press that closes the form is
            // not seen first by the hosted control.
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)(Keys.Escape))
                {
                    this.Close();
                }
            }
            // The base handler still runs after Close, so the message is not reported as handled
            // here.
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent and owns any designer-added components,
            // so it is disposed only on the managed path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FrmOpeninterest";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmOpeninterest_FormClosing);
        }
        #endregion
    }
}
