/*
 * Holds one fill from an order's history, alongside a nested sMLOrdRespParams created with the
 * object.
 */
using NestSpace;

namespace Nest
{
	public class sOrdHistoryResp
	{
		public readonly sMLOrdRespParams sMLOrdRespParams = new sMLOrdRespParams();

		public string Str_FillId;

		public string Str_Symbol;

		public string Str_FillTime;

		public double dPrice_Leg2;

		public double dPrice_Leg3;

		public int lQuantity;

		public int lQuantity_Leg2;

		public int lQuantity_Leg3;

		public sOrdHistoryResp()
		{
		}

		/// <summary>
		/// Reads only the fill id, symbol and fill time, from consecutive pointer slots at offsets
		/// 376, 380 and 384 of the native record; quantities, leg prices and the nested object are
		/// left untouched.
		/// </summary>
		public unsafe int CopyData(sOrderHistory* pOrderHistory)
		{
			if ((Str_FillId = new string(*(sbyte**)((byte*)pOrderHistory + 376))) == null)
			{
				return 0;
			}
			if ((Str_Symbol = new string(*(sbyte**)((byte*)pOrderHistory + 380))) == null)
			{
				return 0;
			}
			if ((Str_FillTime = new string(*(sbyte**)((byte*)pOrderHistory + 384))) == null)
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
