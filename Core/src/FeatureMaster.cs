/*
 * Decodes a base64 configuration blob and spreads its settings into static dictionaries, counters
 * and LoginManager fields that the rest of the application reads. Populate splits the text into
 * "||" sections, takes each section's first row as its key and sends every later tab-separated row
 * through one large switch. Some rows only declare menu keys, so the rows that fill those keys
 * must come later. After parsing, Populate picks a reachable data server, checks publisher
 * addresses (optionally fetching them over HTTP), builds a token and trims LoginManager.Exchanges
 * to the allowed segments. LoginManager.Entitlement and LoginManager.Exchanges must already be
 * set, because watchlist limits and segment filtering read them; Accepted, AcceptedSilent and
 * IsKey later compare stored feature levels against that entitlement.
 */
using Core.Res;
using Newtonsoft.Json;
using Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;

namespace Core
{
    public class FeatureMaster
    {
        /// <summary>
        /// Feature id mapped to the minimum entitlement level that unlocks it. It is filled from FE
        /// rows whose second field is a positive integer, and the first row for an id wins.
        /// </summary>
        private static readonly Dictionary<string, int> Features = new Dictionary<string, int>();
        public static readonly Dictionary<int, TBStruct> TsScripsData = new Dictionary<int, TBStruct>();
        /// <summary>
        /// Filled by AddHelpLinks for six fixed FE keys only; the value is the row's second field.
        /// </summary>
        public static readonly Dictionary<string, string> HelpLinks = new Dictionary<string, string>();
        /// <summary>
        /// Keys come from the comma lists on "#MENULINKS" and "#PAYOUT" rows with blank values; a
        /// later FE row with four or more fields fills the value from its fourth field.
        /// </summary>
        public static readonly Dictionary<string, string> MenuLinks = new Dictionary<string, string>();
        /// <summary>
        /// Keys are declared by a "#URLS" row; AddOrderSubMenuItems then stores the second field of
        /// the matching FE row.
        /// </summary>
        public static readonly Dictionary<string, string> EnrichURL = new Dictionary<string, string>();
        /// <summary>
        /// Entries are created blank by a "#PLUS MENU" declaration and filled in place by a later
        /// FE row whose first field matches the key.
        /// </summary>
        public static Dictionary<string, PlusMenu> PlusMenus = new Dictionary<string, PlusMenu>();
        /// <summary>
        /// Declared by "#LIMITS"; filled the same way as PlusMenus.
        /// </summary>
        public static Dictionary<string, PlusMenu> LimitMenus = new Dictionary<string, PlusMenu>();
        /// <summary>
        /// Declared by "#POSISTIONS"; the fourth field goes to the alias name and an optional fifth
        /// field to the shortcut key.
        /// </summary>
        public static Dictionary<string, MenuInfo> PosistionMenus = new Dictionary<string, MenuInfo>();
        /// <summary>
        /// Declared by "#ORDERS"; filled like PosistionMenus, including the optional shortcut key.
        /// </summary>
        public static Dictionary<string, MenuInfo> OrderMenus = new Dictionary<string, MenuInfo>();
        /// <summary>
        /// Declared by "#FUNDTRANSFER"; filled like PlusMenus.
        /// </summary>
        public static Dictionary<string, PlusMenu> Fundtransfer = new Dictionary<string, PlusMenu>();

        /// <summary>
        /// Segment code mapped to an "exchange|segment" label. LoadExchSeg fills it at the start of
        /// Populate so that product-exclusion rows can be translated to labels.
        /// </summary>
        private static Dictionary<string, string> ExchSegList = new Dictionary<string, string>();
        /// <summary>
        /// Entitlement level mapped to the raw WL row for that level, keeping the first row seen.
        /// SetAllowedWlCountsBasedonEntitlement uses it to reapply limits after the entitlement
        /// changes.
        /// </summary>
        private static Dictionary<int, string[]> _dicAllowedcouunt = new Dictionary<int, string[]>();
        /// <summary>
        /// Filled from REGULATORYCHANGES rows: the upper-cased first field maps to the integer
        /// second field.
        /// </summary>
        public static Dictionary<string, int> EXCHREGULATORYPER = new Dictionary<string, int>();
        /// <summary>
        /// Address from the DS1 row. AssignDataServerIp tries it before FMDSIP2.
        /// </summary>
        public static string FMDSIP1;
        public static string FMDSIP2 = "";
        public static readonly Dictionary<string, string> WebLinks = new Dictionary<string, string>();
        /// <summary>
        /// The limits here keep their defaults until SetAllowedWlCounts applies a WL row that
        /// matches the current entitlement. A field that fails to parse there becomes 0, not the
        /// default.
        /// </summary>
        private static int _noWl = 1;
        private static int _noSymbol;
        private static int _noNBP = 1;
        private static int _noBLT = 1;
        private static int _noChart = 1;
        private static int _noDQ = 1;
        /// <summary>
        /// Tier levels. An FE row named after the tier, with a positive second field, replaces
        /// these defaults.
        /// </summary>
        private static int _userSilver = 3;
        private static int _userGold = 5;
        private static int _userDiamond = 6;
        private static int _userPlatinum = 7;
        private static int _userTitanium = 8;
        /// <summary>
        /// Runtime counters that callers update through the public setters; nothing in this class
        /// changes them.
        /// </summary>
        private static int _rsCount;
        private static int _mbpCount;
        private static int _chartCount;
        private static int _dqCount;
        private static int _noHdYr = 1;
        /// <summary>
        /// Default of 20 applies unless the matching WL row has an eleventh field.
        /// </summary>
        private static int _noIntraHisDays = 20;
        private static int _tsSummery;
        private static int _tsFilter;
        private static int _tSales;
        private static int _symMove;
        private static int _tsSummerychart;
        private static bool _dsExist;
        /// <summary>
        /// Set by char.TryParse from WL fields 7 and 8. A value longer than one character fails
        /// that parse and leaves '\0'.
        /// </summary>
        public static char PECASH = 'R';
        public static char PEFO = 'R';
        private static string _productkey = "";
        /// <summary>
        /// Replaced by the second field of a CMD row whose first field is MBP.
        /// </summary>
        private static string _mbpCmd = "P";
        /// <summary>
        /// Replaced by the second field of a CMD row whose first field is INTRADWLD.
        /// </summary>
        private static string _intrafolder = "TL";
        /// <summary>
        /// Workspace name from a WS row keyed DWS. DefaultWspace hands it out only when it also
        /// passes AcceptedSilent.
        /// </summary>
        private static string _defaultWs = "";

        /// <summary>
        /// Charts Count For each symbols.
        /// </summary>
        public static readonly Dictionary<string, int> ChartSymbolDict = new Dictionary<string, int>();

