using Core;

namespace MeltaLor
{
    partial class FrmNewModifyorder
    {
        private System.ComponentModel.IContainer components;
        private CPanel panelOrder;
        private CPanel pnlcaption;
        private Core.CLabel lblpricechg;
        private Core.CLabel lblscripname;
        private System.Windows.Forms.ComboBox Cbocomplexity;
        private System.Windows.Forms.Label lblcomplxity;
        private System.Windows.Forms.DateTimePicker dateTimePicker;
        internal System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Label lblValidity;
        private System.Windows.Forms.FlowLayoutPanel flpOrder;
        private System.Windows.Forms.RadioButton rdoBuy;
        private System.Windows.Forms.RadioButton rdosell;
        private System.Windows.Forms.Label lblOrderType;
        private InputPriceUpDown txtTrgPrice;
        private InputPriceUpDown txtPrice;
        private System.Windows.Forms.Label lblQty;
        private System.Windows.Forms.Label lblDate;
        private InputQtyUpDown txtDQQty;
        private InputQtyUpDown txtQty;
        private System.Windows.Forms.Label lblDQQty;
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.Label lblTrigPrice;
        private System.Windows.Forms.ComboBox cboOrderType;
        private System.Windows.Forms.Label lblPrice;
        private System.Windows.Forms.ComboBox cboValidity;
        private System.Windows.Forms.TextBox txtProduct;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelOrder = new CPanel(this.components);
            this.txtProduct = new System.Windows.Forms.TextBox();
            this.pnlcaption = new CPanel();
            this.lblpricechg = new Core.CLabel();
            this.lblscripname = new Core.CLabel();
            this.Cbocomplexity = new System.Windows.Forms.ComboBox();
            this.lblcomplxity = new System.Windows.Forms.Label();
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.lblValidity = new System.Windows.Forms.Label();
            this.flpOrder = new System.Windows.Forms.FlowLayoutPanel();
            this.rdoBuy = new System.Windows.Forms.RadioButton();
            this.rdosell = new System.Windows.Forms.RadioButton();
            this.lblOrderType = new System.Windows.Forms.Label();
            this.txtTrgPrice = new InputPriceUpDown();
            this.txtPrice = new InputPriceUpDown();
            this.lblQty = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.txtDQQty = new InputQtyUpDown();
            this.txtQty = new InputQtyUpDown();
            this.lblDQQty = new System.Windows.Forms.Label();
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblTrigPrice = new System.Windows.Forms.Label();
            this.cboOrderType = new System.Windows.Forms.ComboBox();
            this.lblPrice = new System.Windows.Forms.Label();
            this.cboValidity = new System.Windows.Forms.ComboBox();
            this.panelOrder.SuspendLayout();
            this.pnlcaption.SuspendLayout();
            this.flpOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTrgPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDQQty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQty)).BeginInit();
            this.SuspendLayout();
            // 
            // panelOrder
            // 
            this.panelOrder.BackColor = System.Drawing.Color.CornflowerBlue;
            this.panelOrder.Controls.Add(this.txtProduct);
            this.panelOrder.Controls.Add(this.pnlcaption);
            this.panelOrder.Controls.Add(this.Cbocomplexity);
            this.panelOrder.Controls.Add(this.lblcomplxity);
            this.panelOrder.Controls.Add(this.dateTimePicker);
            this.panelOrder.Controls.Add(this.btnSubmit);
            this.panelOrder.Controls.Add(this.lblValidity);
            this.panelOrder.Controls.Add(this.flpOrder);
            this.panelOrder.Controls.Add(this.lblOrderType);
            this.panelOrder.Controls.Add(this.txtTrgPrice);
            this.panelOrder.Controls.Add(this.txtPrice);
            this.panelOrder.Controls.Add(this.lblQty);
            this.panelOrder.Controls.Add(this.lblDate);
            this.panelOrder.Controls.Add(this.txtDQQty);
            this.panelOrder.Controls.Add(this.txtQty);
            this.panelOrder.Controls.Add(this.lblDQQty);
            this.panelOrder.Controls.Add(this.lblProduct);
            this.panelOrder.Controls.Add(this.lblTrigPrice);
            this.panelOrder.Controls.Add(this.cboOrderType);
            this.panelOrder.Controls.Add(this.lblPrice);
            this.panelOrder.Controls.Add(this.cboValidity);
            this.panelOrder.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOrder.Location = new System.Drawing.Point(0, 0);
            this.panelOrder.Name = "panelOrder";
            this.panelOrder.Size = new System.Drawing.Size(302, 259);
            this.panelOrder.TabIndex = 50;
            // 
            // txtProduct
            // 
            this.txtProduct.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtProduct.Location = new System.Drawing.Point(211, 90);
            this.txtProduct.Name = "txtProduct";
            this.txtProduct.Size = new System.Drawing.Size(82, 22);
            this.txtProduct.TabIndex = 2;
            // 
            // pnlcaption
            // 
            this.pnlcaption.BackColor = System.Drawing.Color.RoyalBlue;
            this.pnlcaption.Controls.Add(this.lblpricechg);
            this.pnlcaption.Controls.Add(this.lblscripname);
            this.pnlcaption.Location = new System.Drawing.Point(13, 10);
            this.pnlcaption.Name = "pnlcaption";
            this.pnlcaption.Size = new System.Drawing.Size(218, 57);
            this.pnlcaption.TabIndex = 44;
            // 
            // lblpricechg
            // 
            this.lblpricechg.AutoSize = true;
            this.lblpricechg.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblpricechg.ForeColor = System.Drawing.Color.White;
            this.lblpricechg.Location = new System.Drawing.Point(3, 28);
            this.lblpricechg.Margin = new System.Windows.Forms.Padding(3);
            this.lblpricechg.Name = "lblpricechg";
            this.lblpricechg.Padding = new System.Windows.Forms.Padding(2);
            this.lblpricechg.Size = new System.Drawing.Size(31, 21);
            this.lblpricechg.TabIndex = 1;
            this.lblpricechg.Text = "test";
            // 
            // lblscripname
            // 
            this.lblscripname.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblscripname.AutoSize = true;
            this.lblscripname.Font = new System.Drawing.Font("Franklin Gothic Heavy", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblscripname.ForeColor = System.Drawing.Color.White;
            this.lblscripname.Location = new System.Drawing.Point(1, 8);
            this.lblscripname.Margin = new System.Windows.Forms.Padding(3);
            this.lblscripname.Name = "lblscripname";
            this.lblscripname.Padding = new System.Windows.Forms.Padding(4);
            this.lblscripname.Size = new System.Drawing.Size(41, 25);
            this.lblscripname.TabIndex = 0;
            this.lblscripname.Text = "test";
            // 
            // Cbocomplexity
            // 
            this.Cbocomplexity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cbocomplexity.DropDownWidth = 35;
            this.Cbocomplexity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Cbocomplexity.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cbocomplexity.FormattingEnabled = true;
            this.Cbocomplexity.IntegralHeight = false;
            this.Cbocomplexity.ItemHeight = 15;
            this.Cbocomplexity.Location = new System.Drawing.Point(15, 90);
            this.Cbocomplexity.Margin = new System.Windows.Forms.Padding(2, 3, 0, 3);
            this.Cbocomplexity.Name = "Cbocomplexity";
            this.Cbocomplexity.Size = new System.Drawing.Size(82, 23);
            this.Cbocomplexity.TabIndex = 0;
            // 
            // lblcomplxity
            // 
            this.lblcomplxity.AutoSize = true;
            this.lblcomplxity.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblcomplxity.Location = new System.Drawing.Point(19, 70);
            this.lblcomplxity.Name = "lblcomplxity";
            this.lblcomplxity.Size = new System.Drawing.Size(62, 17);
            this.lblcomplxity.TabIndex = 42;
            this.lblcomplxity.Text = "Complexity";
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.CustomFormat = "dd-MM-yyyy";
            this.dateTimePicker.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker.Location = new System.Drawing.Point(211, 184);
            this.dateTimePicker.MinDate = new System.DateTime(2016, 12, 9, 0, 0, 0, 0);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.Size = new System.Drawing.Size(82, 21);
            this.dateTimePicker.TabIndex = 8;
            this.dateTimePicker.Visible = false;
            // 
            // btnSubmit
            // 
            this.btnSubmit.BackColor = System.Drawing.Color.CornflowerBlue;
            this.btnSubmit.Font = new System.Drawing.Font("Franklin Gothic Heavy", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSubmit.ForeColor = System.Drawing.Color.White;
            this.btnSubmit.Location = new System.Drawing.Point(109, 217);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(90, 28);
            this.btnSubmit.TabIndex = 9;
            this.btnSubmit.Text = "MODIFY";
            this.btnSubmit.UseVisualStyleBackColor = false;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // lblValidity
            // 
            this.lblValidity.AutoSize = true;
            this.lblValidity.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblValidity.Location = new System.Drawing.Point(222, 119);
            this.lblValidity.Name = "lblValidity";
            this.lblValidity.Size = new System.Drawing.Size(44, 17);
            this.lblValidity.TabIndex = 31;
            this.lblValidity.Text = "Validity";
            // 
            // flpOrder
            // 
            this.flpOrder.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.flpOrder.BackColor = System.Drawing.Color.RoyalBlue;
            this.flpOrder.Controls.Add(this.rdoBuy);
            this.flpOrder.Controls.Add(this.rdosell);
            this.flpOrder.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpOrder.Font = new System.Drawing.Font("Arial", 8.25F);
            this.flpOrder.Location = new System.Drawing.Point(233, 10);
            this.flpOrder.Name = "flpOrder";
            this.flpOrder.Padding = new System.Windows.Forms.Padding(4);
            this.flpOrder.Size = new System.Drawing.Size(56, 57);
            this.flpOrder.TabIndex = 40;
            // 
            // rdoBuy
            // 
            this.rdoBuy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdoBuy.AutoSize = true;
            this.rdoBuy.Checked = true;
            this.rdoBuy.Enabled = false;
            this.rdoBuy.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoBuy.Location = new System.Drawing.Point(7, 7);
            this.rdoBuy.Name = "rdoBuy";
            this.rdoBuy.Size = new System.Drawing.Size(44, 18);
            this.rdoBuy.TabIndex = 0;
            this.rdoBuy.TabStop = true;
            this.rdoBuy.Text = "Buy";
            this.rdoBuy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoBuy.UseVisualStyleBackColor = true;
            // 
            // rdosell
            // 
            this.rdosell.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdosell.AutoSize = true;
            this.rdosell.Enabled = false;
            this.rdosell.Location = new System.Drawing.Point(7, 31);
            this.rdosell.Name = "rdosell";
            this.rdosell.Size = new System.Drawing.Size(42, 18);
            this.rdosell.TabIndex = 1;
            this.rdosell.Text = "Sell";
            this.rdosell.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rdosell.UseVisualStyleBackColor = true;
            // 
            // lblOrderType
            // 
            this.lblOrderType.AutoSize = true;
            this.lblOrderType.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrderType.Location = new System.Drawing.Point(120, 70);
            this.lblOrderType.Name = "lblOrderType";
            this.lblOrderType.Size = new System.Drawing.Size(59, 17);
            this.lblOrderType.TabIndex = 26;
            this.lblOrderType.Text = "Order Type";
            // 
            // txtTrgPrice
            // 
            this.txtTrgPrice.CanShowError = false;
            this.txtTrgPrice.DecimalPlace = 0;
            this.txtTrgPrice.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTrgPrice.Location = new System.Drawing.Point(15, 184);
            this.txtTrgPrice.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.txtTrgPrice.Name = "txtTrgPrice";
            this.txtTrgPrice.Size = new System.Drawing.Size(82, 22);
            this.txtTrgPrice.TabIndex = 6;
            this.txtTrgPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPrice
            // 
            this.txtPrice.CanShowError = false;
            this.txtPrice.DecimalPlace = 0;
            this.txtPrice.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPrice.Location = new System.Drawing.Point(113, 135);
            this.txtPrice.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new System.Drawing.Size(82, 23);
            this.txtPrice.TabIndex = 4;
            this.txtPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblQty
            // 
            this.lblQty.AutoSize = true;
            this.lblQty.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQty.Location = new System.Drawing.Point(23, 119);
            this.lblQty.Name = "lblQty";
            this.lblQty.Size = new System.Drawing.Size(69, 17);
            this.lblQty.TabIndex = 28;
            this.lblQty.Text = "Qty(Total Wt)";
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDate.Location = new System.Drawing.Point(211, 168);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(69, 17);
            this.lblDate.TabIndex = 34;
            this.lblDate.Text = "Validity Date";
            this.lblDate.Visible = false;
            // 
            // txtDQQty
            // 
            this.txtDQQty.AutoSize = true;
            this.txtDQQty.CanShowError = false;
            this.txtDQQty.DecimalPlace = 0;
            this.txtDQQty.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDQQty.Location = new System.Drawing.Point(113, 184);
            this.txtDQQty.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.txtDQQty.Name = "txtDQQty";
            this.txtDQQty.Size = new System.Drawing.Size(82, 22);
            this.txtDQQty.TabIndex = 7;
            this.txtDQQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtQty
            // 
            this.txtQty.CanShowError = false;
            this.txtQty.DecimalPlace = 0;
            this.txtQty.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtQty.Location = new System.Drawing.Point(15, 136);
            this.txtQty.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.txtQty.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.txtQty.Name = "txtQty";
            this.txtQty.Size = new System.Drawing.Size(82, 23);
            this.txtQty.TabIndex = 3;
            this.txtQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtQty.ValueChanged += new System.EventHandler(this.txtQty_TextChanged);
            // 
            // lblDQQty
            // 
            this.lblDQQty.AutoSize = true;
            this.lblDQQty.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDQQty.Location = new System.Drawing.Point(132, 168);
            this.lblDQQty.Name = "lblDQQty";
            this.lblDQQty.Size = new System.Drawing.Size(40, 17);
            this.lblDQQty.TabIndex = 32;
            this.lblDQQty.Text = "DQ Qty";
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProduct.Location = new System.Drawing.Point(221, 70);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(45, 17);
            this.lblProduct.TabIndex = 30;
            this.lblProduct.Text = "Product";
            // 
            // lblTrigPrice
            // 
            this.lblTrigPrice.AutoSize = true;
            this.lblTrigPrice.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrigPrice.Location = new System.Drawing.Point(28, 168);
            this.lblTrigPrice.Name = "lblTrigPrice";
            this.lblTrigPrice.Size = new System.Drawing.Size(52, 17);
            this.lblTrigPrice.TabIndex = 33;
            this.lblTrigPrice.Text = "Trg. Price";
            // 
            // cboOrderType
            // 
            this.cboOrderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOrderType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboOrderType.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboOrderType.FormattingEnabled = true;
            this.cboOrderType.Location = new System.Drawing.Point(113, 90);
            this.cboOrderType.Margin = new System.Windows.Forms.Padding(2, 3, 0, 3);
            this.cboOrderType.Name = "cboOrderType";
            this.cboOrderType.Size = new System.Drawing.Size(82, 23);
            this.cboOrderType.TabIndex = 1;
            this.cboOrderType.SelectedIndexChanged += new System.EventHandler(this.cboOrderType_SelectedIndexChanged);
            // 
            // lblPrice
            // 
            this.lblPrice.AutoSize = true;
            this.lblPrice.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrice.Location = new System.Drawing.Point(132, 119);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(32, 17);
            this.lblPrice.TabIndex = 29;
            this.lblPrice.Text = "Price";
            // 
            // cboValidity
            // 
            this.cboValidity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboValidity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboValidity.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboValidity.FormattingEnabled = true;
            this.cboValidity.IntegralHeight = false;
            this.cboValidity.Location = new System.Drawing.Point(211, 136);
            this.cboValidity.Margin = new System.Windows.Forms.Padding(0);
            this.cboValidity.Name = "cboValidity";
            this.cboValidity.Size = new System.Drawing.Size(82, 23);
            this.cboValidity.TabIndex = 5;
            // 
            // FrmNewModifyorder
            // 
            this.AcceptButton = this.btnSubmit;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(302, 256);
            this.Controls.Add(this.panelOrder);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(318, 295);
            this.Name = "FrmNewModifyorder";
            this.Text = "FrmNewModifyorder";
            this.panelOrder.ResumeLayout(false);
            this.panelOrder.PerformLayout();
            this.pnlcaption.ResumeLayout(false);
            this.pnlcaption.PerformLayout();
            this.flpOrder.ResumeLayout(false);
            this.flpOrder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTrgPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDQQty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQty)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
