/*
 * Holds an ask and bid pair, each with price, size, position and order count, plus dImpVolCM,
 * dImpVolFO and identifying strings; ReleaseResources does nothing.
 */
namespace Nest
{
	public class sOBQuote
	{
		public string Str_Exchange;

		public string Str_Symbol;

		public string Str_ExchTimeStamp;

		public double dAskPrice;

		public int lAskSize;

		public int lAskPos;

		public int lAskNoOfOrders;

		public double dBidPrice;

		public int lBidSize;

		public int lBidPos;

		public int lBidNoOfOrders;

		public double dImpVolCM;

		public double dImpVolFO;

		public sOBQuote()
		{
		}

		public void ReleaseResources()
		{
		}
	}
}
