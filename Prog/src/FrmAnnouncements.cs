/*
 * Hosts an announcements view in a form that remembers its window placement between sessions.
 * OnLoad restores the maximized, minimized or normal state, location and size from application
 * settings, then adds an Ann control that fills the form. OnFormClosed writes those values back
 * and saves them. SetText parses Args into token, which OnLoad uses to choose a symbol-specific or
 * a general announcements view. Releasing Escape while the form has focus closes it.
 */
using Core;
using Strings;
using System;
using System.Windows.Forms;
using ExData;
using Anns;
using Symbols;
using AppLogs;

namespace Prog
{
    public class FrmAnnouncements : WSForm
    {
        /// <summary>
        /// Windows message code for a released key; ProcessKeyPreview compares each incoming
        /// message against it.
        /// </summary>
        private const int WM_KEYUP = 0x0101;

        public FrmAnnouncements()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (Properties.Settings.Default.AnnouncementsMaximised == true)
            {
                this.WindowState = FormWindowState.Maximized;
                this.Location = Properties.Settings.Default.AnnouncementsWinLocation;
                this.Size = Properties.Settings.Default.AnnouncementsWinSize;
            }
            else if (Properties.Settings.Default.AnnouncementsMinimised == true)
            {
                this.WindowState = FormWindowState.Minimized;
                this.Location = Properties.Settings.Default.AnnouncementsWinLocation;
                this.Size = Properties.Settings.Default.AnnouncementsWinSize;
            }
            else
            {
                this.Location = Properties.Settings.Default.AnnouncementsWinLocation;
                this.Size = Properties.Settings.Default.AnnouncementsWinSize;
            }

            // If the saved location lies on no attached screen, such as after a monitor is
            // removed, the settings are reset to their defaults. The location already applied
            // above stays on this form, and the reset affects later reads.
            Screen[] screens = Screen.AllScreens;
            for (int i = 0; i < screens.Length; ++i)
            {
                if (screens[i].Bounds.Contains(Properties.Settings.Default.AnnouncementsWinLocation))
                    break;
                // Reached only when no earlier screen contained the point, because a match breaks
                // out of the loop first.
                if (i == screens.Length - 1) // is it last?
                    Properties.Settings.Default.Reset();
            }

            Anns.Ann ann;
            // Only SetText assigns token, from Args; a missing or non-numeric Args leaves it 0,
            // which gives the general announcements list.
            if (token > 0)
            {
                this.Text = Strings.Strings.Get("SYMBOLANNOUNCEMENT");
                ann = new Anns.Ann(token);
            }
            else
            {
                this.Text = Strings.Strings.Get("ANNOUNCEMENTS");
                ann = new Anns.Ann();
            }
            ann.Dock = DockStyle.Fill;
            this.Controls.Add(ann);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // For maximized and minimized windows RestoreBounds is stored instead of the current
            // bounds, so the next normal restore gets the normal-state rectangle rather than the
            // full-screen or minimized one.
            if (WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.AnnouncementsWinLocation = this.RestoreBounds.Location;
                Properties.Settings.Default.AnnouncementsWinSize = this.RestoreBounds.Size;
                Properties.Settings.Default.AnnouncementsMaximised = true;
                Properties.Settings.Default.AnnouncementsMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.AnnouncementsWinLocation = this.Location;
                Properties.Settings.Default.AnnouncementsWinSize = this.Size;
                Properties.Settings.Default.AnnouncementsMaximised = false;
                Properties.Settings.Default.AnnouncementsMinimised = false;
            }
            else
            {
                Properties.Settings.Default.AnnouncementsWinLocation = this.RestoreBounds.Location;
                Properties.Settings.Default.AnnouncementsWinSize = this.RestoreBounds.Size;
                Properties.Settings.Default.AnnouncementsMaximised = false;
                Properties.Settings.Default.AnnouncementsMinimised = true;
            }

            Properties.Settings.Default.Save();
        }
        /// <summary>
        /// Accepts any argument, including null.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // The WParam of a key message carries the virtual key code, which is compared with
            // Keys.Escape; the message still goes to the base handler after Close.
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Announcement token parsed from Args; zero means no specific symbol.
        /// </summary>
        int token;

        protected override void SetText()
        {
            if (this.Args != null)
            {
                int.TryParse(this.Args.ToString(), out token);
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(734, 274);
            this.Name = "FrmAnnouncements";
            this.ResumeLayout(false);
        }
    }
}
