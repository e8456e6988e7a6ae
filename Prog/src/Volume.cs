/*
 * Designer half of Volume: InitializeComponent builds a layout panel with two combos, the GO and
 * History buttons and the PnlRpt report panel, and wires their events to the handlers in
 * Volume.Table.cs.
 */
using Core;
using System;

namespace Prog
{
    partial class Volume : Core.WndFrame
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only on an explicit dispose; the base class
            // handles the rest.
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
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel();
            this.btnGo = new System.Windows.Forms.Button();
            this.PnlRpt = new Core.CPanel();
            this.cboIdx = new System.Windows.Forms.ComboBox();
            this.cboXcg = new System.Windows.Forms.ComboBox();
            this.btnHis = new System.Windows.Forms.Button();
            this.TableContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Size = new System.Drawing.Size(921, 24);
            // 
            // TableContainer
            // 
            this.TableContainer.Controls.Add(this.tableLayoutPanel1);
            this.TableContainer.Size = new System.Drawing.Size(921, 302);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 71F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 174F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.Controls.Add(this.btnHis, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnGo, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.PnlRpt, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cboIdx, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboXcg, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(917, 298);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // btnGo
            // 
            this.btnGo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnGo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGo.Location = new System.Drawing.Point(248, 1);
            this.btnGo.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(40, 22);
            this.btnGo.TabIndex = 3;
            this.btnGo.Text = "GO";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // PnlRpt
            // 
            this.PnlRpt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel1.SetColumnSpan(this.PnlRpt, 4);
            this.PnlRpt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PnlRpt.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PnlRpt.Location = new System.Drawing.Point(0, 25);
            this.PnlRpt.Margin = new System.Windows.Forms.Padding(0);
            this.PnlRpt.Name = "PnlRpt";
            this.PnlRpt.Size = new System.Drawing.Size(917, 273);
            this.PnlRpt.TabIndex = 5;
            // 
            // cboIdx
            // 
            this.cboIdx.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboIdx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIdx.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboIdx.FormattingEnabled = true;
            this.cboIdx.Location = new System.Drawing.Point(71, 1);
            this.cboIdx.Margin = new System.Windows.Forms.Padding(0);
            this.cboIdx.Name = "cboIdx";
            this.cboIdx.Size = new System.Drawing.Size(173, 22);
            this.cboIdx.TabIndex = 1;
            this.cboIdx.SelectedIndexChanged += new System.EventHandler(this.cboIdx_SelectedIndexChanged);
            // 
            // cboXcg
            // 
            this.cboXcg.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboXcg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboXcg.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboXcg.FormattingEnabled = true;
            this.cboXcg.Location = new System.Drawing.Point(0, 1);
            this.cboXcg.Margin = new System.Windows.Forms.Padding(0);
            this.cboXcg.Name = "cboXcg";
            this.cboXcg.Size = new System.Drawing.Size(70, 22);
            this.cboXcg.TabIndex = 6;
            this.cboXcg.SelectedIndexChanged += new System.EventHandler(this.cboXcg_SelectedIndexChanged);
            // 
            // btnHis
            // 
            this.btnHis.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnHis.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHis.Location = new System.Drawing.Point(853, 1);
            this.btnHis.Margin = new System.Windows.Forms.Padding(0);
            this.btnHis.Name = "btnHis";
            this.btnHis.Size = new System.Drawing.Size(64, 23);
            this.btnHis.TabIndex = 8;
            this.btnHis.Text = "History";
            this.btnHis.UseVisualStyleBackColor = true;
            this.btnHis.Click += new System.EventHandler(this.btnHis_Click);
            // 
            // Volume
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "Volume";
            this.Size = new System.Drawing.Size(921, 326);
            this.TableContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            
        }
        #endregion

        private Core.CTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button btnGo;
        /// <summary>
        /// PnlRpt is the panel that TableCreation fills with the grid.
        /// </summary>
        private Core.CPanel PnlRpt;
        private System.Windows.Forms.ComboBox cboIdx;
        private System.Windows.Forms.ComboBox cboXcg;
        private System.Windows.Forms.Button btnHis;
    }
}
