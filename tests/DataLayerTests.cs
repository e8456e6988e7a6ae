using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AppLogs;
using Core;
using K4os.Compression.LZ4;
using Symbols;
using WL;
using Xunit;

namespace Tests
{
    public class DataLayerTests
    {
        // A symbol master as the data server hands it out: gzip of '|'-separated lines of 23
        // fields (IID, Token, Underlying, Ticker, Name, Exchange, ExType, Series, Strike, MktLot,
        // OPType, ExpDate, T2T, SType, Segment, TokenOriginal, AssetClass, InstType, FOMonth,
        // Ticksize, ISIN, ExtSeries, NTOMSSymbol).
        private const string Master =
            "1|1002885|0|RELIANCE|RELIANCE INDUSTRIES|NSE|C|EQ|0|1|XX|0|N|E|1|2885|EQ|1|0|0.05|INE002A01018|EQ|RELIANCE-EQ\r\n" +
            "2|1035001|1002885|RELIANCE|RELIANCE INDUSTRIES|NSE|D|XX|0|250|XX|20991230|N|F|2|35001|EQ|2|1|0.10||FUTSTK|RELIANCE99DECFUT\r\n" +
            "3|1035002|1002885|RELIANCE|RELIANCE INDUSTRIES|NSE|D|XX|0|250|XX|20150129|N|F|2|35002|EQ|2|1|0.10||FUTSTK|RELIANCE15JANFUT\r\n" +
            "4|1011536|0|TCS|TATA CONSULTANCY|NSE|C|EQ|0|0|XX|0|N|E|1|11536|EQ|1|0|0.05|INE467B01029|EQ|TCS-EQ\r\n";

        // A fresh start of the program in its own application domain, signed in to market 1 (NSE)
        // as the login does before the data layer is used: WL and Symbols keep static state. The
        // feature master is read once a start; when none is given, entitlement 3 may keep 5 watch
        // lists of 50 symbols.
        internal static AppDomain Start(string featureMaster = null)
        {
            var domain = AppDomain.CreateDomain("DataLayerTests", null, AppDomain.CurrentDomain.SetupInformation);
            domain.SetData("featureMaster", featureMaster ?? Convert.ToBase64String(Encoding.ASCII.GetBytes("WL\r\n3\t5\t50\t5\t5\t5\t5\tY\tY\t1\r\n")));
            domain.DoCallBack(() =>
            {
                LoginManager.UserName = "DataLayerTests";
                LoginManager.Entitlement = 3;
                LoginManager.UserProduct = LoginManager.SystemProduct;
                LoginManager.LoadAppData();
                LoginManager.Exchanges = new[] { "1,NSE,CM,A,1,1,0" };
                UC.BrokerMarket = new List<int> { 1 };
                UC.DoMarketCheck();
                FeatureMaster.Populate((string)AppDomain.CurrentDomain.GetData("featureMaster"));
            });
            return domain;
        }

        // A port of this machine that nothing listens on, for a server the test starts itself.
        internal static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        // The data server's answer for the master of market 1, from this test instead of the
        // network.
        internal class MasterServer : IWebRequestCreate
        {
            public WebRequest Create(Uri uri)
            {
                string file = Path.Combine(Path.GetTempPath(), "DataLayerTests.MasterMxCmp.txt");
                using (var zip = new GZipStream(File.Create(file), CompressionMode.Compress))
                {
                    byte[] text = Encoding.ASCII.GetBytes(Master);
                    zip.Write(text, 0, text.Length);
                }
                return WebRequest.Create(new Uri(file));
            }
        }

