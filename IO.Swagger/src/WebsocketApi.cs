using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.CSharp;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using RestSharp;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Client for the two streaming-feed endpoints: market data and portfolio. Each endpoint comes
    /// in four forms: blocking or async, and data-only or WithHttpInfo. The data-only forms only
    /// forward to the WithHttpInfo form, so request building lives in one place per form. The sync
    /// and async bodies are copies that differ only in CallApi versus CallApiAsync, so a change to
    /// one must be repeated in its twin.
    /// </summary>
    public class WebsocketApi : IWebsocketApi, IApiAccessor
    {
    /// <summary>
    /// Starts as a delegate that returns null, so no response is turned into an exception until a
    /// constructor replaces it with the default factory.
    /// </summary>
    private IO.Swagger.Client.ExceptionFactory _exceptionFactory = (name, response) => null;

    /// <summary>
    /// Builds a private Configuration around the given base path. Changes to this instance's
    /// headers or token do not touch Configuration.Default.
    /// </summary>
    public WebsocketApi(String basePath)
    {
        // Only BasePath is set here. AccessToken and DefaultHeader start with whatever a new
        // Configuration holds, so callers must set the token on this instance before calling.
        this.Configuration = new IO.Swagger.Client.Configuration { BasePath = basePath };
        ExceptionFactory = IO.Swagger.Client.Configuration.DefaultExceptionFactory;
    }

    /// <summary>
    /// Shares Configuration.Default with every other API object built this way, so header or token
    /// changes made through one are seen by all of them.
    /// </summary>
    public WebsocketApi()
    {
        this.Configuration = IO.Swagger.Client.Configuration.Default;
        ExceptionFactory = IO.Swagger.Client.Configuration.DefaultExceptionFactory;
    }

    /// <summary>
    /// A null argument falls back to the shared Configuration.Default, the same as the
    /// parameterless constructor.
    /// </summary>
    public WebsocketApi(IO.Swagger.Client.Configuration configuration = null)
    {
        if (configuration == null) // use the default one in Configuration
            this.Configuration = IO.Swagger.Client.Configuration.Default;
        else
            this.Configuration = configuration;

        ExceptionFactory = IO.Swagger.Client.Configuration.DefaultExceptionFactory;
    }

    /// <summary>
    /// Reads the URL from the RestClient that Configuration.ApiClient holds, so it reflects any
    /// ApiClient swapped in after construction.
    /// </summary>
    public String GetBasePath()
    {
        return this.Configuration.ApiClient.RestClient.BaseUrl.ToString();
    }

    [Obsolete("SetBasePath is deprecated, please do 'Configuration.ApiClient = new ApiClient(\"http://new-path\")' instead.")]
    public void SetBasePath(String basePath)
    {
        // do nothing
    }

    /// <summary>
    /// Gets or sets the configuration object
    /// </summary>
    /// <value>An instance of the Configuration</value>
    public IO.Swagger.Client.Configuration Configuration {get; set;}

    /// <summary>
    /// Provides a factory method hook for the creation of exceptions.
    /// </summary>
    public IO.Swagger.Client.ExceptionFactory ExceptionFactory
    {
        // A multicast delegate would run every handler but yield only the last result, which would
        // silently drop the exceptions that earlier handlers build. The getter refuses it on every
        // read, so each request can throw InvalidOperationException here.
        get
        {
            if (_exceptionFactory != null && _exceptionFactory.GetInvocationList().Length > 1)
            {
                throw new InvalidOperationException("Multicast delegate for ExceptionFactory is unsupported.");
            }
            return _exceptionFactory;
        }
        // Null is accepted and turns off status-based exceptions. The callers check for null
        // before invoking.
        set { _exceptionFactory = value; }
    }

    [Obsolete("DefaultHeader is deprecated, please use Configuration.DefaultHeader instead.")]
    public IDictionary<String, String> DefaultHeader() {
        // Returns a read-only view over the live header dictionary, not a copy, so later
        // AddDefaultHeader calls show through it.
        return new ReadOnlyDictionary<string, string>(this.Configuration.DefaultHeader);
    }

    [Obsolete("AddDefaultHeader is deprecated, please use Configuration.AddDefaultHeader instead.")]
    public void AddDefaultHeader(string key, string value)
    {
        this.Configuration.AddDefaultHeader(key, value);
    }

    /// <summary>
    /// **Description** Use this API to authorize and connect to the market data streaming websocket endpoint. **Query Parameters** | Query Parameter | Description | | ------------- |:-------------:| | apiKey | unique API key to identify calling application | | redirectUrl | Url to which response will be redirected.|  **Response Headers** | Response Header | Description | | ------------- |:-------------:| | Api-Version | API Version | | Location | http/https Wss URI |  **Response Codes** | Response Code | Description | | ------ |:-------------:| | 302 | Authorized Response |
    /// </summary>
    /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="apiVersion"></param>
    /// <returns></returns>
    public 
    
         void GetMarketDataFeed (string apiVersion) 
    {
         // The result is discarded. Callers that need the Location header of the redirect must use
         // the WithHttpInfo form instead.
         GetMarketDataFeedWithHttpInfo(apiVersion);
    }

    /// <summary>
    /// **Description** Use this API to authorize and connect to the market data streaming websocket endpoint. **Query Parameters** | Query Parameter | Description | | ------------- |:-------------:| | apiKey | unique API key to identify calling application | | redirectUrl | Url to which response will be redirected.|  **Response Headers** | Response Header | Description | | ------------- |:-------------:| | Api-Version | API Version | | Location | http/https Wss URI |  **Response Codes** | Response Code | Description | | ------ |:-------------:| | 302 | Authorized Response |
    /// </summary>
    /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="apiVersion"></param>
    /// <returns>ApiResponse of Object(void)</returns>
    public 
         ApiResponse<Object> GetMarketDataFeedWithHttpInfo (string apiVersion)
         {
        // verify the required parameter 'apiVersion' is set
        if (apiVersion == null)
            throw new ApiException(400, "Missing required parameter 'apiVersion' when calling WebsocketApi->GetMarketDataFeed");

        // Fixed path with no placeholders. The API version travels as a header, not in the URL.
        var path = "/feed/market-data-feed";

        var queryParams = new Dictionary<String, String>();
        var queryParamsCollection = new List<KeyValuePair<String, String>>();
        // Copies the default headers so the additions below stay local to this request and never
        // leak into Configuration.
        var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
        var formParams = new Dictionary<String, String>();
        var fileParams = new Dictionary<String, FileParameter>();
        Object postBody = null;

        // to determine the Content-Type header
        String[] httpContentTypes = new String[] {
        };
        // An empty list is passed because a GET has no body. The chosen value is only a formality
        // for CallApi.
        String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

        // to determine the Accept header
        String[] httpHeaderAccepts = new String[] {
            "*/*"
        };
        // A null result means no Accept header is sent.
        String httpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
        // Dictionary.Add throws ArgumentException if the default headers already hold an Accept
        // key. Replacing this with the indexer would let the per-call value win instead.
        if (httpHeaderAccept != null)
            headerParams.Add("Accept", httpHeaderAccept);
                                        // The null test never fails here, because the guard above
                                        // already threw for a null apiVersion. An empty string
                                        // still passes and is sent as an empty header.
                                        if (apiVersion != null) headerParams.Add("Api-Version", Configuration.ApiClient.ParameterToString(apiVersion)); // header parameter

        // authentication (OAuth2) required
        if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
        {
            // The indexer, unlike Add, overwrites any Authorization entry from the default
            // headers. A null or empty token sends no Authorization header, and the server decides
            // how to answer.
            headerParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
        }

        // make the HTTP request
        IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path,
            Method.GET, queryParamsCollection, postBody, headerParams, formParams, fileParams,
            queryParams, httpContentType);

        // The status is captured before the factory runs, so it is reported even when the factory
        // lets the response through.
        int statusCode = (int) response.StatusCode;

        // The factory decides from the response which status codes count as failures. This method
        // applies no status check of its own.
        if (ExceptionFactory != null)
        {
            // The operation name is passed so the factory's error message can name the failing
            // call.
            Exception exception = ExceptionFactory("GetMarketDataFeed", response);
            if (exception != null) throw exception;
        }

        // No body is parsed for this endpoint. The useful output is in the headers, and header
        // values with several entries are joined with commas. ToDictionary throws if two headers
        // share a name.
        return new ApiResponse<Object>(statusCode,
            response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
            null);
        }

        /// <summary>
        /// **Description** Use this API to authorize and connect to the market data streaming websocket endpoint. **Query Parameters** | Query Parameter | Description | | ------------- |:-------------:| | apiKey | unique API key to identify calling application | | redirectUrl | Url to which response will be redirected.|  **Response Headers** | Response Header | Description | | ------------- |:-------------:| | Api-Version | API Version | | Location | http/https Wss URI |  **Response Codes** | Response Code | Description | | ------ |:-------------:| | 302 | Authorized Response |
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="apiVersion"></param>
        /// <returns>Task of void</returns>
        public async System.Threading.Tasks.Task GetMarketDataFeedAsync (string apiVersion)
        {
             // Awaits and drops the ApiResponse, mirroring the blocking form, which also ignores
             // headers.
             await GetMarketDataFeedAsyncWithHttpInfo(apiVersion);
        }

        /// <summary>
        /// **Description** Use this API to authorize and connect to the market data streaming websocket endpoint. **Query Parameters** | Query Parameter | Description | | ------------- |:-------------:| | apiKey | unique API key to identify calling application | | redirectUrl | Url to which response will be redirected.|  **Response Headers** | Response Header | Description | | ------------- |:-------------:| | Api-Version | API Version | | Location | http/https Wss URI |  **Response Codes** | Response Code | Description | | ------ |:-------------:| | 302 | Authorized Response |
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="apiVersion"></param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Object>> GetMarketDataFeedAsyncWithHttpInfo (string apiVersion)
        {
        // verify the required parameter 'apiVersion' is set
        if (apiVersion == null)
            throw new ApiException(400, "Missing required parameter 'apiVersion' when calling WebsocketApi->GetMarketDataFeed");

        // Same path as the blocking form. The two must stay in step.
        var path = "/feed/market-data-feed";

        var queryParams = new Dictionary<String, String>();
        var queryParamsCollection = new List<KeyValuePair<String, String>>();
        // Copied per call, for the same reason as in the blocking form.
        var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
        var formParams = new Dictionary<String, String>();
        var fileParams = new Dictionary<String, FileParameter>();
        Object postBody = null;

        // to determine the Content-Type header
        String[] httpContentTypes = new String[] {
        };
        String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

        // to determine the Accept header
        String[] httpHeaderAccepts = new String[] {
            "*/*"
        };
        String httpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
        // Add throws on an Accept key already present in the default headers.
        if (httpHeaderAccept != null)
            headerParams.Add("Accept", httpHeaderAccept);
                                        // Always true after the guard above. Kept to match the
                                        // blocking form.
                                        if (apiVersion != null) headerParams.Add("Api-Version", Configuration.ApiClient.ParameterToString(apiVersion)); // header parameter

        // authentication (OAuth2) required
        if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
        {
            // Overwrites any Authorization header from the defaults. No header is sent when the
            // token is empty.
            headerParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
        }

        // make the HTTP request
        IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
            Method.GET, queryParamsCollection, postBody, headerParams, formParams, fileParams,
            queryParams, httpContentType);

        // Captured before the factory may throw.
        int statusCode = (int) response.StatusCode;

        if (ExceptionFactory != null)
        {
            // Uses the same name as the blocking form, so factory logic cannot tell sync from
            // async calls.
            Exception exception = ExceptionFactory("GetMarketDataFeed", response);
            if (exception != null) throw exception;
        }

        // Body is ignored. Callers read the feed address from the returned headers.
        return new ApiResponse<Object>(statusCode,
            response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
            null);
        }

        /// <summary>
        /// **Description** Use this API to authorize and connect to the market data streaming websocket endpoint.  **Query Parameters** | Query Parameter | Description | | ------------- |:-------------:| | apiKey | unique API key to identify calling application | | redirectUrl | Url to which response will be redirected.|  **Response Headers** | Response Header | Description | | ------------- |:-------------:| | Api-Version | API Version |  **Response Codes** | Response Code | Description | | ------ |:-------------:| | 200 | Authorized Response with URL|
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="apiVersion"></param>
        /// <returns>WebsocketAuthRedirectResponse</returns>
        public 
    
         WebsocketAuthRedirectResponse GetMarketDataFeedAuthorize (string apiVersion) 
    {
         // The status and headers are dropped. Data is whatever the deserializer produced, which
         // may be null for an empty body.
         ApiResponse<WebsocketAuthRedirectResponse> localVarResponse = GetMarketDataFeedAuthorizeWithHttpInfo(apiVersion);
         return localVarResponse.Data;
    }

    /// <summary>
    /// **Description** Use this API to authorize and connect to the market data streaming websocket endpoint.  **Query Parameters** | Query Parameter | Description | | ------------- |:-------------:| | apiKey | unique API key to identify calling application | | redirectUrl | Url to which response will be redirected.|  **Response Headers** | Response Header | Description | | ------------- |:-------------:| | Api-Version | API Version |  **Response Codes** | Response Code | Description | | ------ |:-------------:| | 200 | Authorized Response with URL|
    /// </summary>
    /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="apiVersion"></param>
    /// <returns>ApiResponse of WebsocketAuthRedirectResponse</returns>
    public 
         ApiResponse< WebsocketAuthRedirectResponse > GetMarketDataFeedAuthorizeWithHttpInfo (string apiVersion)
         {
        // verify the required parameter 'apiVersion' is set
        if (apiVersion == null)
            throw new ApiException(400, "Missing required parameter 'apiVersion' when calling WebsocketApi->GetMarketDataFeedAuthorize");

        // The authorize variant answers with a body instead of a redirect, so it is deserialized
        // below.
        var path = "/feed/market-data-feed/authorize";

        var queryParams = new Dictionary<String, String>();
        var queryParamsCollection = new List<KeyValuePair<String, String>>();
        // A per-request copy of the default headers.
        var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
        var formParams = new Dictionary<String, String>();
        var fileParams = new Dictionary<String, FileParameter>();
        Object postBody = null;

        // to determine the Content-Type header
        String[] httpContentTypes = new String[] {
        };
        // An empty list, because the GET carries no body.
        String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

        // to determine the Accept header
        String[] httpHeaderAccepts = new String[] {
            "application/json",
            "*/*"
        };
        // JSON is listed first so the server can answer in the format that Deserialize expects.
        String httpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
        // Add throws if the default headers already set Accept.
        if (httpHeaderAccept != null)
            headerParams.Add("Accept", httpHeaderAccept);
                                        // Always true after the guard above.
                                        if (apiVersion != null) headerParams.Add("Api-Version", Configuration.ApiClient.ParameterToString(apiVersion)); // header parameter

        // authentication (OAuth2) required
        if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
        {
            // The indexer replaces any default Authorization value.
            headerParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
        }

        // make the HTTP request
        IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path,
            Method.GET, queryParamsCollection, postBody, headerParams, formParams, fileParams,
            queryParams, httpContentType);

        // Read before the factory so it survives into the returned ApiResponse.
        int statusCode = (int) response.StatusCode;

        // Without a factory, an error body is passed to the deserializer as if it were a success.
        if (ExceptionFactory != null)
        {
            Exception exception = ExceptionFactory("GetMarketDataFeedAuthorize", response);
            if (exception != null) throw exception;
        }

        // The cast assumes Deserialize returns a WebsocketAuthRedirectResponse or null. Any other
        // type throws InvalidCastException.
        return new ApiResponse<WebsocketAuthRedirectResponse>(statusCode,
            response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
            (WebsocketAuthRedirectResponse) Configuration.ApiClient.Deserialize(response, typeof(WebsocketAuthRedirectResponse)));
        }

        /// <summary>
        /// **Description** Use this API to authorize and connect to the market data streaming websocket endpoint.  **Query Parameters** | Query Parameter | Description | | ------------- |:-------------:| | apiKey | unique API key to identify calling application | | redirectUrl | Url to which response will be redirected.|  **Response Headers** | Response Header | Description | | ------------- |:-------------:| | Api-Version | API Version |  **Response Codes** | Response Code | Description | | ------ |:-------------:| | 200 | Authorized Response with URL|
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="apiVersion"></param>
        /// <returns>Task of WebsocketAuthRedirectResponse</returns>
        public async System.Threading.Tasks.Task<WebsocketAuthRedirectResponse> GetMarketDataFeedAuthorizeAsync (string apiVersion)
        {
             // The async twin of the data-only form. The status and headers are dropped.
             ApiResponse<WebsocketAuthRedirectResponse> localVarResponse = await GetMarketDataFeedAuthorizeAsyncWithHttpInfo(apiVersion);
             return localVarResponse.Data;

        }

        /// <summary>
        /// **Description** Use this API to authorize and connect to the market data streaming websocket endpoint.  **Query Parameters** | Query Parameter | Description | | ------------- |:-------------:| | apiKey | unique API key to identify calling application | | redirectUrl | Url to which response will be redirected.|  **Response Headers** | Response Header | Description | | ------------- |:-------------:| | Api-Version | API Version |  **Response Codes** | Response Code | Description | | ------ |:-------------:| | 200 | Authorized Response with URL|
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="apiVersion"></param>
        /// <returns>Task of ApiResponse (WebsocketAuthRedirectResponse)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<WebsocketAuthRedirectResponse>> GetMarketDataFeedAuthorizeAsyncWithHttpInfo (string apiVersion)
        {
        // verify the required parameter 'apiVersion' is set
        if (apiVersion == null)
            throw new ApiException(400, "Missing required parameter 'apiVersion' when calling WebsocketApi->GetMarketDataFeedAuthorize");

        // Must match the blocking authorize path.
        var path = "/feed/market-data-feed/authorize";

        var queryParams = new Dictionary<String, String>();
        var queryParamsCollection = new List<KeyValuePair<String, String>>();
        // Copied so the additions below stay local to this call.
        var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
        var formParams = new Dictionary<String, String>();
        var fileParams = new Dictionary<String, FileParameter>();
        Object postBody = null;

        // to determine the Content-Type header
        String[] httpContentTypes = new String[] {
        };
        String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

        // to determine the Accept header
        String[] httpHeaderAccepts = new String[] {
            "application/json",
            "*/*"
        };
        // JSON is preferred so the body can be deserialized.
        String httpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
        // Add throws on a duplicate Accept key.
        if (httpHeaderAccept != null)
            headerParams.Add("Accept", httpHeaderAccept);
                                        // Always true after the guard above.
                                        if (apiVersion != null) headerParams.Add("Api-Version", Configuration.ApiClient.ParameterToString(apiVersion)); // header parameter

        // authentication (OAuth2) required
        if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
        {
            // Overwrites any default Authorization value.
            headerParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
        }

        // make the HTTP request
        IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
            Method.GET, queryParamsCollection, postBody, headerParams, formParams, fileParams,
            queryParams, httpContentType);

        // Captured before the factory may throw.
        int statusCode = (int) response.StatusCode;

        if (ExceptionFactory != null)
        {
            // Uses the same name as the blocking form.
            Exception exception = ExceptionFactory("GetMarketDataFeedAuthorize", response);
            if (exception != null) throw exception;
        }

        // The same cast rule applies as in the blocking form.
        return new ApiResponse<WebsocketAuthRedirectResponse>(statusCode,
            response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
            (WebsocketAuthRedirectResponse) Configuration.ApiClient.Deserialize(response, typeof(WebsocketAuthRedirectResponse)));
        }

        /// <summary>
        /// **Description** Use this API to authorize and connect to the portfolio streaming websocket endpoint. **Query Parameters** | Query Parameter | Description | | ------------- |:-------------:| | apiKey | unique API key to identify calling application | | redirectUrl | Url to which response will be redirected.|  **Response Headers** | Response Header | Description | | ------------- |:-------------:| | Api-Version | API Version | | Location | http/https Wss URI |  **Response Codes** | Response Code | Description | | ------ |:-------------:| | 302 | Authorized Response |
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="apiVersion"></param>
        /// <returns></returns>
        public 
    
         void GetPortfolioStreamFeed (string apiVersion) 
    {
         // The result is discarded. Use the WithHttpInfo form to read the redirect headers.
         GetPortfolioStreamFeedWithHttpInfo(apiVersion);
    }

    /// <summary>
    /// **Description** Use this API to authorize and connect to the portfolio streaming websocket endpoint. **Query Parameters** | Query Parameter | Description | | ------------- |:-------------:| | apiKey | unique API key to identify calling application | | redirectUrl | Url to which response will be redirected.|  **Response Headers** | Response Header | Description | | ------------- |:-------------:| | Api-Version | API Version | | Location | http/https Wss URI |  **Response Codes** | Response Code | Description | | ------ |:-------------:| | 302 | Authorized Response |
    /// </summary>
    /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="apiVersion"></param>
    /// <returns>ApiResponse of Object(void)</returns>
    public 
         ApiResponse<Object> GetPortfolioStreamFeedWithHttpInfo (string apiVersion)
         {
        // verify the required parameter 'apiVersion' is set
        if (apiVersion == null)
            throw new ApiException(400, "Missing required parameter 'apiVersion' when calling WebsocketApi->GetPortfolioStreamFeed");

        // The portfolio feed differs from the market data feed only in this path and in the
        // operation names.
        var path = "/feed/portfolio-stream-feed";

        var queryParams = new Dictionary<String, String>();
        var queryParamsCollection = new List<KeyValuePair<String, String>>();
        // A per-request copy of the default headers.
        var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
        var formParams = new Dictionary<String, String>();
        var fileParams = new Dictionary<String, FileParameter>();
        Object postBody = null;

        // to determine the Content-Type header
        String[] httpContentTypes = new String[] {
        };
        // An empty list, because the request has no body.
        String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

        // to determine the Accept header
        String[] httpHeaderAccepts = new String[] {
            "*/*"
        };
        // A null result means no Accept header is sent.
        String httpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
        // Add throws if the default headers already hold Accept.
        if (httpHeaderAccept != null)
            headerParams.Add("Accept", httpHeaderAccept);
                                        // Always true after the guard above.
                                        if (apiVersion != null) headerParams.Add("Api-Version", Configuration.ApiClient.ParameterToString(apiVersion)); // header parameter

        // authentication (OAuth2) required
        if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
        {
            // Replaces any default Authorization value. No header is sent for an empty token.
            headerParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
        }

        // make the HTTP request
        IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path,
            Method.GET, queryParamsCollection, postBody, headerParams, formParams, fileParams,
            queryParams, httpContentType);

        // Read before the factory check.
        int statusCode = (int) response.StatusCode;

        if (ExceptionFactory != null)
        {
            // The name must match this operation so factory messages stay accurate.
            Exception exception = ExceptionFactory("GetPortfolioStreamFeed", response);
            if (exception != null) throw exception;
        }

        // No body is parsed. The headers carry the result.
        return new ApiResponse<Object>(statusCode,
            response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
            null);
        }

        /// <summary>
        /// **Description** Use this API to authorize and connect to the portfolio streaming websocket endpoint. **Query Parameters** | Query Parameter | Description | | ------------- |:-------------:| | apiKey | unique API key to identify calling application | | redirectUrl | Url to which response will be redirected.|  **Response Headers** | Response Header | Description | | ------------- |:-------------:| | Api-Version | API Version | | Location | http/https Wss URI |  **Response Codes** | Response Code | Description | | ------ |:-------------:| | 302 | Authorized Response |
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="apiVersion"></param>
        /// <returns>Task of void</returns>
        public async System.Threading.Tasks.Task GetPortfolioStreamFeedAsync (string apiVersion)
        {
             // Awaits and drops the response.
             await GetPortfolioStreamFeedAsyncWithHttpInfo(apiVersion);
        }

        /// <summary>
        /// **Description** Use this API to authorize and connect to the portfolio streaming websocket endpoint. **Query Parameters** | Query Parameter | Description | | ------------- |:-------------:| | apiKey | unique API key to identify calling application | | redirectUrl | Url to which response will be redirected.|  **Response Headers** | Response Header | Description | | ------------- |:-------------:| | Api-Version | API Version | | Location | http/https Wss URI |  **Response Codes** | Response Code | Description | | ------ |:-------------:| | 302 | Authorized Response |
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="apiVersion"></param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Object>> GetPortfolioStreamFeedAsyncWithHttpInfo (string apiVersion)
        {
        // verify the required parameter 'apiVersion' is set
        if (apiVersion == null)
            throw new ApiException(400, "Missing required parameter 'apiVersion' when calling WebsocketApi->GetPortfolioStreamFeed");

        // Must match the blocking portfolio path.
        var path = "/feed/portfolio-stream-feed";

        var queryParams = new Dictionary<String, String>();
        var queryParamsCollection = new List<KeyValuePair<String, String>>();
        // Copied so the additions below stay local to this call.
        var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
        var formParams = new Dictionary<String, String>();
        var fileParams = new Dictionary<String, FileParameter>();
        Object postBody = null;

        // to determine the Content-Type header
        String[] httpContentTypes = new String[] {
        };
        // An empty list, because GET has no body.
        String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

        // to determine the Accept header
        String[] httpHeaderAccepts = new String[] {
            "*/*"
        };
        // A null result means no Accept header is sent.
        String httpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
        // Add throws on a duplicate Accept key.
        if (httpHeaderAccept != null)
            headerParams.Add("Accept", httpHeaderAccept);
                                        // Always true after the guard above.
                                        if (apiVersion != null) headerParams.Add("Api-Version", Configuration.ApiClient.ParameterToString(apiVersion)); // header parameter

        // authentication (OAuth2) required
        if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
        {
            // The indexer overwrites any default Authorization value.
            headerParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
        }

        // make the HTTP request
        IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
            Method.GET, queryParamsCollection, postBody, headerParams, formParams, fileParams,
            queryParams, httpContentType);

        // Captured before the factory may throw.
        int statusCode = (int) response.StatusCode;

        if (ExceptionFactory != null)
        {
            // Uses the same name as the blocking form.
            Exception exception = ExceptionFactory("GetPortfolioStreamFeed", response);
            if (exception != null) throw exception;
        }

        // No body is parsed.
        return new ApiResponse<Object>(statusCode,
            response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
            null);
        }

        /// <summary>
        /// **Description** Use this API to authorize and connect to the portfolio streaming websocket endpoint.  **Query Parameters** | Query Parameter | Description | | ------------- |:-------------:| | apiKey | unique API key to identify calling application | | redirectUrl | Url to which response will be redirected.|  **Response Headers** | Response Header | Description | | ------------- |:-------------:| | Api-Version | API Version |  **Response Codes** | Response Code | Description | | ------ |:-------------:| | 200 | Authorized Response with URL|
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="apiVersion"></param>
        /// <returns>WebsocketAuthRedirectResponse</returns>
        public 
    
         WebsocketAuthRedirectResponse GetPortfolioStreamFeedAuthorize (string apiVersion) 
    {
         // Returns only the deserialized body, which may be null.
         ApiResponse<WebsocketAuthRedirectResponse> localVarResponse = GetPortfolioStreamFeedAuthorizeWithHttpInfo(apiVersion);
         return localVarResponse.Data;
    }

    /// <summary>
    /// **Description** Use this API to authorize and connect to the portfolio streaming websocket endpoint.  **Query Parameters** | Query Parameter | Description | | ------------- |:-------------:| | apiKey | unique API key to identify calling application | | redirectUrl | Url to which response will be redirected.|  **Response Headers** | Response Header | Description | | ------------- |:-------------:| | Api-Version | API Version |  **Response Codes** | Response Code | Description | | ------ |:-------------:| | 200 | Authorized Response with URL|
    /// </summary>
    /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="apiVersion"></param>
    /// <returns>ApiResponse of WebsocketAuthRedirectResponse</returns>
    public 
         ApiResponse< WebsocketAuthRedirectResponse > GetPortfolioStreamFeedAuthorizeWithHttpInfo (string apiVersion)
         {
        // verify the required parameter 'apiVersion' is set
        if (apiVersion == null)
            throw new ApiException(400, "Missing required parameter 'apiVersion' when calling WebsocketApi->GetPortfolioStreamFeedAuthorize");

        // The portfolio authorize variant returns the address in a JSON body.
        var path = "/feed/portfolio-stream-feed/authorize";

        var queryParams = new Dictionary<String, String>();
        var queryParamsCollection = new List<KeyValuePair<String, String>>();
        // A per-request copy of the default headers.
        var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
        var formParams = new Dictionary<String, String>();
        var fileParams = new Dictionary<String, FileParameter>();
        Object postBody = null;

        // to determine the Content-Type header
        String[] httpContentTypes = new String[] {
        };
        // An empty list, because the request has no body.
        String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

        // to determine the Accept header
        String[] httpHeaderAccepts = new String[] {
            "application/json",
            "*/*"
        };
        // JSON is listed first to suit the deserializer.
        String httpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
        // Add throws if Accept is already a default header.
        if (httpHeaderAccept != null)
            headerParams.Add("Accept", httpHeaderAccept);
                                        // Always true after the guard above.
                                        if (apiVersion != null) headerParams.Add("Api-Version", Configuration.ApiClient.ParameterToString(apiVersion)); // header parameter

        // authentication (OAuth2) required
        if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
        {
            // Replaces any default Authorization value.
            headerParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
        }

        // make the HTTP request
        IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path,
            Method.GET, queryParamsCollection, postBody, headerParams, formParams, fileParams,
            queryParams, httpContentType);

        // Read before the factory check.
        int statusCode = (int) response.StatusCode;

        // Without a factory, error bodies reach the deserializer.
        if (ExceptionFactory != null)
        {
            // The name identifies this operation to the factory.
            Exception exception = ExceptionFactory("GetPortfolioStreamFeedAuthorize", response);
            if (exception != null) throw exception;
        }

        // The cast throws if Deserialize yields another type.
        return new ApiResponse<WebsocketAuthRedirectResponse>(statusCode,
            response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
            (WebsocketAuthRedirectResponse) Configuration.ApiClient.Deserialize(response, typeof(WebsocketAuthRedirectResponse)));
        }

        /// <summary>
        /// **Description** Use this API to authorize and connect to the portfolio streaming websocket endpoint.  **Query Parameters** | Query Parameter | Description | | ------------- |:-------------:| | apiKey | unique API key to identify calling application | | redirectUrl | Url to which response will be redirected.|  **Response Headers** | Response Header | Description | | ------------- |:-------------:| | Api-Version | API Version |  **Response Codes** | Response Code | Description | | ------ |:-------------:| | 200 | Authorized Response with URL|
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="apiVersion"></param>
        /// <returns>Task of WebsocketAuthRedirectResponse</returns>
        public async System.Threading.Tasks.Task<WebsocketAuthRedirectResponse> GetPortfolioStreamFeedAuthorizeAsync (string apiVersion)
        {
             // The async data-only form. The status and headers are dropped.
             ApiResponse<WebsocketAuthRedirectResponse> localVarResponse = await GetPortfolioStreamFeedAuthorizeAsyncWithHttpInfo(apiVersion);
             return localVarResponse.Data;

        }

        /// <summary>
        /// **Description** Use this API to authorize and connect to the portfolio streaming websocket endpoint.  **Query Parameters** | Query Parameter | Description | | ------------- |:-------------:| | apiKey | unique API key to identify calling application | | redirectUrl | Url to which response will be redirected.|  **Response Headers** | Response Header | Description | | ------------- |:-------------:| | Api-Version | API Version |  **Response Codes** | Response Code | Description | | ------ |:-------------:| | 200 | Authorized Response with URL|
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="apiVersion"></param>
        /// <returns>Task of ApiResponse (WebsocketAuthRedirectResponse)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<WebsocketAuthRedirectResponse>> GetPortfolioStreamFeedAuthorizeAsyncWithHttpInfo (string apiVersion)
        {
        // verify the required parameter 'apiVersion' is set
        if (apiVersion == null)
            throw new ApiException(400, "Missing required parameter 'apiVersion' when calling WebsocketApi->GetPortfolioStreamFeedAuthorize");

        // Must match the blocking portfolio authorize path.
        var path = "/feed/portfolio-stream-feed/authorize";

        var queryParams = new Dictionary<String, String>();
        var queryParamsCollection = new List<KeyValuePair<String, String>>();
        // Copied so the additions below stay local to this call.
        var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
        var formParams = new Dictionary<String, String>();
        var fileParams = new Dictionary<String, FileParameter>();
        Object postBody = null;

        // to determine the Content-Type header
        String[] httpContentTypes = new String[] {
        };
        // An empty list for a bodiless GET.
        String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

        // to determine the Accept header
        String[] httpHeaderAccepts = new String[] {
            "application/json",
            "*/*"
        };
        // JSON is preferred for deserialization.
        String httpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
        // Add throws on a duplicate Accept key.
        if (httpHeaderAccept != null)
            headerParams.Add("Accept", httpHeaderAccept);
                                        // Always true after the guard above.
                                        if (apiVersion != null) headerParams.Add("Api-Version", Configuration.ApiClient.ParameterToString(apiVersion)); // header parameter

        // authentication (OAuth2) required
        if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
        {
            // Overwrites any default Authorization value.
            headerParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
        }

        // make the HTTP request
        IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
            Method.GET, queryParamsCollection, postBody, headerParams, formParams, fileParams,
            queryParams, httpContentType);

        // Captured before the factory may throw.
        int statusCode = (int) response.StatusCode;

        if (ExceptionFactory != null)
        {
            // Uses the same name as the blocking form.
            Exception exception = ExceptionFactory("GetPortfolioStreamFeedAuthorize", response);
            if (exception != null) throw exception;
        }

        // The same cast rule applies as in the blocking form.
        return new ApiResponse<WebsocketAuthRedirectResponse>(statusCode,
            response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
            (WebsocketAuthRedirectResponse) Configuration.ApiClient.Deserialize(response, typeof(WebsocketAuthRedirectResponse)));
        }

    }
}
