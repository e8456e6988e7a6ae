/*
 * Hosts the Volume control in a window that remembers its placement between sessions. OnLoad
 * restores the maximised, minimised or normal state plus the location and size from the
 * application settings, then adds the control filling the form. If the saved location lies on no
 * current screen, the settings are reset. The FormClosing handler, wired in InitializeComponent,
 * writes the state and bounds back and saves them, so each close overwrites what the next load
 * reads. Releasing Escape closes the form.
 */
using Core;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Strings;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;

namespace Prog
{
    /// <summary>
    /// Summary description for FrmVolume.
    /// </summary>
    public class FrmVolume : WSForm
    {
        const int WM_KEYUP = 0x101;

        Volume WORKSHEET;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public FrmVolume()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The maximised flag is checked first, so it wins if both flags were somehow stored as
            // true; location and size are applied in every branch.
            if (Properties.Settings.Default.VolumeMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Properties.Settings.Default.VolumeWinLocation;
                Size = Properties.Settings.Default.VolumeWinSize;
            }
            else if (Properties.Settings.Default.VolumeMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Properties.Settings.Default.VolumeWinLocation;
                Size = Properties.Settings.Default.VolumeWinSize;
            }
            else
            {
                Location = Properties.Settings.Default.VolumeWinLocation;
                Size = Properties.Settings.Default.VolumeWinSize;
            }
            // Example with two screens and the saved point on the second: i=0 misses but is not
            // the last index, i=1 contains it and breaks. If the point is on neither, the check at
            // i=1 triggers the reset.
            Screen[] screens = Screen.AllScreens;
            for (int i = 0; i < screens.Length; i++)
            {
                if (screens[i].Bounds.Contains(Properties.Settings.Default.VolumeWinLocation)) break;
                if (i == screens.Length - 1)
                {
                    // The reset runs after the stored location and size are already applied to
                    // this window, so it changes only what later reads see, and closing the form
                    // overwrites it again.
                    Properties.Settings.Default.Reset();
                }
            }
            WORKSHEET = new Volume();
            this.Text = Strings.Strings.Get("WORKSHEET");
            WORKSHEET.Dock = DockStyle.Fill;
            this.Controls.Add(WORKSHEET);
        }

        /// <summary>
        /// At most one of the two flags is stored as true, which matches the branch order that
        /// OnLoad uses to read them back.
        /// </summary>
        private void FrmVolume_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (WindowState == System.Windows.Forms.FormWindowState.Maximized)
            {
                // Use the RestoreBounds as the current values will be 0, 0 and the size of the screen.
                Properties.Settings.Default.VolumeWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.VolumeWinSize = RestoreBounds.Size;
                Properties.Settings.Default.VolumeMaximised = true;
                Properties.Settings.Default.VolumeMinimised = false;
            }
            else if (WindowState == System.Windows.Forms.FormWindowState.Normal)
            {
                // In the normal state the live Location and Size are the real bounds, so
                // RestoreBounds is not needed.
                Properties.Settings.Default.VolumeWinLocation = Location;
                Properties.Settings.Default.VolumeWinSize = Size;
                Properties.Settings.Default.VolumeMaximised = false;
                Properties.Settings.Default.VolumeMinimised = false;
            }
            else
            {
                // Use the RestoreBounds as the current values will be 0, 0 and the size of the screen.
                Properties.Settings.Default.VolumeWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.VolumeWinSize = RestoreBounds.Size;
                Properties.Settings.Default.VolumeMaximised = false;
                Properties.Settings.Default.VolumeMinimised = true;
            }
            // Without Save the values would stay in memory only and be lost when the application
            // exits.
            Properties.Settings.Default.Save();
        }

        public override bool Accept(object args)
        {
            return true;
        }

        public override bool Accept(IEventSource src)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // The message is still forwarded to the base class after Close is requested.
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FrmSTANCReport";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmVolume_FormClosing);
        }
    }
}
