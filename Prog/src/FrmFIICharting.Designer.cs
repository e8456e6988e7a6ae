namespace Prog
{
    partial class FrmFIICharting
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
            // FrmFIICharting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 413);
            this.Name = "FrmFIICharting";
            this.Text = "FrmFIICharting";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmFIICharting_FormClosing);
            this.ResumeLayout(false);
        }

        private Core.CPanel panel2;
        private Core.CLabel label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Core.CLabel label3;
        private Core.CLabel label2;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
    }
}
