/*
 * Holds two top-level strings and eighty numbered fields, ten per group, as public fields with no
 * arrays, indexer or logic. Strings default to null and doubles to 0, so an unused slot has null
 * text but zero values.
 */
namespace Nest
{
	public class sTopnValuesResp
	{
		public string Str_TopnCriteria;
		public string Str_TopnBasket;
		/// <summary>
		/// The Topn and Botn fields are numbered 1 to 10 with no collection behind them, so code
		/// that walks them by number must name each one; for suffix 3 of the Topn set that means
		/// Str_ExchangeTopn3, Str_SymbolTopn3, dValueTopn3 and dPrevCloseTopn3.
		/// </summary>
		public string Str_ExchangeTopn1;
		public string Str_ExchangeTopn2;
		public string Str_ExchangeTopn3;
		public string Str_ExchangeTopn4;
		public string Str_ExchangeTopn5;
		public string Str_ExchangeTopn6;
		public string Str_ExchangeTopn7;
		public string Str_ExchangeTopn8;
		public string Str_ExchangeTopn9;
		public string Str_ExchangeTopn10;
		public string Str_ExchangeBotn1;
		public string Str_ExchangeBotn2;
		public string Str_ExchangeBotn3;
		public string Str_ExchangeBotn4;
		public string Str_ExchangeBotn5;
		public string Str_ExchangeBotn6;
		public string Str_ExchangeBotn7;
		public string Str_ExchangeBotn8;
		public string Str_ExchangeBotn9;
		public string Str_ExchangeBotn10;
		public string Str_SymbolTopn1;
		public string Str_SymbolTopn2;
		public string Str_SymbolTopn3;
		public string Str_SymbolTopn4;
		public string Str_SymbolTopn5;
		public string Str_SymbolTopn6;
		public string Str_SymbolTopn7;
		public string Str_SymbolTopn8;
		public string Str_SymbolTopn9;
		public string Str_SymbolTopn10;
		public string Str_SymbolBotn1;
		public string Str_SymbolBotn2;
		public string Str_SymbolBotn3;
		public string Str_SymbolBotn4;
		public string Str_SymbolBotn5;
		public string Str_SymbolBotn6;
		public string Str_SymbolBotn7;
		public string Str_SymbolBotn8;
		public string Str_SymbolBotn9;
		public string Str_SymbolBotn10;
		/// <summary>
		/// Value fields are doubles, unlike the string fields above, so an unfilled slot reads as 0
		/// and cannot be told from a real zero.
		/// </summary>
		public double dValueTopn1;
		public double dValueTopn2;
		public double dValueTopn3;
		public double dValueTopn4;
		public double dValueTopn5;
		public double dValueTopn6;
		public double dValueTopn7;
		public double dValueTopn8;
		public double dValueTopn9;
		public double dValueTopn10;
		public double dValueBotn1;
		public double dValueBotn2;
		public double dValueBotn3;
		public double dValueBotn4;
		public double dValueBotn5;
		public double dValueBotn6;
		public double dValueBotn7;
		public double dValueBotn8;
		public double dValueBotn9;
		public double dValueBotn10;
		/// <summary>
		/// Previous-close fields follow the same 1 to 10 Topn and Botn numbering; nothing in the
		/// class checks that a slot with a symbol also has its value and previous close set.
		/// </summary>
		public double dPrevCloseTopn1;
		public double dPrevCloseTopn2;
		public double dPrevCloseTopn3;
		public double dPrevCloseTopn4;
		public double dPrevCloseTopn5;
		public double dPrevCloseTopn6;
		public double dPrevCloseTopn7;
		public double dPrevCloseTopn8;
		public double dPrevCloseTopn9;
		public double dPrevCloseTopn10;
		public double dPrevCloseBotn1;
		public double dPrevCloseBotn2;
		public double dPrevCloseBotn3;
		public double dPrevCloseBotn4;
		public double dPrevCloseBotn5;
		public double dPrevCloseBotn6;
		public double dPrevCloseBotn7;
		public double dPrevCloseBotn8;
		public double dPrevCloseBotn9;
		public double dPrevCloseBotn10;
	}
}
