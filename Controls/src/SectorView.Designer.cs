namespace Controls
{
    partial class SectorView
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
            this.components = new System.ComponentModel.Container();
            this.tblLaypnlMain = new Core.CTableLayoutPanel();
            this.pnlChart = new Core.CPanel();
            this.pnlView = new Core.CPanel();
            this.tabCtrlPieChart = new System.Windows.Forms.TabControl();
            this.tabPageWt = new System.Windows.Forms.TabPage();
            this.tabPageWtRet = new System.Windows.Forms.TabPage();
            this.tabPageAlpha = new System.Windows.Forms.TabPage();
            this.pnlBar = new Core.CPanel();
            this.pnltbl = new Core.CPanel();
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.SectorPieChart = new System.Drawing.PieChart.PieChartControl();
            this.tblLaypnlMain.SuspendLayout();
            this.pnlChart.SuspendLayout();
            this.tabCtrlPieChart.SuspendLayout();
            this.tabPageAlpha.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblLaypnlMain
            // 
            this.tblLaypnlMain.ColumnCount = 1;
            this.tblLaypnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLaypnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLaypnlMain.Controls.Add(this.pnlChart, 0, 1);
            this.tblLaypnlMain.Controls.Add(this.pnltbl, 0, 0);
            this.tblLaypnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLaypnlMain.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tblLaypnlMain.Location = new System.Drawing.Point(0, 0);
            this.tblLaypnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.tblLaypnlMain.Name = "tblLaypnlMain";
            this.tblLaypnlMain.RowCount = 2;
            this.tblLaypnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tblLaypnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tblLaypnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLaypnlMain.Size = new System.Drawing.Size(413, 392);
            this.tblLaypnlMain.TabIndex = 0;
            // 
            // pnlChart
            // 
            this.pnlChart.Controls.Add(this.pnlView);
            this.pnlChart.Controls.Add(this.tabCtrlPieChart);
            this.pnlChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlChart.Location = new System.Drawing.Point(0, 176);
            this.pnlChart.Margin = new System.Windows.Forms.Padding(0);
            this.pnlChart.Name = "pnlChart";
            this.pnlChart.Size = new System.Drawing.Size(413, 216);
            this.pnlChart.TabIndex = 5;
            // 
            // pnlView
            // 
            this.pnlView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlView.Location = new System.Drawing.Point(390, 0);
            this.pnlView.Margin = new System.Windows.Forms.Padding(0);
            this.pnlView.Name = "pnlView";
            this.pnlView.Size = new System.Drawing.Size(24, 20);
            this.pnlView.TabIndex = 4;
            // 
            // tabCtrlPieChart
            // 
            this.tabCtrlPieChart.Controls.Add(this.tabPageWt);
            this.tabCtrlPieChart.Controls.Add(this.tabPageWtRet);
            this.tabCtrlPieChart.Controls.Add(this.tabPageAlpha);
            this.tabCtrlPieChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrlPieChart.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabCtrlPieChart.Location = new System.Drawing.Point(0, 0);
            this.tabCtrlPieChart.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.tabCtrlPieChart.Name = "tabCtrlPieChart";
            this.tabCtrlPieChart.Padding = new System.Drawing.Point(6, 4);
            this.tabCtrlPieChart.SelectedIndex = 0;
            this.tabCtrlPieChart.Size = new System.Drawing.Size(413, 216);
            this.tabCtrlPieChart.TabIndex = 3;
            this.tabCtrlPieChart.SelectedIndexChanged += new System.EventHandler(this.tabCtrlPieChart_SelectedIndexChanged);
            // 
            // tabPageWt
            // 
            this.tabPageWt.Location = new System.Drawing.Point(4, 25);
            this.tabPageWt.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageWt.Name = "tabPageWt";
            this.tabPageWt.Size = new System.Drawing.Size(405, 187);
            this.tabPageWt.TabIndex = 0;
            this.tabPageWt.Text = "Wt.(%)";
            this.tabPageWt.UseVisualStyleBackColor = true;
            // 
            // tabPageWtRet
            // 
            this.tabPageWtRet.Location = new System.Drawing.Point(4, 25);
            this.tabPageWtRet.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageWtRet.Name = "tabPageWtRet";
            this.tabPageWtRet.Size = new System.Drawing.Size(405, 187);
            this.tabPageWtRet.TabIndex = 1;
            this.tabPageWtRet.Text = "Relative Wt.Ret.(%)";
            this.tabPageWtRet.UseVisualStyleBackColor = true;
            // 
            // tabPageAlpha
            // 
            this.tabPageAlpha.Controls.Add(this.pnlBar);
            this.tabPageAlpha.Location = new System.Drawing.Point(4, 25);
            this.tabPageAlpha.Margin = new System.Windows.Forms.Padding(5);
            this.tabPageAlpha.Name = "tabPageAlpha";
            this.tabPageAlpha.Size = new System.Drawing.Size(405, 187);
            this.tabPageAlpha.TabIndex = 2;
            this.tabPageAlpha.Text = "Alpha";
            this.tabPageAlpha.UseVisualStyleBackColor = true;
            // 
            // pnlBar
            // 
            this.pnlBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBar.Location = new System.Drawing.Point(0, 0);
            this.pnlBar.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBar.Name = "pnlBar";
            this.pnlBar.Size = new System.Drawing.Size(405, 187);
            this.pnlBar.TabIndex = 0;
            // 
            // pnltbl
            // 
            this.pnltbl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnltbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnltbl.Location = new System.Drawing.Point(0, 0);
            this.pnltbl.Margin = new System.Windows.Forms.Padding(0);
            this.pnltbl.Name = "pnltbl";
            this.pnltbl.Size = new System.Drawing.Size(413, 176);
            this.pnltbl.TabIndex = 2;
            // 
            // updateTimer
            // 
            this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);
            // 
            // SectorPieChart
            // 
            this.SectorPieChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SectorPieChart.Location = new System.Drawing.Point(0, 0);
            this.SectorPieChart.Name = "SectorPieChart";
            this.SectorPieChart.Size = new System.Drawing.Size(411, 201);
            this.SectorPieChart.TabIndex = 0;
            this.SectorPieChart.ToolTips = null;
            // 
            // SectorView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblLaypnlMain);
            this.Name = "SectorView";
            this.Size = new System.Drawing.Size(413, 392);
            this.tblLaypnlMain.ResumeLayout(false);
            this.pnlChart.ResumeLayout(false);
            this.tabCtrlPieChart.ResumeLayout(false);
            this.tabPageAlpha.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Core.CTableLayoutPanel tblLaypnlMain;
        private System.Drawing.PieChart.PieChartControl SectorPieChart;
        private System.Windows.Forms.Timer updateTimer;
        private Core.CPanel pnltbl;
        private System.Windows.Forms.TabControl tabCtrlPieChart;
        private System.Windows.Forms.TabPage tabPageWtRet;
        private System.Windows.Forms.TabPage tabPageWt;
        private Core.CPanel pnlView;
        private System.Windows.Forms.TabPage tabPageAlpha;
        private Core.CPanel pnlChart;
        private Core.CPanel pnlBar;
    }
}
