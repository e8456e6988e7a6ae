using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Core;
using ExData;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    public partial class ServerTests
    {
        private static string[] Rows(string text) => text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

        [Fact]
        public void DataServerAnswersTheWindowsFilesAndCommandsInTheirReadersFormats()
        {
            var domain = DataLayerTests.Start(new WebClient().DownloadString("https://localhost/IM/NFM.txt"));
            domain.DoCallBack(() =>
            {
                using (var wc = new CWC())
                {
                    LoginManager.DataServerIP = FeatureMaster.FMDSIP1;
                    string ds = "https://" + LoginManager.DataServerIP, im = ds + "/dataservice/imservice.aspx?m=1&cmd=";
                    Func<string, string> xc = url => X.Pack.Compression.Decompress(wc.DownloadData(ds + url));
                    var rows = wc.DownloadString(im + "cmv").Split(new[] { "||\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0]
                        .Trim().Split('\n').Select(l => l.Trim().Split('\t')).ToList();
                    LoginManager.LTDateFromServer = new System.Collections.Generic.Dictionary<int, DateTime> { { 1, LoginManager.GetTime(rows[1][1]) } };
                    Symbols.Symbols.DoInit(new string[4], 0);

                    // Files the program's own readers load: monthly levels (EODDatas), stock
                    // performance (Stockperfrce), the spread master (Symbols) and, through GetSet, a
                    // user's backup (UserData.Get).
                    ExDataTests.WriteData("1.MnRSLevel.txt", wc.DownloadData(ds + "/1/1.MnRSLevelXc.txt"));
                    ExDataTests.WriteData("1.StkPerf.txt", wc.DownloadData(ds + "/1/TSHistory/1.sidxpfxc.txt"));
                    ExDataTests.WriteData("Syms\\Spreadmaster.txt", wc.DownloadData(ds + "/IM/SpreadMaster.txt"));
                    EODDatas.LoadData();
                    Stockperfrce.LoadData();
                    Symbols.Symbols.ProcessSpreadMaster();
                    byte[] backup = Encoding.ASCII.GetBytes("Test.dat".PadRight(20, '\0') + "\0\u0005saved");
                    wc.UploadData(ds + "/Instrument/GetSet.aspx?fn=" + Core.Res.Strings.Get("APPTITLE") + "&fin=" + LoginManager.UserName + "&ext=.dat", backup);
                    UserData.Get();
                    string lsdata = xc("/1/LiveScanner/1.LSDataXc.txt");
                    var inv = System.Globalization.CultureInfo.InvariantCulture;
                    var eod = Rows(xc("/1/EOD/1.eodXc.txt")).Select(l => l.Split(',')).Where(c => c.Length > 10 && c[0] == "EQ").ToDictionary(c => c[1], c => double.Parse(c[10], inv));
                    // A chart's minute history of the days before the last: the feed host's tick
                    // files (MXDS/TL) through RTD, and the data server's minute bars of posted days
                    // (hmin, LZ4), the lines RTD.DecodeN parses.
                    LoginManager.CFSIPs = new[] { "localhost", "localhost" };
                    LoginManager.JDTime = (int)(LoginManager.GetTime(rows[1][1]) - new DateTime(1980, 1, 1)).TotalSeconds;
                    var rtd = new Charting.ChartData.RTD(System.Threading.CancellationToken.None) { Divider = 100 };
                    var bars = new System.Collections.Generic.List<Charting.ChartData.SymbolData>();
                    rtd.ChartDataUpdateList += (data, eod) => bars = data.ToList();
                    rtd.ChangeSymbol(1, 1000011, "ALPHA", "CM", false);
                    rtd.IntraHistory(2);
                    var hmin = new CWC();
                    hmin.Headers.Add("X-Comp", "1");
                    string[] days = Encoding.ASCII.GetString(LZ4Compression.Decompress(hmin.UploadData(ds + "/IdDataService/diIntra.aspx?cmd=hmin&min=1&t=1000011&isbulk=1",
                        Encoding.ASCII.GetBytes("20240103,20240104")))).Split(new[] { "||" }, StringSplitOptions.None);
                    var market = JToken.Parse(wc.DownloadString(ds + "/APIEXGINFO/api/MarketOpen")).SelectToken("Data");

                    AppDomain.CurrentDomain.SetData("found", new object[]
                    {
                        string.Join(",", rows.Select(r => r[0]).Where(k => new[] { "BB", "IPO", "IDXWt", "LSCAN", "RSMN", "IDXTKNS" }.Contains(k))),
                        EODDatas.GetWkMnRslData(1000011).Mpp > 0, Stockperfrce.Getwkclose(1000011) > 0,
                        Symbols.Symbols.SpreadSymbolInfoDics().Count,
                        File.ReadAllText(LoginManager.UserPath + "\\Test.dat"),
                        // the readers' own field counts, first line or section markers
                        lsdata.StartsWith(rows[1][1] + "\n") && lsdata.Split('\n').Skip(1).All(l => l.Split(',').Length >= 31),
                        Rows(xc("/Commonservices/fII/fIIXc.txt")).Count(l => l.Split('\t').Length == 7),
                        xc("/Commonservices/DII/DIIXc.txt").Split(new[] { "||DII TOT" }, StringSplitOptions.None).Length,
                        xc("/CommonServices/WorldMarkets/WorldIndicesXc.txt").Split(new[] { "||" }, StringSplitOptions.RemoveEmptyEntries).Length,
                        xc("/CommonServices/KeyRates/RBIRefRateXc.txt").Split(new[] { "||" }, StringSplitOptions.RemoveEmptyEntries).Length,
                        Rows(xc("/1/1.BMXc.txt")).All(l => l.Split(new[] { '\t' }, StringSplitOptions.RemoveEmptyEntries).Length >= 5),
                        xc("/1/1.bbXc.txt").Split(new[] { "||" }, StringSplitOptions.RemoveEmptyEntries).Length,
                        Rows(xc("/DataService/imservice.aspx?cmd=ipoc&m=1&v=0")).All(l => l.Split('\t').Length >= 14),
                        Rows(wc.DownloadString(ds + "/1/1.iw.txt")).Length,
                        Rows(wc.DownloadString(im + "Up&tbl=NIFTY%2050&P1=5&P2=20")).Skip(2).All(l => l.Split(',').Length >= 6),
                        Rows(wc.DownloadString(im + "FNOHis&t=ALPHA&frm=20240105&to=20240105"))[0].Split('\t').Length,
                        Rows(wc.DownloadString(im + "PCHist&t=NIFTY&frm=20240105&to=20240105"))[0].Split('\t').Length,
                        Rows(wc.DownloadString(im + "gd&frm=20240105&to=20240105&fp=0&tp=100")).Length,
                        // a ticker's delivery history as Grosshistory reads it: delivered, then traded
                        wc.DownloadString(im + "gd&t=ALPHA&frm=20240105&to=20240105&fp=0&tp=100"),
                        // the index token list (Base64, as IndexTokenList reads it) names NIFTY 50
                        Encoding.ASCII.GetString(Convert.FromBase64String(wc.DownloadString(ds + "/1/1.IDXTKNLST.txt"))),
                        // a cash scrip's last-day move reaches its price band, as Circuit Breaker looks for
                        lsdata.Split('\n').Skip(1).Select(l => l.Split(',')).Count(f => eod.ContainsKey(f[0]) && double.Parse(f[13], inv) > 0 && Math.Abs(eod[f[0]]) >= double.Parse(f[13], inv)),
                        Rows(wc.DownloadString(im + "MktTo&sdt=20240101&edt=20240105")).Length,
                        wc.DownloadString(im + "chmstcp&n=0"), wc.DownloadString(im + "LTD"),
                        (int)market[0]["SegmentId"], (string)market[0]["Open"],
                        wc.DownloadString(ds + "/DataService/bmserviceMx.aspx?cmd=fo&m=1&v=" + rows.First(r => r[0] == "FO")[1]),
                        string.Join(",", bars.Select(b => b.DateTime.ToString("yyyyMMdd")).Distinct()), bars.Count,
                        string.Join(",", days.Select(d => d.Substring(0, 8))),
                        days.SelectMany(d => Rows(d).Skip(1)).All(l => l.Split(',').Length >= 7 && DateTime.TryParseExact(l.Split(',')[0], "yyyyMMdd HH:mm", null, System.Globalization.DateTimeStyles.None, out _))
                    });
                    foreach (var file in new[] { "1.MnRSLevel.txt", "1.StkPerf.txt", "Syms\\Spreadmaster.txt", "Charts\\Intra\\202401031000011.dat", "Charts\\Intra\\202401041000011.dat" })
                        File.Delete(LoginManager.AllUsersPath + "\\Data\\" + file);
                    File.Delete(LoginManager.UserPath + "\\Test.dat");
                }
            });
            // Five futures pairs make the spreads; the FII file's ten days, the DII totals, the
            // world markets' six sections, the key rates' four, bulk and block deals; the four NIFTY
            // 50 members' weights; the five cash scrips' deliveries, ALPHA's; ECHO at its upper band; the
            // master has no rows newer than its own version; the two days
            // before the last, 13 trades of ALPHA a day, as minute bars.
            Assert.Equal(new object[] { "RSMN,LSCAN,IDXWt,BB,IPO,IDXTKNS", true, true, 5, "saved", true, 10, 2, 6, 4, true, 2, true, 4, true, 10, 7, 5,
                "20240105\t529\t1150\t46.00\t140750", "26000\tNIFTY 50\r\n", 1, 5, "!", "20240105", 1, "09:15:00", "!", "20240103,20240104", 26, "20240103,20240104", true },
                (object[])domain.GetData("found"));
        }

        /// <summary>
        /// World Markets' Refresh, run on the window's own thread, fills its four tables from the
        /// served file: six indices, three commodities, two ADRs and two LME metals.
        /// </summary>
        [Fact]
        public void WorldMarketsRefreshFillsItsTablesFromTheDataServer()
        {
            var domain = DataLayerTests.Start(new WebClient().DownloadString("https://localhost/IM/NFM.txt"));
            domain.DoCallBack(() =>
            {
                LoginManager.DataServerIP = FeatureMaster.FMDSIP1;
                Core.Table.Themes.LoadTheme(0);
                using (var world = new Prog.WorldMarket())
                {
                    typeof(Prog.WorldMarket).GetMethod("btnRefresh_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(world, new object[] { null, EventArgs.Empty });
                    AppDomain.CurrentDomain.SetData("found", new[] { "tabPageindex", "tabPagecommodity", "tabAdr", "pnlothers" }
                        .Select(n => world.Controls.Find(n, true)[0].Controls.OfType<System.Windows.Forms.DataGridView>().Single().RowCount).ToArray());
                }
            });
            Assert.Equal(new[] { 6, 3, 2, 2 }, (int[])domain.GetData("found"));
        }
    }
}
