/*
 * Shows up to twenty futures or options contracts from one broker market in a grid, ranked by
 * contract count, with price cells colored by tick direction. Pressing Go copies the market and
 * combo choices into fields. A background task then builds the ranked token list under a shared
 * lock, and the UI thread sizes the grid to it. After that first run, token update events can add
 * matching tokens and re-rank the list, while a periodic event resizes the grid, refreshes the
 * put/call ratio and re-enables Go. Painting reads rows from the same list under the same lock.
 * The combo choices are saved when the handle is destroyed and restored on load.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AppLogs;
using Controls;
using Core;
using Core.Table;
using Data;
using ExData;
using Strings;
using Symbols;
using UC = Core.UC;

namespace Prog
{
    public partial class MAContrats : UserControl
    {
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Static, so every instance shares this counter of processed token updates; UpdateSTS
        /// repaints the table when it reaches 15.
        /// </summary>
        private static int _c;
        private readonly FunctionsUtil _fu;
        private readonly Putcallratios _pc;
        /// <summary>
        /// Index from cboAControls, captured when Go is clicked. 0 selects futures (option type
        /// "XX"), 1 selects calls (CE/CA) and 2 selects puts (PE/PA).
        /// </summary>
        private int _cbAControl;
        /// <summary>
        /// Index from cboType, captured when Go is clicked. It picks the instrument family: 0
        /// index, 1 stock (EQT), 2 currency (CUR), 3 commodity (COM).
        /// </summary>
        private int _cbType;
        /// <summary>
        /// Counts UpdateLTDateTime calls, so the refresh there runs on every sixth call.
        /// </summary>
        private int _count;
        /// <summary>
        /// Derivative tokens whose total volume parses to a positive number; it is rebuilt on each
        /// ValidateCondition run.
        /// </summary>
        private List<int> _dTok;
        /// <summary>
        /// All derivative tokens of the current market. GetPutCallRatio reads this whole list, not
        /// the filtered rows.
        /// </summary>
        private List<int> _ft;
        /// <summary>
        /// Tokens shown in the grid, in row order. Row indexes from the table map straight into
        /// this list, so it is read and changed under Locker.
        /// </summary>
        private List<int> _final;
        /// <summary>
        /// Stays false until the first Go run finishes, so UpdateSTS ignores updates that arrive
        /// before any selection has been applied.
        /// </summary>
        private bool _isData;
        private int _mid;
        /// <summary>
        /// Row cap applied by Filter after sorting.
        /// </summary>
        private int MAX_ITEM = 20;
        private Sorter _st;
        private Table _tbl;
        private TableManager _tm;
        /// <summary>
        /// Last painted trade price per row token. A cell is colored by comparing the new value
        /// with the one stored here.
        /// </summary>
        private readonly Dictionary<int, float> _flashDataLtp = new Dictionary<int, float>();
        /// <summary>
        /// Last painted underlying price, keyed by the underlying token, so rows with the same
        /// underlying share one entry.
        /// </summary>
        private readonly Dictionary<int, float> _flashDataUltp = new Dictionary<int, float>();
        private string _selMarketItem = "";
        private int tok1;
        private readonly bool _isMenu;

        /// <summary>
        /// Column IDs must match the case labels in tbl_PaintCell; a column without a case is
        /// painted empty.
        /// </summary>
        private readonly TableColumn[] col =
        {
            new TableColumn("INSTTYPE", 65, 0, true, false),
            new TableColumn("Exchange", 15, 1, true, false),
            new TableColumn("Ticker", 100, 2, true, false),
            new TableColumn("ExpDate", 80, 3, true, false),
            new TableColumn("OPTION_TYPE", 30, 4, false, false),
            new TableColumn("StrikePrice", 70, 5, false, true),
            new TableColumn("NO_CONTRACT", 70, 6, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("SYMBOL_TPRICE", 70, 7, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("SYMBOL_CHANGEPC", 65, 8, true, true),
            new TableColumn("SYMBOL_OI", 80, 9, true, true, TableDefaults.VolumeLight, TableDefaults.VolumeDark),
            new TableColumn("SYMBOL_CHANGEPCOI", 65, 10, true, true),
            new TableColumn("UNDERSYMBOLPRICE", 80, 11, true, true)
        };


        public MAContrats()
        {
            InitializeComponent();
            _pc = new Putcallratios();
            _fu = new FunctionsUtil();
        }


        public MAContrats(bool isMenu)
        {
            InitializeComponent();
            _isMenu = isMenu;
            _pc = new Putcallratios();
            _fu = new FunctionsUtil();
        }


        public MAContrats(int tok)
        {
            tok1 = tok;
            InitializeComponent();
            _pc = new Putcallratios();
            _fu = new FunctionsUtil();
        }

        /// <summary>
        /// Order matters here. The lists exist before the table can paint, the combos are filled
        /// before SetControls restores saved choices, and events are subscribed only after the
        /// table and lists exist. _ft is loaded for _mid, which is 0 until Go is clicked.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _st = new Sorter();
            _dTok = new List<int>();
            _final = new List<int>();
            InitTable();
            InitComponent();
            GetDerivatives();
            SetControls();
            EventManager.Add("UpdateSTS", UpdateSTS);
            EventManager.Add("UpdateLTDateTime", UpdateLTDateTime);
            Logs.WriteFeatureCount("ACTIVECONTRACTS");
        }


        /// <summary>
        /// Restores the "market,type,controls" string written by SaveControls. A missing value
        /// collapses under RemoveEmptyEntries, so "NSE,,Most Active Contracts" splits into 2 parts
        /// and nothing is restored.
        /// </summary>
        private void SetControls()
        {
            var text = Store.Get("Active Contrats");
            if (string.IsNullOrEmpty(text))
                return;
            var s = text.Split(new[] {","}, StringSplitOptions.RemoveEmptyEntries);
            if (s.Length < 3)
                return;
            cbomarkets.SelectedItem = s[0];
            cboType.SelectedItem = s[1];
            // cboAControls is assigned last. If this changes its index, its handler rebuilds
            // cboType and selects index 0, replacing the type restored just above.
            cboAControls.SelectedItem = s[2];
        }


        /// <summary>
        /// Runs the refresh on every sixth call: calls one to five raise _count to 5, and the sixth
        /// call finds 5, refreshes and resets it. The refresh sets the row count from _final,
        /// repaints, updates the put/call ratio and re-enables Go, switching to the UI thread when
        /// needed.
        /// </summary>
        private void UpdateLTDateTime(object obj)
        {
            if (_count == 5)
            {
                if (InvokeRequired)
                {
                    Invoke((MethodInvoker) delegate
                    {
                        _tbl.RowCount = _final.Count;
                        _tbl.Grid.Invalidate();
                        GetPutCallRatio();
                        _count = 0;
                        btnGo.Enabled = true;
                    });
                    return;
                }
                _tbl.RowCount = _final.Count;
                _tbl.Grid.Invalidate();
                GetPutCallRatio();
                _count = 0;
                btnGo.Enabled = true;
                return;
            }
            _count++;
        }

        /// <summary>
        /// Static, so all instances share one lock around _final. Filter takes it again while
        /// TSUpdate already holds it, which works because C# lock is re-entrant on the same thread.
        /// </summary>
        private static readonly object Locker = new object();

        private void InitComponent()
        {
            cbomarkets.Items.Clear();
            // One combo entry per broker market, in broker order. btnGo_Click maps the selected
            // index back to a market ID with the same UC.GetBrokerMktID call.
            for (var i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                var yMarketId = UC.GetBrokerMktID(i);
                cbomarkets.Items.Add(UC.GetMarketName(yMarketId));
            }
            // The default exchange index is applied only when it lies inside the list. Otherwise
            // nothing is selected.
            if (cbomarkets.Items.Count > LoginManager.SetDefaultExchangeID)
                cbomarkets.SelectedIndex = LoginManager.SetDefaultExchangeID;
            cboAControls.Items.Clear();
            cboAControls.Items.Add("Most Active Contracts");
            cboAControls.SelectedIndex = 0;
            cboType.Items.Clear();
            // The item order fixes the _cbType values 0 to 3 that the filters in ValidateCondition
            // and TSUpdate test.
            cboType.Items.Add("Index Futures");
            cboType.Items.Add("Stock Futures");
            cboType.Items.Add("Currency Futures");
            cboType.Items.Add("Commodity Futures");
            cboType.SelectedIndex = 0;
        }

        private void InitTable()
        {
            // The table manager is looked up by this control's type name.
            _tm = TableManagers.Get(GetType().Name);
            _tbl = new Table(_tm, col);
            _tbl.IsDragDropEnable = true;
            _tbl.FillLastColumn = _isMenu;
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.DoubleClick += tbl_DoubleClick;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            panel1.Controls.Add(_tbl.Grid);
        }

        /// <summary>
        /// Ignores rows outside _final. A valid row becomes the selected token for the context
        /// menu, the table and LoginManager, and is broadcast as SymbolChanged.
        /// </summary>
        private void tbl_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || _final.Count <= rowIndex)
                return;
            _cMenuSym.selectedToken = _final[rowIndex];
            _tbl.selectedToken = _final[rowIndex];
            LoginManager.LastTokenSelected = _final[rowIndex];
            EventManager.Invoke("SymbolChanged", _cMenuSym.selectedToken);
        }

        /// <summary>
        /// Handles a single token update. It skips non-positive tokens, tokens whose exchange type
        /// is "C", and all updates before the first Go run completes. The table repaints only after
        /// 15 updates across all instances, not on every tick.
        /// </summary>
        private void UpdateSTS(object obj)
        {
            var t = (int) obj;
            if (t <= 0 || Symbols.Symbols.ExType(t) == "C" || !_isData)
                return;
            try
            {
                lock (Locker) TSUpdate(t);
                _c++;
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
            if (_c == 15)
            {
                _tbl.InvalidateTable();
                _c = 0;
            }
        }

        private void GetDerivatives()
        {
            // Called from OnLoad with the _mid loaded at that time. btnGo_Click later replaces _ft
            // for the chosen market.
            _ft = Symbols.Symbols.FODerivative(_mid);
        }

        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _final.Count <= rowIndex)
                return;
            _cMenuSym.DoubleClickEvent(_final[rowIndex]);
        }

        /// <summary>
        /// Sorts _final by contract count and keeps the first MAX_ITEM tokens. With 27 tokens the
        /// call is RemoveRange(27 - 7, 7), which is RemoveRange(20, 7). An empty or null list
        /// instead clears the grid and re-enables Go.
        /// </summary>
        private void Filter()
        {
            try
            {
                if (_final == null || _final.Count == 0)
                {
                    _tbl.RowCount = 0;
                    _tbl.InvalidateTable();
                    btnGo.Enabled = true;
                    return;
                }
                lock (Locker)
                {
                    _st.InsertionSort(_final, SortDerivative);
                    if (_final.Count > MAX_ITEM)
                        _final.RemoveRange(_final.Count - (_final.Count - MAX_ITEM), _final.Count - MAX_ITEM);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Compares y's contract count against x's, the reverse of the usual order, so under the
        /// usual comparison convention larger counts sort first.
        /// </summary>
        private int SortDerivative(int x, int y)
        {
            var nr = _fu.GetContract(x);
            return _fu.GetContract(y).CompareTo(nr);
        }

        /// <summary>
        /// Adds a token that is not yet listed if it matches the futures filter for the captured
        /// selection. This filter does not check total volume or _ft membership. Filter runs even
        /// when the token was already listed, so changed contract counts re-rank the rows.
        /// </summary>
        private void TSUpdate(int t)
        {
            if (_final == null || _ft == null)
                return;
            if (!_final.Contains(t))
                try
                {
                    var st = Symbols.Symbols.SType(t);
                    var ot = Symbols.Symbols.OPType(t);
                    if (_cbAControl == 0 && _cbType == 0 && Symbols.Symbols.MarketName(t) == _selMarketItem)
                    {
                        if (st == "I" && ot == "XX")
                            _final.Add(t);
                    }
                    else if (_cbAControl == 0 && _cbType == 1 && Symbols.Symbols.MarketName(t) == _selMarketItem)
                    {
                        if (st == "S" && ot == "XX" && Symbols.Symbols.AssetClass(t) == "EQT")
                            _final.Add(t);
                    }
                    else if (_cbAControl == 0 && _cbType == 2 && Symbols.Symbols.MarketName(t) == _selMarketItem)
                    {
                        if (st == "S" && ot == "XX" && Symbols.Symbols.AssetClass(t) == "CUR")
                            _final.Add(t);
                    }
                    else if (_cbAControl == 0 && _cbType == 3 && Symbols.Symbols.MarketName(t) == _selMarketItem && st == "S" &&
                             ot == "XX" && Symbols.Symbols.AssetClass(t) == "COM") _final.Add(t);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex);
                }
            Filter();
        }

        /// <summary>
        /// Rebuilds _final from _ft in two passes. The first keeps contracts with positive total
        /// volume, and the second keeps those matching the captured control/type pair and the
        /// selected market name. A pair with no branch below, such as calls with type 0, leaves
        /// _final empty.
        /// </summary>
        private void ValidateCondition()
        {
            try
            {
                _final.Clear();
                _dTok.Clear();
                if (_ft == null || _ft.Count == 0)
                    return;
                foreach (var item in _ft)
                {
                    // A total volume that int.TryParse rejects leaves i at 0, so only that
                    // contract is skipped.
                    int i;
                    int.TryParse(Symbol.Value(item, "SYMBOL_TOTVOL"), out i);
                    if (i > 0)
                        _dTok.Add(item);
                }
                // Futures branches: option type "XX", with stock type "I" for index, or stock type
                // "S" plus an asset class for the other families.
                if (_cbAControl == 0 && _cbType == 0)
                {
                    foreach (var item in _dTok)
                        if (Symbols.Symbols.SType(item) == "I" && Symbols.Symbols.OPType(item) == "XX" &&
                            Symbols.Symbols.MarketName(item) == _selMarketItem)
                            _final.Add(item);
                }
                else if (_cbAControl == 0 && _cbType == 1)
                {
                    foreach (var item in _dTok)
                        if (Symbols.Symbols.SType(item) == "S" && Symbols.Symbols.OPType(item) == "XX" &&
                            Symbols.Symbols.AssetClass(item) == "EQT" && Symbols.Symbols.MarketName(item) == _selMarketItem)
                            _final.Add(item);
                }
                else if (_cbAControl == 0 && _cbType == 2)
                {
                    foreach (var item in _dTok)
                        if (Symbols.Symbols.SType(item) == "S" && Symbols.Symbols.OPType(item) == "XX" &&
                            Symbols.Symbols.AssetClass(item) == "CUR" && Symbols.Symbols.MarketName(item) == _selMarketItem)
                            _final.Add(item);
                }
                else if (_cbAControl == 0 && _cbType == 3)
                {
                    foreach (var item in _dTok)
                        if (Symbols.Symbols.SType(item) == "S" && Symbols.Symbols.OPType(item) == "XX" &&
                            Symbols.Symbols.AssetClass(item) == "COM" && Symbols.Symbols.MarketName(item) == _selMarketItem)
                            _final.Add(item);
                }
                else if (_cbAControl == 1 && _cbType == 1)
                {
                    foreach (var item in _dTok)
                    {
                        var ot = Symbols.Symbols.OPType(item);
                        if (ot == "CE" || ot == "CA")
                            if (Symbols.Symbols.SType(item) == "S" && Symbols.Symbols.AssetClass(item) == "EQT" &&
                                Symbols.Symbols.MarketName(item) == _selMarketItem)
                                _final.Add(item);
                    }
                }
                else if (_cbAControl == 1 && _cbType == 2)
                {
                    foreach (var item in _dTok)
                    {
                        var ot = Symbols.Symbols.OPType(item);
                        if (ot == "CE" || ot == "CA")
                            if (Symbols.Symbols.SType(item) == "S" && Symbols.Symbols.AssetClass(item) == "CUR" &&
                                Symbols.Symbols.MarketName(item) == _selMarketItem)
                                _final.Add(item);
                    }
                }
                else if (_cbAControl == 2 && _cbType == 0)
                {
                    foreach (var item in _dTok)
                    {
                        var ot = Symbols.Symbols.OPType(item);
                        if (ot == "PE" || ot == "PA")
                            if (Symbols.Symbols.SType(item) == "I" && Symbols.Symbols.MarketName(item) == _selMarketItem)
                                _final.Add(item);
                    }
                }
                else if (_cbAControl == 2 && _cbType == 1)
                {
                    foreach (var item in _dTok)
                    {
                        var ot = Symbols.Symbols.OPType(item);
                        if (ot == "PE" || ot == "PA")
                            if (Symbols.Symbols.SType(item) == "S" && Symbols.Symbols.AssetClass(item) == "EQT" &&
                                Symbols.Symbols.MarketName(item) == _selMarketItem)
                                _final.Add(item);
                    }
                }
                else if (_cbAControl == 2 && _cbType == 2)
                {
                    foreach (var item in _dTok)
                    {
                        var ot = Symbols.Symbols.OPType(item);
                        if (ot == "PE" || ot == "PA")
                            if (Symbols.Symbols.SType(item) == "S" && Symbols.Symbols.AssetClass(item) == "CUR" &&
                                Symbols.Symbols.MarketName(item) == _selMarketItem)
                                _final.Add(item);
                    }
                }
                Filter();
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Copies the row token under the lock and then formats outside it. A row past the end of
        /// _final leaves the cell unset.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            var v = "";
            int t;
            lock (Locker)
            {
                if (_final == null || _final.Count == 0 || _final.Count <= e.Row)
                    return;
                t = _final[e.Row];
            }
            switch (e.ID)
            {
                // The label is built from stock type and asset class, with an OPT prefix for
                // CE/PE/CA/PA and FUT otherwise. Any other combination leaves the cell empty.
                case "INSTTYPE":
                    if (Symbols.Symbols.SType(t) == "I")
                        v = Symbols.Symbols.OPType(t) == "CE" || Symbols.Symbols.OPType(t) == "PE" || Symbols.Symbols.OPType(t) == "CA" ||
                            Symbols.Symbols.OPType(t) == "PA"
                            ? "OPTIDX"
                            : "FUTIDX";
                    else if (Symbols.Symbols.SType(t) == "S" && Symbols.Symbols.AssetClass(t) == "EQT")
                        v = Symbols.Symbols.OPType(t) == "CE" || Symbols.Symbols.OPType(t) == "PE" || Symbols.Symbols.OPType(t) == "CA" ||
                            Symbols.Symbols.OPType(t) == "PA"
                            ? "OPTSTK"
                            : "FUTSTK";
                    else if (Symbols.Symbols.SType(t) == "S" && Symbols.Symbols.AssetClass(t) == "CUR")
                        v = Symbols.Symbols.OPType(t) == "CE" || Symbols.Symbols.OPType(t) == "PE" || Symbols.Symbols.OPType(t) == "CA" ||
                            Symbols.Symbols.OPType(t) == "PA"
                            ? "OPTCUR"
                            : "FUTCUR";
                    else if (Symbols.Symbols.SType(t) == "S" && Symbols.Symbols.AssetClass(t) == "COM")
                        v = Symbols.Symbols.OPType(t) == "CE" || Symbols.Symbols.OPType(t) == "PE" || Symbols.Symbols.OPType(t) == "CA" ||
                            Symbols.Symbols.OPType(t) == "PA"
                            ? "OPTCOM"
                            : "FUTCOM";
                    break;
                case "Ticker":
                    v = Symbols.Symbols.Ticker(t);
                    break;
                case "Exchange":
                    v = Symbols.Symbols.MarketName(t);
                    break;
                case "ExpDate":
                    var x = Symbols.Symbols.ExpDate(t);
                    // Expects a string of at least eight characters: the first four are the year,
                    // the next two the month, and the rest the day, shown as day-month-year. A
                    // shorter value leaves the cell empty.
                    if (x.Length > 7)
                    {
                        var year = x.Substring(0, 4);
                        var month = x.Substring(4, 2);
                        var day = x.Substring(6);
                        v = day + "-" + month + "-" + year;
                    }
                    break;
                case "OPTION_TYPE":
                    v = Symbols.Symbols.OPType(t);
                    break;
                case "StrikePrice":
                    double d;
                    // An unparsable strike becomes 0 and shows as "0.00". N2 formats 1234.5 as
                    // 1,234.50 under a culture that uses commas for grouping.
                    double.TryParse(Symbols.Symbols.StrikePrice(t), out d);
                    v = d.ToString("N2");
                    break;
                case "NO_CONTRACT":
                    v = _fu.GetContract(t).ToString();
                    break;
                case "SYMBOL_TPRICE":
                    v = Symbol.Value(t, e.ID);
                    float f;
                    float.TryParse(v, out f);
                    // The first paint of a token stores its current price, so it compares equal
                    // and gets no color. Later paints compare with the previous painted value. For
                    // example, 101.5 followed by 102 gives TickUp, and a zero previous price gives
                    // no color.
                    if (!_flashDataLtp.ContainsKey(t))
                        _flashDataLtp.Add(t, f);
                    float preLtp = 0;
                    if (_flashDataLtp.ContainsKey(t))
                    {
                        preLtp = _flashDataLtp[t];
                        _flashDataLtp[t] = f;
                    }
                    if (preLtp > 0 && f > preLtp)
                    {
                        e.FillColor = TableDefaults.TickUp;
                        e.TextColor = Color.White;
                    }
                    else if (preLtp > 0 && f < preLtp)
                    {
                        e.FillColor = TableDefaults.TickDown;
                        e.TextColor = Color.White;
                    }
                    break;
                case "SYMBOL_CHANGEPC":
                    v = Symbol.Value(t, e.ID);
                    break;
                case "SYMBOL_OI":
                    v = Symbol.Value(t, e.ID);
                    double dv;
                    double.TryParse(v, out dv);
                    v = dv.ToString("N0");
                    break;
                case "SYMBOL_CHANGEPCOI":
                    v = Symbol.Value(t, e.ID);
                    break;
                case "UNDERSYMBOLPRICE":
                    // The underlying price comes from the index feed when the underlying is an
                    // index. For a currency underlying it comes from the spot-price table if that
                    // table has it, and otherwise from the underlying's last traded price.
                    var ktoken = int.Parse(Symbols.Symbols.UnderLyingToken(t));
                    if (IndexTokenList.IsIndexAvailable(ktoken))
                    {
                        v = Index.Value(IndexTokenList.GetIndexPosition(ktoken), "INDEX_CURRENTVALUE");
                    }
                    else
                    {
                        if (Symbols.Symbols.AssetClass(ktoken) == "CUR")
                            v = global::Controls.RBIRate.CurSpotPrice.ContainsKey(ktoken)
                                ? global::Controls.RBIRate.CurSpotPrice[ktoken]
                                : Symbol.Value(ktoken, "SYMBOL_TPRICE");
                        else
                            v = Symbol.Value(ktoken, "SYMBOL_TPRICE");
                    }
                    float fa;
                    float.TryParse(v, out fa);
                    // Uses the same flash rule as the trade price, keyed by underlying token
                    // instead of row token.
                    if (!_flashDataUltp.ContainsKey(ktoken))
                        _flashDataUltp.Add(ktoken, fa);
                    float prev = 0;
                    if (_flashDataUltp.ContainsKey(ktoken))
                    {
                        prev = _flashDataUltp[ktoken];
                        _flashDataUltp[ktoken] = fa;
                    }
                    if (prev > 0 && fa > prev)
                    {
                        e.FillColor = TableDefaults.TickUp;
                        e.TextColor = Color.White;
                    }
                    else if (prev > 0 && fa < prev)
                    {
                        e.FillColor = TableDefaults.TickDown;
                        e.TextColor = Color.White;
                    }
                    break;
            }
            // Strips "%" and colors by sign, so "-1.25%" gets the down color. Zero or unparsable
            // text keeps the default color.
            if (e.ID == "SYMBOL_CHANGEPC" || e.ID == "SYMBOL_CHANGEPCOI")
            {
                float p;
                float.TryParse(v.Replace("%", ""), out p);
                if (p < 0)
                    e.TextColor = TableDefaults.ChangeDownColor;
                if (p > 0)
                    e.TextColor = TableDefaults.ChangeUpColor;
            }
            e.CellValue = v;
        }

        /// <summary>
        /// Rebuilds cboType to match the chosen contract kind and resets it to index 0. Index 0
        /// lists four futures families, and any other index lists three option families.
        /// </summary>
        private void cboAControls_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cboAControls.SelectedIndex == 0)
                {
                    cboType.Items.Clear();
                    cboType.Items.Add("Index Futures");
                    cboType.Items.Add("Stock Futures");
                    cboType.Items.Add("Currency Futures");
                    cboType.Items.Add("Commodity Futures");
                    cboType.SelectedIndex = 0;
                }
                else
                {
                    cboType.Items.Clear();
                    cboType.Items.Add("Index Options");
                    cboType.Items.Add("Stock Options");
                    cboType.Items.Add("Currency Options");
                    cboType.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Go stays disabled until the continuation or UpdateLTDateTime re-enables it. The market
        /// name kept in _selMarketItem is compared as text against each token's market name in the
        /// filters.
        /// </summary>
        private void btnGo_Click(object sender, EventArgs e)
        {
            try
            {
                btnGo.Enabled = false;
                _mid = UC.GetBrokerMktID(cbomarkets.SelectedIndex);
                _selMarketItem = cbomarkets.SelectedItem.ToString();
                var nm = UC.GetMarketName(_mid);
                if (!UC.IsActiveMarket(_mid))
                {
                    ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + nm + " " + Strings.Strings.Get("XCH"));
                    _ft = null;
                }
                _ft = Symbols.Symbols.FODerivative(_mid);
                _cbAControl = cboAControls.SelectedIndex;
                _cbType = cboType.SelectedIndex;
                // ValidateCondition runs off the UI thread while holding Locker, so paints and
                // updates wait for it. The continuation uses Invoke to set the grid size and
                // _isData on the UI thread.
                Task.Factory.StartNew(() => { lock (Locker) ValidateCondition(); }).ContinueWith(t =>
                {
                    Invoke((MethodInvoker) delegate
                    {
                        _tbl.RowCount = _final.Count;
                        _tbl.InvalidateTable();
                        _isData = true;
                        btnGo.Enabled = true;
                    });
                });
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        private void GetPutCallRatio()
        {
            if (_ft == null || _ft.Count == 0)
                return;
            try
            {
                // The ratio is computed over every derivative of the market, regardless of the
                // combo filters.
                var v = _pc.DisplayPutCallRatiolist(_ft);
                lblPCRatio.Text = "Put Call Ratio: " + v.ToString("N2");
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Unsubscribes before saving, so no update handler runs against a control that is being
        /// torn down.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("UpdateSTS", UpdateSTS);
            EventManager.Remove("UpdateLTDateTime", UpdateLTDateTime);
            SaveControls();
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Writes the three selected items joined by commas. A null selection becomes an empty
        /// segment, which SetControls then treats as a missing value.
        /// </summary>
        private void SaveControls()
        {
            if (cbomarkets != null && cboType != null && cboAControls != null)
                Store.Insert("Active Contrats", cbomarkets.SelectedItem + "," + cboType.SelectedItem + "," +
                                                cboAControls.SelectedItem);
        }
    }
}
