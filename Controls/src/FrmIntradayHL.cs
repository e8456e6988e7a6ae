/*
 * Hosts an IntradayHL control that fills the form with its toolbar hidden, closes the window when
 * Escape is released, and keeps the window's position, size and maximised or minimised state in
 * application settings between sessions. On closing, the form saves these values. On load, it
 * applies them again. If the saved location lies on no attached screen, it falls back to the
 * default settings.
 */
using Core;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Controls
{
    public class FrmIntradayHL : WSForm
    {
        #region FormOverride

        /// <summary>
        /// Returns true for any event source, with no filtering.
        /// </summary>
        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }
        #endregion

        IntradayHL DDA;
        const int WM_KEYUP = 0x0101;
        private System.ComponentModel.IContainer components = null;
        public FrmIntradayHL()
        {
            InitializeComponent();
            // Replaces the designer's placeholder caption, so it must run after
            // InitializeComponent.
            this.Text = Strings.Strings.Get("INTRAHL");

            DDA = new IntradayHL();
            DDA.Dock = DockStyle.Fill;
            DDA.ToolBarVisible = false;
            this.Controls.Add(DDA);

        }
        /// <summary>
        /// Escape is acted on at key-up rather than key-down. The message still goes on to the base
        /// handler after Close is called.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {

            if (m.Msg == WM_KEYUP)
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                    this.Close();

            return base.ProcessKeyPreview(ref m);
        }
        /// <summary>
        /// The three branches cover Maximized, Normal and, in the final else, Minimized.
        /// </summary>
        void FrmIntradayHL_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                // While maximised, Location and Size describe the screen-filling window.
                // RestoreBounds holds the normal bounds to return to.
                Properties.Settings.Default.IntradayHLWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.IntradayHLWinSize = RestoreBounds.Size;
                Properties.Settings.Default.IntradayHLMaximised = true;
                Properties.Settings.Default.IntradayHLMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.IntradayHLWinLocation = this.Location;
                Properties.Settings.Default.IntradayHLWinSize = this.Size;
                Properties.Settings.Default.IntradayHLMaximised = false;
                Properties.Settings.Default.IntradayHLMinimised = false;
            }
            else
            {

                Properties.Settings.Default.IntradayHLWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.IntradayHLWinSize = RestoreBounds.Size;
                Properties.Settings.Default.IntradayHLMaximised = false;
                Properties.Settings.Default.IntradayHLMinimised = true;
            }

            // Without Save, the assigned values would be lost when the application exits.
            Properties.Settings.Default.Save();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The window state is set before Location and Size, so in the maximised and minimised
            // cases the bounds become the ones restored later.
            if (Properties.Settings.Default.IntradayHLMaximised)
            {
                this.WindowState = FormWindowState.Maximized;
                this.Location = Properties.Settings.Default.IntradayHLWinLocation;
                this.Size = Properties.Settings.Default.IntradayHLWinSize;
            }
            else if (Properties.Settings.Default.IntradayHLMinimised)
            {
                this.WindowState = FormWindowState.Minimized;
                this.Location = Properties.Settings.Default.IntradayHLWinLocation;
                this.Size = Properties.Settings.Default.IntradayHLWinSize;
            }
            else
            {
                this.Location = Properties.Settings.Default.IntradayHLWinLocation;
                this.Size = Properties.Settings.Default.IntradayHLWinSize;
            }

            // Each screen is checked in turn and the loop stops at the first whose bounds contain
            // the saved location. Only when the last screen also fails does the reset run. For
            // example, with two screens and a location on neither, index 0 fails, then index 1 is
            // the last, so the reset happens.
            var allScreens = Screen.AllScreens;
            for (int i = 0; i < allScreens.Length; i++)
            {
                if (allScreens[i].Bounds.Contains(Properties.Settings.Default.IntradayHLWinLocation))
                    break;
                else if (i == (allScreens.Length - 1))
                {
                    // Reset returns every setting in Properties.Settings.Default to its default,
                    // not just this window's, and the window takes the default bounds.
                    Properties.Settings.Default.Reset();
                    this.Location = Properties.Settings.Default.IntradayHLWinLocation;
                    this.Size = Properties.Settings.Default.IntradayHLWinSize;
                    return;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(379, 321);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FrmIntradayHL";
            this.Text = "FrmIntradayHL";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmIntradayHL_FormClosing);
            this.ResumeLayout(false);
        }
        #endregion


    }
}
