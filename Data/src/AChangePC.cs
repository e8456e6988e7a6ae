/*
 * Gives a row's percentage change from its close, with two decimals: value 10500 against close
 * 10000 gives (500 / 10000) * 100 = "5.00". A zero close or a zero value gives "0.00".
 */
namespace Data
{
    public class AChangePC : AValue
    {
        private int[] close;
        private int[] val;


        public AChangePC(int[] val, int[] close)
        {
            this.val = val;
            this.close = close;
        }

        public override string Value(int row)
        {
            var c = close[row];
            if (c == 0) return "0.00";

            var v = val[row];
            if (v == 0) return "0.00";

            v -= c;
            return ((v / (float)c) * 100).ToString("N2");
        }


    }
}
