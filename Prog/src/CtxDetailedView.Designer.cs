namespace Prog
{
    partial class CtxDetailedView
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
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel();
            this.pnlResult = new Core.CPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.tbnSymSelection = new System.Windows.Forms.Button();
            this.txtSymbol = new System.Windows.Forms.TextBox();
            this.Expand = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel1.Controls.Add(this.pnlResult, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbnSymSelection, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtSymbol, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.Expand, 3, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(382, 308);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pnlResult
            // 
            this.pnlResult.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel1.SetColumnSpan(this.pnlResult, 4);
            this.pnlResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlResult.Location = new System.Drawing.Point(2, 24);
            this.pnlResult.Margin = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.pnlResult.Name = "pnlResult";
            this.pnlResult.Size = new System.Drawing.Size(378, 282);
            this.pnlResult.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Location = new System.Drawing.Point(301, 0);
            this.btnOK.Margin = new System.Windows.Forms.Padding(0);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(43, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tbnSymSelection
            // 
            this.tbnSymSelection.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.tbnSymSelection.Location = new System.Drawing.Point(274, 0);
            this.tbnSymSelection.Margin = new System.Windows.Forms.Padding(0);
            this.tbnSymSelection.Name = "tbnSymSelection";
            this.tbnSymSelection.Size = new System.Drawing.Size(25, 23);
            this.tbnSymSelection.TabIndex = 2;
            this.tbnSymSelection.Text = "...";
            this.tbnSymSelection.UseVisualStyleBackColor = true;
            this.tbnSymSelection.Click += new System.EventHandler(this.tbnSymSelection_Click);
            // 
            // txtSymbol
            // 
            this.txtSymbol.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtSymbol.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtSymbol.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtSymbol.Location = new System.Drawing.Point(0, 2);
            this.txtSymbol.Margin = new System.Windows.Forms.Padding(0);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Size = new System.Drawing.Size(199, 20);
            this.txtSymbol.TabIndex = 3;
            this.txtSymbol.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSymbol_KeyUp);
            // 
            // Expand
            // 
            this.Expand.Location = new System.Drawing.Point(344, 0);
            this.Expand.Margin = new System.Windows.Forms.Padding(0);
            this.Expand.Name = "Expand";
            this.Expand.Size = new System.Drawing.Size(38, 23);
            this.Expand.TabIndex = 4;
            this.Expand.Text = ">>";
            this.Expand.UseVisualStyleBackColor = true;
            this.Expand.Click += new System.EventHandler(this.Expand_Click);
            // 
            // CtxDetailedView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CtxDetailedView";
            this.Size = new System.Drawing.Size(382, 308);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Core.CTableLayoutPanel tableLayoutPanel1;
        private Core.CPanel pnlResult;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button tbnSymSelection;
        private System.Windows.Forms.TextBox txtSymbol;
        private System.Windows.Forms.Button Expand;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
