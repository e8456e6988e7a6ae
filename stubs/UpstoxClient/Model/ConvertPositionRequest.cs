// Stand-in for the UpstoxClient SDK's ConvertPositionRequest (served by no registry): moving a position to another product.
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace UpstoxClient.Model
{
    /// <summary>
    /// Sent as JSON; the callers cast whole numbers to TransactionTypeEnum, BUY 1 and SELL 2.
    /// </summary>
    public class ConvertPositionRequest
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public enum NewProductEnum { I = 1, D = 2, CO = 3, OCO = 4, MTF = 5 }

        [JsonConverter(typeof(StringEnumConverter))]
        public enum OldProductEnum { I = 1, D = 2, CO = 3, OCO = 4, MTF = 5 }

        [JsonConverter(typeof(StringEnumConverter))]
        public enum TransactionTypeEnum { BUY = 1, SELL = 2 }

        public ConvertPositionRequest(string instrumentToken = null, NewProductEnum? newProduct = null, OldProductEnum? oldProduct = null,
            TransactionTypeEnum? transactionType = null, int? quantity = null)
        {
            InstrumentToken = instrumentToken;
            NewProduct = newProduct;
            OldProduct = oldProduct;
            TransactionType = transactionType;
            Quantity = quantity;
        }

        [JsonProperty("instrument_token")]
        public string InstrumentToken { get; set; }

        [JsonProperty("new_product")]
        public NewProductEnum? NewProduct { get; set; }

        [JsonProperty("old_product")]
        public OldProductEnum? OldProduct { get; set; }

        [JsonProperty("transaction_type")]
        public TransactionTypeEnum? TransactionType { get; set; }

        [JsonProperty("quantity")]
        public int? Quantity { get; set; }
    }
}
