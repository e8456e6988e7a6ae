// Stand-in for the UpstoxClient SDK's order requests (served by no registry): what a new order and a modification send.
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace UpstoxClient.Model
{
    /// <summary>
    /// A new order, sent as JSON. The enums go out by name (SLM as "SL-M"); the callers cast
    /// whole numbers to TransactionTypeEnum, BUY 1 and SELL 2.
    /// </summary>
    public class PlaceOrderRequest
    {
        /// <summary>
        /// Holds the fields of a new order, and in ModifyOrderRequest the fields of a change, which
        /// reuses this class's validity and order-type enums; a field left null is still written as
        /// JSON null.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum ProductEnum { I = 1, D = 2, CO = 3, OCO = 4, MTF = 5 }

        [JsonConverter(typeof(StringEnumConverter))]
        public enum ValidityEnum { DAY = 1, IOC = 2 }

        [JsonConverter(typeof(StringEnumConverter))]
        public enum OrderTypeEnum { MARKET = 1, LIMIT = 2, SL = 3, [EnumMember(Value = "SL-M")] SLM = 4 }

        [JsonConverter(typeof(StringEnumConverter))]
        public enum TransactionTypeEnum { BUY = 1, SELL = 2 }

        /// <summary>
        /// Every argument may be left null and none is checked here, whereas the SDK's generated
        /// model throws InvalidDataException when a required property such as quantity is null.
        /// </summary>
        public PlaceOrderRequest(int? quantity = null, ProductEnum? product = null, ValidityEnum? validity = null, float? price = null,
            string tag = null, string instrumentToken = null, OrderTypeEnum? orderType = null, TransactionTypeEnum? transactionType = null,
            int? disclosedQuantity = null, float? triggerPrice = null, bool? isAmo = null)
        {
            Quantity = quantity;
            Product = product;
            Validity = validity;
            Price = price;
            Tag = tag;
            InstrumentToken = instrumentToken;
            OrderType = orderType;
            TransactionType = transactionType;
            DisclosedQuantity = disclosedQuantity;
            TriggerPrice = triggerPrice;
            IsAmo = isAmo;
        }

        [JsonProperty("quantity")]
        public int? Quantity { get; set; }

        [JsonProperty("product")]
        public ProductEnum? Product { get; set; }

        [JsonProperty("validity")]
        public ValidityEnum? Validity { get; set; }

        [JsonProperty("price")]
        public float? Price { get; set; }

        [JsonProperty("tag")]
        public string Tag { get; set; }

        [JsonProperty("instrument_token")]
        public string InstrumentToken { get; set; }

        [JsonProperty("order_type")]
        public OrderTypeEnum? OrderType { get; set; }

        [JsonProperty("transaction_type")]
        public TransactionTypeEnum? TransactionType { get; set; }

        [JsonProperty("disclosed_quantity")]
        public int? DisclosedQuantity { get; set; }

        [JsonProperty("trigger_price")]
        public float? TriggerPrice { get; set; }

        [JsonProperty("is_amo")]
        public bool? IsAmo { get; set; }
    }

    /// <summary>
    /// A change to an open order, sent as JSON; the callers hand it PlaceOrderRequest's validity
    /// and order type.
    /// </summary>
    public class ModifyOrderRequest
    {
        public ModifyOrderRequest(int? quantity = null, PlaceOrderRequest.ValidityEnum? validity = null, float? price = null, string orderId = null,
            PlaceOrderRequest.OrderTypeEnum? orderType = null, int? disclosedQuantity = null, float? triggerPrice = null)
        {
            Quantity = quantity;
            Validity = validity;
            Price = price;
            OrderId = orderId;
            OrderType = orderType;
            DisclosedQuantity = disclosedQuantity;
            TriggerPrice = triggerPrice;
        }

        [JsonProperty("quantity")]
        public int? Quantity { get; set; }

        [JsonProperty("validity")]
        public PlaceOrderRequest.ValidityEnum? Validity { get; set; }

        [JsonProperty("price")]
        public float? Price { get; set; }

        [JsonProperty("order_id")]
        public string OrderId { get; set; }

        [JsonProperty("order_type")]
        public PlaceOrderRequest.OrderTypeEnum? OrderType { get; set; }

        [JsonProperty("disclosed_quantity")]
        public int? DisclosedQuantity { get; set; }

        [JsonProperty("trigger_price")]
        public float? TriggerPrice { get; set; }
    }
}
