/*
 * Finds symbols whose total volume today is well above their average daily volume, and splits them
 * into a rising table and a falling table by percent change. Changing a combo builds the candidate
 * list _ctok through ProcessData and LoadTokenList. UVProcess filters _ctok into _risingUv and
 * _fallinUv, sorts both by volume change, and RefreshTable sets the row counts; each table then
 * paints its cells on demand from its list through PaintValue. A background thread created in Init
 * and started in OnLoad reruns UVProcess on the UI thread every 15 seconds. OnHandleDestroyed
 * stops that loop and saves the combo choices, which SetControls restores on the next load.
 */
using Charting.ChartData;
using Charting.Graph;
using Controls;
using Core;
using Core.Table;
using Data;
using ExData;
using Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Strings;
using Symbols;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Table = Core.Table.Table;

namespace Prog
{
    public partial class UnusualVol : WndFrame
    {

        #region DECLARE
        /// <summary>
        /// Tokens shown in the falling table. Row i paints _fallinUv[i], so the table's RowCount
        /// must follow this list. UVProcess rebuilds it on each scan.
        /// </summary>
        private List<int> _fallinUv;
        /// <summary>
        /// Tokens shown in the rising table, kept in row order; the same rules as _fallinUv apply.
        /// </summary>
        private List<int> _risingUv;
        /// <summary>
        /// Market id for the selected exchange, and 0 for watchlist selections. The value 3 makes
        /// UVProcess use a fixed 1.1 factor and makes LoadTokenList swap each token for its futures
        /// through GetNeartkn.
        /// </summary>
        private int _mid;
        /// <summary>
        /// The exchange and index of the last list that loaded. LoadTokenList uses them to roll
        /// cboindices back when a list is too large.
        /// </summary>
        private int _oldselInd;
        private int _oldselXch;
        /// <summary>
        /// cbovol index. 0 reads GetAvgDailyVol5; any other value reads GetAvgDailyVol30.
        /// </summary>
        private int _selAvgVol;
        private int _selInd;
        /// <summary>
        /// cboMCap index. 0 picks the volume factor from the cap band; 1, 2 and 3 keep only the
        /// matching band.
        /// </summary>
        private int _selMCap;
        private int _selXch;
        /// <summary>
        /// Sort order used by Compare; 1 compares y to x and so sorts descending.
        /// </summary>
        private int _so;
        private Sorter _st;
        private Thread _t;
        private Table _tblfalling;
        private Table _tblrising;
        private TableManager _tm;
        /// <summary>
        /// Passed to both tables' FillLastColumn and to every UcPotentialunusualvolume created on
        /// tab change.
        /// </summary>
        private readonly bool _colfill;
        private bool _isWatchList;
        /// <summary>
        /// Tokens last handed to on-demand subscription. They are removed when replaced in
        /// LoadTokenList and again in OnHandleDestroyed.
        /// </summary>
        private List<int> _oldTokens;
        /// <summary>
        /// Last token selected in either table; tbl_gotfocus uses it to decide which table gets the
        /// selection back.
        /// </summary>
        private int selectedtoken;
        private readonly SymCMenu _cMenuSym = new SymCMenu();

