/*
 * Wraps a FrmSectors control, created with true, in a window titled from the SECTORS string, and
 * keeps the window's position, size and maximised or minimised state in application settings.
 * OnLoad restores that state and falls back to defaults when the saved location lies on no screen;
 * OnFormClosed writes it back and saves.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Core;
using Prog.Properties;

namespace Prog
{
    public class Frmsec : WSForm
    {
        readonly FrmSectors _sec;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The child is added here, so it exists before OnLoad and for the form's whole lifetime.
        /// </summary>
        public Frmsec()
        {
            InitializeComponent();
            Text = Strings.Strings.Get("SECTORS");
            _sec = new FrmSectors(true);
            _sec.Dock = DockStyle.Fill;
            Controls.Add(_sec);

        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Settings.Default.secMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Settings.Default.secWinLocation;
                Size = Settings.Default.secWinSize;
            }
            else if (Settings.Default.secMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Settings.Default.secWinLocation;
                Size = Settings.Default.secWinSize;
            }
            else
            {
                Location = Settings.Default.secWinLocation;
                Size = Settings.Default.secWinSize;
            }


            // Falls back to defaults only when no screen contains the saved location, because the
            // counter reaches the last index only after every earlier screen has failed. Reset
            // restores every setting in Settings.Default, not just these.
            int i = 0;
            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.Bounds.Contains(Settings.Default.secWinLocation))
                    break;
                if (i++ != Screen.AllScreens.Length - 1)
                    continue;
                Settings.Default.Reset();
                Location = Settings.Default.secWinLocation;
                Size = Settings.Default.secWinSize;
                break;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (WindowState == FormWindowState.Maximized)
            {
                // When maximised or minimised, RestoreBounds holds the normal-state bounds, which
                // OnLoad reapplies.
                Settings.Default.secWinLocation = RestoreBounds.Location;
                Settings.Default.secWinSize = RestoreBounds.Size;
                Settings.Default.secMaximised = true;
                Settings.Default.secMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Settings.Default.secWinLocation = Location;
                Settings.Default.secWinSize = Size;
                Settings.Default.secMaximised = false;
                Settings.Default.secMinimised = false;
            }
            else
            {
                Settings.Default.secWinLocation = RestoreBounds.Location;
                Settings.Default.secWinSize = RestoreBounds.Size;
                Settings.Default.secMaximised = false;
                Settings.Default.secMinimised = true;
            }
            Settings.Default.Save();
        }

        /// <summary>
        /// Ignores its arguments and always reports success.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Frmsec";
        }
    }
}
