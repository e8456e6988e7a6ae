/*
 * Shows the fund-transfer control in a window titled "Payin" and remembers the window's placement
 * between runs. On load the control is docked to fill the form and given focus, and its submit
 * button becomes the Enter-key button; the Load handler then restores the saved window state,
 * location and size from Settings.Default. On close the current placement is written back and
 * saved, so the next Load reads what the last close stored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Core;
using MeltaLor.Properties;

namespace MeltaLor
{
    public class FrmFundTransfer : WSForm
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Created with the form but added to it only in OnLoad, so its submit button is not the
        /// AcceptButton until then.
        /// </summary>
        readonly FundtranferUc _fduc = new FundtranferUc();
       
        
        public FrmFundTransfer()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            _fduc.Dock = DockStyle.Fill;
            Text = "Payin";
            Controls.Add(_fduc);
            _fduc.Setfocus();
            AcceptButton = _fduc.btnSubmit;
            // base.OnLoad raises Load, which runs FrmFundTransfer_Load, so the saved bounds are
            // applied after the control is in place.
            base.OnLoad(e);
        }

        public override bool Accept(object args)
        {
            // Returns true whatever args holds.
            return true;
        }

        private void FrmFundTransfer_Load(object sender, EventArgs e)
        {
            if (Settings.Default.FundTransferMaximised == true)
            {
                WindowState = FormWindowState.Maximized;
                Location = Settings.Default.FundTransferWinLoc;
                Size = Settings.Default.FundTransferWinSize;
            }
            else if (Settings.Default.FundTransferMinimised == true)
            {
                WindowState = FormWindowState.Minimized;
                Location = Settings.Default.FundTransferWinLoc;
                Size = Settings.Default.FundTransferWinSize;
            }
            else
            {
                Location = Settings.Default.FundTransferWinLoc;
                Size = Settings.Default.FundTransferWinSize;
            }
            if (Location.X == 0 && Location.Y == 0)
            {
                Size = Settings.Default.FundTransferWinSize;
            }

            // If the saved location lies on no connected screen, every setting in Settings.Default
            // returns to its default, and so does the window's location.
            var screens = Screen.AllScreens;
            // The reset runs only when the last screen also misses; with two screens and the point
            // only on the second, i=0 misses, i=1 matches and the loop stops. With no screens the
            // loop does nothing.
            for (int i = 0; i < screens.Length; i++)
            {
                if (screens[i].Bounds.Contains(Settings.Default.FundTransferWinLoc))
                    break;
                else if (i == screens.Length - 1)
                {
                    Settings.Default.Reset();
                    Location = Settings.Default.FundTransferWinLoc;
                    break;
                }
            }
        }

        private void FrmFundTransfer_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                // RestoreBounds holds the normal-state bounds, so a maximised or minimised window
                // saves the size it returns to rather than its full-screen or minimised bounds.
                Settings.Default.FundTransferWinLoc = RestoreBounds.Location;
                Settings.Default.FundTransferWinSize = RestoreBounds.Size;
                Settings.Default.FundTransferMaximised = true;
                Settings.Default.FundTransferMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Settings.Default.FundTransferWinLoc = Location;
                Settings.Default.FundTransferWinSize = Size;
                Settings.Default.FundTransferMaximised = false;
                Settings.Default.FundTransferMinimised = false;
            }
            else
            {
                Settings.Default.FundTransferWinLoc = RestoreBounds.Location;
                Settings.Default.FundTransferWinSize = RestoreBounds.Size;
                Settings.Default.FundTransferMaximised = false;
                Settings.Default.FundTransferMinimised = true;
            }
            // Without Save the values set above last only for this run.
            Settings.Default.Save();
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
            // FrmFundTransfer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(184, 73);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFundTransfer";
            this.Text = "FrmFundTransfer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmFundTransfer_FormClosing);
            this.Load += new System.EventHandler(this.FrmFundTransfer_Load);
            this.ResumeLayout(false);

        }
    }
}
