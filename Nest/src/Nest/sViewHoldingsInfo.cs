/*
 * Copies one native holdings row into managed fields. CopyData reads ten 4-byte pointer slots,
 * nine in a row from offset 0 to 32 and then one at 80. It turns each pointed-to C string into a
 * string field in that order. The double fields are never written here and keep 0 unless a caller
 * sets them.
 */
using NestSpace;

namespace Nest
{
	/// <summary>
	/// Managed copy of one native holdings row.
	/// </summary>
	public class sViewHoldingsInfo
	{
		/// <summary>
		/// This and the next eight string fields match slots 0 to 8 of the row, since each offset
		/// divided by 4 gives the slot index.
		/// </summary>
		public string Str_Exchange1;

		public string Str_Exchange2;

		public string Str_Exchange3;

		public string Str_Token1;

		public string Str_Token2;

		public string Str_Token3;

		public string Str_AccountId;

		public string Str_Product;

		public string Str_ColType;

		public string Str_TargetProduct;

		/// <summary>
		/// Not set by CopyData; this and the other doubles stay at 0 until assigned.
		/// </summary>
		public double dQty;

		public double dUsedQty;

		public double dT1Qty;

		public double dPrice;

		public double dHairCut;

		public double dCollateralQty;

		public double dCollUpdateQty;

		public double dHoldUpdateQty;

		public double dWithheldHoldQty;

		public double dWithheldColQty;

		public double dMaxCollValue;

		public sViewHoldingsInfo()
		{
		}

		/// <summary>
		/// Reads string pointers at offsets 0 to 32 and at 80. The bytes in between are skipped by
		/// these reads, and the layout assumes 4-byte pointers.
		/// </summary>
		public unsafe int CopyData(sViewHoldings* pViewHoldings)
		{
			// A null pointer builds an empty string, so the copy goes on to the next slot.
			Str_Exchange1 = new string(*(sbyte**)pViewHoldings);
			if (Str_Exchange1 == null)
			{
				return 0;
			}
			Str_Exchange2 = new string(*(sbyte**)((byte*)pViewHoldings + 4));
			if (Str_Exchange2 == null)
			{
				return 0;
			}
			Str_Exchange3 = new string(*(sbyte**)((byte*)pViewHoldings + 8));
			if (Str_Exchange3 == null)
			{
				return 0;
			}
			Str_Token1 = new string(*(sbyte**)((byte*)pViewHoldings + 12));
			if (Str_Token1 == null)
			{
				return 0;
			}
			Str_Token2 = new string(*(sbyte**)((byte*)pViewHoldings + 16));
			if (Str_Token2 == null)
			{
				return 0;
			}
			Str_Token3 = new string(*(sbyte**)((byte*)pViewHoldings + 20));
			if (Str_Token3 == null)
			{
				return 0;
			}
			Str_AccountId = new string(*(sbyte**)((byte*)pViewHoldings + 24));
			if (Str_AccountId == null)
			{
				return 0;
			}
			Str_Product = new string(*(sbyte**)((byte*)pViewHoldings + 28));
			if (Str_Product == null)
			{
				return 0;
			}
			Str_ColType = new string(*(sbyte**)((byte*)pViewHoldings + 32));
			if (Str_ColType == null)
			{
				return 0;
			}
			// Offset 80 is slot 20. This skips the 44 bytes from 36 to 79.
			Str_TargetProduct = new string(*(sbyte**)((byte*)pViewHoldings + 80));
			if (Str_TargetProduct == null)
			{
				return 0;
			}
			return 1;
		}

		/// <summary>
		/// Has an empty body, so it releases nothing.
		/// </summary>
		public void ReleaseResources()
		{
		}
	}
}
