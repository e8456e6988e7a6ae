using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Anns;
using Core;
using Xunit;

namespace Tests
{
    public class AnnsTests
    {
        // Signed in to NSE with the symbol master and the theme loaded, as the program is when
        // MainProg starts the poller; the poller's lists are static, so each test has its own
        // application domain.
        private static AppDomain Start(string featureMaster = null)
        {
            var domain = DataLayerTests.Start(featureMaster);
            domain.DoCallBack(() =>
            {
                LoginManager.DataServerIP = "localhost:8443";
                WebRequest.RegisterPrefix("https://localhost:8443/IM/1.MasterMxCmp.txt", new DataLayerTests.MasterServer());
                Symbols.Symbols.DoInit(new string[4], 0);
                LoginManager.DADIPs = new[] { "localhost:8443" };
                // Safe mode: the poller asks the data server for no sequence numbers at its start.
                LoginManager.IsSafeMode = true;
                UIThreadSync.Init();
                Core.Table.Themes.LoadTheme(0);
                // No announcement sound: Mono's SoundPlayer plays on a pool thread, where the
                // missing Windows sound file would end the test run.
                Sound.AnnouncementSound = "";
            });
            return domain;
        }

        // What the polling thread does with the data server's replies, one a market.
        private static void Poll(string method, object reply)
        {
            typeof(Announcements).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new[] { reply });
        }

