namespace Prog
{
    partial class SymCrossRSLevels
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new Core.CSplitContainer();
            this.pnlResistance = new Core.CPanel();
            this.pnlSupport = new Core.CPanel();
            this.cboindex = new System.Windows.Forms.ComboBox();
            this.cbmarket = new System.Windows.Forms.ComboBox();
            this.lblResistance = new Core.CLabel();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.cboPeriod = new System.Windows.Forms.ComboBox();
            this.pnlExpand = new Core.CPanel();
            this.btnGo = new System.Windows.Forms.Button();
            this.pnlhelp = new Core.CPanel();
            this.btnAddtoWatchlist = new System.Windows.Forms.Button();
            this.TableContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Size = new System.Drawing.Size(574, 28);
            // 
            // TableContainer
            // 
            this.TableContainer.BackColor = System.Drawing.SystemColors.Control;
            this.TableContainer.Controls.Add(this.tableLayoutPanel1);
            this.TableContainer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TableContainer.Location = new System.Drawing.Point(0, 28);
            this.TableContainer.Margin = new System.Windows.Forms.Padding(0);
            this.TableContainer.Padding = new System.Windows.Forms.Padding(0);
            this.TableContainer.Size = new System.Drawing.Size(574, 290);
            // 
            // splitContainer1
            // 
            this.splitContainer1.AllowDrop = true;
            this.tableLayoutPanel1.SetColumnSpan(this.splitContainer1, 7);
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 28);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pnlResistance);
            this.splitContainer1.Panel1MinSize = 20;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pnlSupport);
            this.splitContainer1.Size = new System.Drawing.Size(574, 235);
            this.splitContainer1.SplitterDistance = 112;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 9;
            // 
            // pnlResistance
            // 
            this.pnlResistance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlResistance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlResistance.Location = new System.Drawing.Point(0, 0);
            this.pnlResistance.Margin = new System.Windows.Forms.Padding(0);
            this.pnlResistance.Name = "pnlResistance";
            this.pnlResistance.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlResistance.Size = new System.Drawing.Size(574, 112);
            this.pnlResistance.TabIndex = 0;
            // 
            // pnlSupport
            // 
            this.pnlSupport.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSupport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSupport.Location = new System.Drawing.Point(0, 0);
            this.pnlSupport.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSupport.Name = "pnlSupport";
            this.pnlSupport.Size = new System.Drawing.Size(574, 121);
            this.pnlSupport.TabIndex = 1;
            // 
            // cboindex
            // 
            this.cboindex.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cboindex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboindex.DropDownWidth = 180;
            this.cboindex.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboindex.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboindex.FormattingEnabled = true;
            this.cboindex.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.cboindex.IntegralHeight = false;
            this.cboindex.ItemHeight = 14;
            this.cboindex.Location = new System.Drawing.Point(236, 3);
            this.cboindex.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.cboindex.Name = "cboindex";
            this.cboindex.Size = new System.Drawing.Size(168, 22);
            this.cboindex.TabIndex = 4;
            this.cboindex.SelectedIndexChanged += new System.EventHandler(this.cboindex_SelectedIndexChanged);
            // 
            // cbmarket
            // 
            this.cbmarket.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cbmarket.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbmarket.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbmarket.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbmarket.FormattingEnabled = true;
            this.cbmarket.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.cbmarket.ItemHeight = 14;
            this.cbmarket.Location = new System.Drawing.Point(164, 3);
            this.cbmarket.Margin = new System.Windows.Forms.Padding(0);
            this.cbmarket.Name = "cbmarket";
            this.cbmarket.Size = new System.Drawing.Size(70, 22);
            this.cbmarket.TabIndex = 3;
            this.cbmarket.SelectedIndexChanged += new System.EventHandler(this.cbmarket_SelectedIndexChanged);
            // 
            // lblResistance
            // 
            this.lblResistance.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblResistance.AutoSize = true;
            this.lblResistance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResistance.Location = new System.Drawing.Point(0, 0);
            this.lblResistance.Margin = new System.Windows.Forms.Padding(0);
            this.lblResistance.Name = "lblResistance";
            this.lblResistance.Size = new System.Drawing.Size(155, 28);
            this.lblResistance.TabIndex = 1;
            this.lblResistance.Text = "Symbol Breaching Resistance && Support level";
            this.lblResistance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.Controls.Add(this.cboPeriod, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlExpand, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblResistance, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbmarket, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboindex, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnGo, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlhelp, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnAddtoWatchlist, 3, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(574, 290);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // cboPeriod
            // 
            this.cboPeriod.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cboPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPeriod.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboPeriod.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboPeriod.FormattingEnabled = true;
            this.cboPeriod.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.cboPeriod.ItemHeight = 14;
            this.cboPeriod.Location = new System.Drawing.Point(406, 3);
            this.cboPeriod.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.cboPeriod.Name = "cboPeriod";
            this.cboPeriod.Size = new System.Drawing.Size(68, 22);
            this.cboPeriod.TabIndex = 11;
            this.cboPeriod.SelectedIndexChanged += new System.EventHandler(this.cboPeriod_SelectedIndexChanged);
            // 
            // pnlExpand
            // 
            this.pnlExpand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlExpand.Location = new System.Drawing.Point(514, 0);
            this.pnlExpand.Margin = new System.Windows.Forms.Padding(0);
            this.pnlExpand.Name = "pnlExpand";
            this.pnlExpand.Size = new System.Drawing.Size(25, 28);
            this.pnlExpand.TabIndex = 10;
            // 
            // btnGo
            // 
            this.btnGo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnGo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGo.Location = new System.Drawing.Point(476, 2);
            this.btnGo.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(38, 23);
            this.btnGo.TabIndex = 12;
            this.btnGo.Text = "GO";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // pnlhelp
            // 
            this.pnlhelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlhelp.Location = new System.Drawing.Point(542, 3);
            this.pnlhelp.Name = "pnlhelp";
            this.pnlhelp.Size = new System.Drawing.Size(29, 22);
            this.pnlhelp.TabIndex = 13;
            // 
            // btnAddtoWatchlist
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.btnAddtoWatchlist, 4);
            this.btnAddtoWatchlist.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnAddtoWatchlist.Location = new System.Drawing.Point(406, 265);
            this.btnAddtoWatchlist.Margin = new System.Windows.Forms.Padding(2);
            this.btnAddtoWatchlist.Name = "btnAddtoWatchlist";
            this.btnAddtoWatchlist.Size = new System.Drawing.Size(165, 23);
            this.btnAddtoWatchlist.TabIndex = 14;
            this.btnAddtoWatchlist.Text = "Add to Watchlist";
            this.btnAddtoWatchlist.UseVisualStyleBackColor = true;
            this.btnAddtoWatchlist.Click += new System.EventHandler(this.btnAddtoWatchlist_Click);
            // 
            // SymCrossRSLevels
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SymCrossRSLevels";
            this.Size = new System.Drawing.Size(574, 318);
            this.TableContainer.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private Core.CSplitContainer splitContainer1;
        private System.Windows.Forms.ComboBox cbmarket;
        private Core.CLabel lblResistance;
        private Core.CPanel pnlResistance;
        private Core.CPanel pnlSupport;

        private System.Windows.Forms.ComboBox cboindex;
	    private Core.CTableLayoutPanel tableLayoutPanel1;
        private Core.CPanel pnlExpand;
        private System.Windows.Forms.ComboBox cboPeriod;
        private System.Windows.Forms.Button btnGo;
        private Core.CPanel pnlhelp;
        private System.Windows.Forms.Button btnAddtoWatchlist;
    }
}
