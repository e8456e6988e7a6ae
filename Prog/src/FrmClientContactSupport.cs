/*
 * Shows a fixed-size dialog with no maximise or minimise boxes, whose only content is one large
 * label on a light panel. Releasing Escape closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Prog
{
    public class FrmClientContactSupport : Core.WSForm
    {
        private System.ComponentModel.IContainer components;
        private Core.CPanel cPanel1;
        private Core.CLabel cLabel1;

        public FrmClientContactSupport()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitText();
        }

        const int WM_KEYUP = 0x0101;

        /// <summary>
        /// Escape is caught on key-up as a preview, and the message is still passed on to the base
        /// handler.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                    Close();
            }
            return base.ProcessKeyPreview(ref m);
        }

        private void InitText()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            cPanel1 = new Core.CPanel();
            cLabel1 = new Core.CLabel();
            cPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // cPanel1
            // 
            cPanel1.BackColor = Color.FromArgb(250, 250, 250);
            cPanel1.Controls.Add(cLabel1);
            cPanel1.Dock = DockStyle.Fill;
            cPanel1.Location = new Point(0, 0);
            cPanel1.Name = "cPanel1";
            cPanel1.Size = new Size(487, 124);
            cPanel1.TabIndex = 0;
            // 
            // cLabel1
            // 
            cLabel1.AutoSize = true;
            cLabel1.Font = new Font("Franklin Gothic Medium Cond", 48F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cLabel1.ForeColor = Color.Black;
            cLabel1.Location = new Point(39, 19);
            cLabel1.Name = "cLabel1";
            cLabel1.Size = new Size(422, 81);
            cLabel1.TabIndex = 0;
            cLabel1.Text = "000 5550 0100";
            cLabel1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // FrmClientContactSupport
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(487, 124);
            Controls.Add(cPanel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmClientContactSupport";
            RightToLeft = RightToLeft.No;
            Text = "Contact Our Support Desk";
            cPanel1.ResumeLayout(false);
            cPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
