/*
 * Hosts an active-contracts control in a window that restores its last position, size and
 * maximised or minimised state from application settings when it loads, and writes them back when
 * it closes. OnLoad applies the saved state and bounds first. It then resets the settings if the
 * saved top-left point lies on no screen, and only after that adds the docked contracts control.
 * The closing handler is wired up in the designer partial. Releasing Escape closes the window.
 */
using Core;
using ExData;
using Prog.Properties;
using SDlg;
using Strings;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Prog
{
    public partial class FrmMAContrats : WSForm
    {
        /// <summary>
        /// Message id for a key release, compared against each previewed message.
        /// </summary>
        const int WM_KEYUP = 0x0101;

        /// <summary>
        /// Assigned only in OnLoad, so it is null before the form loads.
        /// </summary>
        MAContrats contracts;

        public FrmMAContrats()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closes on key release rather than key press, and still hands the message to the base
        /// handler afterwards.
        /// </summary>
        override protected bool ProcessKeyPreview(ref Message m)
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
        /// Accepts any argument, including null, without looking at it.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Maximised is tested first, so if both saved flags are true the window opens
            // maximised; bounds are set in every branch.
            if (global::Prog.Properties.Settings.Default.MAContratsMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = global::Prog.Properties.Settings.Default.MAContratsWinLocation;
                Size = global::Prog.Properties.Settings.Default.MAContratsWinSize;
            }
            else if (global::Prog.Properties.Settings.Default.MAContratsMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = global::Prog.Properties.Settings.Default.MAContratsWinLocation;
                Size = global::Prog.Properties.Settings.Default.MAContratsWinSize;
            }
            else
            {
                Location = global::Prog.Properties.Settings.Default.MAContratsWinLocation;
                Size = global::Prog.Properties.Settings.Default.MAContratsWinSize;
            }

            // check if not saved off screen - set defaults if so
            Screen[] sc;
            sc = Screen.AllScreens;
            // Only the saved top-left corner is tested, and only against the saved value, not the
            // window. Reset clears every value in Settings.Default, not just this window's, and the
            // default bounds are then applied to the window.
            for (int i = 0; i < sc.Length; i++)
            {
                // The loop stops at the first screen containing the point, and resets only when
                // the last screen also fails. For example, with two screens and the point on
                // neither, index 0 fails, then index 1 fails and is last, so the reset runs.
                if (sc[i].Bounds.Contains(global::Prog.Properties.Settings.Default.MAContratsWinLocation))
                {
                    break;
                }
                else
                {
                    if (i == sc.Length - 1)
                    {
                        Prog.Properties.Settings.Default.Reset();
                        Location = global::Prog.Properties.Settings.Default.MAContratsWinLocation;
                        Size = global::Prog.Properties.Settings.Default.MAContratsWinSize;
                    }
                }
            }

            Text = Strings.Strings.Get("ACTIVECONTRACTS");

            // Added after the bounds are set; Fill docking makes it resize with the form.
            contracts = new MAContrats(true);
            contracts.Dock = DockStyle.Fill;
            Controls.Add(contracts);

        }

        private void FrmMAContrats_FormClosing(object sender, FormClosingEventArgs e)
        {

            // Only the Normal branch stores the live Location and Size. Both other states store
            // RestoreBounds, so reopening places the window at its restored size.
            if (WindowState == FormWindowState.Maximized)
            {
                // Use the RestoreBounds as the current values will be 0, 0 and the size of the screen
                global::Prog.Properties.Settings.Default.MAContratsWinLocation = RestoreBounds.Location;
                global::Prog.Properties.Settings.Default.MAContratsWinSize = RestoreBounds.Size;
                global::Prog.Properties.Settings.Default.MAContratsMaximised = true;
                global::Prog.Properties.Settings.Default.MAContratsMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                global::Prog.Properties.Settings.Default.MAContratsWinLocation = Location;
                global::Prog.Properties.Settings.Default.MAContratsWinSize = Size;
                global::Prog.Properties.Settings.Default.MAContratsMaximised = false;
                global::Prog.Properties.Settings.Default.MAContratsMinimised = false;
            }
            else
            {
                global::Prog.Properties.Settings.Default.MAContratsWinLocation = RestoreBounds.Location;
                global::Prog.Properties.Settings.Default.MAContratsWinSize = RestoreBounds.Size;
                global::Prog.Properties.Settings.Default.MAContratsMaximised = false;
                global::Prog.Properties.Settings.Default.MAContratsMinimised = true;
            }
            // Without Save the values assigned above would be lost when the program exits.
            global::Prog.Properties.Settings.Default.Save();

        }
    }
}
