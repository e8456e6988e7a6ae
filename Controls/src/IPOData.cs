/*
 * Holds one IPO's listing details as strings: ticker, listing and close dates, opening, closing,
 * high and low prices, oversubscription, offer price, latest closing price, percentage variations
 * from offer and listing price, and highs and lows since listing. Every field starts as an empty
 * string until the constructor fills it.
 */
namespace Controls
{
    public class IPOData
    {
      public   string Ticker = "";
      public   string Listingdate = "";
      public   string timeoversub = "";
      public   string closedate = "";
      public   string open = "";
      public   string close = "";
      public   string high = "";
      public   string low = "";
      public   string offerprice = "";
      public   string LTClosingprice = "";
      public   string varperofferprice = "";
      public   string varperlistprice = "";
      public   string highfromlistdate = "";
      public   string lowfromlistdate = "";
      /// <summary>
      /// Parameters come in a different order from the field declarations, so callers must follow
      /// this list; for example, the close date comes after low.
      /// </summary>
      public IPOData(string Tic, string Listdate,string op,string clos,string hig,string lo,string closedat,
          string timeovers,string offerpric,string LTClosingpric,string highfromlistdat,string lowfromlistdat,
          string varperofferpric, string varperlistpric)
      {
          Ticker = Tic;
          Listingdate = Listdate;
          open = op;
          close = clos;
          high =hig ;
          low = lo;
          closedate = closedat;
          timeoversub = timeovers;
          offerprice = offerpric;
          LTClosingprice = LTClosingpric;
          highfromlistdate = highfromlistdat;
          lowfromlistdate = lowfromlistdat;
          varperofferprice=varperofferpric;
          varperlistprice=varperlistpric;
      }

    }
}
