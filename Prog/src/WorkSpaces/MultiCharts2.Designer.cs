namespace Prog.WorkSpaces
{
    partial class MultiCharts2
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
            this.cSplitContainer1 = new Core.CSplitContainer();
            this.pnlWatch1 = new Core.CPanel();
            this.cSplitContainer5 = new Core.CSplitContainer();
            this.pnlChart1 = new Core.CPanel();
            this.pnlChart2 = new Core.CPanel();
            ((System.ComponentModel.ISupportInitialize)(this.cSplitContainer1)).BeginInit();
            this.cSplitContainer1.Panel1.SuspendLayout();
            this.cSplitContainer1.Panel2.SuspendLayout();
            this.cSplitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cSplitContainer5)).BeginInit();
            this.cSplitContainer5.Panel1.SuspendLayout();
            this.cSplitContainer5.Panel2.SuspendLayout();
            this.cSplitContainer5.SuspendLayout();
            this.SuspendLayout();
            // 
            // cSplitContainer1
            // 
            this.cSplitContainer1.AllowDrop = true;
            this.cSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.cSplitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.cSplitContainer1.Name = "cSplitContainer1";
            // 
            // cSplitContainer1.Panel1
            // 
            this.cSplitContainer1.Panel1.Controls.Add(this.pnlWatch1);
            // 
            // cSplitContainer1.Panel2
            // 
            this.cSplitContainer1.Panel2.Controls.Add(this.cSplitContainer5);
            this.cSplitContainer1.Size = new System.Drawing.Size(776, 484);
            this.cSplitContainer1.SplitterDistance = 200;
            this.cSplitContainer1.SplitterWidth = 1;
            this.cSplitContainer1.TabIndex = 0;
            // 
            // pnlWatch1
            // 
            this.pnlWatch1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWatch1.Location = new System.Drawing.Point(0, 0);
            this.pnlWatch1.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWatch1.Name = "pnlWatch1";
            this.pnlWatch1.Size = new System.Drawing.Size(200, 484);
            this.pnlWatch1.TabIndex = 0;
            // 
            // cSplitContainer5
            // 
            this.cSplitContainer5.AllowDrop = true;
            this.cSplitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cSplitContainer5.Location = new System.Drawing.Point(0, 0);
            this.cSplitContainer5.Margin = new System.Windows.Forms.Padding(0);
            this.cSplitContainer5.Name = "cSplitContainer5";
            // 
            // cSplitContainer5.Panel1
            // 
            this.cSplitContainer5.Panel1.Controls.Add(this.pnlChart1);
            // 
            // cSplitContainer5.Panel2
            // 
            this.cSplitContainer5.Panel2.Controls.Add(this.pnlChart2);
            this.cSplitContainer5.Size = new System.Drawing.Size(575, 484);
            this.cSplitContainer5.SplitterDistance = 290;
            this.cSplitContainer5.SplitterWidth = 1;
            this.cSplitContainer5.TabIndex = 0;
            // 
            // pnlChart1
            // 
            this.pnlChart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlChart1.Location = new System.Drawing.Point(0, 0);
            this.pnlChart1.Margin = new System.Windows.Forms.Padding(0);
            this.pnlChart1.Name = "pnlChart1";
            this.pnlChart1.Size = new System.Drawing.Size(290, 484);
            this.pnlChart1.TabIndex = 0;
            // 
            // pnlChart2
            // 
            this.pnlChart2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlChart2.Location = new System.Drawing.Point(0, 0);
            this.pnlChart2.Margin = new System.Windows.Forms.Padding(0);
            this.pnlChart2.Name = "pnlChart2";
            this.pnlChart2.Size = new System.Drawing.Size(284, 484);
            this.pnlChart2.TabIndex = 0;
            // 
            // MultiCharts2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cSplitContainer1);
            this.Name = "MultiCharts2";
            this.Size = new System.Drawing.Size(776, 484);
            this.Tag = "MULTICHARTS2";
            this.cSplitContainer1.Panel1.ResumeLayout(false);
            this.cSplitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cSplitContainer1)).EndInit();
            this.cSplitContainer1.ResumeLayout(false);
            this.cSplitContainer5.Panel1.ResumeLayout(false);
            this.cSplitContainer5.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cSplitContainer5)).EndInit();
            this.cSplitContainer5.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Core.CSplitContainer cSplitContainer1;
        private Core.CPanel pnlWatch1;
        private Core.CSplitContainer cSplitContainer5;
        private Core.CPanel pnlChart1;
        private Core.CPanel pnlChart2;
    }
}
