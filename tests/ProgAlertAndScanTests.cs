using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Core;
using Prog;
using Prog.Alertmanager;
using Xunit;

namespace Tests
{
    public class ProgAlertAndScanTests
    {
        /// <summary>
        /// Set Alert: the symbol the window was opened for, with the type, criterion and value
        /// chosen, is saved into the alert manager's list that the alert timer checks. So is a
        /// volume alert above the day's volume though its value has more digits, saved after the
        /// index dialog was opened and cancelled.
        /// </summary>
        [Fact]
        public void AnAlertSavedInTheAlertWindowJoinsTheAlertManagerWithItsCondition()
        {
            TestMaster.Load();
            UC.BrokerMarket = new List<int> { 1 };
            // Save, then the window's alert, found in and taken out of the alert manager's list.
            Alert Saved(FrmAlert window)
            {
                ((Button)window.Controls.Find("buttonSave", true)[0]).PerformClick();
                // The alert manager is internal to Prog: its list is read as the timer reads it.
                var alerts = (List<Alert>)typeof(Alert).Assembly.GetType("Prog.Alertmanager.AlertManager").GetProperty("Alerts").GetValue(null);
                Assert.Contains(window.localAlert, alerts);
                alerts.Remove(window.localAlert);
                return window.localAlert;
            }
            using (var window = new FrmAlert { Args = TestMaster.Reliance })
            {
                window.Show();
                ((ComboBox)window.Controls.Find("cboType", true)[0]).SelectedIndex = (int)AlertType.TargetPrice;
                ((ComboBox)window.Controls.Find("cboCriteria", true)[0]).SelectedIndex = (int)AlertCriteria.LessThan;
                window.Controls.Find("txtBoxAlertValue", true)[0].Text = "2480.5";
                var alert = Saved(window);
                Assert.Equal(TestMaster.Reliance, alert.Token);
                Assert.Equal(AlertType.TargetPrice, alert.Type);
                Assert.Equal(AlertCriteria.LessThan, alert.Criteria);
                Assert.Equal(2480.5, alert.Value);
            }

            Data.Symbol.PostTrades(TestMaster.Reliance, 34230, 251000, 10, 9000);
            using (var window = new FrmAlert { Args = TestMaster.Reliance })
            using (var cancel = new Timer { Interval = 50 })
            {
                window.Show();
                // The index dialog, and any message box, is answered with Cancel.
                cancel.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.DialogResult = DialogResult.Cancel);
                cancel.Start();
                ((Button)window.Controls.Find("btnChooseIndices", true)[0]).PerformClick();
                ((ComboBox)window.Controls.Find("cboType", true)[0]).SelectedIndex = (int)AlertType.TargetVolumn;
                window.Controls.Find("txtBoxAlertValue", true)[0].Text = "10000";
                var alert = Saved(window);
                Assert.Equal(TestMaster.Reliance, alert.Token);
                Assert.Equal(AlertType.TargetVolumn, alert.Type);
                Assert.Equal(10000, alert.Value);
            }
        }

