using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core.Table;
using ExData;
using AppLogs;
using Strings;
using Core;
namespace Controls {
    public partial class IdxHis {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private CTableLayoutPanel tableLayoutPanel1;
        private ComboBox cbomkt;
        private CPanel panel1;
        private ComboBox cbocri;
        private CLabel lbldate;
        private CPanel pnlImage;
        private CPanel pnlhelp;
        

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new CTableLayoutPanel(components);
            this.pnlhelp = new CPanel();
            this.cbomkt = new System.Windows.Forms.ComboBox();
            this.panel1 = new CPanel();
            this.cbocri = new System.Windows.Forms.ComboBox();
            this.lbldate = new CLabel();
            this.pnlImage = new CPanel();
            this.TableContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Size = new System.Drawing.Size(500, 30);
            // 
            // TableContainer
            // 
            this.TableContainer.Controls.Add(this.tableLayoutPanel1);
            this.TableContainer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TableContainer.Location = new System.Drawing.Point(0, 30);
            this.TableContainer.Margin = new System.Windows.Forms.Padding(0);
            this.TableContainer.Size = new System.Drawing.Size(500, 132);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel1.Controls.Add(this.pnlhelp, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbomkt, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbocri, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbldate, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pnlImage, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(496, 128);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pnlhelp
            // 
            this.pnlhelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlhelp.Location = new System.Drawing.Point(462, 3);
            this.pnlhelp.Name = "pnlhelp";
            this.pnlhelp.Size = new System.Drawing.Size(31, 21);
            this.pnlhelp.TabIndex = 7;
            // 
            // cbomkt
            // 
            this.cbomkt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbomkt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbomkt.FormattingEnabled = true;
            this.cbomkt.Location = new System.Drawing.Point(0, 3);
            this.cbomkt.Margin = new System.Windows.Forms.Padding(0);
            this.cbomkt.Name = "cbomkt";
            this.cbomkt.Size = new System.Drawing.Size(70, 22);
            this.cbomkt.TabIndex = 1;
            this.cbomkt.SelectedIndexChanged += new System.EventHandler(this.cboperiod_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel1.SetColumnSpan(this.panel1, 4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 27);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(496, 84);
            this.panel1.TabIndex = 2;
            // 
            // cbocri
            // 
            this.cbocri.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbocri.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbocri.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbocri.FormattingEnabled = true;
            this.cbocri.Location = new System.Drawing.Point(75, 2);
            this.cbocri.Margin = new System.Windows.Forms.Padding(0);
            this.cbocri.Name = "cbocri";
            this.cbocri.Size = new System.Drawing.Size(100, 22);
            this.cbocri.TabIndex = 4;
            this.cbocri.SelectedIndexChanged += new System.EventHandler(this.cbocri_SelectedIndexChanged);
            // 
            // lbldate
            // 
            this.lbldate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbldate.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.lbldate, 3);
            this.lbldate.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbldate.ForeColor = System.Drawing.Color.Black;
            this.lbldate.Location = new System.Drawing.Point(0, 112);
            this.lbldate.Margin = new System.Windows.Forms.Padding(0);
            this.lbldate.Name = "lbldate";
            this.lbldate.Size = new System.Drawing.Size(0, 14);
            this.lbldate.TabIndex = 5;
            this.lbldate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlImage
            // 
            this.pnlImage.Location = new System.Drawing.Point(429, 0);
            this.pnlImage.Margin = new System.Windows.Forms.Padding(0);
            this.pnlImage.Name = "pnlImage";
            this.pnlImage.Size = new System.Drawing.Size(27, 23);
            this.pnlImage.TabIndex = 6;
            // 
            // IdxHis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "IdxHis";
            this.Size = new System.Drawing.Size(500, 162);
            this.TableContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        
    }
}
