namespace Prog
{
    partial class FrmHighLow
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

        private void InitializeComponent()
        {
            this.btnApply = new System.Windows.Forms.Button();
            this.cboSelWl = new System.Windows.Forms.ComboBox();
            this.lblSelectWl = new Core.CLabel();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel();
            this.panel1 = new Core.CPanel();
            this.TableContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Size = new System.Drawing.Size(464, 30);
            // 
            // TableContainer
            // 
            this.TableContainer.Controls.Add(this.panel1);
            this.TableContainer.Controls.Add(this.tableLayoutPanel1);
            this.TableContainer.Location = new System.Drawing.Point(0, 30);
            this.TableContainer.Margin = new System.Windows.Forms.Padding(0);
            this.TableContainer.Size = new System.Drawing.Size(464, 353);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnApply.Location = new System.Drawing.Point(235, 0);
            this.btnApply.Margin = new System.Windows.Forms.Padding(0);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(86, 23);
            this.btnApply.TabIndex = 2;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // cboSelWl
            // 
            this.cboSelWl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboSelWl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSelWl.FormattingEnabled = true;
            this.cboSelWl.Location = new System.Drawing.Point(120, 1);
            this.cboSelWl.Margin = new System.Windows.Forms.Padding(0);
            this.cboSelWl.Name = "cboSelWl";
            this.cboSelWl.Size = new System.Drawing.Size(100, 22);
            this.cboSelWl.TabIndex = 1;
            // 
            // lblSelectWl
            // 
            this.lblSelectWl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSelectWl.AutoSize = true;
            this.lblSelectWl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectWl.Location = new System.Drawing.Point(0, 4);
            this.lblSelectWl.Margin = new System.Windows.Forms.Padding(0);
            this.lblSelectWl.Name = "lblSelectWl";
            this.lblSelectWl.Size = new System.Drawing.Size(109, 14);
            this.lblSelectWl.TabIndex = 0;
            this.lblSelectWl.Text = "Change Watch List";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 115F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.btnApply, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboSelWl, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblSelectWl, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 328);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(460, 23);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(2, 2);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(460, 326);
            this.panel1.TabIndex = 5;
            // 
            // FrmHighLow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "FrmHighLow";
            this.Size = new System.Drawing.Size(464, 383);
            this.TableContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.ComboBox cboSelWl;
        private Core.CLabel lblSelectWl;
        private Core.CTableLayoutPanel tableLayoutPanel1;
        private Core.CPanel panel1;
    }
}