        /// <summary>
        /// Alerts Manager: a right click on an alert's row while no row is selected points the
        /// row's symbol menu, and the other panels, at that alert's symbol.
        /// </summary>
        [Fact]
        public void ARightClickOnAnAlertsRowWithNoRowSelectedPointsTheSymbolMenuAtItsSymbol()
        {
            TestMaster.Load();
            Core.Table.Themes.LoadTheme(0);
            var alerts = (List<Alert>)typeof(Alert).Assembly.GetType("Prog.Alertmanager.AlertManager").GetProperty("Alerts").GetValue(null);
            var alert = new Alert(TestMaster.Reliance, AlertType.TargetPrice, AlertCriteria.GreaterThan, 2520, AlertExpiry.EndOfDay, "");
            alerts.Add(alert);
            using (var host = new Form())
            {
                var manager = new Prog.Alertmanager.FrmAlertManager { Dock = DockStyle.Fill };
                host.Controls.Add(manager);
                host.Show();
                var table = (Core.Table.Table)typeof(Prog.Alertmanager.FrmAlertManager).GetField("_tbl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager);
                table.Grid.ClearSelection();
                LoginManager.LastTokenSelected = 0;
                var row = table.Grid.GetRowDisplayRectangle(alerts.IndexOf(alert), false);
                try
                {
                    typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(table.Grid, new object[] { new MouseEventArgs(MouseButtons.Right, 1, row.X + 5, row.Y + 5, 0) });
                }
                finally
                {
                    table.ContextMenuStripRow.Close();
                    alerts.Remove(alert);
                }
                Assert.Equal(TestMaster.Reliance, LoginManager.LastTokenSelected);
            }
        }

        /// <summary>
        /// Symbol Meter: with no handler for a bar's selection, as when the meter reopens on a
        /// saved group that it cannot list, pointing at a bar points the right-click menu at the
        /// bar's symbol.
        /// </summary>
        [Fact]
        public void PointingAtASymbolMetersBarPointsItsMenuAtTheBarsSymbol()
        {
            TestMaster.Load();
            using (var meter = new Prog.SymbolMeter.SymbolMeter())
            {
                meter.Items.Add(new SymbolMeterItem(TestMaster.Reliance, "Underlying FnO Scrips", 1));
                typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(meter, new object[] { new MouseEventArgs(MouseButtons.None, 0, 45, 100, 0) });
                var menu = (Controls.SymCMenu)meter.GetType().GetField("cMenuSym", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(meter);
                Assert.Equal(TestMaster.Reliance, menu.selectedToken);
            }
        }

        /// <summary>
        /// Only Buyers/Sellers: a scrip with bids and no offers goes in the first table, one with
        /// offers and no bids in the second, and one with both, or neither, in no table.
        /// </summary>
        [Fact]
        public void OnlyBuyersAndSellersSplitsScripsByTheSideThatHasQuantity()
        {
            TestMaster.Load();
            Core.Table.Themes.LoadTheme(0);
            int onlyBuyers = 2000201, onlySellers = 2000202, both = 2000203, none = 2000204;
            Data.Symbol.SymbolBATotal(onlyBuyers, 150000, 0);
            Data.Symbol.SymbolBATotal(onlySellers, 0, 90000);
            Data.Symbol.SymbolBATotal(both, 500, 700);
            Data.Symbol.SymbolBATotal(none, 0, 0);
            using (var scan = new OnlyBuyersSellers())
            {
                Assert.Equal(0, scan.TableOf(onlyBuyers));
                Assert.Equal(1, scan.TableOf(onlySellers));
                Assert.Equal(-1, scan.TableOf(both));
                Assert.Equal(-1, scan.TableOf(none));
            }
        }

        /// <summary>
        /// Live Scanner: NIFTY 50's new day low, as the feed's index message sets it, is listed
        /// under its name, and Exclude Index with Apply hides it.
        /// </summary>
        [Fact]
        public void AnIndexsNewLowIsListedInLiveScannerUntilIndicesAreExcluded()
        {
            var domain = AppDomain.CreateDomain("LiveScanner", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(() =>
            {
                LoginManager.UserName = "LiveScannerTests";
                LoginManager.Entitlement = 3;
                LoginManager.LoadAppData();
                TestMaster.Load();
                UC.BrokerMarket = new List<int> { 1 };
                Core.Table.Themes.LoadTheme(0);
                FeatureMaster.Populate(Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("WL\r\n3\t5\t50\t5\t5\t5\t5\tY\tY\t1\r\n")));
                Symbols.SIMap.IdxInit(1, "M\r\nNIFTY 50\r\n");
                Data.Index.Init();
                LoginManager.LastTradeDate = "20240314 10:30:00";
                LoginManager.LTDateFromServer = new Dictionary<int, DateTime> { { 1, new DateTime(2024, 3, 14) } };
                ExDataTests.WriteData("1.LSData.txt", X.Pack.Compression.Compress(
                    "20240314\nNIFTY 50," + string.Join(",", Enumerable.Repeat("0", 30))));
                ExData.LiveScannerData.LoadData();
                WL.WList.AddWL("LiveScanner");
                WL.WList.UpdateWLItems("LiveScanner", new List<int> { TestMaster.Reliance });
                ScanItem.StartProcess();
                // The first low is stored, the second seeds the day's low, the third is a new low.
                // Each is handled, as the program's message loop does, before the feed's next.
                foreach (int paise in new[] { 1002446, 1001872, 999062 })
                {
                    Data.Index.IndexLow("NIFTY 50", paise);
                    Application.DoEvents();
                }
                var shown = new List<string>();
                using (var window = new FrmLiveScanner())
                {
                    window.Show();
                    var scanner = window.Controls.OfType<LiveScanner>().Single();
                    ((ComboBox)scanner.Controls.Find("cbWL", true)[0]).SelectedItem = "LiveScanner";
                    foreach (bool exclude in new[] { false, true })
                    {
                        ((CheckBox)scanner.Controls.Find("chkIncludeIndex", true)[0]).Checked = exclude;
                        ((Button)scanner.Controls.Find("btnApply", true)[0]).PerformClick();
                        var rows = (List<ScannedItems>)typeof(LiveScanner).GetField("_dData", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(scanner);
                        shown.Add(string.Join(";", rows.Select(r => r.Symbol + " " + r.Price + " " + r.Scancod)));
                    }
                }
                AppDomain.CurrentDomain.SetData("shown", shown.ToArray());
            });
            // The index's lows went to the symbols' handlers with its position as a token.
            Assert.Equal(new[] { "NIFTY 50 9990.62 1", "" }, (string[])domain.GetData("shown"));
            AppDomain.Unload(domain);
        }
    }
}
