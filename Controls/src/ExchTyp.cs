namespace Controls
{
    /// <summary>
    /// Market ids of the exchange segments, in the form Symbols.Token(mid, ticker, series) takes.
    /// </summary>
    public static class ExchTyp
    {
        /// <summary>
        /// The equity cash market, market id 1.
        /// </summary>
        public const int EQ = 1;
    }
}
