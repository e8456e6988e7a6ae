#pragma warning disable 1591

namespace Controls
{
    partial class ShortCutKeyMgr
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
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.cboOptions = new System.Windows.Forms.ComboBox();
            this.cboFuture = new System.Windows.Forms.ComboBox();
            this.lblOption = new Core.CLabel();
            this.lblFut = new Core.CLabel();
            this.lblfeaturelist = new Core.CLabel();
            this.flowLayoutPanel1 = new Core.CFlowLayoutPanel(this.components);
            this.btnsubmit = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            this.lblfnoworksheet = new Core.CLabel();
            this.cboFnOwrksheet = new System.Windows.Forms.ComboBox();
            this.lblfuturespread = new Core.CLabel();
            this.cboFutSpread = new System.Windows.Forms.ComboBox();
            this.lblrollover = new Core.CLabel();
            this.cboRollOver = new System.Windows.Forms.ComboBox();
            this.lblActiveContracts = new Core.CLabel();
            this.cboActiveContracts = new System.Windows.Forms.ComboBox();
            this.lblChart = new Core.CLabel();
            this.cmbChart = new System.Windows.Forms.ComboBox();
            this.lblSetAlert = new Core.CLabel();
            this.lblAlert = new Core.CLabel();
            this.lblts = new Core.CLabel();
            this.lblsymbolmovement = new Core.CLabel();
            this.lbllivescanner = new Core.CLabel();
            this.lbltrendscanner = new Core.CLabel();
            this.lblHeatmap = new Core.CLabel();
            this.lbleodrpt = new Core.CLabel();
            this.cboSetAlert = new System.Windows.Forms.ComboBox();
            this.cboAlertsMng = new System.Windows.Forms.ComboBox();
            this.cboTandS = new System.Windows.Forms.ComboBox();
            this.cboSymMove = new System.Windows.Forms.ComboBox();
            this.cboLiveScanner = new System.Windows.Forms.ComboBox();
            this.cboTrendscanner = new System.Windows.Forms.ComboBox();
            this.cboheatmap = new System.Windows.Forms.ComboBox();
            this.cboEodRpt = new System.Windows.Forms.ComboBox();
            this.lblIntrarecpveryfall = new Core.CLabel();
            this.cboIntraRecFall = new System.Windows.Forms.ComboBox();
            this.lblopenhighlow = new Core.CLabel();
            this.cboOpenHL = new System.Windows.Forms.ComboBox();
            this.lblrssymbolwatch = new Core.CLabel();
            this.cboRSsymWatch = new System.Windows.Forms.ComboBox();
            this.cboMarketMeter = new System.Windows.Forms.ComboBox();
            this.lblmarketmeter = new Core.CLabel();
            this.lblmktdynamics = new Core.CLabel();
            this.cboMktDynamics = new System.Windows.Forms.ComboBox();
            this.lblindexmeter = new Core.CLabel();
            this.cboIdxMeter = new System.Windows.Forms.ComboBox();
            this.cboUnusualVol = new System.Windows.Forms.ComboBox();
            this.lblUnVol = new Core.CLabel();
            this.lbltssummary = new Core.CLabel();
            this.lbltsfilter = new Core.CLabel();
            this.cboTandSfilter = new System.Windows.Forms.ComboBox();
            this.cboTandSsum = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 95F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 94F));
            this.tableLayoutPanel1.Controls.Add(this.cboOptions, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.cboFuture, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblOption, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblFut, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblfeaturelist, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 2, 13);
            this.tableLayoutPanel1.Controls.Add(this.lblfnoworksheet, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.cboFnOwrksheet, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblfuturespread, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.cboFutSpread, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblrollover, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.cboRollOver, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblActiveContracts, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.cboActiveContracts, 3, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblChart, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cmbChart, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblSetAlert, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblAlert, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblts, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblsymbolmovement, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.lbllivescanner, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.lbltrendscanner, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.lblHeatmap, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.lbleodrpt, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.cboSetAlert, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cboAlertsMng, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.cboTandS, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.cboSymMove, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.cboLiveScanner, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.cboTrendscanner, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.cboheatmap, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.cboEodRpt, 1, 11);
            this.tableLayoutPanel1.Controls.Add(this.lblIntrarecpveryfall, 2, 7);
            this.tableLayoutPanel1.Controls.Add(this.cboIntraRecFall, 3, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblopenhighlow, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.cboOpenHL, 3, 8);
            this.tableLayoutPanel1.Controls.Add(this.lblrssymbolwatch, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this.cboRSsymWatch, 3, 9);
            this.tableLayoutPanel1.Controls.Add(this.cboMarketMeter, 3, 10);
            this.tableLayoutPanel1.Controls.Add(this.lblmarketmeter, 2, 10);
            this.tableLayoutPanel1.Controls.Add(this.lblmktdynamics, 2, 11);
            this.tableLayoutPanel1.Controls.Add(this.cboMktDynamics, 3, 11);
            this.tableLayoutPanel1.Controls.Add(this.lblindexmeter, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.cboIdxMeter, 1, 12);
            this.tableLayoutPanel1.Controls.Add(this.cboUnusualVol, 3, 12);
            this.tableLayoutPanel1.Controls.Add(this.lblUnVol, 2, 12);
            this.tableLayoutPanel1.Controls.Add(this.lbltssummary, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.lbltsfilter, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.cboTandSfilter, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.cboTandSsum, 1, 6);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Arial", 9F);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 14;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(425, 338);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // cboOptions
            // 
            this.cboOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOptions.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cboOptions.FormattingEnabled = true;
            this.cboOptions.Location = new System.Drawing.Point(335, 46);
            this.cboOptions.Margin = new System.Windows.Forms.Padding(0);
            this.cboOptions.Name = "cboOptions";
            this.cboOptions.Size = new System.Drawing.Size(90, 22);
            this.cboOptions.TabIndex = 48;
            this.cboOptions.Tag = "FrmOption";
            // 
            // cboFuture
            // 
            this.cboFuture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFuture.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cboFuture.FormattingEnabled = true;
            this.cboFuture.Location = new System.Drawing.Point(335, 23);
            this.cboFuture.Margin = new System.Windows.Forms.Padding(0);
            this.cboFuture.Name = "cboFuture";
            this.cboFuture.Size = new System.Drawing.Size(90, 22);
            this.cboFuture.TabIndex = 47;
            this.cboFuture.Tag = "FrmFuture";
            // 
            // lblOption
            // 
            this.lblOption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOption.AutoSize = true;
            this.lblOption.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblOption.Location = new System.Drawing.Point(218, 50);
            this.lblOption.Name = "lblOption";
            this.lblOption.Size = new System.Drawing.Size(114, 14);
            this.lblOption.TabIndex = 46;
            this.lblOption.Text = "Option Chain";
            // 
            // lblFut
            // 
            this.lblFut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFut.AutoSize = true;
            this.lblFut.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblFut.Location = new System.Drawing.Point(218, 27);
            this.lblFut.Name = "lblFut";
            this.lblFut.Size = new System.Drawing.Size(114, 14);
            this.lblFut.TabIndex = 45;
            this.lblFut.Text = "Futures";
            // 
            // lblfeaturelist
            // 
            this.lblfeaturelist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblfeaturelist.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.lblfeaturelist, 4);
            this.lblfeaturelist.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblfeaturelist.Location = new System.Drawing.Point(3, 4);
            this.lblfeaturelist.Name = "lblfeaturelist";
            this.lblfeaturelist.Size = new System.Drawing.Size(423, 15);
            this.lblfeaturelist.TabIndex = 0;
            this.lblfeaturelist.Text = "Shortcut Key Manager";
            this.lblfeaturelist.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.flowLayoutPanel1, 2);
            this.flowLayoutPanel1.Controls.Add(this.btnsubmit);
            this.flowLayoutPanel1.Controls.Add(this.btncancel);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(261, 299);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(4);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(168, 30);
            this.flowLayoutPanel1.TabIndex = 42;
            // 
            // btnsubmit
            // 
            this.btnsubmit.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnsubmit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnsubmit.Location = new System.Drawing.Point(83, 4);
            this.btnsubmit.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.btnsubmit.Name = "btnsubmit";
            this.btnsubmit.Size = new System.Drawing.Size(75, 23);
            this.btnsubmit.TabIndex = 0;
            this.btnsubmit.Text = "Save";
            this.btnsubmit.UseVisualStyleBackColor = true;
            this.btnsubmit.Click += new System.EventHandler(this.btnsubmit_Click);
            // 
            // btncancel
            // 
            this.btncancel.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btncancel.Location = new System.Drawing.Point(6, 4);
            this.btncancel.Margin = new System.Windows.Forms.Padding(0);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(75, 23);
            this.btncancel.TabIndex = 1;
            this.btncancel.Text = "Cancel";
            this.btncancel.UseVisualStyleBackColor = true;
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // lblfnoworksheet
            // 
            this.lblfnoworksheet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblfnoworksheet.AutoSize = true;
            this.lblfnoworksheet.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblfnoworksheet.Location = new System.Drawing.Point(218, 73);
            this.lblfnoworksheet.Name = "lblfnoworksheet";
            this.lblfnoworksheet.Size = new System.Drawing.Size(114, 14);
            this.lblfnoworksheet.TabIndex = 13;
            this.lblfnoworksheet.Text = "FnO Worksheet";
            // 
            // cboFnOwrksheet
            // 
            this.cboFnOwrksheet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFnOwrksheet.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cboFnOwrksheet.FormattingEnabled = true;
            this.cboFnOwrksheet.Location = new System.Drawing.Point(335, 69);
            this.cboFnOwrksheet.Margin = new System.Windows.Forms.Padding(0);
            this.cboFnOwrksheet.Name = "cboFnOwrksheet";
            this.cboFnOwrksheet.Size = new System.Drawing.Size(90, 22);
            this.cboFnOwrksheet.TabIndex = 33;
            this.cboFnOwrksheet.Tag = "FOCorner";
            // 
            // lblfuturespread
            // 
            this.lblfuturespread.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblfuturespread.AutoSize = true;
            this.lblfuturespread.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblfuturespread.Location = new System.Drawing.Point(218, 96);
            this.lblfuturespread.Name = "lblfuturespread";
            this.lblfuturespread.Size = new System.Drawing.Size(114, 14);
            this.lblfuturespread.TabIndex = 15;
            this.lblfuturespread.Text = "Future Spread";
            // 
            // cboFutSpread
            // 
            this.cboFutSpread.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFutSpread.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cboFutSpread.FormattingEnabled = true;
            this.cboFutSpread.Location = new System.Drawing.Point(335, 92);
            this.cboFutSpread.Margin = new System.Windows.Forms.Padding(0);
            this.cboFutSpread.Name = "cboFutSpread";
            this.cboFutSpread.Size = new System.Drawing.Size(90, 22);
            this.cboFutSpread.TabIndex = 35;
            this.cboFutSpread.Tag = "FrmArbitrage";
            // 
            // lblrollover
            // 
            this.lblrollover.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblrollover.AutoSize = true;
            this.lblrollover.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblrollover.Location = new System.Drawing.Point(218, 119);
            this.lblrollover.Name = "lblrollover";
            this.lblrollover.Size = new System.Drawing.Size(114, 14);
            this.lblrollover.TabIndex = 16;
            this.lblrollover.Text = "Roll Over";
            // 
            // cboRollOver
            // 
            this.cboRollOver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRollOver.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cboRollOver.FormattingEnabled = true;
            this.cboRollOver.Location = new System.Drawing.Point(335, 115);
            this.cboRollOver.Margin = new System.Windows.Forms.Padding(0);
            this.cboRollOver.Name = "cboRollOver";
            this.cboRollOver.Size = new System.Drawing.Size(90, 22);
            this.cboRollOver.TabIndex = 36;
            this.cboRollOver.Tag = "FrmRollOver";
            // 
            // lblActiveContracts
            // 
            this.lblActiveContracts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblActiveContracts.AutoSize = true;
            this.lblActiveContracts.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblActiveContracts.Location = new System.Drawing.Point(218, 142);
            this.lblActiveContracts.Name = "lblActiveContracts";
            this.lblActiveContracts.Size = new System.Drawing.Size(114, 14);
            this.lblActiveContracts.TabIndex = 1;
            this.lblActiveContracts.Text = "Active Contracts";
            // 
            // cboActiveContracts
            // 
            this.cboActiveContracts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboActiveContracts.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cboActiveContracts.FormattingEnabled = true;
            this.cboActiveContracts.Location = new System.Drawing.Point(335, 138);
            this.cboActiveContracts.Margin = new System.Windows.Forms.Padding(0);
            this.cboActiveContracts.Name = "cboActiveContracts";
            this.cboActiveContracts.Size = new System.Drawing.Size(90, 22);
            this.cboActiveContracts.TabIndex = 21;
            this.cboActiveContracts.Tag = "FrmMAContrats";
            // 
            // lblChart
            // 
            this.lblChart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblChart.AutoSize = true;
            this.lblChart.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblChart.Location = new System.Drawing.Point(3, 27);
            this.lblChart.Name = "lblChart";
            this.lblChart.Size = new System.Drawing.Size(114, 14);
            this.lblChart.TabIndex = 2;
            this.lblChart.Text = "Advanced Chart";
            // 
            // cmbChart
            // 
            this.cmbChart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbChart.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cmbChart.FormattingEnabled = true;
            this.cmbChart.Location = new System.Drawing.Point(120, 23);
            this.cmbChart.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.cmbChart.Name = "cmbChart";
            this.cmbChart.Size = new System.Drawing.Size(88, 22);
            this.cmbChart.TabIndex = 22;
            this.cmbChart.Tag = "MainChart";
            // 
            // lblSetAlert
            // 
            this.lblSetAlert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSetAlert.AutoSize = true;
            this.lblSetAlert.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblSetAlert.Location = new System.Drawing.Point(3, 50);
            this.lblSetAlert.Name = "lblSetAlert";
            this.lblSetAlert.Size = new System.Drawing.Size(114, 14);
            this.lblSetAlert.TabIndex = 43;
            this.lblSetAlert.Text = "Set Alert";
            // 
            // lblAlert
            // 
            this.lblAlert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAlert.AutoSize = true;
            this.lblAlert.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblAlert.Location = new System.Drawing.Point(3, 73);
            this.lblAlert.Name = "lblAlert";
            this.lblAlert.Size = new System.Drawing.Size(114, 14);
            this.lblAlert.TabIndex = 3;
            this.lblAlert.Text = "Alerts Manager";
            // 
            // lblts
            // 
            this.lblts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblts.AutoSize = true;
            this.lblts.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblts.Location = new System.Drawing.Point(3, 96);
            this.lblts.Name = "lblts";
            this.lblts.Size = new System.Drawing.Size(114, 14);
            this.lblts.TabIndex = 4;
            this.lblts.Text = "Time && Sales";
            // 
            // lblsymbolmovement
            // 
            this.lblsymbolmovement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblsymbolmovement.AutoSize = true;
            this.lblsymbolmovement.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblsymbolmovement.Location = new System.Drawing.Point(3, 165);
            this.lblsymbolmovement.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblsymbolmovement.Name = "lblsymbolmovement";
            this.lblsymbolmovement.Size = new System.Drawing.Size(117, 14);
            this.lblsymbolmovement.TabIndex = 7;
            this.lblsymbolmovement.Text = "Symbol Movement";
            // 
            // lbllivescanner
            // 
            this.lbllivescanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbllivescanner.AutoSize = true;
            this.lbllivescanner.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lbllivescanner.Location = new System.Drawing.Point(3, 188);
            this.lbllivescanner.Name = "lbllivescanner";
            this.lbllivescanner.Size = new System.Drawing.Size(114, 14);
            this.lbllivescanner.TabIndex = 8;
            this.lbllivescanner.Text = "Live Scanner";
            // 
            // lbltrendscanner
            // 
            this.lbltrendscanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbltrendscanner.AutoSize = true;
            this.lbltrendscanner.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lbltrendscanner.Location = new System.Drawing.Point(3, 211);
            this.lbltrendscanner.Name = "lbltrendscanner";
            this.lbltrendscanner.Size = new System.Drawing.Size(114, 14);
            this.lbltrendscanner.TabIndex = 9;
            this.lbltrendscanner.Text = "Trend Scanner";
            // 
            // lblHeatmap
            // 
            this.lblHeatmap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHeatmap.AutoSize = true;
            this.lblHeatmap.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblHeatmap.Location = new System.Drawing.Point(3, 234);
            this.lblHeatmap.Name = "lblHeatmap";
            this.lblHeatmap.Size = new System.Drawing.Size(114, 14);
            this.lblHeatmap.TabIndex = 10;
            this.lblHeatmap.Text = "Heat Map";
            // 
            // lbleodrpt
            // 
            this.lbleodrpt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbleodrpt.AutoSize = true;
            this.lbleodrpt.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lbleodrpt.Location = new System.Drawing.Point(3, 257);
            this.lbleodrpt.Name = "lbleodrpt";
            this.lbleodrpt.Size = new System.Drawing.Size(114, 14);
            this.lbleodrpt.TabIndex = 12;
            this.lbleodrpt.Text = "EOD Reports";
            // 
            // cboSetAlert
            // 
            this.cboSetAlert.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSetAlert.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cboSetAlert.FormattingEnabled = true;
            this.cboSetAlert.Location = new System.Drawing.Point(120, 46);
            this.cboSetAlert.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.cboSetAlert.Name = "cboSetAlert";
            this.cboSetAlert.Size = new System.Drawing.Size(88, 22);
            this.cboSetAlert.TabIndex = 44;
            this.cboSetAlert.Tag = "FrmAlert";
            // 
            // cboAlertsMng
            // 
            this.cboAlertsMng.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAlertsMng.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cboAlertsMng.FormattingEnabled = true;
            this.cboAlertsMng.Location = new System.Drawing.Point(120, 69);
            this.cboAlertsMng.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.cboAlertsMng.Name = "cboAlertsMng";
            this.cboAlertsMng.Size = new System.Drawing.Size(88, 22);
            this.cboAlertsMng.TabIndex = 23;
            this.cboAlertsMng.Tag = "FrmAlertManager";
            // 
            // cboTandS
            // 
            this.cboTandS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTandS.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cboTandS.FormattingEnabled = true;
            this.cboTandS.Location = new System.Drawing.Point(120, 92);
            this.cboTandS.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.cboTandS.Name = "cboTandS";
            this.cboTandS.Size = new System.Drawing.Size(88, 22);
            this.cboTandS.TabIndex = 24;
            this.cboTandS.Tag = "FrmSymTS";
            // 
            // cboSymMove
            // 
            this.cboSymMove.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSymMove.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cboSymMove.FormattingEnabled = true;
            this.cboSymMove.Location = new System.Drawing.Point(120, 161);
            this.cboSymMove.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.cboSymMove.Name = "cboSymMove";
            this.cboSymMove.Size = new System.Drawing.Size(88, 22);
            this.cboSymMove.TabIndex = 27;
            this.cboSymMove.Tag = "FrmSymlMovement";
            // 
            // cboLiveScanner
            // 
            this.cboLiveScanner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLiveScanner.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cboLiveScanner.FormattingEnabled = true;
            this.cboLiveScanner.Location = new System.Drawing.Point(120, 184);
            this.cboLiveScanner.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.cboLiveScanner.Name = "cboLiveScanner";
            this.cboLiveScanner.Size = new System.Drawing.Size(88, 22);
            this.cboLiveScanner.TabIndex = 28;
            this.cboLiveScanner.Tag = "FrmLiveScanner";
            // 
            // cboTrendscanner
            // 
            this.cboTrendscanner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTrendscanner.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cboTrendscanner.FormattingEnabled = true;
            this.cboTrendscanner.Location = new System.Drawing.Point(120, 207);
            this.cboTrendscanner.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.cboTrendscanner.Name = "cboTrendscanner";
            this.cboTrendscanner.Size = new System.Drawing.Size(88, 22);
            this.cboTrendscanner.TabIndex = 29;
            this.cboTrendscanner.Tag = "FrmTrendScan";
            // 
            // cboheatmap
            // 
            this.cboheatmap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboheatmap.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cboheatmap.FormattingEnabled = true;
            this.cboheatmap.Location = new System.Drawing.Point(120, 230);
            this.cboheatmap.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.cboheatmap.Name = "cboheatmap";
            this.cboheatmap.Size = new System.Drawing.Size(88, 22);
            this.cboheatmap.TabIndex = 30;
            this.cboheatmap.Tag = "FrmHeatMap";
            // 
            // cboEodRpt
            // 
            this.cboEodRpt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEodRpt.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cboEodRpt.FormattingEnabled = true;
            this.cboEodRpt.Location = new System.Drawing.Point(120, 253);
            this.cboEodRpt.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.cboEodRpt.Name = "cboEodRpt";
            this.cboEodRpt.Size = new System.Drawing.Size(88, 22);
            this.cboEodRpt.TabIndex = 32;
            this.cboEodRpt.Tag = "FrmEodReports";
            // 
            // lblIntrarecpveryfall
            // 
            this.lblIntrarecpveryfall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblIntrarecpveryfall.AutoSize = true;
            this.lblIntrarecpveryfall.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblIntrarecpveryfall.Location = new System.Drawing.Point(218, 165);
            this.lblIntrarecpveryfall.Name = "lblIntrarecpveryfall";
            this.lblIntrarecpveryfall.Size = new System.Drawing.Size(114, 14);
            this.lblIntrarecpveryfall.TabIndex = 20;
            this.lblIntrarecpveryfall.Text = "Intra Recovery / Fall";
            // 
            // cboIntraRecFall
            // 
            this.cboIntraRecFall.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIntraRecFall.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cboIntraRecFall.FormattingEnabled = true;
            this.cboIntraRecFall.Location = new System.Drawing.Point(335, 161);
            this.cboIntraRecFall.Margin = new System.Windows.Forms.Padding(0);
            this.cboIntraRecFall.Name = "cboIntraRecFall";
            this.cboIntraRecFall.Size = new System.Drawing.Size(90, 22);
            this.cboIntraRecFall.TabIndex = 40;
            this.cboIntraRecFall.Tag = "FrmIntradayHL";
            // 
            // lblopenhighlow
            // 
            this.lblopenhighlow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblopenhighlow.AutoSize = true;
            this.lblopenhighlow.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblopenhighlow.Location = new System.Drawing.Point(218, 188);
            this.lblopenhighlow.Name = "lblopenhighlow";
            this.lblopenhighlow.Size = new System.Drawing.Size(114, 14);
            this.lblopenhighlow.TabIndex = 19;
            this.lblopenhighlow.Text = "Open Vs High Low";
            // 
            // cboOpenHL
            // 
            this.cboOpenHL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOpenHL.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cboOpenHL.FormattingEnabled = true;
            this.cboOpenHL.Location = new System.Drawing.Point(335, 184);
            this.cboOpenHL.Margin = new System.Windows.Forms.Padding(0);
            this.cboOpenHL.Name = "cboOpenHL";
            this.cboOpenHL.Size = new System.Drawing.Size(90, 22);
            this.cboOpenHL.TabIndex = 39;
            this.cboOpenHL.Tag = "FrmOhlWatch";
            // 
            // lblrssymbolwatch
            // 
            this.lblrssymbolwatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblrssymbolwatch.AutoSize = true;
            this.lblrssymbolwatch.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblrssymbolwatch.Location = new System.Drawing.Point(218, 211);
            this.lblrssymbolwatch.Name = "lblrssymbolwatch";
            this.lblrssymbolwatch.Size = new System.Drawing.Size(114, 14);
            this.lblrssymbolwatch.TabIndex = 17;
            this.lblrssymbolwatch.Text = "R && S Symbol Watch";
            // 
            // cboRSsymWatch
            // 
            this.cboRSsymWatch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRSsymWatch.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cboRSsymWatch.FormattingEnabled = true;
            this.cboRSsymWatch.Location = new System.Drawing.Point(335, 207);
            this.cboRSsymWatch.Margin = new System.Windows.Forms.Padding(0);
            this.cboRSsymWatch.Name = "cboRSsymWatch";
            this.cboRSsymWatch.Size = new System.Drawing.Size(90, 22);
            this.cboRSsymWatch.TabIndex = 37;
            this.cboRSsymWatch.Tag = "FrmRSLevels";
            // 
            // cboMarketMeter
            // 
            this.cboMarketMeter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMarketMeter.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cboMarketMeter.FormattingEnabled = true;
            this.cboMarketMeter.Location = new System.Drawing.Point(335, 230);
            this.cboMarketMeter.Margin = new System.Windows.Forms.Padding(0);
            this.cboMarketMeter.Name = "cboMarketMeter";
            this.cboMarketMeter.Size = new System.Drawing.Size(90, 22);
            this.cboMarketMeter.TabIndex = 31;
            this.cboMarketMeter.Tag = "FrmMarketMeter";
            // 
            // lblmarketmeter
            // 
            this.lblmarketmeter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblmarketmeter.AutoSize = true;
            this.lblmarketmeter.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblmarketmeter.Location = new System.Drawing.Point(218, 234);
            this.lblmarketmeter.Name = "lblmarketmeter";
            this.lblmarketmeter.Size = new System.Drawing.Size(114, 14);
            this.lblmarketmeter.TabIndex = 11;
            this.lblmarketmeter.Text = "Market Meter";
            // 
            // lblmktdynamics
            // 
            this.lblmktdynamics.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblmktdynamics.AutoSize = true;
            this.lblmktdynamics.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblmktdynamics.Location = new System.Drawing.Point(218, 257);
            this.lblmktdynamics.Name = "lblmktdynamics";
            this.lblmktdynamics.Size = new System.Drawing.Size(114, 14);
            this.lblmktdynamics.TabIndex = 14;
            this.lblmktdynamics.Text = "Market Dynamics";
            // 
            // cboMktDynamics
            // 
            this.cboMktDynamics.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMktDynamics.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cboMktDynamics.FormattingEnabled = true;
            this.cboMktDynamics.Location = new System.Drawing.Point(335, 253);
            this.cboMktDynamics.Margin = new System.Windows.Forms.Padding(0);
            this.cboMktDynamics.Name = "cboMktDynamics";
            this.cboMktDynamics.Size = new System.Drawing.Size(90, 22);
            this.cboMktDynamics.TabIndex = 34;
            this.cboMktDynamics.Tag = "FrmMarketDynamics";
            // 
            // lblindexmeter
            // 
            this.lblindexmeter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblindexmeter.AutoSize = true;
            this.lblindexmeter.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblindexmeter.Location = new System.Drawing.Point(3, 280);
            this.lblindexmeter.Name = "lblindexmeter";
            this.lblindexmeter.Size = new System.Drawing.Size(114, 14);
            this.lblindexmeter.TabIndex = 18;
            this.lblindexmeter.Text = "Index Meter";
            // 
            // cboIdxMeter
            // 
            this.cboIdxMeter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIdxMeter.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cboIdxMeter.FormattingEnabled = true;
            this.cboIdxMeter.Location = new System.Drawing.Point(120, 276);
            this.cboIdxMeter.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.cboIdxMeter.Name = "cboIdxMeter";
            this.cboIdxMeter.Size = new System.Drawing.Size(88, 22);
            this.cboIdxMeter.TabIndex = 38;
            this.cboIdxMeter.Tag = "FrmSectorMeter";
            // 
            // cboUnusualVol
            // 
            this.cboUnusualVol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUnusualVol.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cboUnusualVol.FormattingEnabled = true;
            this.cboUnusualVol.Location = new System.Drawing.Point(335, 276);
            this.cboUnusualVol.Margin = new System.Windows.Forms.Padding(0);
            this.cboUnusualVol.Name = "cboUnusualVol";
            this.cboUnusualVol.Size = new System.Drawing.Size(90, 22);
            this.cboUnusualVol.TabIndex = 49;
            this.cboUnusualVol.Tag = "FrmUnusualVol";
            // 
            // lblUnVol
            // 
            this.lblUnVol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUnVol.AutoSize = true;
            this.lblUnVol.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblUnVol.Location = new System.Drawing.Point(218, 280);
            this.lblUnVol.Name = "lblUnVol";
            this.lblUnVol.Size = new System.Drawing.Size(114, 14);
            this.lblUnVol.TabIndex = 50;
            this.lblUnVol.Text = "Unusual Volume";
            // 
            // lbltssummary
            // 
            this.lbltssummary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbltssummary.AutoSize = true;
            this.lbltssummary.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lbltssummary.Location = new System.Drawing.Point(3, 142);
            this.lbltssummary.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lbltssummary.Name = "lbltssummary";
            this.lbltssummary.Size = new System.Drawing.Size(117, 14);
            this.lbltssummary.TabIndex = 6;
            this.lbltssummary.Text = "Time && Sales Summary";
            // 
            // lbltsfilter
            // 
            this.lbltsfilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbltsfilter.AutoSize = true;
            this.lbltsfilter.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lbltsfilter.Location = new System.Drawing.Point(3, 119);
            this.lbltsfilter.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lbltsfilter.Name = "lbltsfilter";
            this.lbltsfilter.Size = new System.Drawing.Size(117, 14);
            this.lbltsfilter.TabIndex = 41;
            this.lbltsfilter.Text = "Time && Sales Filter";
            // 
            // cboTandSfilter
            // 
            this.cboTandSfilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTandSfilter.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cboTandSfilter.FormattingEnabled = true;
            this.cboTandSfilter.Location = new System.Drawing.Point(120, 115);
            this.cboTandSfilter.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.cboTandSfilter.Name = "cboTandSfilter";
            this.cboTandSfilter.Size = new System.Drawing.Size(88, 22);
            this.cboTandSfilter.TabIndex = 25;
            this.cboTandSfilter.Tag = "FrmCTXTSFilter";
            // 
            // cboTandSsum
            // 
            this.cboTandSsum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTandSsum.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cboTandSsum.FormattingEnabled = true;
            this.cboTandSsum.Location = new System.Drawing.Point(120, 138);
            this.cboTandSsum.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.cboTandSsum.Name = "cboTandSsum";
            this.cboTandSsum.Size = new System.Drawing.Size(88, 22);
            this.cboTandSsum.TabIndex = 26;
            this.cboTandSsum.Tag = "FrmCTXTSSummary";
            // 
            // ShortCutKeyMgr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "Features";
            this.Size = new System.Drawing.Size(425, 338);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Core.CTableLayoutPanel tableLayoutPanel1;
        private Core.CLabel lblfeaturelist;
        private Core.CLabel lblActiveContracts;
        private Core.CLabel lblChart;
        private Core.CLabel lblAlert;
        private Core.CLabel lblts;
        private Core.CLabel lbltssummary;
        private Core.CLabel lblsymbolmovement;
        private Core.CLabel lbllivescanner;
        private Core.CLabel lbltrendscanner;
        private Core.CLabel lblHeatmap;
        private Core.CLabel lblmarketmeter;
        private Core.CLabel lbleodrpt;
        private Core.CLabel lblfnoworksheet;
        private Core.CLabel lblmktdynamics;
        private Core.CLabel lblfuturespread;
        private Core.CLabel lblrollover;
        private Core.CLabel lblrssymbolwatch;
        private Core.CLabel lblindexmeter;
        private Core.CLabel lblopenhighlow;
        private System.Windows.Forms.ComboBox cboActiveContracts;
        private System.Windows.Forms.ComboBox cmbChart;
        private System.Windows.Forms.ComboBox cboAlertsMng;
        private System.Windows.Forms.ComboBox cboTandS;
        private System.Windows.Forms.ComboBox cboTandSfilter;
        private System.Windows.Forms.ComboBox cboTandSsum;
        private System.Windows.Forms.ComboBox cboSymMove;
        private System.Windows.Forms.ComboBox cboLiveScanner;
        private System.Windows.Forms.ComboBox cboTrendscanner;
        private System.Windows.Forms.ComboBox cboheatmap;
        private System.Windows.Forms.ComboBox cboMarketMeter;
        private System.Windows.Forms.ComboBox cboEodRpt;
        private System.Windows.Forms.ComboBox cboFnOwrksheet;
        private System.Windows.Forms.ComboBox cboMktDynamics;
        private System.Windows.Forms.ComboBox cboFutSpread;
        private System.Windows.Forms.ComboBox cboRollOver;
        private System.Windows.Forms.ComboBox cboRSsymWatch;
        private System.Windows.Forms.ComboBox cboIdxMeter;
        private System.Windows.Forms.ComboBox cboOpenHL;
        private Core.CLabel lbltsfilter;
        private Core.CLabel lblIntrarecpveryfall;
        private System.Windows.Forms.ComboBox cboIntraRecFall;
        private Core.CFlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnsubmit;
        private System.Windows.Forms.Button btncancel;
        private System.Windows.Forms.ComboBox cboSetAlert;
        private Core.CLabel lblSetAlert;
        private Core.CLabel lblOption;
        private Core.CLabel lblFut;
        private System.Windows.Forms.ComboBox cboOptions;
        private System.Windows.Forms.ComboBox cboFuture;
        private System.Windows.Forms.ComboBox cboUnusualVol;
        private Core.CLabel lblUnVol;
    }
}

#pragma warning restore 1591
