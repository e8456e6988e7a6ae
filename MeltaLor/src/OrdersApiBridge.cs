using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using AppLogs;
using Core;
using MeltaLor.Models;
using Newtonsoft.Json.Linq;
using UpstoxClient.Api;
using UpstoxClient.Client;
using UpstoxClient.Model;

namespace MeltaLor
{
    /// <summary>
    /// The broker's order API for the books and the order forms. The order book, the day's trades
    /// and an order's history are put into OmsDataSet's tables, a row per order or trade, and
    /// handed to the callback the showing window set. Place, modify, cancel and position
    /// conversion answer for themselves; a refusal comes back in a StandardResponseApiModel. A 401
    /// runs the session-expiry handling, as PortfolioApiBridge does.
    /// </summary>
    class OrdersApiBridge
    {
        static OrdersApiBridge ordersApiBridge;
        internal static OrdersApiBridge Instance
        {
            get { return ordersApiBridge ?? (ordersApiBridge = new OrdersApiBridge()); }
        }

        private readonly OrderApi orderApi = new OrderApi();
        private readonly PortfolioApi portfolioApi = new PortfolioApi();
        private readonly OmsDataSet _omsDataSet = new OmsDataSet();

        public Action<OmsDataSet> OrderBookCallback { get; set; }
        public Action<OmsDataSet> TradeBookCallback { get; set; }
        public Action<OmsDataSet> OrderDetailsCallback { get; set; }

        public GetOrderBookResponse GetOrderBook(string apiVersion)
        {
            return Load(() => orderApi.GetOrderBook(apiVersion), r => r.Data, _omsDataSet.OrderHistory, OrderBookCallback);
        }

        public GetTradeResponse GetTradeHistory(string apiVersion)
        {
            return Load(() => orderApi.GetTradeHistory(apiVersion), r => r.Data, _omsDataSet.TradeHistory, TradeBookCallback);
        }

        public GetOrderResponse GetOrderDetails(string orderId, string apiVersion)
        {
            return Load(() => orderApi.GetOrderDetails(apiVersion, orderId), r => r.Data, _omsDataSet.OrderDetails, OrderDetailsCallback);
        }

        public PlaceOrderResponse PlaceOrder(PlaceOrderRequest body, out StandardResponseApiModel result)
        {
            return Send(() => orderApi.PlaceOrder(body, TradeFactory.apiVersion), out result);
        }

        public ModifyOrderResponse ModifyOrder(ModifyOrderRequest body, out StandardResponseApiModel result)
        {
            return Send(() => orderApi.ModifyOrder(body, TradeFactory.apiVersion), out result);
        }

        public ConvertPositionResponse ConvertPositions(ConvertPositionRequest body, out StandardResponseApiModel result)
        {
            return Send(() => portfolioApi.ConvertPositions(body, TradeFactory.apiVersion), out result);
        }

        /// <summary>
        /// Null when the broker refused the cancel or could not be reached.
        /// </summary>
        public CancelOrderResponse CancelOrder(string orderId, string apiVersion)
        {
            StandardResponseApiModel result;
            var response = Send(() => orderApi.CancelOrder(orderId, apiVersion), out result);
            if (!result.Success)
                Logs.Trace($"Cancel order {orderId} failed: {result.Errors?.ErrorContent}");
            return response;
        }

        /// <summary>
        /// Fills the table from the reply and calls the callback; null when the call failed, and
        /// the table is then left empty.
        /// </summary>
        private T Load<T>(Func<T> call, Func<T, List<JObject>> data, DataTable table, Action<OmsDataSet> callback) where T : class
        {
            try
            {
                table.Clear();
                var response = call();
                foreach (JObject item in data(response) ?? new List<JObject>())
                {
                    var row = table.NewRow();
                    foreach (var field in item.Properties())
                    {
                        var value = field.Value as JValue;
                        if (table.Columns.Contains(field.Name) && value != null && value.Value != null)
                            row[field.Name] = value.ToString(CultureInfo.InvariantCulture);
                    }
                    table.Rows.Add(row);
                }
                table.AcceptChanges();
                callback?.Invoke(_omsDataSet);
                return response;
            }
            catch (ApiException ex)
            {
                Refused(ex);
                Logs.Trace($"{table.TableName} Error: {ex.ErrorCode}. {ex.ErrorContent}");
            }
            catch (Exception ex)
            {
                Logs.Trace($"{table.TableName} Error: {ex}");
            }
            return null;
        }

        private T Send<T>(Func<T> call, out StandardResponseApiModel result) where T : class
        {
            result = new StandardResponseApiModel();
            try
            {
                var response = call();
                result.Success = true;
                return response;
            }
            catch (ApiException ex)
            {
                result.Errors = new ApiErrorModel { ErrorCode = ex.ErrorCode, ErrorContent = Message(ex) };
                Refused(ex);
                return null;
            }
        }

        /// <summary>
        /// The messages of the broker's error reply, else the exception's own.
        /// </summary>
        private static string Message(ApiException ex)
        {
            try
            {
                var errors = JObject.Parse(Convert.ToString(ex.ErrorContent))["errors"];
                return string.Join(", ", errors.Select(e => (string)e["message"]));
            }
            catch (Exception)
            {
                return ex.Message;
            }
        }

        private static void Refused(ApiException ex)
        {
            if (ex.ErrorCode != 401) return;
            LoginManager.ProfileStatusCode = ex.ErrorCode;
            UserApiBridge.Instance.SessionExpiredProcess();
            UserApiBridge.Instance._isSessionExpired = true;
        }
    }
}
