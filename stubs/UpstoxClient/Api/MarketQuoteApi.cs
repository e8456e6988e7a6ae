// Stand-in for the UpstoxClient SDK's MarketQuoteApi (served by no registry): the full quote of instruments.
using System.Collections.Generic;
using RestSharp;
using UpstoxClient.Client;
using UpstoxClient.Model;

namespace UpstoxClient.Api
{
    public class MarketQuoteApi : ApiBase
    {
        public MarketQuoteApi(Configuration configuration = null) : base(configuration)
        {
        }

        /// <summary>
        /// GET /market-quote/quotes?symbol=...: symbol is one instrument key or several joined by
        /// commas; the answer's data is keyed by instrument key.
        /// </summary>
        public GetFullMarketQuoteResponse GetFullMarketQuote(string symbol, string apiVersion)
        {
            if (symbol == null)
                throw new ApiException(400, "Missing required parameter 'symbol' when calling GetFullMarketQuote");
            return Call<GetFullMarketQuoteResponse>("GetFullMarketQuote", Method.GET, "/market-quote/quotes", apiVersion,
                query: new Dictionary<string, object> { ["symbol"] = symbol });
        }
    }
}
