using System.Collections.Generic;
using System.Linq;
using Core;

namespace MeltaLor
{
    /// <summary>
    /// The segment and instrument lists of the books' filter combos, indexed as
    /// Helper.GetExchangeId numbers the exchanges (0 All, 1 NSE, 2 BSE, 3 MCX). An exchange's
    /// segments are those the sign-in granted (LoginManager.ExchSeg), else all it trades; the
    /// names are those GetValues.GetSegment and Symbols' instrument names know.
    /// </summary>
    public static class FilterComboLoad
    {
        private static readonly string[] Exchanges = { "", "NSE", "BSE", "MCX" };

        private static readonly Dictionary<string, string[]> Instruments = new Dictionary<string, string[]>
        {
            { "Equity", new[] { "EQUITY" } },
            { "Derivative", new[] { "FUTIDX", "FUTSTK", "OPTIDX", "OPTSTK" } },
            { "Currency", new[] { "FUTCUR", "OPTCUR", "FUTIRD" } },
            { "Commodity", new[] { "FUTCOM", "OPTCOM" } }
        };

        private static string[] Segments(int exchange)
        {
            string[] granted;
            if (exchange == 0)
                return Instruments.Keys.ToArray();
            if (LoginManager.ExchSeg != null && LoginManager.ExchSeg.TryGetValue(Exchanges[exchange], out granted) && granted != null)
                return granted;
            return exchange == 3 ? new[] { "Commodity" } : new[] { "Equity", "Derivative", "Currency" };
        }

        public static object[] GetSegment()
        {
            return Enumerable.Range(0, Exchanges.Length)
                .Select(e => (object)new[] { "All" }.Concat(Segments(e)).ToArray()).ToArray();
        }

        public static object[][] GetInstrument()
        {
            return Enumerable.Range(0, Exchanges.Length).Select(e =>
            {
                var segments = Segments(e);
                var lists = new object[segments.Length + 1];
                lists[0] = new[] { "All" }.Concat(segments.SelectMany(s => Instruments[s])).ToArray();
                for (int i = 0; i < segments.Length; i++)
                    lists[i + 1] = new[] { "All" }.Concat(Instruments[segments[i]]).ToArray();
                return lists;
            }).ToArray();
        }
    }
}
