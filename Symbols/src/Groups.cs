/*
 * Loads market group data once, in the static constructor, and answers lookups from it. Group
 * names come from sgm.txt in the startup folder and go into arrays indexed by group id. Per-market
 * scrip rows come from compressed <mid>.ScripMap.dat files and fill one Gd object per active
 * market in the gd array, which is indexed by market id. Each row links a ticker to a token found
 * by Symbols.Token, and that token is filed under its peer group, sector and BSE group lists. The
 * lookup methods read these shared tables and return "", -1, 0 or null when a market or key is
 * absent.
 */
using AppLogs;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using X.Pack;

namespace Symbols
{
    public class Groups
    {
        /// <summary>
        /// Group names indexed by id. peerGroup, sectors and MCXSectors use the id column of
        /// sgm.txt, while bseGroup uses line position; slots with no entry stay null.
        /// </summary>
        private static string[] peerGroup;
        private static string[] sectors;
        private static string[] bseGroup;
        private static string[] MCXSectors;

        /// <summary>
        /// Lookup tables for one market, filled by GroupsUpdate and read by the static accessors of
        /// Groups. The properties hand out the live dictionaries, so changes made through them are
        /// seen by every later lookup.
        /// </summary>
        class Gd
        {
            /// <summary>
            /// Token lists keyed by peer group id, sector id, BSE group name and MCX cash sector
            /// id, in that order. Ids of zero or less and empty group names never become keys.
            /// </summary>
            private Dictionary<int, List<int>> _peerGroupList;
            private Dictionary<int, List<int>> _sectorList;
            private Dictionary<string, List<int>> _bseGroupList;
            private Dictionary<int, List<int>> _mcxCashSecList;
            /// <summary>
            /// Per-ticker values from ScripMap.dat fields: the code (field 1), the group ids
            /// (fields 3 to 5), total shares (field 6), ISIN (field 7), field 2 keyed by the
            /// untrimmed ticker, field 8 and the formatted face value (field 9). The first row seen
            /// for a ticker wins.
            /// </summary>
            private Dictionary<string, int> _code4Tkr;
            private Dictionary<string, Dictionary<string, string>> _grpId4Tkr;
            private Dictionary<string, long> _tshares;
            private Dictionary<string, string> _isinNumber;
            private Dictionary<string, string> _tickerISIN;
            private Dictionary<string, string> _reuscode;
            private Dictionary<string, string> _facevalue;
            public Gd()
            {
                _peerGroupList = new Dictionary<int, List<int>>();
                _sectorList = new Dictionary<int, List<int>>();
                _bseGroupList = new Dictionary<string, List<int>>();
                _mcxCashSecList = new Dictionary<int, List<int>>();
                _code4Tkr = new Dictionary<string, int>();
                _grpId4Tkr = new Dictionary<string, Dictionary<string, string>>();
                _tshares = new Dictionary<string, long>();
                _isinNumber = new Dictionary<string, string>();
                _tickerISIN = new Dictionary<string, string>();
                _reuscode = new Dictionary<string, string>();
                _facevalue = new Dictionary<string, string>();
            }

            public Dictionary<int, List<int>> peerGroupList
            {
                get
                {
                    return _peerGroupList;
                }
            }
            public Dictionary<int, List<int>> sectorList
            {
                get
                {
                    return _sectorList;
                }
            }

            public Dictionary<string, List<int>> bseGroupList
            {
                get
                {
                    return _bseGroupList;
                }
            }

            public Dictionary<int, List<int>> mcxCashSecList
            {
                get
                {
                    return _mcxCashSecList;
                }
            }
            public Dictionary<string, int> Code4Tkr
            {
                get
                {
                    return _code4Tkr;
                }
            }
            public Dictionary<string, Dictionary<string, string>> GroupId4Ticker
            {
                get
                {
                    return _grpId4Tkr;
                }
            }

