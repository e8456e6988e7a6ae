namespace Evviro
{
    partial class CommScannerUC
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
          this.chkHide = new Core.CCheckBox();
          this.btnAddToWatchlist = new System.Windows.Forms.Button();
          this.btnApply = new System.Windows.Forms.Button();
          this.cboPeriod = new System.Windows.Forms.ComboBox();
          this.cboindices = new System.Windows.Forms.ComboBox();
          this.cboMarket = new System.Windows.Forms.ComboBox();
          this.chkFut = new Core.CCheckBox();
          this.chkOpt = new Core.CCheckBox();
          this.chkHigh = new Core.CCheckBox();
          this.chkLow = new Core.CCheckBox();
          this.panel1 = new Core.CPanel();
          this.panel2 = new Core.CPanel();
          this.tableLayoutPanel2 = new Core.CTableLayoutPanel(this.components);
          this.chkLowStart = new Core.CCheckBox();
          this.chkHighStart = new Core.CCheckBox();
          this.TableContainer.SuspendLayout();
          this.tableLayoutPanel1.SuspendLayout();
          this.panel2.SuspendLayout();
          this.tableLayoutPanel2.SuspendLayout();
          this.SuspendLayout();
          // 
          // ToolBarContainer
          // 
          this.ToolBarContainer.BackColor = System.Drawing.SystemColors.Control;
          this.ToolBarContainer.Size = new System.Drawing.Size(589, 24);
          // 
          // TableContainer
          // 
          this.TableContainer.BackColor = System.Drawing.SystemColors.Control;
          this.TableContainer.Controls.Add(this.panel1);
          this.TableContainer.Controls.Add(this.panel2);
          this.TableContainer.Controls.Add(this.tableLayoutPanel1);
          this.TableContainer.Location = new System.Drawing.Point(0, 24);
          this.TableContainer.Size = new System.Drawing.Size(589, 256);
          // 
          // tableLayoutPanel1
          // 
          this.tableLayoutPanel1.ColumnCount = 7;
          this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 53F));
          this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
          this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
          this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 107F));
          this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 59F));
          this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 62F));
          this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
          this.tableLayoutPanel1.Controls.Add(this.chkHide, 0, 0);
          this.tableLayoutPanel1.Controls.Add(this.btnAddToWatchlist, 6, 0);
          this.tableLayoutPanel1.Controls.Add(this.btnApply, 5, 0);
          this.tableLayoutPanel1.Controls.Add(this.cboPeriod, 4, 0);
          this.tableLayoutPanel1.Controls.Add(this.cboindices, 3, 0);
          this.tableLayoutPanel1.Controls.Add(this.cboMarket, 2, 0);
          this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
          this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
          this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
          this.tableLayoutPanel1.Name = "tableLayoutPanel1";
          this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(2);
          this.tableLayoutPanel1.RowCount = 1;
          this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
          this.tableLayoutPanel1.Size = new System.Drawing.Size(585, 27);
          this.tableLayoutPanel1.TabIndex = 1;
          // 
          // chkHide
          // 
          this.chkHide.Anchor = System.Windows.Forms.AnchorStyles.Left;
          this.chkHide.AutoSize = true;
          this.chkHide.ForeColor = System.Drawing.Color.Black;
          this.chkHide.Location = new System.Drawing.Point(2, 4);
          this.chkHide.Margin = new System.Windows.Forms.Padding(0);
          this.chkHide.Name = "chkHide";
          this.chkHide.Size = new System.Drawing.Size(47, 18);
          this.chkHide.TabIndex = 8;
          this.chkHide.Text = "Hide";
          this.chkHide.UseVisualStyleBackColor = true;
          this.chkHide.CheckedChanged += new System.EventHandler(this.chkHide_CheckedChanged);
          // 
          // btnAddToWatchlist
          // 
          this.btnAddToWatchlist.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this.btnAddToWatchlist.BackColor = System.Drawing.SystemColors.Control;
          this.btnAddToWatchlist.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
          this.btnAddToWatchlist.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.btnAddToWatchlist.ForeColor = System.Drawing.SystemColors.ControlText;
          this.btnAddToWatchlist.Location = new System.Drawing.Point(478, 2);
          this.btnAddToWatchlist.Margin = new System.Windows.Forms.Padding(2, 0, 1, 0);
          this.btnAddToWatchlist.Name = "btnAddToWatchlist";
          this.btnAddToWatchlist.Size = new System.Drawing.Size(104, 23);
          this.btnAddToWatchlist.TabIndex = 9;
          this.btnAddToWatchlist.Text = "Add to Watchlist";
          this.btnAddToWatchlist.UseVisualStyleBackColor = true;
          this.btnAddToWatchlist.Click += new System.EventHandler(this.btnAddToWatchlist_Click);
          // 
          // btnApply
          // 
          this.btnApply.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this.btnApply.BackColor = System.Drawing.SystemColors.Control;
          this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
          this.btnApply.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.btnApply.ForeColor = System.Drawing.SystemColors.ControlText;
          this.btnApply.Location = new System.Drawing.Point(415, 2);
          this.btnApply.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
          this.btnApply.Name = "btnApply";
          this.btnApply.Size = new System.Drawing.Size(60, 23);
          this.btnApply.TabIndex = 4;
          this.btnApply.Text = "Apply";
          this.btnApply.UseVisualStyleBackColor = true;
          this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
          // 
          // cboPeriod
          // 
          this.cboPeriod.Anchor = System.Windows.Forms.AnchorStyles.Left;
          this.cboPeriod.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.cboPeriod.FormattingEnabled = true;
          this.cboPeriod.Location = new System.Drawing.Point(356, 2);
          this.cboPeriod.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
          this.cboPeriod.Name = "cboPeriod";
          this.cboPeriod.Size = new System.Drawing.Size(57, 22);
          this.cboPeriod.TabIndex = 7;
          this.cboPeriod.SelectedIndexChanged += new System.EventHandler(this.cboPeriod_SelectedIndexChanged);
          // 
          // cboindices
          // 
          this.cboindices.Anchor = System.Windows.Forms.AnchorStyles.Left;
          this.cboindices.DropDownWidth = 140;
          this.cboindices.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.cboindices.FormattingEnabled = true;
          this.cboindices.Location = new System.Drawing.Point(249, 2);
          this.cboindices.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
          this.cboindices.Name = "cboindices";
          this.cboindices.Size = new System.Drawing.Size(105, 22);
          this.cboindices.TabIndex = 6;
          this.cboindices.SelectedIndexChanged += new System.EventHandler(this.cboindices_SelectedIndexChanged);
          // 
          // cboMarket
          // 
          this.cboMarket.Anchor = System.Windows.Forms.AnchorStyles.Left;
          this.cboMarket.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.cboMarket.FormattingEnabled = true;
          this.cboMarket.Location = new System.Drawing.Point(163, 2);
          this.cboMarket.Margin = new System.Windows.Forms.Padding(0);
          this.cboMarket.Name = "cboMarket";
          this.cboMarket.Size = new System.Drawing.Size(84, 22);
          this.cboMarket.TabIndex = 5;
          this.cboMarket.SelectedIndexChanged += new System.EventHandler(this.cboMarket_SelectedIndexChanged);
          // 
          // chkFut
          // 
          this.chkFut.Anchor = System.Windows.Forms.AnchorStyles.Left;
          this.chkFut.AutoSize = true;
          this.chkFut.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.chkFut.ForeColor = System.Drawing.Color.Black;
          this.chkFut.Location = new System.Drawing.Point(2, 1);
          this.chkFut.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
          this.chkFut.Name = "chkFut";
          this.chkFut.Size = new System.Drawing.Size(63, 18);
          this.chkFut.TabIndex = 0;
          this.chkFut.Text = "Futures";
          this.chkFut.UseVisualStyleBackColor = true;
          // 
          // chkOpt
          // 
          this.chkOpt.Anchor = System.Windows.Forms.AnchorStyles.Left;
          this.chkOpt.AutoSize = true;
          this.chkOpt.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.chkOpt.ForeColor = System.Drawing.Color.Black;
          this.chkOpt.Location = new System.Drawing.Point(70, 1);
          this.chkOpt.Margin = new System.Windows.Forms.Padding(0);
          this.chkOpt.Name = "chkOpt";
          this.chkOpt.Size = new System.Drawing.Size(63, 18);
          this.chkOpt.TabIndex = 1;
          this.chkOpt.Text = "Options";
          this.chkOpt.UseVisualStyleBackColor = false;
          this.chkOpt.Visible = false;
          // 
          // chkHigh
          // 
          this.chkHigh.Anchor = System.Windows.Forms.AnchorStyles.Left;
          this.chkHigh.AutoSize = true;
          this.chkHigh.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.chkHigh.ForeColor = System.Drawing.Color.Black;
          this.chkHigh.Location = new System.Drawing.Point(140, 1);
          this.chkHigh.Margin = new System.Windows.Forms.Padding(0);
          this.chkHigh.Name = "chkHigh";
          this.chkHigh.Size = new System.Drawing.Size(47, 18);
          this.chkHigh.TabIndex = 2;
          this.chkHigh.Text = "High";
          this.chkHigh.UseVisualStyleBackColor = true;
          // 
          // chkLow
          // 
          this.chkLow.Anchor = System.Windows.Forms.AnchorStyles.Left;
          this.chkLow.AutoSize = true;
          this.chkLow.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.chkLow.ForeColor = System.Drawing.Color.Black;
          this.chkLow.Location = new System.Drawing.Point(200, 1);
          this.chkLow.Margin = new System.Windows.Forms.Padding(0);
          this.chkLow.Name = "chkLow";
          this.chkLow.Size = new System.Drawing.Size(48, 18);
          this.chkLow.TabIndex = 3;
          this.chkLow.Text = "Low";
          this.chkLow.UseVisualStyleBackColor = true;
          // 
          // panel1
          // 
          this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
          this.panel1.Location = new System.Drawing.Point(2, 52);
          this.panel1.Margin = new System.Windows.Forms.Padding(0);
          this.panel1.Name = "panel1";
          this.panel1.Size = new System.Drawing.Size(585, 202);
          this.panel1.TabIndex = 2;
          // 
          // panel2
          // 
          this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          this.panel2.Controls.Add(this.tableLayoutPanel2);
          this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
          this.panel2.Location = new System.Drawing.Point(2, 29);
          this.panel2.Margin = new System.Windows.Forms.Padding(0);
          this.panel2.Name = "panel2";
          this.panel2.Size = new System.Drawing.Size(585, 23);
          this.panel2.TabIndex = 3;
          // 
          // tableLayoutPanel2
          // 
          this.tableLayoutPanel2.ColumnCount = 7;
          this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
          this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
          this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
          this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
          this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
          this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
          this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
          this.tableLayoutPanel2.Controls.Add(this.chkLowStart, 5, 0);
          this.tableLayoutPanel2.Controls.Add(this.chkHighStart, 4, 0);
          this.tableLayoutPanel2.Controls.Add(this.chkFut, 0, 0);
          this.tableLayoutPanel2.Controls.Add(this.chkOpt, 1, 0);
          this.tableLayoutPanel2.Controls.Add(this.chkLow, 3, 0);
          this.tableLayoutPanel2.Controls.Add(this.chkHigh, 2, 0);
          this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
          this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
          this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
          this.tableLayoutPanel2.Name = "tableLayoutPanel2";
          this.tableLayoutPanel2.RowCount = 1;
          this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
          this.tableLayoutPanel2.Size = new System.Drawing.Size(583, 21);
          this.tableLayoutPanel2.TabIndex = 0;
          // 
          // chkLowStart
          // 
          this.chkLowStart.Anchor = System.Windows.Forms.AnchorStyles.Left;
          this.chkLowStart.AutoSize = true;
          this.chkLowStart.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.chkLowStart.ForeColor = System.Drawing.Color.Black;
          this.chkLowStart.Location = new System.Drawing.Point(365, 1);
          this.chkLowStart.Margin = new System.Windows.Forms.Padding(0);
          this.chkLowStart.Name = "chkLowStart";
          this.chkLowStart.Size = new System.Drawing.Size(101, 18);
          this.chkLowStart.TabIndex = 5;
          this.chkLowStart.Text = "Low From Start";
          this.chkLowStart.UseVisualStyleBackColor = true;
          // 
          // chkHighStart
          // 
          this.chkHighStart.Anchor = System.Windows.Forms.AnchorStyles.Left;
          this.chkHighStart.AutoSize = true;
          this.chkHighStart.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.chkHighStart.ForeColor = System.Drawing.Color.Black;
          this.chkHighStart.Location = new System.Drawing.Point(260, 1);
          this.chkHighStart.Margin = new System.Windows.Forms.Padding(0);
          this.chkHighStart.Name = "chkHighStart";
          this.chkHighStart.Size = new System.Drawing.Size(100, 18);
          this.chkHighStart.TabIndex = 4;
          this.chkHighStart.Text = "High From Start";
          this.chkHighStart.UseVisualStyleBackColor = true;
          // 
          // CommScannerUC
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.Name = "CommScannerUC";
          this.Size = new System.Drawing.Size(589, 280);
          this.TableContainer.ResumeLayout(false);
          this.tableLayoutPanel1.ResumeLayout(false);
          this.tableLayoutPanel1.PerformLayout();
          this.panel2.ResumeLayout(false);
          this.tableLayoutPanel2.ResumeLayout(false);
          this.tableLayoutPanel2.PerformLayout();
          this.ResumeLayout(false);

        }

        #endregion

        private Core.CTableLayoutPanel tableLayoutPanel1;
        private Core.CCheckBox chkFut;
        private Core.CCheckBox chkOpt;
        private Core.CCheckBox chkHigh;
        private Core.CCheckBox chkLow;
        private System.Windows.Forms.Button btnApply;
        private Core.CPanel panel1;
        private System.Windows.Forms.ComboBox cboMarket;
        private System.Windows.Forms.ComboBox cboindices;
        private System.Windows.Forms.ComboBox cboPeriod;
        private Core.CPanel panel2;
        private Core.CTableLayoutPanel tableLayoutPanel2;
        private Core.CCheckBox chkHide;
        private System.Windows.Forms.Button btnAddToWatchlist;
        private Core.CCheckBox chkLowStart;
        private Core.CCheckBox chkHighStart;
    }
}
