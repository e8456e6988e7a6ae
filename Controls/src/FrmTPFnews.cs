/*
 * Hosts a TPFnews control that fills the window, and keeps the window's position, size and
 * maximised or minimised state in application settings between sessions. The constructor builds
 * the content and sets a localized title. OnLoad applies the saved state and falls back to the
 * default settings when no current screen contains the saved location. FrmTPFnews_FormClosing
 * writes the state back and saves it, and pressing Escape closes the window.
 */
using Core;
using Data;
using SDlg;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Controls
{
    public partial class FrmTPFnews : WSForm
    {
        /// <summary>
        /// The TPFnews control that the constructor creates and docks to fill the form.
        /// </summary>
        TPFnews TPF;
        /// <summary>
        /// Windows message code for a key release, compared with Message.Msg in ProcessKeyPreview.
        /// </summary>
        private const int WM_KEYUP = 0x0101;
 
        /// <summary>
        /// Both Accept overloads return true whatever they are given, null included.
        /// </summary>
        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }
        public override bool Accept(object args)
        {
            return true;
        }
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // ProcessKeyPreview sees keys before the focused child control handles them, so Escape
            // works wherever the focus is inside the form.
            if (m.Msg == WM_KEYUP)
            {
                // The form closes on key release, and the message still goes
                // to the base handler.
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    this.Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Maximised is checked first, so if both stored flags were true the form would open
            // maximised.
            if (Properties.Settings.Default.TPFnewsMaximised)
            {
                this.WindowState = FormWindowState.Maximized;

                // Every branch sets Location and Size, and the screen check below may replace
                // them.
                this.Location = Properties.Settings.Default.TPFnewsWinLocation;
                this.Size = Properties.Settings.Default.TPFnewsWinSize;
            }
            else if (Properties.Settings.Default.TPFnewsMinimised)
            {
                this.WindowState = FormWindowState.Minimized;

                this.Location = Properties.Settings.Default.TPFnewsWinLocation;
                this.Size = Properties.Settings.Default.TPFnewsWinSize;
            }
            else
            {
                this.Location = Properties.Settings.Default.TPFnewsWinLocation;
                this.Size = Properties.Settings.Default.TPFnewsWinSize;
            }

            //--- restore prev location
            Screen[] sc = Screen.AllScreens;
            // With two screens, for example, a location on neither screen reaches i == 1 on the
            // second pass and triggers the reset.
            for (int i = 0; i < sc.Length; i++)
            {
                // The loop stops at the first screen containing the stored location; reset happens
                // only when no screen contains it.
                if (sc[i].Bounds.Contains(Properties.Settings.Default.TPFnewsWinLocation))
                {
                    break;
                }
                else if (i == sc.Length - 1)
                {
                    //--- reset to default
                    Properties.Settings.Default.Reset();
                    // Reset restores every value in Settings.Default, both state flags included,
                    // and the default location and size are applied here, but the WindowState set
                    // above is kept.
                    this.Location = Properties.Settings.Default.TPFnewsWinLocation;
                    this.Size = Properties.Settings.Default.TPFnewsWinSize;
                    break;
                }
            }
        }
        private void FrmTPFnews_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Each branch sets both flags, so at most one of them is true when the settings are
            // saved.
            if (this.WindowState == FormWindowState.Maximized)
            {

                // RestoreBounds keeps the normal-state bounds, so un-maximising next session
                // returns to them rather than to full-screen size.
                Properties.Settings.Default.TPFnewsWinLocation = this.RestoreBounds.Location;
                Properties.Settings.Default.TPFnewsWinSize = this.RestoreBounds.Size;

                Properties.Settings.Default.TPFnewsMaximised = true;
                Properties.Settings.Default.TPFnewsMinimised = false;

            }
            else if (this.WindowState == FormWindowState.Normal)
            {

                // In normal state, Location and Size are the form's actual bounds.
                Properties.Settings.Default.TPFnewsWinLocation = this.Location;
                Properties.Settings.Default.TPFnewsWinSize = this.Size;

                Properties.Settings.Default.TPFnewsMaximised = false;
                Properties.Settings.Default.TPFnewsMinimised = false;
            }
            else
            {
                // While minimised, Location is not the normal-state position, so the restore
                // bounds are stored instead.
                Properties.Settings.Default.TPFnewsWinLocation = this.RestoreBounds.Location;
                Properties.Settings.Default.TPFnewsWinSize = this.RestoreBounds.Size;

                Properties.Settings.Default.TPFnewsMaximised = false;
                Properties.Settings.Default.TPFnewsMinimised = true;
            }
            // Without Save the values above last only for this session.
            Properties.Settings.Default.Save();
        }
 
        public FrmTPFnews()
        {
            InitializeComponent();
            // The title is looked up by the key "TPFNEWS" rather than set in the designer.
            this.Text = Strings.Strings.Get("TPFNEWS");

            TPF = new TPFnews();
            // Fill docking makes the control resize with the form, so the restored Size applies to
            // the content too.
            TPF.Dock = DockStyle.Fill;
            this.Controls.Add(TPF);
        }
    }
}
