/*
 * Shows a snap quote for one instrument token as a borderless grid in which each row holds two
 * label/value pairs taken from a fixed key list. Every value is read from symbol, scanner and
 * end-of-day data each time its cell is painted. The constructors choose a mode: fixed token,
 * linked to a workspace event, or search panel. Init builds the table and registers the event
 * handlers, and SymbolChanged switches the token, changing feed subscriptions only for search
 * panels. The "UpdateSym", "UpdateMBPDQ" and "DprUpdate" events repaint the grid or set state.
 * OnHandleDestroyed unregisters every handler that Init and the workspace constructor added.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core;
using Core.Table;
using Strings;
using Symbols;
using WL;
using Data;
using AppLogs;
using System.Globalization;

namespace Controls
{
    public class SnapQuoteDQ : UserControl
    {
        #region Private Variables
        /// <summary>
        /// Table manager taken from TableManagers.Get in Init and passed back to Customize when the
        /// global font changes.
        /// </summary>
        private TableManager _tm;
        /// <summary>
        /// Row context menu; Grid_MouseClick sets its selectedToken on right clicks so menu actions
        /// work on the displayed token.
        /// </summary>
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        private Table _tbl;
        /// <summary>
        /// Token currently shown; tbl_PaintCell draws nothing while it is zero or negative, as
        /// after the parameterless constructor.
        /// </summary>
        private int _token;
        /// <summary>
        /// Static, so all instances share it. SymbolChanged only changes subscriptions and repaints
        /// when the incoming token differs from this value.
        /// </summary>
        private static int _prevToken;
        /// <summary>
        /// Event name registered in the workspace constructor; it stays empty for the other
        /// constructors, and cleanup still removes a handler under it.
        /// </summary>
        private readonly string _workspace = "";
        /// <summary>
        /// Tokens this control has put on the feed; search panels clear and release it when the
        /// token changes and again on destroy.
        /// </summary>
        readonly List<int> _toklist = new List<int>();
        /// <summary>
        /// Only its member names are used: GetStaticValues parses the segment name against them,
        /// and the numeric values are not read here.
        /// </summary>
        private enum SegmentRange { nse_cm = 1000000, nse_fo = 2000000, cde_fo = 3000000, bse_cm = 4000000, bse_fo = 7000000, mcx_fo = 5000000 };
        private string _assetclass;
        /// <summary>
        /// Chooses the wider column set in Init and enables the subscribe/release steps in
        /// SymbolChanged and OnHandleDestroyed.
        /// </summary>
        private bool _isSearchPanel;
        /// <summary>
        /// Last pivot value fetched by the "PP" cell; it is overwritten on each paint of that cell.
        /// </summary>
        private float _pp;
        /// <summary>
        /// The text "NA" marks that no DPR value has arrived for the current token. SymbolChanged
        /// resets it and OnDprUpdate sets it.
        /// </summary>
        private string _dpr = "NA";

        /// <summary>
        /// Maps "MARKET-SEGMENT" in upper case to the segment name sent to GetScripInfo; both MCX
        /// keys share one value. A pair missing from the map makes the indexer in GetStaticValues
        /// throw.
        /// </summary>
        private readonly Dictionary<string, string> _exchangeinfo = new Dictionary<string, string>
                                                                        {
                                                                            { "NSE-E","nse_cm"},
                                                                            { "NSE-D","nse_fo"},
                                                                            { "NSE-C","cde_fo"},
                                                                            { "BSE-E","bse_cm"},
                                                                            { "BSE-D","bse_fo"},
                                                                            { "MCX-M","mcx_fo"},
                                                                            { "MCX-D","mcx_fo"}
                                                                        };
        /// <summary>
        /// Keys in display order, read two per row: entry row*2 goes to the left pair and row*2+1
        /// to the right. With 24 keys there are 12 rows. A key containing "/" is a combined cell
        /// whose value is built from two fields.
        /// </summary>
        private readonly string[] _index = new[] { 
                        "Ticker", 
                        "Last Traded Time", "SYMBOL_TPRICE/SYMBOL_VOLUME",
                        "SYMBOL_CHANGE/SYMBOL_CHANGEPC", "SYMBOL_TOTVOL", 
                        "SYMBOL_AVG", "Turnover (Cr)",
                        "SYMBOL_OI", "SYMBOL_BID/SYMBOL_BIDQTY",
                        "SYMBOL_ASK/SYMBOL_ASKQTY", "Bid / Ofr Ratio",
                        "Spread", "SYMBOL_TOTBID",
                        "SYMBOL_TOTASK",
                        "SYMBOL_OPEN/SYMBOL_CLOSE", "PP",
                        "SYMBOL_HIGH", "SYMBOL_LOW",
                        "SYMBOL_52HIGH/A52HDATE", "SYMBOL_52LOW/A52LDATE",
                        "All Time High", "All Time Low",
                        "DPR","Last Updated Time"
                    };
        /// <summary>
        /// Same 24 keys as _index with the book totals placed before the ratio and spread; it is
        /// used whenever OMS is valid. DPR stays at entry 22 (row 11, left pair), which
        /// tbl_CellClick depends on.
        /// </summary>
        private readonly string[] _indexOms = new[] { 
                        "Ticker", 
                        "Last Traded Time", "SYMBOL_TPRICE/SYMBOL_VOLUME",
                        "SYMBOL_CHANGE/SYMBOL_CHANGEPC", "SYMBOL_TOTVOL", 
                        "SYMBOL_AVG", "Turnover (Cr)",
                        "SYMBOL_OI", "SYMBOL_BID/SYMBOL_BIDQTY",
                        "SYMBOL_ASK/SYMBOL_ASKQTY", "SYMBOL_TOTBID",
                        "SYMBOL_TOTASK", "Bid / Ofr Ratio",
                        "Spread","SYMBOL_OPEN/SYMBOL_CLOSE",
                        "PP", "SYMBOL_HIGH",
                        "SYMBOL_LOW", "SYMBOL_52HIGH/A52HDATE",
                        "SYMBOL_52LOW/A52LDATE", "All Time High",
                        "All Time Low", "DPR","Last Updated Time"
                    };
        /// <summary>
        /// Five columns: label and value for the left pair, the spacer "X", then label and value
        /// for the right pair. In tbl_PaintCell, id/2 selects the pair and an odd id marks a value
        /// cell.
        /// </summary>
        private readonly TableColumn[] _col = new[]
              {
                  //0
                  new TableColumn("0",100,0,true,false),new TableColumn("1",130,1,true,true),
                  //X
                  new TableColumn("X",20,2,true,true),
                  //2
                  new TableColumn("2",100,3,true,false),new TableColumn("3",100,4,true,true)
              };
        /// <summary>
        /// Same layout as _col with wider label and value columns; Init uses it for search panels.
        /// </summary>
        private readonly TableColumn[] _col1 = new[]
              {
                  //0
                  new TableColumn("0",110,0,true,false),new TableColumn("1",150,1,true,true),
                  //X
                  new TableColumn("X",20,2,true,true),
                  //2
                  new TableColumn("2",110,3,true,false),new TableColumn("3",100,4,true,true)
              };
        #endregion

        #region Initialize
        /// <summary>
        /// Fixed-token mode: not a search panel, so feed subscriptions are not managed by this
        /// instance.
        /// </summary>
        public SnapQuoteDQ(int t)
        {
            _isSearchPanel = false;
            // The static _prevToken is shared by every instance. Setting it here makes the
            // SymbolChanged call in InitMethod skip the subscription step for this token.
            _token = _prevToken = t;
            InitMethod(t);
        }

        /// <summary>
        /// Workspace mode: it starts with no token and follows whatever token the workspace event
        /// publishes through SymbolChanged.
        /// </summary>
        public SnapQuoteDQ(string wspace)
        {
            Init();
            _workspace = wspace;
            EventManager.Add(_workspace, SymbolChanged);
        }

        /// <summary>
        /// Search-panel mode when issearch is true. InitMethod then leaves _prevToken unchanged, so
        /// SymbolChanged sees a new token and subscribes it, unless the token already equals the
        /// shared _prevToken.
        /// </summary>
        public SnapQuoteDQ(int t, bool issearch)
        {
            _isSearchPanel = issearch;
            InitMethod(t);
        }

        /// <summary>
        /// Builds only the table; with _token still zero every cell paints empty until a symbol
        /// event arrives.
        /// </summary>
        public SnapQuoteDQ()
        {
            Init();
        }

        /// <summary>
        /// Shared setup for the token constructors: optional position fetch, table build, first
        /// symbol change, then the menu and selection wiring that needs _tbl.
        /// </summary>
        private void InitMethod(int t)
        {
            _token = t;
            if (!_isSearchPanel) _prevToken = t;
            // Position fetch only when OMS is valid, the vendor is GalvetroOms, and the net
            // position window is not open.
            if (LoginManager.IsOMSValid && TradeFactory.OmsVendorInitialized == OmsVendor.GalvetroOms && !LoginManager.IsNetPosOpen)
            {
                TradeFactory.GetScripwisePositions(_token);
            }
            // Init must run before SymbolChanged, because it writes to _tbl.
            Init();
            // The array form passes the search flag; SymbolChanged rereads _isSearchPanel from its
            // second element.
            SymbolChanged(new[] { _token, _isSearchPanel ? 1 : 0 });
            _tbl.Grid.MouseClick += Grid_MouseClick;
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _tbl.selectedToken = _token;
            _assetclass = Symbols.Symbols.AssetClass(_token);
            LoginManager.LastTokenSelected = _token;
        }

        private void Grid_MouseClick(object sender, MouseEventArgs e)
        {
            // Compares the button's name text, so only a right click updates the context menu's
            // token; every click still records the token as last selected.
            if (e.Button.ToString() == "Right")
            {
                _cMenuSym.selectedToken = _token;
            }
            LoginManager.LastTokenSelected = _token;
        }
        /// <summary>
        /// Builds the table, hooks the paint, click and selection handlers, and registers global
        /// events. Each registration here has a matching Remove in OnHandleDestroyed.
        /// </summary>
        private void Init()
        {
            _tm = TableManagers.Get();
            // _isSearchPanel must be set before this call; the workspace and parameterless
            // constructors leave it false.
            _tbl = !_isSearchPanel ? new Table(_tm, _col) : new Table(_tm, _col1);
            _tbl.ShowGrid = false;
            _tbl.HeaderVisible = false;
            _tbl.AllowColumnResize = false;
            _tbl.ItemsFont = new Font(TableDefaults.ItemsFont.Name, 9, TableDefaults.ItemsFont.Style);
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.CellClick += tbl_CellClick;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            // Each row shows two keys, so the row count is half the key array: 24 / 2 = 12.
            if (LoginManager.IsOMSValid)
                _tbl.RowCount = _indexOms.Length / 2;
            else
                _tbl.RowCount = _index.Length / 2;
            Controls.Add(_tbl.Grid);
            Dock = DockStyle.Fill;
            EventManager.Add("UpdateSym", UpdateSymbol);
            EventManager.Add("UpdateMBPDQ", SymbolChanged);
            EventManager.Add("GlobalFontChanged", CustFontChanged);

            EventManager.Add("DprUpdate", OnDprUpdate);
            Logs.WriteFeatureCount("SNAPQUOTE");
        }

        #endregion

        #region Events
        /// <summary>
        /// Only the DPR value cell (row 11, column "1", key entry 22) is clickable, and only while
        /// no DPR has arrived. The vendor test matches the one in the DPR paint case, so a click
        /// works only where "Show" is drawn.
        /// </summary>
        private void tbl_CellClick(int rowIndex, int columnIndex, string columnId)
        {
            if (rowIndex == 11 && (columnIndex == 1 && columnId == "1" && _dpr == "NA"))
            {
                if (TradeFactory.OmsVendorInitialized == OmsVendor.IntegratedTrading ||
                    TradeFactory.OmsVendorInitialized == OmsVendor.GalvetroOms ||
                    (TradeFactory.OmsVendorInitialized == OmsVendor.GalvetroNeo && LoginManager.IsOMSValid))
                {
                    GetStaticValues(_token);
                }
            }
        }

        /// <summary>
        /// Any row selection is cleared right away so the quote grid never shows a highlighted row,
        /// and the token is set again as selected.
        /// </summary>
        void tbl_RowSelectionChanged(int rowindex)
        {
            if (rowindex >= 0)
                _tbl.ClearSelection(_tbl);
            _tbl.selectedToken = _token;
            LoginManager.LastTokenSelected = _token;
        }

        /// <summary>
        /// The event carries no token, so the string is shown for whatever token is current. A
        /// non-string argument yields null.
        /// </summary>
        private void OnDprUpdate(object obj)
        {
            _dpr = obj as String;
            _tbl.Grid.Invalidate();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Builds the segment key from market and segment names, for example "NSE" and "E" give
        /// "NSE-E", which maps to "nse_cm". It then requests scrip information with the original
        /// token as invariant text. Token zero returns before any lookup.
        /// </summary>
        private void GetStaticValues(int token)
        {
            if (token == 0) return;
            var mktype = Symbols.Symbols.MarketName(token);
            var segname = Symbols.Symbols.GetSegmentName(token);
            var segmentCwe = _exchangeinfo[mktype.ToUpper() + "-" + segname.ToUpper()];
            // Throws if the mapped name is not a SegmentRange member; every value in _exchangeinfo
            // is one of its members.
            Enum.Parse(typeof(SegmentRange), segmentCwe);
            var tok = Symbols.Symbols.TokenOriginal(token);
            TradeFactory.GetScripInfo(segmentCwe, tok.ToString(CultureInfo.InvariantCulture), token);
            Logs.Instance.Trace(Symbols.Symbols.Name(token) + "\tSnapquote DPR api call initiated......");
        }

        /// <summary>
        /// Reapplies table styling from the manager after a global font change.
        /// </summary>
        private void CustFontChanged(object obj)
        {
            _tbl.Customize(_tm);
        }

        #region Events

        /// <summary>
        /// Takes the token as text; a failed parse leaves _token at 0, and SymbolChanged then falls
        /// back to the last selected token.
        /// </summary>
        private void SymbolViewChanged(object obj)
        {
            int.TryParse(obj.ToString(), out _token);
            ChangeSymbol(_token);
        }

        public void ChangeSymbol(int t)
        {
            SymbolChanged(t);
        }

        /// <summary>
        /// Accepts either a boxed int token or an int array {token, searchFlag}; any other argument
        /// fails on the int cast. DPR is reset on every call, even when the token does not change.
        /// </summary>
        private void SymbolChanged(object objt)
        {
            var sd = objt as int[];
            _dpr = "NA";
            if (sd == null)
            {
                _token = (int)objt;
                _isSearchPanel = false;
            }
            else
            {
                _token = sd[0];
                _isSearchPanel = sd[1] == 1;
            }
            // Zero means no explicit token, so the globally last selected token is shown instead.
            if (_token == 0)
            {
                _token = LoginManager.LastTokenSelected;
            }
            // Negative tokens and repeats of the shared _prevToken stop here, after only the DPR
            // reset.
            if (_token > 0)
            {
                if (_prevToken != _token)
                {
                    _prevToken = _token;
                    // Only search panels release their old tokens; in other modes _toklist keeps
                    // every token added.
                    if (_toklist.Count > 0)
                    {
                        if (_isSearchPanel)
                        {
                            BList.RemoveViewToken(_toklist);
                            BList.RemoveTradeFnOToken(_toklist);
                            _toklist.Clear();
                        }
                    }
                    _toklist.Add(_token);
                    // New tokens are put on the feed only in search mode; other modes rely on
                    // subscriptions made elsewhere.
                    if (_isSearchPanel) DataParseSnap.BestAddTokens(_toklist);
                    if (_isSearchPanel) DataParseSnap.AddOnDemandFnOTokens(_toklist);
                    _tbl.selectedToken = _token;
                    LoginManager.LastTokenSelected = _token;
                    _tbl.Grid.Invalidate();
                }
            }
        }

        /// <summary>
        /// Repaints only when the pushed token is the displayed one; a null argument is ignored.
        /// </summary>
        private void UpdateSymbol(object obj)
        {
            if (obj == null) return;
            if ((int)obj != _token) return;
            _tbl.Grid.Invalidate();
        }

        #endregion

        #region Paint
        /// <summary>
        /// Column "X" and a missing token paint nothing. Example: row 3 in column "3" gives id 3,
        /// pair j = 1, key entry 7; the odd id makes it a value cell. Column "2" on that row gives
        /// the same key's label.
        /// </summary>
        void tbl_PaintCell(PaintCellArgs e)
        {
            if (e.ID == "X" || _token <= 0) return;
            var id = int.Parse(e.ID);
            var i = e.Row;//index
            var j = (id / 2);//subindex
            var key = LoginManager.IsOMSValid ? _indexOms[(i * 2) + j] : _index[(i * 2) + j];
            // Even ids are label cells: the localized string for the key, or the key itself when
            // no localized text is found.
            if ((id & 1) == 0)
            {
                e.CellValue = Strings.Strings.Get(key);
                if (e.CellValue == "") e.CellValue = key;
                var series = Symbols.Symbols.Series(_token);
                var instt = Symbols.Symbols.OPType(_token);
                // Label overrides apply only when the key is exactly one of these single names and
                // both series and option type are "XX".
                if (key == "SYMBOL_52HIGH" && series == "XX" && instt == "XX") e.CellValue = "High from start";
                if (key == "SYMBOL_52LOW" && series == "XX" && instt == "XX") e.CellValue = "Low from start";
                if (key == "A52HDATE" && series == "XX" && instt == "XX") e.CellValue = "Date when high";
                if (key == "A52LDATE" && series == "XX" && instt == "XX") e.CellValue = "Date when Low";
            }
            else
            {
                // Odd ids are value cells. Each case sets value and may set fill or text colour;
                // the common code after the switch writes CellValue.
                if (key.Length <= 0) return;
                string value;
                switch (key)
                {
                    case "SYMBOL_52HIGH/A52HDATE":
                        e.FillColor = Color.FromArgb(15, 255, 15);
                        float val52high;
                        // A failed parse leaves the float at 0, so missing scanner data is
                        // formatted as zero.
                        float.TryParse(ExData.LiveScannerData.GetW52High(_token), out val52high);
                        value = val52high.ToString(Symbols.Symbols.PriceFormatString(_token));
                        value = value == "-" ? "NA" : value;
                        // The date part goes through GetDateFormat, which returns "-" for short or
                        // empty input.
                        var wh52l = GetDateFormat(ExData.LiveScannerData.GetW52HighDate(_token));
                        value = value + " / " + wh52l;
                        break;
                    case "SYMBOL_52HIGH":
                        e.FillColor = Color.FromArgb(15, 255, 15);
                        float vhigh;
                        float.TryParse(ExData.LiveScannerData.GetW52High(_token), out vhigh);
                        value = vhigh.ToString(Symbols.Symbols.PriceFormatString(_token));
                        value = value == "-" ? "NA" : value;
                        break;
                    case "SYMBOL_52LOW/A52LDATE":
                        e.FillColor = Color.FromArgb(255, 147, 255);
                        float val52low;
                        float.TryParse(ExData.LiveScannerData.GetW52Low(_token), out val52low);
                        value = val52low.ToString(Symbols.Symbols.PriceFormatString(_token));
                        value = value == "-" ? "NA" : value;
                        var wl52l = GetDateFormat(ExData.LiveScannerData.GetW52LowDate(_token));
                        value = value + " / " + wl52l;
                        break;
                    case "SYMBOL_52LOW":
                        e.FillColor = Color.FromArgb(255, 147, 255);
                        float vlow;
                        float.TryParse(ExData.LiveScannerData.GetW52Low(_token), out vlow);
                        value = vlow.ToString(Symbols.Symbols.PriceFormatString(_token));
                        value = value == "-" ? "NA" : value;
                        break;
                    case "A52HDATE":
                        value = GetDateFormat(ExData.LiveScannerData.GetW52HighDate(_token));
                        break;
                    case "A52LDATE":
                        value = GetDateFormat(ExData.LiveScannerData.GetW52LowDate(_token));
                        break;
                    case "All Time High":
                        e.FillColor = Color.FromArgb(0, 221, 0);
                        float allTimeHigh;
                        float.TryParse(ExData.LiveScannerData.GetAllTimeHigh(_token), out allTimeHigh);
                        value = allTimeHigh.ToString(Symbols.Symbols.PriceFormatString(_token));
                        // Zero or unparsable values are formatted as zero; any text starting with
                        // "0.00" is shown as NA.
                        value = value.StartsWith("0.00") ? "NA" : value;
                        break;
                    case "All Time Low":
                        e.FillColor = Color.FromArgb(255, 62, 62);
                        float allTimeLow;
                        float.TryParse(ExData.LiveScannerData.GetAllTimeLow(_token), out allTimeLow);
                        value = allTimeLow.ToString(Symbols.Symbols.PriceFormatString(_token));
                        value = value.StartsWith("0.00") ? "NA" : value;
                        break;
                    case "Last Updated Time":
                        value = MBP.LastUpdateTime(_token);
                        break;
                    case "Bid / Ofr Ratio":
                        var ratio = 0d;
                        float totOffers;
                        float.TryParse(Symbol.Value(_token, "SYMBOL_TOTASK"), out totOffers);
                        float totBids;
                        float.TryParse(Symbol.Value(_token, "SYMBOL_TOTBID"), out totBids);
                        // With no offers the ratio stays 0. Example: bids 300, offers 150 gives 2.
                        if (totOffers > 0) ratio = totBids / totOffers;
                        value = ratio.ToString(Symbols.Symbols.PriceFormatString(_token));
                        break;
                    case "Spread":
                        string strSpreadRes, strSpreadPer;
                        float bid, ask;
                        float.TryParse(Symbol.Value(_token, "SYMBOL_BID"), out bid);
                        float.TryParse(Symbol.Value(_token, "SYMBOL_ASK"), out ask);
                        // Needs both sides of the book. Example: bid 99.5, ask 100 gives a spread
                        // of 0.5 and a percentage of 0.5 / 100 * 100 = 0.50%, shown as "spread
                        // (0.50%)".
                        if (ask != 0 && bid != 0)
                        {
                            var s = ask - bid;
                            var sp = (ask - bid) / ask * 100;
                            strSpreadRes = s.ToString(Symbols.Symbols.PriceFormatString(_token));
                            strSpreadPer = sp.ToString("N2") + "%";
                        }
                        else
                        {
                            strSpreadRes = strSpreadPer = "NA";
                        }
                        value = strSpreadRes + " (" + strSpreadPer + ")";
                        break;

                    case "DPR":
                        // For these vendors DPR comes on demand: a blue "Show" until a value
                        // arrives through OnDprUpdate, after a click in tbl_CellClick.
                        if (TradeFactory.OmsVendorInitialized == OmsVendor.IntegratedTrading ||
                            TradeFactory.OmsVendorInitialized == OmsVendor.GalvetroOms ||
                            (TradeFactory.OmsVendorInitialized == OmsVendor.GalvetroNeo && LoginManager.IsOMSValid))
                        {
                            if (_dpr == "NA")
                            {
                                value = "Show"; e.TextColor = Color.Blue;
                            }
                            else
                                value = _dpr;
                        }
                        else
                        {
                            // Tokens whose decimal text starts with "27" or "37" take their range
                            // from spread symbol data as low-high price differences.
                            if (_token.ToString().StartsWith("27") || _token.ToString().StartsWith("37"))
                            {
                                var inner = Symbols.Symbols.SpreadSymbolData(_token).OLowPriceDiffRange;
                                var outer = Symbols.Symbols.SpreadSymbolData(_token).OHighPriceDiffRange;
                                value = inner.ToString(Symbols.Symbols.PriceFormatString(_token)) + "-" + outer.ToString(Symbols.Symbols.PriceFormatString(_token));
                            }
                            else
                            {
                                // Other tokens read DPR directly when Segment is 5, and otherwise
                                // derive lower and upper circuits from the price band.
                                if (Symbols.Symbols.Segment(_token) == 5)
                                {
                                    value = Symbols.Symbols.GetDpr(_token);
                                }
                                else
                                {
                                    value = UppLowCircuit(_token, "LOWERCRT") + " - " + UppLowCircuit(_token, "UPPERCRT");
                                }
                            }
                        }

                        break;
                    case "SYMBOL_BID":
                        value = Symbol.Value(_token, key);
                        var bpf = Symbol.Value(_token, "SYMBOL_BPF");
                        switch (bpf)
                        {
                            case "+":
                                e.FillColor = TableDefaults.TickUp;
                                e.TextColor = Color.White;
                                break;
                            case "-":
                                e.FillColor = TableDefaults.TickDown;
                                e.TextColor = Color.White;
                                break;
                        }
                        break;
                    case "SYMBOL_BIDQTY":
                        value = Symbol.Value(_token, key);
                        var bqf = Symbol.Value(_token, "SYMBOL_BQF");
                        switch (bqf)
                        {
                            case "+":
                                e.FillColor = TableDefaults.TickUp;
                                e.TextColor = Color.White;
                                break;
                            case "-":
                                e.FillColor = TableDefaults.TickDown;
                                e.TextColor = Color.White;
                                break;
                        }
                        break;
                    // The quantity flag is checked after the price flag, so when both are "+" or
                    // "-" the quantity flag decides the colours. Output is "bid @ qty".
                    case "SYMBOL_BID/SYMBOL_BIDQTY":
                        value = Symbol.Value(_token, "SYMBOL_BID");
                        var bpf1 = Symbol.Value(_token, "SYMBOL_BPF");
                        switch (bpf1)
                        {
                            case "+":
                                e.FillColor = TableDefaults.TickUp;
                                e.TextColor = Color.White;
                                break;
                            case "-":
                                e.FillColor = TableDefaults.TickDown;
                                e.TextColor = Color.White;
                                break;
                        }
                        var qty1 = Symbol.Value(_token, "SYMBOL_BIDQTY");
                        var bq1 = Symbol.Value(_token, "SYMBOL_BQF");
                        switch (bq1)
                        {
                            case "+":
                                e.FillColor = TableDefaults.TickUp;
                                e.TextColor = Color.White;
                                break;
                            case "-":
                                e.FillColor = TableDefaults.TickDown;
                                e.TextColor = Color.White;
                                break;
                        }
                        value = value + " @ " + qty1;
                        break;
                    // Same colour precedence as the bid cell: the quantity flag overrides the
                    // price flag when set.
                    case "SYMBOL_ASK/SYMBOL_ASKQTY":
                        value = Symbol.Value(_token, "SYMBOL_ASK");
                        var apf = Symbol.Value(_token, "SYMBOL_APF");
                        switch (apf)
                        {
                            case "+":
                                e.FillColor = TableDefaults.TickUp;
                                e.TextColor = Color.White;
                                break;
                            case "-":
                                e.FillColor = TableDefaults.TickDown;
                                e.TextColor = Color.White;
                                break;
                        }
                        var qty = Symbol.Value(_token, "SYMBOL_ASKQTY");
                        var aq = Symbol.Value(_token, "SYMBOL_AQF");
                        switch (aq)
                        {
                            case "+":
                                e.FillColor = TableDefaults.TickUp;
                                e.TextColor = Color.White;
                                break;
                            case "-":
                                e.FillColor = TableDefaults.TickDown;
                                e.TextColor = Color.White;
                                break;
                        }
                        value = value + " @ " + qty;
                        break;
                    case "SYMBOL_ASK":
                        value = Symbol.Value(_token, key);
                        var pf = Symbol.Value(_token, "SYMBOL_APF");
                        switch (pf)
                        {
                            case "+":
                                e.FillColor = TableDefaults.TickUp;
                                e.TextColor = Color.White;
                                break;
                            case "-":
                                e.FillColor = TableDefaults.TickDown;
                                e.TextColor = Color.White;
                                break;
                        }
                        break;
                    case "SYMBOL_ASKQTY":
                        value = Symbol.Value(_token, key);
                        var f = Symbol.Value(_token, "SYMBOL_AQF");
                        switch (f)
                        {
                            case "+":
                                e.FillColor = TableDefaults.TickUp;
                                e.TextColor = Color.White;
                                break;
                            case "-":
                                e.FillColor = TableDefaults.TickDown;
                                e.TextColor = Color.White;
                                break;
                        }
                        break;
                    case "SYMBOL_TPRICE":
                        value = Symbol.Value(_token, key);
                        var tick = Symbol.Value(_token, "SYMBOL_TICK");
                        switch (tick)
                        {
                            case "+":
                                value = "▲ " + value;
                                e.TextColor = Color.Green;
                                break;
                            case "-":
                                value = "▼ " + value;
                                e.TextColor = Color.Red;
                                break;
                            default:
                                e.TextColor = TableDefaults.ItemsColor;
                                break;
                        }
                        break;
                    // Adds an arrow and colour from the tick flag, then the volume, for example "▲
                    // 101.5 @ 200".
                    case "SYMBOL_TPRICE/SYMBOL_VOLUME":
                        value = Symbol.Value(_token, "SYMBOL_TPRICE");
                        var tick2 = Symbol.Value(_token, "SYMBOL_TICK");
                        switch (tick2)
                        {
                            case "+":
                                value = "▲ " + value;
                                e.TextColor = Color.Green;
                                break;
                            case "-":
                                value = "▼ " + value;
                                e.TextColor = Color.Red;
                                break;
                            default:
                                e.TextColor = TableDefaults.ItemsColor;
                                break;
                        }
                        var volume = Symbol.Value(_token, "SYMBOL_VOLUME");
                        value = value + " @ " + volume;
                        break;
                    case "Turnover (Cr)":
                        {
                            value = Symbols.Symbols.OPType(_token);
                            // For these option types turnover is rebuilt as (average + strike) *
                            // total volume. Example: avg 10, strike 100, volume 1000 gives 110000
                            // / 10,000,000 = 0.011 crore.
                            if (value == "CA" || value == "CE" || value == "PA" || value == "PE")
                            {
                                double avg;
                                double.TryParse(Symbol.Value(_token, "SYMBOL_AVG"), out avg);
                                int totvol,
                                strikePrice;
                                int.TryParse(Symbol.Value(_token, "SYMBOL_TOTVOL"), out totvol);
                                int.TryParse(Symbols.Symbols.StrikePrice(_token), out strikePrice);
                                var newtotav = (avg + strikePrice) * totvol;
                                var tempnTot = newtotav / 10000000;
                                value = tempnTot.ToString(Symbols.Symbols.PriceFormatString(_token));
                            }
                            else
                            {
                                // Other instruments scale the total value field straight to crore
                                // by dividing by 10,000,000.
                                value = Symbol.Value(_token, "SYMBOL_TOTVAL");
                                double lValue;
                                double.TryParse(value, out lValue);
                                var tot = lValue / 10000000;
                                value = tot.ToString(Symbols.Symbols.PriceFormatString(_token));
                            }
                            break;
                        }
                    case "Last Traded Time":
                        value = MBP.LastUpdateDate(_token) + " " + Symbol.Value(_token, "SYMBOL_TIME");
                        break;
                    case "SYMBOL_CHANGE/SYMBOL_CHANGEPC":
                        var change = Symbol.Value(_token, "SYMBOL_CHANGE");
                        var tickchng = Symbol.Value(_token, "SYMBOL_CHANGEPC");
                        value = change + " @ " + tickchng;
                        break;
                    case "PP":
                        var se = Symbols.Symbols.Series(_token);
                        // The end-of-day lookup key is the name (series "XX") or the ticker, with
                        // the series appended.
                        var instname = (se == "XX" ? Symbols.Symbols.Name(_token) : Symbols.Symbols.Ticker(_token)) + se;
                        _pp = ExData.EODDatas.GetPPValue(Symbols.Symbols.MarketID(_token), instname);
                        value = _pp.ToString(Symbols.Symbols.PriceFormatString(_token));
                        break;
                    case "SYMBOL_OPEN/SYMBOL_CLOSE":
                        var close = Symbol.Value(_token, "SYMBOL_CLOSE");
                        var open = Symbol.Value(_token, "SYMBOL_OPEN");
                        value = open + "/" + close;
                        break;
                    default:
                        value = Symbol.Value(_token, key);
                        // An empty ticker field falls back to the spread name when the token has
                        // one.
                        if (String.IsNullOrEmpty(value))
                        {
                            if (!String.IsNullOrEmpty(Symbols.Symbols.SpreadName(_token)))
                            {
                                if (key.ToUpper() == "TICKER")
                                {
                                    value = Symbols.Symbols.SpreadName(_token);
                                }
                            }
                        }
                        break;

                }
                double temp;
                double.TryParse(value, out temp);
                // Colour comes from the leading minus of the text, so a combined "change @
                // percent" cell follows the sign of the change.
                if (key == "SYMBOL_CHANGE" || key == "SYMBOL_CHANGEPC" || key == "SYMBOL_CHANGE/SYMBOL_CHANGEPC")
                {
                    e.TextColor = value != null && value.StartsWith("-") ? TableDefaults.ChangeDownColor : TableDefaults.ChangeUpColor;
                }
                else
                {
                    switch (key)
                    {
                        case "SYMBOL_CHANGEPC":
                            value = value + "%";
                            break;
                        case "SYMBOL_HIGH":
                            e.FillColor = Color.FromArgb(0, 221, 0);
                            break;
                        case "SYMBOL_LOW":
                            e.FillColor = Color.FromArgb(255, 62, 62);
                            break;
                    }
                }
                e.CellValue = value;
            }
        }
        /// <summary>
        /// Returns the circuit limit as close ± close * band / 100. It truncates to two decimals,
        /// then snaps to a 0.05 step: down for the upper limit, up for the lower. Example: close
        /// 101.3, band 5 gives upper 106.365 → 106.36 → about 106.35, and lower 96.235 → 96.23 →
        /// about 96.25.
        /// </summary>
        private static string UppLowCircuit(int painttok, string s)
        {
            int priceband;
            Int32.TryParse(ExData.LiveScannerData.GetPriceBand(painttok), out priceband);
            string result;
            // A zero or unparsable band gives NA instead of a limit equal to the close.
            if (priceband == 0)
            {
                result = "NA";
            }
            else
            {
                float close;
                float.TryParse(Symbol.Value(painttok, "SYMBOL_CLOSE"), out close);
                double circuit = 0.0;
                if (s.Equals("UPPERCRT"))
                {
                    circuit = close + close * priceband / 100;
                    circuit = Math.Truncate(circuit * 100) / 100;
                    // The two-decimal text ending in 5 or 0 means the value is already on a 0.05
                    // step.
                    if (circuit.ToString("###.00").EndsWith("5") || circuit.ToString("###.00").EndsWith("0"))
                        circuit = circuit;
                    else
                        circuit = circuit - (circuit % 0.05f);
                }
                else if (s.Equals("LOWERCRT"))
                {
                    circuit = close - close * priceband / 100;
                    circuit = Math.Truncate(circuit * 100) / 100;
                    if ((circuit.ToString("###.00").EndsWith("5")) || (circuit.ToString("###.00").EndsWith("0")))
                        circuit = circuit;
                    else
                        circuit = 0.05f - circuit % 0.05f + circuit;
                }
                // A zero result, for example from a missing close price, is shown as NA.
                result = circuit == 0.0 ? "NA" : circuit.ToString("F2");
            }
            return result;
        }

        /// <summary>
        /// Reads the first eight characters as four year digits, two month digits and two day
        /// digits, and returns them as day-month-year joined by hyphens. Shorter or empty input
        /// gives "-".
        /// </summary>
        private static string GetDateFormat(string date)
        {
            if (date == "" || date.Length < 8)
                return "-";
            var year = date.Substring(0, 4);
            var mon = date.Substring(4, 2);
            var day = date.Substring(6, 2);
            return day + "-" + mon + "-" + year;
        }
        #endregion

        #endregion

        #region Cleanup
        /// <summary>
        /// Undoes what construction did: search panels take their tokens off the feed, and every
        /// event handler registered in Init or the workspace constructor is removed.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (_isSearchPanel)
            {
                BList.RemoveViewToken(_toklist);
                BList.RemoveTradeFnOToken(_toklist);
            }
            EventManager.Remove(_workspace, SymbolChanged);
            EventManager.Remove("UpdateSym", UpdateSymbol);
            EventManager.Remove("UpdateMBPDQ", SymbolChanged);
            EventManager.Remove("GlobalFontChanged", CustFontChanged);
            EventManager.Remove("DprUpdate", OnDprUpdate);
            base.OnHandleDestroyed(e);
        }
        #endregion
    }
}
