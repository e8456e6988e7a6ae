using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using AppLogs;
using Core;

namespace Login
{
    /// <summary>
    /// The broker's web sign-in. Shown, it opens the request's authorization dialog and follows its
    /// redirects until one goes to the request's redirect address, takes the code from there and
    /// hands it to the order plug-in (TradeFactory.Token), which opens the broker session.
    /// OnLoginSuccess or OnLoginError tells the outcome. The pages are fetched, not drawn: Mono's
    /// WebBrowser has no browser engine here, and a dialog that signs in at once, as the broker
    /// stand-in's does, answers with the redirect straight away.
    /// </summary>
    public class FrmLoginWebView : Form
    {
        private const int MaxRedirects = 10;
        private readonly AuthorizeRequest _request;
        private Label lblStatus;

        public event Action<bool> OnLoginSuccess;
        public event Action<string> OnLoginError;

        public FrmLoginWebView(AuthorizeRequest request)
        {
            _request = request;
            InitializeComponent();
            lblStatus.Text = "Opening " + request.AuthorizeUrl + " ...";
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            lblStatus.Refresh();
            string code;
            try
            {
                code = GetCode();
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
                OnLoginError?.Invoke("Sign-in failed: " + ex.Message);
                return;
            }
            if (code == null)
            {
                OnLoginError?.Invoke("Sign-in failed: the sign-in page sent no authorization code.");
                return;
            }
            lblStatus.Text = "Signing in ...";
            lblStatus.Refresh();
            TradeFactory.Token(TradeFactory.apiVersion, code, _request.ClientId, _request.ClientSecret, _request.RedirectUri, _request.GrantType);
            if (TradeFactory.isLoginSuccess)
                OnLoginSuccess?.Invoke(true);
            else
                OnLoginError?.Invoke("Sign-in failed: the broker gave no session for the authorization code.");
        }

        /// <summary>
        /// The code of the redirect to the request's redirect address, or null when a page answers
        /// without a redirect.
        /// </summary>
        private string GetCode()
        {
            Uri uri = _request.Uri;
            for (int i = 0; i < MaxRedirects; i++)
            {
                var web = (HttpWebRequest)WebRequest.Create(uri);
                web.AllowAutoRedirect = false;
                string location;
                using (var response = (HttpWebResponse)web.GetResponse())
                    location = response.Headers["Location"];
                if (string.IsNullOrEmpty(location))
                    return null;
                uri = new Uri(uri, location);
                if (uri.AbsoluteUri.StartsWith(_request.RedirectUri, StringComparison.OrdinalIgnoreCase))
                {
                    foreach (string pair in uri.Query.TrimStart('?').Split('&'))
                        if (pair.StartsWith("code="))
                            return Uri.UnescapeDataString(pair.Substring(5));
                    return null;
                }
            }
            return null;
        }

        private void InitializeComponent()
        {
            lblStatus = new Label();
            SuspendLayout();
            // 
            // lblStatus
            // 
            lblStatus.Dock = DockStyle.Fill;
            lblStatus.Name = "lblStatus";
            lblStatus.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // FrmLoginWebView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(420, 120);
            Controls.Add(lblStatus);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmLoginWebView";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Login";
            ResumeLayout(false);
        }
    }
}
