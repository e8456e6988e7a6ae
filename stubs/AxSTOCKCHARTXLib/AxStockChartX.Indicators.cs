// Stand-in for the charting control (see AxStockChartX.cs): the indicators that the chart offers and
// its signal rules add, worked out from the series their data source names and the lengths they are
// given.
using System;
using System.Collections.Generic;
using System.Linq;
using STOCKCHARTXLib;

namespace AxSTOCKCHARTXLib
{
    public partial class AxStockChartX
    {
        /// <summary>
        /// The names the chart's code gives the indicators it offers: ChartCtrl.AddIndicator puts
        /// a "... Moving Average" and the "Super Trend" on the price panel and numbers a second
        /// "Relative Strength Index"; Chart.ToolbarActions removes the "MACD" and the "Super Trend" by name.
        /// </summary>
        private static readonly Dictionary<Indicator, string> IndicatorNames = new Dictionary<Indicator, string>
        {
            { Indicator.sccSMA, "Simple Moving Average" },
            { Indicator.sccMACD, "MACD" },
            { Indicator.sccRSI, "Relative Strength Index" },
            { Indicator.sccStochastic, "Stochastic Oscillator" },
            { Indicator.sccST, "Super Trend" },
        };

        /// <summary>
        /// The line an indicator draws beside its key: the MACD's signal, the stochastic's %K and
        /// the super-trend's part below the price, named as Chart.ToolbarActions removes them ("MACD Signal",
        /// "Super TrendLow"); the signal rules read them in capitals ("MACDSIG SIGNAL").
        /// </summary>
        private static string SecondLine(Indicator type, string key)
        {
            switch (type)
            {
                case Indicator.sccMACD:
                    return key + " Signal";
                case Indicator.sccStochastic:
                    return key + " %K";
                case Indicator.sccST:
                    return key + "Low";
                default:
                    return null;
            }
        }

        /// <summary>
        /// What an indicator added with no settings (from the chart's Indicators menu) works out:
        /// the chart symbol's close, or for the stochastic and the super-trend its high, low and
        /// close, over the lengths the chart's signal rules start with (SMA.cs, RSI.cs, MACD.cs,
        /// StochasticOscillator.cs, SuperTrend.cs). A caller's settings replace these.
        /// </summary>
        private void DefaultSettings(Indicator type, string key)
        {
            bool bars = type == Indicator.sccStochastic || type == Indicator.sccST;
            set_IndPropStr(key, (short)IndPropertyID.indID_StrINDDATASRCDATAFIELD, bars ? Symbol : Symbol + ".close");
            switch (type)
            {
                case Indicator.sccMACD:
                    set_IndPropInt(key, (short)IndPropertyID.indID_NINDLENGTH, 26);
                    set_IndPropInt(key, (short)IndPropertyID.indID_NINDLONGMALEN, 13);
                    set_IndPropInt(key, (short)IndPropertyID.indID_NINDSIGNALLEN, 9);
                    break;
                case Indicator.sccStochastic:
                    set_IndPropInt(key, (short)IndPropertyID.indID_NINDLENGTH, 9);
                    set_IndPropInt(key, (short)IndPropertyID.indID_NINDLENGTH2, 3);
                    set_IndPropInt(key, (short)IndPropertyID.indID_NINDLENGTH3, 9);
                    break;
                case Indicator.sccST:
                    set_IndPropInt(key, (short)IndPropertyID.indID_NINDPERIODS, 14);
                    set_IndPropDbl(key, (short)IndPropertyID.indID_DINDMULTIFACTOR, 1.7);
                    break;
                default:
                    set_IndPropInt(key, (short)IndPropertyID.indID_NINDLENGTH, 14);
                    break;
            }
        }

