/*
 * Modal password prompt that unlocks a locked workstation. Callers get the shared form through
 * Instance and call Unlock, which clears the fields and blocks until the dialog closes. The OK
 * click compares the trimmed entry with LoginManager.TempNewPassword. A match sets DialogResult to
 * OK and clears WorkStation.IsWorkstationLocked. A mismatch sets Cancel, which the FormClosing
 * handler refuses, so the prompt stays open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Strings;
using Images;

namespace Core
{
    public class UnlockWorkStation : WSForm
    {
        private Label lblLockMsg;
        private TextBox txtPwd;
        private Label lblStatus;
        private Button btnOK;


        const int WM_KEYUP = 0x101;
        /// <summary>
        /// Single shared instance, created on the first read of Instance.
        /// </summary>
        static UnlockWorkStation uws;

        UnlockWorkStation()
        {
            InitializeComponent();
            btnOK.Click += btnOK_Click;
            this.FormClosing += uws_FormClosing;
        }

        void SetControlText()
        {
            this.Icon = Images.Images.AppIcon;
            this.Text = Strings.Strings.Get("UNLOCKWORKSTATION");
            this.btnOK.Text = Strings.Strings.Get("OK");
            this.lblLockMsg.Text = Strings.Strings.Get("LOCKMSG");
            this.lblStatus.Text = Strings.Strings.Get("LOCKERRORMSG");
        }

        public override bool Accept(object args)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // Escape on key release asks the form to close, but FormClosing still vetoes the
                // close when DialogResult is Cancel.
                if (m.WParam.ToInt32() == (int) Keys.Escape)
                {
                    this.Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        public static UnlockWorkStation Instance
        {
            get
            {
                if (uws == null)
                    uws = new UnlockWorkStation();
                return uws;
            }
        }

        
        public bool Unlock()
        {
            txtPwd.Text = ""; 
            lblStatus.Text = "";
            // A dialog already on screen is not shown twice, so a second caller gets false at
            // once.
            if (this.Visible)
                return false;

            if (ShowDialog() == DialogResult.OK)
                return true;
            return false;
        }

        void uws_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A wrong password sets Cancel, so this keeps the prompt up until a correct entry sets
            // OK.
            if (DialogResult == DialogResult.Cancel)
                e.Cancel = true;
        }
        
        void btnOK_Click(object sender, EventArgs e)
        {
            if (txtPwd.Text.Trim() == LoginManager.TempNewPassword)
            {
                DialogResult = DialogResult.OK;
                Core.WorkStation.IsWorkstationLocked = false;
            }
            else
            {
                lblStatus.Text = "Incorrect password to unlock the workstation...";
                DialogResult = DialogResult.Cancel;
                txtPwd.Focus();
                txtPwd.SelectAll();
            }
        }

        void InitializeComponent()
        {
            this.lblLockMsg = new System.Windows.Forms.Label();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblLockMsg
            // 
            this.lblLockMsg.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLockMsg.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLockMsg.ForeColor = System.Drawing.Color.Red;
            this.lblLockMsg.Location = new System.Drawing.Point(0, 0);
            this.lblLockMsg.Name = "lblLockMsg";
            this.lblLockMsg.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.lblLockMsg.Size = new System.Drawing.Size(412, 34);
            this.lblLockMsg.TabIndex = 0;
            this.lblLockMsg.Text = "Work station locked, please enter your password to unlock";
            this.lblLockMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtPwd
            // 
            this.txtPwd.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPwd.Location = new System.Drawing.Point(124, 46);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new System.Drawing.Size(164, 21);
            this.txtPwd.TabIndex = 1;
            this.txtPwd.UseSystemPasswordChar = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Location = new System.Drawing.Point(335, 64);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.Color.Red;
            this.lblStatus.Location = new System.Drawing.Point(45, 64);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 14);
            this.lblStatus.TabIndex = 3;
            // 
            // UnlockWorkStation
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(412, 88);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtPwd);
            this.Controls.Add(this.lblLockMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Location = new System.Drawing.Point(730, 540);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UnlockWorkStation";
            this.RightToLeftLayout = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Unlock Work Station";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
