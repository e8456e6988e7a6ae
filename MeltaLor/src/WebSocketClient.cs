/*
 * Opens an authenticated WebSocket to a server, reads each incoming text message in full, and
 * turns it into an order-status log line plus refresh events for the trading views.
 * ConnectAndReceiveMessages owns the socket for its whole life and passes every text message to
 * checkOrderUpdate, which parses it as JSON into the nested OrderData type. A completed order
 * raises refresh events for the order book, net position and holdings, each gated by its window
 * flag and by the square-off and manual-activity flags; a cancelled order refreshes only the order
 * book. Receive errors are logged and rethrown, while parse errors are only traced.
 */
using System;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AppLogs;
using Newtonsoft.Json;

namespace MeltaLor
{
    class WebSocketClient
    {
        private readonly Uri _serverUri;
        private readonly string _accessToken;

        /// <summary>
        /// Only stores the values; the token is sent as a bearer header on every call to
        /// ConnectAndReceiveMessages.
        /// </summary>
        public WebSocketClient(Uri serverUri, string accessToken)
        {
            _serverUri = serverUri;
            _accessToken = accessToken;
        }



        #region Web Socket           
        /// <summary>
        /// The returned task completes only when the session ends, because the loop runs while the
        /// socket is Open and no cancellation token is passed. A server close or an exception is
        /// the only way out.
        /// </summary>
        public async Task ConnectAndReceiveMessages()
        {
            using (var client = new ClientWebSocket())
            {
                // client options
                client.Options.SetRequestHeader("Authorization", "Bearer " + _accessToken);
                try
                {


                    await client.ConnectAsync(_serverUri, CancellationToken.None);
                    LoginAPiBridge.Instance.MessageLog("WebSocket connection opened.......");
                    Logs.Trace("Opened WebSocket connection");

                    while (client.State == WebSocketState.Open)
                    {
                        // A fresh 4096-byte buffer per message; reads continue until EndOfMessage,
                        // so a message longer than this is gathered whole before it is parsed.
                        var buffer = new ArraySegment<byte>(new byte[4096]);
                        // Each read reuses the same buffer, so its bytes are copied into the
                        // stream at once, before the next read overwrites them.
                        var result = await client.ReceiveAsync(buffer, CancellationToken.None);
                        var received = new MemoryStream();
                        received.Write(buffer.Array, 0, result.Count);
                        while (!result.EndOfMessage)
                        {
                            result = await client.ReceiveAsync(buffer, CancellationToken.None);
                            received.Write(buffer.Array, 0, result.Count);
                        }
                        // Close and binary frames are skipped here; after a close frame the state
                        // is no longer Open, so the loop ends.
                        if (result.MessageType == WebSocketMessageType.Text)
                        {
                            // Only the received bytes are valid; decoding the whole buffer array
                            // would append zero bytes to the message.
                            var message = Encoding.UTF8.GetString(received.ToArray());
                            Logs.Debug($"Order updates Received: {message}");
                            checkOrderUpdate(message);
                        }
                    }
                }
                catch (WebSocketException wsEx)
                {
                    Logs.Error($"WebSocket Error: {wsEx.Message}. Stack Trace: {wsEx.StackTrace}, inner exception:{wsEx.InnerException}");
                    // The rethrow keeps the original stack trace, and the finally block still runs
                    // before the exception reaches the caller.
                    throw;
                }
                catch (Exception ex)
                {
                    Logs.Error($"Error: {ex.Message}. Stack Trace: {ex.StackTrace}");
                    throw;
                }
                finally
                {
                    // After the server's close frame the state is CloseReceived, so this branch is
                    // skipped and the socket is simply disposed by the using block.
                    if (client.State == WebSocketState.Open || client.State == WebSocketState.Connecting)
                    {
                        await client.CloseAsync(WebSocketCloseStatus.NormalClosure, "Closing", CancellationToken.None);
                        Logs.Trace("WebSocket connection closed");
                    }
                }
            }

        }
        #endregion

