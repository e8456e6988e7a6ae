/*
 * Stores whole-number values for bullish conditions, bearish conditions and an open-interest
 * above/below pair in public fields that any caller can read or overwrite. Each of the three
 * constructors only copies its arguments into fields and checks nothing. Any field a constructor
 * does not set keeps the int default of zero, so an object built from the bullish-only or
 * open-interest-only constructor reports zero for every other group.
 */
namespace Prog
{
    public class TrendScannerSingleEvent
    {
        public int BullOpenGapUp;
        public int BullPDHigh;
        public int BullAbovePDClose;
        public int BullTradeAboveDMA;
        public int BullAboveAverage;
        public int BullResLevelDaily;
        public int BullResLevelweekly;
        public int BullResLevelMontly;

        public int BearOpenGapDown;
        public int BearPDLow;
        public int BearBelowPDClose;
        public int BearTradeBelowDMA;
        public int BearSupLevelDaily;
        public int BearBelowAverage;
        public int BearSupLevelweekly;
        public int BearSupLevelMontly;

        public int OIAbove;
        public int OIBelow;

        /// <summary>
        /// Sets only the eight bullish fields. Argument order differs from field order: daily
        /// resistance comes fifth and above-average sixth.
        /// </summary>
        public TrendScannerSingleEvent(int bullopengapup, int bullpdhigh, int bullabovepdclose, int bulltradeabovedma,
            int bullresleveldly, int bullaboveavg, int bullreslevelwk, int bullreslevelmn)
        {
            BullOpenGapUp = bullopengapup;
            BullPDHigh = bullpdhigh;
            BullAbovePDClose = bullabovepdclose;
            BullTradeAboveDMA = bulltradeabovedma;
            BullResLevelDaily = bullresleveldly;
            BullAboveAverage = bullaboveavg;
            BullResLevelweekly = bullreslevelwk;
            BullResLevelMontly = bullreslevelmn;
        }

        /// <summary>
        /// Sets only the open-interest pair, leaving all sixteen bull and bear fields at zero.
        /// </summary>
        public TrendScannerSingleEvent(int oiabove, int oibelow)
        {
            OIAbove = oiabove;
            OIBelow = oibelow;
        }


        /// <summary>
        /// Sets all eighteen fields by position: eight bullish, eight bearish, then the
        /// open-interest pair. The parameters bearreslevelwk and bearreslevelmn fill
        /// BearSupLevelweekly and BearSupLevelMontly.
        /// </summary>
        public TrendScannerSingleEvent(int bullopengapup, int bullpdhigh, int bullabovepdclose, int bulltradeabovedma,
            int bullresleveldly, int bullaboveavg, int bullreslevelwk, int bullreslevelmn, int bearopengapdown, int bearpdlow, int bearbelowpdclose,
            int beartradebelowdma, int bearsupleveldly, int bearbelowavg, int bearreslevelwk, int bearreslevelmn, int oiabove, int oibelow)
        {
            BullOpenGapUp = bullopengapup;
            BullPDHigh = bullpdhigh;
            BullAbovePDClose = bullabovepdclose;
            BullTradeAboveDMA = bulltradeabovedma;
            BullResLevelDaily = bullresleveldly;
            BullAboveAverage = bullaboveavg;
            BullResLevelweekly = bullreslevelwk;
            BullResLevelMontly = bullreslevelmn;

            BearOpenGapDown = bearopengapdown;
            BearPDLow = bearpdlow;
            BearBelowPDClose = bearbelowpdclose;
            BearTradeBelowDMA = beartradebelowdma;
            BearSupLevelDaily = bearsupleveldly;
            BearBelowAverage = bearbelowavg;
            BearSupLevelweekly = bearreslevelwk;
            BearSupLevelMontly = bearreslevelmn;

            OIAbove = oiabove;
            OIBelow = oibelow;
        }
    }
}
