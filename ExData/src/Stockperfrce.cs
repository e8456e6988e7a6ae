using System;
using System.Collections.Generic;
using System.IO;
using X.Pack;
using System.Security.Cryptography;

namespace ExData
{
  public class Stockperfrce
    {
    static readonly string path = Core.LoginManager.AllUsersPath + "\\Data\\";
        /// <summary>
        /// Any token passed to a symbol getter or loaded must be below 640 × 8192 = 5,242,880, or
        /// the lut access throws.
        /// </summary>
        private const int size = 640*8192; // max tokens in all data source
        /// <summary>
        /// Symbol numbers start at 1, so at most 39,999 distinct tokens fit before a slot falls
        /// outside the arrays.
        /// </summary>
        private const int symsize = 40000; // max stock number
        /// <summary>
        /// Positions returned by Data.Index.IndexPosition must lie from 0 to 199.
        /// </summary>
        private const int idxsize = 200; // max index number
        /// <summary>
        /// Count of symbol numbers handed out so far, which is also the highest number in use.
        /// </summary>
        private static int nsyms = 0;

        /// <summary>
        /// Holds the whole last line that had exactly six comma fields, not a parsed date.
        /// </summary>
        static string date = "";
       
           static readonly int[] lut = new int[size]; // token -> symbol number

        /// <summary>
        /// Raw index lines from every LoadData run, in file order; alterval reads them.
        /// </summary>
        static List<string> idxval = new List<string>();
        /// <summary>
        /// Indexed by symbol number; columns 2 to 7 of a row fill Ltc, Onwk, Onemon, Thremon,
        /// Sixmon and Oneyr in that order.
        /// </summary>
        static readonly float[] Ltc = new float[symsize];
        static readonly float[] Onwk = new float[symsize];
        static readonly float[] Onemon = new float[symsize];
        static readonly float[] Thremon = new float[symsize];
        static readonly float[] Sixmon = new float[symsize];
        static readonly float[] Oneyr = new float[symsize];

        /// <summary>
        /// Indexed by index position and filled from the same columns as the symbol arrays.
        /// </summary>
        static readonly float[] Ltidx = new float[idxsize];
        static readonly float[] Onwkidx = new float[idxsize];
        static readonly float[] Onemonidx = new float[idxsize];
        static readonly float[] Thremonidx = new float[idxsize];
        static readonly float[] Sixmonidx = new float[idxsize];
        static readonly float[] Oneyridx = new float[idxsize];

        static int GetSymbolNumber(int token)
        {
            // Zero marks an unassigned token. Getters read the table directly, so an unknown
            // token maps to unused slot 0 and returns 0.
            if (lut[token] == 0)    // first entry
            {
                // Example: the first new token gets 1 and the next gets 2, while a repeated token
                // keeps its earlier number.
                nsyms++;
                lut[token] = nsyms;
                return nsyms;
            }
            return lut[token];
        }

