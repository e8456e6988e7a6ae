using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Core;
using Xunit;

namespace Tests
{
    public class CoreTests
    {
        [Fact]
        public void EventManagerHandsThePayloadToTheNamedHandlerUntilRemoved()
        {
            var got = new List<object>();
            EventManager.CommandEventHandler handler = o => got.Add(o);
            EventManager.Add("CoreTests.Symbol", handler);

            EventManager.Invoke("CoreTests.Symbol", 2885);
            EventManager.Invoke("CoreTests.Other", 11536);
            EventManager.Remove("CoreTests.Symbol", handler);
            EventManager.Invoke("CoreTests.Symbol", 1594);

            Assert.Equal(new object[] { 2885 }, got.ToArray());
        }

        [Fact]
        public void FeatureMasterGrantsAFeatureUpToTheUsersLevel()
        {
            LoginManager.UserProduct = LoginManager.SystemProduct;
            LoginManager.Entitlement = 3;
            string fm = "FE\r\n#View Menu:\r\nCORETEST_CHART\t2\tChart\r\nCORETEST_THEMES\t5\tThemes\r\n//CORETEST_OFF\t1\tOff\r\n"
                // A row that names a setting without its value stops no later row.
                + "MINTRAILINGTICKS\r\nCORETEST_AFTER\t2\tAfter\r\n";
            FeatureMaster.Populate(Convert.ToBase64String(Encoding.ASCII.GetBytes(fm)));

            Assert.True(FeatureMaster.AcceptedSilent("CORETEST_CHART"));
            Assert.True(FeatureMaster.Accepted("CORETEST_CHART"));
            Assert.False(FeatureMaster.AcceptedSilent("CORETEST_THEMES"));
            Assert.False(FeatureMaster.AcceptedSilent("CORETEST_OFF"));
            Assert.False(FeatureMaster.AcceptedSilent("CORETEST_UNKNOWN"));
            Assert.True(FeatureMaster.AcceptedSilent("CORETEST_AFTER"));
        }

        [Fact]
        public void StoreWritesAnInsertedValueToTheUserFile()
        {
            Store.Insert("CoreTests Key", "NSE,NIFTY 50");
            Assert.Equal("NSE,NIFTY 50", Store.Get("CoreTests Key"));
            Assert.Equal("", Store.Get("CoreTests Unset"));
            Assert.Contains("CoreTests Key\tNSE,NIFTY 50", File.ReadAllText(LoginManager.UserPath + "\\pwsl.dat"));
        }

        [Fact]
        public void ShortCutKeysFindTheWindowOfAKeyName()
        {
            ShortCutKeys.ShortcutkeyDict = new Dictionary<int, string> { { ShortCutKeys.GetKeyCode(" Ctrl + C"), "MainChart" } };
            Assert.Equal("MainChart", ShortCutKeys.KeyFeature(124));
            Assert.Equal("", ShortCutKeys.KeyFeature(125));
            Assert.Equal(0, ShortCutKeys.GetKeyCode("Select"));
        }

        [Fact]
        public void SorterKeepsTheOrderOfEqualItems()
        {
            var list = new List<KeyValuePair<int, string>>
            {
                new KeyValuePair<int, string>(3, "a"), new KeyValuePair<int, string>(1, "b"),
                new KeyValuePair<int, string>(3, "c"), new KeyValuePair<int, string>(2, "d")
            };
            new Sorter().InsertionSort(list, (x, y) => x.Key.CompareTo(y.Key));
            Assert.Equal("bdac", string.Concat(list.ConvertAll(p => p.Value)));
        }

        [Fact]
        public void DTConverterReadsSecondsSince1980()
        {
            int t = (int)(new DateTime(2024, 3, 15, 9, 15, 30) - new DateTime(1980, 1, 1)).TotalSeconds;
            Assert.Equal("20240315 09:15:30", t.DateTimeFromJulian());
            Assert.Equal("09:15:30", DTConverter.TradeTime(t));
            Assert.Equal("00:01:40", DTConverter.TradeTime(100));
        }

