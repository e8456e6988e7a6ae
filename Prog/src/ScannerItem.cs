/*
 * Turns high and low update events into scan result rows kept in four static lists, and loads and
 * saves the scanner's filter flags as one comma-separated store entry. StartProcess registers four
 * event handlers. Symbol events whose series is not "XX", and all index events, go through
 * AddDatainList to CompareLSdata, which ranks the new price against stored LSDataStructute levels
 * and records a numeric scan code. Other symbols are routed by asset class to the derivative,
 * currency or commodity lists. Each handler holds Lk while it sets _issymbol, which tells the
 * shared compare path whether t is a symbol token or an index position.
 */
using System;
using System.Collections.Generic;
using Core;
using Data;
using ExData;

namespace Prog
{
    /// <summary>
    /// Every member is static. The static constructor runs Getvalues on first use of the class, so
    /// stored flags are loaded before any field is read.
    /// </summary>
    public class ScanItem
    {
        /// <summary>
        /// Rows appended by CompareLSdata for symbols and for indexes whose market id is not 3.
        /// Nothing in this class removes entries, so a row index read through UpdatedData keeps
        /// pointing at the same row.
        /// </summary>
        private static readonly List<ScannedItems> FData;
        /// <summary>
        /// Rows appended by AddDerivaties, with codes 0 to 3.
        /// </summary>
        private static readonly List<ScannedItems> FoData;
        /// <summary>
        /// Rows for tokens whose asset class is "CUR", appended by AddCurrencyFo.
        /// </summary>
        private static readonly List<ScannedItems> CurrencuFoData;
        /// <summary>
        /// Filled from two paths: AddCommodity for "COM" symbols, and AddCommodityIndex for indexes
        /// with market id 3.
        /// </summary>
        private static readonly List<ScannedItems> CommodityData;
        /// <summary>
        /// Overwritten by IndexLSdata or SymbolLSdata with the name resolved for the current token,
        /// just before each compare.
        /// </summary>
        private static string _sym = "";
        /// <summary>
        /// Held by AddDerivaties while it builds and appends a derivative row.
        /// </summary>
        private static readonly Object Lk2;
        /// <summary>
        /// Taken by every event handler for its whole body, so handler bodies run one at a time.
        /// </summary>
        private static readonly Object Lk;
        /// <summary>
        /// Shared by AddCurrencyFo, AddCommodity and AddCommodityIndex, so none of these appends
        /// overlap each other.
        /// </summary>
        private static readonly Object Lk3;
        /// <summary>
        /// Filter flags saved by Saveinfo in position order. WH, WL, OM, OL, TH, TL, THRH and THRL
        /// are not set in the static constructor, so they stay false until Getvalues loads stored
        /// values.
        /// </summary>
        public static bool H, L, WH, WL, OM, OL, TH, TL, YH, YL, THRH, THRL;
        /// <summary>
        /// True when the current token is a symbol token, false when it is an index position.
        /// AddDatainList and CompareLSdata branch on it, and every new row stores it.
        /// </summary>
        private static bool _issymbol;
        public static bool Hide;
        public static bool IsIdx;
        public static bool DH, DL, FUT, OPT;
        public static bool DHS;
        public static bool DLS;
        /// <summary>
        /// SelXch and Selind start at -1 and are stored at positions 10 and 11 of the saved string.
        /// </summary>
        public static int SelXch;
        public static int Selind;
        /// <summary>
        /// Not part of the string written by Saveinfo.
        /// </summary>
        public static string SelIndName = "";
        /// <summary>
        /// Per token, maps each scan code to the time it last fired. CreateUniList keeps it
        /// updated.
        /// </summary>
        public static readonly Dictionary<int, Dictionary<int, string>> UniToks;
        /// <summary>
        /// Per token, holds the most recent ScanList entries in arrival order, capped at eight by
        /// CreateUniList.
        /// </summary>
        public static readonly Dictionary<int, List<ScanList>> UniqueToks;