        /// <summary>
        /// Candidate tokens that UVProcess scans. The watchlist constructor replaces this list with
        /// the caller's tokens.
        /// </summary>
        private readonly List<int> _ctok = new List<int>();
        /// <summary>
        /// Keeps the Start loop running; cleared in OnHandleDestroyed.
        /// </summary>
        private bool _proceed = true;
        /// <summary>
        /// Column id that Compare sorts on.
        /// </summary>
        private string _sc = "";
        private string _selIndName = "";
        private string _selXchName = "";
        /// <summary>
        /// Both tables share these columns. Ticker, AVGDAILYVOL and VOLCHGPC are computed in
        /// PaintValue; every other id is read through Data.Symbol.Value.
        /// </summary>
        private readonly TableColumn[] col = new[]
		{
			new TableColumn("Exchange", 15, 0, true, false),
			new TableColumn("Ticker", 190, 1, true, false),
			new TableColumn("SYMBOL_TPRICE", 65, 2, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
			new TableColumn("SYMBOL_TICK", 20, 3, true, true),
			new TableColumn("SYMBOL_CHANGE", 60, 4, true, true),
			new TableColumn("SYMBOL_CHANGEPC", 55, 5, true, true),
			new TableColumn("SYMBOL_TOTVOL", 90, 6, true, true, TableDefaults.VolumeLight, TableDefaults.VolumeDark),
			new TableColumn("AVGDAILYVOL", 80, 7, true, true),
			new TableColumn("VOLCHGPC", 65, 8, true, true),

		};


        /// <summary>
        /// Last selected row in each table, or -1 before any selection. tbl_gotfocus uses both to
        /// restore the highlight.
        /// </summary>
        int risingrowindex = -1;
        int fallingrowindex = -1;
        /// <summary>
        /// Static, so every instance shares it. PanelFull sets it to the visible pane, and
        /// GetUnusualVolTokenCount uses it to choose which tokens go to a watchlist.
        /// </summary>
        static string tblselected = "ALL";
        /// <summary>
        /// Distinct tokens gathered for Add to Watchlist; cleared before each gathering and after
        /// each use.
        /// </summary>
        List<int> tokcount = new List<int>();
        #endregion

        #region INIT

        public UnusualVol()
		{
			InitializeComponent();
			Init();
		}
        public UnusualVol(bool colfill)
        {
            _colfill = colfill;
            InitializeComponent();
            Init();

        }
        /// <summary>
        /// Scans a fixed token list. _ctok must be set before Init, because InitCombo sets
        /// cboMCap.SelectedIndex, which fires a scan. With _isWatchList set, the exchange and index
        /// handlers return early and no selections are restored or saved.
        /// </summary>
        public UnusualVol(List<int> t, string wl)
		{
			_colfill = _isWatchList = true;
			_ctok = t;
			InitializeComponent();
			Init();
			this.cboindices.Visible = false;
			this.cboxch.Visible = false;
			// Replaces the generic caption that Init just set.
			CaptionText = Strings.Strings.Get("UNUSUALVOL") + " [WatchList - " + wl + "]";
		}


        /// <summary>
        /// CreateTable must run before InitCombo. Setting the combo indices fires handlers that
        /// call UVProcess, RefreshTable and tbl_gotfocus, and those use the tables and the lists.
        /// </summary>
        private void Init()
		{
			_oldTokens = new List<int>();
			CreateTable();
			InitCombo();
			CaptionText = Strings.Strings.Get("UNUSUALVOL");
			this.lblnote.Text = Strings.Strings.Get("UVNOTE");
			this.lblnote2.Text = Strings.Strings.Get("UVNOTEE");
			LoadUpDownToolbar();
			// The thread is created here but started only in OnLoad.
			_t = new Thread(Start) { IsBackground = true, Name = "Unusual Volume Thread" };

			AddTab();
			_tblrising.Grid.Focus();

		}

		/// <summary>
		/// Drops the second tab unless the feature check passes.
		/// </summary>
		private void AddTab()
		{
			if (!FeatureMaster.AcceptedSilent("POTENTIALVOLUMEGAINER"))
			{
				this.tbcUnuaualvolume.TabPages.Remove(this.tabPage2);
			}
		}


		/// <summary>
		/// Adds the expand/collapse button, which runs PanelFull, to panel3.
		/// </summary>
		private void LoadUpDownToolbar()
		{
			ToolStrip ts = new ToolStrip();
			ToolStripButton tb = new ToolStripButton(Images.Images.Get("CROSSUPDOWN"));
			tb.ToolTipText = "Expand/Collapse";
			tb.Click += new System.EventHandler(PanelFull);
			tb.Margin = new Padding(0);
			ts.Items.Add(tb);
			ts.BackColor = Color.Transparent;
			ts.GripStyle = ToolStripGripStyle.Hidden;
			ts.Cursor = Cursors.Hand;
			panel3.Controls.Add(ts);

		}
		/// <summary>
		/// Cycles three layouts: both panes, then rising only, then falling only, then both again.
		/// The falling header shows only when the falling pane stands alone; with both panes
		/// visible, the rising header above covers both.
		/// </summary>
		private void PanelFull(object sender, EventArgs e)
		{
			if (!(splitContainer.Panel1Collapsed || splitContainer.Panel2Collapsed))  //Rising full
			{
				splitContainer.Panel2Collapsed = true;
				splitContainer.Panel1Collapsed = false;
				tblselected = "RAISING";
				
			}
			else if (!splitContainer.Panel1Collapsed && splitContainer.Panel2Collapsed) //Falling full
			{
				splitContainer.Panel1Collapsed = true;
				splitContainer.Panel2Collapsed = false;
				tblselected = "FALLING";
				_tblfalling.HeaderVisible = true;
			}
			else if (splitContainer.Panel1Collapsed && !splitContainer.Panel2Collapsed)
			{
				splitContainer.Panel1Collapsed = false;
				splitContainer.Panel2Collapsed = false;
				_tblfalling.HeaderVisible = false;
				tblselected = "ALL";
				
			}
		}

        private void CreateTable()
		{
			// Both tables share one TableManager, keyed by this type's name, and the same column
			// array.
			_tm = TableManagers.Get(GetType().Name);
			_tblrising = new Table(_tm, col) { IsDragDropEnable = true };
			_tblfalling = new Table(_tm, col) { IsDragDropEnable = true };
			_tblrising.FillLastColumn = _tblfalling.FillLastColumn = _colfill;
			_tblrising.PaintCell += tblraising_PaintCell;
			_tblfalling.PaintCell += tblfalling_PaintCell;
			_tblrising.DoubleClick += tblraising_DoubleClick;
			_tblfalling.DoubleClick += tblfalling_DoubleClick;

			_tblrising.Grid.Click +=  tblraising_click;
			_tblfalling.Grid.Click +=  tblfalling_Click;

			_tblrising.RowSelectionChanged += new Table.OnRowSelectionChanged(tblrising_RowSelectionChanged);
			_tblfalling.RowSelectionChanged += new Table.OnRowSelectionChanged(tblfalling_RowSelectionChanged);
            _tblfalling.Grid.GotFocus += new EventHandler(tbl_gotfocus);
            _tblrising.Grid.GotFocus += new EventHandler(tbl_gotfocus);
            _tblrising.AllowRowSelect = true;
			_tblfalling.AllowRowSelect = true;
			// Both menus come from one SymCMenu. The selection handlers set
			// _cMenuSym.selectedToken, so the menu acts on the last token selected in either
			// table.
			_tblrising.ContextMenuStripRow = _cMenuSym.MkMenu(true);
			_tblfalling.ContextMenuStripRow = _cMenuSym.MkMenu(true);
			_tblrising.SortColumn += tblrising_SortColumn;
			_tblfalling.SortColumn += tblfalling_SortColumn;
			panel1.Controls.Add(_tblrising.Grid);
			panel2.Controls.Add(_tblfalling.Grid);
			// These wheel handlers mark the event handled, so scrolling over a combo does not
			// change its selection and set off a reload.
			cboxch.MouseWheel += cboxch__MouseWheel;
			cboindices.MouseWheel += cboindices__MouseWheel;
			cboMCap.MouseWheel += cboMCap__MouseWheel;
			// Hidden because, with both panes shown, the rising table's header sits above and
			// serves both.
			_tblfalling.HeaderVisible = false;

            CToolStrip ts = new CToolStrip();
            ToolStripButton tb = new ToolStripButton(Images.Images.Get("HELP"));
            tb.ToolTipText = Strings.Strings.Get("HELP");
            tb.Click += new System.EventHandler(tb_Click);
            ts.Items.Add(tb);
            ts.BackColor = Color.Transparent;
            ts.GripStyle = ToolStripGripStyle.Hidden;
            ts.Cursor = Cursors.Hand;
            pnlhelp.Controls.Add(ts);
            ts.Anchor = AnchorStyles.Right;
        }
        /// <summary>
        /// A click puts the highlight back on the remembered row. With no valid remembered row, the
        /// click clears the selection and resets the global last token to 0.
        /// </summary>
        private void tblfalling_Click(object sender, EventArgs e)
        {
            if (fallingrowindex >= 0 && fallingrowindex < _tblfalling.Grid.Rows.Count)
            {
                _tblfalling.Grid.Rows[fallingrowindex].Selected = true;
                return;
            }
            Table.ClearSelection();
            LoginManager.LastTokenSelected = 0;
            _tblfalling.selectedToken = 0;
        }

        private void tblraising_click(object sender, EventArgs e)
        {
            if (risingrowindex >= 0 && risingrowindex < _tblrising.Grid.Rows.Count)
            {
                _tblrising.Grid.Rows[risingrowindex].Selected = true;
                return;
            }
            Table.ClearSelection();
            LoginManager.LastTokenSelected = 0;
            _tblrising.selectedToken = 0;
        }


        /// <summary>
        /// Restores one highlighted row after focus changes and after each refresh. When both
        /// remembered rows are 0, it prefers the table whose list holds selectedtoken, and
        /// otherwise takes the first row of the first non-empty table. When one remembered row is
        /// positive, it reselects that row in the table holding selectedtoken, if the row still
        /// exists. In every other case, such as before any selection, it falls back to row 0 of the
        /// first non-empty table.
        /// </summary>
        public void tbl_gotfocus(object sender, EventArgs e)
        {
            // Clears any existing highlight first, so at most one row ends up selected.
            Table.ClearSelection();

            if (risingrowindex == 0 && fallingrowindex == 0)
            {
                if (_risingUv.Count > 0 && _risingUv.Contains(selectedtoken))
                {

                    _tblrising.Grid.Rows[0].Selected = true;
                    tblrising_RowSelectionChanged(0);

                    return;
                }
                else if (_fallinUv.Count > 0 && _fallinUv.Contains(selectedtoken))
                {

                    _tblfalling.Grid.Rows[0].Selected = true;
                    tblfalling_RowSelectionChanged(0);

                    return;
                }

                if (_risingUv.Count > 0)
                {

                    _tblrising.Grid.Rows[0].Selected = true;
                    tblrising_RowSelectionChanged(0);
                }
                else if (_fallinUv.Count > 0)
                {

                    _tblfalling.Grid.Rows[0].Selected = true;
                    tblfalling_RowSelectionChanged(0);
                }
            }
            else if (risingrowindex > 0)
            {
                if (_risingUv.Contains(selectedtoken) && risingrowindex < _tblrising.Grid.Rows.Count)
                {

                    _tblrising.Grid.Rows[risingrowindex].Selected = true;
                    tblrising_RowSelectionChanged(risingrowindex);

                }
                else if (_fallinUv.Contains(selectedtoken) && fallingrowindex >= 0 && fallingrowindex < _tblfalling.Grid.Rows.Count)
                {

                    _tblfalling.Grid.Rows[fallingrowindex].Selected = true;
                    tblfalling_RowSelectionChanged(fallingrowindex);
                }
            }
            else if (fallingrowindex > 0)
            {
                if (_risingUv.Contains(selectedtoken) && risingrowindex >= 0 && risingrowindex < _tblrising.Grid.Rows.Count)
                {


                    _tblrising.Grid.Rows[risingrowindex].Selected = true;
                    tblrising_RowSelectionChanged(risingrowindex);
                }
                else if (_fallinUv.Contains(selectedtoken) && fallingrowindex < _tblfalling.Grid.Rows.Count)
                {

                    _tblfalling.Grid.Rows[fallingrowindex].Selected = true;
                    tblfalling_RowSelectionChanged(fallingrowindex);

                }
            }
            else
            {
                if (_risingUv.Count > 0)
                {
                    
                    _tblrising.Grid.Rows[0].Selected = true;
                    tblrising_RowSelectionChanged(0);
                }
                else if (_fallinUv.Count > 0)
                {
                   
                    _tblfalling.Grid.Rows[0].Selected = true;
                    tblfalling_RowSelectionChanged(0);
                }
            }

        }
        /// <summary>
        /// Opens the configured help link for this screen. A missing or empty link does nothing.
        /// </summary>
        private void tb_Click(object sender, EventArgs e)
        {
            if (FeatureMaster.MenuLinks.ContainsKey("UUV"))
            {
                var link = FeatureMaster.MenuLinks["UUV"];
                if (link == "")
                {
                    return;
                }
                Process.Start(link);
            }
        }
        static void cboxch__MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        static void cboindices__MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        static void cboMCap__MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// Sorts both lists on the rising table's clicked column and order, then repaints. The next
        /// UVProcess applies DefaultSort again, so this order lasts only until that scan.
        /// </summary>
        private void tblrising_SortColumn()
        {
            new Sorter();
           _sc = _tblrising.SortColumnId;
           if (_sc == null) return;
           _so = _tblrising.SortOrderColumn;
           _st.InsertionSort(_risingUv, Compare);
           _st.InsertionSort(_fallinUv, Compare);
           RefreshTable();
        }

        
		/// <summary>
		/// Reorders only _fallinUv, using the falling table's column and order.
		/// </summary>
		private void tblfalling_SortColumn()
		{
			new Sorter();
			_sc = _tblfalling.SortColumnId;
			if (_sc == null) return;
			_so = _tblfalling.SortOrderColumn;
			_st.InsertionSort(_fallinUv, Compare);
		}

        /// <summary>
        /// cboxch lists each broker market and then a final watchlist entry, so any index at or
        /// above GetBrokerMktCount means a watchlist. cboMCap item i is the localized name of MCap
        /// value i.
        /// </summary>
        private void InitCombo()
		{
			_risingUv = new List<int>();
			_fallinUv = new List<int>();
			_st = new Sorter();

            cboxch.Items.Clear();
            cbovol.Items.Clear();

            this.cbovol.Items.Add("1 Week");
            this.cbovol.Items.Add("1 Month");

            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
			{
				this.cboxch.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
                
			}
            this.cboxch.Items.Add(Strings.Strings.Get("WATCHLIST"));
			cboMCap.Items.Clear();
			for (int op = 0; op < Enum.GetNames(typeof(MCap)).Length; op++)
			{
				var optype = System.Enum.Parse(typeof(MCap), op.ToString()).ToString();
				this.cboMCap.Items.Add(Strings.Strings.Get(optype));
			}
			// Setting these indices fires their handlers, and each handler runs a scan of the
			// current _ctok.
			cboMCap.SelectedIndex = 0;
            cbovol.SelectedIndex = 0;
            _tblrising.Grid.Focus();
        }

        /// <summary>
        /// Ignores rows outside _risingUv. For a valid row, it records the row and token, points
        /// the context menu at the token, stores it in LoginManager.LastTokenSelected and raises
        /// SymbolChanged with it.
        /// </summary>
        private void tblrising_RowSelectionChanged(int rowIndex)
		{
			if (rowIndex < 0 || _risingUv == null || _risingUv.Count <= 0 || rowIndex >= _risingUv.Count)
				return;
			int t = _risingUv[rowIndex];
            risingrowindex = rowIndex;
            selectedtoken = t;
			_cMenuSym.selectedToken = t;
            if (rowIndex >= 0)
            {
                _tblrising.ClearSelection(_tblrising);
            }
            LoginManager.LastTokenSelected = t;
            _tblrising.selectedToken = t;
            EventManager.Invoke("SymbolChanged", t);
            
           
		}



        /// <summary>
        /// Same as the rising handler, applied to _fallinUv and fallingrowindex.
        /// </summary>
        private void tblfalling_RowSelectionChanged(int rowIndex)
		{
			if (rowIndex < 0 || _fallinUv == null || _fallinUv.Count <= 0 || rowIndex >= _fallinUv.Count)
				return;
			int t = _fallinUv[rowIndex];
            fallingrowindex = rowIndex;
            selectedtoken = t;
            _cMenuSym.selectedToken = t;
            if (rowIndex >= 0)
            {
                _tblfalling.ClearSelection(_tblfalling);
            }
            LoginManager.LastTokenSelected = t;
            _tblfalling.selectedToken = t;
            EventManager.Invoke("SymbolChanged", t);
            
        }

        /// <summary>
        /// Passes the double-clicked row's token to the context menu's double-click action.
        /// </summary>
        private void tblraising_DoubleClick(int rowIndex)
		{
			if (rowIndex < 0 || _risingUv == null || _risingUv.Count <= 0 || rowIndex >= _risingUv.Count)
				return;
			int t = _risingUv[rowIndex];
			_cMenuSym.DoubleClickEvent(t);
		}

        private void tblfalling_DoubleClick(int rowIndex)
		{
			if (rowIndex < 0 || _fallinUv == null || _fallinUv.Count <= 0 || rowIndex >= _fallinUv.Count)
				return;
			int t = _fallinUv[rowIndex];
			_cMenuSym.DoubleClickEvent(t);
		}

        /// <summary>
        /// Rows past the end of the list are skipped; this covers a table whose RowCount has not
        /// yet caught up with a shorter list.
        /// </summary>
        private void tblraising_PaintCell(PaintCellArgs e)
		{
			if (_risingUv == null || _risingUv.Count <= 0 || e.Row >= _risingUv.Count)
				return;
			PaintValue(e, _risingUv);
		}

        private void tblfalling_PaintCell(PaintCellArgs e)
		{
			if (_fallinUv == null || _fallinUv.Count <= 0 || e.Row >= _fallinUv.Count)
				return;
			PaintValue(e, _fallinUv);
		}

        /// <summary>
        /// Builds the display text for one cell. Example: a VOLCHGPC of 250.4 shows as "250 %".
        /// AVGDAILYVOL gets thousands separators, and Ticker shows the symbol name when the series
        /// is "XX".
        /// </summary>
        private void PaintValue(PaintCellArgs e, List<int> u)
		{
			int tok = u[e.Row];
			string value;
			switch (e.ID)
			{
				case "VOLCHGPC":
					value = Math.Round(GetChangeinVolumePer(tok)) + " %";
					break;
				case "AVGDAILYVOL":
					value = GetAvgDailyVolume(tok).ToString("N0");
					break;
				case "Ticker":
					value = Symbols.Symbols.Series(tok) == "XX" ? Symbols.Symbols.Name(tok) : Symbols.Symbols.Ticker(tok);
					break;
				default:
					value = Data.Symbol.Value(tok, e.ID);
					break;
			}

			// The total volume is reparsed so it can be grouped; text that fails to parse shows as
			// "0".
			if (e.ID == "SYMBOL_TOTVOL")
			{
				long volume;
				long.TryParse(value, out volume);
				value = volume.ToString("N0");
			}
			// This matches both SYMBOL_CHANGE and SYMBOL_CHANGEPC. "-0.40" is drawn in the down
			// color and "1.25" in the up color; text starting with "0.00" or "NA" keeps the
			// default color.
			if (e.ID.StartsWith("SYMBOL_CHANGE"))
			{
				if (value.StartsWith("-"))
				{
					e.TextColor = TableDefaults.ChangeDownColor;
				}
				else if (!(value.StartsWith("0.00") || value.StartsWith("NA")))
				{
					e.TextColor = TableDefaults.ChangeUpColor;
				}
			}
			e.CellValue = value;
		}




        #endregion

		/// <summary>
		/// Selecting the default exchange fires cboxch_SelectedIndexChanged, which fills cboindices
		/// before SetControls tries to restore the saved index. The timer thread starts only after
		/// this.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (LoginManager.SetDefaultExchangeID < cboxch.Items.Count)
			{
				this.cboxch.SelectedIndex = Core.LoginManager.SetDefaultExchangeID;
			}
            if (!_isWatchList)
            {
                SetControls();
            }
			
			_t.Start();
			AppLogs.Logs.WriteFeatureCount("UNUSUALVOL");
        }

