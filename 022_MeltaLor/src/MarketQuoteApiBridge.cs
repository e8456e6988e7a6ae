using System;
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
