/*
 * Implements the Upstox websocket API interface but serves only one request: authorizing the
 * portfolio stream feed, which it forwards to a single WebsocketApi client held for the object's
 * lifetime. Every other method throws NotSupportedException, including the market data feed calls,
 * the HTTP-info variants and all async forms, so callers must go through
 * GetPortfolioStreamFeedAuthorize. One shared instance comes from Instance, created on first read.
 * The constructor only copies the library's default Configuration and exception factory into the
 * public properties.
 */
using System;

using UpstoxClient.Api;
using UpstoxClient.Client;
using UpstoxClient.Model;
using AppLogs;
using System.Net.Http;


namespace MeltaLor
{
    public class Portfolioupdates : IWebsocketApi
    {
        private string[] _seglist;

        public Portfolioupdates()
        {
            // These properties satisfy the interface; websocketApi is built by its own
            // parameterless constructor, and neither property is passed to it here.
            Configuration = Configuration.Default;
            ExceptionFactory = Configuration.DefaultExceptionFactory;
        }
        private readonly WebsocketApi websocketApi = new WebsocketApi();
        public Configuration Configuration { get; set; }
        public ExceptionFactory ExceptionFactory { get; set; }
        #region Singleton
        private static Portfolioupdates portfolioupdates;
        /// <summary>
        /// Lazily creates the one shared object on first read and returns that same object
        /// afterwards.
        /// </summary>
        internal static Portfolioupdates Instance
        {
            get
            {
                if (portfolioupdates == null)
                    portfolioupdates = new Portfolioupdates();
                return portfolioupdates;
            }
        }
        #endregion

        /// <summary>
        /// Market data feed requests are not served by this class; every variant throws.
        /// </summary>
        public void GetMarketDataFeed(string apiVersion)
        {

            throw new NotSupportedException();
        }

        public ApiResponse<object> GetMarketDataFeedWithHttpInfo(string apiVersion)
        {
            throw new NotSupportedException();
        }
        public WebsocketAuthRedirectResponse GetMarketDataFeedAuthorize(string apiVersion)
        {
            throw new NotSupportedException();
        }

        public ApiResponse<WebsocketAuthRedirectResponse> GetMarketDataFeedAuthorizeWithHttpInfo(string apiVersion)
        {

            throw new NotSupportedException();
        }

        public void GetPortfolioStreamFeed(string apiVersion)
        {
            throw new NotSupportedException();
        }

        public ApiResponse<object> GetPortfolioStreamFeedWithHttpInfo(string apiVersion)
        {
            throw new NotSupportedException();
        }

        public WebsocketAuthRedirectResponse GetPortfolioStreamFeedAuthorize(string apiVersion)
        {
            // The caller's apiVersion goes straight to the library. Exceptions from this call are
            // not caught here and reach the caller.
            var res = websocketApi.GetPortfolioStreamFeedAuthorize(apiVersion);
            // A null reply and a non-null reply both come back unchanged, so the caller sees
            // exactly what the library returned.
            if (res == null)
            {
                return null;
            }
            return res;
        }

        public ApiResponse<WebsocketAuthRedirectResponse> GetPortfolioStreamFeedAuthorizeWithHttpInfo(string apiVersion)
        {

            throw new NotSupportedException();
        }
        /// <summary>
        /// These async variants throw at once rather than returning a faulted task, so the
        /// exception surfaces at the call site, before any await.
        /// </summary>
        public System.Threading.Tasks.Task GetMarketDataFeedAsync(string apiVersion)
        {
            throw new NotSupportedException();
        }

        public System.Threading.Tasks.Task<ApiResponse<object>> GetMarketDataFeedAsyncWithHttpInfo(string apiVersion)
        {
            throw new NotSupportedException();
        }

        public System.Threading.Tasks.Task<WebsocketAuthRedirectResponse> GetMarketDataFeedAuthorizeAsync(string apiVersion)
        {
            throw new NotSupportedException();
        }

        public System.Threading.Tasks.Task<ApiResponse<WebsocketAuthRedirectResponse>> GetMarketDataFeedAuthorizeAsyncWithHttpInfo(string apiVersion)
        {
            throw new NotSupportedException();
        }

        public System.Threading.Tasks.Task GetPortfolioStreamFeedAsync(string apiVersion)
        {
            throw new NotSupportedException();
        }

        public System.Threading.Tasks.Task<ApiResponse<object>> GetPortfolioStreamFeedAsyncWithHttpInfo(string apiVersion)
        {
            throw new NotSupportedException();
        }

        public System.Threading.Tasks.Task<WebsocketAuthRedirectResponse> GetPortfolioStreamFeedAuthorizeAsync(string apiVersion)
        {
            throw new NotSupportedException();
        }

        public System.Threading.Tasks.Task<ApiResponse<WebsocketAuthRedirectResponse>> GetPortfolioStreamFeedAuthorizeAsyncWithHttpInfo(string apiVersion)
        {
            throw new NotSupportedException();
        }
        public string GetBasePath()
        {
            throw new NotSupportedException();
        }
    }
}
