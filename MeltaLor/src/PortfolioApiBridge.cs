/*
 * Adapts the Upstox SDK's PortfolioApi to IPortfolioApi: only GetHoldings, GetPositions and
 * GetHoldingsSymbol do work, and every other interface member throws NotSupportedException. Each
 * working call fetches through the SDK and converts the response data into the app's own models by
 * a JSON round trip. It then maps each item into a new row of a shared OmsDataSet table,
 * ViewHolding or NetPosition, computing net quantity, P&L and average-price columns along the way.
 * After a list is mapped, the matching callback receives the dataset. API errors record their code
 * in LoginManager.ProfileStatusCode, and in GetHoldings and GetPositions a 401 starts
 * session-expiry handling.
 */
using AppLogs;
using Core;
using Data;
using ExData;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using UpstoxClient.Api;
using UpstoxClient.Client;
using UpstoxClient.Model;

namespace MeltaLor
{
    class PortfolioApiBridge : IPortfolioApi, IApiAccessor
    {
        static PortfolioApiBridge portfolioApiBridge;
        /// <summary>
        /// Creates an instance on first access and returns that one afterwards; the public
        /// constructor can still create others, each with its own dataset.
        /// </summary>
        internal static PortfolioApiBridge Instance
        {
            get { return portfolioApiBridge ?? (portfolioApiBridge = new PortfolioApiBridge()); }
        }
        private readonly PortfolioApi portfolioApi = new();
        /// <summary>
        /// Version sent by GetHoldingsSymbol; GetHoldings and GetPositions use their own apiVersion
        /// parameter, which hides this field.
        /// </summary>
        private readonly string apiVersion = "2.0";
        /// <summary>
        /// One dataset per bridge; each fetch clears and refills its table, so callbacks and
        /// OmsDataSet readers see only the latest fetch's rows.
        /// </summary>
        readonly OmsDataSet _omsDataSet = new OmsDataSet();
        /// <summary>
        /// Tokens of the holdings from the last mapping, each listed once in response order;
        /// cleared only when a non-null list is mapped.
        /// </summary>
        public List<int> _onDemandHoldingssubsToken = [];
        public PortfolioApiBridge()
        {
            // These satisfy IApiAccessor; nothing in this class passes them to portfolioApi.
            Configuration = Configuration.Default;
            ExceptionFactory = Configuration.DefaultExceptionFactory;
        }
        public Configuration Configuration { get; set; }
        public ExceptionFactory ExceptionFactory { get; set; }

        /// <summary>
        /// Position conversion is not offered through this bridge: all four ConvertPositions
        /// variants throw.
        /// </summary>
        public ConvertPositionResponse ConvertPositions(ConvertPositionRequest body, string apiVersion)
        {
            throw new NotSupportedException();
        }

        public Task<ConvertPositionResponse> ConvertPositionsAsync(ConvertPositionRequest body, string apiVersion)
        {
            throw new NotSupportedException();
        }

        public Task<ApiResponse<ConvertPositionResponse>> ConvertPositionsAsyncWithHttpInfo(ConvertPositionRequest body, string apiVersion)
        {
            throw new NotSupportedException();
        }

        public ApiResponse<ConvertPositionResponse> ConvertPositionsWithHttpInfo(ConvertPositionRequest body, string apiVersion)
        {
            throw new NotSupportedException();
        }

        public string GetBasePath()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Invoked on the fetching thread after a non-null list is fully mapped, and given the
        /// whole dataset rather than just the new rows.
        /// </summary>
        public Action<OmsDataSet> HoldingsCallback { get; set; }
        public Action<OmsDataSet> NetPositionCallback { get; set; }
        public OmsDataSet OmsDataSet => _omsDataSet;
        /// <summary>
        /// Returns the holding symbols in upper case. It clears ViewHolding but does not refill it.
        /// A null list, an API error or any other exception yields an empty list; an API error only
        /// records its code, without the logging or 401 handling that GetHoldings does.
        /// </summary>
        public List<string> GetHoldingsSymbol()
        {
            List<string> symbol = [];
            try
            {
                _omsDataSet.ViewHolding.Clear();
                var holdingsResponse = portfolioApi.GetHoldings(apiVersion);
                // Serializing the SDK data and reading it back as the app's model copies fields by
                // matching JSON names; GetHoldings and GetPositions use the same round trip.
                var holdingsList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Models.HoldingsModel>>(Newtonsoft.Json.JsonConvert.SerializeObject(holdingsResponse.Data));
                if (holdingsList != null) return [.. holdingsList.Select(s => s.tradingsymbol.ToUpper())];
            }
            catch (ApiException Ex)
            {
                LoginManager.ProfileStatusCode = Ex.ErrorCode;
            }
            catch (Exception ex)
            {
                Logs.Instance.Error(ex);
            }
            return symbol;
        }

