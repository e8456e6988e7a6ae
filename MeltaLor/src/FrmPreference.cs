/*
 * Hosts a UCPreference control in a fixed-size dialog and remembers where the window was. On load
 * it restores the maximised, minimised or normal state and the saved location from application
 * settings. If that location lies on no connected screen, it falls back to the defaults. On
 * closing it stores location, size and state, then saves the settings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Core;
using System.Drawing;

namespace MeltaLor
{
    public class FrmPreference : WSForm
    {
        private UCPreference _ucpreference;
        private string[] _productSupported;
        private IContainer components;

        public FrmPreference()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Accepts any argument unconditionally.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }

        public void SetProductSupported(string[] productSupported)
        {
            _productSupported = productSupported;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Maximised is checked first, so if both saved flags are true the window opens
            // maximised.
            if (Properties.Settings.Default.PreferenceMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Properties.Settings.Default.PreferenceWinLocation;
            }
            else if (Properties.Settings.Default.PreferenceMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Properties.Settings.Default.PreferenceWinLocation;
            }
            else
            {
                Location = Properties.Settings.Default.PreferenceWinLocation;
            }

            Screen[] sc = Screen.AllScreens;
            // If the saved point lies inside no screen's bounds, the last pass resets the settings
            // and applies the default location. Reset restores every setting in this Settings
            // class, not only the window ones.
            for (int i = 0; i < sc.Length; i++)
            {
                if (sc[i].Bounds.Contains(Properties.Settings.Default.PreferenceWinLocation))
                    break;
                if (i == sc.Length - 1)
                {
                    Properties.Settings.Default.Reset();
                    Location = Properties.Settings.Default.PreferenceWinLocation;
                    break;
                }
            }

            // The control is created on load rather than in the constructor, so AcceptButton
            // points at its OK button only after the form has loaded.
            _ucpreference = new UCPreference { Dock = DockStyle.Fill };
            AcceptButton = _ucpreference.btnOK; ;
            Icon = Core.Res.Images.AppIcon;
            Controls.Add(_ucpreference);            
        }

        private void FrmPreference_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While the window is maximised or minimised, Location and Size describe that state.
            // RestoreBounds therefore supplies the normal-window bounds used on the next load.
            if (WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.PreferenceWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.PreferenceWinSize = RestoreBounds.Size;
                Properties.Settings.Default.PreferenceMaximised = true;
                Properties.Settings.Default.PreferenceMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.PreferenceWinLocation = Location;
                Properties.Settings.Default.PreferenceWinSize = Size;
                Properties.Settings.Default.PreferenceMaximised = false;
                Properties.Settings.Default.PreferenceMinimised = false;
            }
            else
            {
                Properties.Settings.Default.PreferenceWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.PreferenceWinSize = RestoreBounds.Size;
                Properties.Settings.Default.PreferenceMaximised = false;
                Properties.Settings.Default.PreferenceMinimised = true;
            }

            Properties.Settings.Default.Save();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a fixed single border with no maximise or minimise box. The FormClosing hookup here
        /// is what makes the window settings get saved.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // FrmPreference
            // 
            AutoScaleDimensions = new SizeF(9F, 18F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(470, 533);
            Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmPreference";
            Text = "Preference";
            FormClosing += new FormClosingEventHandler(FrmPreference_FormClosing);
            ResumeLayout(false);

        }
    }
}
