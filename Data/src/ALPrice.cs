/*
 * Formats unsigned prices held in hundredths. Value(row) builds "p/100.p%100" by integer
 * arithmetic, so 12345 gives "123.45". Value(row, token) divides by the segment's multiplier from
 * AValue as a decimal, using that segment's format string.
 */
using Symbols;

namespace Data
{
    public class ALPrice : AValue
    {
        readonly ulong[] cells;

        public ALPrice(ulong[] cells)
        {
            this.cells = cells;
        }

        public override string Value(int row)
        {
            var p = cells[row];
            var s1 = (p / 100) + "";
            var s2 = ((p % 100) + 100) + "";
            return s1 + "." + s2.Substring(1);
        }

        public override string Value(int row, int token)
        {
            var seg = Symbols.Symbols.Segment(token);
            var mult = this.mult[seg];
            var p = cells[row];
            if (p == 0)
                return p.ToString(format[seg]);
            else
                return ((decimal)p / (decimal)mult).ToString(format[seg]);
        }
    }
}
