namespace Controls
{
    partial class TechnicalCl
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
            this.tableContainer = new Core.CPanel();
            this.tblLayPnlMain = new Core.CTableLayoutPanel();
            this.pnlTab = new Core.CPanel();
            this.pnlView = new Core.CPanel();
            this.tabCtrlTS = new System.Windows.Forms.TabControl();
            this.tbOpenCl = new System.Windows.Forms.TabPage();
            this.pnlOpenCl = new Core.CPanel();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel();
            this.lblOpenCl = new Core.CLabel();
            this.tbCloseCl = new System.Windows.Forms.TabPage();
            this.pnlCloseCl = new Core.CPanel();
            this.tableLayoutPanel2 = new Core.CTableLayoutPanel();
            this.lblCloseCl = new Core.CLabel();
            this.tableContainer.SuspendLayout();
            this.tblLayPnlMain.SuspendLayout();
            this.pnlTab.SuspendLayout();
            this.tabCtrlTS.SuspendLayout();
            this.tbOpenCl.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tbCloseCl.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableContainer
            // 
            this.tableContainer.Controls.Add(this.tblLayPnlMain);
            this.tableContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableContainer.Location = new System.Drawing.Point(0, 0);
            this.tableContainer.Name = "tableContainer";
            this.tableContainer.Size = new System.Drawing.Size(588, 329);
            this.tableContainer.TabIndex = 1;
            // 
            // tblLayPnlMain
            // 
            this.tblLayPnlMain.ColumnCount = 1;
            this.tblLayPnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayPnlMain.Controls.Add(this.pnlTab, 0, 0);
            this.tblLayPnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayPnlMain.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tblLayPnlMain.Location = new System.Drawing.Point(0, 0);
            this.tblLayPnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayPnlMain.Name = "tblLayPnlMain";
            this.tblLayPnlMain.RowCount = 1;
            this.tblLayPnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayPnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlMain.Size = new System.Drawing.Size(588, 329);
            this.tblLayPnlMain.TabIndex = 2;
            // 
            // pnlTab
            // 
            this.tblLayPnlMain.SetColumnSpan(this.pnlTab, 2);
            this.pnlTab.Controls.Add(this.pnlView);
            this.pnlTab.Controls.Add(this.tabCtrlTS);
            this.pnlTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTab.Location = new System.Drawing.Point(0, 0);
            this.pnlTab.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTab.Name = "pnlTab";
            this.pnlTab.Size = new System.Drawing.Size(588, 329);
            this.pnlTab.TabIndex = 3;
            // 
            // pnlView
            // 
            this.pnlView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlView.Location = new System.Drawing.Point(554, 306);
            this.pnlView.Margin = new System.Windows.Forms.Padding(0);
            this.pnlView.Name = "pnlView";
            this.pnlView.Size = new System.Drawing.Size(25, 20);
            this.pnlView.TabIndex = 1;
            // 
            // tabCtrlTS
            // 
            this.tabCtrlTS.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabCtrlTS.Controls.Add(this.tbOpenCl);
            this.tabCtrlTS.Controls.Add(this.tbCloseCl);
            this.tabCtrlTS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrlTS.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabCtrlTS.ItemSize = new System.Drawing.Size(58, 19);
            this.tabCtrlTS.Location = new System.Drawing.Point(0, 0);
            this.tabCtrlTS.Margin = new System.Windows.Forms.Padding(0);
            this.tabCtrlTS.Name = "tabCtrlTS";
            this.tabCtrlTS.Padding = new System.Drawing.Point(0, 0);
            this.tabCtrlTS.SelectedIndex = 0;
            this.tabCtrlTS.Size = new System.Drawing.Size(588, 329);
            this.tabCtrlTS.TabIndex = 4;
            this.tabCtrlTS.SelectedIndexChanged += new System.EventHandler(this.tabCtrlTS_SelectedIndexChanged);
            // 
            // tbOpenCl
            // 
            this.tbOpenCl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbOpenCl.Controls.Add(this.pnlOpenCl);
            this.tbOpenCl.Controls.Add(this.tableLayoutPanel1);
            this.tbOpenCl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbOpenCl.Location = new System.Drawing.Point(4, 4);
            this.tbOpenCl.Margin = new System.Windows.Forms.Padding(0);
            this.tbOpenCl.Name = "tbOpenCl";
            this.tbOpenCl.Size = new System.Drawing.Size(580, 302);
            this.tbOpenCl.TabIndex = 0;
            this.tbOpenCl.Text = "Open Calls";
            this.tbOpenCl.UseVisualStyleBackColor = true;
            // 
            // pnlOpenCl
            // 
            this.pnlOpenCl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOpenCl.Location = new System.Drawing.Point(0, 24);
            this.pnlOpenCl.Margin = new System.Windows.Forms.Padding(0);
            this.pnlOpenCl.Name = "pnlOpenCl";
            this.pnlOpenCl.Size = new System.Drawing.Size(578, 276);
            this.pnlOpenCl.TabIndex = 3;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.lblOpenCl, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(578, 24);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblOpenCl
            // 
            this.lblOpenCl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOpenCl.AutoSize = true;
            this.lblOpenCl.Location = new System.Drawing.Point(3, 5);
            this.lblOpenCl.Name = "lblOpenCl";
            this.lblOpenCl.Size = new System.Drawing.Size(128, 14);
            this.lblOpenCl.TabIndex = 0;
            this.lblOpenCl.Text = "Technical Calls - Open";
            // 
            // tbCloseCl
            // 
            this.tbCloseCl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCloseCl.Controls.Add(this.pnlCloseCl);
            this.tbCloseCl.Controls.Add(this.tableLayoutPanel2);
            this.tbCloseCl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCloseCl.Location = new System.Drawing.Point(4, 4);
            this.tbCloseCl.Margin = new System.Windows.Forms.Padding(0);
            this.tbCloseCl.Name = "tbCloseCl";
            this.tbCloseCl.Size = new System.Drawing.Size(580, 302);
            this.tbCloseCl.TabIndex = 1;
            this.tbCloseCl.Text = "Closed Calls";
            this.tbCloseCl.UseVisualStyleBackColor = true;
            // 
            // pnlCloseCl
            // 
            this.pnlCloseCl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCloseCl.Location = new System.Drawing.Point(0, 24);
            this.pnlCloseCl.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCloseCl.Name = "pnlCloseCl";
            this.pnlCloseCl.Size = new System.Drawing.Size(578, 276);
            this.pnlCloseCl.TabIndex = 2;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.lblCloseCl, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(578, 24);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // lblCloseCl
            // 
            this.lblCloseCl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCloseCl.AutoSize = true;
            this.lblCloseCl.Location = new System.Drawing.Point(3, 5);
            this.lblCloseCl.Name = "lblCloseCl";
            this.lblCloseCl.Size = new System.Drawing.Size(138, 14);
            this.lblCloseCl.TabIndex = 0;
            this.lblCloseCl.Text = "Technical Calls - Closed";
            // 
            // TechnicalCl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableContainer);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TechnicalCl";
            this.Size = new System.Drawing.Size(588, 329);
            this.tableContainer.ResumeLayout(false);
            this.tblLayPnlMain.ResumeLayout(false);
            this.pnlTab.ResumeLayout(false);
            this.tabCtrlTS.ResumeLayout(false);
            this.tbOpenCl.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tbCloseCl.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        private Core.CPanel tableContainer;
        private Core.CTableLayoutPanel tblLayPnlMain;
        private Core.CPanel pnlTab;
        private Core.CPanel pnlView;
        private System.Windows.Forms.TabControl tabCtrlTS;
        private System.Windows.Forms.TabPage tbOpenCl;
        private Core.CPanel pnlOpenCl;
        private Core.CTableLayoutPanel tableLayoutPanel1;
        private Core.CLabel lblOpenCl;
        private System.Windows.Forms.TabPage tbCloseCl;
        private Core.CPanel pnlCloseCl;
        private Core.CTableLayoutPanel tableLayoutPanel2;
        private Core.CLabel lblCloseCl;
    }
}
