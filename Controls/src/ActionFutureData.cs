/*
 * Holds one record keyed by an integer Token with four double values; the constructor fills all
 * five fields from its parameters in order.
 */
using System;

namespace Controls
{
    public class ActionFutureData
    {
        public int Token;
        public Double Chgper, CombinedOi, ChgperOi, Nearprice;

        public ActionFutureData(int t, Double chgperc, Double combinedoi, Double chgperoi, Double nrprice)
        {
            this.Token = t;
            this.Chgper = chgperc;
            this.CombinedOi = combinedoi;
            this.ChgperOi = chgperoi;
            this.Nearprice = nrprice;
        }
    }
}
