/*
 * Records trades in parallel arrays indexed by slot from 1 upward, with a display order in _ts and
 * a per-symbol slot list in _sts, whose counts are in _stc. Each update method decodes or receives
 * one trade, appends it at _nts + 1, indexes it for its symbol, forwards it to Symbol.PostTrades
 * and posts codes 4 and 5. Value serves stored fields as strings by row. BeginUpdate and EndUpdate
 * bracket a batch so that code 3 is posted once.
 */
using System;
using System.Collections;
using AppLogs;
using Symbols;
using Core;

namespace Data
{
    public class Trades
    {
        /// <summary>
        /// Capacity of every per-trade array; the append paths never write slot 0, so at most N-1
        /// trades fit, and the next append indexes out of range and throws.
        /// </summary>
        private const int N = 6291456; 
        private static bool _doUpdate;
        private static int _nts;
        private static Hashtable _ht;
        private static int[] _time, _price, _qty;
        private static ulong[] _tval;
        /// <summary>
        /// Holds '+', '-' or '=' per slot, from comparing the trade's price with the same symbol's
        /// previous trade.
        /// </summary>
        private static readonly char[] Tvaltick = new char[N];
        private static float[] _chgpc;
        private static int[] _sym;
        /// <summary>
        /// Display order: _ts[row] is the slot shown at that row. It is the identity unless Sort
        /// reorders it.
        /// </summary>
        private static int[] _ts;

        /// <summary>
        /// _sts[s] holds the slots of symbol number s at indexes 1 to _stc[s], in arrival order;
        /// PostSTS grows each list in steps of 100.
        /// </summary>
        private static int[] _stc;
        private static int[][] _sts;
        
        /// <summary>
        /// Runs once, on first use of the class; if an allocation fails, the error is logged, the
        /// user is told to restart and the process exits.
        /// </summary>
        static Trades()
        {
            try
            {
                Construct();
            }
            catch (OutOfMemoryException oEx)
            {
                Logs.Error(oEx);
                ConfirmBox.Show("Out of Memory Exception has been thrown when allocating memory for trades...\r\n, Press OK and start the application again...");
                System.Windows.Forms.Application.Exit();
                Environment.Exit(0);
            }
        }

        private static void Construct()
        {
            _ht = new Hashtable();
            _time = new int[N];
            _price = new int[N];
            _qty = new int[N];
            _chgpc = new float[N];
            _sym = new int[N];
            _ts = new int[N];

            _stc = new int[Symbol.N];
            _sts = new int[Symbol.N][];

            _nts = 0;
            _tval = new ulong[N];
            Dstruct();
        }

        /// <summary>
        /// Clears in place rather than reallocating, so the arrays passed to the column wrappers in
        /// Dstruct stay the ones being filled. Per-symbol lists become null, and PostSTS rebuilds
        /// them.
        /// </summary>
        public static void Init()
        {
            Array.Clear(_time, 0, N);
            Array.Clear(_price, 0, N);
            Array.Clear(_qty, 0, N);
            Array.Clear(_chgpc, 0, N);
            Array.Clear(_sym, 0, N);
            Array.Clear(_ts, 0, N);

            Array.Clear(_stc, 0, Symbol.N);
            Array.Clear(_sts, 0, Symbol.N);

            Array.Clear(_tval, 0, N);

            _nts = 0;
            UpCalls.Post(3, 0);
        }

        private static void Dstruct()
        {
            _ht.Clear();
            _ht.Add("SYMBOL_ID", new AName(_sym));
            _ht.Add("SYMBOL_TIME", new ATime(_time));
            _ht.Add("SYMBOL_TPRICE", new APrice(_price));
            _ht.Add("SYMBOL_VOLUME", new AQty4(_qty));
            _ht.Add("SYMBOL_TOTVAL", new ALPrice(_tval));    
        }
      
        /// <summary>
        /// row is a display position, mapped through _ts to a slot. Three ids are served directly;
        /// others go through the wrapper registered in Dstruct, and an unknown id yields "0".
        /// </summary>
        public static string Value(int row, string id)
        {
            var r = _ts[row];
            switch (id)
            {
                case "SYMBOL_TK":
                    { 
                        return _sym[r] + ""; 
                    }
                case "SYMBOL_CHANGEPC":
                    {
                        return _chgpc[r].ToString("N2") ?? "";
                    }
                case "SYMBOL_TICK":
                    {
                        return Tvaltick[r].ToString() ?? "";
                    }
                default:
                    { 
                        var av = _ht[id] as AValue;
                        return av != null ? av.Value(r, _sym[r]) : "0"; 
                    }
            }
        }

