namespace Prog
{
	/// <summary>
	/// Structure defining two data fields
	/// Symbol
	/// Volatility
	/// </summary>
	public struct Volatility
	{
		/// <summary>
		/// Both fields are held as strings; nothing here parses the volatility.
		/// </summary>
		public Volatility(string sym, string vol )
		{
			Symbol = sym;
			Volati = vol;
		}

		public string     Symbol;
		public string     Volati;
	}
}
