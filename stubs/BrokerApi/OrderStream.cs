// Stand-in for the broker's portfolio stream (order updates over a WebSocket), which is not had here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace BrokerApi
{
    /// <summary>
    /// The portfolio stream: a WebSocket server on a free port of this machine, a plain TCP
    /// listener with the WebSocket handshake, since Mono's HttpListener takes no WebSocket. A
    /// client opens the address the stream's authorization gave, whose code names the
    /// user (Book.StreamUser); each change of one of that user's orders is then sent to it as
    /// one text message, the order's JSON.
    /// </summary>
    public class OrderStream : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Func<string, string> _userOf;
        private readonly List<KeyValuePair<string, Stream>> _clients = new List<KeyValuePair<string, Stream>>();

        /// <param name="userOf">the user a code of the address names, or null</param>
        public OrderStream(Func<string, string> userOf)
        {
            _userOf = userOf;
            _listener.Start();
            Url = "ws://127.0.0.1:" + ((IPEndPoint) _listener.LocalEndpoint).Port;
            new Thread(Listen) { IsBackground = true, Name = "OrderStream" }.Start();
        }

        /// <summary>
        /// The address the stream answers on, such as ws://127.0.0.1:40123 (no trailing slash).
        /// </summary>
        public string Url { get; private set; }

        private void Listen()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Handshake(client));
            }
        }

        /// <summary>
        /// Reads the upgrade request and answers 101 with the key's accept value (RFC 6455), or
        /// 401 when its code names no user.
        /// </summary>
        private void Handshake(TcpClient client)
        {
            var stream = client.GetStream();
            var lines = new List<string>();
            var line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0)
            {
                if (b == '\n')
                {
                    if (line.ToString().TrimEnd('\r') == "") break;
                    lines.Add(line.ToString().TrimEnd('\r'));
                    line.Clear();
                }
                else line.Append((char) b);
            }
            string key = null, code = null;
            if (lines.Count > 0)
            {
                var target = lines[0].Split(' ');
                var query = target.Length > 1 && target[1].Contains("?") ? target[1].Substring(target[1].IndexOf('?') + 1) : "";
                code = System.Web.HttpUtility.ParseQueryString(query)["code"];
            }
            foreach (var header in lines)
                if (header.StartsWith("Sec-WebSocket-Key:", StringComparison.OrdinalIgnoreCase))
                    key = header.Substring(18).Trim();
            var user = code == null ? null : _userOf(code);
            string answer;
            if (key == null || user == null)
                answer = "HTTP/1.1 401 Unauthorized\r\nContent-Length: 0\r\nConnection: close\r\n\r\n";
            else
            {
                string accept;
                using (var sha1 = SHA1.Create())
                    accept = Convert.ToBase64String(sha1.ComputeHash(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
                answer = "HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n";
            }
            var bytes = Encoding.ASCII.GetBytes(answer);
            stream.Write(bytes, 0, bytes.Length);
            if (user == null)
                client.Close();
            else
                lock (_clients)
                    _clients.Add(new KeyValuePair<string, Stream>(user, stream));
        }

        /// <summary>
        /// Sends text to every open socket of user as one unmasked text frame; a socket that
        /// fails is dropped.
        /// </summary>
        public void Send(string user, string text)
        {
            var payload = Encoding.UTF8.GetBytes(text);
            var frame = new MemoryStream();
            frame.WriteByte(0x81);
            if (payload.Length < 126)
                frame.WriteByte((byte) payload.Length);
            else if (payload.Length <= ushort.MaxValue)
            {
                frame.WriteByte(126);
                frame.WriteByte((byte) (payload.Length >> 8));
                frame.WriteByte((byte) payload.Length);
            }
            else
            {
                frame.WriteByte(127);
                for (int shift = 56; shift >= 0; shift -= 8)
                    frame.WriteByte((byte) ((long) payload.Length >> shift));
            }
            frame.Write(payload, 0, payload.Length);
            var bytes = frame.ToArray();
            lock (_clients)
                _clients.RemoveAll(client =>
                {
                    if (client.Key != user) return false;
                    try
                    {
                        client.Value.Write(bytes, 0, bytes.Length);
                        return false;
                    }
                    catch (Exception)
                    {
                        return true;
                    }
                });
        }

        public void Dispose()
        {
            _listener.Stop();
            lock (_clients)
                foreach (var client in _clients)
                    client.Value.Close();
        }
    }
}
