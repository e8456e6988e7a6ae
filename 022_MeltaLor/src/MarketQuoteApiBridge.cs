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
    /// format (the order forms, the snap quote and the DPR window listen).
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
                if (quote == null) return;
                string format = Symbols.Symbols.PriceFormatString(token);
                double low = (double?)quote["lower_circuit_limit"] ?? 0, high = (double?)quote["upper_circuit_limit"] ?? 0;
                EventManager.Invoke("DprUpdate", low.ToString(format) + "-" + high.ToString(format));
            }
            catch (ApiException ex)
            {
                Logs.Trace($"GetFullMarketQuote Error: {ex.ErrorCode}. {ex.ErrorContent}");
            }
        }
    }
}
