using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Core;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The order plug-in's order book, order and limits windows, and the windows of its reports,
    /// against the broker stand-in (see MeltaLorTests), which prices from the made-up market in
    /// stubs/data.
    /// </summary>
    public partial class MeltaLorTests
    {
        static readonly string Market = Path.Combine(Application.StartupPath, "..", "stubs", "data");

        /// <summary>
        /// The first cash scrip of the made-up market's symbol master, loaded with the test
        /// master (a reload asks the data server, which is not here, for the master: its box is
        /// answered): its token and ticker.
        /// </summary>
        static KeyValuePair<int, string> MarketScrip()
        {
            var rows = File.ReadAllLines(Path.Combine(Market, "dataserver", "IM", "1.MasterMx.txt"));
            Answering(() => Symbols.Symbols.DoInit(new[] { "", TestMaster.Master + string.Join("\r\n", rows) + "\r\n", "", "" }, 1));
            var scrip = rows.Select(r => r.Split('|')).First(f => f.Length > 22 && f[6] == "C");
            return new KeyValuePair<int, string>(int.Parse(scrip[1]), scrip[3]);
        }

        /// <summary>
        /// The window the plug-in asks the program's workspace for, made and shown as the
        /// workspace makes it.
        /// </summary>
        static T Opened<T>(Action request, object args) where T : WSForm
        {
            TestWorkSpace.Opened.Clear();
            request();
            var form = (T) typeof(MeltaLor.OmsApi).Assembly.CreateInstance("MeltaLor." + TestWorkSpace.Opened.Single());
            form.Args = args;
            form.Show();
            return form;
        }

        [Fact]
        public void ALimitOrderIsModifiedFromTheOrderBooksButtonAndItsFormCloses()
        {
            SignIn();
            // What the program reads after the sign-in: the feature master's regulatory percents
            // (read once a start, so in a domain of its own), and the holdings symbols that
            // SDManager fetches for the vendor Login starts.
            var domain = DataLayerTests.Start(Convert.ToBase64String(File.ReadAllBytes(Path.Combine(Market, "broker", "IM", "NFM.txt"))));
            domain.DoCallBack(() => AppDomain.CurrentDomain.SetData("per", new Dictionary<string, int>(FeatureMaster.EXCHREGULATORYPER)));
            foreach (var per in (Dictionary<string, int>) domain.GetData("per"))
                FeatureMaster.EXCHREGULATORYPER[per.Key] = per.Value;
            AppDomain.Unload(domain);
            Assert.Equal(OmsVendor.Nest, TradeFactory.OmsVendorInitialized);
            TradeFactory.GetHoldingsSymbol();
            Assert.StartsWith("Order placed successfully", Buy().Last());

            var book = OrderBook();
            Answering(() => ((Button) Find(book[0].FindForm(), "btnModify")).PerformClick());
            var modify = Application.OpenForms.OfType<MeltaLor.FrmModifyOrder>().Single();
            Assert.Single(modify.Controls.Find("txtQty", true));
            Find(modify, "txtQty").Text = "5";
            Find(modify, "txtPrice").Text = "2501";
            var boxes = Answering(() => ((Button) Find(modify, "btnSubmit")).PerformClick());
            Assert.StartsWith("Order modified successfully", boxes.Last());
            Assert.True(modify.IsDisposed);
            Assert.Equal(new[] { "BUY 5 @ 2501.00 open" }, Orders(OrderBook()[0]));
        }

        /// <summary>
        /// A market buy of a scrip of the made-up market fills at a price, under its ticker, and
        /// the holdings window lists it with its row selected.
        /// </summary>
        [Fact]
        public void AMarketBuyFillsAtAPriceAndIsHeld()
        {
            SignIn();
            var scrip = MarketScrip();
            Assert.StartsWith("Order placed successfully", MarketOrder(TradeFactory.BuyOrder, scrip.Key).Last());
            var filled = OrderBook()[1].Rows[0];
            Assert.Equal(scrip.Value, filled.Cells["tradingsymbol"].Value);
            Assert.True(double.Parse(filled.Cells["average_price"].Value + "") > 0);

            TradeFactory.ShowViewHolding();
            var holdings = (DataGridView) Find(Application.OpenForms.OfType<MeltaLor.FrmHolding>().Single(), "dataGridViewHolding");
            holdings.Focus();
            Assert.Equal(scrip.Value, holdings.Rows[0].Cells["tradingsymbol"].Value);
            Assert.True(holdings.Rows[0].Selected);
        }

        /// <summary>
        /// The holdings window's collateral totals are values: a holding's 10 shares of
        /// collateral at 100 are worth 1,000, and 800 after its haircut of 20 %.
        /// </summary>
        [Fact]
        public void HoldingsCollateralTotalsAreItsValueBeforeAndAfterTheHaircut()
        {
            SignIn();
            TradeFactory.ShowViewHolding();
            var window = Application.OpenForms.OfType<MeltaLor.FrmHolding>().Single();
            var reply = new MeltaLor.OmsDataSet();
            var row = reply.ViewHolding.NewRow();
            row["tradingsymbol"] = "X";
            row["collateral_quantity"] = "10";
            row["last_price"] = "100.00";
            row["haircut"] = "20";
            reply.ViewHolding.Rows.Add(row);
            window.HoldingsUpdateCallback(reply);
            Assert.Equal(1000m.ToString("N2"), Find(window, "lblActualStockValueTotal").Text);
            Assert.Equal(800m.ToString("N2"), Find(window, "lblHaircutStockValuetotal").Text);
        }

        /// <summary>
        /// A market order of 10 through the order window the program opens for the scrip (the buy
        /// window, F1, or the sell window, F2; the broker fills it at once), of the product given
        /// or the window's first; the boxes it raised.
        /// </summary>
        static List<string> MarketOrder(Action<int> open, int token, string product = null)
        {
            return Answering(() =>
            {
                open(token);
                var ticket = Application.OpenForms.OfType<MeltaLor.FrmOrder>().Single();
                ((ComboBox) Find(ticket, "cboOrderType")).SelectedItem = "MARKET";
                if (product != null)
                    ((ComboBox) Find(ticket, "cboProduct")).SelectedItem = product;
                Find(ticket, "txtQty").Text = "10";
                ((Button) Find(ticket, "btnSubmit")).PerformClick();
            });
        }

        /// <summary>Opens Trader View and chooses the second page of its tab control of that name, which builds the page.</summary>
        static Control TraderViewTab(string tabControl, string page)
        {
            TradeFactory.ShowTraderViewWorkSpace();
            var view = Application.OpenForms.OfType<MeltaLor.FrmTraderView>().Single();
            ((TabControl) Find(view, tabControl)).SelectedIndex = 1;
            return Find(view, page);
        }

        /// <summary>
        /// Trader View's Trade Book tab lists the trades the Trade Book window lists, and once the
        /// tab has asked, the window's Refresh still fills the window, not the tab.
        /// </summary>
        [Fact]
        public void TraderViewsTradeBookListsTheTradesOfTheTradeBookWindow()
        {
            SignIn();
            var scrip = MarketScrip();
            MarketOrder(TradeFactory.BuyOrder, scrip.Key);
            TradeFactory.ShowTradeBook(scrip.Key);
            var window = Application.OpenForms.OfType<MeltaLor.FrmTradeBook>().Single();
            var tab = TraderViewTab("tabControlTop", "tabTradeBook");
            Func<Control, string[]> trades = book => ((DataGridView) Find(book, "dataGridViewTradeBook")).Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells["tradingsymbol"].Value + " " + r.Cells["quantity"].Value + " " + r.Cells["trade_id"].Value).ToArray();
            Assert.StartsWith(scrip.Value + " 10 ", Assert.Single(trades(window)));
            Assert.Equal(trades(window), trades(tab));

            MarketOrder(TradeFactory.BuyOrder, scrip.Key);
            ((Button) Find(window, "btnRefresh")).PerformClick();
            Assert.Equal(2, trades(window).Length);
            ((Button) Find(tab, "btnRefresh")).PerformClick();
            Assert.Equal(trades(window), trades(tab));
        }

        /// <summary>
        /// After a buy and a sell, Net Position's total buy and sell values, in the window and in
        /// Trader View's Positions tab after its Refresh, are the sums of its rows' buy and sell
        /// values.
        /// </summary>
        [Fact]
        public void NetPositionsValueTotalsAreTheSumsOfItsRowsValues()
        {
            SignIn();
            var scrip = MarketScrip();
            MarketOrder(TradeFactory.BuyOrder, scrip.Key);
            MarketOrder(TradeFactory.SellOrder, scrip.Key);
            TradeFactory.ShowNetPosition(0);
            var tab = TraderViewTab("tabCtrlBottom", "tabPositions");
            ((Button) Find(tab, "btnRefresh")).PerformClick();
            Assert.All(new[] { Application.OpenForms.OfType<MeltaLor.FrmNetPosition>().Single(), tab }, positions =>
            {
                var rows = ((DataGridView) Find(positions, "dataGridViewNetPosition")).Rows.Cast<DataGridViewRow>();
                Assert.NotEmpty(rows);
                Assert.Equal(rows.Sum(r => double.Parse(r.Cells["day_buy_value"].Value + "")).ToString("N2"), Find(positions, "lblTotBuyPriceValue").Text);
                Assert.Equal(rows.Sum(r => double.Parse(r.Cells["day_sell_value"].Value + "")).ToString("N2"), Find(positions, "lblTotalSellPriceValue").Text);
            });
        }

        /// <summary>
        /// Net Position's Square off all, with Entire Qty unticked and a quantity typed, squares
        /// off each position whole (an intraday one: a delivery one has the depository asked first).
        /// </summary>
        [Fact]
        public void NetPositionsSquareOffAllSquaresOffTheWholeNetQuantity()
        {
            SignIn();
            var scrip = MarketScrip();
            MarketOrder(TradeFactory.BuyOrder, scrip.Key, "I");
            TradeFactory.ShowNetPosition(0);
            var window = Application.OpenForms.OfType<MeltaLor.FrmNetPosition>().Single();
            ((CheckBox) Find(window, "chkEntireQty")).Checked = false;
            Find(window, "txtQty").Text = "4";
            Answering(() => ((Button) Find(window, "btnSquareOffAll")).PerformClick());
            Assert.Equal(new[] { "BUY 10", "SELL 10" }, Orders(OrderBook()[1]).Select(o => string.Join(" ", o.Split(' ').Take(2))).OrderBy(o => o));
        }

        /// <summary>
        /// Once Trader View has built its Positions tab, a buy shows in the Net Position window on
        /// the window's Refresh, not in the tab; the tab's Refresh fills the tab.
        /// </summary>
        [Fact]
        public void TheNetPositionWindowsRefreshFillsTheWindowAfterTraderViewsPositionsTabWasBuilt()
        {
            SignIn();
            var scrip = MarketScrip();
            TradeFactory.ShowNetPosition(0);
            var window = Application.OpenForms.OfType<MeltaLor.FrmNetPosition>().Single();
            var tab = TraderViewTab("tabCtrlBottom", "tabPositions");
            Func<Control, string[]> rows = positions => ((DataGridView) Find(positions, "dataGridViewNetPosition")).Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells["tradingsymbol"].Value + " " + r.Cells["day_buy_value"].Value).ToArray();
            MarketOrder(TradeFactory.BuyOrder, scrip.Key);
            ((Button) Find(window, "btnRefresh")).PerformClick();
            Assert.StartsWith(scrip.Value + " ", Assert.Single(rows(window)));
            ((Button) Find(tab, "btnRefresh")).PerformClick();
            Assert.Equal(rows(window), rows(tab));
        }

        /// <summary>
        /// Once Trader View has built its order book, and again once it is closed, the Order Book
        /// window's Refresh fills the window, not the tab; the tab's Refresh fills the tab.
        /// </summary>
        [Fact]
        public void TheOrderBookWindowsRefreshFillsTheWindowAfterTraderViewWasOpened()
        {
            SignIn();
            TradeFactory.ShowOrderBook(0);
            var window = Application.OpenForms.OfType<MeltaLor.FrmOrderBook>().Single();
            TradeFactory.ShowTraderViewWorkSpace();
            var view = Application.OpenForms.OfType<MeltaLor.FrmTraderView>().Single();
            var tab = Find(view, "tabOrderBook");
            Func<Control, string[]> orders = book => Orders((DataGridView) Find(book, "dataGridViewOrderBook"));
            Buy();
            ((Button) Find(window, "btnRefresh")).PerformClick();
            Assert.Equal(new[] { "BUY 10 @ 2500.00 open" }, orders(window));
            ((Button) Find(tab, "btnRefresh")).PerformClick();
            Assert.Equal(orders(window), orders(tab));

            view.Close();
            Buy();
            ((Button) Find(window, "btnRefresh")).PerformClick();
            Assert.Equal(2, orders(window).Length);
        }

        /// <summary>
        /// The Trade Book's second filter row (client, instrument, symbol, expiry and Refresh)
        /// lies inside its panel, under Mono too, so each box can be clicked.
        /// </summary>
        [Fact]
        public void TheTradeBooksFilterRowLiesWithinItsPanel()
        {
            SignIn();
            TradeFactory.ShowTradeBook(0);
            var filters = Find(Application.OpenForms.OfType<MeltaLor.FrmTradeBook>().Single(), "tableLayoutPanel1");
            Assert.All(new[] { "cboClientID", "cboInstrument", "txtSymbol", "cboExpiryDate", "btnRefresh" },
                name => Assert.True(ProgMonoJobsTests.Inside(Find(filters, name)), name));
        }

        /// <summary>
        /// The book windows of the Trade and Limits menus show their buttons at their first size,
        /// under Mono too: Net Position and the Trade Book their customize-column button (the Trade
        /// Book its Export To Excel too, each on its tool strip, not in the strip's overflow),
        /// Holdings Refresh and Square off all, the Spread Order Report Detail.
        /// </summary>
        [Fact]
        public void TheBookWindowsShowTheirButtonsAtTheirFirstSize()
        {
            SignIn();
            TradeFactory.ShowNetPosition(0);
            TradeFactory.ShowTradeBook(0);
            TradeFactory.ShowViewHolding();
            TradeFactory.ShowSpreadOrder(0);
            Assert.All(new[] { "FrmNetPosition pnlCust", "FrmTradeBook pnlCustom", "FrmTradeBook pnlImage", "FrmHolding btnRefresh", "FrmHolding btnSquareOffAll", "FrmSpreadOrderReport btnDetail" }, shown =>
            {
                var window = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == shown.Split(' ')[0]);
                var button = Find(window, shown.Split(' ')[1]);
                Assert.True(ProgMonoJobsTests.Inside(button) && button.Controls.OfType<ToolStrip>().All(s => !s.Items[0].IsOnOverflow), shown + " " + button.Bounds);
            });
        }

        /// <summary>
        /// The captions that a wider font (Mono's) wrapped in their cells, the second line hidden,
        /// read whole at the windows' first size: an auto-sized control is as wide as its caption
        /// on one line, another as wide as the caption's measure, each is a line high, lies
        /// inside its window and is covered by no other control (a group box's title, a line of
        /// its font as wide as its text, by none of the box's controls). A row a window: how it
        /// opens, its type and the controls. Preferences opens as Reports > Preferences makes it,
        /// shown without waiting for its close.
        /// </summary>
        [Fact]
        public void CaptionsReadWholeAtTheirFirstSize()
        {
            SignIn();
            Assert.All(new (Action open, string shown)[]
            {
                (TradeFactory.ShowViewHolding, "FrmHolding btnSquareOffAll chkSqMktPrice"),
                (() => TradeFactory.ShowNetPosition(0), "FrmNetPosition lblTotBuyQty lblTotalBuyVal lblTotSellQty lblTotalSellVal lblCfBuyQty lblCfBuyValue lblTotCfSellQty lblTotCfSellValue chkEntireQty chkMarketPrice lblOptionType lblExpiryDate"),
                (() => TradeFactory.ShowTradeBook(0), "FrmTradeBook btnRefresh lblInstrment lblClientcode lblOptionType lblExpiryDate"),
                (() => new MeltaLor.FrmPreference { Height = 550, Width = 488 }.Show(), "FrmPreference chkneworderscreen groupBox3 cGroupBox1 lblconfirm")
            }, row =>
            {
                row.open();
                var names = row.shown.Split(' ');
                var window = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == names[0]);
                foreach (var control in names.Skip(1).Select(name => Find(window, name)))
                    Assert.True(control.Width >= (control.AutoSize ? control.PreferredSize : TextRenderer.MeasureText(control.Text, control.Font)).Width
                        && control.Height >= control.Font.Height && ProgMonoJobsTests.Inside(control) && Uncovered(control), control.Name + " " + control.Bounds);
            });
        }

        static bool Uncovered(Control control)
        {
            var caption = control is GroupBox ? new System.Drawing.Rectangle(0, 0, 8 + TextRenderer.MeasureText(control.Text, control.Font).Width, control.Font.Height) : control.Bounds;
            return (control is GroupBox ? control : control.Parent).Controls.Cast<Control>().All(c => c == control || !c.Visible || !c.Bounds.IntersectsWith(caption));
        }

        /// <summary>
        /// The limits window and the order window (F1) open again once closed.
        /// </summary>
        [Fact]
        public void TheLimitsAndOrderWindowsOpenAgainOnceClosed()
        {
            SignIn();
            foreach (var open in new Func<Form>[]
            {
                () => { TradeFactory.ShowViewLimits(); return Application.OpenForms.OfType<MeltaLor.FrmLimits>().Single(); },
                () => { TradeFactory.BuyOrder(TestMaster.Reliance); return Application.OpenForms.OfType<MeltaLor.FrmOrder>().Single(); }
            })
            {
                var first = open();
                first.Close();
                var again = open();
                Assert.NotSame(first, again);
                Assert.True(again.Visible);
            }
        }

        [Fact]
        public void TheAlertLogAndClientMappingListTheSessionsMessagesAndAccount()
        {
            SignIn();
            var log = Opened<MeltaLor.FrmAlertLog>(TradeFactory.ShowAlertLog, null);
            Assert.Contains(((ListBox) log.Controls[0]).Items.Cast<string>(), line => line.EndsWith("Login successfull"));

            var clients = (DataGridView) Opened<MeltaLor.FrmClientMapping>(() => TradeFactory.ClientMappingScreen(""), new[] { "" }).Controls[0];
            Assert.Equal("AB1234 AB1234 Active individual",
                string.Join(" ", clients.Rows.Cast<DataGridViewRow>().Single().Cells.Cast<DataGridViewCell>().Select(c => c.Value)));
        }

        /// <summary>
        /// Once closed, the window is no longer called by the program's shared events.
        /// </summary>
        [Fact]
        public void SecurityInformationShowsTheBrokersQuoteAndLetsGoOfTheEventsWhenClosed()
        {
            SignIn();
            var scrip = MarketScrip();
            TradeFactory.SecurityInfo(scrip.Key);
            var form = Application.OpenForms.OfType<MeltaLor.FrmSecurityInfo>().Single();
            var info = (DataGridView) form.Controls[0];
            var values = info.Rows.Cast<DataGridViewRow>().ToDictionary(r => r.Cells["Desc"].Value + "", r => r.Cells["Value"].Value + "");
            Assert.Equal(scrip.Value, values["StrSymbol"]);
            Assert.Equal("NSE_EQ", values["StrExchSeg"]);
            Assert.True(double.Parse(values["dLastPrice"]) > 0);

            form.Close();
            var events = (System.Collections.IDictionary) typeof(EventManager).GetField("Events", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            Assert.DoesNotContain(events.Values.Cast<Delegate>().SelectMany(d => d.GetInvocationList()), d => d.Target == form);
        }
    }
}