        /// <summary>
        /// The lock's OK with a wrong password keeps the workstation locked; the password unlocks it.
        /// </summary>
        [Fact]
        public void UnlockWorkStationKeepsTheLockOnAWrongPassword()
        {
            LoginManager.TempNewPassword = "CoreTests pass";
            WorkStation.IsWorkstationLocked = true;
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            var password = (TextBox)typeof(UnlockWorkStation).GetField("txtPwd", flags).GetValue(UnlockWorkStation.Instance);
            var ok = typeof(UnlockWorkStation).GetMethod("btnOK_Click", flags);
            password.Text = "wrong";
            ok.Invoke(UnlockWorkStation.Instance, new object[] { null, EventArgs.Empty });
            bool afterWrong = WorkStation.IsWorkstationLocked;
            password.Text = "CoreTests pass";
            ok.Invoke(UnlockWorkStation.Instance, new object[] { null, EventArgs.Empty });
            Assert.Equal("True,False", afterWrong + "," + WorkStation.IsWorkstationLocked);
        }

        // A server's answer, from this test instead of the network.
        internal class Answer : IWebRequestCreate
        {
            private readonly string _text;

            public Answer(string text) => _text = text;

            public WebRequest Create(Uri uri)
            {
                string file = Path.GetTempFileName();
                File.WriteAllText(file, _text);
                return WebRequest.Create(new Uri(file));
            }
        }

        /// <summary>
        /// The sign-in server's requests, which carry the user's name and password (here a
        /// heartbeat), go over TLS.
        /// </summary>
        [Fact]
        public void WebProcessSendsTheSignInRequestsOverTls()
        {
            var domain = DataLayerTests.Start();
            domain.DoCallBack(() =>
            {
                LoginManager.AuthenticationIP = "coretests.signin";
                WebRequest.RegisterPrefix("https://coretests.signin/NAuth/", new Answer("OK"));
                AppDomain.CurrentDomain.SetData("found", WebProcess.SendHeartbeat());
            });
            Assert.Equal("OK", (string)domain.GetData("found"));
        }

        [Fact]
        public void WorkSpaceOpensThroughTheProgramsWorkSpaceAndReusesAnAcceptingWindow()
        {
            TestWorkSpace.Opened.Clear();
            WorkSpace.Manager.Create("TestWindow", 7, Rectangle.Empty);
            Assert.Equal(new[] { "TestWindow" }, TestWorkSpace.Opened.ToArray());

            var frm = new TestWindow { Args = 7 };
            frm.Show();
            try
            {
                Assert.True(WorkSpace.IsWsforms("TestWindow"));
                Assert.Equal(7, frm.Shown);
                Assert.True(WorkSpace.Accepted("TestWindow", (object)7));
                Assert.False(WorkSpace.Accepted("TestWindow", (object)8));
            }
            finally
            {
                frm.Close();
            }
            Assert.False(WorkSpace.IsWsforms("TestWindow"));
        }

        /// <summary>
        /// A left click on a table's row (the watch list's grid) gives the grid the keys while
        /// another window holds them, as after the Short Key Manager closes, so the shortcut typed
        /// next goes to the grid, whose key-up the main window sees with KeyPreview.
        /// </summary>
        [Fact]
        public void AClickOnATableRowTakesTheKeysFromAnotherWindow()
        {
            Core.Table.Themes.LoadTheme(0);
            var table = new Core.Table.Table(new Core.Table.TableManager(), new[] { new Core.Table.TableColumn("A", 100, 0), new Core.Table.TableColumn("B", 100, 1) });
            using (var main = new Form { KeyPreview = true })
            using (var other = new Form())
            {
                main.Controls.Add(table.Grid);
                table.RowCount = 2;
                main.Show();
                var box = new TextBox();
                other.Controls.Add(box);
                other.Show();
                box.Focus();
                Application.DoEvents();
                // the second row, not the current cell (a click there opens the cell's edit box,
                // which takes the keys itself)
                var cell = table.Grid.GetCellDisplayRectangle(1, 1, false);
                var point = (IntPtr)(((cell.Top + 2) << 16) | (cell.Left + 2));
                var wndProc = typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                wndProc.Invoke(table.Grid, new object[] { Message.Create(table.Grid.Handle, 0x201, (IntPtr)1, point) });
                wndProc.Invoke(table.Grid, new object[] { Message.Create(table.Grid.Handle, 0x202, IntPtr.Zero, point) });
                Application.DoEvents();
                Assert.Equal("True,False", table.Grid.Focused + "," + box.Focused);
            }
        }

