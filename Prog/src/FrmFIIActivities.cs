using System;
using System.Windows.Forms;
using AxSTOCKCHARTXLib;
using Strings;
using Prog.Properties;
using Symbols;
using Core;

namespace Prog
{
    public partial class FrmFIIActivities : WSForm
    {
        /// <summary>
        /// Win32 key-up message (0x101). Escape is acted on when the key is released, not when it
        /// is pressed.
        /// </summary>
        const int WM_KEYUP = 257;

        readonly FII CBD;
        readonly FIICharting CBDCharting;

        /// <summary>
        /// The left panel holds the FII list and the right panel the chart. FII is constructed with
        /// the FIICharting created just before it.
        /// </summary>
        public FrmFIIActivities()
        {
            InitializeComponent();
            CBDCharting = new FIICharting();
            Text = "Recent FII & DII Activities";
            CBD = new FII(CBDCharting);
            CBD.Dock = DockStyle.Fill;
            splicon.Panel1.Controls.Add(CBD);
            Text = Strings.Strings.Get("FIIACTIVITIES");

            CBDCharting.Dock = DockStyle.Fill;
            splicon.Panel2.Controls.Add(CBDCharting); 

        }

        /// <summary>
        /// Restores the saved window state. The maximised flag is checked first, so it wins if both
        /// flags were saved true.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            //check if the window was maximised or not

            if (Settings.Default.FIIActivitiesMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Settings.Default.FIIActivitiesWinLocation;
                Size = Settings.Default.FIIActivitiesWinSize;
            }
            else if (Settings.Default.FIIActivitiesMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Settings.Default.FIIActivitiesWinLocation;
                Size = Settings.Default.FIIActivitiesWinSize;
            }
            else
            {
                Location = Settings.Default.FIIActivitiesWinLocation;
                Size = Settings.Default.FIIActivitiesWinSize;
            }
            // Check if the values are valid - they may be, for example if the user has changed screen resolution
            // Check if it falls within the bounds of any of the available screens
            // If not, just ignore it, and use default window location & size
            foreach (Screen screen in Screen.AllScreens)
            {
                // Only the top-left corner is tested, against each monitor in turn. The reset
                // below is reached only after the last monitor also fails.
                if (screen.Bounds.Contains(Settings.Default.FIIActivitiesWinLocation))
                    break;
                
                else if (screen != Screen.AllScreens[Screen.AllScreens.Length - 1])
                    continue; // Try again on the next monitor
                else
                {
                    //location is off, set to default values
                    Settings.Default.Reset();
                    break;
                }
            
            }
            
        }

        /// <summary>
        /// Maximised and minimised windows store RestoreBounds, which holds the normal-state
        /// bounds, so reopening does not start from full-screen or off-screen values.
        /// </summary>
        private void FrmFIIActivities_FormClosing(Object sender, FormClosingEventArgs e)
        {
            //for saving window sizes.
            if (WindowState == FormWindowState.Maximized)
            {
                // Use the RestoreBounds as the close location / size as the form is maximized. 
                //So determine the closed location based on the restore bounds

                Settings.Default.FIIActivitiesWinLocation = RestoreBounds.Location;
                Settings.Default.FIIActivitiesWinSize = RestoreBounds.Size;
                // The two flags are written as a pair, so at most one is true. Both false means a
                // normal window.
                Settings.Default.FIIActivitiesMaximised = true;
                Settings.Default.FIIActivitiesMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Settings.Default.FIIActivitiesWinLocation = Location;
                Settings.Default.FIIActivitiesWinSize = Size;
                Settings.Default.FIIActivitiesMaximised = false;
                Settings.Default.FIIActivitiesMinimised = false;
            }
            else
            {
                Settings.Default.FIIActivitiesWinLocation = RestoreBounds.Location;
                Settings.Default.FIIActivitiesWinSize = RestoreBounds.Size;
                Settings.Default.FIIActivitiesMaximised = false;
                Settings.Default.FIIActivitiesMinimised = true;

            }
            Settings.Default.Save();
        }

        public override bool Accept(object args)
        {
            return true;
        }

        /// <summary>
        /// Escape closes the window. The base call still runs after Close.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                //Keys
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }
    }
}
