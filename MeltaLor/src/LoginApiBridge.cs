/*
 * Adapts the Upstox login API for the application: only the token exchange does real work, and
 * every other ILoginApi member throws NotSupportedException. A successful Token call stores the
 * bearer token and the user identity in LoginManager and turns the granted products, order types
 * and exchanges into string lists. It then loads the profile and runs GetExchangesEnd, which
 * builds exchange descriptor strings, broker market types and per-exchange segment lists. Last, it
 * starts a background WebSocket loop that reconnects with exponential backoff and shows a UI
 * warning once its retries run out. MessageLog stamps status text with the time and passes it to
 * the event manager, an in-memory list and OnNewMessage.
 */
using AppLogs;
using Core;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.WebSockets;
using System.Threading.Tasks;
using UpstoxClient.Api;
using UpstoxClient.Client;
using UpstoxClient.Model;


namespace MeltaLor
{
    /// <summary>
    /// Instance gives a shared object that is created on first use, but the public constructor lets
    /// callers create others, and each instance keeps its own exchange templates and lists.
    /// </summary>
    public class LoginAPiBridge : ILoginApi
    {
        /// <summary>
        /// Inner client that sends the actual token request.
        /// </summary>
        private readonly LoginApi loginApi = new LoginApi();
        /// <summary>
        /// Holds every message passed to MessageLog, with its timestamp, in arrival order;
        /// MessageLogs exposes it.
        /// </summary>
        private readonly List<string> _messageLogs = new List<string>();

		/// <summary>
		/// Static flag shared by all instances: set false when a WebSocket receive loop returns and
		/// true once reconnection is given up.
		/// </summary>
		public static bool iswebsocketConnectionclosed = false;
		/// <summary>
		/// Exchange descriptor templates: an index, the exchange name, a date placeholder, an A,
		/// then three segment slots. GetExchangesEnd sets the cm, fo and cd slots to 1 for granted
		/// segments and to 0 for the rest; the MCX slots are fixed at 0,1,0. The fields are
		/// overwritten in place, so a second call on the same instance starts from the already
		/// formatted strings.
		/// </summary>
		private string _exgNse = "1,NSE,{0},A,cm,fo,cd";
        private string _exgBse = "2,BSE,{0},A,cm,fo,cd";
        private string _exgMcx = "3,MCX,{0},A,0,1,0";
        /// <summary>
        /// Segment names chosen for the exchange being processed in GetExchangesEnd; the value
        /// carries over between loop iterations.
        /// </summary>
        private string[] _seglist;
        /// <summary>
        /// Maps a numeric segment index to its code for GetExchangeSegment; entry 0 is blank, so
        /// real codes start at index 1.
        /// </summary>
        private readonly string[] _segs = new string[] {
        "",
        "nse_eq",
        "nse_fo",
        "ncd_fo",
        "bse_cm",
        "bse_fo",
        "bcd_fo",
        "mcx_fo"
    };

        private static LoginAPiBridge _loginAPiBridge;
        /// <summary>
        /// Built on the first read and returned on every later read.
        /// </summary>
        internal static LoginAPiBridge Instance
        {
            get
            {
                if (_loginAPiBridge == null)
                {
                    _loginAPiBridge = new LoginAPiBridge();
                }
                return _loginAPiBridge;
            }
        }
        public LoginAPiBridge()
        {
            // Both values come from the library's static defaults, so Configuration is the same
            // object that Token adds the Authorization header to, unless a caller replaces it.
            Configuration = UpstoxClient.Client.Configuration.Default;
            ExceptionFactory = UpstoxClient.Client.Configuration.DefaultExceptionFactory;
        }

        public Configuration Configuration { get; set; }
        public ExceptionFactory ExceptionFactory { get; set; }
        /// <summary>
        /// These three lists stay null until Token succeeds.
        /// </summary>
        public List<string> ProductSupported { get; set; }
        public List<string> OrderTypesSupported { get; set; }
        public List<string> _exchanges { get; set; }

        /// <summary>
        /// Only Token is implemented; this member and the other authorize, logout, base path and
        /// token variants throw NotSupportedException.
        /// </summary>
        public void Authorize(string clientId, string redirectUri, string apiVersion, string state = null, string scope = null)
        {
            throw new NotSupportedException();
        }

