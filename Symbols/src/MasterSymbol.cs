/*
 * Holds one symbol row as five settable values (name, ticker, exchange, instrument type and
 * integer token), set by the constructor and changeable afterwards.
 */
using AppLogs;

namespace Symbols
{
    public class MasterSymbol
    {
        /// <summary>
        /// Stores each argument as given, without checks, so null or empty strings pass through.
        /// </summary>
        public MasterSymbol(string name, string ticker, string exchange, string insttype, int token)
        {
            Name = name;
            Ticker = ticker;
            Exchange = exchange;
            InstType = insttype;
            Token = token;
        }

        public string Name { get; set; }

        public string Ticker { get; set; }

        public string Exchange { get; set; }

        public string InstType { get; set; }

        public int Token { get; set; }

    }
}
