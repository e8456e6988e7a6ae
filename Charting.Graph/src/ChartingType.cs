namespace Charting.Graph
{
    /// <summary>
    /// What a chart shows: intraday bars with days of intraday history (Intra), daily history
    /// (History), or the day's intraday bars alone (Intraday).
    /// </summary>
    public enum ChartingType
    {
        Intra,
        History,
        Intraday
    }

    /// <summary>
    /// The series style of a chart's price, numbered as the style menus' tags and as the control's
    /// SeriesType, to which it casts.
    /// </summary>
    public enum ChartingStyle
    {
        OHLC = 500,
        Candle = 501,
        Candlestick = Candle,
        Line = 502,
        Bar = 503,
        HLC = 506,
        // The styles Prog's workspaces give their small charts (FrmCTXChart), each one of the
        // series above: the trades chart's two flags both draw the traded prices as a line.
        ChartMini5 = Candle,
        MultiChart = Candle,
        One1One = Candle,
        OpenHighLowCloseWithVolume = OHLC,
        tBarEntity = Bar,
        tcmPCntr = Line,
        TSDepth = Line,
        TimeColor = Line
    }
}