            public Dictionary<string, long> Tshares
            {
                get
                {
                    return _tshares;
                }
            }
            public Dictionary<string, string> IsinNumber
            {
                get
                {
                    return _isinNumber;
                }
            }
            public Dictionary<string, string> FaceValue
            {
                get
                {
                    return _facevalue;
                }
            }
            public Dictionary<string, string> IsinTicker
            {
                get
                {
                    return _tickerISIN;
                }
            }
            public Dictionary<string, string> ReusCode
            {
                get
                {
                    return _reuscode;
                }
            }
        }
        /*
         * index is mid
         * 
         */
        static Gd[] gd = new Gd[5];
        /// <summary>
        /// Folder holding the per-market files named &lt;mid&gt;.ScripMap.dat that GroupsUpdate
        /// reads.
        /// </summary>
        static string sPath = Core.LoginManager.AllUsersPath + "\\Data\\Syms\\";

        /// <summary>
        /// Runs once, before Groups is first used. The name arrays are sized before ProcessMap
        /// writes into them, and then ProcessGroups loads each active market. A missing sgm.txt
        /// leaves gmap empty, so every name slot stays null while market data still loads.
        /// </summary>
        static Groups()
        {
            string mapPath = System.Windows.Forms.Application.StartupPath + "\\sgm.txt";

            string gmap = "";
            if (File.Exists(mapPath))
            {
                gmap = File.ReadAllText(mapPath);
            }
            peerGroup = new string[100];
            sectors = new string[150];
            bseGroup = new string[10];
            MCXSectors = new string[50];
            ProcessMap(gmap);
            ProcessGroups();
        }

        /// <summary>
        /// sgm.txt holds sections separated by "||": peer groups, sectors, BSE groups and an
        /// optional MCX sector section. With fewer than three non-empty sections no names are
        /// loaded; for example "A\t1||B\t2" has two sections and is ignored.
        /// </summary>
        private static void ProcessMap(string gmap)
        {
            if (gmap == null || gmap.Trim() == "")
                return;
            string[] gm = gmap.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
            if (gm.Length < 3)
                return;
            SplitUpdate(gm[0], peerGroup);
            SplitUpdate(gm[1], sectors);
            SplitUpdateBG(gm[2], bseGroup);
            if (gm.Length > 3)
                SplitUpdate(gm[3], MCXSectors);
        }

        /// <summary>
        /// Each line reads "name&lt;TAB&gt;id" and stores the name at group[id]; for example
        /// "Banks\t12" sets group[12] to "Banks". Lines without a tab or with a non-numeric id are
        /// skipped, and a later line with the same id overwrites the earlier name. Trim also strips
        /// a trailing carriage return left by splitting on "\n" alone.
        /// </summary>
        private static void SplitUpdate(string p, string[] group)
        {
            string[] lines = p.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string ln in lines)
            {
                string[] ss = ln.Split(new char[] { '\t' });
                int id = 0;
                if (ss.Length >= 2 && int.TryParse(ss[1].Trim(), out id))
                {
                    group[id] = ss[0].Trim();
                }
            }
        }

