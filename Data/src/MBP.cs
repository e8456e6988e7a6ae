using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using WL;

namespace Data
{
    /// <summary>
    /// Five-level depth for at most N (4) tokens at once. Slot i owns rows i*5 to i*5+4 of each
    /// column array, and Used[i] counts the references to the token in Tk[i].
    /// </summary>
    public class MBP
    {
        private static bool _doUpdate = false;
        private const int N = 4;
        private static readonly int[] Uptime = new int[N];
        private static readonly int[] Tk = new int[N];
        private static readonly int[] Used = new int[N];

        // 5*4 rows
        private static readonly int[] Bprice = new int[5 * N];
        private static readonly int[] Bvol = new int[5 * N];
        private static readonly int[] Bord = new int[5 * N];
        private static readonly int[] Aprice = new int[5 * N];
        private static readonly int[] Avol = new int[5 * N];
        private static readonly int[] Aord = new int[5 * N];
        private static readonly object Locker = new object();

        private static readonly Hashtable Ht = new Hashtable();
        private static readonly List<int> Viewtoks = new List<int>();
        private static int _t;

        /// <summary>
        /// The keys here are the column ids that Value accepts. Any other id gives "0".
        /// </summary>
        static MBP()
        {
            Ht.Add("MBIDPRICE", new APrice(Bprice));
            Ht.Add("MBIDQTY", new AQty4(Bvol));
            Ht.Add("MBORD", new AQty4(Bord));
            Ht.Add("MASKPRICE", new APrice(Aprice));
            Ht.Add("MASKQTY", new AQty4(Avol));
            Ht.Add("MAORD", new AQty4(Aord));
        }

        /// <summary>
        /// Returns a string representation of a value associated with a token.
        /// </summary>
        /// <param name="token">The token to retrieve the value for.</param>
        /// <param name="row">The row of the value to retrieve.</param>
        /// <param name="id">The identifier of the value type to retrieve.</param>
        /// <returns>A string representation of the value.</returns>
        public static string Value(int token, int row, string id)
        {
            // Returns "0" for a token that has no slot, so callers cannot tell this apart from a
            // real zero value.
            int n = Find(token);
            if (n < 0)
            {
                return "0";
            }
            if (!(Ht[id] is AValue v))
            {
                return "0";
            }
            // The row is not range-checked. Callers pass 0 to 4. For example, slot 2 with row 3
            // reads index 13.
            return v.Value(n * 5 + row, token);
        }

        public static List<int> GetMBPTokens()
        {
            return Viewtoks;
        }

        /// <summary>
        /// Retrieves the last update time for a given token.
        /// </summary>
        /// <param name="token">The token to retrieve the update time for.</param>
        /// <returns>The update time in format "dd-MM-yy HH:mm:ss" or empty string if token not found.</returns>
        /// <remarks>
        /// This method uses the `Find` method to locate the token and retrieve its update time.
        /// </remarks>
        public static string LastUpdateTime(int token)
        {
            int n = Find(token);
            if (n < 0)
            {
                return "";
            }
            // Uptime holds the raw feed time from the depth message. It stays at its last value
            // after the slot is reused, because Clear does not reset it.
            return Core.DTConverter.ToDateTime(Uptime[n]).ToString("dd-MM-yy HH:mm:ss");
        }

        /// <summary>
        /// Returns the date of the last update for a given token.
        /// </summary>
        /// <param name="token">The token to check for updates.</param>
        /// <returns>A string representation of the date in the format "dd-MM-yy", or an empty string if the token is not found.</returns>
        /// <remarks>
        /// This method uses the `Find` method to locate the token and retrieves its last update time from the `Uptime` array.
        /// </remarks>
        public static string LastUpdateDate(int token)
        {
            int n = Find(token);
            if (n < 0)
            {
                return "";
            }
            return Core.DTConverter.ToDateTime(Uptime[n]).ToString("dd-MM-yy");
        }

