/*
 * Holds one portfolio position: exchange and token codes, held quantity and average cost price,
 * all set by the constructor.
 */
namespace Prog
{
    public class PortfolioData
    {
        public double Avgcostprice;
        public int exchange;
        public int holdingqty;
        public int token;

        public PortfolioData(int ex, int tok, int hldqty, double acp)
        {
            this.exchange = ex;
            this.token = tok;
            this.holdingqty = hldqty;
            this.Avgcostprice = acp;
        }

    }
}
