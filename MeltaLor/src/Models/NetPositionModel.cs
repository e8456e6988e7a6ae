/*
 * Holds one position from the broker's positions reply, with every field kept as text so it can be
 * copied straight into the text columns of OmsDataSet's NetPosition table. Each property name
 * matches its JSON field, apart from the one mapped below.
 */
using Newtonsoft.Json;

namespace MeltaLor.Models
{
    /// <summary>
    /// One position of the broker's positions reply, as PortfolioApiBridge maps it into the
    /// NetPosition table; the reply's fields by their JSON names, kept as text.
    /// </summary>
    public class NetPositionModel
    {
        public string exchange { get; set; }
        public string tradingsymbol { get; set; }
        public string instrument_token { get; set; }
        public string product { get; set; }
        public string multiplier { get; set; }
        public string quantity { get; set; }
        /// <summary>
        /// The reply's overnight_quantity field lands in overnight_qty, which is the NetPosition
        /// table's column name.
        /// </summary>
        [JsonProperty("overnight_quantity")]
        public string overnight_qty { get; set; }
        public string average_price { get; set; }
        public string last_price { get; set; }
        public string value { get; set; }
        public string buy_value { get; set; }
        public string sell_value { get; set; }
        public string day_buy_value { get; set; }
        public string day_buy_price { get; set; }
        public string day_buy_quantity { get; set; }
        public string day_sell_value { get; set; }
        public string day_sell_price { get; set; }
        public string day_sell_quantity { get; set; }
        public string overnight_buy_amount { get; set; }
        public string overnight_buy_quantity { get; set; }
        public string overnight_sell_amount { get; set; }
        public string overnight_sell_quantity { get; set; }
        public string unrealised { get; set; }
        public string realised { get; set; }
    }
}
