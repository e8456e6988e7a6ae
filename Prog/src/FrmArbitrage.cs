/*
 * Hosts a FutSpread control that fills the window, and keeps the window's bounds and maximised or
 * minimised state in application settings between sessions. OnLoad applies the saved state and
 * bounds, resets the settings when the saved location lies on no current screen, then builds the
 * control from Args and sets the title. FrmArbitrage_FormClosing writes the state back and saves
 * it, and releasing Escape closes the window.
 */
using System;
using System.Windows.Forms;
using Core;
using Prog.Properties;

namespace Prog
{

    public class FrmArbitrage : WSForm
    {
       /// <summary>
       /// Win32 key-up message; only this message is tested, so Escape closes the window when the
       /// key is released, not when it is pressed.
       /// </summary>
       private const int WM_KEYUP = 0x0101;
        public FrmArbitrage()
        {
            InitializeComponent();
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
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
            // Every branch applies the same saved location and size and differs only in
            // WindowState; if both flags are set, maximised wins because the minimised flag is
            // never tested.
            if (Settings.Default.ArbitrageMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Settings.Default.ArbitrageWinLocation;
                Size = Settings.Default.ArbitrageWinSize;
            }
            else if (Settings.Default.ArbitrageMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Settings.Default.ArbitrageWinLocation;
                Size = Settings.Default.ArbitrageWinSize;
            }
            else
            {
                Location = Settings.Default.ArbitrageWinLocation;
                Size = Settings.Default.ArbitrageWinSize;
            }

            // The loop stops at the first screen whose bounds contain the saved location, and
            // Reset runs only when the last screen also fails: with two screens and a point on
            // neither, i reaches 1 == Length - 1. With no screens the loop never runs.
            Screen[] screens = Screen.AllScreens;
            for (int i = 0; i < screens.Length; ++i)
            {
                if (screens[i].Bounds.Contains(Settings.Default.ArbitrageWinLocation))
                    break;

                if (i == screens.Length - 1)
                {
                    // Reset restores every property of Settings.Default to its default, not only
                    // the Arbitrage ones, and runs after this window has already taken the saved
                    // bounds.
                    Settings.Default.Reset();
                }
            }
			 
			// When Args is an object array, index 0 must hold the token list and index 1 a watch
			// list name; any other value, or null, gives the default FutSpread.
			var args = Args as object[];
			FutSpread optCombo;
            if (args != null)
			{ 
			    optCombo = new FutSpread((System.Collections.Generic.List<int>) args[0], args[1] as string);
				if (!string.IsNullOrEmpty(args[1].ToString()))
                {
                    // A watch list named Metals gives the title "Future Spread [WatchList -
                    // Metals]".
                    Text = "Future Spread" + " " + "[WatchList - " + args[1] + "]";
                }
                else
                {
                    Text = "Future Spread";
                }
			}
			else
			{
			    optCombo = new FutSpread(true);
				 Text = "Future Spread";
			}
            optCombo.ToolBarVisible = false;
            optCombo.Dock = DockStyle.Fill;
            Controls.Add(optCombo);
        }
        public override bool Accept(object args)
        {
            return true;
        }
        private void FrmArbitrage_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                // Use the RestoreBounds as the current location and size will be form maximized size and location
                Settings.Default.ArbitrageWinLocation = RestoreBounds.Location;
                Settings.Default.ArbitrageWinSize = RestoreBounds.Size;
                Settings.Default.ArbitrageMaximised = true;
                Settings.Default.ArbitrageMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Settings.Default.ArbitrageWinLocation = Location;
                Settings.Default.ArbitrageWinSize = Size;
                Settings.Default.ArbitrageMaximised = false;
                Settings.Default.ArbitrageMinimised = false;
            }
            else
            {
                // Reached when minimised: a minimised window reports an off-screen Location, so
                // RestoreBounds supplies the last normal bounds instead.
                Settings.Default.ArbitrageWinLocation = RestoreBounds.Location;
                Settings.Default.ArbitrageWinSize = RestoreBounds.Size;
                Settings.Default.ArbitrageMaximised = false;
                Settings.Default.ArbitrageMinimised = true;
            }

            Settings.Default.Save();
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmArbitrage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 345);
            this.Name = "FrmArbitrage";
            this.Text = "Future Spread";
            this.ResumeLayout(false);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmArbitrage_FormClosing);

        }
        #endregion
    }
}
