/*
 * Keeps a live market snapshot for every token in parallel arrays that share one slot number, and
 * computes option implied volatility from that snapshot. SymbolNo turns a token into a slot
 * through the lookup table `lut`. The byte-array readers decode a token and a field from a feed
 * buffer, and the int overloads take values that are already decoded; both kinds write the arrays.
 * Value reads a field back as text through the accessor table `ht`, keyed by field id. A caller
 * brackets a batch with BeginUpdate and EndUpdate, so that one batch-level message is posted only
 * if a setter marked the batch dirty.
 */
using System;
using AppLogs;
using System.Collections;
using System.IO.MemoryMappedFiles;
using Core;
using Symbols;

namespace Data
{
    /// <summary>
    /// Computes implied volatility for an option token from a spot price and the stored traded
    /// price, strike, time to maturity and option type.
    /// </summary>
    public class OptionVolatility
    {
        /// <summary>
        /// Being static readonly, this is read once when the type is first initialized, so later
        /// changes to the login rate are not seen here.
        /// </summary>
        private static readonly double Interestrate = LoginManager.InterestRate;
        /// <summary>
        /// Shared result of the last computation. The method returns it directly, so its value
        /// carries over between calls.
        /// </summary>
        public static double iv = 0;
        public static double GetOptionVolatity(int i, string spotprice)
        {
            try
            {
                double SpotPrice;
                double.TryParse(spotprice, out SpotPrice);
                // A spot price that is zero or unparsable skips the calculation, and the method
                // then returns whatever `iv` holds from an earlier call.
                if (SpotPrice != 0)
                {
                    string sp = Symbol.Value(i, "SYMBOL_TPRICE");
                    string tm = ImpliedVolatilityCalc.TimetoMatured(i);
                    // A time to maturity of "0" resets the shared result to 0 before returning.
                    if(tm.Equals("0"))
                    {
                        return iv = 0;
                    }
                    string sk = Symbol.Value(i, "StrikePrice");
                    string ot = Symbols.Symbols.OPType(i);
                    double tP;
                    double.TryParse(sp, out tP);
                    double TimetoMaturity;
                    double.TryParse(tm, out TimetoMaturity);
                    double StrikePrice;
                    double.TryParse(sk, out StrikePrice);
                    // The traded price stands in as the option's market price. Types starting with
                    // "C" select 0 and any other type selects 1; rate and time are passed as
                    // obtained, and the dividend argument is 0.
                    double Volatility = ImpliedVolatilityCalc.GetImpliedVolatility(SpotPrice, StrikePrice, Interestrate, TimetoMaturity, tP, 0, ot.StartsWith("C") ? 0 : 1);
                    iv = Volatility;
                    // Results above 0.001 are scaled by 100, so 0.25 is returned as 25. Values at
                    // or below 0.001 are returned unscaled.
                    if (iv != 0 && iv > 0.001)
                    {
                        iv = iv * 100;
                    }
                }
                return iv;
            }
            catch (Exception)
            {
                // On any exception this returns 0 but leaves `iv` as it was.
                return 0;
            }
        }
    }
    /// <summary>
    /// Stores per-token quote, trade and open-interest fields in arrays of length N indexed by
    /// slot. It also keeps per-field direction marks: '+', '-', '=' or ' '.
    /// </summary>
    public class Symbol
    {

        private static bool doUpdate = false;
        /// <summary>
        /// 3 &lt;&lt; 16 is 196608 slots. Slot 0 never gets a token of its own: it absorbs tokens
        /// that are out of range and tokens that arrive after the table is full.
        /// </summary>
        public static int N = (3 << 16);
        #region "Collections"

        private static Hashtable ht;

        /// <summary>
        /// Indexed directly by token (1 &lt;&lt; 23 entries). A zero entry means the token has no
        /// slot yet.
        /// </summary>
        private static int[] lut;
        private static int[] time;
        private static int[] price;
        private static int[] open;
        private static int[] high;
        private static int[] low;
        private static int[] close;
        private static int[] bp;
        private static int[] bq;
        private static int[] ap;
        private static int[] aq;
        private static int[] avg;
        private static int[] ahigh;
        private static int[] alow;

        private static int[] ncon;
        private static long[] bt;
        private static long[] at;
        private static long[] soi;
        private static long[] vol;
        private static long[] qty;
        private static long[] spoi;
        private static ulong[] tval;

