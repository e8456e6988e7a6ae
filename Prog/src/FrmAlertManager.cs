using Core;
using System;
using System.Drawing;
using System.Windows.Forms;
using Strings;
using NLog;
using Charting.Graph;

namespace Prog
{
    /// <summary>
    /// Hosts the alert manager.
    /// </summary>
    class FrmAlertManager : WSForm
    {
        /// <summary>
        /// Windows msg constant for a key up event.
        /// </summary>
        const int WM_KEYUP = 0x0101;

        Alertmanager.FrmAlertManager mainCrtl;

        /// <summary>
        /// Overrides OnLoad event. Initializes the components in the form and calls function BuildControls().
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLoad(EventArgs e)
        {
            // The child control is built before the saved bounds are applied, so it docks into the
            // restored size.
            base.OnLoad(e);
            BuildControls();

            if (Prog.Properties.Settings.Default.AlertManagerMaximised)
            {
                WindowState = FormWindowState.Maximized;
                // The saved normal bounds are applied even when the window opens maximised or
                // minimised, so restoring the window returns to them.
                Location = Properties.Settings.Default.AlertManagerWinLocation;
                Size = Properties.Settings.Default.AlertManagerWinSize;
            }
            else if (Prog.Properties.Settings.Default.AlertManagerMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Properties.Settings.Default.AlertManagerWinLocation;
                Size = Properties.Settings.Default.AlertManagerWinSize;
            }
            else
            {
                Location = Prog.Properties.Settings.Default.AlertManagerWinLocation;
                Size = Prog.Properties.Settings.Default.AlertManagerWinSize;
            }
            Screen[] sc;
            sc = Screen.AllScreens;
            // Checks whether the saved location lies on any current screen. If no screen contains
            // it, the window is moved to the primary screen after the last screen is checked.
            for (int k = 0; k < sc.Length; k++)
            {
                if (sc[k].Bounds.Contains(Prog.Properties.Settings.Default.AlertManagerWinLocation))
                {
                    break;
                }
                if (k == sc.Length - 1)
                {
                    Location = Screen.PrimaryScreen.WorkingArea.Location;
                }
            }
        }

        /// <summary>
        /// Overrides OnFormClosed event. Saves form state in user default settings.
        /// </summary>
        /// <param name="e">FormClosedEventArgs</param>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (WindowState == FormWindowState.Maximized)
            {
                // When maximised or minimised, RestoreBounds is saved instead of Location and
                // Size, so the normal bounds are stored rather than the full-screen or minimised
                // ones.
                Properties.Settings.Default.AlertManagerWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.AlertManagerWinSize = RestoreBounds.Size;
                Properties.Settings.Default.AlertManagerMaximised = true;
                Properties.Settings.Default.AlertManagerMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.AlertManagerWinLocation = Location;
                Properties.Settings.Default.AlertManagerWinSize = Size;
                Properties.Settings.Default.AlertManagerMaximised = false;
                Properties.Settings.Default.AlertManagerMinimised = false;
            }
            else
            {
                Properties.Settings.Default.AlertManagerWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.AlertManagerWinSize = RestoreBounds.Size;
                Properties.Settings.Default.AlertManagerMaximised = false;
                Properties.Settings.Default.AlertManagerMinimised = true;
            }
            // The save is needed, because otherwise the changed settings are lost when the
            // application exits.
            Properties.Settings.Default.Save();
        }

        #region Public Functions

        /// <summary>
        /// Accepts a event as object and returns a boolean.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }

        #endregion

        /// <summary>
        /// This function processes windows key messages centrally.
        /// </summary>
        /// <param name="m">windows key message. </param>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Esc, which is virtual key 0x1B, closes the form when the key is released. The
            // message is still passed on to the base class.
            if (m.Msg == WM_KEYUP)
            {
                //Key up event.
                int param = m.WParam.ToInt32();
                if (param == 0x1B)
                {
                    //Esc pressed.
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Function for creating the windows.
        /// </summary>
        private void BuildControls()
        {
            mainCrtl = new Alertmanager.FrmAlertManager();
            mainCrtl.Dock = DockStyle.Fill;
            this.Controls.Add(mainCrtl);
        }

        protected override void SetText()
        {
            base.SetText();
            this.Text = Strings.Strings.Get("ALERTSMANAGER");
            // SetText can run before OnLoad builds mainCrtl, so the child labels are only set once
            // it exists.
            if (mainCrtl == null)
                return;
            mainCrtl.toolStripSetAlert.Text = Strings.Strings.Get("SETALERT");
            mainCrtl.toolStripEdit.Text = Strings.Strings.Get("EDITALERT");
            mainCrtl.toolStripDelete.Text = Strings.Strings.Get("DELETEALERT");
            mainCrtl.toolStripReactivate.Text = Strings.Strings.Get("REACTIVATEALERT");
            mainCrtl.toolStripPurge.Text = Strings.Strings.Get("PURGEALERT");

            mainCrtl.setAlertToolStripMenuItem.Text = Strings.Strings.Get("SETALERT");
            mainCrtl.editAlertToolStripMenuItem.Text = Strings.Strings.Get("EDITALERT");
            mainCrtl.deleteAlertToolStripMenuItem.Text = Strings.Strings.Get("DELETEALERT");
            mainCrtl.reactivateAlertToolStripMenuItem.Text = Strings.Strings.Get("REACTIVATEALERT");
            mainCrtl.purgeAlertsToolStripMenuItem.Text = Strings.Strings.Get("PURGEALERT");
        }

        /// <summary>
        /// Accept method to eventsource handling. will accept all input as eventsource in this override method. 
        /// </summary>
        /// <param name="eventSrc">The event source</param>
        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }
    }
}