        /// <summary>
        /// Reads the "exchange,index,mcap,vol" string written by SaveControls and needs at least
        /// four parts. The exchange is set first so that its handler can fill cboindices; the saved
        /// index is applied only if it is among the new items.
        /// </summary>
        private void SetControls()
        {
			string str = Core.Store.Get("Unusual Vol");
			if (string.IsNullOrEmpty(str)) return;
			string[] split = str.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			if (split.Length < 4) return;
			cboxch.SelectedItem = split[0];
			if (cboindices.Items.Contains(split[1]))
				cboindices.SelectedItem = split[1];
			cboMCap.SelectedItem = split[2];
			cbovol.SelectedItem = split[3];
		}

        /// <summary>
        /// Waits 15 seconds before every scan, including the first, and marshals UVProcess onto the
        /// UI thread.
        /// </summary>
        private void Start()
		{
			while (_proceed)
			{
                Thread.Sleep(15000);

				if (InvokeRequired)
				{
					Invoke(new MethodInvoker(()=>UVProcess()));
				}
				else
				{
					UVProcess();
				}
			}
		}

		/// <summary>
		/// Unsubscribes the tokens, removes both tables from the table list, stops the loop and
		/// saves the combo choices unless this is a watchlist view.
		/// </summary>
		protected override void OnHandleDestroyed(EventArgs e)
		{
			if (_oldTokens.Count > 0)
				WL.BList.RemoveTradeFnOToken(_oldTokens);
			if (_tblfalling != null)
            {
                _tblfalling.RemoveTableList(_tblfalling);
            }
            if (_tblrising != null)
            {
                _tblrising.RemoveTableList(_tblrising);
            }
            _proceed = false;
			if (_t != null)
				_t.Abort();
			if (!_isWatchList)
				SaveControls();
			base.OnHandleDestroyed(e);
		}