        /// <summary>
        /// Highest slot handed out so far. The next new token gets synum + 1.
        /// </summary>
        private static int synum = 0;

        #endregion

        /// <summary>
        /// Direction marks: `tick` is set by PostTrades, and the four flash arrays are set by
        /// SetFlashData for bid price, bid qty, ask price and ask qty.
        /// </summary>
        private static char[] tick;
        private static char[] bpf;
        private static char[] apf;
        private static char[] bqf;
        private static char[] aqf;

        static Symbol()
        {
           
            Construct();
        }

        /// <summary>
        /// Wipes every stored value and the token-to-slot mapping, so that slot numbering starts
        /// again at 1. The arrays are cleared in place and not reallocated, so the accessors built
        /// in InitHt stay on the same arrays. It then posts the batch message and raises the
        /// previous-OI event.
        /// </summary>
        public static void Init()
        {
            synum = 0;
            Array.Clear(lut, 0, lut.Length);
            Array.Clear(time, 0, N);
            Array.Clear(price, 0, N);
            Array.Clear(qty, 0, N);
            Array.Clear(open, 0, N);
            Array.Clear(high, 0, N);
            Array.Clear(low, 0, N);
            Array.Clear(close, 0, N);
            Array.Clear(bp, 0, N);
            Array.Clear(bq, 0, N);
            Array.Clear(ap, 0, N);
            Array.Clear(aq, 0, N);
            Array.Clear(avg, 0, N);
            Array.Clear(vol, 0, N);
            Array.Clear(bt, 0, N);
            Array.Clear(at, 0, N);
            Array.Clear(soi, 0, N);
            Array.Clear(spoi, 0, N);
            Array.Clear(ncon, 0, N);
            Array.Clear(tval, 0, N);
            Array.Clear(tick, 0, N);
            Array.Clear(bpf, 0, N);
            Array.Clear(apf, 0, N);
            Array.Clear(bqf, 0, N);
            Array.Clear(aqf, 0, N);
            Array.Clear(ahigh, 0, N);
            Array.Clear(alow, 0, N);
            Core.UpCalls.Post(1, 0);
            Core.EventManager.Invoke("OnUpdatePrevOI");
        }

        /// <summary>
        /// Allocates every array once, in the static constructor. Init only clears them afterwards.
        /// </summary>
        static void Construct()
        {
            synum = 0; // to get things cleared

            // Sized by token value rather than by N, so that a token can be used as an index.
            // SymbolNo rejects tokens outside 0 to (1 << 23) - 1.
            lut = new int[(1 << 23)];

            ht = new Hashtable();

            time = new int[N];
            price = new int[N]; // ltp
            qty = new long[N]; // ltq
            open = new int[N];
            high = new int[N];
            low = new int[N];
            close = new int[N];
            bp = new int[N];
            bq = new int[N];
            ap = new int[N];
            aq = new int[N];
            avg = new int[N];
            vol = new long[N];
            bt = new long[N];
            at = new long[N];
            soi = new long[N];
            spoi = new long[N];
            ncon = new int[N];
            tval = new ulong[N];
            tick = new char[N];
            bpf = new char[N];
            apf = new char[N];
            bqf = new char[N];
            aqf = new char[N];
            ahigh = new int[N];
            alow = new int[N];

            InitHt();
        }

