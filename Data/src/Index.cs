/*
 * Holds up to 200 index slots in parallel arrays for name, current value, open, high, low and
 * close. These are filled by DataReq's decoders or by setters keyed on the index name. Display
 * code reads them through string field ids that ht maps to AValue wrappers over those arrays. Each
 * value update also adds a (time, value) pair to a per-name history keyed by upper-case name.
 * Changes set doUpdate, and EndUpdate posts one UpdateIndex notice per batch. Slot names come from
 * Symbols.SIMap.Indices, not from record text.
 */
using System;
using System.Linq;
using Core;
using AppLogs;
using System.Collections;
using System.Collections.Generic;

namespace Data
{
    public class Index
    {
        private static bool doUpdate;
        /// <summary>
        /// Slot capacity. Feed slot numbers outside 0..N-1 still have their price decoded, but the
        /// price is discarded.
        /// </summary>
        private const int N = 200;
        private static int nidx;
        private static Hashtable ht;
        private static string[] name;
        private static int[] index, open, high, low, close;
        private static Dictionary<string, List<int>> itime, iprice;
        /// <summary>
        /// Distinct non-empty names in the order first seen, used for ordinal lookups. Init does
        /// not clear it, so names stay across resets.
        /// </summary>
        private static readonly List<string> Idxn; 
            
        /// <summary>
        /// Idxn must exist before Init runs, because Init reaches NameList through IndexName.
        /// </summary>
        static Index()
        {
            doUpdate = false;
            nidx = 0;
            Idxn = new List<string>();
            Init();
        }

        /// <summary>
        /// Replaces every array, ht and both history dictionaries, then reloads the names from slot
        /// 1 onward, so slot 0 stays "". Failures during reload are logged.
        /// </summary>
        public static void Init()
        {
            ht = new Hashtable();
            name = new string[N];
            index = new int[N];
            open = new int[N];
            high = new int[N];
            low = new int[N];
            close = new int[N];
            InitHt();

            nidx = 0;
            for (var i = 0; i < name.Length; i++)
                name[i] = "";
            try
            {
                IndexName(1, "");
            }
            catch (Exception x)
            {
                Logs.Error(x);
            }
        }

        private static void InitHt()
        {
            ht.Add("INDEX_NAME", new AText(name));
            ht.Add("INDEX_CURRENTVALUE", new APrice(index));
            ht.Add("INDEX_INITIALVALUE", new APrice(open));
            ht.Add("INDEX_HIGH", new APrice(high));
            ht.Add("INDEX_LOW", new APrice(low));
            ht.Add("INDEX_LASTCLOSE", new APrice(close));
            ht.Add("INDEX_CHANGE", new AChange(index, close));
            ht.Add("INDEX_CHANGE_PERCENT", new AChangePC(index, close));
            itime = new Dictionary<string, List<int>>(N);
            iprice = new Dictionary<string, List<int>>(N);
        }

        public static int Count()
        {
            return Idxn.Count;
        }

        /// <summary>
        /// An id missing from ht gives "" for "INDEX_NAME" and "0" for anything else; otherwise the
        /// matching AValue formats the token's value.
        /// </summary>
        public static string Value(int token, string id)
        {
            var index = IndexName(token);
            var x = token;
            var av = ht[id] as AValue;
            if (av == null) return id == "INDEX_NAME" ? "" : "0";
            return av.Value(x, index);

        }

        /// <summary>
        /// Adds names not seen before in slot order and returns a copy of the list.
        /// </summary>
        public static string[] NameList() // returns the list of names
        {
            foreach (var ind in name.Where((t) => t != "").Where((t) => !Idxn.Contains(t)))
            {
                Idxn.Add(ind);
            }
            return Idxn.ToArray();
        }

        /// <summary>
        /// An ordinal past the end gives "".
        /// </summary>
        public static string Name(int ordinalIndex)
        {
            NameList();
            return ordinalIndex >= Idxn.Count ? "" : Idxn[ordinalIndex];
        }

        public static void SensexClose(int sclose)
        {
            close[100] = sclose;
        }

