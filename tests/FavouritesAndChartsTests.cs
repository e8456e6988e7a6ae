using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Core;
using Prog;
using Prog.WorkSpaces;
using Xunit;

namespace Tests
{
    public class FavouritesAndChartsTests
    {
        // Two stocks and a call and a put of the first, in the master's '|' layout.
        const int Alpha = 1000011, Call = 1035101;
        const string Master = "2|1000011|0|ALPHA|ALPHA INDUSTRIES|NSE|C|EQ|0|1|XX|0|N|E|1|11|EQT|1|0|0.05|ZZ0000000011|EQ|ALPHA-EQ\r\n" +
            "5|1035101|1002885|RELIANCE|RELIANCE INDUSTRIES LTD|NSE|D|XX|2500|250|CE|20991230|N|S|2|35101|EQT|3|1|0.05||OPTSTK|RELIANCE99DEC2500CE\r\n" +
            "6|1035102|1002885|RELIANCE|RELIANCE INDUSTRIES LTD|NSE|D|XX|2500|250|PE|20991230|N|S|2|35102|EQT|3|1|0.05||OPTSTK|RELIANCE99DEC2500PE\r\n";

        // A fresh start in its own domain, signed in above the diamond level (7) in safe mode (no downloads) under
        // a feature master that lists the favourites, the live scanner and the technical indicators; the program's
        // MDIWorkSpace opens the windows (it records the live scanner's, which needs the feed),
        // and the main menu's commands are registered.
        static AppDomain Start()
        {
            var domain = AppDomain.CreateDomain("FavouritesAndChartsTests", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(() =>
            {
                LoginManager.UserProduct = LoginManager.SystemProduct;
                LoginManager.Exchanges = new[] { "1,NSE,20240315,A,c,f,d" };
                UC.ActiveMarket = new List<int> { 1 };
                UC.SegmentSubscriptionList = new List<int> { 1, 2 };
                Symbols.Symbols.DoInit(new[] { "", TestMaster.Master + Master, "", "" }, 1);
                UC.BrokerMarket = new List<int> { 1 };
                Symbols.SIMap.IdxInit(1, "M\r\nNIFTY 50\r\n");
                LoginManager.UserName = "FavouritesAndChartsTests";
                LoginManager.Entitlement = 7;
                LoginManager.IsSafeMode = true;
                LoginManager.LoadAppData();
                Core.Table.Themes.LoadTheme(0);
                string fm = "FE\r\n" + string.Concat("HomePage LIVESCANNER TECHNICALINDICATORS".Split(' ').Select(k => k + "\t3\t" + k + "\r\n"));
                FeatureMaster.Populate(Convert.ToBase64String(Encoding.ASCII.GetBytes(fm)));
                typeof(WorkSpace.Manager).GetField("_workSpace", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Opening());
                global::Commands.Commands.Init();
            });
            return domain;
        }

        class Opening : MDIWorkSpace
        {
            public static readonly List<string> Asked = new List<string>();

            public override void Create(string typeName, object args, System.Drawing.Rectangle bounds)
            {
                Asked.Add(typeName);
                if (typeName != "FrmLiveScanner") base.Create(typeName, args, bounds);
            }
        }

        static IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        static void Raise(object target, string method, EventArgs e)
        {
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { e });
        }

        /// <summary>
        /// The start puts the favourite scrips and tools beside the favourite workspaces: a symbol
        /// added from the symbol menu shows in the scrips panel at once and its Remove takes it out
        /// again; a click on a favourite tool opens its window.
        /// </summary>
        [Fact]
        public void TheFavouritePanelsShowAnAddedSymbolAndOpenATool()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                MainProg.Dproc();
                AppFrame.AppForm.Show();
                var scrips = AppFrame.FavouritesPanel.Controls.OfType<FavScrips>().Single();
                Func<List<int>> shown = () => (List<int>)typeof(FavScrips).GetField("_scripList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(scrips);
                var found = new List<object>();

                new Controls.SymCMenu { selectedToken = Alpha }.MkMenu(true).Items["ATF"].PerformClick();
                found.Add(shown().Contains(Alpha));
                var grid = Descendants(scrips).OfType<DataGridView>().Single();
                grid.Rows[shown().IndexOf(Alpha)].Selected = true;
                Descendants(scrips).OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).Single(i => i.Name == "REMOVESCRIP").PerformClick();
                found.Add(shown().Contains(Alpha));

