/*
 * Does the same job as AChange, but over long arrays. It formats a row's current value minus its
 * close as hundredths, as a segment-scaled number, or as a raw difference. A zero close, or in the
 * token overloads also a zero value, short-circuits to a zero string.
 */
using Symbols;

namespace Data
{
    public class AChangeVol : AValue
    {
        private readonly long[] _close;

        private readonly long[] _val;

        /// <summary>
        /// Indexed by the segment number that Symbols.Segment returns for a token; it shadows the
        /// float mult in AValue.
        /// </summary>
        readonly int[] _mult = new[] { 1, 100, 100, 10000, 100, 100, 100, 100 };
        public AChangeVol(long[] val, long[] close)
        {
            _val = val;
            _close = close;
        }

        public override string Value(int row)
        {
            var c = _close[row];

            if (c == 0) return "0.00";

            var v = _val[row];
            v -= c;

            var s = "";
            if (v < 0)
            {
                s = "-";
                v = -v;
            }

            var s1 = (v / 100) + "";
            // The 100 offset keeps a leading digit so Substring(1) yields two decimals: a
            // remainder of 7 gives "107", then "07".
            var s2 = ((v % 100) + 100) + "";
            s = s + s1 + "." + s2.Substring(1);

            return s;
        }

        public override string Value(int row, int token)
        {
            var c = _close[row];
            if (c == 0) return "0.00";
            var v = _val[row];
            if (v == 0) return "0.00";
            v -= c;
            var seg = Symbols.Symbols.Segment(token);
            float mult = _mult[seg];
            // The long difference divided by a float gives a float, so precision is limited for
            // large volumes.
            return (v / mult).ToString(format[seg]);
        }

        public override string Value(int row, int token, int oi)
        {
            var c = _close[row];
            if (c == 0) return "0";
            var v = _val[row];
            if (v == 0) return "0";
            v -= c;
            return v.ToString();
        }
    }
}
