// Stand-in for the UpstoxClient SDK's WebsocketApi (served by no registry): the portfolio stream's address.
using RestSharp;
using UpstoxClient.Client;
using UpstoxClient.Model;

namespace UpstoxClient.Api
{
    public interface IWebsocketApi : IApiAccessor
    {
        WebsocketAuthRedirectResponse GetPortfolioStreamFeedAuthorize(string apiVersion);
    }

    public class WebsocketApi : ApiBase, IWebsocketApi
    {
        public WebsocketApi(Configuration configuration = null) : base(configuration)
        {
        }

        /// <summary>
        /// GET /feed/portfolio-stream-feed/authorize: the address the order-update stream opens on.
        /// </summary>
        public WebsocketAuthRedirectResponse GetPortfolioStreamFeedAuthorize(string apiVersion)
        {
            return Call<WebsocketAuthRedirectResponse>("GetPortfolioStreamFeedAuthorize", Method.GET, "/feed/portfolio-stream-feed/authorize", apiVersion);
        }
    }
}
