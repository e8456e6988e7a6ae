using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Controls;
using Core;
using Newtonsoft.Json;
using Prog;
using Xunit;

namespace Tests
{
    /// <summary>The market-wide figures of the stand-ins: the feed's breadth and the analytics host's answers.</summary>
    public class MarketStatisticsTests : IClassFixture<Servers>
    {
        /// <summary>
        /// Tools > Market Breadth: the feed's breadth records, handed to the program's parser as
        /// TcpHandler hands it each frame, count every NSE cash and every NSE F&amp;O scrip of the
        /// master once.
        /// </summary>
        [Fact]
        public void TheFeedsBreadthCountsEachScripOfTheMarketOnce()
        {
            var domain = AppDomain.CreateDomain("MarketStatisticsTests", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(() =>
            {
                using (var client = new TcpClient("localhost", 22110))
                {
                    var stream = client.GetStream();
                    var auth = new List<byte> { 0, 0, 8, 0 };
                    auth.AddRange(Encoding.ASCII.GetBytes("test-key"));
                    auth.InsertRange(0, BitConverter.GetBytes(auth.Count));
                    stream.Write(auth.ToArray(), 0, auth.Count);
                    ServerTests.Read(stream, 7);
                    var mb = Data.MB.GetMBValues;
                    for (var end = DateTime.Now.AddSeconds(10); DateTime.Now < end && !(mb.ContainsKey('C') && mb.ContainsKey('F'));)
                        Data.DataParse.PutData(ServerTests.Read(stream, BitConverter.ToInt32(ServerTests.Read(stream, 4), 0)).Skip(1).ToArray());
                    System.Threading.Thread.Sleep(500);
                    AppDomain.CurrentDomain.SetData("found", new[] { 'C', 'F' }.Select(k => mb.ContainsKey(k) ? mb[k].Values.Sum(l => l.point) : 0).ToArray());
                }
            });
            var master = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "data", "dataserver", "IM"), "*.MasterMx.txt")
                .SelectMany(File.ReadAllLines).Select(l => l.Split('|')).Where(f => f.Length > 6 && f[5] == "NSE").ToList();
            Assert.Equal(new[] { master.Count(f => f[6] == "C"), master.Count(f => f[6] == "D") }, (int[])domain.GetData("found"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// Tools > Market Breadth at a user's level below Diamond (FrmMBLowEnd): the market's tab
        /// shows the feed's advances, declines and unchanged, each with its share of the three.
        /// </summary>
        [Fact]
        public void TheLowEndBreadthWindowShowsTheFeedsThreeCounts()
        {
            var domain = DataLayerTests.Start();
            domain.DoCallBack(() =>
            {
                var form = new FrmMBLowEnd();
                form.Show();
                // NSE cash's breadth records as the feed sends them: level, count, volume, value.
                foreach (var (level, count) in new[] { ('A', 30), ('D', 20), ('U', 10) })
                    Data.MB.UpdateMB(new byte[] { (byte)level, 0, (byte)(0x80 | count), (byte)'0', (byte)';', (byte)'0', (byte)';' }, 0, 'C');
                for (var end = DateTime.Now.AddMilliseconds(500); DateTime.Now < end; System.Threading.Thread.Sleep(10))
                    System.Windows.Forms.Application.DoEvents();
                var counts = form.Controls.OfType<System.Windows.Forms.TabControl>().Single().TabPages[0].Controls[0].Controls[0]
                    .Controls.OfType<System.Windows.Forms.SplitContainer>().Single().Panel1.Controls;
                AppDomain.CurrentDomain.SetData("found", counts.Cast<System.Windows.Forms.Control>().Select(l => l.Text).ToArray());
                form.Close();
            });
            // The unchanged count was never stored, so the tab showed 0 and shares of 50.
            Assert.Equal(new[] { "30 (50.00%)", "20 (33.33%)", "10 (16.67%)" }, (string[])domain.GetData("found"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// The analytics host is the feature master's ANALYTICSIP row; its answers, read into the
        /// windows' own classes, give Heat Map and Sector Map their sectors, Indices Map its indices
        /// (each a count of its scrips), Market Turnover its turnovers, Option Premium and Volume
        /// Scanner their rows.
        /// </summary>
        [Fact]
        public void TheFeatureMastersAnalyticsHostAnswersTheMarketWindows()
        {
            var domain = DataLayerTests.Start(new WebClient().DownloadString("https://localhost/IM/NFM.txt"));
            domain.DoCallBack(() =>
            {
                // as the sign-in sets it when the broker host answers over https
                LoginManager.HttpProtocal = "https://";
                string host = LoginManager.HttpProtocal + LoginManager.AnalyticsIP;
                Func<string, HeatMapData[]> map = url => EndPointService.GetApiDataAsync<HeatMapResponse>(host + url).Result.data.ToArray();
                Func<string, long> turnover = url =>
                {
                    var stats = EndPointService.GetApiDataAsync<MarketBreadthData>(host + url).Result;
                    return stats.AdvancesValue + stats.DeclinesValue + stats.UnchangedValue;
                };
                var premium = EndPointService.GetApiDataAsync<Premium>(host + "//api/optionpremium/NSE/All?top=100&perunderperoptype=1").Result.data;
                var scan = JsonConvert.DeserializeObject<List<VolumeScannerResponse>>(
                    new WebClient().DownloadString(host + "/api/scanner/VolumeScanner/Others/NSE/All Markets/5/5/2/0/50"));
                var groups = map("//api/HeatMap/NSE").Concat(map("/api/HeatMap/NSE?groupType=i")).ToArray();
                AppDomain.CurrentDomain.SetData("found", new object[]
                {
                    LoginManager.AnalyticsIP,
                    groups.Length > 1 && groups.All(g => g.Advances + g.Declines + g.Unchanged == g.NumberOfScripts && g.MarketCapital > 0),
                    turnover("/api/MarketStats/NSE") > 0, turnover("/api/MarketStats/NSE/ALL FUTURES") > 0,
                    premium.Count > 0 && premium.All(p => p.OptionPrice > 0 && p.spotPrice > 0),
                    scan.Count > 0 && scan.All(s => s.TimesBigger >= 2 && s.LastCount == scan.Count.ToString())
                });
            });
            Assert.Equal(new object[] { "localhost:8445", true, true, true, true, true }, (object[])domain.GetData("found"));
            AppDomain.Unload(domain);
        }
    }
}
