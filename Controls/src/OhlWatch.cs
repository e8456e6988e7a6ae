namespace Controls
{
    /// <summary>
    /// OHL watch ("Open vs High Low"): the scrips of the chosen list whose day's open is still
    /// their high, in the first table, and those whose open is still their low, in the second.
    /// FrmOhlWatch hosts it, and a workspace places it by name.
    /// </summary>
    public class OhlWatch : TwoTableScan
    {
        protected override string TableCaption(int table)
        {
            return table == 0 ? "Open = High" : "Open = Low";
        }

        /// <summary>
        /// A scrip that opened at its low and its high alike (no range yet) is in neither table.
        /// </summary>
        protected override int TableOf(double open, double high, double low, double ltp)
        {
            if (open <= 0 || high <= low) return -1;
            if (open == high) return 0;
            if (open == low) return 1;
            return -1;
        }
    }
}
