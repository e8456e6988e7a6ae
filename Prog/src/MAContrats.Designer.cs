namespace Prog
{
    partial class MAContrats
    {
        private System.ComponentModel.IContainer components;
        private Core.CTableLayoutPanel tableLayoutPanel1;
        private Core.CLabel lblSelect;
        private System.Windows.Forms.ComboBox cboAControls;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.Button btnGo;
        private Core.CLabel lblIn;
        private Core.CTableLayoutPanel tableLayoutPanel2;
        private Core.CLabel lblPCRatio;
        private Core.CPanel panel1;
        private System.Windows.Forms.ComboBox cbomarkets;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.lblSelect = new Core.CLabel();
            this.cboAControls = new System.Windows.Forms.ComboBox();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.lblIn = new Core.CLabel();
            this.btnGo = new System.Windows.Forms.Button();
            this.cbomarkets = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel2 = new Core.CTableLayoutPanel(this.components);
            this.lblPCRatio = new Core.CLabel();
            this.panel1 = new Core.CPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 177F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 156F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.lblSelect, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboAControls, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboType, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblIn, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnGo, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbomarkets, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(671, 27);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // lblSelect
            // 
            this.lblSelect.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblSelect.AutoSize = true;
            this.lblSelect.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelect.ForeColor = System.Drawing.Color.Black;
            this.lblSelect.Location = new System.Drawing.Point(79, 6);
            this.lblSelect.Margin = new System.Windows.Forms.Padding(0);
            this.lblSelect.Name = "lblSelect";
            this.lblSelect.Size = new System.Drawing.Size(41, 14);
            this.lblSelect.TabIndex = 0;
            this.lblSelect.Text = "Select";
            // 
            // cboAControls
            // 
            this.cboAControls.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboAControls.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAControls.FormattingEnabled = true;
            this.cboAControls.Location = new System.Drawing.Point(120, 2);
            this.cboAControls.Margin = new System.Windows.Forms.Padding(0);
            this.cboAControls.Name = "cboAControls";
            this.cboAControls.Size = new System.Drawing.Size(173, 22);
            this.cboAControls.TabIndex = 1;
            this.cboAControls.SelectedIndexChanged += new System.EventHandler(this.cboAControls_SelectedIndexChanged);
            // 
            // cboType
            // 
            this.cboType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.FormattingEnabled = true;
            this.cboType.Location = new System.Drawing.Point(323, 2);
            this.cboType.Margin = new System.Windows.Forms.Padding(0);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(147, 22);
            this.cboType.TabIndex = 2;
            // 
            // lblIn
            // 
            this.lblIn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblIn.AutoSize = true;
            this.lblIn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn.ForeColor = System.Drawing.Color.Black;
            this.lblIn.Location = new System.Drawing.Point(301, 6);
            this.lblIn.Margin = new System.Windows.Forms.Padding(0);
            this.lblIn.Name = "lblIn";
            this.lblIn.Size = new System.Drawing.Size(17, 14);
            this.lblIn.TabIndex = 4;
            this.lblIn.Text = "in";
            // 
            // btnGo
            // 
            this.btnGo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnGo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGo.Location = new System.Drawing.Point(479, 2);
            this.btnGo.Margin = new System.Windows.Forms.Padding(0);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(68, 22);
            this.btnGo.TabIndex = 3;
            this.btnGo.Text = "Go";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // cbomarkets
            // 
            this.cbomarkets.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbomarkets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbomarkets.FormattingEnabled = true;
            this.cbomarkets.Location = new System.Drawing.Point(0, 2);
            this.cbomarkets.Margin = new System.Windows.Forms.Padding(0);
            this.cbomarkets.Name = "cbomarkets";
            this.cbomarkets.Size = new System.Drawing.Size(70, 22);
            this.cbomarkets.TabIndex = 6;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.lblPCRatio, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 295);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(671, 20);
            this.tableLayoutPanel2.TabIndex = 3;
            // 
            // lblPCRatio
            // 
            this.lblPCRatio.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPCRatio.AutoSize = true;
            this.lblPCRatio.BackColor = System.Drawing.Color.Black;
            this.lblPCRatio.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPCRatio.ForeColor = System.Drawing.Color.White;
            this.lblPCRatio.Location = new System.Drawing.Point(550, 2);
            this.lblPCRatio.Margin = new System.Windows.Forms.Padding(0);
            this.lblPCRatio.Name = "lblPCRatio";
            this.lblPCRatio.Size = new System.Drawing.Size(121, 15);
            this.lblPCRatio.TabIndex = 0;
            this.lblPCRatio.Text = "Put Call Ratio: 0.00%";
            this.lblPCRatio.Visible = false;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel1.Location = new System.Drawing.Point(0, 27);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(671, 268);
            this.panel1.TabIndex = 4;
            // 
            // MAContrats
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "MAContrats";
            this.Size = new System.Drawing.Size(671, 315);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
