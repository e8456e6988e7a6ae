namespace Prog
{
    partial class FrmLiveScanner
    {
        private System.ComponentModel.IContainer components = null;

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
            // FrmLiveScanner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(248, 266);
            this.Name = "FrmLiveScanner";
            this.Text = "FrmLiveScanner";
            this.Activated += new System.EventHandler(this.FrmLiveScanner_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmLiveScanner_FormClosing);
            this.ResumeLayout(false);

        }
    }
}