        /// <summary>
        /// Series list used for market 1 by ExchgSeriesGroups. An NSESERIES row replaces the whole
        /// list with its comma-split second field; the entries are not trimmed.
        /// </summary>
        public static List<string> NseSeries = new List<string>() { "EQ", "BE" };
        /// <summary>
        /// Group list used for market 2 by ExchgSeriesGroups; a BSEGROUPS row replaces it the same
        /// way.
        /// </summary>
        public static List<string> BseGroups = new List<string>() { "A", "B", "T", "E" };
        /// <summary>
        /// Set from the second field of an FE row whose first field starts with STRATEGYCODE.
        /// </summary>
        public static string Strategycode = "";
        /// <summary>
        /// Replaced by the second field of an FE row whose first field starts with HLDNGSQROFFALL.
        /// </summary>
        public static string EnableorDisableHoldingSquareoffall = "ENABLED";
        /// <summary>
        /// Comma-split form of the BOORDERTYPE value; the raw string is kept in BOOrdertype.
        /// </summary>
        public static List<string> BoOrdertype = new List<string>();
        public static string BOOrdertype = "L";
        /// <summary>
        /// One shared buffer that ExchgSeriesGroups clears and refills. Every caller gets the same
        /// list instance, so its contents change on the next call.
        /// </summary>
        private static readonly List<string> ExchSeriesGroups = new List<string>();
        private static string _omsversion = "";
        /// <summary>
        /// Exchange code mapped to a three-slot "cash,fo,cur" flag string built by GetExchSegValue;
        /// SetAllowedExchSegments reads it.
        /// </summary>
        private static readonly Dictionary<string, string> ExchSegments = new Dictionary<string, string>();
        /// <summary>
        /// Segment label (from ExchSegList) mapped to the excluded-product text from an
        /// Exchange_Segmentwise_ProductExclusions row.
        /// </summary>
        public static readonly Dictionary<string, string> ExchSegProductExclusions = new Dictionary<string, string>();
        /// <summary>
        /// Templates whose placeholders "cm", "fo" and "cd" are replaced by ALLOWEDSEGMENTS values.
        /// Once a placeholder is replaced, a later row for the same slot finds nothing to replace,
        /// so the first value stays.
        /// </summary>
        private static string ExchNSe = "cm,fo,cd";
        private static string ExchBse = "cm,fo,cd";
        private static string ExchMCx = "cm,fo,cd";
        /// <summary>
        /// Gets the total symbol.
        /// </summary>
        /// <value>
        /// The total symbol.
        /// </value>
        public static int TotalSymbol
        {
            get
            {
                // Taken from the third tab field of the WL row for the current entitlement; it
                // stays 0 until such a row is applied.
                return _noSymbol;
            }
        }
        /// <summary>
        /// Gets the total watch list.
        /// </summary>
        /// <value>
        /// The total watch list.
        /// </value>
        public static int TotalWatchList
        {
            get
            {
                // Second tab field of the matching WL row; defaults to 1.
                return _noWl;
            }
        }
        /// <summary>
        /// Gets the total MBP.
        /// </summary>
        /// <value>
        /// The total MBP.
        /// </value>
        public static int TotalMBP
        {
            get
            {
                // Fourth tab field of the matching WL row.
                return _noNBP;
            }
        }
        /// <summary>
        /// Gets the total Trade log.
        /// </summary>
        /// <value>
        /// The total Trade log.
        /// </value>
        public static int TotalBackLogTrades
        {
            get
            {
                // Fifth tab field of the matching WL row.
                return _noBLT;
            }
        }
        /// <summary>
        /// Gets or sets the total chart.
        /// </summary>
        /// <value>
        /// The total chart.
        /// </value>
        public static int TotalChart
        {
            get
            {
                return _noChart;
            }
            // Writable, so callers can override the WL value; the next SetAllowedWlCounts call
            // overwrites it again.
            set
            {
                _noChart = value;
            }
        }
        /// <summary>
        /// Gets the total detail quote.
        /// </summary>
        /// <value>
        /// The total detail quote.
        /// </value>
        public static int TotalDetailQuote
        {
            get
            {
                // Seventh tab field of the matching WL row.
                return _noDQ;
            }
        }
        /// <summary>
        /// Gets the total h data yr.
        /// </summary>
        /// <value>
        /// The total h data yr.
        /// </value>
        public static int TotalHDataYr
        {
            get
            {
                // Tenth tab field of the matching WL row.
                return _noHdYr;
            }
        }
        /// <summary>
        /// Gets the total intra hist days.
        /// </summary>
        /// <value>
        /// The total intra hist days.
        /// </value>
        public static int TotalIntraHistDays
        {
            get
            {
                // Optional eleventh tab field of the matching WL row; otherwise the default of 20.
                return _noIntraHisDays;
            }
        }
        /// <summary>
        /// Gets or sets the ts summary.
        /// </summary>
        /// <value>
        /// The ts summary.
        /// </value>
        public static int TSSummary
        {
            get
            {
                return _tsSummery;
            }
            set
            {
                _tsSummery = value;
            }
        }
        /// <summary>
        /// Gets or sets the ts summary chart.
        /// </summary>
        /// <value>
        /// The ts summary chart.
        /// </value>
        public static int TSSummaryChart
        {
            get
            {
                return _tsSummerychart;
            }
            set
            {
                _tsSummerychart = value;
            }
        }
        /// <summary>
        /// Gets or sets the ts filter.
        /// </summary>
        /// <value>
        /// The ts filter.
        /// </value>
        public static int TSFilter
        {
            get
            {
                return _tsFilter;
            }
            set
            {
                _tsFilter = value;
            }
        }
        /// <summary>
        /// Gets or sets the tsales.
        /// </summary>
        /// <value>
        /// The tsales.
        /// </value>
        public static int TSales
        {
            get
            {
                return _tSales;
            }
            set
            {
                _tSales = value;
            }
        }
        /// <summary>
        /// Gets or sets the symbol movement.
        /// </summary>
        /// <value>
        /// The symbol movement.
        /// </value>
        public static int SymbolMovement
        {
            get
            {
                return _symMove;
            }
            set
            {
                _symMove = value;
            }
        }
        /// <summary>
        /// Gets or sets the MBP count.
        /// </summary>
        /// <value>
        /// The MBP count.
        /// </value>
        public static int MBPCount
        {
            get
            {
                return _mbpCount;
            }
            set
            {
                _mbpCount = value;
            }
        }
        /// <summary>
        /// Gets or sets the RS count.
        /// </summary>
        /// <value>
        /// The RS count.
        /// </value>
        public static int RSCount
        {
            get
            {
                return _rsCount;
            }
            set
            {
                _rsCount = value;
            }
        }
        /// <summary>
        /// Gets or sets the DQ count.
        /// </summary>
        /// <value>
        /// The DQ count.
        /// </value>
        public static int DQCount
        {
            get
            {
                return _dqCount;
            }
            set
            {
                _dqCount = value;
            }
        }
        /// <summary>
        /// Gets or sets the chart count.
        /// </summary>
        /// <value>
        /// The chart count.
        /// </value>
        public static int ChartCount
        {
            get
            {
                return _chartCount;
            }
            set
            {
                _chartCount = value;
            }
        }
        /// <summary>
        /// Gets the user silver.
        /// </summary>
        /// <value>
        /// The user silver.
        /// </value>
        public static int UserSilver
        {
            get
            {
                // Returns 3 unless an FE row named SILVER with a positive value replaced it; the
                // other tier getters below work the same way.
                return _userSilver;
            }
        }
        /// <summary>
        /// Gets the user gold.
        /// </summary>
        /// <value>
        /// The user gold.
        /// </value>
        public static int UserGold
        {
            get
            {
                return _userGold;
            }
        }
        /// <summary>
        /// Gets the user diamond.
        /// </summary>
        /// <value>
        /// The user diamond.
        /// </value>
        public static int UserDiamond
        {
            get
            {
                return _userDiamond;
            }
        }
        /// <summary>
        /// Gets the user platinum.
        /// </summary>
        /// <value>
        /// The user platinum.
        /// </value>
        public static int UserPlatinum
        {
            get
            {
                return _userPlatinum;
            }
        }
        /// <summary>
        /// Gets the user titanium.
        /// </summary>
        /// <value>
        /// The user titanium.
        /// </value>
        public static int UserTitanium
        {
            get
            {
                return _userTitanium;
            }
        }
        /// <summary>
        /// Gets the product key.
        /// </summary>
        /// <value>
        /// The product key.
        /// </value>
        public static string ProductKey
        {
            get
            {
                // Second field of the last PK row seen, untrimmed in the sense that only
                // surrounding whitespace is removed.
                return _productkey;
            }
        }
        
        /// <summary>
        /// Gets the omsversion.
        /// </summary>
        /// <value>
        /// The omsversion.
        /// </value>
        public static string Omsversion
        {
            get
            {
                // Second field of the last VERSIONFORXCH row.
                return _omsversion;
            }
        }
        /// <summary>
        /// Gets the MBP command.
        /// </summary>
        /// <value>
        /// The MBP command.
        /// </value>
        public static string MBPCmd
        {
            get { return _mbpCmd; }
        }

