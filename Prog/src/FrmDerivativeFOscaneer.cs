/*
 * Hosts a derivatives scanner control that fills the window, and keeps the window's placement
 * across runs in application settings. OnLoad reads the saved maximised and minimised flags,
 * location and size. The FormClosing handler writes the same keys back and saves them, so both
 * sides must stay in step. Pressing Escape closes the window.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Prog.Properties;

namespace Prog
{
    public class FrmDerivativeFOscaneer : Core.WSForm
    {
        /// <summary>
        /// Windows message code for a key release; ProcessKeyPreview compares against it so Escape
        /// acts once the key is let go.
        /// </summary>
        private const int WM_KEYUP = 0x101;
        private IContainer components;

        public FrmDerivativeFOscaneer()
        {
            InitializeComponent();
            DerivativeScannerUC cc = new DerivativeScannerUC(true) { Dock = DockStyle.Fill };
            Text = "Live Scanner Futures & Options";
            Controls.Add(cc);
        }

        /// <summary>
        /// Returns true for any args, including null.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // A key-up of Escape closes the form, and the message still goes to the base handler
            // whatever the key.
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        protected override void OnLoad(EventArgs e)
        {
            // The maximised flag is checked first, so it wins if both saved flags are true; all
            // three branches apply the same saved location and size.
            if (Settings.Default.DerLiveScannerMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Settings.Default.DerLiveScannerWinLocation;
                Size = Settings.Default.DerLiveScannerWinSize;
            }
            else if (Settings.Default.DerLiveScannerMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Settings.Default.DerLiveScannerWinLocation;
                Size = Settings.Default.DerLiveScannerWinSize;
            }
            else
            {
                Location = Settings.Default.DerLiveScannerWinLocation;
                Size = Settings.Default.DerLiveScannerWinSize;
            }

            // If the saved location lies inside no screen, every setting in Settings.Default goes
            // back to its default. Example: one screen at (0,0)-(1920,1080) and a saved location
            // of (2500,100) means the only iteration misses and is the last, so Reset runs. The
            // window keeps the position already applied above.
            Screen[] screens = Screen.AllScreens;
            for (int i = 0; i < screens.Length; i++)
            {
                if (screens[i].Bounds.Contains(Settings.Default.DerLiveScannerWinLocation)) break;
                if (i == screens.Length - 1) Settings.Default.Reset();
            }
        }

        private void FrmDerivativeFOscaneer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Maximised and minimised windows store RestoreBounds, their normal-state rectangle.
            // Example: a window maximised from 800x600 at (100,100) saves those values with
            // Maximised true.
            if (WindowState == FormWindowState.Maximized)
            {
                Settings.Default.DerLiveScannerWinLocation = RestoreBounds.Location;
                Settings.Default.DerLiveScannerWinSize = RestoreBounds.Size;
                Settings.Default.DerLiveScannerMaximised = true;
                Settings.Default.DerLiveScannerMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Settings.Default.DerLiveScannerWinLocation = Location;
                Settings.Default.DerLiveScannerWinSize = Size;
                Settings.Default.DerLiveScannerMaximised = false;
                Settings.Default.DerLiveScannerMinimised = false;
            }
            else
            {
                Settings.Default.DerLiveScannerWinLocation = RestoreBounds.Location;
                Settings.Default.DerLiveScannerWinSize = RestoreBounds.Size;
                Settings.Default.DerLiveScannerMaximised = false;
                Settings.Default.DerLiveScannerMinimised = true;
            }
            // Persists the values so the next OnLoad reads them.
            Settings.Default.Save();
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
            // 
            // FrmDerivativeFOscaneer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Name = "FrmDerivativeFOscaneer";
            this.Text = "FrmDerivativeFOscaneer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDerivativeFOscaneer_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
