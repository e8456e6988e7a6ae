/*
 * Runs the feed's TCP handler against a loopback listener that plays the feed. The handler
 * connects out to the listener's port and sends its authentication frame. The listener answers,
 * then sends two trade messages, one raw and one LZ4-packed. Send and Trade build the frames, Read
 * takes exact byte counts off the socket, and TradedPrice polls the symbol store until the parsed
 * price shows, so 252050 must come back as "2520.50".
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Core;
using K4os.Compression.LZ4;
using Xunit;

namespace Tests
{
    public class NetTests
    {
        static byte[] Read(Stream stream, int count)
        {
            var data = new byte[count];
            // Stream.Read may return fewer bytes than asked, so the loop keeps reading until all
            // count bytes are in.
            for (int n = 0; n < count;) n += stream.Read(data, n, count - n);
            return data;
        }

        /// <summary>A frame as the feed sends it: [int32 length][flag][payload].</summary>
        static void Send(Stream stream, byte flag, byte[] payload)
        {
            // The length counts the flag byte too: a Trade payload of 21 bytes (the 'T' and five
            // int32 values) gets a length of 22.
            stream.Write(BitConverter.GetBytes(payload.Length + 1), 0, 4);
            stream.WriteByte(flag);
            stream.Write(payload, 0, payload.Length);
        }

        static byte[] Trade(int price)
        {
            var message = new MemoryStream();
            message.WriteByte((byte)'T');
            foreach (int v in new[] { TestMaster.Reliance, 34215, price, 10, 5000 })
                message.Write(BitConverter.GetBytes(v), 0, 4);
            return message.ToArray();
        }

        static string TradedPrice(string expected)
        {
            string got = null;
            // Polls up to 100 times, 50 ms apart, and returns the last value read, so a failing
            // assert shows the price actually reached.
            for (int i = 0; i < 100 && (got = Data.Symbol.Value(TestMaster.Reliance, "SYMBOL_TPRICE")) != expected; i++)
                Thread.Sleep(50);
            return got;
        }

        [Fact]
        public void TcpHandlerAuthenticatesAndHandsRawAndLZ4FramesToTheParser()
        {
            TestMaster.Load();
            UIThreadSync.Init(); // as the program's start does, before the feed starts
            LoginManager.UserName = "NETTEST";
            var feed = new TcpListener(IPAddress.Loopback, 0);
            feed.Start();
            // Port 0 lets the system pick a free port, and the handler is pointed at that port.
            LoginManager.TcpPort = ((IPEndPoint)feed.LocalEndpoint).Port;
            Net.TcpHandler.Instance.Start(new[] { "127.0.0.1" });
            try
            {
                var accept = feed.AcceptTcpClientAsync();
                Assert.True(accept.Wait(10000));
                using (var peer = accept.Result)
                {
                    var stream = peer.GetStream();
                    stream.ReadTimeout = 10000;
                    // [int32 length][0][0][int16 n][n ASCII]: the key made from the user name
                    int length = BitConverter.ToInt32(Read(stream, 4), 0);
                    byte[] auth = Read(stream, length);
                    Assert.Equal(length - 4, BitConverter.ToInt16(auth, 2));
                    // A length above 4 means the key carries at least one byte.
                    Assert.True(length > 4);
                    stream.Write(new byte[] { 3, 0, 0, 0, 0, 0x7A, 1 }, 0, 7);

                    Send(stream, 0, Trade(252050));
                    Assert.Equal("2520.50", TradedPrice("2520.50"));

                    byte[] plain = Trade(253075);
                    var packed = new byte[LZ4Codec.MaximumOutputSize(plain.Length)];
                    // The buffer is cut to the encoded size so the frame's length prefix covers
                    // only the packed bytes.
                    Array.Resize(ref packed, LZ4Codec.Encode(plain, 0, plain.Length, packed, 0, packed.Length));
                    Send(stream, 1, packed);
                    Assert.Equal("2530.75", TradedPrice("2530.75"));
                }
            }
            finally
            {
                Net.TcpHandler.Instance.Stop();
                feed.Stop();
            }
        }
    }
}
