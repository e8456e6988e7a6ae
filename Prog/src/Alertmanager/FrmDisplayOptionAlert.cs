/*
 * Shows a topmost, fixed-size popup laid out like FrmDisplayAlert, with no code that fills its
 * labels or reads an alert. The constructor builds the controls, ProcessKeyPreview closes the
 * window on Escape, and the Paint handler draws a gradient band and an information icon behind the
 * layout table.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Core;
using Core.Table;

namespace Prog.Alertmanager
{
    /// <summary>
    /// Same layout as FrmDisplayAlert with no alert data. It never reads Args, so every label keeps
    /// its designer text such as "Alert:".
    /// </summary>
    public class FrmDisplayOptionAlert : WSForm
    {
        /// <summary>
        /// Matched against Message.Msg so that Escape closes the window on key release, not on key
        /// press.
        /// </summary>
        private const int WM_KEYUP = 0x0101;
        private System.ComponentModel.IContainer components = null;

        public CLabel LableSymbolName;
        public CLabel labelAlertValue;
        public CLabel labelTriggeredValue;
        public CLabel labelDesc;
        CTableLayoutPanel tableLayoutPanel1;
        public CLabel labelPersonalMsg;
        TextBox txtboxMsg;

        public FrmDisplayOptionAlert()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Escape on key-up closes the window, including when a child control has focus. The
        /// message still goes on to the base.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }
        /// <summary>
        /// Paints the same gradient and information icon as FrmDisplayAlert.
        /// </summary>
        private void FrmDisplayAlert_Paint(object sender, PaintEventArgs e)
        {
            // Covers the form from the top down to 100 px above the bottom, e.g. 70 px for a
            // height of 170, fading from Themes.Color2 to transparent.
            Rectangle myRectangle = new Rectangle(0, 0, Width, Height - 100);
            LinearGradientBrush linearGradientBrush = new LinearGradientBrush(myRectangle, Themes.Color2, Color.Transparent, LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(linearGradientBrush, myRectangle);
            e.Graphics.DrawIcon(SystemIcons.Information, 15, 15);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the same five-row table as FrmDisplayAlert. No code here changes the controls
        /// afterwards, so the note box stays empty but visible under its "Message:" label.
        /// </summary>
        void InitializeComponent()
        {
            LableSymbolName = new CLabel();
            labelDesc = new CLabel();
            labelAlertValue = new CLabel();
            labelTriggeredValue = new CLabel();
            tableLayoutPanel1 = new CTableLayoutPanel();
            labelPersonalMsg = new CLabel();
            txtboxMsg = new TextBox();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            //
            // LableSymbolName
            //
            LableSymbolName.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(LableSymbolName, 2);
            LableSymbolName.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            LableSymbolName.ForeColor = SystemColors.HotTrack;
            LableSymbolName.Location = new Point(3, 0);
            LableSymbolName.Name = "LableSymbolName";
            LableSymbolName.Padding = new Padding(0, 15, 0, 0);
            LableSymbolName.Size = new Size(45, 30);
            LableSymbolName.TabIndex = 0;
            LableSymbolName.Text = "Alert:";
            //
            // labelDesc
            //
            labelDesc.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(labelDesc, 2);
            labelDesc.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelDesc.Location = new Point(3, 30);
            labelDesc.Name = "labelDesc";
            labelDesc.Padding = new Padding(0, 5, 0, 0);
            labelDesc.Size = new Size(45, 23);
            labelDesc.TabIndex = 1;
            labelDesc.Text = "Alert:";
            //
            // labelAlertValue
            //
            labelAlertValue.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(labelAlertValue, 2);
            labelAlertValue.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelAlertValue.Location = new Point(3, 55);
            labelAlertValue.Name = "labelAlertValue";
            labelAlertValue.Padding = new Padding(0, 5, 0, 0);
            labelAlertValue.Size = new Size(71, 20);
            labelAlertValue.TabIndex = 0;
            labelAlertValue.Text = "Alert Value:";
            //
            // labelTriggeredValue
            //
            labelTriggeredValue.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(labelTriggeredValue, 2);
            labelTriggeredValue.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelTriggeredValue.Location = new Point(3, 80);
            labelTriggeredValue.Name = "labelTriggeredValue";
            labelTriggeredValue.Padding = new Padding(0, 5, 0, 0);
            labelTriggeredValue.Size = new Size(98, 20);
            labelTriggeredValue.TabIndex = 1;
            labelTriggeredValue.Text = "Triggered Value:";
            //
            // tableLayoutPanel1
            //
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.BackColor = Color.Transparent;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(labelPersonalMsg, 0, 4);
            tableLayoutPanel1.Controls.Add(labelTriggeredValue, 0, 3);
            tableLayoutPanel1.Controls.Add(labelAlertValue, 0, 2);
            tableLayoutPanel1.Controls.Add(labelDesc, 0, 1);
            tableLayoutPanel1.Controls.Add(LableSymbolName, 0, 0);
            tableLayoutPanel1.Controls.Add(txtboxMsg, 1, 4);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(60, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 5;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new Size(351, 143);
            tableLayoutPanel1.TabIndex = 2;
            //
            // labelPersonalMsg
            //
            labelPersonalMsg.AutoSize = true;
            labelPersonalMsg.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelPersonalMsg.Location = new Point(3, 105);
            labelPersonalMsg.Name = "labelPersonalMsg";
            labelPersonalMsg.Padding = new Padding(0, 5, 0, 0);
            labelPersonalMsg.Size = new Size(62, 20);
            labelPersonalMsg.TabIndex = 2;
            labelPersonalMsg.Text = "Message:";
            //
            // txtboxMsg
            //
            txtboxMsg.BackColor = Color.WhiteSmoke;
            txtboxMsg.BorderStyle = BorderStyle.None;
            txtboxMsg.Dock = DockStyle.Fill;
            txtboxMsg.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtboxMsg.Location = new Point(73, 108);
            txtboxMsg.MaxLength = 100;
            txtboxMsg.Multiline = true;
            txtboxMsg.Name = "txtboxMsg";
            txtboxMsg.ReadOnly = true;
            txtboxMsg.Size = new Size(275, 32);
            txtboxMsg.TabIndex = 3;
            //
            // FrmDisplayAlert
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            ClientSize = new Size(471, 143);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmDisplayAlert";
            Padding = new Padding(60, 0, 60, 0);
            TopMost = true;
            Paint += FrmDisplayAlert_Paint;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
