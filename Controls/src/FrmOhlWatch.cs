namespace Controls
{
    partial class FrmOhlWatch
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmOhlWatch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Name = "FrmOhlWatch";
            this.Text = "FrmOhlWatch";
            this.Activated += new System.EventHandler(this.FrmOhlWatch_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmOhlWatch_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
