/*
 * Shows two small live tables for a chosen market index or watchlist: the top one holds the
 * biggest gainers and the bottom one the biggest losers by percentage change. Picking a market
 * fills the index box, and picking an index loads its tokens into _cmtok. Those tokens are
 * filtered by series into _eqtok and ranked into the two row lists. Later "UpdateSTS" events
 * re-rank a single token within those lists, and every fifteenth update triggers a repaint. The
 * paint, selection and double-click handlers read their token by row index from the same two
 * lists, and the static Locker guards them against concurrent updates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controls;
using Core;
using Core.Table;
using Data;
using Strings;
using Symbols;

namespace Evviro
{
    /// <summary>
    /// This control uses two Generic List of symbol tokens _tsGChgper and _tsLChgper
    /// which maintain sorted lists of up to 5 tokens of series "EQ" or "XX"
    /// with a positive and a negative change.
    /// </summary>
    public class TopStksHomePage : WndFrame
    {
        /// <summary>
        /// Static, so one instance is shared by every page; PaintValue uses only its isunusual
        /// check.
        /// </summary>
        private static readonly SecCmenu CMenuInd = new SecCmenu();
        /// <summary>
        /// One menu serves both tables; the row-selection handlers set its selectedToken so menu
        /// actions apply to the last row picked in either table.
        /// </summary>
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Tokens of the current series for the loaded selection; UpdateSTS ignores any token not
        /// in this list.
        /// </summary>
        private readonly List<int> _eqtok = new List<int>();
        /// <summary>
        /// Every token loaded for the current index or watchlist, before the series filter.
        /// </summary>
        private readonly List<int> _cmtok = new List<int>();
        /// <summary>
        /// Row limit for each list; GetTopStocks lowers it when fewer tokens qualify, e.g. 3 tokens
        /// give 3.
        /// </summary>
        private int MAX_ITEM = 5;

        /// <summary>
        /// Column IDs double as the field keys passed to Symbol.Value when painting a cell.
        /// </summary>
        private readonly TableColumn[] _col =
        {
            new TableColumn("Exchange", 15, 0, true, false),
            new TableColumn("Ticker", 90, 1, true, false),
            new TableColumn("SYMBOL_TPRICE", 60, 2, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("SYMBOL_TICK", 15, 3, true, true),
            new TableColumn("SYMBOL_CHANGEPC", 50, 4, true, true),
            new TableColumn("SYMBOL_TOTVOL", 80, 5, true, true)
        };

        private string _selXchName = "";
        private string _selIndName = "";
        /// <summary>
        /// Row source for the top table: tokens with a positive change, largest first.
        /// </summary>
        private readonly List<int> _tsGChgper;
        /// <summary>
        /// Row source for the bottom table: tokens with a negative change, most negative first.
        /// </summary>
        private readonly List<int> _tsLChgper;
        private readonly CompareTopStocks _cmp;
        private readonly Sorter _st;
        private readonly FunctionsUtil fu;
        private readonly DateTime _ltdate;
        private readonly DateTime _ltddate;
        /// <summary>
        /// _fieldId and _isAsc are set by UpdateChangeList just before sorting and read by Compare.
        /// </summary>
        private string _fieldId;
        private bool _isAsc;
        /// <summary>
        /// Static, so updates from all pages count toward the same refresh throttle.
        /// </summary>
        private static int _c;
        private int _mid;
        /// <summary>
        /// _oldselInd and _oldselXch hold the last selection that loaded, used to undo a selection
        /// that exceeds the symbol limit.
        /// </summary>
        private int _oldselInd;
        private int _oldselXch;
        private int _selInd;
        private int _selXch;
        private static readonly object Locker = new object();
        private Table _tblLeft;
        private Table _tblRight;
        private TableManager _tmL;
        private TableManager _tmR;

        private IContainer components;
        private CPanel pnlMain;
        private CSplitContainer sptMain;
        private CPanel pnlLeft;
        private CPanel pnlRight;
        private CTableLayoutPanel tlTop;
        private ComboBox cbomarkets;
        private ComboBox cboIndex;

        public TopStksHomePage()
        {
            _tsGChgper = new List<int>(MAX_ITEM);
            _tsLChgper = new List<int>(MAX_ITEM);
            _cmp = new CompareTopStocks();
            _st = new Sorter();
            fu = new FunctionsUtil();
            InitializeComponent();
            // Passing readonly fields by ref is allowed here only because this is the constructor.
            fu.GetAllDate(ref _ltdate, ref _ltddate);
            // Init runs after InitializeComponent because it adds the grids to panels created
            // there.
            Init();
            AddToolBarItems(MkToolBarRight());
            // Adding items does not select any, so nothing loads until OnLoad sets the default
            // exchange.
            PopulateOptions();
            CaptionText = Strings.Strings.Get("TOPSTOCKS");
        }

        private void Init()
        {
            // Both managers are looked up by the same key, the type name.
            _tmL = TableManagers.Get(GetType().Name);
            _tmR = TableManagers.Get(GetType().Name);
            _tblLeft = new Table(_tmL, _col) {IsDragDropEnable = true};
            _tblRight = new Table(_tmR, _col) {IsDragDropEnable = true};
            _tblLeft.RowHeight = _tblRight.RowHeight = 19;
            // Row count is fixed at the initial limit of 5; rows beyond a list's length stay blank
            // in the paint handlers.
            _tblLeft.RowCount = _tblRight.RowCount = MAX_ITEM;
            _tblLeft.ItemsFont = _tblRight.ItemsFont =
                new Font(TableDefaults.ItemsFont.Name, 8.25f, TableDefaults.ItemsFont.Style);
            _tblLeft.FillLastColumn = _tblRight.FillLastColumn = true;
            _tblLeft.PaintCell += tblLeft_PaintCell;
            _tblRight.PaintCell += tblRight_PaintCell;
            _tblLeft.DoubleClick += tblLeft_DoubleClick;
            _tblRight.DoubleClick += tblRight_DoubleClick;
            _tblLeft.RowSelectionChanged += tblLeft_RowSelectionChanged;
            _tblRight.RowSelectionChanged += tblRight_RowSelectionChanged;
            _tblLeft.ContextMenuStripRow = _tblRight.ContextMenuStripRow = _cMenuSym.MkMenu(true);

            EventManager.Add("UpdateSTS", UpdateSTS);

            pnlLeft.Controls.Add(_tblLeft.Grid);
            pnlRight.Controls.Add(_tblRight.Grid);
            
            Dock = DockStyle.Fill;
            
            // Applies the current theme once before subscribing to later changes.
            ThemeChanged(null);
            EventManager.Add("ThemeChanged", ThemeChanged);
            EventManager.Add("GlobalFontChanged", CustFontChanged);
        }

        private void ThemeChanged(object obj)
        {
            tlTop.BackColor = sptMain.BackColor = Themes.Color1;
        }

        private void CustFontChanged(object obj)
        {
            _tblLeft.Customize(_tmL);
            _tblRight.Customize(_tmR);
            _tblLeft.ItemsFont = _tblRight.ItemsFont =
                new Font(TableDefaults.ItemsFont.Name, 8.25f, TableDefaults.ItemsFont.Style);
            _tblLeft.InvalidateTable();
            _tblRight.InvalidateTable();
        }

        private void tblLeft_RowSelectionChanged(int rowIndex)
        {
            // Rows past the list length are empty cells, so selecting them does nothing.
            if (_tsGChgper == null || rowIndex < 0 || rowIndex >= _tsGChgper.Count)
                return;
            int token = _tsGChgper[rowIndex];
            _cMenuSym.selectedToken = token;
            _tblLeft.selectedToken = token;
            LoginManager.LastTokenSelected = token;
            EventManager.Invoke("SymbolChanged", token);
        }

        private void tblRight_RowSelectionChanged(int rowIndex)
        {
            if (_tsLChgper == null || rowIndex < 0 || rowIndex >= _tsLChgper.Count)
                return;
            int token = _tsLChgper[rowIndex];
            _cMenuSym.selectedToken = token;
            _tblRight.selectedToken = token;
            LoginManager.LastTokenSelected = token;
            EventManager.Invoke("SymbolChanged", token);
        }

        private static ToolStripItem[] MkToolBarRight()
        {
            var btnDown = new CToolButton("POPUP", "POPUP", null);
            btnDown.Click += PopupWindow;
            return new ToolStripItem[] {btnDown};
        }

        private static void PopupWindow(object sender, EventArgs e)
        {
            // Users entitled above the gold level get the full window; everyone else gets the
            // low-end one.
            if (LoginManager.Entitlement > FeatureMaster.UserGold)
                WorkSpace.Manager.Create("Evviro", "FrmTopStocks", null, WindowsBound.Get("FrmTopStocks"));
            else
                WorkSpace.Manager.Create("Evviro", "FrmTopStockLowEnd", null,
                                         WindowsBound.Get("FrmTopStockLowEnd"));
        }

        private void UpdateSTS(object obj)
        {
            if (obj == null) return;
            var t = (int) obj;
            // Only tokens from the loaded selection and series can enter the lists.
            if (!_eqtok.Contains(t))
                return;
            try
            {
                lock (Locker)
                    ProcessTopStocksList(t);
                _c++;
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }

            // The count is zero here only when it was zero before and processing threw before the
            // increment.
            if (_c == 0)
                RefreshTable();
            // Repaints once every 15 processed updates: updates 1 to 14 only change the lists, and
            // the 15th resets the count and repaints.
            if (_c != 0 && _c == 15)
            {
                _c = 0;
                RefreshTable();
            }
        }

        private void ProcessTopStocksList(int t)
        {
            // Reads SYMBOL_CHANGE, while ranking in Compare uses SYMBOL_CHANGEPC; an unparsable
            // value leaves 0, so the token is dropped from both lists.
            float chng;
            float.TryParse(Symbol.Value(t, "SYMBOL_CHANGE"), out chng);
            // Removing from the opposite list first moves a token that changed sign, e.g. a gainer
            // that drops to -0.4 leaves the top table before joining the bottom one.
            if (chng <= 0)
                _tsGChgper.Remove(t);
            if (chng >= 0)
                _tsLChgper.Remove(t);
            if (chng > 0)
            {
                UpdateChangeList(_tsGChgper, t, false);
                return;
            }
            if (chng < 0)
                UpdateChangeList(_tsLChgper, t, true);
        }

        private void UpdateChangeList(List<int> chgpc, int t, bool isAsc)
        {
            // The sort reads these fields through Compare, so they must be set before
            // InsertionSort.
            _isAsc = isAsc;
            _fieldId = "SYMBOL_CHANGEPC";

            if (!chgpc.Contains(t))
                chgpc.Add(t);
            _st.InsertionSort(chgpc, Compare);
            // Trims the tail beyond the limit: 6 entries with a limit of 5 give RemoveRange(5, 1),
            // dropping the weakest entry.
            if (chgpc.Count > MAX_ITEM)
                chgpc.RemoveRange(chgpc.Count - (chgpc.Count - MAX_ITEM), chgpc.Count - MAX_ITEM);
        }

        private int Compare(int x, int y)
        {
            // Unparsable values count as 0. Ascending order puts -3.2 before -1.5 for losers;
            // descending order puts 4.1 before 2.0 for gainers.
            if (string.IsNullOrEmpty(_fieldId))
                return 0;
            float a;
            float.TryParse(Symbol.Value(x, _fieldId), out a);
            float b;
            float.TryParse(Symbol.Value(y, _fieldId), out b);
            if (_isAsc)
                return a.CompareTo(b);
            return b.CompareTo(a);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Setting the index fires cbomarkets_SelectedIndexChanged, which starts the first
            // load.
            if (cbomarkets.Items.Count > LoginManager.SetDefaultExchangeID)
                cbomarkets.SelectedIndex = LoginManager.SetDefaultExchangeID;
            AppLogs.Logs.WriteFeatureCount("TOPSTOCKS");
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Unsubscribes the three handlers registered in Init.
            EventManager.Remove("UpdateSTS", UpdateSTS);
            EventManager.Remove("ThemeChanged", ThemeChanged);
            EventManager.Remove("GlobalFontChanged", CustFontChanged);
            base.OnHandleDestroyed(e);
        }

        private bool GetTokens()
        {
            List<int> t;
            // Indexes below the broker market count are markets; the next index is the watchlist
            // entry added by PopulateOptions.
            if (_selXch < UC.GetBrokerMktCount())
            {
                if (_selInd == 0 && _selIndName.Equals("All Markets"))
                {
                    // Market 3 uses the cash-in-FO list with index tokens for "All Markets"; other
                    // markets use plain cash tokens.
                    t = _mid == 3 ? Symbols.Symbols.CashInFOwithIndex(_mid) : Symbols.Symbols.CashTokens(_mid);
                    return LoadTokenList(t);
                }
                if (_selIndName.Equals("Underlying FnO Scrips"))
                {
                    t = Symbols.Symbols.CashInFO(_mid);
                    return LoadTokenList(t);
                }
                t = SIMap.MappedTokensList(_mid, _selIndName);
                return LoadTokenList(t);
            }
            if (_selXch >= UC.GetBrokerMktCount())
            {
                t = WL.WList.GetWLItems(_selIndName);
                return LoadTokenList(t);
            }
            return true;
        }

        private bool LoadTokenList(List<int> t)
        {
            // A null list empties both tables and reports failure, so the caller skips its own
            // reload.
            if (t == null)
            {
                _cmtok.Clear();
                ClearData();
                GetTopStocks();
                RefreshTable();
                return false;
            }

            // Over the limit the tables are cleared. When the exchange did not change, the
            // previous index is reselected, which re-enters cboIndex_SelectedIndexChanged on the
            // same thread; the lock is re-entrant, so this does not block.
            if (t.Count > FeatureMaster.TotalSymbol)
            {
                ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
                _cmtok.Clear();
                ClearData();
                GetTopStocks();
                RefreshTable();
                if (_selXch == _oldselXch)
                    cboIndex.SelectedIndex = _oldselInd;
                return false;
            }
            _cmtok.Clear();
            foreach (var i in t)
                _cmtok.Add(i);
            return true;
        }

        private void GetTopStocks()
        {
            if (_cmtok == null)
                return;

            // Market 3 ranks "XX" series tokens; all other markets rank "EQ".
            string series = _mid == 3 ? "XX" : "EQ";
            IEnumerable<int> equities = from t in _cmtok where Symbol.Value(t, "series") == series select t;
            // Appends without clearing, so callers run ClearData first.
            foreach (var t in equities)
                _eqtok.Add(t);
            if (_eqtok != null && _eqtok.Count > 0)
            {
                _cmp.FieldId = "SYMBOL_CHANGEPC";
                _eqtok.Sort(_cmp);
                // Example: 8 tokens set the limit to 5, so gainer candidates are indexes 0 to 4
                // and loser candidates are 7 down to 3; with 3 tokens both loops scan all three.
                MAX_ITEM = _eqtok.Count <= 5 ? _eqtok.Count : 5;
                for (int i = 0; i < MAX_ITEM; i++)
                {
                    // Skips candidates with a negative change and those whose total value is zero
                    // or unparsable.
                    if (Symbol.Value(_eqtok[i], "SYMBOL_CHANGEPC").StartsWith("-"))
                        continue;
                    double totval;
                    double.TryParse(Symbol.Value(_eqtok[i], "SYMBOL_TOTVAL"), out totval);
                    if (totval == 0)
                        continue;
                    _tsGChgper.Add(_eqtok[i]);
                }
                for (int i = _eqtok.Count - 1; i >= _eqtok.Count - MAX_ITEM; i--)
                {
                    // Loser candidates are taken from the end of the sorted list and kept only
                    // when their change is negative.
                    if (Symbol.Value(_eqtok[i], "SYMBOL_CHANGEPC").StartsWith("-"))
                        _tsLChgper.Add(_eqtok[i]);
                }
            }
        }

        private void PopulateOptions()
        {
            // Market names come first and the watchlist entry comes last, matching the index
            // checks in GetTokens and cbomarkets_SelectedIndexChanged.
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
                cbomarkets.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            cbomarkets.Items.Add(Strings.Strings.Get("WATCHLIST"));
        }

        private void tblLeft_PaintCell(PaintCellArgs e)
        {
            if (_tsGChgper == null || _tsGChgper.Count == 0)
                return;
            if (e.Row >= _tsGChgper.Count)
                return;
            int token = _tsGChgper[e.Row];
            PaintValue(e, token);
        }

        private void tblRight_PaintCell(PaintCellArgs e)
        {
            if (_tsLChgper == null || _tsLChgper.Count == 0)
                return;
            if (e.Row >= _tsLChgper.Count)
                return;
            int token = _tsLChgper[e.Row];
            PaintValue(e, token);
        }

        private static void PaintValue(PaintCellArgs e, int token)
        {
            string val = Symbol.Value(token, e.ID);
            // Volume is shown with group separators, e.g. 1234567 becomes "1,234,567"; unparsable
            // text shows 0.
            if (e.ID == "SYMBOL_TOTVOL")
            {
                long lvol;
                long.TryParse(val, out lvol);
                val = lvol.ToString("N0");
                if (CMenuInd.isunusual(token))
                    e.TextColor = Color.Blue;
            }
            // Matches both the SYMBOL_CHANGE and SYMBOL_CHANGEPC IDs. Values starting with "0.00"
            // or "NA" keep the default color.
            if (e.ID.StartsWith("SYMBOL_CHANGE"))
            {
                if (val.StartsWith("-"))
                    e.TextColor = TableDefaults.ChangeDownColor;
                else if (!val.StartsWith("0.00") && !val.StartsWith("NA"))
                    e.TextColor = TableDefaults.ChangeUpColor;
            }
            e.CellValue = val;
        }

        private void tblRight_DoubleClick(int rowIndex)
        {
            if (_tsLChgper == null || rowIndex < 0 || rowIndex >= _tsLChgper.Count)
                return;
            int token = _tsLChgper[rowIndex];
            _cMenuSym.DoubleClickEvent(token);
        }

        private void tblLeft_DoubleClick(int rowIndex)
        {
            if (_tsGChgper == null || rowIndex < 0 || rowIndex >= _tsGChgper.Count)
                return;
            int token = _tsGChgper[rowIndex];
            _cMenuSym.DoubleClickEvent(token);
        }

        private void cboIndex_SelectedIndexChanged(object sender, EventArgs e)
        {
            int ind = cboIndex.SelectedIndex;
            // Clearing the items fires this handler with -1, which is ignored here.
            if (ind < 0)
                return;
            _selInd = ind;
            _selIndName = cboIndex.SelectedItem.ToString();

            lock (Locker)
            {
                if (GetTokens())
                {
                    ClearData();
                    // Remembered only after a successful load, so a rejected selection can be
                    // reverted.
                    _oldselXch = _selXch;
                    _oldselInd = _selInd;
                    GetTopStocks();
                    RefreshTable();
                }
                // The separator row cannot be used as a selection; stepping back one item fires
                // this handler again for the entry above it.
                if (_selIndName.StartsWith("____"))
                {
                    cboIndex.SelectedIndex = _selInd - 1;
                }
            }
        }

        private void ClearData()
        {
            _tsGChgper.Clear();
            _tsLChgper.Clear();
            _eqtok.Clear();
        }

        private void cbomarkets_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selXch = cbomarkets.SelectedIndex;
            _selXchName = cbomarkets.SelectedItem.ToString();
            if (_selXch < UC.GetBrokerMktCount())
            {
                _mid = UC.GetBrokerMktID(_selXch);
                // An unsubscribed market gets an empty index list and empty tables.
                if (!UC.IsActiveMarket(_mid))
                {
                    ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC")
                                     + " " + _selXchName + " " + Strings.Strings.Get("XCH"));
                    cboIndex.Items.Clear();
                    ClearData();
                    RefreshTable();
                    return;
                }

                // BuildIndexList sets a selection, which fires cboIndex_SelectedIndexChanged to
                // load the tokens.
                BuildIndexList();
            }
            if (_selXch >= UC.GetBrokerMktCount())
            {
                cboIndex.Items.Clear();
                cboIndex.Items.AddRange(WL.WList.GetWL());
                if (cboIndex.Items.Count > 0)
                    cboIndex.SelectedIndex = 0;
            }
            RefreshTable();
        }

        private void BuildIndexList()
        {
            if (cboIndex == null)
                return;
            cboIndex.Items.Clear();
            // "M" indices, and "All Markets", are listed only when their token count is within
            // FeatureMaster.TotalSymbol.
            string[] univ = SIMap.Indices(_mid, "M");
            if (univ != null && univ.Length > 0)
            {
                List<int> tkn = Symbols.Symbols.CashTokens(_mid);
                if (tkn != null && tkn.Count <= FeatureMaster.TotalSymbol)
                    cboIndex.Items.Add("All Markets");
                foreach (string idxName in univ)
                {
                    tkn = SIMap.MappedTokensList(_mid, idxName);
                    if (tkn != null && tkn.Count <= FeatureMaster.TotalSymbol)
                        cboIndex.Items.Add(idxName);
                }
            }

            if (_mid == 3)
            {
                var idxlist = SIMap.Indices(_mid, "SR");
                List<int> tkn = Symbols.Symbols.FODerivative(_mid);
                if (tkn != null && tkn.Count <= FeatureMaster.TotalSymbol)
                {
                    // Removing before inserting keeps a single "All Markets" entry at the top for
                    // market 3.
                    cboIndex.Items.Remove("All Markets");
                    cboIndex.Items.Insert(0, "All Markets");
                }
                if (idxlist != null && idxlist.Length > 0)
                {
                    Array.Sort(idxlist);
                    // The separator is added only when at least two entries already sit above it.
                    if (cboIndex.Items.Count > 1)
                        cboIndex.Items.Add("__________________________");
                    
                    var idxNames = from t in idxlist
                                   select new IndexEntry<string, List<int>>(t, SIMap.MappedTokensList(_mid, t)) into entry
                                   where entry.idxTokens != null
                                   where !(entry.idxTokens.Count > FeatureMaster.TotalSymbol)
                                   select entry.name;

                    foreach (string i in idxNames)
                        cboIndex.Items.Add(i);
                }
            }
            if (cboIndex.Items.Count > 0)
            {
                switch (_mid)
                {
                    case 1:
                        cboIndex.SelectedIndex = cboIndex.Items.Contains("Underlying FnO Scrips")
                                                     ? cboIndex.Items.IndexOf("Underlying FnO Scrips")
                                                     : 0;
                        break;
                    case 2:
                        // If "SENSEX" is absent, IndexOf gives -1 and the selection is cleared, so
                        // nothing loads.
                        cboIndex.SelectedIndex = cboIndex.Items.IndexOf("SENSEX");
                        break;
                    default:
                        cboIndex.SelectedIndex = 0;
                        break;
                }
            }
        }

        private void RefreshTable()
        {
            // Invalidating makes both grids repaint through the PaintCell handlers.
            if (_tblLeft != null)
                _tblLeft.InvalidateTable();
            if (_tblRight != null)
                _tblRight.InvalidateTable();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a top bar with the market and index boxes above a horizontal split, with the
        /// gainers table in the upper panel and the losers table in the lower one.
        /// </summary>
        private void InitializeComponent()
        {
            pnlMain = new CPanel();
            sptMain = new CSplitContainer();
            pnlLeft = new CPanel();
            pnlRight = new CPanel();
            tlTop = new CTableLayoutPanel();
            cboIndex = new ComboBox();
            cbomarkets = new ComboBox();
            pnlMain.SuspendLayout();
            ((ISupportInitialize) sptMain).BeginInit();
            sptMain.Panel1.SuspendLayout();
            sptMain.Panel2.SuspendLayout();
            sptMain.SuspendLayout();
            tlTop.SuspendLayout();
            SuspendLayout();
            // 
            // ToolBarContainer
            // 
            ToolBarContainer.Size = new Size(294, 24);
            // 
            // TableContainer
            // 
            TableContainer.Location = new Point(0, 0);
            TableContainer.Size = new Size(294, 320);
            // 
            // pnlMain
            // 
            pnlMain.BorderStyle = BorderStyle.FixedSingle;
            pnlMain.Controls.Add(sptMain);
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            pnlMain.Location = new Point(0, 47);
            pnlMain.Margin = new Padding(0);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new Size(294, 273);
            pnlMain.TabIndex = 10;
            // 
            // sptMain
            // 
            sptMain.AllowDrop = true;
            sptMain.Dock = DockStyle.Fill;
            sptMain.Location = new Point(0, 0);
            sptMain.Margin = new Padding(0);
            sptMain.Name = "sptMain";
            sptMain.Orientation = Orientation.Horizontal;
            sptMain.Panel1.Controls.Add(pnlLeft);
            sptMain.Panel2.Controls.Add(pnlRight);
            sptMain.Size = new Size(292, 271);
            sptMain.SplitterDistance = 133;
            sptMain.SplitterWidth = 5;
            sptMain.TabIndex = 9;
            // 
            // pnlLeft
            // 
            pnlLeft.Dock = DockStyle.Fill;
            pnlLeft.Location = new Point(0, 0);
            pnlLeft.Margin = new Padding(0);
            pnlLeft.Name = "pnlLeft";
            pnlLeft.Size = new Size(292, 133);
            pnlLeft.TabIndex = 5;
            // 
            // pnlRight
            // 
            pnlRight.Dock = DockStyle.Fill;
            pnlRight.Location = new Point(0, 0);
            pnlRight.Margin = new Padding(0);
            pnlRight.Name = "pnlRight";
            pnlRight.Size = new Size(292, 133);
            pnlRight.TabIndex = 6;
            // 
            // tlTop
            // 
            tlTop.ColumnCount = 2;
            tlTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tlTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlTop.Controls.Add(cboIndex, 0, 0);
            tlTop.Controls.Add(cbomarkets, 0, 0);
            tlTop.Dock = DockStyle.Top;
            tlTop.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            tlTop.Location = new Point(0, 24);
            tlTop.Margin = new Padding(0);
            tlTop.Name = "tlTop";
            tlTop.RowCount = 1;
            tlTop.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlTop.Size = new Size(294, 23);
            tlTop.TabIndex = 9;
            // 
            // cboIndex
            // 
            cboIndex.Anchor = AnchorStyles.Left;
            cboIndex.DropDownHeight = 200;
            cboIndex.DropDownStyle = ComboBoxStyle.DropDownList;
            cboIndex.DropDownWidth = 180;
            cboIndex.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            cboIndex.FormattingEnabled = true;
            cboIndex.IntegralHeight = false;
            cboIndex.Location = new Point(80, 0);
            cboIndex.Margin = new Padding(0);
            cboIndex.Name = "cboIndex";
            cboIndex.Size = new Size(161, 22);
            cboIndex.TabIndex = 6;
            cboIndex.SelectedIndexChanged += cboIndex_SelectedIndexChanged;
            // 
            // cbomarkets
            // 
            cbomarkets.Anchor = AnchorStyles.Left;
            cbomarkets.DropDownStyle = ComboBoxStyle.DropDownList;
            cbomarkets.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            cbomarkets.FormattingEnabled = true;
            cbomarkets.Location = new Point(0, 0);
            cbomarkets.Margin = new Padding(0);
            cbomarkets.Name = "cbomarkets";
            cbomarkets.Size = new Size(80, 22);
            cbomarkets.TabIndex = 5;
            cbomarkets.SelectedIndexChanged += cbomarkets_SelectedIndexChanged;
            // 
            // TopStksHomePage
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlMain);
            Controls.Add(tlTop);
            Name = "TopStksHomePage";
            Size = new Size(294, 320);
            Controls.SetChildIndex(TableContainer, 0);
            Controls.SetChildIndex(ToolBarContainer, 0);
            Controls.SetChildIndex(tlTop, 0);
            Controls.SetChildIndex(pnlMain, 0);
            pnlMain.ResumeLayout(false);
            sptMain.Panel1.ResumeLayout(false);
            sptMain.Panel2.ResumeLayout(false);
            ((ISupportInitialize) sptMain).EndInit();
            sptMain.ResumeLayout(false);
            tlTop.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
