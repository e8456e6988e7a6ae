/*
 * Runs a background exchange of sequence numbers over UDP with a fixed local host and port. Once a
 * second, the current counter is sent as 4 big-endian bytes and one reply is read. A reply
 * carrying a different number becomes the counter to send next; the counter changes only this way.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using AppLogs;

namespace Data
{
    public class Init
    {
        private static UdpClient udp;
        private static IPEndPoint ep;

        public static void Start()
        {
            var host = "localhost";
            var port = 9000;
            udp = new UdpClient();
            // After one second with no datagram, Receive throws; the exception is logged and the
            // loop goes on.
            udp.Client.ReceiveTimeout = 1000;
            // Receive overwrites this endpoint with the sender of each reply.
            ep = new IPEndPoint(IPAddress.Any, 0);
            udp.Connect(host, port);
            // As a background thread, it does not keep the process alive at shutdown.
            var th = new Thread(process) { Name = "MDS Thread", IsBackground = true };
            th.Start();
        }

        private static void process()
        {
            // Only the first 4 bytes of this buffer are sent.
            var d = new byte[100];
            var seq = 1;
            while (true)
            {
                // Most significant byte first: a counter of 258 is sent as 0, 0, 1, 2.
                d[0] = (byte)((seq >> 24) & 0xff);
                d[1] = (byte)((seq >> 16) & 0xff);
                d[2] = (byte)((seq >> 8) & 0xff);
                d[3] = (byte)((seq >> 0) & 0xff);
                udp.Send(d, 4);
                try
                {
                    // Receive times out after the send period, so a silent peer only skips one round.
                    var seq1 = GetSeq(udp.Receive(ref ep));
                    if (seq != seq1)
                    {
                        seq = seq1;
                    }
                }
                catch (Exception x)
                {
                    Logs.Write(x);
                }
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Reverses the send encoding, so 0, 0, 1, 2 gives 258. A reply shorter than 4 bytes
        /// throws, and process logs it.
        /// </summary>
        private static int GetSeq(byte[] d)
        {
            var r = 0;
            r += d[0] << 24;
            r += d[1] << 16;
            r += d[2] << 8;
            r += d[3] << 0;
            return r;
        }
    }
}
