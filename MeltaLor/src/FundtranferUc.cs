/*
 * A small WinForms control that offers two fund-transfer routes as radio buttons and, on Submit,
 * opens a URL through Process.Start. For the UPI route it builds a login URL carrying the client
 * entity name, encrypted by EldaniaEncryption and Base64-encoded. Cancel closes the hosting form.
 */
using Controls;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Core;
namespace MeltaLor
{
    public class FundtranferUc : UserControl
    {
        private IContainer components;
        private CPanel cPanel1;
        private CRadioButton rboNetBanking;
        private CRadioButton rboUPI;
        private Button btncancel;
        internal Button btnSubmit;
        public FundtranferUc()
        {
            this.InitializeComponent();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Net Banking is the default selection set in InitializeComponent, and its branch
            // returns before the UPI check.
            if (this.rboNetBanking.Checked)
            {
                Process.Start("");
                return;
            }
            if (this.rboUPI.Checked)
            {
                string link = "";
                string url = "";
                if (FeatureMaster.LimitMenus.ContainsKey("UPI"))
                {
                    link = FeatureMaster.LimitMenus["UPI"].link;
                }
                // This is encrypted before the link is chosen, so both URL forms carry the same
                // Base64 value, placed in the query string as-is even when it contains '+', '/' or
                // '='.
                string enpClientCode = this.EldaniaEncryption(LoginManager.ClientEntityName, true, "YOUR_SESSION_KEY");
                if (string.IsNullOrEmpty(link))
                {
                    url = "https://www.broker.example/session-transfer-login.aspx?clientid=" + enpClientCode + "&serviceid=EqUPI";
                }
                else
                {
                    // A UPI entry in FeatureMaster.LimitMenus overrides the built-in URL; its link
                    // is a format string whose {0} receives the encrypted code.
                    url = string.Format(link, enpClientCode);
                }
                Process.Start(url);
            }
        }
        /// <summary>
        /// Triple DES in ECB mode with PKCS7 padding pads the UTF-8 text to 8-byte blocks, so a
        /// 10-byte name becomes 16 encrypted bytes and 24 Base64 characters. With useHashing the
        /// key is the 16-byte MD5 hash of the key text; otherwise the raw key bytes must already be
        /// a valid Triple DES key length, or setting Key throws.
        /// </summary>
        public string EldaniaEncryption(string toEncrypt, bool useHashing, string key)
        {
            byte[] keyBytes;
            byte[] bytes = Encoding.UTF8.GetBytes(toEncrypt);
            if (useHashing)
            {
                MD5CryptoServiceProvider md5CryptoServiceProvider = new MD5CryptoServiceProvider();
                keyBytes = md5CryptoServiceProvider.ComputeHash(Encoding.UTF8.GetBytes(key));
                md5CryptoServiceProvider.Clear();
            }
            else
            {
                keyBytes = Encoding.UTF8.GetBytes(key);
            }
            TripleDESCryptoServiceProvider tripleDESCryptoServiceProvider = new TripleDESCryptoServiceProvider();
            tripleDESCryptoServiceProvider.Key = keyBytes;
            tripleDESCryptoServiceProvider.Mode = CipherMode.ECB;
            tripleDESCryptoServiceProvider.Padding = PaddingMode.PKCS7;
            byte[] encryptedBytes = tripleDESCryptoServiceProvider.CreateEncryptor().TransformFinalBlock(bytes, 0, bytes.Length);
            tripleDESCryptoServiceProvider.Clear();
            return Convert.ToBase64String(encryptedBytes, 0, encryptedBytes.Length);
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // ParentForm is null when the control is not hosted in a form, and then Cancel does
            // nothing.
            if (this.ParentForm != null)
            {
                this.ParentForm.Close();
            }
        }
        public void Setfocus()
        {
            this.btnSubmit.Focus();
        }
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not from a finalizer.
            if ((!disposing ? false : this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Both radio buttons sit in cPanel1, so selecting one clears the other.
        /// </summary>
        private void InitializeComponent()
        {
            this.cPanel1 = new CPanel();
            this.btncancel = new System.Windows.Forms.Button();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.rboNetBanking = new CRadioButton();
            this.rboUPI = new CRadioButton();
            this.cPanel1.SuspendLayout();
            base.SuspendLayout();
            this.cPanel1.Controls.Add(this.btncancel);
            this.cPanel1.Controls.Add(this.btnSubmit);
            this.cPanel1.Controls.Add(this.rboNetBanking);
            this.cPanel1.Controls.Add(this.rboUPI);
            this.cPanel1.Location = new System.Drawing.Point(3, 3);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(194, 112);
            this.cPanel1.TabIndex = 16;
            this.btncancel.Location = new System.Drawing.Point(19, 68);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(75, 23);
            this.btncancel.TabIndex = 18;
            this.btncancel.Text = "Cancel";
            this.btncancel.UseVisualStyleBackColor = true;
            this.btncancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnSubmit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSubmit.Location = new System.Drawing.Point(102, 68);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 17;
            this.btnSubmit.Text = "Submit";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            this.rboNetBanking.AutoSize = true;
            this.rboNetBanking.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.rboNetBanking.Checked = true;
            this.rboNetBanking.ForeColor = System.Drawing.Color.Black;
            this.rboNetBanking.Location = new System.Drawing.Point(58, 13);
            this.rboNetBanking.Name = "rboNetBanking";
            this.rboNetBanking.Size = new System.Drawing.Size(84, 17);
            this.rboNetBanking.TabIndex = 15;
            this.rboNetBanking.TabStop = true;
            this.rboNetBanking.Text = "Net Banking";
            this.rboNetBanking.UseVisualStyleBackColor = false;
            this.rboUPI.AutoSize = true;
            this.rboUPI.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.rboUPI.ForeColor = System.Drawing.Color.Black;
            this.rboUPI.Location = new System.Drawing.Point(58, 45);
            this.rboUPI.Name = "rboUPI";
            this.rboUPI.Size = new System.Drawing.Size(43, 17);
            this.rboUPI.TabIndex = 16;
            this.rboUPI.Text = "UPI";
            this.rboUPI.UseVisualStyleBackColor = false;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            base.Controls.Add(this.cPanel1);
            this.Margin = new Padding(0);
            base.Name = "FundtranferUc";
            base.Size = new System.Drawing.Size(196, 113);
            this.cPanel1.ResumeLayout(false);
            this.cPanel1.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
