namespace Controls
{
    /// <summary>
    /// Intraday highs and lows: the scrips of the chosen list trading at their day's high, in the
    /// first table, and those trading at their day's low, in the second. FrmIntradayHL hosts it.
    /// </summary>
    public class IntradayHL : TwoTableScan
    {
        protected override string TableCaption(int table)
        {
            return table == 0 ? "At Day's High" : "At Day's Low";
        }

        /// <summary>
        /// A scrip whose high and low are still equal (no range yet) is in neither table.
        /// </summary>
        protected override int TableOf(double open, double high, double low, double ltp)
        {
            if (ltp <= 0 || high <= low) return -1;
            if (ltp >= high) return 0;
            if (ltp <= low) return 1;
            return -1;
        }
    }
}
