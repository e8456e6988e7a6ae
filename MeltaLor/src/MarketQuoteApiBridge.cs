using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AppLogs;
using Core;
using Newtonsoft.Json.Linq;
using UpstoxClient.Api;
using UpstoxClient.Client;

namespace MeltaLor
{
    /// <summary>
    /// The broker's market quote API, for the daily price range: the full quote of an instrument
    /// gives its circuit limits, raised as "DprUpdate" with "low-high" in the token's price
    /// format (the order forms, the snap quote and the DPR window listen); a quote without them
    /// raises nothing.
    /// </summary>
    public class MarketQuoteApiBridge
    {
        static MarketQuoteApiBridge marketQuoteApiBridge;
        internal static MarketQuoteApiBridge Instance
        {
            get { return marketQuoteApiBridge ?? (marketQuoteApiBridge = new MarketQuoteApiBridge()); }
        }

        private readonly MarketQuoteApi marketQuoteApi = new MarketQuoteApi();
        private readonly OmsDataSet _omsDataSet = new OmsDataSet();

        /// <summary>
        /// The quote's fields that the SecurityInformation table holds, by their JSON names.
        /// </summary>
        private static readonly Dictionary<string, string> SecurityFields = new Dictionary<string, string>
        {
            { "symbol", "StrSymbol" }, { "last_trade_time", "StrLocalUpdateTime" }, { "oi", "iOpenInterest" },
            { "upper_circuit_limit", "iHighPriceRange" }, { "lower_circuit_limit", "iLowPriceRange" },
            { "last_price", "dLastPrice" }, { "volume", "iVolume" }, { "average_price", "dAveragePrice" }
        };

        public Action<OmsDataSet> SecurityInfoCallback { get; set; }

        /// <summary>
        /// The security information of an instrument: its full quote, with the exchange and
        /// segment of its key, as one SecurityInformation row handed to SecurityInfoCallback.
        /// </summary>
        public void GetSecurityInfo(string instrumentKey, string apiVersion)
        {
            try
            {
                var quote = marketQuoteApi.GetFullMarketQuote(instrumentKey, apiVersion).Data?.Properties().FirstOrDefault()?.Value as JObject;
                if (quote == null) return;
                var table = _omsDataSet.SecurityInformation;
                table.Clear();
                var row = table.NewRow();
                row["StrExchSeg"] = instrumentKey.Split('|')[0];
                row["StrExchange"] = instrumentKey.Split('_')[0];
                foreach (var field in quote.Properties())
                    if (SecurityFields.TryGetValue(field.Name, out var column) && field.Value is JValue value && value.Value != null)
                        row[column] = value.ToString(CultureInfo.InvariantCulture);
                table.Rows.Add(row);
                SecurityInfoCallback?.Invoke(_omsDataSet);
            }
            catch (ApiException ex)
            {
                Logs.Trace($"GetSecurityInfo Error: {ex.ErrorCode}. {ex.ErrorContent}");
            }
        }

        public void GetFullMarketQuote(string instrumentKey, string apiVersion, int token)
        {
            try
            {
                var quote = marketQuoteApi.GetFullMarketQuote(instrumentKey, apiVersion).Data?.Properties().FirstOrDefault()?.Value;
                double? low = (double?)quote?["lower_circuit_limit"], high = (double?)quote?["upper_circuit_limit"];
                if (low == null || high == null) return;
                string format = Symbols.Symbols.PriceFormatString(token);
                EventManager.Invoke("DprUpdate", low.Value.ToString(format) + "-" + high.Value.ToString(format));
            }
            catch (ApiException ex)
            {
                Logs.Trace($"GetFullMarketQuote Error: {ex.ErrorCode}. {ex.ErrorContent}");
            }
        }
    }
}
