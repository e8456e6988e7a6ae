namespace Prog
{
    partial class FrmFIIActivities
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
            this.splicon = new Core.CSplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.splicon)).BeginInit();
            this.splicon.SuspendLayout();
            this.SuspendLayout();
            // 
            // splicon
            // 
            this.splicon.AllowDrop = true;
            this.splicon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splicon.Location = new System.Drawing.Point(0, 0);
            this.splicon.Name = "splicon";
            this.splicon.Size = new System.Drawing.Size(284, 261);
            this.splicon.SplitterDistance = 163;
            this.splicon.SplitterWidth = 5;
            this.splicon.TabIndex = 0;
            // 
            // FrmFIIActivities
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Controls.Add(this.splicon);
            this.Name = "FrmFIIActivities";
            this.Text = "FrmFIIActivity";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmFIIActivities_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.splicon)).EndInit();
            this.splicon.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Core.CSplitContainer splicon;
    }
}
