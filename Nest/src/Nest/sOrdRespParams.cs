/*
 * Copies one native order update into managed fields. CopyData reads 4-byte pointer slots at fixed
 * offsets from the update's base and builds a managed string from each C string. It performs 29
 * reads in all, and only the last 11 are stored, each into a string field. Every numeric field,
 * and every string field those 11 stores do not reach, is left as it was.
 */
using NestSpace;

namespace Nest
{
	/// <summary>
	/// Managed copy of a native order update.
	/// </summary>
	public class sOrdRespParams
	{
		/// <summary>
		/// CopyData never writes the numeric fields, so they hold 0 unless a caller sets them.
		/// </summary>
		public double dTriggerPrice;

		public double dAvgPrice;

		public double dPrice;

		public int lDisclosedQty;

		public int lFilledShares;

		public int lUnfilledSize;

		public int lQuanToFill;

		public int lQuantity;

		public int lCancelledSize;

		public int iMktProtectionPrice;

		public string Str_ExchSeg;

		public string Str_StrategyCode;

		public string Str_TransType;

		public string Str_AccountId;

		public string Str_CustomerFirm;

		public string Str_Product;

		public string Str_OrdDuration;

		public string Str_OrderType;

		public string Str_TrdSymbol;

		public string Str_NestOrdNum;

		public string Str_ReqId;

		public string Str_ExchOrdId;

		public string Str_Text;

		/// <summary>
		/// This and the other order-id, status and time strings are not assigned by CopyData, so
		/// they stay null unless set elsewhere in managed code.
		/// </summary>
		public string Str_GuiOrdId;

		public string Str_GuiOrgOrdId;

		public string Str_Status;

		public string Str_OrdStatus;

		public string Str_NestUpdateTime;

		public string Str_ExchTime;

		public string Str_WarehouseLoc;

		public string Str_PCode;

		public string Str_ExchOrdUpdateTime;

		public string Str_RejectionBy;

		public string Str_BasketId;

		public string Str_WaveId;

		public string Str_LineId;

		public string Str_Token;

		public string Str_StrategyId;

		public string Str_StrTrgSeqNo;

		public string Str_User;

		public string Str_OrderGenType;

		public string Str_SyomOrderId;

		public string Str_LoginSrc;

		public string Str_GTDValidity;

		public string Str_PlacedBy;

		public string Str_ModifiedBy;

		public string Str_StrategyCategory;

		public string Str_PanNo;

		public sOrdRespParams()
		{
		}

		/// <summary>
		/// Reads string pointers at fixed byte offsets in the native order update, which assumes
		/// 32-bit pointers. The checks run in this order and return 0 at the first failure.
		/// </summary>
		public unsafe int CopyData(sOrderUpdate* pOrderUpdate)
		{
			// The first 18 reads visit offsets from 0 to 248 in a mixed order. The slot index is
			// the offset divided by 4, so 216 is slot 54.
			if (new string(*(sbyte**)((byte*)pOrderUpdate + 216)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pOrderUpdate + 220)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pOrderUpdate + 224)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pOrderUpdate + 228)) == null)
			{
				return 0;
			}
			// Offset 32 is one of the low slots. 28, 24 and 36 are read later in the method, and
			// those reads store their strings.
			if (new string(*(sbyte**)((byte*)pOrderUpdate + 32)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pOrderUpdate + 40)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pOrderUpdate + 44)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pOrderUpdate + 48)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pOrderUpdate + 232)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pOrderUpdate + 236)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pOrderUpdate + 240)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pOrderUpdate + 244)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pOrderUpdate + 248)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pOrderUpdate + 4)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pOrderUpdate + 8)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pOrderUpdate + 12)) == null)
			{
				return 0;
			}
			// This reads offset 0, the first slot of the update.
			if (new string(*(sbyte**)pOrderUpdate) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pOrderUpdate + 20)) == null)
			{
				return 0;
			}
			// The second group of reads stores each string in the field it names.
			if ((this.Str_Product = new string(*(sbyte**)((byte*)pOrderUpdate + 16))) == null)
			{
				// A null pointer here builds an empty string, so the field is set to empty rather
				// than left unchanged.
				return 0;
			}
			if ((this.Str_TransType = new string(*(sbyte**)((byte*)pOrderUpdate + 28))) == null)
			{
				return 0;
			}
			if ((this.Str_TrdSymbol = new string(*(sbyte**)((byte*)pOrderUpdate + 24))) == null)
			{
				return 0;
			}
			if ((this.Str_PCode = new string(*(sbyte**)((byte*)pOrderUpdate + 36))) == null)
			{
				return 0;
			}
			// Offset 252 is slot 63. The stores then go to 116 (slot 29) and to 260, skipping the
			// slot at 256.
			if ((this.Str_RejectionBy = new string(*(sbyte**)((byte*)pOrderUpdate + 252))) == null)
			{
				return 0;
			}
			if ((this.Str_User = new string(*(sbyte**)((byte*)pOrderUpdate + 116))) == null)
			{
				return 0;
			}
			if ((this.Str_SyomOrderId = new string(*(sbyte**)((byte*)pOrderUpdate + 260))) == null)
			{
				return 0;
			}
			// The stores read 172 before 168, which is the reverse of offset order. This follows
			// the field order and does not change what ends up in the fields.
			if ((this.Str_LoginSrc = new string(*(sbyte**)((byte*)pOrderUpdate + 172))) == null)
			{
				return 0;
			}
			if ((this.Str_GTDValidity = new string(*(sbyte**)((byte*)pOrderUpdate + 168))) == null)
			{
				return 0;
			}
			if ((this.Str_PlacedBy = new string(*(sbyte**)((byte*)pOrderUpdate + 176))) == null)
			{
				return 0;
			}
			if ((this.Str_ModifiedBy = new string(*(sbyte**)((byte*)pOrderUpdate + 180))) == null)
			{
				return 0;
			}
			return 1;
		}

		/// <summary>
		/// Has an empty body, so calling it frees nothing.
		/// </summary>
		public void ReleaseResources()
		{
		}
	}
}
