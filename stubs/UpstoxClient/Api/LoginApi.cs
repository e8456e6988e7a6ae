// Stand-in for the UpstoxClient SDK's LoginApi (served by no registry): the token exchange and logout.
using System.Collections.Generic;
using RestSharp;
using UpstoxClient.Client;
using UpstoxClient.Model;

namespace UpstoxClient.Api
{
    public interface ILoginApi : IApiAccessor
    {
        TokenResponse Token(string apiVersion, string code = null, string clientId = null, string clientSecret = null, string redirectUri = null, string grantType = null);

        LogoutResponse Logout(string apiVersion);
    }

    public class LoginApi : ApiBase, ILoginApi
    {
        public LoginApi(Configuration configuration = null) : base(configuration)
        {
        }

        /// <summary>
        /// POST /login/authorization/token with the given fields as a form; the answer holds the
        /// session's bearer token. It is not stored here: the caller adds it to the headers.
        /// </summary>
        public TokenResponse Token(string apiVersion, string code = null, string clientId = null, string clientSecret = null, string redirectUri = null, string grantType = null)
        {
            return Call<TokenResponse>("Token", Method.POST, "/login/authorization/token", apiVersion, form: new Dictionary<string, object>
            {
                ["code"] = code,
                ["client_id"] = clientId,
                ["client_secret"] = clientSecret,
                ["redirect_uri"] = redirectUri,
                ["grant_type"] = grantType
            });
        }

        /// <summary>
        /// DELETE /logout: the session's token is taken back.
        /// </summary>
        public LogoutResponse Logout(string apiVersion)
        {
            return Call<LogoutResponse>("Logout", Method.DELETE, "/logout", apiVersion);
        }
    }
}