        /// <summary>
        /// One history entry for a token: the scan code, the time, the price text, and the near
        /// percentage. The near percentage is nonzero only for codes 10 and 11.
        /// </summary>
        public class ScanList
        {
            public readonly int Val;
            public readonly string Dt;
            public readonly string Lprice;
            public readonly double NearVal;
            public ScanList(int v, string dtime, string lpri, double nearvalper)
            {
                Val = v;
                Dt = dtime;
                Lprice = lpri;
                NearVal = nearvalper;
            }
        }

        /// <summary>
        /// Defaults are assigned before Getvalues runs. A missing or short stored string therefore
        /// leaves exactly these values in place.
        /// </summary>
        static ScanItem()
        {
            UniToks = new Dictionary<int, Dictionary<int, string>>();
            UniqueToks = new Dictionary<int, List<ScanList>>();
            FData = new List<ScannedItems>();
            FoData = new List<ScannedItems>();
            CurrencuFoData = new List<ScannedItems>();
            CommodityData = new List<ScannedItems>();
            H = true; L = true; YH = true; YL = true;
            Hide = false; IsIdx = false;
            DH = true; DL = true;
            FUT = true; OPT = true;
            DHS = false; DLS = false;
            SelXch = -1; Selind = -1;
            Lk2 = new Object(); Lk = new Object(); Lk3 = new Object();
            // Runs last, so stored values override the defaults set above.
            Getvalues();
        }

