/*
 * Copies one native fill report into managed strings. CopyData treats the report as 4-byte pointer
 * slots at fixed byte offsets, reads 25 of them in a mixed order and turns each pointed-to C
 * string into a field. A read that fails partway leaves earlier fields updated and later ones with
 * their previous values. The numeric fields and the string fields that CopyData does not name are
 * never written by this class.
 */
using NestSpace;

namespace Nest
{
	/// <summary>
	/// Managed copy of a native fill report.
	/// </summary>
	public class sFillParams
	{
		/// <summary>
		/// CopyData never sets this or the other two numeric fields, so they stay at their default
		/// of 0 unless a caller assigns them.
		/// </summary>
		public double dFillPrice;

		public short siFillLeg;

		public int lFillSize;

		public string Str_ExchSeg;

		public string Str_TrdSymbol;

		public string Str_StrategyCode;

		public string Str_TransType;

		public string Str_FillId;

		public string Str_GuiOrdId;

		public string Str_GuiOrgOrdId;

		public string Str_FillDate;

		public string Str_FillTime;

		public string Str_NestOrdNum;

		public string Str_ExchOrdId;

		public string Str_ReportType;

		public string Str_WarehouseLoc;

		public string Str_Symbol;

		public string Str_Status;

		public string Str_Product;

		public string Str_AccountId;

		public string Str_CustomerFirm;

		public string Str_ExchTime;

		public string Str_FillStatus;

		public string Str_FromAccId;

		/// <summary>
		/// CopyData does not fill this field, or the wave, line, order-generation, strategy-id,
		/// category, warehouse or PAN strings, so they keep whatever value a caller gives them.
		/// </summary>
		public string Str_BasketId;

		public string Str_WaveId;

		public string Str_LineId;

		public string Str_PriceType;

		public string Str_User;

		public string Str_OrderGenType;

		public string Str_SyomOrderId;

		public string Str_LoginSrc;

		public string Str_GTDValidity;

		public string Str_StrategyId;

		public string Str_StrategyCategory;

		public string Str_PanNo;

		public sFillParams()
		{
		}

		/// <summary>
		/// Reads string pointers at 4-byte steps between offsets 16 and 92 and returns 0 at the
		/// first failure. Each read fills the field that Module1.OnFillReport fills from the same
		/// offset; 112 and 116, which that callback does not read, keep the fields named below.
		/// </summary>
		public unsafe int CopyData(sFillReport* pFillReport)
		{
			// Each offset divided by 4 gives the slot index. For example, 20 is slot 5 and 80 is
			// slot 20. The reads are ordered by field, not by offset.
			if ((this.Str_FillId = new string(*(sbyte**)((byte*)pFillReport + 20))) == null)
			{
				return 0;
			}
			if ((this.Str_ReportType = new string(*(sbyte**)((byte*)pFillReport + 80))) == null)
			{
				return 0;
			}
			if ((this.Str_GuiOrdId = new string(*(sbyte**)((byte*)pFillReport + 36))) == null)
			{
				return 0;
			}
			if ((this.Str_GuiOrgOrdId = new string(*(sbyte**)((byte*)pFillReport + 56))) == null)
			{
				return 0;
			}
			if ((this.Str_FillDate = new string(*(sbyte**)((byte*)pFillReport + 60))) == null)
			{
				return 0;
			}
			if ((this.Str_FillTime = new string(*(sbyte**)((byte*)pFillReport + 64))) == null)
			{
				return 0;
			}
			if ((this.Str_NestOrdNum = new string(*(sbyte**)((byte*)pFillReport + 68))) == null)
			{
				return 0;
			}
			if ((this.Str_ExchOrdId = new string(*(sbyte**)((byte*)pFillReport + 72))) == null)
			{
				return 0;
			}
			if ((this.Str_TransType = new string(*(sbyte**)((byte*)pFillReport + 76))) == null)
			{
				return 0;
			}
			if ((this.Str_ExchSeg = new string(*(sbyte**)((byte*)pFillReport + 32))) == null)
			{
				return 0;
			}
			if ((this.Str_TrdSymbol = new string(*(sbyte**)((byte*)pFillReport + 52))) == null)
			{
				return 0;
			}
			if ((this.Str_StrategyCode = new string(*(sbyte**)((byte*)pFillReport + 84))) == null)
			{
				return 0;
			}
			if ((this.Str_Symbol = new string(*(sbyte**)((byte*)pFillReport + 24))) == null)
			{
				return 0;
			}
			// Offset 16 is the lowest one read; the slots at 0 through 12 are never read by this
			// method.
			if ((this.Str_Status = new string(*(sbyte**)((byte*)pFillReport + 16))) == null)
			{
				return 0;
			}
			if ((this.Str_Product = new string(*(sbyte**)((byte*)pFillReport + 48))) == null)
			{
				return 0;
			}
			if ((this.Str_AccountId = new string(*(sbyte**)((byte*)pFillReport + 40))) == null)
			{
				return 0;
			}
			if ((this.Str_CustomerFirm = new string(*(sbyte**)((byte*)pFillReport + 44))) == null)
			{
				return 0;
			}
			if ((this.Str_ExchTime = new string(*(sbyte**)((byte*)pFillReport + 28))) == null)
			{
				return 0;
			}
			// A null pointer in any slot builds an empty string rather than stopping the copy.
			if ((this.Str_FillStatus = new string(*(sbyte**)((byte*)pFillReport + 92))) == null)
			{
				return 0;
			}
			// These steps convert the remaining string pointers and store them in their fields.
			if ((this.Str_FromAccId = new string(*(sbyte**)((byte*)pFillReport + 96))) == null)
			{
				return 0;
			}
			// This jumps from 96 to 112, skipping the slots at 100, 104 and 108.
			if ((this.Str_PriceType = new string(*(sbyte**)((byte*)pFillReport + 112))) == null)
			{
				return 0;
			}
			if ((this.Str_User = new string(*(sbyte**)((byte*)pFillReport + 116))) == null)
			{
				return 0;
			}
			// Offset 120 is skipped. The last three reads cover 124, 128 and 132, the highest
			// offset this method touches.
			if ((this.Str_SyomOrderId = new string(*(sbyte**)((byte*)pFillReport + 124))) == null)
			{
				return 0;
			}
			if ((this.Str_LoginSrc = new string(*(sbyte**)((byte*)pFillReport + 128))) == null)
			{
				return 0;
			}
			if ((this.Str_GTDValidity = new string(*(sbyte**)((byte*)pFillReport + 132))) == null)
			{
				return 0;
			}
			return 1;
		}

		/// <summary>
		/// Has an empty body, so it frees nothing and can be called any number of times.
		/// </summary>
		public void ReleaseResources()
		{
		}
	}
}
