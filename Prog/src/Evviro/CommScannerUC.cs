/*
 * Shows a live list of commodity scan hits (new high, new low, and the "from start" variants) for
 * the chosen market index, sector or watch list. Apply resolves the selection into a token list,
 * resets the results, and re-reads the shared commodity feed from its start. After that, the
 * "UpdateLTDateTime" event keeps pulling new feed items into _fData through the same filter. The
 * grid is virtual: TableRefresh sets only the row count, and tbl_PaintCell, the selection handler
 * and the double-click handler all map a grid row to _fData in reverse, so the newest hit is on
 * top. Check-box and combo state is saved to the store on teardown and restored on load.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using AppLogs;
using Controls;
using ExData;
using Core;
using Core.Table;
using Data;
using Symbols;
using Strings;
using WL;
using Prog;

namespace Evviro
{
    public partial class CommScannerUC : WndFrame
    {
        /// <summary>
        /// Scan codes the filter accepts. Each holds its code when its box is ticked (high 0, low
        /// 1, high-from-start 2, low-from-start 3), or -1 when unticked. _fut and _opt hold 1 or -1
        /// and gate futures and options.
        /// </summary>
        int _fut = -1, _high = -1, _low = -1,_highStart = -1, _lowStart = -1;
        
        /// <summary>
        /// Distinct tokens that passed the list filter in GetFilterData, whatever their scan code.
        /// Cleared whenever the market, index or period changes, and handed to the watch-list
        /// dialog.
        /// </summary>
        readonly List<int> _filterTokens = new List<int>();

        string _selIndName = "";

        /// <summary>
        /// When set, each key (contract, underlying or index name) shows a given scan code only
        /// once per Apply. Tracked through _scanData and _scanDataIdx.
        /// </summary>
        bool _firstsingleevent;    
        /// <summary>
        /// Counts skipped "UpdateLTDateTime" events so that filtering runs only once the count
        /// reaches 3.
        /// </summary>
        int _count;
        readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Accepted hits in arrival order. Grid row r shows _fData[Count - 1 - r].
        /// </summary>
        readonly List<ScannedItems> _fData = new List<ScannedItems>();
        /// <summary>
        /// The item being painted, reassigned on each tbl_PaintCell call.
        /// </summary>
        ScannedItems _dData;
        int _opt = -1;
        /// <summary>
        /// Index into _fData, not the grid row, of the highlighted hit. Compared against the mapped
        /// row when painting.
        /// </summary>
        int _rowselection;
        string _selXchName = "";
        int _mid;
        /// <summary>
        /// Market and index selection of the last Apply whose token list loaded. LoadTokenList
        /// reverts to _oldselInd when a new list is too large.
        /// </summary>
        int _oldselXch;
        int _oldselInd;

        /// <summary>
        /// Order matters: _selPeriod is the index into this array, with 0 meaning no expiry filter
        /// and 1 to 3 passed to GetFOMth.
        /// </summary>
        readonly String[] _period = { "All", "Near", "Next", "Far" };
        /// <summary>
        /// Indexed by scan code 0 to 3 to give the scan-condition column text.
        /// </summary>
        readonly String[] _type = { "New High", "New Low","New High from start","New Low from start" };

        int _selInd;
        /// <summary>
        /// Read position in the commodity feed. Reset to 0 by Apply, so the whole feed is
        /// re-scanned, and advanced past every item examined so later events read only new items.
        /// </summary>
        int _rc;
        int _selPeriod;
        /// <summary>
        /// A _selXch at or above GetBrokerMktCount() means the "Watch List" entry appended in
        /// OnLoad.
        /// </summary>
        int _selXch;
        readonly FunctionsUtil _fu = new FunctionsUtil();

        internal Table _tbl;
        TableManager _tm;
        readonly bool _colfill;

        /// <summary>
        /// Token list the feed is filtered against: the cash or index members of the chosen
        /// selection, or the items of the chosen watch list.
        /// </summary>
        readonly List<int> _wlTokens = new List<int>();

        /// <summary>
        /// Once-only state for contracts, keyed by token. Seeded by CheckSingleEvent with every
        /// field at -1.
        /// </summary>
        readonly Dictionary<int, ScannerEvent> _scanData = new Dictionary<int, ScannerEvent>();

        /// <summary>
        /// Once-only state for indices, keyed by index name.
        /// </summary>
        readonly Dictionary<String , ScannerEvent> _scanDataIdx = new Dictionary<string, ScannerEvent>();

        /// <summary>
        /// True when the token list came from a watch list. In that case a contract may match by
        /// its own token or by its underlying, and the period filter is bypassed.
        /// </summary>
        bool _isMyWatchSelected;
        
        public CommScannerUC(bool colfill)
        {
            // _colfill must be set before InitTable, which copies it to the table's
            // FillLastColumn.
            _colfill = colfill;
            InitializeComponent();
            // Futures are always checked and cannot be unticked here. SetCondition and SetControls
            // may still change the checked state later.
            chkFut.Checked = true;
            chkFut.Enabled = false;
            // InitTable fills cboMarket with broker markets only. OnLoad appends "Watch List"
            // after them, so its index equals GetBrokerMktCount().
            InitTable();
            InitEvent();
            ToolBarVisible = false;
        }

        void InitTable()
        {
            // Market names are added in broker-market order, so a combo index maps directly to
            // GetBrokerMktID(index).
            for (int i = 0; i < UC.GetBrokerMktCount(); i++) { cboMarket.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i))); }
            foreach (string t in _period) { cboPeriod.Items.Add(t); }

            TableColumn[] cols =
               {
                  new TableColumn("APPTIME", 70, (int) Ids.APPTIME,true, false),
                  new TableColumn("Exchange", 15, (int) Ids.Exchange, true, false),
                  new TableColumn("SYMBOLNAME", 150, (int) Ids.Symbolname, true, false),
                  new TableColumn("PRICE", 75, (int) Ids.LTPrice,true, TableDefaults.PriceLight, TableDefaults.PriceDark),
                  new TableColumn("SYMBOL_CHANGEPC", 60, (int) Ids.Changepc, true, true),
                  new TableColumn("SYMBOL_TOTVOL", 110, (int) Ids.TOTALVolume,true, true, TableDefaults.VolumeLight, TableDefaults.VolumeDark),
                  new TableColumn("SCANCONDITION", 130, (int) Ids.Scancondition, true, false),
                  new TableColumn("52WkHIGHLOWPRICE", 60, (int) Ids.High, true, true),
                  new TableColumn("52WkHIGHLOWDATE", 60, (int) Ids.Low, true, true),             
             };

            // The table manager is looked up by this control's type name.
            _tm = TableManagers.Get(GetType().Name);
            _tbl = new Table(_tm, cols) { IsDragDropEnable = true };

            _tbl.FillLastColumn = _colfill;
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.DoubleClick += tbl_DoubleClick;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            // Rows get the symbol context menu. Its selectedToken is kept in step by
            // tbl_RowSelectionChanged.
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);

            panel1.Controls.Add(_tbl.Grid);
            
        }
        void tbl_RowSelectionChanged(int rowIndex)
        {
            // Converts the grid row to the reversed _fData index. For example, with 5 hits, grid
            // row 0 maps to _fData[4], the latest.
            if (rowIndex < 0 || _fData.Count <= rowIndex) { return; }
            int row = _fData.Count - 1 - rowIndex;
            _rowselection = row;
            ScannedItems info = _fData[row];
            if (info == null) { return; }
            int tk = info.Token;
            _cMenuSym.selectedToken = tk;
            _tbl.selectedToken = tk;
            if (rowIndex >= 0) { _tbl.ClearSelection(_tbl); }
            LoginManager.LastTokenSelected = tk;
            // Broadcasts the selected token to other windows. "ScanAndChart1" is raised as well
            // only when LiveScanner.fireIndexChange is set.
            EventManager.Invoke("SymbolChanged", tk);
            if (LiveScanner.fireIndexChange)
            {
                EventManager.Invoke("ScanAndChart1", tk);
            }
        }

        void CommLiveScanner(object obj)
        {
            // Events are skipped while _count is below 3, incrementing it each time. At 3 the
            // filter runs. The counter is reset to 0 only inside the delegate marshalled onto the
            // UI thread.
            if (_count != 3)
            {
                _count++;
                return;
            }
            if (InvokeRequired) { Invoke(new MethodInvoker(delegate { GetFilterData(); _count = 0; })); return; }
            GetFilterData();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // MCX is preselected when the broker has it, which fires
            // cboMarket_SelectedIndexChanged and fills cboindices.
            if (cboMarket.Items.Contains("MCX")) { cboMarket.SelectedIndex = cboMarket.Items.IndexOf("MCX"); }
            cboMarket.Items.Add("Watch List");
            // Defaults the period to index 1 ("Near").
            if (cboPeriod.Items.Count >= 3) { cboPeriod.SelectedIndex = 1; }

            // ScanItem flags set the check boxes and scan codes first. The stored string read by
            // SetControls then overrides the boxes, and Apply re-derives every code from the
            // boxes.
            SetCondition();
            SetControls();

            // Runs an initial scan with the restored settings.
            btnApply_Click(null, null);
            Logs.WriteFeatureCount("LIVESCANNERCOMMODITY");
        }

        private void SetControls()
        {
            // Reads a comma-separated string written by Savecontrols: hide, futures, options,
            // high, low, market, period, high-from-start, low-from-start.
            string st = Store.Get("COMMLivescanner");
            if (string.IsNullOrEmpty(st)) { return; }
            string[] values = st.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            // At least seven fields are needed. Field 1 (futures) is not read back. bool.Parse
            // throws on a field that is not "True" or "False".
            if (values.Length < 7) { return; }

            chkHide.Checked = bool.Parse(values[0]);
            chkOpt.Checked = bool.Parse(values[2]);
            chkHigh.Checked = bool.Parse(values[3]);
            chkLow.Checked = bool.Parse(values[4]);
            // Setting SelectedItem to a value not in the list leaves the selection unchanged.
            // Setting the market fires its change handler, which reassigns the period.
            cboPeriod.SelectedItem = values[6];
            cboMarket.SelectedItem = values[5];
            // The two "from start" flags are optional, so a seven-field string still loads.
            if (values.Length < 9) { return; }
            chkHighStart.Checked = bool.Parse(values[7]);
            chkLowStart.Checked = bool.Parse(values[8]);
        }

        /// <summary>
        /// Copies the shared ScanItem flags into the boxes and sets the matching codes. A code
        /// stays at its previous value when its flag is off.
        /// </summary>
        private void SetCondition()
        {
            chkFut.Checked = ScanItem.FUT;
            if (chkFut.Checked)
                _fut = 1;
            chkOpt.Checked = ScanItem.OPT;
            if (chkOpt.Checked)
                _opt = 1;
            chkHigh.Checked = ScanItem.DH;
            if (chkHigh.Checked)
                _high = 0;
            chkLow.Checked = ScanItem.DL;
            if (chkLow.Checked)
                _low = 1;
            chkHighStart.Checked = ScanItem.DHS;
            if (chkHighStart.Checked)
                _highStart = 2;
            chkLowStart.Checked = ScanItem.DLS;
            if (chkLowStart.Checked)
                _lowStart = 3;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (_tbl != null)
            {
                // Detaches the table, stops the feed handler so GetFilterData no longer runs, then
                // persists the settings.
                _tbl.RemoveTableList(_tbl);
            }

            EventManager.Remove("UpdateLTDateTime", CommLiveScanner);
            Savecontrols();
            base.OnHandleDestroyed(e);
        }

        private void Savecontrols()
        {
            // Field order must match the indexes read in SetControls.
            Store.Insert("COMMLivescanner", chkHide.Checked + "," + chkFut.Checked + "," + chkOpt.Checked + "," + chkHigh.Checked + "," + chkLow.Checked + "," + cboMarket.SelectedItem + "," + cboPeriod.SelectedItem + "," + chkHighStart.Checked + "," + chkLowStart.Checked);
        }

        void tbl_PaintCell(PaintCellArgs e)
        {
            // Guards against paint requests for rows beyond the current hit list. The grid row
            // count can be stale between refreshes.
            if (_fData == null || _fData.Count <= 0 || e.Row >= _fData.Count) { return; }

            int row = _fData.Count - 1 - e.Row;
            e.Selected = _rowselection == row;

            _dData = _fData[row];

            if (_dData == null) { return; }
            string val = "";
            switch (e.ID)
            {
                case "APPTIME":
                    val = _dData.Dt;
                    break;
               
                case "SYMBOLNAME":
                    val = _dData.Symbol;
                    break;
                case "Exchange":
                    // A non-symbol item is an index. Its token is one more than its position in
                    // Index's name list, so Token - 1 gives the index name and from that its
                    // market.
                    if (_dData.IsSymbol) { val =Symbols.Symbols.MarketName(_dData.Token);  }
                    else
                    {
                        int tch = SIMap.IndexMarketID(Index.Name(_dData.Token - 1));
                        val = UC.GetMarketName(tch);
                    }
                    break;
                case "PRICE":
                     val = _dData.Price;
                    break;
                case "SYMBOL_CHANGEPC":
                    // Formatted to two decimals. A leading "-" gets the down colour, exactly
                    // "0.00" keeps the default colour, and anything else gets the up colour.
                    val = _dData.chgper.ToString("N2");
                    if (val.StartsWith("-"))
                    {
                        e.TextColor = TableDefaults.ChangeDownColor;
                    }
                    else if (val != "0.00")
                    {
                        e.TextColor = TableDefaults.ChangeUpColor;
                    }

                    break;
                case "SYMBOL_TOTVOL":
                  val = _dData.Volume;
                    // "NA" is shown as-is. Any other text is parsed and regrouped with thousand
                    // separators, and unparseable text becomes 0.
                    if (val != "NA")
                    {
                        long lvol; long.TryParse(val, out lvol);
                        val = lvol.ToString("N0");
                    }

                    break;
                case "SCANCONDITION":
                    // Throws if Scancod is outside 0 to 3.
                    val = _type[_dData.Scancod];
                    break;
                case "52WkHIGHLOWPRICE":
                    // Only the "from start" codes 2 and 3 fill this column. Contracts use the
                    // token lookup and indices use the name lookup, drawn in blue.
                    switch (_dData.Scancod)
                    {
                        case 2:
                            val = LiveScannerData.GetAllTimeHigh(_dData.Token);
                            e.TextColor = TableDefaults.ChangeUpColor;

                            if (!_dData.IsSymbol)
                            {
                                val = LiveScannerData.GetAllTimeHigh(_dData.Symbol);
                                e.TextColor = Color.Blue;

                            }
                            break;
                        case 3:
                            val = LiveScannerData.GetAllTimeLow(_dData.Token);
                            e.TextColor = TableDefaults.ChangeDownColor;
                            if (!_dData.IsSymbol)
                            {
                                val = LiveScannerData.GetAllTimeLow(_dData.Symbol);
                                e.TextColor = Color.Blue;

                            }
                            break;
                    }
                    break;
                case "52WkHIGHLOWDATE":
                    // The stored date is expected as yyyyMMdd and is shown as dd-MM-yyyy. A string
                    // of seven characters or fewer is shown as "0". Codes 0 and 1 leave the cell
                    // empty.
                    switch (_dData.Scancod)
                    {
                        case 2:
                            {
                                string str = LiveScannerData.GetAllTimeHighDate(_dData.Token);
                                if (str.Length > 7)
                                {
                                    string yr = str.Substring(0, 4);
                                    string mm = str.Substring(4, 2);
                                    string dd = str.Substring(6, 2);
                                    val = dd + "-" + mm + "-" + yr;
                                }
                                else
                                {
                                    val = "0";
                                }

                                e.TextColor = TableDefaults.ChangeUpColor;

                                // Indices replace the token-based value with the name-based
                                // lookup.
                                if (!_dData.IsSymbol)
                                {
                                    string str1 = LiveScannerData.GetAllTimeHighDate(_dData.Symbol);
                                    if (str1.Length > 7)
                                    {
                                        string yr = str1.Substring(0, 4);
                                        string mm = str1.Substring(4, 2);
                                        string dd = str1.Substring(6, 2);
                                        val = dd + "-" + mm + "-" + yr;
                                    }
                                    else
                                    {
                                        val = "0";
                                    }
                                    e.TextColor = Color.Blue;

                                }
                                break;
                            }
                        case 3:
                            {
                                string str1 = LiveScannerData.GetAllTimeLowDate(_dData.Token);

                                if (str1.Length > 7)
                                {
                                    string yr = str1.Substring(0, 4);
                                    string mm = str1.Substring(4, 2);
                                    string dd = str1.Substring(6, 2);
                                    val = dd + "-" + mm + "-" + yr;
                                }
                                else
                                {
                                    val = "0";
                                }
                                e.TextColor = TableDefaults.ChangeDownColor;
                                if (!_dData.IsSymbol)
                                {
                                    string str = LiveScannerData.GetAllTimeLowDate(_dData.Symbol);
                                    if (str.Length > 7)
                                    {
                                        string yr = str.Substring(0, 4);
                                        string mm = str.Substring(4, 2);
                                        string dd = str.Substring(6, 2);
                                        val = dd + "-" + mm + "-" + yr;
                                    }
                                    else
                                    {
                                        val = "0";
                                    }
                                    e.TextColor = Color.Blue;

                                }
                                break;
                            }
                    }


                    break;
            }
            // Symbol and condition text is coloured by scan code, and the theme decides the shade
            // for highs. This overrides any colour set above for these two columns.
            if (e.ID == "SYMBOLNAME" || e.ID == "SCANCONDITION")
            {
                switch (_dData.Scancod)
                {
                    case 0:
                        if (Themes.CurrentThemeId() == ThemeId.Light)
                        {
                            e.TextColor = Color.ForestGreen;

                        }
                        else
                        {
                            e.TextColor = Color.FromArgb(0, 220, 0);
                        }

                        break;
                    case 1:
                        e.TextColor = TableDefaults.ChangeDownColor;
                        break;
                    case 2:
                        if (Themes.CurrentThemeId() == ThemeId.Light)
                        {

                            e.TextColor = Color.DarkGreen;
                        }
                        else
                        {
                            e.TextColor = Color.LimeGreen;
                        }
                        break;
                    case 3:

                       
                         e.TextColor = TableDefaults.lblLowValColor;
                        
                        break;
                }
            }
            e.CellValue = val;
        }

        void tbl_DoubleClick(int rowIndex)
        {
            // Uses the same reversed mapping as selection, then passes the token to the context
            // menu's double-click action.
            if (rowIndex < 0 || _fData.Count <= rowIndex) { return; }
            int row = _fData.Count - 1 - rowIndex;
            _rowselection = row;
            var data = _fData[row];
            if (data == null) { return; }
            _cMenuSym.DoubleClickEvent(data.Token);
        }

        void InitEvent()
        {
            // Takes the login-level once-only setting before subscribing, so the first feed event
            // already sees it. Apply re-reads it.
            _firstsingleevent = LoginManager.IsSingleTimeeventLSScanner;
             EventManager.Add("UpdateLTDateTime", CommLiveScanner);
        }

        void chkHide_CheckedChanged(object sender, EventArgs e)
        {
            // Collapses or restores the row of filter check boxes.
            panel2.Height = chkHide.Checked ? 0 : 30;
        }

        void cboMarket_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selXch = cboMarket.SelectedIndex;
            _selXchName = cboMarket.SelectedItem.ToString();
            cboindices.Enabled = true;
          
            cboindices.Items.Clear();
            // Hits gathered for the old selection no longer apply, so the filter tokens are
            // cleared.
            _filterTokens.Clear();
            if (_selXch < UC.GetBrokerMktCount())
            {
                _mid = UC.GetBrokerMktID(_selXch);
                // Index lists are built only for markets the user is subscribed to. Otherwise
                // cboindices stays empty.
                if (UC.IsActiveMarket(_mid))
                {
                    Populatesectors();
                }

                // A real market defaults to the "Near" period.
                if (cboPeriod.Items.Count > 1) { cboPeriod.SelectedIndex = 1; }
                cboPeriod.Enabled = true;

            }
            else if (_selXch >= UC.GetBrokerMktCount())
            {
                // Watch-list mode lists saved watch lists instead of indices. The period is fixed
                // at "All" and disabled, because ProcessData and GetFilterData ignore it for watch
                // lists.
                string[] names = WList.GetWL();
                if (names.Length != 0)
                {
                    cboindices.Items.AddRange(names);
                    cboindices.SelectedIndex = 0;
                }
                if (cboPeriod.Items.Count > 0) { cboPeriod.SelectedIndex = 0; }
                cboPeriod.Enabled = false;
            }

        }

        /// <summary>
        /// Rebuilds cboindices for _mid. It offers "All Markets", main indices, "Underlying FnO
        /// Scrips", a separator line, then sorted sector indices. An entry is offered only when its
        /// token list exists and has no more than FeatureMaster.TotalSymbol tokens.
        /// </summary>
        private void Populatesectors()
        {
            cboindices.Items.Clear();
            var mainIndices = SIMap.Indices(_mid, "M");
            var sectorIndices = SIMap.Indices(_mid, "SR");
            List<int> temp = Symbols.Symbols.CashTokens(_mid);
            if (temp != null)
            {
                if (temp.Count <= FeatureMaster.TotalSymbol)
                {
                    cboindices.Items.Add("All Markets");
                }
            }

            if (mainIndices != null)
            {
                if (mainIndices.Length != 0)
                {
                    foreach (string t in mainIndices)
                    {

                        temp = SIMap.MappedTokensList(_mid, t);
                        if (temp != null)
                        {
                            if (temp.Count <= FeatureMaster.TotalSymbol)
                            {
                                cboindices.Items.Add(t);
                            }

                        }

                    }
                    // The F&O-underlyings entry is offered only when the market has main indices.
                    temp = Symbols.Symbols.CashInFO(_mid);
                    if (temp != null)
                        if (temp.Count <= FeatureMaster.TotalSymbol)
                        {
                            cboindices.Items.Add("Underlying FnO Scrips");
                        }
                }
            }

            if (sectorIndices != null)
            {
                if (sectorIndices.Length != 0)
                {
                    Array.Sort(sectorIndices);
                    // The separator goes in only when at least two entries come before it, so
                    // cboindices_SelectedIndexChanged can always step back over it to a real
                    // entry.
                    if (cboindices.Items.Count > 1)
                    {
                        cboindices.Items.Add("__________________________");
                    }
                    foreach (string t in sectorIndices)
                    {

                        temp = SIMap.MappedTokensList(_mid, t);
                        if (temp != null)
                        {
                            if (temp.Count <= FeatureMaster.TotalSymbol)
                            {
                                cboindices.Items.Add(t);
                            }

                        }

                    }
                }
            }

            if (cboindices.Items.Count > 0)
            {
                // Market 1 prefers "Underlying FnO Scrips", then "NIFTY 50". Market 2 picks
                // "SENSEX". Other markets take the first entry.
                switch (_mid)
                {
                    case 1:
                        cboindices.SelectedIndex = cboindices.Items.Contains("Underlying FnO Scrips") ? cboindices.Items.IndexOf("Underlying FnO Scrips") : cboindices.Items.IndexOf("NIFTY 50");
                        break;
                    case 2:
                        cboindices.SelectedIndex = cboindices.Items.IndexOf("SENSEX");
                        break;
                    default:
                        cboindices.SelectedIndex = 0;
                        break;
                }
            }
        }

        void cboPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new period invalidates the collected filter tokens. The period takes effect at the
            // next Apply.
            _filterTokens.Clear();
            _selPeriod = cboPeriod.SelectedIndex;
        }

        void btnApply_Click(object sender, EventArgs e)
        {
            // Turns each box into its scan code, or -1 to disable it. GetFilterData compares these
            // codes with each item's Scancod.
            if (chkFut.Checked)
                _fut = 1;
            else
                _fut = -1;
            if (chkOpt.Checked)
                _opt = 1;
            else
                _opt = -1;
            if (chkHigh.Checked)
                _high = 0;
            else
                _high = -1;
            if (chkLow.Checked)
                _low = 1;
            else
                _low = -1;
            if (chkHighStart.Checked)
                _highStart = 2;
            else
                _highStart = -1;
            if (chkLowStart.Checked)
                _lowStart = 3;
            else
                _lowStart = -1;
            // An unsubscribed market shows a message and returns before any flags or results
            // change, so the previous scan stays on screen.
            if (_selXch < UC.GetBrokerMktCount())
            {
                if (!UC.IsActiveMarket(UC.GetMarketID(_selXchName)))
                {
                    ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + _selXchName + " " + Strings.Strings.Get("XCH"));
                    return;
                }
                _mid = UC.GetBrokerMktID(_selXch);
            }
            else
                _mid = 0;

            // Saves the choices to the shared ScanItem flags, which SetCondition reads on the next
            // load.
            ScanItem.FUT = chkFut.Checked;
            ScanItem.OPT = chkOpt.Checked;
            ScanItem.DH = chkHigh.Checked;
            ScanItem.DL = chkLow.Checked;
            ScanItem.DHS = chkHighStart.Checked;
            ScanItem.DLS = chkLowStart.Checked;
            // Starts from an empty result and an empty once-only state, and re-reads the feed from
            // position 0.
            _rc = 0;
            _fData.Clear();
            _scanData.Clear();
            _scanDataIdx.Clear();

            _firstsingleevent = LoginManager.IsSingleTimeeventLSScanner;
            // ProcessData fills _wlTokens. Only when it succeeds is the selection remembered for
            // rollback, the once-only map seeded, and the feed scanned.
            if (ProcessData())
            {
                _oldselXch = _selXch;
                _oldselInd = _selInd;
                CheckSingleEvent();
                GetFilterData();

            }

        }

        /// <summary>
        /// Seeds once-only entries with all fields at -1. For a real market it seeds every future
        /// and option of each listed underlying. For a watch list it seeds each listed token. It
        /// also seeds every index name whose market ID equals _mid. Keys not seeded are never
        /// suppressed.
        /// </summary>
        void CheckSingleEvent()
        {
            try
            {
                // Nothing is seeded when the once-only setting is off. AddScanData and
                // CheckSingleEventToken are then not effective.
                if (!_firstsingleevent) { return; }
                _wlTokens.ForEach(t =>
                {
                    if (_mid > 0)
                    {
                        var fotokens = Symbols.Symbols.UnderlyingFutures(t);
                        // This return leaves only the lambda for the current underlying. That
                        // underlying's options are then skipped as well.
                        if (fotokens == null) { return; }
                        fotokens.ForEach(tk =>
                            {

                                var singleevent = new ScannerEvent(-1, -1, -1, -1);
                                // Dictionary.Add throws on a token seen twice, for example a
                                // contract reachable from two listed underlyings. The catch below
                                // then stops all remaining seeding.
                                _scanData.Add(tk, singleevent);
                            });


                        var optokens = Symbols.Symbols.UnderlyingOptions(t);
                        if (optokens != null)
                            optokens.ForEach(optk =>
                            {
                                var singleevent = new ScannerEvent(-1, -1, -1, -1);
                                _scanData.Add(optk, singleevent);
                            });
                    }
                    else
                    {
                        var singleevent = new ScannerEvent(-1, -1, -1, -1);
                     _scanData.Add(t, singleevent);
                       
                    }
                });
                Index.NameList().ToList().ForEach(idxname =>
                {
                    if (SIMap.IndexMarketID(idxname) == _mid)
                    {
                        var singleevent = new ScannerEvent(-1, -1, -1, -1);
                        _scanDataIdx.Add(idxname, singleevent);
                    }
                });
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }

        }

        void GetFilterData()
        {
            try
            {
               // With no token list there is nothing to match, so the table is redrawn from the
               // current _fData, which Apply has emptied.
               if (_wlTokens.Count == 0)
                {
                    TableRefresh();
                    return;
                }
               
                string indexName = "";
                var finalcount = ScanItem.CommodityCount();
                // Both t and _rc advance on every iteration, including those skipped by continue.
                // For example, with _rc at 40 and a count of 45, this call examines items 40 to 44
                // and leaves _rc at 45. If an exception occurs, _rc stays on the failing item.
                for (int t = _rc; t < finalcount; t++, _rc++)
                {
                    ScannedItems data = ScanItem.CommodityUpdatedData(t);
                    if (data != null)
                    {
                    	// Key used for the once-only check. It is the contract's own token, except
                    	// with a watch list that lists only its underlying, where it is the
                    	// underlying token.
                    	int ohlctoken = data.Token;
                        if (data.IsSymbol)
                        {
                            if (_isMyWatchSelected)
                            {
                                // In watch-list mode a contract passes when its own token is
                                // listed, or when its underlying token is listed.
                                if (!_wlTokens.Contains(data.Token))
                                {
                                    int.TryParse(Symbols.Symbols.UnderLyingToken(data.Token), out ohlctoken);
                                    if (!_wlTokens.Contains(ohlctoken)) { continue; }
                                }
                            }                            
                            else
                            {
                                // In market mode a contract passes only when its underlying token
                                // is one of the selected cash or index members.
                                int utoken;
                                int.TryParse(Symbols.Symbols.UnderLyingToken(data.Token), out utoken);
                                if (!_wlTokens.Contains(utoken)) { continue; }
                            }
                        }
                        else
                        {
                            
                            indexName = Index.Name(data.Token - 1);
                            // Index items pass only when the index belongs to market ID 3.
                            if (SIMap.IndexMarketID(indexName) != 3) { continue; }
                        }

                        string opType = Symbols.Symbols.OPType(data.Token);

                        // Tokens are recorded here, before the scan-code, type and period checks,
                        // so _filterTokens can hold tokens that produced no row.
                        if (!_filterTokens.Contains(data.Token))
                        {
                            _filterTokens.Add(data.Token);
                        }
                        // Items are kept only when the selected market or watch-list name does not
                        // start with "BSE" or "NSE".
                        if (!_selXchName.StartsWith("BSE") && !_selXchName.StartsWith("NSE"))
                        {
                            // Disabled codes are -1, so an item passes when its code equals one of
                            // the enabled codes.
                            if (data.Scancod == _high || data.Scancod == _low || data.Scancod == _highStart || data.Scancod == _lowStart)
                            {
                                // Op type "XX" routes the item through the futures branch, which
                                // needs Futures ticked. Any other op type goes through the options
                                // branch, which needs Options ticked.
                                if (opType == "XX" && _fut == 1)
                                {
                                    if (_firstsingleevent)
                                    {
                                        // The check runs before AddScanData. The first hit for a
                                        // key and code adds a row and marks it, and later hits for
                                        // the same pair are skipped.
                                        if (CheckSingleEventToken(ohlctoken, data.Scancod, indexName, data.IsSymbol)) { continue; }
                                    }
                                    if (_selPeriod == 0 || _isMyWatchSelected)
                                    {
                                        AddScanData(ohlctoken, data.Scancod, indexName, data.IsSymbol);
                                        _fData.Add(new ScannedItems(data.Dt, data.Symbol, data.Price, data.Volume, data.Scancod, data.Token, data.IsSymbol, 0, data.chgper));
                                    }
                                    else
                                    {
                                        if (_selPeriod > 0)
                                        {
                                            // For period 1 to 3, GetFOMth decides whether the
                                            // contract's expiry matches that period. Rows are
                                            // added only on a match.
                                            if (_fu.GetFOMth(data.Token, _selPeriod))
                                            {
                                                AddScanData(ohlctoken, data.Scancod, indexName, data.IsSymbol);

                                                _fData.Add(new ScannedItems(data.Dt, data.Symbol, data.Price, data.Volume, data.Scancod, data.Token, data.IsSymbol, 0, data.chgper));
                                            }
                                        }
                                    }
                                }
                                else if (opType != "XX" && _opt == 1)
                                {
                                    if (_firstsingleevent)
                                    {
                                        if (CheckSingleEventToken(ohlctoken, data.Scancod, indexName, data.IsSymbol)) { continue; }
                                    }
                                    if (_selPeriod == 0 || _isMyWatchSelected)
                                    {

                                        AddScanData(ohlctoken, data.Scancod, indexName, data.IsSymbol);

                                        _fData.Add(new ScannedItems(data.Dt, data.Symbol, data.Price, data.Volume, data.Scancod, data.Token, data.IsSymbol, 0, data.chgper));
                                    }
                                    else
                                    {
                                        if (_selPeriod > 0)
                                        {
                                            if (_fu.GetFOMth(data.Token, _selPeriod))
                                            {
                                                AddScanData(ohlctoken, data.Scancod, indexName, data.IsSymbol);
                                                _fData.Add(new ScannedItems(data.Dt, data.Symbol, data.Price, data.Volume, data.Scancod, data.Token, data.IsSymbol, 0, data.chgper));
                                            }
                                        }
                                    }
                                }

                            }
                        }

                    }
                }
                // Redraws once after the whole batch rather than per row.
                TableRefresh();

            }
            catch (Exception ex)
            {
                Logs.Write(ex,"Commodities Scanner");
            }
        }

        /// <summary>
        /// Returns true when the key's seeded entry already holds transcode in the field for that
        /// code, meaning the hit was shown earlier. Keys not seeded return false, so they are never
        /// suppressed.
        /// </summary>
        bool CheckSingleEventToken(int token, int transcode, String iname, bool isSymbol)
        {
            ScannerEvent singleevent;
            if (isSymbol)
            {
                if (!_scanData.TryGetValue(token, out singleevent))
                {
                    return false;
                }
            }
            else
            {
                if (!_scanDataIdx.TryGetValue(iname, out singleevent))
                {
                    return false;
                }
            }
           
            singleevent = isSymbol ? _scanData[token] : _scanDataIdx[iname];
            // For any code other than the four cases, res stays -2 and cannot equal a valid code.
            int res = -2;
            switch (transcode)
            {
                case (int) Scannercode.DH:
                    res = singleevent.DH;
                    break;
                case (int) Scannercode.DL:
                    res = singleevent.DL;
                    break;
                case (int) Scannercode.DHS:
                    res = singleevent.DHS; ;
                    break;
                case (int)Scannercode.DLS:
                    res = singleevent.DLS;
                    break;

            }
            return(res == transcode);
        }

        /// <summary>
        /// Marks transcode as shown for a seeded key, in the field that CheckSingleEventToken reads
        /// for the same code. Does nothing when the once-only setting is off or the key was not
        /// seeded.
        /// </summary>
        void AddScanData(int token, int transcode, String name, bool isSymbol)
        {
            if (!_firstsingleevent) { return; }
            ScannerEvent singleevent;
            if (isSymbol)
            {
                if (!_scanData.TryGetValue(token, out singleevent))
                {
                    return;
                }
            }
            else
            {
                if (!_scanDataIdx.TryGetValue(name, out singleevent))
                {
                    return;
                }

            }

            singleevent = isSymbol ? _scanData[token] : _scanDataIdx[name];
            switch (transcode)
            {
                case (int) Scannercode.DH:
                    singleevent.DH = (int) Scannercode.DH;
                    break;
                case (int)Scannercode.DL:
                    singleevent.DL = (int)Scannercode.DL;
                    break;
                case (int)Scannercode.DHS:
                    singleevent.DHS = (int)Scannercode.DHS; ;
                    break;
                case (int)Scannercode.DLS:
                    singleevent.DLS = (int)Scannercode.DLS;
                    break;
            }
        }

        /// <summary>
        /// Resolves the current selection into _wlTokens through LoadTokenList, and sets
        /// _isMyWatchSelected. It returns false when no list is available, the list is too large,
        /// or an exception is logged.
        /// </summary>
        bool ProcessData()
        {
            try
            {
                if (_wlTokens == null)
                { return false; }
                List<int> symbols;
                _isMyWatchSelected = false;
                if (_selXch < UC.GetBrokerMktCount())
                {

                    // "All Markets" is recognised only as the first entry, and maps to every cash
                    // token of the market.
                    if (_selInd == 0 && _selIndName == "All Markets")
                    {

                        symbols = Symbols.Symbols.CashTokens(_mid);
                        return LoadTokenList(symbols);
                    }
                    if (_selIndName == "Underlying FnO Scrips")
                    {
                        symbols = Symbols.Symbols.CashInFO(_mid);
                        return LoadTokenList(symbols);
                    }
                    
                    // Market 3 asks for the "Cash" mapping of the index. Other markets use the
                    // default mapping.
                    symbols = _mid == 3 ? SIMap.MappedTokensList(_mid, _selIndName, "Cash") : SIMap.MappedTokensList(_mid, _selIndName);
                    return LoadTokenList(symbols);
                }
                if (_selXch >= UC.GetBrokerMktCount())
                {
                    symbols = WList.GetWLItems(_selIndName);
                    _isMyWatchSelected = true;
                    return LoadTokenList(symbols);
                }
                return true;
            }
            catch (Exception e)
            {
                Logs.Write(e);
                return false;
            }
        }

        /// <summary>
        /// Replaces _wlTokens with t. Null, or more than FeatureMaster.TotalSymbol tokens, leaves
        /// the list empty and returns false.
        /// </summary>
        private bool LoadTokenList(List<int> t)
        {
            if (t == null )
            {
              
                _wlTokens.Clear();
                return false;
            }
            if (t.Count > FeatureMaster.TotalSymbol)
            {
                ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
                _wlTokens.Clear();
                // If the market has not changed since the last good Apply, the index combo reverts
                // to the earlier entry and Apply runs again. For example, switching to an index
                // above the limit falls back to the previous index.
                if (_selXch == _oldselXch)
                {
                    cboindices.SelectedIndex = _oldselInd;
                    btnApply_Click(null, null);
                }
                return false;
            }
            _wlTokens.Clear();
            foreach (int s in t)
            {
                _wlTokens.Add(s);
            }
            return true;

        }

        void TableRefresh()
        {

            // Feed events may arrive off the UI thread, so the grid update is marshalled. Only the
            // row count is set here, and cells are filled on demand by tbl_PaintCell.
            if (InvokeRequired) { Invoke(new MethodInvoker(delegate { _tbl.RowCount = _fData.Count; _tbl.InvalidateTable(); })); return; }

            _tbl.RowCount = _fData.Count;
            _tbl.InvalidateTable();
        }
        /// <summary>
        /// Appends each distinct token from the current hits to addtoWlTok, in hit order.
        /// </summary>
        void LoadUniqueSymbolList(List<int> addtoWlTok)
        {
            foreach (ScannedItems s in _fData)
            {
                if (!addtoWlTok.Contains(s.Token)) { addtoWlTok.Add(s.Token); }
            }
        }
        void btnAddToWatchlist_Click(object sender, EventArgs e)
        {
            if (_fData.Count <= 0)
            {
                ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
                return;
            }
            List<int> addtoWLTok = new List<int>();
            LoadUniqueSymbolList(addtoWLTok);
            SelectWatchListDialog wl = new SelectWatchListDialog(true);
            if (wl.ShowDialog() == DialogResult.OK)
            {
                
                    string lstName = wl.SelectedWLName;
                    if (lstName == "") { return; }
                    
                    // The dialog is given _filterTokens, the tokens collected by GetFilterData
                    // since the last selection change, together with the chosen list name.
                    SymbolsSelection dialog = new SymbolsSelection(_filterTokens, lstName);
                    dialog.ShowDialog();
                
            }
        }

        void cboindices_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selInd = cboindices.SelectedIndex;
            _selIndName = cboindices.SelectedItem.ToString();
            _filterTokens.Clear();
            // Choosing the separator line moves the selection to the entry above it, which fires
            // this handler again with a real index.
            if (_selIndName.StartsWith("____")) { cboindices.SelectedIndex = _selInd - 1; }
        }
    }
}