        public Task AuthorizeAsync(string clientId, string redirectUri, string apiVersion, string state = null, string scope = null)
        {
            throw new NotSupportedException();
        }

        public Task<ApiResponse<object>> AuthorizeAsyncWithHttpInfo(string clientId, string redirectUri, string apiVersion, string state = null, string scope = null)
        {
            throw new NotSupportedException();
        }

        public ApiResponse<object> AuthorizeWithHttpInfo(string clientId, string redirectUri, string apiVersion, string state = null, string scope = null)
        {
            throw new NotSupportedException();
        }

		public string GetBasePath()
        {
            throw new NotSupportedException();
        }

        public LogoutResponse Logout(string apiVersion)
        {
            throw new NotSupportedException();
        }

        public Task<LogoutResponse> LogoutAsync(string apiVersion)
        {
            throw new NotSupportedException();
        }

        public Task<ApiResponse<LogoutResponse>> LogoutAsyncWithHttpInfo(string apiVersion)
        {
            throw new NotSupportedException();
        }

        public ApiResponse<LogoutResponse> LogoutWithHttpInfo(string apiVersion)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Exchanges the authorization code for a token and runs the whole post-login setup in
        /// order. An exception at any step, including profile loading, exchange setup or starting
        /// the socket, sets isLoginSuccess false and returns null, even if the header and the
        /// LoginManager fields were already set.
        /// </summary>
        public TokenResponse Token(string apiVersion, string code = null, string clientId = null, string clientSecret = null, string redirectUri = null, string grantType = null)
        {
            try
            {
                TokenResponse token = loginApi.Token(apiVersion, code, clientId, clientSecret, redirectUri, grantType);

                Logs.Debug("Login response received");
                // The header goes on the shared default configuration, so API clients built on it
                // send this bearer token from now on.
                Configuration.Default.AddDefaultHeader("Authorization", "Bearer " + token.AccessToken);
                LoginManager.AccessToken = token.AccessToken;
                var products = token.Products;
                ProductSupported = products.ConvertAll(product => { return product.ToString(); });
                // OCO is taken out of the supported products; List.Remove drops only the first
                // match.
                if(ProductSupported.Contains("OCO"))
                {
                    ProductSupported.Remove("OCO");
                }
                var OrderTypes = token.OrderTypes;
                OrderTypesSupported = OrderTypes.ConvertAll(orderType => { return orderType.ToString(); });
                // UserName and ClientEntityID both get the user id, while ClientEntityName gets
                // the user name.
                LoginManager.UserName = token.UserId;
                LoginManager.ClientEntityName = token.UserName;
                LoginManager.ClientEntityID = token.UserId;
                LoginManager.CreateAuthKey(token.UserId);
                var exchanges = token.Exchanges;
                _exchanges = exchanges.ConvertAll(exchange => { return exchange.ToString(); });
                UserApiBridge userApiBridge = new UserApiBridge();
                userApiBridge.GetProfile(TradeFactory.apiVersion);
                // This must run after _exchanges is filled above, because GetExchangesEnd reads
                // and extends that list.
                GetExchangesEnd();
                TradeFactory.isLoginSuccess = true;
				MessageLog("Login successfull");
				Logs.Trace("Opened WebSocket connection");
				// Returns at once; the connection runs on a background task.
				WebsocketClientconnection(token.AccessToken);
				return token;
            }
            catch (Exception ex)
            {
                TradeFactory.isLoginSuccess = false;
                Logs.Instance.Debug("Exception occured in login\t"+ ex.ToString());
                return null;
            }

        }

