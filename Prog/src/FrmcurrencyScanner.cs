/*
 * Window that hosts a currency futures and options scanner control and keeps its state, location
 * and size across runs under the Cur settings keys. OnLoad reads those values after the base load.
 * The FormClosing handler, wired in InitializeComponent, writes them back and saves them, so both
 * sides must use the same keys. Escape closes the window.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Prog.Properties;

namespace Prog
{
    public class FrmcurrencyScanner : Core.WSForm
    {
        #region Variables

        /// <summary>
        /// Windows key-up message code, so Escape acts on release.
        /// </summary>
        private const int WM_KEYUP = 0x101;
        private IContainer components;
        #endregion

        #region Constructors

        public FrmcurrencyScanner()
        {
            InitializeComponent();
            CurrencyScannerUC cc = new CurrencyScannerUC(true) { Dock = DockStyle.Fill };
            Text = "Live Scanner Currency Futures & Options";
            Controls.Add(cc);
        }

        #endregion

        #region Public sub

        /// <summary>
        /// Accepts any args, including null.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }

        #endregion

        #region Protected subs

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Escape closes the form, and the message is passed to the base handler either way.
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
            base.OnLoad(e);
            // The maximised flag is checked first, so it wins if both stored flags are true; all
            // three branches then apply the same stored location and size.
            if (Settings.Default.CurLiveScannerMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Settings.Default.CurLiveScannerWinLocation;
                Size = Settings.Default.CurLiveScannerWinSize;
            }
            else if (Settings.Default.CurLiveScannerMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Settings.Default.CurLiveScannerWinLocation;
                Size = Settings.Default.CurLiveScannerWinSize;
            }
            else
            {
                Location = Settings.Default.CurLiveScannerWinLocation;
                Size = Settings.Default.CurLiveScannerWinSize;
            }

            // Checks that the stored location sits inside some monitor. Example: one screen at
            // (0,0)-(1920,1080) and a stored location of (2500,100) means the only iteration
            // misses and is the last, so Settings.Default.Reset restores every setting to its
            // default. The window keeps the position applied above.
            Screen[] screens = Screen.AllScreens;
            for (int i = 0; i < screens.Length; i++)
            {
                if (screens[i].Bounds.Contains(Settings.Default.CurLiveScannerWinLocation))
                    break;
                if (i == screens.Length - 1)
                    Settings.Default.Reset();
            }
        }

        #endregion

        #region Private subs

        private void FrmcurrencyScanner_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Maximised and minimised states save RestoreBounds, the normal-state rectangle, so
            // the next load gets usable normal bounds rather than the maximised or iconic ones.
            // Example: maximised from 800x600 at (100,100) stores those values with Maximised
            // true.
            if (WindowState == FormWindowState.Maximized)
            {
                Settings.Default.CurLiveScannerWinLocation = RestoreBounds.Location;
                Settings.Default.CurLiveScannerWinSize = RestoreBounds.Size;
                Settings.Default.CurLiveScannerMaximised = true;
                Settings.Default.CurLiveScannerMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Settings.Default.CurLiveScannerWinLocation = Location;
                Settings.Default.CurLiveScannerWinSize = Size;
                Settings.Default.CurLiveScannerMaximised = false;
                Settings.Default.CurLiveScannerMinimised = false;
            }
            else
            {
                Settings.Default.CurLiveScannerWinLocation = RestoreBounds.Location;
                Settings.Default.CurLiveScannerWinSize = RestoreBounds.Size;
                Settings.Default.CurLiveScannerMaximised = false;
                Settings.Default.CurLiveScannerMinimised = true;
            }
            // Writes the settings to storage for the next OnLoad.
            Settings.Default.Save();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FrmcurrencyScanner";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmcurrencyScanner_FormClosing);
        }
    }
}
