using Core;
namespace Prog {
  partial class MostBullBear {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
      this.lblBullish = new Core.CLabel();
      this.panelBullish = new Core.CPanel();
      this.cboxch = new System.Windows.Forms.ComboBox();
      this.lblBearish = new Core.CLabel();
      this.panelBearish = new Core.CPanel();
      this.splitContainer1 = new Core.CSplitContainer();
      this.tableLayoutPanel2 = new Core.CTableLayoutPanel(this.components);
      this.lblnote = new Core.CLabel();
      this.pnlhelp = new Core.CPanel();
      this.TableContainer.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.tableLayoutPanel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // ToolBarContainer
      // 
      this.ToolBarContainer.Size = new System.Drawing.Size(707, 22);
      // 
      // TableContainer
      // 
      this.TableContainer.Controls.Add(this.splitContainer1);
      this.TableContainer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.TableContainer.Location = new System.Drawing.Point(0, 22);
      this.TableContainer.Margin = new System.Windows.Forms.Padding(0);
      this.TableContainer.Padding = new System.Windows.Forms.Padding(0);
      this.TableContainer.Size = new System.Drawing.Size(707, 316);
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      this.tableLayoutPanel1.ColumnCount = 3;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
      this.tableLayoutPanel1.Controls.Add(this.lblBullish, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.panelBullish, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.cboxch, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.pnlhelp, 2, 0);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 2;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(707, 152);
      this.tableLayoutPanel1.TabIndex = 0;
      // 
      // lblBullish
      // 
      this.lblBullish.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblBullish.AutoSize = true;
      this.lblBullish.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblBullish.Location = new System.Drawing.Point(0, 5);
      this.lblBullish.Margin = new System.Windows.Forms.Padding(0);
      this.lblBullish.Name = "lblBullish";
      this.lblBullish.Size = new System.Drawing.Size(121, 14);
      this.lblBullish.TabIndex = 0;
      this.lblBullish.Text = "Most Bullish Futures\r\n";
      // 
      // panelBullish
      // 
      this.panelBullish.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      this.panelBullish.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.tableLayoutPanel1.SetColumnSpan(this.panelBullish, 3);
      this.panelBullish.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelBullish.Location = new System.Drawing.Point(0, 24);
      this.panelBullish.Margin = new System.Windows.Forms.Padding(0);
      this.panelBullish.Name = "panelBullish";
      this.panelBullish.Size = new System.Drawing.Size(707, 128);
      this.panelBullish.TabIndex = 2;
      // 
      // cboxch
      // 
      this.cboxch.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.cboxch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboxch.FormattingEnabled = true;
      this.cboxch.Location = new System.Drawing.Point(599, 1);
      this.cboxch.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
      this.cboxch.Name = "cboxch";
      this.cboxch.Size = new System.Drawing.Size(70, 22);
      this.cboxch.TabIndex = 3;
      this.cboxch.SelectedIndexChanged += new System.EventHandler(this.cboxch_SelectedIndexChanged);
      // 
      // lblBearish
      // 
      this.lblBearish.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblBearish.AutoSize = true;
      this.lblBearish.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblBearish.Location = new System.Drawing.Point(0, 2);
      this.lblBearish.Margin = new System.Windows.Forms.Padding(0);
      this.lblBearish.Name = "lblBearish";
      this.lblBearish.Size = new System.Drawing.Size(126, 14);
      this.lblBearish.TabIndex = 1;
      this.lblBearish.Text = "Most Bearish Futures";
      // 
      // panelBearish
      // 
      this.panelBearish.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      this.panelBearish.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelBearish.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelBearish.Location = new System.Drawing.Point(0, 18);
      this.panelBearish.Margin = new System.Windows.Forms.Padding(0);
      this.panelBearish.Name = "panelBearish";
      this.panelBearish.Size = new System.Drawing.Size(707, 126);
      this.panelBearish.TabIndex = 3;
      // 
      // splitContainer1
      // 
      this.splitContainer1.AllowDrop = true;
      this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer1.Location = new System.Drawing.Point(0, 0);
      this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
      this.splitContainer1.Name = "splitContainer1";
      this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel2);
      this.splitContainer1.Size = new System.Drawing.Size(707, 316);
      this.splitContainer1.SplitterDistance = 152;
      this.splitContainer1.SplitterWidth = 2;
      this.splitContainer1.TabIndex = 0;
      // 
      // tableLayoutPanel2
      // 
      this.tableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      this.tableLayoutPanel2.ColumnCount = 1;
      this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel2.Controls.Add(this.lblnote, 0, 2);
      this.tableLayoutPanel2.Controls.Add(this.lblBearish, 0, 0);
      this.tableLayoutPanel2.Controls.Add(this.panelBearish, 0, 1);
      this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      this.tableLayoutPanel2.RowCount = 3;
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
      this.tableLayoutPanel2.Size = new System.Drawing.Size(707, 162);
      this.tableLayoutPanel2.TabIndex = 0;
      // 
      // lblnote
      // 
      this.lblnote.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblnote.AutoSize = true;
      this.lblnote.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblnote.ForeColor = System.Drawing.Color.Blue;
      this.lblnote.Location = new System.Drawing.Point(0, 146);
      this.lblnote.Margin = new System.Windows.Forms.Padding(0);
      this.lblnote.Name = "lblnote";
      this.lblnote.Size = new System.Drawing.Size(0, 14);
      this.lblnote.TabIndex = 8;
      // 
      // pnlhelp
      // 
      this.pnlhelp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      this.pnlhelp.Location = new System.Drawing.Point(672, 3);
      this.pnlhelp.Name = "pnlhelp";
      this.pnlhelp.Size = new System.Drawing.Size(32, 18);
      this.pnlhelp.TabIndex = 4;
      // 
      // MostBullBear
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "MostBullBear";
      this.Size = new System.Drawing.Size(707, 338);
      this.TableContainer.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
      this.splitContainer1.ResumeLayout(false);
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel2.PerformLayout();
      this.ResumeLayout(false);

    }

    private CTableLayoutPanel tableLayoutPanel1;
    private CLabel lblBullish;
    private CLabel lblBearish;
    private CPanel panelBullish;
    private CPanel panelBearish;
    private CSplitContainer splitContainer1;
    private CTableLayoutPanel tableLayoutPanel2;
    private System.Windows.Forms.ComboBox cboxch;
    private CLabel lblnote;
    private CPanel pnlhelp;

    #endregion
  }
}
