// Stand-in for the UpstoxClient SDK's PortfolioApi (served by no registry): holdings, positions and their conversion.
using RestSharp;
using UpstoxClient.Client;
using UpstoxClient.Model;

namespace UpstoxClient.Api
{
    /// <summary>
    /// Declares the holdings, positions and conversion calls and sends each one through
    /// ApiBase.Call with the given API version; only the conversion takes a body, and it is checked
    /// for null before sending.
    /// </summary>
    public interface IPortfolioApi : IApiAccessor
    {
        GetHoldingsResponse GetHoldings(string apiVersion);

        GetPositionResponse GetPositions(string apiVersion);

        ConvertPositionResponse ConvertPositions(ConvertPositionRequest body, string apiVersion);
    }

    public class PortfolioApi : ApiBase, IPortfolioApi
    {
        public PortfolioApi(Configuration configuration = null) : base(configuration)
        {
        }

        /// <summary>
        /// GET /portfolio/long-term-holdings.
        /// </summary>
        public GetHoldingsResponse GetHoldings(string apiVersion)
        {
            return Call<GetHoldingsResponse>("GetHoldings", Method.GET, "/portfolio/long-term-holdings", apiVersion);
        }

        /// <summary>
        /// GET /portfolio/short-term-positions.
        /// </summary>
        public GetPositionResponse GetPositions(string apiVersion)
        {
            return Call<GetPositionResponse>("GetPositions", Method.GET, "/portfolio/short-term-positions", apiVersion);
        }

        /// <summary>
        /// PUT /portfolio/convert-position with the request as JSON.
        /// </summary>
        public ConvertPositionResponse ConvertPositions(ConvertPositionRequest body, string apiVersion)
        {
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ConvertPositions");
            return Call<ConvertPositionResponse>("ConvertPositions", Method.PUT, "/portfolio/convert-position", apiVersion, body);
        }
    }
}
