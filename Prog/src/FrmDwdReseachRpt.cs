/*
 * Hosts the research report list control in a fixed-size window titled Research Report. When
 * loaded it restores the last window state, location and size from application settings, and when
 * closing it saves them. The Escape key closes the form, and Accept agrees to any argument.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms;
namespace Prog
{
    public class FrmDwdReseachRpt : Core.WSForm
    {
        const int WM_KEYUP = 0x101;
        private IContainer components;
        public FrmDwdReseachRpt()
        {
            InitializeComponent();

            Text = "Research Report";

            DwdResearchRpt d = new DwdResearchRpt();

            Controls.Add(d);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The saved maximised flag is checked before the minimised one, and each branch
            // applies the same saved location and size.
            if (Prog.Properties.Settings.Default.DwdResearchRptMaximised == true)
            {
                this.WindowState = FormWindowState.Maximized;
                base.Location = Prog.Properties.Settings.Default.DwdResearchRptWinLocation;
                base.Size = Prog.Properties.Settings.Default.DwdResearchRptWinSize;
            }
            else if (Prog.Properties.Settings.Default.DwdResearchRptMinimised == true)
            {
                this.WindowState = FormWindowState.Minimized;
                base.Location = Prog.Properties.Settings.Default.DwdResearchRptWinLocation;
                base.Size = Prog.Properties.Settings.Default.DwdResearchRptWinSize;
            }
            else
            {
                base.Location = Prog.Properties.Settings.Default.DwdResearchRptWinLocation;
                base.Size = Prog.Properties.Settings.Default.DwdResearchRptWinSize;
            }

            // Checks the saved location against every screen: the loop breaks at the first screen
            // that contains it, and settings are reset only when the last screen is reached
            // without a match. E.g. with two screens and a saved point of (5000, 100) outside
            // both, index 0 misses and moves on, then index 1 misses and is last, so Reset runs.
            var screens = System.Windows.Forms.Screen.AllScreens;
            for (int i = 0; i < screens.Length; i++)
            {
                if (!screens[i].Bounds.Contains(Prog.Properties.Settings.Default.DwdResearchRptWinLocation)
                  && i == screens.Length - 1)
                {
                    // Reset restores every property of Settings.Default to its default, not just
                    // this form's keys; the form keeps the location already applied above.
                    Properties.Settings.Default.Reset();
                    return;
                }

                if (screens[i].Bounds.Contains(Prog.Properties.Settings.Default.DwdResearchRptWinLocation))
                    break;
            }
        }

        private void FrmDwdResearchRpt_FormClosing(object sender, FormClosingEventArgs e)
        {
            // For maximised and minimised windows RestoreBounds is stored, so the saved location
            // and size are the normal-state bounds that OnLoad reapplies.
            if (this.WindowState == FormWindowState.Maximized)
            {
                Prog.Properties.Settings.Default.DwdResearchRptWinLocation = this.RestoreBounds.Location;
                Prog.Properties.Settings.Default.DwdResearchRptWinSize = this.RestoreBounds.Size;
                Prog.Properties.Settings.Default.DwdResearchRptMaximised = true;
                Prog.Properties.Settings.Default.DwdResearchRptMinimised = false;

            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                Prog.Properties.Settings.Default.DwdResearchRptWinLocation = this.Location;
                Prog.Properties.Settings.Default.DwdResearchRptWinSize = this.Size;
                Prog.Properties.Settings.Default.DwdResearchRptMaximised = false;
                Prog.Properties.Settings.Default.DwdResearchRptMinimised = false;

            }
            else
            {
                Prog.Properties.Settings.Default.DwdResearchRptWinLocation = this.RestoreBounds.Location;
                Prog.Properties.Settings.Default.DwdResearchRptWinSize = this.RestoreBounds.Size;
                Prog.Properties.Settings.Default.DwdResearchRptMaximised = false;
                Prog.Properties.Settings.Default.DwdResearchRptMinimised = true;
            }

            Prog.Properties.Settings.Default.Save();
        }

        public override bool Accept(object args)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                switch (m.WParam.ToInt32())
                {
                    // WM_KEYUP with virtual key code 27, the Escape key, closes the form; every
                    // message still goes on to the base handler.
                    case 27: this.Close(); break;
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
            this.SuspendLayout();
            // 
            // FrmDwdReseachRpt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(175, 169);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDwdReseachRpt";
            this.Text = "FrmDwdReseachRpt";
            this.ResumeLayout(false);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(FrmDwdResearchRpt_FormClosing);

        }
    }
}
