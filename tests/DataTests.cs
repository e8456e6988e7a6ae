using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Core;
using Xunit;

// The parts keep their state in statics (LoginManager, UC, the Symbols master, Store), and a
// test that touches UC first re-reads the user folder under another test's feet: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A small NSE cash master, handed to Symbols as the program hands it the master deltas of
    /// bmserviceMx (cm lines in the master's '|' layout); no market is a broker market, so no
    /// master is downloaded.
    /// </summary>
    static class TestMaster
    {
        public const int Reliance = 1002885;
        public const string Master = "1|1002885|0|RELIANCE|RELIANCE INDUSTRIES LTD|NSE|C|EQ|0|1|XX|0|N|E|1|2885|EQT|1|0|0.05|INE002A01018|EQ|RELIANCE-EQ\r\n";
        static bool _loaded;

        public static void Load()
        {
            lock (typeof(TestMaster))
            {
                if (_loaded) return;
                // What the sign-in sets before any of these parts runs.
                LoginManager.UserProduct = LoginManager.SystemProduct;
                if (LoginManager.Exchanges == null) LoginManager.Exchanges = new[] { "1,NSE,20240315,A,c,f,d" };
                UC.ActiveMarket = new List<int> { 1 };
                UC.SegmentSubscriptionList = new List<int> { 1 };
                Symbols.Symbols.DoInit(new[] { "", Master, "", "" }, 1);
                _loaded = true;
            }
        }
    }

    public class DataTests
    {
        /// <summary>
        /// A frame's messages as TcpHandler hands them on (the flag byte removed), int32
        /// little-endian after the message's letter; waits for the parser's thread.
        /// </summary>
        static string Parse(char message, int[] fields, Func<string> read, string expected)
        {
            var frame = new MemoryStream();
            frame.WriteByte((byte)message);
            foreach (int v in fields)
                frame.Write(BitConverter.GetBytes(v), 0, 4);
            Data.DataParse.PutData(frame.ToArray());
            string got = read();
            for (int i = 0; i < 100 && got != expected; i++)
            {
                Thread.Sleep(50);
                got = read();
            }
            return got;
        }

        [Fact]
        public void AFeedFrameSetsTheTradedPriceOfItsToken()
        {
            TestMaster.Load();
            // 'T': token, time, price in paise, quantity, volume.
            Assert.Equal("2510.25", Parse('T', new[] { TestMaster.Reliance, 34215, 251025, 10, 5000 },
                () => Data.Symbol.Value(TestMaster.Reliance, "SYMBOL_TPRICE"), "2510.25"));
            Assert.Equal("5000", Data.Symbol.Value(TestMaster.Reliance, "SYMBOL_TOTVOL"));
        }

        [Fact]
        public void ADepthFrameFillsTheOpenDepthAndTheBestQuote()
        {
            TestMaster.Load();
            Data.MBP.AddRef(TestMaster.Reliance);
            // 'P': token, time, five bids and five asks as price, quantity, orders, four more ints.
            var fields = new int[36];
            fields[0] = TestMaster.Reliance;
            for (int level = 0; level < 10; level++)
            {
                fields[2 + 3 * level] = (level < 5 ? 250900 - 5 * level : 251000 + 5 * (level - 5));
                fields[3 + 3 * level] = 100 + level;
                fields[4 + 3 * level] = 1 + level;
            }
            Assert.Equal("2508.95", Parse('P', fields, () => Data.MBP.Value(TestMaster.Reliance, 1, "MBIDPRICE"), "2508.95"));
            Assert.Equal("2510.05", Data.MBP.Value(TestMaster.Reliance, 1, "MASKPRICE"));
            Assert.Equal("2509.00", Data.Symbol.Value(TestMaster.Reliance, "SYMBOL_BID"));
            Assert.Equal("105", Data.Symbol.Value(TestMaster.Reliance, "SYMBOL_ASKQTY"));
            Data.MBP.ReleaseRef(TestMaster.Reliance);
        }

        [Fact]
        public void TheOpenWatchListIsSubscribedWithItsSnapshotFirst()
        {
            TestMaster.Load();
            WL.WList.AddWL("DataTests");
            WL.WList.UpdateWLItems("DataTests", new List<int> { TestMaster.Reliance });
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            using (var client = new TcpClient())
            {
                client.Connect(IPAddress.Loopback, ((IPEndPoint)server.LocalEndpoint).Port);
                Symbols.DataSubscribe.SetClientForSubscribe(client);
                using (var peer = server.AcceptTcpClient())
                {
                    peer.ReceiveTimeout = 5000;
                    Data.DataParseSnap.WatchListItemSubscribeWithSnap(new CancellationTokenSource()).Wait();
                    // [int32 length][0][type, no flag bits: subscribe with snapshot][uint16 count][tokens]
                    var got = new byte[12];
                    for (int n = 0; n < got.Length;) n += peer.GetStream().Read(got, n, got.Length - n);
                    Assert.Equal(8, BitConverter.ToInt32(got, 0));
                    Assert.Equal((byte)Symbols.PacketType.Detail, got[5]);
                    Assert.Equal(1, BitConverter.ToUInt16(got, 6));
                    Assert.Equal(TestMaster.Reliance, BitConverter.ToInt32(got, 8));
                }
            }
            server.Stop();
        }
    }
}
