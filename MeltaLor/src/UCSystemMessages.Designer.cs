namespace MeltaLor
{
    partial class UCSystemMessages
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
            this.txtMsg = new System.Windows.Forms.RichTextBox();
            this.tabMsgType = new System.Windows.Forms.TabControl();
            this.Order = new System.Windows.Forms.TabPage();
            this.Admin = new System.Windows.Forms.TabPage();
            this.Exchange = new System.Windows.Forms.TabPage();
            this.lblZoomIn = new Core.CLabel();
            this.lblZoomOut = new Core.CLabel();
            this.Searchbox = new System.Windows.Forms.TextBox();
            this.cLabel1 = new Core.CLabel();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabMsgType.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 61F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 153F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.Controls.Add(this.txtMsg, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tabMsgType, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblZoomIn, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblZoomOut, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.Searchbox, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(609, 159);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // txtMsg
            // 
            this.txtMsg.BackColor = System.Drawing.Color.White;
            this.txtMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tableLayoutPanel1.SetColumnSpan(this.txtMsg, 5);
            this.txtMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMsg.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMsg.Location = new System.Drawing.Point(0, 25);
            this.txtMsg.Margin = new System.Windows.Forms.Padding(0);
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.ReadOnly = true;
            this.txtMsg.Size = new System.Drawing.Size(609, 134);
            this.txtMsg.TabIndex = 0;
            this.txtMsg.Text = "";
            this.txtMsg.TextChanged += new System.EventHandler(this.txtMsg_TextChanged);
            // 
            // tabMsgType
            // 
            this.tabMsgType.Controls.Add(this.Order);
            this.tabMsgType.Controls.Add(this.Admin);
            this.tabMsgType.Controls.Add(this.Exchange);
            this.tabMsgType.Location = new System.Drawing.Point(0, 0);
            this.tabMsgType.Margin = new System.Windows.Forms.Padding(0);
            this.tabMsgType.Name = "tabMsgType";
            this.tabMsgType.SelectedIndex = 0;
            this.tabMsgType.Size = new System.Drawing.Size(160, 25);
            this.tabMsgType.TabIndex = 5;
            this.tabMsgType.SelectedIndexChanged += new System.EventHandler(this.tabMsgType_SelectedIndexChanged);
            // 
            // Order
            // 
            this.Order.Location = new System.Drawing.Point(4, 24);
            this.Order.Name = "Order";
            this.Order.Padding = new System.Windows.Forms.Padding(3);
            this.Order.Size = new System.Drawing.Size(152, 0);
            this.Order.TabIndex = 0;
            this.Order.Text = "Order";
            this.Order.UseVisualStyleBackColor = true;
            // 
            // Admin
            // 
            this.Admin.Location = new System.Drawing.Point(4, 24);
            this.Admin.Name = "Admin";
            this.Admin.Padding = new System.Windows.Forms.Padding(3);
            this.Admin.Size = new System.Drawing.Size(152, 0);
            this.Admin.TabIndex = 1;
            this.Admin.Text = "Admin";
            this.Admin.UseVisualStyleBackColor = true;
            // 
            // Exchange
            // 
            this.Exchange.Location = new System.Drawing.Point(4, 24);
            this.Exchange.Name = "Exchange";
            this.Exchange.Size = new System.Drawing.Size(152, 0);
            this.Exchange.TabIndex = 2;
            this.Exchange.Text = "Exchange";
            this.Exchange.UseVisualStyleBackColor = true;
            // 
            // lblZoomIn
            // 
            this.lblZoomIn.AutoSize = true;
            this.lblZoomIn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZoomIn.ForeColor = System.Drawing.Color.Black;
            this.lblZoomIn.Location = new System.Drawing.Point(583, 0);
            this.lblZoomIn.Margin = new System.Windows.Forms.Padding(0);
            this.lblZoomIn.Name = "lblZoomIn";
            this.lblZoomIn.Size = new System.Drawing.Size(19, 15);
            this.lblZoomIn.TabIndex = 4;
            this.lblZoomIn.Text = "A-";
            this.lblZoomIn.Click += new System.EventHandler(this.lblZoomIn_Click);
            // 
            // lblZoomOut
            // 
            this.lblZoomOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblZoomOut.AutoSize = true;
            this.lblZoomOut.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZoomOut.ForeColor = System.Drawing.Color.Black;
            this.lblZoomOut.Location = new System.Drawing.Point(561, 0);
            this.lblZoomOut.Margin = new System.Windows.Forms.Padding(0);
            this.lblZoomOut.Name = "lblZoomOut";
            this.lblZoomOut.Size = new System.Drawing.Size(22, 15);
            this.lblZoomOut.TabIndex = 3;
            this.lblZoomOut.Text = "A+";
            this.lblZoomOut.Click += new System.EventHandler(this.lblZoomOut_Click);
            // 
            // Searchbox
            // 
            this.Searchbox.Location = new System.Drawing.Point(405, 3);
            this.Searchbox.Name = "Searchbox";
            this.Searchbox.Size = new System.Drawing.Size(147, 21);
            this.Searchbox.TabIndex = 8;
            this.Searchbox.TextChanged += new System.EventHandler(this.Searchbox_TextChanged);
            // 
            // cLabel1
            // 
            this.cLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel1.AutoSize = true;
            this.cLabel1.BackColor = System.Drawing.Color.White;
            this.cLabel1.ForeColor = System.Drawing.Color.Black;
            this.cLabel1.Location = new System.Drawing.Point(344, 5);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(55, 15);
            this.cLabel1.TabIndex = 7;
            this.cLabel1.Text = "Search";
            // 
            // UCSystemMessages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UCSystemMessages";
            this.Size = new System.Drawing.Size(609, 159);
            this.Load += new System.EventHandler(this.UCSystemMessages_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tabMsgType.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RichTextBox txtMsg;
        private Core.CTableLayoutPanel tableLayoutPanel1;
        private Core.CLabel lblZoomOut;
        private Core.CLabel lblZoomIn;
        private System.Windows.Forms.TabControl tabMsgType;
        private System.Windows.Forms.TabPage Order;
        private System.Windows.Forms.TabPage Admin;
        private System.Windows.Forms.TabPage Exchange;
        private Core.CLabel cLabel1;
        private System.Windows.Forms.TextBox Searchbox;
    }
}
