namespace Prog
{
    partial class UnusualVol
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanelmain = new Core.CTableLayoutPanel(this.components);
            this.pnlhelp = new Core.CPanel();
            this.panel3 = new Core.CPanel();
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
            this.cboMCap = new System.Windows.Forms.ComboBox();
            this.cboxch = new System.Windows.Forms.ComboBox();
            this.cPanel1 = new Core.CPanel();
            this.btnAddtoWatchlist = new System.Windows.Forms.Button();
            this.tbcUnuaualvolume = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.TableContainer.SuspendLayout();
            this.tableLayoutPanelmain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.tbcUnuaualvolume.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Size = new System.Drawing.Size(642, 30);
            // 
            // TableContainer
            // 
            this.TableContainer.BackColor = System.Drawing.SystemColors.Control;
            this.TableContainer.Controls.Add(this.tbcUnuaualvolume);
            this.TableContainer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TableContainer.Location = new System.Drawing.Point(0, 30);
            this.TableContainer.Margin = new System.Windows.Forms.Padding(0);
            this.TableContainer.Padding = new System.Windows.Forms.Padding(0);
            this.TableContainer.Size = new System.Drawing.Size(642, 378);
            // 
            // tableLayoutPanelmain
            // 
            this.tableLayoutPanelmain.ColumnCount = 6;
            this.tableLayoutPanelmain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelmain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 81F));
            this.tableLayoutPanelmain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 98F));
            this.tableLayoutPanelmain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tableLayoutPanelmain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanelmain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelmain.Controls.Add(this.pnlhelp, 5, 0);
            this.tableLayoutPanelmain.Controls.Add(this.panel3, 4, 0);
            this.tableLayoutPanelmain.Controls.Add(this.splitContainer, 0, 1);
            this.tableLayoutPanelmain.Controls.Add(this.cboindices, 2, 0);
            this.tableLayoutPanelmain.Controls.Add(this.flowLayoutPanel1, 0, 2);
            this.tableLayoutPanelmain.Controls.Add(this.lblrising, 0, 0);
            this.tableLayoutPanelmain.Controls.Add(this.cboMCap, 3, 0);
            this.tableLayoutPanelmain.Controls.Add(this.cboxch, 1, 0);
            this.tableLayoutPanelmain.Controls.Add(this.cPanel1, 3, 2);
            this.tableLayoutPanelmain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelmain.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelmain.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelmain.Name = "tableLayoutPanelmain";
            this.tableLayoutPanelmain.RowCount = 3;
            this.tableLayoutPanelmain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanelmain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelmain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanelmain.Size = new System.Drawing.Size(628, 345);
            this.tableLayoutPanelmain.TabIndex = 2;
            // 
            // pnlhelp
            // 
            this.pnlhelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlhelp.Location = new System.Drawing.Point(598, 0);
            this.pnlhelp.Margin = new System.Windows.Forms.Padding(0);
            this.pnlhelp.Name = "pnlhelp";
            this.pnlhelp.Size = new System.Drawing.Size(30, 23);
            this.pnlhelp.TabIndex = 8;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(567, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(31, 23);
            this.panel3.TabIndex = 7;
            // 
            // splitContainer
            // 
            this.splitContainer.AllowDrop = true;
            this.tableLayoutPanelmain.SetColumnSpan(this.splitContainer, 6);
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 23);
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
            this.splitContainer.Size = new System.Drawing.Size(628, 298);
            this.splitContainer.SplitterDistance = 139;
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
            this.panel1.Size = new System.Drawing.Size(628, 139);
            this.panel1.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(628, 157);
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
            this.tableLayoutPanelFalling.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.tableLayoutPanelFalling.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelFalling.Size = new System.Drawing.Size(628, 157);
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
            this.cboindices.Location = new System.Drawing.Point(395, 0);
            this.cboindices.Margin = new System.Windows.Forms.Padding(0);
            this.cboindices.Name = "cboindices";
            this.cboindices.Size = new System.Drawing.Size(98, 22);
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
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 321);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(493, 24);
            this.flowLayoutPanel1.TabIndex = 3;
            // 
            // lblnote
            // 
            this.lblnote.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblnote.AutoSize = true;
            this.lblnote.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnote.ForeColor = System.Drawing.Color.Black;
            this.lblnote.Location = new System.Drawing.Point(0, 4);
            this.lblnote.Margin = new System.Windows.Forms.Padding(0);
            this.lblnote.Name = "lblnote";
            this.lblnote.Size = new System.Drawing.Size(0, 14);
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
            this.cbovol.Size = new System.Drawing.Size(63, 22);
            this.cbovol.TabIndex = 6;
            this.cbovol.SelectedIndexChanged += new System.EventHandler(this.cbovol_SelectedIndexChanged);
            // 
            // lblnote2
            // 
            this.lblnote2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblnote2.AutoSize = true;
            this.lblnote2.ForeColor = System.Drawing.Color.Black;
            this.lblnote2.Location = new System.Drawing.Point(66, 4);
            this.lblnote2.Name = "lblnote2";
            this.lblnote2.Size = new System.Drawing.Size(0, 14);
            this.lblnote2.TabIndex = 7;
            this.lblnote2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblrising
            // 
            this.lblrising.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblrising.AutoSize = true;
            this.lblrising.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblrising.ForeColor = System.Drawing.Color.Black;
            this.lblrising.Location = new System.Drawing.Point(0, 4);
            this.lblrising.Margin = new System.Windows.Forms.Padding(0);
            this.lblrising.Name = "lblrising";
            this.lblrising.Size = new System.Drawing.Size(209, 14);
            this.lblrising.TabIndex = 0;
            this.lblrising.Text = "Rising && Falling with Unusual Volume";
            this.lblrising.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboMCap
            // 
            this.cboMCap.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cboMCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMCap.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboMCap.FormattingEnabled = true;
            this.cboMCap.Location = new System.Drawing.Point(494, 0);
            this.cboMCap.Margin = new System.Windows.Forms.Padding(0);
            this.cboMCap.Name = "cboMCap";
            this.cboMCap.Size = new System.Drawing.Size(73, 22);
            this.cboMCap.TabIndex = 4;
            this.cboMCap.SelectedIndexChanged += new System.EventHandler(this.cboMCap_SelectedIndexChanged);
            // 
            // cboxch
            // 
            this.cboxch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxch.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboxch.FormattingEnabled = true;
            this.cboxch.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.cboxch.Location = new System.Drawing.Point(314, 0);
            this.cboxch.Margin = new System.Windows.Forms.Padding(0);
            this.cboxch.Name = "cboxch";
            this.cboxch.Size = new System.Drawing.Size(81, 22);
            this.cboxch.TabIndex = 1;
            this.cboxch.SelectedIndexChanged += new System.EventHandler(this.cboxch_SelectedIndexChanged);
            // 
            // cPanel1
            // 
            this.tableLayoutPanelmain.SetColumnSpan(this.cPanel1, 3);
            this.cPanel1.Controls.Add(this.btnAddtoWatchlist);
            this.cPanel1.Location = new System.Drawing.Point(496, 324);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(126, 17);
            this.cPanel1.TabIndex = 9;
            // 
            // btnAddtoWatchlist
            // 
            this.btnAddtoWatchlist.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddtoWatchlist.Location = new System.Drawing.Point(-3, -3);
            this.btnAddtoWatchlist.Name = "btnAddtoWatchlist";
            this.btnAddtoWatchlist.Size = new System.Drawing.Size(132, 22);
            this.btnAddtoWatchlist.TabIndex = 0;
            this.btnAddtoWatchlist.Text = "Add to Watchlist";
            this.btnAddtoWatchlist.UseVisualStyleBackColor = true;
            this.btnAddtoWatchlist.Click += new System.EventHandler(this.btnAddtoWatchlist_Click);
            // 
            // tbcUnuaualvolume
            // 
            this.tbcUnuaualvolume.Controls.Add(this.tabPage1);
            this.tbcUnuaualvolume.Controls.Add(this.tabPage2);
            this.tbcUnuaualvolume.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcUnuaualvolume.Location = new System.Drawing.Point(0, 0);
            this.tbcUnuaualvolume.Name = "tbcUnuaualvolume";
            this.tbcUnuaualvolume.SelectedIndex = 0;
            this.tbcUnuaualvolume.Size = new System.Drawing.Size(642, 378);
            this.tbcUnuaualvolume.TabIndex = 3;
            this.tbcUnuaualvolume.SelectedIndexChanged += new System.EventHandler(this.tbcUnuaualvolume_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.tableLayoutPanelmain);
            this.tabPage1.Location = new System.Drawing.Point(4, 23);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(634, 351);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Unusual Volume";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Location = new System.Drawing.Point(4, 23);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(142, 93);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Potential unusual Vol";
            // 
            // UnusualVol
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UnusualVol";
            this.Size = new System.Drawing.Size(642, 408);
            this.TableContainer.ResumeLayout(false);
            this.tableLayoutPanelmain.ResumeLayout(false);
            this.tableLayoutPanelmain.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.cPanel1.ResumeLayout(false);
            this.tbcUnuaualvolume.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Core.CTableLayoutPanel tableLayoutPanelmain;
        private Core.CSplitContainer splitContainer;
        private Core.CLabel lblrising;
        private System.Windows.Forms.ComboBox cboxch;
        private Core.CPanel panel1;
        private Core.CTableLayoutPanel tableLayoutPanelFalling;
        private Core.CPanel panel2;
        private Core.CLabel lblnote;
        private System.Windows.Forms.ComboBox cboMCap;
        private System.Windows.Forms.ComboBox cboindices;
        private Core.CFlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.ComboBox cbovol;
        private Core.CLabel lblnote2;
        private Core.CPanel panel3;
        private System.Windows.Forms.TabControl tbcUnuaualvolume;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private Core.CPanel pnlhelp;
        private System.Windows.Forms.Button btnAddtoWatchlist;
        private Core.CPanel cPanel1;
    }
}
