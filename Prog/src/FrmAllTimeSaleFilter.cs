/*
 * Hosts a FrmAllTSWithFilter control that fills the window with its toolbar hidden, and remembers
 * the window's placement between runs. OnLoad reads location, size and a maximised or minimised
 * flag from the application settings. The FormClosing handler writes them back and saves them. A
 * static counter rises in each constructor and falls in each OnFormClosing, and Accept reports
 * whether two or more of these windows are counted.
 */
using Core;
using System.Windows.Forms;
using ExData;
using System.Drawing;
using System.Linq;
using System.ComponentModel;

namespace Prog
{
    public class FrmAllTimeSaleFilter : WSForm
    {
        /// <summary>
        /// Windows message number for a key being released; ProcessKeyPreview compares incoming
        /// messages against it.
        /// </summary>
        private const int WM_KEYUP = 0x0101;
        /// <summary>
        /// Shared by every instance: the number of forms constructed minus the number that have
        /// started closing.
        /// </summary>
        public static int ATSFilterCount = 0;
        System.ComponentModel.IContainer components;

        public FrmAllTimeSaleFilter()
        {
            ATSFilterCount++;
            InitializeComponent();
            FrmAllTSWithFilter item = new FrmAllTSWithFilter(colfill: true);
            item.Dock = DockStyle.Fill;
            item.ToolBarVisible = false;
            Controls.Add(item);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // The maximised flag is checked first, so if both flags were stored as true the window
            // opens maximised.
            if (Prog.Properties.Settings.Default.AllTimeSaleFilterMaximised)
            {
                this.WindowState = FormWindowState.Maximized;
                this.Location = Prog.Properties.Settings.Default.AllTimeSaleFilterWinLocation;
                this.Size = Prog.Properties.Settings.Default.AllTimeSaleFilterWinSize;

            }
            else if (Prog.Properties.Settings.Default.AllTimeSaleFilterMinimised)
            {
                this.WindowState = FormWindowState.Minimized;
                this.Location = Prog.Properties.Settings.Default.AllTimeSaleFilterWinLocation;
                this.Size = Prog.Properties.Settings.Default.AllTimeSaleFilterWinSize;
            }
            else
            {
                this.Location = Prog.Properties.Settings.Default.AllTimeSaleFilterWinLocation;
                this.Size = Prog.Properties.Settings.Default.AllTimeSaleFilterWinSize;
            }
            // Checks the saved location against each monitor. With two screens where neither
            // contains the point, index 0 falls through to continue and index 1 is the last, so
            // Reset runs. Reset restores the defaults of every value in Settings.Default, not just
            // this form's, while the form keeps the placement already applied above.
            Screen[] screenArray = Screen.AllScreens;
            for (int i = 0; i < screenArray.Length; i++)
            {
                if (screenArray[i].Bounds.Contains(Prog.Properties.Settings.Default.AllTimeSaleFilterWinLocation))
                {
                    break;
                }
                else if (i == screenArray.Length - 1)
                {
                    Prog.Properties.Settings.Default.Reset();
                }
                else
                    continue;
            }
        }
        /// <summary>
        /// Wired up in InitializeComponent and raised from base.OnFormClosing, so it runs after the
        /// counter has been decremented. When the window is maximised or minimised, RestoreBounds
        /// supplies the normal-state bounds, so the stored size is the one the window returns to
        /// rather than the full-screen or minimised size.
        /// </summary>
        void FrmAllTimeSaleFilter_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                Prog.Properties.Settings.Default.AllTimeSaleFilterWinLocation = this.RestoreBounds.Location;
                Prog.Properties.Settings.Default.AllTimeSaleFilterWinSize = this.RestoreBounds.Size;
                Prog.Properties.Settings.Default.AllTimeSaleFilterMaximised = true;
                Prog.Properties.Settings.Default.AllTimeSaleFilterMinimised = false;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                Prog.Properties.Settings.Default.AllTimeSaleFilterWinLocation = this.Location;
                Prog.Properties.Settings.Default.AllTimeSaleFilterWinSize = this.Size;
                Prog.Properties.Settings.Default.AllTimeSaleFilterMaximised = false;
                Prog.Properties.Settings.Default.AllTimeSaleFilterMinimised = false;
            }
            else
            {
                Prog.Properties.Settings.Default.AllTimeSaleFilterWinLocation = this.RestoreBounds.Location;
                Prog.Properties.Settings.Default.AllTimeSaleFilterWinSize = this.RestoreBounds.Size;
                Prog.Properties.Settings.Default.AllTimeSaleFilterMaximised = false;
                Prog.Properties.Settings.Default.AllTimeSaleFilterMinimised = true;
            }
            // Save persists the values; without it the assignments above last only for this run.
            Prog.Properties.Settings.Default.Save();
        }
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // Escape acts on key up, and the message still goes
                // on to the base handler.
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    this.Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }
        /// <summary>
        /// True once the shared counter is 2 or more, for example when a second window has been
        /// constructed while the first is still open; false at 0 or 1.
        /// </summary>
        public override bool Accept(object args)
        {
            if (ATSFilterCount >= 2)
                return true;
            else
                return false;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The decrement comes before base.OnFormClosing, which raises the FormClosing event
            // that saves the placement.
            ATSFilterCount--;
            base.OnFormClosing(e);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(287, 264);
            this.Name = "FrmAllTimeSaleFilter";
            this.Text = "Time & Sales Filter";
            this.ResumeLayout(false);
            this.FormClosing += new FormClosingEventHandler(FrmAllTimeSaleFilter_FormClosing);
        }
    }
}
