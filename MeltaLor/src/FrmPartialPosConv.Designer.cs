using Core;

namespace MeltaLor
{
    partial class FrmPartialPosConv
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

        private void InitializeComponent()
        {
            this.pnlMain = new Core.CPanel();
            this.cGroupBox3 = new Core.CGroupBox();
            this.btnConvert = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cGroupBox2 = new Core.CGroupBox();
            this.txtCfQty = new Core.InputQuantity();
            this.cLabel18 = new Core.CLabel();
            this.cboBuySell = new System.Windows.Forms.ComboBox();
            this.cLabel4 = new Core.CLabel();
            this.cboProdType = new System.Windows.Forms.ComboBox();
            this.cLabel25 = new Core.CLabel();
            this.cGroupBox1 = new Core.CGroupBox();
            this.lblUserId = new Core.CLabel();
            this.lblSellValText = new Core.CLabel();
            this.lblBuyValText = new Core.CLabel();
            this.cLabel11 = new Core.CLabel();
            this.cLabel8 = new Core.CLabel();
            this.cLabel10 = new Core.CLabel();
            this.lblProduct = new Core.CLabel();
            this.lblExpDt = new Core.CLabel();
            this.lblStrike = new Core.CLabel();
            this.lblOptionType = new Core.CLabel();
            this.lblInsName = new Core.CLabel();
            this.lblSymbol = new Core.CLabel();
            this.lblExcgSeg = new Core.CLabel();
            this.cLabel9 = new Core.CLabel();
            this.cLabel7 = new Core.CLabel();
            this.cLabel6 = new Core.CLabel();
            this.cLabel5 = new Core.CLabel();
            this.cLabel3 = new Core.CLabel();
            this.cLabel2 = new Core.CLabel();
            this.cLabel1 = new Core.CLabel();
            this.pnlMain.SuspendLayout();
            this.cGroupBox3.SuspendLayout();
            this.cGroupBox2.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(245)))));
            this.pnlMain.Controls.Add(this.cGroupBox3);
            this.pnlMain.Controls.Add(this.cGroupBox2);
            this.pnlMain.Controls.Add(this.cGroupBox1);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(493, 265);
            this.pnlMain.TabIndex = 0;
            // 
            // cGroupBox3
            // 
            this.cGroupBox3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(245)))));
            this.cGroupBox3.Controls.Add(this.btnConvert);
            this.cGroupBox3.Controls.Add(this.btnCancel);
            this.cGroupBox3.ForeColor = System.Drawing.Color.Black;
            this.cGroupBox3.Location = new System.Drawing.Point(3, 218);
            this.cGroupBox3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.cGroupBox3.Name = "cGroupBox3";
            this.cGroupBox3.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.cGroupBox3.Size = new System.Drawing.Size(485, 45);
            this.cGroupBox3.TabIndex = 2;
            this.cGroupBox3.TabStop = false;
            // 
            // btnConvert
            // 
            this.btnConvert.Location = new System.Drawing.Point(290, 15);
            this.btnConvert.Margin = new System.Windows.Forms.Padding(0);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(75, 23);
            this.btnConvert.TabIndex = 2;
            this.btnConvert.Text = "Convert";
            this.btnConvert.UseVisualStyleBackColor = true;
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(387, 15);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cGroupBox2
            // 
            this.cGroupBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(245)))));
            this.cGroupBox2.Controls.Add(this.txtCfQty);
            this.cGroupBox2.Controls.Add(this.cLabel18);
            this.cGroupBox2.Controls.Add(this.cboBuySell);
            this.cGroupBox2.Controls.Add(this.cLabel4);
            this.cGroupBox2.Controls.Add(this.cboProdType);
            this.cGroupBox2.Controls.Add(this.cLabel25);
            this.cGroupBox2.ForeColor = System.Drawing.Color.Black;
            this.cGroupBox2.Location = new System.Drawing.Point(3, 157);
            this.cGroupBox2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cGroupBox2.Name = "cGroupBox2";
            this.cGroupBox2.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.cGroupBox2.Size = new System.Drawing.Size(485, 61);
            this.cGroupBox2.TabIndex = 1;
            this.cGroupBox2.TabStop = false;
            // 
            // txtCfQty
            // 
            this.txtCfQty.Location = new System.Drawing.Point(372, 22);
            this.txtCfQty.MaxLength = 10;
            this.txtCfQty.Name = "txtCfQty";
            this.txtCfQty.Size = new System.Drawing.Size(90, 21);
            this.txtCfQty.TabIndex = 9;
            this.txtCfQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cLabel18
            // 
            this.cLabel18.AutoSize = true;
            this.cLabel18.ForeColor = System.Drawing.Color.Black;
            this.cLabel18.Location = new System.Drawing.Point(340, 25);
            this.cLabel18.Name = "cLabel18";
            this.cLabel18.Size = new System.Drawing.Size(30, 15);
            this.cLabel18.TabIndex = 8;
            this.cLabel18.Text = "Qty :";
            // 
            // cboBuySell
            // 
            this.cboBuySell.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBuySell.Enabled = false;
            this.cboBuySell.FormattingEnabled = true;
            this.cboBuySell.Location = new System.Drawing.Point(253, 22);
            this.cboBuySell.Name = "cboBuySell";
            this.cboBuySell.Size = new System.Drawing.Size(75, 23);
            this.cboBuySell.TabIndex = 7;
            this.cboBuySell.SelectedIndexChanged += new System.EventHandler(this.cboBuySell_SelectedIndexChanged);
            // 
            // cLabel4
            // 
            this.cLabel4.AutoSize = true;
            this.cLabel4.ForeColor = System.Drawing.Color.Black;
            this.cLabel4.Location = new System.Drawing.Point(194, 25);
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.Size = new System.Drawing.Size(57, 15);
            this.cLabel4.TabIndex = 6;
            this.cLabel4.Text = "Buy/Sell :";
            // 
            // cboProdType
            // 
            this.cboProdType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProdType.FormattingEnabled = true;
            this.cboProdType.Location = new System.Drawing.Point(90, 22);
            this.cboProdType.Name = "cboProdType";
            this.cboProdType.Size = new System.Drawing.Size(90, 23);
            this.cboProdType.TabIndex = 1;
            this.cboProdType.SelectedIndexChanged += new System.EventHandler(this.cboProdType_SelectedIndexChanged);
            // 
            // cLabel25
            // 
            this.cLabel25.AutoSize = true;
            this.cLabel25.ForeColor = System.Drawing.Color.Black;
            this.cLabel25.Location = new System.Drawing.Point(6, 25);
            this.cLabel25.Name = "cLabel25";
            this.cLabel25.Size = new System.Drawing.Size(83, 15);
            this.cLabel25.TabIndex = 0;
            this.cLabel25.Text = "Product Type :";
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(245)))));
            this.cGroupBox1.Controls.Add(this.lblUserId);
            this.cGroupBox1.Controls.Add(this.lblSellValText);
            this.cGroupBox1.Controls.Add(this.lblBuyValText);
            this.cGroupBox1.Controls.Add(this.cLabel11);
            this.cGroupBox1.Controls.Add(this.cLabel8);
            this.cGroupBox1.Controls.Add(this.cLabel10);
            this.cGroupBox1.Controls.Add(this.lblProduct);
            this.cGroupBox1.Controls.Add(this.lblExpDt);
            this.cGroupBox1.Controls.Add(this.lblStrike);
            this.cGroupBox1.Controls.Add(this.lblOptionType);
            this.cGroupBox1.Controls.Add(this.lblInsName);
            this.cGroupBox1.Controls.Add(this.lblSymbol);
            this.cGroupBox1.Controls.Add(this.lblExcgSeg);
            this.cGroupBox1.Controls.Add(this.cLabel9);
            this.cGroupBox1.Controls.Add(this.cLabel7);
            this.cGroupBox1.Controls.Add(this.cLabel6);
            this.cGroupBox1.Controls.Add(this.cLabel5);
            this.cGroupBox1.Controls.Add(this.cLabel3);
            this.cGroupBox1.Controls.Add(this.cLabel2);
            this.cGroupBox1.Controls.Add(this.cLabel1);
            this.cGroupBox1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cGroupBox1.ForeColor = System.Drawing.Color.Black;
            this.cGroupBox1.Location = new System.Drawing.Point(3, 3);
            this.cGroupBox1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 0);
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.Padding = new System.Windows.Forms.Padding(2, 2, 2, 0);
            this.cGroupBox1.Size = new System.Drawing.Size(485, 154);
            this.cGroupBox1.TabIndex = 0;
            this.cGroupBox1.TabStop = false;
            this.cGroupBox1.Text = "Trade Details";
            // 
            // lblUserId
            // 
            this.lblUserId.AutoSize = true;
            this.lblUserId.ForeColor = System.Drawing.Color.Black;
            this.lblUserId.Location = new System.Drawing.Point(327, 19);
            this.lblUserId.Name = "lblUserId";
            this.lblUserId.Size = new System.Drawing.Size(0, 15);
            this.lblUserId.TabIndex = 21;
            // 
            // lblSellValText
            // 
            this.lblSellValText.AutoSize = true;
            this.lblSellValText.ForeColor = System.Drawing.Color.Black;
            this.lblSellValText.Location = new System.Drawing.Point(327, 120);
            this.lblSellValText.Name = "lblSellValText";
            this.lblSellValText.Size = new System.Drawing.Size(0, 15);
            this.lblSellValText.TabIndex = 20;
            // 
            // lblBuyValText
            // 
            this.lblBuyValText.AutoSize = true;
            this.lblBuyValText.ForeColor = System.Drawing.Color.Black;
            this.lblBuyValText.Location = new System.Drawing.Point(327, 95);
            this.lblBuyValText.Name = "lblBuyValText";
            this.lblBuyValText.Size = new System.Drawing.Size(0, 15);
            this.lblBuyValText.TabIndex = 19;
            // 
            // cLabel11
            // 
            this.cLabel11.AutoSize = true;
            this.cLabel11.ForeColor = System.Drawing.Color.Black;
            this.cLabel11.Location = new System.Drawing.Point(240, 120);
            this.cLabel11.Name = "cLabel11";
            this.cLabel11.Size = new System.Drawing.Size(85, 15);
            this.cLabel11.TabIndex = 18;
            this.cLabel11.Text = "Sell Value       :";
            // 
            // cLabel8
            // 
            this.cLabel8.AutoSize = true;
            this.cLabel8.ForeColor = System.Drawing.Color.Black;
            this.cLabel8.Location = new System.Drawing.Point(240, 95);
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.Size = new System.Drawing.Size(84, 15);
            this.cLabel8.TabIndex = 17;
            this.cLabel8.Text = "Buy Value       :";
            // 
            // cLabel10
            // 
            this.cLabel10.AutoSize = true;
            this.cLabel10.ForeColor = System.Drawing.Color.Black;
            this.cLabel10.Location = new System.Drawing.Point(240, 19);
            this.cLabel10.Name = "cLabel10";
            this.cLabel10.Size = new System.Drawing.Size(84, 15);
            this.cLabel10.TabIndex = 16;
            this.cLabel10.Text = "Account Id      :";
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.ForeColor = System.Drawing.Color.Black;
            this.lblProduct.Location = new System.Drawing.Point(327, 45);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(0, 15);
            this.lblProduct.TabIndex = 14;
            // 
            // lblExpDt
            // 
            this.lblExpDt.AutoSize = true;
            this.lblExpDt.ForeColor = System.Drawing.Color.Black;
            this.lblExpDt.Location = new System.Drawing.Point(85, 120);
            this.lblExpDt.Name = "lblExpDt";
            this.lblExpDt.Size = new System.Drawing.Size(0, 15);
            this.lblExpDt.TabIndex = 12;
            // 
            // lblStrike
            // 
            this.lblStrike.AutoSize = true;
            this.lblStrike.ForeColor = System.Drawing.Color.Black;
            this.lblStrike.Location = new System.Drawing.Point(85, 95);
            this.lblStrike.Name = "lblStrike";
            this.lblStrike.Size = new System.Drawing.Size(0, 15);
            this.lblStrike.TabIndex = 11;
            // 
            // lblOptionType
            // 
            this.lblOptionType.AutoSize = true;
            this.lblOptionType.ForeColor = System.Drawing.Color.Black;
            this.lblOptionType.Location = new System.Drawing.Point(85, 70);
            this.lblOptionType.Name = "lblOptionType";
            this.lblOptionType.Size = new System.Drawing.Size(0, 15);
            this.lblOptionType.TabIndex = 10;
            // 
            // lblInsName
            // 
            this.lblInsName.AutoSize = true;
            this.lblInsName.ForeColor = System.Drawing.Color.Black;
            this.lblInsName.Location = new System.Drawing.Point(327, 70);
            this.lblInsName.Name = "lblInsName";
            this.lblInsName.Size = new System.Drawing.Size(0, 15);
            this.lblInsName.TabIndex = 9;
            // 
            // lblSymbol
            // 
            this.lblSymbol.AutoSize = true;
            this.lblSymbol.ForeColor = System.Drawing.Color.Black;
            this.lblSymbol.Location = new System.Drawing.Point(85, 45);
            this.lblSymbol.Name = "lblSymbol";
            this.lblSymbol.Size = new System.Drawing.Size(91, 15);
            this.lblSymbol.TabIndex = 8;
            this.lblSymbol.Text = "XXXXXXXXXXXX";
            // 
            // lblExcgSeg
            // 
            this.lblExcgSeg.AutoSize = true;
            this.lblExcgSeg.ForeColor = System.Drawing.Color.Black;
            this.lblExcgSeg.Location = new System.Drawing.Point(85, 19);
            this.lblExcgSeg.Name = "lblExcgSeg";
            this.lblExcgSeg.Size = new System.Drawing.Size(0, 15);
            this.lblExcgSeg.TabIndex = 1;
            // 
            // cLabel9
            // 
            this.cLabel9.AutoSize = true;
            this.cLabel9.ForeColor = System.Drawing.Color.Black;
            this.cLabel9.Location = new System.Drawing.Point(240, 45);
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.Size = new System.Drawing.Size(83, 15);
            this.cLabel9.TabIndex = 7;
            this.cLabel9.Text = "Product Type :";
            // 
            // cLabel7
            // 
            this.cLabel7.AutoSize = true;
            this.cLabel7.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cLabel7.ForeColor = System.Drawing.Color.Black;
            this.cLabel7.Location = new System.Drawing.Point(9, 120);
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.Size = new System.Drawing.Size(74, 15);
            this.cLabel7.TabIndex = 5;
            this.cLabel7.Text = "Expiry Date :";
            // 
            // cLabel6
            // 
            this.cLabel6.AutoSize = true;
            this.cLabel6.ForeColor = System.Drawing.Color.Black;
            this.cLabel6.Location = new System.Drawing.Point(6, 95);
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.Size = new System.Drawing.Size(78, 15);
            this.cLabel6.TabIndex = 4;
            this.cLabel6.Text = "Strike Price  :";
            // 
            // cLabel5
            // 
            this.cLabel5.AutoSize = true;
            this.cLabel5.ForeColor = System.Drawing.Color.Black;
            this.cLabel5.Location = new System.Drawing.Point(6, 70);
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.Size = new System.Drawing.Size(77, 15);
            this.cLabel5.TabIndex = 3;
            this.cLabel5.Text = "Option Type :";
            // 
            // cLabel3
            // 
            this.cLabel3.AutoSize = true;
            this.cLabel3.ForeColor = System.Drawing.Color.Black;
            this.cLabel3.Location = new System.Drawing.Point(240, 70);
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.Size = new System.Drawing.Size(84, 15);
            this.cLabel3.TabIndex = 2;
            this.cLabel3.Text = "Token Inst      :";
            // 
            // cLabel2
            // 
            this.cLabel2.AutoSize = true;
            this.cLabel2.ForeColor = System.Drawing.Color.Black;
            this.cLabel2.Location = new System.Drawing.Point(6, 45);
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.Size = new System.Drawing.Size(78, 15);
            this.cLabel2.TabIndex = 1;
            this.cLabel2.Text = "Symbol         :";
            // 
            // cLabel1
            // 
            this.cLabel1.AutoSize = true;
            this.cLabel1.ForeColor = System.Drawing.Color.Black;
            this.cLabel1.Location = new System.Drawing.Point(6, 19);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(79, 15);
            this.cLabel1.TabIndex = 0;
            this.cLabel1.Text = "Exchange     :";
            // 
            // FrmPartialPosConv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(493, 265);
            this.Controls.Add(this.pnlMain);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPartialPosConv";
            this.Text = "Position Conversion";
            this.pnlMain.ResumeLayout(false);
            this.cGroupBox3.ResumeLayout(false);
            this.cGroupBox2.ResumeLayout(false);
            this.cGroupBox2.PerformLayout();
            this.cGroupBox1.ResumeLayout(false);
            this.cGroupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private CPanel pnlMain;
        private CGroupBox cGroupBox1;
        private CLabel lblProduct;
        private CLabel lblExpDt;
        private CLabel lblStrike;
        private CLabel lblOptionType;
        private CLabel lblInsName;
        private CLabel lblSymbol;
        private CLabel lblExcgSeg;
        private CLabel cLabel9;
        private CLabel cLabel7;
        private CLabel cLabel6;
        private CLabel cLabel5;
        private CLabel cLabel3;
        private CLabel cLabel2;
        private CLabel cLabel1;
        private CGroupBox cGroupBox2;
        private CLabel cLabel25;
        private System.Windows.Forms.ComboBox cboProdType;
        private CGroupBox cGroupBox3;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnConvert;
        private CLabel cLabel18;
        private System.Windows.Forms.ComboBox cboBuySell;
        private CLabel cLabel4;
        private InputQuantity txtCfQty;
        private CLabel lblSellValText;
        private CLabel lblBuyValText;
        private CLabel cLabel11;
        private CLabel cLabel8;
        private CLabel cLabel10;
        private CLabel lblUserId;
    }
}