        [Fact]
        public void AnnouncementReplyBecomesTheListTheScreenShowsAndItsLastSequenceNumberIsSaved()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                File.Delete(LoginManager.UserPath + @"\arsno.dat");
                int updates = 0;
                EventManager.Add("UpdateAnnouncements", o => updates++);
                // imservice.aspx?cmd=annc for market 1: CRLF-separated records of 11 tab-separated
                // fields (market, language, sequence, number, ticker, date, time, headline, RSS
                // flag, link, category); market 2 has nothing ("!").
                Poll("ProcessAnnData", new[]
                {
                    "1\te\t1201\tA1\tTCS\t20240105\t09:15\tResults\tY\thttps://localhost/1201\t2\r\n" +
                    "1\te\t1202\tshort record\r\n" +
                    "1\te\t1203\tA3\tRELIANCE\t20240105\t14:30\tBoard meeting on dividend\tY\thttps://localhost/1203\t3\r\n",
                    "!"
                });
                var last = Announcements.AnnsData(1);
                EventManager.Invoke("SaveUserData", "arsno.dat");
                var saved = new BinaryReader(new MemoryStream(File.ReadAllBytes(LoginManager.UserPath + @"\arsno.dat")));
                AppDomain.CurrentDomain.SetData("found", new object[]
                {
                    Announcements.AnnCount, Announcements.AnnsData(0).Ticker, last.MID, last.SeqNo, last.Ticker,
                    last.ADate, last.ATime, last.HeadLine, last.RSSLink, updates,
                    Announcements.IsAnnouncement(1002885), saved.ReadInt32(), saved.ReadInt32(), saved.ReadInt32()
                });
            });
            // The short record is left out; the saved number is the last record's, 15 back.
            Assert.Equal(new object[]
            {
                2, "TCS", "NSE", "1203", "RELIANCE", "20240105", "14:30", "Board meeting on dividend",
                "https://localhost/1203", 1, true, 1, 1, 1188
            }, (object[])domain.GetData("found"));
        }

        [Fact]
        public void ResearchCallReplyBecomesTheListOfTheGeneralMessages()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                int calls = 0;
                EventManager.Add("ResearchCall", o => calls++);
                // bmserviceMx.aspx?cmd=nrc: records of 7 tab-separated fields (language, sequence,
                // date, time, message, level, category).
                Poll("ResearchCallProcess", "e\t51\t20240105\t09:15\tBuy ABC above 100\t1\t2\r\ne\t52\tshort\r\n" +
                                            "e\t53\t20240105\t10:00\tSell XYZ below 50\t0\t1\r\n");
                var rs = Announcements.RSData;
                AppDomain.CurrentDomain.SetData("found", new object[]
                {
                    Announcements.ResCount, rs[0].Message, rs[1].SeqNo, rs[1].UDate, rs[1].UTime, rs[1].Message,
                    rs[1].IMlevl, rs[1].Category, calls
                });
            });
            Assert.Equal(new object[] { 2, "Buy ABC above 100", "53", "20240105", "10:00", "Sell XYZ below 50", "0", "1", 1 },
                         (object[])domain.GetData("found"));
        }

        private const string RelianceAnn = "1\te\t1203\tA3\tRELIANCE\t20240105\t14:30\tBoard meeting\tY\thttps://localhost/1203\t3\r\n";

        private static void Select(Ann ann, int row)
        {
            typeof(Ann).GetMethod("tbl_RowSelectionChanged", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ann, new object[] { row });
        }

        // A symbol's own announcements (Ann(token)) show its rows in order: selecting the first
        // publishes its symbol. A blank row of the five-row landing page selects nothing.
        [Fact]
        public void SelectingARowPublishesItsAnnouncementsSymbolAndABlankRowNone()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                Poll("ProcessAnnData", new[] { RelianceAnn, "!" });
                var selected = new List<int>();
                using (var host = new Form())
                {
                    var symbol = new Ann(TestMaster.Reliance);
                    host.Controls.Add(symbol);
                    host.Show();
                    EventManager.Invoke("UpdateSymAnn", TestMaster.Reliance);
                    Select(symbol, 0);
                    selected.Add(LoginManager.LastTokenSelected);
                    var landing = new Ann(true, "");
                    host.Controls.Add(landing);
                    Select(landing, 3);
                    selected.Add(LoginManager.LastTokenSelected);
                }
                AppDomain.CurrentDomain.SetData("selected", selected.ToArray());
            });
            Assert.Equal(new[] { TestMaster.Reliance, 0 }, (int[])domain.GetData("selected"));
        }

        // The announcements list shows the newest first; focus coming back to it selects the row
        // last selected again and publishes its symbol.
        [Fact]
        public void FocusOnTheListSelectsTheRowLastSelectedAgain()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                Poll("ProcessAnnData", new[] { "1\te\t1201\tA1\tTCS\t20240105\t09:15\tResults\tY\thttps://localhost/1201\t2\r\n" + RelianceAnn, "!" });
                using (var host = new Form())
                {
                    var list = new Ann();
                    host.Controls.Add(list);
                    Select(list, 0);
                    typeof(Ann).GetMethod("tbl_GridFocus", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { null, EventArgs.Empty });
                }
                AppDomain.CurrentDomain.SetData("selected", LoginManager.LastTokenSelected);
            });
            Assert.Equal(TestMaster.Reliance, (int)domain.GetData("selected"));
        }

        class Opening : TestWorkSpace
        {
            public static readonly List<object> Asked = new List<object>();

            public override void Create(string typeName, object args, Rectangle bounds) { Asked.Add(args); }
        }

        // Double-clicking the first row of the list (newest first, RELIANCE before TCS) opens the
        // detailed quote of that row's symbol.
        [Fact]
        public void DoubleClickingARowOpensTheDetailedQuoteOfItsSymbol()
        {
            var domain = Start(Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("FE\r\nDETAILEDQUOTE\t3\tDETAILEDQUOTE\r\n")));
            domain.DoCallBack(() =>
            {
                typeof(WorkSpace.Manager).GetField("_workSpace", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Opening());
                Poll("ProcessAnnData", new[] { "1\te\t1201\tA1\tTCS\t20240105\t09:15\tResults\tY\thttps://localhost/1201\t2\r\n" + RelianceAnn, "!" });
                using (var host = new Form())
                {
                    var list = new Ann();
                    host.Controls.Add(list);
                    typeof(Ann).GetMethod("tbl_DoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { 0 });
                }
                AppDomain.CurrentDomain.SetData("asked", Opening.Asked.ToArray());
            });
            Assert.Equal(new object[] { TestMaster.Reliance }, (object[])domain.GetData("asked"));
        }

        // The data server's anntk reply, two announcements of the ticker asked ("!", none, for
        // the ticker None), held until the test lets it go; each ticker asked is kept.
        class HeldReply : IWebRequestCreate
        {
            public static readonly ManualResetEvent Go = new ManualResetEvent(false);
            public static readonly List<string> Asked = new List<string>();
            public static string None;

            public WebRequest Create(Uri uri)
            {
                string ticker = uri.Query.Split('&')[3].Substring(2);
                lock (Asked) Asked.Add(ticker);
                Go.WaitOne();
                string file = Path.Combine(Path.GetTempPath(), "AnnsTests.anntk." + ticker + ".txt");
                File.WriteAllText(file, ticker == None ? "!" : "e\t2001\tB1\t20240105\t10:00\t" + ticker + " board meeting\tN\t\tBoard Meeting\r\n" +
                                        "e\t2002\tB2\t20240105\t11:00\tDividend\tN\t\tCorporate Action\r\n");
                return WebRequest.Create(new Uri(file));
            }
        }

        // The symbol view fetches its symbol's announcements in the background and shows each of
        // them, whatever the shared list holds (here one of TCS); the rows are rebuilt on the UI
        // thread, where painting reads them, so the fetch touches no control from its own thread.
        [Fact]
        public void TheSymbolViewShowsEachAnnouncementFetchedForItsSymbol()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                Poll("ProcessAnnData", new[] { "1\te\t1201\tA1\tTCS\t20240105\t09:15\tResults\tY\thttps://localhost/1201\t2\r\n", "!" });
                WebRequest.RegisterPrefix("https://localhost:8443/dataservice/", new HeldReply());
                Control.CheckForIllegalCrossThreadCalls = true;
                using (var host = new Form())
                {
                    var view = new Ann(TestMaster.Reliance, true);
                    string error = null;
                    ((BackgroundWorker)typeof(Ann).GetField("_bw", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view))
                        .RunWorkerCompleted += (s, e) => error = e.Error == null ? "" : e.Error.GetType().Name;
                    host.Controls.Add(view);
                    host.Show();
                    HeldReply.Go.Set();
                    for (int i = 0; i < 500 && error == null; i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }
                    var rows = ((Core.Table.Table)typeof(Ann).GetField("_tbl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view)).RowCount;
                    AppDomain.CurrentDomain.SetData("found", new object[] { error, rows });
                }
            });
            Assert.Equal(new object[] { "", 2 }, (object[])domain.GetData("found"));
        }

        // TCS with a market lot, which the served master's line lacks.
        private const string Tcs = "4|1011536|0|TCS|TATA CONSULTANCY|NSE|C|EQ|0|1|XX|0|N|E|1|11536|EQ|1|0|0.05||EQ|TCS-EQ\r\n";

        // Shows in host the symbol view of RELIANCE, with TCS in the master and the data server's
        // replies held.
        private static Ann ShowSymbolView(Form host)
        {
            Symbols.Symbols.DoInit(new[] { "", Tcs, "", "" }, 1);
            WebRequest.RegisterPrefix("https://localhost:8443/dataservice/", new HeldReply());
            var view = new Ann(TestMaster.Reliance, true);
            host.Controls.Add(view);
            host.Show();
            return view;
        }

        // Runs start, then pumps the UI thread until the symbol view's fetch has ended runs times
        // (5 s at most).
        private static void Fetched(Ann view, int runs, Action start)
        {
            int ended = 0;
            var bw = (BackgroundWorker)typeof(Ann).GetField("_bw", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            RunWorkerCompletedEventHandler count = (s, e) => ended++;
            bw.RunWorkerCompleted += count;
            start();
            for (int i = 0; i < 500 && ended < runs; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            bw.RunWorkerCompleted -= count;
        }

        // The symbol view changed to TCS while RELIANCE's announcements are being fetched fetches
        // TCS's once that ends, and shows them under TCS.
        [Fact]
        public void ASymbolChosenDuringAFetchIsFetchedOnceItEnds()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                using (var host = new Form())
                {
                    var view = ShowSymbolView(host);
                    Fetched(view, 2, () =>
                    {
                        while (HeldReply.Asked.Count == 0) Thread.Sleep(10);
                        EventManager.Invoke("SymbolViewChanged", 1011536);
                        HeldReply.Go.Set();
                    });
                    var shown = ((List<Announcement>)typeof(Ann).GetField("_annData1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view))[0];
                    AppDomain.CurrentDomain.SetData("found", new object[] { string.Join(",", HeldReply.Asked), shown.Ticker, shown.HeadLine });
                }
            });
            Assert.Equal(new object[] { "RELIANCE,TCS", "TCS", "TCS board meeting" }, (object[])domain.GetData("found"));
        }

        // The symbol view changed from RELIANCE to TCS, which has no announcements ("!"), shows
        // none, not RELIANCE's.
        [Fact]
        public void ASymbolWithNoAnnouncementsLeavesTheSymbolViewEmpty()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                HeldReply.None = "TCS";
                using (var host = new Form())
                {
                    var view = ShowSymbolView(host);
                    Fetched(view, 1, () => HeldReply.Go.Set());
                    Fetched(view, 1, () => EventManager.Invoke("SymbolViewChanged", 1011536));
                    var table = (Core.Table.Table)typeof(Ann).GetField("_tbl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
                    AppDomain.CurrentDomain.SetData("found", new object[] { string.Join(",", HeldReply.Asked), table.RowCount });
                }
            });
            Assert.Equal(new object[] { "RELIANCE,TCS", 0 }, (object[])domain.GetData("found"));
        }

        // Each refresh under on-demand subscription subscribes the tokens shown and releases those
        // of the same view's refresh before, so a token shown throughout by two views keeps two
        // uses.
        [Fact]
        public void ARefreshUnderOnDemandSubscriptionReleasesTheTokensOfTheViewsRefreshBefore()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                LoginManager.IsOnDemandSubscribe = true;
                UC.SegmentSubscriptionList = new List<int> { 1 };
                Poll("ProcessAnnData", new[] { RelianceAnn, "!" });
                using (var host = new Form())
                {
                    host.Controls.Add(new Ann());
                    host.Controls.Add(new Ann());
                    EventManager.Invoke("UpdateAnnouncements");
                    EventManager.Invoke("UpdateAnnouncements");
                    var uses = (IDictionary<int, int>)typeof(WL.BList).GetField("OnDemandTokens", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                    AppDomain.CurrentDomain.SetData("uses", uses[TestMaster.Reliance]);
                }
            });
            Assert.Equal(2, (int)domain.GetData("uses"));
        }
    }
}