        /// <summary>
        /// The data source is a series (a symbol's close), or for the stochastic and the
        /// super-trend a symbol whose .high, .low and .close are read. A record whose window is not
        /// full holds no value.
        /// </summary>
        private void CalculateIndicators()
        {
            foreach (var kv in _series.Where(kv => kv.Value.Indicator != null).ToList())
            {
                Series series = kv.Value;
                string source = Property(series, IndPropertyID.indID_StrINDDATASRCDATAFIELD) as string ?? "";
                int length = Length(series, IndPropertyID.indID_NINDLENGTH);
                double[] line, second = null;
                switch (series.Indicator.Value)
                {
                    case Indicator.indSimpleMovingAverage:
                    case Indicator.sccSMA:
                        line = Average(Values(source), length);
                        break;
                    case Indicator.indExponentialMovingAverage:
                        line = Ema(Values(source), length);
                        break;
                    case Indicator.sccRSI:
                        line = Rsi(Values(source), length);
                        break;
                    case Indicator.sccMACD:
                        // The average of NINDLONGMALEN records less that of NINDLENGTH (13 and 26
                        // as MACD.cs sets them); the signal is the line's average.
                        double[] close = Values(source);
                        double[] fast = Ema(close, Length(series, IndPropertyID.indID_NINDLONGMALEN));
                        double[] slow = Ema(close, length);
                        line = fast.Select((v, i) => v == NullValue || slow[i] == NullValue ? NullValue : v - slow[i]).ToArray();
                        second = Ema(line, Length(series, IndPropertyID.indID_NINDSIGNALLEN));
                        break;
                    case Indicator.sccStochastic:
                        // %K over NINDLENGTH records, slowed by an average of NINDLENGTH2; the
                        // line itself (%D) is the average of %K over NINDLENGTH3.
                        second = Average(Stochastic(Values(source + ".high"), Values(source + ".low"), Values(source + ".close"), length),
                            Math.Max(1, Length(series, IndPropertyID.indID_NINDLENGTH2)));
                        line = Average(second, Length(series, IndPropertyID.indID_NINDLENGTH3));
                        break;
                    case Indicator.sccST:
                        object factor = Property(series, IndPropertyID.indID_DINDMULTIFACTOR);
                        SuperTrend(Values(source + ".high"), Values(source + ".low"), Values(source + ".close"),
                            Length(series, IndPropertyID.indID_NINDPERIODS), factor == null ? 0 : Convert.ToDouble(factor), out line, out second);
                        break;
                    default:
                        continue;
                }
                series.Values = line.ToList();
                if (second != null && _series.TryGetValue(SecondLine(series.Indicator.Value, kv.Key), out Series secondSeries))
                    secondSeries.Values = second.ToList();
            }
        }

        private static object Property(Series series, IndPropertyID id)
        {
            return series.Settings.TryGetValue("IndProp" + (short)id, out object value) ? value : null;
        }

        private static int Length(Series series, IndPropertyID id)
        {
            object value = Property(series, id);
            return value == null ? 0 : Convert.ToInt32(value);
        }

        private double[] Values(string name)
        {
            return _series.TryGetValue(name, out Series series) ? series.Values.ToArray() : Enumerable.Repeat(NullValue, _jdates.Count).ToArray();
        }

        private static double[] Nulls(int count)
        {
            return Enumerable.Repeat(NullValue, count).ToArray();
        }

        /// <summary>
        /// Whether the n records ending at record i all hold values.
        /// </summary>
        private static bool Full(double[] x, int i, int n)
        {
            return n > 0 && i >= n - 1 && x.Skip(i - n + 1).Take(n).All(v => v != NullValue);
        }

        private static double[] Average(double[] x, int n)
        {
            double[] r = Nulls(x.Length);
            for (int i = 0; i < x.Length; i++)
                if (Full(x, i, n))
                    r[i] = x.Skip(i - n + 1).Take(n).Average();
            return r;
        }

        /// <summary>
        /// Exponential average: the first full window's plain average, then each record moves it
        /// by 2 / (n + 1) of its distance from the average.
        /// </summary>
        private static double[] Ema(double[] x, int n)
        {
            double[] r = Nulls(x.Length);
            for (int i = 0; i < x.Length; i++)
            {
                if (x[i] == NullValue) continue;
                if (i > 0 && r[i - 1] != NullValue)
                    r[i] = r[i - 1] + (x[i] - r[i - 1]) * 2 / (n + 1);
                else if (Full(x, i, n))
                    r[i] = x.Skip(i - n + 1).Take(n).Average();
            }
            return r;
        }

