/*
 * Hosts a UCActionInFutures control in a form titled from the string table, and keeps the form's
 * window state, location and size in application settings between sessions. OnLoad applies the
 * saved values and falls back to the settings defaults when the saved location lies on no current
 * screen. The FormClosing handler writes the values back and saves them. Both handlers are wired
 * in InitializeComponent, and each activation is passed on to the control's focus handler.
 */
using Core;
using Strings;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Controls
{
    public class FrmActionInFutures : WSForm
    {
        private IContainer components;

        /// <summary>
        /// One instance is created with the form; OnLoad docks it to fill the form and adds it to
        /// Controls.
        /// </summary>
        private readonly UCActionInFutures UCAIF = new UCActionInFutures();


        public FrmActionInFutures()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Accepts any argument, null included, without looking at it.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }


        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }


        protected override void OnLoad(EventArgs e)
        {
            UCAIF.Dock = DockStyle.Fill;
            Text = Strings.Strings.Get("ACTIONINFUTURES");
            Controls.Add(UCAIF);

            base.OnLoad(e);

            // The maximised flag is checked first, so if both flags were true the form would open
            // maximised.
            if (Properties.Settings.Default.ActionInFutMaximised == true)
            {
                this.WindowState = FormWindowState.Maximized;
                this.Location = Properties.Settings.Default.ActionInFutWinLocation;
                this.Size = Properties.Settings.Default.ActionInFutWinSize;

            }
            else if (Properties.Settings.Default.ActionInFutMinimised == true)
            {
                this.WindowState = FormWindowState.Minimized;
                this.Location = Properties.Settings.Default.ActionInFutWinLocation;
                this.Size = Properties.Settings.Default.ActionInFutWinSize;

            }
            else
            {
                this.Location = Properties.Settings.Default.ActionInFutWinLocation;
                this.Size = Properties.Settings.Default.ActionInFutWinSize;
            }

            // The saved location is kept only if at least one screen's bounds contain it. The loop
            // stops at the first such screen, and the reset runs only when the last screen also
            // fails to match. Reset restores every setting in Properties.Settings.Default to its
            // default, not only this form's settings, and nothing is written until Save runs on
            // close.
            Screen[] screens = Screen.AllScreens;
            for (int screenIndx = 0; screenIndx < screens.Length; screenIndx++)
            {
                if (!screens[screenIndx].Bounds.Contains(Properties.Settings.Default.ActionInFutWinLocation))
                {
                    if (screenIndx == screens.Length - 1)
                    {
                        Properties.Settings.Default.Reset();
                        this.Location = Properties.Settings.Default.ActionInFutWinLocation;
                        this.Size = Properties.Settings.Default.ActionInFutWinSize;
                        break;
                    }
                }
                else
                {
                    break;
                }
            }
        }


        private void FrmActionInFutures_FormClosing(object sender, FormClosingEventArgs e)
        {

            // While maximised or minimised, Location and Size describe that state, so
            // RestoreBounds is stored instead; on reopening, the normal bounds are applied
            // together with the matching flag.
            if (this.WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.ActionInFutWinLocation =
                   this.RestoreBounds.Location;
                Properties.Settings.Default.ActionInFutWinSize =
                    this.RestoreBounds.Size;
                Properties.Settings.Default.ActionInFutMaximised = true;
                Properties.Settings.Default.ActionInFutMinimised = false;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.ActionInFutWinLocation = this.Location;
                Properties.Settings.Default.ActionInFutWinSize = this.Size;
                Properties.Settings.Default.ActionInFutMaximised = false;
                Properties.Settings.Default.ActionInFutMinimised = false;
            }
            else
            {
                Properties.Settings.Default.ActionInFutWinLocation =
                    this.RestoreBounds.Location;
                Properties.Settings.Default.ActionInFutWinSize =
                    this.RestoreBounds.Size;
                Properties.Settings.Default.ActionInFutMaximised = false;
                Properties.Settings.Default.ActionInFutMinimised = true;
            }
            // Saves on every close, so any defaults applied by the reset in OnLoad are persisted
            // here.
            Properties.Settings.Default.Save();
        }

        private void FrmActionInFutures_Activated(object sender, EventArgs e)
        {
            // Passes a null sender and null arguments, so the handler cannot rely on either.
            UCAIF.tbl_GotFocus(null, null);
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
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 261);
            this.Name = "FrmActionInFutures";
            this.Text = "FrmActionInFutures";
            this.Activated += new EventHandler(this.FrmActionInFutures_Activated);
            this.FormClosing += new FormClosingEventHandler(this.FrmActionInFutures_FormClosing);
            this.ResumeLayout(false);
        }

    }
}
