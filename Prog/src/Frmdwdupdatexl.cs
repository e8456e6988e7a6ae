/*
 * A window that hosts one Dwdupdatexl control and remembers its placement between runs. OnLoad
 * applies the saved maximised or minimised flag, location and size from application settings. It
 * falls back to the setting defaults if the saved location lies on no attached screen. The
 * FormClosing handler writes the same settings back and saves them. Releasing Escape closes the
 * form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Core;

namespace Prog
{
	public partial class Frmdwdupdatexl : WSForm
	{
        /// <summary>
        /// Win32 key-up message code, matched in ProcessKeyPreview.
        /// </summary>
        const int WM_KEYUP = 0x101;

        public Frmdwdupdatexl()
		{
			InitializeComponent();
            Dwdupdatexl dwdupdx = new Dwdupdatexl();

            this.Text = "Download XL Models";
            this.Controls.Add(dwdupdx);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            if (Properties.Settings.Default.dwdupdatexlMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Properties.Settings.Default.dwdupdatexlWinLocation;
                Size = Properties.Settings.Default.dwdupdatexlWinSize;
            }
            else if (Properties.Settings.Default.dwdupdatexlMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Properties.Settings.Default.dwdupdatexlWinLocation;
                Size = Properties.Settings.Default.dwdupdatexlWinSize;
            }
            else
            {
                Location = Properties.Settings.Default.dwdupdatexlWinLocation;
                Size = Properties.Settings.Default.dwdupdatexlWinSize;
            }

            // Each screen is tested in turn, and the reset runs only when the last screen also
            // fails to contain the saved location. With two screens and a point on neither, i=0
            // continues, and i=1 is the last, so the defaults are applied. With no screens the
            // loop body never runs.
            var scrns = System.Windows.Forms.Screen.AllScreens;
            for (int i = 0; i < scrns.Length; i++)
            {
                if (scrns[i].Bounds.Contains(Properties.Settings.Default.dwdupdatexlWinLocation))
                {
                    break;
                }
                if (i != (scrns.Length - 1))
                {
                    continue;
                }
                // Reset returns every setting in this settings class to its default, not only this
                // form's. Location and Size are applied again from the defaults.
                Properties.Settings.Default.Reset();
                Location = Properties.Settings.Default.dwdupdatexlWinLocation;
                Size = Properties.Settings.Default.dwdupdatexlWinSize;
                break;
            }
        }

        private void Frmdwdupdatexl_FormClosing(object sender, FormClosingEventArgs e)
        {
            //put window sizes into settings so they'll be restored when the window is reopened
            if (WindowState == FormWindowState.Maximized)
            {
                // A maximised window's own Location and Size are not its normal placement, so
                // RestoreBounds is stored and the flag records the state.
                Properties.Settings.Default.dwdupdatexlWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.dwdupdatexlWinSize = RestoreBounds.Size;
                Properties.Settings.Default.dwdupdatexlMaximised = true;
                Properties.Settings.Default.dwdupdatexlMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.dwdupdatexlWinLocation = Location;
                Properties.Settings.Default.dwdupdatexlWinSize = Size;
                Properties.Settings.Default.dwdupdatexlMaximised = false;
                Properties.Settings.Default.dwdupdatexlMinimised = false;
            }
            else
            {
                // The minimised case is also stored from RestoreBounds, with the minimised flag
                // set.
                Properties.Settings.Default.dwdupdatexlWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.dwdupdatexlWinSize = RestoreBounds.Size;
                Properties.Settings.Default.dwdupdatexlMaximised = false;
                Properties.Settings.Default.dwdupdatexlMinimised = true;
            }

            // Persists these values; without Save they are not kept after the application exits.
            Properties.Settings.Default.Save();

        }

      public override bool Accept(Object args)
		{
			return true;
		}

        protected override bool ProcessKeyPreview(ref System.Windows.Forms.Message m)
        {
         
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    this.Close(); 

                }
            }
            
            // Escape still goes on to the base handling after Close is called.
            return base.ProcessKeyPreview(ref m);

        }
    }
}