        /// <summary>
        /// Returns the SDK response once the table is filled, or null on failure; exceptions inside
        /// the mapping are logged there and do not reach these catch blocks.
        /// </summary>
        public GetHoldingsResponse GetHoldings(string apiVersion)
        {
            try
            {
                // Cleared before the request, so after a failed call the table stays empty rather
                // than keeping earlier holdings.
                _omsDataSet.ViewHolding.Clear();
                var holdingsResponse = portfolioApi.GetHoldings(apiVersion);
                var holdingsList = JsonConvert.DeserializeObject<List<MeltaLor.Models.HoldingsModel>>(Newtonsoft.Json.JsonConvert.SerializeObject(holdingsResponse.Data));
                Holdingdatamapping(holdingsList);
                return holdingsResponse;
            }
            catch (ApiException Ex)
            {
                LoginManager.ProfileStatusCode = Ex.ErrorCode;
                Logs.Trace($"GetPositionResponse Error: {Ex.ErrorCode}. Stack Trace: {Ex.ErrorContent}, inner exception:{Ex.InnerException}");
                // On 401 the session-expiry process runs, then the expired flag is set; the method
                // still returns null.
                if (LoginManager.ProfileStatusCode == 401)
                {
                    UserApiBridge.Instance.SessionExpiredProcess();
                    UserApiBridge.Instance._isSessionExpired = true;
                }
                return null;
            }
            catch (Exception ex)
            {
                Logs.Trace($"GetPositionResponse Error: {ex.Message}. Stack Trace: {ex.StackTrace}, inner exception:{ex.InnerException}");
                return null;
            }
        }

        public GetPositionResponse GetPositions(string apiVersion)
        {
            try
            {
                // Cleared before the request, so after a failed call the table stays empty rather
                // than keeping earlier positions.
                _omsDataSet.NetPosition.Clear();
                var positionsResponse = portfolioApi.GetPositions(apiVersion);
                var netPositionList = JsonConvert.DeserializeObject<List<MeltaLor.Models.NetPositionModel>>(Newtonsoft.Json.JsonConvert.SerializeObject(positionsResponse.Data));
                Positionsdatamapping(netPositionList);
                return positionsResponse;
            }
            catch (ApiException Ex)
            {
                LoginManager.ProfileStatusCode = Ex.ErrorCode;
                Logs.Trace($"GetPositionResponse Error: {Ex.ErrorCode}. Stack Trace: {Ex.ErrorContent}, inner exception:{Ex.InnerException}");
                if (LoginManager.ProfileStatusCode == 401)
                {
                    UserApiBridge.Instance.SessionExpiredProcess();
                    UserApiBridge.Instance._isSessionExpired = true;
                }
                return null;
            }
            catch (Exception ex)
            {
                Logs.Trace($"GetPositionResponse Error: {ex.Message}. Stack Trace: {ex.StackTrace}, inner exception:{ex.InnerException}");
                return null;
            }
        }

