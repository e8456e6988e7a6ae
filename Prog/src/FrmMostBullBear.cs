/*
 * A window that hosts one MostBullBear control filling its client area, titled from a localized
 * string, and closed when Escape is released. Its window state, position and size make a round
 * trip through application settings: the closing handler stores the normal-state bounds plus
 * maximised and minimised flags and saves them, and OnLoad reapplies them. If the saved top-left
 * point lies on no connected screen, the window is moved to the primary screen's working area.
 * Both Accept overloads admit every source and argument.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core;


namespace Prog
{
    public class FrmMostBullBear : Core.WSForm
    {
        private const int WM_KEYUP = 0x0101;

        private readonly MostBullBear foc;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FrmMostBullBear()
        {
            // Runs first so that it wires the FormClosing handler and sets a placeholder title,
            // which the localized text below then overwrites.
            InitializeComponent();
            foc = new MostBullBear(true, false);
            this.Text = Strings.Strings.Get("MOSTBULLBEAR");
            foc.Dock = DockStyle.Fill;
            this.Controls.Add(foc);
        }

        protected override Boolean ProcessKeyPreview(ref Message m)
        {
            // Only key-up is checked, so the form closes when Escape is released, not when it is
            // pressed; the message is still passed on to the base preview afterwards.
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    this.Close();
                }
            }

            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Returns true unconditionally, ignoring src; the object overload below does the same.
        /// </summary>
        public override Boolean Accept(IEventSource src)
        {
            return true;
        }

        public override Boolean Accept(object args)
        {
            return true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // If both flags were set, the maximised state wins, because it is tested first.
            if (global::Prog.Properties.Settings.Default.MostBullBearMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = global::Prog.Properties.Settings.Default.MostBullBearWinLocation;
                Size = global::Prog.Properties.Settings.Default.MostBullBearWinSize;
            }
            else if (global::Prog.Properties.Settings.Default.MostBullBearMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = global::Prog.Properties.Settings.Default.MostBullBearWinLocation;
                Size = global::Prog.Properties.Settings.Default.MostBullBearWinSize;
            }
            else
            {
                Location = global::Prog.Properties.Settings.Default.MostBullBearWinLocation;
                Size = global::Prog.Properties.Settings.Default.MostBullBearWinSize;
            }

            // Only the saved top-left point is tested, not the whole rectangle, so a window whose
            // corner is visible keeps its saved place.
            Screen[] screens = Screen.AllScreens;
            for (int i = 0; i < screens.Length; i++)
            {
                // With two screens, a point on the second breaks at i = 1; a point on neither
                // fails at i = 1, which equals Length - 1, so the window is relocated.
                if (screens[i].Bounds.Contains(global::Prog.Properties.Settings.Default.MostBullBearWinLocation))
                {
                    break;
                }
                else if (i == screens.Length - 1)
                {
                    // The window is moved onto the primary screen and no other setting is touched.
                    // It runs only when the loop reaches the last screen without finding the saved
                    // top-left point, and replaces the location already applied above.
                    Location = Screen.PrimaryScreen.WorkingArea.Location;
                    return;
                }
            }
        }

        private void FrmMostBullBear_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When maximised or minimised, RestoreBounds is stored, so the next load receives the
            // normal-state rectangle rather than the full-screen or iconic one.
            if (WindowState == FormWindowState.Maximized)
            {
                global::Prog.Properties.Settings.Default.MostBullBearWinLocation = RestoreBounds.Location;
                global::Prog.Properties.Settings.Default.MostBullBearWinSize = RestoreBounds.Size;
                global::Prog.Properties.Settings.Default.MostBullBearMaximised = true;
                global::Prog.Properties.Settings.Default.MostBullBearMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                global::Prog.Properties.Settings.Default.MostBullBearWinLocation = Location;
                global::Prog.Properties.Settings.Default.MostBullBearWinSize = Size;
                global::Prog.Properties.Settings.Default.MostBullBearMaximised = false;
                global::Prog.Properties.Settings.Default.MostBullBearMinimised = false;
            }
            else
            {
                // This branch is reached only when the form is minimised.
                global::Prog.Properties.Settings.Default.MostBullBearWinLocation = RestoreBounds.Location;
                global::Prog.Properties.Settings.Default.MostBullBearWinSize = RestoreBounds.Size;
                global::Prog.Properties.Settings.Default.MostBullBearMaximised = false;
                global::Prog.Properties.Settings.Default.MostBullBearMinimised = true;
            }

            // Writes the four values to the persisted settings; without this call, the next OnLoad
            // would not see them.
            global::Prog.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // InitializeComponent never assigns components, so this guard prevents a null
                // dereference.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmMostBullBear
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Name = "FrmMostBullBear";
            this.Text = "FrmFOCorner";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMostBullBear_FormClosing);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