        [Fact]
        public void SymbolMasterLoadsTheTickerAndLotOfAToken()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                LoginManager.DataServerIP = "localhost:8443";
                WebRequest.RegisterPrefix("https://localhost:8443/IM/1.MasterMxCmp.txt", new MasterServer());
                Symbols.Symbols.DoInit(new string[4], 0);
                AppDomain.CurrentDomain.SetData("found", new[]
                {
                    Symbols.Symbols.Ticker(1002885), Symbols.Symbols.MktLot(1002885),
                    Symbols.Symbols.Ticker(1035001), Symbols.Symbols.MktLot(1035001),
                    Symbols.Symbols.Ticker(1035002), Symbols.Symbols.Ticker(1011536)
                });
            });
            // The expired future and the line with no market lot are left out.
            Assert.Equal(new[] { "RELIANCE", "1", "RELIANCE", "250", "", "" }, (string[])domain.GetData("found"));
        }

        /// <summary>
        /// A master update's token change (type 0: old token, new token, ticker), applied over the
        /// cached master, moves the scrip to its new token.
        /// </summary>
        [Fact]
        public void MasterUpdateMovesAScripToItsNewToken()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                LoginManager.DataServerIP = "localhost:8443";
                WebRequest.RegisterPrefix("https://localhost:8443/IM/1.MasterMxCmp.txt", new MasterServer());
                Symbols.Symbols.DoInit(new string[4], 0);
                Symbols.Symbols.DoInit(new[] { "", "", "0|1002885|1002886|RELIANCE", "" }, 1);
                AppDomain.CurrentDomain.SetData("found", new[] { Symbols.Symbols.Ticker(1002886), Symbols.Symbols.Ticker(1002885) });
                // The cache goes back to the plain master for the tests after this one.
                Symbols.Symbols.DoInit(new string[4], 0);
            });
            Assert.Equal(new[] { "RELIANCE", "" }, (string[])domain.GetData("found"));
        }

        // The data server's snapshot: the address asked and the tokens it was sent, LZ4-packed.
        private class SnapshotServer : HttpMessageHandler
        {
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancel)
            {
                byte[] plain = Encoding.ASCII.GetBytes(request.RequestUri + " " + request.Content.ReadAsStringAsync().Result);
                byte[] reply = new byte[LZ4Codec.MaximumOutputSize(plain.Length)];
                Array.Resize(ref reply, LZ4Codec.Encode(plain, 0, plain.Length, reply, 0, reply.Length));
                return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK) { Content = new ByteArrayContent(reply) });
            }
        }

        /// <summary>
        /// The snapshot request, which carries the stream's auth token, goes over TLS, and its
        /// LZ4 reply is unpacked.
        /// </summary>
        [Fact]
        public void SnapshotRequestUnpacksTheLZ4Reply()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                LoginManager.CurrentPubIP = "datalayertests.snap";
                typeof(DataSubscribe).GetField("HttpClient", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new HttpClient(new SnapshotServer()));
                DataSubscribe.CancellationTokenSource = new CancellationTokenSource();
                AppDomain.CurrentDomain.SetData("found", DataSubscribe.GetSnapData(new List<int> { 1002885, 1011536 }, "CM").Result);
            });
            Assert.Equal("https://datalayertests.snap/api/refs/CM [1002885,1011536]", (string)domain.GetData("found"));
        }

        [Fact]
        public void TheStreamsAuthTokenComesOverTls()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                LoginManager.CurrentPubIP = "datalayertests.authz";
                WebRequest.RegisterPrefix("https://datalayertests.authz/api/authzgen/", new CoreTests.Answer("token"));
                DataSubscribe.CreateAuthToken();
                AppDomain.CurrentDomain.SetData("found", LoginManager.AuthKey);
            });
            Assert.Equal("token", (string)domain.GetData("found"));
        }

        [Fact]
        public void WatchListSavedByWLLoadsBackWithItsTokens()
        {
            string name = "Test " + Guid.NewGuid();
            var first = Start();
            first.SetData("name", name);
            first.DoCallBack(() =>
            {
                var wl = (string)AppDomain.CurrentDomain.GetData("name");
                WList.AddWL(wl);
                WList.AddWLItems(wl, new List<int> { 1002885, 1011536, 1035001 }, 0);
            });

            var next = Start();
            next.SetData("name", name);
            next.DoCallBack(() =>
            {
                var wl = (string)AppDomain.CurrentDomain.GetData("name");
                AppDomain.CurrentDomain.SetData("found", WList.GetWLItems(wl).ToArray());
            });
            Assert.Equal(new[] { 1002885, 1011536, 1035001 }, (int[])next.GetData("found"));
        }

        [Fact]
        public void UpdateWLItemsStoresTheItemsItIsGiven()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                // a name not kept yet, then the list WL handed out, edited and handed back
                var wl = "Test " + Guid.NewGuid();
                WList.UpdateWLItems(wl, new List<int> { 1002885, 1011536 });
                var items = WList.GetWLItems(wl);
                items.Remove(1002885);
                WList.UpdateWLItems(wl, items);
                AppDomain.CurrentDomain.SetData("found", WList.GetWLItems(wl).ToArray());
            });
            Assert.Equal(new[] { 1011536 }, (int[])domain.GetData("found"));
        }

        [Fact]
        public void AFirstWatchListSavedAsDefault30IsUsedAsMyWatch1()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                LoginManager.UserName = "DataLayerTests.Default30";
                LoginManager.LoadAppData();
                using (var fs = File.Create(LoginManager.UserPath + "\\uslist.dat"))
                    new BinaryFormatter().Serialize(fs, new Dictionary<string, List<int>> { { "Default 30", new List<int> { 1002885, 1011536 } } });
                WList.AddWLItems("My Watch1", new List<int> { 1035001 }, 0);
                AppDomain.CurrentDomain.SetData("found", string.Join(",", WList.GetWL()) + " " +
                    string.Join(",", WList.GetWLItems("My Watch1")) + " " + WList.Contains(1011536));
            });
            Assert.Equal("My Watch1 1002885,1011536,1035001 True", (string)domain.GetData("found"));
        }

        [Fact]
        public void BrokerFileSectionsAfterAFormulaWithoutAnOperatorStillLoad()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                string file = LoginManager.AllUsersPath + "\\Data\\BrokerGroup.txt";
                File.WriteAllBytes(file, Valrivia.Pack.Compression.Compress("RSCALC\r\nLTP\tA||UPDFREQ\r\n2000"));
                try { WList.GetWL(); }
                finally { File.Delete(file); }
                AppDomain.CurrentDomain.SetData("found", LoginManager.UpdateFrequency);
            });
            Assert.Equal(2000, (int)domain.GetData("found"));
        }

        [Fact]
        public void LogsWriteAddsToTheDaysTraceFile()
        {
            string mark = "DataLayerTests " + Guid.NewGuid();
            Logs.Write(mark);
            Logs.Write(new InvalidOperationException("outer", new TimeoutException("inner")), mark);

            string trace = File.ReadAllText(LoginManager.AllUsersPath + "\\Trace-" + DateTime.Now.ToString("dd-MM-yyyy") + ".txt");
            Assert.Contains(mark + "\r\n", trace);
            Assert.Contains(" : " + mark + Environment.NewLine + "System.InvalidOperationException: outer", trace);
            Assert.Contains("Inner Exception : \r\nSystem.TimeoutException: inner", trace);
        }
    }
}
