/*
 * Builds a rollover table for a chosen group of tokens. Each row is an underlying whose near and
 * next month futures both show a nonzero total volume. For each row the code works out the spot,
 * near and next prices, the spread between next and near as a percent, the near OI change percent,
 * and the rollover percent from near, next and far OI. Tokens come from the market and sector
 * combos, or from a list passed in. Process rebuilds the row list _fToken and the static table
 * _ht, which every RollOver instance shares, then sorts the rows. It then subscribes to
 * "UpdateLTDateTime", which recomputes the values in place on every fourth event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AppLogs;
using Controls;
using Core;
using Core.Table;
using Data;
using ExData;
using Symbols;
using WL;
using static Controls.RBIRate;
using static System.Convert;
using TableLayoutPanel = Core.CTableLayoutPanel;

namespace Prog
{
    /// <summary>
    /// Immutable holder of a token with its total current OI, OI change and OI change percent; all
    /// fields are readonly and set once in the constructor.
    /// </summary>
    public class Openinterestgainersandlosers
    {
        public readonly int Token;
        public readonly double TotalCurrOi;
        public readonly double ChangeOi;
        public readonly double ChgperOi;

        /// <summary>
        /// Arguments map in order: tok to Token, tcoi to TotalCurrOi, chgoi to ChangeOi, chgperoi
        /// to ChgperOi.
        /// </summary>
        public Openinterestgainersandlosers(int tok, double tcoi, double chgoi, double chgperoi)
        {
            Token = tok;
            TotalCurrOi = tcoi;
            ChangeOi = chgoi;
            ChgperOi = chgperoi;
        }
    }
    public partial class RollOver : WndFrame
    {
        private TableManager _tm;
        private Table _tbl;

        /// <summary>
        /// Candidate tokens loaded from the combos or passed in by a caller; GetTokens filters them
        /// into _fToken.
        /// </summary>
        private List<Int32> _dtoken;
        /// <summary>
        /// Row list: row index N paints the token at _fToken[N], so sorting this list in place
        /// reorders the grid.
        /// </summary>
        private List<Int32> _fToken;

        /// <summary>
        /// Keyed by underlying token with SpreadRollOverData values; static, so every open RollOver
        /// sees whatever the latest Process built.
        /// </summary>
        private static Hashtable _ht;
        private Sorter _st;
        private readonly Boolean _isMenu;

        /// <summary>
        /// _selXch is the cbomarket index, and indexes at or past UC.GetBrokerMktCount() mean the
        /// watchlist entry; _mid is the market id, set to 0 for watchlists.
        /// </summary>
        private Int32 _selInd, _selXch, _mid;
        private Boolean _isfirst;
        private Boolean _iscuswspace;
        private string _wlName = "";
        private string _selIndName = "";
        private string _selXchName = "";
        /// <summary>
        /// Multiplier applied to numeric sort keys, so its sign flips the sort direction.
        /// </summary>
        private Int32 _sortOrder;
        /// <summary>
        /// Counts UpdateLTDateTime events between refreshes.
        /// </summary>
        private Int32 _count;
        private SpreadRollOverData _pobj;

        /// <summary>
        /// Column ids here are the same strings that tbl_PaintCell and SortDerivative switch on;
        /// sorting by "Exchange" is ignored.
        /// </summary>
        private readonly TableColumn[] _col =
        {
            new TableColumn("Exchange",  35,  0, true, false ),
            new TableColumn("Ticker",    150, 1, true, false  ),
            new TableColumn("SPOT",      75, 2, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("NEAR",    70, 3, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("NEXT",    70, 4, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("SPREADPC",  90, 5, true, true ),
            new TableColumn("SYMBOL_CHANGEPCOI", 75, 6, true, true),
            new TableColumn("ROLLOVERPC",  90, 7, true, true ),
        };

        private readonly SymCMenu _cMenuSym = new SymCMenu();
        private string _fieldId = "";
        /// <summary>
        /// The only constructor that sets _iscuswspace, which turns off FillLastColumn; the empty
        /// _dtoken makes Btnapp clear the grid instead of processing.
        /// </summary>
        public RollOver()
        {
            _iscuswspace = _isMenu = true;
            _dtoken = new List<Int32>();
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// Leaves _dtoken null, so Btnapp shows an empty grid and rows appear only after Apply once
        /// a combo selection has loaded tokens.
        /// </summary>
        public RollOver(Int32 tok)
        {
            _isMenu = true;
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// Hides the combos and uses the given list as _dtoken; GetTokens does not reload it
        /// because _isMenu is false, and Btnapp processes it at once when it is non-empty.
        /// </summary>
        public RollOver(List<Int32> t, String wl)
        {
            _isMenu = false;
            _wlName = wl;
            _dtoken = t;
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// _dtoken is assigned after Init, so Btnapp sees null and clears the grid. When
        /// isMenuClick is true, OnLoad's default exchange selection cascades into
        /// cboSelWl_SelectedIndexChanged, and _isfirst makes that first selection run Process.
        /// </summary>
        public RollOver(Boolean isMenuClick)
        {
            _isfirst = _isMenu = isMenuClick;
            InitializeComponent();
            Init();
            _dtoken = new List<Int32>();
        }
        /// <summary>
        /// InitTable must run first because Btnapp touches _tbl. LoadCombo only adds items, so no
        /// selection event fires during construction.
        /// </summary>
        private void Init()
        {
            CaptionText = Strings.Strings.Get("ROLLOVER");
            InitTable();

            if (_isMenu)
            {
                LoadCombo();
            }
            else
            {
                cbomarket.Visible = false;
                cboSelWl.Visible = false;
                btnApply.Visible = false;
            }
            Btnapp();
        }
        private void InitTable()
        {
            _st = new Sorter();
            // The table manager is looked up by the runtime class name, "RollOver".
            _tm = TableManagers.Get(GetType().Name);
            _tbl = new Table(_tm, _col) { IsDragDropEnable = true };
            _tbl.FillLastColumn = !_iscuswspace;
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.DoubleClick += tbl_DoubleClick;
            _tbl.SortColumn += tbl_SortColumn;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            panel1.Controls.Add(_tbl.Grid);
        }
        /// <summary>
        /// Maps the row through _fToken to its data and publishes the underlying token to the
        /// context menu, the table and LoginManager.LastTokenSelected.
        /// </summary>
        void tbl_RowSelectionChanged(Int32 rowIndex)
        {
            if (_ht == null || _fToken == null || rowIndex < 0 || rowIndex >= _fToken.Count) return;
            _pobj = (SpreadRollOverData)_ht[_fToken[rowIndex]];
            if (_pobj == null) return;
            var t = _pobj.Tok;
            _cMenuSym.selectedToken = t;
            _tbl.selectedToken = t;
            if (rowIndex >= 0) _tbl.ClearSelection(_tbl);
            LoginManager.LastTokenSelected = t;
        }
        /// <summary>
        /// Only negative rows are rejected here; the row's token is handed to the context menu's
        /// double-click action.
        /// </summary>
        private void tbl_DoubleClick(Int32 rowIndex)
        {
            if (rowIndex < 0) return;
            _pobj = (SpreadRollOverData)_ht[_fToken[rowIndex]];
            if (_pobj == null) return;
            var t = _pobj.Tok;
            _cMenuSym.DoubleClickEvent(t);
        }
        /// <summary>
        /// Reads the clicked column id and order from the table, then reorders _fToken in place
        /// with SortDerivative.
        /// </summary>
        private void tbl_SortColumn()
        {
            _fieldId = _tbl.SortColumnId;
            if (_fieldId == null || _fieldId == "Exchange") return;
            _sortOrder = _tbl.SortOrderColumn;
            _st.InsertionSort(_fToken, SortDerivative);
            _tbl.InvalidateTable();

        }
        /// <summary>
        /// Default sort applied at the end of each Process: ROLLOVERPC with order 1.
        /// </summary>
        private void Inittbl_SortColumn()
        {
            _fieldId = "ROLLOVERPC";
            _sortOrder = 1;
            if (_fieldId == null) return;
            _st.InsertionSort(_fToken, SortDerivative);
            _tbl.InvalidateTable();

        }
        /// <summary>
        /// Comparator over underlying tokens. A token with no entry in _ht ties with every other
        /// token (returns 0). Text fields are parsed to double, and "-" or unparsable text counts
        /// as 0. An unknown field id leaves both keys at 0, so all rows tie.
        /// </summary>
        private Int32 SortDerivative(Int32 x, Int32 y)
        {
            if (String.IsNullOrEmpty(_fieldId)) return 0;
            var objx = _ht[x] as SpreadRollOverData;
            var objy = _ht[y] as SpreadRollOverData;

            if (objx == null || objy == null) return 0;

            var xI = 0d;
            var yI = 0d;

            switch (_fieldId)
            {
                case "Ticker":

                    var tickerX = Symbols.Symbols.Ticker(x);
                    var tickerY = Symbols.Symbols.Ticker(y);

                    // Ticker text is compared in reverse for order >= 0, matching the reversed
                    // numeric comparison below.
                    if (_sortOrder >= 0)
                        return tickerY.CompareTo(tickerX);
                    return tickerX.CompareTo(tickerY);

                case "SPOT":

                    Double.TryParse(objx.Spot, out xI);
                    Double.TryParse(objy.Spot, out yI);
                    break;

                case "NEAR":

                    Double.TryParse(objx.Near, out xI);
                    Double.TryParse(objy.Near, out yI);
                    break;


                case "NEXT":

                    Double.TryParse(objx.Next, out xI);
                    Double.TryParse(objy.Next, out yI);
                    break;


                case "SYMBOL_CHANGEPCOI":

                    Double.TryParse(objx.Nearoichgper, out xI);
                    Double.TryParse(objy.Nearoichgper, out yI);
                    break;


                case "ROLLOVERPC":

                    Double.TryParse(objx.Rollpc, out xI);
                    Double.TryParse(objy.Rollpc, out yI);
                    break;


                case "SPREADPC":

                    Double.TryParse(objx.Nextnear, out xI);
                    Double.TryParse(objy.Nextnear, out yI);
                    break;

            }
            // Example: values 5 and 3 with order 1 give 3.CompareTo(5) = -1; with order -1 they
            // give -3.CompareTo(-5) = 1, so the sign of _sortOrder reverses the result.
            xI *= _sortOrder;
            yI *= _sortOrder;


            return yI.CompareTo(xI);

        }
        /// <summary>
        /// Setting the default exchange index raises cbomarket_SelectedIndexChanged, which fills
        /// and selects cboSelWl and so loads tokens. This only happens in menu mode and when the
        /// index is within the item count.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {

            base.OnLoad(e);
            if (_isMenu)
                if (cbomarket.Items.Count > LoginManager.SetDefaultExchangeID)
                    cbomarket.SelectedIndex = LoginManager.SetDefaultExchangeID;

        }
        /// <summary>
        /// One entry per broker market in GetBrokerMktID order, then the watchlist entry last. The
        /// handlers rely on index == GetBrokerMktCount() meaning watchlist.
        /// </summary>
        private void LoadCombo()
        {

            cbomarket.Items.Clear();
            for (Int32 i = 0; i < UC.GetBrokerMktCount(); i++)
                cbomarket.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            cbomarket.Items.Add(Strings.Strings.Get("WATCHLIST"));

        }

        /// <summary>
        /// An inactive market shows a message and leaves cboSelWl empty and disabled. An active
        /// market gets its sector list. The watchlist entry lists watchlists and selects the first,
        /// which in turn raises cboSelWl_SelectedIndexChanged.
        /// </summary>
        private void cbomarket_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbomarket.SelectedIndex < 0) return;

            _selXch = cbomarket.SelectedIndex;
            _selXchName = cbomarket.SelectedItem.ToString();

            cboSelWl.Enabled = true;
            if (_selXch < UC.GetBrokerMktCount())
            {
                _mid = UC.GetBrokerMktID(_selXch);
                if (!UC.IsActiveMarket(_mid))
                {
                    ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + _selXchName + " " + Strings.Strings.Get("XCH"));
                    cboSelWl.Items.Clear();
                    cboSelWl.Enabled = false;
                    return;
                }
                PopulateSectors();
            }

            if (_selXch >= UC.GetBrokerMktCount())
            {
                _mid = 0;
                cboSelWl.Items.Clear();
                cboSelWl.Items.AddRange(WList.GetWL());
                if (cboSelWl.Items.Count > 0)
                    cboSelWl.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Each selection reloads _dtoken, but only the first selection after the bool constructor
        /// runs Process; later ones wait for Apply.
        /// </summary>
        private void cboSelWl_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selInd = cboSelWl.SelectedIndex;
            _selIndName = cboSelWl.SelectedItem.ToString();
            _wlName = _selIndName;
            LoadTok();

            if (_isfirst)
            {

                Process();
                _isfirst = false;
            }
            // A separator entry (its name is passed through LoadTok first) steps back to the
            // previous item, which raises this handler again with that item.
            if (_selIndName.StartsWith("____"))
                cboSelWl.SelectedIndex = _selInd - 1;
        }

        /// <summary>
        /// Picks the token source from the selections. "All Markets" at index 0 gives all cash
        /// tokens of _mid, "Underlying FnO Scrips" gives the cash tokens with F&amp;O, and any
        /// other name gives its mapped token list, asking for the "Cash" mapping when _mid is 3.
        /// The watchlist entry gives the items of the named watchlist. On an exception the log is
        /// written and _dtoken is left as it was.
        /// </summary>
        private void LoadTok()
        {
            try
            {
                var t = new List<Int32>();
                if (cbomarket.Enabled)
                {
                    if (_selXch < UC.GetBrokerMktCount())
                    {
                        if ((_selInd == 0) && (_selIndName == "All Markets"))
                        {
                            t = Symbols.Symbols.CashTokens(_mid);
                        }
                        else if ((_selIndName == "Underlying FnO Scrips"))
                        {
                            t = Symbols.Symbols.CashInFO(_mid);
                        }
                        else
                        {
                            t = _mid == 3 ? SIMap.MappedTokensList(_mid, _selIndName, "Cash") : SIMap.MappedTokensList(_mid, _selIndName);
                        }
                    }
                    if (_selXch >= UC.GetBrokerMktCount())
                    {

                        _mid = 0;
                        t = WList.GetWLItems(_selIndName);
                    }

                }
                else
                {
                    _mid = 0;
                    t = WList.GetWLItems(_selIndName);
                }
                LoadTokenList(t);
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Roll Over");
            }
        }
        /// <summary>
        /// A null list clears _dtoken. A list longer than FeatureMaster.TotalSymbol shows a message
        /// and clears it. Otherwise _dtoken becomes a new list holding the same tokens.
        /// </summary>
        private void LoadTokenList(List<Int32> t)
        {
            if (t == null)
            {
                _dtoken.Clear();
                return;
            }

            if (t.Count > FeatureMaster.TotalSymbol)
            {
                ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
                _dtoken.Clear();
                return;
            }
            _dtoken?.Clear();
            _dtoken = new List<Int32>();
            foreach (var tok in t)
                _dtoken?.Add(tok);

            // If the selected name has an index token (nonzero) not already present, it is
            // appended so the index itself can become a row.
            var tokI = IndexTokenList.GetIdxToken(_selIndName);
            if (_dtoken != null && tokI != 0 && !_dtoken.Contains(tokI))
                _dtoken.Add(tokI);
        }
        /// <summary>
        /// Fills cboSelWl for market _mid, adding each entry only when its token list exists and
        /// fits FeatureMaster.TotalSymbol. The order is "All Markets", then the "M" indices, then
        /// "Underlying FnO Scrips" (only when "M" indices exist), then a separator, then the sorted
        /// "SR" indices.
        /// </summary>
        private void PopulateSectors()
        {

            cboSelWl.Items.Clear();
            var arrM = Symbols.SIMap.Indices(_mid, "M");
            var arrSR = Symbols.SIMap.Indices(_mid, "SR");

            var t = Symbols.Symbols.CashTokens(_mid);
            if (t != null && t.Count <= FeatureMaster.TotalSymbol)
                cboSelWl.Items.Add("All Markets");
            if (arrM != null && arrM.Length != 0)
            {
                foreach (var ind in arrM)
                {
                    t = Symbols.SIMap.MappedTokensList(_mid, ind);
                    if (t != null && t.Count <= FeatureMaster.TotalSymbol)
                        cboSelWl.Items.Add(ind);
                }
                t = Symbols.Symbols.CashInFO(_mid);
                if (t != null && t.Count <= FeatureMaster.TotalSymbol)
                    cboSelWl.Items.Add("Underlying FnO Scrips");
            }
            if (arrSR != null && arrSR.Length != 0)
            {
                Array.Sort(arrSR);
                // The separator is added only when more than one entry precedes it.
                if (cboSelWl.Items.Count > 1)
                {
                    cboSelWl.Items.Add("__________________________");
                }
                foreach (var ind in arrSR)
                {
                    t = Symbols.SIMap.MappedTokensList(_mid, ind);
                    if (t != null && t.Count <= FeatureMaster.TotalSymbol)
                        cboSelWl.Items.Add(ind);
                }
            }
            if (cboSelWl.Items.Count <= 0) return;
            // The default pick depends on the market id: 1 prefers the F&O entry, 2 looks up
            // "SENSEX" (IndexOf gives -1 and so no selection when it is absent), and others take
            // the first entry; any change raises cboSelWl_SelectedIndexChanged.
            switch (_mid)
            {
                case 1:
                    cboSelWl.SelectedIndex = cboSelWl.Items.Contains("Underlying FnO Scrips") ? cboSelWl.Items.IndexOf("Underlying FnO Scrips") : 0;
                    break;
                case 2:
                    cboSelWl.SelectedIndex = cboSelWl.Items.IndexOf("SENSEX");
                    break;
                default:
                    cboSelWl.SelectedIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Order matters. Fresh _fToken and _ht drop the old rows and data. GetTokens fills the
        /// rows, GetRolloverData fills and prunes _ht, TableInvalidate sizes the grid, and the
        /// default sort runs last. Each call also adds the UpdateLTDateTime subscription.
        /// </summary>
        private void Process()
        {
            _fToken = new List<Int32>();
            _ht = new Hashtable();
            GetTokens();
            GetRolloverData();
            TableInvalidate();
            Inittbl_SortColumn();
            EventManager.Add("UpdateLTDateTime", UpdateLTDateTime);
            Logs.WriteFeatureCount("SPREADROLLOVER");
        }
        /// <summary>
        /// On the event where _count is 3 it refreshes and resets the count; otherwise it only
        /// increments it, so values refresh on every fourth event. The refresh is marshalled to the
        /// UI thread when needed. The row list is not rebuilt here, only the values in _ht.
        /// </summary>
        private void UpdateLTDateTime(object obj)
        {
            if (_count == 3)
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        GetRolloverData();
                        TableInvalidate();
                        _count = 0;
                    }));
                }
                else
                {
                    GetRolloverData();
                    TableInvalidate();
                    _count = 0;
                }
            }
            else
                _count++;
        }
        /// <summary>
        /// Row count follows _fToken even when GetNearNextValue removed a token's data; such rows
        /// paint nothing from tbl_PaintCell.
        /// </summary>
        private void TableInvalidate()
        {

            _tbl.RowCount = _fToken.Count;
            _tbl.InvalidateTable();
        }

        /// <summary>
        /// In menu mode it reloads _dtoken from the combos first. Then each candidate becomes a row
        /// token as follows. A token of series "XX" is replaced by its underlying token, and an
        /// unparsable value gives 0. The token is kept only if it is an underlying with futures.
        /// </summary>
        private void GetTokens()
        {
            if (_isMenu) LoadTok();

            if (_dtoken == null) return;
            for (var i = 0; i < _dtoken.Count; i++)
            {
                Int32.TryParse(Symbols.Symbols.Series(_dtoken[i]) == "XX" ? Symbols.Symbols.UnderLyingToken(_dtoken[i]) : Convert.ToString(_dtoken[i]), out var tok);
                if (!Symbols.Symbols.IsUnderlyingFutures(tok)) continue;

                var ufutures = Symbols.Symbols.UnderlyingFutures(tok);
                if (ufutures == null || ufutures.Count == 0) continue;

                // Volumes restart at "0" for each underlying. Month-3 contracts are skipped. A
                // token is added once, as soon as both a month-1 and a month-2 contract show a
                // total volume other than "0". Example: near volume "1200" with next volume "0"
                // leaves the underlying out.
                var o1Ft = "0";
                var o2Ft = "0";
                foreach (var tokf in ufutures)
                {

                    switch (Symbols.Symbols.FOMonth(tokf))
                    {
                        case 3:
                            continue;
                        case 1:
                            o1Ft = Symbol.Value(tokf, "SYMBOL_TOTVOL");
                            break;
                        case 2:
                            o2Ft = Symbol.Value(tokf, "SYMBOL_TOTVOL");
                            break;
                    }
                    if (o1Ft != "0" && o2Ft != "0" && _fToken.Contains(tok) == false)
                        _fToken.Add(tok);


                }
            }

        }

        /// <summary>
        /// Resolves the row to its data and returns without painting when any list is missing or
        /// empty, the row is past _fToken, or no entry exists.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
        {

            if (_ht == null || _fToken == null || _ht.Count == 0 || _fToken.Count == 0) return;
            if (e.Row >= _fToken.Count) return;
            _pobj = (SpreadRollOverData)_ht[_fToken[e.Row]];
            if (_pobj == null) return;
            if (_ht.Contains(_fToken[e.Row]) == false) e.CellValue = "";
            switch (e.ID)
            {
                case "Exchange":
                    e.CellValue = Symbols.Symbols.MarketName(_pobj.Tok);
                    break;
                case "Ticker":
                    e.CellValue = Symbols.Symbols.Ticker(_pobj.Tok);
                    if (Symbols.Symbols.SType(_pobj.Tok) == "I")
                    {
                        e.TextColor = Color.Blue;
                    }
                    break;
                case "SPOT":
                    e.CellValue = _pobj.Spot;
                    break;

                case "SYMBOL_TICK":
                    e.CellValue = Symbol.Value(_pobj.Tok, "SYMBOL_TICK");
                    break;
                case "NEAR":
                    e.CellValue = _pobj.Near;
                    break;
                case "NEXT":
                    e.CellValue = _pobj.Next;
                    break;
                // The percent columns get "%" and an up or down colour unless their value is still
                // the "-" placeholder.
                case "SPREADPC":
                    if (_pobj.Nextnear != "-")
                    {
                        e.CellValue = _pobj.Nextnear + "%";
                        SetUpDownColor(e);
                    }
                    else e.CellValue = _pobj.Nextnear;
                    break;
                case "SYMBOL_CHANGEPCOI":
                    if (_pobj.Nearoichgper != "-")
                    {
                        e.CellValue = _pobj.Nearoichgper + "%";
                        SetUpDownColor(e);
                    }
                    else e.CellValue = _pobj.Nearoichgper;
                    break;
                case "ROLLOVERPC":
                    if (_pobj.Rollpc != "-")
                    {
                        e.CellValue = _pobj.Rollpc + "%";
                        SetUpDownColor(e);
                    }
                    else e.CellValue = _pobj.Rollpc;
                    break;
                default:
                    e.CellValue = "";
                    break;
            }
        }
        /// <summary>
        /// Runs after "%" is appended and checks only the leading character: "-0.50%" gets the down
        /// colour, "0.00%" the up colour.
        /// </summary>
        private static void SetUpDownColor(PaintCellArgs e)
        {
            e.TextColor = e.CellValue.StartsWith("-") ? TableDefaults.ChangeDownColor : TableDefaults.ChangeUpColor;
        }

        /// <summary>
        /// Get-or-create on _ht, keyed by underlying token; new entries start with every field "-".
        /// Process must have created _ht first.
        /// </summary>
        private static SpreadRollOverData GetToken(Int32 sy)
        {
            var pObj = _ht[sy] as SpreadRollOverData;
            if (pObj != null) return pObj;

            pObj = new SpreadRollOverData(sy);
            _ht.Add(sy, pObj);
            return pObj;
        }

        /// <summary>
        /// Spot starts as SYMBOL_TPRICE and is replaced by the index value when the token is an
        /// index. For "CUR" it becomes CurSpotPrice when present, otherwise SYMBOL_TPRICE,
        /// overriding any index value. For "COM" it becomes the MCX spot formatted with the token's
        /// price format.
        /// </summary>
        private void GetRolloverData()
        {           
            if (_fToken == null || _fToken.Count == 0) return;
            foreach (var tok in _fToken)
            {
                var pobj = GetToken(tok);

                var sp = Data.Symbol.Value(tok, "SYMBOL_TPRICE");
                var ac = Symbols.Symbols.AssetClass(tok);

                if ((IndexTokenList.IsIndexAvailable(tok)))
                    sp = Index.Value(IndexTokenList.GetIndexPosition(tok), "INDEX_CURRENTVALUE");
                switch (ac)
                {
                    case "CUR" when !CurSpotPrice.ContainsKey(tok):
                        sp = Data.Symbol.Value(tok, "SYMBOL_TPRICE");
                        break;
                    case "CUR":
                        sp = CurSpotPrice[tok];
                        break;
                    case "COM":
                        sp = EODDatas.getMcxSpotPrice(tok).ToString(Symbols.Symbols.PriceFormatString(tok));
                        break;
                }
                pobj.Spot = sp;
                
                var uf = Symbols.Symbols.UnderlyingFutures(tok);
                if (uf == null || uf.Count == 0) continue;
                // Each underlying future updates this underlying's entry; a spot that cannot be
                // parsed is passed as 0.
                foreach (var t in uf) 
                    GetData(t, tok, Double.TryParse(sp, out var spv) ? spv : 0);
            }
            // Runs once after all underlyings are filled, so the percents use this pass's prices
            // and OI.
            GetNearNextValue();
        }
        /// <summary>
        /// Entries whose near OI change percent or next OI is still "-" are removed. Keys are
        /// collected first and removed after the loop, because changing a Hashtable while
        /// enumerating its keys throws.
        /// </summary>
        private static void GetNearNextValue()
        {
            if (_ht == null || _ht.Count == 0) return;

            var removeKeys = new List<Int32>();
            foreach (Int32 k in _ht.Keys)
            {
                var pobj = (SpreadRollOverData)_ht[k];
                if (pobj.Nearoichgper == "-" || pobj.Nextoi == "-")
                    removeKeys.Add(k);
                else
                {
                    Double.TryParse(pobj.Near, out var nearprice);
                    Double.TryParse(pobj.Next, out var nextprice);
                    Double.TryParse(pobj.Nearoi, out var nearoi);
                    Double.TryParse(pobj.Nextoi, out var nextoi);
                    // A far OI of "-" fails to parse and counts as 0 in the rollover sum.
                    Double.TryParse(pobj.Faroi, out var faroi);
                    try
                    {
                        //*****Next near=[(Next-Near)/ Near] * 100*******
                        var nextNear = (nextprice - nearprice) / nearprice * 100;
                        pobj.Nextnear = nextNear.ToString("N2");
                        //*****Roll over= [(Nextoi + Faroi)÷ (Nearoi + Nextoi + Faroi)]*100*********
                        var roll = ((nextoi + faroi) / (nearoi + nextoi + faroi)) * 100;
                        pobj.Rollpc = roll.ToString("N2");
                    }
                    catch (Exception ex)
                    {
                        Logs.Write(ex);
                    }
                }
            }
            if (removeKeys.Count > 0)
            {
                foreach (var k in removeKeys)
                    if (_ht.ContainsKey(k)) _ht.Remove(k);
            }
        }

        /// <summary>
        /// One static OI-change calculator shared by all instances; GetData uses it for near-month
        /// OI change percent.
        /// </summary>
        private static readonly CalOpenInterest Oi = new CalOpenInterest();
        /// <summary>
        /// Routes one future by its month type into its underlying's entry. Month 1 sets the near
        /// price, volume, OI and OI change percent. Month 2 sets the next price, volume and OI.
        /// Month 3 sets the far OI only, and other month values change nothing.
        /// </summary>
        private static void GetData(Int32 lt, Int32 utok, Double spot)
        {
            try
            {
                var monthType = Symbols.Symbols.FOMonth(lt);
                var pobj = GetToken(utok);
                switch (monthType)
                {
                    case 1:
                        {
                            // Double.Parse throws on an unparsable price. The catch logs it and
                            // leaves that month's fields as they were, so a new entry keeps "-"
                            // and GetNearNextValue removes it.
                            var ltp = Double.Parse(Symbol.Value(lt, "SYMBOL_TPRICE"));
                            var vol = Symbol.Value(lt, "SYMBOL_TOTVOL");
                            var oi = Symbol.Value(lt, "SYMBOL_OI");
                            var oiPer = Oi.GetOIChgPer(lt);
                            pobj.Near = ltp.ToString(Symbols.Symbols.PriceFormatString(lt));
                            pobj.NearVol = vol;
                            pobj.Nearoi = oi;
                            pobj.Nearoichgper = oiPer.ToString("N2");
                            break;
                        }

                    case 2:
                        {
                            var ltp = Double.Parse(Symbol.Value(lt, "SYMBOL_TPRICE"));

                            var vol = Symbol.Value(lt, "SYMBOL_TOTVOL");
                            var oi = Symbol.Value(lt, "SYMBOL_OI");
                            pobj.Next = ltp.ToString(Symbols.Symbols.PriceFormatString(lt));
                            pobj.Nextvol = vol;
                            pobj.Nextoi = oi;
                            break;
                        }

                    case 3:
                        {
                            var oi = Symbol.Value(lt, "SYMBOL_OI");
                            pobj.Faroi = oi;
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }
        /// <summary>
        /// Unregisters the table and the refresh handler so UpdateLTDateTime no longer reaches this
        /// window once its handle is gone.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            _tbl?.RemoveTableList(_tbl);
            EventManager.Remove("UpdateLTDateTime", UpdateLTDateTime);
            base.OnHandleDestroyed(e);
        }
        /// <summary>
        /// Appends the watchlists to cboSelWl without clearing it first, selecting _wlName when
        /// listed and otherwise the first entry; any exception is logged.
        /// </summary>
        private void LoadWatchList()
        {
            try
            {
                var wl = WList.GetWL();
                if (wl == null || wl.Length == 0) return;
                foreach (var wli in wl)
                {
                    cboSelWl.Items.Add(wli);
                }
                if (cboSelWl.Items.Contains(_wlName))
                    cboSelWl.SelectedItem = _wlName;
                else
                    cboSelWl.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "LoadWatchLIst Method");
            }
        }

        /// <summary>
        /// Rebuilds everything through Process; in menu mode this also reloads the tokens from the
        /// current combo selections.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {

            Process();
        }
        /// <summary>
        /// With no candidate tokens it only empties the grid; otherwise it runs Process, logging
        /// any exception.
        /// </summary>
        private void Btnapp()
        {
            try
            {
                if (_dtoken == null || _dtoken.Count == 0)
                {
                    _tbl.RowCount = 0;
                    _tbl.InvalidateTable();
                    return;
                }
                Process();
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Roll over");
            }
        }
    }

    /// <summary>
    /// Per-underlying row data held as display strings; "-" marks a value not yet filled, which
    /// GetNearNextValue, SortDerivative and tbl_PaintCell all test or parse around.
    /// </summary>
    internal class SpreadRollOverData
    {
        public Int32 Tok;
        public string Spot = "-", SpotVol = "-", Near = "-", NearVol = "-", Nearoichgper = "-", Next = "-", Nextvol = "-",
            Nearspot = "-", Nextspot = "-", Nextnear = "-", Nearoi = "-", Nextoi = "-", Faroi = "-", Rollpc = "-";

        public SpreadRollOverData(Int32 t)
        {
            Tok = t;
        }
    }
}