		/// <summary>
		/// Builds the portfolio stream URL and one WebSocketClient that every attempt reuses, then
		/// starts a loop on a background task whose returned task is not awaited. All exceptions
		/// are handled inside the loop.
		/// </summary>
		public void WebsocketClientconnection(string AccessToken)
        {
            string wburi= TradeFactory.GetPortfolioStreamFeedAuthorize(TradeFactory.apiVersion);
			Uri url = new Uri(wburi);
			WebSocketClient client = new WebSocketClient(url, AccessToken);

			Task.Factory.StartNew(async () =>
			{
				Logs.Trace("websocket connection started...");
				// attempt counts consecutive failures; each backoff delay is InitialDelayInSeconds
				// times 2 to the power of attempt.
				int attempt = 0;
				const int MaxRetries = 5;
				const int InitialDelayInSeconds = 2;

				while (attempt < MaxRetries)
				{
					// The start time lets a long-lived connection reset the failure count in the
					// catch below.
					var connectStarted = DateTime.UtcNow;
					try
					{ 
						// This await returns only when the server closes the connection normally;
						// that close is retried as a failed connection is.
						await client.ConnectAndReceiveMessages();
						Logs.Trace("websocket connection successfully!");
						iswebsocketConnectionclosed = false;
						// The thrown exception counts toward MaxRetries like any error, unless the
						// connection lasted over 64 seconds.
						throw new WebSocketException(WebSocketError.ConnectionClosedPrematurely, "websocket connection closed by the server");
					}
					catch (Exception ex)
					{
						// A connection that stayed up longer than 2^5 × 2 = 64 seconds resets the
						// count, so only quick successive failures use up the five tries. Example:
						// a drop after ten minutes gives attempt 1 and a 4-second wait.
						if (DateTime.UtcNow - connectStarted > TimeSpan.FromSeconds(Math.Pow(2, MaxRetries) * InitialDelayInSeconds))
						{
							attempt = 0;
						}
						attempt++;
						// On the fifth consecutive failure, the loop logs the error, warns the
						// user through the UI thread, sets the static flag and ends; it makes no
						// further reconnection attempts.
						if (attempt >= MaxRetries)
						{
							Logs.Error($"websocket connection failed after {attempt} attempts: {ex.Message}");
							Logs.Error($"Maxminum retry {attempt} attempts for websocket reconnection but it failed so we are not going to retry");
							UIThreadSync.Invoke("InvokeNotifyBox", "Warning: Order Updates not receiving live.\nRefresh to see latest position and holdings.");
							iswebsocketConnectionclosed=true;
							return;
						}
						else
						{
							// Attempts 1 to 4 wait 4, 8, 16 and 32 seconds, 60 seconds in all
							// before the loop gives up.
							var delayInSeconds = Math.Pow(2, attempt) * InitialDelayInSeconds;
							Logs.Error($"websocket connection Attempt {attempt} failed. Retrying in {delayInSeconds} seconds...");
							await Task.Delay(TimeSpan.FromSeconds(delayInSeconds));
						}
					}
				}

			});
		}