        /// <summary>
        /// A null list adds nothing and leaves the token list and callback untouched. An exception
        /// on any holding is logged and ends the mapping: rows already added stay, and
        /// HoldingsCallback is not called.
        /// </summary>
        private void Holdingdatamapping(List<Models.HoldingsModel> holdingsList)
        {
            try
            {
                DataRow dr = null;
                if (holdingsList != null)
                {
                    _onDemandHoldingssubsToken.Clear();
                    foreach (Models.HoldingsModel holding in holdingsList)
                    {
                        dr = _omsDataSet.Tables["ViewHolding"].NewRow();
                        dr["Exchange"] = holding.exchange;
                        dr["tradingsymbol"] = holding.tradingsymbol;
                        dr["isin"] = holding.isin;
                        dr["cnc_used_quantity"] = holding.cnc_used_quantity;
                        dr["collateral_type"] = holding.collateral_quantity;
                        dr["company_name"] = holding.company_name;
                        dr["haircut"] = holding.haircut;
                        dr["product"] = holding.product;
                        dr["quantity"] = holding.quantity;
                        // This token is collected for subscription and supplies the price format
                        // of the computed columns.
                        int subscribeToken = Helper.GetTokenFromInstruemntToken(holding.instrument_token);
                        // double.Parse throws on non-numeric text, which ends the mapping.
                        // "####.00" keeps two decimals and drops a leading zero, e.g. "1234.5"
                        // gives "1234.50" and "0.5" gives ".50".
                        dr["last_price"] = double.Parse(holding.last_price).ToString("####.00");
                        dr["close_price"] = holding.close_price;
                        dr["pnl"] = holding.pnl;
                        dr["day_change"] = holding.day_change;
                        dr["day_change_percentage"] = holding.day_change_percentage;
                        dr["instrument_token"] = holding.instrument_token;
                        dr["average_price"] = holding.average_price;
                        dr["collateral_quantity"] = holding.collateral_quantity;
                        dr["collateral_update_quantity"] = holding.collateral_update_quantity;
                        dr["t1_quantity"] = holding.t1_quantity;
                        dr["Token"] = subscribeToken;
                        if (!_onDemandHoldingssubsToken.Contains(subscribeToken))
                        {
                            _onDemandHoldingssubsToken.Add(subscribeToken);
                        }
                        // Net quantity is the total minus the CNC-used quantity, with unparsable
                        // text counting as 0; e.g. quantity 10 and cnc_used 4 give 6.
                        var qty = 0;
                        int.TryParse(holding.quantity, out qty);
                        var cnc_qty = 0;
                        int.TryParse(holding.cnc_used_quantity, out cnc_qty);
                        var net_qty = qty - cnc_qty;
                        dr["NetQty"] = net_qty;
                        var ltp = 0.0f;
                        float.TryParse(holding.last_price, out ltp);
                        var apiPNL = 0f;
                        float.TryParse(holding.pnl, out apiPNL);
                        var avg_price = 0.0f;
                        float.TryParse(holding.average_price, out avg_price);

                        // P&L, current value and percentage are recomputed from net quantity,
                        // replacing the API pnl set above, and all stay 0 when net quantity is 0
                        // or less. With net 6, LTP 120 and average 100 they come to 120, 720 and
                        // 120 / 600 * 100 = 20.
                        var pnL = 0.0;
                        if (net_qty > 0)
                        {
                            pnL = (ltp - avg_price) * net_qty;
                        }
                        dr["pnl"] = (pnL).ToString(Symbols.Symbols.PriceFormatString(subscribeToken));

                        var currentValue = 0.0F;
                        if (net_qty > 0)
                        {
                            currentValue = ltp * net_qty;
                        }
                        dr["currentvalue"] = (currentValue).ToString(Symbols.Symbols.PriceFormatString(subscribeToken));

                        var PNLPer = 0.0;
                        if (net_qty > 0 && pnL != 0)
                        {
                            PNLPer = pnL / (avg_price * net_qty) * 100;
                        }
                        dr["PNLPer"] = (PNLPer).ToString(Symbols.Symbols.PriceFormatString(subscribeToken));

                        _omsDataSet.Tables["ViewHolding"].Rows.Add(dr);
                        // AcceptChanges after each row leaves every row in the Unchanged state, so
                        // the table holds no pending additions.
                        _omsDataSet.Tables["ViewHolding"].AcceptChanges();
                    }
                    if (HoldingsCallback != null)
                    {
                        HoldingsCallback(_omsDataSet);
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Write("Holdings Error:" + ex.ToString());
            }
        }

        /// <summary>
        /// Appends one NetPosition row per position, in trading-symbol order, then calls
        /// NetPositionCallback. A null list does nothing; an exception is logged, ends the loop and
        /// skips the callback.
        /// </summary>
        private void Positionsdatamapping(List<Models.NetPositionModel> netPositionList)
        {
            try
            {
                if (netPositionList != null)
                {
                    netPositionList = netPositionList.OrderBy(o => o.tradingsymbol).ToList();
                    DataRow dr = null;
                    foreach (Models.NetPositionModel position in netPositionList)
                    {
                        dr = _omsDataSet.Tables["NetPosition"].NewRow();
                        dr["exchange"] = position.exchange;
                        dr["tradingsymbol"] = position.tradingsymbol;
                        dr["multiplier"] = position.multiplier;
                        // The sign is removed from the value text, e.g. -2500 is stored as 2500.
                        dr["value"] = position.value.ToString().Replace("-", "");
                        dr["product"] = position.product;
                        dr["instrument_token"] = position.instrument_token;
                        dr["buy_value"] = position.buy_value;
                        dr["overnight_qty"] = position.overnight_qty;
                        dr["day_buy_value"] = position.day_buy_value;
                        dr["day_buy_price"] = position.day_buy_price;
                        dr["overnight_buy_amount"] = position.overnight_buy_amount;
                        dr["overnight_buy_quantity"] = position.overnight_buy_quantity;
                        dr["day_buy_quantity"] = position.day_buy_quantity;
                        dr["day_sell_value"] = position.day_sell_value;
                        dr["day_sell_price"] = position.day_sell_price;
                        dr["overnight_sell_amount"] = position.overnight_sell_amount;
                        dr["overnight_sell_quantity"] = position.overnight_sell_quantity;
                        dr["day_sell_quantity"] = position.day_sell_quantity;
                        dr["quantity"] = position.quantity;
                        dr["last_price"] = position.last_price;
                        dr["unrealised"] = position.unrealised;
                        dr["realised"] = position.realised;
                        dr["sell_value"] = position.sell_value;
                        var Token = Helper.GetTokenFromInstruemntToken(position.instrument_token);
                        double dayTotalBuyValue = 0.0;
                        double dayTotalSellValue = 0.0;
                        double.TryParse(position.day_buy_value, out dayTotalBuyValue);
                        double.TryParse(position.day_sell_value, out dayTotalSellValue);

                        int dayTotalBuyQty = 0;
                        int.TryParse(position.day_buy_quantity, out dayTotalBuyQty);
                        int dayTotalSellQty = 0;
                        int.TryParse(position.day_sell_quantity, out dayTotalSellQty);

                        int overnight_buy_quantity = 0;
                        int.TryParse(position.overnight_buy_quantity, out overnight_buy_quantity);
                        int overnight_sell_quantity = 0;
                        int.TryParse(position.overnight_sell_quantity, out overnight_sell_quantity);

                        // Today's net is day buy minus day sell quantity; the carried-forward net
                        // is overnight buy minus overnight sell. Unparsable quantities and values
                        // count as 0.
                        int NetQuantity = dayTotalBuyQty - dayTotalSellQty;
                        int CFNetQuantity = overnight_buy_quantity - overnight_sell_quantity;
                        double AvgPrice = 0.0;
                        double multiplier = 0;
                        double.TryParse(position.multiplier, out multiplier);
                        // Day average is net traded value over net quantity times multiplier, and
                        // stays 0 when NetQuantity is 0. E.g. buying 10 for 1000 and selling 4 for
                        // 420 with multiplier 1 gives (1000 - 420) / 6 = 96.67.
                        if (NetQuantity > 0)
                        {
                            AvgPrice = (dayTotalBuyValue - dayTotalSellValue) / (NetQuantity * multiplier);
                        }
                        else if (NetQuantity < 0)
                        {
                            // A short position uses sell minus buy value over the quantity without
                            // its sign, e.g. -6 becomes 6.
                            string netQtyText = NetQuantity.ToString();
                            if (netQtyText.Contains("-"))
                            {
                                netQtyText = netQtyText.Replace("-", "");
                            }
                            AvgPrice = (dayTotalSellValue - dayTotalBuyValue) / (int.Parse(netQtyText) * multiplier);
                        }

                        dr["dayaverageprice"] = AvgPrice;
                        // The carried-forward average is the API's average_price, unchanged.
                        dr["CFAverageprice"] = position.average_price;
                        dr["TdyNetQty"] = NetQuantity;
                        dr["CFNetQty"] = CFNetQuantity;
                        var qty = 0;
                        int.TryParse(position.quantity, out qty);
                        var ltp = 0f;
                        float.TryParse(position.last_price, out ltp);
                        _omsDataSet.Tables["NetPosition"].Rows.Add(dr);
                        _omsDataSet.Tables["NetPosition"].AcceptChanges();
                    }

                    if (NetPositionCallback != null)
                    {
                        NetPositionCallback(_omsDataSet);
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Write("Positions Error:" + ex.ToString());
            }
        }

        /// <summary>
        /// Async and WithHttpInfo variants throw; callers must use the synchronous GetHoldings and
        /// GetPositions.
        /// </summary>
        public Task<GetHoldingsResponse> GetHoldingsAsync(string apiVersion)
        {
            throw new NotSupportedException();
        }

        public Task<ApiResponse<GetHoldingsResponse>> GetHoldingsAsyncWithHttpInfo(string apiVersion)
        {
            throw new NotSupportedException();
        }

        public ApiResponse<GetHoldingsResponse> GetHoldingsWithHttpInfo(string apiVersion)
        {
            throw new NotSupportedException();
        }

        public Task<GetPositionResponse> GetPositionsAsync(string apiVersion)
        {
            throw new NotSupportedException();
        }

        public Task<ApiResponse<GetPositionResponse>> GetPositionsAsyncWithHttpInfo(string apiVersion)
        {
            throw new NotSupportedException();
        }

        public ApiResponse<GetPositionResponse> GetPositionsWithHttpInfo(string apiVersion)
        {
            throw new NotSupportedException();
        }
    }
}
