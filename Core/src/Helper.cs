/*
 * Holds the enumerations for market segments and their numeric ranges, and maps instrument display
 * names to InstrumentType ids.
 */
using System;

namespace Core
{
	public class Helper
	{
		public enum Segment
		{
			NSECASH = 1,
			NSEFO = 2,
			NSECUR = 3,
			BSECASH = 4,
			MCX = 5,
			NCD = 6,
			BSEFO = 7
		}

		/// <summary>
		/// Each value is the matching Segment number times 1,000,000; for example, bse_fo 7000000
		/// pairs with BSEFO 7. NCD has no range here.
		/// </summary>
		public enum SegmentRange
		{
            nse_cm=1000000,
            nse_fo = 2000000,
            cde_fo = 3000000,
            bse_cm = 4000000,
            bse_fo = 7000000,
            mcx_fo = 5000000
        }

		public enum Command
		{
			C = 1,
			F = 2,
			YT = 3,
			B = 4,
			MT = 5,
			Z = 6
		}

		/// <summary>
		/// Needs an exact, case-sensitive match. Any other name, including null, returns 0.
		/// </summary>
		public static int GetInstrumentId(string instrumentName)
		{
			switch (instrumentName)
			{
				case "Equity":
					return (int)InstrumentType.Equity;
				case "Stock Futures":
					return (int)InstrumentType.EQ_FUT;
				case "Stock Options":
					return (int)InstrumentType.EQ_OPT;
				case "Index Futures":
					return (int)InstrumentType.INDEX_FUT;
				case "Index Options":
					return (int)InstrumentType.INDEX_OPT;
				case "Currency Futures":
					return (int)InstrumentType.CURR_FUT;
				case "Currency Options":
					return (int)InstrumentType.CURR_OPT;
                case "Commodity Futures":
                    return (int)InstrumentType.COMM_FUT;
                default:
					return 0;
			}
		}
	}
}