        /// <summary>
        /// Gets the intradayfolder.
        /// </summary>
        /// <value>
        /// The intradayfolder.
        /// </value>
        public static string Intradayfolder
        {
            get
            {
                return _intrafolder;
            }
        }

        public static string DefaultWspace
        {
            get
            {
                // The stored workspace name is itself checked as a feature id. If it is missing
                // from Features or above the user's entitlement, callers get an empty string
                // instead.
                if (!AcceptedSilent(_defaultWs))
                {
                    return "";
                }
                return _defaultWs;
            }
        }

        /// <summary>
        /// Replaced by the second field of an OMSKEY row; otherwise it keeps this default.
        /// </summary>
        public static string OmsKeyMaster = "NOKEY";
        public static string BackOfficeKeyGenerationUrl = "";
        /// <summary>
        /// Set from a MULTIPUBLISHER row ("1" means true). When true, PublisherIpCheck first asks a
        /// server for the publisher address.
        /// </summary>
        public static bool _isMultiPublisherEnabled = false;
        /// <summary>
        /// Name mapped to an on/off flag from VIEWLIMITS rows. The indexer is used, so a later row
        /// with the same name overwrites an earlier one.
        /// </summary>
        public static Dictionary<string, bool> ViewLimits = new Dictionary<string, bool>();

