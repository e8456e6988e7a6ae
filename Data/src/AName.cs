/*
 * Maps a row's symbol id to its display name through the Symbols info lookup, using the "NAME"
 * key.
 */
namespace Data
{
    public class AName : AValue
    {
        int[] cells;

        public AName(int[] cells)
        {
            this.cells = cells;
        }

        public override string Value(int row)
        {
            return Symbols.Symbols.Info(cells[row], "NAME");
        }
    }
}
