/*
 * Builds a map from integer index tokens to index names, read from one Base64-encoded text file
 * per active market in the shared data folder. The static constructor only sets the folder and
 * creates an empty dictionary, so Init must run before any lookup finds anything. Lookups work
 * both ways: a name to a token, a token to a position in Data.Index, and a position back to a
 * token through the name Data.Index reports.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;

namespace ExData
{
    public class IndexTokenList
    {
        private static readonly string path;
        static IndexTokenList()
        {
            path = Core.LoginManager.AllUsersPath + "\\Data\\";
            IndexToken = new Dictionary<int, string>();
        }
        /// <summary>
        /// Keys carry the per-market offset added in Process, so tokens from different markets can
        /// share this one dictionary.
        /// </summary>
        static Dictionary<int, string> IndexToken;
        public static void Init()
        {
            Process();
        }
        static string[] split = new[] { "\r\n" };

        private static void Process()
        {
            try
            {
                // The try surrounds the whole loop, so an exception in one market's file, such as
                // text that is not valid Base64, ends loading for every market not yet read.
                for (int i = 0; i < Core.UC.GetActiveMktCount(); i++)
                {
                    int id = Core.UC.GetAciveMktID(i);
                    string fileName = path + id + ".Idxtknlst.txt";
                    if (File.Exists(fileName))
                    {
                        using (StreamReader sr = new StreamReader(fileName))
                        {
                            // The file is one Base64 block; after decoding, each CRLF-separated
                            // line holds a token and a name separated by a tab, and blank lines
                            // are dropped.
                            string[] lines = Decode(sr.ReadToEnd().Trim()).Split(split, StringSplitOptions.RemoveEmptyEntries);
                            foreach (var line in lines)
                            {
                                var cols = line.Trim().Split('\t');
                                if (cols.Length >= 2)
                                {
                                    int token;
                                    // A first column that does not parse leaves token at 0 before
                                    // the offset is added.
                                    int.TryParse(cols[0], out token);
                                    // Example: token 26000 read for market 1 is stored as 1026000;
                                    // market 2 adds 4000000 and market 3 adds 5000000, and other
                                    // markets keep the raw value.
                                    if (id == 1) token += 1000000;
                                    if (id == 2) token += 4000000;
                                    if (id == 3) token += 5000000;
                                    // The first name seen for a token is kept, so a second Init
                                    // call adds nothing already present.
                                    if (!IndexToken.ContainsKey(token)) IndexToken.Add(token, cols[1]);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                AppLogs.Logs.Write(e);
            }
        }

        static string Decode(string s)
        {
            var b = Convert.FromBase64String(s);
            return Encoding.ASCII.GetString(b);
        }

        public static int GetIdxToken(string s)
        {
            foreach (var token in IndexToken.Keys)
            {
                // The comparison ignores case and surrounding spaces; the first matching key in
                // dictionary order wins, and 0 means no match.
                if (IndexToken[token].ToUpper().Trim() == s.ToUpper().Trim()) return token;
            }
            return 0;
        }
        public static int GetIndexPosition(int tok)
        {
            if (IndexToken.ContainsKey(tok))
                return Data.Index.IndexPosition(IndexToken[tok]);
            return 0;
        }
        public static int GetIndexToken(int pos)
        {
            string s = Data.Index.Name(pos);
            if (s == null || s.Trim() == "") return 0;
            foreach (var token in IndexToken.Keys)
            {
                // Unlike GetIdxToken, this comparison is exact, so case and spaces matter.
                if (IndexToken[token] == s) return token;
            }
            return 0;
        }
        public static bool IsIndexAvailable(int tok)
        {
            if (IndexToken.ContainsKey(tok)) return true;
            return false;
        }
    }
}
