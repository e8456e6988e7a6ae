/*
 * Shows a row's long value as a percentage change from its close, to two decimals: 2200 against
 * close 2000 gives 10.00. A zero close or zero value gives "0.00".
 */
namespace Data
{
    public class AChangevolPC : AValue
    {
        private long[] close;
        private long[] val;

        public AChangevolPC(long[] val, long[] close)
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
