// Stand-in for the UpstoxClient SDK's OrderApi (served by no registry): place, modify and cancel an order, the order book, an order's history and the day's trades.
using System.Collections.Generic;
using RestSharp;
using UpstoxClient.Client;
using UpstoxClient.Model;

namespace UpstoxClient.Api
{
    public class OrderApi : ApiBase
    {
        public OrderApi(Configuration configuration = null) : base(configuration)
        {
        }

        /// <summary>
        /// POST /order/place with the request as JSON; the answer holds the new order's id.
        /// </summary>
        public PlaceOrderResponse PlaceOrder(PlaceOrderRequest body, string apiVersion)
        {
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling PlaceOrder");
            return Call<PlaceOrderResponse>("PlaceOrder", Method.POST, "/order/place", apiVersion, body);
        }

        /// <summary>
        /// PUT /order/modify with the request as JSON.
        /// </summary>
        public ModifyOrderResponse ModifyOrder(ModifyOrderRequest body, string apiVersion)
        {
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ModifyOrder");
            return Call<ModifyOrderResponse>("ModifyOrder", Method.PUT, "/order/modify", apiVersion, body);
        }

        /// <summary>
        /// DELETE /order/cancel?order_id=...
        /// </summary>
        public CancelOrderResponse CancelOrder(string orderId, string apiVersion)
        {
            if (orderId == null)
                throw new ApiException(400, "Missing required parameter 'orderId' when calling CancelOrder");
            return Call<CancelOrderResponse>("CancelOrder", Method.DELETE, "/order/cancel", apiVersion,
                query: new Dictionary<string, object> { ["order_id"] = orderId });
        }

        /// <summary>
        /// GET /order/retrieve-all: the day's orders as they stand.
        /// </summary>
        public GetOrderBookResponse GetOrderBook(string apiVersion)
        {
            return Call<GetOrderBookResponse>("GetOrderBook", Method.GET, "/order/retrieve-all", apiVersion);
        }

        /// <summary>
        /// GET /order/history?order_id=...&amp;tag=...: each state an order has been in, oldest first.
        /// </summary>
        public GetOrderResponse GetOrderDetails(string apiVersion, string orderId = null, string tag = null)
        {
            return Call<GetOrderResponse>("GetOrderDetails", Method.GET, "/order/history", apiVersion,
                query: new Dictionary<string, object> { ["order_id"] = orderId, ["tag"] = tag });
        }

        /// <summary>
        /// GET /order/trades/get-trades-for-day.
        /// </summary>
        public GetTradeResponse GetTradeHistory(string apiVersion)
        {
            return Call<GetTradeResponse>("GetTradeHistory", Method.GET, "/order/trades/get-trades-for-day", apiVersion);
        }
    }
}