        /// <summary>
        /// Clears data associated with a given position in various arrays.
        /// </summary>
        /// <param name="p">The position to clear data for.</param>
        /// <remarks>
        /// This method clears the five rows of the provided position in the `Bprice`, `Bvol`, `Bord`, `Aprice`, `Avol` and `Aord`
        /// arrays.
        /// <seealso cref="N">N</seealso>
        /// </remarks>
        static void Clear(int p)
        {
            // Turns a slot number into the index of its first row. For example, slot 3 starts at
            // index 15.
            p *= 5;
            const int x = 5;
            for (int i = 0; i < x; i++)
            {
                Bprice[p + i] = 0;
                Bvol[p + i] = 0;
                Bord[p + i] = 0;
                Aprice[p + i] = 0;
                Avol[p + i] = 0;
                Aord[p + i] = 0;
            }
        }

        /// <summary>
        /// Finds the index of a token in the subscription slots.
        /// </summary>
        /// <param name="token">The token to find the index for.</param>
        /// <returns>Index of the token or -1 if not found.</returns>
        static int Find(int token)
        {
            for (int i = 0; i < N; i++)
            {
                // A slot counts as live only while Used is non-zero. Tk can still hold a token
                // after its count drops.
                if ((Used[i] != 0) && (Tk[i] == token))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Adds a reference to a token, updating its usage count.
        /// </summary>
        /// <param name="token">The token to add a reference for.</param>
        /// <remarks>
        /// This method checks if the segment is subscribed and then searches for the token in the `Tk` array. If found, it increments
        /// the usage count for that entry. If not found, it assigns the token to a free entry and updates its usage count.
        /// It also adds the token to the `Viewtoks` list if not already present.
        /// <para>
        /// Usage counts are updated with interlocked operations.
        /// </para>
        /// </remarks>
        public static async void AddRef(int token)
        {
            // Tokens of unsubscribed segments are ignored, so no slot is taken and no request is
            // made.
            if (!Core.UC.SegmentSubscription(Symbols.Symbols.Segment(token)))
                return;
            int last = -1;
            for (int x = 0; x < N; x++)
            {
                // This check runs before the free-slot test, so a repeat AddRef only bumps the
                // count and never takes a second slot.
                if (Tk[x] == token)
                {
                    Interlocked.Increment(ref Used[x]);
                    return ;
                }
                // Takes the last free slot seen. If all four slots are in use, the token is
                // dropped silently.
                if (Used[x] == 0)
                {
                    last = x;
                }
            }
            if (last < 0)
            {
                return ;
            }
            Tk[last] = token;
            Interlocked.Increment(ref Used[last]);
            if (!Viewtoks.Contains(token))
            {
                Viewtoks.Add(token);
            }

            // This method is async void, so callers cannot await it or observe its exceptions.
            // Clear runs before both awaits, so depth decoded in between is kept.
            lock (Locker)
            {
                Clear(last);
            }
            List<int> mbpList = new List<int> { token };
             await DataParseSnap.AddMbpTokens(mbpList);
             await  DataParseSnap.BestAddTokens(mbpList);
        }

        /// <summary>
        /// Removes a token from the usage count and updates the view token.
        /// </summary>
        /// <param name="token">The token to remove.</param>
        /// <remarks>
        /// This method removes a token from the usage count and updates the `Viewtoks` list. If the token is not found, it returns.
        /// </remarks>
        public static async void ReleaseRef(int token)
        {
            // Token 0 marks an empty Tk entry, so it is never released.
            if (token == 0)
            {
                return;
            }
            for (int i = 0; i < N; i++)
            {
                if (Tk[i] == token)
                {
                    // The decrement must reach exactly zero before the slot is freed. An extra
                    // release leaves the count negative, and Find still treats that slot as live.
                    if (Interlocked.Decrement(ref Used[i]) == 0)
                    {
                        Tk[i] = 0;
                        if (Viewtoks.Contains(token))
                        {
                            Viewtoks.Remove(token);
                        }
                        List<int> mbpList = new List<int> { token };
                        await BList.RemoveMbpToken(mbpList);
                        await BList.RemoveViewToken(mbpList);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Generates a request string based on the `Used` and `Tk` arrays.
        /// </summary>
        /// <param name="sb">StringBuilder to append the generated request string to.</param>
        internal static void MkMBPReq(StringBuilder sb)
        {
            // Adds one MBPCmd entry per live slot, in the form "cmd,token;".
            for (int i = 0; i < N; i++)
            {
                if (Used[i] != 0)
                {
                    int tk = Tk[i];
                    sb.Append(Core.FeatureMaster.MBPCmd);
                    sb.Append("," + tk);
                    sb.Append(";");
                }
            }
            Console.WriteLine(sb);
        }

        /// <summary>
        /// Updates the five bid and ask levels of a token from a fixed-width byte array.
        /// </summary>
        /// <param name="d">Incoming byte array containing the depth data.</param>
        /// <param name="p">Index of the first byte to process in the array.</param>
        /// <returns>Index of the next byte to process after updating the data.</returns>
        /// <remarks>
        /// This method reads the token into `_t`, locates it with `Find`, stores the update time in `Uptime` and fills the price,
        /// quantity and order columns of each level. Unknown tokens are skipped.
        /// </remarks>
        public static int UpdateMBP(byte[] d, int p)
        {
            // The token is kept in _t so that EndUpdate can name the last token updated.
            _t = BitConverter.ToInt32(d, p);
            p += 4;
            int i = Find(_t);
            if (i < 0)
            {
                AppLogs.Logs.Debug("Mbp update returned without processing...");
                
                // Skips the 140 bytes (35 ints) that remain for an unknown token. On the
                // known-token path, the time field adds 4 more bytes than this.
                return p + 4 * 35;
            }
            Uptime[i] = BitConverter.ToInt32(d, p);
            p += 4;

            lock (Locker)
            {
                // Checked again under the lock, because the slot may have been released or reused
                // after Find returned.
                if (Tk[i] == _t && Used[i] != 0)
                {
                    // This N is the five depth levels, and it shadows the class's slot count of 4.
                    const int N = 5;
                    int n = i * N;
                    for (int j = 0; j < N; j++)
                    {
                        int bp = BitConverter.ToInt32(d, p);
                        p += 4;
                        int bbq = BitConverter.ToInt32(d, p);
                        p += 4;
                        // Each level is read as three ints in the order price, quantity, orders.
                        // The variable names do not follow that order.
                        int bvol = BitConverter.ToInt32(d, p);
                        p += 4;

                        Bprice[n + j] = bp;
                        Bvol[n + j] = bbq;
                        Bord[n + j] = bvol;
                    }

                    for (int j = 0; j < N; j++)
                    {
                        int cp = BitConverter.ToInt32(d, p);
                        p += 4;
                        int caq = BitConverter.ToInt32(d, p);
                        p += 4;
                        int cord = BitConverter.ToInt32(d, p);
                        p += 4;

                        Aprice[n + j] = cp;
                        Avol[n + j] = caq;
                        Aord[n + j] = cord;
                    }

                    // Level 0 also feeds the symbol's best bid and ask, which keeps the quote
                    // screens in step with the depth.
                    Symbol.SymbolBestLEC(_t, Bprice[n], Bvol[n], Aprice[n], Avol[n]);
                    // Skips 16 trailing bytes after the ten levels.
                    p += 2 * 8;
                }
                else
                {
                    // Skips the ten levels and the 16 trailing bytes.
                    p += 10 * 12 + 2 * 8;
                }
            }

            _doUpdate = true;
            return p;
        }

        /// <summary>
        /// Updates the MBPN columns with decoded data from a byte array.
        /// </summary>
        /// <param name="d">The byte array containing the data to decode.</param>
        /// <param name="p">The index in `d` where the decoding should start.</param>
        /// <returns>The updated index in `d` after decoding is complete.</returns>
        /// <remarks>
        /// This method decodes the token, the update time and the five bid and ask levels from the provided byte array.
        /// Tokens that are not subscribed are skipped after the header.
        /// </remarks>
        public static int UpdateMBPN(byte[] d, int p)
        {
            int t = 0;
            int ut = 0;
            int dummy = 0, dummy2 = 0;

            // Each field is variable length. DecQty returns the position after the field it read.
            p = Utils.DecQty(d, p, ref t);
            _t = t;
            p = Utils.DecQty(d, p, ref ut);
            // The third and fourth header fields are read only to move past them.
            p = Utils.DecQty(d, p, ref dummy);
            p = Utils.DecQty(d, p, ref dummy2);

            int i = Find(_t);

            // For an unknown token the level data is decoded and discarded, so p points past the
            // levels when it is returned.
            if (i < 0)
                return SkipMBPN(d, p);

            Uptime[i] = ut;

            lock (Locker)
            {
                if (Tk[i] == _t && Used[i] != 0)
                {
                    const int N = 5;
                    int n = i * N;
                    for (int j = 0; j < N; j++)
                    {
                        // Each level begins with one byte that is skipped.
                        _ = d[p++];

                        for (int k = 0; k < 6; k++)
                        {
                            switch (k)
                            {
                                case 0:
                                    p = Utils.DecPrice(d, p, Bprice, n + j);
                                    break;
                                case 1:
                                    p = Utils.DecQty(d, p, Bvol, n + j);
                                    break;
                                case 2:
                                    p = Utils.DecQty(d, p, Bord, n + j);
                                    break;
                                case 3:
                                    p = Utils.DecPrice(d, p, Aprice, n + j);
                                    break;
                                case 4:
                                    p = Utils.DecQty(d, p, Avol, n + j);
                                    break;
                                case 5:
                                    p = Utils.DecQty(d, p, Aord, n + j);
                                    break;
                            }
                        }

                        if (j == 0)
                        {
                            Symbol.SymbolBestLEC(_t, Bprice[n + j], Bvol[n + j], Aprice[n + j], Avol[n + j]);
                        }
                    }
                }
                else
                {
                    // The slot was released or reused after Find: the levels are skipped too.
                    p = SkipMBPN(d, p);
                }
            }
            _doUpdate = true;
            return p;
        }

        /// <summary>
        /// Decodes and discards the five levels of an MBPN message, returning the index past them.
        /// </summary>
        private static int SkipMBPN(byte[] d, int p)
        {
            int dummy = 0;
            for (int j = 0; j < 5; j++)
            {
                p++;
                p = Utils.DecPrice(d, p, ref dummy);
                p = Utils.DecQty(d, p, ref dummy);
                p = Utils.DecQty(d, p, ref dummy);
                p = Utils.DecPrice(d, p, ref dummy);
                p = Utils.DecQty(d, p, ref dummy);
                p = Utils.DecQty(d, p, ref dummy);
            }
            return p;
        }

        /// <summary>
        /// Begins the update process for MBPN.
        /// </summary>
        /// <remarks>
        /// Resets the `_doUpdate` flag to false.
        /// </remarks>
        public static void BeginUpdate()
        {
            _doUpdate = false;
        }

        /// <summary>
        /// Ends the update process and posts a message if necessary.
        /// </summary>
        /// <remarks>
        /// Resets the `_doUpdate` flag and posts a message to the `Core.UpCalls` if it was previously set.
        /// </remarks>
        public static void EndUpdate()
        {
            if (_doUpdate)
            {
                // Posts one refresh per batch between BeginUpdate and EndUpdate. It carries only
                // the last token decoded.
                Core.UpCalls.Post(9, _t);
            }
            _doUpdate = false;
        }
    }
}
