/*
 * Returns a row's string cell as it is stored, including null if the cell is null.
 */
namespace Data
{
    public class AText : AValue
    {
        string[] cells;

        public AText(string[] cells)
        {
            this.cells = cells;
        }

        public override string Value(int row)
        {
            return cells[row];
        }
    }
}
