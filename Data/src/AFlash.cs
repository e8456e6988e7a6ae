/*
 * Returns a row's flash character as a one-character string, indexed directly by row.
 */
namespace Data
{
    public class AFlash : AValue
    {
        char[] flash;

        public AFlash(char[] tick)
        {
            flash = tick;
        }

        public override string Value(int row)
        {
            return flash[row].ToString() ?? "";
        }
    }
}
