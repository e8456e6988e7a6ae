using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Core;
using Prog;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Jobs that failed only because of how the code meets Mono: FII Activities' chart, the first
    /// size of the Options Calculator, Active Contracts, Opportunity Finder, DMA Crossover, Live
    /// Scanner, Market Dynamics, FII Activities and the File, View and navigation bar windows, the
    /// options alerts manager's and Set Alert's buttons, the Excel models' save dialog and the key
    /// filter's focused box.
    /// </summary>
    public class ProgMonoJobsTests : IClassFixture<Servers>
    {
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static void Pump(int ms)
        {
            for (var end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(10))
                Application.DoEvents();
        }

        // The window opens at the size Settings gives it when nothing has been saved yet.
        private static void DefaultSize(string setting)
        {
            var settings = (System.Configuration.ApplicationSettingsBase)typeof(FrmMAContrats).Assembly
                .GetType("Prog.Properties.Settings").GetProperty("Default").GetValue(null);
            settings[setting] = new SizeConverter().ConvertFromInvariantString((string)settings.Properties[setting].DefaultValue);
        }

        // Whether a control lies inside its parent's client area, and each parent inside its own,
        // up to the window: where it can be seen and clicked.
        internal static bool Inside(Control control)
        {
            for (; control.Parent != null; control = control.Parent)
                if (!new Rectangle(Point.Empty, control.Parent.ClientSize).Contains(control.Bounds)) return false;
            return true;
        }

        // The program after sign-in, as the windows need it: NSE, an empty master, the theme.
        private static AppDomain SignedIn()
        {
            var domain = DataLayerTests.Start();
            domain.DoCallBack(() => Core.Table.Themes.LoadTheme(1));
            return domain;
        }

        [Fact]
        public void FiiActivitiesChartStopsRepaintingOnceDrawn()
        {
            var domain = SignedIn();
            domain.DoCallBack(() =>
            {
                // Five days of FII equity rows (date, category, purchase, sale, net, net US$ mn,
                // rate), the fewest the chart draws.
                ExDataTests.WriteData("FII.txt", X.Pack.Compression.Compress(string.Concat(Enumerable.Range(1, 5).Select(d =>
                    "2024010" + d + "\tEquity\t9214.37\t8127.52\t" + (d % 2 == 0 ? "(528.55)" : "1086.85") + "\t130.62\tRs.83.21\r\n"))));
                var form = new FrmFIIActivities();
                var chart = form.Controls.Find("cSplitContainer1", true).OfType<SplitContainer>().Last();
                int paints = 0;
                // Hidden at the twentieth paint, so that a chart that never stops painting ends.
                chart.Panel2.Paint += (s, e) => { if (++paints == 20) chart.Visible = false; };
                form.Show();
                Pump(1500);
                form.Close();
                AppDomain.CurrentDomain.SetData("found", paints);
            });
            // A paint or two draw the date labels; setting the same label font again raised a new
            // paint each time under Mono, and the program froze.
            Assert.InRange((int)domain.GetData("found"), 1, 5);
        }

        [Fact]
        public void FiiActivitiesReopensAtTheSizeItClosedAt()
        {
            var domain = SignedIn();
            domain.DoCallBack(() =>
            {
                var form = new FrmFIIActivities();
                form.Show();
                Pump(300);
                form.Size += new Size(40, 20);
                var closed = form.Size;
                form.Close();
                form = new FrmFIIActivities();
                form.Show();
                Pump(300);
                AppDomain.CurrentDomain.SetData("found", new[] { closed, form.Size });
                form.Size -= new Size(40, 20);
                form.Close();
            });
            // Each open reset every setting first, so the window came back at its first size.
            var sizes = (Size[])domain.GetData("found");
            Assert.Equal(sizes[0], sizes[1]);
        }

        [Fact]
        public void OptionsCalculatorShowsTheCallSideAtItsFirstSize()
        {
            var domain = SignedIn();
            domain.DoCallBack(() =>
            {
                DefaultSize("OptionCalWinSize");
                var form = new FrmOptionsCalculator();
                form.Show();
                Pump(500);
                var calc = form.Controls.Find("tblPanel", true)[0].Controls.OfType<OptionsCalculator>().Single();
                AppDomain.CurrentDomain.SetData("found", Inside(Field<TextBox>(calc, "txtCall")));
                form.Close();
            });
            // At 300x300 the call column got no width: the box lay past its cell, and Mono left it
            // unmapped even once the window was enlarged.
            Assert.True((bool)domain.GetData("found"));
        }

        [Fact]
        public void WindowsShowTheirControlsAtTheirFirstSize()
        {
            var domain = SignedIn();
            domain.DoCallBack(() =>
            {
                DefaultSize("MAContratsWinSize");
                DefaultSize("OppurtunityFinderWinSize");
                DefaultSize("LiveScannerWinSize");
                DefaultSize("MarketDynamicsWinSize");
                bool Shows(Form form, Func<bool> inside)
                {
                    form.Show();
                    Pump(500);
                    bool shown = inside();
                    form.Close();
                    return shown;
                }
                // A tab strip's last tab lies inside the strip and the strip's parent.
                bool LastTabShows(TabControl tabs)
                {
                    var tab = tabs.GetTabRect(tabs.TabCount - 1);
                    return tab.Right <= tabs.Width && tabs.Left + tab.Right <= tabs.Parent.ClientSize.Width && Inside(tabs.Parent);
                }
                var contracts = new FrmMAContrats();
                // Opportunity Finder offers the exchanges, and Live Scanner the sectors, to a user
                // above Diamond.
                LoginManager.Entitlement = 7;
                var finder = new FrmOppurtunityFinder();
                // DMA Crossover opens at the bounds the menu hands it.
                var dma = new Controls.FrmDMACrossOver { StartPosition = FormStartPosition.Manual, Bounds = WindowsBound.Get("FrmDMACrossOver") };
                var scanner = new FrmLiveScanner();
                var dynamics = new FrmMarketDynamics();
                var fii = new FrmFIIActivities();
                AppDomain.CurrentDomain.SetData("found", new[]
                {
                    Shows(contracts, () => Inside(contracts.Controls.Find("btnGo", true)[0])),
                    Shows(finder, () => Inside(finder.Controls.Find("btnScan", true)[0])),
                    Shows(dma, () => Inside(Field<Button>(dma, "btnGo"))),
                    Shows(scanner, () => Inside(scanner.Controls.Find("btnApply", true)[0]) && Inside(scanner.Controls.Find("btnSymList", true)[0])),
                    // Each band's name fits its column.
                    Shows(dynamics, () =>
                    {
                        var chart = dynamics.Controls.OfType<MarketDynamics>().Single();
                        var bands = (string[])typeof(MarketDynamics).GetField("Bands", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                        return bands.All(band => TextRenderer.MeasureText(band, chart.Font).Width <= Field<Panel>(chart, "_chart").ClientSize.Width / bands.Length);
                    }),
                    Shows(fii, () => fii.Controls.Find("tabControl1", true).Cast<TabControl>().All(LastTabShows))
                });
                // Windows of the menus and the navigation bar: the setting of their first size (none
                // where the menu hands the bounds) and what shows at that size.
                Control Find(Form form, string name) => form.Controls.Find(name, true)[0];
                Form Bound(Form form) { form.StartPosition = FormStartPosition.Manual; form.Bounds = WindowsBound.Get(form.Name); return form; }
                // Within its parent's width, and each parent within its own up to the window (Mono
                // makes some tool strips a few pixels lower than their controls).
                bool Across(Control c) { for (; c.Parent != null; c = c.Parent) if (c.Left < 0 || c.Right > c.Parent.ClientSize.Width) return false; return true; }
                // Each grid in the control shows the column whole, left of its vertical scroll bar.
                bool Whole(Control c, string column) => c is DataGridView grid
                    ? grid.GetColumnDisplayRectangle(grid.Columns[column].Index, false).Right <= grid.ClientSize.Width - grid.Controls.OfType<VScrollBar>().Where(bar => bar.Visible).Sum(bar => bar.Width)
                    : c.Controls.Cast<Control>().All(k => Whole(k, column));
                // The label's text ends inside it: no pixel of its last column differs from its top's.
                bool TextWhole(Control label)
                {
                    label.Text = "38 Cr";
                    using (var bitmap = new Bitmap(label.Width, label.Height))
                    {
                        label.DrawToBitmap(bitmap, new Rectangle(Point.Empty, label.Size));
                        return Enumerable.Range(0, label.Height).All(y => bitmap.GetPixel(label.Width - 1, y) == bitmap.GetPixel(label.Width - 1, 0));
                    }
                }
                var firstSizes = new (string Setting, Form Window, Func<Form, bool> Shows)[]
                {
                    ("BulkBlockDealsWinSize", new FrmBulkBlockDeals(), f => Across(Find(f, "button1")) && Across(Find(f, "btnAToWatchList"))),
                    ("AllTimeSaleFilterWinSize", new FrmAllTimeSaleFilter(), f => Inside(Find(f, "_cboindex")) && Inside(Find(f, "_chBeep")) && Find(f, "_btnApplyFilter").Width >= TextRenderer.MeasureText("Apply Filter", f.Font).Width),
                    ("TopStocksWinSize", new FrmTopStocks(), f => Whole(f, "SYMBOL_TOTVAL")),
                    ("TopHisWinSize", new FrmTopStockHistory(), f => Whole(f, "1 Year")),
                    ("ConfigureWinSize", new FrmConfigure(), f => Inside(Find(f, "btnOK")) && Inside(Find(f, "btnCancel"))),
                    ("secWinSize", new Frmsec(), f => Whole(f, "INDEX_LASTCLOSE")),
                    ("MktBreadthWinSize", new FrmMktBreadth(), f => Whole(f, "ADVDECRATIO")),
                    ("FutureWinSize", new FrmFuture(), f => Across(Find(f, "txtSymbol")) && Across(Find(f, "btnAddtoWL"))),
                    (null, Bound(new Login.Frmchangepassword()), f => Inside(Find(f, "btnOKclick"))),
                    ("MarketMeterWinSize", new FrmMarketMeter(), f => ((ToolStrip)Find(f, "toolStrip1")).Items.Cast<ToolStripItem>().All(i => !i.IsOnOverflow)),
                    ("CTXTSFilterWinSize", new FrmCTXTSFilter { Args = 1002885 }, f => Inside(Field<Button>(Field<FrmTSFilter>(f, "mainctrl"), "_btnApply"))),
                    ("CTXOrderCalculatorWinSize", new FrmCTXOrderCalculator { Args = 1002885 }, f => Inside(Find(f, "lblInfo"))),
                    (null, Bound(new FrmAlarm()), f => Inside(Find(f, "btnSoundAA"))),
                    (null, Bound(new Controls.FrmFlashColors()), f => Inside(Find(f, "btnColUp")) && Inside(Find(f, "btnCancel"))),
                    (null, Bound(new Controls.FrmSetDefaultExchange()), f => Inside(Find(f, "cboExchange")) && Inside(Find(f, "brnCancel"))),
                    ("MarketTurnOverWinSize", new FrmMarketTurnOver(), f => TextWhole(Find(f, "lblfotot"))),
                    ("CTXTSSummaryWinSize", new FrmCTXTSSummary { Args = 1002885 }, f => Inside(Find(f, "lblDLow")) && Inside(Find(f, "lblDVol"))),
                    // Each average's label and figures are inside the table and as tall as their text.
                    (null, new FrmMktTurnoverHistory { StartPosition = FormStartPosition.Manual, Bounds = WindowsBound.Get("FrmMktTurnoverHistory") },
                        f => Find(f, "tableLayoutPanel3").Controls.Cast<Control>().All(l => Inside(l) && l.Height >= TextRenderer.MeasureText("1 Week avg", l.Font).Height)),
                    // The date past GO and the foot's three totals, given a day's figures, each inside and as wide as its text.
                    ("GrossDeliverydataWinSize", new FrmGrossDeliverydata(), f => new[] { ("lbldate", "Date : 05/01/2024"), ("lbltraded", "Tot Traded: 0.14 Lakhs"), ("lblgross", "Tot Gross Dly: 0.06 Lakhs"), ("lblgrossper", "% Gross Dly: 42.03") }
                        .Select(l => { var label = Find(f, l.Item1); label.Text = l.Item2; return label; }).ToList().All(l => Inside(l) && l.Width >= l.PreferredSize.Width)),
                    // The Commodity and ADR tables, whose columns overflow, have their scroll bar
                    // along their foot once their tab is chosen.
                    ("WorldMarketWinSize", new FrmWorldMarket(), f => new[] { "tabPagecommodity", "tabAdr" }.All(page =>
                    {
                        ((TabControl)Find(f, "tabControl1")).SelectedTab = (TabPage)Find(f, page);
                        Pump(200);
                        var grid = Find(f, page).Controls.OfType<DataGridView>().Single();
                        return grid.Controls.OfType<HScrollBar>().Any(bar => bar.Visible && bar.Bottom == grid.ClientSize.Height);
                    }))
                };
                AppDomain.CurrentDomain.SetData("cut", firstSizes.Where(w => { if (w.Setting != null) DefaultSize(w.Setting); return !Shows(w.Window, () => w.Shows(w.Window)); }).Select(w => w.Window.GetType().Name).ToArray());
            });
            // Opportunity Finder's Find lay past its 300x300 window; DMA Crossover's Go wrapped onto
            // a second line of its top strip, out of sight, where Mono's font is wider. Live Scanner
            // opened at its empty form's size, Market Dynamics below the width it asks for, and FII
            // Activities with its FII/DII tabs a sliver and the chart's DII Equity tab outside.
            Assert.Equal(new[] { true, true, true, true, true, true }, (bool[])domain.GetData("found"));
            // Bulk/Block Deals had Get and Add to Watchlist past its edge, the Time and Sales
            // Filter its index box and Beep, Futures its symbol box, Configure and Change Password
            // their OK; Top Stocks, Top Stock History, Indices View and Market Breadth cut their
            // figures' columns. Market Meter hid its type box, Sort and Flow in the tool strip's
            // overflow, the T & S Filter wrapped Apply out of sight and Order Calculator had its
            // last row below the window; Mono's font grew the Alarm, Flash Colours and Default
            // Exchange dialogs' sound, colour and Cancel buttons past WindowsBound's size,
            // Market Turnover drew its right-aligned figures past their labels' right edge, and the
            // T & S Summary's strip cut its Close, Low and T.Volume row, Market Turnover History
            // its 1 Week averages' row to 4 px, and Gross Delivery Data its date to "D" and
            // wrapped "% Gross Dly" to a third line below the window. World Markets drew the
            // Commodity and ADR tables' scroll bar at their top-left, over the first heads.
            Assert.Empty((string[])domain.GetData("cut"));
        }

        [Fact]
        public void OptionsAlertsManagerAndItsSetAlertShowRemoveAndCancelInsideTheirWindows()
        {
            var domain = SignedIn();
            domain.DoCallBack(() =>
            {
                // The window lists the cash symbols traded in F&O: RELIANCE in the test master.
                LoginManager.DataServerIP = "localhost:8443";
                System.Net.WebRequest.RegisterPrefix("https://localhost:8443/IM/1.MasterMxCmp.txt", new DataLayerTests.MasterServer());
                Symbols.Symbols.DoInit(new string[4], 0);
                // The manager opens at the bounds the View menu hands it.
                var manager = new FrmOptionsAlertManager { StartPosition = FormStartPosition.Manual, Bounds = WindowsBound.Get("FrmOptionsAlertManager") };
                manager.Show();
                ((Button)manager.Controls.Find("btnSetAlert", true)[0]).PerformClick();
                Pump(500);
                var alert = manager.FrmOptionComboAlert;
                AppDomain.CurrentDomain.SetData("found", new[] { Inside(manager.Controls.Find("btnRemove", true)[0]),
                    Inside(alert.Controls.Find("btnRemove", true)[0]) && Inside(alert.Controls.Find("btnCancel", true)[0]) });
                alert.Close();
                manager.Close();
            });
            // At 630 px Mono's wider font left the manager's Remove a sliver at its right edge; at
            // 680 px it put the alert window's two past its edge, over the manager's own Remove.
            Assert.Equal(new[] { true, true }, (bool[])domain.GetData("found"));
        }

        [Fact]
        public void DownloadExcelModelsOpensTheSaveDialogInTheProgramsParentFolder()
        {
            LoginManager.HttpProtocal = "https://";
            LoginManager.DADIPs = new[] { "localhost" };
            var models = new Dwdupdatexl();
            var list = Field<ListBox>(models, "CheckDwdxl");
            list.SelectedItem = "Position Size.xls";
            string shown = null;
            int ticks = 0;
            // The dialog is closed a second after it shows; nothing is downloaded. Mono lists its
            // folder on a thread of its own, which ends the process if the dialog is gone before
            // the list comes back.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog == null || ++ticks < 10) return;
                shown = dialog.Text;
                dialog.Close();
            };
            timer.Start();
            typeof(Dwdupdatexl).GetMethod("btnDwdxl_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(models, new object[] { null, EventArgs.Empty });
            timer.Dispose();
            Assert.NotNull(shown);
            string parent = Path.GetDirectoryName(Path.GetDirectoryName(Application.ExecutablePath)) + Path.DirectorySeparatorChar;
            Assert.Equal(parent, Field<SaveFileDialog>(models, "dwdupdatexl").InitialDirectory);
            Assert.Equal("Position Size.xls", Field<SaveFileDialog>(models, "dwdupdatexl").FileName);
        }

        [Fact]
        public void KeyFilterFindsTheBoxThatGetsTheKeysInAnotherWindow()
        {
            var main = new Form();
            var finder = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(400, 0) };
            var panel = new UserControl { Dock = DockStyle.Fill };
            var from = new FloatValues();
            panel.Controls.Add(from);
            finder.Controls.Add(panel);
            main.Show();
            finder.Show();
            Pump(300);
            from.Focus();
            Pump(300);
            // Mono tells the box it lost the focus when its window loses the X focus, yet still
            // sends the keys it gets to that box.
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(from, new object[] { Message.Create(from.Handle, 0x0008, IntPtr.Zero, IntPtr.Zero) });
            var filter = typeof(FrmMAContrats).Assembly.GetType("Prog.KeyMessageFilter");
            var focused = Control.FromHandle((IntPtr)filter.GetMethod("GetFocus", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null));
            finder.Close();
            main.Close();
            Assert.Same(from, focused);
        }
    }
}
