/*
 * Form contents for changing a password. The OK handler checks the three entries in order against
 * LoginManager.TempNewPassword and the character rules, clearing every box on the first failure.
 * It then reads a response line through parseAuthline and closes the host form unless the status
 * asks for another try. When built with the event flag, it also shows error messages arriving on
 * TRADEMESSAGE and unsubscribes when its handle goes away.
 */
namespace Login
{
    using Core;
    using Strings;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Linq;
    public class chgpasswordUC : UserControl
    {
        private TextBox txtoldpw;
        private TextBox txtNewpw;
        private TextBox txtNewConfirmpw;
        private Label lblOldpassword;
        private Label lblNewpassword;
        private Label label3;
        /// <summary>
        /// Internal so the host form can make it the accept button.
        /// </summary>
        internal Button btnOKclick;
        /// <summary>
        /// When set, a successful change only tells the user to re-login. When null, the new
        /// password is stored in LoginManager and saved.
        /// </summary>
        Login lg = null;
        /// <summary>
        /// Gates the TRADEMESSAGE subscription; only the constructor taking a Login can turn it on.
        /// </summary>
        bool ISEvent = false;
        Frmchangepassword fcp = null;
        private IContainer components = null;

        public chgpasswordUC(Frmchangepassword f)
        {
            ISEvent = false;
            this.fcp = f;
            init();
        }

        public chgpasswordUC(Frmchangepassword f,Login lo, bool Isevent)
        {
            this.ISEvent = Isevent;
            this.fcp = f;
            this.lg = lo;
            init();
        }

        void init()
        {
            this.InitializeComponent();
            this.btnOKclick.Click += new EventHandler(this.btnOKclick_Click);
            // Paired with the removal in OnHandleDestroyed, so a destroyed control stops receiving
            // messages.
            if(this.ISEvent) EventManager.Add("TRADEMESSAGE", TradeMessage);
        }

