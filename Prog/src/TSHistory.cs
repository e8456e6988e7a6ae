/*
 * Shows per-stock history for the market picked in the toolbar. The constructor builds the grid
 * from ColumnIds and fills the market list. In OnLoad, choosing the default market raises
 * SelectedIndexChanged, which makes LoadMarket read that market's file into _rows. The grid holds
 * no data of its own: PaintCell reads each cell from _rows by row index, and a sort reorders
 * _rows. Selecting or double-clicking a row hands the row's token (the pair's key) to the symbol
 * menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Controls;
using Core;
using Core.Table;

namespace Prog
{
    /// <summary>
    /// Top stocks history: each stock of the chosen market with its last close and its returns
    /// over past periods, as the start-up download writes them to Data\&lt;mid&gt;.StkPerf.txt
    /// (read by TSHFileRead). A column header click sorts the rows by that column.
    /// </summary>
    public class TSHistory : WndFrame
    {
        private readonly TableColumn[] _col;
        private readonly Table _tbl;
        private readonly TableManager _tm;
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        private readonly ToolStripComboBox _cboMarket = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>
        /// The key is the stock's token. The list order is the display order, and both loading and
        /// sorting replace the list.
        /// </summary>
        private List<KeyValuePair<int, TopStockHistory>> _rows = new List<KeyValuePair<int, TopStockHistory>>();

        /// <summary>The file's columns, in its order: the name, the last close and ten returns in %.</summary>
        private static readonly string[] ColumnIds =
        {
            "Symbol", "Last Close", "1 Week", "1 Month", "3 Months", "6 Months", "1 Year",
            "Week Date", "Month Date", "Quarter Date", "Year Date", "Listing Date"
        };

        public TSHistory()
        {
            // The Symbol column is 110 wide and the rest 75. Each column's id is its ColumnIds
            // entry, which PaintCell and sorting map back to an index.
            _col = ColumnIds.Select((id, i) => new TableColumn(id, i == 0 ? 110 : 75, i, true, i > 0)).ToArray();
            _tm = TableManagers.Get(GetType().Name);
            _tbl = new Table(_tm, _col) { IsDragDropEnable = true };
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.SortColumn += tbl_SortColumn;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.DoubleClick += tbl_DoubleClick;
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            AddTableControl(_tbl.Grid);

            // The items follow the broker-market order, so LoadMarket turns a selected index i
            // back into a market through GetBrokerMktID(i).
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
                _cboMarket.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            _cboMarket.SelectedIndexChanged += (s, e) => LoadMarket();
            AddToolBarItems(new ToolStripItem[] { new ToolStripLabel("Market"), _cboMarket });
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // SelectedIndex is set only when that index exists. Setting it raises
            // SelectedIndexChanged and loads the market; otherwise the grid stays empty until the
            // user picks one.
            if (_cboMarket.Items.Count > LoginManager.SetDefaultExchangeID)
                _cboMarket.SelectedIndex = LoginManager.SetDefaultExchangeID;
            AppLogs.Logs.WriteFeatureCount("TOPSTOCKSHISTORY");
        }

        private void LoadMarket()
        {
            if (_cboMarket.SelectedIndex < 0) return;
            int mid = UC.GetBrokerMktID(_cboMarket.SelectedIndex);
            var reader = new TSHFileRead();
            // For market id 3, for example, this reads AllUsersPath\Data\3.StkPerf.txt.
            reader.FileRead(LoginManager.AllUsersPath + "\\Data\\" + mid + ".StkPerf.txt", mid);
            // Rows arrive in the reader's order; an earlier sort is not applied again.
            _rows = reader.TSHHistory.ToList();
            _tbl.RowCount = _rows.Count;
            _tbl.InvalidateTable();
        }

        /// <summary>
        /// The value of column i of a row: 0 is the name, 1 the last close, 2 to 11 the returns.
        /// </summary>
        private static float Field(TopStockHistory h, int i)
        {
            // Slot 0 is a placeholder that keeps the indexes aligned with ColumnIds, since the
            // ticker is text and callers handle it themselves.
            float[] values = { 0, h.LClose, h.WkChgp, h.MnChgp, h.TMChgp, h.SMChgp, h.YChgp, h.WDChgp, h.MDChgp, h.QDChgp, h.YDChgp, h.LDChgp };
            return values[i];
        }

        private void tbl_PaintCell(PaintCellArgs e)
        {
            // This skips paint requests for rows past the end of the current list.
            if (e.Row >= _rows.Count) return;
            TopStockHistory h = _rows[e.Row].Value;
            // Index 0 is tested before the unknown-id case (-1).
            int i = Array.IndexOf(ColumnIds, e.ID);
            if (i == 0)
            {
                e.CellValue = h.Ticker;
                return;
            }
            if (i < 0) return;
            float v = Field(h, i);
            // A return of 1.5 shows as "1.50 %". The last close gets no percent sign and no
            // colour, and a zero return keeps the default colour.
            e.CellValue = i == 1 ? v.ToString("N2") : v.ToString("N2") + " %";
            if (i > 1 && v < 0) e.TextColor = TableDefaults.ChangeDownColor;
            else if (i > 1 && v > 0) e.TextColor = TableDefaults.ChangeUpColor;
        }

        /// <summary>
        /// SortOrderColumn -1 sorts ascending, any other value descending (as the grid's glyph).
        /// </summary>
        private void tbl_SortColumn()
        {
            int i = Array.IndexOf(ColumnIds, _tbl.SortColumnId);
            if (i < 0) return;
            // Tickers sort case-insensitively; other columns sort by value. OrderBy is stable, so
            // ties keep their current order, and Reverse flips ties as well.
            IEnumerable<KeyValuePair<int, TopStockHistory>> sorted = i == 0
                ? _rows.OrderBy(r => r.Value.Ticker, StringComparer.OrdinalIgnoreCase)
                : _rows.OrderBy(r => Field(r.Value, i));
            _rows = (_tbl.SortOrderColumn == -1 ? sorted : sorted.Reverse()).ToList();
            _tbl.InvalidateTable();
        }

        private void tbl_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= _rows.Count) return;
            // The pair's key is the token that the menu, the grid and LoginManager share.
            int token = _rows[rowIndex].Key;
            _cMenuSym.selectedToken = token;
            _tbl.selectedToken = token;
            // The Charting workspace reads this value to choose its symbol when nothing is saved.
            LoginManager.LastTokenSelected = token;
        }

        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= _rows.Count) return;
            _cMenuSym.DoubleClickEvent(_rows[rowIndex].Key);
        }
    }
}
