/*
 * Runs the program in fresh application domains so its static sign-in, master, portfolio, alert
 * and heat-map state starts clean in each test, and passes results back through the domain's data
 * slots because the callbacks run inside the other domain. Start signs a user in and loads that
 * user's saved data; tests that want saved state to come back use a user name with a GUID, so a
 * second Start as that user reads only what the first one saved. Trade feeds binary trade frames
 * to the feed parser and polls until they take effect. The heat map tests put a local HttpListener
 * in place of the analytics service and poll the open form with DoEvents until it shows the
 * result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Controls;
using Core;
using Xunit;

namespace Tests
{
    public class ControlsTests
    {
        // RELIANCE and its stock options in the master's '|' layout, as bmserviceMx hands on the
        // master deltas: two strikes, a lot of 250.
        const int Call2500 = 1035101, Put2500 = 1035102, Put2400 = 1035103;
        /// <summary>
        /// Each option row carries the equity's token 1002885 as its third field, and the put/call
        /// test asks for the ratio by that token; the ninth and tenth fields hold the strike and
        /// the lot of 250.
        /// </summary>
        const string Master =
            "1|1002885|0|RELIANCE|RELIANCE INDUSTRIES LTD|NSE|C|EQ|0|1|XX|0|N|E|1|2885|EQT|1|0|0.05|INE002A01018|EQ|RELIANCE-EQ\r\n" +
            "5|1035101|1002885|RELIANCE|RELIANCE INDUSTRIES LTD|NSE|D|XX|2500|250|CE|20991230|N|S|2|35101|EQT|3|1|0.05||OPTSTK|RELIANCE99DEC2500CE\r\n" +
            "6|1035102|1002885|RELIANCE|RELIANCE INDUSTRIES LTD|NSE|D|XX|2500|250|PE|20991230|N|S|2|35102|EQT|3|1|0.05||OPTSTK|RELIANCE99DEC2500PE\r\n" +
            "7|1035103|1002885|RELIANCE|RELIANCE INDUSTRIES LTD|NSE|D|XX|2400|250|PE|20991230|N|S|2|35103|EQT|3|1|0.05||OPTSTK|RELIANCE99DEC2400PE\r\n";

        // A feed trade frame ('T': token, time, price in paise, quantity, volume), waited for on
        // the parser's thread.
        static void Trade(int token, int volume)
        {
            // The frame is the byte 'T' followed by five 4-byte integers in BitConverter's byte
            // order, 21 bytes in all.
            var frame = new MemoryStream();
            frame.WriteByte((byte)'T');
            foreach (int v in new[] { token, 34215, 10000, 1, volume })
                frame.Write(BitConverter.GetBytes(v), 0, 4);
            Data.DataParse.PutData(frame.ToArray());
            // Polls at most 100 times 50 ms (5 s) for the total volume to read back as the sent
            // one, then gives up without failing, so a lost frame shows up as a wrong ratio rather
            // than a hang.
            for (int i = 0; i < 100 && Data.Symbol.Value(token, "SYMBOL_TOTVOL") != volume.ToString(); i++)
                Thread.Sleep(50);
        }

        [Fact]
        public void PutCallRatioCountsTheWholeContractsOfTradedOptions()
        {
            // A shared user name is enough here, because nothing saved is read back.
            var domain = Start("ControlsTests");
            domain.DoCallBack(() =>
            {
                // The product, exchange and market lists are set before DoInit reads the master.
                LoginManager.UserProduct = LoginManager.SystemProduct;
                LoginManager.Exchanges = new[] { "1,NSE,20240315,A,c,f,d" };
                UC.ActiveMarket = new List<int> { 1 };
                UC.SegmentSubscriptionList = new List<int> { 1, 2 };
                // Only the second of the four master texts is filled; the other three are empty.
                Symbols.Symbols.DoInit(new[] { "", Master, "", "" }, 1);
                // Whole contracts are the volume divided by the lot: 600 / 250 = 2.4 gives 2 and
                // 750 / 250 gives 3, so puts over calls is 3 / 2 = 1.5.
                Trade(Call2500, 600);   // 2 contracts of 250
                Trade(Put2500, 750);    // 3 contracts
                Trade(Put2400, 0);      // not traded: left out
                AppDomain.CurrentDomain.SetData("found", new[]
                {
                    new Putcallratios().DisplayPutCallRatio(1002885), new Putcallratios().DisplayPutCallRatio(Put2400)
                });
            });
            // The second figure, asked for by an option's own token rather than the underlying's,
            // comes back 0.
            Assert.Equal(new[] { 1.5f, 0f }, (float[])domain.GetData("found"));
        }

        // A fresh start of the program in its own application domain, signed in as the user.
        static AppDomain Start(string user)
        {
            // The new domain reuses this domain's setup, so it loads the same test and program
            // assemblies.
            var domain = AppDomain.CreateDomain("ControlsTests", null, AppDomain.CurrentDomain.SetupInformation);
            domain.SetData("user", user);
            domain.DoCallBack(() =>
            {
                // The user name is set before LoadAppData, so the data loaded is that user's.
                LoginManager.UserName = (string)AppDomain.CurrentDomain.GetData("user");
                LoginManager.Entitlement = 3;
                LoginManager.LoadAppData();
            });
            return domain;
        }

        [Fact]
        public void PortfolioSalesAreSetAgainstTheEarliestBuysWhenTheTransactionsLoadBack()
        {
            // A GUID in the name gives this test a user with no saved data from earlier runs.
            string user = "ControlsTests" + Guid.NewGuid().ToString("N");
            Start(user).DoCallBack(() =>
            {
                var pf = new Portfolio { Name = "Long term" };
                var day = new DateTime(2024, 3, 1);
                // Sell price after commission is 130 - 24 / 12 = 128; taken first-in first-out,
                // the 12 sold use all 10 bought at 100 and 2 of the 5 at 120.
                PortfolioManagement.Transactions = new List<Transaction>
                {
                    new Transaction { Portfolio = pf, Token = 1002885, TransType = TransactionType.BUY, TransDate = day, Price = 100, Quantity = 10 },
                    new Transaction { Portfolio = pf, Token = 1002885, TransType = TransactionType.BUY, TransDate = day.AddDays(1), Price = 120, Quantity = 5 },
                    new Transaction { Portfolio = pf, Token = 1002885, TransType = TransactionType.SELL, TransDate = day.AddDays(2), Price = 130, Quantity = 12, CommPaid = 24 },
                };
                // Saving here and loading in a second domain makes the profit and holdings come
                // only from what was written to disk.
                PortfolioManagement.SavePortfolios();
            });

            var next = Start(user);
            next.DoCallBack(() =>
            {
                PortfolioManagement.LoadPortfolios();
                var found = new List<double>();
                // Each matched lot adds its quantity, its buy's commission-adjusted price and its
                // profit: 10, 100, (128 - 100) x 10 = 280, then 2, 120, (128 - 120) x 2 = 16.
                foreach (ProfitAndLoss pl in PortfolioManagement.PandLs)
                    found.AddRange(new[] { pl.AdjQty, pl.BuyTrans.CommAdjPrice, (pl.SellTrans.CommAdjPrice - pl.BuyTrans.CommAdjPrice) * pl.AdjQty });
                foreach (ConsolidatedHoldings ch in PortfolioManagement.ConsHoldings)
                    found.AddRange(new[] { ch.Qty, ch.Price });
                AppDomain.CurrentDomain.SetData("found", found.ToArray());
            });
            // 12 sold at 128 after commission: 10 of the first buy, 2 of the second; 3 at 120 held.
            Assert.Equal(new double[] { 10, 100, 280, 2, 120, 16, 3, 120 }, (double[])next.GetData("found"));
        }

        [Fact]
        public void ASaleBeyondTheBuysLeftAfterADeleteHoldsNothing()
        {
            var domain = Start("ControlsTests");
            domain.DoCallBack(() =>
            {
                var pf = new Portfolio { Name = "Long term" };
                var day = new DateTime(2024, 3, 1);
                // The buy of 5 was deleted: 12 are sold against the 10 still bought, after a
                // transaction whose portfolio is gone.
                PortfolioManagement.Transactions = new List<Transaction>
                {
                    new Transaction { Token = 1002885, TransType = TransactionType.BUY, TransDate = day, Price = 90, Quantity = 4 },
                    new Transaction { Portfolio = pf, Token = 1002885, TransType = TransactionType.BUY, TransDate = day, Price = 100, Quantity = 10 },
                    new Transaction { Portfolio = pf, Token = 1002885, TransType = TransactionType.SELL, TransDate = day.AddDays(2), Price = 130, Quantity = 12 },
                };
                // RebuildTables works on the in-memory list only, without saving or loading.
                PortfolioManagement.RebuildTables();
                AppDomain.CurrentDomain.SetData("found", new[] { PortfolioManagement.PandLs.Count, PortfolioManagement.ConsHoldings.Count });
            });
            // The 10 bought are matched, and no holding is left.
            Assert.Equal(new[] { 1, 0 }, (int[])domain.GetData("found"));
        }

        [Fact]
        public void ADeletedPortfolioAlertStaysDeletedAfterARestart()
        {
            string user = "ControlsTests" + Guid.NewGuid().ToString("N");
            Start(user).DoCallBack(() =>
            {
                // Saving once before the delete puts the alert on disk, so the second save must
                // overwrite it; without the first save an empty list would pass the test anyway.
                PFAlertManagement.addAlerts(new Alert(1002885, "Long term", AlertType.GAINVAL, AlertCriteria.GREATERTHAN, 500));
                PFAlertManagement.SaveAlerts();
                // As the alert manager's Delete does.
                PFAlertManagement.Alerts.RemoveAt(0);
                PFAlertManagement.SaveAlerts();
            });
            var next = Start(user);
            next.DoCallBack(() => AppDomain.CurrentDomain.SetData("found", PFAlertManagement.Alerts.Count));
            Assert.Equal(0, (int)next.GetData("found"));
        }

        [Fact]
        public void DeletingASaleInThePortfolioManagerHoldsItsSharesAgainAndStaysDeleted()
        {
            string user = "ControlsTests" + Guid.NewGuid().ToString("N");
            var domain = Start(user);
            domain.DoCallBack(() =>
            {
                // The theme is loaded before the form, since the form's tables take their colours
                // from it.
                Core.Table.Themes.LoadTheme(1);
                var pf = new Portfolio { Name = "Long term" };
                var day = new DateTime(2024, 3, 1);
                PortfolioManagement.Transactions = new List<Transaction>
                {
                    new Transaction { Portfolio = pf, Token = 1002885, TransType = TransactionType.BUY, TransDate = day, Price = 100, Quantity = 10 },
                    new Transaction { Portfolio = pf, Token = 1002885, TransType = TransactionType.BUY, TransDate = day.AddDays(1), Price = 120, Quantity = 5 },
                    new Transaction { Portfolio = pf, Token = 1002885, TransType = TransactionType.SELL, TransDate = day.AddDays(2), Price = 130, Quantity = 12 },
                };
                // Saved and loaded again so the form opens on loaded tables and the deletion has a
                // saved transaction to remove.
                PortfolioManagement.SavePortfolios();
                PortfolioManagement.LoadPortfolios();
                var form = new FrmPortfolioManager();
                form.Show();
                // The sale, third row of the transactions tab, is selected and deleted.
                ((DataGridView)form.Controls.Find("transGridPanel", true)[0].Controls[0]).Rows[2].Selected = true;
                ((ToolStrip)form.Controls.Find("toolStripTransactions", true)[0]).Items["deleteTransToolStripButton"].PerformClick();
                // After the sale is deleted both buys are held again: 10 + 5 = 15.
                AppDomain.CurrentDomain.SetData("held", PortfolioManagement.ConsHoldings.Select(ch => ch.Qty).ToArray());
                form.Close();
            });
            var next = Start(user);
            next.DoCallBack(() =>
            {
                PortfolioManagement.LoadPortfolios();
                // Two transactions, the two buys, are expected to be read back, showing that the
                // deletion was saved.
                AppDomain.CurrentDomain.SetData("found", PortfolioManagement.Transactions.Count);
            });
            Assert.Equal(new uint[] { 15 }, (uint[])domain.GetData("held"));
            Assert.Equal(2, (int)next.GetData("found"));
        }
    

        [Fact]
        public void HeatMapColoursEachSectorFromItsChange()
        {
            var domain = Start("ControlsTests");
            domain.DoCallBack(() =>
            {
                LoginManager.UserProduct = LoginManager.SystemProduct;
                LoginManager.Exchanges = new[] { "1,NSE,CM,A,1,1,0" };
                UC.BrokerMarket = new List<int> { 1 };
                UC.DoMarketCheck();
                Core.Table.Themes.LoadTheme(1);
                // Names the sectors that the analytics reply below uses.
                Symbols.SIMap.IdxInit(1, "SR\r\nBANKS\r\nIT\r\nMETAL\r\n");
                // The analytics service's sectors of NSE.
                LoginManager.AnalyticsIP = "127.0.0.1:" + DataLayerTests.FreePort();
                var server = new HttpListener();
                server.Prefixes.Add("http://" + LoginManager.AnalyticsIP + "/");
                server.Start();
                // The listener accepts a single request and sends the canned JSON; the third
                // sector has no advances or declines fields.
                server.GetContextAsync().ContinueWith(t =>
                {
                    byte[] reply = Encoding.UTF8.GetBytes("{\"data\":[" +
                        "{\"SectorName\":\"BANKS\",\"AvgChange\":4,\"MarketCapital\":3000000000000,\"Advances\":8,\"Declines\":2}," +
                        "{\"SectorName\":\"IT\",\"AvgChange\":-4,\"MarketCapital\":2000000000000,\"Advances\":1,\"Declines\":9}," +
                        "{\"SectorName\":\"METAL\",\"AvgChange\":-12,\"MarketCapital\":1000000000000}]}");
                    t.Result.Response.OutputStream.Write(reply, 0, reply.Length);
                    t.Result.Response.Close();
                });
                var form = new FrmHeatMap();
                form.Show();
                var panel = form.Controls.Find("pnlHeatMap", true)[0];
                var colours = new HashSet<Color>();
                // The map is laid out to the size of its last paint: drawn first, then the reply is
                // let in.
                for (int i = 0; i < 200 && colours.Count < 3; i++)
                {
                    using (var bmp = new Bitmap(panel.Width, panel.Height))
                    {
                        panel.DrawToBitmap(bmp, new Rectangle(Point.Empty, panel.Size));
                        // Cleared on each pass, so the count describes only the latest paint and
                        // not a mix of paints.
                        colours.Clear();
                        foreach (var c in new[] { Color.FromArgb(0, 153, 0), Color.FromArgb(153, 0, 0), Color.FromArgb(0, 0, 0) })
                            for (int x = 0; x < bmp.Width; x += 4)
                                for (int y = 0; y < bmp.Height; y += 4)
                                    if (bmp.GetPixel(x, y).ToArgb() == c.ToArgb()) colours.Add(c);
                    }
                    // DoEvents lets the form handle the reply and repaint between samples.
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                form.Close();
                // The listener is stopped only after the form is closed, so no request the form
                // still sends is refused.
                server.Stop();
                AppDomain.CurrentDomain.SetData("found", colours.Count);
            });
            // +4% is green 255 - 4 x 25.5, -4% red 153, and -12%, past the 10% limit, black.
            Assert.Equal(3, (int)domain.GetData("found"));
        }

        [Fact]
        public void HeatMapAsksForTheChosenExchangeWhenTheCommodityMarketIsLeftOut()
        {
            // A user of its own, so the exchange that the map saves on closing is not restored by the other heat map test.
            var domain = Start("ControlsTests" + Guid.NewGuid().ToString("N"));
            domain.DoCallBack(() =>
            {
                LoginManager.UserProduct = LoginManager.SystemProduct;
                // The broker lists MCX between NSE and BSE, and the map's exchange list leaves MCX out.
                LoginManager.Exchanges = new[] { "1,NSE,CM,A,1,1,0", "3,MCX,CM,A,1,1,0", "2,BSE,CM,A,1,1,0" };
                UC.BrokerMarket = new List<int> { 1, 3, 2 };
                UC.DoMarketCheck();
                Core.Table.Themes.LoadTheme(1);
                // Plain http, so the map's requests reach the listener rather than a TLS endpoint.
                LoginManager.HttpProtocal = "http://";
                LoginManager.AnalyticsIP = "127.0.0.1:" + DataLayerTests.FreePort();
                var asked = new List<string>();
                var server = new HttpListener();
                server.Prefixes.Add("http://" + LoginManager.AnalyticsIP + "/");
                server.Start();
                // Declared as null first so the lambda can refer to itself: each answered request
                // queues the next accept, and the accept that faults once Stop is called ends the
                // chain.
                Action<System.Threading.Tasks.Task<HttpListenerContext>> answer = null;
                answer = t =>
                {
                    if (t.IsFaulted) return;
                    // Continuations run on pool threads, so the list of paths is only touched
                    // under its lock, here and in the polling loop.
                    lock (asked) asked.Add(t.Result.Request.Url.AbsolutePath);
                    t.Result.Response.Close();
                    server.GetContextAsync().ContinueWith(answer);
                };
                server.GetContextAsync().ContinueWith(answer);
                var form = new FrmHeatMap();
                form.Show();
                ((ComboBox)form.Controls.Find("cboXch", true)[0]).SelectedItem = "BSE";
                string found = null;
                // Waits up to 100 times 50 ms for any request other than the NSE one that opening
                // the map makes.
                for (int i = 0; i < 100 && found == null; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                    lock (asked) found = asked.Find(a => !a.EndsWith("/NSE"));
                }
                form.Close();
                server.Stop();
                AppDomain.CurrentDomain.SetData("found", found);
            });
            Assert.EndsWith("/api/HeatMap/BSE", (string)domain.GetData("found"));
        }

        // The futures menu built for a market has one item, which asks the watch list for that
        // market's F&O list.
        [Fact]
        public void TheFuturesMenusItemAsksForItsMarketsFnOList()
        {
            var domain = Start("ControlsTests");
            domain.DoCallBack(() =>
            {
                LoginManager.UserProduct = LoginManager.SystemProduct;
                LoginManager.Exchanges = new[] { "1,NSE,CM,A,1,1,0" };
                UC.BrokerMarket = new List<int> { 1 };
                UC.DoMarketCheck();
                string[] asked = null;
                // The handler is registered before the click, so the payload is caught when the
                // event is raised; if no event is raised, asked stays null and the assertion
                // fails.
                EventManager.Add("CHANGEWL", o => asked = (string[])o);
                var menu = MakeWL.MakeFOWL("NSE");
                // The menu is given a strip to belong to before its first item is clicked.
                new MenuStrip().Items.Add(menu);
                menu.DropDownItems[0].PerformClick();
                AppDomain.CurrentDomain.SetData("asked", asked);
            });
            Assert.Equal(new[] { "1", "NSE", "FnO" }, (string[])domain.GetData("asked"));
        }
    }
}