        private void TradeMessage(object objmessage)
        {
            if (objmessage == null) return;
            string strmessage = objmessage.ToString();
            // Messages are separated by ~ with a status first: "E~Bad input" gives ["E", "Bad
            // input"] and shows "Bad input" as an error. Other statuses are ignored.
            string[] strMsg = strmessage.Split(new[] { "~" }, StringSplitOptions.RemoveEmptyEntries);
            if (strMsg[0].StartsWith("E"))
            {
                ConfirmBox.Show(strMsg[1], ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
            }            
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            if (this.ISEvent) EventManager.Remove("TRADEMESSAGE", TradeMessage);
        }

        private void btnOKclick_Click(object sender, EventArgs e)
        {
            Boolean IsProceedOK = true;
            string op = this.txtoldpw.Text.Trim();
            string np = this.txtNewpw.Text.Trim();
            string username = LoginManager.UserName;
            string ncp = this.txtNewConfirmpw.Text.Trim();

            // Every entry is trimmed first, so a box holding only spaces counts as missing.
            if (op == "" || np == "" || ncp == "")
            {
                ConfirmBox.Show("Please fill missing values", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
                this.textclear();
            }
            else if (op != LoginManager.TempNewPassword)
            {
                // The old password must equal LoginManager.TempNewPassword exactly after trimming.
                ConfirmBox.Show("Re-enter correct old password", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
                this.textclear();
            }            
            else if (np != ncp)
            {
                ConfirmBox.Show("New password and confirm new password do not match", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
                this.textclear();
            }
            else if (ncp.Contains(",") || ncp.Contains("|"))
            {
                // Only the confirm box is checked, which is enough because it already equals the
                // new password at this point.
                ConfirmBox.Show("  ,  and  |  characters are not permitted in password");
                textclear();
            }
            else if (op == ncp)
            {
                // The comparison happens after trimming, so " abc" against "abc" counts as the
                // same password.
                ConfirmBox.Show("New password cannot be same as old password", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
                this.textclear();
            }
            else
            {

                string ret = "";
                if (String.IsNullOrEmpty(ret))
                {
                    ConfirmBox.Show("There was problem while authenticating your credentials...");
                    this.textclear();                    
                }                
                else
                {
                    string authline = ret.Trim();
                    if (authline.Length < 0) return;
                    string val = "";
                    // "STOK" splits into code "ST" and value "OK". Any code other than ST falls to
                    // the else branch, which keeps the form open.
                    string responsecode = parseAuthline(authline.Trim(), out val);
                    if (responsecode.ToUpper().StartsWith("ST" ))// for status response verification
                    {
                        switch (responsecode.ToUpper())
                        {
                            case "ST":
                                if (val.StartsWith("OK"))
                                {
                                    if (lg!=null) { ConfirmBox.Show(" Your password has changed suceessfully. Please Re-login"); }
                                    else
                                    {
                                        ConfirmBox.Show("Your password has changed suceessfully\r\n" +
                                        "Use the new password in your next login ");
                                        // Both stored passwords change, so a later change on this
                                        // control must give the new password as the old one.
                                        LoginManager.TempNewPassword = ncp;
                                        LoginManager.Password = ncp;
                                        LoginManager.SaveAllUserInfo();
                                    }

                                }
                                else
                                {
                                    // PI and PR keep the form open and cleared, and IV does so
                                    // only when its message box returns OK. Any other non-OK value
                                    // leaves IsProceedOK true, and the form closes.
                                    if (val == "PI")
                                    {
                                        ConfirmBox.Show("Password does not match policy requirements \r\n" +
                                                                                           "Please contact your administrator");
                                        IsProceedOK = false;
                                        textclear();
                                    }
                                    else if (val == "PR")
                                    {
                                        IsProceedOK = false;
                                        textclear();
                                    }
                                    else if (val == "IV")
                                    {
                                        if (System.Windows.Forms.DialogResult.OK == ConfirmBox.Show("Invalid user name or password..."))
                                        {
                                            IsProceedOK = false;
                                            textclear();
                                        }
                                    }
                                }
                                break;                           
                        }
                    }
                    else
                    {
                        IsProceedOK = false;
                        textclear();
                    }
                    if (IsProceedOK)
                    {
                        if(fcp!=null)
                        fcp.Close();
                    }
                }
            }
        }
        /// <summary>
        /// A line shorter than three characters gives an empty code and value, so a bare "ST" is
        /// treated as a non-status reply.
        /// </summary>
        static string parseAuthline(string line, out string val)
        {
            val = "";
            if (line.Length < 3) return "";
            string responsecode = line.Substring(0, 2);
            val = line.Substring(2);
            return responsecode;
        }

        /// <summary>
        /// Focus returns to the old password box so entry restarts from the top.
        /// </summary>
        private void textclear()
        {
            this.txtoldpw.Clear();
            this.txtNewpw.Clear();
            this.txtNewConfirmpw.Clear();
            this.txtoldpw.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Three masked boxes are stacked at x 141 with their labels to the left and OK at the
        /// lower right. Tab order runs old, new, confirm, then OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtoldpw = new TextBox();
            this.txtNewpw = new TextBox();
            this.txtNewConfirmpw = new TextBox();
            this.btnOKclick = new Button();
            this.lblOldpassword = new Label();
            this.lblNewpassword = new Label();
            this.label3 = new Label();
            base.SuspendLayout();
            this.txtoldpw.Location = new Point(0x8d, 11);
            this.txtoldpw.Name = "txtoldpw";
            this.txtoldpw.PasswordChar = '*';
            this.txtoldpw.Size = new Size(0x9c, 20);
            this.txtoldpw.TabIndex = 0;
            this.txtNewpw.Location = new Point(0x8d, 0x2f);
            this.txtNewpw.Name = "txtNewpw";
            this.txtNewpw.PasswordChar = '*';
            this.txtNewpw.Size = new Size(0x9c, 20);
            this.txtNewpw.TabIndex = 1;
            this.txtNewConfirmpw.Location = new Point(0x8d, 0x53);
            this.txtNewConfirmpw.Name = "txtNewConfirmpw";
            this.txtNewConfirmpw.PasswordChar = '*';
            this.txtNewConfirmpw.Size = new Size(0x9c, 20);
            this.txtNewConfirmpw.TabIndex = 2;
            this.btnOKclick.Font = new Font("Arial Narrow", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnOKclick.Location = new Point(0xed, 0x6c);
            this.btnOKclick.Name = "btnOKclick";
            this.btnOKclick.Size = new Size(60, 0x16);
            this.btnOKclick.TabIndex = 3;
            this.btnOKclick.Text = "OK";
            this.btnOKclick.UseVisualStyleBackColor = true;
            this.lblOldpassword.Anchor = AnchorStyles.Right;
            this.lblOldpassword.AutoSize = true;
            this.lblOldpassword.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblOldpassword.Location = new Point(0x37, 13);
            this.lblOldpassword.Name = "lblOldpassword";
            this.lblOldpassword.Size = new Size(0x50, 14);
            this.lblOldpassword.TabIndex = 5;
            this.lblOldpassword.Text = "Old Password";
            this.lblOldpassword.TextAlign = ContentAlignment.MiddleRight;
            this.lblNewpassword.Anchor = AnchorStyles.Right;
            this.lblNewpassword.AutoSize = true;
            this.lblNewpassword.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblNewpassword.Location = new Point(0x30, 0x2f);
            this.lblNewpassword.Name = "lblNewpassword";
            this.lblNewpassword.Size = new Size(0x57, 14);
            this.lblNewpassword.TabIndex = 6;
            this.lblNewpassword.Text = "New Password";
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label3.Location = new Point(3, 0x53);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x84, 14);
            this.label3.TabIndex = 7;
            this.label3.Text = "Confirm New Password";
            this.label3.TextAlign = ContentAlignment.MiddleRight;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.label3);
            base.Controls.Add(this.lblNewpassword);
            base.Controls.Add(this.lblOldpassword);
            base.Controls.Add(this.btnOKclick);
            base.Controls.Add(this.txtNewConfirmpw);
            base.Controls.Add(this.txtNewpw);
            base.Controls.Add(this.txtoldpw);
            base.Name = "chgpasswordUC";
            base.Size = new Size(0x12e, 0x85);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
