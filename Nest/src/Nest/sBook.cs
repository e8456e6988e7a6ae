/*
 * Book snapshot with ask/bid price, size and quantity arrays (null until assigned) and identifying
 * strings; ReleaseResources only returns 1.
 */
namespace Nest
{
	public class sBook
	{
		public double[] dAskPrice;

		public double[] dBidPrice;

		public string Str_Symbol;

		public string Str_Exchange;

		public string Str_ExchTimeStamp;

		public int[] lAskSize;

		public int[] lAskQuan;

		public int[] lBidSize;

		public int[] lBidQuan;

		public sBook()
		{
		}

		public int ReleaseResources()
		{
			return 1;
		}
	}
}