        /// <summary>
        /// Relative strength: the plain averages of the first n rises and falls, then each change
        /// weighs 1 / n (Wilder's smoothing); 100 - 100 / (1 + rises / falls), 100 with no fall.
        /// </summary>
        private static double[] Rsi(double[] x, int n)
        {
            double[] r = Nulls(x.Length);
            double rise = 0, fall = 0;
            int count = 0;
            for (int i = 1; i < x.Length && n > 0; i++)
            {
                if (x[i] == NullValue || x[i - 1] == NullValue)
                {
                    rise = fall = count = 0;
                    continue;
                }
                double change = x[i] - x[i - 1];
                double up = Math.Max(change, 0), down = Math.Max(-change, 0);
                if (count < n)
                {
                    rise += up / n;
                    fall += down / n;
                    if (++count < n) continue;
                }
                else
                {
                    rise = (rise * (n - 1) + up) / n;
                    fall = (fall * (n - 1) + down) / n;
                }
                r[i] = fall == 0 ? 100 : 100 - 100 / (1 + rise / fall);
            }
            return r;
        }

        /// <summary>
        /// Where the close stands in the range of the last n records, in per cent; no value when
        /// the range is flat.
        /// </summary>
        private static double[] Stochastic(double[] high, double[] low, double[] close, int n)
        {
            double[] r = Nulls(close.Length);
            for (int i = 0; i < close.Length; i++)
            {
                if (!Full(high, i, n) || !Full(low, i, n) || close[i] == NullValue) continue;
                double highest = high.Skip(i - n + 1).Take(n).Max(), lowest = low.Skip(i - n + 1).Take(n).Min();
                if (highest > lowest)
                    r[i] = 100 * (close[i] - lowest) / (highest - lowest);
            }
            return r;
        }

        /// <summary>
        /// Bands of factor times the average true range (Wilder's, over n records) about each
        /// record's mid-point (high + low) / 2. The upper band only falls and the lower only rises
        /// while the previous close stays inside them. The trend starts up when the first close is
        /// at or over its mid-point; it turns down when a close falls under the lower band and up
        /// when one rises over the upper. Falling, the line is the upper band (above); rising, the
        /// lower (below).
        /// </summary>
        private static void SuperTrend(double[] high, double[] low, double[] close, int n, double factor, out double[] above, out double[] below)
        {
            above = Nulls(close.Length);
            below = Nulls(close.Length);
            Func<int, double> trueRange = j => j > 0 && close[j - 1] != NullValue
                ? Math.Max(high[j] - low[j], Math.Max(Math.Abs(high[j] - close[j - 1]), Math.Abs(low[j] - close[j - 1])))
                : high[j] - low[j];
            double range = 0, upper = 0, lower = 0;
            bool rising = true;
            for (int i = 0; i < close.Length; i++)
            {
                if (!Full(high, i, n) || !Full(low, i, n) || !Full(close, i, n)) continue;
                bool first = !Full(close, i - 1, n);
                range = first ? Enumerable.Range(i - n + 1, n).Average(trueRange) : (range * (n - 1) + trueRange(i)) / n;
                double mid = (high[i] + low[i]) / 2;
                double basicUpper = mid + factor * range, basicLower = mid - factor * range;
                if (first)
                {
                    upper = basicUpper;
                    lower = basicLower;
                    rising = close[i] >= mid;
                }
                else
                {
                    upper = basicUpper < upper || close[i - 1] > upper ? basicUpper : upper;
                    lower = basicLower > lower || close[i - 1] < lower ? basicLower : lower;
                    if (rising && close[i] < lower) rising = false;
                    else if (!rising && close[i] > upper) rising = true;
                }
                if (rising) below[i] = lower;
                else above[i] = upper;
            }
        }
    }
}
