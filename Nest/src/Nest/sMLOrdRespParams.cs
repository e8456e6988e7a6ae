/*
 * Multi-leg order response holder: a nested sOrdRespParams, created with the object and never
 * replaced, sits beside per-leg fields for legs 2 and 3. Prices, quantities, fills and tokens are
 * not touched by CopyData.
 */
using NestSpace;

namespace Nest
{
	public class sMLOrdRespParams
	{
		public readonly sOrdRespParams sOrdRespParams = new sOrdRespParams();

		public string Str_TrdSymbol_Leg2;

		public string Str_TrdSymbol_Leg3;

		public string Str_TransType_Leg2;

		public string Str_TransType_Leg3;

		public string Str_Token_Leg2;

		public string Str_Token_Leg3;

		public double dAvgPrice_Leg2;

		public double dAvgPrice_Leg3;

		public double dPrice_Leg2;

		public double dPrice_Leg3;

		public int lQuantity_Leg2;

		public int lQuantity_Leg3;

		public int lDisclosedQty_Leg2;

		public int lDisclosedQty_Leg3;

		public int lFilledShares_Leg2;

		public int lFilledShares_Leg3;

		public int lUnfilledSize_Leg2;

		public int lUnfilledSize_Leg3;

		public sMLOrdRespParams()
		{
		}

		/// <summary>
		/// Offsets: leg-2 symbol 0, leg-3 symbol 4, leg-2 type 8, leg-3 type 12. Leg-3 strings are
		/// read only when siLeg is 3; with siLeg 2 they keep their earlier values (null on a fresh
		/// object).
		/// </summary>
		public unsafe int CopyData(sMultiLegParams* pMultiLegParams, short siLeg)
		{
			if ((Str_TransType_Leg2 = new string(*(sbyte**)((byte*)pMultiLegParams + 8))) == null)
			{
				return 0;
			}
			if ((Str_TrdSymbol_Leg2 = new string(*(sbyte**)pMultiLegParams)) == null)
			{
				return 0;
			}
			if (siLeg == 3 && (Str_TransType_Leg3 = new string(*(sbyte**)((byte*)pMultiLegParams + 12))) == null)
			{
				return 0;
			}
			if (siLeg == 3 && (Str_TrdSymbol_Leg3 = new string(*(sbyte**)((byte*)pMultiLegParams + 4))) == null)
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
