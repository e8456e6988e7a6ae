/*
 * Ranks futures by open-interest change for the selected market and shows the ten largest
 * percentage gainers and the ten largest losers in two tables. Choosing a market in the combo box
 * maps each cash underlying to its futures tokens, and a background thread then calls CalulateOi
 * every 15 seconds. CalulateOi runs on the UI thread through Invoke, so the token lists and
 * dictionaries it rebuilds are changed on the same thread that paints them. Row selection, clicks
 * and focus share the remembered row indexes and selectedtoken so the highlight can be restored,
 * and selecting a row broadcasts the underlying's token as "SymbolChanged".
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using Core;
using Core.Table;
using Controls;
using ExData;
using System.Threading;
using System.Linq;

namespace Prog {
	public partial class Openinterest : WndFrame {
		private readonly List<int> _token;
		private readonly List<int> _leaders;
		private readonly List<int> _laggards;
		private readonly bool _fillcol = false;
		/// <summary>
		/// Maps each cash underlying token to its futures tokens: only the near-month future under
		/// the UNDERLYINGNFUT subscription, otherwise every future.
		/// </summary>
		private readonly Dictionary<int, List<int>> _derivativetok;
		/// <summary>
		/// Keyed by future token; the values are what PaintValue shows for each row of _leaders
		/// (and _diclaggards for _laggards).
		/// </summary>
		private readonly Dictionary<int, Openinterestgainersandlosers> _dicleaders;
		private readonly Dictionary<int, Openinterestgainersandlosers> _diclaggards;
		private readonly Sorter _st = new Sorter();
		private readonly Thread _threadoi;

		private List<int> _cashToks = null;
		private const int MAXITEM = 10;
		private int _mid = 0;
		private Table _tblOiGainers;
		private Table _tblOiLosers;
		private TableManager _tm;
		private readonly SymCMenu _cMenuSym = new SymCMenu();
		/// <summary>
		/// Read by the Start loop; cleared when the handle is destroyed, so the thread stops after
		/// its current sleep.
		/// </summary>
		private bool _proceed = true;
		private readonly TableColumn[] _col = {
											   new TableColumn("COMPANY", 130, 0, true, false),
											   new TableColumn("OPENINT", 95, 1, true, true),
											   new TableColumn("SYMBOL_CHANGEPCOI", 65, 2, true, true),
											   new TableColumn("FUTUREPRICE", 65, 3, true, true),
											   new TableColumn("SYMBOL_CHANGETOTOI", 70, 4, true, true)
										   };
		/// <summary>
		/// -1 means no row has been picked in that table yet.
		/// </summary>
		private int OIGainersrowindex = -1;
		private int OILosersrowindex = -1;
		/// <summary>
		/// Holds the future token, not the underlying, so that tbl_gotfocus can look it up in
		/// _leaders and _laggards.
		/// </summary>
		private int selectedtoken;

		public Openinterest(bool col, bool bar) {
			InitializeComponent();
			_token = new List<int>();
			_leaders = new List<int>();
			_laggards = new List<int>();
			_diclaggards = new Dictionary<int, Openinterestgainersandlosers>();
			_dicleaders = new Dictionary<int, Openinterestgainersandlosers>();
			_derivativetok = new Dictionary<int, List<int>>();
			_fillcol = col;
			ToolBarVisible = bar;

			lblnote.Text = LoginManager.SubscriptionValue.Equals("UNDERLYINGNFUT") ? "* Updates every 15s for OI of near future" : "* Updates every 15s for combined OI of all futures";

			CaptionText = Strings.Strings.Get("OPENINTEREST");

			Comboload();

			TableCreation();
			// The thread is only created here; OnLoad starts it after the market selection has
			// loaded the futures tokens.
			_threadoi = new Thread(Start) { Name = "Open Interest Thread", IsBackground = true };
		}

		#region "Combo Load & Future tokens & Tablecreation"

		private void Comboload() {
			cbmarket.Items.Clear();
			// Combo index i matches broker market index i, which lets
			// cbmarket_SelectedIndexChanged map SelectedIndex back through GetBrokerMktID.
			for(int i = 0; i < UC.GetBrokerMktCount(); i++) {
				cbmarket.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
			}
		}

		private void LoadFoTokens() {
			_cashToks = Symbols.Symbols.CashInFO(_mid);
			// With no cash tokens for the market, every list is emptied, so the next CalulateOi
			// shows nothing.
			if(_cashToks != null && _cashToks.Count > 0) {
				_token.Clear();
				Getfuturetok();
			} else {
				_token.Clear();
				_derivativetok.Clear();
				_leaders.Clear();
				_laggards.Clear();
				_diclaggards.Clear();
				_dicleaders.Clear();
			}
		}

		private void TableCreation() {

			_tm = TableManagers.Get(GetType().Name);
			// Both tables share one column set and a fixed MAXITEM rows; rows with no data are
			// skipped by the paint handlers.
			_tblOiGainers = new Table(_tm, _col);
			_tblOiLosers = new Table(_tm, _col);
			_tblOiGainers.RowCount = MAXITEM;
			_tblOiLosers.RowCount = MAXITEM;
			_tblOiGainers.FillLastColumn = _fillcol;
			_tblOiLosers.FillLastColumn = _fillcol;

			_tblOiGainers.PaintCell += tblOIGainers_PaintCell;
			_tblOiLosers.PaintCell += tblOILosers_PaintCell;

			_tblOiGainers.DoubleClick += tblOIGainers_DoubleClick;
			_tblOiLosers.DoubleClick += tblOILosers_DoubleClick;

			_tblOiGainers.RowSelectionChanged += tblOIGainers_RowSelectionChanged;
			_tblOiLosers.RowSelectionChanged += tblOILosers_RowSelectionChanged;

			_tblOiLosers.Grid.GotFocus += tbl_gotfocus;
			_tblOiGainers.Grid.GotFocus += tbl_gotfocus;

			_tblOiGainers.AllowRowSelect = true;
			_tblOiGainers.Grid.Click += _tblOiGainers_Click;
			_tblOiLosers.Grid.Click += _tblOiLosers_Click;
			_tblOiGainers.ContextMenuStripRow = _cMenuSym.MkMenu(true);
			_tblOiLosers.ContextMenuStripRow = _cMenuSym.MkMenu(true);

			OIGainerspanel.Controls.Add(_tblOiGainers.Grid);
			OILoserspanel.Controls.Add(_tblOiLosers.Grid);
			var ts = new ToolStrip();
			var tb = new ToolStripButton(Images.Images.Get("HELP")) { ToolTipText = Strings.Strings.Get("HELP") };
			// Opens the "OIG" menu link in the default handler, and only when that link is present
			// and non-empty.
			tb.Click += tb_Click;
			ts.Items.Add(tb);
			ts.BackColor = Color.Transparent;
			ts.GripStyle = ToolStripGripStyle.Hidden;
			ts.Cursor = Cursors.Hand;
			pnlhelp.Controls.Add(ts);
			EventManager.Add("GlobalFontChanged", CustFontChanged);
		}

		void _tblOiGainers_Click(object sender, EventArgs e) {
			// Re-selects the remembered row; with none, the shared selection and last selected
			// token are reset to 0.
			if(OIGainersrowindex >= 0 && _tblOiGainers.Grid.Rows.Count > 0) {
				_tblOiGainers.Grid.Rows[OIGainersrowindex].Selected = true;
			} else {
				Table.ClearSelection();
				LoginManager.LastTokenSelected = 0;
				_tblOiGainers.selectedToken = 0;
			}
		}

		void _tblOiLosers_Click(object sender, EventArgs e) {
			if(OILosersrowindex >= 0 && _tblOiLosers.Grid.Rows.Count > 0) {
				_tblOiLosers.AllowRowSelect = true;
				_tblOiLosers.Grid.Rows[OILosersrowindex].Selected = true;
			} else {
				Table.ClearSelection();
				LoginManager.LastTokenSelected = 0;
				_tblOiLosers.selectedToken = 0;
			}
		}

		public void tbl_gotfocus(object sender, EventArgs e) {
			Table.ClearSelection();
			// When both indexes are 0, prefers the table that holds selectedtoken, then the first
			// non-empty table. Example: selectedtoken only in _laggards selects losers row 0.
			if(OIGainersrowindex == 0 && OILosersrowindex == 0) {
				if(_leaders.Count > 0 && _leaders.Contains(selectedtoken)) {
					_tblOiGainers.Grid.Rows[0].Selected = true;
				} else if(_laggards.Count > 0 && _laggards.Contains(selectedtoken)) {
					_tblOiLosers.Grid.Rows[0].Selected = true;
				} else if(_leaders.Count > 0) {
					_tblOiGainers.Grid.Rows[0].Selected = true;
				} else if(_laggards.Count > 0) {
					_tblOiLosers.Grid.Rows[0].Selected = true;
				}
			} else if(OIGainersrowindex >= 0) {
				if(_leaders.Contains(selectedtoken)) {
					_tblOiGainers.Grid.Rows[OIGainersrowindex].Selected = true;
				} else if(OILosersrowindex >= 0 && _laggards.Contains(selectedtoken)) {
					_tblOiLosers.Grid.Rows[OILosersrowindex].Selected = true;
				}
			} else if(OILosersrowindex >= 0) {
				if(OIGainersrowindex >= 0 && _leaders.Contains(selectedtoken)) {
					_tblOiGainers.Grid.Rows[OIGainersrowindex].Selected = true;
				} else if(_laggards.Contains(selectedtoken)) {
					_tblOiLosers.Grid.Rows[OILosersrowindex].Selected = true;
				}
			} else {
				// Neither table has a remembered row, so the first row of gainers is chosen, or of
				// losers when gainers is empty.
				if(_leaders.Count > 0) {
					_tblOiGainers.Grid.Rows[0].Selected = true;
				} else if(_laggards.Count > 0) {
					_tblOiLosers.Grid.Rows[0].Selected = true;
				}
			}

		}

		private void tb_Click(object sender, EventArgs e) {
			if(FeatureMaster.MenuLinks.ContainsKey("OIG")) {
				string url = FeatureMaster.MenuLinks["OIG"];
				if(url != "") {
					System.Diagnostics.Process.Start(url);
				}
			}
		}

		private void CustFontChanged(object obj) {
			_tblOiGainers.Customize(_tm);
			_tblOiLosers.Customize(_tm);
		}

		private void tblOIGainers_RowSelectionChanged(int rowIndex) {
			if(rowIndex < 0 || _leaders.Count <= rowIndex)
				return;

			int tok = _leaders[rowIndex];
			OIGainersrowindex = rowIndex;
			// Rows hold future tokens; menus, the table and other windows are given the underlying
			// token instead.
			int underlayingtoken = int.Parse(Symbols.Symbols.UnderLyingToken(tok));
			_cMenuSym.selectedToken = underlayingtoken;
			_tblOiGainers.selectedToken = underlayingtoken;
			selectedtoken = tok;
			if(rowIndex >= 0) {
				_tblOiGainers.ClearSelection(_tblOiGainers);
			}
			EventManager.Invoke("SymbolChanged", underlayingtoken);
		}

		private void tblOILosers_RowSelectionChanged(int rowIndex) {
			if(rowIndex < 0 || _laggards.Count <= rowIndex)
				return;

			int tok = _laggards[rowIndex];
			OILosersrowindex = rowIndex;
			int underlayingtoken = int.Parse(Symbols.Symbols.UnderLyingToken(tok));
			_cMenuSym.selectedToken = underlayingtoken;
			_tblOiLosers.selectedToken = underlayingtoken;
			selectedtoken = tok;
			if(rowIndex >= 0) {
				_tblOiLosers.ClearSelection(_tblOiLosers);
			}
			EventManager.Invoke("SymbolChanged", underlayingtoken);
		}

		#endregion
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			// Setting SelectedIndex fires cbmarket_SelectedIndexChanged, which loads tokens before
			// the thread's first pass; an out-of-range default leaves the tables empty.
			if(cbmarket.Items.Count > LoginManager.SetDefaultExchangeID) {
				cbmarket.SelectedIndex = LoginManager.SetDefaultExchangeID;
			}
			_threadoi.Start();
			AppLogs.Logs.WriteFeatureCount("FOOIGNRSLSRS");
		}

		protected override void OnHandleDestroyed(EventArgs e) {
			if(_tblOiGainers != null)
				_tblOiGainers.RemoveTableList(_tblOiGainers);
			if(_tblOiLosers != null)
				_tblOiLosers.RemoveTableList(_tblOiLosers);
			_proceed = false;
			EventManager.Remove("GlobalFontChanged", CustFontChanged);
			base.OnHandleDestroyed(e);
		}

		private void Start() {
			while(_proceed) {
				CalulateOi();
				// Sets the 15-second refresh stated in lblnote; a market change recalculates at
				// once instead of waiting.
				Thread.Sleep(15000);
			}
		}

		private void Getfuturetok() {
			_token.Clear();
			_derivativetok.Clear();

			foreach(int cash in _cashToks) {
				var tokfu = Symbols.Symbols.UnderlyingFutures(cash);
				if(tokfu != null && tokfu.Count >= 0) {
					// Under UNDERLYINGNFUT only the near future is kept, and an underlying without
					// one is left out.
					if(LoginManager.SubscriptionValue.Equals("UNDERLYINGNFUT")) {
						int tnear = FindNeartoken(tokfu);
						if(tnear > 0) {
							_derivativetok.Add(cash, new List<int>() { tnear });
						}
					} else {
						_derivativetok.Add(cash, tokfu);
					}
				}
			}
		}

		private void CalulateOi() {
			// Called from the background thread, this re-enters on the UI thread and returns;
			// errors from Invoke are logged rather than ending the loop.
			if(InvokeRequired) {
				try {
					Invoke(new MethodInvoker(CalulateOi));
				} catch(Exception ex) {
					AppLogs.Logs.Write(ex, "Open Interest");
				}
				return;
			}
			// Results are rebuilt from nothing on each pass, so tokens that stopped qualifying
			// drop out.
			_leaders.Clear();
			_laggards.Clear();
			_diclaggards.Clear();
			_dicleaders.Clear();

			try {
				foreach(var key in _derivativetok.Keys) {
					List<int> tokens = _derivativetok[key];
					if(tokens != null && tokens.Count >= 1) {
						double curoi = 0;
						double prevoi = 0;
						double chgoi = 0;
						int tk = 0;
						double totoi = GetTotalTradeOi(tokens);
						// Under UNDERLYINGNFUT the change and percent are read directly from the
						// near future's fields; a failed parse leaves 0, which FilterData ignores.
						if(LoginManager.SubscriptionValue.Equals("UNDERLYINGNFUT")) {
							tk = tokens[0];
							double.TryParse(Data.Symbol.Value(tk, "SYMBOL_CHANGEOI"), out chgoi);
							double.TryParse(Data.Symbol.Value(tk, "SYMBOL_CHANGEPCOI"), out prevoi);
						} else {
							// Combined mode compares the summed OI of all futures with the stored
							// figure. Example: total 1,200,000 and stored 1,000,000 give change
							// 200,000 and 20 percent, a gainer.
							curoi = EODDatas.GetOpenint(key);
							if(totoi == 0 || curoi <= 0) { continue; }
							tk = FindNeartoken(tokens);
							if(tk == 0) { continue; }
							chgoi = totoi - curoi;
							prevoi = chgoi / curoi * 100;
						}
						FilterData(tk, totoi, chgoi, prevoi);
					}
				}

				_st.InsertionSort(_leaders, SortleaderDesc);
				// idx works out to MAXITEM, so everything past the tenth entry is removed.
				// Example: 14 leaders gives idx 10 and removes 4.
				if(_leaders.Count > MAXITEM) {
					int idx = _leaders.Count - (_leaders.Count - MAXITEM);
					_leaders.RemoveRange(idx, (_leaders.Count - MAXITEM));
				}
				_st.InsertionSort(_laggards, SortlaggardsAsc);
				if(_laggards.Count > MAXITEM) {
					int idx = _laggards.Count - (_laggards.Count - MAXITEM);
					_laggards.RemoveRange(idx, (_laggards.Count - MAXITEM));
				}

				// CalulateOi marshals itself to the UI thread when called from the background
				// thread. Table redraws must be marshalled to the UI thread.
				if(InvokeRequired)
					Invoke(new MethodInvoker(() => Refreshtable()));
				else
					Refreshtable();
			} catch(Exception ex) {
				AppLogs.Logs.Write(ex, "Open Interest");
			}
		}

		/// <summary>
		/// A change of exactly zero is neither gainer nor loser. A failing Add is logged and does
		/// not stop the loop in CalulateOi.
		/// </summary>
		private void FilterData(int t, double totcuroi, double chgOi, double chgperoi) {
			try {
				if(chgperoi > 0) {
					_leaders.Add(t);
					_dicleaders.Add(t, new Openinterestgainersandlosers(t, totcuroi, chgOi, chgperoi));
				} else if(chgperoi < 0) {
					_laggards.Add(t);
					_diclaggards.Add(t, new Openinterestgainersandlosers(t, totcuroi, chgOi, chgperoi));
				}
			} catch(Exception ex) {
				AppLogs.Logs.Write(ex, "OpenIntG&L FilterData method");
			}
		}

		/// <summary>
		/// Returns the first token whose FOMonth is 1, or 0 when none is, which callers treat as no
		/// near future.
		/// </summary>
		private static int FindNeartoken(List<int> t) {
			return t.Select(tk => new { tk, d = Symbols.Symbols.FOMonth(tk) }).Where(a => a.d == 1).Select(a => a.tk).FirstOrDefault();
		}

		/// <summary>
		/// Sums SYMBOL_OI over every given token; an empty list gives 0, which combined mode treats
		/// as a reason to skip the underlying.
		/// </summary>
		private static double GetTotalTradeOi(List<int> t) {
			// A non-numeric SYMBOL_OI counts as zero.
			return t.Sum(tk => { double v; return double.TryParse(Data.Symbol.Value(tk, "SYMBOL_OI"), out v) ? v : 0; });
		}

		private int SortleaderDesc(int x, int y) {
			double fxOtherVal = _dicleaders[x].ChgperOi;
			// Compares y against x so larger percentages sort first. Example: x at 5 and y at 12
			// gives 1, placing x after y.
			return int.Parse(_dicleaders[y].ChgperOi.CompareTo(fxOtherVal).ToString());
		}

		private int SortlaggardsAsc(int x, int y) {
			double fxOtherVal = _diclaggards[x].ChgperOi;
			double fyOtherVal = _diclaggards[y].ChgperOi;
			// Compares x against y so the most negative percentage comes first, which puts the
			// largest losers at the top.
			return int.Parse(fxOtherVal.CompareTo(fyOtherVal).ToString());
		}

		private void Refreshtable() {
			// Invalidation makes the tables repaint, and the PaintCell handlers read the freshly
			// sorted lists.
			_tblOiGainers.InvalidateTable();
			_tblOiLosers.InvalidateTable();
		}

		private void tblOIGainers_PaintCell(PaintCellArgs e) {
			// The row check keeps the fixed MAXITEM rows blank when fewer tokens qualified.
			if(_leaders != null && _leaders.Count > 0 && e.Row < _leaders.Count) {
				int tk = _leaders[e.Row];
				PaintValue(e, _dicleaders[tk]);
			}
		}
		private void tblOILosers_PaintCell(PaintCellArgs e) {
			if(_laggards != null && _laggards.Count > 0 && e.Row < _laggards.Count) {
				int tk = _laggards[e.Row];
				PaintValue(e, _diclaggards[tk]);
			}
		}

		private void tblOIGainers_DoubleClick(int rowIndex) {
			if(rowIndex < 0 || _leaders.Count <= rowIndex)
				return;
			int tok = int.Parse(Symbols.Symbols.UnderLyingToken(_leaders[rowIndex]));
			_cMenuSym.DoubleClickEvent(tok);
		}

		private void tblOILosers_DoubleClick(int rowIndex) {
			if(rowIndex < 0 || _laggards == null || _laggards.Count <= 0 || rowIndex >= _laggards.Count)
				return;
			int tok = int.Parse(Symbols.Symbols.UnderLyingToken(_laggards[rowIndex]));
			_cMenuSym.DoubleClickEvent(tok);
		}

		private void PaintValue(PaintCellArgs e, Openinterestgainersandlosers obj) {
			string fnlvalue = "";
			int tok = obj.Token;
			switch(e.ID) {
				case "COMPANY":
					fnlvalue = Symbols.Symbols.Ticker(int.Parse(Symbols.Symbols.UnderLyingToken(tok)));
					// Index futures are coloured blue even when their asset class is CUR, because
					// that check comes second.
					if(Symbols.Symbols.AssetClass(tok) == "CUR")
						e.TextColor = Color.Purple;
					if(Symbols.Symbols.SType(tok) == "I")
						e.TextColor = Color.Blue;
					break;
				case "OPENINT":
					fnlvalue = obj.TotalCurrOi.ToString("N0");
					break;
				case "SYMBOL_CHANGEPCOI":
					fnlvalue = obj.ChgperOi.ToString("N2") + " %";
					break;
				case "FUTUREPRICE":
					fnlvalue = Data.Symbol.Value(tok, "SYMBOL_TPRICE");
					break;
				case "SYMBOL_CHANGETOTOI":
					fnlvalue = obj.ChangeOi.ToString("N0");
					break;
			}
			// Only the change columns are coloured: a leading minus gives the down colour, while
			// "0.00" and "NA" keep the default colour.
			if(e.ID == "SYMBOL_CHANGEPCOI" || e.ID == "SYMBOL_CHANGETOTOI") {
				if(fnlvalue.StartsWith("-"))
					e.TextColor = TableDefaults.ChangeDownColor;
				else if(!(fnlvalue.StartsWith("0.00") || fnlvalue.StartsWith("NA"))) {
					e.TextColor = TableDefaults.ChangeUpColor;
				}
			}
			e.CellValue = fnlvalue;
		}


		private void cbmarket_SelectedIndexChanged(object sender, EventArgs e) {
			_mid = UC.GetBrokerMktID(cbmarket.SelectedIndex);
			string exch = UC.GetMarketName(_mid);
			// An inactive market shows a notice and empties the tables instead of loading tokens.
			if(!UC.IsActiveMarket(_mid)) {
				ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + exch + " " + Strings.Strings.Get("XCH"));
				ClearDatas();
				return;
			}
			LoadFoTokens();
			// Recalculates at once and restores the selection, so the new market appears without
			// waiting for the thread.
			CalulateOi();
			tbl_gotfocus(null, null);

		}

		private void ClearDatas() {
			_token.Clear();
			_leaders.Clear();
			_laggards.Clear();
			_diclaggards.Clear();
			_dicleaders.Clear();
			// Redraws so the emptied lists appear as blank tables.
			Refreshtable();
		}


	}
}
