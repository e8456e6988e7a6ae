/*
 * Formats a row's integer trade time through Core.DTConverter.TradeTime. A zero time is shown as
 * "00:00:00" without calling the converter.
 */
namespace Data
{
    public class ATime : AValue
    {
        int[] cells;

        public ATime(int[] cells)
        {
            this.cells = cells;
        }

        public override string Value(int row)
        {
            var p = cells[row];
            if (p == 0) return "00:00:00";
            return Core.DTConverter.TradeTime(p);
        }
    }
}
