using Core;

namespace Prog
{
    partial class FII
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CLabel lblnote;
        private CTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageFII;
        private System.Windows.Forms.TabPage tabPageDII;
        private CPanel pnlview;
        private CPanel pnlicon;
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

        #region Required method for Designer support - do not modify
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblnote = new Core.CLabel();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageFII = new System.Windows.Forms.TabPage();
            this.tabPageDII = new System.Windows.Forms.TabPage();
            this.pnlview = new Core.CPanel();
            this.pnlicon = new Core.CPanel();
            this.TableContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ToolBarContainer.Size = new System.Drawing.Size(748, 235);
            // 
            // TableContainer
            // 
            this.TableContainer.Controls.Add(this.tableLayoutPanel1);
            this.TableContainer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TableContainer.Location = new System.Drawing.Point(0, 0);
            this.TableContainer.Margin = new System.Windows.Forms.Padding(0);
            this.TableContainer.Size = new System.Drawing.Size(748, 235);
            // 
            // lblnote
            // 
            this.lblnote.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblnote.AutoSize = true;
            this.lblnote.ForeColor = System.Drawing.Color.Black;
            this.lblnote.Location = new System.Drawing.Point(0, 214);
            this.lblnote.Margin = new System.Windows.Forms.Padding(0);
            this.lblnote.Name = "lblnote";
            this.lblnote.Size = new System.Drawing.Size(0, 14);
            this.lblnote.TabIndex = 1;
            this.lblnote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 68F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel1.Controls.Add(this.tabControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblnote, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pnlview, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlicon, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(744, 231);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageFII);
            this.tabControl1.Controls.Add(this.tabPageDII);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(633, 24);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageFII
            // 
            this.tabPageFII.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageFII.Location = new System.Drawing.Point(4, 23);
            this.tabPageFII.Name = "tabPageFII";
            this.tabPageFII.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFII.Size = new System.Drawing.Size(625, 0);
            this.tabPageFII.TabIndex = 0;
            this.tabPageFII.Text = "FII";
            this.tabPageFII.UseVisualStyleBackColor = true;
            // 
            // tabPageDII
            // 
            this.tabPageDII.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageDII.Location = new System.Drawing.Point(4, 23);
            this.tabPageDII.Name = "tabPageDII";
            this.tabPageDII.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDII.Size = new System.Drawing.Size(0, 0);
            this.tabPageDII.TabIndex = 1;
            this.tabPageDII.Text = "DII";
            this.tabPageDII.UseVisualStyleBackColor = true;
            // 
            // pnlview
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.pnlview, 3);
            this.pnlview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlview.Location = new System.Drawing.Point(3, 33);
            this.pnlview.Name = "pnlview";
            this.pnlview.Size = new System.Drawing.Size(738, 175);
            this.pnlview.TabIndex = 2;
            // 
            // pnlicon
            // 
            this.pnlicon.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanel1.SetColumnSpan(this.pnlicon, 2);
            this.pnlicon.Location = new System.Drawing.Point(642, 3);
            this.pnlicon.Name = "pnlicon";
            this.pnlicon.Size = new System.Drawing.Size(99, 24);
            this.pnlicon.TabIndex = 3;
            // 
            // FII
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FII";
            this.Size = new System.Drawing.Size(748, 235);
            this.TableContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