		/// <summary>
		/// Writes the four selections in the order SetControls reads them.
		/// </summary>
		private void SaveControls()
		{
			if (cboxch == null || cboindices == null || cboMCap == null || cbovol == null) return;
			Store.Insert("Unusual Vol", cboxch.SelectedItem + "," + cboindices.SelectedItem + "," + cboMCap.SelectedItem + "," + cbovol.SelectedItem);
		}

		#region SELECTED INDEX CHANGED

		/// <summary>
		/// Entitlements at or below UserDiamond get a watchlist-only mode. The exchange combo is
		/// disabled and reduced to one entry, the watchlists are added to cboindices, and selecting
		/// the first one fires the index handler. Because cboxch is then disabled, ProcessData
		/// loads that watchlist's items.
		/// </summary>
		private void cboxch_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_isWatchList) return;
			_selXch = cboxch.SelectedIndex;
			_selXchName = cboxch.SelectedItem.ToString();

			if (LoginManager.Entitlement <= FeatureMaster.UserDiamond)
			{
				this.cboxch.Enabled = false;
				var wls = WL.WList.GetWL();
				if (wls.Length > 0)
				{
					cboindices.Items.AddRange(wls);
					this.cboxch.Items.Clear();
					this.cboxch.Items.Add("Watchlist");

					cboindices.SelectedIndex = 0;	
				}
				return;
			}
            
