// Stand-in for the UpstoxClient SDK's answer models (served by no registry): each answer's status and data.
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace UpstoxClient.Model
{
    /// <summary>
    /// An answer {"status":"success","data":...}. Where the callers read no field of the data
    /// but hand it on (a JSON round trip into their own models), it is kept as the JSON it came as.
    /// </summary>
    public abstract class DataResponse<T>
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public enum StatusEnum { [EnumMember(Value = "success")] Success = 1, [EnumMember(Value = "error")] Error = 2 }

        [JsonProperty("status")]
        public StatusEnum? Status { get; set; }

        [JsonProperty("data")]
        public T Data { get; set; }
    }

    /// <summary>
    /// The data of an order placed, modified or cancelled.
    /// </summary>
    public class OrderIdData
    {
        [JsonProperty("order_id")]
        public string OrderId { get; set; }
    }

    public class PlaceOrderResponse : DataResponse<OrderIdData> { }

    public class ModifyOrderResponse : DataResponse<OrderIdData> { }

    public class CancelOrderResponse : DataResponse<OrderIdData> { }

    /// <summary>
    /// The day's orders, one object each (order_id, instrument_token, tradingsymbol, status ...).
    /// </summary>
    public class GetOrderBookResponse : DataResponse<List<JObject>> { }

    /// <summary>
    /// Each state of one order, oldest first.
    /// </summary>
    public class GetOrderResponse : DataResponse<List<JObject>> { }

    public class GetTradeResponse : DataResponse<List<JObject>> { }

    public class GetPositionResponse : DataResponse<List<JObject>> { }

    public class GetHoldingsResponse : DataResponse<List<JObject>> { }

    public class ConvertPositionResponse : DataResponse<JObject> { }

    public class GetBrokerageResponse : DataResponse<JObject> { }

    public class GetProfileResponse : DataResponse<JObject> { }

    /// <summary>
    /// "equity" and "commodity", each used_margin, available_margin ... (null when not asked for).
    /// </summary>
    public class GetUserFundMarginResponse : DataResponse<JObject> { }

    /// <summary>
    /// Keyed by instrument key: last_price, volume, ohlc, depth (buy and sell) ...
    /// </summary>
    public class GetFullMarketQuoteResponse : DataResponse<JObject> { }

    public class LogoutResponse : DataResponse<bool?> { }

    public class WebsocketAuthRedirectResponse : DataResponse<WebsocketAuthRedirectResponseData> { }

    public class WebsocketAuthRedirectResponseData
    {
        [JsonProperty("authorized_redirect_uri")]
        public string AuthorizedRedirectUri { get; set; }
    }

    /// <summary>
    /// The token exchange's answer, not wrapped in status and data: the user, what the user may
    /// trade, and the session's bearer token.
    /// </summary>
    public class TokenResponse
    {
        [JsonProperty("user_id")]
        public string UserId { get; set; }

        [JsonProperty("user_name")]
        public string UserName { get; set; }

        [JsonProperty("exchanges")]
        public List<string> Exchanges { get; set; }

        [JsonProperty("products")]
        public List<string> Products { get; set; }

        [JsonProperty("order_types")]
        public List<string> OrderTypes { get; set; }

        [JsonProperty("access_token")]
        public string AccessToken { get; set; }
    }
}
