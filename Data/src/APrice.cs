/*
 * Formats int prices stored in hundredths. Value(row) and Value(row, idxname) both produce
 * "units.hh", and the index name is not used. Value(row, token) divides by the segment multiplier
 * from AValue and applies that segment's format.
 */
using Symbols;

namespace Data
{
    public class APrice : AValue
    {
        readonly int[] cells;

        public APrice(int[] cells)
        {
            this.cells = cells;
        }

        public override string Value(int row)
        {
            var p = cells[row];
            var s1 = (p / 100) + "";
            var s2 = ((p % 100) + 100) + "";
            // Adding 100 then dropping the first character pads the remainder to two digits: 1207
            // gives "12" and "107", so the result is "12.07".
            return s1 + "." + s2.Substring(1);
        }

        public override string Value(int row, string idxname)
        {
            var p = cells[row];
            const int mult = 100;
            var s1 = (p / mult) + "";
            var s2 = ((p % mult) + mult) + "";
            return s1 + "." + s2.Substring(1);
        }
        public override string Value(int row, int token)
        {
            var seg = Symbols.Symbols.Segment(token);
            var mult = this.mult[seg];
            // Dividing an int by the float multiplier yields a float, so segment 3 (multiplier
            // 10000) shows four decimals under "f4".
            return (cells[row] / mult).ToString(format[seg]);
        }
    }
}