        /// <summary>
        /// Maps each field id to an accessor built over the matching array. Change ids pair the
        /// current array with a reference array, for example traded price with close and OI with
        /// previous OI.
        /// </summary>
        static void InitHt()
        {
            ht.Clear();
            ht.Add("SYMBOL_TIME", new ATime(time));
            ht.Add("SYMBOL_TPRICE", new APrice(price));
            ht.Add("SYMBOL_VOLUME", new AVolOi4(qty));
            ht.Add("SYMBOL_OPEN", new APrice(open));
            ht.Add("SYMBOL_HIGH", new APrice(high));
            ht.Add("SYMBOL_LOW", new APrice(low));
            ht.Add("SYMBOL_CLOSE", new APrice(close));
            ht.Add("SYMBOL_BID", new APrice(bp));
            ht.Add("SYMBOL_BIDQTY", new AQty4(bq));
            ht.Add("SYMBOL_ASK", new APrice(ap));
            ht.Add("SYMBOL_ASKQTY", new AQty4(aq));
            ht.Add("SYMBOL_AVG", new APrice(avg));
            ht.Add("SYMBOL_TOTVOL", new AVolOi4(vol));
            ht.Add("SYMBOL_TOTBID", new AQty8(bt));
            ht.Add("SYMBOL_TOTASK", new AQty8(at));
            ht.Add("SYMBOL_CHANGE", new AChange(price, close));
            ht.Add("SYMBOL_CHANGEPC", new AChangePC(price, close));
            ht.Add("SYMBOL_TICK", new ATick(tick));
            ht.Add("SYMBOL_OI", new AVolOi4(soi));
            ht.Add("SYMBOL_TOTVAL", new ALPrice(tval));
            ht.Add("NO_CONTRACT", new AQty4(ncon));
            ht.Add("SYMBOL_BPF", new AFlash(bpf));
            ht.Add("SYMBOL_BQF", new AFlash(bqf));
            ht.Add("SYMBOL_APF", new AFlash(apf));
            ht.Add("SYMBOL_AQF", new AFlash(aqf));
            ht.Add("SYMBOL_PREVOI", new AVolOi4(spoi));
            ht.Add("SYMBOL_CHANGEPCOI", new AChangevolPC(soi, spoi));
            ht.Add("SYMBOL_CHANGEOI", new AChangeVol(soi, spoi));
            ht.Add("SYMBOL_ATHIGH", new APrice(ahigh));
            ht.Add("SYMBOL_ATLOW", new APrice(alow));
        }


        /// <summary>
        /// Stores a previous-day open interest. The unsigned value is widened to long.
        /// </summary>
        public static void UpdatePrevOI(int tok, uint val)
        {
            int s = SymbolNo(tok);
            spoi[s] = (long)val;
        }

        /// <summary>
        /// Returns a token's slot and assigns the next free slot on first sight. Every reader and
        /// writer calls it, so even a plain lookup of a new token uses up a slot.
        /// </summary>
        public static int SymbolNo(int token)
        {
            // Negative tokens, or tokens beyond the lookup table, share slot 0 and are never
            // recorded in `lut`.
            if (token < 0 || token >= lut.Length)
                return 0;
            int sy = lut[token];
            if (sy == 0)
            {
                // With N = 196608 the last slot assigned is 196607. After that, new tokens fall
                // back to slot 0 and stay unmapped, so each later call for them checks again.
                if (synum + 1 >= N)
                    return 0;
                lut[token] = sy = synum + 1;
                synum = sy;
            }
            return sy;
        }

        /// <summary>
        /// Returns a field as text: through the accessor when the id is in `ht`, otherwise from the
        /// symbol master.
        /// </summary>
        public static string Value(int token, string id)
        {
            AValue a = null;
            int n = 0;
            n = SymbolNo(token);
            a = ht[id] as AValue;
            if (a != null)
            {
                // Only SYMBOL_CHANGEOI uses the three-argument accessor overload, with 1 as the
                // extra argument.
                if(id != "SYMBOL_CHANGEOI")
                    return a.Value(n, token);
                else
                    return a.Value(n, token, 1);
            }
            // Ids without an accessor, such as "StrikePrice" used by OptionVolatility, go to the
            // symbol master. The slot has still been assigned above.
            return Symbols.Symbols.Info(token, id);
        }

        /// <summary>
        /// Decodes a token and its open price from a byte array and stores the price.
        /// </summary>
        /// <param name="d">The byte array containing the symbol information.</param>
        /// <param name="p">The index in `d` of the first byte to process.</param>
        /// <param name="tk">The token variable to update with the decoded value.</param>
        /// <remarks>
        /// This method decodes the token and the open price from the provided byte array and posts a message to the `Core.UpCalls` object.
        /// </remarks>
        public static int SymbolOpen(byte[] d, int p, int tk)
        {
            // The incoming `tk` is only a seed for the ref decode. The token actually used is the
            // one read from `d`, and the decoders return the index just past each value.
            p = Utils.DecQty(d, p, ref tk);
            int t = SymbolNo(tk);
            p = Utils.DecPrice(d, p, open, t);
            doUpdate = true;
            try
            {
                Core.UpCalls.Post(8, tk);
            }
            catch (Exception ex)
            {

                Logs.Write(ex);
            }

            return p;
        }

