/*
 * Declares two feeds, market data and portfolio, and each can be reached in two ways: a plain call
 * that gives no parsed body, and an authorize call that returns a WebsocketAuthRedirectResponse.
 * Every call also has a WithHttpInfo twin that returns the status and headers, and an async form
 * that takes the same single apiVersion argument.
 */
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Contract for the streaming-feed endpoints that WebsocketApi implements: market data and
    /// portfolio, each as the redirect form and the authorize form that answers the address.
    /// </summary>
    public interface IWebsocketApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Returns nothing, so the answer's status and headers come only from the WithHttpInfo
        /// form.
        /// </summary>
        void GetMarketDataFeed (string apiVersion);
        ApiResponse<object> GetMarketDataFeedWithHttpInfo (string apiVersion);
        /// <summary>
        /// The stream's address is in the result's Data.AuthorizedRedirectUri, when Data is
        /// present.
        /// </summary>
        WebsocketAuthRedirectResponse GetMarketDataFeedAuthorize (string apiVersion);
        ApiResponse<WebsocketAuthRedirectResponse> GetMarketDataFeedAuthorizeWithHttpInfo (string apiVersion);
        void GetPortfolioStreamFeed (string apiVersion);
        ApiResponse<object> GetPortfolioStreamFeedWithHttpInfo (string apiVersion);
        /// <summary>
        /// Has the same shape as the market data authorize call, but for the portfolio feed.
        /// </summary>
        WebsocketAuthRedirectResponse GetPortfolioStreamFeedAuthorize (string apiVersion);
        ApiResponse<WebsocketAuthRedirectResponse> GetPortfolioStreamFeedAuthorizeWithHttpInfo (string apiVersion);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        System.Threading.Tasks.Task GetMarketDataFeedAsync (string apiVersion);
        System.Threading.Tasks.Task<ApiResponse<object>> GetMarketDataFeedAsyncWithHttpInfo (string apiVersion);
        System.Threading.Tasks.Task<WebsocketAuthRedirectResponse> GetMarketDataFeedAuthorizeAsync (string apiVersion);
        System.Threading.Tasks.Task<ApiResponse<WebsocketAuthRedirectResponse>> GetMarketDataFeedAuthorizeAsyncWithHttpInfo (string apiVersion);
        System.Threading.Tasks.Task GetPortfolioStreamFeedAsync (string apiVersion);
        System.Threading.Tasks.Task<ApiResponse<object>> GetPortfolioStreamFeedAsyncWithHttpInfo (string apiVersion);
        System.Threading.Tasks.Task<WebsocketAuthRedirectResponse> GetPortfolioStreamFeedAuthorizeAsync (string apiVersion);
        System.Threading.Tasks.Task<ApiResponse<WebsocketAuthRedirectResponse>> GetPortfolioStreamFeedAuthorizeAsyncWithHttpInfo (string apiVersion);
        #endregion Asynchronous Operations
    }
}
