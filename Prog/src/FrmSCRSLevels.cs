/*
 * Shows a SymCrossRSLevels control, with its tool bar hidden, filling a window captioned from the
 * "SCRSLEVELS" string. It keeps the window's bounds and its maximized or minimized state in
 * application settings across sessions. OnLoad restores them, checks the saved location against
 * the screens, and then creates the control, which the Activated handler uses. OnFormClosed saves
 * the normal-state bounds and flags. Releasing Escape closes the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using STOCKCHARTXLib;
using Core;
using Charting;
using ExData;
using NLog;

namespace Prog
{
    public class FrmSCRSLevels : WSForm
    {
        /// <summary>
        /// Win32 WM_KEYUP (0x0101), so Escape closes the window on key release.
        /// </summary>
        private const int WM_KEYUP = 257;
        SymCrossRSLevels scrsl;
        public override bool Accept(object args)
        {
            return true;
        }
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (Int32)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Maximised wins if both flags are set. Every branch applies the saved Location and
            // Size.
            if (Prog.Properties.Settings.Default.SCRSLevelsMaximised)
            {
                this.WindowState = FormWindowState.Maximized;
                this.Location = Prog.Properties.Settings.Default.SCRSLevelsWinLocation;
                this.Size = Prog.Properties.Settings.Default.SCRSLevelsWinSize;
            }
            else if (Prog.Properties.Settings.Default.SCRSLevelsMinimised)
            {
                this.WindowState = FormWindowState.Minimized;
                this.Location = Prog.Properties.Settings.Default.SCRSLevelsWinLocation;
                this.Size = Prog.Properties.Settings.Default.SCRSLevelsWinSize;
            }
            else
            {
                this.Location = Prog.Properties.Settings.Default.SCRSLevelsWinLocation;
                this.Size = Prog.Properties.Settings.Default.SCRSLevelsWinSize;
            }

            Screen[] screens = Screen.AllScreens;
            // When no screen contains the saved location, Reset clears every stored setting. This
            // window keeps the bounds applied above, and OnFormClosed stores them over the reset
            // values. A location found on any screen ends the loop before the reset.
            foreach (var screen in screens)
            {
                if (screen.Bounds.Contains(Prog.Properties.Settings.Default.SCRSLevelsWinLocation))
                {
                    break;
                }
                else
                {
                    if(screen == screens[screens.Length-1])
                    {
                        Prog.Properties.Settings.Default.Reset();
                    }
                }
            }

            Text = Strings.Strings.Get("SCRSLEVELS");
            // scrsl is created here, so FrmSCRSLevels_Activated can reach the control only after
            // OnLoad has run.
            scrsl = new SymCrossRSLevels(true);
            scrsl.Dock = DockStyle.Fill;
            scrsl.ToolBarVisible = false;
            Controls.Add(scrsl);
        }
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // For maximized and minimized windows RestoreBounds gives the normal-state bounds,
            // while Location and Size would give the maximized or minimized ones.
            if (this.WindowState == FormWindowState.Maximized)
            {
                Prog.Properties.Settings.Default.SCRSLevelsWinLocation = this.RestoreBounds.Location;
                Prog.Properties.Settings.Default.SCRSLevelsWinSize = this.RestoreBounds.Size;
                Prog.Properties.Settings.Default.SCRSLevelsMaximised = true;
                Prog.Properties.Settings.Default.SCRSLevelsMinimised = false;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                Prog.Properties.Settings.Default.SCRSLevelsWinLocation = this.Location;
                Prog.Properties.Settings.Default.SCRSLevelsWinSize = this.Size;
                Prog.Properties.Settings.Default.SCRSLevelsMaximised = false;
                Prog.Properties.Settings.Default.SCRSLevelsMinimised = false;
            }
            else
            {
                Prog.Properties.Settings.Default.SCRSLevelsWinLocation = this.RestoreBounds.Location;
                Prog.Properties.Settings.Default.SCRSLevelsWinSize = this.RestoreBounds.Size;
                Prog.Properties.Settings.Default.SCRSLevelsMaximised = false;
                Prog.Properties.Settings.Default.SCRSLevelsMinimised = true;
            }
            // Save writes these values, along with any Reset made in OnLoad, for the next session.
            Prog.Properties.Settings.Default.Save();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmSCRSLevels
            // 
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Name = "FrmSCRSLevels";
            this.Activated += new System.EventHandler(this.FrmSCRSLevels_Activated);
            this.Click += new System.EventHandler(this.FrmSCRSLevels_Click);
            this.ResumeLayout(false);

        }
        #endregion

        private void FrmSCRSLevels_Activated(object sender, EventArgs e)
        {
            // Each time the window is activated, this calls the control's handler directly with a
            // null sender and null args.
            scrsl.tbl_gotfocus(null, null);
        }
        private void FrmSCRSLevels_Click(object sender, EventArgs e)
        {
        }
    }
}