        /// <summary>
        /// Writes an already decoded open price and always posts code 8 with the token.
        /// </summary>
        public static void SymbolOpen(int tk, int oprice)
        {
            int t = SymbolNo(tk);

            open[t] = oprice;
            doUpdate = true;
            try
            {
                Core.UpCalls.Post(8, tk);
            }
            catch (Exception ex)
            {

                Logs.Write(ex);
            }
        }

       /// <summary>
       /// Unlike the byte-array version, this posts code 16 even when no earlier all-time high was
       /// stored.
       /// </summary>
       public static void AllTimeSymbolHigh(int tk, int althigh)
        {
            int t = SymbolNo(tk);
            ahigh[t] = althigh;
            doUpdate = true;
            try
            {
                Core.UpCalls.Post(16, tk);
            }
            catch (Exception ex)
            {

                Logs.Write(ex);
            }
        }

        public static void AllTimeSymbolLow(int tk, int atlow)
        {
            int t = SymbolNo(tk);
            alow[t] = atlow;
            doUpdate = true;
            try
            {
                Core.UpCalls.Post(17, tk);
            }
            catch (Exception ex)
            {

                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Decodes a token and a high price. Code 7 is posted only if an earlier high was nonzero,
        /// so the first high stored for a slot is silent apart from the batch flag.
        /// </summary>
        public static int SymbolHigh(byte[] d, int p, int tk)
        {
            p = Utils.DecQty(d, p, ref tk);
            int t = SymbolNo(tk);
            int oldhigh = high[t];
            p = Utils.DecPrice(d, p, high, t);
            doUpdate = true;
            try
            {
                if (oldhigh != 0)
                {
                    Core.UpCalls.Post(7, tk);
                }
            }
            catch (Exception ex)
            {

                Logs.Write(ex);
            }

            return p;
        }

        /// <summary>
        /// Returns without marking the batch when the new high equals the stored one, so repeated
        /// values post nothing.
        /// </summary>
        public static void SymbolHigh(int tk, int hprice)
        {
            int t = SymbolNo(tk);
            int oldhigh = high[t];

            if (hprice == oldhigh)
                return;

            high[t] = hprice;
            doUpdate = true;
            try
            {
                if (oldhigh != 0)
                {
                    Core.UpCalls.Post(7, tk);
                }
            }
            catch (Exception ex)
            {

                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Same pattern as SymbolHigh, for the all-time high, with code 16.
        /// </summary>
        public static int AllTimeSymbolHigh(byte[] d, int p, int tk)
        {
            p = Utils.DecQty(d, p, ref tk);
            int t = SymbolNo(tk);
            int oldhigh = ahigh[t];
            p = Utils.DecPrice(d, p, ahigh, t);
            doUpdate = true;
            try
            {
                if (oldhigh != 0)
                {
                    Core.UpCalls.Post(16, tk);
                }
            }
            catch (Exception ex)
            {

                Logs.Write(ex);
            }

            return p;
        }
        /// <summary>
        /// Same pattern for the day low with code 6. The batch flag is raised after the post, not
        /// before it.
        /// </summary>
        public static int SymbolLow(byte[] d, int p, int tk)
        {
            p = Utils.DecQty(d, p, ref tk);
            int t = SymbolNo(tk);
            int oldlow = low[t];
            p = Utils.DecPrice(d, p, low, t);

            try
            {
                if (oldlow != 0)
                {
                    Core.UpCalls.Post(6, tk);
                }
            }
            catch (Exception ex)
            {

                Logs.Write(ex);
            }

            doUpdate = true;
            return p;
        }

        /// <summary>
        /// An unchanged low returns early, and the first low stored for a slot posts no code 6.
        /// </summary>
        public static void SymbolLow(int tk, int lprice)
        {
            int t = SymbolNo(tk);
            int oldlow = low[t];
            if (lprice == oldlow)
                return;

            low[t] = lprice;
            try
            {
                if (oldlow != 0)
                {
                    Core.UpCalls.Post(6, tk);
                }
            }
            catch (Exception ex)
            {

                Logs.Write(ex);
            }

            doUpdate = true;
        }

        public static int AllTimeSymbolLow(byte[] d, int p, int tk)
        {
            p = Utils.DecQty(d, p, ref tk);
            int t = SymbolNo(tk);
            int oldlow = alow[t];
            p = Utils.DecPrice(d, p, alow, t);

            try
            {
                if (oldlow != 0)
                {
                    Core.UpCalls.Post(17, tk);
                }
            }
            catch (Exception ex)
            {

                Logs.Write(ex);
            }

            doUpdate = true;
            return p;
        }

        /// <summary>
        /// Close is stored without any post of its own. PostTrades uses it as the reference price
        /// when no trade has been stored yet.
        /// </summary>
        public static int SymbolClose(byte[] d, int p, int tk)
        {
            p = Utils.DecQty(d, p, ref tk);
            int t = SymbolNo(tk);
            p = Utils.DecPrice(d, p, close, t);
            doUpdate = true;
            return p;
        }

        public static void SymbolClose(int tk, int clprice)
        {
            int t = SymbolNo(tk);
            close[t] = clprice;
            doUpdate = true;
        }

        /// <summary>
        /// Calling this for a token never seen before assigns it a slot and returns 0.
        /// </summary>
        public static int GetSymbolClose(int tk)
        {
            int t = SymbolNo(tk);
            return close[t];
        }

        /// <summary>
        /// Decodes open interest with the price decoder into the long array `soi`, then posts code
        /// 15.
        /// </summary>
        public static int SymbolOI(byte[] d, int p, int tk)
        {
            p = Utils.DecQty(d, p, ref tk);
            int t = SymbolNo(tk);
            p = Utils.DecPrice(d, p, soi, t);
            try
            {
                Core.UpCalls.Post(15, tk);
            }
            catch (Exception ex)
            {

                Logs.Write(ex);
            }

            doUpdate = true;
            return p;
        }

        public static void SymbolOI(int tk, uint oi)
        {
            int t = SymbolNo(tk);
            soi[t] = (long)oi;
            try
            {
                Core.UpCalls.Post(15, tk);
            }
            catch (Exception ex)
            {

                Logs.Write(ex);
            }

            doUpdate = true;
        }

        /// <summary>
        /// Decodes bid price, bid qty, ask price and ask qty in that order. Each old value is kept
        /// so SetFlashData can mark its direction. For example, a bid moving from 100 to 105 sets
        /// `bpf` to '+'.
        /// </summary>
        public static int SymbolBest(byte[] d, int p, int tk)
        {
            p = Utils.DecQty(d, p, ref tk);
            int t = SymbolNo(tk);

            int oldprice = bp[t];
            p = Utils.DecPrice(d, p, bp, t);
            SetFlashData(oldprice, bp[t], bpf, t);

            int oldqty = bq[t];
            p = Utils.DecQty(d, p, bq, t);
            SetFlashData(oldqty, bq[t], bqf, t);

            oldprice = ap[t];
            p = Utils.DecPrice(d, p, ap, t);
            SetFlashData(oldprice, ap[t], apf, t);

            oldqty = aq[t];
            p = Utils.DecQty(d, p, aq, t);
            SetFlashData(oldqty, aq[t], aqf, t);

            try
            {
                Core.UpCalls.Post(5, tk);
            }
            catch (Exception ex)
            {

                Logs.Write(ex);
            }

            doUpdate = true;
            return p;
        }

        /// <summary>
        /// Prices are always written. A negative quantity leaves the stored quantity as it was, so
        /// its mark becomes '=' when that quantity was positive.
        /// </summary>
        public static void SymbolBest(int tk, int bidpr, int bidq, int askpr, int askq)
        {
            int t = SymbolNo(tk);

            int oldprice = bp[t];
            bp[t] = bidpr;
            SetFlashData(oldprice, bp[t], bpf, t);

            int oldqty = bq[t];
            if (bidq >= 0)
                bq[t] = bidq;
            SetFlashData(oldqty, bq[t], bqf, t);

            oldprice = ap[t];
            ap[t] = askpr;
            SetFlashData(oldprice, ap[t], apf, t);

            oldqty = aq[t];
            if (askq >= 0)
                aq[t] = askq;
            SetFlashData(oldqty, aq[t], aqf, t);

            try
            {
                Core.UpCalls.Post(5, tk);
            }
            catch (Exception ex)
            {

                Logs.Write(ex);
            }

            doUpdate = true;
        }

        /// <summary>
        /// Same as SymbolBest, but it also overwrites the bid and ask totals unconditionally.
        /// </summary>
        public static void SymbolBestwithTotal(int tk, int bidpr, int bidq, int askpr, int askq, long bidTotal, long askTotal)
        {
            int t = SymbolNo(tk);

            int oldprice = bp[t];
            bp[t] = bidpr;
            SetFlashData(oldprice, bp[t], bpf, t);

            int oldqty = bq[t];
            if (bidq >= 0)
                bq[t] = bidq;
            SetFlashData(oldqty, bq[t], bqf, t);

            oldprice = ap[t];
            ap[t] = askpr;
            SetFlashData(oldprice, ap[t], apf, t);

            oldqty = aq[t];
            if (askq >= 0)
                aq[t] = askq;
            SetFlashData(oldqty, aq[t], aqf, t);

            bt[t] = bidTotal;
            at[t] = askTotal;

            try
            {
                Core.UpCalls.Post(5, tk);
            }
            catch (Exception ex)
            {

                Logs.Write(ex);
            }

            doUpdate = true;
        }

        /// <summary>
        /// Decodes the same four fields as SymbolBest but leaves the flash marks as they were.
        /// </summary>
        public static int SymbolBestX(byte[] d, int p, int tk)
        {
            p = Utils.DecQty(d, p, ref tk);
            int t = SymbolNo(tk);
            p = Utils.DecPrice(d, p, bp, t);
            p = Utils.DecQty(d, p, bq, t);
            p = Utils.DecPrice(d, p, ap, t);
            p = Utils.DecQty(d, p, aq, t);
            try
            {
                Core.UpCalls.Post(5, tk);
            }
            catch (Exception ex)
            {

                Logs.Write(ex);
            }

            doUpdate = true;
            return p;
        }

        /// <summary>
        /// Unlike the other byte readers, this reads no token: `tk` comes from the caller, and `p`
        /// must already point at the bid price.
        /// </summary>
        public static int SymbolBestLEC(byte[] d, int p, int tk)
        {
            int t = SymbolNo(tk);
            p = Utils.DecPrice(d, p, bp, t);
            p = Utils.DecQty(d, p, bq, t);
            p = Utils.DecPrice(d, p, ap, t);
            p = Utils.DecQty(d, p, aq, t);
            try
            {
                Core.UpCalls.Post(5, tk);
            }
            catch (Exception ex)
            {

                Logs.Write(ex);
            }

            doUpdate = true;
            return p;
        }


        
        /// <summary>
        /// Marks are computed against the stored values before they are overwritten. Quantities are
        /// written even when negative, and the totals only when `q` is true.
        /// </summary>
        public static void SymbolBestTB(int tk, int bb, int bbq, int aa, int aaq, long bbt, long aat, bool q)
        {
            int t = SymbolNo(tk);

            SetFlashData(bp[t], bb, bpf, t);
            bp[t] = bb;

            SetFlashData(bq[t], bbq, bqf, t);
            bq[t] = bbq;

            SetFlashData(ap[t], aa, apf, t);
            ap[t] = aa;

            SetFlashData(aq[t], aaq, aqf, t);
            aq[t] = aaq;

            if (q)
            {
                bt[t] = bbt;
                at[t] = aat;
            }

            try
            {
                Core.UpCalls.Post(5, tk);
            }
            catch (Exception ex)
            {

                Logs.Write(ex);
            }

            doUpdate = true;
        }
        /// <summary>
        /// Updates the totals only. It neither posts nor marks the batch, so on its own it triggers
        /// no EndUpdate message.
        /// </summary>
        public static void SymbolBATotal(int tk, long btot, long atot)
        {
            int t = SymbolNo(tk);

            bt[t] = btot;
            at[t] = atot;

        }


        /// <summary>
        /// MBP passes level-0 depth here. It posts code 5 but never raises `doUpdate`, so only
        /// other setters in the same batch cause EndUpdate to post.
        /// </summary>
        public static void SymbolBestLEC(int tk, int bprice, int bqty, int aprice, int aqty)
        {
            int t = SymbolNo(tk);

            SetFlashData(bp[t], bprice, bpf, t);
            bp[t] = bprice;

            SetFlashData(bq[t], bqty, bqf, t);
            bq[t] = bqty;

            SetFlashData(ap[t], aprice, apf, t);
            ap[t] = aprice;

            SetFlashData(aq[t], aqty, aqf, t);
            aq[t] = aqty;

            try
            {
                Core.UpCalls.Post(5, tk);
            }
            catch (Exception ex)
            {

                Logs.Write(ex);
            }
        }

        /// <summary>
        /// True only when the given total volume is strictly greater than the stored one: stored
        /// 500 with 500 gives false.
        /// </summary>
        public static bool CheckTVOL(int tk, int tvol)
        {
            int t = SymbolNo(tk);
            return (tvol > vol[t]);
        }


        /// <summary>
        /// Records a trade: its time, price, quantity and total volume, the tick direction, the
        /// traded value and the contract count.
        /// </summary>
        public static void PostTrades(int token, int ttime, int tprice, int tqty, uint tvol)
        {
            int snum = SymbolNo(token);

            time[snum] = ttime;
            // The reference is the last traded price, or the close when no trade has been stored.
            // When the new price equals a nonzero reference, `tick` keeps its previous mark.
            int bp = (price[snum] == 0) ? close[snum] : price[snum];
            if (bp == 0)
                tick[snum] = '=';
            else if (tprice > bp)
                tick[snum] = '+';
            else if (tprice < bp)
                tick[snum] = '-';
            price[snum] = tprice;
            qty[snum] = (uint)tqty;
            vol[snum] = tvol;
            double cl = Symbols.Symbols.CommodityMultiplier(token);
            // Tokens whose OPType is not "XX" take the strike and segment multiplier into the
            // value. Both value formulas use the stored `avg`, not this trade's price.
            if (Symbols.Symbols.OPType(token) != "XX")
            {
                float sp;
                float.TryParse(Symbols.Symbols.StrikePrice(token), out sp);
                float slm = Symbols.Symbols.SegmentMultiplier(token);
                tval[snum] = (ulong)((avg[snum] / slm + sp) * tvol * slm);
            }
            else
            {
                // Equals avg × tvol × multiplier computed through float: avg 25000, tvol 10 and
                // multiplier 1 give 25000 / 1000 × 10 × 1 × 1000 = 250000.
                tval[snum] = (ulong)(avg[snum] / 1000.0f * tvol * cl * 1000.0);
            }

            // The count is reset on every trade and recomputed only for series "XX": tvol 750 with
            // lot 75 gives 10. A lot that is zero or unparsable leaves it 0.
            ncon[snum] = 0;
            
            if (Symbols.Symbols.Series(token) == "XX")
            {
                int k;
                int.TryParse(Symbols.Symbols.MktLot(token), out k);
                if (k != 0)
                    ncon[snum] = (int)(tvol / k);
            }
            doUpdate = true;
        }

        /// <summary>
        /// Sets the mark by comparing previous `pp` with current `cp`. A previous value of zero or
        /// less gives ' ', so the first quote for a slot never shows a direction.
        /// </summary>
        static void SetFlashData(int pp, int cp, char[] fl, int snum)
        {
            if (pp <= 0)
                fl[snum] = ' ';
            else
            {
                if (cp > pp)
                    fl[snum] = '+';
                else if (cp < pp)
                    fl[snum] = '-';
                else
                    fl[snum] = '=';
            }
        }

        /// <summary>
        /// Starts a batch by clearing the dirty flag that the setters raise.
        /// </summary>
        public static void BeginUpdate()
        {
            doUpdate = false;
        }

        /// <summary>
        /// Posts code 1 once per batch if any setter raised the flag. The flag is then cleared even
        /// if posting threw.
        /// </summary>
        public static void EndUpdate()
        {
            try
            {
                if (doUpdate)
                {
                     Core.UpCalls.Post(1, 0);
                }
            }
            catch (Exception ex)
            {

                Logs.Write(ex);
            }

            doUpdate = false;
        }

        /// <summary>
        /// Decodes the average price only. Unlike the int overload, it never fills in the traded
        /// value.
        /// </summary>
        public static int SymbolAvg(byte[] d, int p, int tk)
        {
            p = Utils.DecQty(d, p, ref tk);
            int t = SymbolNo(tk);
            p = Utils.DecPrice(d, p, avg, t);
            doUpdate = true;
            return p;
        }

        /// <summary>
        /// When no traded value is stored yet and volume is positive, it derives the value from the
        /// new average as PostTrades does for non-options, using the commodity multiplier.
        /// </summary>
        public static void SymbolAvg(int tk, int avgpr)
        {
            int t = SymbolNo(tk);
            avg[t] = avgpr;
            if (tval[t] <= 0 && vol[t] > 0)
            {
                var spli = Symbols.Symbols.CommodityMultiplier(tk);
                tval[t] = (ulong)(avg[t] / 1000.0f * vol[t] * spli * 1000.0);
            }
            doUpdate = true;
        }
    }
}
