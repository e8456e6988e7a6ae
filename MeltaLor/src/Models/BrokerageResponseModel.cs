/*
 * Gives the JSON shape of the broker's brokerage reply. The status sits beside data, and
 * data.charges holds the total, the brokerage, and three nested groups: taxes (GST, STT, stamp
 * duty), other taxes (transaction, clearing, SEBI turnover) and the DP plan's minimum expense.
 * Newtonsoft fills each property by its JsonProperty name.
 */
using Newtonsoft.Json;

namespace MeltaLor.Models
{
    /// <summary>
    /// The broker's brokerage reply as BrokerageApiBridge reads it: the charges of one order.
    /// </summary>
    public class BrokerageResponseModel
    {
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("data")]
        public BrokerageData Data { get; set; }

        public class BrokerageData
        {
            [JsonProperty("charges")]
            public Charges Charges { get; set; }
        }

        public class Charges
        {
            /// <summary>
            /// Taken as the broker sends it; nothing here adds the parts up to check it.
            /// </summary>
            [JsonProperty("total")]
            public double Total { get; set; }

            [JsonProperty("brokerage")]
            public double Brokerage { get; set; }

            [JsonProperty("taxes")]
            public Taxes Taxes { get; set; }

            [JsonProperty("other_taxes")]
            public OtherTaxes OtherTaxes { get; set; }

            [JsonProperty("dp_plan")]
            public DpPlan DpPlan { get; set; }
        }

        public class DpPlan
        {
            [JsonProperty("min_expense")]
            public double MinExpense { get; set; }
        }

        public class Taxes
        {
            [JsonProperty("gst")]
            public double Gst { get; set; }

            [JsonProperty("stt")]
            public double Stt { get; set; }

            [JsonProperty("stamp_duty")]
            public double StampDuty { get; set; }
        }

        public class OtherTaxes
        {
            [JsonProperty("transaction")]
            public double Transaction { get; set; }

            [JsonProperty("clearing")]
            public double Clearing { get; set; }

            [JsonProperty("sebi_turnover")]
            public double SebiTurnover { get; set; }
        }
    }
}
