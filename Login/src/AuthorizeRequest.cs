using System;

namespace Login
{
    /// <summary>
    /// The broker's web sign-in request (an authorization code grant): the authorization dialog,
    /// the app's client id and secret, and the address the dialog sends the code back to. The
    /// dialog's address is the broker API's, where the order plug-in's API client points: the
    /// broker stand-in on this machine (stubs/BrokerApi), which signs the client in as its user.
    /// </summary>
    public class AuthorizeRequest
    {
        public string AuthorizeUrl { get; set; } = "http://127.0.0.1:5780/login/authorization/dialog";
        public string ClientId { get; set; } = Environment.UserName;
        public string ClientSecret { get; set; } = "";
        public string RedirectUri { get; set; } = "http://127.0.0.1/";
        public string GrantType { get; set; } = "authorization_code";

        /// <summary>
        /// The dialog's address with the request's parameters.
        /// </summary>
        public Uri Uri
        {
            get
            {
                return new Uri(AuthorizeUrl + "?response_type=code&client_id=" + Uri.EscapeDataString(ClientId)
                    + "&redirect_uri=" + Uri.EscapeDataString(RedirectUri));
            }
        }
    }
}