        /// <summary>
        /// row indexes the symbol's own list, whose entries start at 1. A token with no symbol
        /// number, a symbol with no trades, or an unknown id yields an empty string.
        /// </summary>
        public static string Value(int token, int row, string id)
        {
            int s = Symbol.SymbolNo(token);
            string ss;

            if (s < 1)
            {
                ss = "";
                return ss;
            }

            int[] ts = _sts[s];
            if (ts == null)
            {
                ss = "";
                return ss;
            }

            int r = ts[row];
            var av = _ht[id] as AValue;
            ss = av != null ? av.Value(r, token) : "";
            return ss;
        }

        public static int Count()
        {
            return _nts;
        }

        public static int Count(int token)
        {
            var sym = Symbol.SymbolNo(token);
            return sym >= 1 ? _stc[sym] : 0;
        }

        /// <summary>
        /// Appends without sorting, so display order stays arrival order. Change percent is (tp -
        /// close) / close * 100: price 10500 against close 10000 gives 5. A close of 0 gives an
        /// infinite or NaN float, not an exception.
        /// </summary>
        public static void UpdateTradesTB(int tk, int tm, int tp, int q, int ap, int v)
        {
            int i = _nts + 1;
            _sym[i] = tk;
            _time[i] = tm;
            _price[i] = tp;
            _qty[i] = q;
            _nts = i;
            _ts[i] = i;
            PostSTS(tk, i);
            int ibp = Symbol.GetSymbolClose(tk);
            _chgpc[i] = ((tp - ibp) / (float)ibp) * 100.0f;
            Symbol.PostTrades(tk, _time[i], _price[i], _qty[i], (uint)v);
            try
            {
                UpCalls.Post(4, tk);
                UpCalls.Post(5, tk);
            }
            catch (Exception oEx)
            {
                Logs.Write(oEx, "Trades Update Event");
            }

            _doUpdate = true;
        }

        /// <summary>
        /// Reads a 2-byte time, a price, a quantity, a second price and a volume, in that order,
        /// and returns the position after them. Change percent, tick and trade value are not set on
        /// this path.
        /// </summary>
        public static int UpdateTradesLEC(byte[] d, int p, int tk)
        {
            int i = _nts + 1;
            _sym[i] = tk;
            int tm = 0, tp = 0, q = 0, ap = 0, v = 0;
            p = Utils.Dec2(d, p, ref tm);
            p = Utils.DecPrice(d, p, ref tp);
            p = Utils.DecQty(d, p, ref q);
            p = Utils.DecPrice(d, p, ref ap);
            p = Utils.DecQty(d, p, ref v);
            _time[i] = tm;
            _price[i] = tp;
            _qty[i] = q;
            int vol = v;
            _nts = i;
            _ts[i] = i;
            // Sort reads _ts[_nts], so it must come after _nts and _ts[i] point at the new slot.
            Sort();
            PostSTS(tk, i);
            Symbol.PostTrades(tk, _time[i], _price[i], _qty[i], (uint)vol);
            try
            {
                UpCalls.Post(4, tk);
                UpCalls.Post(5, tk);
            }
            catch (Exception oEx)
            {
                Logs.Write(oEx, "Trades Update Event");
            }

            _doUpdate = true;
            return p;
        }

        public static int UpdateTrades(byte[] d, int p, int tk)
        {
            int ap = 0;
            int tm = 0, tp = 0, q = 0;
            // The tk passed in is replaced by the token read from the message.
            p = Utils.DecQty(d, p, ref tk);
            p = Utils.Dec2(d, p, ref tm);
            p = Utils.DecPrice(d, p, ref tp);
            p = Utils.DecQty(d, p, ref q);
            p = Utils.DecQty(d, p, ref ap);

            int i = _nts + 1;
            _sym[i] = tk;
            _time[i] = tm;
            _price[i] = tp;
            _qty[i] = q;
            var multiplier = Symbols.Symbols.CommodityMultiplier(tk);
            // The divide and multiply by 1000 cancel, so the value is price × quantity ×
            // multiplier, computed in floating point and truncated: 250000 × 10 × 1 gives
            // 2,500,000.
            var tradeValue = (ulong)(tp / 1000f * q * multiplier * 1000);
            var s = Symbol.SymbolNo(tk);
            if (s > 0)
            {
                // The tick is decided before PostSTS adds this trade, so ss[_stc[s]] is still the
                // symbol's previous trade, and a symbol's first trade gets '='. With no symbol
                // number, the slot's tick is left as it was.
                var ss = _sts[s];
                if (ss != null)
                {
                    var prevtp = _price[ss[_stc[s]]];
                    if (tp > prevtp)
                        Tvaltick[i] = '+';
                    else if (tp < prevtp)
                        Tvaltick[i] = '-';
                    else
                        Tvaltick[i] = '=';
                }
                else
                    Tvaltick[i] = '=';
            }

            _tval[i] = tradeValue;
            _nts = i;
            _ts[i] = i;
            var ibp = Symbol.GetSymbolClose(tk);
            _chgpc[i] = ((tp - ibp)/(float) ibp)*100.0f;
            PostSTS(tk, i);
            Symbol.PostTrades(tk, _time[i], _price[i], _qty[i], (uint)ap);
            try
            {
                UpCalls.Post(4, tk);
                UpCalls.Post(5, tk);
            }
            catch (Exception oEx)
            {
                Logs.Write(oEx, "Trades Update Event");
            }

            _doUpdate = true;
            return p;
        }

