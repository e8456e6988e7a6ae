/*
 * Hosts an OptionPremium control in a window whose placement and maximised or minimised state are
 * restored from application settings on load and saved again on closing. OnLoad applies the saved
 * state, location and size, then checks the saved location against the screens, sets the caption
 * and docks a new OptionPremium to fill the form. The FormClosing handler, wired in
 * InitializeComponent, records the bounds and both state flags and calls Save. Releasing Escape
 * closes the window, and both Accept overloads accept everything.
 */
using System;
using System.Windows.Forms;

using Core;

namespace Prog
{
    public class FrmOptPremium : WSForm
    {
        /// <summary>
        /// Windows message number for a key release; ProcessKeyPreview compares each previewed
        /// message against it.
        /// </summary>
        const int WM_KEYUP = 0x101;

        public FrmOptPremium()
        {
            this.InitializeComponent();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Location and Size are applied in every branch; only the window state differs between
            // maximised, minimised and normal.
            if (Properties.Settings.Default.OptPremiumMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Properties.Settings.Default.OptPremiumWinLocation;
                Size = Properties.Settings.Default.OptPremiumWinSize;
            }
            else if (Properties.Settings.Default.OptPremiumMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Properties.Settings.Default.OptPremiumWinLocation;
                Size = Properties.Settings.Default.OptPremiumWinSize;
            }
            else
            {
                Location = Properties.Settings.Default.OptPremiumWinLocation;
                Size = Properties.Settings.Default.OptPremiumWinSize;
            }

            // If the saved location lies inside none of the screens, the loop reaches the last
            // screen without breaking and resets all application settings to their defaults.
            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.Bounds.Contains(Properties.Settings.Default.OptPremiumWinLocation)) break;
                if (screen == Screen.AllScreens[Screen.AllScreens.Length - 1])
                {
                    Properties.Settings.Default.Reset();
                }
            }
            
            Text = Strings.Strings.Get("OPTPREMIUM");
            
            // A new OptionPremium is created on each load and docked to fill the client area.
            var oPrem = new OptionPremium();
            oPrem.Dock = DockStyle.Fill;
            Controls.Add(oPrem);
        }
        private void FrmOptPremium_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {   // Use the RestoreBounds as the current values will be 0, 0 and the size of the screen
                Properties.Settings.Default.OptPremiumWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.OptPremiumWinSize = RestoreBounds.Size;
                Properties.Settings.Default.OptPremiumMaximised = true;
                Properties.Settings.Default.OptPremiumMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.OptPremiumWinLocation = Location;
                Properties.Settings.Default.OptPremiumWinSize = Size;
                Properties.Settings.Default.OptPremiumMaximised = false;
                Properties.Settings.Default.OptPremiumMinimised = false;
            }
            else
            {
                // Any state other than maximised or normal is minimised; RestoreBounds again
                // supplies the normal-state bounds.
                Properties.Settings.Default.OptPremiumWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.OptPremiumWinSize = RestoreBounds.Size;
                Properties.Settings.Default.OptPremiumMaximised = false;
                Properties.Settings.Default.OptPremiumMinimised = true;
            }
            // Persists the values so that OnLoad reads them the next time the form opens.
            Properties.Settings.Default.Save();
        }
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Key preview lets the form see Escape even while a child control has focus; the
            // message is still passed on to the base handler afterwards.
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)System.Windows.Forms.Keys.Escape)
                {
                    Close();
                }
            }
           
            return base.ProcessKeyPreview(ref m);
        }
        /// <summary>
        /// Both Accept overloads return true, so this form accepts every event source and every
        /// argument passed to it.
        /// </summary>
        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }
        public override bool Accept(object args)
        {
            return true;
        }
        #region Windows Form Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposes the designer container before the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FrmOptPremium";

            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmOptPremium_FormClosing);
        }
        #endregion
    }
}
