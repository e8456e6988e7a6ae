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
                string cm = "1|1002885|0|RELIANCE|RELIANCE INDUSTRIES LTD|NSE|C|EQ|0|1|XX|0|N|E|1|2885|EQT|1|0|0.05|INE002A01018|EQ|RELIANCE-EQ\r\n";
                Symbols.Symbols.DoInit(new[] { "", cm, "", "" }, 1);
                _loaded = true;
            }
        }
    }

    public class DataTests
    {
        [Fact]
        public void AFeedFrameSetsTheTradedPriceOfItsToken()
        {
            TestMaster.Load();
            // A frame's messages as TcpHandler hands them on (the flag byte removed): 'T' token,
            // time, price in paise, quantity, volume, all int32 little-endian.
            var frame = new MemoryStream();
            frame.WriteByte((byte)'T');
            foreach (int v in new[] { TestMaster.Reliance, 34215, 251025, 10, 5000 })
                frame.Write(BitConverter.GetBytes(v), 0, 4);
            Data.DataParse.PutData(frame.ToArray());

            string ltp = "";
            for (int i = 0; i < 100 && ltp != "2510.25"; i++)
            {
                Thread.Sleep(50);
                ltp = Data.Symbol.Value(TestMaster.Reliance, "SYMBOL_TPRICE");
            }
            Assert.Equal("2510.25", ltp);
            Assert.Equal("5000", Data.Symbol.Value(TestMaster.Reliance, "SYMBOL_TOTVOL"));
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
