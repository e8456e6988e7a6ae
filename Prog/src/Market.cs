/*
 * Immutable record of a market's exchange, expiry date, segment and status strings, all set by the
 * constructor.
 */
using System.Diagnostics.CodeAnalysis;
using Core;
using Core.Table;

namespace Prog
{
    public class Market
    {
        public readonly string Exchange;

        public readonly string ExpiryDate;

        public readonly string Segment;
        public readonly string Status;

        /// <summary>
        /// The third argument is Status and the fourth is Segment, unlike the field order.
        /// </summary>
        public Market(string m, string e, string s, string seg)
        {
            Exchange = m;
            ExpiryDate = e;
            Status = s;
            Segment = seg;
        }
    }   
}
