/*
 * Pairs each login call with a WithHttpInfo twin: the plain form gives only the parsed body, and
 * the twin wraps it in an ApiResponse that adds the status code and headers. The Async members
 * repeat the blocking ones as Tasks with the same arguments, and every member requires apiVersion.
 */
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Contract for the login endpoints that LoginApi implements: the authorization dialog, the
    /// token exchange and logout, each blocking and async, data-only and WithHttpInfo.
    /// </summary>
    public interface ILoginApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Returns nothing, so the answer's status and headers can be reached only through
        /// AuthorizeWithHttpInfo or its async twin.
        /// </summary>
        void Authorize (string clientId, string redirectUri, string apiVersion, string state = null, string scope = null);
        ApiResponse<object> AuthorizeWithHttpInfo (string clientId, string redirectUri, string apiVersion, string state = null, string scope = null);
        LogoutResponse Logout (string apiVersion);
        ApiResponse<LogoutResponse> LogoutWithHttpInfo (string apiVersion);
        /// <summary>
        /// Only apiVersion is required: code, client id, client secret, redirect address and grant
        /// type all default to null when left out.
        /// </summary>
        TokenResponse Token (string apiVersion, string code = null, string clientId = null, string clientSecret = null, string redirectUri = null, string grantType = null);
        ApiResponse<TokenResponse> TokenWithHttpInfo (string apiVersion, string code = null, string clientId = null, string clientSecret = null, string redirectUri = null, string grantType = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        System.Threading.Tasks.Task AuthorizeAsync (string clientId, string redirectUri, string apiVersion, string state = null, string scope = null);
        System.Threading.Tasks.Task<ApiResponse<object>> AuthorizeAsyncWithHttpInfo (string clientId, string redirectUri, string apiVersion, string state = null, string scope = null);
        /// <summary>
        /// Gives the parsed LogoutResponse alone, while LogoutAsyncWithHttpInfo adds the status and
        /// headers.
        /// </summary>
        System.Threading.Tasks.Task<LogoutResponse> LogoutAsync (string apiVersion);
        System.Threading.Tasks.Task<ApiResponse<LogoutResponse>> LogoutAsyncWithHttpInfo (string apiVersion);
        System.Threading.Tasks.Task<TokenResponse> TokenAsync (string apiVersion, string code = null, string clientId = null, string clientSecret = null, string redirectUri = null, string grantType = null);
        System.Threading.Tasks.Task<ApiResponse<TokenResponse>> TokenAsyncWithHttpInfo (string apiVersion, string code = null, string clientId = null, string clientSecret = null, string redirectUri = null, string grantType = null);
        #endregion Asynchronous Operations
    }
}
