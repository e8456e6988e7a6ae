using Core;

namespace Prog
{
    partial class MarketRSLevels
    {
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel();
            this.cboSelectWl = new System.Windows.Forms.ComboBox();
            this.lblChangeWl = new Core.CLabel();
            this.panel1 = new Core.CPanel();
            this.pnlImage = new Core.CPanel();
            this.cboPeriod = new System.Windows.Forms.ComboBox();
            this.TableContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Size = new System.Drawing.Size(439, 30);
            // 
            // TableContainer
            // 
            this.TableContainer.Controls.Add(this.tableLayoutPanel1);
            this.TableContainer.Location = new System.Drawing.Point(0, 30);
            this.TableContainer.Margin = new System.Windows.Forms.Padding(0);
            this.TableContainer.Size = new System.Drawing.Size(439, 324);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 118F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.Controls.Add(this.cboPeriod, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboSelectWl, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblChangeWl, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlImage, 3, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(435, 320);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // cboSelectWl
            // 
            this.cboSelectWl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboSelectWl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSelectWl.FormattingEnabled = true;
            this.cboSelectWl.Location = new System.Drawing.Point(118, 1);
            this.cboSelectWl.Margin = new System.Windows.Forms.Padding(0);
            this.cboSelectWl.Name = "cboSelectWl";
            this.cboSelectWl.Size = new System.Drawing.Size(100, 22);
            this.cboSelectWl.TabIndex = 1;
            this.cboSelectWl.SelectedIndexChanged += new System.EventHandler(this.cboSelectWl_SelectedIndexChanged);
            // 
            // lblChangeWl
            // 
            this.lblChangeWl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblChangeWl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChangeWl.Location = new System.Drawing.Point(0, 4);
            this.lblChangeWl.Margin = new System.Windows.Forms.Padding(0);
            this.lblChangeWl.Name = "lblChangeWl";
            this.lblChangeWl.Size = new System.Drawing.Size(111, 14);
            this.lblChangeWl.TabIndex = 0;
            this.lblChangeWl.Text = "Change Watch List";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel1.SetColumnSpan(this.panel1, 4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 23);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(435, 297);
            this.panel1.TabIndex = 3;
            // 
            // pnlImage
            // 
            this.pnlImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlImage.Location = new System.Drawing.Point(403, 0);
            this.pnlImage.Margin = new System.Windows.Forms.Padding(0);
            this.pnlImage.Name = "pnlImage";
            this.pnlImage.Size = new System.Drawing.Size(32, 23);
            this.pnlImage.TabIndex = 4;
            // 
            // cboPeriod
            // 
            this.cboPeriod.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cboPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPeriod.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboPeriod.FormattingEnabled = true;
            this.cboPeriod.Location = new System.Drawing.Point(323, 0);
            this.cboPeriod.Margin = new System.Windows.Forms.Padding(0);
            this.cboPeriod.Name = "cboPeriod";
            this.cboPeriod.Size = new System.Drawing.Size(80, 22);
            this.cboPeriod.TabIndex = 5;
            this.cboPeriod.SelectedIndexChanged += new System.EventHandler(this.cboPeriod_SelectedIndexChanged);
            // 
            // MarketRSLevels
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "MarketRSLevels";
            this.Size = new System.Drawing.Size(439, 354);
            this.TableContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private CTableLayoutPanel tableLayoutPanel1;
        private CPanel panel1;
        private CLabel lblChangeWl;
        private System.Windows.Forms.ComboBox cboSelectWl;
        private CPanel pnlImage;
        private System.Windows.Forms.ComboBox cboPeriod;
    }
}
