namespace Prog
{

    /// <summary>
    /// Symbol meter form
    /// </summary>
    partial class FrmSymbolMeter : Core.WSForm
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
            this.sptGroups = new System.Windows.Forms.SplitContainer();
            this.tvIndices = new System.Windows.Forms.TreeView();
            this.clbSymbols = new System.Windows.Forms.CheckedListBox();
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel();
            this.labelSymbol = new Core.CLabel();
            this.tableLayoutPanel10 = new Core.CTableLayoutPanel();
            this.detailsTableLayoutPanel = new Core.CTableLayoutPanel();
            this.lblSymbolName = new Core.CLabel();
            this.tableLayoutPanel3 = new Core.CTableLayoutPanel();
            this.labelPrice = new Core.CLabel();
            this.labelLTTimeValue = new Core.CLabel();
            this.labelLTTime = new Core.CLabel();
            this.labelClose = new Core.CLabel();
            this.labelLow = new Core.CLabel();
            this.labelCloseValue = new Core.CLabel();
            this.labelChg = new Core.CLabel();
            this.labelPriceValue = new Core.CLabel();
            this.labelLowValue = new Core.CLabel();
            this.labelHigh = new Core.CLabel();
            this.labelOpen = new Core.CLabel();
            this.labelChgPCValue = new Core.CLabel();
            this.labelVolumeValue = new Core.CLabel();
            this.labelVolume = new Core.CLabel();
            this.labelHighValue = new Core.CLabel();
            this.labelOpenValue = new Core.CLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.symbolMeter = new Prog.SymbolMeter.SymbolMeter();
            this.sptGroups.Panel1.SuspendLayout();
            this.sptGroups.Panel2.SuspendLayout();
            this.sptGroups.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.detailsTableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();

            // 
            // sptGroups
            // 
            this.sptGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptGroups.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sptGroups.Location = new System.Drawing.Point(0, 0);
            this.sptGroups.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.sptGroups.Name = "sptGroups";
            this.sptGroups.Orientation = System.Windows.Forms.Orientation.Horizontal;

            // 
            // sptGroups.Panel1
            // 
            this.sptGroups.Panel1.Controls.Add(this.tvIndices);

            // 
            // sptGroups.Panel2
            // 
            this.sptGroups.Panel2.Controls.Add(this.clbSymbols);
            this.sptGroups.Size = new System.Drawing.Size(100, 459);
            this.sptGroups.SplitterDistance = 115;
            this.sptGroups.TabIndex = 9;

