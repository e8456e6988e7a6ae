/*
 * Keeps one TCP feed connection alive on a background thread and hands each decoded packet to
 * DataParse.PutData. Start launches DownloadData, which loops: ConnectServer connects and
 * authenticates, then starts the subscribe and heartbeat tasks, and then one length-prefixed
 * packet is read per pass. Any read error, short read or bad length calls Close(true), which
 * cancels the shared token, drops the socket and pauses before the loop reconnects. Stop, called
 * directly or by the OmsLogout event, sets _isDone so every loop exits and Close skips its pause.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AppLogs;
using Core;
using Data;
using Symbols;

#endregion

namespace Net
{
    public class TcpHandler
    {
        #region Declarations

        private TcpClient _tcpClient;

        private NetworkStream _stream;

        /// <summary>
        /// Created on first read of Instance, so the constructor runs only once for the life of
        /// that instance.
        /// </summary>
        private static TcpHandler _instance;

        public static TcpHandler Instance => _instance ?? (_instance = new TcpHandler());

        /// <summary>
        /// Counts connect attempts that threw; it is reset after any attempt that gets through
        /// Connect without an exception.
        /// </summary>
        private int _rep;

        /// <summary>
        /// Host list given to Start; failover reads indexes 0 and 1.
        /// </summary>
        private string[] _ip;

        /// <summary>
        /// Marked volatile because the download thread, the heartbeat task and Close read it while
        /// Stop sets it from another thread.
        /// </summary>
        private volatile bool _isDone;

        /// <summary>
        /// Host currently in use; any ":port" suffix is removed in ConnectServer, which always uses
        /// LoginManager.TcpPort.
        /// </summary>
        private string _cip;

        /// <summary>
        /// Replaced on each successful authentication and shared with DataParse and DataSubscribe,
        /// so one Cancel in Close stops all of their work.
        /// </summary>
        private CancellationTokenSource _cancelTokenSource;

        private Thread _thread;

        #endregion

        private TcpHandler()
        {
            // A logout from the order side stops the feed for good, because Stop sets _isDone.
            EventManager.Add("OmsLogout", o =>
            {
                Logs.Trace("Oms logout triggered");
                Stop();
            });
        }

        public void Start(string[] host)
        {
            _ip = host;
            // The first host becomes both the local current host and LoginManager.CurrentPubIP,
            // which the failover check compares against.
            Logs.Trace($"Current Pub Ip:{_cip = LoginManager.CurrentPubIP = _ip[0]}");

            // A background thread does not keep the process alive at exit, and _thread must be
            // assigned before Start because DownloadData reads it.
            _thread = new Thread(DownloadData) { IsBackground = true };
            _thread.Start();
        }

        public void Stop()
        {
            Logs.Debug("Application shutting down in progress.");
            // Set before Close so that Close returns without its 24-second wait and the loops see
            // the flag.
            _isDone = true;
            Close();
        } //stop all tasks

        #region Tcp 

        /// <summary>
        /// With wait true, the caller is held for 24 seconds after the socket is dropped, unless
        /// Stop has been called; DownloadData uses this as its reconnect delay.
        /// </summary>
        public void Close(bool wait = false)
        {
            try
            {
                LoginManager.IsTcpClientConnect = false;
                // Until a subscription has created the token source, there is nothing to
                // cancel, but the socket is still closed.
                // Cancelling before closing the socket stops the heartbeat, subscribe and parse
                // work that share this token.
                if (_cancelTokenSource != null && !_cancelTokenSource.IsCancellationRequested)
                    _cancelTokenSource.Cancel(false);
                if (_tcpClient != null)
                {
                    _tcpClient.Close();
                    _tcpClient = null;
                    _stream = null;
                    // Only runs when a client existed, so repeated Close calls broadcast the
                    // disconnect once.
                    UIThreadSync.Invoke("BroadCastStatusChanged", false);
                    Logs.Debug("Tcp connection closed.");
                    DataParseSnap.SetDisconnectedTime();
                }
                if (_isDone) return;
                if (wait)
                    Thread.Sleep(TimeSpan.FromSeconds(24));
            }

            catch (Exception ex)
            {
                Logs.Error(ex);
            }
        }

        /// <summary>
        /// Runs as a task until cancellation, socket loss or Stop. Every 2 seconds it writes four
        /// zero bytes, which reads as a zero length prefix, while the stream is writable and the
        /// connection flag is set.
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

                if (!_tcpClient.Connected)
                {
                    Logs.Debug("Heartbeat process closed due to socket disconnect...");
                    return;
                }

                if (_stream != null && _stream.CanWrite && LoginManager.IsTcpClientConnect)
                {
                    _stream.Write(BitConverter.GetBytes(0), 0, 4);
                    _stream.Flush();
                }

                // The delay takes the token, so Close ends the wait at once. The
                // AggregateException from a cancelled wait is swallowed, and the next pass returns
                // on the cancellation check.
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
        /// Returns true only for a connected, authenticated socket, or for one that is already
        /// connected. A failed authentication exits the process or pauses 24 seconds in Close(true)
        /// before returning false.
        /// </summary>
        private bool ConnectServer()
        {
            try
            {
                if (_isDone) return false;
                if (!NetStatus.FeedConnect) return false;

                if (_tcpClient != null && _tcpClient.Connected) return true;
                Logs.Debug("Tcp connection started...");

                _tcpClient = new TcpClient();
                // Both settings come from LoginManager in seconds and kilobytes; for example 30
                // gives a 30000 ms timeout and 64 gives a 65536-byte buffer.
                _tcpClient.ReceiveTimeout = 1000 * LoginManager.TCPReceiveTimeout;
                _tcpClient.ReceiveBufferSize = LoginManager.TCPBufferSize * 1024;

                _tcpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);

                if (_cip.Contains(":"))
                {
                    var strArr = _cip.Split(':'); //split ip and port
                    _cip = strArr[0];
                }

                _tcpClient.Connect(_cip, LoginManager.TcpPort);
                if (_tcpClient.Connected)
                {
                    Logs.Debug("Tcp connected...");
                    _stream = _tcpClient.GetStream();
                    // Subscriptions and the heartbeat start only after the server accepts the
                    // authentication reply.
                    if (DoAuth())
                    {
                        UIThreadSync.Invoke("BroadCastStatusChanged", true);
                        InitiateSubscription();
                    }
                    else
                    {
                        Close(true);
                        return false;
                    }
                }
                // A connect that did not throw clears the failure count, even when Connected is
                // false.
                _rep = 0;
                return _tcpClient.Connected;
            }
            catch (Exception exp)
            {
                Logs.Error(exp);
                _rep++;
                // On the 11th failure in a row, the count resets and the host switches. A
                // configured ISTCPFeedIp wins; otherwise it toggles between the first two hosts,
                // so this branch needs at least two entries in _ip.
                if (_rep > 10)
                {
                    _rep = 0;
                    if (string.IsNullOrEmpty(LoginManager.ISTCPFeedIp))
                    {
                        _cip = LoginManager.CurrentPubIP == _ip[0] ? _ip[1] : _ip[0];
                    }
                    else
                    {
                        _cip = LoginManager.ISTCPFeedIp;
                    }
                    LoginManager.CurrentPubIP = _cip;
                    Logs.Trace($"Current Pub Ip:{_cip}");
                }
            }

            Logs.Debug("Tcp NOT connected...");
            return false;
        }

        /// <summary>
        /// Each pass reads one frame: a 4-byte length in machine byte order, then that many payload
        /// bytes. The first payload byte is a flag, where 1 means LZ4 data starting at offset 1 and
        /// any other value means the rest is raw. If a connect fails, the pass sleeps 24 seconds
        /// and tries again.
        /// </summary>
        private void DownloadData()
        {
            Logs.Debug($"TcpHandler: IsThreadPool Thread?: {_thread.IsThreadPoolThread}");
            while (!_isDone)
            {
                try
                {
                    if (!ConnectServer())
                    {
                        Thread.Sleep(24000);
                        continue;
                    }

                    var lenBuffer = new byte[4];
                    var lenPos = 0;
                    while (lenPos < 4)
                    {
                        var lenR = 0;
                        try
                        {
                            if (_stream.CanRead)
                            {
                                // A read can return fewer bytes than asked for, so the offset
                                // advances until all four bytes have arrived. A return of zero
                                // means the peer closed the connection.
                                lenR = _stream.Read(lenBuffer, lenPos, 4 - lenPos);
                            }
                            else
                            {
                                Logs.Debug("Stream is not readable, so skipped it");
                                Thread.Sleep(1000);
                                // An unreadable stream retries the same offset after one second
                                // instead of failing the frame.
                                continue;
                            }
                            if (lenR <= 0) break;
                        }
                        catch (System.IO.IOException)
                        {
                            Logs.Debug("IO error at length read, resetting connection");
                            // Zeroing the position forces the length check below to treat the IO
                            // error like a closed connection.
                            lenPos = 0;
                            break;
                        }
                        lenPos += lenR;
                    }
                    if (lenPos != 4)
                    {
                        Logs.Debug("Server closed connection - header read");
                        Close(true);
                        continue;
                    }
                    var len = BitConverter.ToInt32(lenBuffer, 0);
                    // Only lengths from 1 to 8192 are accepted. Zero, negative values or a
                    // desynchronised stream cause a reset instead of a huge allocation.
                    if (len <= 0 || len > 8192)
                    {
                        Logs.Debug($"Unusual packet length, resetting connection");
                        Close(true);
                        continue;
                    }

                    lenBuffer = new byte[len];
                    lenPos = 0;
                    while (lenPos < len)
                    {
                        int lenR;
                        try
                        {
                            if (_stream.CanRead)
                            {
                                lenR = _stream.Read(lenBuffer, lenPos, len - lenPos);
                            }
                            else
                            {
                                Logs.Debug("Stream is not readable, so skipped it");
                                Thread.Sleep(1000);
                                continue;
                            }
                        }
                        catch (System.IO.IOException)
                        {
                            Logs.Debug("IO error at payload read, resetting connection");
                            lenPos = 0;
                            break;
                        }
                        if (lenR <= 0)
                            break;
                        lenPos += lenR;
                    }
                    if (lenPos != len)
                    {
                        Logs.Debug("Server closed connection - payload read");
                        Close(true);
                        continue;
                    }
                    // For a 100-byte frame with flag 0, the parser receives the last 99 bytes.
                    // With flag 1, those 99 bytes are decompressed instead.
                    var bar = lenBuffer[0] == 1
                        ? LZ4Compression.Decompress(lenBuffer, 1)
                        : lenBuffer.Skip(1).ToArray();
                    // An empty result is dropped without closing the connection.
                    if (bar.Length == 0)
                    {
                        Logs.Debug("Decompressed length is zero");
                        continue;
                    }
                    Logs.Debug($"Received length: {len}, {bar.Length}");
                    DataParse.PutData(bar);
                }
                catch (SocketException socketEx)
                {
                    Logs.Error(socketEx);
                    Logs.Debug("Socket error, resetting connection");
                    Close(true);
                }
                catch (Exception ex)
                {
                    Logs.Error(ex);
                    Logs.Debug("Unknown error, resetting connection");
                    Close(true);
                }
            }
        }

        /// <summary>
        /// Sends one framed credential and expects a fixed 7-byte reply. A rejected reply, or port
        /// authentication with no access token, ends the application through ExitApplication. IO
        /// problems return false so the caller can close and retry.
        /// </summary>
        private bool DoAuth()
        {
            bool authSuccess;
            try
            {
                var replyLength = 7;
                var authReply = new byte[replyLength];
                var authReplyCount = 0;

                if (LoginManager.IsTCPPortAuth && string.IsNullOrEmpty(LoginManager.AccessToken))
                {
                    this.ExitApplication();
                }

                // Port authentication uses the access token; otherwise the auth key is used, and
                // it is created from the user name when empty.
                var saveMsg = LoginManager.IsTCPPortAuth ? LoginManager.AccessToken : LoginManager.AuthKey;

                if (string.IsNullOrEmpty(saveMsg))
                {
                    LoginManager.CreateAuthKey(LoginManager.UserName);
                    Logs.Debug("AuthKey is null or empty");
                    saveMsg = LoginManager.AuthKey;
                }

                var sendbyte = Encoding.ASCII.GetBytes(saveMsg);
                var finalmsg = new List<byte>();
                // Frame layout: a 4-byte count of the following bytes, two zero bytes, a 2-byte
                // string length, then the ASCII text. A 10-character key gives 2+2+10=14, a prefix
                // of 14 and 18 bytes sent.
                finalmsg.Add(0);
                finalmsg.Add(0);
                finalmsg.AddRange(BitConverter.GetBytes((short)sendbyte.Length));
                finalmsg.AddRange(sendbyte);
                finalmsg.InsertRange(0, BitConverter.GetBytes(finalmsg.Count));
                try
                {
                    _stream.Write(finalmsg.ToArray(), 0, finalmsg.Count);
                }
                catch (Exception ex)
                {
                    Logs.Error(ex);
                    return false;
                }

                while (authReplyCount < replyLength)
                {
                    var read = 0;
                    try
                    {
                        if (_stream.CanRead)
                        {
                            read = _stream.Read(authReply, authReplyCount, replyLength - authReplyCount);
                        }
                        else
                        {
                            Logs.Debug("Stream is not readable, so skipped it");
                        }

                        // A stream that cannot be read leaves read at 0, so this also ends the
                        // loop, and the count check below rejects the short reply.
                        if (read <= 0) break;
                    }
                    catch (System.IO.IOException)
                    {
                        Logs.Debug("Authz: IO error at length read, resetting connection");
                        authReplyCount = 0;
                        return false;
                    }
                    authReplyCount += read;
                }

                if (authReplyCount != replyLength)
                {
                    Logs.Debug("Authz: Server closed connection - header read");
                    return false;
                }

                // Success is decided by the last two of the seven reply bytes only.
                if (authReply[5] == 0x7A
                    && authReply[6] == 0x01)
                {
                    Logs.Debug("Authz: Succeeded");
                    return true;
                }

                Logs.Debug("Authz: Failed");
                this.ExitApplication();
                return false;
            }
            catch (Exception ex)
            {
                Logs.Error(ex);
                authSuccess = false;
            }
            return authSuccess;
        }

        /// <summary>
        /// Logs out, shows a modal error box, then terminates the process with exit code 0, so
        /// nothing after the call runs.
        /// </summary>
        private void ExitApplication()
        {
            WebProcess.Logout();
            ConfirmBox.Show("TCP Port Authentication Failed.\r\nApplication will close", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
            System.Environment.Exit(0);
        }

        private void InitiateSubscription()
        {
            // Sets the flag before the heartbeat starts, because SendHeartbeat writes only while
            // it is true.
            LoginManager.IsTcpClientConnect = true;
            _cancelTokenSource = new CancellationTokenSource();

            DataParse.CancellationTokenSource = _cancelTokenSource; //pass it for Data Parse use
            DataSubscribe.CancellationTokenSource = _cancelTokenSource; //pass it for data subscribe
            // DataSubscribe gets the same client, so its requests go over the socket that
            // DownloadData reads.
            DataSubscribe.SetClientForSubscribe(_tcpClient);

            Task.Factory.StartNew(DoSubscribe, _cancelTokenSource.Token);
            Task.Factory.StartNew(SendHeartbeat, _cancelTokenSource.Token);
        }

        /// <summary>
        /// Runs the watch-list snapshot subscription to completion before the general Subscribe
        /// call, using the same token that Close cancels.
        /// </summary>
        private async void DoSubscribe()
        {
            if (_cancelTokenSource.IsCancellationRequested) return;

            await DataParseSnap.WatchListItemSubscribeWithSnap(_cancelTokenSource);
            DataParseSnap.Subscribe(_cancelTokenSource);
        }

        #endregion
    }
}