        /// <summary>
        /// A table's last column takes the grid's spare width, as the favourites' 50-px name
        /// column does in the 230-px column beside the workspace. Reopened on the same manager in
        /// a 60-px pane that its columns overflow, as Market Breadth's Dec Value is, it keeps its
        /// own 50 px, not the stretched 200, and the grid scrolls to it; once it no longer fills,
        /// the user can narrow it again, as the watch list's last column.
        /// </summary>
        [Fact]
        public void ATablesLastColumnFillsTheSpareWidthAndKeepsItsOwnWhereThereIsNone()
        {
            Core.Table.Themes.LoadTheme(0);
            var manager = new Core.Table.TableManager();
            var table = new Core.Table.Table(manager, new[] { new Core.Table.TableColumn("FLAG", 30, 0), new Core.Table.TableColumn("Workspace", 50, 1) });
            using (var form = new Form { ClientSize = new Size(230, 100) })
            {
                form.Controls.Add(table.Grid);
                form.Show();
                Application.DoEvents();
                Assert.Equal(200, table.Grid.Columns[1].Width);
            }
            var reopened = new Core.Table.Table(manager, null);
            using (var form = new Form { ClientSize = new Size(230, 100) })
            {
                form.Controls.Add(new Panel { Width = 60, Controls = { reopened.Grid } });
                form.Show();
                Application.DoEvents();
                Assert.Equal(50, reopened.Grid.Columns[1].Width);
                reopened.FillLastColumn = false;
                reopened.Grid.Columns[1].Width = 20;
                Assert.Equal(20, reopened.Grid.Columns[1].Width);
            }
        }

        /// <summary>
        /// The Standard with Charts workspace's R/S panel: its 170-px description and 100-px value
        /// columns overflow the 218-px grid, and the scroll bar's right arrow, clicked to its end,
        /// shows the value column whole beside the vertical bar (under Mono it stopped with the
        /// description still at the left edge and the figures past the grid).
        /// </summary>
        [Fact]
        public void AnOverflowingTablesScrollBarEndsWithItsLastColumnWhole()
        {
            Core.Table.Themes.LoadTheme(0);
            var table = new Core.Table.Table(new Core.Table.TableManager(), new[] { new Core.Table.TableColumn("DESC", 170, 0, true, false), new Core.Table.TableColumn("VALUE", 100, 1, true, true) });
            using (var form = new Form { ClientSize = new Size(218, 150) })
            {
                form.Controls.Add(table.Grid);
                table.RowCount = 7;
                form.Show();
                Application.DoEvents();
                ClickTheBarsRightArrow(table, 5);
                Assert.InRange(table.Grid.GetColumnDisplayRectangle(1, false).Right, 100, table.Grid.ClientSize.Width - SystemInformation.VerticalScrollBarWidth);
            }
        }

