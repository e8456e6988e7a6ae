/*
 * Returns a row's tick character as a one-character string, indexed directly by row.
 */
namespace Data
{
    public class ATick : AValue
    {
        char[] tick;

        public ATick(char[] tick)
        {
            this.tick = tick;
        }

        public override string Value(int row)
        {
            return tick[row].ToString() ?? "";
        }
    }
}
