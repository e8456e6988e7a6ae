using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Prog
{
	partial class RiskDisclosure
	{
		private IContainer components;
		private TableLayoutPanel tblControls;
		private Label lblMDSS;
		private Panel panel1;
		private Label lblRiskText;
		private Button btnAgree;
		private Label lblRiskDis4;
		private Label lblRiskDis3;
		private Label lblRiskDis2;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.tblControls = new System.Windows.Forms.TableLayoutPanel();
			this.lblMDSS = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblRiskDis4 = new System.Windows.Forms.Label();
			this.lblRiskDis3 = new System.Windows.Forms.Label();
			this.lblRiskDis2 = new System.Windows.Forms.Label();
			this.lblRiskText = new System.Windows.Forms.Label();
			this.btnAgree = new System.Windows.Forms.Button();
			this.tblControls.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			//
			// tblControls
			//
			this.tblControls.BackColor = System.Drawing.Color.White;
			this.tblControls.ColumnCount = 2;
			this.tblControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tblControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tblControls.Controls.Add(this.lblMDSS, 0, 0);
			this.tblControls.Controls.Add(this.panel1, 0, 1);
			this.tblControls.Controls.Add(this.btnAgree, 0, 2);
			this.tblControls.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tblControls.Location = new System.Drawing.Point(5, 5);
			this.tblControls.Name = "tblControls";
			this.tblControls.RowCount = 3;
			this.tblControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
			this.tblControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tblControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
			this.tblControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tblControls.Size = new System.Drawing.Size(592, 280);
			this.tblControls.TabIndex = 0;
			//
			// lblMDSS
			//
			this.lblMDSS.BackColor = System.Drawing.Color.Transparent;
			this.tblControls.SetColumnSpan(this.lblMDSS, 2);
			this.lblMDSS.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
			this.lblMDSS.ForeColor = System.Drawing.Color.Black;
			this.lblMDSS.Location = new System.Drawing.Point(3, 0);
			this.lblMDSS.Name = "lblMDSS";
			this.lblMDSS.Size = new System.Drawing.Size(586, 42);
			this.lblMDSS.TabIndex = 4;
			this.lblMDSS.Text = "RISK DISCLOSURES ON DERIVATIVES BY SEBI";
			this.lblMDSS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// panel1
			//
			this.tblControls.SetColumnSpan(this.panel1, 2);
			this.panel1.Controls.Add(this.lblRiskDis4);
			this.panel1.Controls.Add(this.lblRiskDis3);
			this.panel1.Controls.Add(this.lblRiskDis2);
			this.panel1.Controls.Add(this.lblRiskText);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(3, 48);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(586, 155);
			this.panel1.TabIndex = 5;
			//
			// lblRiskDis4
			//
			this.lblRiskDis4.Font = new System.Drawing.Font("Arial", 9.5F);
			this.lblRiskDis4.Location = new System.Drawing.Point(17, 117);
			this.lblRiskDis4.Name = "lblRiskDis4";
			this.lblRiskDis4.Size = new System.Drawing.Size(566, 38);
			this.lblRiskDis4.TabIndex = 3;
			this.lblRiskDis4.Text = "●  Those making net trading profits, incurred between 15% to 50% of such profits as transaction cost.";
			//
			// lblRiskDis3
			//
			this.lblRiskDis3.Font = new System.Drawing.Font("Arial", 9.5F);
			this.lblRiskDis3.Location = new System.Drawing.Point(14, 72);
			this.lblRiskDis3.Name = "lblRiskDis3";
			this.lblRiskDis3.Size = new System.Drawing.Size(569, 36);
			this.lblRiskDis3.TabIndex = 2;
			this.lblRiskDis3.Text = "●  Over and above the net trading losses incurred, loss makers expended an additional 28% of net trading losses as transaction costs.";
			//
			// lblRiskDis2
			//
			this.lblRiskDis2.Font = new System.Drawing.Font("Arial", 9.5F);
			this.lblRiskDis2.Location = new System.Drawing.Point(14, 44);
			this.lblRiskDis2.Name = "lblRiskDis2";
			this.lblRiskDis2.Size = new System.Drawing.Size(569, 18);
			this.lblRiskDis2.TabIndex = 1;
			this.lblRiskDis2.Text = "●  On an average, loss makers registered net trading loss close to ₹50,000.";
			//
			// lblRiskText
			//
			this.lblRiskText.Font = new System.Drawing.Font("Arial", 9.5F);
			this.lblRiskText.Location = new System.Drawing.Point(14, 17);
			this.lblRiskText.Name = "lblRiskText";
			this.lblRiskText.Size = new System.Drawing.Size(569, 18);
			this.lblRiskText.TabIndex = 0;
			this.lblRiskText.Text = "●  9 out of 10 individual traders in equity Futures and Options Segment, incurred net losses.";
			//
			// btnAgree
			//
			this.btnAgree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.None))));
			this.tblControls.SetColumnSpan(this.btnAgree, 2);
			this.btnAgree.Font = new System.Drawing.Font("Arial", 9.5F);
			this.btnAgree.Location = new System.Drawing.Point(227, 228);
			this.btnAgree.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
			this.btnAgree.Name = "btnAgree";
			this.btnAgree.Size = new System.Drawing.Size(130, 30);
			this.btnAgree.TabIndex = 6;
			this.btnAgree.Text = "Agree and Continue";
			this.btnAgree.UseVisualStyleBackColor = true;
			this.btnAgree.Click += new System.EventHandler(this.btnAgree_Click);
			//
			// RiskDisclosure
			//
			this.AcceptButton = this.btnAgree;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(602, 290);
			this.Controls.Add(this.tblControls);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "RiskDisclosure";
			this.Padding = new System.Windows.Forms.Padding(5);
			this.Text = "Loading....";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RiskDisclosure_FormClosing);
			this.tblControls.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
