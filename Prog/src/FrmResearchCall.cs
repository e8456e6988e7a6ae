/*
 * Hosts an Anns.RSCall control, created with its toolbar hidden and docked to fill the form, after
 * OnLoad restores the window placement saved in application settings. The placement goes back to
 * settings when the form closes. Escape closes the form, and Accept matches args against Args.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Core;

namespace Prog
{
    public class FrmResearchCall : WSForm
    {
        private const int WM_KEYUP = 0x0101;
        private System.ComponentModel.IContainer components;

        public FrmResearchCall()
        {
            InitializeComponent();
        }

        private void FrmResearchCall_FormClosing(object sender, FormClosingEventArgs e)
        {
            // In a maximized or minimized state, RestoreBounds gives the normal-state bounds, so
            // the saved placement is usable for a normal window.
            if (WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.ResearchCallWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.ResearchCallWinSize = RestoreBounds.Size;
                Properties.Settings.Default.ResearchCallMaximised = true;
                Properties.Settings.Default.ResearchCallMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.ResearchCallWinLocation = Location;
                Properties.Settings.Default.ResearchCallWinSize = Size;
                Properties.Settings.Default.ResearchCallMaximised = false;
                Properties.Settings.Default.ResearchCallMinimised = false;
            }
            else
            {
                Properties.Settings.Default.ResearchCallWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.ResearchCallWinSize = RestoreBounds.Size;
                Properties.Settings.Default.ResearchCallMaximised = false;
                Properties.Settings.Default.ResearchCallMinimised = true;
            }
            // Persists the placement; OnLoad reads it back on the next open.
            Properties.Settings.Default.Save();
        }

        public override bool Accept(object args)
        {
            // Accept compares the given args with this form's Args through Equals.
            return Args.Equals(args);
        }

        /// <summary>
        /// The form closes on key-up of Escape.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Only key-up of Escape closes the form; every message still reaches the base handler.
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape) Close();
            }

            return base.ProcessKeyPreview(ref m);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
          
            // The saved location and size apply in every branch; the flags only decide the window
            // state.
            if (Properties.Settings.Default.ResearchCallMaximised == true)
            {
                WindowState = FormWindowState.Maximized;
                Location = Properties.Settings.Default.ResearchCallWinLocation;
                Size = Properties.Settings.Default.ResearchCallWinSize;
            }
            else if (Properties.Settings.Default.ResearchCallMinimised == true)
            {
                WindowState = FormWindowState.Minimized;
                Location = Properties.Settings.Default.ResearchCallWinLocation;
                Size = Properties.Settings.Default.ResearchCallWinSize;
            }
            else
            {
                Location = Properties.Settings.Default.ResearchCallWinLocation;
                Size = Properties.Settings.Default.ResearchCallWinSize;
            }
            //To handle if Messages window lie on disconnected screen.
            Screen[] allscreens = Screen.AllScreens;
            // Stops at the first screen containing the saved top-left corner; only when the last
            // screen also fails does the fallback run.
            for (int i = 0; i < allscreens.Length; i++)
            {
                Screen item = allscreens[i];
                if (item.Bounds.Contains(Properties.Settings.Default.ResearchCallWinLocation))
                {
                    break;
                }
                else
                {
                    if (i == allscreens.Length - 1)
                    {
                        // Reset returns every property of the settings object to its default, not
                        // just the ResearchCall ones, and the default location and size are then
                        // applied.
                        Properties.Settings.Default.Reset();
                        Location = Properties.Settings.Default.ResearchCallWinLocation;
                        Size = Properties.Settings.Default.ResearchCallWinSize;
                        break;
                    }
                }
            }
            // The content control is built here rather than in InitializeComponent, after the
            // placement is set, and it is added once per load.
            var wf = new Anns.RSCall();
            wf.ToolBarVisible = false;
            wf.Dock = DockStyle.Fill;
            Controls.Add(wf);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only sizing, the title and the FormClosing hookup.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // FrmResearchCall
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(292, 266);
            Name = "FrmResearchCall";
            Text = "General Messages";
            ResumeLayout(false);
            FormClosing += FrmResearchCall_FormClosing;
        }
    }
}
