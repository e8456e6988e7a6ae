using System.Windows.Forms;
using Core;

namespace MeltaLor
{
    partial class ViewLimitsUC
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
            components = new System.ComponentModel.Container();
            cTableLayoutPanel1 = new CTableLayoutPanel(components);
            cFlowLayoutPanel1 = new CFlowLayoutPanel(components);
            rboAllSequrity = new CRadioButton();
            rboEquity = new CRadioButton();
            rbopComodity = new CRadioButton();
            cboAccountId = new ComboBox();
            dgvRmsLimit = new CDataGridView();
            pnlCustom = new CPanel();
            btnGetLimits = new Button();
            btnRefresh = new Button();
            cpnlExportXL = new CPanel(components);
            cTableLayoutPanel1.SuspendLayout();
            cFlowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvRmsLimit).BeginInit();
            SuspendLayout();
            // 
            // cTableLayoutPanel1
            // 
            cTableLayoutPanel1.ColumnCount = 6;
            cTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 135F));
            cTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 373F));
            cTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            cTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            cTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 35F));
            cTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 36F));
            cTableLayoutPanel1.Controls.Add(cFlowLayoutPanel1, 1, 0);
            cTableLayoutPanel1.Controls.Add(cboAccountId, 0, 0);
            cTableLayoutPanel1.Controls.Add(dgvRmsLimit, 0, 1);
            cTableLayoutPanel1.Controls.Add(pnlCustom, 4, 0);
            cTableLayoutPanel1.Controls.Add(btnGetLimits, 2, 0);
            cTableLayoutPanel1.Controls.Add(btnRefresh, 3, 0);
            cTableLayoutPanel1.Controls.Add(cpnlExportXL, 5, 0);
            cTableLayoutPanel1.Dock = DockStyle.Fill;
            cTableLayoutPanel1.Location = new System.Drawing.Point(5, 5);
            cTableLayoutPanel1.Name = "cTableLayoutPanel1";
            cTableLayoutPanel1.RowCount = 2;
            cTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 33F));
            cTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            cTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            cTableLayoutPanel1.Size = new System.Drawing.Size(874, 182);
            cTableLayoutPanel1.TabIndex = 9;
            // 
            // cFlowLayoutPanel1
            // 
            cFlowLayoutPanel1.Controls.Add(rboAllSequrity);
            cFlowLayoutPanel1.Controls.Add(rboEquity);
            cFlowLayoutPanel1.Controls.Add(rbopComodity);
            cFlowLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F);
            cFlowLayoutPanel1.Location = new System.Drawing.Point(138, 3);
            cFlowLayoutPanel1.Name = "cFlowLayoutPanel1";
            cFlowLayoutPanel1.Size = new System.Drawing.Size(361, 27);
            cFlowLayoutPanel1.TabIndex = 3;
            // 
            // rboAllSequrity
            // 
            rboAllSequrity.AutoSize = true;
            rboAllSequrity.ForeColor = System.Drawing.Color.Black;
            rboAllSequrity.Location = new System.Drawing.Point(3, 3);
            rboAllSequrity.Name = "rboAllSequrity";
            rboAllSequrity.Size = new System.Drawing.Size(88, 18);
            rboAllSequrity.TabIndex = 3;
            rboAllSequrity.Text = "All Securities"; 
            rboAllSequrity.UseVisualStyleBackColor = false;
            rboAllSequrity.CheckedChanged += rboAllSequrity_CheckedChanged;
            // 
            // rboEquity
            // 
            rboEquity.AutoSize = true;
            rboEquity.ForeColor = System.Drawing.Color.Black;
            rboEquity.Location = new System.Drawing.Point(97, 3);
            rboEquity.Name = "rboEquity";
            rboEquity.Size = new System.Drawing.Size(54, 18);
            rboEquity.TabIndex = 0;
            rboEquity.Text = "Equity";
            rboEquity.UseVisualStyleBackColor = false;
            rboEquity.CheckedChanged += rboEquity_CheckedChanged;
            // 
            // rbopComodity
            // 
            rbopComodity.AutoSize = true;
            rbopComodity.ForeColor = System.Drawing.Color.Black;
            rbopComodity.Location = new System.Drawing.Point(157, 3);
            rbopComodity.Name = "rbopComodity";
            rbopComodity.Size = new System.Drawing.Size(77, 18);
            rbopComodity.TabIndex = 1;
            rbopComodity.Text = "Commodity";
            rbopComodity.UseVisualStyleBackColor = false;
            rbopComodity.CheckedChanged += rbopComodity_CheckedChanged;
            // 
            // cboAccountId
            // 
            cboAccountId.Anchor = AnchorStyles.Left;
            cboAccountId.DropDownStyle = ComboBoxStyle.DropDownList;
            cboAccountId.FormattingEnabled = true;
            cboAccountId.Location = new System.Drawing.Point(3, 6);
            cboAccountId.Name = "cboAccountId";
            cboAccountId.Size = new System.Drawing.Size(120, 21);
            cboAccountId.TabIndex = 3;
            // 
            // dgvRmsLimit
            // 
            dgvRmsLimit.AllowUserToAddRows = false;
            dgvRmsLimit.AllowUserToDeleteRows = false;
            dgvRmsLimit.AllowUserToOrderColumns = true;
            dgvRmsLimit.AllowUserToResizeRows = false;
            dgvRmsLimit.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            cTableLayoutPanel1.SetColumnSpan(dgvRmsLimit, 6);
            dgvRmsLimit.Dock = DockStyle.Fill;
            dgvRmsLimit.EditMode = DataGridViewEditMode.EditProgrammatically;
            dgvRmsLimit.EnableHeadersVisualStyles = false;
            dgvRmsLimit.Location = new System.Drawing.Point(3, 36);
            dgvRmsLimit.MultiSelect = false;
            dgvRmsLimit.Name = "dgvRmsLimit";
            dgvRmsLimit.RowHeadersVisible = false;
            dgvRmsLimit.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvRmsLimit.ShowCellToolTips = false;
            dgvRmsLimit.Size = new System.Drawing.Size(868, 143);
            dgvRmsLimit.TabIndex = 0;
            // 
            // pnlCustom
            // 
            pnlCustom.Dock = DockStyle.Fill;
            pnlCustom.Location = new System.Drawing.Point(806, 3);
            pnlCustom.Name = "pnlCustom";
            pnlCustom.Size = new System.Drawing.Size(29, 27);
            pnlCustom.TabIndex = 8;
            // 
            // btnGetLimits
            // 
            btnGetLimits.Anchor = AnchorStyles.Left;
            btnGetLimits.Location = new System.Drawing.Point(511, 5);
            btnGetLimits.Name = "btnGetLimits";
            btnGetLimits.Size = new System.Drawing.Size(74, 23);
            btnGetLimits.TabIndex = 2;
            btnGetLimits.Text = "Refresh";
            btnGetLimits.UseVisualStyleBackColor = true;
            btnGetLimits.Click += btnRefresh_Click;
            // 
            // btnRefresh
            // 
            btnRefresh.Anchor = AnchorStyles.Right;
            btnRefresh.Location = new System.Drawing.Point(725, 5);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new System.Drawing.Size(75, 23);
            btnRefresh.TabIndex = 1;
            btnRefresh.Text = "Refresh";
            btnRefresh.UseVisualStyleBackColor = true;
            btnRefresh.Visible = false;
            btnRefresh.Click += btnGetLimits_Click;
            // 
            // cpnlExportXL
            // 
            cpnlExportXL.Dock = DockStyle.Fill;
            cpnlExportXL.Location = new System.Drawing.Point(841, 3);
            cpnlExportXL.Name = "cpnlExportXL";
            cpnlExportXL.Size = new System.Drawing.Size(30, 27);
            cpnlExportXL.TabIndex = 9;
            // 
            // ViewLimitsUC
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(cTableLayoutPanel1);
            Name = "ViewLimitsUC";
            Padding = new Padding(5);
            Size = new System.Drawing.Size(884, 192);
            cTableLayoutPanel1.ResumeLayout(false);
            cFlowLayoutPanel1.ResumeLayout(false);
            cFlowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvRmsLimit).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private CDataGridView dgvRmsLimit;
        internal System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnGetLimits;
        private System.Windows.Forms.ComboBox cboAccountId;
        private Core.CPanel pnlCustom;
        private Core.CTableLayoutPanel cTableLayoutPanel1;
        private CPanel cpnlExportXL;
        private Core.CFlowLayoutPanel cFlowLayoutPanel1;
        private Core.CRadioButton rboAllSequrity;
        private Core.CRadioButton rboEquity;
        private Core.CRadioButton rbopComodity;
    }
}
