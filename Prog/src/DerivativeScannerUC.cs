/*
 * Lists derivative contracts from a shared live scan feed when they report a new high or low,
 * narrowed to the chosen exchange list or watch list, to futures or options, and to an expiry
 * period. Construction builds the grid and the option token lists and hooks FoLiveScanner to the
 * "UpdateLTDateTime" event; OnLoad then picks a default market, restores the saved filter bar and
 * runs btnApply_Click. Apply turns the check boxes into scan codes, loads _wlTokens through
 * ProcessData and LoadTokenList, seeds single-event state and calls GetFilterData. GetFilterData
 * reads feed items from the position _rc onward, appends matches to _fData and refreshes the grid,
 * which tbl_PaintCell draws newest first. A token list must be loaded before any feed item is
 * read, and OnHandleDestroyed unhooks the feed, releases option subscriptions and saves the filter
 * bar.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AppLogs;
using Controls;
using Core;
using Core.Table;
using Data;
using ExData;
using Strings;
using Symbols;
using WL;

namespace Prog
{
	/// <summary>
	/// Panel listing derivative contracts whose live scan reports a new high or low, filtered by
	/// market, index, sector or watch list, by futures or options and by expiry.
	/// </summary>
	public class DerivativeScannerUC : WndFrame
	{
	    #region fields

	    /// <summary>
	    /// Symbol context menu used both as the grid's row menu and for double-click actions;
	    /// tbl_RowSelectionChanged keeps its selectedToken on the chosen contract.
	    /// </summary>
	    private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Matched scan results in arrival order. GetFilterData appends to it, btnApply_Click
        /// clears it, and the grid reads it in reverse so the newest item is on top.
        /// </summary>
        readonly List<ScannedItems> _fData = new List<ScannedItems>();
        /// <summary>
        /// Its GetFUT decides whether a contract belongs to the chosen Near, Next or Far period
        /// when the period is not All.
        /// </summary>
        readonly FunctionsUtil _fu = new FunctionsUtil();

        /// <summary>
        /// Single-event state keyed by contract token. CheckSingleEvent seeds it, AddScanData marks
        /// codes as reported, and CheckSingleEventToken reads it so that in single-event mode a
        /// contract is listed at most once per scan code.
        /// </summary>
        readonly Dictionary<int, ScannerEvent> _scanData = new Dictionary<int, ScannerEvent>();

        /// <summary>
        /// Each condition field holds its scan code when checked and -1 when not. _fut and _opt are
        /// 1 or -1.
        /// </summary>
        int _fut = -1;
        int _high = -1;
        int _low = -1;
        int _highStart = -1;
        int _lowStart = -1;
        int _opt = -1;
        /// <summary>
        /// Feed events counted by FoLiveScanner between filtering passes.
        /// </summary>
        private int _count;
	    /// <summary>
	    /// Single-event mode flag, copied from LoginManager.IsSingleTimeeventLSScanner at
	    /// construction and again on each Apply.
	    /// </summary>
	    private bool _firstsingleevent;
	    /// <summary>
	    /// Item of the row being painted; tbl_PaintCell sets it for every cell and reads its scan
	    /// code for the colour at the end.
	    /// </summary>
	    ScannedItems _dData;

	    /// <summary>
	    /// Options with FOMonth above 1, built in InitEvent and subscribed when the period is All.
	    /// </summary>
	    List<int> _optTokens;
        /// <summary>
        /// Options with FOMonth 2, subscribed when the period is Next.
        /// </summary>
        List<int> _nextOptTokens;
        /// <summary>
        /// Options with FOMonth above 2, subscribed when the period is Far.
        /// </summary>
        List<int> _farOptTokens;
        /// <summary>
        /// The list last passed to AddOnDemandFnOTokens. It is assigned one of the three lists
        /// above rather than a copy, and is released on each period change and when the handle is
        /// destroyed.
        /// </summary>
        List<int> _subscribedToks;
        /// <summary>
        /// Market id of the selected exchange, or 0 for a watch list. It picks the token source,
        /// the default index in Populatesectors and the seeding branch in CheckSingleEvent.
        /// </summary>
        int _mid;

        /// <summary>
        /// The exchange and index positions of the last list that loaded, kept so that
        /// LoadTokenList can step back from a list that is too large.
        /// </summary>
        int _oldselInd;
        int _oldselXch;

        /// <summary>
        /// Read position in the ScanItem feed; GetFilterData advances it and btnApply_Click resets
        /// it to 0.
        /// </summary>
        int _rc;
	    /// <summary>
	    /// Position and text of the chosen cboindices item; ProcessData picks the token source by
	    /// the text.
	    /// </summary>
	    int _selInd;
        int _selPeriod;
        string _selIndName = "";
        /// <summary>
        /// Position and text of the chosen cboMarket item. Positions below UC.GetBrokerMktCount()
        /// are exchanges, and the next position is the watch list.
        /// </summary>
        int _selXch;
        string _selXchName = "";
        /// <summary>
        /// The order matches cboPeriod: 0 All, 1 Near, 2 Next, 3 Far.
        /// </summary>
        readonly string[] _period =  { "All", "Near","Next","Far" };

        /// <summary>
        /// Indexed by scan code 0 to 3.
        /// </summary>
        readonly string[] _type = { "New High", "New Low", "New High from start","New Low from start" };
        /// <summary>
        /// Result grid, whose rows are drawn on demand by tbl_PaintCell from _fData.
        /// </summary>
        internal Table Tbl;
        TableManager _tm;

	    /// <summary>
	    /// Tokens of the current selection: contract tokens for a watch list, underlying tokens for
	    /// an exchange list. LoadTokenList clears and refills it, and GetFilterData reads nothing
	    /// while it is empty.
	    /// </summary>
	    readonly List<int> _wlTokens = new List<int>();
	    /// <summary>
	    /// Every token that passed the list filter in GetFilterData, gathered before the condition
	    /// test and cleared whenever a combo box selection changes.
	    /// </summary>
	    readonly List<int> _filterTokens = new List<int>();
	    /// <summary>
	    /// Passed to Tbl.FillLastColumn, which decides whether the last column stretches to the
	    /// grid width.
	    /// </summary>
	    private readonly bool _colfill;
	    /// <summary>
	    /// True when the loaded list is a watch list; ProcessData sets it before LoadTokenList,
	    /// which branches on it.
	    /// </summary>
	    private bool _isMyWatchSelected;
        /// <summary>
        /// Selected item as an index into _fData, not a grid row, so the highlight stays on the
        /// same item as new rows arrive.
        /// </summary>
        private int _rowselection;  
	    #endregion

        public DerivativeScannerUC(bool colfill)
        {
	        _colfill = colfill;
            InitializeComponent();

            // The futures checkbox starts checked and cannot be changed by the user.
            chkFut.Checked = true;
            chkFut.Enabled = false;
            ToolBarVisible = false;

            _optTokens = new List<int>();
            _nextOptTokens = new List<int>();
            _farOptTokens = new List<int>();
            _subscribedToks = new List<int>();

            // InitTable fills cboMarket and cboPeriod, which OnLoad later selects from. InitEvent
            // then starts feed delivery; events arriving before the first Apply do nothing,
            // because GetFilterData returns while _wlTokens is empty.
            InitTable();
            InitEvent();
        }
        private void InitTable()
        {
            // Options filtering is offered only for entitlement 8 and above.
            if (LoginManager.Entitlement < 8)
            {
                chkOpt.Visible = false;
            }

            // Markets are added in broker order, so combo position i maps to UC.GetBrokerMktID(i)
            // throughout the panel.
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
                cboMarket.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));

            foreach (string t in _period)
                cboPeriod.Items.Add(t);

            // The first argument of each column is the ID that tbl_PaintCell switches on, so a
            // column renamed here must be renamed there as well.
            var cols = new[]
            {
                new TableColumn("APPTIME", 70, 0, true, false), 
                new TableColumn("Exchange", 15, 1, true, false),
                new TableColumn("SYMBOLNAME", 150, 2, true, false), 
                new TableColumn("PRICE", 75, 3, true,TableDefaults.PriceLight,TableDefaults.PriceDark), 
                new TableColumn("SYMBOL_CHANGEPC", 60, 4, true, true),
                new TableColumn("SYMBOL_TOTVOL", 110, 5, true, true,TableDefaults.VolumeLight,TableDefaults.VolumeDark),
                new TableColumn("SCANCONDITION", 130, 6, true, false), 
                new TableColumn("52WkHIGHLOWPRICE", 60, 7, true,true), 
                new TableColumn("52WkHIGHLOWDATE", 60, 8, true,true), 
            };

            // The table manager is looked up by this class's name.
            _tm = TableManagers.Get(GetType().Name);
            Tbl = new Table(_tm, cols)
                {
                    IsDragDropEnable = true,
                };
            Tbl.AllowRowSelect = true;
            Tbl.FillLastColumn = _colfill;
            Tbl.PaintCell += tbl_PaintCell;
            Tbl.DoubleClick += tbl_DoubleClick;
            Tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            Tbl.Grid.GotFocus += tbl_gridfocus;
            Tbl.Grid.LostFocus += tbl_LostFocus;
            Tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            panel1.Controls.Add(Tbl.Grid);
            Tbl.Grid.Focus();
        }
        /// <summary>
        /// The row highlight is shown only while the grid has focus.
        /// </summary>
        private void tbl_LostFocus(object sender, EventArgs e)
        {
            Tbl.AllowRowSelect = false;
            Table.ClearSelection();
        }
	    private void tbl_gridfocus(object sender, EventArgs e)
	    {
            Tbl.AllowRowSelect = true;
            // _rowselection is a data index, so it is mapped back to a grid row with the reverse
            // formula used in painting. With 5 items and _rowselection 1, grid row 3 is selected.
            // A data index of 0, or an out-of-range row, falls back to grid row 0, the newest
            // item.
            var gridRow = _fData.Count - 1 - _rowselection;
            if (_rowselection > 0 && gridRow >= 0 && gridRow < Tbl.Grid.Rows.Count)
            {
                Tbl.Grid.Rows[gridRow].Selected=true;
            }
            else
            {
                if (Tbl.Grid.Rows.Count > 0)
                {
                    Tbl.Grid.Rows[0].Selected = true;
                }
            }
	    }
	    private void tbl_RowSelectionChanged(int rowIndex)
        {
            // The grid row becomes a data index as in tbl_PaintCell. The selected symbol is
            // broadcast, and "ScanAndChart1" is raised only when LiveScanner.fireIndexChange is
            // set.
            if (rowIndex < 0 || _fData.Count <= rowIndex) return;
            _rowselection = _fData.Count - 1 - rowIndex;
            var data1 = _fData[_rowselection];

            if (data1 == null)
                return;
            int token = data1.Token;
            // Both the menu and the table keep the token, and LastTokenSelected is set before the
            // events are raised.
            _cMenuSym.selectedToken = token;
            Tbl.selectedToken = token;
            if (rowIndex >= 0)
                Tbl.ClearSelection(Tbl);
            LoginManager.LastTokenSelected = token;
            EventManager.Invoke("SymbolChanged", token);
            if (LiveScanner.fireIndexChange)
                EventManager.Invoke("ScanAndChart1", token);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The default exchange position is used only if that many markets were added.
            if (cboMarket.Items.Count > LoginManager.SetDefaultExchangeID)
            {
                cboMarket.SelectedIndex = LoginManager.SetDefaultExchangeID;
            }
	        // "Watch List" is appended after the default market is chosen, so exchange indexes
	        // keep matching UC.GetBrokerMktID positions.
	        cboMarket.Items.Add("Watch List");
            // Exchanges start on Near, position 1 of cboPeriod.
            if (cboPeriod.Items.Count >= 2)
                cboPeriod.SelectedIndex = 1;
            // SetCondition loads the ScanItem flags first, then SetControls overrides them with
            // the saved filter bar when one exists, and btnApply_Click applies the result and runs
            // the first scan. Setting cboMarket.SelectedIndex above has already raised
            // cboMarket_SelectedIndexChanged, which filled cboindices.
            SetCondition();
            SetControls();
            btnApply_Click(null,null);
	        Logs.WriteFeatureCount("LIVESCANNERFO");
	        Tbl.Grid.Focus();
        }
        private void SetControls()
        {
            // Reads the record written by Savecontrols under the same key.
            string savedValues = Store.Get("DerivativeFOLivescanner");
            if (string.IsNullOrEmpty(savedValues)) return;
            string[] values = savedValues.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            // Values are stored as ten comma-separated fields in the order Savecontrols writes
            // them; a shorter record is ignored. The futures and options fields (1 and 2) are not
            // restored, and options stay off.
            if (values.Length < 10) return;
	        // Fields 0, 3, 4, 8 and 9 hold the True or False text that Savecontrols writes from
	        // the check boxes, which is the form bool.Parse reads.
	        chkHide.Checked = bool.Parse(values[0]);
            chkOpt.Checked = false;
            chkHigh.Checked = bool.Parse(values[3]);
            chkLow.Checked = bool.Parse(values[4]);
            // Setting the period raises cboPeriod_SelectedIndexChanged, which updates _selPeriod.
            cboPeriod.SelectedItem = values[7];
            // The market is set before the index because selecting a market rebuilds cboindices.
            cboMarket.SelectedItem = values[5];
            if (cboindices.Items.Contains(values[6]))
                cboindices.SelectedItem = values[6];
            chkHighStart.Checked = bool.Parse(values[8]);
            chkLowStart.Checked = bool.Parse(values[9]);
        }

        /// <summary>
        /// Copies the static ScanItem flags into the check boxes and condition fields. Fields are
        /// only set to their codes here and never reset to -1; btnApply_Click recomputes all of
        /// them before any scan uses them.
        /// </summary>
        void SetCondition()
        {
            chkFut.Checked = ScanItem.FUT;
            if(chkFut.Checked) _fut = 1;

            // Options is forced off whatever ScanItem.OPT holds, so _opt keeps -1 here.
            chkOpt.Checked = false;
            if (chkOpt.Checked) _opt = 1;

	        chkHigh.Checked = ScanItem.DH;
	        if(chkHigh.Checked) _high = 0;

	        chkLow.Checked = ScanItem.DL;
	        if(chkLow.Checked) _low = 1;

	        chkHighStart.Checked = ScanItem.DHS;
	        if (chkHighStart.Checked) _highStart = 2;

	        chkLowStart.Checked = ScanItem.DLS;
	        if (chkLowStart.Checked) _lowStart = 3;
        }

	    /// <summary>
	    /// Releases the feed handler and option subscriptions and saves the filter bar before the
	    /// handle goes.
	    /// </summary>
	    protected override void OnHandleDestroyed(EventArgs e)
        {
            if(Tbl!=null) Tbl.RemoveTableList(Tbl);
            // The handler is removed first so the feed stops calling into a panel whose handle is
            // going away.
            EventManager.Remove("UpdateLTDateTime", FoLiveScanner);
	        BList.RemoveTradeFnOToken(_subscribedToks);
            Savecontrols();
            base.OnHandleDestroyed(e);
        }

        void InitEvent()
        {
            // _optTokens is reassigned last because the next and far lists are filtered from the
            // full segment list first. Options with FOMonth 1 are in none of the three lists.
            _optTokens = Symbols.Symbols.SegmentTokens(2);
            _nextOptTokens = _optTokens.Where(t => Symbols.Symbols.OPType(t)!="XX" && Symbols.Symbols.FOMonth(t) == 2).ToList();
            _farOptTokens = _optTokens.Where(t => Symbols.Symbols.OPType(t) != "XX" && Symbols.Symbols.FOMonth(t) > 2).ToList();
            _optTokens = _optTokens.Where(t => Symbols.Symbols.OPType(t) != "XX" && Symbols.Symbols.FOMonth(t) > 1).ToList();

	        _firstsingleevent = LoginManager.IsSingleTimeeventLSScanner;
            // From here every "UpdateLTDateTime" event reaches FoLiveScanner.
            EventManager.Add("UpdateLTDateTime", FoLiveScanner);
        }

        /// <summary>
        /// Writes ten comma-separated fields in the order SetControls reads them by position: 0
        /// Hide, 1 Futures, 2 Options, 3 High, 4 Low, 5 market, 6 index, 7 period, 8 High from
        /// start, 9 Low from start. A null combo selection writes an empty field, which the split
        /// in SetControls drops, leaving fewer than ten fields and so an ignored record.
        /// </summary>
        void Savecontrols()
        {
             Store.Insert("DerivativeFOLivescanner", chkHide.Checked + "," + chkFut.Checked + "," + chkOpt.Checked + "," + chkHigh.Checked + "," + chkLow.Checked
                 +"," + cboMarket.SelectedItem + "," + cboindices.SelectedItem + "," + cboPeriod.SelectedItem + "," +chkHighStart.Checked + "," + chkLowStart.Checked);
        }

        void FoLiveScanner(object obj)
        {
			// Filtering runs only once _count has reached 3, so most feed events are just counted.
			// GetFilterData changes _fData and the grid, so it is marshalled onto the UI thread.
			if(_count == 3)
			{
				// Invoke blocks the feed thread until the pass on the UI thread has finished.
				if (InvokeRequired)
				Invoke(new MethodInvoker(delegate() 
				{
					GetFilterData();
					_count= 0;
				}));
				else
				GetFilterData();
			}
			else
				_count++;
        }
        private void tbl_PaintCell(PaintCellArgs e)
        {
            // An empty list, or a row beyond the end of _fData, paints nothing.
            if (_fData == null || _fData.Count <= 0 || e.Row >= _fData.Count) return;
            // Rows are shown newest first, so grid row r maps to _fData[Count - 1 - r]. With 5
            // items, row 0 shows _fData[4] and row 4 shows _fData[0]. Selection and double-click
            // use the same mapping.
            var rindex = _fData.Count - 1 - e.Row;
            _dData = _fData[rindex];

            // The highlight follows the stored data index rather than the grid's own selection, so
            // it stays with the same item when new rows push it down.
            e.Selected = _rowselection == rindex;

            if (_dData == null)
                return;
            string value = "";
            // A symbol type starting with "I" keeps its name blue, and the scan-code colour at the
            // end is skipped for it.
            string sType = Symbols.Symbols.SType(_dData.Token);
            switch (e.ID)
            {
                case "APPTIME":
                    value = _dData.Dt;
                    break;
                case "SYMBOLNAME":
                    if(sType.StartsWith("I"))
                    {
                        value = _dData.Symbol;
                        e.TextColor = Color.Blue;
                    }
                    else
                        value = _dData.Symbol;
                    break;
                case "Exchange":
                    value = Symbol.Value(_dData.Token,e.ID);
                    break;
                case "PRICE":
                    value = _dData.Price;
                    break;
                case "SYMBOL_CHANGEPC":
                    // For example, 1.5 shows "1.50" in the up colour, a negative value shows the
                    // down colour, and exactly "0.00" keeps the default colour.
                    value = _dData.chgper.ToString("N2");
                    if (value.StartsWith("-"))
                        e.TextColor = TableDefaults.ChangeDownColor;
                    else if (value != "0.00")
                        e.TextColor = TableDefaults.ChangeUpColor;
                    break;
                case "SYMBOL_TOTVOL":
                    value = _dData.Volume;
                    // "NA" is shown as it is. Any other value that fails to parse shows 0.
                    if (value != "NA")
                    {
                        long vol;
                        Int64.TryParse(value,out vol);
                        // N0 adds the current culture's group separators and no decimals.
                        value = vol.ToString("N0");
                    }
                    break;
                case "SCANCONDITION":
                    // Scancod must be 0 to 3 to index _type.
                    value = _type[_dData.Scancod];
                    break;
                case "52WkHIGHLOWPRICE":
                    // The all-time high and low columns are filled only for codes 2 and 3. When
                    // IsSymbol is false, the value is looked up by symbol name and shown in blue.
                    switch (_dData.Scancod)
                    {
                        case 2:
                            value = LiveScannerData.GetAllTimeHigh(_dData.Token);
                            e.TextColor = TableDefaults.ChangeUpColor;
                            if(!_dData.IsSymbol)
                            {
                                value = LiveScannerData.GetAllTimeHigh(_dData.Symbol);
                                e.TextColor = Color.Blue;
                            } 
                            break;
                        case 3:
                            value = LiveScannerData.GetAllTimeLow(_dData.Token);
                            e.TextColor = TableDefaults.ChangeDownColor;
                            if (!_dData.IsSymbol)
                            {
                                value = LiveScannerData.GetAllTimeLow(_dData.Symbol);
                                e.TextColor = Color.Blue;
                            } 
                            break;
                    }
                    break;
                case "52WkHIGHLOWDATE":
                    switch (_dData.Scancod)
                    {
                        case 2:
                            string allTimeHigh = LiveScannerData.GetAllTimeHighDate(_dData.Token);
                            // Dates arrive as yyyyMMdd and are shown as dd-MM-yyyy. Strings of 7
                            // characters or fewer show "0".
                            if (allTimeHigh.Length > 7)
                            {
                                // Only the first eight characters are used; anything longer is
                                // ignored.
                                var year = allTimeHigh.Substring(0, 4);
                                var month = allTimeHigh.Substring(4, 2);
                                var date = allTimeHigh.Substring(6, 2);
                                value = date + "-" + month + "-" + year;
                            }
                            else
                                value = "0";
                            e.TextColor = TableDefaults.ChangeUpColor;
                            // For items that are not symbols, the date looked up by name replaces
                            // the one looked up by token and gets its own length check.
                            if (!_dData.IsSymbol)
                            {
                                string allTimeHigh1 = LiveScannerData.GetAllTimeHighDate(_dData.Symbol);
                                if (allTimeHigh1.Length > 7)
                                {
                                    var year = allTimeHigh1.Substring(0, 4);
                                    var month = allTimeHigh1.Substring(4, 2);
                                    var date = allTimeHigh1.Substring(6, 2);
                                    value = date + "-" + month + "-" + year;
                                }
                                else
                                    value = "0";
                                e.TextColor =Color.Blue;
                            }
                            break;
                        case 3:
                            string allTimeLow = LiveScannerData.GetAllTimeLowDate(_dData.Token);
                            if (allTimeLow.Length > 7)
                            {
                                var year = allTimeLow.Substring(0, 4);
                                var month = allTimeLow.Substring(4, 2);
                                var date = allTimeLow.Substring(6, 2);
                                value = date + "-" + month + "-" + year;
                            }
                            else
                                value = "0";
                            e.TextColor = TableDefaults.ChangeDownColor;
                            if (!_dData.IsSymbol)
                            {
                                string allTimeLow1 = LiveScannerData.GetAllTimeLowDate(_dData.Symbol);
                                if (allTimeLow1.Length > 7)
                                {
                                    var year = allTimeLow1.Substring(0, 4);
                                    var month = allTimeLow1.Substring(4, 2);
                                    var date = allTimeLow1.Substring(6, 2);
                                    value = date + "-" + month + "-" + year;
                                }
                                else
                                    value = "0";
                                e.TextColor = Color.Blue;
                            }
                            break;
                    }
                    break;
            }

            // The scan code colour overrides earlier colours for the condition column and for
            // non-index names. Theme 1 uses darker greens.
            if ((e.ID=="SYMBOLNAME" && !sType.StartsWith("I"))|| e.ID == "SCANCONDITION")
            {
                switch (_dData.Scancod)
            {
                case 0:
                    if(Themes.CurrentThemeId() == ThemeId.Light)
                     e.TextColor = Color.ForestGreen;
                    else
                     e.TextColor = e.TextColor = Color.FromArgb(0, 220, 0);
                    break;
                case 1:
                        e.TextColor = TableDefaults.ChangeDownColor;
                    break;
                case 2:
                    if (Themes.CurrentThemeId() == ThemeId.Light)
                        e.TextColor = Color.DarkGreen;
                    else
                        e.TextColor = Color.LimeGreen;
                    break;
                case 3:
                         // Code 3 uses the low-value label colour, which keeps it apart from code
                         // 1's down colour.
                         e.TextColor = TableDefaults.lblLowValColor;
                    break;
            }
            }
            // The value is set after all colours are decided.
            e.CellValue = value; 
        }

        /// <summary>
        /// Maps the grid row to a data index as row selection does, moves the highlight there, and
        /// hands the token to the context menu's double-click action.
        /// </summary>
        void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _fData.Count <= rowIndex) return;
            _rowselection = _fData.Count - 1 - rowIndex;
            var data1 = _fData[_rowselection];

            if (data1 == null)
                return;
            _cMenuSym.DoubleClickEvent(data1.Token);
        }

        /// <summary>
        /// Collects each distinct token in _fData, asks for a target watch list, and opens
        /// SymbolsSelection with those tokens for that list.
        /// </summary>
        void btnAddToWatchlist_Click(object sender, EventArgs e)
        {
            var addtoWlTok = new List<int>();
            LoadUniqueSymbolList(addtoWlTok);
            // With no results there is nothing to add, so only a message is shown.
            if (addtoWlTok.Count <= 0 || _fData.Count<=0)
            {
                ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
                return;
            }
            var form = new SelectWatchListDialog(true);
            if (form.ShowDialog() == DialogResult.OK)
            {
                string name = form.SelectedWLName;
                // An empty name cancels the add.
                if (name == "") return;
                var symSelection = new SymbolsSelection(addtoWlTok,name);
                symSelection.ShowDialog();
            }
        }

        /// <summary>
        /// Each token is added once, in the order first found.
        /// </summary>
        void LoadUniqueSymbolList(List<int> addtoWlTok)
        {
            foreach (ScannedItems item in _fData)
            {
                if (!(addtoWlTok.Contains(item.Token)))
                    addtoWlTok.Add(item.Token);
            }
        }

        void btnApply_Click(object sender, EventArgs e)
        {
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
            _highStart = chkHighStart.Checked ? 2 : -1;
            _lowStart = chkLowStart.Checked ? 3 : -1;

            // A selected exchange must be active. The watch list uses market id 0.
            if (_selXch < UC.GetBrokerMktCount())
            {
                // _selXchName is the display name, so GetMarketID maps it back to a market id for
                // the active check.
                if (!UC.IsActiveMarket(UC.GetMarketID(_selXchName)))
                {
                    ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + _selXchName+ " "+Strings.Strings.Get("XCH"));
                    return;
                }
                // _mid is set from the broker position, as cboMarket_SelectedIndexChanged does.
                _mid = UC.GetBrokerMktID(_selXch);
            }
            else
            {
                _mid = 0;
            }
            // Conditions are kept in ScanItem so that SetCondition restores them the next time the
            // panel opens.
            ScanItem.FUT = chkFut.Checked;
            ScanItem.OPT = chkOpt.Checked;
            ScanItem.DH = chkHigh.Checked;
	        ScanItem.DL = chkLow.Checked;
	        ScanItem.DHS = chkHighStart.Checked;
	        ScanItem.DLS = chkLowStart.Checked;
            // The option subscription follows the current Options box and period.
            cboPeriod_SelectedIndexChanged(null, null);

            // Results and single-event state are reset so the whole feed is scanned again under
            // the new filters.
            _rc = 0;
            _fData.Clear();
	        _scanData.Clear();
	        _firstsingleevent = LoginManager.IsSingleTimeeventLSScanner;
            // ProcessData fills _wlTokens. When it fails, the results stay empty and _rc stays 0;
            // if LoadTokenList reselected the previous index, its nested Apply has already
            // scanned, so this call skips the scan.
            if (ProcessData())
            {
                // Remembered so LoadTokenList can return to this selection when a later list is
                // too large.
                _oldselXch = _selXch;
                _oldselInd = _selInd;
		        // Seeding must follow the list load, since CheckSingleEvent reads _wlTokens and
		        // _mid.
		        CheckSingleEvent();
                GetFilterData();
            }

     
        }

	    /// <summary>
	    /// Seeds _scanData with one entry per contract, with every field set to -1. AddScanData
	    /// sets a field to its scan code when the contract is first reported, and
	    /// CheckSingleEventToken then sees the match. Does nothing unless single-event mode is on.
	    /// </summary>
	    void CheckSingleEvent()
	    {
            try
            {
                if (!_firstsingleevent) return;
                _wlTokens.ForEach(t =>
                {
                    // For an exchange list the tokens are underlyings, so entries are made for
                    // their futures and options. A null list returns from the lambda for this
                    // token only, which also skips its options; the next token is still handled.
                    if (_mid > 0)
                    {
                        var xx = Symbols.Symbols.UnderlyingFutures(t);
                        if (xx == null) return;
                        xx.ForEach(tk =>
                        {
                            var data = new ScannerEvent(-1, -1, -1, -1);
                            // Dictionary.Add throws on a token already present, which ends the
                            // whole seeding pass in the catch below and leaves later tokens
                            // unseeded.
                            _scanData.Add(tk, data);
                        });
                        var yy = Symbols.Symbols.UnderlyingOptions(t);
                        if (yy == null) return;
                        yy.ForEach(optk =>
                        {
                            var data = new ScannerEvent(-1, -1, -1, -1);
                            _scanData.Add(optk, data);
                        });

                    }
                    else
                    {
                        // A watch list (_mid 0) holds the contracts themselves.
                        var data = new ScannerEvent(-1, -1, -1, -1);
                        _scanData.Add(t, data);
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
                // Nothing is read until a token list is loaded, and _rc keeps its position
                // meanwhile.
                if (_wlTokens == null || _wlTokens.Count <= 0) return;
				// The count is read once, so items added during the pass wait for the next call.
				int fc = ScanItem.FoCount();
				// _rc is the read position in the ScanItem feed and advances with i, so each call
				// handles only items added since the last one. btnApply_Click resets it to 0 to
				// rescan the whole feed under new filters. If an item throws, _rc stays on that
				// item and the next call starts there again.
				for (int i = _rc; i < fc; i++, _rc++)
				{
					var data = ScanItem.FoUpdatedData(i);
					int token = data.Token;

					// In single-event mode only contracts seeded by CheckSingleEvent pass.
					// Otherwise a watch list accepts a contract listed itself or through its
					// underlying, and an exchange list accepts only contracts whose underlying is
					// listed.
					if (_firstsingleevent)
					{
						if(!_scanData.ContainsKey(token)) continue;
					}
					else
					{
                        if (_isMyWatchSelected)
                        {
                            if (!_wlTokens.Contains(data.Token))
                            {
                                int ultoken;
                                // A failed parse leaves ultoken at 0, which matches only if 0 is
                                // in the list.
                                int.TryParse(Symbols.Symbols.UnderLyingToken(data.Token),out ultoken);
                                if (!_wlTokens.Contains(ultoken)) continue; 
                            }
                        }
                        else
                        {
                           int ultoken;
                            int.TryParse(Symbols.Symbols.UnderLyingToken(data.Token),out ultoken);
                            if (!_wlTokens.Contains(ultoken)) continue;   
                        }
                        
					}
                    // Recorded after the list filter and before the condition test, once per
                    // token.
                    if(!_filterTokens.Contains(data.Token)) _filterTokens.Add(data.Token);

					string tType = Symbols.Symbols.OPType(data.Token);

					// Scan codes are 0 new high, 1 new low, 2 high from start and 3 low from
					// start, matching _type. An unchecked condition holds -1, which no code
					// equals, so that code is filtered out.
					if(data.Scancod == _high || data.Scancod == _low || data.Scancod == _highStart || data.Scancod == _lowStart)
					{
						// An OPType of "XX" marks a future; any other value is an option.
						if (tType == "XX" && _fut == 1)
						{
							// In single-event mode a contract already reported for this code is
							// skipped, so it appears once per condition.
							if(_firstsingleevent && CheckSingleEventToken(token, data.Scancod)) continue;
							// Period 0 (All) and watch lists take every expiry. Otherwise GetFUT
							// decides whether the contract belongs to the chosen Near, Next or Far
							// month.
							if (_selPeriod == 0 || _isMyWatchSelected)
							{
								// AddScanData marks the code before the row is added, so in
								// single-event mode a later report of the same code for this
								// contract is skipped by CheckSingleEventToken.
								AddScanData(token, data.Scancod);
								_fData.Add(new ScannedItems(data.Dt, data.Symbol, data.Price, data.Volume, data.Scancod, data.Token, data.IsSymbol, 0.00, data.chgper));
							}
							else if (_selPeriod > 0 && _fu.GetFUT(data.Token, _selPeriod))
							{
								AddScanData(token, data.Scancod);
								_fData.Add(new ScannedItems(data.Dt, data.Symbol, data.Price, data.Volume, data.Scancod, data.Token, data.IsSymbol, 0.00, data.chgper));
							}
						}
						else if (tType != "XX" && _opt == 1)
						{
							if(_firstsingleevent && CheckSingleEventToken(token, data.Scancod)) continue;
							if (_selPeriod == 0 || _isMyWatchSelected)
							{
								AddScanData(token, data.Scancod);
								_fData.Add(new ScannedItems(data.Dt, data.Symbol, data.Price, data.Volume, data.Scancod, data.Token, data.IsSymbol, 0.00, data.chgper));
							}
							else if (_selPeriod > 0 && _fu.GetFUT(data.Token, _selPeriod))
							{
								AddScanData(token, data.Scancod);
								_fData.Add(new ScannedItems(data.Dt, data.Symbol, data.Price, data.Volume, data.Scancod, data.Token, data.IsSymbol, 0.00, data.chgper));
							}
						}

					}
				}
				// The grid refresh always runs on the UI thread, whichever thread ran the pass.
				if (InvokeRequired)
				Invoke(new MethodInvoker(delegate() { TableRefresh(); }));
				else
				TableRefresh();
			}
			catch(Exception ex)
			{
				Logs.Write(ex,"Derivative Scanner");
			}
		}

		/// <summary>
		/// True when the contract's field for this code already equals the code, meaning it was
		/// reported before. Unseeded tokens and codes outside 0 to 3 give false.
		/// </summary>
		bool CheckSingleEventToken(int token, int transcode)
		{
            ScannerEvent value;

		    if (!_scanData.TryGetValue(token, out value)) return false;

		    int dir = -2;

		    switch (transcode)
		    {
		        case 0:
		            dir = value.DH;
		            break;
		        case 1:
		            dir = value.DL;
		            break;
		        case 2:
                    dir = value.DHS;
		            break;
                case 3:
                    dir = value.DLS;
		            break;
		        default:
		            break;
		    }
		    return dir == transcode;
		}
		/// <summary>
		/// Marks the token as reported for this code. Does nothing outside single-event mode or for
		/// unseeded tokens.
		/// </summary>
		void AddScanData(int token, int transcode)
		{
			if (!_firstsingleevent)
				return;
            ScannerEvent value;

            if (!_scanData.TryGetValue(token, out value)) return;

			switch (transcode)
			{
				case 0:
					value.DH = 0;
					break;
				case 1:
					value.DL = 1;
					break;
                case 2:
                    value.DHS = 2;
                    break;
                case 3:
                    value.DLS = 3;
                    break;
			}

		}

        bool ProcessData() 
        {
            try
            {
                if (_wlTokens == null) return false;
	            // Reset first so that a list counts as an exchange list unless the watch-list
	            // branch below sets this.
	            _isMyWatchSelected = false;
	            List<int> symbolTokens;
                if (_selXch < UC.GetBrokerMktCount())
                {
                    // "All Markets" is used only when it is the first index item.
                    if(_selInd == 0 && _selIndName == "All Markets")
                    {
                        // For "All Markets" the exchange's cash tokens are loaded.
                        symbolTokens = Symbols.Symbols.CashTokens(_mid);
                        return LoadTokenList(symbolTokens);
                    }
                    if (_selIndName == "Underlying FnO Scrips")
                    {
                        // Underlyings that have futures and options in this market.
                        symbolTokens = Symbols.Symbols.CashInFO(_mid);
                        return LoadTokenList(symbolTokens);
                    } 
                    // Any other name is looked up as a mapped index or sector list.
                    symbolTokens = SIMap.MappedTokensList(_mid, _selIndName);
                    return LoadTokenList(symbolTokens);
                }
                else if (_selXch >= UC.GetBrokerMktCount())
                {
                    symbolTokens = WList.GetWLItems(_selIndName);
                    // Set before LoadTokenList, which keeps watch-list tokens as they are only
                    // when this is true.
                    _isMyWatchSelected = true;
                    return LoadTokenList(symbolTokens);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
                return false;
            }
        	return true;
        }

        bool LoadTokenList(List<int> t)
        {
            // A null list empties _wlTokens, so GetFilterData reads nothing until a later load
            // succeeds.
            if (t == null)
            {
	            _wlTokens.Clear();
                return false;
            }
            // Lists larger than FeatureMaster.TotalSymbol are refused. On the same exchange the
            // previous index is reselected and Apply runs again, which reloads that list.
            if (t.Count > FeatureMaster.TotalSymbol)
            {
                ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
	            _wlTokens.Clear();
                if (_selXch == _oldselXch)
                {
                    cboindices.SelectedIndex = _oldselInd;
                    // The nested Apply runs with the previous index, whose list loaded before, and
                    // repeats the whole scan under it.
                    btnApply_Click(null, null);
                }
                return false;
            }

	        _wlTokens.Clear();
            // Watch-list tokens are kept as they are, only deduplicated.
            if (_isMyWatchSelected)
            {
	            foreach(var tk in t)
	            if(!_wlTokens.Contains(tk))_wlTokens.Add(tk);
            }
            else
            {
                // Exchange lists are reduced to underlyings: a token whose Series is "XX" is
                // replaced by its underlying token, and duplicates are dropped. GetFilterData
                // compares underlyings for these lists.
                foreach (var derTk in t.Select(i => Symbols.Symbols.Series(i) == "XX" ? int.Parse(Symbols.Symbols.UnderLyingToken(i)) : i).Where(derTk => !_wlTokens.Contains(derTk)))
                {
                    _wlTokens.Add(derTk);
                }

            }

            return true;
        }

        void cboindices_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selInd = cboindices.SelectedIndex;
            // Any change of index clears _filterTokens; the new list is read only on the next
            // Apply.
            _selIndName = cboindices.SelectedItem.ToString();
	        _filterTokens.Clear();
            // Separator rows start with underscores. Selecting one moves to the item above, which
            // raises this handler again.
            if(_selIndName.StartsWith("____"))
                cboindices.SelectedIndex = _selInd - 1;
        }

        void cboMarket_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selXch = cboMarket.SelectedIndex;
            _selXchName = cboMarket.SelectedItem.ToString();
            cboindices.Enabled = true;
            // Items are cleared before the new list is built, so no index of the previous market
            // stays selectable.
            cboindices.Items.Clear();
	        _filterTokens.Clear();
            // Indexes below the broker market count are exchanges. The last item, "Watch List",
            // comes after them.
            if (_selXch < UC.GetBrokerMktCount())
            {
                _mid = UC.GetBrokerMktID(_selXch);
                // An inactive market leaves cboindices empty.
                if (UC.IsActiveMarket(_mid))
                    Populatesectors();
                // Exchanges default to Near and may change the period.
                if (cboPeriod.Items.Count > 1)
                    cboPeriod.SelectedIndex = 1;
                cboPeriod.Enabled = true;
            }
            else if (_selXch >= UC.GetBrokerMktCount())
            {
                // Watch list names fill cboindices, and the first one is selected when any exist.
                var wl = WList.GetWL();
                if (wl.Length > 0)
                {
                    cboindices.Items.AddRange(wl);
                    cboindices.SelectedIndex = 0;
                }

                if (cboPeriod.Items.Count > 0)
                {
                    cboPeriod.SelectedIndex = 0;
                    // Setting SelectedIndex to the value it already has raises no
                    // SelectedIndexChanged, so the handler is called directly to refresh the
                    // option subscription. Watch lists ignore expiry, so the period is fixed at
                    // All and disabled.
                    cboPeriod_SelectedIndexChanged(null, null);
                }
                cboPeriod.Enabled = false;
            }
        }

        void Populatesectors()
        {
            cboindices.Items.Clear();
            // Two groups are fetched: "M" names go first, and "SR" names follow after a separator
            // in sorted order.
            var mindices = SIMap.Indices(_mid, "M");
            var sindices = SIMap.Indices(_mid, "SR");
            if (mindices != null && mindices.Length > 0)
            {
                // Every candidate list is fetched here only to count it, so each offered name is
                // one that LoadTokenList will accept.
                var tkns = Symbols.Symbols.CashTokens(_mid);
                // Only lists within FeatureMaster.TotalSymbol are offered, matching the check in
                // LoadTokenList.
                if (tkns != null && tkns.Count <= FeatureMaster.TotalSymbol)
                    cboindices.Items.Add("All Markets");

                foreach (string index in mindices)
                {
                    tkns = SIMap.MappedTokensList(_mid, index);
                    if (tkns == null || tkns.Count > FeatureMaster.TotalSymbol) continue;
                     cboindices.Items.Add(index);
                }
                tkns = Symbols.Symbols.CashInFO(_mid);
                if (tkns != null && tkns.Count <= FeatureMaster.TotalSymbol)
                    cboindices.Items.Add("Underlying FnO Scrips");
            }
            if (sindices != null && sindices.Length > 0)
            {
                // Sorts the names in place by string order.
                Array.Sort(sindices);
                // The separator between the index and sector groups is added only when more than
                // one item precedes it.
                if (cboindices.Items.Count > 1)
                    cboindices.Items.Add("__________________________");
                foreach (string index in (from index in sindices let t = SIMap.MappedTokensList(_mid, index) where t != null && t.Count <= FeatureMaster.TotalSymbol select index))
                {
                    cboindices.Items.Add(index);
                }
            }

            if (cboindices.Items.Count <= 0) return;
            // Default index per market: 1 prefers "Underlying FnO Scrips" and falls back to "NIFTY
            // 50", 2 uses "SENSEX", and others take the first item. IndexOf gives -1 when the name
            // is absent, which leaves nothing selected.
            switch (_mid)
            {
                case 1:
                    // For example, when "Underlying FnO Scrips" is in the list at position 7,
                    // position 7 is selected; when it is absent, "NIFTY 50" is looked up instead.
                    cboindices.SelectedIndex = cboindices.Items.Contains("Underlying FnO Scrips") ?
                                               cboindices.Items.IndexOf("Underlying FnO Scrips") :
                                               cboindices.Items.IndexOf("NIFTY 50");
                    break;
                case 2:
                    cboindices.SelectedIndex = cboindices.Items.IndexOf("SENSEX");
                    break;
                default:
                    cboindices.SelectedIndex = 0;
                    break;
            }
        }

        void chkHide_CheckedChanged(object sender, EventArgs e)
        {
	        // Hiding collapses the condition bar to zero height.
	        panel2.Height = chkHide.Checked ? 0 : 30;
        }

	    /// <summary>
	    /// Sets the grid's row count to the number of results and repaints, and cells are then
	    /// fetched through tbl_PaintCell.
	    /// </summary>
	    void TableRefresh()
	    {
			Tbl.RowCount = _fData.Count;
	        Tbl.InvalidateTable();
	    }

        void cboPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selPeriod = cboPeriod.SelectedIndex;
	        _filterTokens.Clear();

            // The previous on-demand option subscription is dropped before a new one is made.
            // _subscribedToks refers to the list last subscribed, so it can be released here or
            // when the handle is destroyed. Near (1) subscribes nothing.
            BList.RemoveTradeFnOToken(_subscribedToks);

	        // Subscriptions are made only while Options is checked, which SetCondition and
	        // SetControls leave off.
	        if (chkOpt.Checked)
	        {
		        switch (_selPeriod)
		        {
			        case 0:
				        // All subscribes every option with FOMonth above 1.
				        DataParseSnap.AddOnDemandFnOTokens(_optTokens);
						_subscribedToks = _optTokens;
				        break;
					case 1:
				        break;
			        case 2:
						DataParseSnap.AddOnDemandFnOTokens(_nextOptTokens);
						_subscribedToks = _nextOptTokens;
				        break;
			        case 3:
				        DataParseSnap.AddOnDemandFnOTokens(_farOptTokens);
						_subscribedToks = _farOptTokens;
				        break;
		        }
	        }
		}

        /// <summary>
        /// Raises "UpdateLSScrips" and opens the live scan symbol list window with the bounds saved
        /// under "FrmScripSymList".
        /// </summary>
        void btnSymlist_Click(object sender, EventArgs e)
        {
            EventManager.Invoke("UpdateLSScrips", null);
            Core.WorkSpace.Manager.Create("FrmLiveScanSymList", null, WindowsBound.Get("FrmScripSymList"));
        }

        #region Designer generated code
        /// <summary>
        /// Disposes the designer components before the base frame.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private IContainer components;
        private CTableLayoutPanel tableLayoutPanel1;
        private CCheckBox chkFut;
        private CCheckBox chkOpt;
        private CCheckBox chkHigh;
        private CCheckBox chkLow;
        private Button btnApply;
        private CPanel panel1;
        private ComboBox cboMarket;
        private ComboBox cboindices;
        private ComboBox cboPeriod;
        private CPanel panel2;
        private CTableLayoutPanel tableLayoutPanel2;
        private CCheckBox chkHide;
        private Button btnAddToWatchlist;
        private CCheckBox chkLowStart;
        private CCheckBox chkHighStart;

        /// <summary>
        /// Builds the filter bar inside the base frame's TableContainer. The top row,
        /// tableLayoutPanel1, holds Hide, market, index, period, Apply and Add to Watchlist, with
        /// an empty stretching column after Hide. panel2 below holds the six condition boxes and is
        /// the part Hide collapses. panel1 fills the rest and receives the grid in InitTable.
        /// Controls added later dock first, so tableLayoutPanel1 sits at the top, panel2 under it,
        /// and panel1 takes the remaining space.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.chkHide = new Core.CCheckBox();
            this.btnAddToWatchlist = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.cboPeriod = new System.Windows.Forms.ComboBox();
            this.cboindices = new System.Windows.Forms.ComboBox();
            this.cboMarket = new System.Windows.Forms.ComboBox();
            this.chkFut = new Core.CCheckBox();
            this.chkOpt = new Core.CCheckBox();
            this.chkHigh = new Core.CCheckBox();
            this.chkLow = new Core.CCheckBox();
            this.panel1 = new Core.CPanel();
            this.panel2 = new Core.CPanel();
            this.tableLayoutPanel2 = new Core.CTableLayoutPanel(this.components);
            this.chkLowStart = new Core.CCheckBox();
            this.chkHighStart = new Core.CCheckBox();
            this.TableContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.BackColor = System.Drawing.SystemColors.Control;
            this.ToolBarContainer.Size = new System.Drawing.Size(589, 24);
            // 
            // TableContainer
            // 
            this.TableContainer.BackColor = System.Drawing.SystemColors.Control;
            this.TableContainer.Controls.Add(this.panel1);
            this.TableContainer.Controls.Add(this.panel2);
            this.TableContainer.Controls.Add(this.tableLayoutPanel1);
            this.TableContainer.Location = new System.Drawing.Point(0, 24);
            this.TableContainer.Margin = new System.Windows.Forms.Padding(0);
            this.TableContainer.Size = new System.Drawing.Size(589, 262);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 88F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 107F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.chkHide, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnAddToWatchlist, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnApply, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboPeriod, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboindices, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboMarket, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(585, 27);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // chkHide
            // 
            this.chkHide.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkHide.AutoSize = true;
            this.chkHide.ForeColor = System.Drawing.Color.Black;
            this.chkHide.Location = new System.Drawing.Point(0, 4);
            this.chkHide.Margin = new System.Windows.Forms.Padding(0);
            this.chkHide.Name = "chkHide";
            this.chkHide.Size = new System.Drawing.Size(47, 18);
            this.chkHide.TabIndex = 8;
            this.chkHide.Text = "Hide";
            this.chkHide.UseVisualStyleBackColor = true;
            this.chkHide.CheckedChanged += new System.EventHandler(this.chkHide_CheckedChanged);
            // 
            // btnAddToWatchlist
            // 
            this.btnAddToWatchlist.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnAddToWatchlist.BackColor = System.Drawing.SystemColors.Control;
            this.btnAddToWatchlist.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAddToWatchlist.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddToWatchlist.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAddToWatchlist.Location = new System.Drawing.Point(480, 2);
            this.btnAddToWatchlist.Margin = new System.Windows.Forms.Padding(2, 0, 1, 0);
            this.btnAddToWatchlist.Name = "btnAddToWatchlist";
            this.btnAddToWatchlist.Size = new System.Drawing.Size(104, 23);
            this.btnAddToWatchlist.TabIndex = 9;
            this.btnAddToWatchlist.Text = "Add to Watchlist";
            this.btnAddToWatchlist.UseVisualStyleBackColor = true;
            this.btnAddToWatchlist.Click += new System.EventHandler(this.btnAddToWatchlist_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnApply.BackColor = System.Drawing.SystemColors.Control;
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnApply.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApply.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnApply.Location = new System.Drawing.Point(419, 2);
            this.btnApply.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(56, 23);
            this.btnApply.TabIndex = 4;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // cboPeriod
            // 
            this.cboPeriod.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboPeriod.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboPeriod.FormattingEnabled = true;
            this.cboPeriod.Location = new System.Drawing.Point(360, 2);
            this.cboPeriod.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.cboPeriod.Name = "cboPeriod";
            this.cboPeriod.Size = new System.Drawing.Size(57, 22);
            this.cboPeriod.TabIndex = 7;
            this.cboPeriod.SelectedIndexChanged += new System.EventHandler(this.cboPeriod_SelectedIndexChanged);
            // 
            // cboindices
            // 
            this.cboindices.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cboindices.DropDownWidth = 160;
            this.cboindices.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboindices.FormattingEnabled = true;
            this.cboindices.Location = new System.Drawing.Point(253, 2);
            this.cboindices.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.cboindices.Name = "cboindices";
            this.cboindices.Size = new System.Drawing.Size(105, 22);
            this.cboindices.TabIndex = 6;
            this.cboindices.SelectedIndexChanged += new System.EventHandler(this.cboindices_SelectedIndexChanged);
            // 
            // cboMarket
            // 
            this.cboMarket.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cboMarket.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboMarket.FormattingEnabled = true;
            this.cboMarket.Location = new System.Drawing.Point(167, 2);
            this.cboMarket.Margin = new System.Windows.Forms.Padding(0);
            this.cboMarket.Name = "cboMarket";
            this.cboMarket.Size = new System.Drawing.Size(84, 22);
            this.cboMarket.TabIndex = 5;
            this.cboMarket.SelectedIndexChanged += new System.EventHandler(this.cboMarket_SelectedIndexChanged);
            // 
            // chkFut
            // 
            this.chkFut.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkFut.AutoSize = true;
            this.chkFut.BackColor = System.Drawing.SystemColors.Control;
            this.chkFut.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkFut.ForeColor = System.Drawing.Color.Black;
            this.chkFut.Location = new System.Drawing.Point(2, 1);
            this.chkFut.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.chkFut.Name = "chkFut";
            this.chkFut.Size = new System.Drawing.Size(63, 18);
            this.chkFut.TabIndex = 0;
            this.chkFut.Text = "Futures";
            this.chkFut.UseVisualStyleBackColor = false;
            // 
            // chkOpt
            // 
            this.chkOpt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkOpt.AutoSize = true;
            this.chkOpt.BackColor = System.Drawing.SystemColors.Control;
            this.chkOpt.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkOpt.ForeColor = System.Drawing.Color.Black;
            this.chkOpt.Location = new System.Drawing.Point(70, 1);
            this.chkOpt.Margin = new System.Windows.Forms.Padding(0);
            this.chkOpt.Name = "chkOpt";
            this.chkOpt.Size = new System.Drawing.Size(63, 18);
            this.chkOpt.TabIndex = 1;
            this.chkOpt.Text = "Options";
            this.chkOpt.UseVisualStyleBackColor = false;
            // 
            // chkHigh
            // 
            this.chkHigh.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkHigh.AutoSize = true;
            this.chkHigh.BackColor = System.Drawing.SystemColors.Control;
            this.chkHigh.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkHigh.ForeColor = System.Drawing.Color.Black;
            this.chkHigh.Location = new System.Drawing.Point(133, 1);
            this.chkHigh.Margin = new System.Windows.Forms.Padding(0);
            this.chkHigh.Name = "chkHigh";
            this.chkHigh.Size = new System.Drawing.Size(47, 18);
            this.chkHigh.TabIndex = 2;
            this.chkHigh.Text = "High";
            this.chkHigh.UseVisualStyleBackColor = false;
            // 
            // chkLow
            // 
            this.chkLow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkLow.AutoSize = true;
            this.chkLow.BackColor = System.Drawing.SystemColors.Control;
            this.chkLow.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkLow.ForeColor = System.Drawing.Color.Black;
            this.chkLow.Location = new System.Drawing.Point(193, 1);
            this.chkLow.Margin = new System.Windows.Forms.Padding(0);
            this.chkLow.Name = "chkLow";
            this.chkLow.Size = new System.Drawing.Size(48, 18);
            this.chkLow.TabIndex = 3;
            this.chkLow.Text = "Low";
            this.chkLow.UseVisualStyleBackColor = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(2, 52);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(585, 208);
            this.panel1.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.tableLayoutPanel2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(2, 29);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(585, 23);
            this.panel2.TabIndex = 3;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 7;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 63F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.chkLowStart, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkHighStart, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkLow, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkHigh, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkOpt, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkFut, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(583, 21);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // chkLowStart
            // 
            this.chkLowStart.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkLowStart.AutoSize = true;
            this.chkLowStart.BackColor = System.Drawing.SystemColors.Control;
            this.chkLowStart.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkLowStart.ForeColor = System.Drawing.Color.Black;
            this.chkLowStart.Location = new System.Drawing.Point(358, 1);
            this.chkLowStart.Margin = new System.Windows.Forms.Padding(0);
            this.chkLowStart.Name = "chkLowStart";
            this.chkLowStart.Size = new System.Drawing.Size(101, 18);
            this.chkLowStart.TabIndex = 5;
            this.chkLowStart.Text = "Low From Start";
            this.chkLowStart.UseVisualStyleBackColor = false;
            // 
            // chkHighStart
            // 
            this.chkHighStart.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkHighStart.AutoSize = true;
            this.chkHighStart.BackColor = System.Drawing.SystemColors.Control;
            this.chkHighStart.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkHighStart.ForeColor = System.Drawing.Color.Black;
            this.chkHighStart.Location = new System.Drawing.Point(253, 1);
            this.chkHighStart.Margin = new System.Windows.Forms.Padding(0);
            this.chkHighStart.Name = "chkHighStart";
            this.chkHighStart.Size = new System.Drawing.Size(100, 18);
            this.chkHighStart.TabIndex = 4;
            this.chkHighStart.Text = "High From Start";
            this.chkHighStart.UseVisualStyleBackColor = false;
            // 
            // DerivativeScannerUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DerivativeScannerUC";
            this.Size = new System.Drawing.Size(589, 286);
            this.TableContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
	}
}
