using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Core;
using Prog;
using Xunit;

namespace Tests
{
    public class MainWindowTests
    {
        // The program in its own application domain, signed in at level 3 in safe mode (no
        // downloads) under a feature master that lists the ticker, the themes and the two buttons
        // that a futures list's tool bar hides (unusual volume, snap quote); the main menu's
        // commands are registered, and the saved theme loaded, as the start does.
        static AppDomain Start()
        {
            var domain = AppDomain.CreateDomain("MainWindowTests", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(() =>
            {
                TestMaster.Load();
                UC.BrokerMarket = new System.Collections.Generic.List<int> { 1 };
                LoginManager.UserName = "MainWindowTests";
                LoginManager.Entitlement = 3;
                LoginManager.IsSafeMode = true;
                LoginManager.LoadAppData();
                Core.Table.Themes.LoadTheme(LoginManager.ThemeId);
                FeatureMaster.Populate(Convert.ToBase64String(Encoding.ASCII.GetBytes("FE\r\nTICKER\t3\tTicker\r\nTHEMES\t3\tThemes\r\nUNUSUALVOL\t3\tUnusual Volume\r\nSHOWHIDESNAPQUOTE\t3\tSnap Quote\r\n")));
                global::Commands.Commands.Init();
            });
            return domain;
        }

        /// <summary>
        /// The key filter finds the focused text box as Windows Forms knows it: a typed 'm' or 'k'
        /// (the character codes of keypad - and +) and the keypad's - are left to the box, and the
        /// '-' key is kept from it, as the filter's rules say.
        /// </summary>
        [Fact]
        public void TheKeyFilterLeavesTypedTextToTheFocusedTextBox()
        {
            var filter = (IMessageFilter)Activator.CreateInstance(typeof(MainProg).Assembly.GetType("Prog.KeyMessageFilter"), true);
            using (var form = new Form())
            {
                var box = new TextBox();
                form.Controls.Add(box);
                form.Show();
                box.Focus();
                Application.DoEvents();
                Func<int, int, bool> swallowed = (msg, key) =>
                {
                    var m = Message.Create(box.Handle, msg, (IntPtr)key, IntPtr.Zero);
                    return filter.PreFilterMessage(ref m);
                };
                Assert.Equal(new[] { false, false, false, true },
                    new[] { swallowed(0x102, 'm'), swallowed(0x102, 'k'), swallowed(0x100, 109), swallowed(0x100, 189) });
            }
        }

        /// <summary>
        /// The start puts the index futures, the indices and the search panel in the control
        /// panel, the ticker and the side tool bar in theirs; each View item hides its panel and
        /// shows it again, the status bar too, which lies along the window's bottom edge.
        /// </summary>
        [Fact]
        public void TheViewItemsShowAndHideThePanelsTheStartFills()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                MainProg.Dproc();
                var form = AppFrame.AppForm;
                form.Show();
                Application.DoEvents();
                var panels = new[]
                {
                    Tuple.Create("INDEXFUT", AppFrame.ControlPanel.Controls[0]), Tuple.Create("INDICESPANEL", AppFrame.ControlPanel.Controls[1]),
                    Tuple.Create("SEARCHPANEL", AppFrame.ControlPanel.Controls[2]), Tuple.Create("TICKER", AppFrame.TickerPanel.Controls[0]),
                    Tuple.Create("SIDETOOLBAR", AppFrame.ToolStripPanelDockLeft.Controls[0]), Tuple.Create("STATUSBAR", (Control)AppFrame.StatusBar)
                };
                var seen = panels.Select(p =>
                {
                    bool before = p.Item2.Visible;
                    EventManager.Invoke(p.Item1);
                    bool toggled = p.Item2.Visible;
                    EventManager.Invoke(p.Item1);
                    return before + "," + toggled + "," + p.Item2.Visible;
                }).ToList();
                seen.Add(AppFrame.ControlPanel.Controls[2].GetType().Name + "," + AppFrame.TickerPanel.Controls[0].GetType().Name);
                seen.Add((AppFrame.StatusBar.Height > 0) + "," + (AppFrame.StatusBar.Bottom == form.ClientSize.Height));
                AppDomain.CurrentDomain.SetData("found", seen.ToArray());
            });
            Assert.Equal(new[]
            {
                "True,False,True", "True,False,True", "False,True,False", "True,False,True", "True,False,True", "True,False,True",
                "SearchPanelUC,Ticker", "True,True"
            }, (string[])domain.GetData("found"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// The navigation bar's buttons and turnover figures lie inside the main window beside the
        /// favourite panels, and View > Navigation Bar hides the bar and shows it.
        /// </summary>
        [Fact]
        public void TheNavigationBarShowsWholeBesideTheFavourites()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                // The turnover figures show under the feature master's MARKETTURNOVER.
                FeatureMaster.Populate(Convert.ToBase64String(Encoding.ASCII.GetBytes("FE\r\nMARKETTURNOVER\t3\tMarket Turnover\r\n")));
                MainProg.Dproc();
                var form = AppFrame.AppForm;
                form.Show();
                Application.DoEvents();
                var seen = new[] { "btnDQ", "btnoptn", "btnAddtoWL", "lblEQ" }
                    .Select(name => name + "," + ProgMonoJobsTests.Inside(form.Controls.Find(name, true)[0])).ToList();
                seen.Add(ProgMonoJobsTests.Inside(AppFrame.FavouritesPanel.Controls.OfType<FavTools>().Single()).ToString());
                var bar = form.Controls.Find("Navigation", true)[0];
                EventManager.Invoke("NAVIGATION");
                bool hidden = !bar.Visible;
                EventManager.Invoke("NAVIGATION");
                seen.Add(hidden + "," + bar.Visible);
                AppDomain.CurrentDomain.SetData("found", seen.ToArray());
            });
            // The bar, laid out as a 1184-px strip, lay at the foot of the 230-px column of the
            // favourites: only its Symbol box showed.
            Assert.Equal(new[] { "btnDQ,True", "btnoptn,True", "btnAddtoWL,True", "lblEQ,True", "True", "True,True" },
                (string[])domain.GetData("found"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// Above the diamond level the ticker's Symbols menu offers the watch lists and then each
        /// active market's indices: with NSE the one active market, NSE is there (the loop stopped
        /// one market short, so the last active market had no entry).
        /// </summary>
        [Fact]
        public void TheTickersSymbolsMenuOffersEachActiveMarket()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                LoginManager.Entitlement = FeatureMaster.UserDiamond + 1;
                using (var host = new Form())
                {
                    var ticker = new Ticker();
                    host.Controls.Add(ticker);
                    host.Show();
                    var menu = (ToolStripMenuItem)typeof(Ticker).GetField("symbolsToolStripMenuItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ticker);
                    AppDomain.CurrentDomain.SetData("found", menu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
                }
            });
            Assert.Equal(new[] { "Watch List", "NSE" }, (string[])domain.GetData("found"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// View > Themes > Dark, then Light: the navigation bar's Symbol label and Quote button
        /// each stand on a background (the first opaque one behind the transparent bar) of the
        /// other shade than their text.
        /// </summary>
        [Fact]
        public void TheNavigationBarsLabelsCanBeReadInEachTheme()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                MainProg.Dproc();
                var form = AppFrame.AppForm;
                var themes = (ToolStripMenuItem)((ToolStripMenuItem)form.MainMenuStrip.Items[1]).DropDownItems["THEMES"];
                var seen = new[] { 0, 1 }.SelectMany(theme =>
                {
                    themes.DropDownItems[theme].PerformClick();
                    return new[] { "lblSymbol", "btnDQ" }.Select(name =>
                    {
                        var text = form.Controls.Find(name, true)[0];
                        var back = text;
                        while (back.BackColor.A < 255) back = back.Parent;
                        return name + "," + (back.BackColor.GetBrightness() < 0.5) + "," + (text.ForeColor.GetBrightness() < 0.5);
                    }).ToArray();
                }).ToArray();
                AppDomain.CurrentDomain.SetData("found", seen);
            });
            // In Dark the bar kept the window's light grey behind the label's white text; on a
            // dark bar the button showed the bar's background behind its black text.
            Assert.Equal(new[] { "lblSymbol,True,False", "btnDQ,False,True", "lblSymbol,False,True", "btnDQ,False,True" },
                (string[])domain.GetData("found"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// With F&O > Underlying Futures open (its list, made as "FO", has no favourites label or
        /// button) and then the option chain, View > Themes > Dark, then Light: the option chain's
        /// table takes each theme's background and the reopened menu ticks that theme alone.
        /// </summary>
        [Fact]
        public void AThemeChangeWithAFuturesListOpenReachesTheWindowsAfterIt()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                MainProg.Dproc();
                // Windows open through the program's MDIWorkSpace, not the tests' stand-in.
                typeof(WorkSpace.Manager).GetField("_workSpace", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new MDIWorkSpace());
                EventManager.Invoke("UNDERLYINGFUT");
                EventManager.Invoke("OPCT");
                var chain = WorkSpace.wsforms.Take(WorkSpace.nforms).OfType<FrmOption>().Single();
                var grid = ServerTests.Descendants(chain).OfType<DataGridView>().First();
                var themes = (ToolStripMenuItem)((ToolStripMenuItem)AppFrame.AppForm.MainMenuStrip.Items[1]).DropDownItems["THEMES"];
                var seen = new[] { 0, 1 }.Select(theme =>
                {
                    themes.DropDownItems[theme].PerformClick();
                    themes.ShowDropDown();
                    string ticked = string.Join(",", themes.DropDownItems.Cast<ToolStripMenuItem>().Where(i => i.Checked).Select(i => i.Tag));
                    themes.HideDropDown();
                    return (grid.BackgroundColor == Core.Table.Themes.Color1) + "," + ticked;
                }).ToArray();
                AppDomain.CurrentDomain.SetData("found", seen);
                foreach (var f in WorkSpace.wsforms.Take(WorkSpace.nforms).ToList()) f.Close();
            });
            // The futures list's handler threw out of the menu's click, so the option chain stayed
            // in the old theme; the opening rebuilt Tools > Configure's themes menu, not View's,
            // whose items kept their ticks: Dark and Light after Dark, Dark alone after Light.
            Assert.Equal(new[] { "True,0", "True,1" }, (string[])domain.GetData("found"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// A key let go in the main window is raised as AppKeyUp, which MainProg hands on to the
        /// user's shortcut keys (AppKeyPress).
        /// </summary>
        [Fact]
        public void AKeyUpInTheMainWindowReachesTheShortcutKeys()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                object got = null;
                EventManager.Add("AppKeyPress", obj => got = obj);
                var args = new KeyEventArgs(Keys.F12);
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(MainProg.MainFrame, new object[] { args });
                AppDomain.CurrentDomain.SetData("found", ReferenceEquals(got, args));
            });
            Assert.True((bool)domain.GetData("found"));
            AppDomain.Unload(domain);
        }
    }
}
