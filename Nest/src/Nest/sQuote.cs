/*
 * Holds one quote's price, size, position and order count, dImpVolCM, dImpVolFO and exchange,
 * symbol and timestamp strings.
 */
namespace Nest
{
	public class sQuote
	{
		public string Str_Exchange;

		public string Str_Symbol;

		public string Str_ExchTimeStamp;

		public double dPrice;

		public int lSize;

		public int lPos;

		public int lNoOfOrders;

		public double dImpVolCM;

		public double dImpVolFO;

		public sQuote()
		{
		}

		public void ReleaseResources()
		{
		}
	}
}
