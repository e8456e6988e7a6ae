using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AppLogs;
using Core;
using Core.Table;
using ExData;
using Symbols;
using WL;

namespace Controls
{
    /// <summary>
    /// The frame of the live scans that split the scrips of an exchange's index, sector or FnO
    /// list into two tables (OhlWatch, IntradayHL): the exchange and list pickers on top, the two
    /// tables side by side, refreshed from the live prices every five seconds. A subclass names
    /// the tables and says which table, if any, a scrip belongs in. The choice of exchange and list
    /// is kept in the Store under the subclass's name.
    /// </summary>
    public abstract class TwoTableScan : WndFrame
    {
        private readonly TableColumn[] _col =
        {
            new TableColumn("Ticker", 95, 0, true, false),
            new TableColumn("SYMBOL_TPRICE", 60, 1, true, true),
            new TableColumn("SYMBOL_CHANGEPC", 50, 2, true, true),
            new TableColumn("SYMBOL_OPEN", 60, 3, true, true),
            new TableColumn("SYMBOL_HIGH", 60, 4, true, true),
            new TableColumn("SYMBOL_LOW", 60, 5, true, true)
        };
        private readonly Table[] _tbl = new Table[2];
        private readonly List<int>[] _rows = { new List<int>(), new List<int>() };
        private readonly string[] _sc = { "", "" };
        private readonly int[] _so = { 1, 1 };
        private readonly SymCMenu _cmenusym = new SymCMenu();
        private readonly Sorter _st = new Sorter();
        private List<int> _tokens = new List<int>();
        private List<int> _oldTokens = new List<int>();
        private int _mid;
        /// <summary>
        /// The table and row last selected, restored when the window is activated again.
        /// </summary>
        private int _selTable, _selRow = -1;
        private readonly ComboBox cboExchange = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 70, Margin = new Padding(0, 1, 3, 0) };
        private readonly ComboBox cboIndex = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 170, Margin = new Padding(0, 1, 3, 0) };
        private readonly Timer _refresh = new Timer { Interval = 5000 };

        protected TwoTableScan()
        {
            ToolBarVisible = false;
            var layout = new CTableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3, Margin = new Padding(0) };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            var pickers = new FlowLayoutPanel { Dock = DockStyle.Fill, Margin = new Padding(0) };
            pickers.Controls.Add(cboExchange);
            pickers.Controls.Add(cboIndex);
            pickers.Controls.Add(new CLabel { Text = "* Updates every 5 seconds.", AutoSize = true, ForeColor = Color.Blue, Margin = new Padding(3, 5, 3, 0) });
            layout.Controls.Add(pickers, 0, 0);
            layout.SetColumnSpan(pickers, 2);

            var tm = TableManagers.Get(GetType().Name);
            for (int t = 0; t < 2; t++)
            {
                int table = t;
                _tbl[t] = new Table(tm, _col) { AllowRowSelect = true, FillLastColumn = true };
                _tbl[t].PaintCell += e => PaintCell(table, e);
                _tbl[t].RowSelectionChanged += r => RowSelectionChanged(table, r);
                _tbl[t].DoubleClick += r => { if (r >= 0 && r < _rows[table].Count) _cmenusym.DoubleClickEvent(_rows[table][r]); };
                _tbl[t].SortColumn += () => SortColumn(table);
                _tbl[t].ContextMenuStripRow = _cmenusym.MkMenu(true);
                var caption = new CLabel { Text = TableCaption(t), Dock = DockStyle.Fill, Font = new Font("Arial", 8.25F, FontStyle.Bold), Margin = new Padding(0) };
                layout.Controls.Add(caption, t, 1);
                var panel = new CPanel { Dock = DockStyle.Fill, Margin = new Padding(0, 0, t == 0 ? 2 : 0, 0) };
                panel.Controls.Add(_tbl[t].Grid);
                layout.Controls.Add(panel, t, 2);
            }
            AddTableControl(layout);

            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
                cboExchange.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            cboExchange.SelectedIndexChanged += cboExchange_SelectedIndexChanged;
            cboIndex.SelectedIndexChanged += cboIndex_SelectedIndexChanged;
            _refresh.Tick += (s, e) => Process();
        }

        /// <summary>
        /// Caption of table 0 or 1.
        /// </summary>
        protected abstract string TableCaption(int table);

        /// <summary>
        /// The table (0 or 1) a scrip belongs in from its live open, high, low and last price, or
        /// -1 for neither. A scrip without a trade yet (all zero) is in neither.
        /// </summary>
        protected abstract int TableOf(double open, double high, double low, double ltp);

        /// <summary>
        /// Which table a scrip goes in, from its live prices in the Data layer (a scan that reads
        /// other live values overrides this).
        /// </summary>
        public virtual int TableOf(int token)
        {
            return TableOf(Value(token, "SYMBOL_OPEN"), Value(token, "SYMBOL_HIGH"), Value(token, "SYMBOL_LOW"), Value(token, "SYMBOL_TPRICE"));
        }

        private static double Value(int token, string id)
        {
            double v;
            double.TryParse(Data.Symbol.Value(token, id), out v);
            return v;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // "exchange,list" as OnHandleDestroyed saves it; selecting the exchange fills the
            // lists and selecting a list loads the tables.
            var saved = Store.Get(GetType().Name).Split(',');
            int xch;
            if (!int.TryParse(saved[0], out xch) || xch < 0 || xch >= cboExchange.Items.Count)
                xch = cboExchange.Items.Count > LoginManager.SetDefaultExchangeID ? LoginManager.SetDefaultExchangeID : 0;
            if (cboExchange.Items.Count > 0) cboExchange.SelectedIndex = xch;
            if (saved.Length > 1 && cboIndex.Items.Contains(saved[1])) cboIndex.SelectedItem = saved[1];
            _refresh.Start();
            Logs.WriteFeatureCount(GetType().Name.ToUpper());
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            _refresh.Stop();
            Store.Insert(GetType().Name, cboExchange.SelectedIndex + "," + cboIndex.SelectedItem);
            foreach (var t in _tbl) t.RemoveTableList(t);
            if (_oldTokens.Count > 0) BList.RemoveTradeFnOToken(_oldTokens);
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// The lists of the exchange, as the other scans offer them: all cash scrips, the indices,
        /// the FnO underlyings and, after a separator, the sectors; a list longer than
        /// FeatureMaster.TotalSymbol is not offered.
        /// </summary>
        private void cboExchange_SelectedIndexChanged(object sender, EventArgs e)
        {
            _mid = UC.GetBrokerMktID(cboExchange.SelectedIndex);
            cboIndex.Items.Clear();
            _tokens = new List<int>();
            Process();
            if (!UC.IsActiveMarket(_mid))
            {
                ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + UC.GetMarketName(_mid) + " " + Strings.Strings.Get("XCH"));
                return;
            }
            Func<List<int>, bool> fits = x => x != null && x.Count > 0 && x.Count <= FeatureMaster.TotalSymbol;
            if (fits(Symbols.Symbols.CashTokens(_mid))) cboIndex.Items.Add("All Markets");
            foreach (var s in SIMap.Indices(_mid, "M") ?? new string[0])
                if (fits(SIMap.MappedTokensList(_mid, s))) cboIndex.Items.Add(s);
            if (fits(Symbols.Symbols.CashInFO(_mid))) cboIndex.Items.Add("Underlying FnO Scrips");
            var sectors = (SIMap.Indices(_mid, "SR") ?? new string[0]).Where(s => fits(SIMap.MappedTokensList(_mid, s))).OrderBy(s => s).ToList();
            if (sectors.Count > 0 && cboIndex.Items.Count > 0) cboIndex.Items.Add("__________________________");
            foreach (var s in sectors) cboIndex.Items.Add(s);
            if (cboIndex.Items.Count == 0) return;
            int def = cboIndex.Items.IndexOf(_mid == 2 ? "SENSEX" : "NIFTY 50");
            cboIndex.SelectedIndex = def >= 0 ? def : 0;
        }

        private void cboIndex_SelectedIndexChanged(object sender, EventArgs e)
        {
            var name = cboIndex.SelectedItem.ToString();
            // The separator is no list: step back to the entry above it.
            if (name.StartsWith("____"))
            {
                cboIndex.SelectedIndex--;
                return;
            }
            switch (name)
            {
                case "All Markets": _tokens = Symbols.Symbols.CashTokens(_mid); break;
                case "Underlying FnO Scrips": _tokens = Symbols.Symbols.CashInFO(_mid); break;
                default:
                    _tokens = SIMap.MappedTokensList(_mid, name) ?? new List<int>();
                    break;
            }
            _tokens = (_tokens ?? new List<int>()).Where(t => t > 0).ToList();
            // Under on-demand subscription the list's scrips are subscribed and the last list's
            // released.
            if (LoginManager.IsOnDemandSubscribe)
            {
                Data.DataParseSnap.AddOnDemandFnOTokens(_tokens);
                if (_oldTokens.Count > 0) BList.RemoveTradeFnOToken(_oldTokens);
                _oldTokens = _tokens.ToList();
            }
            _selRow = -1;
            Process();
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// Splits the list's scrips into the two tables from their live prices.
        /// </summary>
        private void Process()
        {
            try
            {
                _rows[0].Clear();
                _rows[1].Clear();
                foreach (var t in _tokens)
                {
                    int table = TableOf(t);
                    if (table == 0 || table == 1) _rows[table].Add(t);
                }
                for (int t = 0; t < 2; t++)
                {
                    int table = t;
                    _st.InsertionSort(_rows[t], (x, y) => Compare(table, x, y));
                    _tbl[t].RowCount = _rows[t].Count;
                    _tbl[t].InvalidateTable();
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex, GetType().Name);
            }
        }

        private void SortColumn(int table)
        {
            if (_tbl[table].SortColumnId == null) return;
            _sc[table] = _tbl[table].SortColumnId;
            _so[table] = _tbl[table].SortOrderColumn;
            _st.InsertionSort(_rows[table], (x, y) => Compare(table, x, y));
        }

        /// <summary>
        /// By the sorted column (the ticker by name, prices by value), _so 0 or above descending;
        /// before any header is clicked, by % change, highest first.
        /// </summary>
        private int Compare(int table, int x, int y)
        {
            string id = _sc[table] == "" ? "SYMBOL_CHANGEPC" : _sc[table];
            int c = id == "Ticker"
                ? string.Compare(Symbols.Symbols.Ticker(x), Symbols.Symbols.Ticker(y), StringComparison.Ordinal)
                : Value(x, id).CompareTo(Value(y, id));
            return _so[table] >= 0 ? -c : c;
        }

        private void PaintCell(int table, PaintCellArgs e)
        {
            if (e.Row < 0 || e.Row >= _rows[table].Count) return;
            int t = _rows[table][e.Row];
            if (e.ID == "Ticker")
            {
                e.CellValue = Symbols.Symbols.Ticker(t);
                return;
            }
            e.CellValue = Data.Symbol.Value(t, e.ID);
            if (e.ID == "SYMBOL_CHANGEPC")
            {
                if (e.CellValue.StartsWith("-")) e.TextColor = TableDefaults.ChangeDownColor;
                else if (Value(t, e.ID) != 0) e.TextColor = TableDefaults.ChangeUpColor;
            }
        }

        private void RowSelectionChanged(int table, int row)
        {
            if (row < 0 || row >= _rows[table].Count) return;
            _selTable = table;
            _selRow = row;
            int tok = _rows[table][row];
            _tbl[1 - table].Grid.ClearSelection();
            _tbl[table].selectedToken = _cmenusym.selectedToken = LoginManager.LastTokenSelected = tok;
            // Other windows follow the selection through this event.
            EventManager.Invoke("SymbolChanged", tok);
        }

        /// <summary>
        /// Selects the row last selected again, or the first row of the first table that has
        /// rows, and publishes it; with both tables empty nothing is selected.
        /// </summary>
        public void tbl_gotfocus(object sender, EventArgs e)
        {
            int table = _selRow >= 0 && _selRow < _rows[_selTable].Count ? _selTable : _rows[0].Count > 0 ? 0 : 1;
            int row = table == _selTable && _selRow >= 0 && _selRow < _rows[table].Count ? _selRow : 0;
            if (row >= _tbl[table].Grid.Rows.Count)
            {
                LoginManager.LastTokenSelected = 0;
                return;
            }
            _tbl[table].Grid.Rows[row].Selected = true;
            RowSelectionChanged(table, row);
        }
    }
}
