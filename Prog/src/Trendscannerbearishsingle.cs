/*
 * Holds only the eight bearish values, under the same names as the bear fields of
 * TrendScannerSingleEvent, all set by one constructor.
 */
namespace Prog
{
    public class Trendscannerbearishsingle
    {
        public int BearOpenGapDown;
        public int BearPDLow;
        public int BearBelowPDClose;
        public int BearTradeBelowDMA;
        public int BearSupLevelDaily;
        public int BearBelowAverage;
        public int BearSupLevelweekly;
        public int BearSupLevelMontly;



        /// <summary>
        /// Maps arguments by position, with support-daily fifth and below-average sixth. The last
        /// two parameters, named bullreslevelwk and bullreslevelmn, fill the bearish weekly and
        /// monthly support fields.
        /// </summary>
        public Trendscannerbearishsingle(int bearopengapdown, int bearpdlow, int bearbelowpdclose,
            int beartradebelowdma, int bearsupleveldly, int bearbelowavg, int bullreslevelwk, int bullreslevelmn)
        {
            BearOpenGapDown = bearopengapdown;
            BearPDLow = bearpdlow;
            BearBelowPDClose = bearbelowpdclose;
            BearTradeBelowDMA = beartradebelowdma;
            BearSupLevelDaily = bearsupleveldly;
            BearBelowAverage = bearbelowavg;
            BearSupLevelweekly = bullreslevelwk;
            BearSupLevelMontly = bullreslevelmn;
        }
    }
}
