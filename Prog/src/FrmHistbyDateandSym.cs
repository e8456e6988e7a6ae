/*
 * Hosts the history download control, filled to the form, with its by-date or by-symbol controls
 * preset from DwdHistbacklog.DType before it is added. Loading restores window state, location and
 * size from settings, then forces the size held by Core.WindowsBound for this form and checks the
 * saved location against the screens. Closing saves the state back.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms;
namespace Prog
{
    public class FrmHistbyDateandSym : Core.WSForm
    {
        private IContainer components;

        DwdHistbyDateandsym dw;

        public FrmHistbyDateandSym()
        {
            InitializeComponent();

            Text = "Hist By Symbol/Index";

            dw = new DwdHistbyDateandsym();
            dw.Dock = DockStyle.Fill;
            
            // DType is compared through its string form: BYDATE enables the calendar and exchange
            // box and disables symbol entry and comparison, BYSYMBOL does the reverse, and any
            // other value leaves the control's own defaults.
            if (DwdHistbacklog.DType.ToString() == "BYDATE")
            {
                dw.rbtnbydate.Checked = true;
                dw.dtpcalender.Enabled = true;
                dw.rbtnbysymbol.Checked = false;
                dw.txtsymbol.Enabled = false;
                dw.cboCompare.Enabled = false;
                dw.cboExchange.Enabled = true;
            }


            if (DwdHistbacklog.DType.ToString() == "BYSYMBOL")
            {
                dw.rbtnbysymbol.Checked = true;
                dw.txtsymbol.Enabled = true;
                dw.cboCompare.Enabled = true;
                dw.rbtnbydate.Checked = false;
                dw.dtpcalender.Enabled = false;
                dw.cboExchange.Enabled = false;
            }

                 
            // The control is added after presetting, so it first appears in the chosen mode.
            Controls.Add(dw);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
         
            // The global:: prefix and the plain Prog. prefix name the same settings class.
            if (global::Prog.Properties.Settings.Default.HistbyDateandSymMaximised == true)
            {
                base.WindowState = FormWindowState.Maximized;
                base.Location = global::Prog.Properties.Settings.Default.HistbyDateandSymWinLocation;
                base.Size = Prog.Properties.Settings.Default.HistbyDateandSymWinSize;
            }
            else if (Prog.Properties.Settings.Default.HistbyDateandSymMinimised == true)
            {
                base.WindowState = FormWindowState.Minimized;
                base.Location = Prog.Properties.Settings.Default.HistbyDateandSymWinLocation;
                base.Size = Prog.Properties.Settings.Default.HistbyDateandSymWinSize;
            }
            else
            {
                base.Location = Prog.Properties.Settings.Default.HistbyDateandSymWinLocation;
                base.Size = Prog.Properties.Settings.Default.HistbyDateandSymWinSize;
            }

            // The size stored by Core.WindowsBound under this form's name overrides the saved one:
            // if height or width differs, every setting is reset and that size is applied. E.g. a
            // saved 400x160 against a bound of 382x163 resets the settings and resizes the form to
            // 382x163.
            System.Drawing.Rectangle size = Core.WindowsBound.Get("FrmHistbyDateandSym");
      
            if (base.Size.Height != size.Height || base.Size.Width != size.Width)
            {
                Properties.Settings.Default.Reset();
                this.Size = new System.Drawing.Size(size.Width, size.Height);
            }

            // The loop resets settings only when the last screen is reached and no screen contains
            // the saved location; the first matching screen ends it. The location already applied
            // stays as it is.
            var screens = System.Windows.Forms.Screen.AllScreens;
            for (int i = 0; i < screens.Length; i++)
            {
                if (!screens[i].Bounds.Contains(Prog.Properties.Settings.Default.HistbyDateandSymWinLocation)
                  && i == screens.Length - 1)
                {
                    Properties.Settings.Default.Reset();
                    return;
                }

                if (screens[i].Bounds.Contains(Prog.Properties.Settings.Default.HistbyDateandSymWinLocation))
                    break;
            }
        }

        private void FrmHistbyDateandSym_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Maximised and minimised windows save RestoreBounds, so the stored values are the
            // normal-state location and size that OnLoad applies next time.
            if (base.WindowState == FormWindowState.Maximized)
            {
                Prog.Properties.Settings.Default.HistbyDateandSymWinLocation = this.RestoreBounds.Location;
                Prog.Properties.Settings.Default.HistbyDateandSymWinSize = this.RestoreBounds.Size;
                Prog.Properties.Settings.Default.HistbyDateandSymMaximised = true;
                Prog.Properties.Settings.Default.HistbyDateandSymMinimised = false;
            
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                Prog.Properties.Settings.Default.HistbyDateandSymWinLocation = this.Location;
                Prog.Properties.Settings.Default.HistbyDateandSymWinSize = this.Size;
                Prog.Properties.Settings.Default.HistbyDateandSymMaximised = false;
                Prog.Properties.Settings.Default.HistbyDateandSymMinimised = false;
            
            }
            else
            {
                Prog.Properties.Settings.Default.HistbyDateandSymWinLocation = this.RestoreBounds.Location;
                Prog.Properties.Settings.Default.HistbyDateandSymWinSize = this.RestoreBounds.Size;
                Prog.Properties.Settings.Default.HistbyDateandSymMaximised = false;
                Prog.Properties.Settings.Default.HistbyDateandSymMinimised = true;
            }

            Prog.Properties.Settings.Default.Save();
        }

        public override bool Accept(object args)
        {
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmHistbyDateandSym
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(366, 124);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmHistbyDateandSym";
            this.Text = "Hist By Date & Symbol/Index";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmHistbyDateandSym_FormClosing);
            this.ResumeLayout(false);

        }
    }
}
