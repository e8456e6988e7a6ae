using Core;

namespace MeltaLor
{
    partial class ViewHoldingUC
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cTableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.cboAccountId = new System.Windows.Forms.ComboBox();
            this.dataGridViewHolding = new CDataGridView();
            this.Sel = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.cTableLayoutPanel2 = new Core.CTableLayoutPanel(this.components);
            this.chkSqPercent = new Core.CCheckBox();
            this.chkSqQty = new Core.CCheckBox();
            this.txtSqPercent = new Core.InputPrice();
            this.cPanel1 = new Core.CPanel();
            this.lblhaircutstkval = new Core.CLabel();
            this.lblActualStockValueTotal = new Core.CLabel();
            this.lblHaircutStockValuetotal = new Core.CLabel();
            this.lblTotal = new Core.CLabel();
            this.chkSqMktPrice = new Core.CCheckBox();
            this.lblQty = new Core.CLabel();
            this.txtQty = new Core.InputQuantity();
            this.lblPrice = new Core.CLabel();
            this.txtPrice = new Core.InputPrice();
            this.btnSquareOff = new System.Windows.Forms.Button();
            this.btnSquareOffAll = new System.Windows.Forms.Button();
            this.lblnote = new System.Windows.Forms.Label();
            this.pnlExport = new Core.CPanel();
            this.pnlCustom = new Core.CPanel();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.rdomtf = new Core.CRadioButton();
            this.btnGetHolding = new System.Windows.Forms.Button();
            this.rdocnc = new Core.CRadioButton();
            this.cTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHolding)).BeginInit();
            this.cTableLayoutPanel2.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cTableLayoutPanel1
            // 
            this.cTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cTableLayoutPanel1.ColumnCount = 7;
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 116F));
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 658F));
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.cTableLayoutPanel1.Controls.Add(this.cboAccountId, 0, 0);
            this.cTableLayoutPanel1.Controls.Add(this.dataGridViewHolding, 0, 1);
            this.cTableLayoutPanel1.Controls.Add(this.cTableLayoutPanel2, 0, 2);
            this.cTableLayoutPanel1.Controls.Add(this.pnlExport, 6, 0);
            this.cTableLayoutPanel1.Controls.Add(this.pnlCustom, 5, 0);
            this.cTableLayoutPanel1.Controls.Add(this.btnRefresh, 4, 0);
            this.cTableLayoutPanel1.Controls.Add(this.rdomtf, 2, 0);
            this.cTableLayoutPanel1.Controls.Add(this.btnGetHolding, 1, 0);
            this.cTableLayoutPanel1.Controls.Add(this.rdocnc, 3, 0);
            this.cTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.cTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.cTableLayoutPanel1.Name = "cTableLayoutPanel1";
            this.cTableLayoutPanel1.RowCount = 3;
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.cTableLayoutPanel1.Size = new System.Drawing.Size(1078, 253);
            this.cTableLayoutPanel1.TabIndex = 0;
            // 
            // cboAccountId
            // 
            this.cboAccountId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAccountId.FormattingEnabled = true;
            this.cboAccountId.Location = new System.Drawing.Point(3, 3);
            this.cboAccountId.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.cboAccountId.Name = "cboAccountId";
            this.cboAccountId.Size = new System.Drawing.Size(110, 21);
            this.cboAccountId.TabIndex = 4;
            // 
            // dataGridViewHolding
            // 
            this.dataGridViewHolding.AllowUserToAddRows = false;
            this.dataGridViewHolding.AllowUserToDeleteRows = false;
            this.dataGridViewHolding.AllowUserToOrderColumns = true;
            this.dataGridViewHolding.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.dataGridViewHolding.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewHolding.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewHolding.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewHolding.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewHolding.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewHolding.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Sel});
            this.cTableLayoutPanel1.SetColumnSpan(this.dataGridViewHolding, 7);
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(191)))), ((int)(((byte)(130)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewHolding.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewHolding.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewHolding.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewHolding.EnableHeadersVisualStyles = false;
            this.dataGridViewHolding.Location = new System.Drawing.Point(0, 27);
            this.dataGridViewHolding.Margin = new System.Windows.Forms.Padding(0);
            this.dataGridViewHolding.MultiSelect = false;
            this.dataGridViewHolding.Name = "dataGridViewHolding";
            this.dataGridViewHolding.RowHeadersVisible = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            this.dataGridViewHolding.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewHolding.RowTemplate.Height = 20;
            this.dataGridViewHolding.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewHolding.ShowCellToolTips = false;
            this.dataGridViewHolding.Size = new System.Drawing.Size(1078, 168);
            this.dataGridViewHolding.TabIndex = 6;
            this.dataGridViewHolding.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewHolding_ColumnHeaderMouseClick);
            this.dataGridViewHolding.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dataGridViewHolding_RowStateChanged);
            this.dataGridViewHolding.Leave += new System.EventHandler(this.dataGridViewHolding_Leave);
            // 
            // Sel
            // 
            this.Sel.DataPropertyName = "Select";
            this.Sel.HeaderText = "Select";
            this.Sel.Name = "Sel";
            this.Sel.Width = 44;
            // 
            // cTableLayoutPanel2
            // 
            this.cTableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cTableLayoutPanel2.ColumnCount = 10;
            this.cTableLayoutPanel1.SetColumnSpan(this.cTableLayoutPanel2, 7);
            this.cTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.cTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.cTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 153F));
            this.cTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.cTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.cTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.cTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.cTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 95F));
            this.cTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.cTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel2.Controls.Add(this.chkSqPercent, 0, 0);
            this.cTableLayoutPanel2.Controls.Add(this.chkSqQty, 0, 1);
            this.cTableLayoutPanel2.Controls.Add(this.txtSqPercent, 1, 0);
            this.cTableLayoutPanel2.Controls.Add(this.cPanel1, 9, 0);
            this.cTableLayoutPanel2.Controls.Add(this.chkSqMktPrice, 2, 0);
            this.cTableLayoutPanel2.Controls.Add(this.lblQty, 3, 0);
            this.cTableLayoutPanel2.Controls.Add(this.txtQty, 4, 0);
            this.cTableLayoutPanel2.Controls.Add(this.lblPrice, 5, 0);
            this.cTableLayoutPanel2.Controls.Add(this.txtPrice, 6, 0);
            this.cTableLayoutPanel2.Controls.Add(this.btnSquareOff, 7, 0);
            this.cTableLayoutPanel2.Controls.Add(this.btnSquareOffAll, 8, 0);
            this.cTableLayoutPanel2.Controls.Add(this.lblnote, 0, 2);
            this.cTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTableLayoutPanel2.Location = new System.Drawing.Point(0, 195);
            this.cTableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.cTableLayoutPanel2.Name = "cTableLayoutPanel2";
            this.cTableLayoutPanel2.RowCount = 3;
            this.cTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.cTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.cTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.cTableLayoutPanel2.Size = new System.Drawing.Size(1078, 58);
            this.cTableLayoutPanel2.TabIndex = 13;
            // 
            // chkSqPercent
            // 
            this.chkSqPercent.AutoSize = true;
            this.chkSqPercent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.chkSqPercent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSqPercent.ForeColor = System.Drawing.Color.Black;
            this.chkSqPercent.Location = new System.Drawing.Point(2, 3);
            this.chkSqPercent.Margin = new System.Windows.Forms.Padding(2, 3, 0, 0);
            this.chkSqPercent.Name = "chkSqPercent";
            this.chkSqPercent.Size = new System.Drawing.Size(73, 17);
            this.chkSqPercent.TabIndex = 12;
            this.chkSqPercent.Text = "Sq off %";
            this.chkSqPercent.UseVisualStyleBackColor = false;
            this.chkSqPercent.CheckedChanged += new System.EventHandler(this.chkSqPercent_CheckedChanged);
            // 
            // chkSqQty
            // 
            this.chkSqQty.AutoSize = true;
            this.chkSqQty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cTableLayoutPanel2.SetColumnSpan(this.chkSqQty, 2);
            this.chkSqQty.ForeColor = System.Drawing.Color.Black;
            this.chkSqQty.Location = new System.Drawing.Point(2, 25);
            this.chkSqQty.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.chkSqQty.Name = "chkSqQty";
            this.chkSqQty.Size = new System.Drawing.Size(123, 17);
            this.chkSqQty.TabIndex = 13;
            this.chkSqQty.Text = "Square off entire Qty";
            this.chkSqQty.UseVisualStyleBackColor = false;
            this.chkSqQty.CheckedChanged += new System.EventHandler(this.chkSqQty_CheckedChanged);
            // 
            // txtSqPercent
            // 
            this.txtSqPercent.Location = new System.Drawing.Point(75, 2);
            this.txtSqPercent.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.txtSqPercent.MaxLength = 10;
            this.txtSqPercent.Name = "txtSqPercent";
            this.txtSqPercent.Size = new System.Drawing.Size(60, 20);
            this.txtSqPercent.TabIndex = 14;
            this.txtSqPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSqPercent.TextChanged += new System.EventHandler(this.txtSqPercent_TextChanged);
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cPanel1.Controls.Add(this.lblhaircutstkval);
            this.cPanel1.Controls.Add(this.lblActualStockValueTotal);
            this.cPanel1.Controls.Add(this.lblHaircutStockValuetotal);
            this.cPanel1.Controls.Add(this.lblTotal);
            this.cPanel1.Location = new System.Drawing.Point(734, 0);
            this.cPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.cPanel1.Name = "cPanel1";
            this.cTableLayoutPanel2.SetRowSpan(this.cPanel1, 2);
            this.cPanel1.Size = new System.Drawing.Size(204, 37);
            this.cPanel1.TabIndex = 11;
            // 
            // lblhaircutstkval
            // 
            this.lblhaircutstkval.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblhaircutstkval.AutoSize = true;
            this.lblhaircutstkval.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblhaircutstkval.ForeColor = System.Drawing.Color.Black;
            this.lblhaircutstkval.Location = new System.Drawing.Point(6, 23);
            this.lblhaircutstkval.Name = "lblhaircutstkval";
            this.lblhaircutstkval.Size = new System.Drawing.Size(161, 14);
            this.lblhaircutstkval.TabIndex = 11;
            this.lblhaircutstkval.Text = "Collateral value after Haircut";
            // 
            // lblActualStockValueTotal
            // 
            this.lblActualStockValueTotal.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblActualStockValueTotal.AutoSize = true;
            this.lblActualStockValueTotal.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblActualStockValueTotal.ForeColor = System.Drawing.Color.Black;
            this.lblActualStockValueTotal.Location = new System.Drawing.Point(173, 4);
            this.lblActualStockValueTotal.Name = "lblActualStockValueTotal";
            this.lblActualStockValueTotal.Size = new System.Drawing.Size(28, 14);
            this.lblActualStockValueTotal.TabIndex = 9;
            this.lblActualStockValueTotal.Text = "0.00";
            // 
            // lblHaircutStockValuetotal
            // 
            this.lblHaircutStockValuetotal.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblHaircutStockValuetotal.AutoSize = true;
            this.lblHaircutStockValuetotal.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHaircutStockValuetotal.ForeColor = System.Drawing.Color.Black;
            this.lblHaircutStockValuetotal.Location = new System.Drawing.Point(173, 22);
            this.lblHaircutStockValuetotal.Name = "lblHaircutStockValuetotal";
            this.lblHaircutStockValuetotal.Size = new System.Drawing.Size(28, 14);
            this.lblHaircutStockValuetotal.TabIndex = 10;
            this.lblHaircutStockValuetotal.Text = "0.00";
            // 
            // lblTotal
            // 
            this.lblTotal.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotal.ForeColor = System.Drawing.Color.Black;
            this.lblTotal.Location = new System.Drawing.Point(41, 6);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(126, 14);
            this.lblTotal.TabIndex = 8;
            this.lblTotal.Text = "Collateral Stock Value";
            // 
            // chkSqMktPrice
            // 
            this.chkSqMktPrice.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.chkSqMktPrice.AutoSize = true;
            this.chkSqMktPrice.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.chkSqMktPrice.ForeColor = System.Drawing.Color.Black;
            this.chkSqMktPrice.Location = new System.Drawing.Point(160, 12);
            this.chkSqMktPrice.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.chkSqMktPrice.Name = "chkSqMktPrice";
            this.cTableLayoutPanel2.SetRowSpan(this.chkSqMktPrice, 2);
            this.chkSqMktPrice.Size = new System.Drawing.Size(148, 17);
            this.chkSqMktPrice.TabIndex = 15;
            this.chkSqMktPrice.Text = "Square off at market price";
            this.chkSqMktPrice.UseVisualStyleBackColor = false;
            this.chkSqMktPrice.CheckedChanged += new System.EventHandler(this.chkSqMktPrice_CheckedChanged);
            // 
            // lblQty
            // 
            this.lblQty.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblQty.AutoSize = true;
            this.lblQty.ForeColor = System.Drawing.Color.Black;
            this.lblQty.Location = new System.Drawing.Point(326, 14);
            this.lblQty.Name = "lblQty";
            this.cTableLayoutPanel2.SetRowSpan(this.lblQty, 2);
            this.lblQty.Size = new System.Drawing.Size(23, 13);
            this.lblQty.TabIndex = 16;
            this.lblQty.Text = "Qty";
            // 
            // txtQty
            // 
            this.txtQty.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtQty.Location = new System.Drawing.Point(355, 10);
            this.txtQty.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.txtQty.MaxLength = 10;
            this.txtQty.Name = "txtQty";
            this.cTableLayoutPanel2.SetRowSpan(this.txtQty, 2);
            this.txtQty.Size = new System.Drawing.Size(70, 20);
            this.txtQty.TabIndex = 17;
            this.txtQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPrice
            // 
            this.lblPrice.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPrice.AutoSize = true;
            this.lblPrice.ForeColor = System.Drawing.Color.Black;
            this.lblPrice.Location = new System.Drawing.Point(440, 14);
            this.lblPrice.Name = "lblPrice";
            this.cTableLayoutPanel2.SetRowSpan(this.lblPrice, 2);
            this.lblPrice.Size = new System.Drawing.Size(31, 13);
            this.lblPrice.TabIndex = 18;
            this.lblPrice.Text = "Price";
            // 
            // txtPrice
            // 
            this.txtPrice.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtPrice.Location = new System.Drawing.Point(477, 10);
            this.txtPrice.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.txtPrice.MaxLength = 10;
            this.txtPrice.Name = "txtPrice";
            this.cTableLayoutPanel2.SetRowSpan(this.txtPrice, 2);
            this.txtPrice.Size = new System.Drawing.Size(74, 20);
            this.txtPrice.TabIndex = 19;
            this.txtPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnSquareOff
            // 
            this.btnSquareOff.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSquareOff.Location = new System.Drawing.Point(557, 9);
            this.btnSquareOff.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.btnSquareOff.Name = "btnSquareOff";
            this.cTableLayoutPanel2.SetRowSpan(this.btnSquareOff, 2);
            this.btnSquareOff.Size = new System.Drawing.Size(89, 23);
            this.btnSquareOff.TabIndex = 20;
            this.btnSquareOff.Text = "Square off";
            this.btnSquareOff.UseVisualStyleBackColor = true;
            this.btnSquareOff.Click += new System.EventHandler(this.btnSquareOff_Click);
            // 
            // btnSquareOffAll
            // 
            this.btnSquareOffAll.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSquareOffAll.Location = new System.Drawing.Point(652, 9);
            this.btnSquareOffAll.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.btnSquareOffAll.Name = "btnSquareOffAll";
            this.cTableLayoutPanel2.SetRowSpan(this.btnSquareOffAll, 2);
            this.btnSquareOffAll.Size = new System.Drawing.Size(79, 23);
            this.btnSquareOffAll.TabIndex = 21;
            this.btnSquareOffAll.Text = "Square off all";
            this.btnSquareOffAll.UseVisualStyleBackColor = true;
            this.btnSquareOffAll.Click += new System.EventHandler(this.btnSquareOffAll_Click);
            // 
            // lblnote
            // 
            this.lblnote.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblnote.AutoSize = true;
            this.cTableLayoutPanel2.SetColumnSpan(this.lblnote, 5);
            this.lblnote.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnote.ForeColor = System.Drawing.Color.Blue;
            this.lblnote.Location = new System.Drawing.Point(3, 42);
            this.lblnote.Name = "lblnote";
            this.lblnote.Size = new System.Drawing.Size(152, 15);
            this.lblnote.TabIndex = 23;
            this.lblnote.Text = "Note : Buy Price is only indicative.";
            // 
            // pnlExport
            // 
            this.pnlExport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.pnlExport.Location = new System.Drawing.Point(1043, 3);
            this.pnlExport.Name = "pnlExport";
            this.pnlExport.Size = new System.Drawing.Size(25, 20);
            this.pnlExport.TabIndex = 12;
            // 
            // pnlCustom
            // 
            this.pnlCustom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.pnlCustom.Location = new System.Drawing.Point(1014, 3);
            this.pnlCustom.Name = "pnlCustom";
            this.pnlCustom.Size = new System.Drawing.Size(23, 20);
            this.pnlCustom.TabIndex = 7;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnRefresh.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefresh.Location = new System.Drawing.Point(923, 2);
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(85, 23);
            this.btnRefresh.TabIndex = 3;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // rdomtf
            // 
            this.rdomtf.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdomtf.AutoSize = true;
            this.rdomtf.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.rdomtf.ForeColor = System.Drawing.Color.Black;
            this.rdomtf.Location = new System.Drawing.Point(231, 5);
            this.rdomtf.Name = "rdomtf";
            this.rdomtf.Size = new System.Drawing.Size(28, 17);
            this.rdomtf.TabIndex = 15;
            this.rdomtf.TabStop = true;
            this.rdomtf.Text = "MTF";
            this.rdomtf.UseVisualStyleBackColor = false;
            this.rdomtf.Visible = false;
            this.rdomtf.CheckedChanged += new System.EventHandler(this.rdomtf_CheckedChanged);
            // 
            // btnGetHolding
            // 
            this.btnGetHolding.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnGetHolding.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGetHolding.Location = new System.Drawing.Point(119, 2);
            this.btnGetHolding.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.btnGetHolding.Name = "btnGetHolding";
            this.btnGetHolding.Size = new System.Drawing.Size(90, 23);
            this.btnGetHolding.TabIndex = 2;
            this.btnGetHolding.Text = "Get Holding";
            this.btnGetHolding.UseVisualStyleBackColor = true;
            this.btnGetHolding.Click += new System.EventHandler(this.btnGetHolding_Click);
            // 
            // rdocnc
            // 
            this.rdocnc.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdocnc.AutoSize = true;
            this.rdocnc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.rdocnc.Checked = true;
            this.rdocnc.ForeColor = System.Drawing.Color.Black;
            this.rdocnc.Location = new System.Drawing.Point(265, 5);
            this.rdocnc.Name = "rdocnc";
            this.rdocnc.Size = new System.Drawing.Size(47, 17);
            this.rdocnc.TabIndex = 14;
            this.rdocnc.TabStop = true;
            this.rdocnc.Text = "CNC";
            this.rdocnc.UseVisualStyleBackColor = false;
            this.rdocnc.Visible = false;
            this.rdocnc.CheckedChanged += new System.EventHandler(this.rdocnc_CheckedChanged);
            // 
            // ViewHoldingUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cTableLayoutPanel1);
            this.Name = "ViewHoldingUC";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(1084, 259);
            this.cTableLayoutPanel1.ResumeLayout(false);
            this.cTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHolding)).EndInit();
            this.cTableLayoutPanel2.ResumeLayout(false);
            this.cTableLayoutPanel2.PerformLayout();
            this.cPanel1.ResumeLayout(false);
            this.cPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Core.CTableLayoutPanel cTableLayoutPanel1;
        private System.Windows.Forms.Button btnGetHolding;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.ComboBox cboAccountId;
        private CDataGridView dataGridViewHolding;
        private Core.CPanel pnlCustom;
        private Core.CPanel pnlExport;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Sel;
        private Core.CTableLayoutPanel cTableLayoutPanel2;
        private Core.CCheckBox chkSqPercent;
        private Core.CCheckBox chkSqQty;
        private Core.InputPrice txtSqPercent;
        private Core.CLabel lblActualStockValueTotal;
        private Core.CLabel lblHaircutStockValuetotal;
        private Core.CLabel lblTotal;
        private Core.CCheckBox chkSqMktPrice;
        private Core.CLabel lblQty;
        private Core.InputQuantity txtQty;
        private Core.CLabel lblPrice;
        private Core.InputPrice txtPrice;
        private System.Windows.Forms.Button btnSquareOff;
        private System.Windows.Forms.Button btnSquareOffAll;
        private Core.CPanel cPanel1;
        private Core.CLabel lblhaircutstkval;
        private Core.CRadioButton rdocnc;
        private Core.CRadioButton rdomtf;
        private System.Windows.Forms.Label lblnote;
    }
}
