/*
 * Shows an about dialog whose title, logo, version, contact links and info text come from resource
 * lookups when the form loads, replacing the designer's default texts. The constructor builds the
 * layout. OnLoad then calls InitText, which fills each read-only text box and decides, from its
 * length or line count, whether it gets a vertical scrollbar. The link labels open a mail client
 * or browser through Process.Start and log any exception instead of letting it escape. Escape on
 * key-up or the OK button closes the form.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Core;

namespace Prog
{
    // About UI
    public class FrmAbout : WSForm
    {
        /// <summary>
        /// Windows message id for a key release, matched in ProcessKeyPreview.
        /// </summary>
        private const int WM_KEYUP = 0x101;
        private System.ComponentModel.IContainer components;
        private CTableLayoutPanel tableLayoutPanel1;
        private CLabel lblInfo;
        private CLabel lblVersion;
        private CTableLayoutPanel tableLayoutPanel2;
        private CLabel lblContactUs;
        private CTableLayoutPanel tableLayoutPanel3;
        private CLabel lblEMail;
        private CLabel lblURL;
        private LinkLabel hlinkEMail;
        private Button btnOK;
        private LinkLabel hlinkURL;
        private PictureBox picLogo;
        private CLabel lblMemberid;
        private TextBox txtMemberdetails;
        private TextBox txtAddress;
        private TextBox txtcontent;
        private CLabel cLabel1;  

        /// <summary>
        /// Inserts a dot after the second character when the version is longer than 3 characters,
        /// e.g. "1234" becomes "12.34", while "123" stays as is. The leading space lets the result
        /// be appended straight after the VERSION text.
        /// </summary>
        public string AssemblyVersion
        {
            get
            {
                var trimmedVersion = LoginManager.Version;
                if (LoginManager.Version.Length > 3)
                {
                    trimmedVersion = trimmedVersion.Insert(2, ".");
                }
                return " " + trimmedVersion;                
            }
        }

        public FrmAbout()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after base.OnLoad so resource texts overwrite the designer defaults; cLabel1's
            // text is then replaced by a two-line form.
            InitText();
            cLabel1.Text = "Powered by \r\n Fabrikam Solutions";

            // Only when IsOMSValid is true is the logo stretched to fill its cell; otherwise the
            // designer's SizeMode is kept.
            if (LoginManager.IsOMSValid)
            {
                picLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            }
            // The label is hidden only when the resource string is exactly "FALSE", compared
            // case-sensitively.
            if (Res.Strings.Get("POWEREDIMG") == "FALSE")
            {
                cLabel1.Visible = false;
            }
        }

        /// <summary>
        /// Key preview sees keys before the focused child control. The message is still passed to
        /// base so normal handling continues after Close.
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

        private void InitText()
        {
            // Text
            Text = Res.Strings.Get("APPTITLE");
            btnOK.Text = Strings.Strings.Get("OK");
            lblEMail.Text = Strings.Strings.Get("EMAIL");
            lblURL.Text = Strings.Strings.Get("URL");
            
            // Image
            picLogo.Image = Res.Images.Get("LOGIN");
            lblInfo.Text = Res.Strings.Get("APPTITLE");
            lblVersion.Text = Strings.Strings.Get("VERSION") + AssemblyVersion;
            lblContactUs.Text = Strings.Strings.Get("ABOUTFURTHER");
            hlinkEMail.Text = Res.Strings.Get("EMAILID");
            hlinkURL.Text = (Res.Strings.Get("URL"));
            lblMemberid.Text = Res.Strings.Get("MEMBERID");
            string memberdetails = Res.Strings.Get("MEMBERDETAILS");
            // The resource stores line breaks as literal backslash sequences, so they are turned
            // into real CRLF pairs here.
            memberdetails = memberdetails.Replace("\\r\\n", "\r\n");
            txtMemberdetails.Text = memberdetails.Trim();
            // The 330-character threshold is checked against the trimmed text.
            if (txtMemberdetails.Text.Length > 330)
            {
                txtMemberdetails.ScrollBars = ScrollBars.Vertical;
            }
            else
            {
                txtMemberdetails.ScrollBars = ScrollBars.None;
            }
            string aboutinfo = Res.Strings.Get("ABOUTINFO") + "\r\n\r\n";
            // Appends ABOUTINFO1 through ABOUTINFO16. A break follows every part except 4 and 5,
            // so parts 4, 5 and 6 run together on one line.
            for (int i = 1; i < 17; i++)
            {
                aboutinfo = aboutinfo + Res.Strings.Get("ABOUTINFO" + i);
                if (i < 4 || i > 5)
                {
                    aboutinfo += "\r\n";
                }
            }
            txtcontent.Text = aboutinfo.Trim();
            // Measured before trimming, so the appended line breaks count toward the 270 limit.
            if (aboutinfo.Length > 270)
            {
                txtcontent.ScrollBars = ScrollBars.Vertical;
            }
            else
            {
                txtcontent.ScrollBars = ScrollBars.None;
            }
            string address = "";
            // Reads ABOUTADDRESS0 through ABOUTADDRESS9, each followed by CRLF. Empty entries in
            // the middle stay as blank lines, but the split below drops them, so a scrollbar
            // appears only with more than six non-empty lines.
            for (int i = 0; i < 10; i++)
            {
                address = address + Res.Strings.Get("ABOUTADDRESS" + i) + "\r\n";
            }
            txtAddress.Text = address.Trim();
            if (address.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries).Length > 6)
            {
                txtAddress.ScrollBars = ScrollBars.Vertical;
            }
            else
            {
                txtAddress.ScrollBars = ScrollBars.None;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close(); // Close About dialog
        }

        private void hlinkURL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                try
                {
                    // The Uri constructor throws on a malformed address; that exception, like a
                    // failed launch, is caught and logged.
                    System.Diagnostics.Process.Start(new Uri(LoginManager.HttpProtocal + hlinkURL.Text).ToString());
                }
                catch (Exception ex)
                {
                    AppLogs.Logs.Write(ex);
                }
            }
        }

        private void hlinkEMail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                try
                {
                    System.Diagnostics.Process.Start("mailto:" + hlinkEMail.Text);
                }
                catch (Exception ex)
                {
                    AppLogs.Logs.Write(ex);
                }
            }
        }

        private void hlinktermcondi_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                try
                {
                    // Uses the first DADIPs entry; an empty list throws inside the try and is only
                    // logged.
                    System.Diagnostics.Process.Start(LoginManager.HttpProtocal + LoginManager.DADIPs[0] + @"/help/Terms&Conditions.pdf");
                }
                catch (Exception ex)
                {
                    AppLogs.Logs.Write(ex);
                }
            }
        }

        private void lblAddress_Click(object sender, EventArgs e)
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

        /// <summary>
        /// Outer grid: the logo spans six rows on the left, and the text boxes sit on the right.
        /// Inner grids hold the title and version, and the contact links with OK; AcceptButton
        /// makes Enter press OK.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAbout));
            tableLayoutPanel1 = new CTableLayoutPanel(components);
            picLogo = new PictureBox();
            txtcontent = new TextBox();
            lblContactUs = new CLabel();
            txtAddress = new TextBox();
            lblMemberid = new CLabel();
            txtMemberdetails = new TextBox();
            tableLayoutPanel2 = new CTableLayoutPanel(components);
            lblInfo = new CLabel();
            lblVersion = new CLabel();
            tableLayoutPanel3 = new CTableLayoutPanel(components);
            lblEMail = new CLabel();
            lblURL = new CLabel();
            hlinkEMail = new LinkLabel();
            btnOK = new Button();
            hlinkURL = new LinkLabel();
            cLabel1 = new CLabel();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picLogo).BeginInit();
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70F));
            tableLayoutPanel1.Controls.Add(picLogo, 0, 0);
            tableLayoutPanel1.Controls.Add(txtcontent, 1, 1);
            tableLayoutPanel1.Controls.Add(lblContactUs, 1, 2);
            tableLayoutPanel1.Controls.Add(txtAddress, 1, 3);
            tableLayoutPanel1.Controls.Add(lblMemberid, 1, 4);
            tableLayoutPanel1.Controls.Add(txtMemberdetails, 1, 5);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 1, 0);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel3, 1, 6);
            tableLayoutPanel1.Controls.Add(cLabel1, 0, 6);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 7;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 65F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 15F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 75F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 15F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 75F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new Size(564, 321);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // picLogo
            // 
            picLogo.Dock = DockStyle.Fill;
            picLogo.InitialImage = (Image)resources.GetObject("picLogo.InitialImage");
            picLogo.Location = new Point(1, 1);
            picLogo.Margin = new Padding(1);
            picLogo.Name = "picLogo";
            tableLayoutPanel1.SetRowSpan(picLogo, 6);
            picLogo.Size = new Size(167, 268);
            picLogo.TabIndex = 15;
            picLogo.TabStop = false;
            // 
            // txtcontent
            // 
            txtcontent.BackColor = SystemColors.Window;
            txtcontent.BorderStyle = BorderStyle.FixedSingle;
            txtcontent.Dock = DockStyle.Fill;
            txtcontent.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtcontent.ForeColor = Color.Gray;
            txtcontent.Location = new Point(172, 28);
            txtcontent.Margin = new Padding(3, 3, 6, 3);
            txtcontent.Multiline = true;
            txtcontent.Name = "txtcontent";
            txtcontent.ReadOnly = true;
            txtcontent.Size = new Size(386, 59);
            txtcontent.TabIndex = 14;
            // 
            // lblContactUs
            // 
            lblContactUs.AutoSize = true;
            lblContactUs.Dock = DockStyle.Fill;
            lblContactUs.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblContactUs.Location = new Point(170, 91);
            lblContactUs.Margin = new Padding(1);
            lblContactUs.Name = "lblContactUs";
            lblContactUs.Size = new Size(393, 13);
            lblContactUs.TabIndex = 7;
            lblContactUs.Text = "For further information, you may contact:";
            lblContactUs.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtAddress
            // 
            txtAddress.BackColor = SystemColors.Window;
            txtAddress.BorderStyle = BorderStyle.FixedSingle;
            txtAddress.Dock = DockStyle.Fill;
            txtAddress.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtAddress.ForeColor = Color.Gray;
            txtAddress.Location = new Point(172, 108);
            txtAddress.Margin = new Padding(3, 3, 6, 3);
            txtAddress.Multiline = true;
            txtAddress.Name = "txtAddress";
            txtAddress.ReadOnly = true;
            txtAddress.Size = new Size(386, 69);
            txtAddress.TabIndex = 13;
            // 
            // lblMemberid
            // 
            lblMemberid.AutoSize = true;
            lblMemberid.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblMemberid.Location = new Point(170, 181);
            lblMemberid.Margin = new Padding(1);
            lblMemberid.Name = "lblMemberid";
            lblMemberid.Size = new Size(172, 13);
            lblMemberid.TabIndex = 11;
            lblMemberid.Text = "Member Registration Details:";
            lblMemberid.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtMemberdetails
            // 
            txtMemberdetails.BackColor = SystemColors.Window;
            txtMemberdetails.BorderStyle = BorderStyle.FixedSingle;
            txtMemberdetails.Dock = DockStyle.Fill;
            txtMemberdetails.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtMemberdetails.ForeColor = Color.Gray;
            txtMemberdetails.Location = new Point(172, 198);
            txtMemberdetails.Margin = new Padding(3, 3, 6, 3);
            txtMemberdetails.Multiline = true;
            txtMemberdetails.Name = "txtMemberdetails";
            txtMemberdetails.ReadOnly = true;
            txtMemberdetails.Size = new Size(386, 69);
            txtMemberdetails.TabIndex = 12;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 3;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 73.89034F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 26.10966F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 14F));
            tableLayoutPanel2.Controls.Add(lblInfo, 0, 0);
            tableLayoutPanel2.Controls.Add(lblVersion, 1, 0);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(172, 3);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new Size(389, 19);
            tableLayoutPanel2.TabIndex = 4;
            // 
            // lblInfo
            // 
            lblInfo.Anchor = AnchorStyles.Left;
            lblInfo.AutoSize = true;
            lblInfo.Font = new Font("Tahoma", 9.5F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblInfo.Location = new Point(3, 1);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new Size(90, 16);
            lblInfo.TabIndex = 3;
            lblInfo.Text = "Broker Name";
            // 
            // lblVersion
            // 
            lblVersion.Anchor = AnchorStyles.Right;
            lblVersion.AutoSize = true;
            lblVersion.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblVersion.Location = new Point(292, 1);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new Size(79, 16);
            lblVersion.TabIndex = 0;
            lblVersion.Text = "Build 01:00";
            lblVersion.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 3;
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 55F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel3.Controls.Add(lblEMail, 0, 0);
            tableLayoutPanel3.Controls.Add(lblURL, 0, 1);
            tableLayoutPanel3.Controls.Add(hlinkEMail, 1, 0);
            tableLayoutPanel3.Controls.Add(btnOK, 2, 1);
            tableLayoutPanel3.Controls.Add(hlinkURL, 1, 1);
            tableLayoutPanel3.Dock = DockStyle.Fill;
            tableLayoutPanel3.Location = new Point(169, 270);
            tableLayoutPanel3.Margin = new Padding(0, 0, 0, 3);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 2;
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel3.Size = new Size(395, 48);
            tableLayoutPanel3.TabIndex = 8;
            // 
            // lblEMail
            // 
            lblEMail.Anchor = AnchorStyles.Left;
            lblEMail.AutoSize = true;
            lblEMail.Location = new Point(3, 5);
            lblEMail.Name = "lblEMail";
            lblEMail.Size = new Size(36, 13);
            lblEMail.TabIndex = 0;
            lblEMail.Text = "E-Mail";
            // 
            // lblURL
            // 
            lblURL.Anchor = AnchorStyles.Left;
            lblURL.AutoSize = true;
            lblURL.Location = new Point(3, 29);
            lblURL.Name = "lblURL";
            lblURL.Size = new Size(29, 13);
            lblURL.TabIndex = 1;
            lblURL.Text = "URL";
            // 
            // hlinkEMail
            // 
            hlinkEMail.Anchor = AnchorStyles.Left;
            hlinkEMail.AutoSize = true;
            hlinkEMail.Location = new Point(58, 5);
            hlinkEMail.Name = "hlinkEMail";
            hlinkEMail.Size = new Size(174, 13);
            hlinkEMail.TabIndex = 2;
            hlinkEMail.TabStop = true;
            hlinkEMail.Tag = "";
            hlinkEMail.Text = "websupport@brokerage.example";
            hlinkEMail.LinkClicked += new LinkLabelLinkClickedEventHandler(hlinkEMail_LinkClicked);
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Left;
            btnOK.Location = new Point(315, 25);
            btnOK.Margin = new Padding(0);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 21);
            btnOK.TabIndex = 4;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // hlinkURL
            // 
            hlinkURL.Anchor = AnchorStyles.Left;
            hlinkURL.AutoSize = true;
            hlinkURL.Location = new Point(58, 29);
            hlinkURL.Name = "hlinkURL";
            hlinkURL.Size = new Size(135, 13);
            hlinkURL.TabIndex = 3;
            hlinkURL.TabStop = true;
            hlinkURL.Tag = "";
            hlinkURL.Text = "www.brokerage.example";
            hlinkURL.LinkClicked += new LinkLabelLinkClickedEventHandler(hlinkURL_LinkClicked);
            // 
            // cLabel1
            // 
            cLabel1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            cLabel1.AutoSize = true;
            cLabel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cLabel1.Location = new Point(3, 282);
            cLabel1.Name = "cLabel1";
            cLabel1.Size = new Size(163, 26);
            cLabel1.TabIndex = 20;
            cLabel1.Text = "                 Powered by                     Fabrikam Solutions";
            cLabel1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // FrmAbout
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(564, 321);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmAbout";
            RightToLeft = RightToLeft.No;
            Text = "FrmAbout";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)picLogo).EndInit();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            ResumeLayout(false);
        }
    }
}
