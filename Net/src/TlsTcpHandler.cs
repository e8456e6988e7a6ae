/*
 * Keeps one TLS-over-TCP feed connection alive on a background thread. It connects to a chosen
 * host and authenticates with a key, then reads length-prefixed frames and hands each payload to
 * DataParse, decompressing it with LZ4 first when its leading byte is 1. After a successful
 * authentication, a new CancellationTokenSource is shared by the heartbeat task, the subscription
 * task, DataParse and DataSubscribe, so one Close cancels them all. Start must run first because
 * it sets the host list and the current address that ConnectServer reads. After more than ten
 * consecutive connect exceptions the handler switches between the first two hosts, and Stop sets a
 * flag that ends every loop.
 */
using AppLogs;
using Core;
using Symbols;
using System;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Data;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Linq;
using System.Collections.Generic;
using System.IO;

namespace Net
{
    /// <summary>
    /// Only one instance is reachable, through Instance, because the constructor is private.
    /// </summary>
    public class TlsTcpHandler
    {
        TcpClient _tcpClient;
        SslStream _sslStream;

        /// <summary>
        /// Created lazily by the Instance getter on first access.
        /// </summary>
        private static TlsTcpHandler _instance;
        /// <summary>
        /// Counts consecutive exceptions in ConnectServer; it is reset after a connect attempt
        /// completes without throwing, or when it passes 10 and the host is switched.
        /// </summary>
        private int _rep = 0;
        /// <summary>
        /// Host list passed to Start; failover reads indexes 0 and 1, so it needs at least two
        /// entries once more than ten connect errors have occurred.
        /// </summary>
        private string[] _ip;
        /// <summary>
        /// Volatile because the reader thread, the heartbeat task and the expiry loop read it while
        /// Stop writes it from another thread.
        /// </summary>
        private volatile bool _isDone = false;
        /// <summary>
        /// Address used for Connect and as the TLS server name; ConnectServer strips any ":port"
        /// suffix from it in place.
        /// </summary>
        private string _cip;
        /// <summary>
        /// Replaced on each successful authentication and cancelled by Close; it stays null until
        /// the first authentication succeeds.
        /// </summary>
        private CancellationTokenSource _cancelTokenSource;
        /// <summary>
        /// Set by DoAuth and cleared by Close; ConnectServer reuses the existing connection only
        /// while this is true.
        /// </summary>
        bool isAuthSuccess = false;
        Thread _thread;

        /// <summary>
        /// Registers the OmsLogout handler once, since the private constructor runs only once
        /// through Instance; a logout stops the feed for good.
        /// </summary>
        private TlsTcpHandler()
        {
            EventManager.Add("OmsLogout", o =>
            {
                Logs.Trace("Oms logout triggered");
                Stop();
            });
        }

        public static TlsTcpHandler Instance
        {
            get
            {
                return _instance ?? (_instance = new TlsTcpHandler());
            }
        }

        /// <summary>
        /// When ISTCPFeedIp is set, it overrides the host list and CurrentPubIP is left unchanged;
        /// otherwise the first host becomes both the current address and CurrentPubIP.
        /// </summary>
        public void Start(string[] host)
        {
            _ip = host;
            if (string.IsNullOrEmpty(LoginManager.ISTCPFeedIp))
            {
                _cip = LoginManager.CurrentPubIP = _ip[0];
            }
            else
            {
                _cip = LoginManager.ISTCPFeedIp;
            }

            Logs.Trace($"Current Pub Ip:{_cip}");

            // A background thread, so it does not keep the process alive at exit.
            _thread = new Thread(new ThreadStart(DownloadData));
            _thread.IsBackground = true;
            _thread.Start();
        }

        public void Stop()
        {
            Logs.Debug("Application shutting down in progress.");
            // The flag is set before Close so that Close returns without its 24-second wait and
            // every loop exits on its next check.
            _isDone = true;
            Close();
        }

        /// <summary>
        /// Tears down the current connection and cancels the tasks tied to it; with wait true and
        /// not stopping, it sleeps 24 seconds so that callers throttle their reconnect attempts.
        /// </summary>
        public void Close(bool wait = false)
        {
            try
            {
                LoginManager.IsTcpClientConnect = false;
                isAuthSuccess = false;

                // _cancelTokenSource is created only after the first successful authentication;
                // until then there is nothing to cancel, but the socket is still closed.

                if (_cancelTokenSource != null && !_cancelTokenSource.IsCancellationRequested)
                    _cancelTokenSource.Cancel();

                if (_tcpClient != null)
                {
                    _tcpClient.Close();
                    // Both fields are nulled so the heartbeat and the read loops see there is no
                    // stream; ConnectServer then builds a fresh client.
                    _tcpClient = null;
                    _sslStream = null;
                    UIThreadSync.Invoke("BroadCastStatusChanged", false);
                    Logs.Debug("Tls Tcp connection closed.");
                    DataParseSnap.SetDisconnectedTime();
                }

                if (_isDone)
                    return;

                if (wait)
                    Thread.Sleep(TimeSpan.FromSeconds(24));
            }
            catch (Exception e)
            {
                Logs.Error(e);
            }
        }

