using System;
using System.IO;
using System.Linq;
using System.Threading;
using AxSTOCKCHARTXLib;
using Charting.Graph;
using Core;
using STOCKCHARTXLib;
using Xunit;

namespace Tests
{
    public class ChartingTests
    {
        /// <summary>
        /// A chart of symbol X holding these closes, each bar one above and one below its close.
        /// </summary>
        static AxStockChartX Bars(params double[] closes)
        {
            var chart = new AxStockChartX { Symbol = "X" };
            foreach (string field in new[] { "open", "high", "low", "close" })
                chart.AddSeries("X." + field, SeriesType.Candlestick, 0);
            for (int i = 0; i < closes.Length; i++)
            {
                chart.AppendValue("X.open", i + 1, closes[i]);
                chart.AppendValue("X.high", i + 1, closes[i] + 1);
                chart.AppendValue("X.low", i + 1, closes[i] - 1);
                chart.AppendValue("X.close", i + 1, closes[i]);
            }
            return chart;
        }

        static string Signals(ISignal rule, params object[] args)
        {
            rule.SetParams(args);
            rule.Compute();
            return string.Join(" ", rule.GetResults().Select(r => r.Siganal + "@" + r.Record));
        }

        [Fact]
        public void TheIndicatorRulesSignalAtTheRecordsWorkedByHand()
        {
            // Averages of 2 and 3 closes: 2 over 3 from record 3, under at 6 (11.5 < 12), over
            // again at 9 (11.5 > 11). The EMA rule's exponential averages cross there too.
            double[] closes = { 10, 11, 12, 13, 12, 11, 10, 11, 12, 13 };
            Assert.Equal("Sell@6 Buy@9", Signals(new SMA(Bars(closes)), 2, 3));
            Assert.Equal("Sell@6 Buy@9", Signals(new EMA(Bars(closes)), 2, 3));
            // Exponential averages move 2/3 and 1/2 of the way to each close: on 10, 12, 14, 12, 10,
            // 12 the EMA(2) 11.59 is over the EMA(3) 11.5 at 6 (buy), where the plain 11 < 11.33.
            Assert.Equal("Sell@5 Buy@6 Sell@9", Signals(new EMA(Bars(10, 12, 14, 12, 10, 12, 14, 12, 10, 10)), 2, 3));
            // RSI of 2 changes: 0 at 3, 50 at 4 (back over 30: buy), 75, 87.5 (over 70), 43.75 at
            // 7 (back under 70: sell).
            Assert.Equal("Buy@4 Sell@7", Signals(new RSI(Bars(10, 9, 8, 9, 10, 11, 10, 9, 10)), 2, 30, 70));
            // EMA(2) - EMA(3) against its EMA(2): 1/3 < 2/3 at 4, 0.0926 > 0.0864 at 6 (buy),
            // 0.0242 < 0.1252 at 8 (sell).
            Assert.Equal("Buy@6 Sell@8", Signals(new MACD(Bars(10, 12, 14, 12, 10, 12, 14, 12, 10, 10)), 3, 2, 2));
            // %K over 2 bars against its 2-bar average: 66.7 > 45.8 at 5 (buy), 33.3 < 54.2 at 7
            // (sell).
            Assert.Equal("Buy@5 Sell@7", Signals(new StochasticOscillator(Bars(10, 12, 11, 9, 10, 12, 11, 10)), 2, 1, 2));
            // Super-trend of 2 bars, factor 1: the close rises over the line at 8 (10.92), falls
            // under it at 9 (15.04 > 8: sell) and rises over it at 11 (12.99 < 20: buy).
            Assert.Equal("Sell@9 Buy@11", Signals(new SuperTrend(Bars(10, 10, 14, 18, 12, 8, 12, 16, 8, 14, 20, 21)), 2, 1.0));
        }

        static ChartSymbol Reliance(ChartCtrl ctrl, bool history)
        {
            var symbol = new ChartSymbol(ctrl.Control, true, ctrl, CancellationToken.None);
            symbol.SetChartSymbol(false, TestMaster.Reliance, "RELIANCE", "CM", ChartingStyle.Candle, history);
            return symbol;
        }

        static string Bar(AxStockChartX chart, string name, int record)
        {
            return string.Join(",", new[] { "open", "high", "low", "close", "volume" }.Select(f => chart.GetValue(name + "." + f, record)));
        }

        [Fact]
        public void AHistoryFileLoadsIntoTheChartAsTheBarsItHolds()
        {
            TestMaster.Load();
            EventManager.Invoke("HistoryUpdated");
            // The last trade date is the history's last, so no bar of the day's quote is added.
            LoginManager.JDTime = (int)(new DateTime(2024, 3, 18) - new DateTime(1980, 1, 1)).TotalSeconds;
            // EodLoader's file: encrypted lines of date, open, high, low, close, volume; a comment,
            // a second row of a date and a row with no close are left out, a missing price is
            // the close, and the bars are put in date order.
            string file = LoginManager.AllUsersPath + "\\Data\\Charts\\1\\DHistory\\CM\\RELIANCE.dat";
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, ("# RELIANCE\r\n" +
                                     "20240311,100,110,95,105,1000\r\n" +
                                     "20240312,105,112,101,108,2000\r\n" +
                                     "20240318,104,106,90,92,3000\r\n" +
                                     "20240312,1,1,1,1,1\r\n" +
                                     "20240313,107,109,106,0,700\r\n" +
                                     "20240315,0,0,0,104,500\r\n").Crypt());
            var ctrl = new ChartCtrl();
            var symbol = Reliance(ctrl, true);
            symbol.SetHistoryPeriod(0);

