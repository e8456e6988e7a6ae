// Stand-in for the UpstoxClient SDK's ChargeApi (served by no registry): the brokerage estimate of one order.
using System.Collections.Generic;
using RestSharp;
using UpstoxClient.Client;
using UpstoxClient.Model;

namespace UpstoxClient.Api
{
    public interface IChargeApi : IApiAccessor
    {
        GetBrokerageResponse GetBrokerage(string instrumentToken, int? quantity, string product, string transactionType, float? price, string apiVersion);
    }

    public class ChargeApi : ApiBase, IChargeApi
    {
        public ChargeApi(Configuration configuration = null) : base(configuration)
        {
        }

        /// <summary>
        /// GET /charges/brokerage with the order's instrument, quantity, product, side and price.
        /// </summary>
        public GetBrokerageResponse GetBrokerage(string instrumentToken, int? quantity, string product, string transactionType, float? price, string apiVersion)
        {
            return Call<GetBrokerageResponse>("GetBrokerage", Method.GET, "/charges/brokerage", apiVersion, query: new Dictionary<string, object>
            {
                ["instrument_token"] = instrumentToken,
                ["quantity"] = quantity,
                ["product"] = product,
                ["transaction_type"] = transactionType,
                ["price"] = price
            });
        }
    }
}