        public static void UpdateTrades(int tk, int time, int price, int qty, int vol)
        {
            int i = _nts + 1;
            _sym[i] = tk;
            _time[i] = time;
            _qty[i] = qty;
            var s = Symbol.SymbolNo(tk);
            if (s > 0)
            {
                var ss = _sts[s];
                if (ss != null)
                {
                    var prevtp = _price[ss[_stc[s]]];
                    if (price > prevtp)
                        Tvaltick[i] = '+';
                    else if (price < prevtp)
                        Tvaltick[i] = '-';
                    else
                        Tvaltick[i] = '=';
                }
                else
                    Tvaltick[i] = '=';
            }
            // The tick above already used the unclamped price. Negative prices become 0 except in
            // segment 5.
            if (price < 0 && Symbols.Symbols.Segment(tk) != 5)
                price = 0;
            var multiplier = Symbols.Symbols.CommodityMultiplier(tk);
            var tradeValue = (ulong)(price/1000f * qty * multiplier * 1000);
            _price[i] = price;
            _tval[i] = tradeValue;
            _nts = i;
            _ts[i] = i;
            var ibp = Symbol.GetSymbolClose(tk);
            _chgpc[i] = ((price - ibp)/(float) ibp)*100.0f;
            PostSTS(tk, i);
            Symbol.PostTrades(tk, _time[i], _price[i], _qty[i], (uint)vol);
            try
            {
                UpCalls.Post(4, tk);
                UpCalls.Post(5, tk);
            }
            catch (Exception oEx)
            {
                Logs.Write(oEx, "Trades Update Event");
            }

            _doUpdate = true;
        }

        /// <summary>
        /// For a symbol's first trade there is no list (n = 0), so p = 1 allocates 100 entries and
        /// stores pos at index 1. When p reaches 100, the list is copied into 200 entries. Index 0
        /// stays unused, and tokens without a symbol number are not indexed.
        /// </summary>
        private static void PostSTS(int tk, int pos)
        {
            var s = Symbol.SymbolNo(tk);
            if (s < 1)
                return;
            var ss = _sts[s];
            var n = ss?.Length ?? 0;
            int p = _stc[s] + 1;
            if (p >= n)
            {
                var ssnw = new int[n + 100];
                ss?.CopyTo(ssnw, 0);
                ss = ssnw;
            }
            if (ss != null) ss[p] = pos;
            _sts[s] = ss;
            _stc[s] = p;
        }

        /// <summary>
        /// Moves the newest slot into time order by shifting later-timed rows up one. A tie stops
        /// the scan, so equal times keep arrival order. With times 100, 200 and 300 followed by
        /// 150, the 300 and 200 rows move up and 150 lands at row 2.
        /// </summary>
        private static void Sort()
        {
            int i = _nts;
            int j = _ts[i];
            int k;
            for (k = i - 1; k >= 1; k--)
            {
                var tmk = _ts[k];
                if (_time[tmk] <= _time[j])
                    break;
                _ts[k + 1] = _ts[k];
            }
            k++;
            _ts[k] = j;
        }

        /// <summary>
        /// The update methods set _doUpdate, so EndUpdate posts code 3 once only if a trade arrived
        /// after this call.
        /// </summary>
        public static void BeginUpdate()
        {
            _doUpdate = false;
        }

        public static void EndUpdate()
        {
            if (_doUpdate)
                UpCalls.Post(3, 0);
            _doUpdate = false;
        }
    }
}
