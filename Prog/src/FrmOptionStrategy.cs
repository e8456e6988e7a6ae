using System;
using System.Windows.Forms;
using Strings;
using System.Drawing;
using Core;
using Prog.Properties;

namespace Prog
{
    public partial class FrmOptionStrategy : WSForm
    {
        const int WM_KEYUP = 257;

        /// <summary>
        /// Instrument token taken from Args. It stays 0 when Args is null.
        /// </summary>
        int _token;

        WorkSpaces.OptionStrategy _optionStrategy;

        public FrmOptionStrategy() { InitializeComponent(); }

        public override bool Accept(object args) { return true; }

        /// <summary>
        /// Args must be a boxed int when it is not null. Any other type makes the unboxing cast
        /// throw.
        /// </summary>
        protected override void SetText()
        {
            var args = Args;
            if (args != null)
            {
                _token = (int)args;
            }
        }

        /// <summary>
        /// The title and workspace are built here from _token, so SetText has to have run before
        /// load to pick the right instrument.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Maximised is checked before minimised, so it wins if both flags were saved true.
            if (Settings.Default.OptionWSMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Settings.Default.OptionWSWinLocation;
                Size = Settings.Default.OptionWSWinSize;
            }
            else if (Settings.Default.OptionWSMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Settings.Default.OptionWSWinLocation;
                Size = Settings.Default.OptionWSWinSize;
            }
            else
            {
                Location = Settings.Default.OptionWSWinLocation;
                Size = Settings.Default.OptionWSWinSize;
            }

            // Check if the values are valid - they may be, for example if the user has changed screen resolution
            // Check if it falls within the bounds of any of the available screens
            // If not, just ignore it, and use default window location & size
            foreach (Screen screen in Screen.AllScreens)
            {
                // A saved location counts as valid if any monitor contains its top-left corner.
                // The reset is reached only after the last monitor fails.
                if (screen.Bounds.Contains(Settings.Default.OptionWSWinLocation))
                    break;

                if (screen != Screen.AllScreens[Screen.AllScreens.Length - 1])
                {
                    continue; // Try again on the next monitor
                    
                }
                
                
                //location is off, set to default values
                Settings.Default.Reset();
                break;
            }

            Text = Strings.Strings.Get("OPTIONSTRATEGYWS") + " : " + Symbols.Symbols.Ticker(_token);
            _optionStrategy = new WorkSpaces.OptionStrategy(_token);
            _optionStrategy.Dock = DockStyle.Fill;
            Controls.Add(_optionStrategy);
        }

        /// <summary>
        /// For maximised or minimised windows RestoreBounds gives the normal-state bounds, so the
        /// next open does not restore full-screen or off-screen values.
        /// </summary>
        private void FrmOptionStrategy_FormClosing(Object sender, FormClosingEventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                // Use the RestoreBounds as the close location / size as the form is maximized. So determine the closed location based on the restore bounds
                Settings.Default.OptionWSWinLocation = RestoreBounds.Location;
                Settings.Default.OptionWSWinSize = RestoreBounds.Size;
                // The flags are written as a pair so at most one is true.
                Settings.Default.OptionWSMaximised = true;
                Settings.Default.OptionWSMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                // we're still at default sizes, save the locations
                Settings.Default.OptionWSWinLocation = Location;
                Settings.Default.OptionWSWinSize = Size;
                Settings.Default.OptionWSMaximised = false;
                Settings.Default.OptionWSMinimised = false;
            }
            else
            {
                Settings.Default.OptionWSWinLocation = RestoreBounds.Location;
                Settings.Default.OptionWSWinSize = RestoreBounds.Size;
                Settings.Default.OptionWSMaximised = false;
                Settings.Default.OptionWSMinimised = true;
                    
            }
            
            // Save all settings
            Settings.Default.Save();
        }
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
