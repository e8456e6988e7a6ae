/*
 * Sends market-data subscription requests to a server over two channels. One is HTTPS calls on a
 * shared HttpClient whose auth headers come from LoginManager when the type initializes. The other
 * is length-prefixed binary packets written to a plain or SSL TCP stream that the caller first
 * hands over through SetClientForSubscribe. The HTTP methods either put tokens or index names in
 * the URL or post them as JSON; they also fetch LZ4-compressed snapshots and read or edit named
 * watchlists. Most failures are logged and swallowed, so callers see them only as empty or null
 * results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AppLogs;
using Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Symbols
{
    /// <summary>
    /// All state is static, so every caller in the process shares one TCP connection and one set of
    /// HTTP default headers.
    /// </summary>
    public class DataSubscribe
    {
        /// <summary>
        /// Used by every HTTP call here; its default headers carry the X-Authz and Bearer
        /// credentials, so a header change made in CreateAuthToken applies to all later requests.
        /// </summary>
        private static readonly HttpClient HttpClient;
        private static readonly string ApiServer;
        /// <summary>
        /// Copied once at type initialization, so URLs built here never see later changes to
        /// LoginManager.UserName.
        /// </summary>
        private static readonly string UserName;
        /// <summary>
        /// Gate for Subscribe and GetSnapData: when it is null or already cancelled they return
        /// before sending anything, and its token also aborts an in-flight Subscribe post.
        /// </summary>
        public static CancellationTokenSource CancellationTokenSource { get; set; }

        private static TcpClient _client;
        private static NetworkStream _stream;
        private static SslStream _sslStream;
        /// <summary>
        /// Read once at type initialization and decides whether TCP packets go to _sslStream or
        /// _stream, so the caller must use the SetClientForSubscribe overload that matches it.
        /// </summary>
        private static bool _isSslClient;
        private static object writeLock;

        static DataSubscribe()
        {
            writeLock = new object();
            HttpClient = new HttpClient();

            // In NAUTH mode neither header is added, even when a key or token is present.
            if (!string.IsNullOrEmpty(LoginManager.AuthKey) && LoginManager.MxdsAuth.ToUpper() != "NAUTH")
            {
                HttpClient.DefaultRequestHeaders.Add("X-Authz", LoginManager.AuthKey);  // for authz style
            }

            if (!string.IsNullOrEmpty(LoginManager.DartsToken) && LoginManager.MxdsAuth.ToUpper() != "NAUTH")
            {
                HttpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + LoginManager.DartsToken);
            }

            ApiServer = LoginManager.CurrentPubIP;
            UserName = LoginManager.UserName;
            _isSslClient = LoginManager.IsTCPStreamonSSL;
        }

        /// <summary>
        /// Plain-TCP path: caches the client's NetworkStream, which the TCP methods write to when
        /// _isSslClient is false.
        /// </summary>
        public static void SetClientForSubscribe(TcpClient client)
        {
            _client = client;
            _stream = _client.GetStream();
        }

        /// <summary>
        /// SSL path: keeps the supplied SslStream, which the TCP methods write to when _isSslClient
        /// is true.
        /// </summary>
        public static void SetClientForSubscribe(TcpClient client, SslStream stream)
        {
            _client = client;
            _sslStream = stream;
        }

        /// <summary>
        /// Downloads a fresh authz key for UserName and stores it in LoginManager.AuthKey; if the
        /// download throws, the key becomes empty and the existing X-Authz header is left as it
        /// was.
        /// </summary>
        public static void CreateAuthToken()
        {
            var url = $"https://{LoginManager.CurrentPubIP}/api/authzgen/{UserName}";
            string response;
            using (var client = new CWC())
            {
                try
                {
                    response = client.DownloadString(new Uri(url));
                }
                catch (Exception ex)
                {
                    Logs.Instance.Error(ex);
                    response = "";
                }
            }

            LoginManager.AuthKey = response;

            if (!string.IsNullOrEmpty(response) && LoginManager.MxdsAuth.ToUpper() != "NAUTH")
            {
                // Remove comes before Add because Add on a header name that already exists appends
                // a second value instead of replacing the first.
                HttpClient.DefaultRequestHeaders.Remove("X-Authz");
                HttpClient.DefaultRequestHeaders.Add("X-Authz", response);  // for authz style
            }
        }

        /// <summary>
        /// Posts a request with no body whose URL carries the action, user, key and token; for
        /// example isSub true, key "K" and token "5" give /api/Stream/SUB/{UserName}/K/5.
        /// </summary>
        public static async Task Subscribe(string token, string key, bool isSub)
        {
            var url = $"https://{LoginManager.CurrentPubIP}/api/Stream/{(isSub ? "SUB" : "UNSUB")}/{UserName}/{key}/{token}";
            try
            {
                if (CancellationTokenSource == null || CancellationTokenSource.IsCancellationRequested) return;
                await HttpClient.SendAsync(new HttpRequestMessage(HttpMethod.Post, url), CancellationTokenSource.Token);
            }
            catch (Exception ex)
            {
                // A cancellation through the token arrives here as an exception and is only
                // logged.
                Logs.Instance.Error(ex);
            }
        }

        public static async Task Subscribe(List<int> tokens, string key, bool isSub)
        {
            
        }

        /// <summary>
        /// Posts the whole token list as a JSON array to /api/{key}; isSub only changes the log
        /// text.
        /// </summary>
        public static async Task SubscribeWithSnap(List<int> tokens, string key, bool isSub)
        {
            if (tokens == null) return;
            Logs.Instance.Trace("{1} {2} (with snapshot): Token count: {0}", tokens.Count, key,
                isSub ? "Subscribe" : "Unsubscribe");
            var url = $"https://{LoginManager.CurrentPubIP}/api/{key}";
            await PostUrl(tokens, url);
        }

        /// <summary>
        /// Serializes the tokens as a JSON array such as [101,202] and posts it. The response is
        /// never read, so error status codes pass silently and only thrown exceptions are logged.
        /// </summary>
        private static async Task PostUrl(List<int> tokens, string url)
        {
            try
            {
                var jsonString = JsonConvert.SerializeObject(tokens);
                var response = await HttpClient.PostAsync(url, new StringContent(jsonString, Encoding.UTF8, "application/json"));
            }
            catch (AggregateException ex)
            {
                Logs.Instance.Error(ex);
            }
            catch (Exception ex)
            {
                Logs.Instance.Error(ex);
            }
        }

        public static async Task IndexSubscribe(List<string> nameList, bool isSub)
        {
            // A null or empty list returns before any request; otherwise the count is logged even
            // when the post failed.
            if (nameList == null || nameList.Count <= 0) return;
            var url = $"https://{LoginManager.CurrentPubIP}/api/Stream/{(isSub ? "SUB" : "UNSUB")}/{UserName}/Indices";
            try
            {
                var jsonString = JsonConvert.SerializeObject(nameList);
                var response = await HttpClient.PostAsync(url, new StringContent(jsonString, Encoding.UTF8, "application/json"));
            }
            catch (Exception ex)
            {
                Logs.Instance.Error(ex);
            }
            Logs.Instance.Info("Index subscribe: Index count: {0}", nameList.Count);
        }

        /// <summary>
        /// Names a single index in the URL with no body; ConfigureAwait(false) lets the
        /// continuation resume off the caller's context.
        /// </summary>
        private static async Task IndexSubscribe(string name, bool isSub)
        {
            var url = $"https://{LoginManager.CurrentPubIP}/api/Stream/{(isSub ? "SUB" : "UNSUB")}/{UserName}/Indices/{name}";
            try
            {
                await HttpClient.SendAsync(new HttpRequestMessage(HttpMethod.Post, url)).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Logs.Instance.Error(ex);
            }
        }

        /// <summary>
        /// Sends two TCP packets with a snapshot requested, Refs first and then Trade; SubscribeTcp
        /// writes before its first await, so the Refs bytes reach the stream first.
        /// </summary>
        public static async Task OnDemandTokenSubscribe(List<int> tokens, bool isSub)
        {
            if (tokens == null || tokens.Count <= 0) return;
            try
            {
                SubscribeTcp(tokens, isSub, PacketType.Refs, true);
                SubscribeTcp(tokens, isSub, PacketType.Trade, true);
            }
            catch (Exception ex)
            {
                Logs.Instance.Error(ex);
            }
        }

        /// <summary>
        /// Posts tokens to /api/refs/{key} and returns the snapshot as text. A non-200 status, an
        /// empty body or any exception yields an empty string. tokens.Count is read before the try,
        /// so a null list throws to the caller.
        /// </summary>
        public static async Task<string> GetSnapData(List<int> tokens, string key)
        {
            Logs.Instance.Info("Snap Request: {1}, Token count: {0}", tokens.Count, key);
            var url = $"https://{LoginManager.CurrentPubIP}/api/refs/{key}";
            try
            {
                if (CancellationTokenSource == null || CancellationTokenSource.IsCancellationRequested) return "'";
                var jsonString = JsonConvert.SerializeObject(tokens);
                var response = await HttpClient.PostAsync(url, new StringContent(jsonString, Encoding.UTF8, "application/json"));
                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    Logs.Instance.Info("No snapshot: {0}, response status code: {1}", url, response.StatusCode);
                    return "";
                }
                byte[] byteArray = await response.Content.ReadAsByteArrayAsync();
                if (byteArray.Length <= 0)
                    return "";
                Logs.Instance.Info("Received snapshot length(compressed): {0}", byteArray.Length);
                // The body goes to LZ4Compression.Decompress and the result is decoded as ASCII,
                // which turns any byte above 127 into '?'.
                var data = LZ4Compression.Decompress(byteArray, 0);
                return Encoding.ASCII.GetString(data);
            }
            catch (Exception ex)
            {
                Logs.Instance.Error(ex);
                return "";
            }
        }

        /// <summary>
        /// Synchronous call that reads the CM token list from the first CFSIPs entry, using
        /// LoginManager.HttpProtocal rather than a fixed https scheme.
        /// </summary>
        public static List<int> GetCommonWatchList()
        {
            Logs.Info("Common Watchlist Request:");
            var url = $"{LoginManager.HttpProtocal}{LoginManager.CFSIPs[0]}/api/Watch/{UserName}/Tokens/CM?format=json";
            Logs.Debug("get common watchlist url:\t" + url);
            List<int> scripAllTapeName = new List<int>();
            try
            {
                using (var client = new CWC())
                {
                    // Expects a JSON array of objects, and each object adds at most its "Token"
                    // value. For example, [{"Token":"22"},{"Token":"x"}] yields [22], because "x"
                    // fails to parse, leaves 0 and is skipped. A non-object element makes the cast
                    // throw, and the method then returns null.
                    foreach (var jToken in JArray.Parse(client.DownloadString(new Uri(url))))
                    {
                        foreach(var jProperty1 in (JObject)jToken)
                        {
                            if (jProperty1.Key != "Token") continue;
                            int token;
                            int.TryParse((string)jProperty1.Value, out token);
                            // Either break leaves the current object as soon as its Token property
                            // is found, whether or not the value was kept.
                            if (token <= 0) break;
                            scripAllTapeName.Add(token);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Instance.Error(ex);
                return null;
            }
            return scripAllTapeName;
        }

        /// <summary>
        /// Posts the tokens to the AddScrips endpoint for the named watchlist; a null list is
        /// ignored, but an empty one is still posted.
        /// </summary>
        public static async Task AddScripWatchList(List<int> tokens, string watchName)
        {
            if (tokens == null) return;
            Logs.Instance.Info("{1} WatchList added Token count: {0}", tokens.Count, watchName);
            var url = $"{LoginManager.HttpProtocal}{LoginManager.CurrentPubIP}/api/Watch/{UserName}/AddScrips/{watchName}";
            await PostUrl(tokens, url);
        }

        /// <summary>
        /// Mirror of AddScripWatchList that targets the RemoveScrips endpoint.
        /// </summary>
        public static async Task RemoveScripWatchList(List<int> tokens, string watchName)
        {
            if (tokens == null) return;
            Logs.Instance.Info("{1} WatchList Removed Token count: {0}", tokens.Count, watchName);
            var url = $"{LoginManager.HttpProtocal}{LoginManager.CurrentPubIP}/api/Watch/{UserName}/RemoveScrips/{watchName}";
            await PostUrl(tokens, url);
        }

        /// <summary>
        /// Builds the same packet as SubscribeTcp and honours isSub and isSnapNeeded the same way,
        /// but writes and flushes synchronously.
        /// </summary>
        public static void SubscribeOnlySnapTcp(List<int> tokens, bool isSub, PacketType type, bool isSnapNeeded)
        {
            try
            {
                // Layout before the prefix: a zero byte, a flags byte, a ushort token count, then
                // each token as a 4-byte int, all in machine byte order through BitConverter. For
                // two tokens that is 1+1+2+8 = 12 bytes; the int 12 is then inserted in front,
                // giving 16 bytes on the wire, since the prefix counts only what follows it.
                List<byte> buffer = new List<byte>();
                buffer.Add(0);
                int subType = (int)type;
                // Bit 0x80 marks unsubscribe and 0x40 marks no snapshot; the PacketType value sits
                // in the low bits, and the result is cast to a single byte.
                if (!isSub)
                    subType |= 0x80;
                if (!isSnapNeeded)
                    subType |= 0x40;
                buffer.Add((byte)subType);
                buffer.AddRange(BitConverter.GetBytes((ushort)tokens.Count));
                foreach (int token in tokens)
                    buffer.AddRange(BitConverter.GetBytes(token));
                int bufferLen = buffer.Count;
                buffer.InsertRange(0, BitConverter.GetBytes(bufferLen));

                // When the chosen stream is null or not writable nothing is sent, yet the log line
                // below still runs.
                if (_isSslClient)
                {
                    if (_sslStream != null)
                    {
                        if (_sslStream.CanWrite)
                        {
                            _sslStream.Write(buffer.ToArray(), 0, buffer.Count);
                            _sslStream.Flush();
                        }
                    }
                }
                else
                {
                    if (_stream != null)
                    {
                        if (_stream.CanWrite)
                        {
                            _stream.Write(buffer.ToArray(), 0, buffer.Count);
                            _stream.Flush();
                        }
                    }
                }
                // The token list itself is logged only below 300 entries, which keeps log lines
                // bounded.
                if (tokens.Count < 300)
                    Logs.Info("TCP Doing snapshot of: Token count of " + tokens.Count + " for type " + type + " Tokens: " +
                        string.Join(",", tokens.ToArray()));
                else
                    Logs.Info("TCP Doing snapshot of: Token count of " + tokens.Count + " for type " + type);
            }
            catch (Exception ex)
            {
                Logs.Instance.Error(ex);
            }
        }

        /// <summary>
        /// Async form used by OnDemandTokenSubscribe; the write itself is synchronous and only the
        /// flush is awaited.
        /// </summary>
        public static async Task SubscribeTcp(List<int> tokens, bool isSub, PacketType type, bool isSnapNeeded)
        {
            try
            {
                List<byte> buffer = new List<byte>();
                buffer.Add(0);
                int subType = (int)type;
                if (!isSub)
                    subType |= 0x80;
                if (!isSnapNeeded)
                    subType |= 0x40;
                buffer.Add((byte)subType);
                buffer.AddRange(BitConverter.GetBytes((ushort)tokens.Count));
                foreach (int token in tokens)
                    buffer.AddRange(BitConverter.GetBytes(token));
                int bufferLen = buffer.Count;
                buffer.InsertRange(0, BitConverter.GetBytes(bufferLen));

                if (_isSslClient)
                {
                    if (_sslStream != null)
                    {
                        if (_sslStream.CanWrite)
                        {
                            _sslStream.Write(buffer.ToArray(), 0, buffer.Count);
                            await _sslStream.FlushAsync();
                        }
                    }
                }
                else
                {
                    if (_stream != null)
                    {
                        if (_stream.CanWrite)
                        {
                            _stream.Write(buffer.ToArray(), 0, buffer.Count);
                            await _stream.FlushAsync();
                        }
                    }
                }
                if (tokens.Count < 300)
                    Logs.Info("TCP doing " + (isSub ? "subscription" : "unsubscription") + " of : Token count of " + tokens.Count + " for type " + type + " Tokens: " +
                        string.Join(",", tokens.ToArray()));
                else
                    Logs.Info("TCP doing " + (isSub ? "subscription" : "unsubscription") + " of : Token count of " + tokens.Count + " for type " + type);
            }
            catch (Exception ex)
            {
                Logs.Instance.Error(ex);
            }
        }

        /// <summary>
        /// Sends indices as one ASCII string joined with "|", led by its character length as a
        /// 2-byte short in place of a count. For example, ["A","B"] gives "A|B" of length 3, so the
        /// body is 0, flags, the length 3 as two bytes, then 'A', '|', 'B', which is 7 bytes, and
        /// the prefix holds 7.
        /// </summary>
        public static async Task IndexSubscribeTcp(List<string> indices, bool isSub, PacketType type, bool isSnapNeeded)
        {
            try
            {
                List<byte> buffer = new List<byte>();
                StringBuilder indexStr = new StringBuilder();
                buffer.Add(0);
                int subType = (int)type;
                if (!isSub)
                    subType |= 0x80;
                if (!isSnapNeeded)
                    subType |= 0x40;
                buffer.Add((byte)subType);
                foreach (var index in indices)
                {
                    indexStr.Append(index);
                    if (index != indices[indices.Count - 1])
                        indexStr.Append("|");
                    continue;
                }
                string temp = indexStr.ToString();
                buffer.AddRange(BitConverter.GetBytes((short)temp.Length));
                buffer.AddRange(Encoding.ASCII.GetBytes(temp));
                int bufferLen = buffer.Count;
                buffer.InsertRange(0, BitConverter.GetBytes(bufferLen));

                // Uses the same stream choice as SubscribeTcp, so a missing or unwritable stream
                // again sends nothing while the log still runs.
                if (_isSslClient)
                {
                    if (_sslStream != null)
                    {
                        if (_sslStream.CanWrite)
                        {
                            _sslStream.Write(buffer.ToArray(), 0, buffer.Count);
                            await _sslStream.FlushAsync();
                        }
                    }
                }
                else
                {
                    if (_stream != null)
                    {
                        if (_stream.CanWrite)
                        {
                            _stream.Write(buffer.ToArray(), 0, buffer.Count);
                            await _stream.FlushAsync();
                        }
                    }
                }
                
                // Unlike the token packets, every index name is logged whatever the list length.
                Logs.Info("TCP Doing" + (isSub ? "Subscribed" : "Unsubscribed") + " of : Indices count of " + indices.Count + " for type " + type + " Tokens: " +
                    string.Join(",", indices.ToArray()));
            }
            catch (Exception ex)
            {
                Logs.Instance.Error(ex);
            }
        }
    }
}