        /// <summary>
        /// Every 2 seconds it writes four zero bytes, which is a length prefix of 0, while the
        /// stream is writable and IsTcpClientConnect is true. Write errors are ignored; the loop
        /// ends on cancellation, on socket disconnect, or on Stop.
        /// </summary>
        private void SendHeartbeat()
        {
            Logs.Debug("Heartbeat process started...");

            while (!_isDone)
            {
                if (_cancelTokenSource.IsCancellationRequested)
                {
                    Logs.Debug("Heartbeat process closed due to task cancellation...");
                    return;
                }

                if (_tcpClient.Connected == false)
                {
                    Logs.Debug("Heartbeat process closed due to socket disconnect...");
                    return;
                }

                if (_sslStream != null && _sslStream.CanWrite)
                {
                    if (LoginManager.IsTcpClientConnect == true)
                    {
                        try
                        {
                            _sslStream.Write(BitConverter.GetBytes(0), 0, 4);
                            _sslStream.Flush();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                // The delay is tied to the token, so Cancel wakes it at once; Wait then throws
                // AggregateException, which is swallowed, and the next pass sees the cancellation
                // and returns.
                Task task = Task.Delay(TimeSpan.FromSeconds(2), _cancelTokenSource.Token);
                try
                {
                    task.Wait();
                }
                catch (AggregateException)
                {
                }
            }
        }

        /// <summary>
        /// Returns true without reconnecting when the authenticated connection is still usable for
        /// reading and writing. Otherwise it builds a new client, completes the TLS handshake and
        /// DoAuth, and starts the subscription tasks.
        /// </summary>
        private bool ConnectServer()
        {
            try
            {
                if (_isDone)
                    return false;

                if (!NetStatus.FeedConnect)
                    return false;

                if (isAuthSuccess && _tcpClient != null && _tcpClient.Connected
                    && _sslStream != null && _sslStream.CanRead && _sslStream.CanWrite)
                {
                    return true;
                }

                Logs.Debug("Tls Tcp connection started...");
                _tcpClient = new TcpClient();
                // The configured values are in seconds and kilobytes; for example, a timeout of 30
                // becomes 30000 ms and a buffer size of 64 becomes 65536 bytes.
                _tcpClient.ReceiveTimeout = 1000 * LoginManager.TCPReceiveTimeout;
                _tcpClient.ReceiveBufferSize = LoginManager.TCPBufferSize * 1024;
                _tcpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
                if (_cip.Contains(":"))
                {
                    string[] ipport = _cip.Split(':');        // parse ip:port
                    _cip = ipport[0];
                }
                _tcpClient.Connect(_cip, LoginManager.TcpPort);
                if (_tcpClient.Connected)
                {
                    Logs.Debug("Tls Tcp connected...");
                    _sslStream = new SslStream(_tcpClient.GetStream());
                    // Allows TLS 1.2 only, uses the host address as the target name, sends no
                    // client certificates and skips the revocation check.
                    _sslStream.AuthenticateAsClient(_cip, null, SslProtocols.Tls12, false);
                    if (DoAuth())
                    {
                        UIThreadSync.Invoke("BroadCastStatusChanged", true);
                        InitiateSubscription();
                    }
                    else
                    {
                        // A rejected key closes the socket and waits 24 seconds before returning
                        // false; DownloadData then sleeps a further 24 seconds.
                        Close(wait: true);
                        return false;
                    }
                }
                _rep = 0;
                return _tcpClient.Connected;
            }
            catch (Exception e)
            {
                Logs.Error(e);
                // On the 11th consecutive exception the host flips: if CurrentPubIP equals the
                // first host, the second is chosen, otherwise the first.
                if (++_rep > 10)
                {
                    _rep = 0;
                    _cip = LoginManager.CurrentPubIP == _ip[0] ? _ip[1] : _ip[0];
                    LoginManager.CurrentPubIP = _cip;
                    Logs.Trace($"Current Pub Ip:{_cip}");
                }
            }

            Logs.Debug("Tcp NOT connected...");
            return false;
        }

        /// <summary>
        /// Reader loop for the dedicated thread. Each frame is a 4-byte length in the platform's
        /// byte order, followed by a payload whose first byte marks compression. Any read failure
        /// closes the connection and waits before reconnecting.
        /// </summary>
        void DownloadData()
        {
            Logs.Debug($"TlsTcpHandler: IsThreadPool Thread?: {_thread.IsThreadPoolThread}");
            while (!_isDone)
            {
                try
                {
                    // An unavailable or rejected connection waits 24 seconds before the next
                    // attempt.
                    if (!ConnectServer())
                    {
                        Thread.Sleep(24 * 1000);
                        continue;
                    }

                    int lengthSize = sizeof(int);
                    byte[] lenBuffer = new byte[lengthSize];
                    int lenReadCount = 0;
                    while (lenReadCount < lengthSize)
                    {
                        int nCurrentRead = 0;
                        try
                        {
                            if (_sslStream != null && _sslStream.CanRead)
                                nCurrentRead = _sslStream.Read(lenBuffer, lenReadCount, lengthSize - lenReadCount);
                            else
                            {
                                Logs.Debug("Stream is not readable, so skipped it");
                                Thread.Sleep(1000);
                                continue;
                            }

                            // A read of zero bytes means the peer closed the stream, so the header
                            // stays incomplete.
                            if (nCurrentRead <= 0)
                                break;
                        }
                        catch (IOException)
                        {
                            Logs.Trace("IO error at length read, resetting connection");
                            lenReadCount = 0;
                            break;
                        }
                        lenReadCount += nCurrentRead;
                    }
                    // Either an early end of the stream or an IO error leaves the count short of
                    // 4, which triggers a close and a 24-second wait.
                    if (lenReadCount != lengthSize)
                    {
                        Logs.Debug("Server closed connection - header read");
                        Close(true);
                        continue;
                    }

                    int payloadSize = BitConverter.ToInt32(lenBuffer, 0);
                    // Only lengths from 1 to 8192 are accepted; a length of 0 or of 9000 closes
                    // just the socket, so the next ConnectServer call finds it disconnected and
                    // reconnects.
                    if (payloadSize <= 0 || payloadSize > 8192)
                    {
                        Logs.Trace("Unusual packet length, resetting connection");
                        _tcpClient.Close();
                        continue;
                    }

                    byte[] buff = new byte[payloadSize];
                    int buffRead = 0;
                    while (buffRead < payloadSize)
                    {
                        int nCurrentRead;
                        try
                        {
                            if (_sslStream != null && _sslStream.CanRead)
                                nCurrentRead = _sslStream.Read(buff, buffRead, payloadSize - buffRead);
                            else
                            {
                                Logs.Debug("Stream is not readable, so skipped it");
                                Thread.Sleep(1000);
                                continue;
                            }
                        }
                        catch (IOException)
                        {
                            Logs.Trace("IO error at payload read, resetting connection");
                            buffRead = 0;
                            break;
                        }
                        if (nCurrentRead <= 0)
                            break;
                        buffRead += nCurrentRead;
                    }
                    // A short payload is treated like a server close: the frame is dropped and the
                    // connection is reset with a wait.
                    if (buffRead != payloadSize)
                    {
                        Logs.Debug("Server closed connection - payload read");
                        Close(true);
                        continue;
                    }

                    // A flag of 1 means bytes from offset 1 are LZ4-compressed; any other value
                    // passes them through unchanged. A 1-byte payload with flag 0 yields empty
                    // data and is skipped.
                    byte[] data = (buff[0] == 1) ? LZ4Compression.Decompress(buff, 1) : buff.Skip(1).ToArray();
                    if (data.Length == 0)
                    {
                        Logs.Debug("Decompressed length is zero");
                        continue;
                    }
                    Logs.Debug($"Received length: {payloadSize}, {data.Length}");
                    DataParse.PutData(data);
                }
                catch (SocketException ex)
                {
                    Logs.Error(ex);
                    Logs.Trace("Socket error, resetting connection");
                    Close(true);
                }
                catch (Exception ex)
                {
                    Logs.Error(ex);
                    Logs.Trace("Unknown error, resetting connection");
                    Close(true);
                }
            }
        }

        /// <summary>
        /// Sends the key and reads exactly 7 bytes in reply; it returns true only for the expected
        /// reply. Every error returns false, apart from the process exit on a missing access token.
        /// </summary>
        private bool DoAuth()
        {
            try
            {
                int authReceiveLen = 7;
                byte[] strBuilder = new byte[authReceiveLen];
                int buffRead = 0;

                string authKey = LoginManager.IsTCPPortAuth ? LoginManager.AccessToken : LoginManager.AuthKey;
                // Token-based port authentication with no access token cannot proceed, so the
                // application logs out and exits.
                if (LoginManager.IsTCPPortAuth && string.IsNullOrEmpty(LoginManager.AccessToken))
                    ExitApplication();
                // Falls back to a key generated from the user name when none is stored.
                if (string.IsNullOrEmpty(authKey))
                {
                    LoginManager.CreateAuthKey(LoginManager.UserName);
                    authKey = LoginManager.AuthKey;
                    Logs.Debug($"AuthKey is null or empty");
                }
                byte[] bytes = Encoding.ASCII.GetBytes(authKey);
                var lst = new List<byte>();
                lst.Add(0);
                lst.Add(0);
                lst.AddRange(BitConverter.GetBytes((short)bytes.Length));
                lst.AddRange(bytes);
                // Layout is a 4-byte count, two zero bytes, a 2-byte key length, then the ASCII
                // key. For a 10-character key, 2 + 2 + 10 = 14 is prefixed, so 18 bytes are sent.
                lst.InsertRange(0, BitConverter.GetBytes(Convert.ToInt32(lst.Count)));

                try
                {
                    if (_sslStream != null & _sslStream.CanWrite)
                        _sslStream.Write(lst.ToArray(), 0, lst.Count);
                }
                catch (Exception e)
                {
                    Logs.Error(e);
                    return false;
                }
                while (buffRead < authReceiveLen)
                {
                    int nCurrentRead = 0;
                    try
                    {
                        if (_sslStream != null && _sslStream.CanRead)
                            nCurrentRead = _sslStream.Read(strBuilder, buffRead, authReceiveLen - buffRead);
                        else
                            Logs.Debug("Stream is not readable, so skipped it");
                        if (nCurrentRead <= 0)
                            break;
                    }
                    catch (IOException)
                    {
                        Logs.Debug("Authz: IO error at length read, resetting connection");
                        buffRead = 0;
                        return false;
                    }
                    buffRead += nCurrentRead;
                }
                if (buffRead != authReceiveLen)
                {
                    Logs.Debug("Authz: Server closed connection - header read");
                    return false;
                }

                // Authentication succeeds only when the reply bytes at index 5 and 6 equal 122 and
                // 1.
                if (strBuilder[5] == 122 && strBuilder[6] == 1)
                {
                    Logs.Debug("Authz: Succeeded");
                    isAuthSuccess = true;
                    return true;
                }
                Logs.Debug("Authz: Failed");
                return false;
            }
            catch (Exception ex)
            {
                Logs.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Logs out of the web session, shows an error message, then ends the process with exit
        /// code 0.
        /// </summary>
        void ExitApplication()
        {
            WebProcess.Logout();
            ConfirmBox.Show("TCP Port Authentication Failed.\r\nApplication will close",
                 ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
            Environment.Exit(0);
        }

        /// <summary>
        /// Runs once per authenticated connection.
        /// </summary>
        void InitiateSubscription()
        {
            // The connected flag is set before the heartbeat starts, because the heartbeat writes
            // only while this flag is true.
            LoginManager.IsTcpClientConnect = true;
            _cancelTokenSource = new CancellationTokenSource();
            DataParse.CancellationTokenSource = _cancelTokenSource;
            DataSubscribe.CancellationTokenSource = _cancelTokenSource;
            DataSubscribe.SetClientForSubscribe(_tcpClient, _sslStream);
            Task.Factory.StartNew(DoSubscribe, _cancelTokenSource.Token);
            Task.Factory.StartNew(SendHeartbeat, _cancelTokenSource.Token);

            // Only one OMS vendor gets the token-expiry loop.
            if (TradeFactory.OmsVendorInitialized == OmsVendor.Flattrade)
                Task.Factory.StartNew(CheckTokenExpiry);
        }

        /// <summary>
        /// Refreshes the profile once a minute; it takes no cancellation token and stops only when
        /// Stop sets the done flag.
        /// </summary>
        async Task CheckTokenExpiry()
        {
            while (!_isDone)
            {
                Task task = Task.Delay(TimeSpan.FromMinutes(1));
                try
                {
                    await task;
                }
                catch (AggregateException)
                {
                }
                TradeFactory.GetProfile(TradeFactory.apiVersion);
            }
        }

        /// <summary>
        /// Declared async void, so its exceptions are not observed through the task that StartNew
        /// returns.
        /// </summary>
        async void DoSubscribe()
        {
            if (_cancelTokenSource.IsCancellationRequested)
                return;

            // The watch-list snapshot subscription is awaited before the live Subscribe call is
            // made.
            await DataParseSnap.WatchListItemSubscribeWithSnap(_cancelTokenSource);

            DataParseSnap.Subscribe(_cancelTokenSource);
        }
    }
}
