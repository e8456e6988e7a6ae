using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RestSharp;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Wraps the three login endpoints: the authorization dialog, the token exchange and logout.
    /// Each endpoint has a sync and an async pair, and the two build identical requests. Keep any
    /// change to one request mirrored in its twin.
    /// </summary>
    public class LoginApi : ILoginApi, IApiAccessor
    {
        /// <summary>
        /// The starting factory returns null for every response, so it never raises. Every
        /// constructor replaces it with the shared default factory.
        /// </summary>
        private ExceptionFactory _exceptionFactory = (name, response) => null;

        /// <summary>
        /// Builds a new Configuration just for this instance. Base path changes made here do not
        /// reach the shared default.
        /// </summary>
        public LoginApi(String basePath)
        {
            this.Configuration = new Configuration { BasePath = basePath };

            ExceptionFactory = Swagger.Client.Configuration.DefaultExceptionFactory;
        }

        /// <summary>
        /// Shares Configuration.Default. Any header or token change made through this instance is
        /// seen by every other user of the default.
        /// </summary>
        public LoginApi()
        {
            this.Configuration = Swagger.Client.Configuration.Default;

            ExceptionFactory = Swagger.Client.Configuration.DefaultExceptionFactory;
        }

        /// <summary>
        /// With no argument, C# picks the parameterless constructor over this one. A null passed
        /// explicitly still lands on the shared default.
        /// </summary>
        public LoginApi(Configuration configuration = null)
        {
            if (configuration == null) // use the default one in Configuration
                this.Configuration = Swagger.Client.Configuration.Default;
            else
                this.Configuration = configuration;

            ExceptionFactory = Swagger.Client.Configuration.DefaultExceptionFactory;
        }

        /// <summary>
        /// Reads the URL from the RestClient the ApiClient holds, so it shows what requests really
        /// target.
        /// </summary>
        public String GetBasePath()
        {
            return this.Configuration.ApiClient.RestClient.BaseUrl.ToString();
        }

        /// <summary>
        /// Kept only so old callers still compile. It changes nothing.
        /// </summary>
        [Obsolete("SetBasePath is deprecated, please do 'Configuration.ApiClient = new ApiClient(\"http://new-path\")' instead.")]
        public void SetBasePath(String basePath)
        {
            // do nothing
        }

        public Configuration Configuration { get; set; }

        /// <summary>
        /// Every call checks the factory after the response arrives, and a non-null result is
        /// thrown in place of returning data.
        /// </summary>
        public ExceptionFactory ExceptionFactory
        {
            get
            {
                // A combined delegate would return only its last target's exception and drop the
                // rest, so more than one target is refused outright. A null factory is allowed,
                // and every call then skips the check.
                if (_exceptionFactory != null && _exceptionFactory.GetInvocationList().Length > 1)
                {
                    throw new InvalidOperationException("Multicast delegate for ExceptionFactory is unsupported.");
                }
                return _exceptionFactory;
            }
            set { _exceptionFactory = value; }
        }

        /// <summary>
        /// Returns a read-only view over the live dictionary, so later AddDefaultHeader calls show
        /// up in it.
        /// </summary>
        [Obsolete("DefaultHeader is deprecated, please use Configuration.DefaultHeader instead.")]
        public IDictionary<String, String> DefaultHeader()
        {
            return new ReadOnlyDictionary<string, string>(this.Configuration.DefaultHeader);
        }

        [Obsolete("AddDefaultHeader is deprecated, please use Configuration.AddDefaultHeader instead.")]
        public void AddDefaultHeader(string key, string value)
        {
            this.Configuration.AddDefaultHeader(key, value);
        }

        /// <summary>
        /// Sends the request and discards the result. The body carries no data; only errors surface
        /// here, through the exception factory.
        /// </summary>
        public void Authorize (string clientId, string redirectUri, string apiVersion, string state = null, string scope = null)
        {
             AuthorizeWithHttpInfo(clientId, redirectUri, apiVersion, state, scope);
        }

        public ApiResponse< object > AuthorizeWithHttpInfo (string clientId, string redirectUri, string apiVersion, string state = null, string scope = null)
        {
            // verify the required parameter 'clientId' is set
            if (clientId == null)
                throw new ApiException(400, "Missing required parameter 'clientId' when calling LoginApi->Authorize");
            // verify the required parameter 'redirectUri' is set
            if (redirectUri == null)
                throw new ApiException(400, "Missing required parameter 'redirectUri' when calling LoginApi->Authorize");
            // verify the required parameter 'apiVersion' is set
            if (apiVersion == null)
                throw new ApiException(400, "Missing required parameter 'apiVersion' when calling LoginApi->Authorize");

            // The path is relative to the configured base URL.
            var path_ = "/login/authorization/dialog";

            
			// Every collection is new per call, so concurrent calls on one instance do not share
			// request state.
			var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // A copy of the default headers, so the Accept and Api-Version entries added below
            // never leak into the shared defaults. Because Add is used, a default header already
            // named "Accept" or "Api-Version" makes this call throw ArgumentException.
            var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;



			// The list is empty because a GET carries no body. The ApiClient picks the content
			// type from this list.
			String[] httpContentTypes = new String[] {
				};
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

			// JSON is listed first so it is preferred. The wildcard still lets error pages of
			// other types come back.
			String[] accepts = new String[] {
				"application/json",
				"*/*"
				};
			String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
			if (accept != null)
				headerParams.Add("Accept", accept);


            // An empty collection format passes the value as one pair. Optional state and scope
            // are left out entirely when null, rather than sent empty.
            if (clientId != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "client_id", clientId));
            if (redirectUri != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "redirect_uri", redirectUri));
            if (state != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "state", state));
            if (scope != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "scope", scope));
            // The version goes in a header, not the query string, and the null checks above mean
            // it is always present here.
            if (apiVersion != null) headerParams.Add("Api-Version", Configuration.ApiClient.ParameterToString(apiVersion));

            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path_,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            // A response that never reached the server gives a status of zero here, not an HTTP
            // code.
            int StatusCode = (int) response.StatusCode;

            // The factory is read once for the null check and again for the call, so a multicast
            // factory throws InvalidOperationException here, after the request was already sent.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("Authorize", response);
                if (exception != null) throw exception;
            }

            // Headers become a dictionary keyed by name. Two response headers with the same name
            // make ToDictionary throw. Data is always null for this endpoint.
            return new ApiResponse<Object>(StatusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                null);
            
        }

        /// <summary>
        /// The mobileauthenticationflow API enables users to authenticate and authorize     the client application with an Selnetra user credential via OAuth2 API.     **Note:** Authentication is separate from the login step for the API for the      user's trading account. The authorisation code is further used     to fetch access token to the selnetra account using the `token` API.     
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="clientId">Api key</param>
        /// <param name="redirectUri">Endpoint Url for the successfull login</param>
        /// <param name="apiVersion">API Version Number supported by client application</param>
        /// <param name="state">Custom parameter which will be passed on to the redirect url  (optional)</param>
        /// <param name="scope">**SCOPE NOT SUPPORTED AT THIS TIME**  Additional parameters to be sent, if any  (optional)</param>
        /// <returns>Task of void</returns>
        public async System.Threading.Tasks.Task AuthorizeAsync (string clientId, string redirectUri, string apiVersion, string state = null, string scope = null)
        {
             // Same as Authorize but awaited. Exceptions come out of the awaited task, not at call
             // time.
             await AuthorizeAsyncWithHttpInfo(clientId, redirectUri, apiVersion, state, scope);
             
        }

        /// <summary>
        /// The mobileauthenticationflow API enables users to authenticate and authorize     the client application with an Selnetra user credential via OAuth2 API.     **Note:** Authentication is separate from the login step for the API for the      user's trading account. The authorisation code is further used     to fetch access token to the selnetra account using the `token` API.     
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="clientId">Api key</param>
        /// <param name="redirectUri">Endpoint Url for the successfull login</param>
        /// <param name="apiVersion">API Version Number supported by client application</param>
        /// <param name="state">Custom parameter which will be passed on to the redirect url  (optional)</param>
        /// <param name="scope">**SCOPE NOT SUPPORTED AT THIS TIME**  Additional parameters to be sent, if any  (optional)</param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Object>> AuthorizeAsyncWithHttpInfo (string clientId, string redirectUri, string apiVersion, string state = null, string scope = null)
        {
            // verify the required parameter 'clientId' is set
            if (clientId == null)
                throw new ApiException(400, "Missing required parameter 'clientId' when calling LoginApi->Authorize");
            // verify the required parameter 'redirectUri' is set
            if (redirectUri == null)
                throw new ApiException(400, "Missing required parameter 'redirectUri' when calling LoginApi->Authorize");
            // verify the required parameter 'apiVersion' is set
            if (apiVersion == null)
                throw new ApiException(400, "Missing required parameter 'apiVersion' when calling LoginApi->Authorize");

            // Same request as the sync version: GET with client_id, redirect_uri and optional
            // state and scope in the query.
            var path_ = "/login/authorization/dialog";

            
			var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;



			String[] httpContentTypes = new String[] {
				};
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

			String[] accepts = new String[] {
				"application/json",
				"*/*"
				};
			String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
			if (accept != null)
				headerParams.Add("Accept", accept);


            if (clientId != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "client_id", clientId));
            if (redirectUri != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "redirect_uri", redirectUri));
            if (state != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "state", state));
            if (scope != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "scope", scope));
            if (apiVersion != null) headerParams.Add("Api-Version", Configuration.ApiClient.ParameterToString(apiVersion));

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            // Zero here means no HTTP response was received.
            int StatusCode = (int) response.StatusCode;

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("Authorize", response);
                if (exception != null) throw exception;
            }

            // Data is null; only status and headers carry information.
            return new ApiResponse<Object>(StatusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                null);
            
        }

        /// <summary>
        /// The logout API invalidates user trading and authentication access     from the client application. Once a user has logout, the .NET and      different platform SDKs will not have access to the APIs further.    
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="apiVersion">API Version Number supported by client application</param>
        /// <returns>LogoutResponse</returns>
        public LogoutResponse Logout (string apiVersion)
        {
             // Returns only the body. Callers who need the status or headers use
             // LogoutWithHttpInfo.
             ApiResponse<LogoutResponse> localVarResponse = LogoutWithHttpInfo(apiVersion);
             return localVarResponse.Data;
        }

        /// <summary>
        /// The logout API invalidates user trading and authentication access     from the client application. Once a user has logout, the .NET and      different platform SDKs will not have access to the APIs further.    
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="apiVersion">API Version Number supported by client application</param>
        /// <returns>ApiResponse of LogoutResponse</returns>
        public ApiResponse< LogoutResponse > LogoutWithHttpInfo (string apiVersion)
        {
            // verify the required parameter 'apiVersion' is set
            if (apiVersion == null)
                throw new ApiException(400, "Missing required parameter 'apiVersion' when calling LoginApi->Logout");

            // DELETE on this path ends the session, and no body or query is sent.
            var path_ = "/logout";

            
			var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;



			String[] httpContentTypes = new String[] {
				};
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

			String[] accepts = new String[] {
				"application/json",
				"*/*"
				};
			String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
			if (accept != null)
				headerParams.Add("Accept", accept);


            // Add throws if the default headers already carry "Api-Version".
            if (apiVersion != null) headerParams.Add("Api-Version", Configuration.ApiClient.ParameterToString(apiVersion));
            // The indexer is used on purpose, so a configured token replaces any Authorization
            // default header without throwing. A null or empty token sends no Authorization header
            // at all, and the request goes out unauthenticated.
            if (!String.IsNullOrEmpty(Configuration.AccessToken)) headerParams["Authorization"] = "Bearer " + Configuration.AccessToken;

            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path_,
                Method.DELETE, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            // Read before the exception check so it is captured even when the factory chooses not
            // to throw.
            int StatusCode = (int) response.StatusCode;

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("Logout", response);
                if (exception != null) throw exception;
            }

            // The body is deserialized into LogoutResponse only after the factory let the response
            // through.
            return new ApiResponse<LogoutResponse>(StatusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (LogoutResponse) Configuration.ApiClient.Deserialize(response, typeof(LogoutResponse)));
            
        }

        /// <summary>
        /// The logout API invalidates user trading and authentication access     from the client application. Once a user has logout, the .NET and      different platform SDKs will not have access to the APIs further.    
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="apiVersion">API Version Number supported by client application</param>
        /// <returns>Task of LogoutResponse</returns>
        public async System.Threading.Tasks.Task<LogoutResponse> LogoutAsync (string apiVersion)
        {
             // Unwraps Data from the awaited response. Status and headers are dropped.
             ApiResponse<LogoutResponse> localVarResponse = await LogoutAsyncWithHttpInfo(apiVersion);
             return localVarResponse.Data;

        }

        /// <summary>
        /// The logout API invalidates user trading and authentication access     from the client application. Once a user has logout, the .NET and      different platform SDKs will not have access to the APIs further.    
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="apiVersion">API Version Number supported by client application</param>
        /// <returns>Task of ApiResponse (LogoutResponse)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<LogoutResponse>> LogoutAsyncWithHttpInfo (string apiVersion)
        {
            // verify the required parameter 'apiVersion' is set
            if (apiVersion == null)
                throw new ApiException(400, "Missing required parameter 'apiVersion' when calling LoginApi->Logout");

            // Must stay a DELETE with the same headers as the sync logout.
            var path_ = "/logout";

            
			var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;



			String[] httpContentTypes = new String[] {
				};
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

			String[] accepts = new String[] {
				"application/json",
				"*/*"
				};
			String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
			if (accept != null)
				headerParams.Add("Accept", accept);


            if (apiVersion != null) headerParams.Add("Api-Version", Configuration.ApiClient.ParameterToString(apiVersion));
            // As in the sync version, an empty token means no Authorization header, and an
            // existing default is overwritten.
            if (!String.IsNullOrEmpty(Configuration.AccessToken)) headerParams["Authorization"] = "Bearer " + Configuration.AccessToken;

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_,
                Method.DELETE, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            int StatusCode = (int) response.StatusCode;

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("Logout", response);
                if (exception != null) throw exception;
            }

            // Deserialization runs on the response whatever status the factory allowed.
            return new ApiResponse<LogoutResponse>(StatusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (LogoutResponse) Configuration.ApiClient.Deserialize(response, typeof(LogoutResponse)));
            
        }

        /// <summary>
        /// This API authenticates the request token received via the authorise API and returns the trading session    
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="apiVersion">API Version Number supported by client application</param>
        /// <param name="code">Authenticated sessions token (optional)</param>
        /// <param name="clientId">Client id for the user session (optional)</param>
        /// <param name="clientSecret">Client secret for the user session (optional)</param>
        /// <param name="redirectUri">Endpoint Url for the HTTP POST response (optional)</param>
        /// <param name="grantType">Grant type for the oauth2 authorization server (optional, default to authorization_code)</param>
        /// <returns>TokenResponse</returns>
        public TokenResponse Token (string apiVersion, string code = null, string clientId = null, string clientSecret = null, string redirectUri = null, string grantType = null)
        {
             // Returns only the deserialized token body.
             ApiResponse<TokenResponse> localVarResponse = TokenWithHttpInfo(apiVersion, code, clientId, clientSecret, redirectUri, grantType);
             return localVarResponse.Data;
        }

        /// <summary>
        /// This API authenticates the request token received via the authorise API and returns the trading session    
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="apiVersion">API Version Number supported by client application</param>
        /// <param name="code">Authenticated sessions token (optional)</param>
        /// <param name="clientId">Client id for the user session (optional)</param>
        /// <param name="clientSecret">Client secret for the user session (optional)</param>
        /// <param name="redirectUri">Endpoint Url for the HTTP POST response (optional)</param>
        /// <param name="grantType">Grant type for the oauth2 authorization server (optional, default to authorization_code)</param>
        /// <returns>ApiResponse of TokenResponse</returns>
        public ApiResponse< TokenResponse > TokenWithHttpInfo (string apiVersion, string code = null, string clientId = null, string clientSecret = null, string redirectUri = null, string grantType = null)
        {
            // verify the required parameter 'apiVersion' is set
            if (apiVersion == null)
                throw new ApiException(400, "Missing required parameter 'apiVersion' when calling LoginApi->Token");

            // POST carrying form fields, the standard OAuth2 code exchange.
            var path_ = "/login/authorization/token";

            
			var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;



			// The only content type offered, so the form fields go out URL-encoded, for example
			// code=abc&grant_type=authorization_code.
			String[] httpContentTypes = new String[] {
				"application/x-www-form-urlencoded"
				};
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

			String[] accepts = new String[] {
				"application/json",
				"*/*"
				};
			String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
			if (accept != null)
				headerParams.Add("Accept", accept);


            // The version stays a header even though the other inputs are form fields.
            if (apiVersion != null) headerParams.Add("Api-Version", Configuration.ApiClient.ParameterToString(apiVersion));
            // Each optional field is posted only when non-null. An empty string is still sent as
            // an empty field. When grantType is null, no grant_type field goes out, because this
            // method supplies no default of its own.
            if (code != null) formParams.Add("code", Configuration.ApiClient.ParameterToString(code));
            if (clientId != null) formParams.Add("client_id", Configuration.ApiClient.ParameterToString(clientId));
            // The client secret travels in the form body, not in a header.
            if (clientSecret != null) formParams.Add("client_secret", Configuration.ApiClient.ParameterToString(clientSecret));
            if (redirectUri != null) formParams.Add("redirect_uri", Configuration.ApiClient.ParameterToString(redirectUri));
            if (grantType != null) formParams.Add("grant_type", Configuration.ApiClient.ParameterToString(grantType));

            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path_,
                Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            // Zero means the exchange got no HTTP response.
            int StatusCode = (int) response.StatusCode;

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("Token", response);
                if (exception != null) throw exception;
            }

            // On success the body becomes a TokenResponse. Nothing here stores the token into
            // Configuration.AccessToken, so callers must set it before Logout.
            return new ApiResponse<TokenResponse>(StatusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (TokenResponse) Configuration.ApiClient.Deserialize(response, typeof(TokenResponse)));
            
        }

        /// <summary>
        /// This API authenticates the request token received via the authorise API and returns the trading session    
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="apiVersion">API Version Number supported by client application</param>
        /// <param name="code">Authenticated sessions token (optional)</param>
        /// <param name="clientId">Client id for the user session (optional)</param>
        /// <param name="clientSecret">Client secret for the user session (optional)</param>
        /// <param name="redirectUri">Endpoint Url for the HTTP POST response (optional)</param>
        /// <param name="grantType">Grant type for the oauth2 authorization server (optional, default to authorization_code)</param>
        /// <returns>Task of TokenResponse</returns>
        public async System.Threading.Tasks.Task<TokenResponse> TokenAsync (string apiVersion, string code = null, string clientId = null, string clientSecret = null, string redirectUri = null, string grantType = null)
        {
             // Awaited twin of Token. Exceptions arrive through the task.
             ApiResponse<TokenResponse> localVarResponse = await TokenAsyncWithHttpInfo(apiVersion, code, clientId, clientSecret, redirectUri, grantType);
             return localVarResponse.Data;

        }

        /// <summary>
        /// This API authenticates the request token received via the authorise API and returns the trading session    
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="apiVersion">API Version Number supported by client application</param>
        /// <param name="code">Authenticated sessions token (optional)</param>
        /// <param name="clientId">Client id for the user session (optional)</param>
        /// <param name="clientSecret">Client secret for the user session (optional)</param>
        /// <param name="redirectUri">Endpoint Url for the HTTP POST response (optional)</param>
        /// <param name="grantType">Grant type for the oauth2 authorization server (optional, default to authorization_code)</param>
        /// <returns>Task of ApiResponse (TokenResponse)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<TokenResponse>> TokenAsyncWithHttpInfo (string apiVersion, string code = null, string clientId = null, string clientSecret = null, string redirectUri = null, string grantType = null)
        {
            // verify the required parameter 'apiVersion' is set
            if (apiVersion == null)
                throw new ApiException(400, "Missing required parameter 'apiVersion' when calling LoginApi->Token");

            // Must match the sync token request: the same path, form fields and header.
            var path_ = "/login/authorization/token";

            
			var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;



			String[] httpContentTypes = new String[] {
				"application/x-www-form-urlencoded"
				};
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

			String[] accepts = new String[] {
				"application/json",
				"*/*"
				};
			String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
			if (accept != null)
				headerParams.Add("Accept", accept);


            // Add throws if the default headers already hold "Api-Version".
            if (apiVersion != null) headerParams.Add("Api-Version", Configuration.ApiClient.ParameterToString(apiVersion));
            // Null optional fields are left out of the form entirely, matching the sync path.
            if (code != null) formParams.Add("code", Configuration.ApiClient.ParameterToString(code));
            if (clientId != null) formParams.Add("client_id", Configuration.ApiClient.ParameterToString(clientId));
            if (clientSecret != null) formParams.Add("client_secret", Configuration.ApiClient.ParameterToString(clientSecret));
            if (redirectUri != null) formParams.Add("redirect_uri", Configuration.ApiClient.ParameterToString(redirectUri));
            if (grantType != null) formParams.Add("grant_type", Configuration.ApiClient.ParameterToString(grantType));

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_,
                Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            // Zero indicates a transport failure, not a server reply.
            int StatusCode = (int) response.StatusCode;

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("Token", response);
                if (exception != null) throw exception;
            }

            // Header names must be unique, or ToDictionary throws before the token is returned.
            return new ApiResponse<TokenResponse>(StatusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (TokenResponse) Configuration.ApiClient.Deserialize(response, typeof(TokenResponse)));
            
        }

    }
}
