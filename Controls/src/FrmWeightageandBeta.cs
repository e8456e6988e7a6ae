/*
 * Shows a WeightageandBeta control filling a form, and keeps the window's location, size and
 * maximised or minimised state in the application settings between sessions. The constructor adds
 * the control with its toolbar hidden. OnLoad applies the saved state and bounds, and resets all
 * settings to their defaults when no attached screen contains the saved location. The FormClosing
 * handler, wired in InitializeComponent, writes the state back and saves it. Releasing Escape
 * closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core;

namespace Controls
{
    public class FrmWeightageandbeta : WSForm
    {
        /// <summary>
        /// Windows message id for a key release, matched in ProcessKeyPreview.
        /// </summary>
        const int WM_KEYUP = 0x0101;
        private WeightageandBeta WBT;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Accepts any event source without looking at it.
        /// </summary>
        public override bool Accept(IEventSource eventSrc)
        { 
            return true;
        }
        /// <summary>
        /// The form closes when Escape is released, since WParam of a key-up message holds the
        /// virtual-key code. The message is still passed to the base afterwards.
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
            // Call the base class
            return base.ProcessKeyPreview(ref m);
        }
        public FrmWeightageandbeta()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which sets a placeholder title that this line
            // replaces.
            this.Text = Strings.Strings.Get("WEIGHTAGEBETA");
            WBT = new WeightageandBeta();
            WBT.Dock=DockStyle.Fill;
            WBT.ToolBarVisible = false;
            this.Controls.Add(WBT);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Maximised is tested first, so it wins if both flags were saved as true. Location and
            // Size are applied in every branch.
            if (global::Controls.Properties.Settings.Default.WeightageandbetaMaximised)
            {
                this.WindowState = FormWindowState.Maximized;
                Location = global::Controls.Properties.Settings.Default.WeightageandbetaWinLocation;
                Size = global::Controls.Properties.Settings.Default.WeightageandbetaWinSize;
            }
            else if (global::Controls.Properties.Settings.Default.WeightageandbetaMinimised)
            {
                this.WindowState = FormWindowState.Minimized;
                Location = global::Controls.Properties.Settings.Default.WeightageandbetaWinLocation;
                Size = global::Controls.Properties.Settings.Default.WeightageandbetaWinSize;
            }
            else
            {
                Location = global::Controls.Properties.Settings.Default.WeightageandbetaWinLocation;
                Size = global::Controls.Properties.Settings.Default.WeightageandbetaWinSize;
            }

            Screen[] sc;
            sc = Screen.AllScreens;
            for (int i = 0; i < sc.Length; i++)
            {
                // The loop stops at the first screen that contains the saved location; a reset
                // happens only when no screen contains it.
                if (sc[i].Bounds.Contains(global::Controls.Properties.Settings.Default.WeightageandbetaWinLocation))
                {
                    break;
                }
                else if (i == sc.Length - 1)
                {
                    // Reset restores every setting in this settings class to its default, not just
                    // the window ones. The window then takes the default bounds.
                    global::Controls.Properties.Settings.Default.Reset();
                    Location = global::Controls.Properties.Settings.Default.WeightageandbetaWinLocation;
                    Size = global::Controls.Properties.Settings.Default.WeightageandbetaWinSize;
                    return;
                }
            }
        }
        /// <summary>
        /// When the form is maximised or minimised, RestoreBounds is saved instead of the current
        /// bounds, so the next OnLoad gets the normal-window size. Example: a window of 800x600
        /// maximised on a 1920x1080 screen stores 800x600 and Maximised true.
        /// </summary>
        private void FrmWeightageandbeta_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                // Save maximised location and size
                global::Controls.Properties.Settings.Default.WeightageandbetaWinLocation = this.RestoreBounds.Location;
                global::Controls.Properties.Settings.Default.WeightageandbetaWinSize = this.RestoreBounds.Size;
                global::Controls.Properties.Settings.Default.WeightageandbetaMaximised = true;
                global::Controls.Properties.Settings.Default.WeightageandbetaMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                // Save normal location and size
                global::Controls.Properties.Settings.Default.WeightageandbetaWinLocation = this.Location;
                global::Controls.Properties.Settings.Default.WeightageandbetaWinSize = this.Size;
                global::Controls.Properties.Settings.Default.WeightageandbetaMaximised = false;
                global::Controls.Properties.Settings.Default.WeightageandbetaMinimised = false;
            }
            else
            {
                // Save minimised location and size based on normal values
                global::Controls.Properties.Settings.Default.WeightageandbetaWinLocation = this.RestoreBounds.Location;
                global::Controls.Properties.Settings.Default.WeightageandbetaWinSize = this.RestoreBounds.Size;
                global::Controls.Properties.Settings.Default.WeightageandbetaMaximised = false;
                global::Controls.Properties.Settings.Default.WeightageandbetaMinimised = true;
            }

            // Saves current location and size.
            global::Controls.Properties.Settings.Default.Save();
        }
        /// <summary>
        /// Disposes the container made in InitializeComponent, then lets the base dispose the form
        /// and its child controls, including WBT.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the components container and hooks the closing handler. Without that hook,
        /// window state would never be saved and OnLoad would keep reading the default bounds.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "FrmWeightageandbeta";
            this.FormClosing += new FormClosingEventHandler(this.FrmWeightageandbeta_FormClosing);
        }
    }
}
