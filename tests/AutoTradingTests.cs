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
            // A renamed or missing field makes GetField return null, so this throws a
            // NullReferenceException rather than returning a default.
            return (T)obj.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(obj);
        }

        /// <summary>
        /// Condition 4, "sell when below the previous day's low (2460) and under the 14-day average
        /// (2600)", over a watch list holding the symbol: 2470, below the previous high but above
        /// the low, sells nothing; 2450 sells the entered quantity.
        /// </summary>
        [Fact]
        public void ConditionFourSellsOnlyBelowThePreviousDaysLow()
        {
            // The test sets static state such as the login, the symbol maps and the loaded data,
            // so it runs in its own AppDomain and unloads it afterwards to keep that state out of
            // other tests.
            var domain = AppDomain.CreateDomain("AutoTradingTests", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(() =>
            {
                LoginManager.UserName = "AutoTradingTests";
                LoginManager.Entitlement = 3;
                LoginManager.LoadAppData();
                TestMaster.Load();
                Core.Table.Themes.LoadTheme(0);
                FeatureMaster.Populate(Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("WL\r\n3\t5\t50\t5\t5\t5\t5\tY\tY\t1\r\n")));
                Symbols.SIMap.IdxInit(1, "M\r\nNIFTY 50\r\n");
                LoginManager.LTDateFromServer = new Dictionary<int, DateTime> { { 1, new DateTime(2024, 3, 14) } };
                // This row's low of 2460 is the previous day's low that condition 4 sells below.
                ExDataTests.WriteData("1.EOD.txt", X.Pack.Compression.Compress(
                    "EOD,1,CASH\r\nEQ,RELIANCE,20240314,2480,2520,2460,2500.5,1000000,450000,20.5,0.83,0,0,40.1\r\n||"));
                // Of the 30 values, only the 21st is 2600, which is the average the condition
                // compares against; the rest are zero.
                ExDataTests.WriteData("1.LSData.txt", X.Pack.Compression.Compress(
                    "20240314\nRELIANCE," + string.Join(",", Enumerable.Range(1, 30).Select(i => i == 21 ? "2600" : "0"))));
                EODDatas.LoadData();
                LiveScannerData.LoadData();
                WL.WList.AddWL("AutoTrade");
                WL.WList.UpdateWLItems("AutoTrade", new List<int> { TestMaster.Reliance });
                string orders = LoginManager.AllUsersPath + "\\Data\\AlgoOrders.txt";
                // The file starts empty, so each count below counts only this run's orders.
                File.Delete(orders);
                var sold = new List<int>();
                using (var host = new Form())
                {
                    var trading = new Controls.AutoTrading { Dock = DockStyle.Fill };
                    host.Controls.Add(trading);
                    host.Show();
                    // The 5 is the quantity matched in the "SELL\t5" lines.
                    Private<TextBox>(trading, "txt41").Text = "5";
                    Private<TextBox>(trading, "txt42").Text = "100";
                    Private<Button>(trading, "btnActivateC4").PerformClick();
                    Private<Button>(trading, "btnSelWL").PerformClick();
                    Private<ComboBox>(trading, "cboExchange").SelectedItem = "AutoTrade";
                    Private<Button>(trading, "btnUpdate").PerformClick();
                    Private<Button>(trading, "btnStart").PerformClick();
                    // The prices are in paise: 2470.00, then 2450.00.
                    foreach (int paise in new[] { 247000, 245000 })
                    {
                        Data.Symbol.PostTrades(TestMaster.Reliance, 36000, paise, 10, 5000);
                        EventManager.Invoke("UpdateSTS", TestMaster.Reliance);
                        // The file is re-read on each tick, so the counts are cumulative: {0, 1}
                        // means only the second tick sold.
                        sold.Add(File.ReadAllLines(orders).Count(l => l.Contains("SELL\t5\tRELIANCE")));
                    }
                }
                // The list lives in the child domain, so it crosses back as an int array through
                // the domain data.
                AppDomain.CurrentDomain.SetData("sold", sold.ToArray());
            });
            Assert.Equal(new[] { 0, 1 }, (int[])domain.GetData("sold"));
            AppDomain.Unload(domain);
        }
    }
}
