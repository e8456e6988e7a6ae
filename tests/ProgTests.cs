using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Core;
using Core.Table;
using Prog;
using Xunit;

namespace Tests
{
    public class ProgTests
    {
        static readonly Type TrendProcess = typeof(FrmTrendScanner).Assembly.GetType("Prog.TrendProcess");

        static void SetTrend(string field, object value)
        {
            TrendProcess.GetField(field, BindingFlags.Static | BindingFlags.Public).SetValue(null, value);
        }

        static T Private<T>(object obj, string field)
        {
            return (T)obj.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(obj);
        }

        static int Signal(string list, int index)
        {
            object data = TrendProcess.GetMethod(list).Invoke(null, new object[] { index });
            return (int)data.GetType().GetField("con").GetValue(data);
        }

        /// <summary>
        /// A trade as the feed leaves it (price in paise); the scanner checks the symbol on the
        /// trade event, and the window takes in the new signals on the feed's time update.
        /// </summary>
        static void Trade(int time, int paise)
        {
            Data.Symbol.PostTrades(TestMaster.Reliance, time, paise, 10, (uint)(5000 + time));
            EventManager.Invoke("UpdateSTS", TestMaster.Reliance);
            EventManager.Invoke("UpdateLTDateTime", 0);
        }

        /// <summary>
        /// A domain of its own, signed in as a new user at level 3 (where the trend scanner
        /// and the time and sales filter work on watch lists), with the test master and the first
        /// theme loaded: the program keeps static state.
        /// </summary>
        static AppDomain SignedInAtLevel3()
        {
            var domain = AppDomain.CreateDomain("ProgTests", null, AppDomain.CurrentDomain.SetupInformation);
            domain.SetData("user", "ProgTests" + Guid.NewGuid().ToString("N"));
            domain.DoCallBack(() =>
            {
                LoginManager.UserName = (string)AppDomain.CurrentDomain.GetData("user");
                LoginManager.Entitlement = 3;
                LoginManager.LoadAppData();
                TestMaster.Load();
                Themes.LoadTheme(0);
            });
            return domain;
        }

