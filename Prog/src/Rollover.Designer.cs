namespace Prog
{
    partial class RollOver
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
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel();
            this.panel1 = new Core.CPanel();
            this.cboSelWl = new System.Windows.Forms.ComboBox();
            this.cbomarket = new System.Windows.Forms.ComboBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.TableContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Size = new System.Drawing.Size(427, 28);
            // 
            // TableContainer
            // 
            this.TableContainer.Controls.Add(this.tableLayoutPanel1);
            this.TableContainer.Location = new System.Drawing.Point(0, 28);
            this.TableContainer.Size = new System.Drawing.Size(427, 224);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cboSelWl, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbomarket, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnApply, 3, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(423, 220);
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // panel1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel1, 4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 26);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(417, 191);
            this.panel1.TabIndex = 9;
            // 
            // cboSelWl
            // 
            this.cboSelWl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboSelWl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSelWl.DropDownWidth = 180;
            this.cboSelWl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.cboSelWl.FormattingEnabled = true;
            this.cboSelWl.Location = new System.Drawing.Point(233, 0);
            this.cboSelWl.Margin = new System.Windows.Forms.Padding(0);
            this.cboSelWl.Name = "cboSelWl";
            this.cboSelWl.Size = new System.Drawing.Size(118, 22);
            this.cboSelWl.TabIndex = 1;
            this.cboSelWl.SelectedIndexChanged += new System.EventHandler(this.cboSelWl_SelectedIndexChanged);
            // 
            // cbomarket
            // 
            this.cbomarket.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbomarket.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbomarket.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.cbomarket.FormattingEnabled = true;
            this.cbomarket.Location = new System.Drawing.Point(143, 0);
            this.cbomarket.Margin = new System.Windows.Forms.Padding(0);
            this.cbomarket.Name = "cbomarket";
            this.cbomarket.Size = new System.Drawing.Size(85, 22);
            this.cbomarket.TabIndex = 3;
            this.cbomarket.SelectedIndexChanged += new System.EventHandler(this.cbomarket_SelectedIndexChanged);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnApply.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApply.Location = new System.Drawing.Point(359, 0);
            this.btnApply.Margin = new System.Windows.Forms.Padding(0);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(64, 23);
            this.btnApply.TabIndex = 2;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // RollOver
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "RollOver";
            this.Size = new System.Drawing.Size(427, 252);
            this.TableContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ComboBox cboSelWl;
        private System.Windows.Forms.ComboBox cbomarket;
        private System.Windows.Forms.Button btnApply;

        private Core.CPanel panel1;

        private Core.CTableLayoutPanel tableLayoutPanel1;
    }
}
