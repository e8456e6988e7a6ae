/*
 * Hosts an MktTopStocks control in a window that restores and saves its own placement. OnLoad
 * applies the saved maximised, minimised or normal state, moves an off-screen window onto the
 * primary screen, sets the localized caption and docks the control to fill the form. OnFormClosed
 * stores the current placement and saves settings; Escape on key-up closes the form, and each
 * activation hands focus to the control's grid. Both Accept overloads return true.
 */
using System;
using System.Windows.Forms;
using Core;
using Strings;
using Prog.Properties;

namespace Prog
{
    public class FrmTopStocks : WSForm
    {
        /// <summary>
        /// Created in OnLoad; the Activated handler calls into it.
        /// </summary>
        MktTopStocks ts;
        private const int WM_KEYUP = 0x0101;

        public FrmTopStocks()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Settings.Default.TopStocksMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Settings.Default.TopStocksWinLocation;
                Size = Settings.Default.TopStocksWinSize;
            }
            else if (Settings.Default.TopStocksMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Settings.Default.TopStocksWinLocation;
                Size = Settings.Default.TopStocksWinSize;
            }
            else
            {
                // No minimum size is enforced here; the saved size stays in effect for the normal
                // state.
                Location = Settings.Default.TopStocksWinLocation;
                Size = Settings.Default.TopStocksWinSize;
            }

            // An off-screen saved location moves the window to the primary screen's working
            // area; the saved size is kept.
            var allScreens = Screen.AllScreens;
            for (int i = 0; i < allScreens.Length; i++)
            {
                if (allScreens[i].Bounds.Contains(Settings.Default.TopStocksWinLocation))
                {
                    break;
                }
                if (i == allScreens.Length - 1)
                {
                    Location = Screen.PrimaryScreen.WorkingArea.Location;
                    break;
                }
            }

            Text = Strings.Strings.Get("TOPSTOCKS");
            ts = new MktTopStocks(true, true);
            ts.Dock = DockStyle.Fill;
            Controls.Add(ts);
            
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // RestoreBounds supplies the normal-state bounds while maximised or minimised, so only
            // the Normal branch reads Location and Size directly.
            if (WindowState == FormWindowState.Maximized)
            {
                Settings.Default.TopStocksWinLocation = RestoreBounds.Location;
                Settings.Default.TopStocksWinSize = RestoreBounds.Size;
                Settings.Default.TopStocksMaximised = true;
                Settings.Default.TopStocksMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Settings.Default.TopStocksWinLocation = Location;
                Settings.Default.TopStocksWinSize = Size;
                Settings.Default.TopStocksMaximised = false;
                Settings.Default.TopStocksMinimised = false;
            }
            else
            {
                Settings.Default.TopStocksWinLocation = RestoreBounds.Location;
                Settings.Default.TopStocksWinSize = RestoreBounds.Size;
                Settings.Default.TopStocksMaximised = false;
                Settings.Default.TopStocksMinimised = true;
            }

            Settings.Default.Save();
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {

            // Acts on key-up rather than key-down, then still passes the message to the base
            // preview.
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }

            return base.ProcessKeyPreview(ref m);
        }


        public override bool Accept(object args)
        {
            return true;

        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        #region Initialization
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "FrmTopStocks";
            this.Activated += new System.EventHandler(this.FrmTopStocks_Activated);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Runs on each activation, calling the grid focus handler of the control built in OnLoad
        /// with null sender and arguments.
        /// </summary>
        private void FrmTopStocks_Activated(object sender, EventArgs e)
        {
            ts.tbl_gridfocus(null, null);
        }
    }
}
