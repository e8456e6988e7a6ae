/*
 * Hosts a RollOver panel in a window that restores its previous position, size and maximised or
 * minimised state from application settings when it loads, and writes them back when it closes.
 * OnLoad applies the saved state and bounds, falls back to the default settings when the saved
 * location lies on no current screen, then builds the panel from the form's Args and docks it to
 * fill the form. The FormClosing handler is the only place that records these settings, so the
 * next load reads what the last close saved. Pressing Escape closes the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Core;

namespace Prog
{
	/// <summary>
	/// Summary description for FrmRollOver.
	/// </summary>
	public class FrmRollOver : WSForm
    {
        private IContainer components;

        /// <summary>
        /// Win32 message sent when a key is released, so Escape is acted on at release rather than
        /// while the key is held.
        /// </summary>
        const int WM_KEYUP = 0x0101;

        public FrmRollOver()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Sees key messages before the focused child control does, so Escape closes the form even
        /// while the docked panel has focus; the message is still passed to the base handler
        /// afterwards.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                int wp = m.WParam.ToInt32();
                if (wp == (int)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Properties.Settings.Default.RollOverMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Properties.Settings.Default.RollOverWinLocation;
                Size = Properties.Settings.Default.RollOverWinSize;
            }
            else if (Properties.Settings.Default.RollOverMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Properties.Settings.Default.RollOverWinLocation;
                Size = Properties.Settings.Default.RollOverWinSize;
            }
            else
            {
                Location = Properties.Settings.Default.RollOverWinLocation;
                Size = Properties.Settings.Default.RollOverWinSize;
            }
            // check to see if the screen is no longer there
            Screen[] screens = Screen.AllScreens;
            // Stops at the first screen whose bounds contain the saved location; the settings are
            // reset only after the last screen has also been checked without a match. For example,
            // with two screens and a location on neither, the reset happens when i is 1.
            for (int i = 0; i < screens.Length; i++)
            {
                if (screens[i].Bounds.Contains(Properties.Settings.Default.RollOverWinLocation))
                    break;
                if (i == screens.Length - 1)
                {
                    // Reset restores every setting of this settings class to its default, not just
                    // the roll-over ones, while the window state chosen above is kept.
                    Properties.Settings.Default.Reset();
                    Location = Properties.Settings.Default.RollOverWinLocation;
                    Size = Properties.Settings.Default.RollOverWinSize;
                    break;
                }
            }
            // When Args is an object array, a watch-list panel is built: element 0 must be a
            // List<int> or the cast throws, and element 1 is an optional name shown in the title.
            object[] parameters = this.Args as object[];
            Control panel;
            if (parameters != null)
            {
                panel = new RollOver((List<int>)parameters[0], parameters[1] as string);
                if (!string.IsNullOrEmpty(Convert.ToString(parameters[1])))
                {
                    Text = "Roll Over [WatchList - " + parameters[1] + "]";
                }
                else
                {
                    Text = "Roll Over";
                }
            }
            else
            {
                panel = new RollOver(true);
                Text = "Roll Over";
            }
            ((RollOver)panel).ToolBarVisible = false;
            panel.Dock = DockStyle.Fill;
            Controls.Add(panel);
        }

        public override bool Accept(object args)
        {
            // Every argument is accepted.
            return true;
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // FrmRollOver
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(401, 316);
            this.Name = "FrmRollOver";
            this.Text = "FrmRollOver";
            this.FormClosing += new FormClosingEventHandler(FrmRollOver_FormClosing);
            this.ResumeLayout(false);
        }

        private void FrmRollOver_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                // Use the RestoreBounds as the current values will be 0, 0 and the size of the screen
                Properties.Settings.Default.RollOverWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.RollOverWinSize = RestoreBounds.Size;
                Properties.Settings.Default.RollOverMaximised = true;
                Properties.Settings.Default.RollOverMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.RollOverWinLocation = Location;
                Properties.Settings.Default.RollOverWinSize = Size;
                Properties.Settings.Default.RollOverMaximised = false;
                Properties.Settings.Default.RollOverMinimised = false;
            }
            else
            {
                // Use the RestoreBounds as the current values will be 0, 0 and 160, 24
                Properties.Settings.Default.RollOverWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.RollOverWinSize = RestoreBounds.Size;
                Properties.Settings.Default.RollOverMaximised = false;
                Properties.Settings.Default.RollOverMinimised = true;
            }
            // Saving here is what lets OnLoad restore the same bounds and state the next time the
            // form opens.
            Properties.Settings.Default.Save();
        }
    }
}
