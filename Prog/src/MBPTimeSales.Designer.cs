namespace Prog
{
    partial class MBPTimeSales
    {
        private System.ComponentModel.IContainer components;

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
            tblPanel = new global::Core.CTableLayoutPanel();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            tblPanel.SuspendLayout();
            splitContainer1.SuspendLayout();
            SuspendLayout();
            // 
            // tblPanel
            // 
            tblPanel.ColumnCount = 1;
            tblPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tblPanel.Controls.Add(splitContainer1, 0, 1);
            tblPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tblPanel.Location = new System.Drawing.Point(0, 0);
            tblPanel.Margin = new System.Windows.Forms.Padding(1);
            tblPanel.Name = "tblPanel";
            tblPanel.RowCount = 2;
            tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tblPanel.Size = new System.Drawing.Size(255, 410);
            tblPanel.TabIndex = 0;
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(3, 23);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            splitContainer1.Size = new System.Drawing.Size(249, 384);
            splitContainer1.SplitterDistance = 120;
            splitContainer1.TabIndex = 0;
            // 
            // MBPTimeSales
            // 
            BackColor = System.Drawing.Color.LightGray;
            Controls.Add(tblPanel);
            Name = "MBPTimeSales";
            Size = new System.Drawing.Size(255, 410);
            tblPanel.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private global::Core.CTableLayoutPanel tblPanel;
        private System.Windows.Forms.SplitContainer splitContainer1;
    }
}
