namespace Prog
{
    partial class TnSSummaryChart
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TnSSummaryChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "TnSSummaryChart";
            this.Size = new System.Drawing.Size(300, 200);
            this.Load += new System.EventHandler(this.TnSTradesChart_Load);
            this.MouseLeave += new System.EventHandler(this.TnSSummaryChart_MouseLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TnSTradesChart_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TnSSummaryChart_MouseMove);
            this.Resize += new System.EventHandler(this.TnSSummaryChart_Resize);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
