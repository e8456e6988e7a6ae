/*
 * Models one node of a recombining binomial price lattice. Each node holds its step index, its
 * rank within that step and the stock price at that point. It also holds an option value, which
 * reads as the sentinel -999 until one of the two setters runs. At the last step the value is the
 * plain exercise payoff. At earlier steps it is the discounted expectation of the two child
 * values. For any style other than European, that expectation is floored at the immediate exercise
 * payoff. The dividend method raises the stock price by the present value of up to four discrete
 * dividends still ahead of the node's time.
 */
using System;

namespace Prog
{
    /// <summary>
    /// Summary description for BiTreeNode.
    /// </summary>
    /// 
    public class BiTreeNode
    {
        #region Variables

        private const bool DEBUG = false;

        public int step;
        public double stockPrice;
        public int verticalRank;

        /// <summary>
        /// Starts at NODE_OPTIONVAL_NOTSET, so reading OptionValue before SetSimple_optionValue or
        /// SetCalculatedOptionValue returns -999. A C# const may be declared below its use.
        /// </summary>
        private double _optionValue = NODE_OPTIONVAL_NOTSET;

        private const int NODE_OPTIONVAL_NOTSET = -999;

        #endregion Variables

        public BiTreeNode(int stp, int vertRank)
        {
            step = stp;
            verticalRank = vertRank;
        }

        public double OptionValue
        {
            get { return _optionValue; }
        }

        #region Dividend amount adjustments
        /// <summary>
        /// Each call adds to stockPrice again, so calling it twice counts the dividends twice.
        /// Dividends dated at or before this node's time contribute zero. The return value is
        /// always true.
        /// </summary>
        public bool AddDividendPresentValues(
            double deltaT,
            double riskfreeRate,
            double dividend1, double dividend1date,
            double dividend2, double dividend2date,
            double dividend3, double dividend3date,
            double dividend4, double dividend4date)
        {
            // present value dvq1+PV([div1t],r,k)+PV([div2t],r,k)+PV([div3t],r,k)+PV([div4t],r,k)
            stockPrice += DividendPresentValue(dividend1, dividend1date, riskfreeRate, deltaT);
            stockPrice += DividendPresentValue(dividend2, dividend2date, riskfreeRate, deltaT);
            stockPrice += DividendPresentValue(dividend3, dividend3date, riskfreeRate, deltaT);
            stockPrice += DividendPresentValue(dividend4, dividend4date, riskfreeRate, deltaT);

            return true;
        }
        #endregion Dividend amount adjustments

        #region Option Values

        /// <summary>
        /// Value is (p*up + (1-p)*down)*discountFactor. Example: p 0.5, up 10, down 0 and
        /// discountFactor 0.99 give 4.95. For a non-European call with stock 105 and strike 100,
        /// the intrinsic 5 beats 4.95, so the node stores 5.
        /// </summary>
        public bool SetCalculatedOptionValue(
            double p,
            double optionValUpChild,
            double _optionValueDownChild,
            EnumStyle style,
            string CallorPut,
            double strike,
            double discountFactor)
        {

            if (style == EnumStyle.European)
            {
                this._optionValue =
                    (p * optionValUpChild + (1 - p) * _optionValueDownChild) * discountFactor;
            }
            else
            {
                double temp = (p * optionValUpChild + (1 - p) * _optionValueDownChild) * discountFactor;

                // The comparison is exact and case-sensitive. Any other string, "call" included,
                // is priced as a put.
                if (CallorPut == "Call")
                {
                _optionValue = Math.Max(SimpleCall(stockPrice, strike), temp);
            }
                else
                {
                    _optionValue = Math.Max(SimplePut(stockPrice, strike), temp);
                }
            }

            return true;
        }

        public bool SetSimple_optionValue(double strike, string CallorPut)
        {
            // Terminal step only: this sets the payoff with no discounting and no look at child
            // nodes.
            _optionValue = Simple_optionValue(stockPrice, strike, CallorPut);
            return true;
        }

        /// <summary>
        /// Calculate current time node's option value.
        /// </summary>
        private static double Simple_optionValue(double price, double strike, string CallorPut)
        {
            if (CallorPut == "Call")
            {
                return SimpleCall(price, strike);
            }
            else
            {
                return SimplePut(price, strike);
            }
        }

        /// <summary>
        /// Option value at expiry.
        /// </summary>
        private static double SimpleCall(double price, double strike)
        {
            return Math.Max(0, (price - strike));
        }

        /// <summary>
        /// Option value at expiry.
        /// </summary>
        private static double SimplePut(double price, double strike)
        {
            return Math.Max(0, (strike - price));
        }

        #endregion Option Values

        #region Present value calculations regarding dividends

        private double DividendPresentValue(double dividendAmount, double dividendDate, double rate, double deltaT)
        {
            double dividendPresentValue = 0;
            double remainingTime;
            // Time left from this node to the dividend date. Example: deltaT 0.01, step 30 and
            // date 0.5 leave 0.2. A zero or negative result adds nothing.
            remainingTime = dividendDate - (this.step) * deltaT;
            if (remainingTime > 0)
                dividendPresentValue = PresentValue(dividendAmount, remainingTime, rate);

            return dividendPresentValue;
        }

        private double PresentValue(double value, double time, double riskFreeRate)
        {
            // Continuous discounting, value*e^(-r*t). Example: 1.0 at r 0.05 over t 0.2 gives
            // about 0.990.
            return value * Math.Exp(-1 * riskFreeRate * time);
        }
        #endregion Present value calculations regarding dividends
    }

}
