using System.Windows.Forms;
using Core;

namespace Charting.Graph
{
    partial class FrmSigMenuItems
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.chkBuySellWin = new Core.CCheckBox();
            this.chkEmaDefault = new Core.CCheckBox();
            this.tspnlMacd = new System.Windows.Forms.ToolStripPanel();
            this.tsview1 = new System.Windows.Forms.ToolStrip();
            this.tsbtnConfigureMACD = new System.Windows.Forms.ToolStripButton();
            this.tsbnApplyMACD = new System.Windows.Forms.ToolStripButton();
            this.tsbnRemoveMACD = new System.Windows.Forms.ToolStripButton();
            this.lblEMA = new Core.CLabel();
            this.cboSTsdefault = new Core.CCheckBox();
            this.tspnlSupTrnd = new System.Windows.Forms.ToolStripPanel();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tsbtnConfigureST = new System.Windows.Forms.ToolStripButton();
            this.tsbnApplyST = new System.Windows.Forms.ToolStripButton();
            this.tsbnRemoveST = new System.Windows.Forms.ToolStripButton();
            this.label5 = new Core.CLabel();
            this.cboSOscdefault = new Core.CCheckBox();
            this.tspnlStOs = new System.Windows.Forms.ToolStripPanel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbtnConfigureSO = new System.Windows.Forms.ToolStripButton();
            this.tsbnApplySO = new System.Windows.Forms.ToolStripButton();
            this.tsbnRemoveSO = new System.Windows.Forms.ToolStripButton();
            this.label4 = new Core.CLabel();
            this.cboRSIdefault = new Core.CCheckBox();
            this.tsViews2 = new System.Windows.Forms.ToolStrip();
            this.tsbtnConfigureRSI = new System.Windows.Forms.ToolStripButton();
            this.tsbnApplyRSI = new System.Windows.Forms.ToolStripButton();
            this.tsbnRemoveRSI = new System.Windows.Forms.ToolStripButton();
            this.label3 = new Core.CLabel();
            this.cboMACDdefault = new Core.CCheckBox();
            this.cboMAdefault = new Core.CCheckBox();
            this.tspnlSMA = new System.Windows.Forms.ToolStripPanel();
            this.tsViews = new System.Windows.Forms.ToolStrip();
            this.tsbtnConfigure = new System.Windows.Forms.ToolStripButton();
            this.tsbtnApply = new System.Windows.Forms.ToolStripButton();
            this.tsbtnRemove = new System.Windows.Forms.ToolStripButton();
            this.tspnlEma = new System.Windows.Forms.ToolStripPanel();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.tsbtnConfigureEma = new System.Windows.Forms.ToolStripButton();
            this.tsbtnApplyEma = new System.Windows.Forms.ToolStripButton();
            this.tsbtnRemoveEma = new System.Windows.Forms.ToolStripButton();
            this.label1 = new Core.CLabel();
            this.label2 = new Core.CLabel();
            this.tableLayoutPanel1.SuspendLayout();
            this.tspnlMacd.SuspendLayout();
            this.tsview1.SuspendLayout();
            this.tspnlSupTrnd.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.tspnlStOs.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tsViews2.SuspendLayout();
            this.tspnlSMA.SuspendLayout();
            this.tsViews.SuspendLayout();
            this.tspnlEma.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 148F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.chkBuySellWin, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.chkEmaDefault, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.tspnlMacd, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblEMA, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cboSTsdefault, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.tspnlSupTrnd, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.cboSOscdefault, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.tspnlStOs, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cboRSIdefault, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.tsViews2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cboMACDdefault, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.cboMAdefault, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.tspnlSMA, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tspnlEma, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 5);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(336, 181);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // chkBuySellWin
            // 
            this.chkBuySellWin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkBuySellWin.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.chkBuySellWin, 3);
            this.chkBuySellWin.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBuySellWin.Location = new System.Drawing.Point(4, 159);
            this.chkBuySellWin.Name = "chkBuySellWin";
            this.chkBuySellWin.Size = new System.Drawing.Size(137, 18);
            this.chkBuySellWin.TabIndex = 30;
            this.chkBuySellWin.Text = "Trigger Order Window ";
            this.chkBuySellWin.UseVisualStyleBackColor = true;
            this.chkBuySellWin.CheckedChanged += new System.EventHandler(this.chkBuySellWin_CheckedChanged);
            // 
            // chkEmaDefault
            // 
            this.chkEmaDefault.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkEmaDefault.AutoSize = true;
            this.chkEmaDefault.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEmaDefault.Location = new System.Drawing.Point(237, 29);
            this.chkEmaDefault.Name = "chkEmaDefault";
            this.chkEmaDefault.Size = new System.Drawing.Size(94, 18);
            this.chkEmaDefault.TabIndex = 4;
            this.chkEmaDefault.Text = "Set as Default";
            this.chkEmaDefault.UseVisualStyleBackColor = true;
            this.chkEmaDefault.CheckedChanged += new System.EventHandler(this.chkEmaDefault_CheckedChanged);
            // 
            // tspnlMacd
            // 
            this.tspnlMacd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tspnlMacd.Controls.Add(this.tsview1);
            this.tspnlMacd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tspnlMacd.Location = new System.Drawing.Point(149, 126);
            this.tspnlMacd.Name = "tspnlMacd";
            this.tspnlMacd.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.tspnlMacd.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tspnlMacd.RowMargin = new System.Windows.Forms.Padding(0);
            this.tspnlMacd.Size = new System.Drawing.Size(85, 25);
            // 
            // tsview1
            // 
            this.tsview1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tsview1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tsview1.Dock = System.Windows.Forms.DockStyle.None;
            this.tsview1.GripMargin = new System.Windows.Forms.Padding(0);
            this.tsview1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsview1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnConfigureMACD,
            this.tsbnApplyMACD,
            this.tsbnRemoveMACD});
            this.tsview1.Location = new System.Drawing.Point(0, 0);
            this.tsview1.Name = "tsview1";
            this.tsview1.Padding = new System.Windows.Forms.Padding(0);
            this.tsview1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsview1.Size = new System.Drawing.Size(85, 25);
            this.tsview1.Stretch = true;
            this.tsview1.TabIndex = 11;
            // 
            // tsbtnConfigureMACD
            // 
            this.tsbtnConfigureMACD.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnConfigureMACD.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnConfigureMACD.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.tsbtnConfigureMACD.Name = "tsbtnConfigureMACD";
            this.tsbtnConfigureMACD.Size = new System.Drawing.Size(23, 22);
            this.tsbtnConfigureMACD.Text = "Configure";
            this.tsbtnConfigureMACD.Click += new System.EventHandler(this.tsbtnConfigureMACD_Click);
            // 
            // tsbnApplyMACD
            // 
            this.tsbnApplyMACD.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbnApplyMACD.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbnApplyMACD.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.tsbnApplyMACD.Name = "tsbnApplyMACD";
            this.tsbnApplyMACD.Size = new System.Drawing.Size(23, 22);
            this.tsbnApplyMACD.Tag = "";
            this.tsbnApplyMACD.Text = "Apply";
            this.tsbnApplyMACD.Click += new System.EventHandler(this.tsbnApplyMACD_Click);
            // 
            // tsbnRemoveMACD
            // 
            this.tsbnRemoveMACD.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbnRemoveMACD.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbnRemoveMACD.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.tsbnRemoveMACD.Name = "tsbnRemoveMACD";
            this.tsbnRemoveMACD.Size = new System.Drawing.Size(23, 22);
            this.tsbnRemoveMACD.Text = "Remove";
            this.tsbnRemoveMACD.Click += new System.EventHandler(this.tsbnRemoveMACD_Click);
            // 
            // lblEMA
            // 
            this.lblEMA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblEMA.AutoSize = true;
            this.lblEMA.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEMA.Location = new System.Drawing.Point(4, 31);
            this.lblEMA.Name = "lblEMA";
            this.lblEMA.Size = new System.Drawing.Size(96, 14);
            this.lblEMA.TabIndex = 25;
            this.lblEMA.Text = "EMA Cross over";
            // 
            // cboSTsdefault
            // 
            this.cboSTsdefault.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboSTsdefault.AutoSize = true;
            this.cboSTsdefault.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboSTsdefault.Location = new System.Drawing.Point(237, 104);
            this.cboSTsdefault.Name = "cboSTsdefault";
            this.cboSTsdefault.Size = new System.Drawing.Size(94, 18);
            this.cboSTsdefault.TabIndex = 10;
            this.cboSTsdefault.Text = "Set as Default";
            this.cboSTsdefault.UseVisualStyleBackColor = true;
            this.cboSTsdefault.CheckedChanged += new System.EventHandler(this.cboSTsdefault_CheckedChanged);
            // 
            // tspnlSupTrnd
            // 
            this.tspnlSupTrnd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tspnlSupTrnd.Controls.Add(this.toolStrip2);
            this.tspnlSupTrnd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tspnlSupTrnd.Location = new System.Drawing.Point(149, 101);
            this.tspnlSupTrnd.Name = "tspnlSupTrnd";
            this.tspnlSupTrnd.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.tspnlSupTrnd.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tspnlSupTrnd.RowMargin = new System.Windows.Forms.Padding(0);
            this.tspnlSupTrnd.Size = new System.Drawing.Size(85, 25);
            // 
            // toolStrip2
            // 
            this.toolStrip2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip2.Font = new System.Drawing.Font("Arial", 8.25F);
            this.toolStrip2.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnConfigureST,
            this.tsbnApplyST,
            this.tsbnRemoveST});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip2.Size = new System.Drawing.Size(85, 25);
            this.toolStrip2.Stretch = true;
            this.toolStrip2.TabIndex = 9;
            // 
            // tsbtnConfigureST
            // 
            this.tsbtnConfigureST.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnConfigureST.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnConfigureST.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.tsbtnConfigureST.Name = "tsbtnConfigureST";
            this.tsbtnConfigureST.Size = new System.Drawing.Size(23, 22);
            this.tsbtnConfigureST.Text = "Configure";
            this.tsbtnConfigureST.Click += new System.EventHandler(this.tsbtnConfigureST_Click);
            // 
            // tsbnApplyST
            // 
            this.tsbnApplyST.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbnApplyST.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbnApplyST.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.tsbnApplyST.Name = "tsbnApplyST";
            this.tsbnApplyST.Size = new System.Drawing.Size(23, 22);
            this.tsbnApplyST.Tag = "";
            this.tsbnApplyST.Text = "Apply";
            this.tsbnApplyST.Click += new System.EventHandler(this.tsbnApplyST_Click);
            // 
            // tsbnRemoveST
            // 
            this.tsbnRemoveST.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbnRemoveST.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbnRemoveST.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.tsbnRemoveST.Name = "tsbnRemoveST";
            this.tsbnRemoveST.Size = new System.Drawing.Size(23, 22);
            this.tsbnRemoveST.Text = "Remove";
            this.tsbnRemoveST.Click += new System.EventHandler(this.tsbnRemoveST_Click);
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(4, 106);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(78, 14);
            this.label5.TabIndex = 17;
            this.label5.Text = "Super Trend ";
            // 
            // cboSOscdefault
            // 
            this.cboSOscdefault.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboSOscdefault.AutoSize = true;
            this.cboSOscdefault.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboSOscdefault.Location = new System.Drawing.Point(237, 79);
            this.cboSOscdefault.Name = "cboSOscdefault";
            this.cboSOscdefault.Size = new System.Drawing.Size(94, 18);
            this.cboSOscdefault.TabIndex = 8;
            this.cboSOscdefault.Text = "Set as Default";
            this.cboSOscdefault.UseVisualStyleBackColor = true;
            this.cboSOscdefault.CheckedChanged += new System.EventHandler(this.cboSOscdefault_CheckedChanged);
            // 
            // tspnlStOs
            // 
            this.tspnlStOs.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tspnlStOs.Controls.Add(this.toolStrip1);
            this.tspnlStOs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tspnlStOs.Location = new System.Drawing.Point(149, 76);
            this.tspnlStOs.Name = "tspnlStOs";
            this.tspnlStOs.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.tspnlStOs.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tspnlStOs.RowMargin = new System.Windows.Forms.Padding(0);
            this.tspnlStOs.Size = new System.Drawing.Size(85, 25);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.toolStrip1.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnConfigureSO,
            this.tsbnApplySO,
            this.tsbnRemoveSO});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(85, 25);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 7;
            // 
            // tsbtnConfigureSO
            // 
            this.tsbtnConfigureSO.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnConfigureSO.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnConfigureSO.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.tsbtnConfigureSO.Name = "tsbtnConfigureSO";
            this.tsbtnConfigureSO.Size = new System.Drawing.Size(23, 22);
            this.tsbtnConfigureSO.Text = "Configure";
            this.tsbtnConfigureSO.Click += new System.EventHandler(this.tsbtnConfigureSO_Click);
            // 
            // tsbnApplySO
            // 
            this.tsbnApplySO.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbnApplySO.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbnApplySO.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.tsbnApplySO.Name = "tsbnApplySO";
            this.tsbnApplySO.Size = new System.Drawing.Size(23, 22);
            this.tsbnApplySO.Tag = "";
            this.tsbnApplySO.Text = "Apply";
            this.tsbnApplySO.Click += new System.EventHandler(this.tsbnApplySO_Click);
            // 
            // tsbnRemoveSO
            // 
            this.tsbnRemoveSO.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbnRemoveSO.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbnRemoveSO.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.tsbnRemoveSO.Name = "tsbnRemoveSO";
            this.tsbnRemoveSO.Size = new System.Drawing.Size(23, 22);
            this.tsbnRemoveSO.Text = "Remove";
            this.tsbnRemoveSO.Click += new System.EventHandler(this.tsbnRemoveSO_Click);
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(4, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(122, 14);
            this.label4.TabIndex = 14;
            this.label4.Text = "Stochastic Oscillator ";
            //  
            // cboRSIdefault
            // 
            this.cboRSIdefault.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboRSIdefault.AutoSize = true;
            this.cboRSIdefault.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboRSIdefault.Location = new System.Drawing.Point(237, 54);
            this.cboRSIdefault.Name = "cboRSIdefault";
            this.cboRSIdefault.Size = new System.Drawing.Size(94, 18);
            this.cboRSIdefault.TabIndex = 6;
            this.cboRSIdefault.Text = "Set as Default";
            this.cboRSIdefault.UseVisualStyleBackColor = true;
            this.cboRSIdefault.CheckedChanged += new System.EventHandler(this.cboRSIdefault_CheckedChanged);
            // 
            // tsViews2
            // 
            this.tsViews2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tsViews2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsViews2.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tsViews2.GripMargin = new System.Windows.Forms.Padding(0);
            this.tsViews2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsViews2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnConfigureRSI,
            this.tsbnApplyRSI,
            this.tsbnRemoveRSI});
            this.tsViews2.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tsViews2.Location = new System.Drawing.Point(149, 51);
            this.tsViews2.Name = "tsViews2";
            this.tsViews2.Padding = new System.Windows.Forms.Padding(0);
            this.tsViews2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsViews2.Size = new System.Drawing.Size(85, 25);
            this.tsViews2.Stretch = true;
            this.tsViews2.TabIndex = 5;
            // 
            // tsbtnConfigureRSI
            // 
            this.tsbtnConfigureRSI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnConfigureRSI.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnConfigureRSI.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.tsbtnConfigureRSI.Name = "tsbtnConfigureRSI";
            this.tsbtnConfigureRSI.Size = new System.Drawing.Size(23, 22);
            this.tsbtnConfigureRSI.Text = "Configure";
            this.tsbtnConfigureRSI.Click += new System.EventHandler(this.tsbtnConfigureRSI_Click);
            // 
            // tsbnApplyRSI
            // 
            this.tsbnApplyRSI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbnApplyRSI.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbnApplyRSI.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.tsbnApplyRSI.Name = "tsbnApplyRSI";
            this.tsbnApplyRSI.Size = new System.Drawing.Size(23, 22);
            this.tsbnApplyRSI.Tag = "";
            this.tsbnApplyRSI.Text = "Apply";
            this.tsbnApplyRSI.Click += new System.EventHandler(this.tsbnApplyRSI_Click);
            // 
            // tsbnRemoveRSI
            // 
            this.tsbnRemoveRSI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbnRemoveRSI.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbnRemoveRSI.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.tsbnRemoveRSI.Name = "tsbnRemoveRSI";
            this.tsbnRemoveRSI.Size = new System.Drawing.Size(23, 22);
            this.tsbnRemoveRSI.Text = "Remove";
            this.tsbnRemoveRSI.Click += new System.EventHandler(this.tsbnRemoveRSI_Click);
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(4, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(134, 14);
            this.label3.TabIndex = 13;
            this.label3.Text = "Relative Strength Index";
            // 
            // cboMACDdefault
            // 
            this.cboMACDdefault.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboMACDdefault.AutoSize = true;
            this.cboMACDdefault.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboMACDdefault.Location = new System.Drawing.Point(237, 129);
            this.cboMACDdefault.Name = "cboMACDdefault";
            this.cboMACDdefault.Size = new System.Drawing.Size(94, 18);
            this.cboMACDdefault.TabIndex = 12;
            this.cboMACDdefault.Text = "Set as Default";
            this.cboMACDdefault.UseVisualStyleBackColor = true;
            this.cboMACDdefault.CheckedChanged += new System.EventHandler(this.cboMACDdefault_CheckedChanged);
            // 
            // cboMAdefault
            // 
            this.cboMAdefault.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboMAdefault.AutoSize = true;
            this.cboMAdefault.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboMAdefault.Location = new System.Drawing.Point(237, 4);
            this.cboMAdefault.Name = "cboMAdefault";
            this.cboMAdefault.Size = new System.Drawing.Size(94, 18);
            this.cboMAdefault.TabIndex = 2;
            this.cboMAdefault.Text = "Set as Default";
            this.cboMAdefault.UseVisualStyleBackColor = true;
            this.cboMAdefault.CheckedChanged += new System.EventHandler(this.cboMAdefault_CheckedChanged);
            // 
            // tspnlSMA
            // 
            this.tspnlSMA.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tspnlSMA.Controls.Add(this.tsViews);
            this.tspnlSMA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tspnlSMA.Location = new System.Drawing.Point(149, 1);
            this.tspnlSMA.Name = "tspnlSMA";
            this.tspnlSMA.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.tspnlSMA.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tspnlSMA.RowMargin = new System.Windows.Forms.Padding(0);
            this.tspnlSMA.Size = new System.Drawing.Size(85, 25);
            // 
            // tsViews
            // 
            this.tsViews.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tsViews.Dock = System.Windows.Forms.DockStyle.None;
            this.tsViews.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tsViews.GripMargin = new System.Windows.Forms.Padding(0);
            this.tsViews.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsViews.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnConfigure,
            this.tsbtnApply,
            this.tsbtnRemove});
            this.tsViews.Location = new System.Drawing.Point(0, 0);
            this.tsViews.Name = "tsViews";
            this.tsViews.Padding = new System.Windows.Forms.Padding(0);
            this.tsViews.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsViews.Size = new System.Drawing.Size(85, 25);
            this.tsViews.Stretch = true;
            this.tsViews.TabIndex = 1;
            // 
            // tsbtnConfigure
            // 
            this.tsbtnConfigure.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnConfigure.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnConfigure.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.tsbtnConfigure.Name = "tsbtnConfigure";
            this.tsbtnConfigure.Size = new System.Drawing.Size(23, 22);
            this.tsbtnConfigure.Text = "Configure";
            this.tsbtnConfigure.Click += new System.EventHandler(this.tsbtnConfigure_Click);
            // 
            // tsbtnApply
            // 
            this.tsbtnApply.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnApply.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnApply.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.tsbtnApply.Name = "tsbtnApply";
            this.tsbtnApply.Size = new System.Drawing.Size(23, 22);
            this.tsbtnApply.Tag = "";
            this.tsbtnApply.Text = "Apply";
            this.tsbtnApply.Click += new System.EventHandler(this.tsbtnApply_Click);
            // 
            // tsbtnRemove
            // 
            this.tsbtnRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnRemove.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.tsbtnRemove.Name = "tsbtnRemove";
            this.tsbtnRemove.Size = new System.Drawing.Size(23, 22);
            this.tsbtnRemove.Text = "Remove";
            this.tsbtnRemove.Click += new System.EventHandler(this.tsbtnRemove_Click);
            // 
            // tspnlEma
            // 
            this.tspnlEma.Controls.Add(this.toolStrip3);
            this.tspnlEma.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tspnlEma.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tspnlEma.Location = new System.Drawing.Point(149, 26);
            this.tspnlEma.Name = "tspnlEma";
            this.tspnlEma.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.tspnlEma.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tspnlEma.RowMargin = new System.Windows.Forms.Padding(0);
            this.tspnlEma.Size = new System.Drawing.Size(85, 25);
            // 
            // toolStrip3
            // 
            this.toolStrip3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.toolStrip3.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip3.Font = new System.Drawing.Font("Arial", 8.25F);
            this.toolStrip3.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnConfigureEma,
            this.tsbtnApplyEma,
            this.tsbtnRemoveEma});
            this.toolStrip3.Location = new System.Drawing.Point(0, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip3.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip3.Size = new System.Drawing.Size(85, 25);
            this.toolStrip3.Stretch = true;
            this.toolStrip3.TabIndex = 3;
            // 
            // tsbtnConfigureEma
            // 
            this.tsbtnConfigureEma.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnConfigureEma.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnConfigureEma.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.tsbtnConfigureEma.Name = "tsbtnConfigureEma";
            this.tsbtnConfigureEma.Size = new System.Drawing.Size(23, 22);
            this.tsbtnConfigureEma.Text = "Configure";
            this.tsbtnConfigureEma.Click += new System.EventHandler(this.tsbtnConfigureEma_Click);
            // 
            // tsbtnApplyEma
            // 
            this.tsbtnApplyEma.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnApplyEma.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnApplyEma.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.tsbtnApplyEma.Name = "tsbtnApplyEma";
            this.tsbtnApplyEma.Size = new System.Drawing.Size(23, 22);
            this.tsbtnApplyEma.Tag = "";
            this.tsbtnApplyEma.Text = "Apply";
            this.tsbtnApplyEma.Click += new System.EventHandler(this.tsbtnApplyEma_Click);
            // 
            // tsbtnRemoveEma
            // 
            this.tsbtnRemoveEma.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnRemoveEma.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnRemoveEma.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.tsbtnRemoveEma.Name = "tsbtnRemoveEma";
            this.tsbtnRemoveEma.Size = new System.Drawing.Size(23, 22);
            this.tsbtnRemoveEma.Text = "Remove";
            this.tsbtnRemoveEma.Click += new System.EventHandler(this.tsbtnRemoveEma_Click);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(4, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 14);
            this.label1.TabIndex = 11;
            this.label1.Text = "SMA Cross over";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(4, 131);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(141, 14);
            this.label2.TabIndex = 12;
            this.label2.Text = "MACD Signal Cross over";
            // 
            // FrmSigMenuItems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(336, 181);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSigMenuItems";
            this.Text = "Select Signals";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tspnlMacd.ResumeLayout(false);
            this.tspnlMacd.PerformLayout();
            this.tsview1.ResumeLayout(false);
            this.tsview1.PerformLayout();
            this.tspnlSupTrnd.ResumeLayout(false);
            this.tspnlSupTrnd.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.tspnlStOs.ResumeLayout(false);
            this.tspnlStOs.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tsViews2.ResumeLayout(false);
            this.tsViews2.PerformLayout();
            this.tspnlSMA.ResumeLayout(false);
            this.tspnlSMA.PerformLayout();
            this.tsViews.ResumeLayout(false);
            this.tsViews.PerformLayout();
            this.tspnlEma.ResumeLayout(false);
            this.tspnlEma.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        public ChartCtrl Chart;
        private readonly Chart _chart;
        private CTableLayoutPanel tableLayoutPanel1;
        private CLabel label1;
        private ToolStripPanel tspnlSMA;
        private ToolStrip tsViews;
        private ToolStripButton tsbtnConfigure;
        private ToolStripButton tsbtnApply;
        private ToolStripButton tsbtnRemove;
        private ToolStrip tsview1;
        private ToolStripButton tsbtnConfigureMACD;
        private ToolStripButton tsbnApplyMACD;
        private ToolStripButton tsbnRemoveMACD;
        private CCheckBox cboMAdefault;
        private CLabel label2;
        private CCheckBox cboMACDdefault;
        private ToolStripPanel tspnlEma;
        private CCheckBox cboRSIdefault;
        private ToolStrip tsViews2;
        private ToolStripButton tsbtnConfigureRSI;
        private ToolStripButton tsbnApplyRSI;
        private ToolStripButton tsbnRemoveRSI;
        private CLabel label3;
        private CCheckBox cboSOscdefault;
        private ToolStripPanel tspnlStOs;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbtnConfigureSO;
        private ToolStripButton tsbnApplySO;
        private ToolStripButton tsbnRemoveSO;
        private CLabel label4;
        private ToolStripPanel tspnlSupTrnd;
        private ToolStrip toolStrip2;
        private ToolStripButton tsbtnConfigureST;
        private ToolStripButton tsbnApplyST;
        private ToolStripButton tsbnRemoveST;
        private CLabel label5;
        private CCheckBox cboSTsdefault;
        private CCheckBox chkEmaDefault;
        private ToolStripPanel tspnlMacd;
        private ToolStrip toolStrip3;
        private ToolStripButton tsbtnConfigureEma;
        private ToolStripButton tsbtnApplyEma;
        private ToolStripButton tsbtnRemoveEma;
        private CLabel lblEMA;
        private CCheckBox chkBuySellWin;
    }
}