        /// <summary>
        /// Reads fields by position. An empty entry, or fewer than 19 fields, changes nothing. With
        /// 19 to 21 fields, only the first 19 are loaded and DHS, DLS and IsIdx keep their
        /// defaults. With 22 or more fields, all of them load. For example, a 20-field string sets
        /// H through THRL and leaves IsIdx false.
        /// </summary>
        private static void Getvalues()
        {
            string str = Core.Store.Get("Livescanner");
            if (str == "") return;
            // RemoveEmptyEntries drops empty fields, so one empty field shifts every later
            // position down by one.
            string[] strs = str.Split(new[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
            if (strs.Length < 19) return;
            // bool.Parse accepts the "True"/"False" text that Saveinfo writes.
            H = bool.Parse(strs[0]);
            L = bool.Parse(strs[1]);
            WH = bool.Parse(strs[2]);
            WL = bool.Parse(strs[3]);
            OM = bool.Parse(strs[4]);
            OL = bool.Parse(strs[5]);
            TH = bool.Parse(strs[6]);
            TL = bool.Parse(strs[7]);
            YH = bool.Parse(strs[8]);
            YL = bool.Parse(strs[9]);
            SelXch = int.Parse(strs[10]);
            Selind = int.Parse(strs[11]);
            Hide = bool.Parse(strs[12]);
            DH = bool.Parse(strs[13]);
            DL = bool.Parse(strs[14]);
            FUT = bool.Parse(strs[15]);
            OPT = bool.Parse(strs[16]);
            THRH = bool.Parse(strs[17]);
            THRL = bool.Parse(strs[18]);

            if (strs.Length < 22) return;
            DHS = bool.Parse(strs[19]);
            DLS = bool.Parse(strs[20]);
            IsIdx = bool.Parse(strs[21]);
        }

        /// <summary>
        /// Writes the same 22 positions that Getvalues reads, in the same order. Concatenating a
        /// bool yields "True" or "False". Reordering fields here needs the matching change in
        /// Getvalues.
        /// </summary>
        public static void Saveinfo()
        {
            Core.Store.Insert("Livescanner", H + "," + L + "," + WH + "," + WL + "," + OM + "," + OL + "," + TH + "," +
            TL + "," + YH + "," + YL + "," + SelXch + "," + Selind + "," + Hide + "," +
            DH + "," + DL + "," + FUT + "," + OPT + "," + THRH + "," + THRL + "," +
             DHS + "," + DLS + "," + IsIdx);
        }

        public enum LSType
        {
            /// <summary>
            /// The values are set explicitly, so casting to int gives 0, 1 and 2.
            /// </summary>
            Equity=0,FO=1,CurrencyFO=2
        }

        /// <summary>
        /// The handlers receive nothing until this is called. Each event passes its token boxed as
        /// an int.
        /// </summary>
        public static void StartProcess()
        {
            EventManager.Add("UpdateHigh", UpdateHigh);
            EventManager.Add("UpdateLow", UpdateLow);
            EventManager.Add("UpdateIdxHigh", UpdateIdxHigh);
            EventManager.Add("UpdateIdxLow", UpdateIdxLow);
        }

        private static void UpdateHigh(object obj)
        {
            // The cast throws InvalidCastException if obj is not a boxed int.
            int token = (int)obj;

            // The series is read before Lk is taken. Tokens in series "XX" skip the compare path
            // and are routed by asset class.
            bool check = CheckSeries(token);
            lock (Lk)
            {
                // Set while holding Lk so AddDatainList reads true. The asset-class adds also copy
                // this value into their rows.
                _issymbol = true;
                // Returning here means a token lands in only one list per event.
                if (check)
                {
                    AddDatainList(token, 0);
                    return;
                }
                // "CUR" goes to the currency list, "COM" to the commodity list, and any other
                // class to the derivative list. con 0 selects the high price.
                switch (Symbols.Symbols.AssetClass(token))
                {
                    case "CUR":
                        AddCurrencyFo(token, 0);
                        break;
                    case "COM":
                        AddCommodity(token, 0);
                        break;
                    default:
                        AddDerivaties(token, 0);
                        break;
                }
            }
        }

        /// <summary>
        /// Same routing as UpdateHigh, with con 1, so the low price is read and low codes result.
        /// </summary>
        private static void UpdateLow(object obj)
        {
            int token = (int)obj;
            bool check = CheckSeries(token);
            lock (Lk)
            {
                _issymbol = true;
                if (check)
                {
                    AddDatainList(token, 1);
                    return;
                }
                switch (Symbols.Symbols.AssetClass(token))
                {
                    case "CUR":
                        AddCurrencyFo(token, 1);
                        break;
                    case "COM":
                        AddCommodity(token, 1);
                        break;
                    default:
                        AddDerivaties(token, 1);
                        break;
                }
            }
        }

        /// <summary>
        /// For index events, t is an index position. Later steps resolve the name with
        /// Index.Name(t-1).
        /// </summary>
        private static void UpdateIdxHigh(object obj)
        {
            int token = (int)obj;
            lock (Lk)
            {
                _issymbol = false;

                AddDatainList(token, 0);
            }
        }
        private static void UpdateIdxLow(object obj)
        {
            int token = (int)obj;
            lock (Lk)
            {
                _issymbol = false;
                AddDatainList(token, 1);
            }
        }

        /// <summary>
        /// Appends a row whenever a trade date is set and the change percent parses. The code
        /// starts as con (0 high, 1 low) and becomes 2 or 3 when the price passes the stored oyhigh
        /// or oylow, which is then moved to the new price. Example: oyhigh "120" and a high of 125
        /// give code 2 and oyhigh "125". A later high of 123 gives code 0.
        /// </summary>
        private static void AddDerivaties(int t, int con)
        {
            try
            {
                lock (Lk2)
                {
                    if (string.IsNullOrEmpty(LoginManager.LastTradeDate)) return;

                    string dt = LoginManager.LTTimePart;
                    string sym = Symbols.Symbols.Name(t);
                    string volume = Symbol.Value(t, "SYMBOL_TOTVOL");
                    string lp = Symbol.Value(t, con == 0 ? "SYMBOL_HIGH" : "SYMBOL_LOW");
                    double v = 0;
                    // If lp cannot be parsed, v stays 0. A low of 0 then compares below any
                    // positive oylow.
                    double.TryParse(lp, out v);

                    // float.Parse throws on non-numeric text. The catch logs the exception and no
                    // row is added.
                    var chgper = float.Parse(Symbol.Value(t, "SYMBOL_CHANGEPC"));

                    int chval = con;
                    // With no stored item, no comparison is made and the row keeps code 0 or 1.
                    var d = LiveScannerData.GetLSItems(t);
                    if (d != null)
                    {
                        double highday;
                        double lowday;
                        switch (con)
                        {
                            case 0:
                                // If oyhigh cannot be parsed, highday is 0, so any positive high
                                // gets code 2 and replaces it.
                                double.TryParse(d.oyhigh, out highday);
                                if (v > highday)
                                {
                                    chval = 2;
                                    d.oyhigh = lp;
                                }
                                break;
                            case 1:
                                // If oylow cannot be parsed, lowday is 0. A positive v is never
                                // below it, so the code stays 1.
                                double.TryParse(d.oylow, out lowday);
                                if (v < lowday)
                                {
                                    chval = 3;
                                    d.oylow = lp;
                                }
                                break;
                        }
                        FoData.Add(new ScannedItems(dt, sym, lp, volume, chval, t, _issymbol, 0, chgper));
                        return;
                    }
                    FoData.Add(new ScannedItems(dt, sym, lp, volume, chval, t, _issymbol, 0, chgper));
                }

            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }

        /// <summary>
        /// Same steps as AddDerivaties, but under Lk3, into CurrencuFoData, with its own log tag.
        /// </summary>
        private static void AddCurrencyFo(int t, int con)
        {
            try
            {
                lock (Lk3)
                {
                    if (string.IsNullOrEmpty(LoginManager.LastTradeDate)) return;

                    string dt = LoginManager.LTTimePart;
                    string sym = Symbols.Symbols.Name(t);
                    string volume = Symbol.Value(t, "SYMBOL_TOTVOL");
                    string lp = Symbol.Value(t, con == 0 ? "SYMBOL_HIGH" : "SYMBOL_LOW");
                    double v = 0;
                    double.TryParse(lp, out v);

                    var chgper = float.Parse(Symbol.Value(t, "SYMBOL_CHANGEPC"));

                    int chval = con;
                    var d = LiveScannerData.GetLSItems(t);
                    if (d != null)
                    {
                        double highday;
                        double lowday;
                        switch (con)
                        {
                            case 0:
                                double.TryParse(d.oyhigh, out highday);
                                if (v > highday)
                                {
                                    chval = 2;
                                    d.oyhigh = lp;
                                }
                                break;
                            case 1:
                                double.TryParse(d.oylow, out lowday);
                                if (v < lowday)
                                {
                                    chval = 3;
                                    d.oylow = lp;
                                }
                                break;
                        }
                        CurrencuFoData.Add(new ScannedItems(dt, sym, lp, volume, chval, t, _issymbol, 0, chgper));
                        return;

                    }
                    CurrencuFoData.Add(new ScannedItems(dt, sym, lp, volume, chval, t, _issymbol, 0, chgper));
                }

            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex,"Currency FO");
            }
        }

        /// <summary>
        /// Unlike the derivative and currency adds, this one records nothing when the token has no
        /// stored item.
        /// </summary>
        private static void AddCommodity(int t, int con)
        {
            try
            {
                lock (Lk3)
                {
                    if (string.IsNullOrEmpty(LoginManager.LastTradeDate)) return;
                    
                    string dt = LoginManager.LTTimePart;
                    string sym = Symbols.Symbols.Name(t);
                    string volume = Symbol.Value(t, "SYMBOL_TOTVOL");
                    string lp = Symbol.Value(t, con == 0 ? "SYMBOL_HIGH" : "SYMBOL_LOW");
                    double v = 0;
                    double.TryParse(lp, out v);

                    var chgper = float.Parse(Symbol.Value(t, "SYMBOL_CHANGEPC"));

                    int chval = con;
                    var d = LiveScannerData.GetLSItems(t);
                    // A missing item ends the call before any row is built.
                    if (d == null) return;
                    
                    switch (con)
                    {
                        case 0:
                            double.TryParse(d.oyhigh, out var highday);
                            if (v > highday)
                            {
                                chval = 2;
                                d.oyhigh = lp;
                            }
                            break;
                        case 1:
                            double.TryParse(d.oylow, out var lowday);
                            if (v < lowday)
                            {
                                chval = 3;
                                d.oylow = lp;
                            }
                            break;
                    }
                    CommodityData.Add(new ScannedItems(dt, sym, lp, volume, chval, t, _issymbol, 0, chgper));
                }

            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "Commodities");
            }
        }

        /// <summary>
        /// d has already been looked up by name in IndexLSdata, and t is an index position. Prices
        /// of zero or below, including unparsable ones, are skipped. Volume is fixed to "NA".
        /// </summary>
        private static void AddCommodityIndex(LSDataStructute d, int t, int con)
        {
            try
            {
                lock (Lk3)
                {
                    if (string.IsNullOrEmpty(LoginManager.LastTradeDate)) return;
                    
                    string dt = LoginManager.LTTimePart;
                    string sym = Index.Name(t - 1);
                    string lp = Index.Value(t, con == 0 ? "INDEX_HIGH" : "INDEX_LOW");
                    double v = 0;
                    double.TryParse(lp, out v);
                    if (v <= 0) return;
                    // The change percent is looked up at the position IndexPosition returns for
                    // the name, not at t. TryParse leaves chgper at 0 instead of throwing.
                    var icperr = Index.Value(Index.IndexPosition(sym), "INDEX_CHANGE_PERCENT");
                    float.TryParse(icperr, out var chgper);

                    int chval = con;

                    switch (con)
                    {
                        case 0:
                            double.TryParse(d.oyhigh, out var highday);
                            if (v > highday)
                            {
                                chval = 2;
                                d.oyhigh = lp;
                            }
                            break;
                        case 1:
                            double.TryParse(d.oylow, out var lowday);
                            if (v < lowday)
                            {
                                chval = 3;
                                d.oylow = lp;
                            }
                            break;
                    }
                    CommodityData.Add(new ScannedItems(dt, sym, lp, "NA", chval, t, _issymbol, 0, chgper));
                }

            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "Commodities Index");
            }
        }

