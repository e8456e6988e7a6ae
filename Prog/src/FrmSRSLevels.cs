/*
 * Hosts a SectorRSLevels control in a window whose placement persists between sessions. OnLoad
 * restores the saved maximised, minimised or normal state with its location and size, checks the
 * saved location against the connected screens, then sets the caption and docks the control to
 * fill the form. OnFormClosed writes the current placement back and saves the settings, so the
 * next OnLoad reads what the last close stored.
 */
using System;
using System.Windows.Forms;
using Core;
using Strings;
using Prog.Properties;

namespace Prog
{
    public class FrmSRSLevels : WSForm
    {
        protected override void SetText()
        {
        }

        public override bool Accept(object args)
        {
            return true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (Settings.Default.SRSLevelsMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Settings.Default.SRSLevelsWinLocation;
                Size = Settings.Default.SRSLevelsWinSize;
            }
            else if (Settings.Default.SRSLevelsMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Settings.Default.SRSLevelsWinLocation;
                Size = Settings.Default.SRSLevelsWinSize;
            }
            else
            {
                Location = Settings.Default.SRSLevelsWinLocation;
                Size = Settings.Default.SRSLevelsWinSize;
                // Only the normal state enforces a minimum: a saved 700x400 size becomes 830x315
                // here, since its width is under 830.
                if (Width < 830 || Height < 315)
                {
                    Width = 830;
                    Height = 315;
                }
            }

            // When no screen's bounds contain the saved location, every value in Settings.Default
            // is reset to its default, not only this form's; the location already applied on this
            // load stays, so the defaults take effect when next read.
            var allScreens = Screen.AllScreens;
            for (int i = 0; i < allScreens.Length; i++)
            {
                if (allScreens[i].Bounds.Contains(Settings.Default.SRSLevelsWinLocation))
                {
                    break;
                }
                if (i == allScreens.Length - 1)
                {
                    Settings.Default.Reset();
                    break;
                }
            }

            Text = Strings.Strings.Get("SRSLEVELSIND");
            var srsLevels = new SectorRSLevels(true);
            // Fixed 830x315 size, set after the restore and replacing the saved size for this
            // load.
            Width = 830;
            Height = 315;
            srsLevels.ToolBarVisible = true;
            srsLevels.Dock = DockStyle.Fill;
            Controls.Add(srsLevels);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // RestoreBounds holds the normal-state bounds while maximised or minimised, so a
            // reopened window returns to its earlier normal size when restored.
            if (WindowState == FormWindowState.Maximized)
            {
                Settings.Default.SRSLevelsWinLocation = RestoreBounds.Location;
                Settings.Default.SRSLevelsWinSize = RestoreBounds.Size;
                Settings.Default.SRSLevelsMaximised = true;
                Settings.Default.SRSLevelsMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Settings.Default.SRSLevelsWinLocation = Location;
                Settings.Default.SRSLevelsWinSize = Size;
                Settings.Default.SRSLevelsMaximised = false;
                Settings.Default.SRSLevelsMinimised = false;
            }
            else
            {
                Settings.Default.SRSLevelsWinLocation = RestoreBounds.Location;
                Settings.Default.SRSLevelsWinSize = RestoreBounds.Size;
                Settings.Default.SRSLevelsMaximised = false;
                Settings.Default.SRSLevelsMinimised = true;
            }

            Settings.Default.Save();
        }
    }
}
