/*
 * Shows, for each underlying symbol, its spot price and volume beside its near-month and
 * next-month futures prices and volumes, plus the percentage spreads spot-to-near, spot-to-next
 * and near-to-next, in a sortable grid. Tokens come either from a list passed to the constructor
 * or from the market and sector (or watchlist) combo boxes, which fill _dtoken through LoadTok and
 * LoadTokenList. Process narrows _dtoken to underlyings with a traded near-month future in
 * _fToken, builds one ArbitrageData per underlying in the static _ht through GetArbitrageData and
 * GetData, and sizes the grid. Row i paints _ht[_fToken[i]], so sorting only reorders _fToken.
 * Once Process subscribes to UpdateLTDateTime, the data is recomputed on every fourth event until
 * the handle is destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Core.Table;
using Controls;
using Data;
using ExData;
using Index = Data.Index;
using Symbols;
using WL;
using AppLogs;
using System.Net.WebSockets;
using System.Linq;

namespace Prog
{
    /// <summary>
    /// Rows are underlying tokens; their values are read from the Data, Symbols and Index stores on
    /// each recompute and kept as ArbitrageData strings until the next refresh.
    /// </summary>
    public class FutSpread : WndFrame
    {
        TableManager _tm;
        Table _tbl;
        /// <summary>
        /// _dtoken holds the candidate tokens chosen by the user or passed in; _fToken holds the
        /// filtered underlyings in display order, one per grid row, and is the list the sorter
        /// rearranges.
        /// </summary>
        List<int> _dtoken, _fToken;
        /// <summary>
        /// Maps an underlying token to its ArbitrageData. Because it is static, one table is shared
        /// by every FutSpread window, and each Process call replaces it with a new empty one.
        /// </summary>
        static Hashtable _ht;
        Sorter _st;
        /// <summary>
        /// _selInd and _selXch are the selected indexes of the sector and market combos; _mid is
        /// the market ID for the chosen exchange, or 0 when a watchlist is chosen.
        /// </summary>
        int _selInd, _selXch, _mid;
        /// <summary>
        /// True when the market and sector selectors are shown and drive the token list; false when
        /// a fixed token list is supplied.
        /// </summary>
        readonly bool _isMenu;
        /// <summary>
        /// When set, the first sector selection runs Process automatically; it is then cleared, so
        /// later selections wait for Apply.
        /// </summary>
        bool _isfirst;
        /// <summary>
        /// Only the parameterless constructor sets this; it turns off FillLastColumn on the grid.
        /// </summary>
        readonly bool _iscuswspace;
        /// <summary>
        /// Sort direction read from the table; SortDerivative multiplies numeric keys by it, so its
        /// sign flips the order.
        /// </summary>
        private int _sortOrder;
        /// <summary>
        /// Counts UpdateLTDateTime events between refreshes.
        /// </summary>
        private int _count;
        /// <summary>
        /// Scratch reference to the row object last touched by selection, double-click or painting.
        /// </summary>
        private ArbitrageData _pobj;
        private IContainer components;
        private CTableLayoutPanel tableLayoutPanel1;
        private Button btnApply;
        private ComboBox cboSelWl;
        private CLabel lblSelectWl;
        private CPanel panel1;
        private ComboBox cbomarket;
        readonly SymCMenu _cMenuSym = new SymCMenu();
        string _wlName = "";
        string _selIndName = "", _selXchName = "";
        /// <summary>
        /// Column IDs here are the keys matched in tbl_PaintCell and SortDerivative, so a renamed
        /// ID, including the mixed casing of NEXTVOl, must change in all three places.
        /// </summary>
        readonly TableColumn[] _col =
        {
            new TableColumn("Exchange", 15, 0, true, false),
            new TableColumn("Ticker", 100, 1, true, false),
            new TableColumn("SPOT", 65, 2, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("SYMBOL_TICK", 20, 3, true, true),
            new TableColumn("SPOTVOL", 85, 4, true, true, TableDefaults.VolumeLight, TableDefaults.VolumeDark),
            new TableColumn("NEAR", 65, 5, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("NEARVOL", 90, 6, true, true, TableDefaults.VolumeLight, TableDefaults.VolumeDark),
            new TableColumn("NEXT", 65, 7, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("NEXTVOl", 85, 8, true,true, TableDefaults.VolumeLight, TableDefaults.VolumeDark),
            new TableColumn("SPOTNEAR", 65, 9, true, true),
            new TableColumn("SPOTNEXT", 65, 10, true, true),
            new TableColumn("NEARNEXT", 60, 11, true, true)
        };

        /// <summary>
        /// ID of the column last sorted; an empty value makes SortDerivative treat every pair as
        /// equal.
        /// </summary>
        private string _fieldId = "";

        /// <summary>
        /// Menu-launched form with an empty token list; rows appear only after a market and sector
        /// are chosen and Apply is pressed.
        /// </summary>
        public FutSpread()
        {
            _iscuswspace = _isMenu = true;
            _dtoken = new List<int>();

            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Also menu-driven, but _dtoken is left null here, so Btnapp shows an empty table until a
        /// sector selection loads tokens.
        /// </summary>
        public FutSpread(int tok)
        {
            _isMenu = true;

            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Fixed-list mode: the selectors are hidden, the given tokens and watchlist name are used
        /// as they are, and Init's call to Btnapp runs Process at once if the list is non-empty.
        /// </summary>
        public FutSpread(List<int> t, string wl)
        {
            _isMenu = false;
            _wlName = wl;
            _dtoken = t;
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// With true, the selectors are shown and the first sector selection, which OnLoad's
        /// default exchange can trigger, fills the table without pressing Apply.
        /// </summary>
        public FutSpread(bool isMenuClick)
        {
            _dtoken = new List<int>();
            _isfirst = _isMenu = isMenuClick;

            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Order matters: the grid must exist before Btnapp, because Btnapp either sets its row
        /// count or calls Process, which does.
        /// </summary>
        private void Init()
        {
            CaptionText = Strings.Strings.Get("FUTARBITRAGE");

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

        /// <summary>
        /// Builds the grid over _col and wires its events; the grid pulls cell text through
        /// tbl_PaintCell rather than holding the data itself.
        /// </summary>
        private void InitTable()
        {
            _st = new Sorter();
            _tm = TableManagers.Get(GetType().Name);
            _tbl = new Table(_tm, _col)
            {
                IsDragDropEnable = true
            };
            _tbl.FillLastColumn = !(_iscuswspace);
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.DoubleClick += tbl_DoubleClick;
            _tbl.SortColumn += tbl_SortColumn;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            // The row context menu is given the selected row's token through
            // _cMenuSym.selectedToken, which tbl_RowSelectionChanged sets.
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            DragLeave += tbl_DragLeave;
            panel1.Controls.Add(_tbl.Grid);
        }

        /// <summary>
        /// Maps the grid row to its token through _fToken and passes that token to the context
        /// menu, the grid and LoginManager.LastTokenSelected.
        /// </summary>
        private void tbl_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= _ht.Count)
            {
                return;
            }

            _pobj = _ht[_fToken[rowIndex]] as ArbitrageData;

            if (_pobj == null)
            {
                return;
            }
            int tok = _pobj.Tok;
            _cMenuSym.selectedToken = tok;
            _tbl.selectedToken = tok;

            if (rowIndex >= 0)
            {
                _tbl.ClearSelection(_tbl);
            }

            LoginManager.LastTokenSelected = tok;
        }

        /// <summary>
        /// Hands the double-clicked row's underlying token to the symbol menu's double-click
        /// action.
        /// </summary>
        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0)
            {
                return;
            }

            _pobj = _ht[_fToken[rowIndex]] as ArbitrageData;

            if (_pobj == null)
            {
                return;
            }
            int tok = (_pobj.Tok);
            _cMenuSym.DoubleClickEvent(tok);
        }

        private void tbl_MouseLeaved(object sender, EventArgs e)
        {
            RefreshTable();
        }

        /// <summary>
        /// Rebuilds _fToken with the same tokens in the same order, then repaints, so row order
        /// does not change.
        /// </summary>
        private void RefreshTable()
        {
            var mylist = new List<int>();
            mylist.AddRange(_fToken);
            _fToken.Clear();
            _fToken.AddRange(mylist);
            _tbl.InvalidateTable();
        }

        /// <summary>
        /// Starts a drag that carries the selected token.
        /// </summary>
        private void tbl_MouseDown(object sender, MouseEventArgs e)
        {
            DoDragDrop(_tbl.selectedToken, DragDropEffects.All);
        }

        /// <summary>
        /// Repaints only when the drop landed on a row (target above -1); _fToken keeps its order.
        /// </summary>
        private void tbl_DragDrop(object sender, DragEventArgs e)
        {
            int source = _tbl.DragDropSourceIndex;
            int target = _tbl.DragDropTargetIndex;

            if (target > -1)
            {
                RefreshTable();
            }
        }

        private void tbl_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Resets both drag indexes to -1, the value used for no row, and repaints the grid.
        /// </summary>
        void tbl_DragLeave(object sender, EventArgs e)
        {
            _tbl.DragDropTargetIndex = -1;
            _tbl.DragDropSourceIndex = -1;
            _tbl.Grid.Invalidate();
        }

        /// <summary>
        /// Sorts _fToken in place with SortDerivative for the clicked column, then repaints. A null
        /// column ID or the Exchange column leaves the order as it is.
        /// </summary>
        private void tbl_SortColumn()
        {
            _fieldId = _tbl.SortColumnId;

            if (_fieldId == null)
            {
                return;
            }
            //if column name is exchange
            if (_fieldId == "Exchange")
            {
                return;
            }
            _sortOrder = _tbl.SortOrderColumn;

            _st.InsertionSort(_fToken, SortDerivative);
            _tbl.InvalidateTable();
        }

        /// <summary>
        /// Comparer over two underlying tokens. Ticker compares symbol names as strings. Every
        /// other known column parses the stored text to double, and text that fails to parse counts
        /// as 0; an unknown column compares all rows as equal. Multiplying by _sortOrder before
        /// dy.CompareTo(dx) sets the direction: with _sortOrder 1, dx 5 and dy 10 give 1, so under
        /// the usual Comparison convention x sorts after y (descending); with -1 they become -5 and
        /// -10, give -1, and x sorts first.
        /// </summary>
        private int SortDerivative(int x, int y)
        {
            if (string.IsNullOrEmpty(_fieldId))
            {
                return 0;
            }

            var objx = _ht[x] as ArbitrageData;
            var objy = _ht[y] as ArbitrageData;

            if (objx == null || objy == null)
            {
                return 0;
            }

            double dx = 0, dy = 0;

            if (_fieldId == "Ticker")
            {
                string sttx = Symbols.Symbols.Name(x);
                string stty = Symbols.Symbols.Name(y);
                // Ticker uses its own test: a negative _sortOrder gives x.CompareTo(y), which is
                // ascending by name.
                return _sortOrder < 0 ? sttx.CompareTo(stty) : stty.CompareTo(sttx);
            }
            if (_fieldId == "SPOT")
            {
                double.TryParse(objx.Spot, out dx);
                double.TryParse(objy.Spot, out dy);
            }
            else if (_fieldId == "SPOTVOL")
            {
                double.TryParse(objx.SpotVol, out dx);
                double.TryParse(objy.SpotVol, out dy);
            }
            else if (_fieldId == "NEAR")
            {
                double.TryParse(objx.Near, out dx);
                double.TryParse(objy.Near, out dy);
            }
            else if (_fieldId == "NEARVOL")
            {
                double.TryParse(objx.NearVol, out dx);
                double.TryParse(objy.NearVol, out dy);
            }
            else if (_fieldId == "NEXT")
            {
                double.TryParse(objx.Next, out dx);
                double.TryParse(objy.Next, out dy);
            }
            else if (_fieldId == "NEXTVOl")
            {
                double.TryParse(objx.Nextvol, out dx);
                double.TryParse(objy.Nextvol, out dy);
            }
            else if (_fieldId == "SPOTNEAR")
            {
                double.TryParse(objx.Nearspot, out dx);
                double.TryParse(objy.Nearspot, out dy);
            }
            else if (_fieldId == "SPOTNEXT")
            {
                double.TryParse(objx.Nextspot, out dx);
                double.TryParse(objy.Nextspot, out dy);
            }
            else if (_fieldId == "NEARNEXT")
            {
                double.TryParse(objx.Nextnear, out dx);
                double.TryParse(objy.Nextnear, out dy);
            }
            dx *= _sortOrder;
            dy *= _sortOrder;
            return dy.CompareTo(dx);
        }

        /// <summary>
        /// Selecting the default exchange here fires cbomarket_SelectedIndexChanged, which fills
        /// the sector combo and selects an entry; the range check stops an out-of-range default
        /// from throwing.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (_isMenu)
            {
                if (cbomarket.Items.Count > LoginManager.SetDefaultExchangeID)
                {
                    cbomarket.SelectedIndex = LoginManager.SetDefaultExchangeID;
                }
            }
        }

        /// <summary>
        /// Lists one entry per broker market in broker index order, then a final Watchlist entry;
        /// cbomarket_SelectedIndexChanged relies on this and treats any index at or past the market
        /// count as the watchlist entry.
        /// </summary>
        private void LoadCombo()
        {
            cbomarket.Items.Clear();

            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                cbomarket.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            }
            cbomarket.Items.Add(Strings.Strings.Get("WATCHLIST"));
        }

        /// <summary>
        /// Routes the market choice. An exchange index maps to a market ID through
        /// UC.GetBrokerMktID and, if that market is subscribed, fills the sector combo. The
        /// trailing watchlist entry sets _mid to 0 and lists saved watchlists instead. An inactive
        /// market shows a message, empties and disables the sector combo, and stops.
        /// </summary>
        private void cbomarket_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbomarket.SelectedIndex < 0)
            {
                return;
            }
            _selXch = cbomarket.SelectedIndex;
            _selXchName = cbomarket.SelectedItem.ToString();
            // Re-enabled on each choice because an inactive market disables it below.
            cboSelWl.Enabled = true;

            //Checks for exchange 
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
        /// Runs for every sector or watchlist pick, including picks made in code by PopulateSectors
        /// and the market handler, and reloads _dtoken each time; from here the table changes only
        /// on the first pick when _isfirst is set, otherwise it waits for Apply.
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

            // Picking the separator line moves the selection one item up, which raises this
            // handler again for that item.
            if (_selIndName.StartsWith("____"))
            {
                // This is to handle hitting down key on underline separator
                cboSelWl.SelectedIndex = _selInd - 1;
                return;
            }
        }

        /// <summary>
        /// Fills _dtoken for the current selection and reports success. For a market, All Markets
        /// at index 0 takes Symbols.CashTokens, Underlying FnO Scrips takes Symbols.CashInFO, and
        /// any other name is looked up as a mapped sector, with an extra Cash argument when _mid is
        /// 3. For the watchlist entry, or when cbomarket is disabled, the named watchlist's items
        /// are used. Exceptions are logged and return false.
        /// </summary>
        private bool LoadTok() //this function used to get tokens for the list
        {
            try
            {
                List<int> tk;

                if (cbomarket.Enabled)
                {
                    if (_selXch < UC.GetBrokerMktCount())
                    {
                        if (_selInd == 0 && _selIndName == "All Markets")
                        {
                            tk = Symbols.Symbols.CashTokens(_mid);
                            return LoadTokenList(tk);
                        }
                        if (_selIndName == "Underlying FnO Scrips")
                        {
                            tk = Symbols.Symbols.CashInFO(_mid);
                            return LoadTokenList(tk);
                        }
                        tk = _mid == 3 ? Symbols.SIMap.MappedTokensList(_mid, _selIndName, "Cash") : Symbols.SIMap.MappedTokensList(_mid, _selIndName);
                        return LoadTokenList(tk);
                    }
                    if (_selXch >= UC.GetBrokerMktCount())
                    {
                        _mid = 0;
                        tk = WList.GetWLItems(_selIndName);
                        return LoadTokenList(tk);
                    }
                }
                else
                {
                    _mid = 0;
                    tk = WList.GetWLItems(_selIndName);
                    return LoadTokenList(tk);
                }
                // Reached only if neither market-index test holds, and _dtoken is left unchanged.
                return true;
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Future Spread");
                return false;
            }
        }

        /// <summary>
        /// Replaces _dtoken with a copy of t. A null list, or one longer than
        /// FeatureMaster.TotalSymbol, clears the previous tokens and returns false, the second
        /// after a message. The index token tied to the selected name, if IndexTokenList gives a
        /// non-zero one, is appended once if not already present.
        /// </summary>
        private bool LoadTokenList(List<int> t)
        {
            if (t == null)
            {
                _dtoken.Clear();
                return false;
            }
            if (t.Count > FeatureMaster.TotalSymbol)
            {
                ConfirmBox.Show(@"You have exceeded maximum permissible scrips for a watchlist");
                _dtoken.Clear();
                return false;
            }
            if (_dtoken != null)
            {
                _dtoken.Clear();
            }
            _dtoken = new List<int>();

            foreach (var i in t)
            {
                _dtoken.Add(i);
            }
            int idxtok = IndexTokenList.GetIdxToken(_selIndName);
            if (_dtoken != null && (idxtok != 0 && !_dtoken.Contains(idxtok)))
            {
                _dtoken.Add(idxtok);
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the sector combo for _mid in this order: All Markets, market indices of kind M,
        /// Underlying FnO Scrips, then a separator and the sorted SR indices. Each entry is added
        /// only when its token list is non-null and within FeatureMaster.TotalSymbol. Underlying
        /// FnO Scrips appears only when the market has M indices, and the separator only when at
        /// least two entries come before it.
        /// </summary>
        private void PopulateSectors()
        {
            cboSelWl.Items.Clear();

            string[] mkindices = SIMap.Indices(_mid, "M");
            string[] segmtindices = SIMap.Indices(_mid, "SR");

            //Add All Market Scrips
            List<int> tk = Symbols.Symbols.CashTokens(_mid);
            if (tk != null && tk.Count <= FeatureMaster.TotalSymbol)
            {
                cboSelWl.Items.Add("All Markets");
            }
            
            if (mkindices != null && mkindices.Length > 0)
            {
                foreach (string s in mkindices)
                {
                    tk = SIMap.MappedTokensList(_mid, s);
                    if (tk != null && tk.Count <= FeatureMaster.TotalSymbol)
                    {
                        cboSelWl.Items.Add(s);
                    }
                }
                //Add Underlying FnO Scrips
                tk = Symbols.Symbols.CashInFO(_mid);
                if (tk != null && tk.Count <= FeatureMaster.TotalSymbol)
                {
                    cboSelWl.Items.Add("Underlying FnO Scrips");
                }
            }
            if (segmtindices != null && segmtindices.Length > 0)
            {
                Array.Sort(segmtindices);
                if (cboSelWl.Items.Count > 1)
                {
                    cboSelWl.Items.Add("__________________________");
                }
                foreach (string s in segmtindices)
                {
                    tk = SIMap.MappedTokensList(_mid, s);
                    if (tk != null && tk.Count <= FeatureMaster.TotalSymbol)
                    {
                        cboSelWl.Items.Add(s);
                    }
                }
            }

            // Choosing the default entry fires cboSelWl_SelectedIndexChanged. Market 1 prefers
            // Underlying FnO Scrips. Market 2 looks for SENSEX, and if it is absent IndexOf
            // returns -1, which leaves nothing selected. Other markets take the first entry.
            if (cboSelWl.Items.Count > 0)
            {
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
            return;
        }

        /// <summary>
        /// Starts from empty _fToken and _ht, so rows and spreads are rebuilt from scratch; then it
        /// filters tokens, computes spreads, sizes the grid and sets the window title. It also
        /// registers for UpdateLTDateTime, which OnHandleDestroyed removes.
        /// </summary>
        private void Process()
        {
            _fToken = new List<int>();
            _ht = new Hashtable();

            GetTokens();
            GetArbitrageData();
            TableInvalidate();
            SetCaption();
            EventManager.Add("UpdateLTDateTime", UpdateLtDateTime);
            Logs.WriteFeatureCount("ARBITRAGE");
        }

        /// <summary>
        /// Detaches the grid and the UpdateLTDateTime handler before the base teardown so that no
        /// refresh runs against a destroyed window.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (_tbl != null)
            {
                _tbl.RemoveTableList(_tbl);
            }
            EventManager.Remove("UpdateLTDateTime", UpdateLtDateTime);
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Refreshes on every fourth event: _count climbs to 1, 2 and 3 over three calls, and the
        /// fourth call sees 3, recomputes and resets it to 0. The work is marshalled with Invoke
        /// when the event is raised off the UI thread, because it touches the grid.
        /// </summary>
        private void UpdateLtDateTime(object obj)
        {
            if (_count == 3) //updating every 3 seconds
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        GetArbitrageData();
                        TableInvalidate();
                        _count = 0;
                    }));
                }
                else
                {
                    GetArbitrageData();
                    TableInvalidate();
                    _count = 0;
                }
            }
            else
            {
                _count++;
            }
        }
        /// <summary>
        /// The row count must follow _fToken, because tbl_PaintCell indexes _fToken by row.
        /// </summary>
        private void TableInvalidate()
        {
            _tbl.RowCount = _fToken.Count;
            _tbl.InvalidateTable();
        }

        /// <summary>
        /// Builds _fToken from _dtoken, reloading _dtoken first in menu mode. A token of series XX
        /// is replaced by its underlying token parsed from text, or 0 if parsing fails. That
        /// underlying is added once, and only if it has futures and at least one month-1 future
        /// whose total volume is not the text 0.
        /// </summary>
        private void GetTokens()
        {
            if (_isMenu)
            {
                LoadTok();
            }
            if (_dtoken == null)
            {
                return;
            }
            foreach (var ifoTokenS in _dtoken)
            {
                int usTok;
                if (Symbols.Symbols.Series(ifoTokenS) == "XX")
                {
                    int.TryParse(Symbols.Symbols.UnderLyingToken(ifoTokenS), out usTok);
                }
                else
                {
                    usTok = ifoTokenS;
                }
                if (Symbols.Symbols.IsUnderlyingFutures(usTok))
                {
                    List<int> fnToken = Symbols.Symbols.UnderlyingFutures(usTok);
                    if (fnToken == null || fnToken.Count == 0)
                    {
                        continue;
                    }
                    foreach (var fntoken in fnToken)
                    {
                        if (Symbols.Symbols.FOMonth(fntoken) != 1)
                        {
                            continue;
                        }
                        if (Data.Symbol.Value(fntoken, "SYMBOL_TOTVOL") != "0" && !_fToken.Contains(usTok))
                        {
                            _fToken.Add(usTok);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Supplies the text and colour of one cell from the row's ArbitrageData. Volumes are shown
        /// with group separators; for example, 1234567 becomes 1,234,567 under a comma-grouping
        /// culture. Spread columns show - as it is; otherwise they show the value plus a percent
        /// sign, coloured down when it starts with a minus and up otherwise.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            if (_ht == null || _fToken == null || _ht.Count == 0 || _fToken.Count == 0)
            {
                return;
            }
            // A missing entry blanks the cell; the lookup below then returns null and the method
            // returns, leaving the cell blank.
            if (!_ht.Contains(_fToken[e.Row]))
            {
                e.CellValue = "";
            }
            _pobj = _ht[_fToken[e.Row]] as ArbitrageData;
            if (_pobj == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(Symbols.Symbols.Ticker(_pobj.Tok)))
            {
                return;
            }
            double v;
            switch (e.ID)
            {
                case "Exchange":
                    e.CellValue = Symbols.Symbols.MarketName(_pobj.Tok);
                    break;
                case "Ticker":
                    {
                        e.CellValue = Symbols.Symbols.Ticker(_pobj.Tok);
                        if (Symbols.Symbols.SType(_pobj.Tok) == "I")
                        {
                            e.TextColor = Color.Blue;
                        }
                        break;
                    }
                case "SPOT":
                    e.CellValue = _pobj.Spot;
                    break;
                case "SYMBOL_TICK":
                    e.CellValue = Data.Symbol.Value(_pobj.Tok, "SYMBOL_TICK");
                    break;
                case "SPOTVOL":
                    double.TryParse(_pobj.SpotVol, out v);
                    e.CellValue = v.ToString("N0");
                    break;
                case "NEAR":
                    e.CellValue = _pobj.Near;
                    break;
                case "NEARVOL":
                    double.TryParse(_pobj.NearVol, out v);
                    e.CellValue = v.ToString("N0");
                    break;
                case "NEXT":
                    e.CellValue = _pobj.Next;
                    break;
                case "NEXTVOl":
                    double.TryParse(_pobj.Nextvol, out v);
                    e.CellValue = v.ToString("N0");
                    break;
                case "SPOTNEAR":
                    if (_pobj.Nearspot != "-")
                    {
                        e.CellValue = _pobj.Nearspot + "%";
                        e.TextColor = _pobj.Nearspot.StartsWith("-")
                            ? TableDefaults.ChangeDownColor
                            : TableDefaults.ChangeUpColor;
                    }
                    else
                    {
                        e.CellValue = _pobj.Nearspot;
                    }
                    break;
                case "SPOTNEXT":
                    if (_pobj.Nextspot != "-")
                    {
                        e.CellValue = _pobj.Nextspot + "%";
                        e.TextColor = _pobj.Nextspot.StartsWith("-")
                            ? TableDefaults.ChangeDownColor
                            : TableDefaults.ChangeUpColor;
                    }
                    else
                    {
                        e.CellValue = _pobj.Nextspot;
                    }
                    break;
                case "NEARNEXT":
                    if (_pobj.Nextnear != "-")
                    {
                        e.CellValue = _pobj.Nextnear + "%";
                        e.TextColor = _pobj.Nextnear.StartsWith("-")
                            ? TableDefaults.ChangeDownColor
                            : TableDefaults.ChangeUpColor;
                    }
                    else
                    {
                        e.CellValue = _pobj.Nextnear;
                    }
                    break;
                default:
                    e.CellValue = "";
                    break;
            }
        }

        /// <summary>
        /// Returns the ArbitrageData for an underlying, creating it and storing it in _ht on first
        /// use, so GetData and GetArbitrageData write into the same object.
        /// </summary>
        private static ArbitrageData GetToken(int sy)
        {
            ArbitrageData item = _ht[sy] as ArbitrageData;
            if (item == null)
            {
                item = new ArbitrageData(sy);
                _ht.Add(sy, item);
            }
            return item;
        }

        /// <summary>
        /// Recomputes every row. It picks the spot price, lets GetData fill near and next values
        /// from each listed future, stores spot and volume, and finishes with the near-next
        /// spreads.
        /// </summary>
        private void GetArbitrageData()
        {
            if (_fToken == null || _fToken.Count == 0)
            {
                return;
            }

            foreach (var utok in _fToken)
            {
                string spotprice = "0";
                // The default spot price is the symbol's SYMBOL_TPRICE field.
                spotprice = Data.Symbol.Value(utok, "SYMBOL_TPRICE");
                string assetClass = Symbols.Symbols.AssetClass(utok);

                // Tokens in the index list take the current index value instead.
                if (IndexTokenList.IsIndexAvailable(utok)) //In List
                {
                    spotprice = Index.Value(IndexTokenList.GetIndexPosition(utok), "INDEX_CURRENTVALUE");
                }

                // Asset class overrides last. CUR uses RBIRate.CurSpotPrice when it has the token,
                // else SYMBOL_TPRICE, even for an index. COM uses the MCX spot from EODDatas,
                // formatted with the token's price format.
                switch (assetClass)
                {
                    case "CUR":
                        spotprice = RBIRate.CurSpotPrice.ContainsKey(utok) ? RBIRate.CurSpotPrice[utok] : Data.Symbol.Value(utok, "SYMBOL_TPRICE");
                        break;
                    case "COM":
                        spotprice = ExData.EODDatas.getMcxSpotPrice(utok).ToString(Symbols.Symbols.PriceFormatString(utok));
                        break;
                }

                //taking total volume
                string totalvol = Data.Symbol.Value(utok, "SYMBOL_TOTVOL");
                List<int> fnToken = Symbols.Symbols.UnderlyingFutures(utok);
                if (fnToken == null || fnToken.Count == 0)
                {
                    continue;
                }
                double spot;
                // A spot price that fails to parse becomes 0, which makes GetData write - for the
                // spot spreads.
                double.TryParse(spotprice, out spot);
                foreach (var fn in fnToken)
                {
                    GetData(fn, utok, spot);
                }
                ArbitrageData item = GetToken(utok);
                item.Spot = spotprice;
                item.SpotVol = totalvol;
            }
            GetNearNextValue();
        }

        /// <summary>
        /// Sets Nextnear for every entry in _ht as (next - near) / near * 100 with two decimals;
        /// for example, near 200 and next 203 give 1.50. If the near or next volume is exactly 0,
        /// it shows - instead.
        /// </summary>
        private void GetNearNextValue()
        {
            if (_ht == null || _ht.Count == 0)
            {
                return;
            }

            foreach (var key in _ht.Keys)
            {
                var item = _ht[key] as ArbitrageData;
                if (item != null)
                {
                    if (item.NearVol == "0" || item.Nextvol == "0")
                    {
                        item.Nextnear = "-";
                        continue;
                    }
                }
                if (item == null)
                {
                    continue;
                }
                double near, next;
                double.TryParse(item.Near, out near);
                double.TryParse(item.Next, out next);
                try
                {
                    var perchange = (next - near) / near * 100;
                    item.Nextnear = perchange.ToString("N2");
                }
                catch (Exception ex)
                {
                    AppLogs.Logs.Write(ex);
                }
            }
        }

        /// <summary>
        /// Fills one side of an underlying's row from future lt. Month 1 sets Near, NearVol and
        /// Nearspot; month 2 sets Next, Nextvol and Nextspot; other months are ignored. The spread
        /// is (future - spot) / spot * 100 to two decimals, so spot 100 and future 101.25 give
        /// 1.25. It becomes - when spot is not positive or, for the next month, when its volume is
        /// 0. A price that fails to parse throws from double.Parse and is logged before any field
        /// is written.
        /// </summary>
        private void GetData(int lt, int utok, double spot)
        {
            try
            {
                int mon = Symbols.Symbols.FOMonth(lt);
                ArbitrageData item = GetToken(utok);
                switch (mon)
                {
                    case 1:
                    {
                        double near = double.Parse(Data.Symbol.Value(lt, "SYMBOL_TPRICE"));
                        string totalvolume = Data.Symbol.Value(lt, "SYMBOL_TOTVOL");
                        // A near future with no volume returns before writing, so the item keeps
                        // its previous near values.
                        if (totalvolume == "0")
                        {
                            return;
                        }
                        // totalvolume is already known to be non-zero here, so only spot decides
                        // between a value and -.
                        if (totalvolume != "0" && spot > 0)
                        {
                            double change = (near - spot) / spot * 100;
                            item.Nearspot = change.ToString("N2");
                        }
                        else
                        {
                            item.Nearspot = "-";
                        }

                        item.Near = near.ToString(Symbols.Symbols.PriceFormatString(item.Tok));
                        item.NearVol = totalvolume;
                        break;
                    }
                    case 2:
                        {
                            double next = double.Parse(Data.Symbol.Value(lt, "SYMBOL_TPRICE"));
                            string totalvolume = Data.Symbol.Value(lt, "SYMBOL_TOTVOL");
                            if (totalvolume != "0" && spot > 0)
                            {
                                double change = (next - spot) / spot * 100;
                                item.Nextspot = change.ToString("N2");
                            }
                            else
                            {
                                item.Nextspot = "-";
                            }

                            item.Next = next.ToString(Symbols.Symbols.PriceFormatString(item.Tok));
                            item.Nextvol = totalvolume;
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }

        /// <summary>
        /// Recomputes the table for the current selection; in menu mode GetTokens reloads _dtoken
        /// first.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            Process();
        }

        /// <summary>
        /// Clears the grid when no tokens are loaded, otherwise runs Process; failures are logged
        /// rather than shown.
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
                Logs.Write(ex, "Future Spread");
            }
        }

        /// <summary>
        /// Titles the window with the last chosen watchlist or sector name, or with the name passed
        /// in fixed-list mode.
        /// </summary>
        private void SetCaption()
        {
            this.Text = @"Futures Spread [WatchList - " + _wlName + "]";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a four-column header row (hidden label, 90-wide market combo column, 120-wide
        /// sector combo column, 70-wide Apply column) above a panel spanning all four columns that
        /// hosts the grid.
        /// </summary>
        private void InitializeComponent() {
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel();
            this.panel1 = new Core.CPanel();
            this.lblSelectWl = new Core.CLabel();
            this.btnApply = new System.Windows.Forms.Button();
            this.cboSelWl = new System.Windows.Forms.ComboBox();
            this.cbomarket = new System.Windows.Forms.ComboBox();
            this.TableContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Size = new System.Drawing.Size(427, 28);
            // 
            // TableContainer
            // 
            this.TableContainer.Controls.Add(this.tableLayoutPanel1);
            this.TableContainer.Location = new System.Drawing.Point(0, 28);
            this.TableContainer.Size = new System.Drawing.Size(427, 224);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblSelectWl, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnApply, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboSelWl, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbomarket, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(423, 220);
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // panel1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel1, 4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(417, 192);
            this.panel1.TabIndex = 9;
            // 
            // lblSelectWl
            // 
            this.lblSelectWl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSelectWl.AutoSize = true;
            this.lblSelectWl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblSelectWl.ForeColor = System.Drawing.Color.Black;
            this.lblSelectWl.Location = new System.Drawing.Point(0, 4);
            this.lblSelectWl.Margin = new System.Windows.Forms.Padding(0);
            this.lblSelectWl.Name = "lblSelectWl";
            this.lblSelectWl.Size = new System.Drawing.Size(109, 14);
            this.lblSelectWl.TabIndex = 0;
            this.lblSelectWl.Text = "Change Watch List";
            this.lblSelectWl.Visible = false;
            // 
            // btnApply
            // 
            this.btnApply.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnApply.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnApply.Location = new System.Drawing.Point(357, 0);
            this.btnApply.Margin = new System.Windows.Forms.Padding(0);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(66, 22);
            this.btnApply.TabIndex = 2;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // cboSelWl
            // 
            this.cboSelWl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboSelWl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSelWl.DropDownWidth = 180;
            this.cboSelWl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.cboSelWl.FormattingEnabled = true;
            this.cboSelWl.Location = new System.Drawing.Point(233, 0);
            this.cboSelWl.Margin = new System.Windows.Forms.Padding(0);
            this.cboSelWl.Name = "cboSelWl";
            this.cboSelWl.Size = new System.Drawing.Size(120, 22);
            this.cboSelWl.TabIndex = 1;
            this.cboSelWl.SelectedIndexChanged += new System.EventHandler(this.cboSelWl_SelectedIndexChanged);
            // 
            // cbomarket
            // 
            this.cbomarket.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbomarket.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbomarket.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.cbomarket.FormattingEnabled = true;
            this.cbomarket.Location = new System.Drawing.Point(143, 0);
            this.cbomarket.Margin = new System.Windows.Forms.Padding(0);
            this.cbomarket.Name = "cbomarket";
            this.cbomarket.Size = new System.Drawing.Size(85, 22);
            this.cbomarket.TabIndex = 10;
            this.cbomarket.SelectedIndexChanged += new System.EventHandler(this.cbomarket_SelectedIndexChanged);
            // 
            // FutSpread
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FutSpread";
            this.Size = new System.Drawing.Size(427, 252);
            this.TableContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