			// For an exchange, an inactive market shows a message and empties both tables. An
			// active market rebuilds the index list through PopulateSectors, which also selects a
			// default entry.
			if (_selXch < UC.GetBrokerMktCount())
			{
                cboindices.Enabled = true;
				_mid = UC.GetBrokerMktID(_selXch);
				if (!UC.IsActiveMarket(_mid))
				{
                    
                    ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + _selXchName + " " + Strings.Strings.Get("XCH"));
					cboindices.Items.Clear();
					cboindices.Enabled = false;
					_risingUv.Clear();
					_fallinUv.Clear();
					RefreshTable();
					return;
				}
				PopulateSectors();
			}

			// The final watchlist entry sets _mid to 0 and lists the watchlists as the index
			// choices.
			if (_selXch >= UC.GetBrokerMktCount())
			{
                cboindices.Enabled = true;
				_mid = 0;
				cboindices.Items.Clear();
				cboindices.Items.AddRange(WL.WList.GetWL());
				if (cboindices.Items.Count > 0)
					cboindices.SelectedIndex = 0;
			}

			// With _mid 3, UVProcess ignores _selMCap, so the cap filter is disabled and fixed
			// note text is shown.
			if (_mid == 3)
			{
                this.lblnote.Text = "* Volume > 1.1 times of Avg daily volume";
                this.lblnote2.Text = "Updates every 15 seconds";
                cboMCap.Enabled = false;
			}
			else
			{
                this.lblnote.Text = Strings.Strings.Get("UVNOTE");
				this.lblnote2.Text = Strings.Strings.Get("UVNOTEE");
				cboMCap.Enabled = true;
			}

            // Selects the first rising row and then reapplies the focus rules.
            tblrising_RowSelectionChanged(0);
            _tblrising.Grid.Focus();
            tbl_gotfocus(null, null);
        }

		/// <summary>
		/// Offers only lists whose size stays within FeatureMaster.TotalSymbol. The order is "All
		/// Markets", then the "M" indices, then "Underlying FnO Scrips", then a separator and the
		/// sorted "SR" indices. For _mid 3, "All Markets" moves to the front if the FODerivative
		/// count fits and is removed if it does not.
		/// </summary>
		private void PopulateSectors()
		{
			if (cboindices == null) return;
			cboindices.Items.Clear();
			string[] inds = SIMap.Indices(_mid, "M");
			string[] inds2 = SIMap.Indices(_mid, "SR");
			if (inds != null && inds.Length > 0)
			{
				var sectors = Symbols.Symbols.CashTokens(_mid);

				if ((sectors != null && sectors.Count <= FeatureMaster.TotalSymbol))
				{
					cboindices.Items.Add("All Markets");
				}
				foreach (var ind in inds)
				{
					sectors = SIMap.MappedTokensList(_mid, ind);
					if ((sectors != null && sectors.Count <= FeatureMaster.TotalSymbol))
					{
						cboindices.Items.Add(ind);
					}
				}

				sectors = Symbols.Symbols.CashInFO(_mid);

				if ((sectors != null && sectors.Count <= FeatureMaster.TotalSymbol))
				{
					cboindices.Items.Add("Underlying FnO Scrips");
				}
			}
			if (_mid == 3)
			{
				List<int> fnotok = Symbols.Symbols.FODerivative(_mid);
				if ((fnotok != null && fnotok.Count <= FeatureMaster.TotalSymbol))
				{
					cboindices.Items.Remove("All Markets");
					cboindices.Items.Insert(0, "All Markets");
				}
				else
				{
					cboindices.Items.Remove("All Markets");
				}
			}

			
			if (inds2 != null && inds2.Length > 0)
			{
				Array.Sort(inds2);
				// The separator is added only when more than one item already sits above it.
				if (cboindices.Items.Count > 1)
				{
					cboindices.Items.Add("__________________________");
				}
				foreach (var ind in inds2)
				{
					var sectors = SIMap.MappedTokensList(_mid, ind);
					if ((sectors != null && sectors.Count <= FeatureMaster.TotalSymbol))
					{
						cboindices.Items.Add(ind);
					}
				}
			}
			// Picks a default item, which fires cboindices_SelectedIndexChanged: "Underlying FnO
			// Scrips" for _mid 1, "SENSEX" for _mid 2, and the first item when that entry is
			// absent or for any other market.
			if (cboindices.Items.Count > 0)
			{
				switch (_mid)
				{
					case 1:
						cboindices.SelectedIndex =
							cboindices.Items.Contains("Underlying FnO Scrips")
								? cboindices.Items.IndexOf("Underlying FnO Scrips")
								: 0;
						break;
					case 2:
						cboindices.SelectedIndex = cboindices.Items.Contains("SENSEX") ? cboindices.Items.IndexOf("SENSEX") : 0;
						break;

					default:
						cboindices.SelectedIndex = 0;
						break;
				}
			}
		}

		/// <summary>
		/// When ProcessData loads a new list, the choice is remembered as the last good one and
		/// scanned. Picking the separator moves to the item above it; for a separator at index 5,
		/// index 4 is selected, which re-enters this handler and loads that list.
		/// </summary>
		private void cboindices_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_isWatchList) return;
			_selInd = cboindices.SelectedIndex;
			_selIndName = cboindices.SelectedItem.ToString();
			bool change = ProcessData();
			if (change)
			{
				_oldselXch = _selXch;
				_oldselInd = _selInd;
				UVProcess();
			}
			if (this._selIndName.StartsWith("____"))
			{
				this.cboindices.SelectedIndex = _selInd - 1;
			}
            tblrising_RowSelectionChanged(0);
            tbl_gotfocus(null, null);
        }

		/// <summary>
		/// Returns true once LoadTokenList has filled _ctok. It returns false for a null or
		/// oversized list, and in that case LoadTokenList has already run a scan on an empty list.
		/// The exchange and index choose the source list; a disabled cboxch means watchlist-only
		/// mode.
		/// </summary>
		private bool ProcessData()
		{
			if (_ctok == null) return false;
			List<int> t;
			if (cboxch.Enabled)
			{
				if (_selXch < UC.GetBrokerMktCount())
				{
					// "All Markets" counts only at index 0, where PopulateSectors places it.
					if (_selInd == 0 && _selIndName == "All Markets")
					{
						t = (_mid == 3) ? Symbols.Symbols.CashInFOwithIndex(_mid) : Symbols.Symbols.CashTokens(_mid);
                        return LoadTokenList(t);
					}
					if (this._selIndName == "Underlying FnO Scrips")
					{
						t = Symbols.Symbols.CashInFO(_mid);
                        return LoadTokenList(t);
					}
					else
					{
						t = SIMap.MappedTokensList(_mid, _selIndName);
                        return LoadTokenList(t);
					}
				}
				if (_selXch >= UC.GetBrokerMktCount())
				{
					_mid = 0;
					t = WL.WList.GetWLItems(_selIndName);
                    return LoadTokenList(t);
				}
			}
			else
			{
				_mid = 0;
				t = WL.WList.GetWLItems(_selIndName);
                return LoadTokenList(t);
			}
			return true;
		}

		/// <summary>
		/// A null list empties _ctok and rescans, which blanks both tables. A list over TotalSymbol
		/// does the same after a message, and it reselects the last good index if the exchange has
		/// not changed, which fires the index handler again.
		/// </summary>
		private bool LoadTokenList(List<int> t)
		{
			if (t == null)
			{
				_ctok.Clear();
				UVProcess();
				return false;
			}
			if (t.Count > FeatureMaster.TotalSymbol)
			{
				ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
				_ctok.Clear();
				UVProcess();
				if (_selXch == _oldselXch)
					cboindices.SelectedIndex = _oldselInd;
                return false;
			}
			_ctok.Clear();
			// For _mid 3, each token is replaced by its matching futures from GetNeartkn rather
			// than added itself.
			if (_mid == 3)
			{
				foreach (var tok in t)
				{
					GetNeartkn(tok);
				}
			}
			else
			{
				foreach (var tok in t)
				{
					_ctok.Add(tok);
				}
			}
			// Subscribes the new tokens before removing the previous subscription, then records
			// the new set for later removal.
			if (LoginManager.IsOnDemandSubscribe)
			{
				DataParseSnap.AddOnDemandFnOTokens(_ctok);
				if (_oldTokens.Count > 0)
				{
					WL.BList.RemoveTradeFnOToken(_oldTokens);
				}

				_oldTokens = new List<int>(_ctok);
			}
			// Blocks the calling thread for half a second before returning.
			Thread.Sleep(500);
            return true;
        }

		/// <summary>
		/// Adds the underlying futures whose OPType is "XX" and whose FOMonth is 1; nothing is
		/// added when there are none.
		/// </summary>
		private void GetNeartkn(int t)
		{
			var tokens = Symbols.Symbols.UnderlyingFutures(t);
			if (tokens == null || tokens.Count == 0) return;
			for (int i = 0; i < tokens.Count; i++)
			{
				string optType = Symbols.Symbols.OPType(tokens[i]);
				if (optType == "XX" && Symbols.Symbols.FOMonth(tokens[i]) == 1)
					_ctok.Add(tokens[i]);
			}
		}

		/// <summary>
		/// A token qualifies when today's volume exceeds its average daily volume times a factor
		/// chosen by market cap: 2 below 1000, 1.5 from 1000 up to 10000, and 1.1 from 10000 up.
		/// Example with _selMCap 0: an average of 100,000 and a cap of 500 give a threshold of
		/// 200,000, so 250,000 passes with a volume change of 150%. A positive percent change puts
		/// the token in the rising list, a negative one in the falling list, and zero in neither.
		/// Any exception is logged, and the lists keep whatever they held at that point.
		/// </summary>
		private void UVProcess()
		{
			try
			{
				if (_risingUv == null || _fallinUv == null || cboxch == null || _ctok == null)
					return;
				_risingUv.Clear();
				_fallinUv.Clear();
				for (int i = 0; i < _ctok.Count; i++)
				{
					int tok = _ctok[i];
					int todayVol;
					int.TryParse(Data.Symbol.Value(tok, "SYMBOL_TOTVOL"), out todayVol);
					float avgDailyVol;
					if (_mid == 3)
					{
						int ftok;
						// For _mid 3, the average comes from the underlying token, while the
						// volume change below uses the token's own average.
						int.TryParse(Symbols.Symbols.UnderLyingToken(tok), out ftok);
						avgDailyVol = GetAvgDailyVolume(ftok);
					}
					else
					{
						avgDailyVol = GetAvgDailyVolume(tok);
					}

					// A zero average, such as from failed parsing, drops the token. Except for
					// _mid 3, the volume must also exceed 5000.
					if (avgDailyVol <= 0)
						continue;
					if (!(_mid == 3 || todayVol > 5000))
						continue;
					float mcap;
					float.TryParse(GetMarketCapbyClose(tok), out mcap);
					float avgDailyVolPer = 0;
					if (_mid == 3)
						avgDailyVolPer = 1.1f;
					else if (_selMCap == 0 && mcap < 1000)
					{
						avgDailyVolPer = 2;
					}
					else if (_selMCap == 0 && (mcap >= 1000 && mcap < 10000))
					{
						avgDailyVolPer = 1.5f;
					}
					else if (_selMCap == 0 && mcap >= 10000)
					{
						avgDailyVolPer = 1.1f;
					}
					else if (_selMCap == 1 && mcap < 1000)
					{
						avgDailyVolPer = 2;
					}
					else if (_selMCap == 2 && (mcap >= 1000 && mcap < 10000))
					{
						avgDailyVolPer = 1.5f;
					}
					else if (_selMCap == 3 && mcap >= 10000)
					{
						avgDailyVolPer = 1.1f;
					}
					// A factor of 0 means the cap falls outside the band that _selMCap picked.
					if (avgDailyVolPer == 0) continue;
					var volChgPer = avgDailyVol * avgDailyVolPer;
					if (todayVol <= volChgPer || GetChangeinVolumePer(tok) == 0)
						continue;
					float chgper;
					float.TryParse(Data.Symbol.Value(tok, "SYMBOL_CHANGEPC"), out chgper);
					if (chgper > 0)
						_risingUv.Add(tok);
					else if (chgper < 0)
						_fallinUv.Add(tok);
				}

				// Sorts before repainting so that row order matches the lists when the cells are
				// painted.
				DefaultSort();
				if (InvokeRequired)
				{
					Invoke(new MethodInvoker(() =>
					{
						RefreshTable();
					}));
				}
				else
				{
					RefreshTable();
				}
			}
			catch (Exception ex)
			{
				AppLogs.Logs.Write(ex, "Unusual Volume");
			}
		}

		/// <summary>
		/// Market cap is total shares × close ÷ 10,000,000, with two decimals. Example: 50,000,000
		/// shares at a close of 200 gives "1000.00". A close that is not numeric counts as 0.
		/// </summary>
		private string GetMarketCapbyClose(int t)
		{
			var ticker = Data.Symbol.Value(t, "Ticker");
			var mid = Symbols.Symbols.MarketID(t);
			var total = Symbols.Groups.GetTotalShares(mid, ticker);
			float close;
			float.TryParse(Data.Symbol.Value(t, "SYMBOL_CLOSE"), out close);
			return (total * close / 10000000f).ToString("F2");
		}

		/// <summary>
		/// Percent by which today's volume exceeds the average. Example: 250,000 against 100,000
		/// gives 150. A zero volume or a zero average returns 0, and UVProcess drops such tokens.
		/// </summary>
		private double GetChangeinVolumePer(int tok)
		{
			double todayVol;
			double.TryParse(Data.Symbol.Value(tok, "SYMBOL_TOTVOL"), out todayVol);
			double avgDailyVol = GetAvgDailyVolume(tok);
			if (todayVol == 0 || avgDailyVol == 0)
				return 0;
			return ((todayVol - avgDailyVol) / avgDailyVol) * 100;

		}

        /// <summary>
        /// The value is converted to text and parsed as an int, so any result whose text is not an
        /// integer becomes 0.
        /// </summary>
        private int GetAvgDailyVolume(int tok)
        {
            int avgDailyVol;
            if (_selAvgVol == 0)
            {
                int.TryParse(LiveScannerData.GetAvgDailyVol5(tok).ToString(), out avgDailyVol);
            }
			else
				int.TryParse(LiveScannerData.GetAvgDailyVol30(tok).ToString(), out avgDailyVol);
            return avgDailyVol;
        }


        /// <summary>
        /// Ticker compares the Ticker values as text. Every other column compares as a double, with
        /// unparsable text counting as 0. When _so is 1, the arguments swap, which gives a
        /// descending order.
        /// </summary>
        private int Compare(int x, int y)
		{
			double xVal, yVal;

			switch (_sc)
			{
				case "Ticker":
					var xText = Data.Symbol.Value(x, _sc);
					var yText = Data.Symbol.Value(y, _sc);
					return _so == 1 ? yText.CompareTo(xText) : xText.CompareTo(yText);
				case "VOLCHGPC":
					xVal = GetChangeinVolumePer(x);
					yVal = GetChangeinVolumePer(y);
					break;
				case "AVGDAILYVOL":
					xVal = GetAvgDailyVolume(x);
					yVal = GetAvgDailyVolume(y);
					break;
				default:
					double.TryParse(Data.Symbol.Value(x, _sc), out xVal);
					double.TryParse(Data.Symbol.Value(y, _sc), out yVal);
					break;
			}
			return int.Parse(_so == 1 ? yVal.CompareTo(xVal).ToString() : xVal.CompareTo(yVal).ToString());
		}

        /// <summary>
        /// Sets each table's row count to its list length, repaints, and then restores the
        /// selection.
        /// </summary>
        private void RefreshTable()
		{
			if (_tblrising != null && _risingUv != null)
			{
				_tblrising.RowCount = _risingUv.Count;
				_tblrising.InvalidateTable();

			}
			if (_tblfalling != null && _fallinUv != null)
			{
				_tblfalling.RowCount = _fallinUv.Count;
				_tblfalling.InvalidateTable();
			}
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// Stores the cap filter and rescans at once.
        /// </summary>
        private void cboMCap_SelectedIndexChanged(object sender, EventArgs e)
		{
			_selMCap = this.cboMCap.SelectedIndex;
            UVProcess();
            tblrising_RowSelectionChanged(0);
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// Stores the average period and rescans at once, so both the threshold and the shown
        /// averages change.
        /// </summary>
        private void cbovol_SelectedIndexChanged(object sender, EventArgs e)
		{
			_selAvgVol = this.cbovol.SelectedIndex;
            UVProcess();
            tblrising_RowSelectionChanged(0);
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// Orders both lists by volume change, highest first; 300% comes before 150%.
        /// </summary>
        private void DefaultSort()
        {
            _sc = "VOLCHGPC";
            if (_sc == null) return;
            _so = 1;
            _st.InsertionSort(_risingUv, Compare);
            _st.InsertionSort(_fallinUv, Compare);
        }

        /// <summary>
        /// Each change to either tab adds another new UcPotentialunusualvolume to tabPage2.
        /// </summary>
        private void tbcUnuaualvolume_SelectedIndexChanged(object sender, EventArgs e)
		{
            int selecte1dindex = this.tbcUnuaualvolume.SelectedIndex;
            if (selecte1dindex == 0 || selecte1dindex == 1)
            {
                UcPotentialunusualvolume uv = new UcPotentialunusualvolume(_colfill);
                uv.Dock = DockStyle.Fill;

                tabPage2.Controls.Add(uv);
            }
        }

        /// <summary>
        /// Collects distinct tokens from the visible panes: both when tblselected is "ALL",
        /// otherwise only the rising or only the falling list.
        /// </summary>
        private void GetUnusualVolTokenCount()
        {
            tokcount.Clear();

            if (tblselected == "ALL")
            {
                foreach (var tok in _risingUv)
                {
                    if (!tokcount.Contains(tok))
                        tokcount.Add(tok);
                }
                foreach (var tok in _fallinUv)
                {
                    if (!tokcount.Contains(tok))
                        tokcount.Add(tok);
                }
            }
            else if (tblselected == "RAISING")
            {
                foreach (var tok in _risingUv)
                {
                    if (!tokcount.Contains(tok))
                        tokcount.Add(tok);
                }

            }
            else if (tblselected == "FALLING")
            {
                foreach (var tok in _fallinUv)
                {
                    if (!tokcount.Contains(tok))
                        tokcount.Add(tok);
                }
            }
        }

        /// <summary>
        /// Sends the visible tokens to a chosen watchlist. An empty set shows a message; a
        /// cancelled dialog or an empty watchlist name stops without changes.
        /// </summary>
        private void btnAddtoWatchlist_Click(object sender, EventArgs e)
        {
            GetUnusualVolTokenCount();
            List<int> tcount = new List<int>();
            tcount = tokcount.Count() == 0 ? tokcount : tokcount;
            if (tcount.Count <= 0)
            {
                ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
                return;
            }
            SelectWatchListDialog sw = new SelectWatchListDialog(true);
            if (sw.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string wlname = sw.SelectedWLName;
            if (wlname == "")
            {
                return;
            }
            SymbolsSelection watchlist = new SymbolsSelection(tcount, wlname);
            watchlist.ShowDialog();
            tokcount.Clear();
        }

        #endregion
    }
}
