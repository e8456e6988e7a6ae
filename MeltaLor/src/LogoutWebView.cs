using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AppLogs;
using Core;
using UpstoxClient.Api;

namespace MeltaLor
{
    /// <summary>
    /// The sign-out that OmsApi.UpstoxWrapperLogout runs as the program closes; it shows nothing.
    /// The broker takes the session's token back, and with clearCookies the sign-in page's
    /// browser session ends too, so its cookies go and the next sign-in asks again.
    /// </summary>
    public class LogoutWebView : Form
    {
        private const int InternetOptionEndBrowserSession = 42;

        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetOption(IntPtr hInternet, int option, IntPtr buffer, int bufferLength);

        public LogoutWebView(bool clearCookies)
        {
            try
            {
                new LoginApi().Logout(TradeFactory.apiVersion);
            }
            catch (Exception ex)
            {
                Logs.Instance.Trace("Logout request failed: " + ex.Message);
            }
            if (!clearCookies)
                return;
            try
            {
                InternetSetOption(IntPtr.Zero, InternetOptionEndBrowserSession, IntPtr.Zero, 0);
            }
            catch (DllNotFoundException)
            {
                // Mono has no wininet; its WebBrowser keeps no cookies to clear.
            }
        }
    }
}
