using System;
using System.Windows.Forms;
using System.Drawing;
using Core;
using Prog.Properties;

namespace Prog
{
    public partial class Frmpeervw : WSForm
    {
        const int WM_KEYUP = 257;
       
        /// <summary>
        /// Instrument token from Args. It stays 0 when Args is null.
        /// </summary>
        int token;

        WorkSpaces.SymbolView DDA;
		

        public Frmpeervw() {   InitializeComponent();    }

        public override bool Accept(object args) { return true; }

        /// <summary>
        /// Args must be a boxed int when it is not null, or the cast throws.
        /// </summary>
        protected override void SetText()
        {
            var args = Args;
            if (args != null)
            {
                token = (int)args;
               
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Maximised is checked first and wins if both flags were saved true.
            if (Settings.Default.peervwMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Settings.Default.peervwWinLocation;
                Size = Settings.Default.peervwWinSize;
            }
            else if (Settings.Default.peervwMinimised)
            {               
                WindowState = FormWindowState.Minimized;
                Location = Settings.Default.peervwWinLocation;
                Size = Settings.Default.peervwWinSize;
            }
            else
            {
                Location = Settings.Default.peervwWinLocation;
                Size = Settings.Default.peervwWinSize;
            }

            // Check if the values are valid - they may be, for example if the user has changed screen resolution
            // Check if it falls within the bounds of any of the available screens
            // If not, just ignore it, and move the window onto the primary screen
           
            foreach (Screen screen in Screen.AllScreens)
            {
                // Only the top-left corner is tested. The location is replaced only after every monitor,
                // ending with the last, has failed.
                if (screen.Bounds.Contains(Settings.Default.peervwWinLocation))
                    break;
                
                if (screen != Screen.AllScreens[Screen.AllScreens.Length - 1])
                {
                    continue; // Try again on the next monitor
                   
                }
                
                //location is off, place the window on the primary screen
                Location = Screen.PrimaryScreen.WorkingArea.Location;
                Settings.Default.peervwWinLocation = Location;
                break;
               
            }

            Text = Strings.Strings.Get("SYMBOLWORKSPACE");           
            // The workspace is created after the bounds are restored and uses whatever token
            // SetText stored.
            DDA = new WorkSpaces.SymbolView( token);           
            DDA.Dock = DockStyle.Fill;
            Controls.Add(DDA);
        }

        /// <summary>
        /// Saving runs after the form has closed, so a close cancelled in FormClosing writes
        /// nothing. Maximised and minimised states store RestoreBounds, so the next open gets
        /// normal-state bounds.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);

            if (WindowState == FormWindowState.Maximized)
            {
                // Use the RestoreBounds as the close location / size as the form is maximized. So determine the closed location based on the restore bounds
                Settings.Default.peervwWinLocation = RestoreBounds.Location;
                Settings.Default.peervwWinSize = RestoreBounds.Size;
                // The flags are written as a pair, so at most one is true.
                Settings.Default.peervwMaximised = true;
                Settings.Default.peervwMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                // we're still at default sizes, save the locations
                Settings.Default.peervwWinLocation = Location;
                Settings.Default.peervwWinSize = Size;
                Settings.Default.peervwMaximised = false;
                Settings.Default.peervwMinimised = false;
            }
            else
            {
                Settings.Default.peervwWinLocation = RestoreBounds.Location;
                Settings.Default.peervwWinSize = RestoreBounds.Size;
                Settings.Default.peervwMaximised = false;
                Settings.Default.peervwMinimised = true;
                    
            }
            
            // Save all settings
            Settings.Default.Save();
            

   
        }
		      
		/// <summary>
		/// Escape closes the window on key release.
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
