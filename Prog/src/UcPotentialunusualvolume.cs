/*
 * Lists the symbols whose traded volume has passed a multiple of their historical average volume
 * for the current hourly slot, in two tables: rising (positive percent change) and falling
 * (negative). The exchange, index or sector, and market-cap combos decide the token universe
 * (_ctok) through ProcessData and LoadTokenList. ReadFile then pulls average-volume entries for
 * those tokens, and CalculateRisingfallingpotentialvol refills the token lists and value
 * dictionaries, sorts them and sets the table row counts. The cells themselves are painted on
 * demand from those lists. A background thread downloads each market's average file once and then
 * reruns the calculation on the UI thread every 30 seconds. OnLoad detaches the combo handlers,
 * restores the saved selections, runs a first calculation and attaches the handlers again; the
 * selections are saved when the handle is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using Controls;
using Data;
 
using Core;  
 
 
using System.Drawing;
using Core.Table;
using Images;

namespace Prog
{   
    public partial class UcPotentialunusualvolume : WndFrame
    {
        /// <summary>
        /// Shared context menu for both tables; its selectedToken follows row selection, and
        /// double-clicks on either table are passed to it.
        /// </summary>
        readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// _risingUv and _fallinUv hold one token per table row, in display order; _averagetoks is
        /// the subset of _ctok that has average-volume data, as returned by TokenList.
        /// </summary>
        private List<int> _fallinUv, _risingUv,_averagetoks;
        /// <summary>
        /// Keyed by token: the matched slot's average volume, and the percent by which current
        /// volume exceeds it. PaintValue and Compare index these directly, so every token placed in
        /// a row list must have an entry in both.
        /// </summary>
        private Dictionary<int, double> _potentialvolumedDictionary,_potentialperDictionary;
        /// <summary>
        /// Current token universe for the selected exchange and index. It is readonly, so
        /// LoadTokenList clears and refills this same list in place.
        /// </summary>
        private readonly List<int> _ctok = new List<int>(); 
        /// <summary>
        /// _mid is the current market ID, 0 for a watchlist; _so is the sort order, where 1 means
        /// descending in Compare.
        /// </summary>
        private int _mid, _oldselInd,_oldselXch,_selInd, _selAvgVol, _selMCap, _selXch, _so;
        /// <summary>
        /// _sc is the column ID that Compare sorts by; DefaultSort and the header sort handlers set
        /// it.
        /// </summary>
        private string _oldselIndName="", _sc="", _selIndName="",_selXchName="",_oldselXchname="";
        private Sorter _st;

        private Table _tblfalling, _tblrising; 
        private TableManager _tm;
        /// <summary>
        /// _proceed keeps the 30-second loop in update running until OnHandleDestroyed clears it.
        /// </summary>
        public int Token;bool _proceed = true;
        /// <summary>
        /// Last row index selected in each table, or -1 before any selection. The click and focus
        /// handlers use them to reselect rows.
        /// </summary>
        private int risingrowindex = -1,fallingrowindex = -1;
        private GetPotentialvolume _getpvg;
        /// <summary>
        /// Column IDs are either symbol fields read through Symbol.Value or one of the two computed
        /// IDs, AVGPVOL and VOLCHGPC, which PaintValue and Compare read from the dictionaries
        /// instead. Both tables share this array.
        /// </summary>
        private readonly TableColumn[] _col =
        {
            new TableColumn("Exchange", 15, 0, true, false),
            new TableColumn("Name", 190, 1, true, false),
            new TableColumn("SYMBOL_TPRICE",65,2, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("SYMBOL_TICK", 20, 3, true, true),
            new TableColumn("SYMBOL_CHANGE",60,4, true, true),
            new TableColumn("SYMBOL_CHANGEPC",55,5, true, true),
            new TableColumn("SYMBOL_TOTVOL",90,6, true, true, TableDefaults.VolumeLight,TableDefaults.VolumeDark),
            new TableColumn("AVGPVOL",80,7, true, true),
            new TableColumn("VOLCHGPC",65,8, true, true)
        };
        /// <summary>
        /// Per-token list of average-volume entries, each carrying a Time slot and a Volume; the
        /// reference is taken from _getpvg in ReadFile.
        /// </summary>
        private Dictionary<int, List<Averagepotentialvolumestructure>> _averagevolumeDictionary;
        /// <summary>
        /// Base address for the per-market average-volume downloads in DownloadPotentialVolume.
        /// </summary>
        private static readonly string Curl = "https://" + LoginManager.DataServerIP;
       /// <summary>
       /// Thread running update; Init creates it, OnLoad starts it, and OnHandleDestroyed aborts
       /// it.
       /// </summary>
       private System.Threading.Thread t;
        /// <summary>
        /// Passed to FillLastColumn of both tables in CreateTable, so it must be set before Init
        /// runs.
        /// </summary>
        bool  _colfill;
        /// <summary>
        /// Tokens last sent for on-demand subscription. They are removed when a new list replaces
        /// them or when the handle is destroyed.
        /// </summary>
        private List<int> _oldTokens;
        /// <summary>
        /// Token of the last row selected in either table; tbl_gotfocus uses it to decide which
        /// table to reselect.
        /// </summary>
        private int selectedtoken;
        public UcPotentialunusualvolume()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// The flag is stored before InitializeComponent and Init because CreateTable reads it
        /// while building the tables.
        /// </summary>
        public UcPotentialunusualvolume(bool colfill)
        {
            _colfill = colfill;
            InitializeComponent();
            Init();
        }
        public UcPotentialunusualvolume(int tok)
        {
            Token = tok;
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// Order matters: CreateTable wires the tables and InitCombo creates the lists and
        /// dictionaries that the handlers read. The worker thread is created here but started only
        /// in OnLoad, after the combos hold a selection.
        /// </summary>
        private void Init()
        {
            _oldTokens = new List<int>();
            CreateTable();
            InitCombo();
            CaptionText = "Potential unusual Vol";
            lblnote.Text = Strings.Strings.Get("UVNOTE");
            // Default note; PopulateIndexCombo swaps in different text for market 3.
            lblnote2.Text = "X=2.0 for S.Cap, 1.5 for M.Cap, 1.1 for L.Cap; Updates every 30 sec";
            LoadUpDownToolbar(); 
            // Shows the "Downloading..." label in the status strip; update hides it once the first
            // download pass ends.
            ToolBarVisible = false;Imageload();
             // Marked as a background thread so it does not keep the process alive after the forms
             // close.
             t = new System.Threading.Thread(update){IsBackground = true,Name = "Potential volume thread"};
             
        }


        /// <summary>
        /// Adds the expand/collapse button to panel3; each click advances the split view through
        /// the states in PanelFull.
        /// </summary>
        private void LoadUpDownToolbar()
        {
            var ts = new ToolStrip();
            ToolStripButton tb = new ToolStripButton(Images.Images.Get("CROSSUPDOWN"))
            {
                ToolTipText = "Expand/Collapse"
            };
            tb.Click += PanelFull;
            tb.Margin = new Padding(0);
            ts.Items.Add(tb);
            ts.BackColor = System.Drawing.Color.Transparent;
            ts.GripStyle = ToolStripGripStyle.Hidden;
            ts.Cursor = Cursors.Hand;
            panel3.Controls.Add(ts);
        }
        /// <summary>
        /// For every active market with a name, the stored file is compared with the market's last
        /// trade date as yyyyMMdd, and the download is skipped when they are equal. Otherwise the
        /// compressed file is fetched and written only when the success flag is set and the
        /// response is not empty. An exception is logged and ends the loop for any markets still
        /// left.
        /// </summary>
        private void DownloadPotentialVolume()
        {
            try
            {
                for (int i = 0; i < UC.GetActiveMktCount(); i++)
                {
                    int mid = UC.GetAciveMktID(i);
                    if (string.IsNullOrEmpty(UC.GetMarketName(mid))) continue;
                    // For market 1 this gives Curl + "/1/1.Averagepotentialvolume.txt".
                    string url = Curl + "/" + mid + "/" + mid + ".Averagepotentialvolume.txt";
                    string data = SDManager.ReadBytes(mid + ".Averagepotentialvolume.txt");
                    if (LoginManager.GetLTDateFromServer(mid).ToString("yyyyMMdd") == data) continue;
                    bool f;
                    var response = SDManager.GetCompressData(url, out f);
                    if (!f || response == null || response.Length <= 0) continue;
                    SDManager.WriteBytes(response, mid + ".Averagepotentialvolume.txt");
                }
            }
            catch(Exception e)
            {
                AppLogs.Logs.Write("Error in Average potential volume Download: " + e.ToString());
            }
        }

        /// <summary>
        /// Cycles three layouts: both panels, then rising only, then falling only, then both again.
        /// The falling header is shown only while the falling table stands alone; with both
        /// visible, the rising header sits above the shared columns.
        /// </summary>
        private void PanelFull(object sender, EventArgs e)
        {
            if (!splitContainer.Panel1Collapsed && !splitContainer.Panel2Collapsed)
            {
                splitContainer.Panel2Collapsed = true;splitContainer.Panel1Collapsed = false;
                return;
            }
            if (!splitContainer.Panel1Collapsed && splitContainer.Panel2Collapsed)
            {
                splitContainer.Panel1Collapsed = true;splitContainer.Panel2Collapsed = false;
                _tblfalling.HeaderVisible = true;
                return;
            }
            if (splitContainer.Panel1Collapsed && !splitContainer.Panel2Collapsed)
            {
                splitContainer.Panel1Collapsed = false;splitContainer.Panel2Collapsed = false;
                _tblfalling.HeaderVisible = false;
            }
        }
        /// <summary>
        /// Replaces any items in the status strip with a single bold blue "Downloading..." label
        /// that has the image before its text.
        /// </summary>
        private void Imageload()
        {
             Image image = Images.Images.Get("DOWNLOADING");
            var toolstriplabel = new ToolStripStatusLabel("Downloading...", image)
            {
                ImageScaling = ToolStripItemImageScaling.SizeToFit,
                Font = new Font("Arial", 8, FontStyle.Bold),
                ForeColor = Color.Blue,
                TextImageRelation = TextImageRelation.ImageBeforeText,
                Alignment = ToolStripItemAlignment.Left,
                Width = 70
            }; 
            img.Items.Clear();
            img.Items.Add(toolstriplabel);
        }
        /// <summary>
        /// Worker thread body. It downloads once, hides the indicator, then sleeps 30 seconds
        /// before each recalculation. Invoke blocks until UpdateVolume finishes on the UI thread,
        /// so runs never overlap on this path. _proceed is checked only after a full cycle.
        /// </summary>
        private void update()
        {
            DownloadPotentialVolume();
            // On this background thread InvokeRequired is true once the control's handle exists,
            // so the indicator is hidden through the UI thread.
            if (InvokeRequired) Invoke(new MethodInvoker(() => img.Visible = false));
            while (_proceed)
            {
                System.Threading.Thread.Sleep(30*1000);
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(UpdateVolume));
                }
                else
                {
                    UpdateVolume();
                }

            }
             
        }
        /// <summary>
        /// Builds both tables over one TableManager and wires paint, selection, double-click,
        /// click, focus and sort events. Each grid is placed in its split panel, wheel scrolling is
        /// blocked on the combos, and the help button is added.
        /// </summary>
        private void CreateTable()
        {
            // The TableManager is looked up by this type's name, so every instance of this panel
            // shares it.
            _tm = TableManagers.Get(GetType().Name);
            _tblrising = new Table(_tm, _col) { IsDragDropEnable = true };
            _tblfalling = new Table(_tm, _col) {IsDragDropEnable = true};
            _tblrising.FillLastColumn = _tblfalling.FillLastColumn = _colfill; 
            _tblrising.PaintCell += tblraising_PaintCell;
            _tblfalling.PaintCell += tblfalling_PaintCell;
            _tblrising.DoubleClick+= tblraising_DoubleClick;
            _tblfalling.DoubleClick += tblfalling_DoubleClick; 
            _tblrising.RowSelectionChanged += tblrising_RowSelectionChanged;
            _tblfalling.RowSelectionChanged += tblfalling_RowSelectionChanged;
            _tblrising.Grid.Click += tblrising_Click;
            _tblfalling.Grid.Click += _tblfalling_Click;
            _tblfalling.Grid.GotFocus += tbl_gotfocus;
            _tblrising.Grid.GotFocus += tbl_gotfocus;

            _tblrising.AllowRowSelect = true;
            _tblfalling.AllowRowSelect = true;

            _tblrising.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _tblfalling.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _tblrising.SortColumn += tblrising_SortColumn;
            _tblfalling.SortColumn+=tblfalling_SortColumn;

            panel1.Controls.Add(_tblrising.Grid);
            panel2.Controls.Add(_tblfalling.Grid);

            cboxch.MouseWheel += cboxch__MouseWheel;
            cboindices.MouseWheel += cboindices__MouseWheel;
            cboMCap.MouseWheel += cboMCap__MouseWheel;
            // Both panels start visible, so only the rising header is shown, matching the first
            // state in PanelFull.
            _tblfalling.HeaderVisible = false;
            //HelpLink button
            var ts = new ToolStrip();
            System.Windows.Forms.ToolStripButton tb = new ToolStripButton(Images.Images.Get("HELP")) { ToolTipText = Strings.Strings.Get("HELP") };
            tb.Click += tb_Click;
            ts.Items.Add(tb);
            ts.BackColor = System.Drawing.Color.Transparent;
            ts.GripStyle = ToolStripGripStyle.Hidden;
            ts.Cursor = Cursors.Hand;
            pnlhelp.Controls.Add(ts);
            ts.Anchor = AnchorStyles.Right;
        }

        /// <summary>
        /// A click on the falling grid reselects the remembered rising row if that index is still
        /// in range. Otherwise it clears the table selection and resets the globally selected token
        /// and the rising table's token to 0.
        /// </summary>
        private void _tblfalling_Click(object sender, EventArgs e)
        {
            if (risingrowindex >= 0 && risingrowindex < _tblrising.Grid.Rows.Count)
            {
                _tblrising.AllowRowSelect = true;
                _tblrising.Grid.Rows[risingrowindex].Selected = true;
            }
            else
            {
                Table.ClearSelection();
                LoginManager.LastTokenSelected = 0;
                _tblrising.selectedToken = 0;
            }
        }

        /// <summary>
        /// Mirror of _tblfalling_Click: a click on the rising grid reselects the remembered falling
        /// row, or clears the selection when that index is out of range.
        /// </summary>
        private void tblrising_Click(object sender, EventArgs e)
        {
            if (fallingrowindex >= 0 && fallingrowindex < _tblfalling.Grid.Rows.Count)
            {
                _tblfalling.AllowRowSelect = true;
                _tblfalling.Grid.Rows[fallingrowindex].Selected = true;
            }
            else
            { 
                Table.ClearSelection();
                LoginManager.LastTokenSelected = 0;
                _tblfalling.selectedToken = 0;
            }
             
        }
        /// <summary>
        /// Chooses a row to select when a grid gains focus. When both remembered indexes are 0, row
        /// 0 of the table holding selectedtoken is preferred, then the first non-empty table,
        /// rising first. Otherwise the remembered row is reselected in whichever table contains
        /// selectedtoken, with bounds checked. For example, with risingrowindex 3 and selectedtoken
        /// in _risingUv, row 3 of the rising table is selected. While both indexes are -1, nothing
        /// is selected.
        /// </summary>
        public void tbl_gotfocus(object sender,EventArgs e)
        {
            if (risingrowindex == 0 && fallingrowindex == 0)
            {
                if (_risingUv.Count > 0 && _risingUv.Contains(selectedtoken))
                    _tblrising.Grid.Rows[0].Selected = true;
                else if (_fallinUv.Count > 0 && _fallinUv.Contains(selectedtoken))
                    _tblfalling.Grid.Rows[0].Selected = true;
                else if (_risingUv.Count > 0)
                    _tblrising.Grid.Rows[0].Selected = true;
                else if (_fallinUv.Count > 0)
                    _tblfalling.Grid.Rows[0].Selected = true;
            }
            else if (risingrowindex > 0)
            {
                if (_risingUv.Contains(selectedtoken) && risingrowindex < _tblrising.Grid.Rows.Count)
                    _tblrising.Grid.Rows[risingrowindex].Selected = true;
                else if (_fallinUv.Contains(selectedtoken) && fallingrowindex >= 0 && fallingrowindex < _tblfalling.Grid.Rows.Count)
                    _tblfalling.Grid.Rows[fallingrowindex].Selected = true;
            }
            else if (fallingrowindex > 0)
            {
                if (_risingUv.Contains(selectedtoken) && risingrowindex >= 0 && risingrowindex < _tblrising.Grid.Rows.Count)
                    _tblrising.Grid.Rows[risingrowindex].Selected = true;
                else if (_fallinUv.Contains(selectedtoken) && fallingrowindex < _tblfalling.Grid.Rows.Count)
                    _tblfalling.Grid.Rows[fallingrowindex].Selected = true;
            }
        }
        /// <summary>
        /// Opens the help link stored under key "UUV" with the shell; nothing happens when the key
        /// is missing or its value is empty.
        /// </summary>
        private void tb_Click(object sender, EventArgs e)
        {
            if (FeatureMaster.MenuLinks.ContainsKey("UUV"))
            {
                var _url = FeatureMaster.MenuLinks["UUV"];
                if (_url != "")
                    System.Diagnostics.Process.Start(_url);
            }
        }

        /// <summary>
        /// Marking the wheel event handled stops scrolling over a closed combo from changing its
        /// selection and rerunning the processing.
        /// </summary>
        private static void cboxch__MouseWheel(object sender, MouseEventArgs e){((HandledMouseEventArgs)e).Handled = true;}
        private static void cboindices__MouseWheel(object sender, MouseEventArgs e){((HandledMouseEventArgs)e).Handled = true;}
        private static void cboMCap__MouseWheel(object sender, MouseEventArgs e){((HandledMouseEventArgs)e).Handled = true;}
       
        /// <summary>
        /// Takes the column and order from the rising header, sorts both lists with the same
        /// comparison so the two tables stay in one order, and redraws. A null column ID leaves
        /// everything unchanged.
        /// </summary>
        private void tblrising_SortColumn()
        {
            _sc = _tblrising.SortColumnId;
            if (_sc == null) return;
            _so = _tblrising.SortOrderColumn;
            _st.InsertionSort(_risingUv, Compare);
            _st.InsertionSort(_fallinUv, Compare);
            RefreshTable();
        }
        /// <summary>
        /// A sort from the falling header re-sorts only the falling list, using the falling table's
        /// column and order.
        /// </summary>
        private void tblfalling_SortColumn()
        {
            _sc = _tblfalling.SortColumnId;
            if (_sc == null) return;
            _so = _tblfalling.SortOrderColumn;
            _st.InsertionSort(_fallinUv, Compare);
        }
        /// <summary>
        /// Creates the lists, dictionaries and sorter that the other methods read, so it must run
        /// before any processing. The exchange combo gets every broker market followed by one
        /// watchlist entry, so an index at or past GetBrokerMktCount means watchlist.
        /// </summary>
        private void InitCombo()
        {
            _risingUv = new List<int>();
            _fallinUv = new List<int>();
            _averagetoks = new List<int>();
            _potentialvolumedDictionary = new Dictionary<int, double>();
            _potentialperDictionary = new Dictionary<int, double>();
            _averagevolumeDictionary = new Dictionary<int, List<Averagepotentialvolumestructure>>();
            _st = new Sorter();
            cboxch.Items.Clear();
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
                cboxch.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            cboxch.Items.Add(Strings.Strings.Get("WATCHLIST"));
            cboMCap.Items.Clear();
            for (int i = 0; i < Enum.GetNames(typeof(MCap)).Length; i++)
            {
                // Parses the index as text, so "0" gives the MCap member whose value is 0. The
                // combo order therefore matches the cases 0 to 3 in GetMktcap only if MCap values
                // run from 0 without gaps.
                var type = Enum.Parse(typeof(MCap), i + "").ToString();
                cboMCap.Items.Add(Strings.Strings.Get(type));
            }
        }
        /// <summary>
        /// Ignores out-of-range indexes. Otherwise it records the row and token in every place that
        /// tracks selection and raises "SymbolChanged" with the token.
        /// </summary>
        private void tblrising_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || _risingUv == null || _risingUv.Count <= 0 || rowIndex >= _risingUv.Count) return;
            int tok = _risingUv[rowIndex];
            risingrowindex = rowIndex;
            _cMenuSym.selectedToken = tok;
            _tblrising.selectedToken = tok;
            selectedtoken = tok;
            LoginManager.LastTokenSelected = tok;
            EventManager.Invoke("SymbolChanged", tok);
        }
        private void tblfalling_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || _fallinUv == null || _fallinUv.Count <= 0 || rowIndex >= _fallinUv.Count) return;
            int tok = _fallinUv[rowIndex];
            fallingrowindex = rowIndex;
            _cMenuSym.selectedToken = tok;
            _tblfalling.selectedToken = tok;
            selectedtoken = tok;
            LoginManager.LastTokenSelected = tok;
            EventManager.Invoke("SymbolChanged", tok);
        }
        /// <summary>
        /// Double-clicks with a valid row hand the row's token to the context menu's double-click
        /// action.
        /// </summary>
        private void tblraising_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _risingUv == null || _risingUv.Count <= 0 || rowIndex >= _risingUv.Count) return;
            int tok = _risingUv[rowIndex];
            _cMenuSym.DoubleClickEvent(tok);
        }
        private void tblfalling_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _fallinUv == null || _fallinUv.Count <= 0 || rowIndex >= _fallinUv.Count) return;
            int tok = _fallinUv[rowIndex];
            _cMenuSym.DoubleClickEvent(tok);
        }
        /// <summary>
        /// Rows past the end of the list are left unpainted; this can happen briefly before
        /// RefreshTable updates RowCount.
        /// </summary>
        private void tblraising_PaintCell(PaintCellArgs e)
        {
            if (_risingUv==null || _risingUv.Count <= 0 || e.Row >= _risingUv.Count) return;
            PaintValue(e,_risingUv );
        }
        private void tblfalling_PaintCell(PaintCellArgs e)
        {
            if (_fallinUv == null || _fallinUv.Count <= 0 || e.Row >= _fallinUv.Count) return;
            PaintValue(e, _fallinUv );
        }
        /// <summary>
        /// Fills one cell from the token at e.Row. VOLCHGPC is rounded to a whole percent, so 153.6
        /// shows "154%". AVGPVOL uses group separators, so 12345 shows "12,345". Total volume is
        /// parsed as a long and reformatted, and a non-numeric value shows "0". Change columns turn
        /// the down color when the text starts with "-", and the up color unless it starts with
        /// "0.00" or "NA".
        /// </summary>
        private void PaintValue(PaintCellArgs e,List<int> u)
        {
            int tok = u[e.Row];
            string val;
            switch (e.ID)
            {
                case "VOLCHGPC":
                    val = Math.Round(_potentialperDictionary[tok])+"%";
                    break;
                case "AVGPVOL":
                    val = _potentialvolumedDictionary[tok].ToString("N0");
                    break;
                default:
                    val = Symbol.Value(tok, e.ID);
                    break;
            }

            if (e.ID == "SYMBOL_TOTVOL")
            {
                long l;
                long.TryParse(val, out l);
                    val = l.ToString("N0");
            }

            if (e.ID.StartsWith("SYMBOL_CHANGE"))
            {
                if (val.StartsWith("-")) e.TextColor = TableDefaults.ChangeDownColor;
                else if (!val.StartsWith("0.00") && !val.StartsWith("NA")) e.TextColor = TableDefaults.ChangeUpColor;
            }
            e.CellValue = val;
        }
        /// <summary>
        /// The designer-wired combo handlers are removed first, so the selections made by
        /// SetControls and PopulateControls do not each start processing. SetControls runs twice:
        /// first to pick the exchange that PopulateControls reads, then to reapply the saved index
        /// and cap after PopulateControls has refilled the index combo. The worker starts last.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            UnsubscribeEvents();
            SetControls();
            PopulateControls();
            SetControls();
            t.Start();
        }
        /// <summary>
        /// Restores the selections from the stored "exchange,index,cap" string. A missing string or
        /// fewer than three parts falls back to the first exchange and the first cap. Because empty
        /// parts are dropped, "A,,B" splits into two parts and also falls back. The index is
        /// restored only when the refilled combo contains it.
        /// </summary>
        private void SetControls()
        {
            string store = Store.Get("Potential Volume");
            if (string.IsNullOrEmpty(store))
            {
                cboxch.SelectedIndex = 0;
                cboMCap.SelectedIndex = 0;
                return;
            }

            var arr = store.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            if (arr.Length < 3)
            {
                cboxch.SelectedIndex = 0;
                cboMCap.SelectedIndex = 0;
                return;
            }

            cboxch.SelectedItem = arr[0];
            PopulateIndexCombo();
            if (cboindices.Items.Contains(arr[1])) cboindices.SelectedItem = arr[1];
            cboMCap.SelectedItem = arr[2];
        }
        /// <summary>
        /// Unsubscribes the on-demand tokens, stops and aborts the worker, and saves the selections
        /// before the base handle teardown.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (_oldTokens != null && _oldTokens.Count > 0) WL.BList.RemoveTradeFnOToken(_oldTokens);
            _proceed = false;
            if(t!=null)t.Abort();
            SaveControls();
            base.OnHandleDestroyed(e);
        }
        /// <summary>
        /// Writes the comma-joined selection that SetControls reads back; the three parts must stay
        /// in this order.
        /// </summary>
        private void SaveControls()
        {
            Store.Insert("Potential Volume", cboxch.SelectedItem + "," + cboindices.SelectedItem + "," + cboMCap.SelectedItem);
        }
        /// <summary>
        /// True while _task exists and has not completed; ProcessPotentialvolume uses it to avoid
        /// starting a second run while one is pending.
        /// </summary>
        private bool GetTaskStatus
        {
            get
            {
                if (_task != null && _task.Status == TaskStatus.Running)return true;
                return _task != null && !_task.IsCompleted;
            }
        }
        /// <summary>
        /// Refilling the index combo sets its selection, which reruns
        /// cboindices_SelectedIndexChanged. A watchlist name then also reads every market's file,
        /// and row 0 of the rising table is selected before focus selection is restored.
        /// </summary>
        private void cboxch_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateIndexCombo();
            if (_selXchName == "Watch List")ChkWatchlist(true);
            // Returns at once when the rising list is empty.
            tblrising_RowSelectionChanged(0);
            tbl_gotfocus(null, null);
        }
        /// <summary>
        /// Entitlements at or below UserDiamond get watchlist-only mode: the exchange combo is
        /// disabled and left with one "Watchlist" item, and the index combo lists the watchlists;
        /// with no watchlists it returns before touching the combos. A broker market that is not
        /// active shows a message and empties both tables. The watchlist entry sets _mid to 0 and
        /// lists watchlists. Market 3 gets its own notes and a disabled cap combo; the
        /// watchlist-only branch returns before the notes are set.
        /// </summary>
        private void PopulateIndexCombo()
        {
            _selXch = cboxch.SelectedIndex;
            _selXchName = cboxch.SelectedItem.ToString();
            if (LoginManager.Entitlement <= FeatureMaster.UserDiamond)
            {
                cboxch.Enabled = false;
                string[] wList = WL.WList.GetWL();
                if (wList.Length == 0)
                    return;
                cboindices.Items.AddRange(wList);
                cboxch.Items.Clear();
                cboxch.Items.Add("Watchlist");
                cboindices.SelectedIndex = 0;
                return;
            }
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
            if (_selXch >= UC.GetBrokerMktCount())
            {
                _mid = 0;
                cboindices.Items.Clear();
                cboindices.Enabled = true;
                cboindices.Items.AddRange(WL.WList.GetWL());
                if (cboindices.Items.Count > 0)
                    cboindices.SelectedIndex = 0;
            }
            if (_mid == 3)
            {
                lblnote.Text = "* Volume > 1.1 times of Avg daily volume";
                lblnote2.Text = "Updates every 30 sec";
                cboMCap.Enabled = false;
            }
            else
            {
                lblnote.Text = Strings.Strings.Get("UVNOTE");
                lblnote2.Text = "X=2.0 for S.Cap, 1.5 for M.Cap, 1.1 for L.Cap; Updates every 30 sec";
                cboMCap.Enabled = true;
            }
        }
        /// <summary>
        /// Builds the index list for _mid. It adds "All Markets" when cash tokens exist, then each
        /// "M" index whose mapped token count is within FeatureMaster.TotalSymbol, then "Underlying
        /// FnO Scrips" under the same limit. A separator follows, then the "SR" entries sorted by
        /// name. Market 1 defaults to the FnO entry, market 2 to "SENSEX", and any other market to
        /// the first item.
        /// </summary>
        private void PopulateSectors()
        {
            if (cboindices == null) return;
            cboindices.Items.Clear();
            var i = Symbols.SIMap.Indices(_mid, "M");
            var j = Symbols.SIMap.Indices(_mid, "SR");
            if (i != null && i.Length > 0)
            {
                var t = Symbols.Symbols.CashTokens(_mid);
                if (t != null) cboindices.Items.Add("All Markets");
                foreach (var s in i)
                {
                    t = Symbols.SIMap.MappedTokensList(_mid, s);
                    if (t != null && t.Count <= FeatureMaster.TotalSymbol) cboindices.Items.Add(s);
                }
                t = Symbols.Symbols.CashInFO(_mid);
                if (t != null && t.Count <= FeatureMaster.TotalSymbol) cboindices.Items.Add("Underlying FnO Scrips");
            }
            // For market 3, "All Markets" is moved to the top whenever the derivative list is
            // within the limit, and it is inserted there even if the cash step did not add it.
            if (_mid == 3)
            {
                var t = Symbols.Symbols.FODerivative(_mid);
                if (t != null && t.Count <= FeatureMaster.TotalSymbol)
                {
                    cboindices.Items.Remove("All Markets");
                    cboindices.Items.Insert(0, "All Markets");
                }
            }
            if (j != null && j.Length > 0)
            {
                Array.Sort(j);
                // The separator is added only after more than one item; selecting it is undone in
                // cboindices_SelectedIndexChanged.
                if (cboindices.Items.Count > 1) cboindices.Items.Add("__________________________");
                foreach (var s in j)
                {
                    var t = Symbols.SIMap.MappedTokensList(_mid, s);
                    if (t != null && t.Count <= FeatureMaster.TotalSymbol) cboindices.Items.Add(s);
                }
            }
            if (cboindices.Items.Count <= 0) return;
            switch (_mid)
            {
                case 1:
                    cboindices.SelectedIndex = cboindices.Items.Contains("Underlying FnO Scrips") ? cboindices.Items.IndexOf("Underlying FnO Scrips") : 0;
                    break;
                case 2:
                    cboindices.SelectedIndex = cboindices.Items.Contains("SENSEX") ? cboindices.Items.IndexOf("SENSEX") : 0;
                    break;
                default:
                    cboindices.SelectedIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Builds the token list for the new index, and on success records it as the old selection
        /// and starts a calculation. If the separator was picked, for example at index 5, index 4
        /// is selected instead, and that raises this handler again for the real entry.
        /// </summary>
        private void cboindices_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selInd = cboindices.SelectedIndex;
            _selIndName = cboindices.SelectedItem.ToString();
            if (ProcessData())
            {
                _oldselXch = _selXch;
                _oldselInd = _selInd;
                _oldselIndName = _selIndName;
                ProcessPotentialvolume();
            }
            if (_selIndName.StartsWith("____")) cboindices.SelectedIndex = _selInd - 1;
            tblrising_RowSelectionChanged(0);
            tbl_gotfocus(null, null);
        }
        /// <summary>
        /// Resolves the token source. "All Markets" at index 0 gives the derivative list for market
        /// 3 and cash tokens otherwise; the FnO entry gives CashInFO; any other name gives its
        /// mapped index or sector tokens. The watchlist entry or a disabled exchange combo reads
        /// the watchlist's items and sets _mid to 0. Returns false only when the source is null.
        /// </summary>
        private bool ProcessData()
        {
            if (_ctok == null) return false;
            ICollection<int> t = new List<int>();
            if (cboxch.Enabled)
            {
                if (_selXch < UC.GetBrokerMktCount())
                {
                    if (_selInd==0 && _selIndName == "All Markets")
                    {
                        t = _mid == 3 ? Symbols.Symbols.FODerivative(_mid) : Symbols.Symbols.CashTokens(_mid);
                        return LoadTokenList(t);
                    }
                    if (_selIndName == "Underlying FnO Scrips")
                    {
                        t = Symbols.Symbols.CashInFO(_mid);
                        return LoadTokenList(t);
                    }
                    t = Symbols.SIMap.MappedTokensList(_mid, _selIndName);
                    return LoadTokenList(t);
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
        /// A null source empties _ctok and reruns the calculation, which clears both tables, and
        /// returns false. Otherwise the tokens are copied into _ctok. Under on-demand subscription
        /// the new tokens are added before the previous ones are removed, and a copy is kept for
        /// the next replacement.
        /// </summary>
        private bool LoadTokenList(ICollection<int> t)
        {
            if (t == null)
            {
                _ctok.Clear();
                ProcessPotentialvolume();
                RefreshTable();
                return false;
            }

            _ctok.Clear();
            foreach (int tok in t)
            {
                _ctok.Add(tok);
            }
            if (LoginManager.IsOnDemandSubscribe)
            {
                DataParseSnap.AddOnDemandFnOTokens(_ctok);
                if (_oldTokens.Count > 0) WL.BList.RemoveTradeFnOToken(_oldTokens);
                _oldTokens = new List<int>(_ctok);
            }
           return true;
        }
        /// <summary>
        /// "Name" compares the symbols' names as strings. The two computed columns read the
        /// dictionaries, and any other field is parsed as a double, with unparsable text counting
        /// as 0. _so of 1 reverses the order: under VOLCHGPC with x at 50 and y at 120,
        /// s2.CompareTo(s1) is 1, so y comes first.
        /// </summary>
        private int Compare(int x, int y)
        {
            double s1, s2;
            if (_sc == "Name")
            {
                string xName = Symbol.Value(x, _sc);
                string yName = Symbol.Value(y, _sc);
                return _so == 1 ? yName.CompareTo(xName) : xName.CompareTo(yName);
            }
            switch (_sc)
            {
                case "VOLCHGPC":
                    s1 = _potentialperDictionary[x];
                    s2 = _potentialperDictionary[y];
                    break;
                case "AVGPVOL":
                    s1 = _potentialvolumedDictionary[x];
                    s2= _potentialvolumedDictionary[y];
                    break;
                default:
                    double.TryParse(Symbol.Value(x, _sc), out s1);
                    double.TryParse(Symbol.Value(y, _sc), out s2);
                    break;
            }
            return int.Parse(_so == 1 ? s2.CompareTo(s1).ToString() : s1.CompareTo(s2).ToString());
        }
       
        /// <summary>
        /// The tables hold no data of their own; setting RowCount and invalidating makes them
        /// repaint every row from the lists through PaintCell.
        /// </summary>
        private void RefreshTable()
        {
          
            if (_tblrising != null)
            {
                if (_risingUv != null)
                {
                    _tblrising.RowCount = _risingUv.Count;
                    _tblrising.InvalidateTable();
                }
            }
            if (_tblfalling != null)
            {
                if (_fallinUv != null)
                {
                    _tblfalling.RowCount = _fallinUv.Count;
                    _tblfalling.InvalidateTable();
                }
            }
        }
        /// <summary>
        /// A new cap band changes the multipliers in GetMktcap, so the whole calculation is rerun.
        /// </summary>
        private void cboMCap_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selMCap = cboMCap.SelectedIndex;
            ProcessPotentialvolume();
            tblrising_RowSelectionChanged(0);tbl_gotfocus(null, null);
        }
        /// <summary>
        /// Stores the selection from the designer's hidden volume combo and reruns the calculation.
        /// </summary>
        private void cbovol_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selAvgVol = cbovol.SelectedIndex;
            ProcessPotentialvolume();
            tblrising_RowSelectionChanged(0);tbl_gotfocus(null, null);
        }
        /// <summary>
        /// Creates the reader on first use, reads the current market's file only if CheckFileread
        /// reports it unread, then keeps the tokens of _ctok that have data together with the
        /// reader's dictionary. It runs on pool threads from ProcessPotentialvolume and
        /// MultimarketFileread, and on the UI thread from UpdateVolume.
        /// </summary>
        private void ReadFile()
        {
            if (_getpvg == null) _getpvg = new GetPotentialvolume();
            if (!_getpvg.CheckFileread(_mid))
                _getpvg.ReadFile(_mid,_selXchName);
            _averagetoks = _getpvg.TokenList(_ctok);
            if (_averagetoks == null || _averagetoks.Count < 0) return;
            _averagevolumeDictionary = _getpvg.AveragevolumeDictionary;
        }
        /// <summary>
        /// Periodic refresh from the worker loop; it runs on the UI thread through Invoke.
        /// </summary>
        private void UpdateVolume()
        {
            ReadFile();CalculateRisingfallingpotentialvol();
        }
        /// <summary>
        /// Last processing task; GetTaskStatus checks it, and PopulateControls chains on it when no
        /// new task starts.
        /// </summary>
        private Task _task;
        /// <summary>
        /// Returns null while a previous run is pending, so rapid combo changes do not queue extra
        /// runs. TaskScheduler.FromCurrentSynchronizationContext throws when there is no current
        /// synchronization context, so this must be called on the UI thread.
        /// </summary>
        private Task ProcessPotentialvolume()
        {
            if (GetTaskStatus) return null;
            // ReadFile runs on a pool thread and the calculation runs in the continuation, on the
            // UI thread.
            return _task = Task.Factory.StartNew(ReadFile).ContinueWith(t =>
            {
                CalculateRisingfallingpotentialvol();
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
        /// <summary>
        /// Runs on the UI thread, from the 30-second loop and from the tasks' continuations, so
        /// the lists are never filled from two threads at once.
        /// </summary>
        private void CalculateRisingfallingpotentialvol()
        {
            try
            {
                // Each run rebuilds both lists and both dictionaries from nothing, so a token that
                // stops qualifying drops out.
                ClearList();
                // The first two characters of the last trade time are taken as the hour, so a
                // value starting "14" gives "14".
                string laftradPart = LoginManager.LTTimePart.Substring(0, 2); //hr part
                string timeinterval = GetLttime(laftradPart, _mid);
                    

                foreach (int tok in _averagetoks)
                {
                    List<Averagepotentialvolumestructure>list;
                    if (!_averagevolumeDictionary.TryGetValue(tok,out list))continue;
                    int vol;
                    // A non-numeric total volume parses as 0, which never exceeds a positive
                    // threshold.
                    int.TryParse(Symbol.Value(tok, "SYMBOL_TOTVOL"), out vol);
                    // A watchlist mixes markets, so the slot is recomputed from each token's own
                    // market.
                    if (_selXchName == "Watch List")
                    {
                        int mid = Symbols.Symbols.MarketID(tok);
                        timeinterval = GetLttime(laftradPart, mid);
                    }
                    // The cap multiplier is 0 when the token is outside the selected band, which
                    // skips it.
                    float timeran = GetMktcap(tok);
                    if (timeran <= 0)
                    {
                        continue;
                    }
                   // Only the entry for the current slot counts. With an average of 100,000 and a
                   // multiplier of 1.5, the threshold is 150,000; a volume of 180,000 passes with
                   // (180000-100000)/100000*100 = 80 percent. A change of +1.2 puts it in the
                   // rising list, and a change of exactly 0 records its values but puts it in
                   // neither list.
                   list.ForEach(obj =>
                       {
                           string ti = obj.Time;
                           if (timeinterval != ti)
                               return;

                           double  avgvol = obj.Volume ;
                           double newVol = avgvol*timeran;
                           if (vol <= newVol) return; 
                                // Dictionary.Add throws on a repeated key, so each token may match
                                // only one entry per slot; a second match would end the run
                                // through the catch below.
                                _potentialvolumedDictionary.Add(tok,avgvol);
                                if (vol > 0 && avgvol > 0)
                                {
                                    double per = ((vol-avgvol)/avgvol)*100;
                                    if (per > 0 || !double.IsInfinity(per))
                                        _potentialperDictionary.Add(tok,per);
                                    float change;
                                    float.TryParse(Symbol.Value(tok, "SYMBOL_CHANGEPC"), out change);
                                    if (change > 0)
                                        _risingUv.Add(tok);
                                    else if (change < 0)
                                        _fallinUv.Add(tok);
                                }
                           
                       });
                }
                // Recalculated results are always shown by volume change percent, largest first,
                // replacing any header sort.
                DefaultSort();
                if (InvokeRequired) Invoke(new MethodInvoker(RefreshTable));
                else
                    RefreshTable();
            }
            catch (Exception e)
            {
                // Errors are logged, and the lists keep whatever was added before the failure.
                AppLogs.Logs.Write(e);
            }
        }
        /// <summary>
        /// Returns the first slot in the market's list that is strictly greater than the hour, so
        /// the slot list must be in ascending order. With slots "10", "11", "12" and hour "11", the
        /// result is "12". When no slot is greater the result is "0", and a null list gives "".
        /// </summary>
        private string GetLttime(string h,int mid)
        {
            var tlist = _getpvg.GetTimeinterval(mid + "");
            if (tlist == null || tlist.Count < 0) return "";
            int lttime;
            int.TryParse(h, out lttime);
            int ltTime = 0;
            foreach (string s in tlist)
            {
                int n;
                int.TryParse(s, out n);
                if (n <= lttime) continue;
                ltTime = n;
                break;
            }
            return ltTime + "";
        }

        /// <summary>
        /// Sets the column to VOLCHGPC and the order to descending, then sorts both lists; later
        /// header sorts also start from these values.
        /// </summary>
        private void DefaultSort()
        {
            _sc = "VOLCHGPC";
            if (_sc == null) return;
            _so = 1;
            _st.InsertionSort(_risingUv, Compare);
            _st.InsertionSort(_fallinUv, Compare);
        }
        private void ClearList()
        {
            _risingUv.Clear();
            _fallinUv.Clear();
            _potentialvolumedDictionary.Clear();
            _potentialperDictionary.Clear();
        }
        /// <summary>
        /// Maps the token's market cap from CalculateMktcap to a volume multiplier: below 1000
        /// gives 2, from 1000 up to 10000 gives 1.5, and 10000 or more gives 1.1. Band 0 applies
        /// whichever fits, while bands 1 to 3 return 0 for caps outside their range. For example, a
        /// cap of 1002.00 gives 1.5 under bands 0 and 2, and 0 under bands 1 and 3. An unparsable
        /// cap counts as 0, which falls in the lowest range.
        /// </summary>
        private float GetMktcap(int tok)
        {
            float temp;
            float.TryParse(CalculateMktcap(tok) , out temp);
            float value=0;
            switch (_selMCap)
            {
                case 0:
                    if (temp < 1000)
                    {
                        value = 2;
                    }
                    else if (temp >= 1000 && temp < 10000)
                    {
                        value = 1.5f;
                    }
                    else if (temp >= 10000)
                    {
                        value = 1.1f;
                    }
                    break;
                case 1:
                   if(temp < 1000)
                        value = 2;                    
                    break;
                case 2:
                    if (temp >= 1000 && temp < 10000)
                        value = 1.5f;                   
                    break;
                case 3:
                    if (temp >= 10000)
                        value = 1.1f;                    
                    break;
            }

            return value;
        }
        /// <summary>
        /// The ticker and close come from Symbol.Value, and total shares from Groups by the token's
        /// market and ticker; GetMktcap parses the returned text back to a float.
        /// </summary>
        private string CalculateMktcap(int t)
        {
            string ticker = Symbol.Value(t, "Ticker");
            long totalshare = Symbols.Groups.GetTotalShares(Symbols.Symbols.MarketID(t), ticker);
            string cmp = Symbol.Value(t, "SYMBOL_CLOSE" );
            // Close price times total shares, divided by 10,000,000, with two decimals. For
            // example, a close of 250.5 with 40,000,000 shares gives 1002.00. A non-numeric close
            // counts as 0.
            float close;
            float.TryParse(cmp, out close);
            return ((close * totalshare) / 10000000).ToString("F2");
        }

        /// <summary>
        /// First population, run while the combo handlers are detached, so the selection is read
        /// directly instead of through the handlers. A watchlist selection reads every market and
        /// reattaches the handlers itself. Otherwise the handlers are reattached once the first
        /// calculation task ends. ProcessPotentialvolume returns null only when _task is still
        /// pending, so the continuation then chains on that task.
        /// </summary>
        private void PopulateControls()
        {
            PopulateIndexCombo();
            _selInd = cboindices.SelectedIndex;
            _selIndName = cboindices.SelectedItem.ToString();
            _selMCap = cboMCap.SelectedIndex;
            ProcessData();
            if (_selXchName == "Watch List")
            {
                ChkWatchlist(true);
                return;
            }

            _mid = UC.GetBrokerMktID(cboxch.SelectedIndex);
            (ProcessPotentialvolume() ?? _task).ContinueWith(t =>
                {
                    SubcribeEvents();
                });
        }
        
        /// <summary>
        /// Reads every active market's file on a pool thread, computes on the UI thread, then, if
        /// asked, reattaches the combo handlers through Invoke when running off the UI thread.
        /// </summary>
        private void ChkWatchlist(bool issubcribeevent)
        {
            Task.Factory.StartNew(MultimarketFileread).ContinueWith(t =>
                {
                    CalculateRisingfallingpotentialvol();
                }, TaskScheduler.FromCurrentSynchronizationContext()).ContinueWith(t =>
                    {
                        if (InvokeRequired)
                        {
                            Invoke(new MethodInvoker(() =>
                                {
                                    if (issubcribeevent) SubcribeEvents();
                                }));
                        }
                    }
                );
        }
        /// <summary>
        /// _mid and _selXchName are switched to each active market in turn so ReadFile loads that
        /// market's file, then the saved values are put back. The combo handlers stay detached
        /// until ChkWatchlist reattaches them.
        /// </summary>
        private void MultimarketFileread()
        {
            List<int> markets = UC.ActiveMarket;
            _oldselXchname = _selXchName;
            _oldselXch = _mid;
            foreach(int mid in markets)
            {
                UnsubscribeEvents();
                _mid = mid;
                _selXchName = UC.GetMarketName(_mid);
                ReadFile();
            }
            _selXchName = _oldselXchname;
            _mid = _oldselXch;
        }
        private void GetValue()
        {

        }
        /// <summary>
        /// Acts only when called off the UI thread: it sorts, redraws and reattaches the handlers
        /// through Invoke.
        /// </summary>
        private void SetValue()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                     
                        DefaultSort();
                        RefreshTable();
                      SubcribeEvents();
                }));
            }
        }
        /// <summary>
        /// Each += adds another handler, so every call must follow UnsubscribeEvents; a doubled
        /// handler would run the processing twice per change.
        /// </summary>
        private void SubcribeEvents()
        {
            cboxch.SelectedIndexChanged += cboxch_SelectedIndexChanged;
            cboindices.SelectedIndexChanged += cboindices_SelectedIndexChanged;
            cboMCap.SelectedIndexChanged += cboMCap_SelectedIndexChanged; 
        }
        private void UnsubscribeEvents()
        {
            cboxch.SelectedIndexChanged -= cboxch_SelectedIndexChanged;
            cboindices.SelectedIndexChanged -= cboindices_SelectedIndexChanged;
            cboMCap.SelectedIndexChanged -= cboMCap_SelectedIndexChanged;
        }
        
       

        #region IDisposable Support
       
         
        /// <summary>
        /// Disposes the designer's component container when disposing, then lets the base class
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
