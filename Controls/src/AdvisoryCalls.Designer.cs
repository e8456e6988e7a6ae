namespace Controls
{
    partial class AdvisoryCalls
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableContainer = new Core.CPanel();
            this.tblLayPnlMain = new Core.CTableLayoutPanel();
            this.pnlTab = new Core.CPanel();
            this.pnlView = new Core.CPanel();
            this.tabCtrlTS = new System.Windows.Forms.TabControl();
            this.tb5DPP = new System.Windows.Forms.TabPage();
            this.pnl5DPP = new Core.CPanel();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel();
            this.lblDDPP = new Core.CLabel();
            this.tbAnlystPick = new System.Windows.Forms.TabPage();
            this.pnlAnlystPick = new Core.CPanel();
            this.tableLayoutPanel2 = new Core.CTableLayoutPanel();
            this.lblAnlystPick = new Core.CLabel();
            this.tbWS = new System.Windows.Forms.TabPage();
            this.pnlWS = new Core.CPanel();
            this.tableLayoutPanel3 = new Core.CTableLayoutPanel();
            this.lblWS = new Core.CLabel();
            this.tabspt = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel4 = new Core.CTableLayoutPanel();
            this.lblSPT = new Core.CLabel();
            this.pnlSPT = new Core.CPanel();
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.tableContainer.SuspendLayout();
            this.tblLayPnlMain.SuspendLayout();
            this.pnlTab.SuspendLayout();
            this.tabCtrlTS.SuspendLayout();
            this.tb5DPP.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tbAnlystPick.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tbWS.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tabspt.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableContainer
            // 
            this.tableContainer.Controls.Add(this.tblLayPnlMain);
            this.tableContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableContainer.Location = new System.Drawing.Point(0, 0);
            this.tableContainer.Name = "tableContainer";
            this.tableContainer.Size = new System.Drawing.Size(477, 272);
            this.tableContainer.TabIndex = 0;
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
            this.tblLayPnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlMain.Size = new System.Drawing.Size(477, 272);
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
            this.pnlTab.Size = new System.Drawing.Size(477, 272);
            this.pnlTab.TabIndex = 4;
            // 
            // pnlView
            // 
            this.pnlView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlView.Location = new System.Drawing.Point(449, 249);
            this.pnlView.Margin = new System.Windows.Forms.Padding(0);
            this.pnlView.Name = "pnlView";
            this.pnlView.Size = new System.Drawing.Size(25, 20);
            this.pnlView.TabIndex = 1;
            // 
            // tabCtrlTS
            // 
            this.tabCtrlTS.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabCtrlTS.Controls.Add(this.tb5DPP);
            this.tabCtrlTS.Controls.Add(this.tbAnlystPick);
            this.tabCtrlTS.Controls.Add(this.tbWS);
            this.tabCtrlTS.Controls.Add(this.tabspt);
            this.tabCtrlTS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrlTS.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabCtrlTS.ItemSize = new System.Drawing.Size(58, 19);
            this.tabCtrlTS.Location = new System.Drawing.Point(0, 0);
            this.tabCtrlTS.Margin = new System.Windows.Forms.Padding(0);
            this.tabCtrlTS.Name = "tabCtrlTS";
            this.tabCtrlTS.Padding = new System.Drawing.Point(0, 0);
            this.tabCtrlTS.SelectedIndex = 0;
            this.tabCtrlTS.Size = new System.Drawing.Size(477, 272);
            this.tabCtrlTS.TabIndex = 2;
            this.tabCtrlTS.SelectedIndexChanged += new System.EventHandler(this.tabCtrlTS_SelectedIndexChanged);
            // 
            // tb5DPP
            // 
            this.tb5DPP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb5DPP.Controls.Add(this.pnl5DPP);
            this.tb5DPP.Controls.Add(this.tableLayoutPanel1);
            this.tb5DPP.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb5DPP.Location = new System.Drawing.Point(4, 4);
            this.tb5DPP.Margin = new System.Windows.Forms.Padding(0);
            this.tb5DPP.Name = "tb5DPP";
            this.tb5DPP.Size = new System.Drawing.Size(469, 245);
            this.tb5DPP.TabIndex = 0;
            this.tb5DPP.Text = "5DPP";
            this.tb5DPP.UseVisualStyleBackColor = true;
            // 
            // pnl5DPP
            // 
            this.pnl5DPP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl5DPP.Location = new System.Drawing.Point(0, 24);
            this.pnl5DPP.Margin = new System.Windows.Forms.Padding(0);
            this.pnl5DPP.Name = "pnl5DPP";
            this.pnl5DPP.Size = new System.Drawing.Size(467, 219);
            this.pnl5DPP.TabIndex = 3;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.lblDDPP, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(467, 24);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblDDPP
            // 
            this.lblDDPP.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDDPP.AutoSize = true;
            this.lblDDPP.Location = new System.Drawing.Point(3, 5);
            this.lblDDPP.Name = "lblDDPP";
            this.lblDDPP.Size = new System.Drawing.Size(194, 14);
            this.lblDDPP.TabIndex = 0;
            this.lblDDPP.Text = "5 Day Positional Picks - Open Calls";
            // 
            // tbAnlystPick
            // 
            this.tbAnlystPick.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbAnlystPick.Controls.Add(this.pnlAnlystPick);
            this.tbAnlystPick.Controls.Add(this.tableLayoutPanel2);
            this.tbAnlystPick.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbAnlystPick.Location = new System.Drawing.Point(4, 4);
            this.tbAnlystPick.Margin = new System.Windows.Forms.Padding(0);
            this.tbAnlystPick.Name = "tbAnlystPick";
            this.tbAnlystPick.Size = new System.Drawing.Size(469, 245);
            this.tbAnlystPick.TabIndex = 1;
            this.tbAnlystPick.Text = "Analyst Pick";
            this.tbAnlystPick.UseVisualStyleBackColor = true;
            // 
            // pnlAnlystPick
            // 
            this.pnlAnlystPick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAnlystPick.Location = new System.Drawing.Point(0, 24);
            this.pnlAnlystPick.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAnlystPick.Name = "pnlAnlystPick";
            this.pnlAnlystPick.Size = new System.Drawing.Size(467, 219);
            this.pnlAnlystPick.TabIndex = 2;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.lblAnlystPick, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(467, 24);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // lblAnlystPick
            // 
            this.lblAnlystPick.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAnlystPick.AutoSize = true;
            this.lblAnlystPick.Location = new System.Drawing.Point(3, 5);
            this.lblAnlystPick.Name = "lblAnlystPick";
            this.lblAnlystPick.Size = new System.Drawing.Size(143, 14);
            this.lblAnlystPick.TabIndex = 0;
            this.lblAnlystPick.Text = "Analyst Pick - Open Calls";
            // 
            // tbWS
            // 
            this.tbWS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbWS.Controls.Add(this.pnlWS);
            this.tbWS.Controls.Add(this.tableLayoutPanel3);
            this.tbWS.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbWS.Location = new System.Drawing.Point(4, 4);
            this.tbWS.Name = "tbWS";
            this.tbWS.Padding = new System.Windows.Forms.Padding(3);
            this.tbWS.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tbWS.Size = new System.Drawing.Size(469, 245);
            this.tbWS.TabIndex = 2;
            this.tbWS.Text = " Weekly Spotlight";
            this.tbWS.UseVisualStyleBackColor = true;
            // 
            // pnlWS
            // 
            this.pnlWS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWS.Location = new System.Drawing.Point(3, 27);
            this.pnlWS.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWS.Name = "pnlWS";
            this.pnlWS.Size = new System.Drawing.Size(461, 213);
            this.pnlWS.TabIndex = 4;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.lblWS, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(461, 24);
            this.tableLayoutPanel3.TabIndex = 2;
            // 
            // lblWS
            // 
            this.lblWS.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblWS.AutoSize = true;
            this.lblWS.Location = new System.Drawing.Point(3, 5);
            this.lblWS.Name = "lblWS";
            this.lblWS.Size = new System.Drawing.Size(168, 14);
            this.lblWS.TabIndex = 0;
            this.lblWS.Text = "Weekly Spotlight - Open Calls";
            // 
            // tabspt
            // 
            this.tabspt.Controls.Add(this.pnlSPT);
            this.tabspt.Controls.Add(this.tableLayoutPanel4);
            this.tabspt.Location = new System.Drawing.Point(4, 4);
            this.tabspt.Name = "tabspt";
            this.tabspt.Padding = new System.Windows.Forms.Padding(3);
            this.tabspt.Size = new System.Drawing.Size(469, 245);
            this.tabspt.TabIndex = 3;
            this.tabspt.Text = "Special Trades";
            this.tabspt.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.lblSPT, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(463, 24);
            this.tableLayoutPanel4.TabIndex = 1;
            // 
            // lblSPT
            // 
            this.lblSPT.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSPT.AutoSize = true;
            this.lblSPT.Location = new System.Drawing.Point(3, 5);
            this.lblSPT.Name = "lblSPT";
            this.lblSPT.Size = new System.Drawing.Size(87, 14);
            this.lblSPT.TabIndex = 0;
            this.lblSPT.Text = "Special Trades";
            // 
            // pnlSPT
            // 
            this.pnlSPT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSPT.Location = new System.Drawing.Point(3, 27);
            this.pnlSPT.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSPT.Name = "pnlSPT";
            this.pnlSPT.Size = new System.Drawing.Size(463, 215);
            this.pnlSPT.TabIndex = 4;
            // 
            // updateTimer
            // 
            this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);
            // 
            // AdvisoryCalls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableContainer);
            this.Name = "AdvisoryCalls";
            this.Size = new System.Drawing.Size(477, 272);
            this.tableContainer.ResumeLayout(false);
            this.tblLayPnlMain.ResumeLayout(false);
            this.pnlTab.ResumeLayout(false);
            this.tabCtrlTS.ResumeLayout(false);
            this.tb5DPP.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tbAnlystPick.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tbWS.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tabspt.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.ResumeLayout(false);
        }

        private Core.CPanel tableContainer;
        private Core.CTableLayoutPanel tblLayPnlMain;
        private System.Windows.Forms.Timer updateTimer;
        private Core.CPanel pnlTab;
        private System.Windows.Forms.TabControl tabCtrlTS;
        private System.Windows.Forms.TabPage tb5DPP;
        private Core.CPanel pnlView;
        private Core.CPanel pnl5DPP;
        private Core.CTableLayoutPanel tableLayoutPanel1;
        private Core.CLabel lblDDPP;
        private System.Windows.Forms.TabPage tbAnlystPick;
        private Core.CPanel pnlAnlystPick;
        private Core.CTableLayoutPanel tableLayoutPanel2;
        private Core.CLabel lblAnlystPick;
        private System.Windows.Forms.TabPage tbWS;
        private Core.CPanel pnlWS;
        private Core.CTableLayoutPanel tableLayoutPanel3;
        private Core.CLabel lblWS;
        private System.Windows.Forms.TabPage tabspt;
        private Core.CTableLayoutPanel tableLayoutPanel4;
        private Core.CLabel lblSPT;
        private Core.CPanel pnlSPT;
    }
}
