/*
 * Hosts a LiveScanner control in its own window and keeps the window's position, size and state
 * across runs in application settings. SetText reads the first launch argument into selectedindex;
 * OnLoad then builds either the default scanner or one for that argument, applies the saved
 * bounds, and resets the settings if the saved location lies on no current screen. Closing writes
 * the bounds back, Esc closes the window and activation passes focus to the scanner's table.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Core;
using System.Security.Principal;
using System.Diagnostics;
using AppLogs;
using ExData;
using Symbols;


namespace Prog
{
    /// <summary>
    /// Form To Selected Live scanner
    /// </summary>
    public partial class FrmLiveScanner : WSForm
    {
        #region Constants
        /// <summary>
        /// Esc closes the window on key release. The message is still
        /// passed on to the base handler.
        /// </summary>
        private const int WM_KEYUP = 0x0101;
        #endregion
        /// <summary>
        /// Created in OnLoad and added as the form's filling control.
        /// </summary>
        LiveScanner Ls;
        /// <summary>
        /// Null or empty selects the default scanner in OnLoad; otherwise it is passed to the
        /// LiveScanner constructor.
        /// </summary>
        string selectedindex;
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public FrmLiveScanner()
        {
            InitializeComponent();
           
        }
        /// <summary>
        /// Process Keys
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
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
        /// On Load
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The argument picks both the scanner constructor and the string key for the title.
            if (String.IsNullOrEmpty(selectedindex))
            {
                Ls = new LiveScanner(true);
                Text = Strings.Strings.Get("LIVESCANNERTEXT");
            }
            else
            {
                Ls = new LiveScanner(selectedindex);
                Text = Strings.Strings.Get("FOLIVESCANNER");
               
            }
            Ls.ToolBarVisible = false;
            Ls.Dock = DockStyle.Fill;

            Controls.Add(Ls);
            // The saved flags choose the window state; all three branches apply the same stored
            // location and size.
            if (Properties.Settings.Default.LiveScannerMaximised)
            {

                WindowState = FormWindowState.Maximized;
                Location = Properties.Settings.Default.LiveScannerWinLocation;
                Size = Properties.Settings.Default.LiveScannerWinSize;
               

            }
            else if (Properties.Settings.Default.LiveScannerMinimised)
            {
                WindowState = FormWindowState.Minimized;
                    Location = Properties.Settings.Default.LiveScannerWinLocation;
                    Size = Properties.Settings.Default.LiveScannerWinSize;
            }
            else
            {
                Location = Properties.Settings.Default.LiveScannerWinLocation;
                Size = Properties.Settings.Default.LiveScannerWinSize;
              
            }
            // Breaks at the first screen containing the saved location; reaching the last screen
            // without a match means the location is off every screen.
            Screen[] sc = Screen.AllScreens;
            for (int i = 0; i < sc.Length; i++)
            {
                if (sc[i].Bounds.Contains(Properties.Settings.Default.LiveScannerWinLocation))
                    break;
                            
                if (i != sc.Length - 1) continue;
               // Reset clears every setting in Properties.Settings.Default, not only the scanner
               // ones, and the window keeps the bounds already applied above.
               Properties.Settings.Default.Reset();
               return;
                            
            }
        }
        protected override void SetText()
        {
            base.SetText();
            object[] args = Args as object[];
            // Args that are not an object array give "", which selects the default scanner.
            if (args == null)
            {
                selectedindex = "";
                return;
            }
            // An empty array leaves selectedindex unchanged.
            if (args.Length < 1)
                return;

            // Only the first argument is used, as its string form.
            selectedindex = args[0].ToString();
        }

        public override bool Accept(object args)
        {
            // Any argument is accepted.
            return true;
        }
        #endregion
        #region Events
        
       
        private void FrmLiveScanner_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Maximised and minimised windows store RestoreBounds, so reopening gets the
            // normal-state rectangle instead of the full-screen or minimised one.
            if (WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.LiveScannerWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.LiveScannerWinSize = RestoreBounds.Size;
                Properties.Settings.Default.LiveScannerMaximised = true;
                Properties.Settings.Default.LiveScannerMinimised = false;

            }
            else if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.LiveScannerWinLocation = Location;
                Properties.Settings.Default.LiveScannerWinSize = Size;
                Properties.Settings.Default.LiveScannerMaximised = false;
                Properties.Settings.Default.LiveScannerMinimised = false;


            }
            else
            {
                Properties.Settings.Default.LiveScannerWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.LiveScannerWinSize = RestoreBounds.Size;
                Properties.Settings.Default.LiveScannerMaximised = false;
                Properties.Settings.Default.LiveScannerMinimised = true;
            }


            // Saves all settings, including any left at defaults by a Reset in OnLoad.
            Properties.Settings.Default.Save();

        }

        #endregion

        private void FrmLiveScanner_Activated(object sender, EventArgs e)
        {
            // Runs on every activation and passes null for both event arguments.
            Ls.tbl_Gotfocus(null, null);
        }

    }
}
