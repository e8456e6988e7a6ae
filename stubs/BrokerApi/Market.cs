// Stand-in's view of the made-up market in stubs/data, which the data server and feed stand-ins serve.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace BrokerApi
{
    /// <summary>
    /// The made-up market as the broker sees it, read from the data folder once asked: the rows
    /// of the symbol masters (dataserver/IM/*.MasterMx.txt, '|'-separated: [1] token, [3]
    /// ticker, [6] C for cash scrips, [15] exchange token, [20] ISIN) by instrument key, which
    /// reads "NSE_EQ|ISIN" for a cash scrip and "NSE_FO|exchange token" for the rest; and each
    /// instrument's price, its last tick of the session (feed/ticks.csv: time, token, price, ...),
    /// else its last daily close (dataserver/history/token.csv: date, open, high, low, close, ...);
    /// and its circuit limits, its price band (dataserver/*/*.PriceBand.txt: ticker, or a
    /// contract's name, and the band in %) either way of its previous close, to its tick ([19]).
    /// </summary>
    public class Market
    {
        private readonly string _data;
        private List<string[]> _instruments;
        private Dictionary<string, decimal> _lastTicks;
        private Dictionary<string, decimal> _bands;

        public Market(string data)
        {
            _data = data;
        }

        private IEnumerable<string[]> Rows(string file, char separator)
        {
            return File.Exists(file)
                ? File.ReadLines(file).Where(l => l.Trim() != "" && !l.StartsWith("#")).Select(l => l.Split(separator))
                : Enumerable.Empty<string[]>();
        }

        private string[] Instrument(string key)
        {
            if (_instruments == null)
            {
                var folder = Path.Combine(_data, "dataserver", "IM");
                _instruments = (Directory.Exists(folder) ? Directory.GetFiles(folder, "*.MasterMx.txt") : new string[0])
                    .SelectMany(f => Rows(f, '|')).Where(f => f.Length >= 23).ToList();
            }
            var parts = key.Split('|');
            if (parts.Length < 2) return null;
            bool cash = parts[0].EndsWith("_EQ", StringComparison.OrdinalIgnoreCase);
            return _instruments.FirstOrDefault(f => cash ? f[20] == parts[1] : f[6] != "C" && f[15] == parts[1]);
        }

        /// <summary>
        /// The ticker of the instrument, or null for a key the masters do not hold.
        /// </summary>
        public string TradingSymbol(string key)
        {
            var instrument = Instrument(key);
            return instrument == null ? null : instrument[3];
        }

        /// <summary>
        /// The instrument's market price, or 0 when the data gives none.
        /// </summary>
        public decimal Price(string key)
        {
            var instrument = Instrument(key);
            if (instrument == null) return 0;
            if (_lastTicks == null)
                _lastTicks = Rows(Path.Combine(_data, "feed", "ticks.csv"), ',').Where(t => t.Length > 2)
                    .OrderBy(t => t[0], StringComparer.Ordinal).GroupBy(t => t[1])
                    .ToDictionary(g => g.Key, g => decimal.Parse(g.Last()[2], CultureInfo.InvariantCulture));
            decimal price;
            if (_lastTicks.TryGetValue(instrument[1], out price)) return price;
            var close = Rows(Path.Combine(_data, "dataserver", "history", instrument[1] + ".csv"), ',').LastOrDefault();
            return close == null || close.Length < 5 ? 0 : decimal.Parse(close[4], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The lowest and highest price the instrument may trade at today, or null when the data
        /// gives it no price band or previous close.
        /// </summary>
        public decimal[] CircuitLimits(string key)
        {
            var instrument = Instrument(key);
            if (instrument == null) return null;
            if (_bands == null)
            {
                var folder = Path.Combine(_data, "dataserver");
                _bands = (Directory.Exists(folder) ? Directory.GetFiles(folder, "*.PriceBand.txt", SearchOption.AllDirectories) : new string[0])
                    .SelectMany(f => Rows(f, '\t')).Where(r => r.Length >= 2)
                    .ToDictionary(r => r[0], r => decimal.Parse(r[1], CultureInfo.InvariantCulture));
            }
            decimal band;
            if (!_bands.TryGetValue(instrument[6] == "C" ? instrument[3] : instrument[4], out band)) return null;
            var days = Rows(Path.Combine(_data, "dataserver", "history", instrument[1] + ".csv"), ',').ToList();
            if (days.Count < 2) return null;
            var close = decimal.Parse(days[days.Count - 2][4], CultureInfo.InvariantCulture);
            var tick = decimal.Parse(instrument[19], CultureInfo.InvariantCulture);
            Func<decimal, decimal> toTick = price => Math.Floor(price / tick) * tick;
            return new[] { toTick(close * (100 - band) / 100), toTick(close * (100 + band) / 100) };
        }
    }
}
