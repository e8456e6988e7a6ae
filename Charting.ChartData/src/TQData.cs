using System;
using System.Collections.Generic;
using System.Linq;
using Core;

namespace TQData
{
    /// <summary>
    /// One trade: time in the feed's seconds since 1980-01-01, price in hundredths (ten-thousandths
    /// for segment 3), quantity, open interest and the day number since 1980 that a chart sets.
    /// </summary>
    public class TickData
    {
        public int time;
        public int tprice;
        public int qty;
        public int oi;
        public int tdate;

        public TickData(int time, int tprice, int qty, int oi, int tdate)
        {
            this.time = time;
            this.tprice = tprice;
            this.qty = qty;
            this.oi = oi;
            this.tdate = tdate;
        }
    }

    /// <summary>
    /// The day's trades of each symbol (keyed by token text) and index (keyed by name) that a
    /// time-and-sales window or a chart asks for with AddTqToken: taken from the stream's trades
    /// (Data.Trades) and index values (Data.Index) as they arrive, with "TickQuery" raised with the
    /// key when new ones are held. Rows count from 0. A key is held until each AddTqToken has had
    /// its RemoveToken.
    /// </summary>
    public class Trades
    {
        private static readonly Dictionary<string, List<TickData>> Ticks = new Dictionary<string, List<TickData>>();
        private static readonly Dictionary<string, int> Users = new Dictionary<string, int>();

        static Trades()
        {
            EventManager.Add("UpdateSTS", OnUpdateSts);
            EventManager.Add("UpdateIndex", OnUpdateIndex);
        }

        /// <summary>
        /// A new session: the held trades go, the keys asked for stay.
        /// </summary>
        public static void Init()
        {
            lock (Ticks)
                foreach (var ticks in Ticks.Values) ticks.Clear();
        }

        public static void InitToken(int token)
        {
            InitToken(token + "");
        }

        public static void InitToken(string key)
        {
            lock (Ticks)
                if (!Ticks.ContainsKey(key)) Ticks[key] = new List<TickData>();
        }

        public static void InitTokenForChart(int token)
        {
            InitToken(token + "");
        }

        public static void InitTokenForChart(string key)
        {
            InitToken(key);
        }

        /// <summary>
        /// Asks for the key's trades: those the stream has brought so far are taken at once.
        /// </summary>
        public static void AddTqToken(string key)
        {
            InitToken(key);
            lock (Ticks)
            {
                int n;
                Users.TryGetValue(key, out n);
                Users[key] = n + 1;
            }
            if (Query(key)) EventManager.Invoke("TickQuery", key);
        }

        public static void RemoveToken(int token)
        {
            RemoveToken(token + "");
        }

        public static void RemoveToken(string key)
        {
            lock (Ticks)
            {
                int n;
                Users.TryGetValue(key, out n);
                if (n > 1)
                {
                    Users[key] = n - 1;
                    return;
                }
                Users.Remove(key);
                Ticks.Remove(key);
            }
        }

        public static int Count(int token)
        {
            return Count(token + "");
        }

        public static int Count(string key)
        {
            lock (Ticks)
            {
                List<TickData> ticks;
                return Ticks.TryGetValue(key, out ticks) ? ticks.Count : 0;
            }
        }

        public static string Value(int token, int row, string id)
        {
            return Value(token + "", row, id);
        }

        /// <summary>
        /// SYMBOL_TIME ("HH:mm:ss"), SYMBOL_TPRICE, SYMBOL_VOLUME or SYMBOL_OI of a row; "" for a
        /// row not held or another id.
        /// </summary>
        public static string Value(string key, int row, string id)
        {
            TickData t;
            lock (Ticks)
            {
                List<TickData> ticks;
                if (!Ticks.TryGetValue(key, out ticks) || row < 0 || row >= ticks.Count) return "";
                t = ticks[row];
            }
            switch (id)
            {
                case "SYMBOL_TIME":
                    return DTConverter.TradeTime(t.time);
                case "SYMBOL_TPRICE":
                    int mult = Multiplier(key);
                    return ((double)t.tprice / mult).ToString(mult == 10000 ? "f4" : "f2");
                case "SYMBOL_VOLUME":
                    return t.qty + "";
                case "SYMBOL_OI":
                    return t.oi + "";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Copies of the key's trades from row start on; null when the key is not held. In the "TL"
        /// intraday mode a chart reads a trade's time as its history files hold it, in seconds from
        /// 06:00 of its day (RTD adds the day and the six hours back), so the copies carry it so.
        /// </summary>
        public static List<TickData> GetTickData(string key, int start)
        {
            bool tl = FeatureMaster.Intradayfolder != "TLN";
            lock (Ticks)
            {
                List<TickData> ticks;
                if (!Ticks.TryGetValue(key, out ticks)) return null;
                return ticks.Skip(start).Select(t => tl
                    ? new TickData(t.time - t.time / 86400 * 86400 - 21600, t.tprice, t.qty, t.oi, t.time / 86400)
                    : new TickData(t.time, t.tprice, t.qty, t.oi, t.tdate)).ToList();
            }
        }

        private static int Multiplier(string key)
        {
            int token;
            return int.TryParse(key, out token) && Symbols.Symbols.Segment(token) == (int)Core.Helper.Segment.NSECUR ? 10000 : 100;
        }

        /// <summary>
        /// Takes the stream's trades of a held key beyond those held; true when there were any.
        /// </summary>
        private static bool Query(string key)
        {
            lock (Ticks)
            {
                List<TickData> ticks;
                if (!Ticks.TryGetValue(key, out ticks)) return false;
                int token;
                bool isToken = int.TryParse(key, out token);
                int count = isToken ? global::Data.Trades.Count(token) : global::Data.Index.ICount(key);
                int held = ticks.Count;
                int mult = Multiplier(key);
                for (int i = held; i < count; i++)
                {
                    // Data.Trades counts rows from 1, Data.Index from 0.
                    string time = isToken ? global::Data.Trades.Value(token, i + 1, "SYMBOL_TIME") : global::Data.Index.ITime(i, key);
                    string price = isToken ? global::Data.Trades.Value(token, i + 1, "SYMBOL_TPRICE") : global::Data.Index.IPrice(i, key);
                    string qty = isToken ? global::Data.Trades.Value(token, i + 1, "SYMBOL_VOLUME") : "0";
                    TimeSpan tm;
                    double p;
                    int q;
                    TimeSpan.TryParse(time, out tm);
                    double.TryParse(price, out p);
                    int.TryParse(qty, out q);
                    // The stream's times read back as times of day; the day is the last trade date's.
                    int day = LoginManager.JDTime / 86400;
                    ticks.Add(new TickData(day * 86400 + (int)tm.TotalSeconds, (int)Math.Round(p * mult), q, 0, day));
                }
                return ticks.Count > held;
            }
        }

        private static void OnUpdateSts(object obj)
        {
            string key = obj + "";
            if (Query(key)) EventManager.Invoke("TickQuery", key);
        }

        private static void OnUpdateIndex(object obj)
        {
            List<string> names;
            lock (Ticks)
                names = Ticks.Keys.Where(k => !k.All(char.IsDigit)).ToList();
            foreach (var name in names)
                if (Query(name)) EventManager.Invoke("TickQuery", name);
        }
    }
}
