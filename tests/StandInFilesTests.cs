/*
 * Runs program code inside a fresh signed-in domain against the servers the Servers fixture
 * starts, and checks what that code reads back. RunSignedIn downloads the feature master, starts
 * the domain, sets the data server and DADIPs to localhost, fetches market 1's last trading day,
 * and then runs the job and returns its result. Several jobs first load the symbol master, then
 * either fetch a file or speak the feed's framing by hand, passing each frame to the program's
 * private parser, which is found by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Core;
using Prog;
using Xunit;

namespace Tests
{
    public partial class ServerTests
    {
        // A domain signed in to market 1 against the stand-ins, as the start leaves it, running job;
        // what job returns comes back to the test.
        private static object RunSignedIn(Func<object> job)
        {
            var domain = DataLayerTests.Start(new WebClient().DownloadString("https://localhost/IM/NFM.txt"));
            // The job crosses into the new domain through its data slot and is read back inside
            // the callback.
            domain.SetData("job", job);
            domain.DoCallBack(() =>
            {
                LoginManager.DataServerIP = FeatureMaster.FMDSIP1;
                LoginManager.DADIPs = new[] { "localhost" };
                // Fetching the last trading day before the job runs means every job sees it
                // already set.
                string ltd = new CWC().DownloadString("https://" + LoginManager.DataServerIP + "/dataservice/imservice.aspx?m=1&cmd=LTD");
                LoginManager.LTDateFromServer = new System.Collections.Generic.Dictionary<int, DateTime> { { 1, LoginManager.GetTime(ltd) } };
                AppDomain.CurrentDomain.SetData("found", ((Func<object>)AppDomain.CurrentDomain.GetData("job"))());
            });
            // The result is read before AppDomain.Unload, because the domain's data is gone once
            // it is unloaded.
            object found = domain.GetData("found");
            AppDomain.Unload(domain);
            return found;
        }

        [Fact]
        public void PotentialUnusualVolumeReadsEachScripsAverageVolumeByTheHour()
        {
            var found = (object[])RunSignedIn(() =>
            {
                Symbols.Symbols.DoInit(new string[4], 0);
                bool got;
                // The file is fetched with SDManager.GetCompressData, whose out flag is returned
                // as the first result, and is written with ExDataTests.WriteData before ReadFile
                // reads it.
                ExDataTests.WriteData("1.Averagepotentialvolume.txt",
                    SDManager.GetCompressData("https://" + LoginManager.DataServerIP + "/1/1.Averagepotentialvolume.txt", out got));
                var reader = new GetPotentialvolume();
                reader.ReadFile(1, "NSE");
                // AveragevolumeDictionary is keyed by token, and the last entry of CHARLIE's list
                // is the one checked against 1490.
                var charlie = reader.AveragevolumeDictionary[Symbols.Symbols.Token("CHARLIEEQNSE")];
                return new object[] { got, reader.CheckFileread(1), string.Join(",", reader.GetTimeinterval("1")), charlie.Last().Volume };
            });
            // the session's hours, and CHARLIE's average day (7450 traded over the five days before the last)
            Assert.Equal(new object[] { true, true, "10,11,12,13,14,15,16", 1490.0 }, found);
        }

        [Fact]
        public void MoneyMomentumsBenchmarkAndMarketGalaxysUniverseAreIndicesOfTheMarket()
        {
            var found = (object[])RunSignedIn(() =>
            {
                Symbols.Symbols.DoInit(new string[4], 0);
                string ds = "https://" + LoginManager.DataServerIP + "/1/1.";
                Symbols.SIMap.IdxInit(1, new CWC().DownloadString(ds + "idx.txt"));
                Symbols.SIMap.UpdateAssociation(1, new[] { new CWC().DownloadString(ds + "mgroup.txt"), "", "", "" });
                Data.Index.Init();
                var parse = typeof(Data.DataParse).GetMethod("ProcessData", BindingFlags.NonPublic | BindingFlags.Static);
                using (var client = new TcpClient("localhost", 22110))
                {
                    // the auth frame, then the indices as DataSubscribe.IndexSubscribeTcp asks for them
                    var stream = client.GetStream();
                    // Each body is sent after its length as a 4-byte integer. The auth body is two
                    // zero bytes, a 2-byte key length of 1, then the key. The index request is 0
                    // and 1, a 2-byte length of 19, then the 19 bytes of the two names joined by
                    // '|'.
                    foreach (var body in new[] { new byte[] { 0, 0, 1, 0, (byte)'k' }, new byte[] { 0, 1, 19, 0 }.Concat(System.Text.Encoding.ASCII.GetBytes("NIFTY 100|NIFTY 500")).ToArray() })
                        stream.Write(BitConverter.GetBytes(body.Length).Concat(body).ToArray(), 0, body.Length + 4);
                    // The 7-byte auth reply is read and dropped before any frames are parsed.
                    Read(stream, 7);
                    // For three seconds, each frame is read by its 4-byte length. Its first byte,
                    // the flag the feed test checks as raw rather than LZ4, is dropped, and the
                    // rest is passed to the private ProcessData.
                    for (var end = DateTime.Now.AddSeconds(3); DateTime.Now < end;)
                        parse.Invoke(null, new object[] { Read(stream, BitConverter.ToInt32(Read(stream, 4), 0)).Skip(1).ToArray() });
                }
                Func<string, double> value = name => double.Parse(Data.Index.Value(Data.Index.IndexPosition(name), "INDEX_LASTCLOSE"));
                // Market Galaxy ranks NSE's scrips over NIFTY 500's, taken when its window opens on NSE
                var galaxy = new Controls.MktGalaxy { Dock = DockStyle.Fill };
                var host = new Form();
                host.Controls.Add(galaxy);
                host.Show();
                // _cashToken is private, so it is reached by reflection, and its count is the
                // universe size that is checked.
                var universe = (List<int>)typeof(Controls.MktGalaxy).GetField("_cashToken", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(galaxy);
                host.Close();
                return new object[] { Symbols.SIMap.MappedTokensList(1, "NIFTY 100").Count, universe.Count, value("NIFTY 100"), value("NIFTY 500") };
            });
            // NIFTY 50's four and ECHO; last closes of the members' capitalisation, 10000 at the first day of the history
            Assert.Equal(new object[] { 4, 5, 11140.15, 11129.0 }, found);
        }

        /// <summary>
        /// NIFTY 50 picked in Select Symbol: its quote asks the feed for the index's master token, as
        /// DataParseSnap.AddOnDemandFnOTokens does, and reads the index's last, open, high, low and
        /// previous close, the figures the index strip gets by the index's name.
        /// </summary>
        [Fact]
        public void TheIndexsMasterTokenIsQuotedWithTheIndexsFigures()
        {
            var found = (string[][])RunSignedIn(() =>
            {
                Symbols.Symbols.DoInit(new string[4], 0);
                Symbols.SIMap.IdxInit(1, new CWC().DownloadString("https://" + LoginManager.DataServerIP + "/1/1.idx.txt"));
                Data.Index.Init();
                int token = Symbols.Symbols.AllScripsTokenList["NIFTY 50.EQ-NSE"];
                var parse = typeof(Data.DataParse).GetMethod("ProcessData", BindingFlags.NonPublic | BindingFlags.Static);
                using (var client = new TcpClient("localhost", 22110))
                {
                    var stream = client.GetStream();
                    // This is the same auth frame as above, written with its length of 5 already
                    // in place.
                    stream.Write(new byte[] { 5, 0, 0, 0, 0, 0, 1, 0, (byte)'k' }, 0, 9);
                    Read(stream, 7);
                    // Giving DataSubscribe this client makes its requests go out on the connection
                    // read below, and Wait lets both requests be written before reading starts.
                    Symbols.DataSubscribe.SetClientForSubscribe(client);
                    Symbols.DataSubscribe.SubscribeTcp(new List<int> { token }, true, Symbols.PacketType.Detail, true).Wait();
                    Symbols.DataSubscribe.IndexSubscribeTcp(new List<string> { "NIFTY 50" }, true, Symbols.PacketType.AddRT, true).Wait();
                    for (var end = DateTime.Now.AddSeconds(4); DateTime.Now < end;)
                        parse.Invoke(null, new object[] { Read(stream, BitConverter.ToInt32(Read(stream, 4), 0)).Skip(1).ToArray() });
                }
                int index = Data.Index.IndexPosition("NIFTY 50");
                return new[]
                {
                    new[] { "SYMBOL_TPRICE", "SYMBOL_OPEN", "SYMBOL_HIGH", "SYMBOL_LOW", "SYMBOL_CLOSE" }.Select(id => Data.Symbol.Value(token, id)).ToArray(),
                    new[] { "INDEX_CURRENTVALUE", "INDEX_INITIALVALUE", "INDEX_HIGH", "INDEX_LOW", "INDEX_LASTCLOSE" }.Select(id => Data.Index.Value(index, id)).ToArray()
                };
            });
            // Requiring a non-zero last close stops the equality below from passing on two sets of
            // unfilled figures.
            Assert.NotEqual("0.00", found[1][4]);
            // The two id lists line up field by field, so each symbol figure is compared with the
            // matching index figure.
            Assert.Equal(found[1], found[0]);
        }

        [Fact]
        public void NewsFlashTellsTheNewestDaysFiiFigures()
        {
            string flash = (string)RunSignedIn(() =>
            {
                // DownloadFii and _flashFii are both private, and the method is run first so that
                // the field holds the text it builds.
                typeof(SDManager).GetMethod("DownloadFii", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                return typeof(SDManager).GetField("_flashFii", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            });
            Assert.Equal("FII's pump in 1086.85 Cr on 05-Jan-2024 in Equity market\r\nFII's withdraw 226.25 Cr on 05-Jan-2024 in Debt market\r\n", flash);
        }

        [Fact]
        public void TurnoverHistoryComesNewestDayFirst()
        {
            string first = (string)RunSignedIn(() =>
            {
                MktTurnoverHistoryReq.MktTurnOverHistoryUC(1, "20230105", "20240105");
                // Only index 0 of the returned rows is checked, so a newest-first order puts the
                // range's end date there.
                return MktTurnoverHistoryReq.GetData(1)[0].Date;
            });
            Assert.Equal("05-01-2024", first);
        }
    }
}