        /// <summary>
        /// There is no exception handling here, so a failure goes straight to the caller.
        /// </summary>
        public static void LoadData()
        {
            for (int i = 0; i < Core.UC.GetActiveMktCount(); i++)
            {
                int mid = Core.UC.GetAciveMktID(i);
                string fileName = path + mid + ".StkPerf.txt";
                if (File.Exists(fileName))
                {
                    var s = File.ReadAllBytes(fileName);
                    var text = Compression.Decompress(s);
                    if (text.Trim() == "")
                        continue;
                    using (StringReader sr = new StringReader(text))
                    {
                        string rLine = "";
                        while ((rLine = sr.ReadLine()) != null)
                        {
                            string[] cols = rLine.Split(',');
                            // A line with exactly six fields is taken as the date line and not
                            // parsed as data.
                            if (cols.Length == 6)
                            {
                                date = rLine;
                                continue;
                            }
                            // Other lines need at least eight fields, and values that do not parse
                            // are stored as 0.
                            if (cols.Length < 8)
                                continue;
                            if (cols[0].Trim() == "I")
                            {
                                idxval.Add(rLine);
                                // Index rows are stored at the position Data.Index gives for the
                                // name.
                                int t = Data.Index.IndexPosition(cols[1].Trim());
                                float ltc; float.TryParse(cols[2].Trim(), out ltc);
                                float onewk; float.TryParse(cols[3].Trim(), out onewk);
                                float onemon; float.TryParse(cols[4].Trim(), out onemon);
                                float thremon; float.TryParse(cols[5].Trim(), out thremon);
                                float sixmon; float.TryParse(cols[6].Trim(), out sixmon);
                                float oneyr; float.TryParse(cols[7].Trim(), out oneyr);

                                Ltidx[t] = ltc;
                                Onwkidx[t] = onewk;
                                Onemonidx[t] = onemon;
                                Thremonidx[t] = thremon;
                                Sixmonidx[t] = sixmon;
                                Oneyridx[t] = oneyr;
                            }
                            else
                            {
                                var symbol = cols[1].Trim();
                                // Symbol rows use only the EQ segment, and names without a
                                // positive token are skipped.
                                int sToken = GetToken(mid, symbol);
                                if (sToken <= 0)
                                    continue;
                                float ltc; float.TryParse(cols[2].Trim(), out ltc);
                                float onewk; float.TryParse(cols[3].Trim(), out onewk);
                                float onemon; float.TryParse(cols[4].Trim(), out onemon);
                                float thremon; float.TryParse(cols[5].Trim(), out thremon);
                                float sixmon; float.TryParse(cols[6].Trim(), out sixmon);
                                float oneyr; float.TryParse(cols[7].Trim(), out oneyr);

                                // Loading a token again overwrites its earlier values in place.
                                var t = GetSymbolNumber(sToken);
                                Ltc[t] = ltc;
                                Onwk[t] = onewk;
                                Onemon[t] = onemon;
                                Thremon[t] = thremon;
                                Sixmon[t] = sixmon;
                                Oneyr[t] = oneyr;
                            }

                        }

                    }

                }
            }
        }
        /// <summary>
        /// Applies the stored values again for one index. Names are compared exactly against idname
        /// upper-cased, so only upper-case names in the file can match, and when several stored
        /// lines match the last one wins.
        /// </summary>
        public static void alterval(string idname)
        {
            if (idxval.Count == 0)
                return;
            for (int i = 0; i < idxval.Count; i++)
            {
                string[] cols = idxval[i].Split(',');
                if (cols.Length < 8 || cols[0].Trim() != "I")
                    continue;
                var name = cols[1].Trim();
                int t = Data.Index.IndexPosition(name);
                if (name == idname.ToUpper())
                {
                    float ltc; float.TryParse(cols[2].Trim(), out ltc);
                    float onewk; float.TryParse(cols[3].Trim(), out onewk);
                    float onemon; float.TryParse(cols[4].Trim(), out onemon);
                    float thremon; float.TryParse(cols[5].Trim(), out thremon);
                    float sixmon; float.TryParse(cols[6].Trim(), out sixmon);
                    float oneyr; float.TryParse(cols[7].Trim(), out oneyr);

                    Ltidx[t] = ltc;
                    Onwkidx[t] = onewk;
                    Onemonidx[t] = onemon;
                    Thremonidx[t] = thremon;
                    Sixmonidx[t] = sixmon;
                    Oneyridx[t] = oneyr;
                }
            }
        }

        /// <summary>
        /// Returns 0 for a null or empty name without a lookup.
        /// </summary>
        private static int GetToken(int mid, string p)
        {
            if (!string.IsNullOrEmpty(p))
                return Symbols.Symbols.Token(mid, p, "EQ");
            return 0;
        }

        /// <summary>
        /// Reads through lut, so a token that was never loaded reads slot 0 and gives 0.
        /// </summary>
        public static float Getwkclose(int t)
        {
            var pos = lut[t];
            return Onwk[pos];
        }
        public static float Getmonclose(int t)
        {
            var pos = lut[t];
            return Onemon[pos];
        }
        public static float Get3monclose(int t)
        {
            var pos = lut[t];
            return Thremon[pos];
        }
        public static float Get6monclose(int t)
        {
            var pos = lut[t];
            return Sixmon[pos];
        }
        public static float Get1yrclose(int t)
        {
            var pos = lut[t];
            return Oneyr[pos];
        }
        public static float Getclose(int t)
        {
            var pos = lut[t];
            return Ltc[pos];
        }
        /// <summary>
        /// The index getters take the index position, not a token, and read the array directly.
        /// </summary>
        public static float Getwkcloseidx(int t)
        {
            return Onwkidx[t];
        }
        public static float Getmoncloseidx(int t)
        {
            return Onemonidx[t];
        }
        public static float Get3moncloseidx(int t)
        {
            return Thremonidx[t];
        }
        public static float Get6moncloseidx(int t)
        {
            return Sixmonidx[t];
        }
        public static float Get1yrcloseidx(int t)
        {
            return Oneyridx[t];
        }
        public static float Getcloseidx(int t)
        {
            return Ltidx[t];
        }



    }
}
