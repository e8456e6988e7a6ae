/*
 * Hosts a Circuitbreaker control that fills a window whose position, size and maximised or
 * minimised state are kept in application settings. OnLoad applies the saved values. The
 * FormClosing handler wired in InitializeComponent writes them back and saves, so each opening
 * restores the layout from the last close. Releasing Escape closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Strings;

namespace Prog
{
    public class FrmCircuitbreaker : Core.WSForm
    {
        readonly Circuitbreaker SSR;
        private System.ComponentModel.IContainer components;

        public FrmCircuitbreaker()
        {
            InitializeComponent();
            Text = Strings.Strings.Get("CIRCUITBREAKER");
            SSR = new Circuitbreaker();
            SSR.Dock = DockStyle.Fill;

            Controls.Add(SSR);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Maximised wins if both flags are set. The closing handler sets at most one of them
            // to true.
            if (Properties.Settings.Default.CircuitbreakerMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Properties.Settings.Default.CircuitbreakerWinLocation;
                Size = Properties.Settings.Default.CircuitbreakerWinSize;
            }
            else if (Properties.Settings.Default.CircuitbreakerMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Properties.Settings.Default.CircuitbreakerWinLocation;
                Size = Properties.Settings.Default.CircuitbreakerWinSize;
            }
            else
            {
                Location = Properties.Settings.Default.CircuitbreakerWinLocation;
                Size = Properties.Settings.Default.CircuitbreakerWinSize;
            }
            var scrns = Screen.AllScreens;
            // This check runs only with a single screen. If the saved location lies off that
            // screen, every setting in the class is reset, not just the circuit-breaker ones. The
            // reset Location and Size are then applied to the window.
            if (scrns.Length == 1 && !scrns[0].Bounds.Contains(Properties.Settings.Default.CircuitbreakerWinLocation))
            {
                Properties.Settings.Default.Reset();
                Location = Properties.Settings.Default.CircuitbreakerWinLocation;
                Size = Properties.Settings.Default.CircuitbreakerWinSize;
            }
        }

        private void FrmCircuitbreaker_FormClosing(object sender, FormClosingEventArgs e)
        {
            // For maximised and minimised windows RestoreBounds holds the normal bounds, so those
            // are saved instead of the screen-filling or hidden ones.
            if (WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.CircuitbreakerWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.CircuitbreakerWinSize = RestoreBounds.Size;
                Properties.Settings.Default.CircuitbreakerMaximised = true;
                Properties.Settings.Default.CircuitbreakerMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.CircuitbreakerWinLocation = Location;
                Properties.Settings.Default.CircuitbreakerWinSize = Size;
                Properties.Settings.Default.CircuitbreakerMaximised = false;
                Properties.Settings.Default.CircuitbreakerMinimised = false;
            }
            else
            {
                Properties.Settings.Default.CircuitbreakerWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.CircuitbreakerWinSize = RestoreBounds.Size;
                Properties.Settings.Default.CircuitbreakerMaximised = false;
                Properties.Settings.Default.CircuitbreakerMinimised = true;
            }
            // Persists the values; without this call the changes would last only for the running
            // process.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Accepts any argument, including null.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }

        /// <summary>
        /// Win32 key-release message, so Escape acts when the key is let go.
        /// </summary>
        const int WM_KEYUP = 0x0101;

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // WParam carries the virtual-key code. The message is still passed to the base
                // handler afterwards.
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                    Close();
            }
            return base.ProcessKeyPreview(ref m);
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
            AutoScaleMode = AutoScaleMode.Font;
            Text = "FrmCircuitbreaker";
            FormClosing += FrmCircuitbreaker_FormClosing;
        }
    }
}