            AxStockChartX chart = ctrl.Control;
            Assert.Equal(4, chart.RecordCount);
            Assert.Equal("100,110,95,105,1000", Bar(chart, symbol.DisplayName, 1));
            Assert.Equal("105,112,101,108,2000", Bar(chart, symbol.DisplayName, 2));
            Assert.Equal("104,104,104,104,500", Bar(chart, symbol.DisplayName, 3));
            Assert.Equal("104,106,90,92,3000", Bar(chart, symbol.DisplayName, 4));
            Assert.Equal(chart.ToJulianDate(2024, 3, 15, 0, 0, 0), chart.GetJDate(symbol.DisplayName + ".close", 3));

            // Weekly bars, Monday to Sunday, take the replaced ones' place.
            symbol.SetTimeFactor(7, true, 0);
            Assert.Equal(2, chart.RecordCount);
            Assert.Equal("100,112,95,104,3500", Bar(chart, symbol.DisplayName, 1));
            Assert.Equal("104,106,90,92,3000", Bar(chart, symbol.DisplayName, 2));

            // A row with empty prices keeps its columns, and its close stands for them.
            File.WriteAllText(file, "20240318,,,,93,800\r\n".Crypt());
            EventManager.Invoke("HistoryUpdated");
            symbol.SetHistoryPeriod(0);
            Assert.Equal(1, chart.RecordCount);
            Assert.Equal("93,93,93,93,800", Bar(chart, symbol.DisplayName, 1));
        }

        [Fact]
        public void ADayOfIntradayHistoryAndTheDaysTradesMakeTheBarsAndATradeMovesTheLast()
        {
            TestMaster.Load();
            var day = new DateTime(2024, 3, 15);
            Func<int, int, int, int> time = (h, m, s) => (int)(day.AddHours(h).AddMinutes(m).AddSeconds(s) - new DateTime(1980, 1, 1)).TotalSeconds;
            LoginManager.JDTime = time(9, 30, 0);
            LoginManager.TradingDates[1] = new System.Collections.Generic.List<string> { "20240314" };
            // The day before, as RTD keeps it: encrypted 10-byte records of the time from 06:00
            // (2 bytes), the price in paise and the day's volume so far (4 bytes each).
            var history = new MemoryStream();
            foreach (int[] tick in new[] { new[] { 11700, 248000, 100 }, new[] { 11820, 248500, 150 } })
            {
                history.Write(new[] { (byte)(tick[0] >> 8), (byte)tick[0] }, 0, 2);
                foreach (int v in tick.Skip(1))
                    history.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }, 0, 4);
            }
            string file = LoginManager.AllUsersPath + "\\Data\\Charts\\Intra\\20240314" + TestMaster.Reliance + ".dat";
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, history.ToArray().Crypt());
            Data.Trades.UpdateTrades(TestMaster.Reliance, time(9, 15, 10), 250000, 10, 10);
            Data.Trades.UpdateTrades(TestMaster.Reliance, time(9, 16, 20), 250500, 20, 30);
            Data.Trades.UpdateTrades(TestMaster.Reliance, time(9, 21, 5), 249000, 5, 35);
            var ctrl = new ChartCtrl();
            var symbol = Reliance(ctrl, false);
            TQData.Trades.AddTqToken(TestMaster.Reliance + "");
            try
            {
                symbol.SetTimeFactor(300, false, 0);
                symbol.IntraHistory(1);

                // Five-minute bars, each at its first trade's minute: 09:15 of the day before,
                // then 09:15 and 09:20 of the day's trades from the stream (trades that other
                // tests sent at 09:30 make bars after these).
                AxStockChartX chart = ctrl.Control;
                Assert.Equal("2480,2485,2480,2485,150", Bar(chart, symbol.DisplayName, 1));
                Assert.Equal(chart.ToJulianDate(2024, 3, 14, 9, 15, 0), chart.GetJDate(symbol.DisplayName + ".close", 1));
                Assert.Equal("2500,2505,2500,2505,30", Bar(chart, symbol.DisplayName, 2));
                Assert.Equal("2490,2490,2490,2490,5", Bar(chart, symbol.DisplayName, 3));
                Assert.Equal(chart.ToJulianDate(2024, 3, 15, 9, 21, 0), chart.GetJDate(symbol.DisplayName + ".close", 3));

                // A trade the stream brings (UpdateSTS) reaches the chart through TickQuery.
                Data.Trades.UpdateTrades(TestMaster.Reliance, time(9, 22, 0), 249500, 7, 42);
                EventManager.Invoke("UpdateSTS", TestMaster.Reliance);
                Assert.Equal("2490,2495,2490,2495,12", Bar(chart, symbol.DisplayName, 3));
                Assert.Equal("09:22:00", TQData.Trades.Value(TestMaster.Reliance, TQData.Trades.Count(TestMaster.Reliance) - 1, "SYMBOL_TIME"));

                // The day alone, with no day of history, still takes the stream's trades.
                symbol.IntraHistory(0);
                Data.Trades.UpdateTrades(TestMaster.Reliance, time(9, 23, 0), 250000, 3, 45);
                EventManager.Invoke("UpdateSTS", TestMaster.Reliance);
                Assert.Equal("2490,2500,2490,2500,15", Bar(chart, symbol.DisplayName, 2));
            }
            finally
            {
                symbol.Dispose();
                TQData.Trades.RemoveToken(TestMaster.Reliance);
            }
        }
    }
}