        /// <summary>
        /// Updates the chart symbol.
        /// </summary>
        /// <param name="symbol">The symbol.</param>
        /// <param name="isAdd">if set to <c>true</c> [is add].</param>
        public static void UpdateChartSymbol(string symbol, bool isAdd)
        {
            // Example: adding a symbol twice gives 2, one remove gives 1, a second remove deletes
            // the entry. Removing an unknown symbol does nothing. A null symbol makes the
            // dictionary throw, which the empty catch swallows.
            try
            {
                if (isAdd)
                {
                    if (!ChartSymbolDict.ContainsKey(symbol))
                    {
                        ChartSymbolDict.Add(symbol, 1);
                    }
                    else
                    {
                        ChartSymbolDict[symbol] += 1;
                    }
                }
                else
                {
                    if (ChartSymbolDict.ContainsKey(symbol))
                    {
                        if (ChartSymbolDict[symbol] == 1)
                        {
                            ChartSymbolDict.Remove(symbol);
                        }
                        else
                        {
                            ChartSymbolDict[symbol] -= 1;
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Populates the specified fmdata.
        /// </summary>
        /// <param name="fmdata">The fmdata.</param>
        public static void Populate(string fmdata)
        {
            try
            {
                // Turns the base64 text into ASCII. Decode returns "" for any input it cannot
                // convert, which leads to the error branch below.
                var wldata = Decode(fmdata);
                // Must run before the row loop, because product-exclusion rows look up ExchSegList
                // while they are parsed.
                LoadExchSeg();
                if (string.IsNullOrEmpty(wldata))
                {
                    // ErrorCase logs out, shows the message and ends the process, so the return
                    // after it is reached only if exiting did not happen.
                    ErrorCase("Your setup is corrupted. Please contact administrator");
                    return;
                }

                // Sections are separated by "||"; empty pieces, such as those from a trailing
                // separator, are dropped.
                var fm = wldata.Split(new[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                if (fm.Length == 0)
                    return;

                var lst = new List<string>();

                foreach (var cfm in fm)
                {
                    // Splitting on "\r" and "\n" separately with empty entries removed keeps CRLF
                    // line endings from producing blank rows.
                    var rows = cfm.Split(new[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);

                    if (rows == null || rows.Length == 0 || string.IsNullOrEmpty(rows[0]))
                        continue;

                    // The first row names the section. If that row is a comment, the second row is
                    // used as the key; the loop still starts at index 1, so in that case the key
                    // row itself is also passed through the switch as a data row.
                    var key = rows[0].Trim();
                    if (rows[0].StartsWith("//") || rows[0].StartsWith("#"))
                    {
                        key = rows[1].Trim();
                    }


                    // Only rows starting with "//" are skipped here. Rows starting with "#" are
                    // kept on purpose, because FE rows such as "#PLUS MENU" carry the menu
                    // declarations handled by OrderMenuItems.
                    for (int i = 1; i < rows.Length; i++)
                    {
                        if (string.IsNullOrEmpty(rows[i]) || rows[i].StartsWith("//"))
                            continue;

                        // Empty entries are removed, so two adjacent tabs count as one separator
                        // and any field left empty shifts every later field down by one index.
                        var flds = rows[i].Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);

                        if (flds == null || flds.Length < 1)
                            continue;

                        string fld;

                        // A failure in one row, such as indexing a field it lacks or a parse that
                        // throws, is swallowed here, so only that row is lost and parsing
                        // continues with the next one.
                        try
                        {
                        // Every continue inside this switch moves on to the next row of the
                        // current section.
                        switch (key)
                        {
                            #region "Allowed Features"
                            case "FE":
                                // Each FE row first goes to OrderMenuItems. That method only acts
                                // on rows whose first field is one of the "#" declaration names,
                                // registering menu keys that later FE rows fill in.
                                OrderMenuItems(flds);
                                fld = flds[0].Trim();
                                // StartsWith matches any first field that begins with the word,
                                // not just exact matches.
                                if (fld.StartsWith("STRATEGYCODE") && flds.Length >= 2)
                                {
                                    Strategycode = flds[1];
                                }

                                if (fld.StartsWith("HLDNGSQROFFALL") && flds.Length >= 2)
                                {
                                    EnableorDisableHoldingSquareoffall = flds[1];
                                }

                                // The int.TryParse guard means a non-numeric value leaves
                                // LoginManager.MinimumTralingTicks unchanged.
                                if (fld.ToUpper() == "MINTRAILINGTICKS" && flds.Length >= 2 && int.TryParse(flds[1], out int minticks))
                                {
                                    LoginManager.MinimumTralingTicks = minticks;
                                }
                                // The raw value is kept and also split on commas without trimming
                                // or dropping empties; for example "L,M" gives the list ["L","M"],
                                // and "L,,M" gives three entries, one of them empty.
                                if (fld.ToUpper() == "BOORDERTYPE")
                                {
                                    if (flds.Length >= 2)
                                    {
                                        BOOrdertype = flds[1].ToString();
                                        var splitorderdetails = flds[1].Split(new[] { "," }, StringSplitOptions.None);
                                        BoOrdertype = new List<string>();
                                        foreach (var ptype in splitorderdetails)
                                        {
                                            var userpf = ptype.ToString();
                                            BoOrdertype.Add(userpf.ToString());

                                        }
                                    }
                                }
                                if (fld.ToUpper() == "PAYOUT")
                                {
                                    if (flds.Length >= 2)
                                    {
                                        LoginManager.BROKERPAYOUT = flds[1].Trim();
                                    }
                                }
                                // Rows with fewer than three fields end here. So a two-field row
                                // like "PAYOUT\tx" sets the payout above but never reaches the
                                // menu, help-link or feature-level handling.
                                if (flds.Length < 3)
                                    continue;

                                // Fills only keys that an earlier "#" declaration row registered.
                                // A detail row that comes before its declaration fills nothing.
                                AddOrderSubMenuItems(fld, flds);
                                AddHelpLinks(fld, flds);
                                if (fld.ToUpper() == "PAYOUT")
                                {
                                    if (flds.Length >= 2)
                                    {
                                        LoginManager.BROKERPAYOUT = flds[1].Trim();
                                    }
                                }
                                // The second field must parse as a positive integer. Example:
                                // "CHART\t0\t..." is skipped, while "CHART\t3\t..." continues.
                                // Names starting with "/" are also skipped.
                                if (!int.TryParse(flds[1].Trim(), out int fevalue) || string.IsNullOrEmpty(fld) || fevalue <= 0 || fld.StartsWith("/"))
                                    continue;
                                switch (fld)
                                {
                                    // These two names carry a level but are not stored as
                                    // features.
                                    case "WORKSPACE":
                                    case "TOOLS":
                                        continue;

                                    case "SILVER":
                                        _userSilver = fevalue;
                                        continue;

                                    case "GOLD":
                                        _userGold = fevalue;
                                        continue;

                                    case "DIAMOND":
                                        _userDiamond = fevalue;
                                        continue;

                                    case "PLATINUM":
                                        _userPlatinum = fevalue;
                                        continue;

                                    case "TITANIUM":
                                        _userTitanium = fevalue;
                                        continue;

                                    // The first level seen for an id is kept. Example: "CHART\t3"
                                    // adds CHART→3, and a later "CHART\t5" is ignored.
                                    default:
                                        if (Features.ContainsKey(fld))
                                            continue;
                                        Features.Add(fld, fevalue);
                                        continue;
                                }

                            #endregion

                            #region "Weblinks"

                            // Only five fixed link names are stored; other names fall through to
                            // the continue at the end. Add is used, so a repeated name throws and
                            // the row-level catch drops that row.
                            case "WEBLINKS":
                                if (flds.Length < 2)
                                    continue;
                                switch (flds[0].Trim())
                                {
                                    case "NSE":
                                        WebLinks.Add(flds[0].Trim(), flds[1].Trim());
                                        continue;
                                    case "BSE":
                                        WebLinks.Add(flds[0].Trim(), flds[1].Trim());
                                        continue;
                                    case "MCX":
                                        WebLinks.Add(flds[0].Trim(), flds[1].Trim());
                                        continue;
                                    case "SEBI":
                                        WebLinks.Add(flds[0].Trim(), flds[1].Trim());
                                        continue;
                                    case "NCDEX":
                                        WebLinks.Add(flds[0].Trim(), flds[1].Trim());
                                        continue;
                                }
                                continue;

                            #endregion

                            #region "watchlist"

                            case "WL":
                                // A WL row needs at least ten fields (level plus nine values),
                                // because SetAllowedWlCounts reads up to index 9.
                                if (flds.Length < 10)
                                    continue;
                                // A first field that does not parse becomes 0 and is rejected by
                                // the next check.
                                int.TryParse(flds[0].Trim(), out int wlkey);
                                if (wlkey <= 0) continue;
                                // Applies the limits right away if this row's level equals the
                                // current entitlement, and stores the row so the limits can be
                                // reapplied later.
                                SetAllowedWlCounts(wlkey, flds);
                                if (_dicAllowedcouunt.ContainsKey(wlkey))
                                    continue;
                                _dicAllowedcouunt.Add(wlkey, flds);
                                continue;

                            #endregion

                            #region "publishers"

                            case "IP":
                                // Collects each distinct non-empty second field of IP rows.
                                // PublisherIpCheck later requires every publisher address to
                                // appear in this list.
                                fld = flds[1].Trim();
                                if (string.IsNullOrEmpty(fld) || lst.Contains(fld))
                                    continue;
                                lst.Add(fld);
                                continue;

                            #endregion

                            #region "Data Servers"

                            case "DS":
                                // Any DS row sets this flag, whatever its first field.
                                _dsExist = true;
                                if (flds[0].Trim() == "DS1")
                                {
                                    // An empty DS1 value only shows a message and leaves FMDSIP1
                                    // as it was.
                                    if (string.IsNullOrEmpty(flds[1].Trim()))
                                    {
                                        ConfirmBox.Show("Dataserver ip1 has empty in FM");
                                    }
                                    else
                                    {
                                        FMDSIP1 = flds[1].Trim();
                                    }
                                }

                                if (flds[0].Trim() == "DS2")
                                {
                                    if (string.IsNullOrEmpty(flds[1].Trim()))
                                    {
                                        // A DS2 value is assigned after the message either way.
                                        ConfirmBox.Show("Dataserver ip2 has empty in FM");
                                    }
                                    FMDSIP2 = flds[1].Trim();
                                }
                                continue;

                            #endregion

                            #region "Workspace"

                            case "WS":
                                // Only a first field of DWS is used; other WS rows are ignored.
                                if (flds[0].Trim() == "DWS")
                                    _defaultWs = flds[1].Trim();
                                continue;

                            #endregion

                            #region "Product Key"

                            case "PK":
                                _productkey = flds[1].Trim();
                                continue;

                            #endregion

                            #region "Commands"

                            case "CMD":
                                // Only MBP and INTRADWLD commands are recognised; other command
                                // names are ignored.
                                switch (flds[0].Trim())
                                {
                                    case "MBP":
                                        _mbpCmd = flds[1].Trim();
                                        continue;
                                    case "INTRADWLD":
                                        _intrafolder = flds[1].Trim();
                                        continue;
                                    default:
                                        continue;
                                }

                            #endregion

                            #region "NES AND BSE Configurable"

                            case "NSESERIES":
                                if (flds.Length < 2)
                                    continue;
                                // Split without removing empties always returns at least one
                                // element, so a value given to this check leads to a replacement
                                // of the list.
                                var nspliter = flds[1].Split(new[] { "," }, StringSplitOptions.None);
                                if (nspliter.Length == 0)
                                    continue;
                                NseSeries.Clear();
                                NseSeries.AddRange(nspliter);
                                continue;

                            case "BSEGROUPS":
                                if (flds.Length < 2)
                                    continue;
                                var bspliter = flds[1].Split(new[] { "," }, StringSplitOptions.None);
                                if (bspliter.Length == 0)
                                    continue;
                                BseGroups.Clear();
                                BseGroups.AddRange(bspliter);
                                continue;

                            #endregion

                            #region "ENTITLEMENT"

                            case "ENTITLEMENT":
                                if (flds.Length < 2)
                                    continue;
                                switch (flds[0])
                                {
                                    // The flag is only ever turned on here, for any value other
                                    // than "false" (compared in lower case). Without an
                                    // ENTITLEMENT row it keeps whatever LoginManager already had.
                                    case "ENTITLEMENT":
                                        if (flds[1].ToLower() == "false")
                                            continue;
                                        LoginManager.IsEntitlement = true;
                                        continue;
                                    case "CASHBALANCE":
                                        // The flag is set before parsing. A non-numeric balance
                                        // makes double.Parse throw, so the flag stays true while
                                        // CashBalance keeps its old value.
                                        LoginManager.Iscashbalance = true;
                                        LoginManager.CashBalance = double.Parse(flds[1]);
                                        continue;
                                }
                                continue;

                            #endregion

                            #region "VERSION FOR XCH"

                            case "VERSIONFORXCH":
                                if (flds.Length < 2)
                                    continue;
                                _omsversion = flds[1].Trim();
                                continue;

                            #endregion

                            #region "TCP PORT"

                            case "TCPPORT":
                                if (flds.Length < 2)
                                    continue;
                                // An unparsable or non-positive port leaves LoginManager.TcpPort
                                // unchanged.
                                int.TryParse(flds[1].Trim(), out int tcpport);
                                if (tcpport <= 0)
                                    continue;
                                LoginManager.TcpPort = tcpport;
                                continue;

                            #endregion

                            #region "allowed_segments"

                            case "ALLOWEDSEGMENTS":
                                if (flds.Length < 2)
                                    continue;
                                // The first field encodes exchange and segment (for example a
                                // three-letter exchange prefix followed by FO); the second field
                                // is the flag placed into that slot.
                                GetExchSegValue(flds);
                                continue;
                            case "ALGOID":
                                if (flds.Length < 2)
                                    continue;
                                GetAlgoID(flds);
                                continue;


                            #endregion

                            #region "Exch_seg Based Prod Exclusion"
                            case "Exchange_Segmentwise_ProductExclusions":
                                if (flds.Length < 2)
                                    continue;
                                GetExchSegProductExclusions(flds);
                                continue;
                            #endregion

                            #region "Subscription settings"
                            case "SUB":
                                if (flds.Length < 2)
                                    continue;
                                var type = flds[0];
                                switch (type)
                                {
                                    // Only SUBSCRIPTION rows matter here. The recognised modes are
                                    // stored in upper case, and only CNFUT turns on-demand
                                    // subscription off. Any other value falls back to
                                    // N500B500ALLFUT with on-demand on.
                                    case "SUBSCRIPTION":
                                        switch (flds[1].Trim().ToUpper())
                                        {
                                            case "ONDEMAND":
                                                LoginManager.SubscriptionValue = flds[1].Trim().ToUpper();
                                                LoginManager.IsOnDemandSubscribe = true;
                                                continue;
                                            case "CNFUT":
                                                LoginManager.SubscriptionValue = flds[1].Trim().ToUpper();
                                                LoginManager.IsOnDemandSubscribe = false;
                                                continue;
                                            case "N500B500ALLFUT":
                                                LoginManager.SubscriptionValue = flds[1].Trim().ToUpper();
                                                LoginManager.IsOnDemandSubscribe = true;
                                                continue;
                                            case "UNDERLYINGNFUT":
                                                LoginManager.SubscriptionValue = flds[1].Trim().ToUpper();
                                                LoginManager.IsOnDemandSubscribe = true;
                                                continue;
                                            default:
                                                LoginManager.SubscriptionValue = "N500B500ALLFUT";
                                                LoginManager.IsOnDemandSubscribe = true;
                                                continue;
                                        }

                                }
                                continue;
                            #endregion

                            #region "TCP Settings"
                            case "TCPTIME":
                                if (flds.Length < 2)
                                    continue;
                                var tcptype = flds[0];
                                switch (tcptype)
                                {
                                    case "RECEIVEDTIMEOUT":
                                        // int.TryParse writes 0 when parsing fails, so a bad value
                                        // sets the timeout to 0 instead of leaving it unchanged;
                                        // the buffer size below behaves the same way.
                                        int.TryParse(flds[1], out int receiveTimeout);
                                        LoginManager.TCPReceiveTimeout = receiveTimeout;
                                        continue;
                                    case "BUFFERSIZE":
                                        int.TryParse(flds[1], out int bufferSize);
                                        LoginManager.TCPBufferSize = bufferSize;
                                        continue;

                                }
                                continue;
                            #endregion

                            #region "View Limits"
                            case "VIEWLIMITS":
                                if (flds.Length < 2)
                                    continue;
                                // Only the exact text "1" counts as true; "true", "yes" or "2" all
                                // give false.
                                ViewLimits[flds[0].Trim()] = (flds[1].Trim() == "1") ? true : false;
                                continue;
                            #endregion

                            #region "Oms key for Algo"
                            case "OMSKEY":
                                if (flds.Length < 2)
                                    continue;
                                OmsKeyMaster = flds[1].Trim();
                                continue;
                            #endregion

                            #region "Analytics IP"
                            case "ANALYTICSIP":
                                if (flds.Length < 2)
                                    continue;
                                LoginManager.AnalyticsIP = flds[1].Trim();
                                continue;
                            #endregion

                            #region "Backoffice API url"
                            case "BACKOFFICEKEY":
                                if (flds.Length < 2)
                                    continue;
                                BackOfficeKeyGenerationUrl = flds[1].ToString();
                                continue;
                            #endregion

                            #region "TICK TIMER INTERVAL"

                            case "TICKREQUESTINTERVAL":
                                if (flds.Length < 2)
                                    continue;
                                // Accepted only from 800 to 2000 inclusive. Example: 500 or 2500
                                // is ignored and 1000 is stored. An unparsable value becomes 0 and
                                // is ignored too.
                                int.TryParse(flds[1].Trim(), out int interval);
                                if (interval < 800 || interval > 2000)
                                    continue;
                                LoginManager.TickRequestInterval = interval;
                                continue;

                            #endregion

                            #region Regulatory Changes
                            case "REGULATORYCHANGES":
                                // The first row for an exchange key wins. int.Parse throws on a
                                // non-numeric second field, and that row is dropped by the
                                // row-level catch.
                                if (flds.Length < 2 || EXCHREGULATORYPER.ContainsKey(flds[0].Trim().ToString().ToUpper()))
                                    continue;
                                EXCHREGULATORYPER.Add(flds[0].ToUpper(), int.Parse(flds[1].ToString()));
                                continue;
                            #endregion

                            #region Multi-Publisher Changes
                            case "MULTIPUBLISHER":
                                if (flds.Length < 2)
                                    continue;
                                _isMultiPublisherEnabled = (flds[1].Trim() == "1") ? true : false;
                                continue;
                            #endregion

                            #region TCP PORT AUTH
                            case "TCPPORTAUTH":
                                if (flds.Length < 2)
                                    continue;
                                // "1" enables the feature; any other value disables it. The same
                                // rule applies to TCPSTREAMONSSL below.
                                LoginManager.IsTCPPortAuth = (flds[1].Trim() == "1") ? true : false;
                                continue;
                            #endregion

                            #region TO ENABLE STREAM ON SSL PORT
                            case "TCPSTREAMONSSL":
                                if (flds.Length < 2)
                                    continue;
                                LoginManager.IsTCPStreamonSSL = (flds[1].Trim() == "1") ? true : false;
                                continue;
                            #endregion

                            #region
                            case "TCPFEEDIP":
                                if (flds.Length < 2)
                                    continue;
                                LoginManager.ISTCPFeedIp = flds[1].Trim();
                                continue;
                            #endregion
                            #region HTTP AUHTORIZATION
                            case "HTTPAUTH":
                                // The sub-key is checked before the length, so a one-field
                                // MXDSAUTH or RESTAPIAUTH row is skipped by the inner guards.
                                switch (flds[0].ToString())
                                {
                                    case "MXDSAUTH":
                                        if (flds.Length < 2)
                                            continue;
                                        LoginManager.MxdsAuth = flds[1].Trim();
                                        continue;
                                    case "RESTAPIAUTH":
                                        if (flds.Length < 2)
                                            continue;
                                        LoginManager.RestApiAuth = flds[1].Trim();
                                        continue;
                                    default:
                                        continue;
                                }
                            #endregion
                        }
                        }
                        catch (Exception) { }
                    }
                }

                // Order matters. The data server is chosen first because GetPublisherIp's fallback
                // request is sent to LoginManager.DataServerIP. The publisher check may replace
                // LoginManager.CFSIPs before CurrentPubIP is used as the analytics default and
                // before the token is created.
                AssignDataServerIp();
                PublisherIpCheck(lst);
                if (string.IsNullOrEmpty(LoginManager.AnalyticsIP))
                {
                    LoginManager.AnalyticsIP = LoginManager.CurrentPubIP;
                }
                LoginManager.CreateJwdtoken(LoginManager.UserName);
                // Runs last, after every ALLOWEDSEGMENTS row has filled ExchSegments.
                SetAllowedExchSegments();
            }
            catch (Exception) { }
        }


        /// <summary>
        /// Sets the allowed wl counts based on entitlement.
        /// </summary>
        public static void SetAllowedWlCountsBasedonEntitlement()
        {
            // Reapplies the stored WL row for the current entitlement, so limits follow an
            // entitlement change made after Populate. If no row was stored for that level, the
            // current limits stay.
            if (_dicAllowedcouunt.ContainsKey(LoginManager.Entitlement))
            {
                var key = _dicAllowedcouunt[LoginManager.Entitlement];
                SetAllowedWlCounts(LoginManager.Entitlement, key);

            }

        }

        /// <summary>
        /// Loads the exchange segment.
        /// </summary>
        private static void LoadExchSeg()
        {
            // Add is used, so these six codes are expected to be absent when Populate starts.
            ExchSegList.Add("NSECM", "NSE|EQUITY");
            ExchSegList.Add("NSEFO", "NSE|DERIVATIVE");
            ExchSegList.Add("NSECD", "NSE|CURRENCY");
            ExchSegList.Add("BSEEQ", "BSE|EQUITY");
            ExchSegList.Add("BSEFO", "BSE|DERIVATIVE");
            ExchSegList.Add("MCXCO", "MCX|COMMODITY");
        }

        /// <summary>
        /// Gets the exchange segment product exclusions.
        /// </summary>
        /// <param name="fld">The FLD.</param>
        private static void GetExchSegProductExclusions(String[] fld)
        {
            // Codes missing from ExchSegList are ignored. A known code's value is stored under its
            // label; for example the code for the equity cash segment stores the second field
            // under its "exchange|EQUITY" label.
            if (fld.Length < 2)
                return;
            if (ExchSegProductExclusions.ContainsKey(fld[0]))
                return;
            if (ExchSegList.ContainsKey(fld[0]))
            {
                var flds = ExchSegList[fld[0]];
                ExchSegProductExclusions.Add(flds, fld[1]);
            }
            return;
        }

        /// <summary>
        /// Gets the algo identifier.
        /// </summary>
        /// <param name="fld">The FLD.</param>
        private static void GetAlgoID(String[] fld)
        {
            // Each of the three segment-specific ids is copied to its LoginManager field; other
            // first fields change nothing.
            if (fld[0].ToUpper() == "NSECM_BO_ALGOID")
            {
                LoginManager.NSECM_BO_ALGOID = fld[1];
            }
            if (fld[0].ToUpper() == "NSEFO_BO_ALGOID")
            {
                LoginManager.NSEFO_BO_ALGOID = fld[1];
            }
            if (fld[0].ToUpper() == "NSECD_BO_ALGOID")
            {
                LoginManager.NSECD_BO_ALGOID = fld[1];
            }
        }

        /// <summary>
        /// Orders the menu items.
        /// </summary>
        /// <param name="fld">The FLD.</param>
        private static void OrderMenuItems(String[] fld)
        {
            // Handles the "#" declaration rows of the FE section. The second field is a comma list
            // of keys, each registered with a blank entry for AddOrderSubMenuItems to fill later.
            // Keys are not trimmed, so a space after a comma becomes part of the key.
            if (fld.Length < 2)
                return;
            if (fld[0].ToUpper() == "#PLUS MENU")
            {
                var Keys = fld[1].Split(new[] { "," }, StringSplitOptions.None);
                for (int i = 0; i < Keys.Length; i++)
                {
                    PlusMenus.Add(Keys[i], new PlusMenu("", "", ""));
                }
            }

            if (fld[0].ToUpper() == "#LIMITS")
            {
                var Keys = fld[1].Split(new[] { "," }, StringSplitOptions.None);
                for (int i = 0; i < Keys.Length; i++)
                {
                    if (!LimitMenus.ContainsKey(Keys[i]))
                        LimitMenus.Add(Keys[i], new PlusMenu("", "", ""));
                }
            }
            if (fld[0].ToUpper() == "#POSISTIONS")
            {
                var Keys = fld[1].Split(new[] { "," }, StringSplitOptions.None);
                for (int i = 0; i < Keys.Length; i++)
                {
                    if (!PosistionMenus.ContainsKey(Keys[i]))
                        PosistionMenus.Add(Keys[i], new MenuInfo("", "", "", ""));
                }
            }

            if (fld[0].ToUpper() == "#URLS")
            {
                var Keys = fld[1].Split(new[] { "," }, StringSplitOptions.None);
                for (int i = 0; i < Keys.Length; i++)
                {
                    if (!EnrichURL.ContainsKey(Keys[i]))
                        EnrichURL.Add(Keys[i], "");
                }
            }

            if (fld[0].ToUpper() == "#ORDERS")
            {
                var Keys = fld[1].Split(new[] { "," }, StringSplitOptions.None);
                for (int i = 0; i < Keys.Length; i++)
                {
                    if (!OrderMenus.ContainsKey(Keys[i]))
                        OrderMenus.Add(Keys[i], new MenuInfo("", "", "", ""));
                }
            }
            if (fld[0].ToUpper() == "#FUNDTRANSFER")
            {
                var Keys = fld[1].Split(new[] { "," }, StringSplitOptions.None);
                for (int i = 0; i < Keys.Length; i++)
                {
                    if (!Fundtransfer.ContainsKey(Keys[i]))
                    {
                        Fundtransfer.Add(Keys[i], new PlusMenu("", "", ""));
                    }
                }
            }
            if (fld[0].ToUpper() == "#MENULINKS")
            {
                var Keys = fld[1].Split(new[] { "," }, StringSplitOptions.None);
                for (int i = 0; i < Keys.Length; i++)
                {
                    if (!MenuLinks.ContainsKey(Keys[i]))
                    {
                        MenuLinks.Add(Keys[i], "");
                    }
                }
            }
            // Payout keys share MenuLinks with the "#MENULINKS" keys rather than having their own
            // dictionary.
            if (fld[0].ToUpper() == "#PAYOUT")
            {
                var Keys = fld[1].Split(new[] { "," }, StringSplitOptions.None);
                for (int i = 0; i < Keys.Length; i++)
                {
                    if (!MenuLinks.ContainsKey(Keys[i]))
                    {
                        MenuLinks.Add(Keys[i], "");
                    }
                }
            }
        }

        /// <summary>
        /// Sets the allowed wl counts.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="fld">The FLD.</param>
        private static void SetAllowedWlCounts(int key, string[] fld)
        {
            // Only the row for the current entitlement is applied. Field positions: 1 watchlists,
            // 2 symbols, 3 market-by-price windows, 4 backlog trades, 5 charts, 6 detail quotes, 7
            // and 8 the two characters, 9 history years, and an optional 10 intraday history days.
            // Example: with entitlement 3, the row "3\t5\t50\t2\t1\t4\t2\tR\tR\t1" gives 5
            // watchlists and 50 symbols. A field that fails to parse sets its target to 0.
            if (key != LoginManager.Entitlement)
                return;
            int.TryParse(fld[1].Trim(), out _noWl);
            int.TryParse(fld[2].Trim(), out _noSymbol);
            int.TryParse(fld[3].Trim(), out _noNBP);
            int.TryParse(fld[4].Trim(), out _noBLT);
            int.TryParse(fld[5].Trim(), out _noChart);
            int.TryParse(fld[6].Trim(), out _noDQ);
            char.TryParse(fld[7].Trim(), out PECASH);
            char.TryParse(fld[8].Trim(), out PEFO);
            int.TryParse(fld[9].Trim(), out _noHdYr);
            if (fld.Length > 10)
            {
                int.TryParse(fld[10].Trim(), out _noIntraHisDays);

            }
        }

        /// <summary>
        /// Adds the help links.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="fld">The FLD.</param>
        private static void AddHelpLinks(string key, string[] fld)
        {
            // Only these six keys become help links; the first link seen for a key is kept.
            if (key == "QRF" || key == "SKM" || key == "IANN" || key == "TIG" || key == "ERP" || key == "FBG")
            {
                if (!HelpLinks.ContainsKey(key))
                    HelpLinks.Add(key, fld[1]);
            }
        }

        /// <summary>
        /// Adds the order sub menu items.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="fld">The FLD.</param>
        private static void AddOrderSubMenuItems(string key, string[] fld)
        {
            // Copies the fields of an FE detail row into each menu dictionary that declared this
            // key, so one key can fill several menus. Field 1 is the feature name, field 2 the
            // display name, field 3 the link or alias, and an optional field 4 the shortcut key.
            if (PlusMenus.ContainsKey(key))
            {
                PlusMenus[key].featurename = fld[1].Trim();
                PlusMenus[key].displayname = fld[2].Trim();
                PlusMenus[key].link = fld[3].Trim();
            }
            if (Fundtransfer.ContainsKey(key))
            {
                Fundtransfer[key].featurename = fld[1].Trim();
                Fundtransfer[key].displayname = fld[2].Trim();
                Fundtransfer[key].link = fld[3].Trim();
            }
            if (EnrichURL.ContainsKey(key))
            {
                // Stores the second field of the row, not the link field, as the URL.
                EnrichURL[key] = fld[1].Trim().Trim();
            }
            if (LimitMenus.ContainsKey(key))
            {
                LimitMenus[key].featurename = fld[1].Trim();
                LimitMenus[key].displayname = fld[2].Trim();
                LimitMenus[key].link = fld[3].Trim();
            }
            if (PosistionMenus.ContainsKey(key))
            {
                PosistionMenus[key].featurename = fld[1].Trim();
                PosistionMenus[key].displayname = fld[2].Trim();
                PosistionMenus[key].AlaisName = fld[3].Trim();
                if (fld.Length > 4)
                {
                    PosistionMenus[key].ShortcutKey = fld[4].Trim();
                }
            }
            if (OrderMenus.ContainsKey(key))
            {
                OrderMenus[key].featurename = fld[1].Trim();
                OrderMenus[key].displayname = fld[2].Trim();
                OrderMenus[key].AlaisName = fld[3].Trim();
                if (fld.Length > 4)
                {
                    OrderMenus[key].ShortcutKey = fld[4].Trim();
                }
            }
            // Menu links take the fourth field, and only when the row has one.
            if (MenuLinks.ContainsKey(key) && fld.Length > 3)
            {
                MenuLinks[key] = fld[3].Trim();
            }
        }

        /// <summary>
        /// Gets the exchange segment value.
        /// </summary>
        /// <param name="fld">The FLD.</param>
        private static void GetExchSegValue(String[] fld)
        {
            // The first three characters are the exchange and the rest is the segment. Example: a
            // three-letter prefix plus FO with value "0" turns "cm,fo,cd" into "cm,0,cd". The
            // whole string is then stored for that exchange.
            if (fld[0].Length < 3)
                return;
            var exchseg = fld[0].Substring(3);
            var exch = fld[0].Substring(0, 3);
            switch (exch)
            {
                case "NSE":
                    switch (exchseg)
                    {
                        case "CASH":
                            ExchNSe = ExchNSe.Replace("cm", fld[1].Trim());
                            break;
                        case "FO":
                            ExchNSe = ExchNSe.Replace("fo", fld[1].Trim());
                            break;
                        case "CUR":
                            ExchNSe = ExchNSe.Replace("cd", fld[1].Trim());
                            break;
                    }
                    ExchSegments["NSE"] = ExchNSe;
                    return;
                case "BSE":
                    switch (exchseg)
                    {
                        case "CASH":
                            ExchBse = ExchBse.Replace("cm", fld[1].Trim());
                            break;
                        case "FO":
                            ExchBse = ExchBse.Replace("fo", fld[1].Trim());
                            break;
                        case "CUR":
                            ExchBse = ExchBse.Replace("cd", fld[1].Trim());
                            break;
                    }
                    ExchSegments["BSE"] = ExchBse;
                    return;
                case "MCX":
                    switch (exchseg)
                    {
                        case "CASH":
                            ExchMCx = ExchMCx.Replace("cm", fld[1].Trim());
                            break;
                        // For the third exchange, COM fills the middle slot that the other two
                        // exchanges use for FO.
                        case "COM":
                            ExchMCx = ExchMCx.Replace("fo", fld[1].Trim());
                            break;
                        case "CUR":
                            ExchMCx = ExchMCx.Replace("cd", fld[1].Trim());
                            break;
                    }
                    ExchSegments["MCX"] = ExchMCx;
                    return;
            }
        }

        /// <summary>
        /// Sets the allowed exch segments.
        /// </summary>
        private static void SetAllowedExchSegments()
        {
            // Without any ALLOWEDSEGMENTS rows, LoginManager.Exchanges is left as it was and the
            // rest of this method does not run.
            if (ExchSegments.Count <= 0)
                return;
            for (int i = 0; i < LoginManager.Exchanges.Length; i++)
            {
                // Each exchange entry is comma-separated: field 1 is the exchange code and fields
                // 4 to 6 are the three segment flags. Entries with fewer than seven fields are
                // left unchanged.
                var exflds = LoginManager.Exchanges[i].Split(',');
                if (exflds.Length < 7)
                    continue;
                if (!ExchSegments.TryGetValue(exflds[1].ToUpper(), out var segVal))
                    continue;
                var vals = segVal.Split(',');
                if (vals.Length < 3)
                    continue;
                // A configured "0" can only switch a segment off; a configured "1" or other value
                // keeps the entry's own flag. Example: entry flags 1,1,1 with config "1,0,1"
                // become 1,0,1.
                if (vals[0] == "0")
                    exflds[4] = "0";
                if (vals[1] == "0")
                    exflds[5] = "0";
                if (vals[2] == "0")
                    exflds[6] = "0";
                var newCfgExch = string.Join(",", exflds);
                if (exflds[4] == "0" && exflds[5] == "0" && exflds[6] == "0")
                {
                    // An entry left with all three flags "0" is removed. The array is rebuilt
                    // without index i, and i is stepped back so the element that moved into that
                    // slot is checked next.
                    LoginManager.Exchanges = LoginManager.Exchanges.Where((source, index) => index != i).ToArray();
                    i--;
                }
                else
                    LoginManager.Exchanges[i] = newCfgExch;
            }
            UC.DoMarketCheck();
            // Builds exchange code → readable segment names from the flags. A combination of all
            // zeros or values other than "0"/"1" leaves seg null, and that exchange is not added.
            var exchsg = new Dictionary<string, string[]>();
            foreach (var exflds in LoginManager.Exchanges)
            {
                var eseg = exflds.Split(',');
                string[] seg = null;
                switch (eseg[1].ToUpper())
                {
                    case "NSE":
                    case "BSE":
                        {
                            if (eseg[4] == "1" && eseg[5] == "1" && eseg[6] == "1")
                                seg = new[] { "Equity", "Derivative", "Currency" };
                            else if (eseg[4] == "0" && eseg[5] == "1" && eseg[6] == "1")
                                seg = new[] { "Derivative", "Currency" };
                            else if (eseg[4] == "1" && eseg[5] == "0" && eseg[6] == "1")
                                seg = new[] { "Equity", "Currency" };
                            else if (eseg[4] == "1" && eseg[5] == "1" && eseg[6] == "0")
                                seg = new[] { "Equity", "Derivative" };
                            else if (eseg[4] == "1" && eseg[5] == "0" && eseg[6] == "0")
                                seg = new[] { "Equity" };
                            else if (eseg[4] == "0" && eseg[5] == "1" && eseg[6] == "0")
                                seg = new[] { "Derivative" };
                            else if (eseg[4] == "0" && eseg[5] == "0" && eseg[6] == "1")
                                seg = new[] { "Currency" };
                            break;
                        }
                    case "MCX":
                        {
                            if (eseg[4] == "1" && eseg[5] == "1" && eseg[6] == "1")
                                seg = new[] { "Equity", "Commodity", "Currency" };
                            else if (eseg[4] == "0" && eseg[5] == "1" && eseg[6] == "1")
                                seg = new[] { "Commodity", "Currency" };
                            else if (eseg[4] == "1" && eseg[5] == "0" && eseg[6] == "1")
                                seg = new[] { "Equity", "Currency" };
                            else if (eseg[4] == "1" && eseg[5] == "1" && eseg[6] == "0")
                                seg = new[] { "Equity", "Commodity" };
                            else if (eseg[4] == "1" && eseg[5] == "0" && eseg[6] == "0")
                                seg = new[] { "Equity" };
                            else if (eseg[4] == "0" && eseg[5] == "1" && eseg[6] == "0")
                                seg = new[] { "Commodity" };
                            else if (eseg[4] == "0" && eseg[5] == "0" && eseg[6] == "1")
                                seg = new[] { "Currency" };
                            break;
                        }
                }
                // The first entry per exchange code wins, keyed by the code as written in the
                // entry.
                if (seg != null && !exchsg.ContainsKey(eseg[1]))
                    exchsg.Add(eseg[1], seg);
                // Recomputed on each pass from all keys collected so far: the first, second and
                // third exchange codes map to 1, 2 and 3 and anything else to 4. These numbers
                // match the UC.IsActiveMarket calls in ExchgSeriesGroups.
                UC.BrokerMarket =
                    exchsg.Keys.Select(
                        k => k.ToLower().Equals("nse") ? 1 : k.ToLower().Equals("bse") ? 2 : k.ToLower().Equals("mcx") ? 3 : 4)
                        .ToList();
            }
            LoginManager.ExchSeg = exchsg;
        }

        /// <summary>
        /// Publishers the ip check.
        /// </summary>
        /// <param name="fips">The fips.</param>
        private static void PublisherIpCheck(List<string> fips)
        {
            // The address fetch runs before the check, so an address it writes into
            // LoginManager.CFSIPs must also appear among the IP rows.
            if (_isMultiPublisherEnabled)
            {
                GetPublisherIp();
            }
            // Without any IP rows in the configuration, no publisher address is checked.
            if (fips.Count <= 0)
                return;
            foreach (var p in LoginManager.CFSIPs)
            {
                // Each publisher address, trimmed, must be one of the configured IP values. The
                // first one that is not ends the process through ErrorCase.
                if (fips.Contains(p.Trim()))
                    continue;
                ErrorCase("Anonymous authentication... Please contact administrator...");
            }

        }

        /// <summary>
        /// Gets the publisher ip.
        /// </summary>
        private static void GetPublisherIp()
        {
            // First source: a plain HTTP request to the first publisher address, tried up to three
            // times. A non-OK status or an exception moves on to the next try, and success breaks
            // out with the raw response body used as the address.
            string URL = string.Format("http://{0}/brokerservermgmt/api/authorize/publisherhost/serverip/{1}", LoginManager.CFSIPs[0], LoginManager.UserName);
            bool apiresult = false;
            var pub_ip = string.Empty;
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    var rststrm = new HttpClient();
                    // .Result blocks the calling thread until the response arrives.
                    var res = rststrm.GetAsync(new Uri(URL)).Result;
                    if (res.StatusCode != HttpStatusCode.OK)
                        continue;
                    pub_ip = res.Content.ReadAsStringAsync().Result;
                    apiresult = true;
                }
                catch (WebException)
                {
                    continue;
                }
                catch (Exception)
                {
                    continue;
                }
                break;
            }
            if (!apiresult)
            {
                // Fallback when all three first tries failed: an HTTPS request to the chosen data
                // server, with the application title as provider name. The JSON response is read
                // into AuthorizeModel and its PubIp is used, again with up to three tries.
                URL = string.Format("https://{0}/brokerservermgmt/api/authorize/commonhost/{1}?providername={2}", LoginManager.DataServerIP, LoginManager.UserName, Core.Res.Strings.Get("APPTITLE"));
                for (int i = 0; i < 3; i++)
                {
                    try
                    {
                        var rststrm = new HttpClient();
                        var res = rststrm.GetAsync(new Uri(URL)).Result;
                        if (res.StatusCode != HttpStatusCode.OK)
                            continue;
                        var response = JsonConvert.DeserializeObject<AuthorizeModel>(res.Content.ReadAsStringAsync().Result);
                        pub_ip = response.PubIp;
                    }
                    catch (WebException)
                    {
                        continue;
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    break;
                }
            }
            // If neither source produced an address, LoginManager.CFSIPs is left unchanged.
            // Otherwise the first two entries both get the fetched address.
            if (!string.IsNullOrEmpty(pub_ip))
            {
                LoginManager.CFSIPs[0] = pub_ip;
                LoginManager.CFSIPs[1] = pub_ip;
            }
        }

        /// <summary>
        /// Assigns the data server ip.
        /// </summary>
        private static void AssignDataServerIp()
        {
            // Tries FMDSIP1 up to three times with one-second pauses, then FMDSIP2 the same way,
            // and stops at the first one that answers. If neither answers,
            // LoginManager.DataServerIP keeps its previous value after about six seconds of
            // waiting plus ping time.
            try
            {
                if (!string.IsNullOrEmpty(FMDSIP1))
                {
                    for (var i = 0; i < 3; i++)
                    {
                        if (LoginManager.PingResponse(FMDSIP1, 3))
                        {
                            LoginManager.DataServerIP = FMDSIP1;
                            return;
                        }
                        Thread.Sleep(1000);
                    }
                }
                if (!string.IsNullOrEmpty(FMDSIP2))
                {
                    for (var i = 0; i < 3; i++)
                    {
                        if (LoginManager.PingResponse(FMDSIP2, 3))
                        {
                            LoginManager.DataServerIP = FMDSIP2;
                            return;
                        }
                        Thread.Sleep(1000);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The message box is shown after logout. The process then ends through DoFinalProcess, so
        /// code after a call to this method does not keep running once the exit happens.
        /// </summary>
        private static void ErrorCase(string msg)
        {
            WebProcess.Logout();
            ConfirmBox.Show(msg, ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
            DoFinalProcess();
        }
        /// <summary>
        /// Saves state and clears event handlers before Environment.Exit(0) ends the process.
        /// </summary>
        private static void DoFinalProcess()
        {
            LoginManager.SaveAllInformation();
            EventManager.ClearAllEvents();
            Environment.Exit(0);
        }

        /// <summary>
        /// Accepteds the specified identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>
        ///   <c>true</c> if the specified identifier is accepted; otherwise, <c>false</c>.
        /// </returns>
        public static bool Accepted(string id)
        {

            // When the user product compares greater than the system product, every feature is
            // allowed, even an empty id. Example: with Features["CHART"] = 5, entitlement 3 shows
            // the not-subscribed message and returns false, while entitlement 5 or 6 returns true.
            if (LoginManager.UserProduct.CompareTo(LoginManager.SystemProduct) > 0)
                return true;
            // An empty id is refused without showing a message.
            if (id == "" || Features == null)
                return false;
            if (!Features.ContainsKey(id))
            {
                // An id missing from Features also counts as not subscribed and shows the message.
                ConfirmBox.Show(Strings.Strings.Get("NOTSUBSC"), ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                return false;
            }
            if (Features[id] <= LoginManager.Entitlement)
                return true;
            ConfirmBox.Show(Strings.Strings.Get("NOTSUBSC"), ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
            return false;
        }
        /// <summary>
        /// Accepteds the silent.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>
        ///   <c>true</c> if the specified identifier is accepted silent; otherwise, <c>false</c>.
        /// </returns>
        public static bool AcceptedSilent(string id)
        {

            // Same rules as Accepted, but no message is shown; DefaultWspace relies on this silent
            // form.
            if (LoginManager.UserProduct.CompareTo(LoginManager.SystemProduct) > 0)
                return true;
            if (id == "" || Features == null)
                return false;
            return Features.ContainsKey(id) && Features[id] <= LoginManager.Entitlement;
        }
        /// <summary>
        /// Determines whether the specified identifier is key.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>
        ///   <c>true</c> if the specified identifier is key; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsKey(string id)
        {
            // Checks only that the trimmed id exists in Features, whatever its level and whatever
            // the user's entitlement.
            return !string.IsNullOrEmpty(id) && Features != null && Features.ContainsKey(id.Trim());
        }

        /// <summary>
        /// Exchanges the series groups.
        /// </summary>
        /// <returns></returns>
        public static List<string> ExchgSeriesGroups()
        {
            // Rebuilds the shared buffer on every call: the market 1 series first if that market
            // is active, then the market 2 groups if that market is active.
            ExchSeriesGroups.Clear();

            if (UC.IsActiveMarket(1))
                ExchSeriesGroups.AddRange(NseSeries);

            if (UC.IsActiveMarket(2))
                ExchSeriesGroups.AddRange(BseGroups);
            return ExchSeriesGroups;
        }

        /// <summary>
        /// Decodes the specified s.
        /// </summary>
        /// <param name="s">The s.</param>
        /// <returns></returns>
        static string Decode(string s)
        {
            try
            {
                // ASCII decoding turns any byte above 127 into '?'. Malformed base64 is caught and
                // returns "", which Populate treats as a corrupted setup.
                return Encoding.ASCII.GetString(Convert.FromBase64String(s));
            }
            catch
            {
                return "";
            }
        }
    }
}
