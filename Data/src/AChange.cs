/*
 * Formats the difference between a row's current value and its close as text, reading two int
 * arrays indexed by row that the caller supplies. Value(row) treats both as hundredths and builds
 * a two-decimal string. Value(row, token) scales by the token's segment. Value(row, token, oi)
 * returns the raw integer difference.
 */
using Symbols;

namespace Data
{
    public class AChange : AValue
    {
        private readonly int[] _close;
        readonly int[] _val;

        readonly int[] _mult = new[] { 1, 100, 100, 10000, 100, 100, 100, 100 };


        public AChange(int[] val, int[] close)
        {
            _val = val;
            _close = close;
        }

        public override string Value(int row)
        {
            var c = _close[row];

            // A zero close counts as no reference, so "0.00" is returned without reading the
            // current value.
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
            // Adding 100 keeps two digits for Substring(1): a difference of -1205 becomes "-",
            // "12", then "105", giving "-12.05".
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
            // Dividing the int difference by a float gives a float, which is formatted with the
            // segment's format string from AValue.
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
