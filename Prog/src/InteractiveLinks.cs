/*
 * Small enumerations for option style, market-cap bucket, ticker display mode and time-and-sales
 * summary measure.
 */
namespace Prog
{
    public enum EnumStyle { American, European }
    public enum MCap { ALLCAP, SMALLCAP, MIDCAP, LARGECAP };
    public enum TickerDisplayType { AllSymbols, WatchList, Custom, Traded, IndexSymbol };
    public enum TnSSummaryType { Volume, Trades };
}