		public List<string> MessageLogs
        {
            get
            {
                return _messageLogs;
            }
        }
        public event Action<string> OnNewMessage;
        /// <summary>
        /// Ignores null or empty text; anything else gets a prefix of local day-month-year and
        /// hours:minutes:seconds, then a colon and the message.
        /// </summary>
        public void MessageLog(string msg)
        {
            if (string.IsNullOrEmpty(msg))
                return;

            string message = string.Format("{0}: {1}", DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"), msg);

            // The stamped text goes first to the event manager under TRADEMESSAGE, then into the
            // list, then to OnNewMessage subscribers.
            Core.EventManager.Invoke("TRADEMESSAGE", message);
            _messageLogs.Add(message);
            if (OnNewMessage != null)
                OnNewMessage(message);
        }
        public Task<TokenResponse> TokenAsync(string apiVersion, string code = null, string clientId = null, string clientSecret = null, string redirectUri = null, string grantType = null)
        {
            throw new NotSupportedException();
        }

        public Task<ApiResponse<TokenResponse>> TokenAsyncWithHttpInfo(string apiVersion, string code = null, string clientId = null, string clientSecret = null, string redirectUri = null, string grantType = null)
        {
            throw new NotSupportedException();
        }

        public ApiResponse<TokenResponse> TokenWithHttpInfo(string apiVersion, string code = null, string clientId = null, string clientSecret = null, string redirectUri = null, string grantType = null)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Builds exchange descriptors from _exchanges and publishes them to
        /// LoginManager.Exchanges, UC.BrokerMarket and LoginManager.ExchSeg. _exchanges must be
        /// non-null, which Token ensures before calling this.
        /// </summary>
        public void GetExchangesEnd()
        {
            // BFO is always present after this, so the loop below runs at least once and always
            // creates nse and bse entries.
            if (!_exchanges.Contains("BFO"))
            {
                _exchanges.Add("BFO");
            }
            var exchageList = new Dictionary<string, string>(4);

            // The date placeholder gets one year from today, written as yyyyMMdd.
            DateTime today = DateTime.Today;
            today = today.AddYears(1);
            string dtstr = today.ToString("yyyyMMdd");

            // Format the exchanges with the expiration date
            _exgNse = string.Format(_exgNse, dtstr);
            _exgBse = string.Format(_exgBse, dtstr);
            _exgMcx = string.Format(_exgMcx, dtstr);
            // Each exchange whose lowercased name starts with a known prefix sets one slot in its
            // template to 1. The nse and bse entries are rewritten on every pass, so they hold the
            // final templates, while mcx appears only if an exchange starts with mcx. Example:
            // NSE, NFO and BFO give "1,NSE,<date>,A,1,1,cd" and "2,BSE,<date>,A,cm,1,cd".
            _exchanges.ForEach(e => {
                if (e.ToLower().StartsWith("nse")) {
                    _exgNse = _exgNse.Replace("cm", "1");
                }
                else if (e.ToLower().StartsWith("nfo")) {
                    _exgNse = _exgNse.Replace("fo", "1");
                }
                else if (e.ToLower().StartsWith("cds")) {
                    _exgNse = _exgNse.Replace("cd", "1");
                }
                else if (e.ToLower().StartsWith("bse")) {
                    _exgBse = _exgBse.Replace("cm", "1");
                }
                else if (e.ToLower().StartsWith("bfo")) {
                    _exgBse = _exgBse.Replace("fo", "1");
                }
                else if (e.ToLower().StartsWith("bcd")) {
                    _exgBse = _exgBse.Replace("cd", "1");
                }
                else if (e.ToLower().StartsWith("mcx")) {
                    exchageList["mcx"] = _exgMcx;
                }

                exchageList["bse"] = _exgBse;
                exchageList["nse"] = _exgNse;
            });

            // Every value starts with its index, so the sort puts NSE first, then BSE, then MCX.
            exchageList = exchageList.OrderBy(entry => entry.Value).ToDictionary(pair => pair.Key, pair => pair.Value);
            // Slots still holding cm, fo or cd become 0; the example above ends as
            // "1,NSE,<date>,A,1,1,0" and "2,BSE,<date>,A,0,1,0".
            LoginManager.Exchanges = exchageList.Values.Select(e => {
                e = e.Replace("cm", "0");
                e = e.Replace("fo", "0");
                e = e.Replace("cd", "0");
                return e;
            }).ToArray();

            //listbroker market hours
            UC.BrokerMarket = exchageList.Keys.Select(k => {
                // Each key becomes a MarketType number: nse maps to NSE, bse to BSE and mcx to
                // COMM, in the dictionary's key order.
                if (k.Equals("nse"))return (int)MarketType.NSE;
                else if (k.Equals("bse"))return (int)MarketType.BSE;
                else if(k.Equals("mcx"))return (int)MarketType.COMM;
                else return (int)MarketType.FOREX; 
            }).ToList();

            // Called only after UC.BrokerMarket is assigned above.
            UC.DoMarketCheck();
            var exchSeg = new Dictionary<string, string[]>();
            // Parts 4, 5 and 6 of each descriptor are the flags in cm, fo, cd order. The fo flag
            // reads as Derivative for NSE and BSE and as Commodity for MCX, so the example BSE
            // flags 0,1,0 give Derivative, and the fixed MCX flags give Commodity.
            foreach (string exch in LoginManager.Exchanges)
            {
                string[] exchParts = exch.Split(',');
                switch (exchParts[1].ToUpper())
                {
                    case "NSE":
                    case "BSE":
                        {
                            // With all three flags set, break leaves the switch at once; the later
                            // checks exclude one another, so at most one of them matches.
                            if (exchParts[4] == "1" && exchParts[5] == "1" && exchParts[6] == "1")
                            {
                                _seglist = new string[] { "Equity", "Derivative", "Currency" };
                                break;
                            }
                            if (exchParts[4] == "0" && exchParts[5] == "1" && exchParts[6] == "1")
                            {
                                _seglist = new string[] { "Derivative", "Currency" };
                            }
                            if (exchParts[4] == "1" && exchParts[5] == "0" && exchParts[6] == "1")
                            {
                                _seglist = new string[] { "Equity", "Currency" };
                            }
                            if (exchParts[4] == "1" && exchParts[5] == "1" && exchParts[6] == "0")
                            {
                                _seglist = new string[] { "Equity", "Derivative" };
                            }
                            if (exchParts[4] == "1" && exchParts[5] == "0" && exchParts[6] == "0")
                            {
                                _seglist = new string[] { "Equity" };
                            }
                            if (exchParts[4] == "0" && exchParts[5] == "1" && exchParts[6] == "0")
                            {
                                _seglist = new string[] { "Derivative" };
                            }
                            if (exchParts[4] == "0" && exchParts[5] == "0" && exchParts[6] == "1")
                            {
                                _seglist = new string[] { "Currency" };
                            }
                            break;
                        }
                    case "MCX":
                        {
                            if (exchParts[4] == "1" && exchParts[5] == "1" && exchParts[6] == "1")
                            {
                                _seglist = new string[] { "Equity", "Commodity", "Currency" };
                                break;
                            }
                            if (exchParts[4] == "0" && exchParts[5] == "1" && exchParts[6] == "1")
                            {
                                _seglist = new string[] { "Commodity", "Currency" };
                            }
                            if (exchParts[4] == "1" && exchParts[5] == "0" && exchParts[6] == "1")
                            {
                                _seglist = new string[] { "Equity", "Currency" };
                            }
                            if (exchParts[4] == "1" && exchParts[5] == "1" && exchParts[6] == "0")
                            {
                                _seglist = new string[] { "Equity", "Commodity" };
                            }
                            if (exchParts[4] == "1" && exchParts[5] == "0" && exchParts[6] == "0")
                            {
                                _seglist = new string[] { "Equity" };
                            }
                            if (exchParts[4] == "0" && exchParts[5] == "1" && exchParts[6] == "0")
                            {
                                _seglist = new string[] { "Commodity" };
                            }
                            if (exchParts[4] == "0" && exchParts[5] == "0" && exchParts[6] == "1")
                            {
                                _seglist = new string[] { "Currency" };
                            }
                            break;
                        }
                    default:
                        break;
                }

                // The key is the exchange name as written in the descriptor, and the first
                // descriptor for a name wins.
                if (!exchSeg.ContainsKey(exchParts[1]))
                {
                    exchSeg.Add(exchParts[1], _seglist);
                }
            }
            LoginManager.ExchSeg = exchSeg;
            Logs.Instance.Trace("Get exchange details completed.");
        }

        /// <summary>
        /// Returns the code at the index only if _exchanges holds that exact string, since
        /// List.Contains is case-sensitive; an index past the end returns null. Example: 2 gives
        /// "nse_fo" when that string is listed, and null otherwise.
        /// </summary>
        internal string GetExchangeSegment(int segment)
        {
            if (segment >= _segs.Length)
                return null;
            string seg = _segs[segment];
            if (!_exchanges.Contains(seg))
                return null;
            return seg;
        }
    }

    /// <summary>
    /// JSON shape of a token reply for Newtonsoft.Json; the snake_case keys map onto the
    /// properties, and user_id fills ClientId.
    /// </summary>
    public class GetTokenResponse
    {
        // Personal Identifiable Information of the User
        [JsonProperty("email")]
        public string Email { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }

        // Enabled exchanges for trading
        [JsonProperty("exchanges")]
        public List<string> Exchanges { get; set; }

        // Enabled products for tradings
        [JsonProperty("products")]
        public List<string> Products { get; set; }

        // Client Id used by the user
        [JsonProperty("user_id")]
        public string ClientId { get; set; }

        // Enabled Order Types
        [JsonProperty("order_types")]
        public List<string> OrderTypes { get; set; }

        // Access Token
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        // Expiry time of the access token
        [JsonProperty("expiry")]
        public long Expiry { get; set; }
    }
}
