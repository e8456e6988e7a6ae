namespace Prog
{
    partial class Dwdupdatexl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.CheckDwdxl = new System.Windows.Forms.ListBox();
            this.btnDwdxl = new System.Windows.Forms.Button();
            this.btnCancelDwdxl = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // CheckDwdxl
            // 
            this.CheckDwdxl.FormattingEnabled = true;
            this.CheckDwdxl.Location = new System.Drawing.Point(3, 7);
            this.CheckDwdxl.Name = "CheckDwdxl";
            this.CheckDwdxl.Size = new System.Drawing.Size(129, 160);
            this.CheckDwdxl.TabIndex = 0;
            // 
            // btnDwdxl
            // 
            this.btnDwdxl.Location = new System.Drawing.Point(135, 113);
            this.btnDwdxl.Name = "btnDwdxl";
            this.btnDwdxl.Size = new System.Drawing.Size(65, 23);
            this.btnDwdxl.TabIndex = 1;
            this.btnDwdxl.Text = "Download";
            this.btnDwdxl.UseVisualStyleBackColor = true;
            // 
            // btnCancelDwdxl
            // 
            this.btnCancelDwdxl.Location = new System.Drawing.Point(135, 144);
            this.btnCancelDwdxl.Name = "btnCancelDwdxl";
            this.btnCancelDwdxl.Size = new System.Drawing.Size(65, 23);
            this.btnCancelDwdxl.TabIndex = 2;
            this.btnCancelDwdxl.Text = "Cancel";
            this.btnCancelDwdxl.UseVisualStyleBackColor = true;
            // 
            // Dwdupdatexl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.btnCancelDwdxl);
            this.Controls.Add(this.btnDwdxl);
            this.Controls.Add(this.CheckDwdxl);
            this.Name = "Dwdupdatexl";
            this.Size = new System.Drawing.Size(205, 171);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox CheckDwdxl;
        private System.Windows.Forms.Button btnDwdxl;
        private System.Windows.Forms.Button btnCancelDwdxl;
    }
}
