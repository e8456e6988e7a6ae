/*
 * Shows a live grid of currency derivative scan hits, filtered by market or watch list, expiry
 * period, instrument type and condition. FoCurrencyLiveScanner counts UpdateLTDateTime events and,
 * once the counter reaches three, calls GetFilterData. GetFilterData reads new items from
 * ScanItem's shared list starting at the _rc cursor, appends the matches to _fData and updates the
 * grid's row count. btnApply_Click turns the check boxes into condition codes, clears the cursor
 * and results, and rebuilds from the first item. tbl_PaintCell maps grid rows back to _fData in
 * reverse. Settings are saved through Store when the handle is destroyed and restored in OnLoad,
 * after the static ScanItem flags have been applied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core.Table;
using Core;
using Symbols;
using Strings;
using AppLogs;
using ExData;
using Data;
using WL;
using Controls;

namespace Prog
{
    /// <summary>
    /// Live scanner grid for currency derivatives. Scan events arrive through UpdateLTDateTime;
    /// matching rows are kept in _fData oldest first and shown newest first.
    /// </summary>
    public class CurrencyScannerUC : WndFrame
    {
        /// <summary>
        /// Counts UpdateLTDateTime events between filter passes; FoCurrencyLiveScanner compares it
        /// with 3 to decide when to run one.
        /// </summary>
        private int _count;
        /// <summary>
        /// Supplies the row context menu and the double-click action; its selectedToken follows the
        /// grid selection.
        /// </summary>
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Only GetFilterData appends to this list and only btnApply_Click clears it; grid rows
        /// index it from the end.
        /// </summary>
        private readonly List<ScannedItems> _fData = new List<ScannedItems>();
        private ScannedItems _dData;
        /// <summary>
        /// An index into _fData, not a grid row, for the item last selected or double-clicked;
        /// tbl_PaintCell converts each row and compares it with this to mark the selection.
        /// </summary>
        private int _rowselection;
        /// <summary>
        /// Its GetFUT decides whether a token falls in the chosen expiry period.
        /// </summary>
        private readonly FunctionsUtil _fu = new FunctionsUtil();
        /// <summary>
        /// Single-event record per token. Each field is -1 until its condition code has been shown.
        /// </summary>
        private readonly Dictionary<int, ScannerEvent> _scanData = new Dictionary<int, ScannerEvent>();
        /// <summary>
        /// The market and watch-list indices from the last Apply that got past ProcessData.
        /// LoadTokenList uses them to go back to that watch list when a new one is too large.
        /// </summary>
        private int _oldselXch;
        private int _oldselInd;
        /// <summary>
        /// -1 means off; otherwise the value is the scan code that the condition matches.
        /// </summary>
        private int _fut = -1;
        /// <summary>
        /// Together with the three fields below, set by SetCondition and btnApply_Click and
        /// compared with each item's Scancod in GetFilterData.
        /// </summary>
        private int _high = -1;
        private int _low = -1;
        private int _highStart = -1;
        private int _lowStart = -1;
        /// <summary>
        /// The watch-list index from cboindices; it is copied into _oldselInd after a successful
        /// Apply.
        /// </summary>
        private int _selInd;
        /// <summary>
        /// Tokens of the loaded watch list, copied in by LoadTokenList. They are used to drop scan
        /// items outside the list and to seed _scanData in single-event mode.
        /// </summary>
        private readonly List<int> _wlTokens = new List<int>();
        private int _rc;
        /// <summary>
        /// Set only by cboPeriod_SelectedIndexChanged. GetFilterData reads it on every pass, so a
        /// period change affects later items even before Apply.
        /// </summary>
        private int _selPeriod;
        /// <summary>
        /// Distinct tokens seen by GetFilterData since the last market, period or watch-list
        /// change; each of those combo handlers clears it.
        /// </summary>
        private readonly List<int> _filterTokens = new List<int>();
        /// <summary>
        /// The selected cboMarket index; any value at or above GetBrokerMktCount means the watch
        /// list.
        /// </summary>
        private int _selXch;
        /// <summary>
        /// Copied from LoginManager when events are wired and on each Apply; when true, a token
        /// appears once for each condition code.
        /// </summary>
        private bool _firstsingleevent;
        /// <summary>
        /// The selected watch-list name, which ProcessData passes to WList.GetWLItems.
        /// </summary>
        private string _selIndName = "";
        private int _opt = -1;
        /// <summary>
        /// The selected market's text. GetFilterData tests its prefix for "W", "BSE" and "MCX", and
        /// btnApply_Click looks up the market ID with it.
        /// </summary>
        private string _selXchName = "";
        internal Core.Table.Table _tbl;
        private TableManager _tm;
        /// <summary>
        /// Decides whether the grid stretches its last column; it is fixed at construction.
        /// </summary>
        private readonly bool _colfill;
        /// <summary>
        /// Order matches the cboPeriod indices passed to GetFUT: 0 All, 1 Near, 2 Next, 3 Far.
        /// </summary>
        private readonly string[] _period = { "All", "Near", "Next", "Far" };
        /// <summary>
        /// Set by ProcessData when the watch list is chosen; it makes GetFilterData skip the expiry
        /// test.
        /// </summary>
        private bool _isMyWatchSelected;
        /// <summary>
        /// Indexed by Scancod.
        /// </summary>
        private readonly string[] _type = { "New High", "New Low", "New High from start", "New Low from start" };
        /// <summary>
        /// Futures starts checked and the user cannot change it, although SetCondition can still
        /// set it from ScanItem.FUT. The grid is built before InitEvent subscribes, so TableRefresh
        /// has a table once events arrive.
        /// </summary>
        public CurrencyScannerUC(bool colfill)
        {
            _colfill = colfill;
            InitializeComponent();
            chkFut.Checked = true;
            chkFut.Enabled = false;
            InitTable();
            InitEvent();
            ToolBarVisible = false;
        }

        /// <summary>
        /// Fills the market and period combos and builds the grid. Markets are added in broker
        /// order, so combo index i is broker market position i.
        /// </summary>
        private void InitTable()
        {
            // The Options box is hidden for entitlement below 8.
            if (LoginManager.Entitlement < 8) chkOpt.Visible = false;
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
                cboMarket.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            foreach (string t in _period)
                cboPeriod.Items.Add(t);

            // Column IDs are the keys tbl_PaintCell switches on. "Exchange" is also passed to
            // Symbol.Value as the field name.
            var columns = new[] {
                new TableColumn("APPTIME", 70, 0, true, false),
                new TableColumn("Exchange", 15, 1, true, false),
                new TableColumn("SYMBOLNAME", 150, 2, true, false),
                new TableColumn("PRICE", 75, 3, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
                new TableColumn("SYMBOL_CHANGEPC", 60, 4, true, true),
                new TableColumn("SYMBOL_TOTVOL", 110, 5, true, true, TableDefaults.VolumeLight, TableDefaults.VolumeDark),
                new TableColumn("SCANCONDITION", 130, 6, true, false),
                new TableColumn("52WkHIGHLOWPRICE", 60, 7, true, true),
                new TableColumn("52WkHIGHLOWDATE", 60, 8, true, true)
                    };

            // The table manager is looked up by this type's name.
            _tm = TableManagers.Get(GetType().Name);
            _tbl = new Core.Table.Table(_tm, columns) { IsDragDropEnable = true };
            _tbl.FillLastColumn = _colfill;
            // Paint, double-click and selection all convert grid rows to _fData indices in
            // reverse.
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.DoubleClick += tbl_DoubleClick;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            // The menu acts on _cMenuSym.selectedToken, which tbl_RowSelectionChanged keeps
            // current.
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            panel1.Controls.Add(_tbl.Grid);
        }

        private void tbl_RowSelectionChanged(int rowIndex)
        {
            // Rows past the end of _fData can exist when the grid's row count has not caught up
            // with a cleared list.
            if (rowIndex < 0 || _fData.Count <= rowIndex)
                return;

            // Rows are shown newest first, so grid row r maps to _fData[Count - 1 - r]. With 5
            // items, row 0 is _fData[4] and row 4 is _fData[0].
            _rowselection = _fData.Count - 1 - rowIndex;
            ScannedItems d = _fData[_rowselection];

            if (d == null)
                return;

            int token = d.Token;
            // Both the menu and the table keep the token so later menu actions and drags use it.
            _cMenuSym.selectedToken = token;
            _tbl.selectedToken = token;

            if (rowIndex >= 0)
                _tbl.ClearSelection(_tbl);

            // Broadcasts the selection so other panels follow it; with fireIndexChange set, the
            // chart receives it too.
            LoginManager.LastTokenSelected = token;
            EventManager.Invoke("SymbolChanged", token);
            if (LiveScanner.fireIndexChange)
            {
                EventManager.Invoke("ScanAndChart1", token);
            }
        }

        private void FoCurrencyLiveScanner(object obj)
        {
            // This throttles refreshes: the first three UpdateLTDateTime events only count up, and
            // the next one runs the filter pass. The pass is marshalled to the UI thread, so
            // _fData is changed on the same thread that paints it.
            if (_count == 3)
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        GetFilterData();
                        _count = 0;
                    }));

                }
                else GetFilterData();
                // Returning here means the event that runs a pass does not also advance the
                // counter.
                return;
            }
            _count++;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Setting SelectedIndex fires cboMarket_SelectedIndexChanged, which also moves the
            // period to Near. If there are too few markets, nothing is selected until SetControls
            // restores one.
            if (cboMarket.Items.Count > LoginManager.SetDefaultExchangeID)
                cboMarket.SelectedIndex = LoginManager.SetDefaultExchangeID;
            // This is added after the default exchange is chosen and after all broker markets.
            // Index GetBrokerMktCount() therefore means the watch list everywhere in this class.
            cboMarket.Items.Add("Watch List");
            // Index 1 is "Near", the period used before any stored value is applied.
            if (cboPeriod.Items.Count >= 2)
                cboPeriod.SelectedIndex = 1;
            // Order matters: SetCondition takes the flags shared through ScanItem, SetControls
            // then overrides them with the stored settings, and Apply runs once with the result.
            SetCondition();
            SetControls();
            // Null arguments are fine because btnApply_Click does not read them.
            btnApply_Click(null, null);
            // Records one use of this panel under a fixed feature key.
            Logs.WriteFeatureCount("LIVESCANNERCURRENCYFO");
        }

        private void SetControls()
        {
            // The same key is written by Savecontrols.
            var store = Store.Get("DerivativeCURLivescanner");
            if (string.IsNullOrEmpty(store)) return;
            // Stored order is hide, futures, options, high, low, market, period, high from start,
            // low from start. Fields 1 and 2 are not restored, and options always starts
            // unchecked. bool.Parse throws on text other than True or False.
            var sc = store.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            // With fewer than seven fields, every control keeps what SetCondition and OnLoad gave
            // it.
            if (sc.Length < 7) return;
            chkHide.Checked = bool.Parse(sc[0]);
            chkOpt.Checked = false;
            chkHigh.Checked = bool.Parse(sc[3]);
            chkLow.Checked = bool.Parse(sc[4]);
            // The period is set before the market, so the market handler's period reset can
            // override it.
            cboPeriod.SelectedItem = sc[6];
            // Setting the market fires cboMarket_SelectedIndexChanged, which sets the period
            // selection again.
            cboMarket.SelectedItem = sc[5];
            // A seven-field value has no start-condition fields, so those boxes keep what
            // SetCondition set.
            if (sc.Length < 9) return;
            chkHighStart.Checked = bool.Parse(sc[7]);
            chkLowStart.Checked = bool.Parse(sc[8]);
        }


        /// <summary>
        /// Copies the static ScanItem flags, shared by all instances of this class, into the check
        /// boxes, and sets codes for the checked ones.
        /// </summary>
        private void SetCondition()
        {
            chkFut.Checked = ScanItem.FUT;
            // Only checked boxes set a code here; unchecked ones keep their initial -1. btnApply
            // recomputes all of them.
            if (chkFut.Checked) _fut = 1;

            chkOpt.Checked = ScanItem.OPT;
            if (chkOpt.Checked) _opt = 1;

            chkHigh.Checked = ScanItem.DH;
            if (chkHigh.Checked) _high = 0;

            chkLow.Checked = ScanItem.DL;
            if (chkLow.Checked) _low = 1;

            chkHighStart.Checked = ScanItem.DHS;
            if (chkHighStart.Checked) _highStart = 2;

            chkLowStart.Checked = ScanItem.DLS;
            if (chkLowStart.Checked) _lowStart = 3;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Removes the grid from the table list before the handle goes away.
            if (_tbl != null) _tbl.RemoveTableList(_tbl);
            // Unsubscribing here stops scan ticks from reaching a panel whose handle is gone;
            // settings are saved while the controls still hold their values.
            EventManager.Remove("UpdateLTDateTime", FoCurrencyLiveScanner);
            Savecontrols();
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Writes nine comma-separated fields in the order SetControls reads them. bool values are
        /// written as True or False, which bool.Parse accepts.
        /// </summary>
        private void Savecontrols()
        {
            Store.Insert("DerivativeCURLivescanner", chkHide.Checked + "," + chkFut.Checked + "," +
                chkOpt.Checked + "," + chkHigh.Checked + "," + chkLow.Checked + "," +
                cboMarket.SelectedItem + "," + cboPeriod.SelectedItem + "," +
                chkHighStart.Checked + "," + chkLowStart.Checked);
        }

        /// <summary>
        /// Called for each visible cell. It converts the grid row to an _fData index, fills the
        /// text by column ID, and then colours the name and condition columns by scan code.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            // The grid's row count changes only in TableRefresh, so it can exceed _fData after a
            // clear; such rows paint nothing.
            if (_fData == null || _fData.Count <= 0 || e.Row >= _fData.Count)
                return;
            // With three items, grid row 0 reads _fData[2], the newest item.
            int selrow = _fData.Count - 1 - e.Row;
            e.Selected = _rowselection == selrow;
            // _dData is reused for every cell and only holds this cell's item during this call.
            _dData = _fData[selrow];
            if (_dData == null) return;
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
                    // The exchange is looked up from the token rather than stored on the item.
                    val = Symbol.Value(_dData.Token, e.ID);
                    break;
                case "PRICE":
                    val = _dData.Price;
                    break;
                case "SYMBOL_CHANGEPC":
                    // The colour comes from the formatted text: a leading minus means down,
                    // exactly "0.00" keeps the default colour, and anything else means up.
                    val = _dData.chgper.ToString("N2");
                    if (val.StartsWith("-"))
                        e.TextColor = TableDefaults.ChangeDownColor;
                    else if ((val != "0.00"))
                        e.TextColor = TableDefaults.ChangeUpColor;
                    break;
                case "SYMBOL_TOTVOL":
                    val = _dData.Volume;
                    // "NA" is shown as is. Other text is parsed and grouped, e.g. "1234567"
                    // becomes "1,234,567" under an en-US culture, and unparseable text shows "0".
                    if (val != "NA")
                    {
                        long vol;
                        long.TryParse(val, out vol);
                        val = vol.ToString("N0");
                    }
                    break;
                case "SCANCONDITION":
                    // Scancod indexes _type, so it must be 0–3.
                    val = _type[_dData.Scancod];
                    break;
                case "52WkHIGHLOWPRICE":
                    // Only start-condition rows (2 and 3) fill the two 52Wk columns. Rows not
                    // keyed by symbol are looked up by name and drawn in blue.
                    switch (_dData.Scancod)
                    {
                        case 2:
                            // The token lookup gives the first value; a name lookup replaces it
                            // below for items not keyed by symbol.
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
                    switch (_dData.Scancod)
                    {
                        case 2:
                            // The text is read by token first and replaced by the name lookup for
                            // items not keyed by symbol, in the same way as the price column.
                            string s1 = LiveScannerData.GetAllTimeHighDate(_dData.Token);
                            // Regroups the first eight characters from 4-2-2 into 2-2-4, e.g.
                            // "ABCDEFGH" becomes "GH-EF-ABCD". Shorter text shows "0".
                            if (s1.Length > 7)
                            {
                                string m = s1.Substring(0, 4);
                                string n = s1.Substring(4, 2);
                                string h = s1.Substring(6, 2);
                                val = h + "-" + n + "-" + m;
                            }
                            else val = "0";
                            e.TextColor = TableDefaults.ChangeUpColor;
                            if (!_dData.IsSymbol)
                            {
                                string s = LiveScannerData.GetAllTimeHighDate(_dData.Symbol);
                                if (s.Length > 7)
                                {
                                    string m = s.Substring(0, 4);
                                    string n = s.Substring(4, 2);
                                    string h = s.Substring(6, 2);
                                    val = h + "-" + n + "-" + m;
                                }
                                else val = "0";
                                e.TextColor = Color.Blue;
                            }
                            break;
                        case 3:
                            // Follows the high-date case, with the down colour for symbol-keyed
                            // items.
                            string s2 = LiveScannerData.GetAllTimeLowDate(_dData.Token);
                            if (s2.Length > 7)
                            {
                                string m = s2.Substring(0, 4);
                                string n = s2.Substring(4, 2);
                                string h = s2.Substring(6, 2);
                                val = h + "-" + n + "-" + m;
                            }
                            else val = "0";
                            e.TextColor = TableDefaults.ChangeDownColor;
                            if (!_dData.IsSymbol)
                            {
                                string s = LiveScannerData.GetAllTimeLowDate(_dData.Symbol);
                                if (s.Length > 7)
                                {
                                    string m = s.Substring(0, 4);
                                    string n = s.Substring(4, 2);
                                    string h = s.Substring(6, 2);
                                    val = h + "-" + n + "-" + m;
                                }
                                else val = "0";
                                e.TextColor = Color.Blue;
                            }
                            break;
                    }
                    break;
            }

            // Colours by scan code: 0 green, 1 the down colour, 2 a second green, 3 the low-value
            // colour. Each green depends on the theme.
            if (e.ID == "SYMBOLNAME" || e.ID == "SCANCONDITION")
            {
                switch (_dData.Scancod)
                {
                    case 0:
                        // Theme 1 gets darker greens.
                        if (Themes.CurrentThemeId() == ThemeId.Light)
                            e.TextColor = Color.ForestGreen;
                        else e.TextColor = Color.FromArgb(0, 220, 0);
                        break;
                    case 1:
                        e.TextColor = TableDefaults.ChangeDownColor;
                        break;
                    case 2:
                        if (Themes.CurrentThemeId() == ThemeId.Light)
                            e.TextColor = Color.DarkGreen;
                        else e.TextColor = Color.LimeGreen;
                        break;
                    case 3:
                        e.TextColor = TableDefaults.lblLowValColor;
                        break;
                }
            }
            // val stays empty for unmatched column IDs, and for the 52Wk columns when the code is
            // 0 or 1.
            e.CellValue = val;
        }

        /// <summary>
        /// Uses the same reverse mapping as selection and moves the painted selection to this item
        /// before passing the token to the menu's double-click action.
        /// </summary>
        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _fData.Count <= rowIndex)
                return;

            _rowselection = _fData.Count - 1 - rowIndex;
            ScannedItems d = _fData[_rowselection];

            if (d == null)
                return;
            _cMenuSym.DoubleClickEvent(d.Token);
        }

        private void InitEvent()
        {
            // Read here as well as in Apply, so the first pass after construction already uses the
            // login setting.
            _firstsingleevent = LoginManager.IsSingleTimeeventLSScanner;
            EventManager.Add("UpdateLTDateTime", FoCurrencyLiveScanner);
        }


        private void chkHide_CheckedChanged(object sender, EventArgs e)
        {
            // A height of 0 hides the condition row.
            panel2.Height = chkHide.Checked ? 0 : 30;
        }

        /// <summary>
        /// Any change to the market discards the collected tokens. The watch list itself is loaded
        /// later, by ProcessData during Apply.
        /// </summary>
        private void cboMarket_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selXch = cboMarket.SelectedIndex;
            _selXchName = cboMarket.SelectedItem.ToString();
            _filterTokens.Clear();
            // In the watch-list branch, selecting the first list fires its handler, which sets
            // _selIndName for ProcessData. Expiry is forced to All and locked.
            if (_selXch >= UC.GetBrokerMktCount())
            {
                // Watch-list names are reloaded each time the watch-list entry is picked, so lists
                // added since the last pick appear.
                cboindices.Items.Clear();
                string[] wl = WList.GetWL();
                if (wl.Length != 0) cboindices.Items.AddRange(wl);
                cboindices.Enabled = true;
                if (cboindices.Items.Count > 0)
                    cboindices.SelectedIndex = 0;
                if (cboPeriod.Items.Count > 0)
                    cboPeriod.SelectedIndex = 0;
                cboPeriod.Enabled = false;
                return;
            }

            if (_selXch < UC.GetBrokerMktCount())
            {
                cboindices.Enabled = false;
                cboindices.Items.Clear();

                // Index 1 is "Near".
                if (cboPeriod.Items.Count > 1)
                    cboPeriod.SelectedIndex = 1;
                cboPeriod.Enabled = true;
            }
        }

        /// <summary>
        /// The collected tokens are reset because the set of allowed expiries has changed.
        /// </summary>
        private void cboPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            _filterTokens.Clear();
            _selPeriod = cboPeriod.SelectedIndex;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // Every code is recomputed from its box, so box changes take effect only through this
            // method. Options at 1 with everything else off leaves only option items with codes
            // that all hold -1, so nothing matches.
            if (chkFut.Checked) _fut = 1;
            else _fut = -1;

            if (chkOpt.Checked) _opt = 1;
            else _opt = -1;

            if (chkHigh.Checked) _high = 0;
            else _high = -1;

            if (chkLow.Checked) _low = 1;
            else _low = -1;

            _highStart = chkHighStart.Checked ? 2 : -1;

            _lowStart = chkLowStart.Checked ? 3 : -1;

            // to validate the Exchange subscription 
            if (_selXch < UC.GetBrokerMktCount())
            {
                // This return happens before the ScanItem flags are written and before the results
                // are cleared, so the grid keeps its current rows.
                if (!Core.UC.IsActiveMarket(UC.GetMarketID(_selXchName)))
                {
                    ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + _selXchName + " " + Strings.Strings.Get("XCH"));
                    return;
                }
            }

            // Read again so a changed login setting applies from this Apply onward.
            _firstsingleevent = LoginManager.IsSingleTimeeventLSScanner;
            // SetCondition reads these static flags when a panel loads.
            ScanItem.FUT = chkFut.Checked;
            ScanItem.OPT = chkOpt.Checked;
            ScanItem.DH = chkHigh.Checked;
            ScanItem.DL = chkLow.Checked;
            ScanItem.DHS = chkHighStart.Checked;
            ScanItem.DLS = chkLowStart.Checked;

            // Clearing the cursor, the results and the single-event record makes the next
            // GetFilterData rebuild the list from the first scanned item.
            _rc = 0;
            _fData.Clear();
            _scanData.Clear();
            // A failed watch-list load stops here after _fData was cleared but before
            // TableRefresh, so the grid keeps its old row count; the bounds check in tbl_PaintCell
            // covers that.
            if (!ProcessData()) return;
            // Recorded only after the load succeeds, so LoadTokenList can return here if a later
            // list is rejected.
            _oldselXch = _selXch;
            _oldselInd = _selInd;
            // CheckSingleEvent must run after ProcessData has filled _wlTokens and before
            // GetFilterData consults _scanData.
            CheckSingleEvent();
            GetFilterData();
        }

        private void CheckSingleEvent()
        {
            // Pre-creates an all -1 entry per watch-list token, meaning no condition shown yet.
            // Dictionary.Add throws on a token already present, so _scanData must be cleared
            // first, as btnApply does.
            if (!_firstsingleevent) return;
            _wlTokens.ForEach(t =>
            {
                ScannerEvent evnt = new ScannerEvent(-1, -1, -1, -1);
                _scanData.Add(t, evnt);
            });
        }

        /// <summary>
        /// Runs from FoCurrencyLiveScanner and from Apply. If an exception is thrown, it is logged
        /// and the pass ends with _rc still on the failing item, because _rc advances only at the
        /// end of an iteration, so the next pass starts there again.
        /// </summary>
        private void GetFilterData()
        {
            try
            {
                // The count is read once per pass; items added while the loop runs are picked up
                // by the next pass.
                int totScanned = ScanItem.CurrencyFoCount();
                // _rc is a cursor into ScanItem's shared list and advances with i, skipped items
                // included. Each pass therefore reads only items added since the last one, and
                // btnApply resets it to 0 to rescan everything.
                for (int i = _rc; i < totScanned; i++, _rc++)
                {
                    ScannedItems d = ScanItem.CurrencyFoUpdatedData(i);
                    // "XX" is taken as futures in the branches below.
                    string type = Symbols.Symbols.OPType(d.Token);
                    // When the selected name starts with "W", as the appended "Watch List" entry
                    // does, tokens outside the loaded watch list are dropped.
                    if (!_wlTokens.Contains(d.Token) && _selXchName.StartsWith("W"))
                        continue;
                    if (!_filterTokens.Contains(d.Token))
                        _filterTokens.Add(d.Token);

                    // The token is recorded in _filterTokens before this check, so BSE and MCX
                    // names still collect tokens but never add rows.
                    if (_selXchName.StartsWith("BSE") || _selXchName.StartsWith("MCX"))
                        continue;
                    // Disabled conditions hold -1 and enabled ones hold their code (High 0, Low 1,
                    // High from start 2, Low from start 3), so only codes for checked boxes match.
                    // OPType "XX" goes through the Futures flag; any other type goes through
                    // Options.
                    if ((d.Scancod == _high || d.Scancod == _low || d.Scancod == _highStart || d.Scancod == _lowStart) && type == "XX" && _fut == 1)
                    {
                        // In single-event mode a token is listed once per condition, and a repeat
                        // of a code already shown is skipped.
                        if (_firstsingleevent && CheckSingleEventToken(d.Token, d.Scancod)) continue;
                        // Period 0 ("All") and watch lists skip the expiry test. Otherwise GetFUT,
                        // given the period index 1–3, decides whether the token is kept.
                        if (_selPeriod == 0 || _isMyWatchSelected)
                        {
                            AddScanData(d.Token, d.Scancod);
                            // A new ScannedItems is built from d's fields with 0 in the eighth
                            // position, instead of storing d itself.
                            _fData.Add(new ScannedItems(d.Dt, d.Symbol, d.Price, d.Volume, d.Scancod, d.Token, d.IsSymbol, 0, d.chgper));
                        }
                        else if (_selPeriod > 0)
                        {
                            if (_fu.GetFUT(d.Token, _selPeriod))
                            {
                                AddScanData(d.Token, d.Scancod);
                                _fData.Add(new ScannedItems(d.Dt, d.Symbol, d.Price, d.Volume, d.Scancod, d.Token, d.IsSymbol, 0, d.chgper));
                            }
                        }
                    }
                    else if ((d.Scancod == _high || d.Scancod == _low || d.Scancod == _highStart || d.Scancod == _lowStart) && type != "XX" && _opt == 1)
                    {
                        if (_firstsingleevent && CheckSingleEventToken(d.Token, d.Scancod)) continue;
                        if (_selPeriod == 0 || _isMyWatchSelected)
                        {
                            AddScanData(d.Token, d.Scancod);
                            _fData.Add(new ScannedItems(d.Dt, d.Symbol, d.Price, d.Volume, d.Scancod, d.Token, d.IsSymbol, 0, d.chgper));
                        }
                        else if (_selPeriod > 0)
                        {
                            if (_fu.GetFUT(d.Token, _selPeriod))
                            {
                                AddScanData(d.Token, d.Scancod);
                                _fData.Add(new ScannedItems(d.Dt, d.Symbol, d.Price, d.Volume, d.Scancod, d.Token, d.IsSymbol, 0, d.chgper));
                            }
                        }
                    }
                }

                // TableRefresh touches the grid, so it is marshalled when this runs off the UI
                // thread.
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        TableRefresh();
                    }));

                }
                else TableRefresh();
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Currency Scanner");
            }
        }

        /// <summary>
        /// Returns true only when AddScanData has already stored this code for the token. Entries
        /// seeded with -1 report false, and an unknown code leaves -2, which matches none of 0–3.
        /// </summary>
        private bool CheckSingleEventToken(int token, int transcode)
        {
            if (!_scanData.TryGetValue(token, out var e))
                return false;
            ScannerEvent evnt = _scanData[token];
            int event_ = -2;
            switch (transcode)
            {
                case 0: event_ = evnt.DH; break;
                case 1: event_ = evnt.DL; break;
                case 2: event_ = evnt.DHS; break;
                case 3: event_ = evnt.DLS; break;
            }
            // For example, after AddScanData has stored DHS = 2, code 2 gives event_ 2 and the
            // item is skipped, while code 0 with DH still -1 gives false.
            return event_ == transcode;
        }

        /// <summary>
        /// Marks a code as shown for the token. Outside single-event mode this does nothing, so
        /// _scanData stays empty.
        /// </summary>
        private void AddScanData(int token, int transcode)
        {
            if (!_firstsingleevent) return;
            // A token that CheckSingleEvent did not seed gets a new entry with only this code's
            // field set; for example, code 1 sets DL to 1 and leaves the other three at -1.
            if (!_scanData.TryGetValue(token, out var e))
            {
                ScannerEvent evnt = new ScannerEvent(-1, -1, -1, -1);
                switch (transcode)
                {
                    case 0: evnt.DH = 0; break;
                    case 1: evnt.DL = 1; break;
                    case 2: evnt.DHS = 2; break;
                    case 3: evnt.DLS = 3; break;
                }
                _scanData.Add(token, evnt);
            }
            else
            {
                e = _scanData[token];
                switch (transcode)
                {
                    case 0: e.DH = 0; break;
                    case 1: e.DL = 1; break;
                    case 2: e.DHS = 2; break;
                    case 3: e.DLS = 3; break;
                }
            }
        }

        /// <summary>
        /// For a broker market it returns true without touching _wlTokens. For the watch-list entry
        /// it loads the list named by _selIndName and returns LoadTokenList's result. Exceptions
        /// are logged and reported as false, which makes Apply stop.
        /// </summary>
        private bool ProcessData()
        {
            try
            {
                if (_wlTokens == null)
                    return false;
                _isMyWatchSelected = false;

                // Any index at or past the market count is the watch-list entry.
                if (_selXch >= UC.GetBrokerMktCount())
                {
                    //** load watchlist tokens to wlTokens
                    var t = WL.WList.GetWLItems(_selIndName);
                    _isMyWatchSelected = true;
                    return LoadTokenList(t);
                }

                return true;
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
                return false;
            }
        }

        private bool LoadTokenList(List<int> t)
        {
            // A missing list empties the tokens and makes Apply stop.
            if (t == null)
            {
                _wlTokens.Clear();
                return false;
            }
            // Over the limit, the list is rejected. If the market is the same as at the last
            // successful apply, the previous watch-list index is restored and Apply runs again
            // with it.
            if (t.Count > FeatureMaster.TotalSymbol)
            {
                ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
                _wlTokens.Clear();
                if (_selXch == _oldselXch)
                {
                    cboindices.SelectedIndex = _oldselInd;
                    btnApply_Click(null, null);
                }
                return false;
            }
            // Tokens are copied one by one, so later changes to the caller's list do not reach
            // _wlTokens.
            _wlTokens.Clear();
            foreach (var t1 in t)
                _wlTokens.Add(t1);

            return true;
        }

        /// <summary>
        /// The row count follows _fData. Because tbl_PaintCell maps rows in reverse, new matches
        /// appear at the top after the repaint.
        /// </summary>
        private void TableRefresh()
        {
            _tbl.RowCount = _fData.Count;
            _tbl.InvalidateTable();
        }

        /// <summary>
        /// Adds each shown token once, in list order, oldest first.
        /// </summary>
        private void LoadUniqueSymbolList(List<int> addtoWlTok)
        {
            foreach (ScannedItems curscan in _fData)
            {
                if (!addtoWlTok.Contains(curscan.Token))
                    addtoWlTok.Add(curscan.Token);
            }
        }
        /// <summary>
        /// Collects the distinct tokens in the results and passes them to SymbolsSelection for the
        /// chosen watch list. Nothing is passed on when there are no results or the dialog is not
        /// confirmed.
        /// </summary>
        private void btnAddToWatchlist_Click(object sender, EventArgs e)
        {
            if (_fData.Count <= 0)
            {
                ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
                return;
            }
            List<int> addtoWlTok = new List<int>();
            LoadUniqueSymbolList(addtoWlTok);
            SelectWatchListDialog diag = new SelectWatchListDialog(true);
            if (diag.ShowDialog() != DialogResult.OK)
                return;
            String wlName = diag.SelectedWLName;
            // An empty name cancels as well.
            if (wlName == "")
                return;
            SymbolsSelection symbolsSelection = new SymbolsSelection(addtoWlTok, wlName);
            symbolsSelection.ShowDialog();
        }

        /// <summary>
        /// Only the name and index change here; the list is loaded on the next Apply.
        /// </summary>
        private void cboindices_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selInd = cboindices.SelectedIndex;
            _selIndName = cboindices.SelectedItem.ToString();
            _filterTokens.Clear();
        }

        #region Component

        /// <summary>
        /// Disposes the designer container, then the base frame.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a top bar with the Hide box, market, watch list, period, Apply and Add to
        /// Watchlist. Below it, panel2 holds the six condition boxes, and panel1 fills the rest and
        /// later hosts the grid from InitTable. The watch-list combo starts disabled.
        /// </summary>
        private void InitializeComponent()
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
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 79F));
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
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(2);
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
            this.chkHide.Location = new System.Drawing.Point(2, 4);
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
            this.btnAddToWatchlist.Location = new System.Drawing.Point(478, 2);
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
            this.btnApply.Location = new System.Drawing.Point(414, 2);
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
            this.cboPeriod.Location = new System.Drawing.Point(355, 2);
            this.cboPeriod.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.cboPeriod.Name = "cboPeriod";
            this.cboPeriod.Size = new System.Drawing.Size(57, 22);
            this.cboPeriod.TabIndex = 7;
            this.cboPeriod.SelectedIndexChanged += new System.EventHandler(this.cboPeriod_SelectedIndexChanged);
            // 
            // cboindices
            // 
            this.cboindices.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cboindices.DropDownWidth = 140;
            this.cboindices.Enabled = false;
            this.cboindices.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboindices.FormattingEnabled = true;
            this.cboindices.Location = new System.Drawing.Point(248, 2);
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
            this.cboMarket.Size = new System.Drawing.Size(79, 22);
            this.cboMarket.TabIndex = 5;
            this.cboMarket.SelectedIndexChanged += new System.EventHandler(this.cboMarket_SelectedIndexChanged);
            // 
            // chkFut
            // 
            this.chkFut.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkFut.AutoSize = true;
            this.chkFut.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkFut.ForeColor = System.Drawing.Color.Black;
            this.chkFut.Location = new System.Drawing.Point(2, 1);
            this.chkFut.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.chkFut.Name = "chkFut";
            this.chkFut.Size = new System.Drawing.Size(63, 18);
            this.chkFut.TabIndex = 0;
            this.chkFut.Text = "Futures";
            this.chkFut.UseVisualStyleBackColor = true;
            // 
            // chkOpt
            // 
            this.chkOpt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkOpt.AutoSize = true;
            this.chkOpt.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkOpt.ForeColor = System.Drawing.Color.Black;
            this.chkOpt.Location = new System.Drawing.Point(70, 1);
            this.chkOpt.Margin = new System.Windows.Forms.Padding(0);
            this.chkOpt.Name = "chkOpt";
            this.chkOpt.Size = new System.Drawing.Size(63, 18);
            this.chkOpt.TabIndex = 1;
            this.chkOpt.Text = "Options";
            this.chkOpt.UseVisualStyleBackColor = true;
            // 
            // chkHigh
            // 
            this.chkHigh.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkHigh.AutoSize = true;
            this.chkHigh.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkHigh.ForeColor = System.Drawing.Color.Black;
            this.chkHigh.Location = new System.Drawing.Point(140, 1);
            this.chkHigh.Margin = new System.Windows.Forms.Padding(0);
            this.chkHigh.Name = "chkHigh";
            this.chkHigh.Size = new System.Drawing.Size(47, 18);
            this.chkHigh.TabIndex = 2;
            this.chkHigh.Text = "High";
            this.chkHigh.UseVisualStyleBackColor = true;
            // 
            // chkLow
            // 
            this.chkLow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkLow.AutoSize = true;
            this.chkLow.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkLow.ForeColor = System.Drawing.Color.Black;
            this.chkLow.Location = new System.Drawing.Point(200, 1);
            this.chkLow.Margin = new System.Windows.Forms.Padding(0);
            this.chkLow.Name = "chkLow";
            this.chkLow.Size = new System.Drawing.Size(48, 18);
            this.chkLow.TabIndex = 3;
            this.chkLow.Text = "Low";
            this.chkLow.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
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
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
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
            this.chkLowStart.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkLowStart.ForeColor = System.Drawing.Color.Black;
            this.chkLowStart.Location = new System.Drawing.Point(365, 1);
            this.chkLowStart.Margin = new System.Windows.Forms.Padding(0);
            this.chkLowStart.Name = "chkLowStart";
            this.chkLowStart.Size = new System.Drawing.Size(101, 18);
            this.chkLowStart.TabIndex = 5;
            this.chkLowStart.Text = "Low From Start";
            this.chkLowStart.UseVisualStyleBackColor = true;
            // 
            // chkHighStart
            // 
            this.chkHighStart.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkHighStart.AutoSize = true;
            this.chkHighStart.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkHighStart.ForeColor = System.Drawing.Color.Black;
            this.chkHighStart.Location = new System.Drawing.Point(260, 1);
            this.chkHighStart.Margin = new System.Windows.Forms.Padding(0);
            this.chkHighStart.Name = "chkHighStart";
            this.chkHighStart.Size = new System.Drawing.Size(100, 18);
            this.chkHighStart.TabIndex = 4;
            this.chkHighStart.Text = "High From Start";
            this.chkHighStart.UseVisualStyleBackColor = true;
            // 
            // CurrencyScannerUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CurrencyScannerUC";
            this.Size = new System.Drawing.Size(589, 286);
            this.TableContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Holds the designer components that Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Core.CTableLayoutPanel tableLayoutPanel1;
        private Core.CCheckBox chkFut;
        private Core.CCheckBox chkOpt;
        private Core.CCheckBox chkHigh;
        private Core.CCheckBox chkLow;
        private System.Windows.Forms.Button btnApply;
        /// <summary>
        /// Hosts the grid that InitTable adds.
        /// </summary>
        private Core.CPanel panel1;
        private System.Windows.Forms.ComboBox cboMarket;
        /// <summary>
        /// Watch-list names; enabled only while the watch-list market entry is selected.
        /// </summary>
        private System.Windows.Forms.ComboBox cboindices;
        private System.Windows.Forms.ComboBox cboPeriod;
        /// <summary>
        /// The condition row, whose height chkHide switches.
        /// </summary>
        private Core.CPanel panel2;
        private Core.CTableLayoutPanel tableLayoutPanel2;
        private Core.CCheckBox chkHide;
        private System.Windows.Forms.Button btnAddToWatchlist;
        private Core.CCheckBox chkLowStart;
        private Core.CCheckBox chkHighStart;
        #endregion
    }
}