        /// <summary>
        /// Previous day high 2520, low 2460: with "crossing above p.day's high" and "crossing below
        /// p.day's low" on, over a watch list holding the symbol, 2510 is no signal, 2525 is a
        /// bullish one (code 3), 2530 no second one while the price stays above, and 2455 a bearish
        /// one (code 4); each shows in its tab of the scanner.
        /// </summary>
        [Fact]
        public void TheTrendScannerFlagsCrossingsOfThePreviousDaysHighAndLow()
        {
            var domain = SignedInAtLevel3();
            domain.DoCallBack(() =>
            {
                FeatureMaster.Populate(Convert.ToBase64String(Encoding.ASCII.GetBytes("WL\r\n3\t5\t50\t5\t5\t5\t5\tY\tY\t1\r\n")));
                string data = LoginManager.AllUsersPath + "\\Data\\";
                Directory.CreateDirectory(data);
                File.WriteAllBytes(data + "1.EOD.txt", X.Pack.Compression.Compress(
                    "EOD,1,CASH\r\n" +
                    "EQ,RELIANCE,20240314,2480,2520,2460,2500.5,1000000,450000,20.5,0.83,0,0,40.1\r\n" +
                    ",NIFTY 50,20240314,22100,22200,22000,22150,0,0,50,0.23,0,0,0\r\n||"));
                ExData.EODDatas.LoadData();
                WL.WList.AddWL("TrendScan");
                WL.WList.UpdateWLItems("TrendScan", new List<int> { TestMaster.Reliance });

                foreach (var off in new[] { "BUOPGAP", "BURCPDAYCLOSE", "BUMA", "BURES", "BUALOAVG", "BEOPGAP", "BERCPDAYCLOSE", "BEMA", "BESUP", "BEBLOAVG", "TabBearish", "TabOthers", "TabAll" })
                    SetTrend(off, false);
                foreach (var on in new[] { "BURCPDAYHIGH", "BERCPDAYLOW", "TabBullish" })
                    SetTrend(on, true);
                int wl = Array.IndexOf(WL.WList.GetWL(), "TrendScan");
                SetTrend("BUSelInd", wl);
                SetTrend("BESelInd", wl);
                TrendProcess.GetMethod("StartProcess").Invoke(null, null);
                ((Thread)TrendProcess.GetField("_t", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Join();

                var seen = new List<int>();
                using (var host = new Form())
                {
                    var scanner = new FrmTrendScanner(true) { Dock = DockStyle.Fill };
                    host.Controls.Add(scanner);
                    host.Show();
                    var bullish = Private<Table>(scanner, "_tblBullish");
                    var bearish = Private<Table>(scanner, "_tblBearish");
                    Trade(36000, 251000);
                    seen.Add(bullish.RowCount);
                    Trade(36001, 252500);
                    seen.Add(bullish.RowCount);
                    seen.Add(Signal("GetBullishData", 0));
                    Trade(36002, 253000);
                    seen.Add(bullish.RowCount);
                    Private<TabControl>(scanner, "tabCtrlTS").SelectedIndex = 1;
                    seen.Add(bearish.RowCount);
                    Trade(36003, 245500);
                    seen.Add(bearish.RowCount);
                    seen.Add(Signal("GetBearishData", 0));
                }
                AppDomain.CurrentDomain.SetData("seen", seen.ToArray());
            });
            Assert.Equal(new[] { 0, 1, 3, 1, 0, 1, 4 }, (int[])domain.GetData("seen"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// The Others tab's open-interest filter ticked with its box left empty: Apply says the
        /// number is wanted, and throws nothing.
        /// </summary>
        [Fact]
        public void TheTrendScannersOpenInterestFilterAsksForANumberInAnEmptyBox()
        {
            var domain = SignedInAtLevel3();
            domain.DoCallBack(() =>
            {
                FeatureMaster.Populate(Convert.ToBase64String(Encoding.ASCII.GetBytes("WL\r\n3\t5\t50\t5\t5\t5\t5\tY\tY\t1\r\n")));
                string Labels(Control c) => c is Label ? c.Text : string.Concat(c.Controls.Cast<Control>().Select(Labels));
                var messages = new List<string>();
                using (var host = new Form())
                using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    var scanner = new FrmTrendScanner(true) { Dock = DockStyle.Fill };
                    host.Controls.Add(scanner);
                    host.Show();
                    Private<TabControl>(scanner, "tabCtrlTS").SelectedIndex = 2;
                    Private<CheckBox>(scanner, "chkGreaterper").Checked = true;
                    Private<TextBox>(scanner, "txtOIHigh").Text = "";
                    timer.Tick += (s, e) =>
                    {
                        foreach (var box in Application.OpenForms.OfType<ConfirmBox>().ToList())
                        {
                            messages.Add(Labels(box));
                            box.Close();
                        }
                    };
                    timer.Start();
                    Private<Button>(scanner, "btnApply").PerformClick();
                }
                AppDomain.CurrentDomain.SetData("messages", messages.ToArray());
            });
            // double.Parse threw out of the Apply button's click.
            Assert.Equal(new[] { "Please enter a valid number" }, (string[])domain.GetData("messages"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// A market watch, shown: its first paint subscribes the rows in view for best prices, on the
        /// UI thread after the paint.
        /// </summary>
        [Fact]
        public void AShownMarketWatchSubscribesTheRowsInView()
        {
            var domain = AppDomain.CreateDomain("ProgTests", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(() =>
            {
                TestMaster.Load();
                Themes.LoadTheme(0);
                using (var host = new Form { Size = new Size(800, 400) })
                {
                    host.Controls.Add(new FrmAllMarket(new List<int> { TestMaster.Reliance }, 0, "W") { Dock = DockStyle.Fill });
                    host.Show();
                    for (var end = DateTime.Now.AddSeconds(5); DateTime.Now < end && WL.BList.BestSubscribe().Count == 0; Thread.Sleep(50))
                        Application.DoEvents();
                    AppDomain.CurrentDomain.SetData("subscribed", WL.BList.BestSubscribe().ToArray());
                }
            });
            Assert.Equal(new[] { TestMaster.Reliance }, (int[])domain.GetData("subscribed"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// A market watch on a user list, told to switch to a list longer than the symbol limit,
        /// refuses it and keeps its own list: its name (later edits and the save on close went to
        /// the refused list) and its rows' trade subscriptions (dropped before the refusal).
        /// </summary>
        [Fact]
        public void AMarketWatchRefusingAListTooLongKeepsItsOwnList()
        {
            var domain = SignedInAtLevel3();
            domain.DoCallBack(() =>
            {
                FeatureMaster.Populate(Convert.ToBase64String(Encoding.ASCII.GetBytes("WL\r\n3\t5\t1\t5\t5\t5\t5\tY\tY\t1\r\n")));
                LoginManager.IsOnDemandSubscribe = true;
                WL.WList.AddWL("Mine");
                WL.WList.UpdateWLItems("Mine", new List<int> { TestMaster.Reliance });
                WL.WList.AddWL("Long");
                WL.WList.UpdateWLItems("Long", new List<int> { TestMaster.Reliance, 1000001 });
                var watch = new FrmAllMarket("Mine");
                using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    timer.Tick += (s, e) => Application.OpenForms.OfType<ConfirmBox>().ToList().ForEach(box => box.Close());
                    timer.Start();
                    EventManager.Invoke("CHANGEWL", new[] { "1", "Long", "W" });
                }
                AppDomain.CurrentDomain.SetData("kept", new object[] { watch.WatchName, WL.BList.OnDemandTokensList().Count });
            });
            Assert.Equal(new object[] { "Mine", 1 }, (object[])domain.GetData("kept"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// A market watch whose lower row is selected, switched to a shorter list that starts with
        /// the same symbol and then focused, selects that symbol (the row index left from the
        /// longer list was read past the grid's rows, and threw).
        /// </summary>
        [Fact]
        public void AMarketWatchFocusedAfterASwitchToAShorterListSelectsItsFirstRow()
        {
            var domain = SignedInAtLevel3();
            domain.DoCallBack(() =>
            {
                FeatureMaster.Populate(Convert.ToBase64String(Encoding.ASCII.GetBytes("WL\r\n3\t5\t50\t5\t5\t5\t5\tY\tY\t1\r\n")));
                // An empty row (kept as its own row number) above the symbol.
                WL.WList.AddWL("Long");
                WL.WList.UpdateWLItems("Long", new List<int> { 0, TestMaster.Reliance });
                WL.WList.AddWL("Top");
                WL.WList.UpdateWLItems("Top", new List<int> { TestMaster.Reliance });
                Symbols.Symbols.ProcessSpreadMaster();
                var watch = new FrmAllMarket("Long");
                void Handle(string handler, params object[] args) =>
                    typeof(FrmAllMarket).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(watch, args);
                // A click on the symbol's row, as the table reports it.
                watch.Tbl.AllowRowSelect = true;
                Handle("tbl_RowSelectionChanged", 1);
                EventManager.Invoke("CHANGEWL", new[] { "1", "Top", "W" });
                Handle("tbl_gotfocus", null, EventArgs.Empty);
                AppDomain.CurrentDomain.SetData("selected", LoginManager.LastTokenSelected);
            });
            Assert.Equal(TestMaster.Reliance, (int)domain.GetData("selected"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// A symbol added to a market watch shown in the symbol layout keeps its best-price
        /// subscription (the tokens held for the layout were the rows' own list, so the row just
        /// subscribed was released again as an old one).
        /// </summary>
        [Fact]
        public void ASymbolAddedInTheSymbolLayoutStaysSubscribed()
        {
            var domain = SignedInAtLevel3();
            domain.DoCallBack(() =>
            {
                FeatureMaster.Populate(Convert.ToBase64String(Encoding.ASCII.GetBytes("WL\r\n3\t5\t50\t5\t5\t5\t5\tY\tY\t1\r\n")));
                // The symbol layout, as the market watch's view switch saves it.
                Store.Insert("WorkspacePrefernces", "0");
                WL.WList.AddWL("Mine");
                new FrmAllMarket("Mine");
                EventManager.Invoke("AddScripToken", TestMaster.Reliance);
                AppDomain.CurrentDomain.SetData("subscribed", WL.BList.BestSubscribe().ToArray());
            });
            Assert.Equal(new[] { TestMaster.Reliance }, (int[])domain.GetData("subscribed"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// An open snap quote that the layout asks about another symbol's token declines it and
        /// leaves the count of open MBP windows as it was (each ask raised it).
        /// </summary>
        [Fact]
        public void ASnapQuoteAskedAboutAnotherTokenLeavesTheMbpCount()
        {
            var domain = AppDomain.CreateDomain("ProgTests", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(() =>
            {
                using (var snap = new FrmCTXSnapQuote())
                    AppDomain.CurrentDomain.SetData("found", new object[] { snap.Accept(TestMaster.Reliance), FeatureMaster.MBPCount });
            });
            Assert.Equal(new object[] { false, 0 }, (object[])domain.GetData("found"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// Option Premium made for a user at level 3, below the level that lists exchanges: it is
        /// made with no exchange to choose (selecting the first one threw).
        /// </summary>
        [Fact]
        public void OptionPremiumIsMadeWithNoExchangeBelowItsLevel()
        {
            var domain = SignedInAtLevel3();
            domain.DoCallBack(() =>
            {
                using (var premium = new OptionPremium())
                    AppDomain.CurrentDomain.SetData("exchanges", ((ComboBox)premium.Controls.Find("cboXch", true)[0]).Items.Count);
            });
            Assert.Equal(0, (int)domain.GetData("exchanges"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// The markets menu is made under its name (it read the items of a menu it never made).
        /// </summary>
        [Fact]
        public void TheMarketsMenuIsMadeUnderItsName()
        {
            Assert.Equal("ALLMARKET", MarketUtil.MarketsMenu("ALLMARKET", "W").Name);
        }

        /// <summary>
        /// Put/Call Ratio: a refresh pass on the window's own thread hands the repaint to the UI
        /// thread and goes on, so a market chosen meanwhile on the UI thread gets the lock (the
        /// pass waited for the UI thread while it held the lock, and the window froze).
        /// </summary>
        [Fact]
        public void APutCallRatioPassOnItsThreadDoesNotWaitForTheUiThread()
        {
            var domain = AppDomain.CreateDomain("ProgTests", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(() =>
            {
                TestMaster.Load();
                Themes.LoadTheme(0);
                using (var window = new PutcallRatio(true, true))
                {
                    var handle = window.Handle;
                    typeof(PutcallRatio).GetField("_ctok", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(window, new List<int> { TestMaster.Reliance });
                    var pass = new Thread(() => typeof(PutcallRatio).GetMethod("DisplayPutCallRatio", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, null)) { IsBackground = true };
                    pass.Start();
                    AppDomain.CurrentDomain.SetData("done", pass.Join(5000));
                    Application.DoEvents();
                }
            });
            Assert.True((bool)domain.GetData("done"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// A user at gold or below filters All Time and Sales on a watch list: the window opens on
        /// the first list's scrips (it chose the first exchange of the list it had just emptied,
        /// and its load stopped there).
        /// </summary>
        [Fact]
        public void TheTimeAndSalesFilterOpensOnTheWatchListsOfAUserAtGold()
        {
            var domain = SignedInAtLevel3();
            domain.DoCallBack(() =>
            {
                WL.WList.AddWL("TimeSales");
                WL.WList.UpdateWLItems("TimeSales", new List<int> { TestMaster.Reliance });
                using (var form = new FrmAllTimeSaleFilter())
                {
                    form.Show();
                    var filter = form.Controls.Cast<Control>().Single(c => c.GetType().Name == "FrmAllTSWithFilter");
                    AppDomain.CurrentDomain.SetData("scrips", Private<List<int>>(filter, "_toks").ToArray());
                }
            });
            Assert.Equal(new[] { TestMaster.Reliance }, (int[])domain.GetData("scrips"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// Rollover's Watch List entry, chosen by a user who has no watch lists, leaves the list
        /// of watch lists empty (it selected the first of none, and the handler threw).
        /// </summary>
        [Fact]
        public void RolloversWatchListEntryWithNoWatchListsLeavesTheListEmpty()
        {
            var domain = SignedInAtLevel3();
            domain.DoCallBack(() =>
            {
                using (var window = new RollOver(true))
                {
                    var market = Private<ComboBox>(window, "cbomarket");
                    market.SelectedIndex = market.Items.Count - 1;
                    AppDomain.CurrentDomain.SetData("lists", Private<ComboBox>(window, "cboSelWl").Items.Count);
                }
            });
            Assert.Equal(0, (int)domain.GetData("lists"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// Trades of 100 x 10 at 09:15, 102 x 30 at 09:16 and 104 x 20 at 09:21: the T &amp; S
        /// summary lists each price although a second summary opens on a symbol with no trades
        /// (the two shared one table, which the second emptied), and the time and sales' VWAP from
        /// 09:15 to 09:21 is (1000 + 3060 + 2080) / 60 = 102.33 (the first and last trades were
        /// left out, giving 102.00).
        /// </summary>
        [Fact]
        public void TheTimeAndSalesWindowsWorkFromEveryTradeOfTheirOwnSymbol()
        {
            var domain = SignedInAtLevel3();
            domain.DoCallBack(() =>
            {
                var day = new DateTime(2024, 3, 15);
                Func<int, int, int> time = (h, m) => (int)(day.AddHours(h).AddMinutes(m) - new DateTime(1980, 1, 1)).TotalSeconds;
                LoginManager.JDTime = time(9, 30);
                Data.Trades.UpdateTrades(TestMaster.Reliance, time(9, 15), 10000, 10, 10);
                Data.Trades.UpdateTrades(TestMaster.Reliance, time(9, 16), 10200, 30, 40);
                Data.Trades.UpdateTrades(TestMaster.Reliance, time(9, 21), 10400, 20, 60);
                var seen = new List<string>();
                string prices, vwap;
                using (var host = new Form { Size = new Size(800, 400) })
                {
                    var summary = new TSSummary(TestMaster.Reliance, null, true);
                    summary.Tbl.PaintCell += e => { if (e.ID == "SYMBOL_TPRICE") seen.Add(e.CellValue); };
                    host.Controls.Add(summary);
                    host.Controls.Add(new TSSummary(TestMaster.Reliance + 1, null, true));
                    var sales = new TqTimeSales(TestMaster.Reliance);
                    host.Controls.Add(sales);
                    host.Show();
                    using (var bitmap = new Bitmap(summary.Tbl.Grid.Width, summary.Tbl.Grid.Height))
                        summary.Tbl.Grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                    prices = string.Join(",", seen);
                    Private<MaskedTextBox>(sales, "txtfrom").Text = "09:15";
                    Private<MaskedTextBox>(sales, "txtTo").Text = "09:21";
                    typeof(TqTimeSales).GetMethod("btnCalc_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sales, new object[] { null, EventArgs.Empty });
                    var label = Private<Control>(sales, "lblvwapval");
                    for (var end = DateTime.Now.AddSeconds(5); DateTime.Now < end && label.Text != "102.33"; Thread.Sleep(50))
                        Application.DoEvents();
                    vwap = label.Text;
                }
                AppDomain.CurrentDomain.SetData("seen", new[] { prices, vwap });
            });
            Assert.Equal(new[] { "104.00,102.00,100.00", "102.33" }, (string[])domain.GetData("seen"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// The T &amp; S summary chart of twenty prices each traded in the round lot of 100 draws
        /// fifteen bars, all inside it (every price of a top-fifteen quantity was kept, and the
        /// five past the fifteen slots stood beyond the right edge).
        /// </summary>
        [Fact]
        public void TheTradesSummaryChartDrawsFifteenBarsWhereQuantitiesTie()
        {
            using (var chart = new TnSSummaryChart { Size = new Size(600, 300) })
            using (var bitmap = new Bitmap(600, 300))
            {
                for (int i = 0; i < 20; i++)
                    chart.Add(100 + i, 100, false, "09:15:00");
                chart.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                var bars = Private<Rectangle[]>(chart, "allrct");
                Assert.Equal("15,True", bars.Length + "," + bars.All(r => r.Right <= chart.Width));
            }
        }

        /// <summary>
        /// Above the diamond level, a user with no watch lists picks the Watch List entry of the
        /// exchange in Unusual Volume, its Potential tab, the F&amp;O worksheet and the volume
        /// scanner: the index list stays empty, and nothing throws (index 0 was set in the empty
        /// list).
        /// </summary>
        [Fact]
        public void TheWatchListEntryWithNoWatchListsLeavesTheIndexListEmpty()
        {
            var domain = SignedInAtLevel3();
            domain.DoCallBack(() =>
            {
                LoginManager.Entitlement = FeatureMaster.UserDiamond + 1;
                UC.BrokerMarket = new List<int> { 1 };
                var seen = new List<string>();
                foreach (var (window, exchange, index) in new[] { (new UnusualVol(), "cboxch", "cboindices"),
                    ((Control)new UcPotentialunusualvolume(false), "cboxch", "cboindices"), (new Volume(), "cboXcg", "cboIdx"),
                    (new VolumeScanner(), "comBoxExchange", "comBoxIndex") })
                {
                    var box = Private<ComboBox>(window, exchange);
                    box.SelectedIndex = box.Items.Count - 1;
                    seen.Add(box.SelectedItem + ":" + Private<ComboBox>(window, index).Items.Count);
                }
                AppDomain.CurrentDomain.SetData("seen", seen.ToArray());
            });
            Assert.Equal(Enumerable.Repeat("Watch List:0", 4), (string[])domain.GetData("seen"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// FII Activities shows the net investment of each row of its file, wherever a Totals line
        /// stands: that row is left blank (its empty figure was parsed, and the grid's painting
        /// failed).
        /// </summary>
        [Fact]
        public void FiiActivitiesShowsEachRowAroundATotalsLine()
        {
            var domain = DataLayerTests.Start();
            domain.DoCallBack(() =>
            {
                Themes.LoadTheme(0);
                ExDataTests.WriteData("FII.txt", X.Pack.Compression.Compress(
                    "20240105\tEquity\t9214.37\t8127.52\t1086.85\t130.62\tRs.83.21\r\nTotals\r\nJan-2024\tEquity\t42531.14\t41421.39\t(155.20)\t(18.65)\r\n"));
                var seen = new SortedSet<string>();
                using (var host = new Form { Size = new Size(800, 400) })
                {
                    var fii = new FII { Dock = DockStyle.Fill };
                    var grid = Private<Table>(fii, "tbl1");
                    grid.PaintCell += e => { if (e.ID == "NETINVESTMENT") seen.Add(e.Row + ":" + e.CellValue); };
                    host.Controls.Add(fii);
                    host.Show();
                    using (var bitmap = new Bitmap(grid.Grid.Width, grid.Grid.Height))
                        grid.Grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                }
                AppDomain.CurrentDomain.SetData("seen", seen.ToArray());
            });
            Assert.Equal(new[] { "0:1086.85", "1:", "2:(155.20)" }, (string[])domain.GetData("seen"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// My Portfolio lists each full line of the user's holdings file (number, ticker, quantity,
        /// cost): a line that lacks its cost is passed over, and the lines after it still show.
        /// </summary>
        [Fact]
        public void MyPortfolioListsTheHoldingsAfterALineWithoutItsCost()
        {
            var domain = SignedInAtLevel3();
            domain.DoCallBack(() =>
            {
                File.WriteAllText(LoginManager.AllUsersPath + "\\Data\\" + LoginManager.UserName + ".txt",
                    "1\tRELIANCE\t10\r\n2\tRELIANCE\t5\t2400\r\n3\tRELIANCE\t8\t2450.5\r\n");
                AppDomain.CurrentDomain.SetData("rows", Private<Table>(new MyPortfolio(), "tbl").RowCount);
            });
            Assert.Equal(2, (int)domain.GetData("rows"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// The workspace's layout, as Save writes it and Load reads it back: every open window
        /// comes back, of its type and at its place and size, with its event source, so that it
        /// saves again as before; one with no event source is left out (in its own domain: Load
        /// starts the list of open windows afresh).
        /// </summary>
        [Fact]
        public void AWorkspaceSavedAndLoadedBackHoldsItsWindows()
        {
            var domain = AppDomain.CreateDomain("ProgTests", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(() =>
            {
                TestMaster.Load();
                Themes.LoadTheme(0);
                var ws = new MDIWorkSpace();
                ws.Create("FrmMBLowEnd", new MarketSelection(1));
                // Help > About opens its window with no event source: Save leaves it out whole.
                ws.Create("FrmAbout", (IEventSource)null);
                ws.Create("SubScriptionStatus", NullEventSource.Source);
                WorkSpace.wsforms[0].Bounds = new Rectangle(10, 20, 400, 300);
                WorkSpace.wsforms[2].Bounds = new Rectangle(50, 60, 500, 350);
                string layout = ws.Save();
                foreach (var f in WorkSpace.wsforms.Take(WorkSpace.nforms).ToList()) f.Close();

                ws.Load(layout);
                var loaded = WorkSpace.wsforms.Take(WorkSpace.nforms).ToList();
                AppDomain.CurrentDomain.SetData("loaded", loaded.Select(f => f.GetType().Name + " " + f.Bounds).ToArray());
                AppDomain.CurrentDomain.SetData("saved", ws.Save().Split('\r')[0]);
                foreach (var f in loaded) f.Close();
            });
            Assert.Equal(new[] { "FrmMBLowEnd {X=10,Y=20,Width=400,Height=300}", "SubScriptionStatus {X=50,Y=60,Width=500,Height=350}" },
                (string[])domain.GetData("loaded"));
            Assert.Equal("FrmMBLowEnd\tMarketSelection:1\t10,20,400,300", (string)domain.GetData("saved"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// Edit Alert on a symbol's stored alert: once the window shows, the type box offers the
        /// symbol's four types and shows the stored one, a loss% or a volume alert as itself, and
        /// the stored criterion.
        /// </summary>
        [Fact]
        public void EditingASymbolsAlertShowsItsStoredTypeAndCriterion()
        {
            TestMaster.Load();
            UC.BrokerMarket = new List<int> { 1 };
            // The volume alert has no order side, as one saved while order entry was off; editing
            // it with order entry on opens the window all the same.
            var omsValid = LoginManager.IsOMSValid;
            LoginManager.IsOMSValid = true;
            try
            {
                foreach (var (type, text, side) in new[] { (Prog.Alertmanager.AlertType.PriceLossPc, "PRICELOSSPERCLASTCLOSE", "NA"), (Prog.Alertmanager.AlertType.TargetVolumn, "TARGETVOL", null) })
                {
                    var alert = new Prog.Alertmanager.Alert(TestMaster.Reliance, type, Prog.Alertmanager.AlertCriteria.LessThan, 2, Prog.Alertmanager.AlertExpiry.EndOfDay, "", side);
                    FrmAlert.ShowFrm(alert, true);
                    using (var window = Application.OpenForms.OfType<FrmAlert>().Single())
                    {
                        Assert.Equal(Strings.Strings.Get(text), ((ComboBox)window.Controls.Find("cboType", true)[0]).SelectedItem);
                        Assert.Equal((int)Prog.Alertmanager.AlertCriteria.LessThan, ((ComboBox)window.Controls.Find("cboCriteria", true)[0]).SelectedIndex);
                    }
                }
            }
            finally { LoginManager.IsOMSValid = omsValid; }
        }

        /// <summary>
        /// Spread watch opened on a user watch list whose name starts with S and a letter lists
        /// that list's symbols (the name was read as a spread list's market digit, and threw).
        /// </summary>
        [Fact]
        public void SpreadWatchOpensAUserWatchListWhoseNameStartsWithS()
        {
            var domain = SignedInAtLevel3();
            domain.DoCallBack(() =>
            {
                FeatureMaster.Populate(Convert.ToBase64String(Encoding.ASCII.GetBytes("WL\r\n3\t5\t50\t5\t5\t5\t5\tY\tY\t1\r\n")));
                WL.WList.AddWL("Stocks");
                WL.WList.UpdateWLItems("Stocks", new List<int> { TestMaster.Reliance });
                using (var watch = new Evviro.SpreadWatchWspace("Spreadwatch", "Stocks"))
                    AppDomain.CurrentDomain.SetData("rows", Private<Controls.RowVector>(watch, "_rowVector").Tokens.ToArray());
            });
            Assert.Equal(new[] { TestMaster.Reliance }, (int[])domain.GetData("rows"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// Market Meter's tiles, largest first: falls shade coral, zeros clear and rises green. A
        /// tile that moves from zero to a rise turns green, and a zero among more falls than rises
        /// is cleared.
        /// </summary>
        [Fact]
        public void MarketMeterShadesEachTileBySignAfterAnUpdate()
        {
            var domain = SignedInAtLevel3();
            domain.DoCallBack(() =>
            {
                var meter = new MarketMeterCtrl();
                foreach (var (name, value) in new[] { ("A", -2f), ("B", -1f), ("C", 0f), ("D", 0f) })
                    meter.AddElement(name, value);
                meter.ReDraw();
                meter.UpdateElement("D", 3, false);
                AppDomain.CurrentDomain.SetData("tiles", meter.MainPanel.Controls.Cast<Control>()
                    .Select(c => c.Text.Split('\r')[0] + " " + c.BackColor.Name).ToArray());
            });
            // Colours as hex alpha and RGB: sea green 2e8b57 opaque, white ffffff clear, light
            // coral f08080 at 5 and 125.
            Assert.Equal(new[] { "D ff2e8b57", "C ffffff", "B 5f08080", "A 7df08080" }, (string[])domain.GetData("tiles"));
            AppDomain.Unload(domain);
        }
    }
}
