/*
 * Maps a row's symbol id to its ticker text through the Symbols info lookup, using the "TICKER"
 * key.
 */
namespace Data
{
    public class ASym : AValue
    {
        int[] cells;

        public ASym(int[] cells)
        {
            this.cells = cells;
        }

        public override string Value(int row)
        {
            return Symbols.Symbols.Info(cells[row], "TICKER");
        }
    }
}
