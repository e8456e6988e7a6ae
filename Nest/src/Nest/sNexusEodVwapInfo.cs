/*
 * Holds an end-of-day VWAP record for one trading symbol.
 */
using NestSpace;

namespace Nest
{
	public class sNexusEodVwapInfo
	{
		public string Str_Exchange;

		public string Str_TrdSymbol;

		public string Str_EndTime;

		public double dVwapOpenRate;

		public double dVwapHighRate;

		public double dVwapLowRate;

		public double dVwapCloseRate;

		public double dVwapVolChange;

		public double dVwapOpenInt;

		public sNexusEodVwapInfo()
		{
		}

		/// <summary>
		/// Reads exchange, trading symbol and end time from 4-byte pointer slots at offsets 0, 4
		/// and 8; the six double fields are not copied here and keep their prior values.
		/// </summary>
		public unsafe int CopyData(sNexusEodVwap* pNexusEodVwap)
		{
			Str_Exchange = new string(*(sbyte**)pNexusEodVwap);
			if (Str_Exchange == null)
			{
				return 0;
			}
			Str_TrdSymbol = new string(*(sbyte**)((byte*)pNexusEodVwap + 4));
			if (Str_TrdSymbol == null)
			{
				return 0;
			}
			Str_EndTime = new string(*(sbyte**)((byte*)pNexusEodVwap + 8));
			if (Str_EndTime == null)
			{
				return 0;
			}
			return 1;
		}

		public void ReleaseResources()
		{
		}
	}
}