        /// <summary>
        /// True for every series except "XX". A true result sends the token through the compare
        /// path.
        /// </summary>
        private static bool CheckSeries(int t)
        {
            return Symbol.Value(t, "series") != "XX";
        }

        /// <summary>
        /// Count and UpdatedData are used together to walk FData by row index.
        /// </summary>
        public static int Count()
        {
            return (FData.Count);
        }

        public static ScannedItems UpdatedData(int rowIndex)
        {
            // An out-of-range index, including a negative one, returns null instead of throwing.
            if (rowIndex >= 0 && rowIndex < FData.Count)
                return FData[rowIndex];
            return null;
        }

        public static int FoCount()
        {
            return (FoData.Count);
        }

        /// <summary>
        /// Same bounds rule as UpdatedData, applied to FoData.
        /// </summary>
        public static ScannedItems FoUpdatedData(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= FoData.Count) return null;
            return FoData[rowIndex];
        }

        public static int CurrencyFoCount()
        {
            return (CurrencuFoData.Count);
        }

        /// <summary>
        /// Same bounds rule, applied to CurrencuFoData.
        /// </summary>
        public static ScannedItems CurrencyFoUpdatedData(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= CurrencuFoData.Count) return null;
            return CurrencuFoData[rowIndex];
        }

        public static int CommodityCount()
        {
            return (CommodityData.Count);
        }

        /// <summary>
        /// Same bounds rule, applied to CommodityData.
        /// </summary>
        public static ScannedItems CommodityUpdatedData(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= CommodityData.Count) return null;
            return CommodityData[rowIndex];
        }

        /// <summary>
        /// Symbol and index handlers share this lock. _issymbol is a static set by the caller
        /// while it already holds this lock, so a handler of the other kind cannot flip it between
        /// the set and the read.
        /// </summary>
        private static void AddDatainList(int t, int con)
        {
            // The handlers already hold Lk. Monitor locks are reentrant, so the same thread enters
            // again without blocking.
            try
            {
                lock (Lk)
                {

                    // Without a trade date, nothing is recorded for symbols or indexes.
                    if (String.IsNullOrEmpty(LoginManager.LastTradeDate)) return;

                    if (_issymbol)
                    {
                        SymbolLSdata(t, con);
                    }
                    else
                    {
                        IndexLSdata(t, con);
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }

        /// <summary>
        /// Looks up the stored item by the upper-cased index name. Indexes with market id 3 go to
        /// the commodity list; all others go through CompareLSdata.
        /// </summary>
        private static void IndexLSdata(int t, int cont)
        {
            _sym = Index.Name(t-1);
            int indexmktid = Symbols.SIMap.IndexMarketID(_sym);
            var d = LiveScannerData.GetLSindItems(_sym.ToUpper());
            if (d == null) return;
            if (indexmktid == 3)
            {
                AddCommodityIndex(d, t, cont);
                return;
            }
            CompareLSdata(d, t, cont);
        }

        /// <summary>
        /// The stored item is looked up by token. CompareLSdata returns at once if it is null.
        /// </summary>
        private static void SymbolLSdata(int token, int cont)
        {
            _sym = Symbols.Symbols.Name(token);
            CompareLSdata(LiveScannerData.GetLSItems(token), token, cont);
        }

        /// <summary>
        /// Ranks the new price against stored levels and records only the first branch that
        /// matches. Even codes are highs: 12 beats oyhigh, 10 near oyhigh, then 8 tmhigh, 6 omhigh,
        /// 4 twhigh, 2 fdhigh, 0 newhigh. Odd codes are the matching lows, from 13 down to 1. Each
        /// matched row is also passed to CreateUniList.
        /// </summary>
        private static void CompareLSdata(LSDataStructute d, int t, int con)
        {
            if (d == null) return;
            var dt1 = LoginManager.LTTimePart;
            var dt2 = LoginManager.LTDatePart;
            // Both parts are required: the time stamps the row, and the date is written into
            // oyhdate, athighdate, oyldate and atlowdate.
            if (string.IsNullOrEmpty(dt1) || string.IsNullOrEmpty(dt2))
                return;
            // Any field that fails to parse reads as 0. For high checks, a 0 level lies below any
            // positive v, so that branch fires. For low checks, a 0 level never exceeds v, so that
            // branch never fires.
            double.TryParse(d.fdhigh, out var fdhigh);
            double.TryParse(d.fdlow, out var fdlow);
            double.TryParse(d.omhigh, out var omhigh);
            double.TryParse(d.omlow, out var omlow);
            double.TryParse(d.twhigh, out var twhigh);
            double.TryParse(d.twlow, out var twlow);
            double.TryParse(d.athigh, out var athigh);
            double.TryParse(d.atlow, out var atlow);
            double.TryParse(d.oyhigh, out var oyhigh);
            double.TryParse(d.oylow, out var oylow);
            double.TryParse(d.tmhigh, out var tmhigh);
            double.TryParse(d.tmlow, out var tmlow);
            double.TryParse(d.newlow, out var newlow);
            double.TryParse(d.newhigh, out var newhigh);
            // These are 5% bands. With oyhigh 200, highday is 190. With oylow 100, lowday is 105.
            var highday = oyhigh - (oyhigh / 100 * 5);
            var lowday = oylow + (oylow / 100 * 5);

            string sym;
            string volume = "";
            if (_issymbol)
            {
                sym = Symbols.Symbols.Name(t);
                volume = Symbol.Value(t, "SYMBOL_TOTVOL");
            }
            else
            {
                sym = Index.Name(t-1);
                // Every string starts with the empty string, so index rows always carry "NA" as
                // volume.
                if (volume.StartsWith(""))
                {
                    volume = "NA";
                }
            }
            string lp;

            if (con == 0)
            {
                lp = _issymbol ? Symbol.Value(t, "SYMBOL_HIGH") : Index.Value(t, "INDEX_HIGH");
            }
            else
            {
                lp = _issymbol ? Symbol.Value(t, "SYMBOL_LOW") : Index.Value(t, "INDEX_LOW");
            }
            double.TryParse(lp, out var v);
            float chgper;
            if (_issymbol)
            {
                // A non-numeric symbol change percent throws. AddDatainList catches and logs it,
                // and no row is added.
                chgper = float.Parse(Symbol.Value(t, "SYMBOL_CHANGEPC"));
            }
            else
            {
                var idxchg = Index.Value(Index.IndexPosition(sym), "INDEX_CHANGE_PERCENT");
                float.TryParse(idxchg, out chgper);
            }
            
            // No stored field has changed yet, so a non-positive or unparsable price leaves
            // everything untouched.
            if (v <= 0) return;
            if (con == 0)
            {
                // The first call with no newhigh stores lp as newhigh. newhigh then equals v, so
                // code 0 cannot fire on that same call.
                if (newhigh <= 0)
                {
                    d.newhigh = lp;
                    newhigh = v;
                }
                // athigh is checked only after oyhigh is beaten. A price below oyhigh never
                // updates it.
                if (oyhigh < v)
                {
                    d.oyhigh = lp;
                    d.oyhdate = dt2;
                    FData.Add(new ScannedItems(dt1, sym, lp, volume, 12, t, _issymbol,0,chgper));
                    CreateUniList(t, 12, dt1, lp, 0);
                    if (athigh < v)
                    {
                        d.athigh = lp;
                        d.athighdate = dt2;
                    }
                }
                else if (highday < v)
                {
                    // The near-high branch changes no stored level, so each event inside the band
                    // adds another row. Example: oyhigh 200, v 195 and a GetW52High value of 200
                    // give nval (200-195)/200*100 = 2.5.
                    double.TryParse(_issymbol ? LiveScannerData.GetW52High(t) : LiveScannerData.GetW52High(Index.Name(t-1).ToUpper()), out var w52high);
                    var nval = 0.0;
                    // The zero check avoids dividing by zero. When there is no value, nval stays
                    // 0.
                    if (w52high != 0d)
                        nval = ((w52high - v) / w52high) * 100d;
                    FData.Add(new ScannedItems(dt1, sym, lp, volume, 10, t, _issymbol,nval,chgper));
                    CreateUniList(t, 10, dt1, lp, nval);
                }
                else if (tmhigh < v)
                {
                    // Each lower tier raises only its own stored level, so the same price does not
                    // fire it again. Levels above it are left unchanged.
                    d.tmhigh = lp;
                    FData.Add(new ScannedItems(dt1, sym, lp, volume, 8, t, _issymbol,0,chgper));
                    CreateUniList(t, 8, dt1, lp, 0);
                }
                else if (omhigh < v)
                {
                    d.omhigh = lp;
                    FData.Add(new ScannedItems(dt1, sym, lp, volume, 6, t, _issymbol,0,chgper));
                    CreateUniList(t, 6, dt1, lp, 0);
                }
                else if (twhigh < v)
                {
                    d.twhigh = lp;
                    FData.Add(new ScannedItems(dt1, sym, lp, volume, 4, t, _issymbol,0,chgper));
                    CreateUniList(t, 4, dt1, lp, 0);
                }
                else if (fdhigh < v)
                {
                    d.fdhigh = lp;
                    FData.Add(new ScannedItems(dt1, sym, lp, volume, 2, t, _issymbol,0,chgper));
                    CreateUniList(t, 2, dt1, lp, 0);
                }
                else if (newhigh < v)
                {
                    d.newhigh = lp;
                    FData.Add(new ScannedItems(dt1, sym, lp, volume, 0, t, _issymbol,0,chgper));
                    CreateUniList(t, 0, dt1, lp, 0);
                }
            }
            else if (con == 1)
            {
                // This seeds newlow the same way newhigh is seeded, so code 1 cannot fire on the
                // seeding call.
                if (newlow <= 0)
                {
                    d.newlow = lp;
                    newlow = v;

                }
                // atlow is lowered only when oylow is also broken.
                if (oylow > v)
                {
                    d.oylow = lp;
                    d.oyldate = dt2;
                    FData.Add(new ScannedItems(dt1, sym, lp, volume, 13, t, _issymbol,0,chgper));
                    CreateUniList(t, 13, dt1, lp, 0);
                    if (atlow > v)
                    {
                        d.atlow = lp;
                        d.atlowdate = dt2;
                    }
                }
                else if (lowday > v)
                {
                    // Example for the near-low branch: oylow 100 gives lowday 105. v 103 and a
                    // GetW52Low value of 100 give nvall (103-100)/100*100 = 3.
                    double.TryParse(_issymbol ? LiveScannerData.GetW52Low(t) : LiveScannerData.GetW52Low(Index.Name(t-1).ToUpper()), out var w52low);
                    var nvall = 0.0;
                    if(w52low != 0d)
                        nvall = ((v - w52low) / w52low) * 100d;
                    FData.Add(new ScannedItems(dt1, sym, lp, volume, 11, t, _issymbol,nvall,chgper));
                    CreateUniList(t, 11, dt1, lp, nvall);
                }
                else if (tmlow > v)
                {
                    d.tmlow = lp;
                    FData.Add(new ScannedItems(dt1, sym, lp, volume, 9, t, _issymbol,0,chgper));
                    CreateUniList(t, 9, dt1, lp, 0);
                }
                else if (omlow > v)
                {
                    d.omlow = lp;
                    FData.Add(new ScannedItems(dt1, sym, lp, volume, 7, t, _issymbol,0,chgper));
                    CreateUniList(t, 7, dt1, lp, 0);
                }
                else if (twlow > v)
                {
                    d.twlow = lp;
                    FData.Add(new ScannedItems(dt1, sym, lp, volume, 5, t, _issymbol,0,chgper));
                    CreateUniList(t, 5, dt1, lp, 0);
                }
                else if (fdlow > v)
                {
                    d.fdlow = lp;
                    FData.Add(new ScannedItems(dt1, sym, lp, volume, 3, t, _issymbol,0,chgper));
                    CreateUniList(t, 3, dt1, lp, 0);
                }
                else if (newlow > v)
                {
                    d.newlow = lp;
                    FData.Add(new ScannedItems(dt1, sym, lp, volume, 1, t, _issymbol,0,chgper));
                    CreateUniList(t, 1, dt1, lp, 0);
                }
            }
        }

        /// <summary>
        /// Keeps two views per token: the latest time for each scan code in UniToks, and a rolling
        /// list of the last eight events in UniqueToks.
        /// </summary>
        private static void CreateUniList(int t,int val,string dt,string price,double percent)
        {
            // New containers are built on every call. They are stored only when the token has no
            // entry yet; otherwise the existing ones are reused.
            var d = new Dictionary<int,string>();
            var u = new List<ScanList>();
            if (!UniToks.ContainsKey(t))
            {
                if (!d.ContainsKey(val))
                    d.Add(val, dt);
                UniToks.Add(t, d);
            }
            else
            {
                d = UniToks[t];
                // A repeated code overwrites its time, so each code keeps only its latest time.
                if (!d.ContainsKey(val))
                    d.Add(val, dt);
                else
                    d[val] = dt;
            }
            if (!UniqueToks.ContainsKey(t))
            {
                u.Add(new ScanList(val, dt, price, percent));
                UniqueToks.Add(t, u);
            }
            else
            {
                u = UniqueToks[t];
                // At eight entries, the oldest is removed before the new one is added. The ninth
                // event for a token drops the first, and the list stays at eight.
                if (u.Count == 8)
                    u.RemoveAt(0);
                u.Add(new ScanList(val, dt, price, percent));
                UniqueToks[t] = u;
            }
        }
    }

    /// <summary>
    /// One scan row. The meaning of Scancod depends on the list it is in: codes 0 to 13 in the list
    /// filled by CompareLSdata, and 0 to 3 in the derivative, currency and commodity lists.
    /// </summary>
    public class ScannedItems
    {  
        public bool IsSymbol;
        public string Dt;
        public string Price;
        public int Scancod;
        public string Symbol;
        public int Token;
        public string Volume;
        /// <summary>
        /// The percentage distance computed for codes 10 and 11. It is 0 for every other code.
        /// </summary>
        public double Nearvalper;
        public float chgper;

        public ScannedItems(string d, string sym, string pri, string vol, int sc, int t, bool isSymbol, double nearvalper, float chgp)
        {
            Dt = d;
            Symbol = sym;
            Price = pri;
            Volume = vol;
            Scancod = sc;
            Token = t;
            IsSymbol = isSymbol;
            Nearvalper = nearvalper;
            chgper = chgp;
        }
    }

    /// <summary>
    /// Holds eight strings, stored exactly in the order they are passed to the constructor.
    /// </summary>
    public class YearsData
    {
        public string d5h, d5l, m1h, m1l, m2h, m2l, w52h, w52l;
        public YearsData(string da5h, string da5l, string mo1h, string mo1l, string mo2h, string mo2l, string we52h, string we52l)
        {
            d5h = da5h;
            d5l = da5l;
            m1h = mo1h;
            m1l = mo1l;
            m2h = mo2h;
            m2l = mo2l;
            w52h = we52h;
            w52l = we52l;
        }
    }
}
