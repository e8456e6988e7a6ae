/*
 * Shows support and resistance levels (SL3 to SL1, PP, RL1 to RL3) next to live price fields for
 * the tokens of a watch list, in a table whose cells are pulled row by row. OnLoad fills the
 * watch-list combo, or hides it when a token list was passed in, and then selects the first
 * period, which runs LoadData. LoadData filters the tokens into _tks and calls FetchRsData, which
 * fills _outData for daily levels or _rslDatas for weekly and monthly ones. Painting, sorting,
 * selection and export all read rows through _tks, and GetValue uses _selprd to choose which
 * dictionary to read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AppLogs;
using Controls;
using Core;
using Core.Table;
using static Core.WorkSpace;
using Control = System.Windows.Forms.Control;
using Image = Images.Images;
using Keys = System.Windows.Forms.Keys;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
using Color = System.Drawing.Color;
using Data;
using ExData;
using Symbols;
using WL;
using System.Text;
using System.IO;

namespace Prog
{
    public partial class MarketRSLevels : WndFrame
    {
        /// <summary>
        /// Context menu for table rows; tbl_RowSelectionChanged keeps its selectedToken set to the
        /// selected row's token.
        /// </summary>
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// True only when the window is built with a token list; the watch-list controls are then
        /// hidden and GetToken leaves _token alone.
        /// </summary>
        private readonly bool _iswks;
        /// <summary>
        /// Tokens shown in the table, in row order: row i displays _tks[i]. Sorting reorders this
        /// list in place, and LoadData clears and refills it.
        /// </summary>
        private readonly List<int> _tks = new List<int>();
        /// <summary>
        /// Daily levels keyed by token, rebuilt by FetchRsData when the first period item is
        /// selected.
        /// </summary>
        private Dictionary<int, MRSData> _outData;
        /// <summary>
        /// Weekly and monthly levels keyed by token; each RslData holds both the W and M fields, so
        /// either of those periods fills this dictionary.
        /// </summary>
        private Dictionary<int, RslData> _rslDatas;
        /// <summary>
        /// Source token list, taken from the constructor or from the selected watch list, before
        /// the filtering done in LoadData.
        /// </summary>
        private List<int> _token;
        /// <summary>
        /// 'D', 'W' or 'M', set from the period combo. Until a period is chosen it holds the
        /// default char, which no case in GetValue matches, so GetValue returns 0.
        /// </summary>
        private char _selprd;
        /// <summary>
        /// Counts UpdateSymbol calls so that only every fourth call repaints the table.
        /// </summary>
        private int _count;
        /// <summary>
        /// Id of the column the table is sorted by, as read from the table in tbl1_SortColumn.
        /// </summary>
        private string _sc = "";
        /// <summary>
        /// Sort order read from the table; when it is 0 or more, SortNumber reverses its
        /// comparison.
        /// </summary>
        private int _so;
        private Table _tbl2;
        private TableManager _tm2;
        private string _wlName = "";
        /// <summary>
        /// The column ids here are the keys that the switch statements in SortNumber, tbl_PaintCell
        /// and GetNetCompValue match on.
        /// </summary>
        private readonly TableColumn[] _col =
        {
             new TableColumn("Exchange", 15,0, true,false),
            new TableColumn("Ticker", 110, 1, true,false),
            new TableColumn("SYMBOL_TPRICE",70, 2,true,true,TableDefaults.PriceLight,TableDefaults.PriceDark),
            new TableColumn("SYMBOL_TICK",20, 3,true,true),
            new TableColumn("SYMBOL_CHANGE",60, 4, true, true),
            new TableColumn("SL3",75,5, true, true),
            new TableColumn("SL2",75, 6, true, true),
            new TableColumn("SL1",75,7, true, true),
            new TableColumn("PP",75,8, true, true),
            new TableColumn("RL1",75,9, true, true),
            new TableColumn("RL2",75, 10,true, true),
            new TableColumn("RL3",75, 11, true, true),
            new TableColumn("SYMBOL_HIGH",75,12, true, true),
            new TableColumn("SYMBOL_LOW",75,13,true, true),
        };

        /// <summary>
        /// Watch-list mode: the token list comes from the watch list chosen in the combo during
        /// OnLoad.
        /// </summary>
        public MarketRSLevels()
        {
            ToolBarVisible = true;
            InitTable();
            CaptionText = Strings.Strings.Get("RSLEVELS");
        }
        /// <summary>
        /// Fixed-token mode: t is shown as given, and wl is used only in the caption and as the
        /// name kept in _wlName.
        /// </summary>
        public MarketRSLevels(List<int> t, string wl)
        {
            _wlName = wl;
            _iswks = true;
            _token = t;
            ToolBarVisible = true;
            InitTable();
            CaptionText = Strings.Strings.Get("RSLEVELS");
        }

        /// <summary>
        /// InitializeComponent must run first, because every later step uses designer controls such
        /// as cboPeriod, panel1 and pnlImage. The two EventManager subscriptions made here are
        /// removed in OnHandleDestroyed.
        /// </summary>
        private void InitTable()
        {
            InitializeComponent();
            LoadComboPeriod();
            _tm2 = TableManagers.Get(GetType().Name);
            _tbl2 = new Table(_tm2, _col);
            _tbl2.PaintCell += tbl_PaintCell;
            _tbl2.DoubleClick += tbl_DoubleClick;
            _tbl2.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl2.SortColumn += tbl1_SortColumn;
            _tbl2.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            EventManager.Add("UpdateSymbol", UpdateSymbol);
            EventManager.Add("GlobalFontChanged", CustFontChanged);
            panel1.Controls.Add(_tbl2.Grid);
            pnlImage.Controls.Add(MkToolBar());
            tableLayoutPanel1.Controls.Add(pnlImage, 3, 0);
        }

        /// <summary>
        /// Reapplies the table manager's settings to the grid when the global font changes.
        /// </summary>
        private void CustFontChanged(object obj)
        {
            _tbl2.Customize(_tm2);
        }
        /// <summary>
        /// Item order matters: index 0 means daily in both cboPeriod_SelectedIndexChanged and
        /// FetchRsData, and indices 1 and 2 mean weekly and monthly.
        /// </summary>
        private void LoadComboPeriod()
        {
            cboPeriod.Items.Clear();
            cboPeriod.Items.Add("Daily");
            cboPeriod.Items.Add("Weekly");
            cboPeriod.Items.Add("Monthly");
        }
        /// <summary>
        /// Sorts _tks in place with SortNumber, which changes which token each row shows. If the
        /// table reports no sort column, nothing is sorted.
        /// </summary>
        private void tbl1_SortColumn()
        {
            var s = new Sorter();
            _sc = _tbl2.SortColumnId;
            if (_sc == null) return;
            _so = _tbl2.SortOrderColumn;
            s.InsertionSort(_tks, SortNumber);
        }

        /// <summary>
        /// Ticker compares strings. Price and change use float.Parse, while high and low use
        /// TryParse and count unparsable text as 0. Level columns compare GetValue results for the
        /// current period, which are 0 when a token has no data. Columns with no case, such as
        /// Exchange, leave both values 0 and so compare equal.
        /// </summary>
        private int SortNumber(int x, int y)
        {
            float a = 0, b = 0;
            switch (_sc)
            {
                case "Ticker":
                    var a1 = Symbols.Symbols.Ticker(x);
                    var b1 = Symbols.Symbols.Ticker(y);
                    if (_so >= 0) return b1.CompareTo(a1);
                    return a1.CompareTo(b1);
                case "SYMBOL_TPRICE":
                    a = float.Parse(Symbol.Value(x, "SYMBOL_TPRICE"));
                    b = float.Parse(Symbol.Value(y, "SYMBOL_TPRICE"));
                    break;
                case "SYMBOL_CHANGE":
                    a = float.Parse(Symbol.Value(x, "SYMBOL_CHANGE"));
                    b = float.Parse(Symbol.Value(y, "SYMBOL_CHANGE"));
                    break;
                case "SL3":
                    a = GetValue(x, "SL3", _selprd);
                    b = GetValue(y, "SL3", _selprd);
                    break;
                case "SL2":
                    a = GetValue(x, "SL2", _selprd);
                    b = GetValue(y, "SL2", _selprd);
                    break;
                case "SL1":
                    a = GetValue(x, "SL1", _selprd);
                    b = GetValue(y, "SL1", _selprd);
                    break;
                case "PP":
                    a = GetValue(x, "PP", _selprd);
                    b = GetValue(y, "PP", _selprd);
                    break;
                case "RL1":
                    a = GetValue(x, "RL1", _selprd);
                    b = GetValue(y, "RL1", _selprd);
                    break;
                case "RL2":
                    a = GetValue(x, "RL2", _selprd);
                    b = GetValue(y, "RL2", _selprd);
                    break;
                case "RL3":
                    a = GetValue(x, "RL3", _selprd);
                    b = GetValue(y, "RL3", _selprd);
                    break;
                case "SYMBOL_HIGH":
                    float.TryParse(Symbol.Value(x, "SYMBOL_HIGH"), out a);
                    float.TryParse(Symbol.Value(y, "SYMBOL_HIGH"), out b);
                    break;
                case "SYMBOL_LOW":
                    float.TryParse(Symbol.Value(x, "SYMBOL_LOW"), out a);
                    float.TryParse(Symbol.Value(y,"SYMBOL_LOW"), out b);
                    break;
            }
            // With _so = 1, a = 5 and b = 7, the result is 7.CompareTo(5) = 1; with _so = -1 it
            // would be -1.
            if (_so >= 0) return b.CompareTo(a);
            return a.CompareTo(b);
        }

        /// <summary>
        /// Indices outside _tks are ignored. A valid selection updates the menu and table token and
        /// broadcasts SymbolChanged with that token.
        /// </summary>
        private void tbl_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex > _tks.Count - 1) return;
            _cMenuSym.selectedToken = _tks[rowIndex];
            _tbl2.selectedToken=_tks[rowIndex];
            EventManager.Invoke("SymbolChanged",_cMenuSym.selectedToken);
        }
        /// <summary>
        /// Builds a toolbar with a single export button, which is placed in the top-right cell of
        /// the layout.
        /// </summary>
        private ToolStrip MkToolBar()
        {
            var t = new ToolStrip();
            var b = new ToolStripButton(Image.Get("COPYTOEXCEL")) { ToolTipText = Strings.Strings.Get("COPYTOEXCEL") };
            b.Click += OnCopyExcel;
            t.Margin = new Padding(0);
            t.BackColor = Color.Transparent;
            t.GripStyle = ToolStripGripStyle.Hidden;
            t.Cursor = Cursors.Hand;
            t.Items.Add(b);
            return t;
        }

        /// <summary>
        /// Runs only if the COPYTOEXCEL feature is accepted. It writes tab-separated text whatever
        /// extension is picked, and any exception is logged rather than shown.
        /// </summary>
        private void OnCopyExcel(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("COPYTOEXCEL")) return;
            try
            {
                var save = new SaveFileDialog
                {
                    AddExtension = true,
                    Filter = @"CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt"
                };
                if (save.ShowDialog() != DialogResult.OK) return;
                var saveFile = save.FileName;
                if (saveFile.Trim() == "") return;
                var data = "";
                var header = "";
                for (var i = 0; i < _col.Length; i++)
                {
                    // Columns whose localized header text is a single space are left out of the
                    // header line.
                    if (Strings.Strings.Get(_col[i].ID) == " ") continue;
                    header = header + Strings.Strings.Get(_col[i].ID) + "\t";
                }
                for (var i = 0; i < _tks.Count; i++)
                {
                    var tok = _tks[i];
                    // Fields follow this fixed order, not the order of _col. Ticker and long
                    // description are joined into one field, and level values are written as
                    // unformatted floats, so a missing level appears as 0.
                    data = data
                           + GetNetCompValue(i, "Exchange") + "\t"
                           + GetNetCompValue(i, "Ticker") + GetNetCompValue(i, "SYMBOL_LDESC") + "\t"
                           + GetNetCompValue(i, "SYMBOL_TPRICE") + "\t"
                           + GetNetCompValue(i, "SYMBOL_CHANGE") + "\t" + GetValue(tok, "SL3", _selprd) + "\t"
                           + GetValue(tok, "SL2", _selprd) + "\t" + GetValue(tok, "SL1", _selprd) + "\t" + GetValue(tok, "PP", _selprd) + "\t"
                           + GetValue(tok, "RL1", _selprd) + "\t" + GetValue(tok, "RL2", _selprd) + "\t" + GetValue(tok, "RL3", _selprd)
                           + "\t" + GetNetCompValue(i, "SYMBOL_HIGH") + "\t"
                           + GetNetCompValue(i, "SYMBOL_LOW")
                           + "\r\n";
                }

                var sw = header + "\r\n" + data;
                // FileMode.Create overwrites an existing file; Encoding.Unicode writes UTF-16 with
                // a byte-order mark.
                var stream = new StreamWriter(new FileStream(saveFile, FileMode.Create, FileAccess.ReadWrite),
                    Encoding.Unicode);
                using (stream)
                    stream.Write(sw);
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }

        }
        /// <summary>
        /// Opens the detailed view for the row's token, if the index is valid and the DETAILEDQUOTE
        /// feature is accepted.
        /// </summary>
        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex > _tks.Count - 1) return;
            var tok = _tks[rowIndex];
            if (!FeatureMaster.Accepted("DETAILEDQUOTE")) return;
            Manager.Create("FrmCTXDetailedView", tok, WindowsBound.Get("FrmCTXDetailedView"));

        }
        /// <summary>
        /// Order matters here. Selecting a watch list in LoadWatchList fires its handler while
        /// cboPeriod has no selection, so nothing loads yet. Setting cboPeriod.SelectedIndex to 0
        /// afterwards fires the period handler, which sets 'D' and calls LoadData with _token
        /// already filled.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!_iswks)
                LoadWatchList();
            else
            {
                lblChangeWl.Visible = false;
                cboSelectWl.Visible = false;
            }
            GetToken();
            cboPeriod.SelectedIndex = 0;
            Logs.WriteFeatureCount("RSLEVELS");
        }

        /// <summary>
        /// Only watch-list mode reloads tokens; a token list passed to the constructor is kept as
        /// it was.
        /// </summary>
        private void GetToken()
        {
            if (!_iswks)
                _token = WList.GetWLItems(_wlName);
        }

        /// <summary>
        /// e.Row indexes _tks. Level cells show "--" when the level is 0 or empty. SL1 and SL2 are
        /// highlighted when the price is positive and at or below the level, and RL1 and RL2 when
        /// it is positive and at or above it. For example, price 98 with SL1 at 100 fills the SL1
        /// cell light red. SL3 and RL3 get no colour.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            float tick, swp;
            var cid = e.ID;
            var row = e.Row;
            var value = GetNetCompValue(row, cid);
            var tck = GetNetCompValue(row, "SYMBOL_TPRICE");

            switch (cid)
            {
                case "SL2":
                    // An empty price becomes 0, which then fails the tick <= 0 test, so the cell
                    // is not highlighted.
                    if (tck == "") tck = "0.0";
                    tick = Convert.ToSingle(tck);
                    if (value == "") value = "0.0";
                    swp = Convert.ToSingle(value);
                    if (swp == 0)
                        value = "--";
                    else if (tick <= 0 || tick > swp)
                    {
                    }
                    else
                    {
                        e.FillColor = Color.FromArgb(192, 0, 0);
                        e.TextColor = Color.White;
                    }
                    break;
                case "SL1":
                    if (tck == "") tck = "0.0";
                    tick = Convert.ToSingle(tck);
                    if (value == "") value = "0.0";
                    swp = Convert.ToSingle(value);
                    if (swp == 0)
                        value = "--";
                    else if (tick <= 0 || tick > swp)
                    {
                    }
                    else
                    {
                        e.FillColor = Color.FromArgb(255, 128, 128);
                        e.TextColor = Color.White;
                    }
                    break;
                // Here swp holds SL1 and the variable sl1 holds RL1. The PP cell turns light green
                // when the price is strictly between PP and RL1, and light red when it is strictly
                // between SL1 and PP.
                case "PP":
                    if (tck == "") tck = "0.0";
                    tick = Convert.ToSingle(tck);
                    var ppVal = GetNetCompValue(row, "PP");
                    if (string.IsNullOrEmpty(ppVal))
                    {
                        value = "--";
                        e.CellValue = value;
                        return;
                    }
                    var pp = Convert.ToSingle(ppVal);
                    swp = Convert.ToSingle(GetNetCompValue(row, "SL1"));
                    var sl1 = Convert.ToSingle(GetNetCompValue(row, "RL1"));
                    if (value == "") value = "--";
                    if (tick > pp && tick < sl1)
                        e.FillColor = Color.FromArgb(204, 255, 153);
                    else if (tick < pp && tick > swp)
                        e.FillColor = Color.FromArgb(255, 204, 204);
                    break;
                case "RL1":
                    if (tck == "") tck = "0.0";
                    tick = Convert.ToSingle(tck);
                    if (value == "") value = "0.0";
                    swp = Convert.ToSingle(value);
                    if (swp == 0)
                        value = "--";
                    else if (tick <= 0 || tick < swp)
                    {
                    }
                    else
                    {
                        e.FillColor = Color.FromArgb(0, 192, 0);
                        e.TextColor = Color.White;
                    }
                    break;
                case "RL2":
                    if (tck == "") tck = "0.0";
                    tick = Convert.ToSingle(tck);
                    if (value == "") value = "0.0";
                    swp = Convert.ToSingle(value);
                    if (swp == 0)
                        value = "--";
                    else if (tick <= 0 || tick < swp)
                    {
                    }
                    else
                    {
                        e.FillColor = Color.Green;
                        e.TextColor = Color.White;
                    }
                    break;

                // Colours the change text by its sign; zero or unparsable text keeps the default
                // colour.
                case "SYMBOL_CHANGE":
                    float.TryParse(value, out swp);
                    if (swp < 0) e.TextColor = TableDefaults.ChangeDownColor;
                    if (swp > 0) e.TextColor = TableDefaults.ChangeUpColor;
                    break;

            }

            // The value is assigned last so that any "--" set above is what the cell displays.
            e.CellValue = value;
        }



        /// <summary>
        /// EventManager may call this from another thread, and Invoke runs the body on the UI
        /// thread. _count goes 0, 1, 2, 3 over three calls, and the fourth call resets it and
        /// repaints, so one update in four redraws the table.
        /// </summary>
        private void UpdateSymbol(object obj)
        {
            Invoke(new MethodInvoker(delegate
            {
                if (_count == 3)
                {
                    _count = 0;
                    _tbl2.InvalidateTable();
                }
                else _count++;
            }));
        }

        /// <summary>
        /// Cell text for a row of _tks. Tickers with series "XX" show the symbol name instead.
        /// Levels are formatted with the symbol's price format string, and every other id is read
        /// live from Symbol.Value.
        /// </summary>
        private string GetNetCompValue(int row, string colId)
        {
            string value;
            var tok = _tks[row];
            switch (colId)
            {
                case "Exchange":
                    value = Symbols.Symbols.MarketName(tok);
                    break;
                case "Ticker":
                    value = Symbols.Symbols.Series(tok) == "XX"? Symbols.Symbols.Name(tok): Symbols.Symbols.Ticker(tok);
                    break;
                case "SYMBOL_ID":
                    value = Symbols.Symbols.Ticker(tok);
                    break;
                case "SL3":
                case "SL2":
                case "SL1":
                case "PP":
                case "RL1":
                case "RL2":
                case "RL3":
                    value = GetValue(tok, colId, _selprd).ToString(Symbols.Symbols.PriceFormatString(tok));
                    break;
                default:
                    value = Symbol.Value(tok, colId);
                    break;
            }
            return value;
        }

        /// <summary>
        /// Daily levels are strings parsed with TryParse, so unparsable text gives 0. Weekly and
        /// monthly levels are read from fields of one RslData. A missing token, an unknown column
        /// or an unmatched period all return 0.
        /// </summary>
        private float GetValue(int tok, string colid, char prd)
        {
            float val = 0;
            switch (prd)
            {
                case 'D':
                    if (!_outData.ContainsKey(tok)) return 0;
                    var rls = _outData[tok];
                    switch (colid)
                    {
                        case "SL3":
                            float.TryParse(rls.sl3, out val);
                            break;
                        case "SL2":
                            float.TryParse(rls.sl2, out val);
                            break;
                        case "SL1":
                            float.TryParse(rls.sl1, out val);
                            break;
                        case "PP":
                            float.TryParse(rls.pp, out val);
                            break;
                        case "RL1":
                            float.TryParse(rls.rl1, out val);
                            break;
                        case "RL2":
                            float.TryParse(rls.rl2, out val);
                            break;
                        case "RL3":
                            float.TryParse(rls.rl3, out val);
                            break;
                    }
                    break;
                case 'W':
                    if (!_rslDatas.ContainsKey(tok)) return 0;
                    var wrls = _rslDatas[tok];
                    switch (colid)
                    {
                        case "SL3":
                            val = wrls.Wsl3;
                            break;
                        case "SL2":
                            val = wrls.Wsl2;
                            break;
                        case "SL1":
                            val = wrls.Wsl1;
                            break;
                        case "PP":
                            val = wrls.Wpp;
                            break;
                        case "RL1":
                            val = wrls.Wrl1;
                            break;
                        case "RL2":
                            val = wrls.Wrl2;
                            break;
                        case "RL3":
                            val = wrls.Wrl3;
                            break;
                    }
                    break;
                case 'M':
                    if (!_rslDatas.ContainsKey(tok)) return 0;
                    var mrls = _rslDatas[tok];
                    switch (colid)
                    {
                        case "SL3":
                            val = mrls.Msl3;
                            break;
                        case "SL2":
                            val = mrls.Msl2;
                            break;
                        case "SL1":
                            val = mrls.Msl1;
                            break;
                        case "PP":
                            val = mrls.Mpp;
                            break;
                        case "RL1":
                            val = mrls.Mrl1;
                            break;
                        case "RL2":
                            val = mrls.Mrl2;
                            break;
                        case "RL3":
                            val = mrls.Mrl3;
                            break;
                    }
                    break;
            }
            return val;
        }

        /// <summary>
        /// The dictionary for the current period is created fresh, so levels from an earlier load
        /// or watch list are not reused. The dictionary for the other period is left as it is.
        /// </summary>
        private void FetchRsData()
        {
            if (_tks == null) return;
            if (cboPeriod.SelectedIndex == 0)
            {
                _outData = new Dictionary<int, MRSData>();
                foreach (var tk in _tks)
                    CalculateMRSLevels(tk);
            }
            else
            {
                _rslDatas = new Dictionary<int, RslData>();
                foreach (var tk in _tks)
                    CalculateRsLevels(tk);
            }
        }

        /// <summary>
        /// The lookup symbol is ticker plus series, or name plus series when the series starts with
        /// "XX". A result with any level null is dropped, and failures are logged, so the token
        /// then shows 0 or "--" in level cells.
        /// </summary>
        private void CalculateMRSLevels(int tk)
        {
            if (_outData.ContainsKey(tk)) return;
            try
            {
                var sr = Symbols.Symbols.Series(tk);
                var sym = Symbols.Symbols.Ticker(tk) + sr;
                if (sr.StartsWith("XX"))
                    sym = Symbols.Symbols.Name(tk) + sr;
                var rls = EODDatas.GetMRSdata(Symbols.Symbols.MarketID(tk), sym);
                if (rls.pp == null || rls.rl1 == null || rls.rl2 == null || rls.sl1 == null || rls.sl2 == null
                    || rls.rl3 == null || rls.sl3 == null) return;
                _outData.Add(tk, rls);
            }
            catch (Exception e)
            {
                Logs.Write(e);
            }
        }

        /// <summary>
        /// A null result or an exception leaves the token out of _rslDatas, which makes its levels
        /// read as 0.
        /// </summary>
        private void CalculateRsLevels(int tk)
        {
            try
            {
                if (_rslDatas.ContainsKey(tk)) return;
                var rls = EODDatas.GetWkMnRslData(tk);
                if (rls == null) return;
                _rslDatas.Add(tk, rls);
            }
            catch (Exception e)
            {
                Logs.Write(e);
            }
        }

        /// <summary>
        /// Removes the handlers added in InitTable; otherwise UpdateSymbol would keep calling
        /// Invoke on a window whose handle is gone.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
            EventManager.Remove("GlobalFontChanged", CustFontChanged);
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Does nothing when there are no watch lists. Otherwise it preselects _wlName if it is in
        /// the list, or else the first entry.
        /// </summary>
        private void LoadWatchList()
        {
            var wl = WList.GetWL();
            if (wl == null || wl.Length == 0) return;
            foreach (var item in wl)
                cboSelectWl.Items.Add(item);
            if (cboSelectWl.Items.Contains(_wlName)) cboSelectWl.SelectedItem = _wlName;
            else cboSelectWl.SelectedIndex = 0;
        }

        /// <summary>
        /// Keeps only tokens whose OPType is "XX". Requires a Parent, because SetCaption writes the
        /// caption to it.
        /// </summary>
        private void LoadData()
        {
            _tks.Clear();
            SetCaption();
            if (_token == null) return;
            // The rows are rebuilt by LoadData, which runs when the period or watch-list
            // selection changes.
            foreach (var tk in _token.Select(t=>new {t,isOpt=(Symbols.Symbols.OPType(t)!="XX")}).Where(a=>!a.isOpt).Select(a=>a.t))
            {
                _tks.Add(tk);
            }
            FetchRsData();
            _tbl2.RowCount = _tks.Count;
            _tbl2.InvalidateTable();
        }
        /// <summary>
        /// The caption goes on the parent control and names the current watch list.
        /// </summary>
        private void SetCaption()
        {
            Parent.Text = Strings.Strings.Get("TBRSLEVELS") + @" [WatchList - " + _wlName + "]";
        }

        /// <summary>
        /// Reloads only when a period is already selected; during OnLoad the period combo is still
        /// empty, so loading waits for the period selection.
        /// </summary>
        private void cboSelectWl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboSelectWl.SelectedIndex < 0) return;
            _wlName = cboSelectWl.SelectedItem.ToString();
            GetToken();
            if (cboPeriod.SelectedIndex >= 0) LoadData();
        }

        /// <summary>
        /// Maps the combo index to the period char used by GetValue, then reloads so that
        /// FetchRsData fills the matching dictionary.
        /// </summary>
        private void cboPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cboPeriod.SelectedIndex)
            {
                case 0:
                    _selprd = 'D';
                    break;
                case 1:
                    _selprd = 'W';
                    break;
                case 2:
                    _selprd = 'M';
                    break;
            }
            LoadData();
        }
    }

}
