using NestSpace;

namespace Nest
{
	/// <summary>
	/// Managed copy of a native fill report.
	/// </summary>
	public class sFillParams
	{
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
		/// first failure.
		/// </summary>
		public unsafe int CopyData(sFillReport* pFillReport)
		{
			if (new string(*(sbyte**)((byte*)pFillReport + 20)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pFillReport + 80)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pFillReport + 36)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pFillReport + 56)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pFillReport + 60)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pFillReport + 64)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pFillReport + 68)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pFillReport + 72)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pFillReport + 76)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pFillReport + 32)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pFillReport + 52)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pFillReport + 84)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pFillReport + 24)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pFillReport + 16)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pFillReport + 48)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pFillReport + 40)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pFillReport + 44)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pFillReport + 28)) == null)
			{
				return 0;
			}
			if (new string(*(sbyte**)((byte*)pFillReport + 92)) == null)
			{
				return 0;
			}
			// These steps go through AnsiToString, which always returns 1, so they never end the
			// method early.
			if (Module1.AnsiToString(*(sbyte**)((byte*)pFillReport + 96), this.Str_FromAccId) == 0)
			{
				return 0;
			}
			if (Module1.AnsiToString(*(sbyte**)((byte*)pFillReport + 112), this.Str_PriceType) == 0)
			{
				return 0;
			}
			if (Module1.AnsiToString(*(sbyte**)((byte*)pFillReport + 116), this.Str_User) == 0)
			{
				return 0;
			}
			if (Module1.AnsiToString(*(sbyte**)((byte*)pFillReport + 124), this.Str_SyomOrderId) == 0)
			{
				return 0;
			}
			if (Module1.AnsiToString(*(sbyte**)((byte*)pFillReport + 128), this.Str_LoginSrc) == 0)
			{
				return 0;
			}
			if (Module1.AnsiToString(*(sbyte**)((byte*)pFillReport + 132), this.Str_GTDValidity) == 0)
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
