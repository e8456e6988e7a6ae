/*
 * Builds and serves an in-memory instrument master. Per-market compressed master files are
 * downloaded, or an XML cache is read, and parsed into one 23-column table keyed by token. That
 * table is patched with incremental updates, pruned of disabled and expired rows, and saved back
 * as the cache. DoInit drives this sequence and then derives the token index _sm and many
 * dictionaries and lists from the table: ticker keys, name keys, ISIN keys, per-underlying futures
 * and options, and per-segment and per-exchange token lists. All state is static, so there is one
 * master per process, and the maps stay null until DoInit has run. Spread contracts come from a
 * separate file through ProcessSpreadMaster, and a binary watch-list file is extended with next
 * near-month contracts during start-up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Core;
using System.Data;
using System.Threading;
using AppLogs;
using Valrivia.Pack;
using Controls;
using Logs = AppLogs.Logs;
using System.Text.RegularExpressions;
using System.Globalization;


namespace Symbols
{
    /// <summary>
    /// Every member is static, so the whole application shares one master. Many public lookups take
    /// a token, read one column of its row through _sm, and return an empty string or 0 when the
    /// token is unknown.
    /// </summary>
    public class Symbols
    {      
        /// <summary>
        /// Holds the single table named "SM". It is replaced by a new DataSet in Init, and again
        /// whenever the cache cannot be read or an update line forces a fresh download.
        /// </summary>
        private static DataSet _ds;
        /// <summary>
        /// After DoInit this table holds only rows that survived the disabled and expired
        /// filtering, and it is the source for every derived map.
        /// </summary>
        private static DataTable _dtScrip; //Contains Data from Master Files
        private static DataTable _dtSSel; //contains subset data to show in terminal
        /// <summary>
        /// Has the same columns as ScripTable but no series filter. It is assigned only when the
        /// filtered copy succeeds, so it can stay null or keep its earlier value.
        /// </summary>
        private static DataTable dtSSelAll;
        /// <summary>
        /// The quick-select table built by BuildQsScripSelectionTable, with an added Instrument
        /// column and an "Add" action column.
        /// </summary>
        private static DataTable _dtScripQS;
        /// <summary>
        /// One MasterSymbol per distinct Name, in the order _sm enumerates. Init does not recreate
        /// this list; it is guarded only by _allscripMasterNameToken.
        /// </summary>
        private static List<MasterSymbol> _allScripTokenList = new List<MasterSymbol>();
        /// <summary>
        /// Token to DataRow index. It is filled once during rollover and rebuilt in DoInit after
        /// filtering; on a repeated token the first row wins.
        /// </summary>
        private static Dictionary<int, DataRow> _sm = null;
        /// <summary>
        /// Composite text key to token. Non-derivative keys are ticker + series + exchange;
        /// derivative keys add ExpDate, and for options also OPType and StrikePrice. The first row
        /// per key wins.
        /// </summary>
        private static Dictionary<string, int> _tickerToken = null;
        /// <summary>
        /// Keyed by "Name.Series-Exchange" for every row, first row wins.
        /// </summary>
        private static Dictionary<string, int> _allscripsToken = null;
        /// <summary>
        /// Uses the same "Name.Series-Exchange" keys as _allscripsToken, but only for
        /// non-derivative rows and MCX futures.
        /// </summary>
        private static Dictionary<string, int> _scripToken = null;
        /// <summary>
        /// Keyed by ISIN text immediately followed by the exchange name.
        /// </summary>
        private static Dictionary<string, int> ISINToken = null;
        private static Dictionary<int, string> _tokenISIN = null;
        /// <summary>
        /// Maps a scrip name, and for InstType 1 also its ticker, to the first token seen with that
        /// name.
        /// </summary>
        private static Dictionary<string, int> _allscripMasterNameToken = null;
        /// <summary>
        /// Both maps are keyed by the TokenOriginal column as text. A row whose original token did
        /// not parse is stored under "0".
        /// </summary>
        private static Dictionary<string, string> OrgtokenTicker = null;
        private static Dictionary<string, int> OrgtokenToken = null;
        /// <summary>
        /// Exchange name to the distinct ExtSeries values found for it, filled in DoInit after
        /// filtering.
        /// </summary>
        private static Dictionary<string, List<string>> ExchangeSeries = null;
        /// <summary>
        /// Spread maps filled only by ProcessSpreadMaster. They are null until it runs, and empty
        /// when Spreadmaster.txt is absent.
        /// </summary>
        private static Dictionary<int, SpreadSymbolInfo> _spreadMasterdata = null;
        private static Dictionary<string, SpreadSymbolInfo> _spreadMasterdataname = null;
        private static List<int> Spreadtokens = null;
        /// <summary>
        /// The folder ends with a backslash, so file names are appended to it directly.
        /// </summary>
        private static readonly string SPath = Core.LoginManager.AllUsersPath + "\\Data\\Syms\\";
        /// <summary>
        /// Data and schema paths of the XML cache. Both include the OMS key, so each key keeps its
        /// own cache.
        /// </summary>
        private static string SFilePath;
        private static string SeFilePath;
        /// <summary>
        /// The cache version passed to DoInit. 0 forces a full download, and a positive value
        /// allows the cache and the updates.
        /// </summary>
        private static int _cv = 0;
        /// <summary>
        /// Underlying token to a two-element array: [0] holds futures tokens, [1] holds all other
        /// derivative tokens.
        /// </summary>
        private static Dictionary<int, List<int>[]> _under;
        /// <summary>
        /// Tokens of every row with ExType "C", across all markets. CashTokens(mid) narrows it by
        /// token range.
        /// </summary>
        private static List<int> _cmTokens;
        /// <summary>
        /// F&amp;O lists per exchange, holding only rows of series "XX".
        /// </summary>
        private static List<int> _foDerivative;
        private static List<int> _bsEfoDerivative;
        private static List<int> _curDerivative;
        private static List<int> _mcXfoderivative;
        private static List<int> _futTokens;
        private static List<int> _optTokens;
        /// <summary>
        /// Filled only by GroupsUpdate, from cash rows; the keys are PeerGroup, Sector and BSEGroup
        /// values.
        /// </summary>
        private static Dictionary<int, List<int>> _peerGroup;
        private static Dictionary<int, List<int>> _sector;
        private static Dictionary<string, List<int>> _bseGroup;
        /// <summary>
        /// Ticker + exchange to each series the ticker appears under in non-derivative rows. A
        /// series can repeat if several rows share it.
        /// </summary>
        private static Dictionary<string, List<string>> _seriesTicker;
        /// <summary>
        /// Contract token to contract details parsed from the per-market Multiplier files. The
        /// first line per token is kept.
        /// </summary>
        private static Dictionary<int, Contractinfo> _commContractInfo = new Dictionary<int, Contractinfo>();
        /// <summary>
        /// Readonly and never cleared. A later BuildDPR call adds new tokens and overwrites ranges
        /// for tokens already present.
        /// </summary>
        private static readonly Dictionary<int, string> CommDprInfo = new Dictionary<int, string>();
        /// <summary>
        /// Market ID to a map from NTOMSSymbol to token. Within a market the last row seen for a
        /// symbol wins.
        /// </summary>
        private static Dictionary<int, Dictionary<string, int>> _nestSymbolToken = null;

        /// <summary>
        /// Exchange to InstType to tokens, for series "XX" rows only. GetInstrumentTokens reads it.
        /// </summary>
        private static Dictionary<string, Dictionary<int, List<int>>> _instrumentTokens = null;
        /// <summary>
        /// Segment number 1 to 7 to the tokens of that segment.
        /// </summary>
        private static Dictionary<int, List<int>> _allsegmenttokens = null;
        /// <summary>
        /// Both lists persist across every call of BuildUnderlyingAndCashTokens and only ever grow.
        /// </summary>
        private static readonly List<int> Cifo = new List<int>();
        private static readonly List<int> Cifoidx = new List<int>();
        /// <summary>
        /// Short index names to display names. AddIndexnameMap clears and refills it.
        /// </summary>
        private static Dictionary<string, string> _indexNameMap = new Dictionary<string, string>();
        /// <summary>
        /// This is indexed by segment number, so segment 3 prices are divided by 10000 and all
        /// other segments by 100. Index 0, used when the segment is unknown, divides by 1. A
        /// segment above 7 would run past the end of this array and of Format.
        /// </summary>
        private static readonly float[] Mult = { 1F, 100, 100, 10000, 100, 100, 100, 100 };
        /// <summary>
        /// The decimal places follow Mult: four for segment 3, two elsewhere. For example, 123450
        /// in segment 1 gives 123450 / 100 = "1234.50".
        /// </summary>
        private static readonly string[] Format = { "f2", "f2", "f2", "f4", "f2", "f2", "f2", "f2" };
        /// <summary>
        /// Indexed by InstType - 1, so InstType 1 is "EQUITY" and 10 is "FUTIRD". insname uses it;
        /// GetNameByID has its own switch covering 1 to 9.
        /// </summary>
        private static readonly string[] Instrumentname = { "EQUITY", "FUTSTK", "OPTSTK", "FUTIDX", "OPTIDX", "FUTCUR", "OPTCUR", "FUTCOM",
            "OPTCOM","FUTIRD"};
        private static List<string> exchangeList = new List<string> { "NSE", "BSE", "MCX" };
        private static List<string> otherOptionsList = new List<string> { "FUT", "OPT", "CUR", "EQT" };
        private static List<MasterSymbol> SymbolList = new List<MasterSymbol>();
        private static List<string> MasterList = new List<string>();
        private static Dictionary<string, string> TokenMasterList = new Dictionary<string, string>();

        /// <summary>
        /// Reused as the out target of TryGetValue in BuildUnderlyingAndCashTokens. After that loop
        /// it refers to the per-InstType map of the last exchange handled.
        /// </summary>
        private static Dictionary<int, List<int>> value;
        /// <summary>
        /// Public aliases, assigned at the end of UpdateTickerTokenMap. They are null until then,
        /// and afterwards they are the same objects as the private maps.
        /// </summary>
        private static Dictionary<string, int> _tikerTokenList = null;
        private static Dictionary<string, int> _allscripsTokenList = null;
        private static Dictionary<string, int> _scripTokenList = null;
        private static Dictionary<string, int> _TickerForOMSNse = null;
        private static Dictionary<string, int> _TickerForOMSbse = null;

        /// <summary>
        /// The series-filtered selection table; it is null before DoInit.
        /// </summary>
        public static DataTable ScripTable { get { return _dtSSel; } }
        public static DataTable QSScripTable { get { return _dtScripQS; } }
        public static DataTable ScripTableAll { get { return dtSSelAll; } }
        /// <summary>
        /// Lets the caller pass its market ID. For a market ID above 1 the call returns without
        /// touching any state.
        /// </summary>
        public static void DoInit(string[] data, int cver, int mid)
        {
            // Only market IDs up to 1 start initialization; other markets share the master already
            // loaded.
            if (mid > 1)
            {
                return;
            }
            DoInit(data, cver);
        }
        /// <summary>
        /// Reads Spreadmaster.txt from the symbol folder, independently of DoInit, and rebuilds
        /// both spread maps and the token list from scratch on each call. Field 0 is the token,
        /// fields 6 and 13 are yyyyMMdd expiries, fields 20 to 24 are prices and quantities, and
        /// field 30 is the spread name.
        /// </summary>
        public static void ProcessSpreadMaster()
        {
            _spreadMasterdata = new Dictionary<int, SpreadSymbolInfo>();
            _spreadMasterdataname = new Dictionary<string, SpreadSymbolInfo>();
            Spreadtokens = new List<int>();
            // The file is optional; without it the spread maps stay empty but are not null.
            string masterfilepath = SPath + "Spreadmaster.txt";
            if (!System.IO.File.Exists(masterfilepath))
                return;
            // The whole file is read into memory before parsing.
            var lines = System.IO.File.ReadAllLines(masterfilepath);
            foreach (var line in lines)
            {
                if (string.IsNullOrEmpty(line)) continue;

                string[] fields = line.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                // Empty fields are dropped before counting, so a line needs 31 non-empty fields. A
                // non-numeric price or quantity in fields 20 to 24 throws from Int32.Parse.
                if (fields.Length < 31) continue;
                int token;
                // A token that does not parse becomes 0, which the next check skips.
                int.TryParse(fields[0].Trim(), out token);
                if (token <= 0) continue;

                // Only the first line per token is kept. The name map also keeps only the first
                // line per name in field 30.
                if (!_spreadMasterdata.ContainsKey(token))
                {
                    DateTime FirstExpdate; DateTime LastExpdate;
                    // A date that fails to parse is left as DateTime.MinValue, and its month-year
                    // text still goes into the combined label passed to both constructors.
                    DateTime.TryParseExact(fields[6], "yyyyMMdd", null, DateTimeStyles.None, out FirstExpdate);
                    DateTime.TryParseExact(fields[13], "yyyyMMdd", null, DateTimeStyles.None, out LastExpdate);
                    // Spread prices are scaled by the token's millions digit. Token 3500123 gives
                    // 3500123 / 1000000 = 3, so the divisor is 10000000 and a price of 12345000
                    // becomes 1.2345. Token 1500123 gives 1, so the divisor is 100 and 12345
                    // becomes 123.45.
                    var multidiv = token / 1000000 == 3 ? 1000000 * 10.0 : 100.0;
                    // The token map uses the scaled prices and the name map below uses the raw
                    // parsed values, so the two lookups do not return identical prices for the
                    // same spread.
                    _spreadMasterdata.Add(token, new SpreadSymbolInfo(token, "NSE", fields[4], fields[30], fields[5], fields[8], Int32.Parse(fields[24]) / multidiv, Int32.Parse(fields[22]), fields[3], fields[7], FirstExpdate.ToString("MMMyy").ToUpper() + LastExpdate.ToString("MMMyy").ToUpper(), fields[6], fields[13], Int32.Parse(fields[20]) / multidiv, Int32.Parse(fields[21]) / multidiv));
                    // The name map uses a different constructor overload, with the exchange first
                    // and the token third, and Single.Parse instead of Int32.Parse.
                    if (!_spreadMasterdataname.ContainsKey(fields[30]))
                        _spreadMasterdataname.Add(fields[30], new SpreadSymbolInfo("NSE", fields[4], token, fields[5], fields[8], Single.Parse(fields[24]), Single.Parse(fields[22]), fields[3], fields[7], FirstExpdate.ToString("MMMyy").ToUpper() + LastExpdate.ToString("MMMyy").ToUpper(), fields[6], fields[13]));
                    // The list follows file order and holds each accepted token once.
                    Spreadtokens.Add(token);
                }
            }
        }
        /// <summary>
        /// Returns the live map, not a copy, so changes made by callers are seen by every lookup.
        /// It is null before ProcessSpreadMaster.
        /// </summary>
        public static Dictionary<int, SpreadSymbolInfo> SpreadSymbolInfoDics()
        {
            return _spreadMasterdata;
        }
        /// <summary>
        /// Loads the master and builds every lookup. data[0] and data[1] hold row updates and
        /// data[2] holds token and ticker changes; DoUpdates reads all three when cver is positive.
        /// The optional data[3] lists disabled tokens.
        /// </summary>
        public static void DoInit(string[] data, int cver)
        {
            // The cache paths are set here so that the XML written below goes to the current key's
            // files even when Init downloaded fresh data.
            SFilePath = SPath + "SMShX" + "-" + FeatureMaster.OmsKeyMaster + ".xml";
            SeFilePath = SPath + "SMSheX" + "-" + FeatureMaster.OmsKeyMaster + ".xml";
            _cv = cver;
            // The SPLASH and SPLASHPERCENTAGE events report progress text and a percentage to
            // whatever listens on EventManager.
            EventManager.Invoke("SPLASH", "Initializing master data...");
            // Init either downloads fresh masters or loads the XML cache. Updates are applied only
            // when a cache version (_cv) is positive.
            Init();
            if (_cv > 0)
            {
                // Updates run before disabled and expired rows are removed, so the updated rows
                // are filtered too.
                DoUpdates(data);
            }
            // The disabled-scrip list is optional; with fewer than four entries no rows are
            // removed for it.
            if (data.Length >= 4)
            {
                RemoveDisabledScrips(data[3]);
            }
            // Rollover must run before RemoveExpiredContracts, because it reads the expiring
            // contract's underlying, option type and strike from rows that are about to be
            // removed.
            AutoRolloverNearContracts();
            RemoveExpiredContracts();
            EventManager.Invoke("SPLASH", "Processing master data...");
            EventManager.Invoke("SPLASHPERCENTAGE", 18);
            // The cache is written after the filtering, so the next load starts without expired or
            // disabled rows. The schema goes to a separate file so column types survive the round
            // trip.
            _ds.WriteXmlSchema(SeFilePath);
            _ds.WriteXml(SFilePath);

            // The token index is rebuilt here because rollover may already have filled it with
            // rows that have since been removed. For duplicate tokens the first row wins, and rows
            // with a token of 0 or less are skipped.
            _sm = new Dictionary<int, DataRow>(5000);
            foreach (DataRow dr in _dtScrip.Rows)
            {
                int token;
                int.TryParse(Convert.ToString(dr["Token"]), out token);
                if (token <= 0 || _sm.ContainsKey(token)) continue;
                _sm.Add(token, dr);
            }

            // For each distinct Exchange value, the distinct ExtSeries values of that exchange are
            // collected, which scans the table once per exchange.
            foreach (var exch in _dtScrip.AsEnumerable().Select(s => s.Field<string>("Exchange")).Distinct().ToList())
            {
                var Series = _dtScrip.AsEnumerable().Where(s => s.Field<string>("Exchange") == exch).Select(s => s.Field<string>("ExtSeries")).Distinct().ToList();
                // ExchangeSeries is recreated in Init, so only the first list per exchange is
                // stored.
                if (!ExchangeSeries.ContainsKey(exch))
                {
                    ExchangeSeries.Add(exch, Series);
                }

            }
            EventManager.Invoke("SPLASHPERCENTAGE", 20);

            // The selection tables and maps below read _sm and _dtScrip, so they must come after
            // the filtering and the index rebuild.
            BuildScripSelectionTable();
            EventManager.Invoke("SPLASHPERCENTAGE", 22);
            BuildQsScripSelectionTable();
            EventManager.Invoke("SPLASHPERCENTAGE", 24);

            // Second call of this builder. It starts over from the filtered _sm, so rows removed
            // since the rollover no longer appear in _under or the token lists.
            BuildUnderlyingAndCashTokens();
            EventManager.Invoke("SPLASHPERCENTAGE", 25);

            // Segment lists must follow the index rebuild, because they are taken from _sm.
            BuildTokensSegmentwise();
            EventManager.Invoke("SPLASHPERCENTAGE", 27);

            // The ticker, name, ISIN and symbol maps were recreated empty in Init. Their
            // first-wins rule therefore applies to rows in _sm order.
            UpdateTickerTokenMap();
            // Contract details come from Multiplier files already on disk; nothing is downloaded
            // for them here.
            BuildContractInfo();
            BuildDPR();
            AddIndexnameMap();
            EventManager.Invoke("SPLASHPERCENTAGE", 28);
            // Forces a full collection once the temporary tables and views built above are no
            // longer referenced.
            GC.Collect();
        }
        /// <summary>
        /// Creates the symbol folder if needed, resets the maps that UpdateTickerTokenMap and
        /// rollover fill, and then fills _dtScrip either from the XML cache or from a fresh
        /// download.
        /// </summary>
        private static void Init()
        {
            if (!Directory.Exists(SPath))
            {
                Directory.CreateDirectory(SPath);
            }
            // _sm is empty after this. AutoRolloverNearContracts fills it for its own lookups, and
            // DoInit rebuilds it afterwards.
            _sm = new Dictionary<int, DataRow>(5000);
            _tickerToken = new Dictionary<string, int>(1000);
            _scripToken = new Dictionary<string, int>(1000);
            _allscripsToken = new Dictionary<string, int>(5000);
            _allscripMasterNameToken = new Dictionary<string, int>();
            ISINToken = new Dictionary<string, int>(1000);
            _tokenISIN = new Dictionary<int, string>(2000);
            _commContractInfo = new Dictionary<int, Contractinfo>();
            _seriesTicker = new Dictionary<string, List<string>>();
            ExchangeSeries = new Dictionary<string, List<string>>();
            OrgtokenTicker = new Dictionary<string, string>();
            OrgtokenToken = new Dictionary<string, int>();
            _nestSymbolToken = new Dictionary<int, Dictionary<string, int>>();
            _instrumentTokens = new Dictionary<string, Dictionary<int, List<int>>>();
            _ds = new DataSet();
            // A version of 0 forces a full download, skipping the cache.
            if (_cv == 0)
            {
                BuildRaw();
                return;
            }
            // Any failure to read the cache falls back to a full download.
            if (!LoadXmlData())
            {
                _ds = new DataSet();
                BuildRaw();
            }
        }
        /// <summary>
        /// Creates a new "SM" table, gives it the fixed 23-column layout with Token as the key, and
        /// then loads every active market's master file into it.
        /// </summary>
        private static void BuildRaw()
        {
            try
            {
                EventManager.Invoke("SPLASH", "Loading new master data...");
                _dtScrip = new DataTable("SM"); //put all scrips in this table(i.e SM)
                // Adding the table a second time throws; the catch lets the build continue with
                // the columns and rows below.
                _ds.Tables.Add(_dtScrip);
            }
            catch
            {
            }
            // Columns and the primary key must exist before BuildRowData, because drow writes by
            // column name and InsertData checks duplicates through the key.
            BuildColumns();
            BuildRowData();
        }
        /// <summary>
        /// d must hold at least three entries. A line in d[1] that triggers a fresh download does
        /// not stop the later CmfoUpdate(d[0]) call, which then applies its lines to the new table.
        /// </summary>
        private static void DoUpdates(string[] d)
        {
            EventManager.Invoke("SPLASH", "Validating master data for updates...");
            // Blocks the calling thread for half a second between the two splash messages.
            Thread.Sleep(500);
            EventManager.Invoke("SPLASH", "Update is in progress...");
            // The token and ticker changes in d[2] are applied before the row updates in d[1] and
            // d[0], so those updates find rows under their new tokens.
            TTUpdate(d[2]);
            CmfoUpdate(d[1]);
            CmfoUpdate(d[0]);
        }
        /// <summary>
        /// Each CRLF-separated line has the form type|oldToken|newToken|ticker, and every line
        /// needs four fields even when the ticker is not used. "!" or an empty string means no
        /// changes.
        /// </summary>
        private static void TTUpdate(string p)
        {
            try
            {
                if (string.IsNullOrEmpty(p) || p == "!") return;
                foreach (string s in p.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] f = s.Split('|');
                    if (f.Length < 4) continue;
                    DataRow[] er = null;
                    switch (f[0])
                    {
                        // Type 0 moves a row from token f[1] to token f[2]. Type 1 sets the ticker
                        // of token f[2] to f[3].
                        case "0":
                            // The token text goes straight into the filter expression. Text that
                            // is not a number makes Select throw, and the catch below then ends
                            // processing of all remaining lines.
                            er = _dtScrip.Select("Token = " + f[1], "Token ASC");
                            break;
                        case "1":
                            er = _dtScrip.Select("Token = " + f[2], "Token ASC");
                            break;
                    }
                    // An unknown type leaves er null, and so does a token that matches no row;
                    // either way the line is skipped.
                    if (er == null || er.Length < 1) continue;
                    switch (f[0])
                    {
                        case "0":
                            // If another row already holds the new token, the primary key makes
                            // this assignment throw, which is logged and ends the loop.
                            if (er[0]["Token"].ToString() == f[2]) continue;
                            er[0]["Token"] = f[2];
                            break;
                        case "1":
                            // The ticker is written to the row found under the token in field 2.
                            er[0]["Ticker"] = f[3];
                            break;
                    }
                }
            }
            catch (Exception f)
            {
                Logs.Write(f);
            }
            // Edits are accepted so every row is left in the Unchanged state before the master is
            // saved.
            _ds.Tables["SM"].AcceptChanges();
            _ds.AcceptChanges();
        }
        /// <summary>
        /// Applies CRLF-separated master lines in the same 23-field layout as the downloaded files.
        /// There is no catch here, so an exception leaves DoInit.
        /// </summary>
        private static void CmfoUpdate(string p)
        {
            if (string.IsNullOrEmpty(p) || p == "!") return;
                foreach (var line in p.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var fields = line.Split('|');
                    if (fields.Length > _dtScrip.Columns.Count)
                    {
                        // A line with more fields than the table has columns means the column
                        // layout has changed. The whole master is re-downloaded and the remaining
                        // update lines are dropped.
                        _ds = new DataSet();
                        // From here on _dtScrip is the freshly downloaded table.
                        BuildRaw();
                        break;
                    }

                    // The update key is field 1 (the token). An unknown token is inserted and a
                    // known one is overwritten in place.
                    if (fields.Length < 4) continue;
                    var exist = _dtScrip.Select("Token = " + fields[1], "Token ASC");
                    // Both paths run the line through drow. An invalid line is not inserted, but
                    // when updating, drow may already have written the columns before the failing
                    // check into the existing row.
                    if (exist.Length < 1) InsertData(line);
                    else UpdateData(line, exist[0]);
                }

            // Marks all edits as accepted, so the rows are written to the cache as Unchanged.
            _ds.Tables["SM"].AcceptChanges();
            _ds.AcceptChanges();
        }
        /// <summary>
        /// Returns the live list field, not a copy.
        /// </summary>
        public static List<string> MasterSymbolList()
        {
            return MasterList;
        }
        public static Dictionary<string, string> TokenMasterSymbolList()
        {
            return TokenMasterList;
        }

        /// <summary>
        /// Reads the schema file first, so the data file loads into typed columns. It returns false
        /// when either file is missing, when the data has no "SM" table, or on any exception; Init
        /// then discards the partly filled DataSet.
        /// </summary>
        private static bool LoadXmlData()
        {
            EventManager.Invoke("SPLASH", "Loading master data...");
            SFilePath = SPath + "SMShX" + "-" + FeatureMaster.OmsKeyMaster + ".xml";
            SeFilePath = SPath + "SMSheX" + "-" + FeatureMaster.OmsKeyMaster + ".xml";
            FileInfo fileinf = new FileInfo(SeFilePath);
            if (!fileinf.Exists) return false;
            FileInfo fileinfo = new FileInfo(SFilePath);
            if (!fileinfo.Exists) return false;
            try
            {
                _ds.ReadXmlSchema(SeFilePath);
                _ds.ReadXml(SFilePath);
                if (_ds != null && _ds.Tables.Contains("SM"))
                {
                    _dtScrip = _ds.Tables["SM"];
                    // A cache schema without a key gets column 1 (Token) as its primary key.
                    // InsertData relies on Rows.Contains, which needs that key.
                    if (_dtScrip.Columns.Count > 2 && _dtScrip.PrimaryKey.Length == 0)
                        _dtScrip.PrimaryKey = new[] { _dtScrip.Columns[1] };
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Removes every row whose token is listed in field 0 of a CRLF-separated line. There is no
        /// catch, so a non-numeric token makes the filter expression throw out of DoInit.
        /// </summary>
        private static void RemoveDisabledScrips(string p)
        {
            if (string.IsNullOrEmpty(p) || p == "!") return;
            EventManager.Invoke("SPLASH", "Removing Disabled Scrips...");
            // Each line carries the disabled token in field 0. Lines with fewer than 4 fields, and
            // tokens not in the table, are ignored.
            foreach (DataRow dr in p.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)
                .Select(t => t.Split('|'))
                .Where(f => f.Length >= 4)
                .Select(f => _dtScrip.Select("Token = " + f[0], "Token ASC"))
                .Where(er => !(er == null || er.Length < 1))
                .SelectMany(er => er))
            {
                _dtScrip.Rows.Remove(dr);
            }
        }
        /// <summary>
        /// Saved watch lists are keyed by name and hold token lists. A near-month (FOMonth 1)
        /// derivative that expires on or before the server's last trading date gets its next
        /// near-month contract appended. The old token stays in the list.
        /// </summary>
        private static void AutoRolloverNearContracts()
        {
            // The watch-list file lives in the user's own folder, not in the shared symbol folder.
            string xmlpath = LoginManager.UserPath + "\\uslist.dat";
            bool updateflag = false;
            if (File.Exists(xmlpath))
            {
                try
                {
                    Dictionary<string, List<int>> wlslist;
                    using (FileStream fileStream = new FileStream(xmlpath, FileMode.Open, FileAccess.Read))
                    {
                        // The binder limits the watch-list file to the types IsAllowed accepts.
                        var binaryFormatter = new BinaryFormatter { Binder = new WatchListBinder() };

                        // Any other object type yields null, and then nothing is rolled over or
                        // rewritten.
                        wlslist = binaryFormatter.Deserialize(fileStream) as Dictionary<string, List<int>>;
                    }
                    if (wlslist != null)
                    {
                        // _sm is still empty at this point in DoInit, so it is filled here for the
                        // lookups below.
                        foreach (var t in _dtScrip.Rows.Cast<DataRow>())
                        {
                            int token;
                            int.TryParse(Convert.ToString(t["Token"]), out token);
                            if (token <= 0 || _sm.ContainsKey(token)) continue;
                            _sm.Add(token, t);
                        }
                        // The underlying map must exist before UnderlyingFutures and
                        // UnderlyingOptions are called.
                        BuildUnderlyingAndCashTokens();
                        // Iterating over a copy of the keys lets the loop assign wlslist[key]
                        // without enumerating the dictionary it is changing.
                        string[] keys = new string[wlslist.Keys.Count];
                        wlslist.Keys.CopyTo(keys, 0);
                        for (int kv = 0; kv < keys.Length; kv++)
                        {
                            List<int> wlist = wlslist[keys[kv]];
                            // ExpDate must hold eight digits in yyyyMMdd form; any other value
                            // throws, and the whole rollover is abandoned and logged.
                            var scripnames = wlist.Where(t => FOMonth(t) == 1 && ExType(t) == "D" && DateTime.ParseExact(ExpDate(t), "yyyyMMdd", CultureInfo.InvariantCulture) <= LoginManager.GetLTDateFromServer(1)).ToList();
                            // FOMonth returns 0 while fewer than 19 scrips are loaded, so a very
                            // small master selects nothing to roll over.
                            if (scripnames.Count > 0)
                            {
                                foreach (var val in scripnames)
                                {
                                    // Only "XX", "CE" and "PE" are handled; an expiring token of
                                    // any other option type is left alone.
                                    var optype = OPType(val);
                                    int token;
                                    // An underlying with no entry in _under makes
                                    // UnderlyingFutures or UnderlyingOptions return null. The
                                    // exception that follows is logged by the outer catch and ends
                                    // the whole rollover.
                                    int.TryParse(UnderLyingToken(val), out token);
                                    switch (optype)
                                    {
                                        case "XX":
                                            // Futures roll to every near-month future of the same
                                            // underlying that expires later, skipping tokens
                                            // already in the list.
                                            var futrolnames = UnderlyingFutures(token).Where(ft => FOMonth(ft) == 1 && DateTime.ParseExact(ExpDate(ft), "yyyyMMdd", CultureInfo.InvariantCulture) > LoginManager.GetLTDateFromServer(1)).ToList();
                                            // The query is evaluated lazily against wlist, which
                                            // grows inside the loop, so each candidate is checked
                                            // against the tokens added before it.
                                            var multiplefut = from st in futrolnames where !wlist.Contains(st) select st;
                                            foreach (var ss in multiplefut)
                                            {
                                                wlist.Add(ss);
                                                updateflag = true;
                                            }
                                            break;
                                        case "CE":
                                        case "PE":
                                            var optrolnames = UnderlyingOptions(token);
                                            // StrikePrice returns the text of the Single column,
                                            // so strikes match only when their text forms are
                                            // identical.
                                            var strike = StrikePrice(val);
                                            // Options roll only to a contract with the same CE/PE
                                            // type and the same strike text.
                                            foreach (var ot in optrolnames.Where(ot => FOMonth(ot) == 1 && OPType(ot) == optype && StrikePrice(ot) == strike && DateTime.ParseExact(ExpDate(ot), "yyyyMMdd", CultureInfo.InvariantCulture) > LoginManager.GetLTDateFromServer(1)).ToList())
                                            {
                                                if (!wlist.Contains(ot))
                                                {
                                                    wlist.Add(ot); updateflag = true;
                                                }
                                            }
                                            break;
                                    }
                                }
                                // The list was already changed in place; this assignment stores
                                // the same object again.
                                wlslist[keys[kv]] = wlist;
                            }
                        }
                        // The file is rewritten only when something was added. A failed read
                        // leaves it untouched.
                        if (updateflag)
                        {
                            // FileMode.Create truncates the existing file before the whole
                            // dictionary is written back.
                            using (FileStream fileStream = new FileStream(xmlpath, FileMode.Create, FileAccess.Write))
                            {
                                // No binder is set here, because a binder only affects how types
                                // are resolved when reading.
                                var binaryFormatter = new BinaryFormatter();

                                binaryFormatter.Serialize(fileStream, wlslist);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logs.Write(ex);
                }
            }
        }

        /// <summary>
        /// This binder resolves only types from the core library: string, int, arrays of them, and
        /// System.Collections.Generic types whose generic arguments all pass the same test.
        /// Anything else throws SerializationException.
        /// </summary>
        private sealed class WatchListBinder : SerializationBinder
        {
            /// <summary>
            /// Joins the type and assembly names into one assembly-qualified name. Type.GetType
            /// with throwOnError false returns null when the name does not resolve, which is
            /// rejected below.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsAllowed(type))
                {
                    throw new SerializationException("Unexpected type in watch list file: " + typeName);
                }
                return type;
            }

            /// <summary>
            /// Works recursively. Dictionary&lt;string, List&lt;int&gt;&gt; passes: the namespace
            /// check succeeds, string is allowed, and List&lt;int&gt; passes the same test with
            /// int. An array is judged by its element type. A core-library type in that namespace
            /// with no generic arguments also passes, because All over an empty sequence is true.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray) return IsAllowed(type.GetElementType());
                if (type.Assembly != typeof(object).Assembly) return false;
                if (type == typeof(string) || type == typeof(int)) return true;
                if (type.Namespace != "System.Collections.Generic") return false;
                return type.GetGenericArguments().All(IsAllowed);
            }
        }

        /// <summary>
        /// For each active market, deletes the rows of that exchange whose integer ExpDate is at or
        /// before that market's server trading date. The market name from UC must equal the
        /// Exchange column text.
        /// </summary>
        private static void RemoveExpiredContracts()
        {
            EventManager.Invoke("SPLASH", "Removing expired contracts...");
            for (int i = 0; i < UC.GetActiveMktCount(); i++)
            {
                int id = UC.GetAciveMktID(i);
                string name = UC.GetMarketName(id);
                // Rows with ExpDate 0 never expire. The others are compared as yyyyMMdd integers
                // against each active market's server trading date, so contracts expiring on that
                // date are removed as well.
                string where = "ExpDate > 0 and ExpDate <= " + LoginManager.GetLTDateFromServer(id).ToString("yyyyMMdd") + " and Exchange='" + name + "' ";

                DataRow[] rows = _dtScrip.Select(where, "ExpDate DESC");
                if (rows.Length == 0) continue;

                foreach (var src in rows)
                {
                    // Select returns a separate array, so rows can be removed from the table while
                    // that array is walked.
                    _dtScrip.Rows.Remove(src);
                }
            }
        }

        /// <summary>
        /// Makes seven passes over _sm, comparing each row's Segment column with the segment number
        /// as text.
        /// </summary>
        private static void BuildTokensSegmentwise()
        {
            _allsegmenttokens = new Dictionary<int, List<int>>();
            // Segments 1 to 7 always get a list, which may be empty. Other segment numbers return
            // null from SegmentTokens.
            for (int j = 1; j <= 7; j++)
            {
                List<int> tokens = _sm.Select(kv => new { kv, d = kv.Value }).Where(d => Convert.ToString(d.d["Segment"]) == Convert.ToString(j)).Select(d => d.kv.Key).ToList();
                _allsegmenttokens.Add(j, tokens);
            }
        }


        /// <summary>
        /// Called twice during start-up (from rollover, then from DoInit), so each list is
        /// recreated here. Cifo and Cifoidx are never cleared, and only their Contains checks keep
        /// them free of duplicates.
        /// </summary>
        private static void BuildUnderlyingAndCashTokens()
        {
            // Every list and map here is replaced, so nothing from the rollover call survives
            // apart from Cifo and Cifoidx.
            _under = new Dictionary<int, List<int>[]>(2000);
            _cmTokens = new List<int>(2000);
            _foDerivative = new List<int>();
            _bsEfoDerivative = new List<int>();
            _curDerivative = new List<int>();
            _mcXfoderivative = new List<int>();
            _futTokens = new List<int>();
            _optTokens = new List<int>();
            value = new Dictionary<int, List<int>>();
            _instrumentTokens = new Dictionary<string, Dictionary<int, List<int>>>();
            try
            {
                foreach (KeyValuePair<int, DataRow> kv in _sm)
                {
                    DataRow drow = kv.Value;
                    string extype = drow["ExType"].ToString();
                    string series = drow["Series"].ToString();
                    string assetclass = drow["AssetClass"].ToString();
                    string opType = drow["OPType"].ToString();
                    string exchange = drow["Exchange"].ToString();
                    string sType = drow["SType"].ToString();
                    // ExType "D" marks a derivative row and "C" a cash row. Any value other than
                    // "C" is handled in the else branch below.
                    if (extype == "D")
                    {
                        int undToken;
                        int.TryParse(drow["Underlying"].ToString(), out undToken);
                        // Cifo collects underlyings of stock-type (SType "S") derivatives. Cifoidx
                        // collects every derivative underlying, including indices.
                        if (sType == "S" && undToken != 0)
                        {
                            if (!Cifo.Contains(undToken))
                            {
                                Cifo.Add(undToken);
                            }
                        }
                        if (undToken != 0)
                        {
                            if (!Cifoidx.Contains(undToken))
                            {
                                Cifoidx.Add(undToken);
                            }
                        }
                    }

                    if (extype == "C")
                    {
                        _cmTokens.Add(kv.Key);
                    }
                    else
                    {
                        int instrinType;
                        #region Instrument Tokens

                        // Only series "XX" rows go into the per-exchange instrument lists and the
                        // future, option and F&O lists. Currency rows are collected by asset class
                        // regardless of series.
                        if (series == "XX")
                        {
                            // TryGetValue assigns the shared field value, which the following
                            // lines then fill.
                            if (!_instrumentTokens.TryGetValue(exchange, out value))
                            {
                                value = new Dictionary<int, List<int>>();
                                _instrumentTokens[exchange] = value;
                            }

                            // An InstType that does not parse is filed under 0.
                            int.TryParse(drow["InstType"].ToString(), out instrinType);
                            if (!value.ContainsKey(instrinType))
                            {
                                value[instrinType] = new List<int>();
                            }
                            value[instrinType].Add(kv.Key);
                            switch (opType)
                            {
                                case "XX":
                                    _futTokens.Add(kv.Key);
                                    break;
                                case "CE":
                                case "PE":
                                    _optTokens.Add(kv.Key);
                                    break;
                            }
                            switch (exchange)
                            {
                                case "NSE":
                                    _foDerivative.Add(kv.Key);
                                    break;
                                case "BSE":
                                    _bsEfoDerivative.Add(kv.Key);
                                    break;
                                case "MCX":
                                    _mcXfoderivative.Add(kv.Key);
                                    break;
                            }
                        }

                        #endregion
                        // Currency rows are collected here whatever their series, including rows
                        // that are not "XX".
                        if (assetclass == "CUR") _curDerivative.Add(kv.Key);

                        #region Underlying Tokens Segmentwise
                        int undToken;
                        int instToken;
                        // Only rows with a parsable, non-zero underlying are grouped; both the
                        // underlying and the instrument token come from the row's own columns.
                        if (int.TryParse(drow["Underlying"].ToString(), out undToken) && undToken != 0 && int.TryParse(drow["Token"].ToString(), out instToken))
                        {
                            // Slot 0 holds futures (OPType XX) and slot 1 holds everything else,
                            // i.e. options.
                            if (_under.ContainsKey(undToken))
                                (Convert.ToString(drow["OPType"]) == ScripOptiontype.XX.ToString() ? _under[undToken][0] : _under[undToken][1]).Add(instToken);
                            else
                            {
                                List<int>[] toklist = new List<int>[2];
                                toklist[0] = new List<int>();
                                toklist[1] = new List<int>();
                                if (opType == ScripOptiontype.XX.ToString())
                                {
                                    toklist[0].Add(instToken);
                                }
                                else
                                {
                                    toklist[1].Add(instToken);
                                }
                                _under.Add(undToken, toklist);
                            }
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex) { Logs.Write(ex.ToString()); }
        }
        /// <summary>
        /// Projects the master onto 13 columns, with duplicate rows kept, then builds the filtered
        /// terminal table and the unfiltered copy.
        /// </summary>
        private static void BuildScripSelectionTable()
        {
            var dataView = new DataView(_dtScrip);
            _dtSSel = dataView.ToTable(false, "Ticker",
                                                                    "Name",
                                                                    "Exchange",
                                                                    "ExType",
                                                                    "Series",
                                                                    "StrikePrice",
                                                                    "OPType",
                                                                    "ExpDate",
                                                                    "Token",
                                                                    "Segment",
                                                                    "InstType",
                                                                    "FOMonth",
                                                                    "ExtSeries");
            // Both queries are lazy; they run when CopyToDataTable is called below.
            var allrows = _dtSSel.AsEnumerable().Select(m => m);
            // The terminal selection table keeps only series starting with one of E, Q, B, X, N,
            // I, S or M. dtSSelAll keeps every row.
            var allisinrows = _dtSSel.AsEnumerable().Where(m => Regex.IsMatch(Convert.ToString(m["Series"]), "^[EQBXNISM]"));
            try
            {
                // CopyToDataTable throws InvalidOperationException on an empty sequence. If no
                // series matches, _dtSSel keeps the unfiltered projection and dtSSelAll is not
                // assigned on this call.
                _dtSSel = allisinrows.CopyToDataTable();
                dtSSelAll = allrows.CopyToDataTable();
            }
            catch (InvalidOperationException) { }
            dataView.Dispose();
        }
        /// <summary>
        /// Builds the quick-select table from Ticker, Name, Exchange, Token and InstType. Rows are
        /// added group by group in a fixed order: equities, then futures and options of each
        /// exchange and type.
        /// </summary>
        private static void BuildQsScripSelectionTable()
        {
            var dataView = new DataView( _dtScrip );
            DataTable qsgroup = dataView.ToTable( false, "Ticker", "Name", "Exchange", "Token", "InstType" );
            // Field<int> reads InstType as int, which drow always writes, and compares it with
            // Instrument enum values.
            EnumerableRowCollection<DataRow> eqrows = qsgroup.AsEnumerable().Where(m => m.Field<int>("InstType") == (int)Instrument.EQIDF && m.Field<string>("Exchange") == Exchange.NSE.ToString()).Select( m => m );
            EnumerableRowCollection<DataRow> beqrows = qsgroup.AsEnumerable().Where(m => m.Field<int>("InstType") == (int)Instrument.EQIDF && m.Field<string>("Exchange") == Exchange.BSE.ToString()).Select(m => m);
            // Each group table starts empty and is replaced only when its group has rows.
            DataTable allrows = new DataTable();
            DataTable beqtrows = new DataTable();
            DataTable fidxrows = new DataTable();
            DataTable fstkrows = new DataTable();
            DataTable oidxrows = new DataTable();
            DataTable ostkrows = new DataTable();
            DataTable mcfutrows = new DataTable();
            DataTable mcffutrows = new DataTable();
            DataTable futrows = new DataTable();
            DataTable optrows = new DataTable();
            DataTable bfidxrows = new DataTable();
            DataTable bfstkrows = new DataTable();
            DataTable boidxrows = new DataTable();
            DataTable bostkrows = new DataTable();
            DataTable mcoptrows = new DataTable();
            // allrows starts with no columns. Merge copies the schema from the first non-empty
            // part, so any group may come first.
            if (eqrows.Any())
                allrows = eqrows.CopyToDataTable();
            if (beqrows.Any())
                beqtrows = beqrows.CopyToDataTable();

            if (beqrows.Any())
                allrows.Merge(beqtrows);
            EnumerableRowCollection<DataRow> fidxsrows = qsgroup.AsEnumerable().Where(m => m.Field<int>("InstType") == (int)Instrument.FUTIDX && m.Field<string>("Exchange") == Exchange.NSE.ToString()).Select(m => m);
            if (fidxsrows.Any())
            {
                fidxrows = fidxsrows.CopyToDataTable();
                allrows.Merge(fidxrows);
            }
            EnumerableRowCollection<DataRow> fstksrows = qsgroup.AsEnumerable().Where(m => m.Field<int>("InstType") == (int)Instrument.FUTSTK && m.Field<string>("Exchange") == Exchange.NSE.ToString()).Select(m => m);
            if (fstksrows.Any())
            {
                fstkrows = fstksrows.CopyToDataTable();
                allrows.Merge(fstkrows);
            }
            EnumerableRowCollection<DataRow> oidxsrows = qsgroup.AsEnumerable().Where(m => m.Field<int>("InstType") == (int)Instrument.OPTIDX && m.Field<string>("Exchange") == Exchange.NSE.ToString()).Select(m => m);
            if (oidxsrows.Any())
            {
                oidxrows = oidxsrows.CopyToDataTable();
                allrows.Merge(oidxrows);
            }
            EnumerableRowCollection<DataRow> ostksrows = qsgroup.AsEnumerable().Where(m => m.Field<int>("InstType") == (int)Instrument.OPTSTK && m.Field<string>("Exchange") == Exchange.NSE.ToString()).Select(m => m);
            if (ostksrows.Any())
            {
                ostkrows = ostksrows.CopyToDataTable();
                allrows.Merge(ostkrows);
            }
            EnumerableRowCollection<DataRow> mcfutsrows = qsgroup.AsEnumerable().Where(m => m.Field<int>("InstType") == (int)Instrument.FUTCOM && m.Field<string>("Exchange") == Exchange.MCX.ToString()).Select(m => m);
            if (mcfutsrows.Any())
            {
                mcfutrows = mcfutsrows.CopyToDataTable();
                allrows.Merge(mcfutrows);
            }
            // && binds tighter than ||, so this matches FUTCOM rows from any exchange plus MCX
            // FUTIDX rows.
            EnumerableRowCollection<DataRow> mcffutsrows = qsgroup.AsEnumerable().Where(m => m.Field<int>("InstType") == (int)Instrument.FUTCOM || m.Field<int>("InstType") == (int)Instrument.FUTIDX && m.Field<string>("Exchange") == Exchange.MCX.ToString()).Select(m => m);
            if (mcffutsrows.Any())
            {
                mcffutrows = mcffutsrows.CopyToDataTable();
                allrows.Merge(mcffutrows);
            }
            EnumerableRowCollection<DataRow> eqfutsrows = qsgroup.AsEnumerable().Where(m => m.Field<int>("InstType") == (int)Instrument.FUTCUR && m.Field<string>("Exchange") == Exchange.NSE.ToString()).Select(m => m);
            if (eqfutsrows.Any())
            {
                futrows = eqfutsrows.CopyToDataTable();
                allrows.Merge(futrows);
            }
            EnumerableRowCollection<DataRow> eqoptsrows = qsgroup.AsEnumerable().Where(m => m.Field<int>("InstType") == (int)Instrument.OPTCUR && m.Field<string>("Exchange") == Exchange.NSE.ToString()).Select(m => m);
            if (eqoptsrows.Any())
            {
                optrows = eqoptsrows.CopyToDataTable();
                allrows.Merge(optrows);
            }
            EnumerableRowCollection<DataRow> bfidxsrows = qsgroup.AsEnumerable().Where(m => m.Field<int>("InstType") == (int)Instrument.FUTIDX && m.Field<string>("Exchange") == Exchange.BSE.ToString()).Select(m => m);
            if (bfidxsrows.Any())
            {
                bfidxrows = bfidxsrows.CopyToDataTable();
                allrows.Merge(bfidxrows);
            }
            EnumerableRowCollection<DataRow> bfstksrows = qsgroup.AsEnumerable().Where(m => m.Field<int>("InstType") == (int)Instrument.FUTSTK && m.Field<string>("Exchange") == Exchange.BSE.ToString()).Select(m => m);
            if (bfstksrows.Any())
            {
                bfstkrows = bfstksrows.CopyToDataTable();
                allrows.Merge(bfstkrows);
            }
            EnumerableRowCollection<DataRow> boidxsrows = qsgroup.AsEnumerable().Where(m => m.Field<int>("InstType") == (int)Instrument.OPTIDX && m.Field<string>("Exchange") == Exchange.BSE.ToString()).Select(m => m);
            if (boidxsrows.Any())
            {
                boidxrows = boidxsrows.CopyToDataTable();
                allrows.Merge(boidxrows);
            }
            EnumerableRowCollection<DataRow> bostksrows = qsgroup.AsEnumerable().Where(m => m.Field<int>("InstType") == (int)Instrument.OPTSTK && m.Field<string>("Exchange") == Exchange.BSE.ToString()).Select(m => m);
            if (bostksrows.Any())
            {
                bostkrows = bostksrows.CopyToDataTable();
                allrows.Merge(bostkrows);
            }
            EnumerableRowCollection<DataRow> mcoptsrows = qsgroup.AsEnumerable().Where(m => m.Field<int>("InstType") == (int)Instrument.OPTCOM && m.Field<string>("Exchange") == Exchange.MCX.ToString()).Select(m => m);
            if (mcoptsrows.Any())
            {
                mcoptrows = mcoptsrows.CopyToDataTable();
                allrows.Merge(mcoptrows);
            }
            try
            {
                // _dtScripQS and allrows refer to the same table from here on.
                _dtScripQS = allrows;
                // A column named with a single space carries the "Add" action text for each row.
                _dtScripQS.Columns.Add( "Instrument", typeof( string ) );
                _dtScripQS.Columns.Add( " ", typeof( string ) );

                foreach ( DataRow dataRow in _dtScripQS.Rows )
                {
                    string strGroup = dataRow["InstType"].ToString();
                    dataRow["Instrument"] = GetNameByID( strGroup );
                    // Equity rows show the ticker in the Name column.
                    if (int.Parse(strGroup) == (int)Instrument.EQIDF)
                    {
                        dataRow["Name"] = dataRow["Ticker"].ToString();
                    }
                    dataRow[" "] = "Add";
                }
            }
            catch ( InvalidOperationException ) { }
            dataView.Dispose();
        }
        #region Build Maps
        /// <summary>
        /// Walks _sm once and fills the ticker, name, ISIN, original-token, symbol and series maps.
        /// Each map keeps its first entry for a key, except the symbol map.
        /// </summary>
        private static void UpdateTickerTokenMap()
        {
            foreach (KeyValuePair<int, DataRow> kv in _sm)
            {
                string exchange = Convert.ToString(kv.Value["Exchange"]);
                string ticker = Convert.ToString(kv.Value["Ticker"]);
                string scripname = Convert.ToString(kv.Value["Name"]);
                string scripseries = Convert.ToString(kv.Value["Series"]);
                string tok = Convert.ToString(kv.Value["Token"]);
                string isin = Convert.ToString(kv.Value["ISIN"]);
                string orgtoken = Convert.ToString(kv.Value["TokenOriginal"]);
                string nestSymbol = Convert.ToString(kv.Value["NTOMSSymbol"]);
                // The market ID comes from the exchange name, so rows of one exchange share a
                // symbol map.
                int mid = UC.GetMarketID(exchange);
                if (!_nestSymbolToken.ContainsKey(mid))
                {
                    // One map per market ID. In this map the last row wins for a repeated symbol,
                    // unlike the first-wins maps below.
                    _nestSymbolToken.Add(mid, new Dictionary<string, int>());
                }

                int token;
                int.TryParse(tok, out token);

                string nestsymbolname;
                // The key has the form "Name.Series-Exchange". For example, "ABC", "EQ" and "NSE"
                // give "ABC.EQ-NSE".
                string scripname_seroies_exchange = (scripname.Trim() + @"." + scripseries + @"-" + exchange);
                // ISIN and exchange are joined without a separator, so TokenISIN must be called
                // with the same joined string.
                if (!ISINToken.ContainsKey(isin + exchange))
                {
                    ISINToken.Add(isin + exchange, kv.Key);
                }
                // A blank ISIN is still stored, as an empty string.
                if (!_tokenISIN.ContainsKey(kv.Key))
                {
                    _tokenISIN.Add(kv.Key, isin);
                }
                // A row whose TokenOriginal did not parse is keyed by "0", so only the first such
                // row is reachable through that key.
                if (!OrgtokenTicker.ContainsKey(orgtoken))
                {
                    OrgtokenTicker.Add(orgtoken, ticker);
                }
                if (!OrgtokenToken.ContainsKey(orgtoken))
                {
                    OrgtokenToken.Add(orgtoken, token);
                }
                if (!_allscripsToken.ContainsKey(scripname_seroies_exchange))
                {
                    _allscripsToken.Add(scripname_seroies_exchange, kv.Key);
                }
                // A scrip name enters the master list only once. For InstType 1, the ticker is
                // also added as a second key to the same token.
                if (!_allscripMasterNameToken.ContainsKey(kv.Value["Name"].ToString()))
                {
                    _allScripTokenList.Add(new MasterSymbol(kv.Value["Name"].ToString(), kv.Value["Ticker"].ToString(), kv.Value["Exchange"].ToString(), kv.Value["InstType"].ToString(), token));
                    _allscripMasterNameToken.Add(kv.Value["Name"].ToString(), token);
                    if (kv.Value["InstType"].ToString() == "1" && !_allscripMasterNameToken.ContainsKey(kv.Value["Ticker"].ToString()))
                        _allscripMasterNameToken.Add(kv.Value["Ticker"].ToString(), token);
                }

                // Series "XX" marks derivative rows; the else branch covers all other series.
                if (scripseries == ScripInstruments.XX.ToString())
                {
                    string opType = Convert.ToString(kv.Value["OPType"]);
                    string key;
                    if (opType == ScripOptiontype.XX.ToString())
                    {
                        // Keys are built without separators: futures use ticker + series +
                        // exchange + ExpDate, and options also append OPType and StrikePrice.
                        // Token(exchange, ticker, …) must build the same string, with the strike
                        // in the same text form.
                        key = ticker + scripseries + exchange + kv.Value["ExpDate"];
                    }
                    else
                    {
                        key = ticker + scripseries + exchange + kv.Value["ExpDate"] +
                              kv.Value["OPType"] + kv.Value["StrikePrice"];
                    }
                    nestsymbolname = nestSymbol;
                    _nestSymbolToken[mid][nestsymbolname] = token;
                    if (!_tickerToken.ContainsKey(key))
                    {
                        _tickerToken.Add(key, kv.Key);
                    }

                    // For MCX, only futures are entered in the scrip map; other derivatives have
                    // no entry there.
                    if ((exchange.ToUpper() == Exchange.MCX.ToString()) && (scripseries.ToUpper() == ScripInstruments.XX.ToString()) && (opType.ToUpper() == ScripOptiontype.XX.ToString()) && (!_scripToken.ContainsKey(scripname_seroies_exchange)))
                    {
                        _scripToken.Add(scripname_seroies_exchange, kv.Key);
                    }
                }
                else
                {
                    nestsymbolname = nestSymbol;
                    _nestSymbolToken[mid][nestsymbolname] = token;
                    // For example, ticker "ABC", series "EQ" and exchange "NSE" give "ABCEQNSE",
                    // the same key that Token(mid, ticker, series) builds first.
                    string key = ticker + scripseries + exchange;
                    // This lists every series under which a ticker trades on an exchange. The key
                    // is ticker + exchange.
                    if (_seriesTicker.ContainsKey(ticker + exchange))
                    {
                        _seriesTicker[ticker + exchange].Add(scripseries);
                    }
                    else
                    {
                        List<string> serlist = new List<string>();
                        serlist.Add(scripseries);
                        _seriesTicker.Add(ticker + exchange, serlist);
                    }
                    if (!_tickerToken.ContainsKey(key))
                    {
                        _tickerToken.Add(key, kv.Key);
                    }

                    if (!_scripToken.ContainsKey(scripname_seroies_exchange))
                    {
                        _scripToken.Add(scripname_seroies_exchange, kv.Key);
                    }
                }



            }

            // The public maps share these dictionaries; they are the same objects, not copies.
            _tikerTokenList = _tickerToken;
            _scripTokenList = _scripToken;
            _allscripsTokenList = _allscripsToken;
        }
        /// <summary>
        /// Groups cash rows (ExType "C") by PeerGroup and Sector when those values are positive,
        /// and by BSEGroup text when it is not blank. A token is appended once per row, so a
        /// repeated row adds it again.
        /// </summary>
        private static void GroupsUpdate()
        {
            _peerGroup = new Dictionary<int, List<int>>();
            _sector = new Dictionary<int, List<int>>();
            _bseGroup = new Dictionary<string, List<int>>();
            foreach (
                DataRow dr in
                    _sm.Select(kv => kv.Value).Where(r => Convert.ToString(r["ExType"]) == "C"))
            {
                int token;
                int.TryParse(Convert.ToString(dr["Token"]), out token);
                int pGrp;
                int.TryParse(Convert.ToString(dr["PeerGroup"]), out pGrp);
                int sect;
                int.TryParse(Convert.ToString(dr["Sector"]), out sect);
                string bseGrp = Convert.ToString(dr["BSEGroup"]);
                if (pGrp > 0)
                {
                    if (_peerGroup.ContainsKey(pGrp))
                    {
                        _peerGroup[pGrp].Add(token);
                    }
                    else
                    {
                        List<int> lst = new List<int> { token };
                        _peerGroup.Add(pGrp, lst);
                    }
                }
                if (sect > 0)
                {
                    if (_sector.ContainsKey(sect))
                    {
                        _sector[sect].Add(token);
                    }
                    else
                    {
                        List<int> lst = new List<int> { token };
                        _sector.Add(sect, lst);
                    }
                }
                if (bseGrp == "")
                {
                    continue;
                }
                if (_bseGroup.ContainsKey(bseGrp))
                {
                    _bseGroup[bseGrp].Add(token);
                }
                else
                {
                    List<int> lst = new List<int> { token };
                    _bseGroup.Add(bseGrp, lst);
                }
            }
        }
        #endregion
        /// <summary>
        /// All markets are loaded into one table. Because InsertData skips known tokens, a token
        /// present in two markets keeps the row of the market loaded first.
        /// </summary>
        private static void BuildRowData()
        {
            for (int j = 0; j < UC.GetBrokerMktCount(); j++)
            {
                int mktId = UC.GetBrokerMktID(j);
                if (UC.IsActiveMarket(mktId))
                {
                    // Masters are fetched per active broker market. The file name carries the OMS
                    // key in lower case, unless the key is empty or "nokey".
                    if (!string.IsNullOrEmpty(FeatureMaster.OmsKeyMaster) && FeatureMaster.OmsKeyMaster.ToLower() != "nokey")
                    {
                        LoadScripDT(mktId + ".MasterCmp-" + FeatureMaster.OmsKeyMaster.ToLower() + ".txt");
                    }
                    else
                    {
                        LoadScripDT(mktId + ".MasterMxCmp.txt");
                    }
                }
            }
        }
        /// <summary>
        /// The column order matches the field order that drow reads, except that IID, Token and
        /// Underlying take fields 0, 1 and 2 by name.
        /// </summary>
        private static void BuildColumns()
        {
            // Column 1 (Token) is the primary key. Its position matters, because LoadXmlData
            // restores the key by index.
            DataColumn[] pk = new DataColumn[23];
            pk[0] = new DataColumn("IID", typeof(string));
            pk[1] = new DataColumn("Token", typeof(Int32));
            pk[2] = new DataColumn("Underlying", typeof(Int32));
            pk[3] = new DataColumn("Ticker", typeof(string));
            pk[4] = new DataColumn("Name", typeof(string));
            pk[5] = new DataColumn("Exchange", typeof(string));
            // ExType and SType are char columns, so each value written to them must convert to
            // exactly one character.
            pk[6] = new DataColumn("ExType", typeof(char));
            pk[7] = new DataColumn("Series", typeof(string));
            pk[8] = new DataColumn("StrikePrice", typeof(Single));
            pk[9] = new DataColumn("MktLot", typeof(Int32));
            pk[10] = new DataColumn("OPType", typeof(string));
            pk[11] = new DataColumn("ExpDate", typeof(Int32));
            pk[12] = new DataColumn("T2T", typeof(string));
            pk[13] = new DataColumn("SType", typeof(char));
            pk[14] = new DataColumn("Segment", typeof(Int32));
            pk[15] = new DataColumn("TokenOriginal", typeof(Int32));
            pk[16] = new DataColumn("AssetClass", typeof(string));
            pk[17] = new DataColumn("InstType", typeof(Int32));
            pk[18] = new DataColumn("FOMonth", typeof(Int32));
            pk[19] = new DataColumn("Ticksize", typeof(string));
            pk[20] = new DataColumn("ISIN", typeof(string));
            pk[21] = new DataColumn("ExtSeries", typeof(string));
            pk[22] = new DataColumn("NTOMSSymbol", typeof(string));
            _dtScrip.Columns.AddRange(pk);
            _dtScrip.PrimaryKey = new[] { pk[1] };
        }
        /// <summary>
        /// Downloads one market's file and then decompresses the whole local file into a string,
        /// which is read line by line.
        /// </summary>
        private static void LoadScripDT(string fname)
        {
            string strMPath = SPath + fname;

            // A failed download leaves the earlier local file in place, so the load below uses the
            // previous copy if one exists.
            MasterDownload(fname);
            if (!File.Exists(strMPath)) return;
            using (StringReader sr = new StringReader(Valrivia.Pack.Compression.DecompressEx(File.ReadAllBytes(strMPath))))
            {
                string input;
                while ((input = sr.ReadLine()) != null)
                {
                    try
                    {
                        // A bad line is logged and skipped; it does not stop the rest of the file.
                        InsertData(input);
                    }
                    catch (Exception ex)
                    {
                        Logs.Write(ex);
                    }
                }
            }
        }
        /// <summary>
        /// The URL joins the data server host, the IM folder and the file name. Only a WebException
        /// is caught here; any other exception from the download leaves this method.
        /// </summary>
        private static void MasterDownload(string fname)
        {
            string url = "https://" + LoginManager.DataServerIP + "/IM/" + fname;
            WebClient cl = new CWC();
            try
            {
                // The status text appears only while the download runs and is hidden only on
                // failure.
                EventManager.Invoke("ShowStatus", "Downloading master...");
                byte[] data = cl.DownloadData(new Uri(url));
                // An empty response does not overwrite the local file.
                if (data != null && data.Length > 0)
                {
                    // The new data replaces the local file completely.
                    File.WriteAllBytes(SPath + fname, data);
                }
            }
            catch (WebException ex)
            {
                EventManager.Invoke("HideStatus");
                Logs.Write(ex, url);
                string msg;
                // ProtocolError means the server answered with an error status, for example for a
                // file it does not have; every other status is reported as a connectivity problem.
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    msg = "Error occured while downloading the scrip master files" +
                          "...\r\nRequested scrip master is not available on the server" +
                          "...\r\nPlease contact the system administrator...";
                }
                else
                {
                    msg =
                        "Error occured while downloading the scrip master files" +
                      "...\r\nPlease check the network connectivity and re-start the application" +
                      "...\r\n";
                }
                // After the message is closed, loading goes on with whatever local copy exists.
                ConfirmBox.Show(
                    msg,
                    ConfirmBox.Buttons.OK,
                    ConfirmBox.Icons.Error);
            }
        }
        /// <summary>
        /// Inserts a parsed line as a new row. Rows.Contains(token) works only because Token is the
        /// primary key.
        /// </summary>
        private static void InsertData(string line)
        {
            DataRow dr = drow(line, _dtScrip.NewRow());
            if (dr == null)
            {
                return;
            }
            int token;
            int.TryParse(Convert.ToString(dr["Token"]), out token);
            // Duplicate tokens are ignored, so the first row, or the market loaded first, wins.
            if (_dtScrip.Rows.Contains(token))
            {
                return;
            }
            _dtScrip.Rows.Add(dr);
        }
        private static void UpdateData(string line, DataRow dr)
        {
            drow(line, dr);
        }
        /// <summary>
        /// Fills dr from a pipe-separated line and returns it, or null for a rejected line. Fields
        /// 3 to 22 map in order to the columns from Ticker to NTOMSSymbol.
        /// </summary>
        private static DataRow drow(string line, DataRow dr)
        {
            string[] fld = line.Split(new[] { "|" }, StringSplitOptions.None);
            // A line is rejected when it has fewer than 23 fields, a segment below 1, non-numeric
            // fields 1 or 2, or a market lot of 0 or less.
            if (fld.Length < 23) return null;
            int token; int expDate; int segment;
            int.TryParse(fld[14], out segment);
            if (segment < 1) { return null; }
            if (int.TryParse(fld[1], out token) && int.TryParse(fld[2], out expDate))
            {
                dr["IID"] = fld[0];
                dr["Token"] = token;
                // Field 2 is stored as the underlying token even though it is parsed into a local
                // named expDate; the real expiry comes from field 11 further down.
                dr["Underlying"] = expDate;
                dr["Ticker"] = fld[3];
                dr["Name"] = fld[4];
                dr["Exchange"] = fld[5];
                dr["ExType"] = fld[6];
                dr["Series"] = fld[7];
                // Field 8 goes into a Single column. Non-numeric text makes this assignment throw,
                // which LoadScripDT logs per line.
                dr["StrikePrice"] = fld[8];
                int mktLot;
                int.TryParse(fld[9], out mktLot);
                if (mktLot <= 0) { return null; }
                dr["MktLot"] = mktLot;
                dr["OPType"] = fld[10];
                int expiry;
                int.TryParse(fld[11], out expiry);
                // An expiry that does not parse is stored as 0, which RemoveExpiredContracts and
                // DisplayName treat as a scrip without expiry.
                dr["ExpDate"] = expiry;
                dr["T2T"] = fld[12];
                // A blank SType is stored as "Z".
                dr["SType"] = fld[13] == "" ? "Z" : fld[13];
                dr["Segment"] = segment;
                int origToken;
                int.TryParse(fld[15], out origToken);
                dr["TokenOriginal"] = origToken;
                dr["AssetClass"] = fld[16];
                int instType;
                int.TryParse(fld[17], out instType);
                dr["InstType"] = instType;
                int fomonth;
                int.TryParse(fld[18], out fomonth);
                dr["FOMonth"] = fomonth;
                dr["Ticksize"] = fld[19];
                dr["ISIN"] = fld[20];
                dr["ExtSeries"] = fld[21];
                dr["NTOMSSymbol"] = fld[22];
                return dr;
            }
            return null;
        }

        /// <summary>
        /// The IDs are 1-based and the mapping matches the Instrumentname array. Unknown IDs give
        /// an empty string.
        /// </summary>
        private static string GetNameByID(string insType)
        {
            string strname = "";
            switch (insType)
            {
                case "1": strname = "EQUITY";
                    break;
                case "2": strname = "FUTSTK";
                    break;
                case "3": strname = "OPTSTK";
                    break;
                case "4": strname = "FUTIDX";
                    break;
                case "5": strname = "OPTIDX";
                    break;
                case "6": strname = "FUTCUR";
                    break;
                case "7": strname = "OPTCUR";
                    break;
                case "8": strname = "FUTCOM";
                    break;
                case "9": strname = "OPTCOM";
                    break;
            }
            return strname;
        }

        private static DataRow drowQS(string line, DataRow dr)
        {
            string[] fld = line.Split(new[] { "|" }, StringSplitOptions.None);
            if (fld.Length < 21) return null;
            int token; int expDate; int segment;
            int.TryParse(fld[14], out segment);
            if (segment < 1) { return null; }
            if (int.TryParse(fld[1], out token) && int.TryParse(fld[2], out expDate))
            {
                dr["Token"] = token;
                dr["Ticker"] = fld[3];
                dr["Name"] = fld[4];
                dr["Exchange"] = fld[5];
                int instType;
                int.TryParse(fld[17], out instType);
                dr["InstType"] = instType;
                dr["Instrument"] = GetNameByID(instType.ToString());
                dr["Addsymbol"] = "Add";
                return dr;
            }
            return null;
        }
        /// <summary>
        /// Returns the table's shared DefaultView, so a sort or filter set by one caller is seen by
        /// all others.
        /// </summary>
        public static DataView ScripMasterView()
        {
            return _dtSSel.DefaultView;
        }
        #region Instrument Info
        /// <summary>
        /// For each active market, reads an already-downloaded Multiplier file if one exists,
        /// decompresses it and passes each line to InsertMultiplier. Bad lines are logged and
        /// skipped.
        /// </summary>
        private static void BuildContractInfo()
        {
            for (int j = 0; j < UC.GetBrokerMktCount(); j++)
            {
                int mktId = UC.GetBrokerMktID(j);
                if (UC.IsActiveMarket(mktId))
                {
                    string fname = SPath + mktId + ".Multiplier.txt";
                    if (File.Exists(fname))
                    {
                        using (StringReader sr = new StringReader(Valrivia.Pack.Compression.DecompressEx(File.ReadAllBytes(fname))))
                        {
                            string input;
                            while ((input = sr.ReadLine()) != null)
                            {
                                try
                                {
                                    InsertMultiplier(input);
                                }
                                catch (Exception ex)
                                {
                                    Logs.Write(ex);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Field map after empty fields are dropped: 0 token, 1 and 2 minimum quantity and slot, 3
        /// and 19 text passed through, 4 and 9 to 14 yyyyMMdd dates, 5 and 6 the units, 7 the
        /// multiplier, 8 the price quote, 15, 16 and 18 the inputs of the committed-quantity value.
        /// </summary>
        private static void InsertMultiplier(string line)
        {
            if (string.IsNullOrEmpty(line)) return;
            // Empty fields are dropped, so a blank column shifts every later index. Lines with
            // fewer than 20 non-empty fields are ignored.
            var dealInfo = line.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            if (dealInfo.Length < 20) return;
            int ctoken;
            int.TryParse(dealInfo[0], out ctoken);
            float minquantitynum;
            float.TryParse(dealInfo[1], out minquantitynum);
            float minslotqty;
            float.TryParse(dealInfo[2], out minslotqty);
            int mult;
            int.TryParse(dealInfo[7], out mult);
            // The two unit fields are joined with a space; "10" and "UNIT" give "10 UNIT".
            string quantityunit = dealInfo[5] + " " + dealInfo[6];
            DateTime exDate;
            // A date that fails to parse stays DateTime.MinValue and is still formatted as
            // dd-MM-yyyy text.
            DateTime.TryParseExact(dealInfo[4], new[] { "yyyyMMdd" }, null, DateTimeStyles.None, out exDate);
            DateTime delstartdate;
            DateTime.TryParseExact(dealInfo[9], new[] { "yyyyMMdd" }, null, DateTimeStyles.None, out delstartdate);
            DateTime delenddate;
            DateTime.TryParseExact(dealInfo[10], new[] { "yyyyMMdd" }, null, DateTimeStyles.None, out delenddate);
            DateTime freezestartdate;
            DateTime.TryParseExact(dealInfo[11], new[] { "yyyyMMdd" }, null, DateTimeStyles.None, out freezestartdate);
            DateTime freezeenddate;
            DateTime.TryParseExact(dealInfo[12], new[] { "yyyyMMdd" }, null, DateTimeStyles.None, out freezeenddate);
            DateTime tradeenddate;
            DateTime.TryParseExact(dealInfo[13], new[] { "yyyyMMdd" }, null, DateTimeStyles.None, out tradeenddate);
            DateTime expirydate;
            DateTime.TryParseExact(dealInfo[14], new[] { "yyyyMMdd" }, null, DateTimeStyles.None, out expirydate);
            float cpfixedsttl;
            float.TryParse(dealInfo[15], out cpfixedsttl);
            float cpmultiplier;
            float.TryParse(dealInfo[16], out cpmultiplier);
            float cpquantitycommittedprice;
            float.TryParse(dealInfo[18], out cpquantitycommittedprice);
            float priceQuote;
            float.TryParse(dealInfo[8], out priceQuote);
            float quanitycommittedsttl = 1.0F;
            // The guard tests cpquantitycommittedprice, while the formula uses cpmultiplier, the
            // lot quantities and mult. For example, sttl 10, multiplier 2, min quantity 100, slot
            // 10 and mult 1 give (10/2)*(100/10)*1 = 50. When the guard fails the value stays 1.
            if (cpmultiplier > 0 && cpquantitycommittedprice > 0)
            {
                quanitycommittedsttl = (cpfixedsttl / cpmultiplier) * (minquantitynum / minslotqty) * mult;
            }

            // Only the first line per contract token is kept.
            if (!_commContractInfo.ContainsKey(ctoken))
                _commContractInfo.Add(ctoken,
                    new Contractinfo("1", priceQuote, 0.0F, ScripOptiontype.XX.ToString(),
                        dealInfo[5], dealInfo[3], quantityunit, dealInfo[6], dealInfo[19], exDate.ToString("dd-MM-yyyy"), delstartdate.ToString("dd-MM-yyyy"),
                        delenddate.ToString("dd-MM-yyyy"), freezestartdate.ToString("dd-MM-yyyy"), freezeenddate.ToString("dd-MM-yyyy"), tradeenddate.ToString("dd-MM-yyyy"),
                        expirydate.ToString("dd-MM-yyyy"), quanitycommittedsttl, mult));
        }
        /// <summary>
        /// Reads comma-separated lines of token, lower limit and upper limit from DPR.txt in the
        /// shared data folder and stores a display range per shifted token. Lines with fewer than
        /// three fields are skipped.
        /// </summary>
        public static void BuildDPR()
        {
            try
            {
                string fname = LoginManager.AllUsersPath + "\\Data\\DPR.txt";
                if (File.Exists(fname))
                {
                    foreach (var line in File.ReadAllLines(fname))
                    {

                        var fields = line.Split(new char[] { ',' }, StringSplitOptions.None);
                        if (fields.Length < 3)
                            continue;

                        int token;
                        int.TryParse(fields[0], out token);
                        // DPR tokens are shifted by 5000000 into the band that CashTokens(3) and
                        // CashInFO(3) treat as market 3. For example, file token 123 is stored
                        // under 5000123.
                        token += 5000000;
                        string h = fields[2].Replace("#", "");
                        // Both limits are divided by 100 and "#" is removed from the upper one.
                        // The line "123,12345,13000#" gives "123.45 - 130.00". A non-numeric limit
                        // throws, and the outer catch stops reading the rest of the file.
                        var value = (float.Parse(fields[1]) / 100).ToString("N2") + " - " + (float.Parse(h) / 100).ToString("N2");
                        // A repeated token overwrites the earlier range, so the last line in the
                        // file wins.
                        if (token > 0 && !CommDprInfo.ContainsKey(token))
                            CommDprInfo.Add(token, value);
                        else
                            CommDprInfo[token] = value;
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }
        /// <summary>
        /// Both code lookups are passed straight to Groups by market ID and ticker.
        /// </summary>
        public static string BSEScripCode(int mid, string tickerName)
        {
            return Groups.ScripCode(mid, tickerName);
        }
        public static string ReusterCode(int mid, string tickerName)
        {
            return Groups.GetReusterCode(mid, tickerName);
        }
        /// <summary>
        /// The public map properties return the live dictionaries, so a caller that adds or removes
        /// entries changes the master lookups.
        /// </summary>
        public static Dictionary<string, int> TickerTokenList
        {

            get { return _tikerTokenList; }

        }
        public static Dictionary<string, int> AllScripsTokenList
        {

            get { return _allscripsTokenList; }

        }
        public static List<MasterSymbol> AllScripsMasterTokenList
        {

            get { return _allScripTokenList; }

        }
        public static Dictionary<string, int> AllScripsMasterTickerTokenList
        {

            get { return _allscripMasterNameToken; }

        }
        /// <summary>
        /// Looks up a scrip name, or the ticker of an InstType 1 scrip; returns 0 when nothing is
        /// found.
        /// </summary>
        public static int scriptoken(string Symname)
        {
            if (!string.IsNullOrEmpty(Symname) && _allscripMasterNameToken.ContainsKey(Symname))
                return _allscripMasterNameToken[Symname];
            return 0;
        }
        public static Dictionary<string, int> ScripTokenList
        {

            get { return _scripTokenList; }

        }

        public static Dictionary<string, int> TickerforOMSNse
        {

            get { return _TickerForOMSNse; }

        }
        public static Dictionary<string, int> TickerforOMSBse
        {

            get { return _TickerForOMSbse; }

        }

        #endregion

        #region Symbols - Public Methods

        /// <summary>
        /// DoInit must have run; before that _sm is null.
        /// </summary>
        public static int Count()
        {
            return _sm.Count;
        }
        public static List<int> SegmentTokens(int segment)
        {
            return _allsegmenttokens.ContainsKey(segment) ? _allsegmenttokens[segment] : null;
        }
        /// <summary>
        /// Returns the live list held in _under, or null when the token is not an underlying.
        /// IsUnderlyingFutures is true for any underlying, even one with only options.
        /// </summary>
        public static List<int> UnderlyingFutures(int token)
        {
            return _under.ContainsKey(token) ? _under[token][0] : null;
        }
        public static bool IsUnderlyingFutures(int token)
        {
            return _under.ContainsKey(token);
        }
        public static List<int> UnderlyingOptions(int token)
        {
            return _under.ContainsKey(token) ? _under[token][1] : null;
        }
        /// <summary>
        /// The unfiltered lists are the live fields, not copies.
        /// </summary>
        public static List<int> CashTokens()
        {
            return _cmTokens;
        }
        public static List<int> FutureTokens()
        {
            return _futTokens;
        }
        public static List<int> OptionTokens()
        {
            return _optTokens;
        }
        /// <summary>
        /// Builds a new list on every call by filtering _cmTokens by token range.
        /// </summary>
        public static List<int> CashTokens(int mid)
        {
            List<int> toks = new List<int>();
            if (_cmTokens == null) return toks;
            foreach (var t in _cmTokens)
            {
                // Market 1 cash tokens are those below 2000000, market 2 cash tokens are in
                // [4000000, 5000000), and market 3 cash tokens are in [5000000, 6000000). Other
                // market IDs give an empty list.
                if (mid == 1 && t < 2000000)
                {
                    toks.Add(t);
                }
                else if (mid == 2 && t >= 4000000 && t < 5000000)
                {
                    toks.Add(t);
                }
                else if (mid == 3 && t >= 5000000 && t < 6000000)
                {
                    toks.Add(t);
                }
            }
            return toks;
        }
        public static List<int> FODerivative()
        {
            return _foDerivative;
        }
        /// <summary>
        /// For markets 1 to 3 the live field is returned, not a copy.
        /// </summary>
        public static List<int> FODerivative(int mid)
        {
            // A market ID of 0 or less gives null. A positive ID other than 1 to 3 gives an empty
            // list.
            if (mid <= 0) return null;
            List<int> toks = new List<int>();
            switch (mid)
            {
                case 1:
                    toks = _foDerivative;
                    break;
                case 2:
                    toks = _bsEfoDerivative;
                    break;
                case 3:
                    toks = _mcXfoderivative;
                    break;
            }
            return toks;
        }

        public static List<int> CURDerivative()
        {
            return _curDerivative;
        }
        /// <summary>
        /// Returns the text of any named column of the token's row. DataColumnCollection.Contains
        /// matches column names without regard to case.
        /// </summary>
        public static String Info(int token, string field)
        {
            if (_sm == null)
            {
                return "";
            }
            if (_sm.ContainsKey(token))
            {
                var dr = _sm[token];
                if (dr.Table.Columns.Contains(field))
                {
                    // Appending "" turns DBNull into an empty string.
                    return dr[field] + "";
                }
            }
            return "";
        }
        #region Tokens
        /// <summary>
        /// Callers must pass the ISIN text followed directly by the exchange name; an unknown key
        /// gives 0.
        /// </summary>
        public static int TokenISIN(string isin)
        {
            if (ISINToken.ContainsKey(isin))
            {
                return ISINToken[isin];
            }
            return 0;
        }
        public static string GetISINByToken(int token)
        {
            if (_tokenISIN.ContainsKey(token))
            {
                return _tokenISIN[token];
            }
            return "";
        }
        /// <summary>
        /// Both lookups take the TokenOriginal value as text and return the first row stored for
        /// it.
        /// </summary>
        public static string SymbolName(string orgtoken)
        {
            if (!string.IsNullOrEmpty(orgtoken) && OrgtokenTicker.ContainsKey(orgtoken))
                return OrgtokenTicker[orgtoken];
            return "";
        }
        public static string IndeMapName(string IdxName)
        {
            if (!string.IsNullOrEmpty(IdxName) && _indexNameMap.ContainsKey(IdxName)) return _indexNameMap[IdxName];
            return "";
        }
        public static int GetTokenByOrgToken(string orgtoken)
        {
            if (!string.IsNullOrEmpty(orgtoken) && OrgtokenToken.ContainsKey(orgtoken))
                return OrgtokenToken[orgtoken];
            return 0;
        }
        /// <summary>
        /// First tries ticker + series + exchange, then treats the ticker as a name and tries
        /// "Name.Series-Exchange". For series other than "EQ" it stops there with 0. For "EQ" the
        /// same two keys are built and tried once more.
        /// </summary>
        public static int Token(int mid, string ticker, string series)
        {
            string exchange = UC.GetMarketName(mid);
            string key = ticker + series + exchange;
            int tok = 0;
            if (_tickerToken == null) return 0;
            if (_tickerToken.ContainsKey(key)) return _tickerToken[key];

            key = ticker + @"." + series + @"-" + exchange;
            if (_allscripsToken.ContainsKey(key))
                return _allscripsToken[key];

            if (series != ScripSeriestype.EQ.ToString()) return tok;
            key = ticker + series + exchange;
            if (_tickerToken.ContainsKey(key)) return _tickerToken[key];

            key = ticker + @"." + series + @"-" + exchange;
            if (_allscripsToken.ContainsKey(key))
                tok = _allscripsToken[key];
            return tok;
        }

        /// <summary>
        /// Builds the derivative key without separators. Futures are matched when optionType and
        /// strikePrice are empty. expiry must be the integer ExpDate text, and the strike must have
        /// the Single column's text form.
        /// </summary>
        public static int Token(string exchange, string ticker, string series, string expiry,
             string optionType, string strikePrice)
        {
            string key = ticker + series + exchange + expiry + optionType + strikePrice;

            if (!_tickerToken.ContainsKey(key))
            {
                return 0;
            }
            return _tickerToken[key];
        }

        /// <summary>
        /// If no ticker map is loaded, the user is warned, logged out and the process exits.
        /// </summary>
        public static int Token(string midTickerSeries)
        {
            if (_tickerToken == null || _tickerToken.Count <= 0)
            {
                ConfirmBox.Show("Scrip information not loaded\r\nPlease re-connect the application later", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
                WebProcess.Logout();
                Environment.Exit(0);
            }
            // Any other missing key returns 0 without a message.
            if (!_tickerToken.ContainsKey(midTickerSeries))
            {
                return 0;
            }
            return _tickerToken[midTickerSeries];
        }
        /// <summary>
        /// The column is named "TICKER" here; DataRow lookup falls back to a case-insensitive
        /// match, so it reads the Ticker column.
        /// </summary>
        public static string Ticker(int token)
        {
            if (_sm == null)
            {
                return "";
            }
            if (_sm.ContainsKey(token))
            {
                return Convert.ToString(_sm[token]["TICKER"]);
            }
            return "";
        }
        /// <summary>
        /// Clearing first lets a repeated DoInit refill the map without Add throwing on duplicate
        /// keys.
        /// </summary>
        private static void AddIndexnameMap()
        {
            _indexNameMap.Clear();
            _indexNameMap.Add("NIFTY", "NIFTY 50");
            _indexNameMap.Add("BANKNIFTY", "NIFTY BANK");
            _indexNameMap.Add("MIDCPNIFTY", "NIFTY MID SELECT");
            _indexNameMap.Add("FINNIFTY", "NIFTY FIN SERVICE");
            _indexNameMap.Add("NIFTYNXT50", "NIFTY NEXT 50");
        }

        /// <summary>
        /// Both symbol-name methods read the same NTOMSSymbol column.
        /// </summary>
        public static string NestSymbolName(int token)
        {
            if (_sm == null)
            {
                return "";
            }
            if (_sm.ContainsKey(token))
            {
                return Convert.ToString(_sm[token]["NTOMSSymbol"]);
            }
            return "";
        }
        public static string KambalaSymbolName(int token)
        {
            if (_sm == null)
            {
                return "";
            }
            if (_sm.ContainsKey(token))
            {
                return Convert.ToString(_sm[token]["NTOMSSymbol"]);
            }
            return "";
        }
        public static List<int> SpreadTokens()
        {

            return Spreadtokens;
        }

        public static bool IsSpreadToken(int token)
        {
            // ProcessSpreadMaster must run first, or this lookup throws on a null map.
            return _spreadMasterdata.ContainsKey(token);
        }
        public static string SpreadName(int tok)
        {
            if (_spreadMasterdata == null || !_spreadMasterdata.ContainsKey(tok)) return "";
            return _spreadMasterdata[tok].SymbolName;
        }
        /// <summary>
        /// Both spread lookups need ProcessSpreadMaster to have run first; their maps are null
        /// until then.
        /// </summary>
        public static SpreadSymbolInfo SpreadSymbolData(int tok)
        {
            if (_spreadMasterdata.ContainsKey(tok))
                return _spreadMasterdata[tok];
            return null;
        }
        public static SpreadSymbolInfo SpreadSymbolval(string symname)
        {
            if (_spreadMasterdataname.ContainsKey(symname))
                return _spreadMasterdataname[symname];
            return null;
        }
        /// <summary>
        /// Keys are compared case-sensitively, with the default string comparer, within the
        /// market's own map.
        /// </summary>
        public static int TokenNest(int mid, string nestSymbolName)
        {
            if (!_nestSymbolToken.ContainsKey(mid))
            {
                return 0;
            }
            if (!_nestSymbolToken[mid].ContainsKey(nestSymbolName))
            {
                return 0;
            }
            // Returns 0 when the market or the symbol is unknown.
            if (!_nestSymbolToken[mid].ContainsKey(@nestSymbolName))
            {
                return 0;
            }
            return _nestSymbolToken[mid][nestSymbolName];
        }
        /// <summary>
        /// Returns the live row, so writing to it changes the master seen by every lookup.
        /// </summary>
        public static DataRow SymbolDetails(int token)
        {
            if (_sm == null)
            {
                return null;
            }
            if (!_sm.ContainsKey(token))
            {
                return null;
            }
            return _sm[token];
        }
        public static bool Exist(int token)
        {
            return _sm != null && _sm.ContainsKey(token);
        }
        public static string Name(int token)
        {
            if (_sm == null)
            {
                return "";
            }
            if (_sm.ContainsKey(token))
            {
                return Convert.ToString(_sm[token]["Name"]);
            }
            return "";
        }
        public static string DisplayName(int token)
        {
            // An ExpDate of "0" marks a scrip without expiry, which is shown by ticker. Anything
            // else, including an unknown token, shows the name with "FUT" removed.
            if (ExpDate(token) != "0")
            {
                var sname = Name(token).Replace("FUT", ""); return sname;
            }
            return Ticker(token);
        }

        /// <summary>
        /// Expects yyyyMMdd text and returns it as yyMMM. "0" gives an empty string.
        /// </summary>
        private static string GetDisplayDate(string p)
        {
            if (p == "0") return "";
            int year;
            int.TryParse(p.Substring(0, 4), out year);
            int month;
            int.TryParse(p.Substring(4, 2), out month);
            int day;
            int.TryParse(p.Substring(6), out day);
            DateTime dt = new DateTime(year, month, day);
            return dt.ToString("yyMMM");
        }
        public static string MarketName(int token)
        {
            if (_sm == null)
            {
                return "";
            }
            if (_sm.ContainsKey(token))
            {
                return Convert.ToString(_sm[token]["Exchange"]);
            }
            return "";
        }
        /// <summary>
        /// Maps the row's exchange text back to a market ID through UC; an unknown token gives 0.
        /// </summary>
        public static int MarketID(int token)
        {
            if (_sm == null)
            {
                return 0;
            }
            if (_sm.ContainsKey(token))
            {
                return UC.GetMarketID(Convert.ToString(_sm[token]["Exchange"]));
            }
            return 0;
        }
        public static string ExType(int token)
        {
            if (_sm == null)
            {
                return "";
            }
            if (_sm.ContainsKey(token))
            {
                return Convert.ToString(_sm[token]["ExType"]);
            }
            return "";
        }
        public static List<string> AllSeries(string exchange)
        {
            List<string> series = new List<string>();
            if (ExchangeSeries == null) { return series; }
            if (ExchangeSeries.ContainsKey(exchange))
            {
                series = ExchangeSeries[exchange];
            }
            // Sorts the stored list in place and returns that same list, not a copy.
            series.Sort();
            return series;
        }
        public static String Series(int token)
        {
            if (_sm == null)
            {
                return "";
            }
            if (_sm.ContainsKey(token))
            {
                return Convert.ToString(_sm[token]["Series"]);
            }
            return "";
        }
        public static String ExchSeries(int token)
        {
            if (_sm == null)
            {
                return "";
            }
            if (_sm.ContainsKey(token))
            {
                return Convert.ToString(_sm[token]["ExtSeries"]);
            }
            return "";
        }
        public static string StrikePrice(int token)
        {
            if (_sm == null)
            {
                return "";
            }
            if (_sm.ContainsKey(token))
            {
                return Convert.ToString(_sm[token]["StrikePrice"]);
            }
            return "";
        }
        /// <summary>
        /// Text that does not parse is treated as 0, so an unknown token gives "0.00".
        /// </summary>
        public static string FormatPriceForSegment(int token, string value)
        {
            double price;
            double.TryParse(value, out price);
            return FormatPriceForSegment(token, price);
        }
        public static string FormatPriceForSegment(int token, double value)
        {
            // An unknown token has segment 0, which divides by 1; 123450 then gives "123450.00".
            int segment = Segment(token);
            // The price is divided by the segment multiplier. For example, 123450 in segment 3
            // gives 12.3450.
            return (value / Mult[segment]).ToString(Format[segment]);
        }

        public static string PriceFormatString(int token)
        {
            int segment = Segment(token);
            return Format[segment];
        }

        public static float SegmentMultiplier(int token)
        {
            int segment = Segment(token);
            return Mult[segment];
        }
        public static string MktLot(int token)
        {
            if (_sm == null)
            {
                return "";
            }
            return _sm.ContainsKey(token) ? Convert.ToString(_sm[token]["MktLot"]) : "";
        }
        public static string OPType(int token)
        {
            if (_sm == null)
            {
                return "";
            }
            if (_sm.ContainsKey(token))
            {
                return Convert.ToString(_sm[token]["OPType"]);
            }
            return "";
        }
        public static string ExpDate(int token)
        {
            if (_sm == null)
            {
                return "";
            }
            if (_sm.ContainsKey(token))
            {
                return Convert.ToString(_sm[token]["ExpDate"]);
            }
            return "";
        }
        public static string T2T(int token)
        {
            if (_sm == null)
            {
                return "";
            }
            if (_sm.ContainsKey(token))
            {
                return Convert.ToString(_sm[token]["T2T"]);
            }
            return "";
        }
        public static string SType(int token)
        {
            if (_sm == null)
            {
                return "";
            }
            if (_sm.ContainsKey(token))
            {
                return Convert.ToString(_sm[token]["SType"]);
            }
            return "";
        }

        /// <summary>
        /// Looks up the token's ticker and passes it to Groups with the market ID.
        /// </summary>
        public static int PeerGroupId(int mid, int token)
        {
            string tickerName = Ticker(token);
            return Groups.PeerGroupId(mid, tickerName);

        }
        public static List<int> PeerGroupList(int mid, int peerGroupId)
        {
            return Groups.PeerGroupList(mid, peerGroupId);
        }

        /// <summary>
        /// Returns the Underlying column as text; 0 means the row has no underlying.
        /// </summary>
        public static string UnderLyingToken(int token)
        {
            if (_sm == null)
            {
                return "";
            }
            if (_sm.ContainsKey(token))
            {
                return Convert.ToString(_sm[token]["Underlying"]);
            }
            return "";
        }
        public static string AssetClass(int token)
        {
            if (_sm == null)
            {
                return "";
            }
            if (_sm.ContainsKey(token))
            {
                return Convert.ToString(_sm[token]["AssetClass"]);
            }
            return "";
        }
        public static List<int> CashInFO(int mid)
        {
            List<int> toks = new List<int>();

            foreach (var tok in Cifo)
            {
                // Market 1 here covers [1000000, 4000000), wider than the market 1 band used by
                // CashTokens.
                if (mid == 1 && tok >= 1000000 && tok < 4000000)
                {
                    toks.Add(tok);
                }
                else if (mid == 2 && tok >= 4000000 && tok < 5000000)
                {
                    toks.Add(tok);
                }
                else if (mid == 3 && tok >= 5000000 && tok < 6000000)
                {
                    toks.Add(tok);
                }
            }
            return toks;
        }

        /// <summary>
        /// Uses the same ranges as CashInFO, but reads Cifoidx, which also holds index underlyings.
        /// </summary>
        public static List<int> CashInFOwithIndex(int mid)
        {
            List<int> toks = new List<int>();

            foreach (var tok in Cifoidx)
            {
                if (mid == 1 && tok >= 1000000 && tok < 4000000)
                {
                    toks.Add(tok);
                }
                else if (mid == 2 && tok >= 4000000 && tok < 5000000)
                {
                    toks.Add(tok);
                }
                else if (mid == 3 && tok >= 5000000 && tok < 6000000)
                {
                    toks.Add(tok);
                }
            }
            return toks;
        }


        /// <summary>
        /// Returns index tickers first, then stock names. On an exception it logs and returns
        /// whatever was added before the failure.
        /// </summary>
        public static List<string> CashInFoWithIndexTickerLists(int mid)
        {
            List<string> tickerNameLists = new List<string>();
            try
            {
                var cashinfoindex = CashInFOwithIndex(mid).ToList();
                var cashinfo = CashInFO(mid).ToList();
                // Index underlyings are the tokens that are in the with-index list but not in the
                // stock list. They are sorted first, followed by the sorted stock names.
                var cashtokens = cashinfoindex.Except(cashinfo).ToList();
                var nsecm = new List<string>();
                foreach (var tok in cashinfo)
                {
                    // For market 3 the scrip name is listed instead of the ticker. Names
                    // containing "NSETEST" are left out.
                    var tickerName = mid == 3 ? Name(tok) : Ticker(tok);
                    if (!string.IsNullOrEmpty(tickerName))
                    {
                        if (tickerName.Contains("NSETEST"))
                            continue;
                        nsecm.Add(tickerName);
                    }
                }

                nsecm.Sort();
                foreach (var tok in cashtokens)
                {
                    var tickerName = Ticker(tok);
                    if (!string.IsNullOrEmpty(tickerName))
                    {
                        tickerNameLists.Add(tickerName);
                    }
                }

                tickerNameLists.Sort();
                tickerNameLists.AddRange(nsecm);

            }
            catch (Exception ex)
            {
                Logs.Error(ex);
            }
            return tickerNameLists;
        }
        /// <summary>
        /// FODerivative(mid) is null for a market ID of 0 or less, so mid must be positive. Months
        /// below FOMonths.Next and equal to it both select futures with that FOMonth.
        /// FOMonths.Options selects options, and any other month gives an empty list.
        /// </summary>
        public static List<int> FutMonthToks(int mid, int month)
        {
            List<int> toks = new List<int>();
            var foderivaties = FODerivative(mid);
            if (month < (int)FOMonths.Next)
            {
                toks = foderivaties.Where(t => FOMonth(t) == month && OPType(t) == ScripOptiontype.XX.ToString()).ToList();
            }
            else if (month == (int)FOMonths.Next)
            {
                toks = foderivaties.Where(t => FOMonth(t) == month && OPType(t) == ScripOptiontype.XX.ToString()).ToList();
            }
            else if (month == (int)FOMonths.Options)
            {
                // Both CE and PE contracts are filtered by month.
                toks = foderivaties.Where(t => FOMonth(t) == month && (OPType(t) == ScripOptiontype.CE.ToString() || OPType(t) == ScripOptiontype.PE.ToString())).ToList();
            }
            return toks;
        }

        /// <summary>
        /// Returns the live list of series "XX" tokens for that exchange and InstType, or null when
        /// either key is absent.
        /// </summary>
        public static List<int> GetInstrumentTokens(string exchange, int instrument)
        {
            if (_instrumentTokens.ContainsKey(exchange))
            {
                if (_instrumentTokens[exchange].ContainsKey(instrument))
                {
                    return _instrumentTokens[exchange][instrument];
                }
            }
            return null;
        }
        public static int Segment(int token)
        {
            int segment = 0;
            // Tokens in these two bands get their segment from the range alone, even when they are
            // not in the master. The bounds are exclusive, so 2700000 itself falls through to the
            // row lookup.
            if (token > 2700000 && token < 2800000)
            {
                return 2;
            }
            if (token > 3700000 && token < 3800000)
            {
                return 3;
            }
            if (_sm == null)
            {
                return 0;
            }
            DataRow dr;
            if (_sm.TryGetValue(token, out dr))
            {
                int.TryParse(Convert.ToString(_sm[token]["Segment"]), out segment);
            }
            return segment;
        }
        public static int InstrumentType(int token)
        {
            int g = 0;
            if (_sm == null)
            {
                return 0;
            }
            DataRow dr;
            if (_sm.TryGetValue(token, out dr))
            {
                int.TryParse(Convert.ToString(_sm[token]["InstType"]), out g);
            }
            return g;
        }
        public static int TokenOriginal(int token)
        {
            int g = 0;
            if (_sm == null)
            {
                return 0;
            }
            DataRow dr;
            if (_sm.TryGetValue(token, out dr))
            {
                int.TryParse(Convert.ToString(_sm[token]["TokenOriginal"]), out g);
            }
            return g;
        }
        public static int FOMonth(int token)
        {
            int g = 0;
            // When fewer than 19 scrips are loaded, 0 is returned for every token, as if nothing
            // were near month.
            if (_sm == null || _sm.Count < 19)
            {
                return 0;
            }
            DataRow dr;
            if (_sm.TryGetValue(token, out dr))
            {
                int.TryParse(Convert.ToString(_sm[token]["FOMonth"]), out g);
            }
            return g;
        }

        public static int FOMonth(string exchange, string ticker, string expiryDate)
        {
            if (_dtScrip == null || _dtScrip.Rows.Count <= 0)
            {
                return 0;
            }
            // Quotes inside the values are doubled so the filter expression stays valid.
            var _row = _dtScrip.Select("Ticker = '" + EscapeFilterValue(ticker) + "' AND ExpDate = '" + EscapeFilterValue(expiryDate) + "' AND Exchange = '" + EscapeFilterValue(exchange) + "'");
            if (_row.Length == 0)
            {
                return 0;
            }
            int g;
            int.TryParse(Convert.ToString(_row[0]["FOMonth"]), out g);
            return g;
        }
        /// <summary>
        /// A null value stays null, and null concatenates as empty text, so the filter then
        /// compares against ''.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// The Ticksize column is text, parsed with the current culture; text that does not parse
        /// gives 0.
        /// </summary>
        public static double Ticksize(int token)
        {
            if (_sm == null)
            {
                return 0;
            }
            double tsize = 0.00;
            DataRow dr;
            if (_sm.TryGetValue(token, out dr))
            {
                double.TryParse(Convert.ToString(_sm[token]["Ticksize"]), out tsize);
            }
            return tsize;
        }
        public static string insname(int insid)
        {
            string instname = "";
            // The ID is 1-based. Values outside 1 to 10 give an empty string.
            if (insid - 1 < Instrumentname.Length && insid > 0)
                instname = Instrumentname[insid - 1];
            return instname;
        }
        /// <summary>
        /// Callers pass ticker + exchange with no separator; the result is a new array, or null
        /// when the key is unknown.
        /// </summary>
        public static String[] GetSeriesTicker(string tickermarketname)
        {
            return _seriesTicker.ContainsKey(tickermarketname) ? _seriesTicker[tickermarketname].ToArray() : null;
        }
        /// <summary>
        /// Enum.GetName returns null for an InstType with no name in Instrument.
        /// </summary>
        public static String GetInstrumentName(int token)
        {
            int g = InstrumentType(token);
            if (g <= 0)
            {
                return "";
            }
            return Enum.GetName(typeof(Instrument), g);
        }
        /// <summary>
        /// Returns the contract's MinLotQty, or 0 for a token without contract details.
        /// </summary>
        public static int CommodityQuatationUnit(int token)
        {
            return !_commContractInfo.ContainsKey(token) ? 0 : _commContractInfo[token].MinLotQty;
        }
        public static String CommodityDeliverUnit(int token)
        {
            return !_commContractInfo.ContainsKey(token) ? "" : _commContractInfo[token].DeliverUnit;
        }
        /// <summary>
        /// Returns the contract's QtyFreeze text, or an empty string for a token without contract
        /// details.
        /// </summary>
        public static String CommodityPriceUnit(int token)
        {
            return !_commContractInfo.ContainsKey(token) ? "" : _commContractInfo[token].QtyFreeze;
        }
        public static String CommodityQuantityUnit(int token)
        {
            return !_commContractInfo.ContainsKey(token) ? "" : _commContractInfo[token].QtyUnit;
        }
        public static Contractinfo CommodityInfo(int token)
        {
            return !_commContractInfo.ContainsKey(token) ? null : _commContractInfo[token];
        }
        /// <summary>
        /// Returns the "low - high" text built by BuildDPR, or an empty string; callers must use
        /// the shifted token.
        /// </summary>
        public static String GetDpr(int token)
        {
            return !CommDprInfo.ContainsKey(token) ? "" : CommDprInfo[token];
        }
        public static double CommodityMultiplier(int token)
        {
            // Tokens without contract details use a multiplier of 1.
            return !_commContractInfo.ContainsKey(token) ? 1.0F : _commContractInfo[token].Multiplier;
        }
        public static String CommodityStartDt(int token)
        {
            return !_commContractInfo.ContainsKey(token) ? "" : _commContractInfo[token].DelStartDate;
        }
        public static String CommodityEndDt(int token)
        {
            return !_commContractInfo.ContainsKey(token) ? "" : _commContractInfo[token].DelEndDate;
        }
        /// <summary>
        /// Segment letters: D for equity derivatives, E for equity, C for currency and
        /// interest-rate contracts, M for commodities. Unknown types give an empty string.
        /// </summary>
        public static string GetSegmentName(int token)
        {
            string instr = GetInstrumentName(token);
            switch (instr.ToUpper())
            {
                case "OPTSTK":
                case "OPTIDX":
                case "FUTSTK":
                case "FUTIDX":
                    return "D";
                case "EQUITY":
                    return "E";
                case "FUTCUR":
                case "OPTCUR":
                case "FUTIRD":
                    return "C";
                case "FUTCOM":
                case "OPTFUT":
                case "OPTCOM":
                    return "M";
            }
            return "";
        }

        #endregion
        #endregion
    }
}
