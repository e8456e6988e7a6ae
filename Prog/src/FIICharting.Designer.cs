namespace Prog
{
    partial class FIICharting
    {
        System.ComponentModel.IContainer components;
        Core.CSplitContainer cSplitContainer1;
        System.Windows.Forms.TabControl tabControl1;
        System.Windows.Forms.TabPage tabFiiEquity;
        System.Windows.Forms.TabPage tabFiiDebt;
        System.Windows.Forms.TabPage tadDiiEquity;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.cSplitContainer1 = new Core.CSplitContainer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabFiiEquity = new System.Windows.Forms.TabPage();
            this.tabFiiDebt = new System.Windows.Forms.TabPage();
            this.tadDiiEquity = new System.Windows.Forms.TabPage();
            ((System.ComponentModel.ISupportInitialize)(this.cSplitContainer1)).BeginInit();
            this.cSplitContainer1.Panel1.SuspendLayout();
            this.cSplitContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cSplitContainer1
            // 
            this.cSplitContainer1.AllowDrop = true;
            this.cSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.cSplitContainer1.Name = "cSplitContainer1";
            this.cSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.cSplitContainer1.Panel1.Controls.Add(this.tabControl1);
            this.cSplitContainer1.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.cSplitContainer1_Panel2_Paint);
            this.cSplitContainer1.Panel2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.cSplitContainer1_Panel2_MouseMove);
            this.cSplitContainer1.Panel2.Resize += new System.EventHandler(this.cSplitContainer1_Panel2_Resize);
            this.cSplitContainer1.Size = new System.Drawing.Size(559, 274);
            this.cSplitContainer1.SplitterDistance = 37;
            this.cSplitContainer1.SplitterWidth = 5;
            this.cSplitContainer1.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabFiiEquity);
            this.tabControl1.Controls.Add(this.tabFiiDebt);
            this.tabControl1.Controls.Add(this.tadDiiEquity);
            this.tabControl1.Location = new System.Drawing.Point(4, 4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(552, 26);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabcontrol_SelectedIndexChanged);
            // 
            // tabFiiEquity
            // 
            this.tabFiiEquity.Location = new System.Drawing.Point(4, 22);
            this.tabFiiEquity.Name = "tabFiiEquity";
            this.tabFiiEquity.Padding = new System.Windows.Forms.Padding(3);
            this.tabFiiEquity.Size = new System.Drawing.Size(544, 0);
            this.tabFiiEquity.TabIndex = 0;
            this.tabFiiEquity.Text = "FII Equity";
            this.tabFiiEquity.UseVisualStyleBackColor = true;
            // 
            // tabFiiDebt
            // 
            this.tabFiiDebt.Location = new System.Drawing.Point(4, 22);
            this.tabFiiDebt.Name = "tabFiiDebt";
            this.tabFiiDebt.Padding = new System.Windows.Forms.Padding(3);
            this.tabFiiDebt.Size = new System.Drawing.Size(544, 0);
            this.tabFiiDebt.TabIndex = 1;
            this.tabFiiDebt.Text = "FII Debt";
            this.tabFiiDebt.UseVisualStyleBackColor = true;
            // 
            // tadDiiEquity
            // 
            this.tadDiiEquity.Location = new System.Drawing.Point(4, 22);
            this.tadDiiEquity.Name = "tadDiiEquity";
            this.tadDiiEquity.Padding = new System.Windows.Forms.Padding(3);
            this.tadDiiEquity.Size = new System.Drawing.Size(544, 0);
            this.tadDiiEquity.TabIndex = 2;
            this.tadDiiEquity.Text = "DII Equity";
            this.tadDiiEquity.UseVisualStyleBackColor = true;
            // 
            // FIICharting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cSplitContainer1);
            this.Name = "FIICharting";
            this.Size = new System.Drawing.Size(559, 274);
            this.cSplitContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cSplitContainer1)).EndInit();
            this.cSplitContainer1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
