/*
 * Shows favourite instruments, held as integer tokens, in a five-column table whose cells are
 * filled on demand from Symbols and Data lookups. The token list comes from FavouriteList; if that
 * is empty, a default list is used and registered in WList under "FAVSCRIPS". Toolbar buttons add
 * a token through a selection dialog, capped at ten, or remove the selected one, and each change
 * reloads the list and repaints. Font, favourites and symbol-update events arrive through
 * EventManager. The last painted price of each token is kept so the price cell can flash up or
 * down.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Controls;
using Core;
using Core.Table;
using Data;
using SDlg;
using Strings;
using Symbols;
using WL;

namespace Prog {
	public class FavScrips : WndFrame {
		/// <summary>
		/// Used only to ask whether a token's volume is unusual when painting the volume cell.
		/// </summary>
		private readonly SecCmenu _cMenuInd = new SecCmenu();
		private List<int> _scripList = new List<int>();
		private readonly SymCMenu _cMenuSym = new SymCMenu();
		/// <summary>
		/// Last painted price per token; the next paint compares against it to pick the tick-up or
		/// tick-down colour.
		/// </summary>
		private readonly Dictionary<int, float> _flashDataLtp = new Dictionary<int, float>();

		/// <summary>
		/// Column IDs other than Exchange and Ticker are passed to Data.Symbol.Value as field keys
		/// when cells are painted.
		/// </summary>
		private readonly TableColumn[] _col = {
			new TableColumn("Exchange", 15, 0, true, false), new TableColumn("Ticker", 130, 1, true, false), new TableColumn("SYMBOL_TPRICE", 65, 2, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
			new TableColumn("SYMBOL_CHANGEPC", 65, 3, true, true), new TableColumn("SYMBOL_TOTVOL", 65, 4, true, true)
		};

		private Table _tbl;
		private TableManager _tm;
		private int _temptok;
		private List<ToolStripItem> _items;
		private CToolButton _tb;
		private IContainer components;

		public FavScrips() {
			InitializeComponent();
			InitTable();
			AddToolBarItems(MkToolBarRight());
			CaptionText = "Favorite Scrips";
			EventManager.Add("GlobalFontChanged", CustFontChanged);
			EventManager.Add("FavoriteScriptsChanged", ScriptsSelChanged);
		}

		private void ScriptsSelChanged(object obj)
		{
			GetSelectWs();
		}

		~FavScrips() {
		}

		private void AddWlItems() {
			// Points the "FAVSCRIPS" entry at the same list object as _scripList, replacing any
			// earlier entry.
			if (WList.wlItems.ContainsKey("FAVSCRIPS"))
				WList.wlItems["FAVSCRIPS"] = _scripList;
			else
				WList.wlItems.Add("FAVSCRIPS", _scripList);
		}

		private void InitTable() {
			_tm = TableManagers.Get();
			_tbl = new Table(_tm, _col) {
				ItemsFont = new Font(TableDefaults.ItemsFont.Name, 8.25f, TableDefaults.ItemsFont.Style),
				RowHeight = 20,
			};
			_tbl.PaintCell += tbl_PaintCell;
			_tbl.DoubleClick += tbl_DoubleClick;
			_tbl.RowSelectionChanged += tbl_RowSelectionChanged;
			_tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
			AddTableControl(_tbl.Grid);
			EventManager.Add("UpdateSymbol", UpdateSymbol);
			// Runs last, because RefreshTable sets RowCount on the table created above.
			GetSelectWs();
		}

		private void CustFontChanged(object obj) {
			_tbl.Customize(_tm);
			_tbl.ItemsFont = new Font(TableDefaults.ItemsFont.Name, 8.25f, TableDefaults.ItemsFont.Style);
			_tbl.InvalidateTable();
		}

		private void UpdateSymbol(object obj) {
			if (_scripList != null && _scripList.Count <= 0) return;
			// The update event may arrive off the UI thread, so invalidation is marshalled through
			// Invoke when needed.
			if (InvokeRequired)
				Invoke(new MethodInvoker(() => {
					_tbl.InvalidateTable();
				}));
			else
				_tbl.InvalidateTable();
		}

		private void GetSelectWs()
		{
			_scripList = FavouriteList.GetFavTokList();
			// A null or empty favourites list is replaced by the default list, which is then
			// registered in WList.
			if (_scripList == null || _scripList.Count == 0) {
				{
					_scripList = FavouriteList.GetDefaultTokList();
					AddWlItems();
				}
			}
			RefreshTable();
		}

		private void RefreshTable() {
			// Shows at least eight rows: 3 tokens give 8 rows, 9 give 9, 10 give 10; the extra
			// rows stay blank because tbl_PaintCell skips rows past the list.
			_tbl.RowCount = (_scripList == null) ? 0 : (_scripList.Count >= 9 ? _scripList.Count : 8);
			_tbl.InvalidateTable();
		}

		private ToolStripItem[] MkToolBarRight() {
			_items = new List<ToolStripItem>();
			// The same _tb field is reused for both buttons, so afterwards it holds the remove
			// button.
			_tb = new CToolButton("ADDSCRIP", "ADD", NullEventSource.Source);
			_tb.Click += SelectSymbol;
			_items.Add(_tb);
			_tb = new CToolButton("REMOVESCRIP", "REMOVESYMBOL", NullEventSource.Source);
			_tb.Click += PopupWindow;
			_items.Add(_tb);
			return _items.ToArray();
		}

		private void PopupWindow(object sender, System.EventArgs e) {
			int sr = _tbl.SelectedRowIndex;
			if (sr < 0) return;
			// Past the end of the list, the row above is selected and nothing is removed.
			if (_scripList == null || _scripList.Count <= 0 || _scripList.Count <= sr) {
				sr = sr - 1;
				tbl_RowSelectionChanged(sr);
				return;
			}
			int selTok = _scripList[sr];
			// Moves the selection to the next row before removing. For example, with 5 tokens and
			// row 1 selected, sr becomes 2, which is not 4, so row 2 is selected and the token at
			// row 1 is removed.
			sr = sr + 1;
			if (sr != _scripList.Count - 1) {
				tbl_RowSelectionChanged(sr);
			}
			WList.RemoveItem("FAVSCRIPS", selTok);
			GetSelectWs();
		}

		private void SelectSymbol(object sender, System.EventArgs e) {
			SymbolsSelectionDialog dlg = SymbolsSelectionDialog.Instance(true);
			if (dlg.ShowDialog() == DialogResult.OK) SymbolChanged(dlg.Token);
		}

		private void SymbolChanged(object obj) {
			if (obj == null) return;
			_temptok = (int)obj;
			if (_temptok <= 0) return;
			// Re-reads the stored favourites rather than using _scripList, so a default list shown
			// on screen is not what gets extended.
			SelectFavScrips.tokList = FavouriteList.GetFavTokList() ?? new List<int>();
			// With 10 or more tokens already stored, a message is shown and nothing is added.
			if (SelectFavScrips.tokList.Count >= 10) {
				System.Windows.Forms.MessageBox.Show("You have exceeded 10 scrips in the Favourites List\nDelete some to add new scrips");
				return;
			}
			// A duplicate token is not added again, but the list is still re-registered and
			// reloaded.
			if (!SelectFavScrips.tokList.Contains(_temptok))
				SelectFavScrips.tokList.Add(_temptok);
			_scripList = SelectFavScrips.tokList;
			AddWlItems();
			GetSelectWs();
		}

		protected override void OnHandleDestroyed(EventArgs e) {
			EventManager.Remove("SymbolViewChanged", SymbolChanged);
			EventManager.Remove("UpdateSymbol", UpdateSymbol);
			EventManager.Remove("GlobalFontChanged", CustFontChanged);
			EventManager.Remove("FavoriteScriptsChanged", ScriptsSelChanged);
		}

		private void tbl_PaintCell(PaintCellArgs e) {
			// Filler rows past the end of the list are left blank.
			if (_scripList == null || _scripList.Count <= 0 || _scripList.Count <= e.Row) return;
			int token = _scripList[e.Row];
			switch (e.ID) {
				case "Ticker":
					// Tokens whose series is "XX" show their name instead of their ticker.
					e.CellValue = Symbols.Symbols.Series(token) == "XX" ? Symbols.Symbols.Name(token) : Symbols.Symbols.Ticker(token);
					break;
				case "Exchange":
					e.CellValue = Symbols.Symbols.MarketName(token);
					break;
				case "SYMBOL_TPRICE":
					e.CellValue = Data.Symbol.Value(token, "SYMBOL_TPRICE");
					float newValue;
					// A price that fails to parse counts as 0.
					float.TryParse(e.CellValue, out newValue);
					// On a token's first paint the new price is stored first, so old equals new
					// and no flash is drawn.
					if (!_flashDataLtp.ContainsKey(token)) _flashDataLtp.Add(token, newValue);
					float oldValue = 0;
					if (_flashDataLtp.ContainsKey(token)) {
						oldValue = _flashDataLtp[token];
						_flashDataLtp[token] = newValue;
					}
					// For example, old 100.5 and new 101 fill TickUp with white text; an old value
					// of 0 never flashes.
					if (oldValue > 0 && newValue > oldValue) {
						e.FillColor = TableDefaults.TickUp;
						e.TextColor = Color.White;
					} else if (oldValue > 0 && newValue < oldValue) {
						e.FillColor = TableDefaults.TickDown;
						e.TextColor = Color.White;
					} else
						e.TextColor = TableDefaults.ItemsColor;
					break;
				default:
					e.CellValue = Data.Symbol.Value(token, e.ID);
					break;
				// Volume is reformatted with group separators, e.g. 1234567 becomes 1,234,567 in
				// cultures that group by thousands; text that fails to parse shows 0.
				case "SYMBOL_TOTVOL":
					e.CellValue = Data.Symbol.Value(token, e.ID);
					long qty;
					long.TryParse(e.CellValue, out qty);
					e.CellValue = qty.ToString("N0");
					if (_cMenuInd.isunusual(token))
						e.TextColor = Color.Blue;
					break;
			}
			// Runs after the switch filled the change cell through the default case. A zero or
			// unparsable price forces "0.00", which leaves the text colour unchanged.
			if (e.ID.StartsWith("SYMBOL_CHANGE")) {
				float lpValue;
				float.TryParse(Data.Symbol.Value(token, "SYMBOL_TPRICE"), out lpValue);
				if (lpValue <= 0) e.CellValue = "0.00";
				float value;
				float.TryParse(e.CellValue, out value);
				if (value < 0) e.TextColor = TableDefaults.ChangeDownColor;
				else if (value > 0) e.TextColor = TableDefaults.ChangeUpColor;
			}
		}

		private void tbl_RowSelectionChanged(int rowIndex) {
			// Indexes past the list, such as the filler rows, are ignored.
			if (_scripList == null || _scripList.Count <= 0 || _scripList.Count <= rowIndex) return;
			var token = _scripList[rowIndex];
			if (token <= 0) return;
			// The selected token is shared with the context menu, the table and LoginManager, and
			// then broadcast as "SymbolChanged".
			_cMenuSym.selectedToken = token;
			_tbl.selectedToken = token;
			LoginManager.LastTokenSelected = token;
			EventManager.Invoke("SymbolChanged", token);
		}

		private void tbl_DoubleClick(int rowIndex) {
			if (_scripList == null || _scripList.Count <= 0 || _scripList.Count <= rowIndex) return;
			int token = _scripList[rowIndex];
			_cMenuSym.DoubleClickEvent(token);
		}

		protected override void Dispose(bool disposing) {
			// Re-registers the current list in WList before the window is torn down.
			if (disposing)
				AddWlItems();
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
	}
}
