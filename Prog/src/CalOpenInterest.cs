using System;
using System.Collections.Generic;
using System.Linq;

namespace Prog
{
    public class CalOpenInterest
    {
        #region Constructors

        public CalOpenInterest()
        {
        }

        #endregion Constructors

        #region Fields

        private List<Int32> FOtokens;

        private double oi1 = 0;
        private double oi2 = 0;
        private double oi3 = 0;
        private double rolloverper = 0;

        #endregion Fields

        #region Methods

        /// <summary>
        ///     gets OI change progressive basis
        /// </summary>
        public double GetOIChgPer(Int32 tok)
        {
            var oi = GetPdayOI(tok);
            var curroi = GetCurrOI(tok);

            var oichg = curroi - oi;

            // A zero previous-day OI would divide by zero, so return 0 instead. Example: previous
            // 1000, current 1200 gives 20.
            if (oi == 0 || oichg == 0 || curroi == 0) return 0;

            return (oichg / oi) * 100;
        }

        /// <summary>
        ///     Calculates previous days oi
        /// </summary>
        public float GetPdayOI(Int32 tok)
        {
            // Reads previous-day OI from the open interest of the EOD record keyed by ticker and
            // series. Returns 0 when there is no record.
            ExData.rsdata r = new ExData.rsdata();
            float ret = 0;
            string ticker = Symbols.Symbols.Name(tok);
            string series = Symbols.Symbols.Series(tok);
            r = ExData.EODDatas.Get(Symbols.Symbols.MarketID(tok), (ticker + " " + series));
            if (null == r) return ret;
            ret = r.openInterest;
            return ret;
        }

        /// <summary>
        ///     get current OI
        /// </summary>
        public float GetCurrOI(Int32 tok)
        {
            // If the value does not parse, oi stays 0.
            float.TryParse(Data.Symbol.Value(tok, "SYMBOL_OI"), out float oi);
            return oi;
        }

        /// <summary>
        ///     returns previous day GDD as a percentage of previous day volume
        /// </summary>
        public double Grossdata(Int32 tok)
        {
            double vol = ExData.EODDatas.GetPDayVol(tok);
            double gsd = ExData.EODDatas.GetPDayGDD(tok);
            double grossDD = 0;
            if (vol != 0)
            {
                grossDD = (gsd / vol) * 100;
            }
            return grossDD;
        }

        /// <summary>
        ///     calculates rollover percentage: next and far month open interest as share of total futures open interest
        /// </summary>
        public double CalRollOverPer(Int32 tok)
        {
            // Only contracts whose OPType is "XX" are counted. They fill current, next and far
            // month by FOMonth, and any other month is ignored.
            FOtokens = Symbols.Symbols.UnderlyingFutures(tok);
            oi1 = 0;
            oi2 = 0;
            oi3 = 0;
            if (null == FOtokens || FOtokens.Count <= 0) return 0;
            foreach (Int32 temptk in FOtokens)
            {
                if (Symbols.Symbols.OPType(temptk) == "XX")
                {
                    switch (Symbols.Symbols.FOMonth(temptk))
                    {
                        case 1: // current month
                            oi1 = GetCurrOI(temptk);
                            break;

                        case 2: // next month
                            oi2 = GetCurrOI(temptk);
                            break;

                        case 3: // far month
                            oi3 = GetCurrOI(temptk);
                            break;
                    }
                }
            }
            // Rollover is the share of the total held in next and far months. Example: oi1 600,
            // oi2 300, oi3 100 gives 40.
            double total = oi1 + oi2 + oi3;
            rolloverper = total == 0 ? 0 : ((oi2 + oi3) / total) * 100;
            return rolloverper;
        }

        /// <summary>
        ///     returns current open interest of combined future contracts of underlying
        /// </summary>
        public double GetCurCombinedFutOI(Int32 t)
        {
            var oifut = Symbols.Symbols.UnderlyingFutures(t);
            // Adds current OI of every token listed for the underlying, starting from 0.0, with no
            // OPType check.
            return oifut.Aggregate(0.0, (current, tk) => current + GetCurrOI(tk));
        }

        #endregion Methods
    }
}
