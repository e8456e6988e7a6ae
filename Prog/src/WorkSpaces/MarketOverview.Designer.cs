using Core;
using System.Windows.Forms;

namespace Prog.WorkSpaces {
	partial class MarketOverview {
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
            this.sptMain = new CSplitContainer();
            this.sptSectorChart1 = new CSplitContainer();
            this.sptSectorChart2 = new CSplitContainer();
            this.cTableLayoutPanel1 = new CTableLayoutPanel(this.components);
            this.pnlRSPerf = new CPanel();
            this.pnlricon = new CPanel();
            this.lblname1 = new CLabel();
            this.tableLayoutPanel1 = new CTableLayoutPanel(this.components);
            this.pnlTermsCond = new CPanel();
            this.pnlicon = new CPanel();
            this.lblname = new CLabel();
            ((System.ComponentModel.ISupportInitialize)(this.sptMain)).BeginInit();
            this.sptMain.Panel1.SuspendLayout();
            this.sptMain.Panel2.SuspendLayout();
            this.sptMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sptSectorChart1)).BeginInit();
            this.sptSectorChart1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sptSectorChart2)).BeginInit();
            this.sptSectorChart2.Panel1.SuspendLayout();
            this.sptSectorChart2.Panel2.SuspendLayout();
            this.sptSectorChart2.SuspendLayout();
            this.cTableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // sptMain
            // 
            this.sptMain.AllowDrop = true;
            this.sptMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptMain.Location = new System.Drawing.Point(0, 0);
            this.sptMain.Margin = new System.Windows.Forms.Padding(0);
            this.sptMain.Name = "sptMain";
            this.sptMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // sptMain.Panel1
            // 
            this.sptMain.Panel1.Controls.Add(this.sptSectorChart1);
            // 
            // sptMain.Panel2
            // 
            this.sptMain.Panel2.Controls.Add(this.sptSectorChart2);
            this.sptMain.Size = new System.Drawing.Size(700, 500);
            this.sptMain.SplitterDistance = 250;
            this.sptMain.SplitterWidth = 5;
            this.sptMain.TabIndex = 3;
            // 
            // sptSectorChart1
            // 
            this.sptSectorChart1.AllowDrop = true;
            this.sptSectorChart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptSectorChart1.Location = new System.Drawing.Point(0, 0);
            this.sptSectorChart1.Margin = new System.Windows.Forms.Padding(0);
            this.sptSectorChart1.Name = "sptSectorChart1";
            this.sptSectorChart1.Size = new System.Drawing.Size(700, 250);
            this.sptSectorChart1.SplitterDistance = 399;
            this.sptSectorChart1.SplitterWidth = 5;
            this.sptSectorChart1.TabIndex = 0;
            // 
            // sptSectorChart2
            // 
            this.sptSectorChart2.AllowDrop = true;
            this.sptSectorChart2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptSectorChart2.Location = new System.Drawing.Point(0, 0);
            this.sptSectorChart2.Name = "sptSectorChart2";
            // 
            // sptSectorChart2.Panel1
            // 
            this.sptSectorChart2.Panel1.Controls.Add(this.cTableLayoutPanel1);
            // 
            // sptSectorChart2.Panel2
            // 
            this.sptSectorChart2.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.sptSectorChart2.Size = new System.Drawing.Size(700, 245);
            this.sptSectorChart2.SplitterDistance = 398;
            this.sptSectorChart2.SplitterWidth = 5;
            this.sptSectorChart2.TabIndex = 0;
            // 
            // cTableLayoutPanel1
            // 
            this.cTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cTableLayoutPanel1.ColumnCount = 2;
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.cTableLayoutPanel1.Controls.Add(this.pnlRSPerf, 0, 1);
            this.cTableLayoutPanel1.Controls.Add(this.pnlricon, 1, 0);
            this.cTableLayoutPanel1.Controls.Add(this.lblname1, 0, 0);
            this.cTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.cTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.cTableLayoutPanel1.Name = "cTableLayoutPanel1";
            this.cTableLayoutPanel1.RowCount = 2;
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel1.Size = new System.Drawing.Size(398, 245);
            this.cTableLayoutPanel1.TabIndex = 2;
            // 
            // pnlRSPerf
            // 
            this.pnlRSPerf.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.pnlRSPerf.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cTableLayoutPanel1.SetColumnSpan(this.pnlRSPerf, 2);
            this.pnlRSPerf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRSPerf.Location = new System.Drawing.Point(0, 21);
            this.pnlRSPerf.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRSPerf.Name = "pnlRSPerf";
            this.pnlRSPerf.Size = new System.Drawing.Size(398, 224);
            this.pnlRSPerf.TabIndex = 0;
            // 
            // pnlricon
            // 
            this.pnlricon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.pnlricon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlricon.Location = new System.Drawing.Point(373, 0);
            this.pnlricon.Margin = new System.Windows.Forms.Padding(0);
            this.pnlricon.Name = "pnlricon";
            this.pnlricon.Size = new System.Drawing.Size(25, 21);
            this.pnlricon.TabIndex = 1;
            // 
            // lblname1
            // 
            this.lblname1.AutoSize = true;
            this.lblname1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblname1.ForeColor = System.Drawing.Color.Black;
            this.lblname1.Location = new System.Drawing.Point(0, 3);
            this.lblname1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.lblname1.Name = "lblname1";
            this.lblname1.Size = new System.Drawing.Size(39, 14);
            this.lblname1.TabIndex = 2;
            this.lblname1.Text = "label1";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Controls.Add(this.pnlTermsCond, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlicon, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblname, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(297, 245);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // pnlTermsCond
            // 
            this.pnlTermsCond.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.pnlTermsCond.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel1.SetColumnSpan(this.pnlTermsCond, 2);
            this.pnlTermsCond.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTermsCond.Location = new System.Drawing.Point(0, 21);
            this.pnlTermsCond.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTermsCond.Name = "pnlTermsCond";
            this.pnlTermsCond.Size = new System.Drawing.Size(297, 224);
            this.pnlTermsCond.TabIndex = 0;
            // 
            // pnlicon
            // 
            this.pnlicon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.pnlicon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlicon.Location = new System.Drawing.Point(272, 0);
            this.pnlicon.Margin = new System.Windows.Forms.Padding(0);
            this.pnlicon.Name = "pnlicon";
            this.pnlicon.Size = new System.Drawing.Size(25, 21);
            this.pnlicon.TabIndex = 1;
            // 
            // lblname
            // 
            this.lblname.AutoSize = true;
            this.lblname.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblname.ForeColor = System.Drawing.Color.Black;
            this.lblname.Location = new System.Drawing.Point(0, 3);
            this.lblname.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.lblname.Name = "lblname";
            this.lblname.Size = new System.Drawing.Size(39, 14);
            this.lblname.TabIndex = 2;
            this.lblname.Text = "label1";
            // 
            // MarketOverview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sptMain);
            this.Name = "MarketOverview";
            this.Size = new System.Drawing.Size(700, 500);
            this.Tag = "MARKETOVERVIEW";
            this.sptMain.Panel1.ResumeLayout(false);
            this.sptMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sptMain)).EndInit();
            this.sptMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sptSectorChart1)).EndInit();
            this.sptSectorChart1.ResumeLayout(false);
            this.sptSectorChart2.Panel1.ResumeLayout(false);
            this.sptSectorChart2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sptSectorChart2)).EndInit();
            this.sptSectorChart2.ResumeLayout(false);
            this.cTableLayoutPanel1.ResumeLayout(false);
            this.cTableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        private CSplitContainer sptMain;
        private CSplitContainer sptSectorChart1;
        private CSplitContainer sptSectorChart2;
        private CTableLayoutPanel tableLayoutPanel1;
        private CPanel pnlTermsCond;
        private CPanel pnlicon;
        private CLabel lblname;
        private CTableLayoutPanel cTableLayoutPanel1;
        private CPanel pnlRSPerf;
        private CPanel pnlricon;
        private CLabel lblname1;
    }
}
