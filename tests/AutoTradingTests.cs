using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Core;
using ExData;
using Xunit;

namespace Tests
{
    public class AutoTradingTests
    {
        static T Private<T>(object obj, string field)
        {
            return (T)obj.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(obj);
        }

        /// <summary>
        /// Auto trading over a watch list holding RELIANCE, with the previous day's EOD line given
        /// and a 14-day average of 2600: the text boxes are filled, the conditions activated and
        /// trading started, and then the feed's open and close of the day (paise, when given) and
        /// each trade (paise) come in. Gives the count of order lines holding order after each trade.
        /// </summary>
        static int[] Orders(string eod, string[] boxes, string activate, int[] day, int[] paise, string order)
        {
            var domain = AppDomain.CreateDomain("AutoTradingTests", null, AppDomain.CurrentDomain.SetupInformation);
            domain.SetData("args", new object[] { eod, boxes, activate, day, paise, order });
            domain.DoCallBack(() =>
            {
                var args = (object[])AppDomain.CurrentDomain.GetData("args");
                LoginManager.UserName = "AutoTradingTests";
                LoginManager.Entitlement = 3;
                LoginManager.LoadAppData();
                TestMaster.Load();
                Core.Table.Themes.LoadTheme(0);
                FeatureMaster.Populate(Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("WL\r\n3\t5\t50\t5\t5\t5\t5\tY\tY\t1\r\n")));
                Symbols.SIMap.IdxInit(1, "M\r\nNIFTY 50\r\n");
                LoginManager.LTDateFromServer = new Dictionary<int, DateTime> { { 1, new DateTime(2024, 3, 14) } };
                ExDataTests.WriteData("1.EOD.txt", X.Pack.Compression.Compress("EOD,1,CASH\r\n" + args[0] + "\r\n||"));
                ExDataTests.WriteData("1.LSData.txt", X.Pack.Compression.Compress(
                    "20240314\nRELIANCE," + string.Join(",", Enumerable.Range(1, 30).Select(i => i == 21 ? "2600" : "0"))));
                EODDatas.LoadData();
                LiveScannerData.LoadData();
                WL.WList.AddWL("AutoTrade");
                WL.WList.UpdateWLItems("AutoTrade", new List<int> { TestMaster.Reliance });
                string orders = LoginManager.AllUsersPath + "\\Data\\AlgoOrders.txt";
                File.Delete(orders);
                var found = new List<int>();
                using (var host = new Form())
                {
                    var trading = new Controls.AutoTrading { Dock = DockStyle.Fill };
                    host.Controls.Add(trading);
                    host.Show();
                    var boxes = (string[])args[1];
                    for (int i = 0; i < boxes.Length; i += 2)
                        Private<TextBox>(trading, boxes[i]).Text = boxes[i + 1];
                    foreach (string button in ((string)args[2]).Split(','))
                        Private<Button>(trading, button).PerformClick();
                    Private<Button>(trading, "btnSelWL").PerformClick();
                    Private<ComboBox>(trading, "cboExchange").SelectedItem = "AutoTrade";
                    Private<Button>(trading, "btnUpdate").PerformClick();
                    Private<Button>(trading, "btnStart").PerformClick();
                    var day = (int[])args[3];
                    if (day.Length == 2)
                    {
                        Data.Symbol.SymbolOpen(TestMaster.Reliance, day[0]);
                        Data.Symbol.SymbolClose(TestMaster.Reliance, day[1]);
                    }
                    foreach (int paise in (int[])args[4])
                    {
                        Data.Symbol.PostTrades(TestMaster.Reliance, 36000, paise, 10, 5000);
                        EventManager.Invoke("UpdateSTS", TestMaster.Reliance);
                        found.Add(File.ReadAllLines(orders).Count(l => l.Contains((string)args[5])));
                    }
                }
                AppDomain.CurrentDomain.SetData("found", found.ToArray());
            });
            var result = (int[])domain.GetData("found");
            AppDomain.Unload(domain);
            return result;
        }

        /// <summary>
        /// Condition 4, "sell when below the previous day's low (2460) and under the 14-day average
        /// (2600)": 2470, below the previous high but above the low, sells nothing; 2450 sells the
        /// entered quantity.
        /// </summary>
        [Fact]
        public void ConditionFourSellsOnlyBelowThePreviousDaysLow()
        {
            Assert.Equal(new[] { 0, 1 }, Orders("EQ,RELIANCE,20240314,2480,2520,2460,2500.5,1000000,450000,20.5,0.83,0,0,40.1",
                new[] { "txt41", "5", "txt42", "100" }, "btnActivateC4", new int[0], new[] { 247000, 245000 }, "SELL\t5\tRELIANCE"));
        }

        /// <summary>
        /// Condition 1, "buy for 2 lakhs when the open gaps up over 5% and the change is above 0",
        /// on a scrip that closed at 0.40 and opens at 0.45: a trade at 0.50, below one rupee,
        /// buys nothing; one at 1.25 buys 2 lakhs' worth at the whole rupee, 200000.
        /// </summary>
        [Fact]
        public void ConditionOneBuysNothingAtAPriceBelowOneRupee()
        {
            Assert.Equal(new[] { 0, 1 }, Orders("EQ,RELIANCE,20240314,0.45,0.5,0.4,0.4,1000000,450000,0,0,0,0,40.1",
                new[] { "txt11", "2", "txt12", "5", "txt13", "0" }, "btnActivateC1", new[] { 45, 40 }, new[] { 50, 125 }, "BUY\t"));
        }

        /// <summary>
        /// Conditions 1 and 2 both met by a trade at 2650, after an open of 2600 over a close of
        /// 2500.50: condition 1's 1000 rupees buy less than a share, so it buys nothing, and
        /// condition 2 ("buy for 1 lakh above the previous high and the 14-day average") still
        /// buys 1 lakh's worth, 37.7 shares.
        /// </summary>
        [Fact]
        public void AConditionThatBuysNothingLeavesTheNextConditionsToBuy()
        {
            Assert.Equal(new[] { 1 }, Orders("EQ,RELIANCE,20240314,2480,2520,2460,2500.5,1000000,450000,20.5,0.83,0,0,40.1",
                new[] { "txt11", "0.01", "txt12", "1", "txt13", "0", "txt21", "1", "txt22", "100" }, "btnActivateC1,btnActivateC2",
                new[] { 260000, 250050 }, new[] { 265000 }, "BUY\t38\t"));
        }
    }
}
