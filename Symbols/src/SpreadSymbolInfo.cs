/*
 * Holds the descriptive fields of a spread instrument as a plain public-field record with no
 * behaviour.
 */
namespace Symbols
{
    public class SpreadSymbolInfo
    {
        public int SpreadRefToken;
        public string Exchange;
        public string TickerName;
        public string SymbolName;
        public string Series;
        public string OptType;
        public double TickSize;
        public float LotQty;
        public string Instrument;
        public string StrikePrice;
        public string ExpDate;
        public string ExpDate1;
        public string ExpDate2;
        public double OLowPriceDiffRange;
        public double OHighPriceDiffRange;
        public int Token;
        /// <summary>
        /// Sets the reference token, the symbol name and the low and high price-difference range.
        /// Token is left at 0.
        /// </summary>
        public SpreadSymbolInfo(int refToken, string exchange, string tickerName, string symbolName, string series, string optionType, double tickSize, float lotQty, string instrument, string strikePrice, string expDate, string expDate1, string expDate2, double oLowPriceDiffRange, double oHighPriceDiffRange)
        {
            SpreadRefToken = refToken;
            Exchange = exchange;
            TickerName = tickerName;
            SymbolName = symbolName;
            Series = series;
            OptType = optionType;
            TickSize = tickSize;
            LotQty = lotQty;
            Instrument = instrument;
            StrikePrice = strikePrice;
            ExpDate = expDate;
            ExpDate1 = expDate1;
            ExpDate2 = expDate2;
            OLowPriceDiffRange = oLowPriceDiffRange;
            OHighPriceDiffRange = oHighPriceDiffRange;
        }
        /// <summary>
        /// Sets Token instead of SpreadRefToken. SymbolName stays null, SpreadRefToken and both
        /// range fields stay 0, and the float tickSize is widened to double.
        /// </summary>
        public SpreadSymbolInfo(string exchange, string tickerName, int token, string series, string optionType, float tickSize, float lotQty, string instrument, string strikePrice, string expDate, string expDate1, string expDate2)
        {
            Exchange = exchange;
            TickerName = tickerName;
            Token = token;
            Series = series;
            OptType = optionType;
            TickSize = tickSize;
            LotQty = lotQty;
            Instrument = instrument;
            StrikePrice = strikePrice;
            ExpDate = expDate;
            ExpDate1 = expDate1;
            ExpDate2 = expDate2;
        }
    }
}
