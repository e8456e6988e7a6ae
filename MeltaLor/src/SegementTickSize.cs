namespace MeltaLor
{
    /// <summary>
    /// The decimal places of a price, by the segment letter Symbols.GetSegmentName gives
    /// (E equity, D derivative, C currency, M commodity).
    /// </summary>
    public static class SegementTickSize
    {
        public enum DecimelPlace
        {
            E = 2,
            D = 2,
            C = 4,
            M = 2
        }

        public enum ModifyOrderPriceDecimelPlace
        {
            E = 2,
            D = 2,
            C = 4,
            M = 2
        }
    }
}