            // 
            // tvIndices
            //  
            this.tvIndices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvIndices.Location = new System.Drawing.Point(0, 0);
            this.tvIndices.Name = "tvIndices";
            this.tvIndices.Size = new System.Drawing.Size(100, 165);
            this.tvIndices.TabIndex = 0;
            this.tvIndices.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvIndices_AfterSelect);
            //
            // clbSymbols
            //           
            this.clbSymbols.CheckOnClick = true;
            this.clbSymbols.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbSymbols.Font = new System.Drawing.Font("Arial", 7f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clbSymbols.FormattingEnabled = true;
            this.clbSymbols.Location = new System.Drawing.Point(0, 0);
            this.clbSymbols.Name = "clbSymbols";
            this.clbSymbols.Size = new System.Drawing.Size(100, 290);
            this.clbSymbols.Sorted = true;
            this.clbSymbols.TabIndex = 0;
            this.clbSymbols.MouseClick += new System.Windows.Forms.MouseEventHandler(this.clbSymbols_MouseClick);
            this.clbSymbols.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbSymbols_ItemCheck);

            // 
            // timerUpdate
            // 
            this.timerUpdate.Enabled = true;
            this.timerUpdate.Interval = 2000;
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);

            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.labelSymbol, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel1.TabIndex = 0;

            // 
            // labelSymbol
            // 
            this.labelSymbol.AutoSize = true;
            this.labelSymbol.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSymbol.Location = new System.Drawing.Point(3, 0);
            this.labelSymbol.Name = "labelSymbol";
            this.labelSymbol.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.labelSymbol.Size = new System.Drawing.Size(85, 20);
            this.labelSymbol.TabIndex = 8;
            this.labelSymbol.Text = "Symbol Name";

            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.ColumnCount = 8;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.06625F));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.07136F));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.49009F));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.07136F));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.98879F));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.07136F));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.18776F));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.05302F));
            this.tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel10.Location = new System.Drawing.Point(3, 23);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.RowCount = 2;
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel10.Size = new System.Drawing.Size(783, 40);
            this.tableLayoutPanel10.TabIndex = 9;

            // 
            // detailsTableLayoutPanel
            // 
            this.detailsTableLayoutPanel.ColumnCount = 1;
            this.detailsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.detailsTableLayoutPanel.Controls.Add(this.lblSymbolName, 0, 0);
            this.detailsTableLayoutPanel.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.detailsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.detailsTableLayoutPanel.Location = new System.Drawing.Point(0, 404);
            this.detailsTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.detailsTableLayoutPanel.Name = "detailsTableLayoutPanel";
            this.detailsTableLayoutPanel.RowCount = 2;
            this.detailsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.detailsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.detailsTableLayoutPanel.Size = new System.Drawing.Size(611, 55);
            this.detailsTableLayoutPanel.TabIndex = 28;
            this.detailsTableLayoutPanel.Visible = false;

            // 
            // lblSymbolName
            // 
            this.lblSymbolName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSymbolName.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSymbolName.Location = new System.Drawing.Point(0, 0);
            this.lblSymbolName.Margin = new System.Windows.Forms.Padding(0);
            this.lblSymbolName.Name = "lblSymbolName";
            this.lblSymbolName.Size = new System.Drawing.Size(611, 17);
            this.lblSymbolName.TabIndex = 8;
            this.lblSymbolName.Text = "Select the symbol";
            this.lblSymbolName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Outset;
            this.tableLayoutPanel3.ColumnCount = 8;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel3.Controls.Add(this.labelPrice, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.labelLTTimeValue, 7, 1);
            this.tableLayoutPanel3.Controls.Add(this.labelLTTime, 6, 1);
            this.tableLayoutPanel3.Controls.Add(this.labelClose, 4, 1);
            this.tableLayoutPanel3.Controls.Add(this.labelLow, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.labelCloseValue, 5, 1);
            this.tableLayoutPanel3.Controls.Add(this.labelChg, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.labelPriceValue, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.labelLowValue, 3, 1);
            this.tableLayoutPanel3.Controls.Add(this.labelHigh, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.labelOpen, 4, 0);
            this.tableLayoutPanel3.Controls.Add(this.labelChgPCValue, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.labelVolumeValue, 7, 0);
            this.tableLayoutPanel3.Controls.Add(this.labelVolume, 6, 0);
            this.tableLayoutPanel3.Controls.Add(this.labelHighValue, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.labelOpenValue, 5, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 17);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(611, 38);
            this.tableLayoutPanel3.TabIndex = 9;

            // 
            // labelPrice
            // 
            this.labelPrice.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelPrice.AutoEllipsis = true;
            this.labelPrice.AutoSize = true;
            this.labelPrice.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPrice.Location = new System.Drawing.Point(2, 3);
            this.labelPrice.Margin = new System.Windows.Forms.Padding(0);
            this.labelPrice.Name = "labelPrice";
            this.labelPrice.Size = new System.Drawing.Size(35, 14);
            this.labelPrice.TabIndex = 18;
            this.labelPrice.Text = "Price";
            this.labelPrice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // labelLTTimeValue
            // 
            this.labelLTTimeValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelLTTimeValue.AutoEllipsis = true;
            this.labelLTTimeValue.AutoSize = true;
            this.labelLTTimeValue.Location = new System.Drawing.Point(516, 22);
            this.labelLTTimeValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelLTTimeValue.Name = "labelLTTimeValue";
            this.labelLTTimeValue.Size = new System.Drawing.Size(13, 14);
            this.labelLTTimeValue.TabIndex = 27;
            this.labelLTTimeValue.Text = "0";
            this.labelLTTimeValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // 
            // labelLTTime
            // 
            this.labelLTTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelLTTime.AutoEllipsis = true;
            this.labelLTTime.AutoSize = true;
            this.labelLTTime.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLTTime.Location = new System.Drawing.Point(434, 22);
            this.labelLTTime.Margin = new System.Windows.Forms.Padding(0);
            this.labelLTTime.Name = "labelLTTime";
            this.labelLTTime.Size = new System.Drawing.Size(55, 14);
            this.labelLTTime.TabIndex = 14;
            this.labelLTTime.Text = "L T Time";
            this.labelLTTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // labelClose
            // 
            this.labelClose.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelClose.AutoEllipsis = true;
            this.labelClose.AutoSize = true;
            this.labelClose.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelClose.Location = new System.Drawing.Point(290, 22);
            this.labelClose.Margin = new System.Windows.Forms.Padding(0);
            this.labelClose.Name = "labelClose";
            this.labelClose.Size = new System.Drawing.Size(39, 14);
            this.labelClose.TabIndex = 12;
            this.labelClose.Text = "Close";
            this.labelClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // labelLow
            // 
            this.labelLow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelLow.AutoEllipsis = true;
            this.labelLow.AutoSize = true;
            this.labelLow.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLow.Location = new System.Drawing.Point(146, 22);
            this.labelLow.Margin = new System.Windows.Forms.Padding(0);
            this.labelLow.Name = "labelLow";
            this.labelLow.Size = new System.Drawing.Size(31, 14);
            this.labelLow.TabIndex = 13;
            this.labelLow.Text = "Low";
            this.labelLow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // labelCloseValue
            // 
            this.labelCloseValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelCloseValue.AutoEllipsis = true;
            this.labelCloseValue.AutoSize = true;
            this.labelCloseValue.Location = new System.Drawing.Point(342, 22);
            this.labelCloseValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelCloseValue.Name = "labelCloseValue";
            this.labelCloseValue.Size = new System.Drawing.Size(28, 14);
            this.labelCloseValue.TabIndex = 22;
            this.labelCloseValue.Text = "0.00";
            this.labelCloseValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // 
            // labelChg
            // 
            this.labelChg.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelChg.AutoEllipsis = true;
            this.labelChg.AutoSize = true;
            this.labelChg.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelChg.Location = new System.Drawing.Point(2, 22);
            this.labelChg.Margin = new System.Windows.Forms.Padding(0);
            this.labelChg.Name = "labelChg";
            this.labelChg.Size = new System.Drawing.Size(29, 14);
            this.labelChg.TabIndex = 16;
            this.labelChg.Text = "Chg";
            this.labelChg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // labelPriceValue
            // 
            this.labelPriceValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelPriceValue.AutoEllipsis = true;
            this.labelPriceValue.AutoSize = true;
            this.labelPriceValue.Location = new System.Drawing.Point(54, 3);
            this.labelPriceValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelPriceValue.Name = "labelPriceValue";
            this.labelPriceValue.Size = new System.Drawing.Size(28, 14);
            this.labelPriceValue.TabIndex = 26;
            this.labelPriceValue.Text = "0.00";
            this.labelPriceValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // 
            // labelLowValue
            // 
            this.labelLowValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelLowValue.AutoEllipsis = true;
            this.labelLowValue.AutoSize = true;
            this.labelLowValue.Location = new System.Drawing.Point(198, 22);
            this.labelLowValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelLowValue.Name = "labelLowValue";
            this.labelLowValue.Size = new System.Drawing.Size(28, 14);
            this.labelLowValue.TabIndex = 23;
            this.labelLowValue.Text = "0.00";
            this.labelLowValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // 
            // labelHigh
            // 
            this.labelHigh.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelHigh.AutoEllipsis = true;
            this.labelHigh.AutoSize = true;
            this.labelHigh.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHigh.Location = new System.Drawing.Point(146, 3);
            this.labelHigh.Margin = new System.Windows.Forms.Padding(0);
            this.labelHigh.Name = "labelHigh";
            this.labelHigh.Size = new System.Drawing.Size(31, 14);
            this.labelHigh.TabIndex = 19;
            this.labelHigh.Text = "High";
            this.labelHigh.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // labelOpen
            // 
            this.labelOpen.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelOpen.AutoEllipsis = true;
            this.labelOpen.AutoSize = true;
            this.labelOpen.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOpen.Location = new System.Drawing.Point(290, 3);
            this.labelOpen.Margin = new System.Windows.Forms.Padding(0);
            this.labelOpen.Name = "labelOpen";
            this.labelOpen.Size = new System.Drawing.Size(36, 14);
            this.labelOpen.TabIndex = 17;
            this.labelOpen.Text = "Open";
            this.labelOpen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // labelChgPCValue
            // 
            this.labelChgPCValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelChgPCValue.AutoEllipsis = true;
            this.labelChgPCValue.AutoSize = true;
            this.labelChgPCValue.Location = new System.Drawing.Point(54, 22);
            this.labelChgPCValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelChgPCValue.Name = "labelChgPCValue";
            this.labelChgPCValue.Size = new System.Drawing.Size(28, 14);
            this.labelChgPCValue.TabIndex = 20;
            this.labelChgPCValue.Text = "0.00";
            this.labelChgPCValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // 
            // labelVolumeValue
            // 
            this.labelVolumeValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelVolumeValue.AutoEllipsis = true;
            this.labelVolumeValue.AutoSize = true;
            this.labelVolumeValue.Location = new System.Drawing.Point(516, 3);
            this.labelVolumeValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelVolumeValue.Name = "labelVolumeValue";
            this.labelVolumeValue.Size = new System.Drawing.Size(28, 14);
            this.labelVolumeValue.TabIndex = 25;
            this.labelVolumeValue.Text = "0.00";
            this.labelVolumeValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // 
            // labelVolume
            // 
            this.labelVolume.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelVolume.AutoEllipsis = true;
            this.labelVolume.AutoSize = true;
            this.labelVolume.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVolume.Location = new System.Drawing.Point(434, 3);
            this.labelVolume.Margin = new System.Windows.Forms.Padding(0);
            this.labelVolume.Name = "labelVolume";
            this.labelVolume.Size = new System.Drawing.Size(50, 14);
            this.labelVolume.TabIndex = 15;
            this.labelVolume.Text = "Volume";
            this.labelVolume.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // labelHighValue
            // 
            this.labelHighValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelHighValue.AutoEllipsis = true;
            this.labelHighValue.AutoSize = true;
            this.labelHighValue.Location = new System.Drawing.Point(198, 3);
            this.labelHighValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelHighValue.Name = "labelHighValue";
            this.labelHighValue.Size = new System.Drawing.Size(28, 14);
            this.labelHighValue.TabIndex = 21;
            this.labelHighValue.Text = "0.00";
            this.labelHighValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // 
            // labelOpenValue
            // 
            this.labelOpenValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelOpenValue.AutoEllipsis = true;
            this.labelOpenValue.AutoSize = true;
            this.labelOpenValue.Location = new System.Drawing.Point(342, 3);
            this.labelOpenValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelOpenValue.Name = "labelOpenValue";
            this.labelOpenValue.Size = new System.Drawing.Size(28, 14);
            this.labelOpenValue.TabIndex = 24;
            this.labelOpenValue.Text = "0.00";
            this.labelOpenValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer1.Name = "splitContainer1";

            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.sptGroups);

            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.symbolMeter);
            this.splitContainer1.Panel2.Controls.Add(this.detailsTableLayoutPanel);
            this.splitContainer1.Size = new System.Drawing.Size(715, 459);
            this.splitContainer1.SplitterDistance = 100;
            this.splitContainer1.TabIndex = 5;

            // 
            // symbolMeter
            // 
            this.symbolMeter.BackColor = System.Drawing.Color.Black;
            this.symbolMeter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.symbolMeter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.symbolMeter.Location = new System.Drawing.Point(0, 0);
            this.symbolMeter.Margin = new System.Windows.Forms.Padding(0);
            this.symbolMeter.Name = "symbolMeter";
            this.symbolMeter.Size = new System.Drawing.Size(611, 404);
            this.symbolMeter.TabIndex = 0;

            // 
            // FrmSymbolMeter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(715, 459);
            this.Controls.Add(this.splitContainer1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmSymbolMeter";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSymbolMeter_FormClosing);
            this.sptGroups.Panel1.ResumeLayout(false);
            this.sptGroups.Panel2.ResumeLayout(false);
            this.sptGroups.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.detailsTableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Timer timerUpdate;

        private System.Windows.Forms.SplitContainer sptGroups;
        private System.Windows.Forms.TreeView tvIndices;
        private System.Windows.Forms.CheckedListBox clbSymbols;

        private Core.CTableLayoutPanel tableLayoutPanel1;
        private Core.CLabel labelSymbol;
        private Core.CTableLayoutPanel tableLayoutPanel10;

        private Core.CTableLayoutPanel detailsTableLayoutPanel;
        private Core.CLabel lblSymbolName;
        private Core.CTableLayoutPanel tableLayoutPanel3;
        
        private Core.CLabel labelPrice;
        private Core.CLabel labelLTTimeValue;
        private Core.CLabel labelLTTime;
        private Core.CLabel labelClose;
        private Core.CLabel labelLow;
        private Core.CLabel labelCloseValue;
        private Core.CLabel labelChg;
        private Core.CLabel labelPriceValue;
        private Core.CLabel labelLowValue;
        private Core.CLabel labelHigh;
        private Core.CLabel labelOpen;
        private Core.CLabel labelChgPCValue;
        private Core.CLabel labelVolumeValue;
        private Core.CLabel labelVolume;
        private Core.CLabel labelHighValue;
        private Core.CLabel labelOpenValue;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private SymbolMeter.SymbolMeter symbolMeter;
    }
}
