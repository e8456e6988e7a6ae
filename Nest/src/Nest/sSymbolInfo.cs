/*
 * Holds one symbol's reference data. CopyData fills seven of its strings from native memory, while
 * the remaining seven strings and all numeric fields (lot, tick, multiplier, precision, expiry,
 * strike) are left as they are.
 */
using NestSpace;

namespace Nest
{
	public class sSymbolInfo
	{
		public string Str_Exchange;

		public string Str_Symbol;

		public string Str_Series;

		public string Str_TrdSymbol;

		public string Str_SymbolName;

		public string Str_OptionType;

		public string Str_InstType;

		public string Str_ScripRefKey;

		public string Str_ISIN;

		public string Str_AssetCode;

		public string Str_Desc;

		public string Str_SubGroup;

		public string Str_AmcCode;

		public string Str_ContractId;

		public int lLotSize;

		public int lTickSize;

		public int lMultiplier;

		public int lPrecision;

		public long lExpiryDate;

		public double dStrikePrice;

		public sSymbolInfo()
		{
		}

		/// <summary>
		/// Reads seven string pointers at 4-byte steps from offset 0 to 24, which assumes 32-bit
		/// pointers, into the fields that Module1.OnGetAllSymbols fills from the same offsets.
		/// Returns 1 when every string builds.
		/// </summary>
		public unsafe int CopyData(sSymbolData* pSymbolData)
		{
			// Reads happen out of offset order; the mapping is 0 Symbol, 4 Series, 8 Exchange, 12
			// InstType, 16 SymbolName, 20 TrdSymbol, 24 OptionType, so keep this table in step
			// with any change to the native layout.
			if ((Str_Symbol = new string(*(sbyte**)pSymbolData)) == null)
			{
				return 0;
			}
			if ((Str_SymbolName = new string(*(sbyte**)((byte*)pSymbolData + 16))) == null)
			{
				return 0;
			}
			if ((Str_Series = new string(*(sbyte**)((byte*)pSymbolData + 4))) == null)
			{
				return 0;
			}
			if ((Str_OptionType = new string(*(sbyte**)((byte*)pSymbolData + 24))) == null)
			{
				return 0;
			}
			if ((Str_InstType = new string(*(sbyte**)((byte*)pSymbolData + 12))) == null)
			{
				return 0;
			}
			if ((Str_TrdSymbol = new string(*(sbyte**)((byte*)pSymbolData + 20))) == null)
			{
				return 0;
			}
			if ((Str_Exchange = new string(*(sbyte**)((byte*)pSymbolData + 8))) == null)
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
