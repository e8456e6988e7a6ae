using System.Windows.Forms;
using Core;
using Strings;

namespace Prog
{
    partial class OptionVariance
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private CPanel pnl;
        private System.Windows.Forms.Timer Timer;
        private CTableLayoutPanel tableLayoutPanel1;
        private CLabel lblnote;
        private CLabel lblvolatility;
        private CFlowLayoutPanel flowLayoutPanel1;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
			pnl = new CPanel();
			Timer = new System.Windows.Forms.Timer(components);
			tableLayoutPanel1 = new Core.CTableLayoutPanel();
			flowLayoutPanel1 = new Core.CFlowLayoutPanel();
			lblvolatility = new Core.CLabel();
			inputInterestRate1 = new Core.InputInterestRate();
			btnCal = new Button();
			lblnote = new Core.CLabel();
			tableLayoutPanel1.SuspendLayout();
			flowLayoutPanel1.SuspendLayout();
			SuspendLayout();
			tableLayoutPanel1.SetColumnSpan(pnl, 2);
			pnl.Dock = System.Windows.Forms.DockStyle.Fill;
			pnl.Location = new System.Drawing.Point(3, 3);
			pnl.Name = "pnl";
			pnl.Size = new System.Drawing.Size(476, 189);
			pnl.TabIndex = 0;
			Timer.Enabled = true;
			Timer.Interval = 15000;
			Timer.Tick += new System.EventHandler(Timer_Tick);
			tableLayoutPanel1.ColumnCount = 2;
			tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			tableLayoutPanel1.Controls.Add(flowLayoutPanel1, 1, 1);
			tableLayoutPanel1.Controls.Add(lblnote, 0, 1);
			tableLayoutPanel1.Controls.Add(pnl, 0, 0);
			tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 2;
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			tableLayoutPanel1.Size = new System.Drawing.Size(482, 223);
			tableLayoutPanel1.TabIndex = 0;
			flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			flowLayoutPanel1.Controls.Add(lblvolatility);
			flowLayoutPanel1.Controls.Add(inputInterestRate1);
			flowLayoutPanel1.Controls.Add(btnCal);
			flowLayoutPanel1.Location = new System.Drawing.Point(261, 198);
			flowLayoutPanel1.Name = "flowLayoutPanel1";
			flowLayoutPanel1.Size = new System.Drawing.Size(218, 22);
			flowLayoutPanel1.TabIndex = 0;
			lblvolatility.Anchor = System.Windows.Forms.AnchorStyles.Left;
			lblvolatility.AutoSize = true;
			lblvolatility.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblvolatility.Location = new System.Drawing.Point(0, 3);
			lblvolatility.Margin = new System.Windows.Forms.Padding(0);
			lblvolatility.Name = "lblvolatility";
			lblvolatility.Size = new System.Drawing.Size(100, 14);
			lblvolatility.TabIndex = 9;
			lblvolatility.Text = "Annual Volatility :";
			inputInterestRate1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			inputInterestRate1.CanShowError = true;
			inputInterestRate1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			inputInterestRate1.Location = new System.Drawing.Point(100, 0);
			inputInterestRate1.Margin = new System.Windows.Forms.Padding(0);
			inputInterestRate1.MaxLength = 10;
			inputInterestRate1.Name = "inputInterestRate1";
			inputInterestRate1.Size = new System.Drawing.Size(53, 20);
			inputInterestRate1.TabIndex = 12;
			inputInterestRate1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			btnCal.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			btnCal.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnCal.Location = new System.Drawing.Point(153, 0);
			btnCal.Margin = new System.Windows.Forms.Padding(0);
			btnCal.Name = "btnCal";
			btnCal.Size = new System.Drawing.Size(65, 21);
			btnCal.TabIndex = 11;
			btnCal.Text = "Calculate";
			btnCal.UseVisualStyleBackColor = true;
			btnCal.Click += new System.EventHandler(btnCal_Click);
			lblnote.Anchor = System.Windows.Forms.AnchorStyles.Left;
			lblnote.AutoSize = true;
			lblnote.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblnote.ForeColor = System.Drawing.Color.Blue;
			lblnote.Location = new System.Drawing.Point(0, 202);
			lblnote.Margin = new System.Windows.Forms.Padding(0);
			lblnote.Name = "lblnote";
			lblnote.Size = new System.Drawing.Size(0, 14);
			lblnote.TabIndex = 8;
			lblnote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(tableLayoutPanel1);
			Name = "OptionVariance";
			Size = new System.Drawing.Size(482, 223);
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			flowLayoutPanel1.ResumeLayout(false);
			flowLayoutPanel1.PerformLayout();
			ResumeLayout(false);
        }
        #endregion
    }
}
