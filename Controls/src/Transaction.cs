/*
 * Defines the saved trade record and two value types built from trades. Transaction holds one buy
 * or sale with its price, quantity, commission and owning Portfolio. Its HoldingQty and IsVisible
 * are left out of serialization and recomputed when the tables are rebuilt. ConsolidatedHoldings
 * is one summary row per portfolio and token. ProfitAndLoss links a sale to one bought lot and the
 * quantity matched.
 */
using System;

namespace Controls
{
    [Serializable]
    public class Transaction
    {
        private int token;
        private string isinnum;
        private DateTime transDate;
        private TransactionType transType;
        private double price, commPaid;
        private uint quantity;
        private Portfolio portfolio;
        /// <summary>
        /// Units of this lot not yet matched by sales. It is not saved, so it reads 0 after loading
        /// until a rebuild resets it.
        /// </summary>
        [NonSerialized]
        private uint holdingQty;
        private string note;
        /// <summary>
        /// Public fields behind the value properties below; they are serialized with the record.
        /// </summary>
        public double marval, marvalHold, gl, glHold, glper, commadjpri;
        [NonSerialized]
        public bool IsVisible = true;
        
        public int Token { get { return token; } set { token = value; } }
        public string IsinNumber { get { return isinnum; } set { isinnum = value; } }
        public DateTime TransDate { get { return transDate; } set { transDate = value; } }
        public TransactionType TransType { get { return transType; } set { transType = value; } }
        public double Price { get { return price; } set { price = value; } }
        public double CommPaid { get { return commPaid; } set { commPaid = value; } }
        public uint Quantity { get { return quantity; } set { quantity = value; } }
        public Portfolio Portfolio { get { return portfolio; } set { portfolio = value; } }
        public uint HoldingQty { get { return holdingQty; } set { holdingQty = value; } }
        public string Note { get { return note; } set { note = value; } }
        public double CommAdjPrice
        {
            // Spreads the commission per unit: price 100, commission 20 and quantity 10 give 102
            // for a buy and 98 for a sale. A quantity of 0 makes the division non-finite.
            get
            {
                if (TransType == TransactionType.BUY)
                    return Math.Round(((price) + (commPaid / quantity)), 2);
                else
                    return Math.Round(((price) - (commPaid / quantity)), 2);
            }
        }
        public double MarketValue { get { return marval; } set { marval = value; } }
        public double MarketValueofHoldings { get { return marvalHold; } set { marvalHold = value; } }
        public double GainLoss { get { return gl; } set { gl = value; } }
        public double GainLossofHoldings { get { return glHold; } set { glHold = value; } }
        public double GainLossPC { get { return glper; } set { glper = value; } }
    }

    /// <summary>
    /// A struct, so rows taken from a list are copies, and any change must be written back to the
    /// list.
    /// </summary>
    public struct ConsolidatedHoldings
    {
        private Portfolio _portfolio;
        public int Token;
        public string IsinNumber;
        /// <summary>
        /// Average cost per unit of the quantity held.
        /// </summary>
        public double Price;
        public double buyval, marketval, todaygain, gl, glper;
        public uint Qty;

        public double MarketValue { get { return marketval; } set { marketval = value; } }
        public Portfolio Portfolio { get { return _portfolio; } set { _portfolio = value; } }
        public double BuyValue { get { return buyval; } set { buyval = value; } } 
        public double TodaysGain { get { return todaygain; } set { todaygain = value; } }
        public double GainLoss { get { return gl; } set { gl = value; } }
        public double GainLossPC { get { return glper; } set { glper = value; } }
    }

    public struct ProfitAndLoss
    {
        public Transaction BuyTrans;
        public Transaction SellTrans;
        /// <summary>
        /// Units of the sale matched against BuyTrans, at most that lot's held quantity at the time
        /// of matching.
        /// </summary>
        public uint AdjQty;
        public ProfitAndLoss(Transaction buy, Transaction sell, uint adjustQty)
        {
            BuyTrans = buy;
            SellTrans = sell;
            AdjQty = adjustQty;
        }
    }
   
}
