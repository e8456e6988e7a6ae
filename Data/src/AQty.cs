/*
 * Three column readers that return a row's integer cell as plain decimal text with no scaling.
 * AVolOi4 and AQty8 read long arrays and AQty4 reads an int array. Each keeps the array reference
 * it is given, so changes the caller makes to the array show up on the next read.
 */
namespace Data
{
    public class AVolOi4 : AValue
    {
        long[] cells;
        public AVolOi4(long[] cells)
        {
            this.cells = cells;
        }
        public override string Value(int row)
        {
            return "" + cells[row];
        }
    }

    public class AQty4 : AValue
    {
        int[] cells;

        public AQty4(int[] cells)
        {
            this.cells = cells;
        }

        public override string Value(int row)
        {
            return "" + cells[row];
        }
    }
    public class AQty8 : AValue
    {
        readonly long[] cells;

        public AQty8(long[] cells)
        {
            this.cells = cells;
        }

        public override string Value(int row)
        {
            return "" + cells[row];
        }
    }
}