        private void checkOrderUpdate(String message)
        {
            try
            {
                OrderData ordrupdate = JsonConvert.DeserializeObject<OrderData>(message.ToString());
                // Any transaction_type whose upper-cased first letter is B prints BUY; everything
                // else prints SELL, so "buy" gives BUY and "SELL" gives SELL. A null
                // transaction_type throws here and is caught below.
                var msg = $"Status: {ordrupdate.status} for {ordrupdate.order_type} order " +
                          $"{(ordrupdate.transaction_type.ToUpper().StartsWith("B") ? "BUY" : "SELL")} of {ordrupdate.tradingsymbol}({ordrupdate.exchange}) for price: {ordrupdate.price}, " +
                          $"qty:{ordrupdate.quantity}, disclosed qty: {ordrupdate.disclosed_quantity}, order number: {ordrupdate.order_id},User Id:{ordrupdate.userId}";
                LoginAPiBridge.Instance.MessageLog($"{msg}");

                // Comparisons go through ToUpper, so "complete" and "Complete" both match; a null
                // status throws and no event is raised.
                if (ordrupdate.status.ToUpper() == "COMPLETE")
                {
                    var l = OmsApi.HoldingSymbolList;
                    // The three checks are independent, so one completed order can raise up to
                    // three refresh events.
                    if (Helper.IsOrderBookWindowOpen && !Helper.IsMultipleSquareoff && !Helper.IsManualActivity)
                    {
                        Core.EventManager.Invoke("UpdateOrderBook", "");
                    }
                    if (Core.LoginManager.IsNetPosOpen && !Helper.IsMultipleSquareoff && !Helper.IsManualActivity)
                    {
                        Core.EventManager.Invoke("UpdateNetPosistion", "");
                    }
                    if (Helper.IsHoldingWindowOpen && !Helper.IsHoldingMultipleSquareoff && !Helper.IsManualActivity)
                    {
                        Core.EventManager.Invoke("UpdateHolding", "");
                    }
                }
                else if (Helper.IsOrderBookWindowOpen && ordrupdate.status.ToUpper() == "CANCELLED" && !Helper.IsManualActivity)//cancelled order
                {
                    Core.EventManager.Invoke("UpdateOrderBook", "");
                }
            }
            catch (Exception ex)
            {
                // Failures are only traced, not rethrown, so one malformed message does not end
                // the receive loop.
                Logs.Trace("Error in update message :\t" + $"Error: {ex.Message}. Stack Trace: {ex.StackTrace}");
            }

        }


        /// <summary>
        /// Json.NET fills these properties by matching JSON keys to their names; keys absent from a
        /// message leave null or zero, and a non-numeric value for price, quantity or
        /// pending_quantity makes deserialization throw.
        /// </summary>
        class OrderData
        {
            public string exchange { get; set; }
            public string product { get; set; }
            public double price { get; set; }
            public int quantity { get; set; }
            public string status { get; set; }
            public string userId { get; set; }
            public string instrument_token { get; set; }
            public string tradingsymbol { get; set; }
            public string order_type { get; set; }
            public string validity { get; set; }
            public string trigger_price { get; set; }
            public string disclosed_quantity { get; set; }
            public string transaction_type { get; set; }
            public string average_price { get; set; }
            public string filled_quantity { get; set; }
            public int pending_quantity { get; set; }
            public string status_message { get; set; }
            public string status_message_raw { get; set; }
            public string exchange_order_id { get; set; }
            public string parent_order_id { get; set; }
            public string order_id { get; set; }
            public string variety { get; set; }
            public string order_timestamp { get; set; }
            public string exchange_timestamp { get; set; }
            public string is_amo { get; set; }
            public string order_request_id { get; set; }
            public string order_ref_id { get; set; }
        }







    }


}
