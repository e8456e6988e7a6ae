// Stand-in for the broker's books (sessions, orders, trades, positions, funds), kept in memory from what the API was sent.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace BrokerApi
{
    /// <summary>
    /// The broker's state and the route handlers. Anyone signs in (a sign-in stand-in). A MARKET
    /// order fills at once, at the price sent, else at the instrument's last fill here, else at
    /// its price in the made-up market (Market); other orders stay open until modified to MARKET
    /// or cancelled. Orders, trades and positions name the instrument by its ticker in the market. Fills make the trades and move
    /// the positions; delivery (D) positions held long are the holdings. Funds are the opening
    /// figure less what open buy orders and held positions take up. Instrument tokens read
    /// "SEGMENT|SYMBOL" (NSE_EQ|INE002A01018); MCX segments are commodity, the rest equity.
    /// </summary>
    public class Book
    {
        private static readonly string[] Exchanges = { "NSE", "NFO", "BSE", "BFO", "CDS", "MCX" };
        private static readonly string[] Products = { "D", "I", "CO", "MTF" };
        private static readonly string[] OrderTypes = { "MARKET", "LIMIT", "SL", "SL-M" };

        private readonly decimal _funds;
        private readonly string _streamUrl;
        private readonly Dictionary<string, string> _tokens = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _codes = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _streamCodes = new Dictionary<string, string>();
        private readonly Dictionary<string, Account> _accounts = new Dictionary<string, Account>();
        private readonly Market _market = new Market(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "data"));
        private long _lastId;

        public Book(decimal funds, string streamUrl)
        {
            _funds = funds;
            _streamUrl = streamUrl;
        }

        /// <summary>
        /// Called with the user and the order's JSON at each change of one of the user's orders.
        /// </summary>
        public Action<string, string> OrderChanged { get; set; }

        private class Account
        {
            public string User;
            public readonly List<JObject> Orders = new List<JObject>();
            public readonly List<JObject> Trades = new List<JObject>();
            public readonly List<JObject> History = new List<JObject>();
            public readonly Dictionary<string, Position> Positions = new Dictionary<string, Position>();
        }

        private class Position
        {
            public string Token, Product;
            public int BuyQuantity, SellQuantity;
            public decimal BuyValue, SellValue;

            public int Net { get { return BuyQuantity - SellQuantity; } }
            public decimal BuyPrice { get { return BuyQuantity == 0 ? 0 : BuyValue / BuyQuantity; } }
            public decimal SellPrice { get { return SellQuantity == 0 ? 0 : SellValue / SellQuantity; } }
            public decimal AveragePrice { get { return Net > 0 ? BuyPrice : Net < 0 ? SellPrice : 0; } }
        }

        /// <summary>
        /// The user a live token belongs to; 401 for a token never given or taken back.
        /// </summary>
        public string UserOf(string token)
        {
            string user;
            lock (this)
                if (token != null && _tokens.TryGetValue(token, out user))
                    return user;
            throw new ApiError(401, "UNAUTHORIZED", "Invalid token used to access API");
        }

        private Account AccountOf(string user)
        {
            Account account;
            if (!_accounts.TryGetValue(user, out account))
                _accounts[user] = account = new Account { User = user };
            return account;
        }

        private static object Ok(object data)
        {
            return new { status = "success", data };
        }

        private string NextId()
        {
            return DateTime.Now.ToString("yyMMdd") + (++_lastId).ToString("D6");
        }

        private static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        private static string Required(string value, string name)
        {
            if (string.IsNullOrEmpty(value))
                throw new ApiError(400, "INVALID_INPUT", name + " is required");
            return value;
        }

        private static string OneOf(string value, string name, params string[] allowed)
        {
            value = Required(value, name).ToUpperInvariant();
            if (!allowed.Contains(value))
                throw new ApiError(400, "INVALID_INPUT", name + " must be one of " + string.Join(", ", allowed));
            return value;
        }

        private static string Segment(string token)
        {
            return token.Split('|')[0];
        }

        private static string Exchange(string token)
        {
            return Segment(token).Split('_')[0];
        }

        private static string Symbol(string token)
        {
            var parts = token.Split('|');
            return parts[parts.Length - 1];
        }

        private string TradingSymbol(string token)
        {
            return _market.TradingSymbol(token) ?? Symbol(token);
        }

        private static bool IsCommodity(string token)
        {
            return Segment(token).StartsWith("MCX", StringComparison.OrdinalIgnoreCase);
        }

        // ---- sign-in ----

        /// <summary>
        /// The authorization dialog: signs the client straight in and sends the browser back to
        /// redirect_uri with a one-time code (and the state it was given).
        /// </summary>
        public object Dialog(Call call)
        {
            var client = Required(call.Query["client_id"], "client_id");
            var redirect = Required(call.Query["redirect_uri"], "redirect_uri");
            // The real dialog has the user sign in and approve the app before it sends a code.
            // Here no one signs in, the user is taken to be the client_id, and redirect_uri is
            // used as given rather than matched to one registered for the client.
            var code = Guid.NewGuid().ToString("N").Substring(0, 6);
            _codes[code] = client;
            var state = call.Query["state"];
            call.Redirect = redirect + (redirect.Contains("?") ? "&" : "?") + "code=" + Uri.EscapeDataString(code)
                + (state == null ? "" : "&state=" + Uri.EscapeDataString(state));
            return Ok(null);
        }

        /// <summary>
        /// The token exchange: a token for the client the code was given to, else for client_id.
        /// </summary>
        public object Token(Call call)
        {
            var form = call.Form ?? new System.Collections.Specialized.NameValueCollection();
            string user;
            var code = form["code"];
            // An OAuth token exchange checks client_secret, redirect_uri and grant_type, and it
            // refuses an unknown or already used code. This one checks none of them, and a missing
            // or unknown code still gets a token for the form's client_id.
            if (code == null || !_codes.TryGetValue(code, out user))
                user = Required(form["client_id"], "client_id");
            if (code != null)
                _codes.Remove(code);
            var token = Guid.NewGuid().ToString("N");
            _tokens[token] = user;
            AccountOf(user);
            return new
            {
                user_id = user,
                user_name = user,
                exchanges = Exchanges,
                products = Products,
                order_types = OrderTypes,
                user_type = "individual",
                is_active = true,
                access_token = token
            };
        }

        public object Logout(Call call)
        {
            _tokens.Remove(call.Token);
            return Ok(true);
        }

        public object Profile(Call call)
        {
            // exchanges, products and order types are the same fixed lists for every user, and
            // user_name repeats the user id. The real profile gives the account's own lists and
            // holder's name.
            return Ok(new
            {
                user_id = call.UserId,
                user_name = call.UserId,
                exchanges = Exchanges,
                products = Products,
                order_types = OrderTypes,
                user_type = "individual",
                is_active = true
            });
        }

        // ---- feeds ----

        /// <summary>
        /// A stream address on this machine with a new code; the portfolio stream's code names the
        /// user, whose order updates the stream (OrderStream) then sends, and stays good for the
        /// session, so the client can reconnect with it. No market data stream is served here.
        /// </summary>
        private string StreamUrl(string feed, string user = null)
        {
            var code = Guid.NewGuid().ToString("N");
            if (user != null)
                _streamCodes[code] = user;
            return _streamUrl + "/feed/" + feed + "?code=" + code;
        }

        /// <summary>
        /// The user a portfolio stream's code was given to, else null.
        /// </summary>
        public string StreamUser(string code)
        {
            string user;
            lock (this)
                return _streamCodes.TryGetValue(code, out user) ? user : null;
        }

        public object MarketDataFeed(Call call)
        {
            call.Redirect = StreamUrl("market-data-feed");
            return Ok(null);
        }

        public object MarketDataFeedAuthorize(Call call)
        {
            return Ok(new { authorized_redirect_uri = StreamUrl("market-data-feed") });
        }

        public object PortfolioStreamFeed(Call call)
        {
            call.Redirect = StreamUrl("portfolio-stream-feed", call.UserId);
            return Ok(null);
        }

        public object PortfolioStreamFeedAuthorize(Call call)
        {
            return Ok(new { authorized_redirect_uri = StreamUrl("portfolio-stream-feed", call.UserId) });
        }

        // ---- orders ----

        public object Place(Call call)
        {
            var account = AccountOf(call.UserId);
            var token = Required((string) call["instrument_token"], "instrument_token");
            var quantity = (int?) call["quantity"] ?? 0;
            if (quantity <= 0)
                throw new ApiError(400, "INVALID_INPUT", "quantity must be greater than zero");
            var orderType = OneOf((string) call["order_type"], "order_type", OrderTypes);
            var price = (decimal?) call["price"] ?? 0;
            if ((orderType == "LIMIT" || orderType == "SL") && price <= 0)
                throw new ApiError(400, "INVALID_INPUT", "price must be greater than zero for " + orderType + " orders");
            var trigger = (decimal?) call["trigger_price"] ?? 0;
            if (orderType.StartsWith("SL") && trigger <= 0)
                throw new ApiError(400, "INVALID_INPUT", "trigger_price must be greater than zero for " + orderType + " orders");
            var order = new JObject
            {
                ["order_id"] = NextId(),
                ["exchange_order_id"] = "",
                ["parent_order_id"] = null,
                ["exchange"] = Exchange(token),
                ["instrument_token"] = token,
                ["tradingsymbol"] = TradingSymbol(token),
                ["product"] = OneOf((string) call["product"], "product", Products),
                ["transaction_type"] = OneOf((string) call["transaction_type"], "transaction_type", "BUY", "SELL"),
                ["order_type"] = orderType,
                ["validity"] = ((string) call["validity"] ?? "DAY").ToUpperInvariant(),
                ["variety"] = "SIMPLE",
                ["quantity"] = quantity,
                ["disclosed_quantity"] = (int?) call["disclosed_quantity"] ?? 0,
                ["price"] = price,
                ["trigger_price"] = trigger,
                ["average_price"] = 0m,
                ["filled_quantity"] = 0,
                ["pending_quantity"] = quantity,
                ["status"] = "open",
                ["status_message"] = null,
                ["tag"] = (string) call["tag"],
                ["is_amo"] = (bool?) call["is_amo"] ?? false,
                ["order_ref_id"] = (string) call["tag"],
                ["order_timestamp"] = Now(),
                ["exchange_timestamp"] = null
            };
            account.Orders.Add(order);
            Record(account, order);
            if (orderType == "MARKET")
                Fill(account, order);
            return Ok(new { order_id = (string) order["order_id"] });
        }

        private JObject OpenOrder(Account account, string orderId)
        {
            Required(orderId, "order_id");
            var order = account.Orders.FirstOrDefault(o => (string) o["order_id"] == orderId);
            if (order == null)
                throw new ApiError(400, "ORDER_NOT_FOUND", "No order " + orderId);
            if ((string) order["status"] != "open")
                throw new ApiError(400, "ORDER_NOT_OPEN", "Order " + orderId + " is " + order["status"]);
            return order;
        }

        public object Modify(Call call)
        {
            var account = AccountOf(call.UserId);
            var order = OpenOrder(account, (string) call["order_id"]);
            var quantity = (int?) call["quantity"];
            if (quantity != null)
            {
                if (quantity <= 0)
                    throw new ApiError(400, "INVALID_INPUT", "quantity must be greater than zero");
                order["quantity"] = quantity;
                order["pending_quantity"] = quantity;
            }
            if (call["order_type"] != null)
                order["order_type"] = OneOf((string) call["order_type"], "order_type", OrderTypes);
            foreach (var field in new[] { "price", "trigger_price", "disclosed_quantity", "validity" })
                if (call[field] != null && call[field].Type != JTokenType.Null)
                    order[field] = call[field];
            Record(account, order);
            if ((string) order["order_type"] == "MARKET")
                Fill(account, order);
            return Ok(new { order_id = (string) order["order_id"] });
        }

        public object Cancel(Call call)
        {
            var account = AccountOf(call.UserId);
            var order = OpenOrder(account, call.Query["order_id"]);
            order["status"] = "cancelled";
            order["pending_quantity"] = 0;
            order["status_message"] = "Cancelled by user";
            Record(account, order);
            return Ok(new { order_id = (string) order["order_id"] });
        }

        /// <summary>
        /// Keeps the order as it stands now, at each place, modify, fill and cancel, and hands it
        /// to the user's order stream with the user's id.
        /// </summary>
        private void Record(Account account, JObject order)
        {
            var state = (JObject) order.DeepClone();
            state["timestamp"] = Now();
            account.History.Add(state);
            var update = (JObject) state.DeepClone();
            update["userId"] = account.User;
            OrderChanged?.Invoke(account.User, update.ToString(Newtonsoft.Json.Formatting.None));
        }

        /// <summary>
        /// Each state of the order with order_id (or of the orders with tag), oldest first.
        /// </summary>
        public object History(Call call)
        {
            var orderId = call.Query["order_id"];
            var tag = call.Query["tag"];
            if (orderId == null && tag == null)
                throw new ApiError(400, "INVALID_INPUT", "order_id or tag is required");
            var states = AccountOf(call.UserId).History
                .Where(s => orderId != null ? (string) s["order_id"] == orderId : (string) s["tag"] == tag).ToList();
            if (states.Count == 0)
                throw new ApiError(400, "ORDER_NOT_FOUND", "No order " + (orderId ?? tag));
            return Ok(states);
        }

        public object Orders(Call call)
        {
            return Ok(AccountOf(call.UserId).Orders);
        }

        public object Trades(Call call)
        {
            return Ok(AccountOf(call.UserId).Trades);
        }

        private decimal LastPrice(string token)
        {
            var fill = _accounts.Values.SelectMany(a => a.Trades).LastOrDefault(t => (string) t["instrument_token"] == token);
            return fill == null ? _market.Price(token) : (decimal) fill["average_price"];
        }

        private void Fill(Account account, JObject order)
        {
            var token = (string) order["instrument_token"];
            var price = (decimal) order["price"] > 0 ? (decimal) order["price"] : LastPrice(token);
            var quantity = (int) order["quantity"];
            var now = Now();
            order["status"] = "complete";
            order["average_price"] = price;
            order["filled_quantity"] = quantity;
            order["pending_quantity"] = 0;
            // The real exchange order id is assigned by the exchange; here it is the order id with
            // an X in front.
            order["exchange_order_id"] = "X" + order["order_id"];
            order["exchange_timestamp"] = now;
            Record(account, order);
            account.Trades.Add(new JObject
            {
                ["trade_id"] = NextId(),
                ["order_id"] = order["order_id"],
                ["exchange_order_id"] = order["exchange_order_id"],
                ["exchange"] = order["exchange"],
                ["instrument_token"] = token,
                ["tradingsymbol"] = order["tradingsymbol"],
                ["product"] = order["product"],
                ["order_type"] = order["order_type"],
                ["transaction_type"] = order["transaction_type"],
                ["quantity"] = quantity,
                ["average_price"] = price,
                ["order_ref_id"] = order["order_ref_id"],
                ["order_timestamp"] = order["order_timestamp"],
                ["exchange_timestamp"] = now
            });
            Add(PositionOf(account, token, (string) order["product"]), (string) order["transaction_type"] == "BUY", quantity, quantity * price);
        }

        private static void Add(Position position, bool buy, int quantity, decimal value)
        {
            if (buy)
            {
                position.BuyQuantity += quantity;
                position.BuyValue += value;
            }
            else
            {
                position.SellQuantity += quantity;
                position.SellValue += value;
            }
        }

        // ---- market quotes ----

        /// <summary>
        /// The quote of each instrument key in symbol (comma-separated), from what this book
        /// holds: the day's fills here give the last price, open, high, low, volume and average
        /// price; the open priced orders of every account give the depth, five prices a side; the
        /// market's price band its circuit limits.
        /// </summary>
        public object Quotes(Call call)
        {
            var keys = Required(call.Query["symbol"], "symbol").Split(',');
            var open = _accounts.Values.SelectMany(a => a.Orders).Where(o => (string) o["status"] == "open").ToList();
            var quotes = new JObject();
            foreach (var key in keys)
            {
                var fills = _accounts.Values.SelectMany(a => a.Trades).Where(t => (string) t["instrument_token"] == key)
                    .OrderBy(t => (string) t["exchange_timestamp"]).ToList();
                var prices = fills.Select(t => (decimal) t["average_price"]).ToList();
                var volume = fills.Sum(t => (int) t["quantity"]);
                var orders = open.Where(o => (string) o["instrument_token"] == key).ToList();
                var limits = _market.CircuitLimits(key);
                Func<string, IEnumerable<object>> depth = side => orders
                    .Where(o => (string) o["transaction_type"] == side && (decimal) o["price"] > 0)
                    .GroupBy(o => (decimal) o["price"])
                    .OrderBy(g => side == "BUY" ? -g.Key : g.Key)
                    .Take(5)
                    .Select(g => new { price = g.Key, quantity = g.Sum(o => (int) o["pending_quantity"]), orders = g.Count() });
                quotes[key] = JObject.FromObject(new
                {
                    instrument_token = key,
                    symbol = TradingSymbol(key),
                    last_price = LastPrice(key),
                    volume,
                    average_price = volume == 0 ? 0 : fills.Sum(t => (decimal) t["average_price"] * (int) t["quantity"]) / volume,
                    ohlc = new
                    {
                        open = prices.FirstOrDefault(),
                        high = prices.DefaultIfEmpty().Max(),
                        low = prices.DefaultIfEmpty().Min(),
                        close = prices.LastOrDefault()
                    },
                    total_buy_quantity = orders.Where(o => (string) o["transaction_type"] == "BUY").Sum(o => (int) o["pending_quantity"]),
                    total_sell_quantity = orders.Where(o => (string) o["transaction_type"] == "SELL").Sum(o => (int) o["pending_quantity"]),
                    depth = new { buy = depth("BUY"), sell = depth("SELL") },
                    last_trade_time = fills.Count == 0 ? null : (string) fills.Last()["exchange_timestamp"],
                    lower_circuit_limit = limits?[0],
                    upper_circuit_limit = limits?[1]
                });
            }
            return Ok(quotes);
        }

        // ---- portfolio ----

        private static Position PositionOf(Account account, string token, string product)
        {
            Position position;
            var key = token + "/" + product;
            if (!account.Positions.TryGetValue(key, out position))
                account.Positions[key] = position = new Position { Token = token, Product = product };
            return position;
        }

        public object Positions(Call call)
        {
            return Ok(AccountOf(call.UserId).Positions.Values.Select(p =>
            {
                var last = LastPrice(p.Token);
                var matched = Math.Min(p.BuyQuantity, p.SellQuantity);
                var realised = matched * (p.SellPrice - p.BuyPrice);
                var unrealised = p.Net * (last - p.AveragePrice);
                // The overnight fields are fixed at 0 and close_price is the last price, so
                // nothing carries over from an earlier session. In the real API, close_price is
                // the previous day's close.
                return new
                {
                    exchange = Exchange(p.Token),
                    tradingsymbol = TradingSymbol(p.Token),
                    instrument_token = p.Token,
                    product = p.Product,
                    quantity = p.Net,
                    multiplier = 1,
                    average_price = p.AveragePrice,
                    last_price = last,
                    close_price = last,
                    buy_value = p.BuyValue,
                    sell_value = p.SellValue,
                    value = p.SellValue - p.BuyValue,
                    day_buy_quantity = p.BuyQuantity,
                    day_buy_value = p.BuyValue,
                    day_buy_price = p.BuyPrice,
                    day_sell_quantity = p.SellQuantity,
                    day_sell_value = p.SellValue,
                    day_sell_price = p.SellPrice,
                    overnight_quantity = 0,
                    overnight_buy_quantity = 0,
                    overnight_buy_amount = 0,
                    overnight_sell_quantity = 0,
                    overnight_sell_amount = 0,
                    realised,
                    unrealised,
                    pnl = realised + unrealised
                };
            }).ToList());
        }

        public object Holdings(Call call)
        {
            return Ok(AccountOf(call.UserId).Positions.Values.Where(p => p.Product == "D" && p.Net > 0).Select(p =>
            {
                var last = LastPrice(p.Token);
                // company_name is the key's symbol part, not a name, and day_change, t1 and
                // collateral fields are fixed at 0. The real holdings give the company's name and
                // the change since the previous close.
                return new
                {
                    exchange = Exchange(p.Token),
                    tradingsymbol = TradingSymbol(p.Token),
                    company_name = Symbol(p.Token),
                    isin = Symbol(p.Token),
                    instrument_token = p.Token,
                    product = p.Product,
                    quantity = p.Net,
                    t1_quantity = 0,
                    cnc_used_quantity = 0,
                    collateral_quantity = 0,
                    collateral_update_quantity = 0,
                    collateral_type = "",
                    haircut = 0,
                    average_price = p.BuyPrice,
                    last_price = last,
                    close_price = last,
                    pnl = p.Net * (last - p.BuyPrice),
                    day_change = 0,
                    day_change_percentage = 0
                };
            }).ToList());
        }

        /// <summary>
        /// Moves quantity bought (or sold) from the old product's position to the new one's, at
        /// that position's average price.
        /// </summary>
        public object Convert(Call call)
        {
            var account = AccountOf(call.UserId);
            var token = Required((string) call["instrument_token"], "instrument_token");
            var from = PositionOf(account, token, OneOf((string) call["old_product"], "old_product", Products));
            var to = PositionOf(account, token, OneOf((string) call["new_product"], "new_product", Products));
            var buy = OneOf((string) call["transaction_type"], "transaction_type", "BUY", "SELL") == "BUY";
            var quantity = (int?) call["quantity"] ?? 0;
            if (quantity <= 0 || (buy ? from.Net : -from.Net) < quantity)
                throw new ApiError(400, "INVALID_INPUT", "quantity must be more than zero and at most the open position");
            var value = quantity * (buy ? from.BuyPrice : from.SellPrice);
            Add(from, buy, -quantity, -value);
            Add(to, buy, quantity, value);
            return Ok(new { status = "complete" });
        }

        // ---- funds ----

        /// <summary>
        /// segment SEC (equity), COM (commodity) or none for both.
        /// </summary>
        public object Funds(Call call)
        {
            var account = AccountOf(call.UserId);
            Func<bool, object> margin = commodity =>
            {
                var used = account.Orders
                    .Where(o => (string) o["status"] == "open" && (string) o["transaction_type"] == "BUY" && IsCommodity((string) o["instrument_token"]) == commodity)
                    .Sum(o => (decimal) o["price"] * (int) o["quantity"])
                    + account.Positions.Values
                    .Where(p => IsCommodity(p.Token) == commodity)
                    .Sum(p => Math.Abs(p.Net * p.AveragePrice));
                // Only used and available margin are computed; span, exposure, payin and the rest
                // are fixed at 0. Used margin is simply price times quantity of open buys plus
                // held positions at their average price, where the real figures follow the
                // broker's margin rules.
                return new
                {
                    used_margin = used,
                    payin_amount = 0,
                    span_margin = 0,
                    adhoc_margin = 0,
                    notional_cash = 0,
                    available_margin = _funds - used,
                    exposure_margin = 0
                };
            };
            var segment = (call.Query["segment"] ?? "").ToUpperInvariant();
            return Ok(new
            {
                equity = segment == "COM" ? null : margin(false),
                commodity = segment == "SEC" ? null : margin(true)
            });
        }
    }
}
