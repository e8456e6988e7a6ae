/*
 * Applies saved parameters for the SUPTREND and EMA signals from one settings array, reading each
 * signal's fields at fixed positions. A signal is skipped when `_chart.SignalDict` has no entry
 * for it. When the entry exists, the array must be long enough to reach those positions.
 */
#region Using Directives

using System.Windows.Forms;

#endregion

namespace Charting.Graph
{
    public partial class Chart : UserControl
    {
        /// <summary>
        /// Reads `se[15]` (period), `se[16]` (multiplier) and `se[17]` (selected flag). A field
        /// that fails `TryParse` gives 0 for that parameter.
        /// </summary>
        private void GetSuperTrendEmaSettings(string[] se)
        {
            if (!_chart.SignalDict.ContainsKey("SUPTREND"))
                return;

            int period;
            int.TryParse(se[15], out period);

            float multiplier;
            float.TryParse(se[16], out multiplier);

            _chart.SignalDict["SUPTREND"].SetParams(new object[] { period, multiplier });
            // Only the exact text "1" counts as selected. The same value goes to both
            // `IsDefaultSel` and `IsSelect`.
            _chart.SignalDict["SUPTREND"].IsDefaultSel = _chart.SignalDict["SUPTREND"].IsSelect = (se[17] == "1");
        }

        /// <summary>
        /// Reads `se[18]` (period), `se[19]` (shift) and `se[20]` (selected flag). Parsing works as
        /// in the SUPTREND method, with 0 on unparsable numbers.
        /// </summary>
        private void GetEmaSettings(string[] se)
        {
            if (!_chart.SignalDict.ContainsKey("EMA"))
                return;

            int period;
            int.TryParse(se[18], out period);

            int optshift;
            int.TryParse(se[19], out optshift);

            _chart.SignalDict["EMA"].SetParams(new object[] { period, optshift });
            _chart.SignalDict["EMA"].IsDefaultSel = _chart.SignalDict["EMA"].IsSelect = (se[20] == "1");
        }
    }
}
