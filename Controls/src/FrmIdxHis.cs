/*
 * Hosts an IdxHis control that fills the form, and keeps the window's placement in application
 * settings from one session to the next. OnLoad restores the saved state flag, location and size.
 * If the saved location lies on no attached screen, it falls back to the default settings. The
 * FormClosing handler, wired in InitializeComponent, writes the current placement back and saves
 * it. Releasing Escape closes the form.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using Core;

#endregion

namespace Controls
{
    public class FrmIdxHis : WSForm
    {
        private const int WM_KEYUP = 0x0101;
        private System.ComponentModel.IContainer components;
      
        /// <summary>
        /// Returns true whatever source is passed.
        /// </summary>
        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        /// <summary>
        /// 0x0101 is the Windows key-up message, and WParam carries the virtual key code, so the
        /// form closes when Escape is released; the message is still passed on to the base handler.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    this.Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }
        IdxHis IDX;
        /// <summary>
        /// InitializeComponent sets a placeholder caption, so the localized caption is assigned
        /// after it.
        /// </summary>
        public FrmIdxHis()
        {
            InitializeComponent();
            this.Text = Strings.Strings.Get("IDXHISIND");
            IDX = new IdxHis();
            IDX.Dock = DockStyle.Fill;
            this.Controls.Add(IDX);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // All three branches apply the same saved location and size and differ only in the
            // window state. Maximised is checked first, so if both flags were set the window opens
            // maximized.
            if (Properties.Settings.Default.IdxHisMaximised)
            {
                WindowState = FormWindowState.Maximized;
                this.Location = Properties.Settings.Default.IdxHisWinLocation;
                this.Size = Properties.Settings.Default.IdxHisWinSize;
            }
            else if (Properties.Settings.Default.IdxHisMinimised)
            {
                WindowState = FormWindowState.Minimized;
                this.Location = Properties.Settings.Default.IdxHisWinLocation;
                this.Size = Properties.Settings.Default.IdxHisWinSize;
            }
            else
            {
                this.Location = Properties.Settings.Default.IdxHisWinLocation;
                this.Size = Properties.Settings.Default.IdxHisWinSize;
            }
            // If no screen contains the saved location, the settings are reset on reaching the
            // last screen, and the window takes the default bounds.
            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.Bounds.Contains(Properties.Settings.Default.IdxHisWinLocation))
                    break;
                else if (screen != Screen.AllScreens[Screen.AllScreens.Length - 1])
                    continue;
                else
                {
                    // Reset returns every property of this settings class to its default, not only
                    // the IdxHis ones, and the bounds are then read again from those defaults.
                    global::Controls.Properties.Settings.Default.Reset();
                    this.Location = Properties.Settings.Default.IdxHisWinLocation;
                    this.Size = Properties.Settings.Default.IdxHisWinSize;
                }

            }

        }

        /// <summary>
        /// When the window is maximized or minimized, RestoreBounds is stored so that the
        /// normal-state bounds are kept. The two flags are always written together, so at most one
        /// of them is true.
        /// </summary>
        private void FrmIdxHis_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.IdxHisWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.IdxHisWinSize = RestoreBounds.Size;
                Properties.Settings.Default.IdxHisMaximised = true;
                Properties.Settings.Default.IdxHisMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.IdxHisWinLocation = Location;
                Properties.Settings.Default.IdxHisWinSize = Size;
                Properties.Settings.Default.IdxHisMaximised = false;
                Properties.Settings.Default.IdxHisMinimised = false;
            }
            else
            {
                Properties.Settings.Default.IdxHisWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.IdxHisWinSize = RestoreBounds.Size;
                Properties.Settings.Default.IdxHisMaximised = false;
                Properties.Settings.Default.IdxHisMinimised = true;
            }
            // Without Save the new values last only for this process.
            Properties.Settings.Default.Save();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "FrmIdxHis";
            this.FormClosing += new FormClosingEventHandler(this.FrmIdxHis_FormClosing);
        }

    }
}
