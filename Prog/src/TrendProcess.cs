/*
 * A static trend scanner that reads its saved settings, builds per-token price thresholds from
 * end-of-day data and turns live updates into signal rows. The static constructor loads settings
 * through Getvalues. StartProcess runs the one-time setup on a background thread: equity tokens,
 * then near-month futures tokens, then the event handlers. SetFilterValue fills the thresholds and
 * only has work to do once GetTokens has filled FilVal. The open-price, tick and open-interest
 * handlers append rows to the bullish, bearish or others list and to AllTrend, set a per-token
 * flag to stop repeat rows, and record the latest time per condition in the UniToks maps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AppLogs;
using Core;
using Data;
using ExData;
using Symbols;

namespace Prog
{
    /// <summary>
    /// All state is static, so every caller shares one set of lists, flags and settings.
    /// </summary>
    internal class TrendProcess
    {
        /// <summary>
        /// Thresholds per equity token, keyed by token and filled from the end-of-day token list in
        /// GetTokens. ValidateCondition ignores any token that has no entry here.
        /// </summary>
        private static readonly Dictionary<int, FilterValues> FilVal;
        /// <summary>
        /// One flag object per equity token; a set flag means that bullish condition already
        /// produced a row and stays set while the condition keeps holding.
        /// </summary>
        private static readonly Dictionary<int, FilterFlags> BullFlags;
        private static readonly Dictionary<int, FilterFlags> BearFlags;
        /// <summary>
        /// Flags for the near-month futures tokens, created in GetFutureTokens and read by
        /// OiValidateCondition.
        /// </summary>
        private static readonly Dictionary<int, FilterFlags> OiFlags;
        /// <summary>
        /// Filled with a flag object for both equity and futures tokens.
        /// </summary>
        private static readonly Dictionary<int, FilterFlags> AllFlags;
        /// <summary>
        /// Open-interest change percent per futures token, taken once when GetFutureTokens runs.
        /// </summary>
        private static readonly Dictionary<int, double> OiVal;
        /// <summary>
        /// Rows shown in the bullish, bearish and others views, with TrendData condition codes 1 to
        /// 18 telling which test fired.
        /// </summary>
        private static readonly List<TrendData> Bullish;
        private static readonly List<TrendData> Bearish;
        private static readonly List<TrendData> Others;
        /// <summary>
        /// Receives a copy of every row added to any of the three lists. MarketOpen does not clear
        /// it.
        /// </summary>
        private static readonly List<TrendData> AllTrend;
        /// <summary>
        /// Token mapped to (condition code mapped to time text), holding the latest time each
        /// condition fired; CreateUniList writes it.
        /// </summary>
        public static readonly Dictionary<int, Dictionary<int, string>> UniToksBullish;
        public static readonly Dictionary<int, Dictionary<int, string>> UniToksBearish;
        public static readonly Dictionary<int, Dictionary<int, string>> UniToksOthers;

        /// <summary>
        /// The setup thread; it ends once the handlers are registered.
        /// </summary>
        private static Thread _t;
        /// <summary>
        /// Near-month futures tokens; OiValidateCondition only computes open interest for tokens in
        /// this list.
        /// </summary>
        private static List<int> _tokens;
        //SCANNER Data
        public static bool Hide = false;
        /// <summary>
        /// Switches and thresholds from here to Tsindices are the scanner settings, persisted by
        /// Saveinfo and restored by Getvalues. The three index-name strings and TabAll are not part
        /// of the stored string.
        /// </summary>
        public static bool BUOPGAP;
        public static bool BURCPDAYHIGH;
        public static bool BURCPDAYCLOSE;
        /// <summary>
        /// Moving-average and resistance tests are on by default, so SetFilterValue computes those
        /// thresholds even with no saved settings.
        /// </summary>
        public static bool BUMA = true;
        public static bool BURES = true;
        public static bool BUALOAVG;

        public static bool BEOPGAP;
        public static bool BERCPDAYLOW;
        public static bool BERCPDAYCLOSE;
        public static bool BEMA = true;
        public static bool BESUP = true;
        public static bool BEBLOAVG;
        public static bool tsfqty;
        public static bool tsfval = true;
        public static bool OTOIHigh = true;
        public static bool OTOILow = true;

        //FILTERDATA
        public static int BUSelWL = -1;
        public static int BESelWL = -1;
        public static int OTSelWL = -1;
        public static int BUSelInd = -1;
        public static int BESelInd = -1;
        public static int OTSelInd = -1;
        /// <summary>
        /// Number of days passed to LiveScannerData.GetMovingAvg for the bullish and bearish
        /// moving-average tests.
        /// </summary>
        public static int BUMADay = 14;
        public static int BEMADay = 14;
        public static string BUSelIndname = "";
        public static string BESelIndName = ""; 
        public static string OTSelIndName = "";
		
		/// <summary>
		/// Must be one of "Level 3", "Level 2", "Level 1" or "Pivot Point"; any other text leaves
		/// the level at 0, and a zero level never fires. The period must be 'D', 'W' or 'M'.
		/// </summary>
		public static string BURESLevel = "Level 2";
        public static string BESUPLevel = "Level 2";
        public static char BURESPeriod = 'D';
        public static char BESUPPeriod = 'D';

        /// <summary>
        /// Percent thresholds. With the default gap of 0, any open at or above the previous close
        /// counts as a bullish gap when that test is on.
        /// </summary>
        public static double BUGapUp= 0;
        public static double BEGapDown= 0;
        public static double BURCPClose= 3;
        public static double BERCPClose= 3;
        public static double BUMAPrice= 3;
        public static double BEMAPrice= 3;
        /// <summary>
        /// Open-interest change percent limits: a change of at least OTOIUp gives code 11, below
        /// OTOIDown gives code 12.
        /// </summary>
        public static double OTOIUp = 10;
        public static double OTOIDown = -10;
        public static double Tsqty = 1000;
        public static double Tsval = 10000000;
        public static bool TabBullish= true;
        public static bool TabBearish;
        public static bool TabOthers;
        public static bool TabAll;
        /// <summary>
        /// Taken from LoginManager when the class is first used; a saved value replaces it.
        /// </summary>
        public static int Tsexg = LoginManager.SetDefaultExchangeID + 1;
        public static int Tsindices;
        /// <summary>
        /// One lock for the open, tick and open-interest handlers and the market-open clear, as
        /// they all write the same signal lists and maps.
        /// </summary>
        private static readonly object Lk1 = new object();
        /// <summary>
        /// Supplies the open-interest change percent for a futures token, both at setup and on
        /// every UpdateOI event.
        /// </summary>
        private static readonly CalOpenInterest Oi = new CalOpenInterest();

        /// <summary>
        /// Runs once, before first use; the collections must exist before Getvalues and before any
        /// handler is attached.
        /// </summary>
        static TrendProcess()
        {
            FilVal = new Dictionary<int, FilterValues>();
            BullFlags = new Dictionary<int, FilterFlags>();
            BearFlags = new Dictionary<int, FilterFlags>();
            OiFlags = new Dictionary<int, FilterFlags>();
            AllFlags = new Dictionary<int, FilterFlags>();
            OiVal = new Dictionary<int, double>();
            Bullish = new List<TrendData>();
            Bearish = new List<TrendData>();
            Others = new List<TrendData>();
            AllTrend = new List<TrendData>();
            UniToksBullish = new Dictionary<int, Dictionary<int, string>>();
            UniToksBearish = new Dictionary<int, Dictionary<int, string>>();
            UniToksOthers = new Dictionary<int, Dictionary<int, string>>();
            Getvalues();
        }

        /// <summary>
        /// Parses the stored string in the field order Saveinfo writes. Any count other than 44
        /// leaves every setting at its current value. Example: a stored value missing the last
        /// field has 43 parts and is ignored completely.
        /// </summary>
        public static void Getvalues()
        {
            // Store returns "" when nothing has been saved yet, so the defaults above stay in
            // place.
            var data = Store.Get("Trendprocess");
            if (data == "") return;
            var v = data.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (v.Length != 44) return;
            Hide = bool.Parse(v[0]);
            BUOPGAP = bool.Parse(v[1]);
            BURCPDAYHIGH = bool.Parse(v[2]); 
            BURCPDAYCLOSE = bool.Parse(v[3]); 
            BUMA = bool.Parse(v[4]); 
            BURES = bool.Parse(v[5]);
            BEOPGAP = bool.Parse(v[6]);
            BERCPDAYLOW = bool.Parse(v[7]);
            BERCPDAYCLOSE = bool.Parse(v[8]);
            BEMA = bool.Parse(v[9]);
            BESUP = bool.Parse(v[10]);
            tsfqty = bool.Parse(v[11]);
            tsfval = bool.Parse(v[12]);
            BUSelWL = int.Parse(v[13]);
            BESelWL = int.Parse(v[14]);
            BUSelInd = int.Parse(v[15]);
            BESelInd = int.Parse(v[16]);
            BUMADay = int.Parse(v[17]);
            BEMADay = int.Parse(v[18]);
            BUGapUp = double.Parse(v[19]);
            BEGapDown = double.Parse(v[20]);
            BURCPClose = double.Parse(v[21]);
            BERCPClose = double.Parse(v[22]);
            BUMAPrice = double.Parse(v[23]);
            BEMAPrice = double.Parse(v[24]);
            Tsqty = double.Parse(v[25]);
            Tsval = double.Parse(v[26]);
            TabBullish = bool.Parse(v[27]);
            TabBearish = bool.Parse(v[28]);
            Tsexg = int.Parse(v[29]);
            Tsindices = int.Parse(v[30]);
            OTSelWL = int.Parse(v[31]);
            OTSelInd = int.Parse(v[32]);
            OTOIUp = double.Parse(v[33]);
            OTOIDown = double.Parse(v[34]);
            TabOthers = bool.Parse(v[35]);
            OTOIHigh = bool.Parse(v[36]);
            OTOILow = bool.Parse(v[37]);
            BUALOAVG = bool.Parse(v[38]);
            BEBLOAVG = bool.Parse(v[39]);
			// Fields 40 to 43 are the resistance and support level names and their period letters.
			// char.Parse needs exactly one character.
			BURESLevel = v[40];
            BESUPLevel = v[41];
            BURESPeriod = char.Parse(v[42]);
            BESUPPeriod = char.Parse(v[43]);
        }

        /// <summary>
        /// Must run after settings are loaded; the thread does token setup before attaching
        /// handlers, so no event is handled before the flag maps exist.
        /// </summary>
        public static void StartProcess()
        {
            // Marked as a background thread so it does not keep the process running on exit.
            _t = new Thread(Run) { IsBackground = true, Name = "Trend Scanner" };
            _t.Start();
        }

        /// <summary>
        /// The order matters: UpdateOi reads _tokens and OiFlags, and UpdateSTS reads FilVal and
        /// the flag maps, so all of these are built before AddEvent attaches the handlers.
        /// </summary>
        private static void Run()
        {

            GetTokens();
            GetFutureTokens();
            AddEvent();
        }

        /// <summary>
        /// The names must match the names EventManager raises. Each handler receives the token as
        /// its argument.
        /// </summary>
        private static void AddEvent()
        {
            EventManager.Add("UpdateOpen", UpdateOpen);
            EventManager.Add("UpdateSTS", UpdateSTS);
            EventManager.Add("MarketOpen", MarketOpen);
            EventManager.Add("UpdateOI", UpdateOi);
        }

        /// <summary>
        /// Detaches the same four handlers under the same names, so no further events reach this
        /// class.
        /// </summary>
        private static void RemoveEvent()
        {
            EventManager.Remove("UpdateOpen", UpdateOpen);
            EventManager.Remove("UpdateSTS", UpdateSTS);
            EventManager.Remove("MarketOpen", MarketOpen);
            EventManager.Remove("UpdateOI", UpdateOi);
        }
        /// <summary>
        /// Empties the three view lists at market open. AllTrend and the flag maps are left as they
        /// are, so a condition that is still true does not add a new row until it first turns
        /// false.
        /// </summary>
        private static void MarketOpen(object obj)
        {
            lock (Lk1)
            {
                Bullish.Clear();
                Bearish.Clear();
                Others.Clear();
            }
          
            // Raised after the lock is released, so listeners run without holding Lk1.
            EventManager.Invoke("MarketOpenclr", null);
        }
        /// <summary>
        /// Builds FilVal and the bullish, bearish and combined flags for every end-of-day token. A
        /// null token list leaves everything untouched. Any exception is logged, and the tokens
        /// handled before it stay in the maps.
        /// </summary>
        private static void GetTokens()
        {
            try
            {
                var tokens = EODDatas.GetEODTokens();
                if (tokens == null) return;
                // Only FilVal is cleared here; the flag maps use Add, which throws if a token is
                // already present.
                FilVal.Clear();
                foreach (var tok in tokens)
                {
                    // Previous-day high and low become the thresholds for the "traded above
                    // previous high" and "traded below previous low" tests.
                    var pdayHigh = EODDatas.GetPDayHigh(tok);
                    var pdayLow = EODDatas.GetPDayLow(tok);
                    FilVal.Add(tok, new FilterValues(pdayHigh, pdayLow));
                    // Every flag starts false, so the first crossing of each condition always
                    // produces a row.
                    BearFlags.Add(tok, new FilterFlags(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false));
                    BullFlags.Add(tok, new FilterFlags(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false));
                    AllFlags.Add(tok, new FilterFlags(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false));
                }
            }
            catch (Exception ex)
            {
                Logs.Write("GetTokens: " + ex);
            }
        }

        /// <summary>
        /// Collects the derivatives of every active market. It keeps only those whose option type
        /// is "XX" and whose month number from FOMonth is 1, stores them in _tokens, and takes
        /// their starting open-interest change.
        /// </summary>
        private static void GetFutureTokens()
        {
            var mtokens = new List<int>();
            for (int i = 0; i < UC.GetActiveMktCount(); i++)
            {
                var fotoks = Symbols.Symbols.FODerivative(UC.GetAciveMktID(i));
                mtokens.AddRange(fotoks);
            }
            _tokens = new List<int>();
            _tokens.Clear();
            OiVal.Clear();
            // Pairs each token with its option type, filters, then pairs it with its month number
            // and filters again, so Symbols is asked for the month only for tokens that passed the
            // first test.
            foreach (var ftoks in mtokens.Select(dtok => new {dtok, opt = Symbols.Symbols.OPType(dtok)}).
                Where(a => a.opt == "XX").
                Select(a => new {a, con = Symbols.Symbols.FOMonth(a.dtok)}).
                Where(a => a.con == 1).
                Select(a => a.a.dtok))
            {
                _tokens.Add(ftoks);
            }
            foreach (var t in _tokens)
            {
                // The percent is overwritten if the token is already in OiVal, so duplicate tokens
                // across markets keep one entry.
                var val = Oi.GetOIChgPer(t);
                if (OiVal.ContainsKey(t))
                    OiVal[t] = val;
                else OiVal.Add(t, val);
                // The flags are created only when missing, so a repeated call keeps the flags
                // already set.
                if (!OiFlags.ContainsKey(t))
                    OiFlags.Add(t, new FilterFlags(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false));
                if (!AllFlags.ContainsKey(t))
                    AllFlags.Add(t, new FilterFlags(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false));
            }
        }

        /// <summary>
        /// Recomputes the enabled thresholds on every FilVal entry, then applies the opening-gap
        /// test to each token. It does nothing until GetTokens has filled FilVal. Thresholds for
        /// disabled tests are not touched.
        /// </summary>
        public static void SetFilterValue()
        {
            if (FilVal == null || FilVal.Count == 0) return;
            foreach (var t in FilVal.Keys)
            {
                var fil = FilVal[t];
                var pdayClose = EODDatas.GetPDayClose(t);
                // Example: previous close 200 and BURCPClose 3 give 6, so BuRcClose is 206. With
                // BERCPClose 3, BeRcClose is 194.
                if (BURCPDAYCLOSE)
                {
                    var val = (pdayClose * BURCPClose) / 100;
                    fil.BuRcClose = pdayClose + val;
                }
                if (BERCPDAYCLOSE)
                {
                    var val = (pdayClose * BERCPClose) / 100;
                    fil.BeRcClose = pdayClose - val;
                }
                // Example: a 14-day average of 100 and BUMAPrice 3 give MovAvgHigh 103. BEMAPrice
                // 3 gives MovAvgLow 97.
                if (BUMA)
                {
                    var ma = LiveScannerData.GetMovingAvg(t, BUMADay);
                    var val = (ma * BUMAPrice) / 100;
                    fil.MovAvgHigh = ma + val;
                }
                if (BEMA)
                {
                    var ma = LiveScannerData.GetMovingAvg(t, BEMADay);
                    var val = (ma * BEMAPrice) / 100;
                    fil.MovAvgLow = ma - val;
                }
                // The level index keeps period and level together for ValidateCondition: the tens
                // digit is the period (10 daily, 20 weekly, 30 monthly), and the units are 0 for
                // level 3, 1 for level 2, 2 for level 1 and 3 for the pivot point.
                if (BURES)
                {
                    var ticker = Symbols.Symbols.Ticker(t);
                    var series = Symbols.Symbols.Series(t);
                    float reslevel = 0f; var superidx = 0;
                    // Any period letter other than 'D', 'W' or 'M' leaves the base at 0.
                    switch (BURESPeriod)
                    {
                        case 'D':
                            superidx = 10;
                            break;
                        case 'W':
                            superidx = 20;
                            break;
                        case 'M':
                            superidx = 30;
                            break;

                    }
                    // Example: period 'D' with "Level 2" asks for "RL2" and stores index 11.
                    // ValidateCondition then treats it as a daily resistance break with code 9.
                    switch (BURESLevel)
                    {
                        case "Level 3":
                            reslevel = EODDatas.GetRSValues(Symbols.Symbols.MarketID(t), ticker + series, "RL3", BURESPeriod, t);
                            fil.BuResLevelIndex = superidx;
                            break;
                        case "Level 2":
                            reslevel = EODDatas.GetRSValues(Symbols.Symbols.MarketID(t), ticker + series, "RL2", BURESPeriod, t);
                            fil.BuResLevelIndex = superidx + 1;
                            break;
                        case "Level 1":
                            reslevel = EODDatas.GetRSValues(Symbols.Symbols.MarketID(t), ticker + series, "RL1", BURESPeriod, t);
                            fil.BuResLevelIndex = superidx + 2;
                            break;
                        case "Pivot Point":
                            reslevel = EODDatas.GetRSValues(Symbols.Symbols.MarketID(t), ticker + series, "PP", BURESPeriod, t);
                            fil.BuResLevelIndex = superidx + 3;
                            break;

                    }

                    // Stored even when it is 0; a zero level disables the resistance test in
                    // ValidateCondition.
                    fil.BuReslevel = reslevel;
                }
                // Mirrors the resistance block with the "SL" support names and the same index
                // scheme, using the bearish period and level.
                if (BESUP)
                {
                    var ticker = Symbols.Symbols.Ticker(t);
                    var series = Symbols.Symbols.Series(t);
                    float supLevel = 0f; var superidx=0;
                    switch (BESUPPeriod)
                    {
                        case 'D':
                            superidx = 10;
                            break;
                        case 'W':
                            superidx = 20;
                            break;
                        case 'M':
                            superidx = 30;
                            break;

                    }
                    //Beearish Support
                    switch (BESUPLevel)
                    {
                        case "Level 3":
                            supLevel = EODDatas.GetRSValues(Symbols.Symbols.MarketID(t), ticker + series, "SL3", BESUPPeriod, t);
                            fil.BeSupLevelIndex = superidx;
                            break;
                        case "Level 2":
                            supLevel = EODDatas.GetRSValues(Symbols.Symbols.MarketID(t), ticker + series, "SL2", BESUPPeriod, t);
                            fil.BeSupLevelIndex = superidx + 1;
                            break;
                        case "Level 1":
                            supLevel = EODDatas.GetRSValues(Symbols.Symbols.MarketID(t), ticker + series, "SL1", BESUPPeriod, t);
                            fil.BeSupLevelIndex = superidx + 2;

                            break;
                        case "Pivot Point":
                            supLevel = EODDatas.GetRSValues(Symbols.Symbols.MarketID(t), ticker + series, "PP", BESUPPeriod, t);
                            fil.BeSupLevelIndex = superidx + 3;

                            break;

                    }

                    fil.BeSuplevel = supLevel;
                }
                // The opening-gap test runs here as well as on UpdateOpen, so tokens whose open
                // was already known before the event arrived are still checked.
                GetOpenGap(t);
            }
        }

        /// <summary>
        /// Handles an open-price update for one token under Lk1. Text that is not a positive
        /// number, or a token whose series is not "EQ", is ignored.
        /// </summary>
        private static void UpdateOpen(object obj)
        {
            lock (Lk1)
            {
                // A failed parse leaves t at 0, which the next line rejects.
                int.TryParse(obj.ToString(), out int t);
                if (t <= 0) return;
                if (Symbols.Symbols.Series(t) != "EQ") return;
                GetOpenGap(t);
            }
        }

        /// <summary>
        /// Adds at most one gap row per token and list until MarketOpen clears the lists. It
        /// compares the open with the previous close, and any parse failure ends the call without
        /// adding anything.
        /// </summary>
        private static void GetOpenGap(int t)
        {
            try
            {
                // Nothing to do when both gap tests are off.
                if (!BUOPGAP && !BEOPGAP) return;
                // A gap row is identified by code 1 in Bullish or code 2 in Bearish, so a second
                // open update for the same token adds nothing.
                if (Bullish.FindIndex(item => item.token == t && item.con == 1) >= 0) return;
                if (Bearish.FindIndex(item => item.token == t && item.con == 2) >= 0) return;
                var open = double.Parse(Data.Symbol.Value(t, "SYMBOL_OPEN"));
                if (open <= 0) return;
                var cp = EODDatas.GetPDayClose(t);
                if (cp <= 0) return;
                // Example: open 105 and previous close 100 give 5.00. Open 97 gives -3.00, which
                // counts as bearish when BEGapDown is 3 or less.
                var val = ((open - cp) / cp) * 100;
                var topen = open.ToString("N2");
                var volume = double.Parse(Data.Symbol.Value(t, "SYMBOL_TOTVOL"));
                // A bullish row also needs the bullish view enabled. The bearish test is reached
                // only when the bullish branch did not add a row.
                if (val >= BUGapUp && TabBullish && BUOPGAP)
                {
                    Bullish.Add(new TrendData(t, topen, val.ToString("N2"), volume, "At Open", 1, 0, val,"0"));
                    AllTrend.Add(new TrendData(t, topen, val.ToString("N2"), volume, "At Open", 1, 0, val, "0"));
                    CreateUniList(t, 1, "At Open", 0);
                }
                else if (val <= -BEGapDown && TabBearish && BEOPGAP)
                {
                    // A gap row stores the open as its price text, and the gap percent as both
                    // text and number.
                    Bearish.Add(new TrendData(t, topen, val.ToString("N2"), volume, "At Open", 2, 0, val, "0"));
                    AllTrend.Add(new TrendData(t, topen, val.ToString("N2"), volume, "At Open", 2, 0, val, "0"));
                    CreateUniList(t, 2, "At Open", 1);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles a tick for one equity token under Lk1 and passes it to ValidateCondition;
        /// non-numeric text and tokens whose series is not "EQ" are dropped.
        /// </summary>
        private static void UpdateSTS(object obj)
        {
            lock (Lk1)
            {
                int.TryParse(obj.ToString(), out int t);
                if (t <= 0) return;
                // Only "EQ" tokens go through the price tests; all others are left to UpdateOi.
                if (Symbols.Symbols.Series(t) != "EQ") return;
                ValidateCondition(t);
            }
        }
        /// <summary>
        /// The complement of UpdateSTS: only tokens whose series is not "EQ" reach the
        /// open-interest test.
        /// </summary>
        private static void UpdateOi(object obj)
        {
            lock (Lk1)
            {
                int.TryParse(obj.ToString(), out int t);
                if (t <= 0) return;
                if (Symbols.Symbols.Series(t) == "EQ") return;
                OiValidateCondition(t);
            }
        }
        /// <summary>
        /// Records, per token and condition code, the time text of the latest row. type 0 writes
        /// the bullish map, 1 the bearish map, and any other value the others map.
        /// </summary>
        private static void CreateUniList(int t, int val, string dt, int type)
        {
            var l = new Dictionary<int, string>();
            // Example: token 500 firing code 3 twice keeps one entry for code 3 with the second
            // time, and a later code 5 adds a second entry.
            switch (type)
            {
                case 0:
                    if (!UniToksBullish.ContainsKey(t))
                    {
                        if (!l.ContainsKey(val)) l.Add(val, dt);
                        UniToksBullish.Add(t, l);
                    }
                    else
                    {
                        // The existing inner map is updated in place, so readers holding it see
                        // the new time.
                        l = UniToksBullish[t];
                        if (!l.ContainsKey(val)) l.Add(val, dt);
                        else l[val] = dt;
                    }
                    break;
                case 1:
                    if (!UniToksBearish.ContainsKey(t))
                    {
                        if (!l.ContainsKey(val)) l.Add(val, dt);
                        UniToksBearish.Add(t, l);
                    }
                    else
                    {
                        l = UniToksBearish[t];
                        if (!l.ContainsKey(val)) l.Add(val, dt);
                        else l[val] = dt;
                    }
                    break;
                default:
                    if (!UniToksOthers.ContainsKey(t))
                    {
                        if (!l.ContainsKey(val)) l.Add(val, dt);
                        UniToksOthers.Add(t, l);
                    }
                    else
                    {
                        l = UniToksOthers[t];
                        if (!l.ContainsKey(val)) l.Add(val, dt);
                        else l[val] = dt;
                    }
                    break;
            }
        }
        /// <summary>
        /// Runs every price test for one equity token against its thresholds. A flag stops repeat
        /// rows while a condition holds and is cleared as soon as it stops holding, so a price that
        /// drops back and crosses again adds a new row. Exceptions are logged.
        /// </summary>
        private static void ValidateCondition(int t)
        {
            try
            {
                // Tokens outside the end-of-day list have no thresholds or flags and are skipped.
                if (FilVal == null || !FilVal.ContainsKey(t)) return;
                var fil = FilVal[t];
                var bflag = BullFlags[t];
                var eflag = BearFlags[t];
                // Feed values are parsed with TryParse, so missing or bad text becomes 0. A zero
                // last price stops all tests, but zero volume, average or open do not.
                var ltp = Data.Symbol.Value(t, "SYMBOL_TPRICE");
                double.TryParse(ltp, out double ltpval);
                if (ltpval == 0) return;
                var ltpchg = Data.Symbol.Value(t, "SYMBOL_CHANGEPC");
                double.TryParse(Data.Symbol.Value(t, "SYMBOL_TOTVOL"), out var vol);
                var ltt = Data.Symbol.Value(t, "SYMBOL_TIME");
                double.TryParse(Data.Symbol.Value(t, "SYMBOL_AVG"), out var avg);
                double.TryParse(Data.Symbol.Value(t, "SYMBOL_OPEN"), out var op);
                // Each test below needs a positive threshold, a live price beyond it and its
                // setting on. If any part fails, the flag is reset.
                if (fil.BuPDayHigh > 0 && ltpval > fil.BuPDayHigh && BURCPDAYHIGH)
                {
                    if (!bflag.TraAbovePdHigh)
                    {
                        Bullish.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 3, 0, 0, "_"));
                        AllTrend.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 3, 0, 0, "_"));
                        BullFlags[t].TraAbovePdHigh = true;
                        CreateUniList(t, 3, ltt, 0);
                    }
                }
                else BullFlags[t].TraAbovePdHigh = false;
                if (fil.BePdayLow > 0 && ltpval < fil.BePdayLow && BERCPDAYLOW)
                {
                    if (!eflag.TraBelowPdHigh)
                    {
                        Bearish.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 4, 0, 0, "_"));
                        AllTrend.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 4, 0, 0, "_"));
                        BearFlags[t].TraBelowPdHigh = true;
                        CreateUniList(t, 4, ltt, 1);
                    }
                }
                else BearFlags[t].TraBelowPdHigh = false;

                ///Additional Filter
                if (fil.BuRcClose > 0 && ltpval > fil.BuRcClose && BURCPDAYCLOSE)
                {
                    // The row value is the percent move from the previous close. Example: close
                    // 200 and price 207 give 3.5.
                    if (!bflag.BullAbovePdClose)
                    {
                        // The close is read again here, not taken from FilVal, so the percent uses
                        // the current end-of-day value.
                        var pdClose = EODDatas.GetPDayClose(t);
                        var val = ((ltpval - pdClose) / pdClose) * 100;
                        Bullish.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 5, 0, val, "_"));
                        AllTrend.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 5, 0, val, "_"));
                        BullFlags[t].BullAbovePdClose = true;
                        CreateUniList(t, 5, ltt, 0);
                    }
                }
                else BullFlags[t].BullAbovePdClose = false;
                if (fil.BeRcClose > 0 && ltpval < fil.BeRcClose && BERCPDAYCLOSE)
                {
                    if (!eflag.BearBelowPdClose)
                    {
                        var pdClose = EODDatas.GetPDayClose(t);
                        var val = ((ltpval - pdClose) / pdClose) * 100;
                        Bearish.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 6, 0, val, "_"));
                        AllTrend.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 6, 0, val, "_"));
                        BearFlags[t].BearBelowPdClose = true;
                        CreateUniList(t, 6, ltt, 1);
                    }
                }
                else BearFlags[t].BearBelowPdClose = false;
                // The average is fetched again for the row value and must still be more than
                // BUMAPrice percent above it. Example: average 100 and price 104 give 4, which
                // passes with BUMAPrice 3. The MA day count is stored in the row.
                if (fil.MovAvgHigh > 0 && ltpval > fil.MovAvgHigh && BUMA)
                {
                    if (!bflag.TraAboveDma)
                    {
                        var pdClose = LiveScannerData.GetMovingAvg(t, BUMADay);
                        var val = ((ltpval - pdClose) / pdClose) * 100;
                        if (val > BUMAPrice)
                        {
                            Bullish.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 7, BUMADay, val, "_"));
                            AllTrend.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 7, BUMADay, val, "_"));
                            BullFlags[t].TraAboveDma = true;
                            CreateUniList(t, 7, ltt, 0);
                        }
                    }
                }
                else BullFlags[t].TraAboveDma = false;
                // Example: average 100, BEMAPrice 3, threshold 97. A price of 95 gives -5, which
                // is below 3, so a code 8 row is added.
                if (fil.MovAvgLow > 0 && ltpval < fil.MovAvgLow && BEMA)
                {
                    if (!eflag.TraBelowDma)
                    {
                        var pdClose = LiveScannerData.GetMovingAvg(t, BEMADay);
                        var val = ((ltpval - pdClose) / pdClose) * 100;
                        if (val < BEMAPrice)
                        {
                            Bearish.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 8, BEMADay, val, "_"));
                            AllTrend.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 8, BEMADay, val, "_"));
                            BearFlags[t].TraBelowDma = true;
                            CreateUniList(t, 8, ltt, 1);
                        }
                    }
                }
                else BearFlags[t].TraBelowDma = false;
                // Resistance superscript bullish
                if (fil.BuReslevel > 0 && ltpval > fil.BuReslevel && BURES)

                {
                    // The period decides the code and flag: daily indexes give code 9, weekly give
                    // 15 and monthly give 17. The level index is kept in the row.
                    switch (fil.BuResLevelIndex)
                    {
                        case 10:
                        case 11:
                        case 12:
                        case 13:
                            // One flag per period, all cleared together once the price is no
                            // longer above the level.
                            if (!bflag.BullBrl2D)
                            {
                                Bullish.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 9, fil.BuResLevelIndex, 0, "_"));
                                AllTrend.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 9, fil.BuResLevelIndex, 0, "_"));
                                BullFlags[t].BullBrl2D = true;
                                CreateUniList(t, 9, ltt, 0);
                            }
                            break;
                        case 20:
                        case 21:
                        case 22:
                            if (!bflag.BullBrl2W)
                            {
                                Bullish.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 15, fil.BuResLevelIndex, 0, "_"));
                                AllTrend.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 15, fil.BuResLevelIndex, 0, "_"));
                                BullFlags[t].BullBrl2W = true;
                                CreateUniList(t, 15, ltt, 0);
                            }
                            break;
                        case 30:
                        case 31:
                        case 32:
                            if (!bflag.BullBrl2M)
                            {
                                Bullish.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 17, fil.BuResLevelIndex, 0, "_"));
                                AllTrend.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 17, fil.BuResLevelIndex, 0, "_"));
                                BullFlags[t].BullBrl2M = true;
                                CreateUniList(t, 17, ltt, 0);
                            }
                            break;
                    }
                }
                else
                {
                    BullFlags[t].BullBrl2D = false;
                    BullFlags[t].BullBrl2W = false;
                    BullFlags[t].BullBrl2M = false;
                }
               
                if (fil.BeSuplevel > 0 && ltpval < fil.BeSuplevel && BESUP)
                {
                    // Support breaks follow the same scheme with codes 10, 16 and 18. Indexes 14
                    // to 19 add no row.
                    switch (fil.BeSupLevelIndex)
                    {
                        case 14:
                        case 15:
                        case 16:
                        case 17:
                        case 18:
                        case 19:
                            break;
						case 10:
                        case 11:
                        case 12:
                        case 13:
                            if (!eflag.BearBsl2D)
                            {
                                Bearish.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 10, fil.BeSupLevelIndex, 0, "_"));
                                AllTrend.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 10, fil.BeSupLevelIndex, 0, "_"));
                                BearFlags[t].BearBsl2D = true;
                                CreateUniList(t, 10, ltt, 1);
                            }
                            break;
                        case 20:
                        case 21:
                        case 22:
                            if (!eflag.BearBsl2W)
                            {
                                Bearish.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 16, fil.BeSupLevelIndex, 0, "_"));
                                AllTrend.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 16, fil.BeSupLevelIndex, 0, "_"));
                                BearFlags[t].BearBsl2W = true;
                                CreateUniList(t, 16, ltt, 1);
                            }
                            break;
                        case 30:
                        case 31:
                        case 32:
                            if (!eflag.BearBsl2M)
                            {
                                Bearish.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 18, fil.BeSupLevelIndex, 0, "_"));
                                AllTrend.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 18, fil.BeSupLevelIndex, 0, "_"));
                                BearFlags[t].BearBsl2M = true;
                                CreateUniList(t, 18, ltt, 1);
                            }
                            break;
                    }
                }
                else
                {
                    BearFlags[t].BearBsl2D = false; BearFlags[t].BearBsl2W = false;
                    BearFlags[t].BearBsl2M = false;
                }
                // Needs the price above both the day's average price and the open. These two tests
                // do not depend on FilVal thresholds.
                if (BUALOAVG && (ltpval > avg) && (ltpval > op))
                {
                    if (!bflag.BULALOAVGP)
                    {
                        Bullish.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 13, 0, 0, "_"));
                        AllTrend.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 13, 0, 0, "_"));
                        BullFlags[t].BULALOAVGP = true;
                        CreateUniList(t, 13, ltt, 0);
                    }
                }
                else BullFlags[t].BULALOAVGP = false;
                if (BEBLOAVG && (ltpval < avg) && (ltpval < op))
                {
                    if (!eflag.BERBLOANGP)
                    {
                        Bearish.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 14, 0, 0, "_"));
                        AllTrend.Add(new TrendData(t, ltp, ltpchg, vol, ltt, 14, 0, 0, "_"));
                        BearFlags[t].BERBLOANGP = true;
                        CreateUniList(t, 14, ltt, 1);
                    }
                }
                else BearFlags[t].BERBLOANGP = false;
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }

        }
        /// <summary>
        /// Adds an others row when a near-month futures token's open-interest change crosses a
        /// limit, using the OiFlags entry for that token. Tokens not in _tokens, or with a change
        /// of exactly 0, add nothing. The change text is stored in the row in place of "_".
        /// </summary>
        private static void OiValidateCondition(int t)
        {
            string oi = "-";
            double oival = 0;
            // Only tokens in _tokens have an OiFlags entry, so this check also keeps the flag
            // lookup below from failing.
            if (_tokens.Contains(t))
            {
                oival = Oi.GetOIChgPer(t);
                oi = oival.ToString("N2");
            }
            // A change of 0 covers both an unknown token and no change, and in either case no row
            // is added.
            if (oival != 0)
            {
                var tok = t;
                var ltp = Data.Symbol.Value(tok, "SYMBOL_TPRICE");
                double.TryParse(ltp, out double ltpval);
                if (ltpval == 0) return;
                var ltpchg = Data.Symbol.Value(tok, "SYMBOL_CHANGEPC");
                double.TryParse(Data.Symbol.Value(tok, "SYMBOL_TOTVOL"), out var vol);
                var ltt = Data.Symbol.Value(tok, "SYMBOL_TIME");
                // Read once here. The field set below is on the same flag object, so later ticks
                // see it.
                var flag = OiFlags[tok];
                // Example: with the defaults, 12.5 gives code 11 and -11 gives code 12. Each flag
                // resets when its own test fails.
                if (oival >= OTOIUp)
                {
                    if (!flag.OiAbove)
                    {
                        Others.Add(new TrendData(tok, ltp, ltpchg, vol, ltt, 11, 0, 0, oi));
                        AllTrend.Add(new TrendData(tok, ltp, ltpchg, vol, ltt, 11, 0, 0, oi));
                        OiFlags[tok].OiAbove = true;
                        CreateUniList(tok, 11, ltt, 2);
                    }
                }
                else OiFlags[tok].OiAbove = false;
                if (oival < OTOIDown)
                {
                    if (!flag.OiBelow)
                    {
                        Others.Add(new TrendData(tok, ltp, ltpchg, vol, ltt, 12, 0, 0, oi));
                        AllTrend.Add(new TrendData(tok, ltp, ltpchg, vol, ltt, 12, 0, 0, oi));
                        OiFlags[tok].OiBelow = true;
                        CreateUniList(tok, 12, ltt, 2);
                    }
                }
                else OiFlags[tok].OiBelow = false;

            }
        }

        /// <summary>
        /// Index-based readers for the views. Any index outside 0 to Count - 1 returns null. These
        /// readers do not take Lk1.
        /// </summary>
        public static TrendData GetOIData(int i)
        {
            if (i < 0 || i > Others.Count - 1) return null;
            return Others[i];
        }

        public static int GetOICount()
        {
            return Others.Count;
        }

        public static TrendData GetBullishData(int i)
        {
            if (i < 0 || i > Bullish.Count - 1) return null;
            return Bullish[i];
        }

        public static int GetBullishCount()
        {
            return Bullish.Count;
        }

        public static TrendData GetBearishData(int i)
        {
            if (i < 0 || i > Bearish.Count - 1) return null;
            return Bearish[i];
        }

        public static TrendData GetAllTrendData(int i)
        {
            if (i < 0 || i > AllTrend.Count - 1) return null;
            return AllTrend[i];
        }

        public static int GetBearishCount()
        {
            return Bearish.Count;
        }

        public static int GetAllTrendCount()
        {
            return AllTrend.Count;
        }

        /// <summary>
        /// Writes all 44 settings in the exact order Getvalues reads them. Booleans become "True"
        /// or "False", which bool.Parse accepts, and each period becomes its single character.
        /// </summary>
        public static void Saveinfo()
        {
            // Moving or inserting a field here requires the same change to the indexes in
            // Getvalues and to its count of 44.
            Store.Insert("Trendprocess", Hide + "," + BUOPGAP + "," + BURCPDAYHIGH + "," + BURCPDAYCLOSE + "," + BUMA + "," +
                                    BURES + "," + BEOPGAP + "," + BERCPDAYLOW + "," + BERCPDAYCLOSE + "," + BEMA + "," +
                                    BESUP + "," + tsfqty + "," + tsfval + "," + BUSelWL + "," + BESelWL + "," +
                                    BUSelInd + "," + BESelInd + "," + BUMADay + "," + BEMADay + "," + BUGapUp + "," +
                                    BEGapDown + "," + BURCPClose + "," + BERCPClose + "," + BUMAPrice + "," +
                                    BEMAPrice + "," + Tsqty + "," + Tsval + "," + TabBullish + "," + TabBearish + "," +
                                    Tsexg + "," + Tsindices + "," + OTSelWL + "," + OTSelInd + "," + OTOIUp + "," +
                                    OTOIDown + "," + TabOthers + "," + OTOIHigh + "," + OTOILow + "," + BUALOAVG + "," + BEBLOAVG+","+BURESLevel+","+BESUPLevel+","+BURESPeriod+","+BESUPPeriod);
        }
    }
}