                var tools = Descendants(AppFrame.FavouritesPanel.Controls.OfType<FavTools>().Single()).OfType<DataGridView>().Single();
                Raise(tools, "OnCellClick", new DataGridViewCellEventArgs(1, 0));
                found.Add(Opening.Asked.Last());
                AppDomain.CurrentDomain.SetData("found", found.ToArray());
            });
            Assert.Equal(new object[] { true, false, "FrmLiveScanner" }, (object[])domain.GetData("found"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// F&O > Option Chain opens an empty chain; the underlying typed into its symbol box (as
        /// the Futures window's box takes it) and Enter show that underlying's chain.
        /// </summary>
        [Fact]
        public void AnOptionChainOpenedFromTheMenuShowsTheUnderlyingChosenInIt()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                EventManager.Invoke("OPCT");
                var window = Application.OpenForms.OfType<FrmOption>().Single();
                var box = Descendants(window).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripTextBox>()).Single();
                box.Text = "RELIANCE INDUSTRIES LTD.EQ-NSE";
                Raise(box.TextBox, "OnKeyUp", new KeyEventArgs(Keys.Return));
                var grid = Descendants(window).OfType<DataGridView>().Single();
                AppDomain.CurrentDomain.SetData("found", new object[] { window.Text, grid.RowCount });
                window.Close();
            });
            Assert.Equal(new object[] { "Options for RELIANCE", 1 }, (object[])domain.GetData("found"));
            AppDomain.Unload(domain);
        }

        // The Charting workspace, with nothing saved, once its chart has loaded the symbol
        // selected last.
        static global::Charting.Graph.Chart ChartingWorkspace()
        {
            Store.Insert("Charting", "");
            LoginManager.LastTokenSelected = TestMaster.Reliance;
            WorkSpaceManager.LoadSystemWS("Charting");
            var chart = Descendants(AppFrame.WorkPanel).OfType<global::Charting.Graph.Chart>().Single();
            for (int i = 0; i < 200 && LoginManager.ChartLoading; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            return chart;
        }

        /// <summary>
        /// The Charting workspace, with nothing saved, charts the symbol selected last; a symbol
        /// picked from a watch list in its tree takes its place.
        /// </summary>
        [Fact]
        public void TheChartingWorkspaceChartsASymbolAndItsTreeChangesIt()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                WL.WList.wlItems["Picks"] = new List<int> { Alpha };
                var chart = ChartingWorkspace();
                var found = new List<object> { chart.Token };
                var tree = Descendants(chart).OfType<TreeView>().Single();
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => "W".Equals(n.Tag)).Nodes.Cast<TreeNode>().Single(n => n.Text == "Picks");
                Descendants(chart).OfType<ListBox>().Single(l => l.Items.Contains("ALPHA")).SelectedItem = "ALPHA";
                found.Add(chart.Token);
                AppDomain.CurrentDomain.SetData("found", found.ToArray());
            });
            // The domain stays: Mono's finalizers of an unloaded chart's tool strips wait on GDI+.
            Assert.Equal(new object[] { TestMaster.Reliance, Alpha }, (object[])domain.GetData("found"));
        }

        /// <summary>
        /// The chart menu's Indicators lists the indicators by name; a simple moving average
        /// added from it goes on the price panel, and a relative strength index on a panel of its
        /// own.
        /// </summary>
        [Fact]
        public void AnIndicatorFromTheChartMenuGoesOnThePanelItsNameCallsFor()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                var chart = ChartingWorkspace();
                var menu = (ContextMenuStrip)typeof(global::Charting.Graph.Chart).GetField("_ctxMenuStrip", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(chart);
                var indicators = ((ToolStripMenuItem)menu.Items["er_indicators"]).DropDownItems.Cast<ToolStripItem>().ToList();
                indicators.Single(i => i.Text == "Simple Moving Average").PerformClick();
                indicators.Single(i => i.Text == "Relative Strength Index").PerformClick();
                var plot = Descendants(chart).OfType<AxSTOCKCHARTXLib.AxStockChartX>().Single();
                int price = plot.GetPanelBySeriesName(plot.Symbol + ".close");
                AppDomain.CurrentDomain.SetData("found", new object[] { string.Join(", ", indicators.Select(i => i.Text)),
                    plot.GetPanelBySeriesName("Simple Moving Average") - price, plot.GetPanelBySeriesName("Relative Strength Index") > price });
            });
            Assert.Equal(new object[] { "MACD, Relative Strength Index, Simple Moving Average, Stochastic Oscillator, Super Trend", 0, true },
                (object[])domain.GetData("found"));
        }

        /// <summary>
        /// The right button pressed on a chart's plot opens the chart's menu.
        /// </summary>
        [Fact]
        public void ARightClickOnAChartOpensItsMenu()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                using (var form = new Form())
                {
                    var chart = new global::Charting.Graph.Chart { Dock = DockStyle.Fill };
                    form.Controls.Add(chart);
                    form.Show();
                    var plot = Descendants(chart).OfType<AxSTOCKCHARTXLib.AxStockChartX>().Single();
                    // Mono's Control.MouseButtons reads the X server's button state, which only a
                    // real press sets.
                    var pressed = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("MouseState", BindingFlags.NonPublic | BindingFlags.Static);
                    pressed.SetValue(null, MouseButtons.Right);
                    Raise(plot, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0));
                    pressed.SetValue(null, MouseButtons.None);
                    var menu = (ContextMenuStrip)typeof(global::Charting.Graph.Chart).GetField("_ctxMenuStrip", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(chart);
                    AppDomain.CurrentDomain.SetData("found", menu.Visible);
                    menu.Close();
                }
            });
            Assert.True((bool)domain.GetData("found"));
            AppDomain.Unload(domain);
        }
    }
}