        /// <summary>Clicks the table's horizontal scroll bar's right arrow, as the mouse does.</summary>
        static void ClickTheBarsRightArrow(Core.Table.Table table, int times)
        {
            var bar = table.Grid.Controls.OfType<HScrollBar>().First();
            var arrow = (IntPtr)((8 << 16) | (bar.Width - 8));
            var wndProc = typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            for (int i = 0; i < times; i++)
            {
                wndProc.Invoke(bar, new object[] { Message.Create(bar.Handle, 0x201, (IntPtr)1, arrow) });
                wndProc.Invoke(bar, new object[] { Message.Create(bar.Handle, 0x202, IntPtr.Zero, arrow) });
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Tools > R/S Levels scrolled to its last column and then enlarged: while not every column
        /// fits, the last still ends at the right edge (under Mono it kept its first column and a
        /// blank band on the right); once every column fits, the first column shows again at the
        /// left edge and the last fills the rest (under Mono the grid kept its offset, the first
        /// columns off to the left with no bar to bring them back).
        /// </summary>
        [Fact]
        public void AScrolledTableEnlargedUntilEveryColumnFitsShowsItsFirstColumn()
        {
            Core.Table.Themes.LoadTheme(0);
            var columns = new[] { "TICKER", "LAST", "LOW" }.Select((name, i) => new Core.Table.TableColumn(name, 100, i, true, true)).ToArray();
            var table = new Core.Table.Table(new Core.Table.TableManager(), columns) { RowCount = 4 };
            using (var form = new Form { ClientSize = new Size(150, 120), Controls = { table.Grid } })
            {
                form.Show();
                Application.DoEvents();
                table.Grid.CurrentCell = table.Grid[2, 3];
                form.ClientSize = new Size(216, 120);
                Application.DoEvents();
                Assert.Equal(200, table.Grid.GetColumnDisplayRectangle(2, false).Right);
                form.ClientSize = new Size(400, 120);
                Application.DoEvents();
                Assert.Equal(new[] { 0, 400 },
                    new[] { table.Grid.GetColumnDisplayRectangle(0, false).Left, table.Grid.GetColumnDisplayRectangle(2, false).Right });
            }
        }

        /// <summary>
        /// A watch list hides Token, Name, Series and the time ahead of its price columns: its
        /// scroll bar at the end shows the last column whole (under Mono it stopped short by the
        /// hidden columns' width, Prev OI and the three before it out of reach).
        /// </summary>
        [Fact]
        public void ATableWithHiddenColumnsAheadEndsItsScrollBarWithItsLastColumnWhole()
        {
            Core.Table.Themes.LoadTheme(0);
            var columns = new[] { "TICKER", "TOKEN", "LAST", "LOW", "HIGH" }.Select((name, i) => new Core.Table.TableColumn(name, i == 1 ? 50 : 100, i, i != 1, true)).ToArray();
            var table = new Core.Table.Table(new Core.Table.TableManager(), columns) { RowCount = 7 };
            using (var form = new Form { ClientSize = new Size(218, 150), Controls = { table.Grid } })
            {
                form.Show();
                Application.DoEvents();
                ClickTheBarsRightArrow(table, 5);
                Assert.InRange(table.Grid.GetColumnDisplayRectangle(4, false).Right, 100, table.Grid.ClientSize.Width - SystemInformation.VerticalScrollBarWidth);
            }
        }

        /// <summary>
        /// A user below Gold, who may not show the total bid, moves the quantity column above it
        /// in Customize, and the dialog reopened lists both columns in that order, where the total
        /// bid kept its old order 0 and took the quantity's slot.
        /// </summary>
        [Fact]
        public void CustomizeListsEveryColumnAgainAfterAUserBelowGoldReordersThem()
        {
            LoginManager.Entitlement = 3;
            var manager = new Core.Table.TableManager { ColumnsList = new[] { new Core.Table.TableColumn("SYMBOL_TOTBID", 60, 0, false), new Core.Table.TableColumn("SYMBOL_VOLUME", 60, 1) } };
            var listed = new List<string>();
            Form seen = null;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var dialog = Application.OpenForms.OfType<Core.Table.Customize>().SingleOrDefault();
                    if (dialog == null || dialog == seen)
                    {
                        return;
                    }
                    seen = dialog;
                    var list = (ListView)dialog.Controls.Find("_lstColor", true).Single();
                    listed.Add(string.Join(",", list.Items.Cast<ListViewItem>().Select(i => i.Text)));
                    list.Items[list.Items.Count - 1].Selected = true;
                    ((Button)dialog.Controls.Find("_btnUp", true).Single()).PerformClick();
                    ((Button)dialog.Controls.Find("_btnOk", true).Single()).PerformClick();
                };
                timer.Start();
                manager.CustomizeTable();
                manager.CustomizeTable();
            }
            Assert.Equal(new[] { "Total Bid,Qty.", "Qty.,Total Bid" }, listed);
        }

        /// <summary>
        /// A table's settings removed and asked for again stay the new ones once the removed
        /// settings are collected, where the removed ones' finalizer put them back over the new.
        /// </summary>
        [Fact]
        public void TableSettingsAskedForAgainAfterRemovalOutliveTheRemovedOnes()
        {
            new Action(() => Core.Table.TableManagers.Get("CoreTestsTable"))();
            Core.Table.TableManagers.RemoveTableStructure("CoreTestsTable");
            var renewed = Core.Table.TableManagers.Get("CoreTestsTable");
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.Same(renewed, Core.Table.TableManagers.Get("CoreTestsTable"));
            Core.Table.TableManagers.RemoveTableStructure("CoreTestsTable");
        }

        private class TestWindow : WSForm
        {
            public object Shown;

            protected override void SetText()
            {
                Shown = Args;
            }

            public override bool Accept(object args)
            {
                return Equals(args, Args);
            }
        }
    }

    /// <summary>
    /// The program's WorkSpace for the tests: records what Manager hands it.
    /// </summary>
    public class TestWorkSpace : WorkSpace
    {
        public static readonly List<string> Opened = new List<string>();

        public override void Create(string typeName, IEventSource eventSrc) { Opened.Add(typeName); }
        public override void Create(string typeName, object args, Rectangle bounds) { Opened.Add(typeName); }
        public override void Create(string assemblyName, string typeName, IEventSource eventSrc, Rectangle bounds) { Opened.Add(typeName); }
        public override void Create(string assemblyName, string typeName, object args, Rectangle bounds) { Opened.Add(typeName); }
        public override void Create(string assemblyName, string typeName, object args, Size size) { Opened.Add(typeName); }
        public override void Load(string sectionString) { }
        public override string Save() { return ""; }
    }
}
