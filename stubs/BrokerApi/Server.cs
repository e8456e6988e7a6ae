// Stand-in for the broker's API server (sign-in, orders, portfolio, funds, market quotes, feed authorization), which is not had here.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BrokerApi
{
    /// <summary>
    /// Answers the broker's REST API on http://127.0.0.1:port/ from what it was sent, kept in
    /// memory by a <see cref="Book"/>. Each route is one line in the constructor: "METHOD /path"
    /// and its handler. Routes added with <see cref="Open"/> need no session; the others need
    /// "Authorization: Bearer token" with a token that the token route gave and logout has not
    /// taken back. Answers are JSON: {"status":"success","data":...}, or an HTTP error status with
    /// {"status":"error","errors":[{"error_code":...,"message":...}]}.
    /// </summary>
    public class Server : IDisposable
    {
        public delegate object Handler(Call call);

        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, Handler> _routes = new Dictionary<string, Handler>();
        private readonly HashSet<string> _open = new HashSet<string>();
        private readonly Book _book;
        private readonly OrderStream _stream;

        public Server(int port, decimal funds)
        {
            BaseUrl = "http://127.0.0.1:" + port;
            _listener.Prefixes.Add(BaseUrl + "/");
            _stream = new OrderStream(code => _book.StreamUser(code));
            _book = new Book(funds, _stream.Url) { OrderChanged = _stream.Send };

            Open("GET /login/authorization/dialog", _book.Dialog);
            Open("POST /login/authorization/token", _book.Token);
            Route("DELETE /logout", _book.Logout);
            Route("GET /user/profile", _book.Profile);
            Route("GET /user/get-funds-and-margin", _book.Funds);
            Route("POST /order/place", _book.Place);
            Route("PUT /order/modify", _book.Modify);
            Route("DELETE /order/cancel", _book.Cancel);
            Route("GET /order/retrieve-all", _book.Orders);
            Route("GET /order/history", _book.History);
            Route("GET /order/trades/get-trades-for-day", _book.Trades);
            Route("GET /market-quote/quotes", _book.Quotes);
            Route("GET /portfolio/short-term-positions", _book.Positions);
            Route("GET /portfolio/long-term-holdings", _book.Holdings);
            Route("PUT /portfolio/convert-position", _book.Convert);
            Route("GET /feed/market-data-feed", _book.MarketDataFeed);
            Route("GET /feed/market-data-feed/authorize", _book.MarketDataFeedAuthorize);
            Route("GET /feed/portfolio-stream-feed", _book.PortfolioStreamFeed);
            Route("GET /feed/portfolio-stream-feed/authorize", _book.PortfolioStreamFeedAuthorize);
        }

        /// <summary>
        /// The address the API answers on, such as http://127.0.0.1:5780 (no trailing slash).
        /// </summary>
        public string BaseUrl { get; private set; }

        public void Route(string route, Handler handler)
        {
            _routes[route] = handler;
        }

        public void Open(string route, Handler handler)
        {
            Route(route, handler);
            _open.Add(route);
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Listen) { IsBackground = true, Name = "BrokerApi" }.Start();
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            int status = 200;
            object body;
            try
            {
                var route = request.HttpMethod + " " + request.Url.AbsolutePath.TrimEnd('/');
                Handler handler;
                if (!_routes.TryGetValue(route, out handler))
                    throw new ApiError(404, "NOT_FOUND", "No such API: " + route);
                var call = new Call(request);
                if (!_open.Contains(route))
                    call.UserId = _book.UserOf(call.Token);
                lock (_book)
                    body = handler(call);
                if (call.Redirect != null)
                {
                    status = 302;
                    response.AddHeader("Location", call.Redirect);
                }
            }
            catch (ApiError error)
            {
                status = error.Status;
                body = new { status = "error", errors = new[] { new { error_code = error.Code, message = error.Message } } };
            }
            catch (Exception ex)
            {
                status = 500;
                body = new { status = "error", errors = new[] { new { error_code = "INTERNAL", message = ex.Message } } };
            }
            try
            {
                var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
                response.StatusCode = status;
                response.ContentType = "application/json";
                response.ContentLength64 = bytes.Length;
                response.OutputStream.Write(bytes, 0, bytes.Length);
                response.Close();
            }
            catch (Exception)
            {
                // the caller went away
            }
        }

        public void Dispose()
        {
            _listener.Close();
            _stream.Dispose();
        }

        /// <summary>
        /// mono BrokerApi.exe [port] [funds]: port defaults to 5780, the opening funds of each
        /// user and segment to 100000. Runs until it is ended.
        /// </summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5780;
            decimal funds = args.Length > 1 ? decimal.Parse(args[1], System.Globalization.CultureInfo.InvariantCulture) : 100000m;
            var server = new Server(port, funds);
            server.Start();
            Console.WriteLine("Broker API stand-in on " + server.BaseUrl);
            Thread.Sleep(Timeout.Infinite);
        }
    }

    /// <summary>
    /// One request as the handlers read it: the query, the form or JSON body, the bearer token and
    /// the signed-in user; a handler sets Redirect to answer 302 with that Location.
    /// </summary>
    public class Call
    {
        public Call(HttpListenerRequest request)
        {
            Query = request.QueryString;
            string text;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                text = reader.ReadToEnd();
            var contentType = request.ContentType ?? "";
            if (contentType.Contains("application/x-www-form-urlencoded"))
                Form = HttpUtility.ParseQueryString(text);
            else if (text.Trim().StartsWith("{"))
                Json = JObject.Parse(text);
            var authorization = request.Headers["Authorization"] ?? "";
            if (authorization.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
                Token = authorization.Substring(7).Trim();
        }

        public NameValueCollection Query { get; private set; }
        public NameValueCollection Form { get; private set; }
        public JObject Json { get; private set; }
        public string Token { get; private set; }
        public string UserId { get; set; }
        public string Redirect { get; set; }

        /// <summary>
        /// A field of the JSON body, or null.
        /// </summary>
        public JToken this[string name]
        {
            get { return Json == null ? null : Json[name]; }
        }
    }

    public class ApiError : Exception
    {
        public ApiError(int status, string code, string message) : base(message)
        {
            Status = status;
            Code = code;
        }

        public int Status { get; private set; }
        public string Code { get; private set; }
    }
}
