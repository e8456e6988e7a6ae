/*
 * Opens a detailed-quote window for one index, named by the form's Args, and hosts a ucIndexDQ
 * built for that name. A shared FeatureMaster.DQCount goes up in the Load handler and down when
 * the handle is destroyed. Accept checks that count against FeatureMaster.TotalDetailQuote. Window
 * placement is restored in OnLoad and saved in FormClosing, using the IndexDQ-prefixed settings.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using Core;
using Core.Table;
using Data;
using AppLogs;
#endregion

namespace Controls
{
    public class FrmIndexDQ : WSForm
    {
        private const int WM_KEYUP = 0x0101;
        private System.ComponentModel.IContainer components;

        public FrmIndexDQ()
        {
            InitializeComponent();
            // base.OnLoad raises Load, so FrmIndexDQ_Load runs inside the OnLoad override, before
            // the saved placement is applied.
            Load += FrmIndexDQ_Load;
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Properties.Settings.Default.IndexDQMaximised)
            {
                WindowState = FormWindowState.Maximized;
                this.Location = Properties.Settings.Default.IndexDQWinLocation;
                this.Size = Properties.Settings.Default.IndexDQWinSize;
            }
            else if (Properties.Settings.Default.IndexDQMinimised)
            {
                WindowState = FormWindowState.Minimized;
                this.Location = Properties.Settings.Default.IndexDQWinLocation;
                this.Size = Properties.Settings.Default.IndexDQWinSize;
            }
            else
            {
                this.Location = Properties.Settings.Default.IndexDQWinLocation;
                this.Size = Properties.Settings.Default.IndexDQWinSize;
            }
            // The loop stops at the first screen that contains the saved location. Reset runs only
            // when the last screen is reached without a match, and it returns every property of
            // this settings class to its default.
            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.Bounds.Contains(Properties.Settings.Default.IndexDQWinLocation))
                    break;
                else if (screen != Screen.AllScreens[Screen.AllScreens.Length - 1])
                    continue;
                else
                    Properties.Settings.Default.Reset();

            }

        }

        /// <summary>
        /// For maximized and minimized windows RestoreBounds is stored, so the normal-state bounds
        /// are kept; exactly one state is recorded in the flag pair before Save persists all
        /// settings.
        /// </summary>
        private void FrmIndexDQ_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.IndexDQWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.IndexDQWinSize = RestoreBounds.Size;
                Properties.Settings.Default.IndexDQMaximised = true;
                Properties.Settings.Default.IndexDQMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.IndexDQWinLocation = Location;
                Properties.Settings.Default.IndexDQWinSize = Size;
                Properties.Settings.Default.IndexDQMaximised = false;
                Properties.Settings.Default.IndexDQMinimised = false;
            }
            else
            {
                Properties.Settings.Default.IndexDQWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.IndexDQWinSize = RestoreBounds.Size;
                Properties.Settings.Default.IndexDQMaximised = false;
                Properties.Settings.Default.IndexDQMinimised = true;
            }
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Releasing Escape (key-up message 0x0101, with the Escape key code in WParam) closes the
        /// form; the message still goes on to the base handler.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    this.Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        ucIndexDQ ucdq;
        int position;

        /// <summary>
        /// A null or empty argument leaves position at 0 and idxname empty. Otherwise idxname
        /// becomes the text that the Load handler uses for the caption and for building the quote
        /// control, and position is looked up from that name.
        /// </summary>
        protected override void SetText()
        {
            object arg = Args;
            if (arg == null || arg.ToString() == "") return;
            position = Data.Index.IndexPosition(arg.ToString());
            idxname = arg.ToString();
        }

        string idxname = "";

        /// <summary>
        /// When DQCount has reached TotalDetailQuote, it shows a message and returns true without
        /// comparing arguments. Otherwise the result is whether this form's Args equals the given
        /// argument.
        /// </summary>
        public override bool Accept(object args)
        {
            if (FeatureMaster.DQCount >= FeatureMaster.TotalDetailQuote)
            {
                ConfirmBox.Show("You have exceeded maximum number of Detailed Quote's");
                return true;
            }
            return Args.Equals(args);
        }
        /// <summary>
        /// The increment here is paired with the decrement in OnHandleDestroyed. The caption and
        /// the quote control both use idxname as it stands when Load fires.
        /// </summary>
        void FrmIndexDQ_Load(object sender, EventArgs e)
        {
            FeatureMaster.DQCount++;
            this.Text = "Detailed Quote" + " - " + idxname;
            ucdq = new ucIndexDQ(idxname);
            ucdq.ToolBarVisible = false;
            ucdq.Dock = DockStyle.Fill;
            Controls.Add(ucdq);
        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            FeatureMaster.DQCount--;
            base.OnHandleDestroyed(e);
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
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 230);
            this.Name = "FrmIndexDQ";
            this.Text = "Detailed Quote";
            this.ResumeLayout(false);
            this.FormClosing += new FormClosingEventHandler(this.FrmIndexDQ_FormClosing);
        }
    }
}
