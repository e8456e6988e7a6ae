/*
 * Holds one deal record: market, date, ticker, client, deal type, quantity and price, each a
 * public mutable field.
 */
using System;

namespace Prog
{
    internal class BulkBlock
    {
        public float Price;

        public int Qty;

        public String BBDate = "0";

        public String Client = "";

        public String Dealtype = "";

        public String MID = "NSE";

        public String Ticker = "";

        /// <summary>
        /// Field initializers run first, then these arguments replace all seven fields, so defaults
        /// such as "NSE" never survive construction.
        /// </summary>
        public BulkBlock(String mid, String bbdate, String ticker, String client, String dealtype, int qty, float price)
        {
            MID = mid;
            BBDate = bbdate;
            Ticker = ticker;
            Client = client;
            Dealtype = dealtype;
            Qty = qty;
            Price = price;
        }
    }
}
