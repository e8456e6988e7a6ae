/*
 * A modal dialog that loads LoginManager's current proxy and credential into its fields and, on
 * OK, builds new WebProxy and NetworkCredential objects from them before storing both. Cancel
 * needs no handler, because its DialogResult closes the form and leaves the stored values
 * unchanged.
 */
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using Core;

namespace Login
{
    /// <summary>
    /// The login's connection settings: the web proxy (address, bypass for local addresses, user
    /// and password) that LoginManager keeps in wpx.dat and the App.dat file. OK sets
    /// LoginManager.ProxyServer and ProxyCredential and saves them; an empty address means no proxy.
    /// </summary>
    public class FrmConSetting : Form
    {
        private TableLayoutPanel tblSettings;
        private Label lblAddress;
        private TextBox txtAddress;
        private CheckBox chkBypassLocal;
        private Label lblUser;
        private TextBox txtUser;
        private Label lblPassword;
        private TextBox txtPassword;
        private FlowLayoutPanel flButtons;
        private Button btnOK;
        private Button btnCancel;

        public FrmConSetting()
        {
            InitializeComponent();
            Icon = Core.Res.Images.AppIcon;
            // A proxy that is not a WebProxy leaves the address and bypass fields empty.
            var proxy = LoginManager.ProxyServer as WebProxy;
            if (proxy != null)
            {
                txtAddress.Text = proxy.Address == null ? "" : proxy.Address.ToString();
                chkBypassLocal.Checked = proxy.BypassProxyOnLocal;
            }
            var credential = LoginManager.ProxyCredential;
            if (credential != null)
            {
                // A credential with a domain shows as "dom\ann", the same form that btnOK_Click
                // splits back.
                txtUser.Text = credential.Domain == "" ? credential.UserName : credential.Domain + "\\" + credential.UserName;
                txtPassword.Text = credential.Password;
            }
            btnOK.Click += btnOK_Click;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string address = txtAddress.Text.Trim();
            WebProxy proxy = null;
            try
            {
                // If WebProxy cannot turn the address into a Uri, it throws UriFormatException.
                // The catch then warns and returns before anything is saved, so the dialog stays
                // open.
                if (address != "")
                    proxy = new WebProxy(address, chkBypassLocal.Checked);
            }
            catch (UriFormatException)
            {
                ConfirmBox.Show("Please enter a valid proxy address", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
                return;
            }
            string user = txtUser.Text.Trim();
            NetworkCredential credential = null;
            // A user is kept only with a proxy; when the address is empty, ProxyCredential is set
            // to null.
            if (proxy != null && user != "")
            {
                int slash = user.IndexOf('\\');
                // The user splits at the first backslash, so "dom\ann" gives user "ann" and domain
                // "dom". The password is not trimmed.
                credential = slash < 0 ? new NetworkCredential(user, txtPassword.Text)
                    : new NetworkCredential(user.Substring(slash + 1), txtPassword.Text, user.Substring(0, slash));
                proxy.Credentials = credential;
            }
            LoginManager.ProxyCredential = credential;
            LoginManager.ProxyServer = proxy;
            LoginManager.SaveAllInformation();
            // The settings are saved before the dialog closes with OK.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            tblSettings = new TableLayoutPanel();
            lblAddress = new Label();
            txtAddress = new TextBox();
            chkBypassLocal = new CheckBox();
            lblUser = new Label();
            txtUser = new TextBox();
            lblPassword = new Label();
            txtPassword = new TextBox();
            flButtons = new FlowLayoutPanel();
            btnOK = new Button();
            btnCancel = new Button();
            tblSettings.SuspendLayout();
            flButtons.SuspendLayout();
            SuspendLayout();
            // 
            // tblSettings
            // 
            tblSettings.ColumnCount = 2;
            tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tblSettings.Controls.Add(lblAddress, 0, 0);
            tblSettings.Controls.Add(txtAddress, 1, 0);
            tblSettings.Controls.Add(chkBypassLocal, 1, 1);
            tblSettings.Controls.Add(lblUser, 0, 2);
            tblSettings.Controls.Add(txtUser, 1, 2);
            tblSettings.Controls.Add(lblPassword, 0, 3);
            tblSettings.Controls.Add(txtPassword, 1, 3);
            tblSettings.Controls.Add(flButtons, 0, 4);
            tblSettings.SetColumnSpan(flButtons, 2);
            tblSettings.Dock = DockStyle.Fill;
            tblSettings.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            tblSettings.Name = "tblSettings";
            tblSettings.Padding = new Padding(6);
            tblSettings.RowCount = 5;
            for (int i = 0; i < 5; i++)
                tblSettings.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            // 
            // lblAddress
            // 
            lblAddress.Anchor = AnchorStyles.Left;
            lblAddress.AutoSize = true;
            lblAddress.Name = "lblAddress";
            lblAddress.Text = "Proxy address";
            // 
            // txtAddress
            // 
            txtAddress.Dock = DockStyle.Fill;
            txtAddress.Name = "txtAddress";
            txtAddress.TabIndex = 0;
            // 
            // chkBypassLocal
            // 
            chkBypassLocal.AutoSize = true;
            chkBypassLocal.Name = "chkBypassLocal";
            chkBypassLocal.TabIndex = 1;
            chkBypassLocal.Text = "Bypass proxy for local addresses";
            // 
            // lblUser
            // 
            lblUser.Anchor = AnchorStyles.Left;
            lblUser.AutoSize = true;
            lblUser.Name = "lblUser";
            lblUser.Text = "User name";
            // 
            // txtUser
            // 
            txtUser.Dock = DockStyle.Fill;
            txtUser.Name = "txtUser";
            txtUser.TabIndex = 2;
            // 
            // lblPassword
            // 
            lblPassword.Anchor = AnchorStyles.Left;
            lblPassword.AutoSize = true;
            lblPassword.Name = "lblPassword";
            lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            txtPassword.Dock = DockStyle.Fill;
            txtPassword.Name = "txtPassword";
            txtPassword.PasswordChar = '*';
            txtPassword.TabIndex = 3;
            // 
            // flButtons
            // 
            flButtons.Controls.Add(btnCancel);
            flButtons.Controls.Add(btnOK);
            flButtons.Dock = DockStyle.Fill;
            flButtons.FlowDirection = FlowDirection.RightToLeft;
            flButtons.Name = "flButtons";
            // 
            // btnOK
            // 
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 22);
            btnOK.TabIndex = 4;
            btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 22);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "Cancel";
            // 
            // FrmConSetting
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(340, 152);
            Controls.Add(tblSettings);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmConSetting";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Connection Settings";
            tblSettings.ResumeLayout(false);
            tblSettings.PerformLayout();
            flButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
