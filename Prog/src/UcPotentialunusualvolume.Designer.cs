namespace Prog
{
    partial class UcPotentialunusualvolume
    {
        private System.ComponentModel.IContainer components;
        private Core.CTableLayoutPanel tableLayoutPanelmain;
        private Core.CPanel panel3;
        private System.Windows.Forms.ComboBox cboMCap;
        private System.Windows.Forms.ComboBox cboxch;
        private Core.CSplitContainer splitContainer;
        private Core.CPanel panel1;
        private Core.CPanel panel2;
        private Core.CTableLayoutPanel tableLayoutPanelFalling;
        private System.Windows.Forms.ComboBox cboindices;
        private Core.CFlowLayoutPanel flowLayoutPanel1;
        private Core.CLabel lblnote;
        private System.Windows.Forms.ComboBox cbovol;
        private Core.CLabel lblnote2;
        private Core.CLabel lblrising;
        private System.Windows.Forms.StatusStrip img;
        private Core.CPanel pnlhelp;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanelmain = new Core.CTableLayoutPanel(this.components);
            this.pnlhelp = new Core.CPanel();
            this.panel3 = new Core.CPanel();
            this.cboMCap = new System.Windows.Forms.ComboBox();
            this.cboxch = new System.Windows.Forms.ComboBox();
            this.splitContainer = new Core.CSplitContainer();
            this.panel1 = new Core.CPanel();
            this.panel2 = new Core.CPanel();
            this.tableLayoutPanelFalling = new Core.CTableLayoutPanel(this.components);
            this.cboindices = new System.Windows.Forms.ComboBox();
            this.flowLayoutPanel1 = new Core.CFlowLayoutPanel(this.components);
            this.lblnote = new Core.CLabel();
            this.cbovol = new System.Windows.Forms.ComboBox();
            this.lblnote2 = new Core.CLabel();
            this.lblrising = new Core.CLabel();
            this.img = new System.Windows.Forms.StatusStrip();
            this.TableContainer.SuspendLayout();
            this.tableLayoutPanelmain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ToolBarContainer.Size = new System.Drawing.Size(859, 30);
            // 
            // TableContainer
            // 
            this.TableContainer.Controls.Add(this.tableLayoutPanelmain);
            this.TableContainer.Location = new System.Drawing.Point(0, 30);
            this.TableContainer.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.TableContainer.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.TableContainer.Size = new System.Drawing.Size(859, 295);
            // 
            // tableLayoutPanelmain
            // 
            this.tableLayoutPanelmain.ColumnCount = 6;
            this.tableLayoutPanelmain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelmain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
            this.tableLayoutPanelmain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 164F));
            this.tableLayoutPanelmain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 124F));
            this.tableLayoutPanelmain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanelmain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tableLayoutPanelmain.Controls.Add(this.pnlhelp, 5, 0);
            this.tableLayoutPanelmain.Controls.Add(this.panel3, 4, 0);
            this.tableLayoutPanelmain.Controls.Add(this.cboMCap, 3, 0);
            this.tableLayoutPanelmain.Controls.Add(this.cboxch, 1, 0);
            this.tableLayoutPanelmain.Controls.Add(this.splitContainer, 0, 1);
            this.tableLayoutPanelmain.Controls.Add(this.cboindices, 2, 0);
            this.tableLayoutPanelmain.Controls.Add(this.flowLayoutPanel1, 0, 2);
            this.tableLayoutPanelmain.Controls.Add(this.lblrising, 0, 0);
            this.tableLayoutPanelmain.Controls.Add(this.img, 3, 2);
            this.tableLayoutPanelmain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelmain.Location = new System.Drawing.Point(3, 2);
            this.tableLayoutPanelmain.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelmain.Name = "tableLayoutPanelmain";
            this.tableLayoutPanelmain.RowCount = 3;
            this.tableLayoutPanelmain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelmain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelmain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelmain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelmain.Size = new System.Drawing.Size(853, 291);
            this.tableLayoutPanelmain.TabIndex = 3;
            // 
            // pnlhelp
            // 
            this.pnlhelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlhelp.Location = new System.Drawing.Point(814, 0);
            this.pnlhelp.Margin = new System.Windows.Forms.Padding(0);
            this.pnlhelp.Name = "pnlhelp";
            this.pnlhelp.Size = new System.Drawing.Size(39, 28);
            this.pnlhelp.TabIndex = 9;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(777, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(37, 28);
            this.panel3.TabIndex = 7;
            // 
            // cboMCap
            // 
            this.cboMCap.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cboMCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMCap.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboMCap.FormattingEnabled = true;
            this.cboMCap.Location = new System.Drawing.Point(658, 2);
            this.cboMCap.Margin = new System.Windows.Forms.Padding(0);
            this.cboMCap.Name = "cboMCap";
            this.cboMCap.Size = new System.Drawing.Size(119, 24);
            this.cboMCap.TabIndex = 4;
            this.cboMCap.SelectedIndexChanged += new System.EventHandler(this.cboMCap_SelectedIndexChanged);
            // 
            // cboxch
            // 
            this.cboxch.Cursor = System.Windows.Forms.Cursors.Default;
            this.cboxch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxch.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboxch.FormattingEnabled = true;
            this.cboxch.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.cboxch.Location = new System.Drawing.Point(386, 0);
            this.cboxch.Margin = new System.Windows.Forms.Padding(0);
            this.cboxch.Name = "cboxch";
            this.cboxch.Size = new System.Drawing.Size(99, 24);
            this.cboxch.TabIndex = 1;
            this.cboxch.SelectedIndexChanged += new System.EventHandler(this.cboxch_SelectedIndexChanged);
            // 
            // splitContainer
            // 
            this.splitContainer.AllowDrop = true;
            this.tableLayoutPanelmain.SetColumnSpan(this.splitContainer, 6);
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 28);
            this.splitContainer.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.panel2);
            this.splitContainer.Panel2.Controls.Add(this.tableLayoutPanelFalling);
            this.splitContainer.Size = new System.Drawing.Size(853, 235);
            this.splitContainer.SplitterDistance = 115;
            this.splitContainer.SplitterWidth = 2;
            this.splitContainer.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(853, 115);
            this.panel1.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(853, 118);
            this.panel2.TabIndex = 4;
            // 
            // tableLayoutPanelFalling
            // 
            this.tableLayoutPanelFalling.ColumnCount = 1;
            this.tableLayoutPanelFalling.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelFalling.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelFalling.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelFalling.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelFalling.Name = "tableLayoutPanelFalling";
            this.tableLayoutPanelFalling.RowCount = 2;
            this.tableLayoutPanelFalling.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanelFalling.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelFalling.Size = new System.Drawing.Size(853, 118);
            this.tableLayoutPanelFalling.TabIndex = 0;
            // 
            // cboindices
            // 
            this.cboindices.DropDownHeight = 270;
            this.cboindices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboindices.DropDownWidth = 185;
            this.cboindices.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboindices.FormattingEnabled = true;
            this.cboindices.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.cboindices.IntegralHeight = false;
            this.cboindices.Location = new System.Drawing.Point(489, 0);
            this.cboindices.Margin = new System.Windows.Forms.Padding(0);
            this.cboindices.Name = "cboindices";
            this.cboindices.Size = new System.Drawing.Size(159, 24);
            this.cboindices.TabIndex = 6;
            this.cboindices.SelectedIndexChanged += new System.EventHandler(this.cboindices_SelectedIndexChanged);
            // 
            // flowLayoutPanel1
            // 
            this.tableLayoutPanelmain.SetColumnSpan(this.flowLayoutPanel1, 3);
            this.flowLayoutPanel1.Controls.Add(this.lblnote);
            this.flowLayoutPanel1.Controls.Add(this.cbovol);
            this.flowLayoutPanel1.Controls.Add(this.lblnote2);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 263);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(653, 28);
            this.flowLayoutPanel1.TabIndex = 3;
            // 
            // lblnote
            // 
            this.lblnote.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblnote.AutoSize = true;
            this.lblnote.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnote.Location = new System.Drawing.Point(0, 4);
            this.lblnote.Margin = new System.Windows.Forms.Padding(0);
            this.lblnote.Name = "lblnote";
            this.lblnote.Size = new System.Drawing.Size(0, 16);
            this.lblnote.TabIndex = 5;
            this.lblnote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbovol
            // 
            this.cbovol.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbovol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbovol.FormattingEnabled = true;
            this.cbovol.Location = new System.Drawing.Point(0, 0);
            this.cbovol.Margin = new System.Windows.Forms.Padding(0);
            this.cbovol.Name = "cbovol";
            this.cbovol.Size = new System.Drawing.Size(83, 24);
            this.cbovol.TabIndex = 6;
            this.cbovol.Visible = false;
            this.cbovol.SelectedIndexChanged += new System.EventHandler(this.cbovol_SelectedIndexChanged);
            // 
            // lblnote2
            // 
            this.lblnote2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblnote2.AutoSize = true;
            this.lblnote2.Location = new System.Drawing.Point(87, 4);
            this.lblnote2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblnote2.Name = "lblnote2";
            this.lblnote2.Size = new System.Drawing.Size(0, 16);
            this.lblnote2.TabIndex = 7;
            this.lblnote2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblrising
            // 
            this.lblrising.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblrising.AutoSize = true;
            this.lblrising.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblrising.Location = new System.Drawing.Point(0, 6);
            this.lblrising.Margin = new System.Windows.Forms.Padding(0);
            this.lblrising.Name = "lblrising";
            this.lblrising.Size = new System.Drawing.Size(301, 16);
            this.lblrising.TabIndex = 0;
            this.lblrising.Text = "Rising && Falling with Potential unusual Vol";
            this.lblrising.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // img
            // 
            this.tableLayoutPanelmain.SetColumnSpan(this.img, 2);
            this.img.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.img.Location = new System.Drawing.Point(653, 269);
            this.img.Name = "img";
            this.img.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.img.Size = new System.Drawing.Size(161, 22);
            this.img.TabIndex = 8;
            this.img.Text = "statusStrip1";
            // 
            // UcPotentialunusualvolume
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "UcPotentialunusualvolume";
            this.Size = new System.Drawing.Size(859, 325);
            this.TableContainer.ResumeLayout(false);
            this.tableLayoutPanelmain.ResumeLayout(false);
            this.tableLayoutPanelmain.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
