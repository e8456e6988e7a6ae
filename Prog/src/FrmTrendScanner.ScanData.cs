/*
 * Holds shared lists on the scanner form plus three plain data classes: a quote record, a set of
 * price levels and sixteen boolean flags. Nothing here computes anything. Each constructor only
 * copies its arguments into fields, so what each value means is decided by the code that fills and
 * reads them.
 */
namespace Prog
{
    using System.Collections.Generic;
    using Core;

    public partial class FrmTrendScanner : WndFrame
    {
        /// <summary>
        /// Static and readonly, so one set of lists is shared by every form instance. Only the
        /// reference is fixed: items can still be added or cleared.
        /// </summary>
        public static readonly List<int> _bullish = new List<int>();
        public static readonly List<int> _bearish = new List<int>();
        public static readonly List<int> _others = new List<int>();
        /// <summary>
        /// Private, unlike the three lists above.
        /// </summary>
        private static readonly List<int> UniToks = new List<int>();
    }

    internal class TrendData
    {
        public int token; //token
        public string ltPrice; //ltPrice
        public string chgPer; //chgPer
        public double totalvalue;
        public string time; //time
        public int con; //con
        public int day; //day
        public double price;
        public string oichgPer;

        /// <summary>
        /// Arguments map to fields in declaration order, for example tovol is stored in totalvalue.
        /// ltPrice, chgPer and oichgPer keep their string form, while price is stored as a double.
        /// </summary>
        public TrendData(
            int to,
            string lt,
            string cp,
            double tovol,
            string ti,
            int c,
            int da,
            double pr,
            string oic)
        {
            token = to;
            ltPrice = lt;
            chgPer = cp;
            totalvalue = tovol;
            time = ti;
            con = c;
            day = da;
            price = pr;
            oichgPer = oic;
        }
    }

    internal class FilterValues
    {
        public int BuResLevelIndex;
        public int BeSupLevelIndex;
        public readonly double BePdayLow;
        public double BeRcClose;
        public double BeSuplevel;
        public readonly double BuPDayHigh;
        public double BuRcClose;
        public double BuReslevel;
        public double MovAvgHigh;
        public double MovAvgLow;

        /// <summary>
        /// Only the two readonly fields are set here, with a going to BuPDayHigh and b to
        /// BePdayLow. Every other field stays at zero until assigned later.
        /// </summary>
        public FilterValues(double a, double b)
        {
            BuPDayHigh = a;
            BePdayLow = b;
        }
    }

    internal class FilterFlags
    {
        public bool BullAbovePdClose;
        public bool BearBelowPdClose;
        public bool TraAbovePdHigh;
        public bool TraBelowPdHigh;
        public bool TraAboveDma;
        public bool TraBelowDma;
        public bool BullBrl2D;
        public bool BearBsl2D;
        public bool BULALOAVGP;
        public bool BERBLOANGP;
        public bool OiAbove;
        public bool OiBelow;

        public bool BullBrl2W;
        public bool BearBsl2W;
        public bool BullBrl2M;
        public bool BearBsl2M;

        /// <summary>
        /// All sixteen parameters are bool and are assigned by position, so passing two arguments
        /// in the wrong order still compiles but silently swaps the flags.
        /// </summary>
        public FilterFlags(bool BAPDC,
            bool BBPDC,
            bool TAPDH,
            bool TBPDH,
            bool TADMA,
            bool TBDMA,
            bool BBRL2,
            bool BBSL2,
            bool bULALOAVGP,
            bool bERBLOANGP,
            bool oiAbove,
            bool oibelow,
            bool BBRL2W,
            bool BBSL2W,
            bool BBRL2M,
            bool BBSL2M)
        {
            BullAbovePdClose = BAPDC;
            BearBelowPdClose = BBPDC;
            TraAbovePdHigh = TAPDH;
            TraBelowPdHigh = TBPDH;
            TraAboveDma = TADMA;
            TraBelowDma = TBDMA;
            BullBrl2D = BBRL2;
            BearBsl2D = BBSL2;
            BULALOAVGP = bULALOAVGP;
            BERBLOANGP = bERBLOANGP;
            OiAbove = oiAbove;
            OiBelow = oibelow;

            BullBrl2W = BBRL2W;
            BearBsl2W = BBSL2W;
            BullBrl2M = BBRL2M;
            BearBsl2M = BBSL2M;
        }
    }
}
