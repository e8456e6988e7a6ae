namespace Prog.WorkSpaces
{
    partial class MultiCharts4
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
            this.cSplitContainer2 = new Core.CSplitContainer();
            this.pnlWatch1 = new Core.CPanel();
            this.pnlWatch2 = new Core.CPanel();
            this.cSplitContainer3 = new Core.CSplitContainer();
            this.cSplitContainer5 = new Core.CSplitContainer();
            this.pnlChart1 = new Core.CPanel();
            this.pnlChart2 = new Core.CPanel();
            this.cSplitContainer7 = new Core.CSplitContainer();
            this.pnlChart4 = new Core.CPanel();
            this.pnlChart3 = new Core.CPanel();
            ((System.ComponentModel.ISupportInitialize)(this.cSplitContainer1)).BeginInit();
            this.cSplitContainer1.Panel1.SuspendLayout();
            this.cSplitContainer1.Panel2.SuspendLayout();
            this.cSplitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cSplitContainer2)).BeginInit();
            this.cSplitContainer2.Panel1.SuspendLayout();
            this.cSplitContainer2.Panel2.SuspendLayout();
            this.cSplitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cSplitContainer3)).BeginInit();
            this.cSplitContainer3.Panel1.SuspendLayout();
            this.cSplitContainer3.Panel2.SuspendLayout();
            this.cSplitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cSplitContainer5)).BeginInit();
            this.cSplitContainer5.Panel1.SuspendLayout();
            this.cSplitContainer5.Panel2.SuspendLayout();
            this.cSplitContainer5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cSplitContainer7)).BeginInit();
            this.cSplitContainer7.Panel1.SuspendLayout();
            this.cSplitContainer7.Panel2.SuspendLayout();
            this.cSplitContainer7.SuspendLayout();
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
            this.cSplitContainer1.Panel1.Controls.Add(this.cSplitContainer2);
            // 
            // cSplitContainer1.Panel2
            // 
            this.cSplitContainer1.Panel2.Controls.Add(this.cSplitContainer3);
            this.cSplitContainer1.Size = new System.Drawing.Size(776, 484);
            this.cSplitContainer1.SplitterDistance = 200;
            this.cSplitContainer1.SplitterWidth = 1;
            this.cSplitContainer1.TabIndex = 0;
            // 
            // cSplitContainer2
            // 
            this.cSplitContainer2.AllowDrop = true;
            this.cSplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cSplitContainer2.Location = new System.Drawing.Point(0, 0);
            this.cSplitContainer2.Margin = new System.Windows.Forms.Padding(0);
            this.cSplitContainer2.Name = "cSplitContainer2";
            this.cSplitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // cSplitContainer2.Panel1
            // 
            this.cSplitContainer2.Panel1.Controls.Add(this.pnlWatch1);
            // 
            // cSplitContainer2.Panel2
            // 
            this.cSplitContainer2.Panel2.Controls.Add(this.pnlWatch2);
            this.cSplitContainer2.Size = new System.Drawing.Size(200, 484);
            this.cSplitContainer2.SplitterDistance = 330;
            this.cSplitContainer2.SplitterWidth = 1;
            this.cSplitContainer2.TabIndex = 0;
            // 
            // pnlWatch1
            // 
            this.pnlWatch1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWatch1.Location = new System.Drawing.Point(0, 0);
            this.pnlWatch1.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWatch1.Name = "pnlWatch1";
            this.pnlWatch1.Size = new System.Drawing.Size(200, 330);
            this.pnlWatch1.TabIndex = 0;
            // 
            // pnlWatch2
            // 
            this.pnlWatch2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWatch2.Location = new System.Drawing.Point(0, 0);
            this.pnlWatch2.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWatch2.Name = "pnlWatch2";
            this.pnlWatch2.Size = new System.Drawing.Size(200, 153);
            this.pnlWatch2.TabIndex = 0;
            // 
            // cSplitContainer3
            // 
            this.cSplitContainer3.AllowDrop = true;
            this.cSplitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cSplitContainer3.Location = new System.Drawing.Point(0, 0);
            this.cSplitContainer3.Margin = new System.Windows.Forms.Padding(0);
            this.cSplitContainer3.Name = "cSplitContainer3";
            // 
            // cSplitContainer3.Panel1
            // 
            this.cSplitContainer3.Panel1.Controls.Add(this.cSplitContainer5);
            // 
            // cSplitContainer3.Panel2
            // 
            this.cSplitContainer3.Panel2.Controls.Add(this.cSplitContainer7);
            this.cSplitContainer3.Size = new System.Drawing.Size(575, 484);
            this.cSplitContainer3.SplitterDistance = 288;
            this.cSplitContainer3.SplitterWidth = 1;
            this.cSplitContainer3.TabIndex = 0;
            // 
            // cSplitContainer5
            // 
            this.cSplitContainer5.AllowDrop = true;
            this.cSplitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cSplitContainer5.Location = new System.Drawing.Point(0, 0);
            this.cSplitContainer5.Margin = new System.Windows.Forms.Padding(0);
            this.cSplitContainer5.Name = "cSplitContainer5";
            this.cSplitContainer5.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // cSplitContainer5.Panel1
            // 
            this.cSplitContainer5.Panel1.Controls.Add(this.pnlChart1);
            // 
            // cSplitContainer5.Panel2
            // 
            this.cSplitContainer5.Panel2.Controls.Add(this.pnlChart2);
            this.cSplitContainer5.Size = new System.Drawing.Size(288, 484);
            this.cSplitContainer5.SplitterDistance = 240;
            this.cSplitContainer5.SplitterWidth = 1;
            this.cSplitContainer5.TabIndex = 0;
            // 
            // pnlChart1
            // 
            this.pnlChart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlChart1.Location = new System.Drawing.Point(0, 0);
            this.pnlChart1.Margin = new System.Windows.Forms.Padding(0);
            this.pnlChart1.Name = "pnlChart1";
            this.pnlChart1.Size = new System.Drawing.Size(288, 240);
            this.pnlChart1.TabIndex = 0;
            // 
            // pnlChart2
            // 
            this.pnlChart2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlChart2.Location = new System.Drawing.Point(0, 0);
            this.pnlChart2.Margin = new System.Windows.Forms.Padding(0);
            this.pnlChart2.Name = "pnlChart2";
            this.pnlChart2.Size = new System.Drawing.Size(288, 243);
            this.pnlChart2.TabIndex = 0;
            // 
            // cSplitContainer7
            // 
            this.cSplitContainer7.AllowDrop = true;
            this.cSplitContainer7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cSplitContainer7.Location = new System.Drawing.Point(0, 0);
            this.cSplitContainer7.Margin = new System.Windows.Forms.Padding(0);
            this.cSplitContainer7.Name = "cSplitContainer7";
            this.cSplitContainer7.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // cSplitContainer7.Panel1
            // 
            this.cSplitContainer7.Panel1.Controls.Add(this.pnlChart4);
            // 
            // cSplitContainer7.Panel2
            // 
            this.cSplitContainer7.Panel2.Controls.Add(this.pnlChart3);
            this.cSplitContainer7.Size = new System.Drawing.Size(286, 484);
            this.cSplitContainer7.SplitterDistance = 240;
            this.cSplitContainer7.SplitterWidth = 1;
            this.cSplitContainer7.TabIndex = 0;
            // 
            // pnlChart4
            // 
            this.pnlChart4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlChart4.Location = new System.Drawing.Point(0, 0);
            this.pnlChart4.Margin = new System.Windows.Forms.Padding(0);
            this.pnlChart4.Name = "pnlChart4";
            this.pnlChart4.Size = new System.Drawing.Size(286, 240);
            this.pnlChart4.TabIndex = 0;
            // 
            // pnlChart3
            // 
            this.pnlChart3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlChart3.Location = new System.Drawing.Point(0, 0);
            this.pnlChart3.Margin = new System.Windows.Forms.Padding(0);
            this.pnlChart3.Name = "pnlChart3";
            this.pnlChart3.Size = new System.Drawing.Size(286, 243);
            this.pnlChart3.TabIndex = 0;
            // 
            // MultiCharts4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cSplitContainer1);
            this.Name = "MultiCharts4";
            this.Size = new System.Drawing.Size(776, 484);
            this.Tag = "MULTICHARTS4";
            this.cSplitContainer1.Panel1.ResumeLayout(false);
            this.cSplitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cSplitContainer1)).EndInit();
            this.cSplitContainer1.ResumeLayout(false);
            this.cSplitContainer2.Panel1.ResumeLayout(false);
            this.cSplitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cSplitContainer2)).EndInit();
            this.cSplitContainer2.ResumeLayout(false);
            this.cSplitContainer3.Panel1.ResumeLayout(false);
            this.cSplitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cSplitContainer3)).EndInit();
            this.cSplitContainer3.ResumeLayout(false);
            this.cSplitContainer5.Panel1.ResumeLayout(false);
            this.cSplitContainer5.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cSplitContainer5)).EndInit();
            this.cSplitContainer5.ResumeLayout(false);
            this.cSplitContainer7.Panel1.ResumeLayout(false);
            this.cSplitContainer7.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cSplitContainer7)).EndInit();
            this.cSplitContainer7.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Core.CSplitContainer cSplitContainer1;
        private Core.CSplitContainer cSplitContainer2;
        private Core.CPanel pnlWatch1;
        private Core.CPanel pnlWatch2;
        private Core.CSplitContainer cSplitContainer3;
        private Core.CSplitContainer cSplitContainer5;
        private Core.CPanel pnlChart1;
        private Core.CPanel pnlChart2;
        private Core.CSplitContainer cSplitContainer7;
        private Core.CPanel pnlChart4;
        private Core.CPanel pnlChart3;
    }
}
