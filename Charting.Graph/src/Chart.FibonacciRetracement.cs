/*
 * Loads the chart's Fibonacci retracement and expansion levels from the stored settings. Each
 * setting is read from `Store` as text with one level per CRLF-separated line. Only enabled lines
 * become `FibonacciRetacementData` entries in `_fibonaccilines` or `_fibonacciexpansionlines`. The
 * two settings are parsed in separate try blocks, so a bad expansion line cannot undo retracement
 * levels already loaded.
 */
using Core;

namespace Charting.Graph
{
    public partial class Chart
    {
        private void LoadFibonacciRetracement()
        {
            try
            {
                // A missing or empty setting adds no levels. Lines are comma-separated: field 0 is
                // the enabled flag, field 2 the level value and field 3 the colour as an integer.
                // Field 1 is never read.
                string fibretr = Store.Get("FibonacciRetracement");
                if (!string.IsNullOrEmpty(fibretr))
                {
                    string[] lines = fibretr.Split(new[] { "\r\n" }, System.StringSplitOptions.None);
                    // `i` counts only accepted lines, so the stored indices run 0, 1, 2… with no
                    // gaps. For example, if the first line is disabled, the second line gets index
                    // 0.
                    var i = 0;
                    foreach (string line in lines)
                    {
                        string[] lv = line.Split(',');
                        // Lines with fewer than four fields are skipped. A first field that is not
                        // "True"/"False" makes `bool.Parse` throw, which jumps to the catch and
                        // drops the remaining lines of this setting. Levels added before that
                        // point are kept.
                        if (lv.Length >= 4 && (bool.Parse(lv[0].Trim())))
                        {
                            double value = double.Parse(lv[2].Trim());
                            int color = int.Parse(lv[3].Trim());
                            _fibonaccilines.Add(new FibonacciRetacementData(i, value, color));
                            i++;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The exception is logged and not rethrown, so loading the chart goes on.
                AppLogs.Logs.Write("FibonacciRetracement: " + ex.ToString());
            }

            try
            {
                // Parsed the same way as the retracement block, but into the expansion list, with
                // its own counter starting again at 0.
                string fibretr = Store.Get("FibonacciExpansion");
                if (!string.IsNullOrEmpty(fibretr))
                {
                    string[] lines = fibretr.Split(new[] { "\r\n" }, System.StringSplitOptions.None);
                    var i = 0;
                    foreach (string line in lines)
                    {
                        string[] lv = line.Split(',');
                        if (lv.Length >= 4 && (bool.Parse(lv[0].Trim())))
                        {
                            double value = double.Parse(lv[2].Trim());
                            int color = int.Parse(lv[3].Trim());
                            _fibonacciexpansionlines.Add(new FibonacciRetacementData(i, value, color));
                            i++;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                AppLogs.Logs.Write("FibonacciExpansion: " + ex.ToString());
            }
        }
    }
}
