using Core;

namespace Prog
{
    partial class Openinterest : WndFrame
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        /// <summary> 
        ///  Required designer variable.
        /// </summary>
        private CSplitContainer splitContainer1;
        private CTableLayoutPanel tableLayoutPanelGainer;
        private System.Windows.Forms.ComboBox cbmarket;
        private CLabel lblOIGainers;
        private CPanel OIGainerspanel;
        private CTableLayoutPanel tableLayoutPanelLosers;
        private CLabel lblOILosers;
        private CPanel OILoserspanel;
        private CLabel lblnote;
        private CPanel pnlhelp;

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
        private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			splitContainer1 = new CSplitContainer();
			tableLayoutPanelGainer = new CTableLayoutPanel(components);
			OIGainerspanel = new CPanel();
			cbmarket = new System.Windows.Forms.ComboBox();
			lblOIGainers = new CLabel();
			tableLayoutPanelLosers = new CTableLayoutPanel(components);
			lblnote = new CLabel();
			lblOILosers = new CLabel();
			OILoserspanel = new CPanel();
			pnlhelp = new CPanel();
			TableContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
			splitContainer1.Panel1.SuspendLayout();
			splitContainer1.Panel2.SuspendLayout();
			splitContainer1.SuspendLayout();
			tableLayoutPanelGainer.SuspendLayout();
			tableLayoutPanelLosers.SuspendLayout();
			SuspendLayout();
			// 
			// ToolBarContainer
			// 
			ToolBarContainer.Size = new System.Drawing.Size(707, 22);
			// 
			// TableContainer
			// 
			TableContainer.Controls.Add(splitContainer1);
			TableContainer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			TableContainer.Location = new System.Drawing.Point(0, 22);
			TableContainer.Margin = new System.Windows.Forms.Padding(0);
			TableContainer.Size = new System.Drawing.Size(707, 315);
			// 
			// splitContainer1
			// 
			splitContainer1.AllowDrop = true;
			splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			splitContainer1.Location = new System.Drawing.Point(2, 2);
			splitContainer1.Margin = new System.Windows.Forms.Padding(0);
			splitContainer1.Name = "splitContainer1";
			splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			splitContainer1.Panel1.Controls.Add(tableLayoutPanelGainer);
			splitContainer1.Panel1MinSize = 20;
			// 
			// splitContainer1.Panel2
			// 
			splitContainer1.Panel2.Controls.Add(tableLayoutPanelLosers);
			splitContainer1.Size = new System.Drawing.Size(703, 311);
			splitContainer1.SplitterDistance = 150;
			splitContainer1.SplitterWidth = 5;
			splitContainer1.TabIndex = 7;
			// 
			// tableLayoutPanelGainer
			// 
			tableLayoutPanelGainer.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			tableLayoutPanelGainer.ColumnCount = 3;
			tableLayoutPanelGainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanelGainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
			tableLayoutPanelGainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			tableLayoutPanelGainer.Controls.Add(OIGainerspanel, 0, 1);
			tableLayoutPanelGainer.Controls.Add(cbmarket, 1, 0);
			tableLayoutPanelGainer.Controls.Add(lblOIGainers, 0, 0);
			tableLayoutPanelGainer.Controls.Add(pnlhelp, 2, 0);
			tableLayoutPanelGainer.Dock = System.Windows.Forms.DockStyle.Fill;
			tableLayoutPanelGainer.Location = new System.Drawing.Point(0, 0);
			tableLayoutPanelGainer.Margin = new System.Windows.Forms.Padding(0);
			tableLayoutPanelGainer.Name = "tableLayoutPanelGainer";
			tableLayoutPanelGainer.RowCount = 2;
			tableLayoutPanelGainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			tableLayoutPanelGainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanelGainer.Size = new System.Drawing.Size(703, 150);
			tableLayoutPanelGainer.TabIndex = 0;
			// 
			// OIGainerspanel
			// 
			OIGainerspanel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			OIGainerspanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			tableLayoutPanelGainer.SetColumnSpan(OIGainerspanel, 3);
			OIGainerspanel.Dock = System.Windows.Forms.DockStyle.Fill;
			OIGainerspanel.Location = new System.Drawing.Point(0, 27);
			OIGainerspanel.Margin = new System.Windows.Forms.Padding(0);
			OIGainerspanel.Name = "OIGainerspanel";
			OIGainerspanel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			OIGainerspanel.Size = new System.Drawing.Size(703, 123);
			OIGainerspanel.TabIndex = 0;
			// 
			// cbmarket
			// 
			cbmarket.Anchor = System.Windows.Forms.AnchorStyles.Right;
			cbmarket.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cbmarket.FlatStyle = System.Windows.Forms.FlatStyle.System;
			cbmarket.FormattingEnabled = true;
			cbmarket.ImeMode = System.Windows.Forms.ImeMode.Off;
			cbmarket.ItemHeight = 14;
			cbmarket.Location = new System.Drawing.Point(598, 2);
			cbmarket.Margin = new System.Windows.Forms.Padding(0);
			cbmarket.Name = "cbmarket";
			cbmarket.Size = new System.Drawing.Size(70, 22);
			cbmarket.TabIndex = 3;
			cbmarket.SelectedIndexChanged += cbmarket_SelectedIndexChanged;
			// 
			// lblOIGainers
			// 
			lblOIGainers.Anchor = System.Windows.Forms.AnchorStyles.Left;
			lblOIGainers.AutoSize = true;
			lblOIGainers.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblOIGainers.Location = new System.Drawing.Point(0, 6);
			lblOIGainers.Margin = new System.Windows.Forms.Padding(0);
			lblOIGainers.Name = "lblOIGainers";
			lblOIGainers.Size = new System.Drawing.Size(168, 14);
			lblOIGainers.TabIndex = 1;
			lblOIGainers.Text = "Future Open Interest Gainers";
			lblOIGainers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tableLayoutPanelLosers
			// 
			tableLayoutPanelLosers.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			tableLayoutPanelLosers.ColumnCount = 1;
			tableLayoutPanelLosers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanelLosers.Controls.Add(lblnote, 0, 2);
			tableLayoutPanelLosers.Controls.Add(lblOILosers, 0, 0);
			tableLayoutPanelLosers.Controls.Add(OILoserspanel, 0, 1);
			tableLayoutPanelLosers.Dock = System.Windows.Forms.DockStyle.Fill;
			tableLayoutPanelLosers.Location = new System.Drawing.Point(0, 0);
			tableLayoutPanelLosers.Margin = new System.Windows.Forms.Padding(0);
			tableLayoutPanelLosers.Name = "tableLayoutPanelLosers";
			tableLayoutPanelLosers.RowCount = 3;
			tableLayoutPanelLosers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
			tableLayoutPanelLosers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanelLosers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
			tableLayoutPanelLosers.Size = new System.Drawing.Size(703, 156);
			tableLayoutPanelLosers.TabIndex = 0;
			// 
			// lblnote
			// 
			lblnote.Anchor = System.Windows.Forms.AnchorStyles.Left;
			lblnote.AutoSize = true;
			lblnote.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblnote.ForeColor = System.Drawing.Color.Blue;
			lblnote.Location = new System.Drawing.Point(0, 140);
			lblnote.Margin = new System.Windows.Forms.Padding(0);
			lblnote.Name = "lblnote";
			lblnote.Size = new System.Drawing.Size(0, 14);
			lblnote.TabIndex = 7;
			// 
			// lblOILosers
			// 
			lblOILosers.Anchor = System.Windows.Forms.AnchorStyles.Left;
			lblOILosers.AutoSize = true;
			lblOILosers.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			lblOILosers.Location = new System.Drawing.Point(0, 2);
			lblOILosers.Margin = new System.Windows.Forms.Padding(0);
			lblOILosers.Name = "lblOILosers";
			lblOILosers.Size = new System.Drawing.Size(165, 14);
			lblOILosers.TabIndex = 0;
			lblOILosers.Text = "Future Open Interest Losers";
			// 
			// OILoserspanel
			// 
			OILoserspanel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			OILoserspanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			tableLayoutPanelLosers.SetColumnSpan(OILoserspanel, 2);
			OILoserspanel.Dock = System.Windows.Forms.DockStyle.Fill;
			OILoserspanel.Location = new System.Drawing.Point(0, 18);
			OILoserspanel.Margin = new System.Windows.Forms.Padding(0);
			OILoserspanel.Name = "OILoserspanel";
			OILoserspanel.Size = new System.Drawing.Size(703, 120);
			OILoserspanel.TabIndex = 1;
			//
			// pnlhelp
			// 
			pnlhelp.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			pnlhelp.Location = new System.Drawing.Point(671, 3);
			pnlhelp.Name = "pnlhelp";
			pnlhelp.Size = new System.Drawing.Size(29, 21);
			pnlhelp.TabIndex = 4;
			// 
			// Openinterest
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Name = "Openinterest";
			Size = new System.Drawing.Size(707, 337);
			TableContainer.ResumeLayout(false);
			splitContainer1.Panel1.ResumeLayout(false);
			splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
			splitContainer1.ResumeLayout(false);
			tableLayoutPanelGainer.ResumeLayout(false);
			tableLayoutPanelGainer.PerformLayout();
			tableLayoutPanelLosers.ResumeLayout(false);
			tableLayoutPanelLosers.PerformLayout();
			ResumeLayout(false);
		}

		#endregion
    }
}
#endregion