        /// <summary>
        /// Fills by position, not by id: the first line is skipped and the first tab field of line
        /// i goes to group[i], so group[0] stays null. For example, lines "hdr", "A", "B" give
        /// group[1] = "A" and group[2] = "B".
        /// </summary>
        private static void SplitUpdateBG(string p, string[] group)
        {
            string[] lines = p.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 1; i < lines.Length; i++)
            {
                string[] ss = lines[i].Split(new char[] { '\t' });
                if (ss.Length >= 1)
                {
                    group[i] = ss[0].Trim();
                }
            }
        }
        /// <summary>
        /// Exact, case-sensitive match against the equity sector names; returns -1 when the name is
        /// absent.
        /// </summary>
        public static int SectorId(string sectorName)
        {
            return Array.IndexOf(sectors, sectorName);
        }

        /// <summary>
        /// Case-insensitive match, against the MCX sector names when mid is 3 and the equity sector
        /// names otherwise; returns -1 when absent.
        /// </summary>
        public static int SectorId(int mid, string sectorName)
        {
            if (mid == 3)
                return Array.FindIndex(MCXSectors, s => string.Equals(s, sectorName, StringComparison.OrdinalIgnoreCase));
            return Array.FindIndex(sectors, s => string.Equals(s, sectorName, StringComparison.OrdinalIgnoreCase));
        }
        /// <summary>
        /// Returns the shared array itself, so writing into it changes the names that every later
        /// lookup sees.
        /// </summary>
        public static string[] Sectors()
        {
            return sectors;
        }
        public static string[] Sectors(int mid)
        {
            if (mid == 3)
                return MCXSectors;
            return sectors;
        }
        /// <summary>
        /// Index 0 is never filled; names start at index 1 in file order.
        /// </summary>
        public static string[] BSEGroupId()
        {
            return bseGroup;
        }

        /// <summary>
        /// Builds a fresh Gd for each active market whose id fits inside gd, then loads it. Slots
        /// for other ids stay null, and the accessors check for that before reading.
        /// </summary>
        private static void ProcessGroups()
        {
            int count = Core.UC.ActiveMarket.Count;
            for (int i = 0; i < count; i++)
            {
                int mid = Core.UC.ActiveMarket[i];
                if (gd.Length > mid)
                {
                    gd[Core.UC.ActiveMarket[i]] = new Gd();
                    GroupsUpdate(Core.UC.ActiveMarket[i]);
                }
            }
        }
        /// <summary>
        /// Each non-blank line of the decompressed file is tab-separated with at least nine fields:
        /// ticker, code, a value stored by ticker, peer group id, sector id, BSE group, total
        /// shares, ISIN, field 8 and an optional face value in field 9.
        /// </summary>
        private static void GroupsUpdate(int mid)
        {
            try
            {
                string fn = sPath + mid + ".ScripMap.dat";
                if (!File.Exists(fn))
                    return;
                string gmap = Compression.Decompress(File.ReadAllBytes(fn));
                if (gmap == null || gmap == "")
                    return;
                string[] glist = gmap.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string gp in glist)
                {
                    string xgp = gp.Trim();
                    if (xgp == "")
                        continue;
                    string[] flds = xgp.Split(new string[] { "\t" }, StringSplitOptions.None);
                    if (flds.Length < 9)
                        continue;
                    string ticker = flds[0].Trim();
                    if (ticker == "")
                        continue;


                    // Field 2 and the code are stored before the token check, so tickers with no
                    // token still get them.
                    if (!gd[mid].IsinTicker.ContainsKey(flds[0]))
                        gd[mid].IsinTicker.Add(flds[0], flds[2]);

                    int ccode;
                    if (!gd[mid].Code4Tkr.ContainsKey(ticker) && int.TryParse(flds[1], out ccode))
                        gd[mid].Code4Tkr.Add(ticker, ccode);

                    // Series are tried in order and the first positive token wins; for markets 2
                    // and 3 only EQ is tried. With no positive token, the row adds no group or
                    // detail entries.
                    string[] ss = new string[] { "EQ", "BE", "BZ", "BO", "SM", "ST" };
                    if (mid == 2 || mid == 3)
                        ss = new string[] { "EQ" };
                    int token = 0;
                    foreach (string s in ss)
                    {
                        token = Symbols.Token(mid, ticker, s);
                        if (token > 0)
                            break;
                    }

                    if (token > 0)
                    {
                        // A missing or non-numeric id parses as 0, which InsertGroup treats as no
                        // group; InsertGid4Ticker still stores it as "0".
                        int pg, sec;
                        int.TryParse(flds[3], out pg);
                        int.TryParse(flds[4], out sec);
                        string bg = flds[5];

                        InsertGid4Ticker(mid, ticker, pg, sec, bg);

                        /* separate the symdetails interms of Sector, BGrp and PGrp */
                        if (mid == 3)
                        {
                            // For mid 3 the group lists hold the near-month futures (FOMonth 1) of
                            // the underlying rather than the token itself, and the token goes only
                            // into mcxCashSecList. A null futures list skips the rest of the row,
                            // including the detail tables below.
                            List<int> flist = Symbols.UnderlyingFutures(token);
                            if (flist == null)
                                continue;
                            foreach (int c in flist)
                            {
                                /* insert all near months Course Code */
                                if (Symbols.FOMonth(c) == 1)
                                    InsertGroup(mid, c, pg, sec, bg);
                            }

                            InsertGroup(mid, token, sec);
                        }
                        else
                            InsertGroup(mid, token, pg, sec, bg);

                        {

                            /* get the security / company wise details */
                            long ts;
                            // The ContainsKey checks keep the first row's value when a ticker
                            // repeats.
                            if (!gd[mid].Tshares.ContainsKey(ticker) && long.TryParse(flds[6].Trim(), out ts))
                                gd[mid].Tshares.Add(ticker, ts);
                            if (!gd[mid].IsinNumber.ContainsKey(ticker))
                            {
                                string isin = flds[7].Trim();
                                if (isin != null && isin != "")
                                    gd[mid].IsinNumber.Add(ticker, isin);
                            }
                            if (!gd[mid].FaceValue.ContainsKey(ticker) && flds.Length > 9)
                            {
                                // Text that is not a number gives an empty value, so no face value
                                // is stored for that ticker.
                                decimal fvd;
                                string fv = decimal.TryParse(flds[9], out fvd) ? fvd.ToString("N2") : "";
                                if (fv != "")
                                    gd[mid].FaceValue.Add(ticker, fv);
                            }
                            if (!gd[mid].ReusCode.ContainsKey(ticker) && flds.Length > 8)
                            {
                                string rc = flds[8].Trim();
                                gd[mid].ReusCode.Add(ticker, rc);
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends loading for this market, and entries added before it remain in
                // gd[mid].
                Logs.Write(ex);
                return;
            }
        }

        /// <summary>
        /// Stores the ids as strings under the keys PG, SG and BG, and a ticker seen again keeps
        /// its first map. PeerGroupId parses PG back to an int.
        /// </summary>
        private static void InsertGid4Ticker(int mid, string tkr, int pg, int sec, string bg)
        {
            Dictionary<string, string> gd4Ticker = new Dictionary<string, string>();
            gd4Ticker.Add("PG", "" + pg);
            gd4Ticker.Add("SG", "" + sec);
            gd4Ticker.Add("BG", bg);

            if (!gd[mid].GroupId4Ticker.ContainsKey(tkr))
                gd[mid].GroupId4Ticker.Add(tkr, gd4Ticker);
        }

        /// <summary>
        /// Appends token t to each group list it belongs to, creating the list on first use. For
        /// example, tokens 101 then 205 with pg 7 give peerGroupList[7] = [101, 205]. Peer and
        /// sector ids of zero or less and an empty BSE group are skipped.
        /// </summary>
        private static void InsertGroup(int mid, int t, int pg, int sec, string bg)
        {
            /* get peer group scrips */
            if (pg > 0)
            {
                if (gd[mid].peerGroupList.ContainsKey(pg))
                    gd[mid].peerGroupList[pg].Add(t);
                else
                {
                    List<int> t1 = new List<int>();
                    t1.Add(t);
                    gd[mid].peerGroupList.Add(pg, t1);
                }
            }

            /* get sectoral scrips */
            if (sec > 0)
            {
                if (gd[mid].sectorList.ContainsKey(sec))
                    gd[mid].sectorList[sec].Add(t);
                else
                {
                    List<int> t1 = new List<int>();
                    t1.Add(t);
                    gd[mid].sectorList.Add(sec, t1);
                }
            }
            if (bg != "")
            {
                if (gd[mid].bseGroupList.ContainsKey(bg))
                    gd[mid].bseGroupList[bg].Add(t);
                else
                {
                    List<int> t1 = new List<int>();
                    t1.Add(t);
                    gd[mid].bseGroupList.Add(bg, t1);
                }
            }
        }

        /// <summary>
        /// MCX-only counterpart that files the underlying's own token by sector in mcxCashSecList;
        /// sector ids of zero or less are skipped.
        /// </summary>
        private static void InsertGroup(int mid, int t, int sec)
        {
            /* get sectoral scrips */
            if (sec > 0)
            {
                if (gd[mid].mcxCashSecList.ContainsKey(sec))
                    gd[mid].mcxCashSecList[sec].Add(t);
                else
                {
                    List<int> t1 = new List<int>();
                    t1.Add(t);
                    gd[mid].mcxCashSecList.Add(sec, t1);
                }
            }
        }

        /// <summary>
        /// Returns the code as text, or "" when mid is outside gd, the market is not loaded or the
        /// ticker is unknown. For example, a stored code 1234 returns "1234".
        /// </summary>
        public static string ScripCode(int mid, string tickerName)
        {
            if (gd == null || gd.Length < 1)
                return "";
            if (gd.Length <= mid)
                return "";
            if (gd[mid] == null || !gd[mid].Code4Tkr.ContainsKey(tickerName))
                return "";
            if (gd[mid].Code4Tkr.ContainsKey(tickerName))
                return "" + gd[mid].Code4Tkr[tickerName];
            return "";
        }
        /// <summary>
        /// Returns -1 when the market is not loaded or the ticker has no group entry. A peer group
        /// that failed to parse was stored as "0", so it returns 0.
        /// </summary>
        public static int PeerGroupId(int mid, string tickerName)
        {
            if (gd == null || gd.Length < 1)
                return -1;
            if (gd[mid] == null || !gd[mid].GroupId4Ticker.ContainsKey(tickerName))
                return -1;
            if (gd[mid].GroupId4Ticker.ContainsKey(tickerName))
            {
                int v;
                int.TryParse(gd[mid].GroupId4Ticker[tickerName]["PG"], out v);
                return v;
            }
            return -1;
        }

        /// <summary>
        /// Returns the live list, so a caller that modifies it changes the shared table; returns
        /// null when the id has no tokens.
        /// </summary>
        public static List<int> PeerGroupList(int mid, int peerGroupId)
        {
            if (gd == null || gd.Length < 1)
                return null;
            if (gd[mid] == null || !gd[mid].peerGroupList.ContainsKey(peerGroupId))
                return null;
            if (gd[mid].peerGroupList.ContainsKey(peerGroupId))
                return gd[mid].peerGroupList[peerGroupId];
            return null;
        }

        /// <summary>
        /// Same pattern as PeerGroupList, keyed by BSE group name.
        /// </summary>
        public static List<int> BSEGroupList(int mid, string bseGroupId)
        {
            if (gd == null || gd.Length < 1)
                return null;
            if (gd[mid] == null || !gd[mid].bseGroupList.ContainsKey(bseGroupId))
                return null;
            if (gd[mid].bseGroupList.ContainsKey(bseGroupId))
                return gd[mid].bseGroupList[bseGroupId];
            return null;
        }


        /// <summary>
        /// Ids of zero or less never have a list, so a -1 from SectorId yields null here.
        /// </summary>
        public static List<int> SectorialList(int mid, int sectorialId)
        {
            if (gd == null || gd.Length < 1)
                return null;
            if (gd[mid] == null || !gd[mid].sectorList.ContainsKey(sectorialId))
                return null;
            if (gd[mid].sectorList.ContainsKey(sectorialId))
                return gd[mid].sectorList[sectorialId];
            return null;
        }
        /* added function 2021-1-26 */
        public static List<int> MCXCashSecList(int mid, int sectorialId)
        {
            // Reads mcxCashSecList, which only mid 3 fills; returns the live list or null.
            if (gd == null || gd.Length < 1)
                return null;
            if (gd[mid] == null || !gd[mid].mcxCashSecList.ContainsKey(sectorialId))
                return null;
            if (gd[mid].mcxCashSecList.ContainsKey(sectorialId))
                return gd[mid].mcxCashSecList[sectorialId];
            return null;
        }

        /// <summary>
        /// Resolves the name with SectorId(mid, ...), so for mid 3 the id comes from the MCX names
        /// but is still looked up in sectorList. An unknown name gives -1 and therefore null.
        /// </summary>
        public static List<int> SectorialList(int mid, string sectorName)
        {
            return SectorialList(mid, SectorId(mid, sectorName));
        }
        /* added function 2021-1-26 */
        public static List<int> MCXCashSecList(int mid, string sectorName)
        {
            // The name is resolved case-insensitively, against the MCX names when mid is 3.
            return MCXCashSecList(mid, SectorId(mid, sectorName));
        }

        /// <summary>
        /// Returns 0 for an unknown ticker or an unloaded market, so 0 does not tell a missing
        /// value from a stored zero.
        /// </summary>
        public static long GetTotalShares(int mid, string tic)
        {
            if (gd == null || gd.Length == 0)
                return 0L;
            if (gd[mid] == null || !gd[mid].Tshares.ContainsKey(tic))
                return 0L;
            return gd[mid].Tshares[tic];
        }

        /// <summary>
        /// Returns "" when no non-empty ISIN was stored for the ticker.
        /// </summary>
        public static string GetIsinNumber(int mid, string tic)
        {
            if (gd == null || gd.Length == 0)
                return "";
            if (gd[mid] == null || !gd[mid].IsinNumber.ContainsKey(tic))
                return "";
            return gd[mid].IsinNumber[tic];
        }
        /* 2020-10-13 */
        public static string getisinticker(int mid, string isin)
        {
            // Reverse of GetIsinNumber: finds a ticker from its ISIN by scanning the market's
            // table entry by entry, so the cost grows with the number of tickers.
            if (gd == null || gd.Length == 0)
                return "";
            string ltp = "";
            // The search runs over market mid, where the ISIN was found, and returns the first
            // matching ticker in dictionary order, so the fallback to market 2 is not reached.
            if (gd[mid] == null ||  !gd[mid].IsinNumber.ContainsValue(isin))
                return "";
               var t = new Dictionary<string, string>();
            ltp= gd[mid].IsinNumber.FirstOrDefault(x => x.Value == isin).Key;
            if (ltp == "" || ltp == null)
            {
                ltp = gd[2].IsinNumber.FirstOrDefault(x => x.Value == isin).Key;
            }
            
            return ltp;
        }
        /// <summary>
        /// Face values are stored already formatted with "N2" in the culture current at load time;
        /// for example, 10 becomes "10.00" under a culture that uses a dot.
        /// </summary>
        public static string GetFaceValue(int mid, string tic)
        {
            if (gd == null || gd.Length == 0)
                return "";
            if (gd[mid] == null || !gd[mid].FaceValue.ContainsKey(tic))
                return "";
            return gd[mid].FaceValue[tic];
        }

        /// <summary>
        /// Returns field 2 of the ticker's row. The key is the untrimmed field 0, so a ticker with
        /// spaces around it in the file matches only the spaced form.
        /// </summary>
        public static string GetALtticker(int mid, string tic)
        {
            if (gd == null || gd.Length == 0)
                return "";
            if (gd[mid] == null || !gd[mid].IsinTicker.ContainsKey(tic))
                return "";
            return gd[mid].IsinTicker[tic];
        }
        /// <summary>
        /// Returns field 8 trimmed, which can be empty because it is stored even when blank.
        /// </summary>
        public static string GetReusterCode(int mid, string tic)
        {
            if (gd == null || gd.Length == 0)
                return "";
            if (gd[mid] == null || !gd[mid].ReusCode.ContainsKey(tic))
                return "";
            return gd[mid].ReusCode[tic];
        }
    }

}
