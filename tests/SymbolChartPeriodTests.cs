/*
 * Drives a workspace mini chart hosted in a Form inside a separate AppDomain, reading its private
 * members through reflection. The callback runs in the other domain, so results come back through
 * SetData and GetData, and the domain is unloaded afterwards. One test clicks every period of the
 * chart's dropdown and groups an hour of one-minute bars at each. The other sends the chart an
 * index name, then a security, and reads which symbol it charts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Charting.ChartData;
using Xunit;

namespace Tests
{
    public class SymbolChartPeriodTests
    {
        /// <summary>
        /// Each period of a workspace's small chart can be picked from its list: the button shows
        /// it, and an hour of one-minute bars is grouped at it (60, 12, 6, 4, 2 and 1 bars).
        /// </summary>
        [Fact]
        public void EachIntradayPeriodOfTheListGroupsTheBarsAtItsMinutes()
        {
            var domain = DataLayerTests.Start();
            domain.DoCallBack(() =>
            {
                Core.Table.Themes.LoadTheme(0);
                // Sixty bars from 10:00 to 10:59, one per minute, closing at 100 to 159. For
                // example, m = 5 gives "20240314 10:05:00" with Close 105.
                var hour = Enumerable.Range(0, 60).Select(m => new SymbolData { Date = "20240314 10:" + m.ToString("00") + ":00", Close = 100 + m }).ToList();
                var seen = new List<string>();
                using (var host = new Form())
                {
                    var chart = new Prog.FrmCTXChart("SymbolChartPeriodTests", 0, 1, Charting.Graph.ChartingStyle.ChartMini5) { Dock = DockStyle.Fill };
                    host.Controls.Add(chart);
                    host.Show();
                    var flags = BindingFlags.Instance | BindingFlags.NonPublic;
                    var periods = (ToolStripDropDownButton)typeof(Prog.FrmCTXChart).GetField("_tc", flags).GetValue(chart);
                    var data = typeof(Prog.FrmCTXChart).GetField("_chartData", flags).GetValue(chart);
                    foreach (ToolStripItem item in periods.DropDownItems.Cast<ToolStripItem>().ToList())
                    {
                        item.PerformClick();
                        // After a click, _plotinter holds the picked interval in minutes, and
                        // AggregateIntra groups the hour at it. For example, 15 gives 60 / 15 = 4
                        // bars.
                        int plot = (int)typeof(Prog.FrmCTXChart).GetField("_plotinter", flags).GetValue(chart);
                        var bars = (List<SymbolData>)data.GetType().GetMethod("AggregateIntra", flags).Invoke(data, new object[] { hour, plot });
                        // Pairs the button's text after the click with the bar count, for example
                        // "15:4".
                        seen.Add(periods.Text.Trim() + ":" + bars.Count);
                    }
                }
                AppDomain.CurrentDomain.SetData("seen", string.Join(" ", seen));
            });
            // Each period in list order is paired with 60 divided by it, so 1 minute gives 60 bars
            // and 60 minutes gives 1.
            Assert.Equal("1:60 5:12 10:6 15:4 30:2 60:1", (string)domain.GetData("seen"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// A workspace's small chart that was shown an index by name, then given a security, charts
        /// the security (it went on charting the index).
        /// </summary>
        [Fact]
        public void ASecurityGivenAfterAnIndexIsCharted()
        {
            // Builds its own domain from the current setup, then loads the login data, test master
            // and theme inside it.
            var domain = AppDomain.CreateDomain("SymbolChartPeriodTests", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(() =>
            {
                Core.LoginManager.UserName = "SymbolChartPeriodTests";
                Core.LoginManager.LoadAppData();
                TestMaster.Load();
                Core.Table.Themes.LoadTheme(0);
                using (var host = new Form())
                {
                    var chart = new Prog.FrmCTXChart("SymbolChartPeriodTests", 0, 1, Charting.Graph.ChartingStyle.ChartMini5) { Dock = DockStyle.Fill };
                    host.Controls.Add(chart);
                    host.Show();
                    // The index is sent by name first, then the security, both under the name the
                    // chart was created with.
                    Core.EventManager.Invoke("SymbolChartPeriodTests", "NIFTY 50");
                    Core.EventManager.Invoke("SymbolChartPeriodTests", TestMaster.Reliance);
                    var lchart = typeof(Prog.FrmCTXChart).GetField("LChart", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(chart);
                    // LChart's Symbol is read after both events, so it shows whichever of the two
                    // the chart ended on.
                    AppDomain.CurrentDomain.SetData("symbol", lchart.GetType().GetProperty("Symbol").GetValue(lchart));
                }
            });
            // The chart must end on the security, RELIANCE, and not stay on NIFTY 50.
            Assert.Equal("RELIANCE", (string)domain.GetData("symbol"));
            AppDomain.Unload(domain);
        }
    }
}
