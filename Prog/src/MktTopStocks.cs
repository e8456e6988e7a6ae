using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Controls;
using Core;
using Core.Table;
using Data;

namespace Prog
{
    /// <summary>
    /// Top stocks of a market: the ten biggest gainers and losers by change %, and the ten most
    /// traded by volume and by value, among the market's equities (series "EQ", "XX" in market 3).
    /// The four lists are ranked again on every trade update (UpdateSTS), redrawn every 15th.
    /// FrmTopStocks shows it as a window; a workspace panel creates it by name (no arguments).
    /// </summary>
    public class MktTopStocks : WndFrame
    {
        /// <summary>
        /// Also the fixed row count of every grid, so a list shorter than ten leaves blank rows
        /// that PaintValue skips.
        /// </summary>
        private const int MaxItem = 10;
        private static readonly string[] Captions = { "Top Gainers", "Top Losers", "Most Active by Volume", "Most Active by Value" };

        private readonly TableColumn[] _col =
        {
            new TableColumn("Ticker", 90, 0, true, false),
            new TableColumn("SYMBOL_TPRICE", 60, 1, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("SYMBOL_CHANGEPC", 55, 2, true, true),
            new TableColumn("SYMBOL_TOTVOL", 80, 3, true, true),
            new TableColumn("SYMBOL_TOTVAL", 80, 4, true, true)
        };

        private readonly Table[] _tbl = new Table[4];
        /// <summary>
        /// Indexed like _tbl and Captions: 0 gainers, 1 losers, 2 by volume, 3 by value. Rank
        /// replaces each list whole and never edits one in place.
        /// </summary>
        private readonly List<int>[] _top = { new List<int>(), new List<int>(), new List<int>(), new List<int>() };
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        private readonly ToolStripComboBox _cboMarket = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly object _locker = new object();
        private List<int> _eqtok = new List<int>();
        private HashSet<int> _eqset = new HashSet<int>();
        private int _updates;

        /// <summary>
        /// As a workspace panel: tool bar shown, with the button that pops the view out.
        /// </summary>
        public MktTopStocks() : this(false, true)
        {
        }

        /// <param name="isPopup">Shown in its own window (FrmTopStocks), so no pop-out button.</param>
        /// <param name="showToolBar">Shows the tool bar with the market choice.</param>
        public MktTopStocks(bool isPopup, bool showToolBar)
        {
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
            TableManager tm = TableManagers.Get(GetType().Name);
            for (int i = 0; i < _tbl.Length; i++)
            {
                // Each handler needs its own copy, because the for variable is a single variable
                // shared by all iterations.
                int list = i;
                _tbl[i] = new Table(tm, _col) { IsDragDropEnable = true, RowCount = MaxItem };
                _tbl[i].PaintCell += e => PaintValue(e, list);
                _tbl[i].RowSelectionChanged += row => SelectRow(list, row);
                _tbl[i].DoubleClick += row => { if (row >= 0 && row < _top[list].Count) _cMenuSym.DoubleClickEvent(_top[list][row]); };
                _tbl[i].ContextMenuStripRow = _cMenuSym.MkMenu(true);
                var box = new GroupBox { Text = Captions[i], Dock = DockStyle.Fill };
                _tbl[i].Grid.Dock = DockStyle.Fill;
                box.Controls.Add(_tbl[i].Grid);
                // Laid out two by two: gainers top left, losers top right, volume bottom left,
                // value bottom right.
                layout.Controls.Add(box, i % 2, i / 2);
            }
            AddTableControl(layout);

            // Combo index i stands for broker market i, since LoadMarket maps SelectedIndex back
            // through GetBrokerMktID.
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
                _cboMarket.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            _cboMarket.SelectedIndexChanged += (s, e) => LoadMarket();
            AddToolBarItems(new ToolStripItem[] { new ToolStripLabel("Market"), _cboMarket });
            if (!isPopup)
            {
                var btnPopup = new CToolButton("POPUP", "POPUP", null);
                btnPopup.Click += (s, e) => WorkSpace.Manager.Create("Prog", "FrmTopStocks", null, WindowsBound.Get("FrmTopStocks"));
                AddToolBarItems(new ToolStripItem[] { btnPopup }, ToolStripItemAlignment.Right);
            }
            ToolBarVisible = showToolBar;
            CaptionText = Strings.Strings.Get("TOPSTOCKS");
            EventManager.Add("UpdateSTS", UpdateSTS);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Used as a combo index and applied only when in range. The change fires
            // SelectedIndexChanged, which loads the market.
            if (_cboMarket.Items.Count > LoginManager.SetDefaultExchangeID)
                _cboMarket.SelectedIndex = LoginManager.SetDefaultExchangeID;
            AppLogs.Logs.WriteFeatureCount("TOPSTOCKS");
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Unsubscribed here so the event stops calling into a control whose handle is gone.
            EventManager.Remove("UpdateSTS", UpdateSTS);
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Hands the focus to the gainers' grid (FrmTopStocks calls it when its window is activated).
        /// </summary>
        public void tbl_gridfocus(object sender, EventArgs e)
        {
            _tbl[0].Grid.Focus();
        }

        private void LoadMarket()
        {
            if (_cboMarket.SelectedIndex < 0) return;
            int mid = UC.GetBrokerMktID(_cboMarket.SelectedIndex);
            // Market 3 takes series XX from CashInFOwithIndex; every other market takes EQ from
            // CashTokens.
            string series = mid == 3 ? "XX" : "EQ";
            List<int> tokens = mid == 3 ? Symbols.Symbols.CashInFOwithIndex(mid) : Symbols.Symbols.CashTokens(mid);
            lock (_locker)
            {
                // A null token list counts as empty. The list and the set are swapped together
                // under the lock, then ranked at once.
                _eqtok = (tokens ?? new List<int>()).Where(t => Symbol.Value(t, "series") == series).ToList();
                _eqset = new HashSet<int>(_eqtok);
                Rank();
            }
            RefreshTables();
        }

        private void UpdateSTS(object obj)
        {
            // Non-int payloads and tokens outside the loaded market are dropped before any ranking
            // work.
            if (!(obj is int) || !_eqset.Contains((int)obj)) return;
            lock (_locker)
                Rank();
            // Only updates that pass the filter count, so the grids redraw on the 15th, 30th and
            // so on of those.
            if (++_updates % 15 == 0)
                RefreshTables();
        }

        private static double Num(int token, string id)
        {
            double v;
            // Missing or unparsable text leaves 0, which keeps the token out of all four lists.
            double.TryParse(Symbol.Value(token, id), out v);
            return v;
        }

        /// <summary>
        /// Gainers have a change above 0 and losers below it, the largest move first; the volume
        /// and value lists leave out what has not traded.
        /// </summary>
        private void Rank()
        {
            var rows = _eqtok.Select(t => new { t, chg = Num(t, "SYMBOL_CHANGEPC"), vol = Num(t, "SYMBOL_TOTVOL"), val = Num(t, "SYMBOL_TOTVAL") }).ToList();
            _top[0] = rows.Where(r => r.chg > 0).OrderByDescending(r => r.chg).Take(MaxItem).Select(r => r.t).ToList();
            // Ascending on negatives puts the biggest fall first: -5.2 before -1.1. OrderBy is
            // stable, so ties keep token order.
            _top[1] = rows.Where(r => r.chg < 0).OrderBy(r => r.chg).Take(MaxItem).Select(r => r.t).ToList();
            _top[2] = rows.Where(r => r.vol > 0).OrderByDescending(r => r.vol).Take(MaxItem).Select(r => r.t).ToList();
            _top[3] = rows.Where(r => r.val > 0).OrderByDescending(r => r.val).Take(MaxItem).Select(r => r.t).ToList();
        }

        private void RefreshTables()
        {
            foreach (Table t in _tbl)
                t.InvalidateTable();
        }

        private void SelectRow(int list, int row)
        {
            if (row < 0 || row >= _top[list].Count) return;
            int token = _top[list][row];
            _cMenuSym.selectedToken = token;
            _tbl[list].selectedToken = token;
            LoginManager.LastTokenSelected = token;
            EventManager.Invoke("SymbolChanged", token);
        }

        private void PaintValue(PaintCellArgs e, int list)
        {
            // Read once, so the bounds check and the lookup use the same list even if Rank
            // replaces it meanwhile.
            List<int> top = _top[list];
            if (e.Row >= top.Count) return;
            string val = Symbol.Value(top[e.Row], e.ID);
            if (e.ID == "SYMBOL_TOTVOL" || e.ID == "SYMBOL_TOTVAL")
            {
                double v;
                double.TryParse(val, out v);
                // N0 rounds and groups digits, so 1234567.8 shows as 1,234,568 where the culture
                // groups with commas. Unparsable text shows 0.
                val = v.ToString("N0");
            }
            else if (e.ID == "SYMBOL_CHANGEPC")
            {
                // The text decides the colour: a leading '-' is down, text starting "0.00" or "NA"
                // keeps the default, anything else is up.
                if (val.StartsWith("-"))
                    e.TextColor = TableDefaults.ChangeDownColor;
                else if (!val.StartsWith("0.00") && !val.StartsWith("NA"))
                    e.TextColor = TableDefaults.ChangeUpColor;
            }
            e.CellValue = val;
        }
    }
}
