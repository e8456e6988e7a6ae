namespace MeltaLor
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Core;

    public partial class OrderBookUC
    {
        private IContainer components = null;
        private CTableLayoutPanel tableLayoutPanel1;
        private Button btnModify;
        private Button btnCancel;
        private Button btnDetail;
        private CTableLayoutPanel tableLayoutPanel2;
        private CLabel lblExchange;
        private CLabel lblClientCode;
        private CLabel lblSegment;
        private CLabel lblProduct;
        private CLabel lblSymbol;
        private ComboBox cboExchange;
        private ComboBox cboSegment;
        private ComboBox cboProduct;
        private TextBox txtSymbol;
        private CLabel lblOrderStatus;
        private ComboBox cboOrderstatus;
        private CLabel lblExpiryDate;
        private ComboBox cboExpiryDate;
        private CLabel lblOptionType;
        private ComboBox cboOptionType;
        private Button btnClear;
        private Button btnExportToExcel;
        private CDataGridView dataGridViewOrderBook;
        private CLabel lblInstrument;
        private ComboBox cboInstrument;
        private Core.CPanel pnlImage;
        internal Button btnApply;
        private Button btnRefresh;
        private Core.CTableLayoutPanel tableLayoutPanel3;
        private Core.CLabel lblbuypendingqty;
        private Core.CLabel lblBuypendingqtyvalue;
        private Core.CLabel lblSellpendingqty;
        private Core.CLabel lblSellpendingqtyvalue;
        private Core.CLabel lblBuyQty;
        private Core.CLabel lblBuyqtyValue;
        private Core.CLabel lblSellqty;
        private Core.CLabel lblsellqtyvalue;
        private Core.CLabel lblItems;
        private Core.CPanel pnlCust;
        private System.Windows.Forms.ComboBox cboClientID;
        private CDataGridView datagridviewTraded;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private CPanel cPanel1;
        private Core.CButton btncancelall;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cPanel1 = new CPanel(this.components);
            this.tableLayoutPanel2 = new Core.CTableLayoutPanel(this.components);
            this.cboClientID = new System.Windows.Forms.ComboBox();
            this.pnlCust = new Core.CPanel();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.tableLayoutPanel3 = new Core.CTableLayoutPanel(this.components);
            this.lblbuypendingqty = new Core.CLabel();
            this.lblBuypendingqtyvalue = new Core.CLabel();
            this.lblSellpendingqty = new Core.CLabel();
            this.lblSellpendingqtyvalue = new Core.CLabel();
            this.lblBuyQty = new Core.CLabel();
            this.lblBuyqtyValue = new Core.CLabel();
            this.lblSellqty = new Core.CLabel();
            this.lblsellqtyvalue = new Core.CLabel();
            this.btnModify = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblItems = new Core.CLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dataGridViewOrderBook = new CDataGridView();
            this.datagridviewTraded = new CDataGridView();
            this.btnDetail = new System.Windows.Forms.Button();
            this.btncancelall = new Core.CButton();
            this.lblExchange = new Core.CLabel();
            this.lblClientCode = new Core.CLabel();
            this.lblSegment = new Core.CLabel();
            this.lblProduct = new Core.CLabel();
            this.cboExchange = new System.Windows.Forms.ComboBox();
            this.cboSegment = new System.Windows.Forms.ComboBox();
            this.cboProduct = new System.Windows.Forms.ComboBox();
            this.lblOrderStatus = new Core.CLabel();
            this.cboOrderstatus = new System.Windows.Forms.ComboBox();
            this.cboOptionType = new System.Windows.Forms.ComboBox();
            this.lblOptionType = new Core.CLabel();
            this.cboExpiryDate = new System.Windows.Forms.ComboBox();
            this.lblExpiryDate = new Core.CLabel();
            this.txtSymbol = new System.Windows.Forms.TextBox();
            this.lblSymbol = new Core.CLabel();
            this.lblInstrument = new Core.CLabel();
            this.cboInstrument = new System.Windows.Forms.ComboBox();
            this.pnlImage = new Core.CPanel();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnExportToExcel = new System.Windows.Forms.Button();
            this.cPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOrderBook)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datagridviewTraded)).BeginInit();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.AutoScroll = true;
            this.cPanel1.Controls.Add(this.tableLayoutPanel2);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel1.Location = new System.Drawing.Point(3, 3);
            this.cPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(1055, 427);
            this.cPanel1.TabIndex = 2;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tableLayoutPanel2.ColumnCount = 13;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 81F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 89F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 129F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 86F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tableLayoutPanel2.Controls.Add(this.cboClientID, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.pnlCust, 12, 1);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel1, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblExchange, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblClientCode, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblSegment, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblProduct, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.cboExchange, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.cboSegment, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.cboProduct, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblOrderStatus, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.cboOrderstatus, 7, 0);
            this.tableLayoutPanel2.Controls.Add(this.cboOptionType, 9, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblOptionType, 8, 1);
            this.tableLayoutPanel2.Controls.Add(this.cboExpiryDate, 7, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblExpiryDate, 6, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtSymbol, 5, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblSymbol, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblInstrument, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.cboInstrument, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.pnlImage, 12, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnApply, 8, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnRefresh, 9, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnClear, 10, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnExportToExcel, 10, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1055, 427);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // cboClientID
            // 
            this.cboClientID.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cboClientID.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboClientID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboClientID.DropDownWidth = 100;
            this.cboClientID.FormattingEnabled = true;
            this.cboClientID.Location = new System.Drawing.Point(81, 26);
            this.cboClientID.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.cboClientID.Name = "cboClientID";
            this.cboClientID.Size = new System.Drawing.Size(78, 22);
            this.cboClientID.Sorted = true;
            this.cboClientID.TabIndex = 25;
            this.cboClientID.SelectedIndexChanged += new System.EventHandler(this.cboClientId_SelectedIndexChanged);
            // 
            // pnlCust
            // 
            this.pnlCust.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.pnlCust.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCust.Location = new System.Drawing.Point(1015, 26);
            this.pnlCust.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.pnlCust.Name = "pnlCust";
            this.pnlCust.Size = new System.Drawing.Size(37, 23);
            this.pnlCust.TabIndex = 24;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel2.SetColumnSpan(this.tableLayoutPanel1, 13);
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 67F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 77F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 88F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 92F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 651F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnModify, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblItems, 5, 2);
            this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnDetail, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.btncancelall, 2, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 50);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1055, 377);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tableLayoutPanel3.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel3.ColumnCount = 8;
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel3, 6);
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.lblbuypendingqty, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblBuypendingqtyvalue, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblSellpendingqty, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblSellpendingqtyvalue, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblBuyQty, 4, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblBuyqtyValue, 5, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblSellqty, 6, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblsellqtyvalue, 7, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 356);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(1055, 21);
            this.tableLayoutPanel3.TabIndex = 4;
            // 
            // lblbuypendingqty
            // 
            this.lblbuypendingqty.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblbuypendingqty.AutoSize = true;
            this.lblbuypendingqty.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblbuypendingqty.ForeColor = System.Drawing.Color.Black;
            this.lblbuypendingqty.Location = new System.Drawing.Point(4, 3);
            this.lblbuypendingqty.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblbuypendingqty.Name = "lblbuypendingqty";
            this.lblbuypendingqty.Size = new System.Drawing.Size(87, 14);
            this.lblbuypendingqty.TabIndex = 0;
            this.lblbuypendingqty.Text = "Buy Pending Qty";
            // 
            // lblBuypendingqtyvalue
            // 
            this.lblBuypendingqtyvalue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBuypendingqtyvalue.AutoSize = true;
            this.lblBuypendingqtyvalue.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBuypendingqtyvalue.ForeColor = System.Drawing.Color.Black;
            this.lblBuypendingqtyvalue.Location = new System.Drawing.Point(112, 3);
            this.lblBuypendingqtyvalue.Margin = new System.Windows.Forms.Padding(0);
            this.lblBuypendingqtyvalue.Name = "lblBuypendingqtyvalue";
            this.lblBuypendingqtyvalue.Size = new System.Drawing.Size(0, 14);
            this.lblBuypendingqtyvalue.TabIndex = 1;
            // 
            // lblSellpendingqty
            // 
            this.lblSellpendingqty.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSellpendingqty.AutoSize = true;
            this.lblSellpendingqty.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSellpendingqty.ForeColor = System.Drawing.Color.Black;
            this.lblSellpendingqty.Location = new System.Drawing.Point(226, 3);
            this.lblSellpendingqty.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblSellpendingqty.Name = "lblSellpendingqty";
            this.lblSellpendingqty.Size = new System.Drawing.Size(85, 14);
            this.lblSellpendingqty.TabIndex = 2;
            this.lblSellpendingqty.Text = "Sell Pending Qty";
            // 
            // lblSellpendingqtyvalue
            // 
            this.lblSellpendingqtyvalue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSellpendingqtyvalue.AutoSize = true;
            this.lblSellpendingqtyvalue.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSellpendingqtyvalue.ForeColor = System.Drawing.Color.Black;
            this.lblSellpendingqtyvalue.Location = new System.Drawing.Point(334, 3);
            this.lblSellpendingqtyvalue.Margin = new System.Windows.Forms.Padding(0);
            this.lblSellpendingqtyvalue.Name = "lblSellpendingqtyvalue";
            this.lblSellpendingqtyvalue.Size = new System.Drawing.Size(0, 14);
            this.lblSellpendingqtyvalue.TabIndex = 3;
            // 
            // lblBuyQty
            // 
            this.lblBuyQty.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBuyQty.AutoSize = true;
            this.lblBuyQty.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBuyQty.ForeColor = System.Drawing.Color.Black;
            this.lblBuyQty.Location = new System.Drawing.Point(445, 3);
            this.lblBuyQty.Margin = new System.Windows.Forms.Padding(0);
            this.lblBuyQty.Name = "lblBuyQty";
            this.lblBuyQty.Size = new System.Drawing.Size(46, 14);
            this.lblBuyQty.TabIndex = 4;
            this.lblBuyQty.Text = "Buy Qty";
            // 
            // lblBuyqtyValue
            // 
            this.lblBuyqtyValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBuyqtyValue.AutoSize = true;
            this.lblBuyqtyValue.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBuyqtyValue.ForeColor = System.Drawing.Color.Black;
            this.lblBuyqtyValue.Location = new System.Drawing.Point(526, 3);
            this.lblBuyqtyValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblBuyqtyValue.Name = "lblBuyqtyValue";
            this.lblBuyqtyValue.Size = new System.Drawing.Size(0, 14);
            this.lblBuyqtyValue.TabIndex = 5;
            // 
            // lblSellqty
            // 
            this.lblSellqty.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSellqty.AutoSize = true;
            this.lblSellqty.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSellqty.ForeColor = System.Drawing.Color.Black;
            this.lblSellqty.Location = new System.Drawing.Point(637, 3);
            this.lblSellqty.Margin = new System.Windows.Forms.Padding(0);
            this.lblSellqty.Name = "lblSellqty";
            this.lblSellqty.Size = new System.Drawing.Size(44, 14);
            this.lblSellqty.TabIndex = 6;
            this.lblSellqty.Text = "Sell Qty";
            // 
            // lblsellqtyvalue
            // 
            this.lblsellqtyvalue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblsellqtyvalue.AutoSize = true;
            this.lblsellqtyvalue.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblsellqtyvalue.ForeColor = System.Drawing.Color.Black;
            this.lblsellqtyvalue.Location = new System.Drawing.Point(718, 3);
            this.lblsellqtyvalue.Margin = new System.Windows.Forms.Padding(0);
            this.lblsellqtyvalue.Name = "lblsellqtyvalue";
            this.lblsellqtyvalue.Size = new System.Drawing.Size(0, 14);
            this.lblsellqtyvalue.TabIndex = 7;
            // 
            // btnModify
            // 
            this.btnModify.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnModify.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnModify.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModify.Location = new System.Drawing.Point(3, 331);
            this.btnModify.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(75, 25);
            this.btnModify.TabIndex = 0;
            this.btnModify.TabStop = false;
            this.btnModify.Text = "Modify";
            this.btnModify.UseVisualStyleBackColor = false;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(83, 331);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(61, 25);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblItems
            // 
            this.lblItems.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblItems.AutoSize = true;
            this.lblItems.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblItems.ForeColor = System.Drawing.Color.Red;
            this.lblItems.Location = new System.Drawing.Point(963, 336);
            this.lblItems.Margin = new System.Windows.Forms.Padding(0);
            this.lblItems.Name = "lblItems";
            this.lblItems.Size = new System.Drawing.Size(92, 14);
            this.lblItems.TabIndex = 5;
            this.lblItems.Text = "* items Count - ";
            // 
            // splitContainer1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.splitContainer1, 6);
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dataGridViewOrderBook);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.datagridviewTraded);
            this.tableLayoutPanel1.SetRowSpan(this.splitContainer1, 2);
            this.splitContainer1.Size = new System.Drawing.Size(1049, 324);
            this.splitContainer1.SplitterDistance = 162;
            this.splitContainer1.TabIndex = 9;
            // 
            // dataGridViewOrderBook
            // 
            this.dataGridViewOrderBook.AllowUserToAddRows = false;
            this.dataGridViewOrderBook.AllowUserToDeleteRows = false;
            this.dataGridViewOrderBook.AllowUserToOrderColumns = true;
            this.dataGridViewOrderBook.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8F);
            this.dataGridViewOrderBook.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewOrderBook.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewOrderBook.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.DarkGray;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewOrderBook.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewOrderBook.ColumnHeadersHeight = 24;
            this.dataGridViewOrderBook.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(191)))), ((int)(((byte)(130)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewOrderBook.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewOrderBook.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewOrderBook.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewOrderBook.EnableHeadersVisualStyles = false;
            this.dataGridViewOrderBook.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewOrderBook.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.dataGridViewOrderBook.MultiSelect = false;
            this.dataGridViewOrderBook.Name = "dataGridViewOrderBook";
            this.dataGridViewOrderBook.RowHeadersVisible = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8F);
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.DarkBlue;
            this.dataGridViewOrderBook.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewOrderBook.RowTemplate.Height = 17;
            this.dataGridViewOrderBook.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewOrderBook.ShowCellToolTips = false;
            this.dataGridViewOrderBook.Size = new System.Drawing.Size(1049, 162);
            this.dataGridViewOrderBook.TabIndex = 0;
            this.dataGridViewOrderBook.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridViewOrderBook_CellPainting);
            this.dataGridViewOrderBook.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewOrderBook_ColumnHeaderMouseClick);
            this.dataGridViewOrderBook.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dataGridViewOrderBook_RowStateChanged);
            this.dataGridViewOrderBook.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewOrderBook_KeyDown);
            // 
            // datagridviewTraded
            // 
            this.datagridviewTraded.AllowUserToAddRows = false;
            this.datagridviewTraded.AllowUserToDeleteRows = false;
            this.datagridviewTraded.AllowUserToOrderColumns = true;
            this.datagridviewTraded.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8F);
            this.datagridviewTraded.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.datagridviewTraded.BackgroundColor = System.Drawing.Color.White;
            this.datagridviewTraded.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.DarkGray;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.datagridviewTraded.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.datagridviewTraded.ColumnHeadersHeight = 24;
            this.datagridviewTraded.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(191)))), ((int)(((byte)(130)))));
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.datagridviewTraded.DefaultCellStyle = dataGridViewCellStyle7;
            this.datagridviewTraded.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datagridviewTraded.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.datagridviewTraded.EnableHeadersVisualStyles = false;
            this.datagridviewTraded.Location = new System.Drawing.Point(0, 0);
            this.datagridviewTraded.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.datagridviewTraded.MultiSelect = false;
            this.datagridviewTraded.Name = "datagridviewTraded";
            this.datagridviewTraded.RowHeadersVisible = false;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8F);
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.DarkBlue;
            this.datagridviewTraded.RowsDefaultCellStyle = dataGridViewCellStyle8;
            this.datagridviewTraded.RowTemplate.Height = 17;
            this.datagridviewTraded.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.datagridviewTraded.ShowCellToolTips = false;
            this.datagridviewTraded.Size = new System.Drawing.Size(1049, 158);
            this.datagridviewTraded.TabIndex = 1;
            this.datagridviewTraded.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.datagridviewTraded_CellPainting);
            this.datagridviewTraded.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.datagridviewTraded_ColumnHeaderMouseClick);
            this.datagridviewTraded.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.datagridviewTraded_RowStateChanged);
            this.datagridviewTraded.KeyDown += new System.Windows.Forms.KeyEventHandler(this.datagridviewTraded_KeyDown);
            // 
            // btnDetail
            // 
            this.btnDetail.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnDetail.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDetail.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDetail.Location = new System.Drawing.Point(227, 331);
            this.btnDetail.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.Size = new System.Drawing.Size(75, 25);
            this.btnDetail.TabIndex = 3;
            this.btnDetail.TabStop = false;
            this.btnDetail.Text = "Detail";
            this.btnDetail.UseVisualStyleBackColor = false;
            this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
            // 
            // btncancelall
            // 
            this.btncancelall.ForeColor = System.Drawing.Color.Black;
            this.btncancelall.Location = new System.Drawing.Point(150, 331);
            this.btncancelall.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.btncancelall.Name = "btncancelall";
            this.btncancelall.Size = new System.Drawing.Size(72, 25);
            this.btncancelall.TabIndex = 10;
            this.btncancelall.Text = "Cancel All";
            this.btncancelall.UseVisualStyleBackColor = true;
            this.btncancelall.Click += new System.EventHandler(this.btnCancelAll_Click);
            // 
            // lblExchange
            // 
            this.lblExchange.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblExchange.AutoSize = true;
            this.lblExchange.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExchange.ForeColor = System.Drawing.Color.Black;
            this.lblExchange.Location = new System.Drawing.Point(3, 5);
            this.lblExchange.Name = "lblExchange";
            this.lblExchange.Size = new System.Drawing.Size(55, 14);
            this.lblExchange.TabIndex = 2;
            this.lblExchange.Text = "Exchange";
            // 
            // lblClientCode
            // 
            this.lblClientCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblClientCode.AutoSize = true;
            this.lblClientCode.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClientCode.ForeColor = System.Drawing.Color.Black;
            this.lblClientCode.Location = new System.Drawing.Point(3, 30);
            this.lblClientCode.Name = "lblClientCode";
            this.lblClientCode.Size = new System.Drawing.Size(61, 14);
            this.lblClientCode.TabIndex = 3;
            this.lblClientCode.Text = "Client Code";
            // 
            // lblSegment
            // 
            this.lblSegment.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSegment.AutoSize = true;
            this.lblSegment.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSegment.ForeColor = System.Drawing.Color.Black;
            this.lblSegment.Location = new System.Drawing.Point(162, 5);
            this.lblSegment.Name = "lblSegment";
            this.lblSegment.Size = new System.Drawing.Size(49, 14);
            this.lblSegment.TabIndex = 4;
            this.lblSegment.Text = "Segment";
            // 
            // lblProduct
            // 
            this.lblProduct.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblProduct.AutoSize = true;
            this.lblProduct.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProduct.ForeColor = System.Drawing.Color.Black;
            this.lblProduct.Location = new System.Drawing.Point(331, 5);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(44, 14);
            this.lblProduct.TabIndex = 6;
            this.lblProduct.Text = "Product";
            // 
            // cboExchange
            // 
            this.cboExchange.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboExchange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExchange.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboExchange.FormattingEnabled = true;
            this.cboExchange.Location = new System.Drawing.Point(81, 2);
            this.cboExchange.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.cboExchange.Name = "cboExchange";
            this.cboExchange.Size = new System.Drawing.Size(78, 22);
            this.cboExchange.TabIndex = 0;
            this.cboExchange.SelectedIndexChanged += new System.EventHandler(this.cboExchange_SelectedIndexChanged);
            // 
            // cboSegment
            // 
            this.cboSegment.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboSegment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSegment.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboSegment.FormattingEnabled = true;
            this.cboSegment.Location = new System.Drawing.Point(242, 2);
            this.cboSegment.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.cboSegment.Name = "cboSegment";
            this.cboSegment.Size = new System.Drawing.Size(83, 22);
            this.cboSegment.TabIndex = 1;
            this.cboSegment.SelectedIndexChanged += new System.EventHandler(this.cboSegment_SelectedIndexChanged);
            // 
            // cboProduct
            // 
            this.cboProduct.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboProduct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProduct.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboProduct.FormattingEnabled = true;
            this.cboProduct.Location = new System.Drawing.Point(401, 2);
            this.cboProduct.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.cboProduct.Name = "cboProduct";
            this.cboProduct.Size = new System.Drawing.Size(74, 22);
            this.cboProduct.TabIndex = 2;
            this.cboProduct.SelectedIndexChanged += new System.EventHandler(this.cboProduct_SelectedIndexChanged);
            // 
            // lblOrderStatus
            // 
            this.lblOrderStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOrderStatus.AutoSize = true;
            this.lblOrderStatus.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrderStatus.ForeColor = System.Drawing.Color.Black;
            this.lblOrderStatus.Location = new System.Drawing.Point(530, 5);
            this.lblOrderStatus.Name = "lblOrderStatus";
            this.lblOrderStatus.Size = new System.Drawing.Size(69, 14);
            this.lblOrderStatus.TabIndex = 15;
            this.lblOrderStatus.Text = "Order Status";
            // 
            // cboOrderstatus
            // 
            this.cboOrderstatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboOrderstatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOrderstatus.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboOrderstatus.FormattingEnabled = true;
            this.cboOrderstatus.Location = new System.Drawing.Point(616, 2);
            this.cboOrderstatus.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.cboOrderstatus.Name = "cboOrderstatus";
            this.cboOrderstatus.Size = new System.Drawing.Size(87, 22);
            this.cboOrderstatus.TabIndex = 3;
            this.cboOrderstatus.SelectedIndexChanged += new System.EventHandler(this.cboOrderstatus_SelectedIndexChanged);
            // 
            // cboOptionType
            // 
            this.cboOptionType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboOptionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOptionType.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboOptionType.FormattingEnabled = true;
            this.cboOptionType.Location = new System.Drawing.Point(787, 27);
            this.cboOptionType.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.cboOptionType.Name = "cboOptionType";
            this.cboOptionType.Size = new System.Drawing.Size(62, 22);
            this.cboOptionType.TabIndex = 8;
            this.cboOptionType.SelectedIndexChanged += new System.EventHandler(this.cboOptionType_SelectedIndexChanged);
            // 
            // lblOptionType
            // 
            this.lblOptionType.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblOptionType.AutoSize = true;
            this.lblOptionType.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOptionType.ForeColor = System.Drawing.Color.Black;
            this.lblOptionType.Location = new System.Drawing.Point(714, 30);
            this.lblOptionType.Name = "lblOptionType";
            this.lblOptionType.Size = new System.Drawing.Size(64, 14);
            this.lblOptionType.TabIndex = 19;
            this.lblOptionType.Text = "Option Type";
            // 
            // cboExpiryDate
            // 
            this.cboExpiryDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboExpiryDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExpiryDate.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboExpiryDate.FormattingEnabled = true;
            this.cboExpiryDate.Location = new System.Drawing.Point(616, 27);
            this.cboExpiryDate.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.cboExpiryDate.Name = "cboExpiryDate";
            this.cboExpiryDate.Size = new System.Drawing.Size(87, 22);
            this.cboExpiryDate.TabIndex = 7;
            this.cboExpiryDate.SelectedIndexChanged += new System.EventHandler(this.cboExpiryDate_SelectedIndexChanged);
            // 
            // lblExpiryDate
            // 
            this.lblExpiryDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblExpiryDate.AutoSize = true;
            this.lblExpiryDate.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpiryDate.ForeColor = System.Drawing.Color.Black;
            this.lblExpiryDate.Location = new System.Drawing.Point(530, 30);
            this.lblExpiryDate.Name = "lblExpiryDate";
            this.lblExpiryDate.Size = new System.Drawing.Size(62, 14);
            this.lblExpiryDate.TabIndex = 17;
            this.lblExpiryDate.Text = "Expiry Date";
            // 
            // txtSymbol
            // 
            this.txtSymbol.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtSymbol.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtSymbol.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSymbol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSymbol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSymbol.Location = new System.Drawing.Point(401, 28);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Size = new System.Drawing.Size(123, 20);
            this.txtSymbol.TabIndex = 6;
            this.txtSymbol.TextChanged += new System.EventHandler(this.txtSymbol_TextChanged);
            // 
            // lblSymbol
            // 
            this.lblSymbol.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSymbol.AutoSize = true;
            this.lblSymbol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSymbol.ForeColor = System.Drawing.Color.Black;
            this.lblSymbol.Location = new System.Drawing.Point(331, 30);
            this.lblSymbol.Name = "lblSymbol";
            this.lblSymbol.Size = new System.Drawing.Size(42, 14);
            this.lblSymbol.TabIndex = 7;
            this.lblSymbol.Text = "Symbol";
            // 
            // lblInstrument
            // 
            this.lblInstrument.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblInstrument.AutoSize = true;
            this.lblInstrument.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInstrument.ForeColor = System.Drawing.Color.Black;
            this.lblInstrument.Location = new System.Drawing.Point(162, 30);
            this.lblInstrument.Name = "lblInstrument";
            this.lblInstrument.Size = new System.Drawing.Size(57, 14);
            this.lblInstrument.TabIndex = 23;
            this.lblInstrument.Text = "Instrument";
            // 
            // cboInstrument
            // 
            this.cboInstrument.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboInstrument.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInstrument.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboInstrument.FormattingEnabled = true;
            this.cboInstrument.Location = new System.Drawing.Point(242, 27);
            this.cboInstrument.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.cboInstrument.Name = "cboInstrument";
            this.cboInstrument.Size = new System.Drawing.Size(83, 22);
            this.cboInstrument.TabIndex = 5;
            this.cboInstrument.SelectedIndexChanged += new System.EventHandler(this.cboInstrument_SelectedIndexChanged);
            // 
            // pnlImage
            // 
            this.pnlImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.pnlImage.Location = new System.Drawing.Point(1015, 1);
            this.pnlImage.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.pnlImage.Name = "pnlImage";
            this.pnlImage.Size = new System.Drawing.Size(37, 23);
            this.pnlImage.TabIndex = 12;
            // 
            // btnApply
            // 
            this.btnApply.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnApply.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApply.Location = new System.Drawing.Point(714, 1);
            this.btnApply.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(70, 23);
            this.btnApply.TabIndex = 9;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnRefresh.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefresh.Location = new System.Drawing.Point(787, 1);
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(70, 23);
            this.btnRefresh.TabIndex = 10;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnClear.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear.Location = new System.Drawing.Point(862, 1);
            this.btnClear.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(70, 23);
            this.btnClear.TabIndex = 11;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnExportToExcel
            // 
            this.btnExportToExcel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnExportToExcel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportToExcel.Location = new System.Drawing.Point(862, 26);
            this.btnExportToExcel.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnExportToExcel.Name = "btnExportToExcel";
            this.btnExportToExcel.Size = new System.Drawing.Size(70, 23);
            this.btnExportToExcel.TabIndex = 22;
            this.btnExportToExcel.Text = "Export XL";
            this.btnExportToExcel.UseVisualStyleBackColor = true;
            this.btnExportToExcel.Visible = false;
            // 
            // OrderBookUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.cPanel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "OrderBookUC";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(1061, 433);
            this.cPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOrderBook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datagridviewTraded)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
