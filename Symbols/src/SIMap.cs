/*
 * Keeps symbol association data for each market in a fixed array of five slots, indexed by market
 * id. IdxInit fills a slot's group index in one of two ways: it parses text from the caller, or it
 * loads the cached JSON index file. It then loads the cached member file. UpdateAssociation
 * replaces the members of the groups it is given, rebuilds the name-to-token map through MkMap and
 * writes both JSON files back. The Indices overloads and the MappedTokens lookups read these
 * slots, and they fall back to Groups for sector names and token lists. UpdateAssociation uses the
 * slot directly, so IdxInit must have run for that market first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core;
using AppLogs;
using System.IO;
using Newtonsoft.Json;
using System.Windows.Forms;

namespace Symbols
{
    public class SIMap 
    {
        /// <summary>
        /// One SIData per market id. Slots start null and are created on demand by IdxInit.
        /// </summary>
        private static readonly SIData[] MsiData;
        /// <summary>
        /// Ends with a backslash, so cache file names such as "3.Idx.dat" and "3.Sian.dat" can be
        /// appended directly.
        /// </summary>
        private static readonly string Path;
        /// <summary>
        /// Slot count. Valid market ids run from 0 to 4.
        /// </summary>
        private const int N = 5;

        static SIMap()
        {
            Path = LoginManager.AllUsersPath + @"\Data\Syms\";
            MsiData = new SIData[N];
        }

        /// <summary>
        /// Text input is a list of blocks separated by "||". In each block, the first tab field of
        /// the first line is the group tag, and the first tab field of each later line, uppercased,
        /// is a member. For example, "M\tx\r\nnifty\t1\r\nbank\t2" gives Idx["M"] = ["NIFTY",
        /// "BANK"]. Null, empty or "!" input means the index is loaded from the cache instead.
        /// </summary>
        public static void IdxInit(int mid, string idata)
        {
            if (MsiData.Length <= mid) return;
            if(MsiData[mid] == null)
                MsiData[mid] = new SIData();

            if(idata == null || idata == "" || idata == "!")
            {
                LoadIdx(mid);
            }
            else
            {
                // The index is cleared first so that a second init replaces the groups rather than
                // adding to them. Two blocks with the same tag add to one shared list.
                MsiData[mid].Idx.Clear();
                string[] splitData = idata.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string part in splitData)
                {
                    string[] lines = part.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                    if (lines.Length == 0) continue;
                    string[] head = lines[0].Split('\t');    //--header data
                    string h = "";
                    if (head.Length > 0)
                        h = head[0].Trim();

                    //--body data--
                    for (int i = 1; i < lines.Length; i++)
                    {
                        string[] comp = lines[i].Split('\t');
                        if (comp.Length == 0) continue;
                        if (MsiData[mid].Idx.ContainsKey(h))
                            MsiData[mid].Idx[h].Add(comp[0].ToUpper());
                        else
                        {
                            List<string> members = new List<string> { comp[0].ToUpper() };
                            MsiData[mid].Idx.Add(h, members);
                        }
                    }
                }
            }

            // Runs on both paths, so member data always comes from the cached file.
            ReadData(mid);
        }
        /// <summary>
        /// A missing or unreadable index file logs the user out, shows a message and ends the
        /// process. After a parse failure, the file is deleted, or renamed with an "_Unuse" suffix
        /// if deletion throws, so the bad file is not read again on the next start.
        /// </summary>
        private static void LoadIdx(int mid)
        {
            string file = Path + mid + ".Idx.dat";
            if (mid > N) return;

            if (!System.IO.File.Exists(file))
            {
                WebProcess.Logout();
                ConfirmBox.Show("Indices information not loaded\r\nPlease re-connect the application later");
                Environment.Exit(0);
            }
            try
            {
                using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read))
                using (StreamReader reader = new StreamReader(stream))
                {
                    MsiData[mid].Idx = JsonConvert.DeserializeObject<Dictionary<string, List<string>>>(reader.ReadToEnd());
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
                try
                {
                    System.IO.File.Delete(file);
                }
                catch
                {
                    System.IO.File.Move(file, file + "_Unuse");
                }
                WebProcess.Logout();
                ConfirmBox.Show("Indices information file corrupted\r\nPlease re-connect the application");
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// If the file is missing, siData is left as it was. Exceptions are logged and swallowed.
        /// </summary>
        private static void ReadData(int mid)
        {
            try
            {
                string file = Path + mid + ".Sian.dat";

                if (!File.Exists(file))
                    return;
                using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read))
                using (StreamReader reader = new StreamReader(stream))
                {
                    MsiData[mid].siData = JsonConvert.DeserializeObject<Dictionary<string, List<string>>>(reader.ReadToEnd());
                }

                // Keys are rebuilt in upper case so they match lookups that uppercase their names.
                // When two keys differ only by case, the later one overwrites the earlier one.
                Dictionary<string, List<string>> uData = new Dictionary<string, List<string>>();
                if (MsiData[mid].siData != null)
                {
                    foreach (string key in MsiData[mid].siData.Keys)
                        uData[key.ToUpper()] = MsiData[mid].siData[key];

                    MsiData[mid].siData.Clear();
                    MsiData[mid].siData = uData;
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Positions in adata map to the tags M, S, P and OG in that order. Entries that are empty
        /// or "!", or whose tag is not in Idx, are skipped. MkMap and WriteData run even when adata
        /// is null.
        /// </summary>
        public static void UpdateAssociation(int mid, string[] adata)
        {
            string[] tags = new string[] { "M", "S", "P", "OG" };
            if (adata != null)
            {
                for (int i = 0; i < adata.Length; i++)
                {
                    if (!string.IsNullOrEmpty(adata[i]) && !(adata[i].Trim() == "!") && MsiData[mid].Idx.ContainsKey(tags[i]))
                    {
                        // Removes every current member of the group before UpdateData adds them
                        // back from the new text, so members that are no longer listed disappear.
                        MsiData[mid].Idx[tags[i]].ForEach(s =>
                        {
                            if (MsiData[mid].siData.ContainsKey(s))
                                MsiData[mid].siData.Remove(s);
                        });
                        UpdateData(mid, adata[i], tags[i]);
                    }
                }
            }
            MkMap(mid);
            WriteData(mid);
        }

        /// <summary>
        /// FileMode.Create truncates both files. Saving Idx lets a later IdxInit called with "!"
        /// restore the same groups through LoadIdx.
        /// </summary>
        private static void WriteData(int mid)
        {
            if (MsiData.Length <= mid) return;
            if (!Directory.Exists(Path)) Directory.CreateDirectory(Path);
            string file = Path + mid + ".Sian.dat";
            using (FileStream stream = new FileStream(file, FileMode.Create, FileAccess.Write))
            using (StreamWriter writer = new StreamWriter(stream))
            {
                writer.Write(JsonConvert.SerializeObject(MsiData[mid].siData));
            }

            file = Path + mid + ".Idx.dat";
            using (FileStream stream = new FileStream(file, FileMode.Create, FileAccess.Write))
            using (StreamWriter writer = new StreamWriter(stream))
            {
                writer.Write(JsonConvert.SerializeObject(MsiData[mid].Idx));
            }
        }

        /// <summary>
        /// Each CRLF line is split on tabs. OG lines need two fields, and their suffix is "MF" when
        /// the name is "MF" and "EQ" otherwise. Other groups need three fields. Shorter lines are
        /// skipped. The stored value is the second field joined to the suffix, and duplicates are
        /// dropped for each name. For example, "A\t12\tX" adds "12X" under "A", and the OG line
        /// "Q\t7" adds "7EQ".
        /// </summary>
        private static void UpdateData(int mid, string r, string gp)
        {
            if (r == null || r.Trim() == "!" || r.Trim() == "") return;
            string[] rSplit = r.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string rs in rSplit)
            {
                string[] d = rs.Split('\t');
                string name, itk, etk;

                if (gp == "OG")
                {
                    if (d.Length < 2) continue;
                    name = d[0].Trim();
                    itk = d[1].Trim();
                    string ExName = name == "MF" ? name : "EQ";
                    etk = ExName;
                }
                else
                {
                    if (d.Length < 3) continue;
                    name = d[0].Trim();
                    itk = d[1].Trim();
                    etk = d[2].Trim();
                }

                if (MsiData[mid].siData.ContainsKey(name))
                {
                    if (!MsiData[mid].siData[name].Contains(itk + etk))
                        MsiData[mid].siData[name].Add(itk + etk);
                }
                else
                {
                    List<string> l = new List<string> { itk + etk };
                    MsiData[mid].siData.Add(name, l);
                }
            }
        }

        /// <summary>
        /// Only rebuilds an imap that already exists. Each stored value has the market name
        /// appended and is passed to Symbols.Token, and only positive tokens are kept. For example,
        /// "12X" with market name "M1" looks up "12XM1". Keys are uppercased, and the first key
        /// wins when two keys differ only by case.
        /// </summary>
        private static void MkMap(int mid)
        {
            if (MsiData.Length <= mid) return;
            if (MsiData[mid].imap == null) return;
            MsiData[mid].imap.Clear();
            if (MsiData[mid].siData == null) return;
            string exname = UC.GetMarketName(mid);
            foreach (KeyValuePair<string, List<string>> s in MsiData[mid].siData)
            {
                List<int> tl = new List<int>();
                if (s.Value != null)
                {
                    for (var i = 0; i < s.Value.Count; i++)
                    {
                        int tk = Symbols.Token(s.Value[i] + exname);
                        if (tk > 0) tl.Add(tk);
                    }
                    string id = s.Key.ToUpper();
                    if (!MsiData[mid].imap.ContainsKey(id))
                        MsiData[mid].imap.Add(id, tl);
                }
            }
        }

        /// <summary>
        /// Collects the "M" group of every active market. Returns null rather than an empty array
        /// when nothing is found.
        /// </summary>
        public static string[] Indices()
        {
            List<string> ind = new List<string>();
            for (int i = 0; i < UC.GetActiveMktCount(); i++)
            {
                int gp = UC.GetAciveMktID(i);
                if (MsiData.Length <= gp) continue;
                if (MsiData[gp] != null)
                    if (MsiData[gp].Idx.ContainsKey("M"))
                        ind.AddRange(MsiData[gp].Idx["M"]);
            }
            return ind.Count <= 0 ? null : ind.ToArray();
        }

        /// <summary>
        /// Like Indices(), but each entry is prefixed with its market id, such as "2,NIFTY".
        /// </summary>
        public static string[] IndicesExchange()
        {
            List<string> ind = new List<string>();
            for(int i= 0; i <UC.GetActiveMktCount();i++)
            {
                int gp = UC.GetAciveMktID(i);
                if (MsiData.Length <= gp) continue;
                if(MsiData[gp] != null)
                {
                    if (MsiData[gp].Idx.ContainsKey("M"))
                    {
                        List<string> ch = new List<string>();
                        ch.AddRange(MsiData[gp].Idx["M"]);
                        for(var j = 0; j < ch.Count; j++)
                        {
                            ind.Add(gp + "," + ch[j]);
                        }
                    }
                }
            }
            return ind.Count <= 0 ? null : ind.ToArray();
        }
        /// <summary>
        /// Market id 5 returns null before the array is indexed. A member is kept when its token
        /// list has at most FeatureMaster.TotalSymbol entries, and also when it has no token list
        /// at all. Sector names from Groups are dropped when they have no list. An unknown type
        /// gives an empty array.
        /// </summary>
        public static string[] Indices(int mid, string type)
        {
            if (mid == 5)
                return null;
            if (MsiData[mid] == null) return null;
            List<string> ind = new List<string>();

            if (MsiData[mid].Idx.ContainsKey(type))
            {
                string[] arr = MsiData[mid].Idx[type].ToArray();
                foreach (string a in arr)
                {
                    if (string.IsNullOrEmpty(a)) continue;
                    List<int> iMap = MappedTokensList(mid, a);
                    if (iMap != null)
                    {
                        if (iMap.Count <= FeatureMaster.TotalSymbol)
                            ind.Add(a);
                    }
                    else
                    {
                        ind.Add(a);
                    }

                }
                return ind.ToArray();
            }
            else if (type == "SR")
            {
                string[] arr = Groups.Sectors(mid);
                foreach (string a in arr)
                {
                    if (string.IsNullOrEmpty(a)) continue;
                    List<int> iMap = MappedTokensList(mid, a);

                    if (iMap != null)
                    {
                        if (iMap.Count <= FeatureMaster.TotalSymbol)
                            ind.Add(a);
                    }
                }
                return ind.ToArray();
            }
            return new string[0];
        }
        /// <summary>
        /// When isrestrict is false, every non-empty member is returned without checking. When it
        /// is true, the size cap applies and unmapped names are dropped, unlike the two-argument
        /// overload, which keeps them.
        /// </summary>
        public static string[] Indices(bool isrestrict, int mid, string type)
        {
            if (MsiData[mid] == null) return null;
            List<string> ind = new List<string>();

            if (MsiData[mid].Idx.ContainsKey(type))
            {
                string[] arr = MsiData[mid].Idx[type].ToArray();
                foreach (string a in arr)
                {
                    if (string.IsNullOrEmpty(a)) continue;
                    if (isrestrict)
                    {
                        List<int> iMap = MappedTokensList(mid, a);
                        if (iMap != null)
                        {
                            if (iMap.Count <= FeatureMaster.TotalSymbol)
                                ind.Add(a);
                        }
                    }
                    else
                        ind.Add(a);
                }
                return ind.ToArray();
            }
            else if (type == "SR")
            {
                string[] arr = Groups.Sectors(mid);

                foreach (string a in arr)
                {
                    if (string.IsNullOrEmpty(a)) continue;
                    if (isrestrict)
                    {
                        List<int> iMap = MappedTokensList(mid, a);
                        if (iMap != null)
                        {
                            if (iMap.Count <= FeatureMaster.TotalSymbol)
                                ind.Add(a);
                        }
                    }
                    else
                        ind.Add(a);
                }
                return ind.ToArray();
            }
            return new string[0];
        }
        /// <summary>
        /// For OG on market 2, the Idx OG members are returned unfiltered, followed by
        /// Groups.BSEGroupId. If the OG group is missing there, the result is an empty array. Other
        /// requests apply the size cap and drop unmapped names.
        /// </summary>
        public static string[] Indices(int mid, string type, bool isBSEGrp)
        {
            if (mid == 5)
                return null;
            if (MsiData[mid] == null) return null;
            if (type == "OG" && mid == 2)
            {
                if (MsiData[mid].Idx.ContainsKey(type))
                {
                    string[] oga = MsiData[mid].Idx[type].ToArray();
                    string[] bseoga = Groups.BSEGroupId();
                    var combinedString = new string[oga.Length + bseoga.Length];
                    int p = oga.Length;
                    for (int k = 0; k < oga.Length; k++)
                        combinedString[k] = oga[k];
                    for (int l = 0; l < bseoga.Length; l++)
                    {
                        combinedString[p] = bseoga[l];
                        p++;
                    }
                    return combinedString;
                }
            }
            else
            {
                List<string> ind = new List<string>();

                if (MsiData[mid].Idx.ContainsKey(type))
                {
                    string[] arr = MsiData[mid].Idx[type].ToArray();
                    foreach (string a in arr)
                    {
                        if (string.IsNullOrEmpty(a)) continue;
                        List<int> iMap = MappedTokensList(mid, a);
                        if (iMap != null)
                        {
                            if (iMap.Count <= FeatureMaster.TotalSymbol)
                                ind.Add(a);

                        }
                    }
                    return ind.ToArray();
                }
                else if (type == "SR")
                {
                    string[] arr = Groups.Sectors(mid);
                    foreach (string a in arr)
                    {
                        if (string.IsNullOrEmpty(a)) continue;
                        List<int> iMap = MappedTokensList(mid, a);
                        if (iMap != null)
                        {
                            if (iMap.Count <= FeatureMaster.TotalSymbol)
                                ind.Add(a);

                        }
                    }
                    return ind.ToArray();
                }
            }
            return new string[0];
        }
        /// <summary>
        /// Indexes into the filtered "M" list, so positions can shift when the cap removes entries.
        /// </summary>
        public static string Indices(int mid, int index)
        {
            string[] arr = Indices(mid, "M");
            if (arr != null)
                return arr[index];
            return "";
        }
        /// <summary>
        /// Returns a new array copied from the map. Returns null when the name has no entry.
        /// </summary>
        public static int[] MappedTokens(int mid, string indexName)
        {
            indexName = indexName.ToUpper();
            if (MsiData[mid] != null && MsiData[mid].imap.ContainsKey(indexName))
            {
                return MsiData[mid].imap[indexName].ToArray();
            }
            return null;
        }
        /// <summary>
        /// Returns the stored list itself, so any change the caller makes also changes imap. On a
        /// miss, it falls back to Groups.SectorialList with the name in its original case.
        /// </summary>
        public static List<int> MappedTokensList(int mid, string indexName)
        {
            string idname = indexName.ToUpper();
            if (MsiData[mid] != null && MsiData[mid].imap.ContainsKey(idname))
            {
                return MsiData[mid].imap[idname];
            }

            return Groups.SectorialList(mid, indexName);

        }

        /// <summary>
        /// Same lookup, but a miss falls back to Groups.MCXCashSecList.
        /// </summary>
        public static List<int> MappedTokensList(int mid, string indexName, string Sector)
        {
            string idname = indexName.ToUpper();
            if (MsiData[mid] != null && MsiData[mid].imap.ContainsKey(idname))
            {
                return MsiData[mid].imap[idname];
            }

            return Groups.MCXCashSecList(mid, indexName);

        }
        /// <summary>
        /// Scans the slots in order and returns the first one whose "M" group contains the
        /// uppercased name. Returns 0 when no slot lists it.
        /// </summary>
        public static int IndexMarketID(string indexName)
        {
            string iname = indexName.ToUpper();
            for (int i = 0; i < MsiData.Length; i++)
            {
                if (MsiData[i] != null)
                    if (MsiData[i].Idx != null)
                        if (MsiData[i].Idx.ContainsKey("M"))
                            if (MsiData[i].Idx["M"].Contains(iname))
                                return i;
            }

            return 0;
        }
    }
   
}