        /// <summary>
        /// Case-insensitive linear search that returns the slot. Not found, empty input or any
        /// exception all return 0, so the name-based setters write unknown names into slot 0.
        /// </summary>
        public static int IndexPosition(string indexName)
        {
            try
            {
                if (string.IsNullOrEmpty(indexName))
                    return 0;
                for (var i = 0; i < name.Length; i++)
                {
                    if (name[i] == null) continue;
                    if (name[i] == "")
                        continue;
                    if (indexName.ToUpper() == name[i].ToUpper())
                        return i;
                }

                return 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// A negative position gives ""; N or more throws.
        /// </summary>
        public static string IndexName(int indexposition)
        {
            return indexposition < 0 ? "" : name[indexposition];
        }

        public static int IndexPosition(int ordinalIndex)
        {
            return IndexPosition(Name(ordinalIndex));
        }

        private static bool IsIndexNumber(int snum)
        {
            return snum >= 0 && snum < N;
        }

        /// <summary>
        /// Reads exactly 22 bytes from p, keeps only characters 32 to 126 and trims the result.
        /// </summary>
        private static string GetName(byte[] b, int p)
        {
            var s = "";
            for (var i = 0; i < 22; i++)
            {
                var c = (char)b[p + i];
                if (c >= (char)32 && c <= (char)126)
                    s += c;
            }
            return s.Trim();
        }

        #region DataReq Callbacks

        /// <summary>
        /// Both arguments are overwritten or unused. Names from SIMap.Indices fill consecutive
        /// slots starting at 1, so three names fill slots 1 to 3, leave snum at 4 and raise nidx to
        /// at least 4. Returns with no change if the list is null.
        /// </summary>
        public static void IndexName(int snum, string n)
        {
            snum = 1;
            var list = Symbols.SIMap.Indices();
            if(list == null)
                return;
            new List<string>(list).ForEach(
                (nind) => name[snum++] = nind);
            NameList();
            if (snum > nidx)
                nidx = snum;
            doUpdate = true;
        }

        /// <summary>
        /// The slot number is decoded first, then the price is decoded straight into open[snum].
        /// </summary>
        public static int IndexOpen(byte[] d, int p, int snum)
        {
            p = Utils.DecQty(d, p, ref snum);
            if (!IsIndexNumber(snum))
            {
                var skipped = 0;
                return Utils.DecPrice(d, p, ref skipped);
            }
            p = Utils.DecPrice(d, p, open, snum);
            doUpdate = true;
            return p;
        }

        public static void IndexOpen(string idxname, int price)
        {
            var snum = IndexPosition(idxname);
            open[snum] = price;
            doUpdate = true;
        }

        /// <summary>
        /// The price is decoded before the range check so the position still advances. An unchanged
        /// high changes nothing. UpdateHigh is posted only when the previous high was nonzero, so
        /// the first high after Init raises no notice.
        /// </summary>
        public static int IndexHigh(byte[] d, int p, int snum)
        {
            p = Utils.DecQty(d, p, ref snum);
            var newHigh = 0;
            p = Utils.DecPrice(d, p, ref newHigh);
            if (!IsIndexNumber(snum))
                return p;
            var oldHigh = high[snum];
            if (oldHigh == newHigh)
                return p;
            high[snum] = newHigh;
            try
            {
                if (oldHigh != 0)
                    UpCalls.Post((int)UpId.UpdateHigh, snum);
            }
            catch (Exception x)
            {
                Logs.Write(x);
            }
            doUpdate = true;

            return p;
        }

        /// <summary>
        /// Same rules as the decoder form, except that the slot comes from a name lookup, so an
        /// unknown name updates slot 0.
        /// </summary>
        public static void IndexHigh(string idxname, int price)
        {
            var snum = IndexPosition(idxname);
            var oldHigh = high[snum];
            var newHigh = price;
            if (oldHigh == newHigh)
                return;
            high[snum] = newHigh;
            try
            {
                if (oldHigh != 0)
                    UpCalls.Post((int)UpId.UpdateHigh, snum);
            }
            catch (Exception x)
            {
                Logs.Write(x);
            }
            doUpdate = true;

        }

        /// <summary>
        /// Mirror of IndexHigh for lows, posting UpdateLow when a nonzero low changes.
        /// </summary>
        public static int IndexLow(byte[] d, int p, int snum)
        {
            p = Utils.DecQty(d, p, ref snum);
            var newLow = 0;
            p = Utils.DecPrice(d, p, ref newLow);
            if (!IsIndexNumber(snum))
                return p;
            var oldLow = low[snum];
            if (oldLow == newLow)
                return p;
            low[snum] = newLow;
            try
            {
                if (oldLow != 0)
                    UpCalls.Post((int)UpId.UpdateLow, snum);
            }
            catch (Exception x)
            {
                Logs.Write(x);
            }
            doUpdate = true;

            return p;
        }

        public static void IndexLow(string idxname, int price)
        {
            var snum = IndexPosition(idxname);
            var oldLow = low[snum];
            var newLow = price;
            if (oldLow == newLow)
                return;
            low[snum] = newLow;
            try
            {
                if (oldLow != 0)
                    UpCalls.Post((int)UpId.UpdateLow, snum);
            }
            catch (Exception x)
            {
                Logs.Write(x);
            }
            doUpdate = true;

        }

        /// <summary>
        /// Unknown names write the close into slot 0.
        /// </summary>
        public static void IndexClose(string idxname, int price)
        {
            var snum = IndexPosition(idxname);
            close[snum] = price;
            doUpdate = true;
        }

        public static int IndexClose(byte[] d, int p, int snum)
        {
            p = Utils.DecQty(d, p, ref snum);
            if (!IsIndexNumber(snum))
            {
                var skipped = 0;
                return Utils.DecPrice(d, p, ref skipped);
            }
            p = Utils.DecPrice(d, p, close, snum);
            doUpdate = true;
            return p;
        }

        /// <summary>
        /// The slot number starts at 0 and is decoded. The value is stored and appended to the
        /// history with ltd, which DataReq passes as lasttime. Exceptions are logged, and the
        /// position reached so far is returned.
        /// </summary>
        public static int IndexVal(byte[] d, int p, int ltd)
        {
            try
            {
                var snum = 0;
                p = Utils.DecQty(d, p, ref snum);
                if (!IsIndexNumber(snum))
                {
                    var skipped = 0;
                    return Utils.DecPrice(d, p, ref skipped);
                }
                p = Utils.DecPrice(d, p, index, snum);
                PutIndexValue(snum, ltd, index[snum]);
                doUpdate = true;
            }
            catch (Exception x)
            {
                Logs.Write(x);
            }

            return p;
        }

        public static void IndexVal(string idxname, int price, int ltd)
        {
            try
            {
                var snum = IndexPosition(idxname);
                index[snum] = price;
                PutIndexValue(snum, ltd, index[snum]);
                doUpdate = true;
            }
            catch (Exception x)
            {
                Logs.Write(x);
            }
        }

        /// <summary>
        /// Both lists for a name are created together with room for 10000 entries and always grow
        /// together, so entry n of itime pairs with entry n of iprice.
        /// </summary>
        private static void PutIndexValue(int snum, int tm, int iv)
        {
            var key = name[snum].ToUpper();
            if (itime.ContainsKey(key))
            {
                itime[key].Add(tm);
                iprice[key].Add(iv);
            }
            else
            {
                var li1 = new List<int>(10000) { tm };
                itime.Add(key, li1);
                var li2 = new List<int>(10000) { iv };
                iprice.Add(key, li2);
            }
        }

        public static int ICount(string indexName)
        {
            if (itime == null || indexName == null || indexName.Trim() == "")
                return 0;

            indexName = indexName.ToUpper();
            return !itime.ContainsKey(indexName) ? 0 : itime[indexName].Count;
        }

        /// <summary>
        /// An unknown name or an n past the end gives "".
        /// </summary>
        public static string ITime(int n, string indexName)
        {
            if (itime == null || indexName == null || indexName.Trim() == "")
                return "";
            indexName = indexName.ToUpper();
            if (!itime.ContainsKey(indexName))
                return "";
            if (itime[indexName].Count <= n) return "";
            var time = itime[indexName][n];

            return (TValue(time) ?? "");
        }

        /// <summary>
        /// Takes the time of day from seconds. Adding 100 and dropping the first digit pads each
        /// part to two digits: 34265 gives 109, 131 and 105, which becomes "09:31:05".
        /// </summary>
        private static string TValue(int time)
        {
            var hr = time % 86400;
            var h = (hr / 3600) + 100;
            var hs = "" + h;
            var ms = hr % 3600;
            var m = (ms / 60) + 100;
            var ms2 = "" + m;
            var s = (ms % 60) + 100;
            var ss = "" + s;
            var tm = hs.Substring(1) + ":" + ms2.Substring(1) + ":" + ss.Substring(1);

            return tm;
        }

        /// <summary>
        /// Stored values are hundredths: 1234567 is shown as "12345.67". Unlike ICount, there is no
        /// guard here for a null name.
        /// </summary>
        public static string IPrice(int n, string indexName)
        {
            indexName = indexName.ToUpper();
            if (!iprice.ContainsKey(indexName)) return "";
            if (iprice[indexName].Count <= n) return "";
            var p = iprice[indexName][n];

            return ("" + ((float)p / 100));
        }


        #endregion
        /// <summary>
        /// Clears the change flag at the start of a batch.
        /// </summary>
        public static void BeginUpdate()
        {
            doUpdate = false;
        }

        /// <summary>
        /// Posts UpdateIndex once if anything changed since BeginUpdate, then clears the flag.
        /// </summary>
        public static void EndUpdate()
        {
            if (doUpdate)
                UpCalls.Post((int)UpId.UpdateIndex, 0);

            doUpdate = false;
        }
    }
}
