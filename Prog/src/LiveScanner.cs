/*
 * Shows a live table of breakout events, new highs and lows over periods from a day to 52 weeks,
 * for the symbols of a chosen exchange list or watch list and for index events unless they are
 * excluded, with optional derivative, currency and commodity tabs. The user picks an exchange, a
 * list and period boxes, and nothing changes until Apply, which commits the pending choices, turns
 * ticked boxes into scan codes, loads the list's tokens and rebuilds the rows. LoadData reads new
 * events from ScanItem's shared list through a cursor, on Apply and on every fourth
 * "UpdateLTDateTime" event, maps each raw code with GetTransCode and appends matches to _dData.
 * The grid draws _dData newest first through tbl_PaintCell, and a row selection sets the context
 * menu and raises "SymbolChanged" and, optionally, "ScanAndChart1". Applied choices are saved to
 * ScanItem so the next window restores them in LoadWl and OnLoad.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using Controls;
using Core;
using Data;
using ExData;
using NLog.Targets;
using Symbols;
using Core.Table;
using System.Windows.Forms;
using IContainer = System.ComponentModel.IContainer;
using Evviro;

namespace Prog
{
    /// <summary>
    /// The grid, the two combos and the period boxes sit on the Equity tab. The other tabs each
    /// host one scanner control added by AddDerivatives.
    /// </summary>
    public class LiveScanner : WndFrame
    {
        /// <summary>
        /// Shared buffer for both unique-symbol methods.
        /// </summary>
        private static readonly List<int> UniTok = new List<int>();

        /// <summary>
        /// LoadData appends each row it adds to _dData here as well, and nothing in this class
        /// removes entries, so this list only grows.
        /// </summary>
        private static readonly List<ScannedItems> _dLsData = new List<ScannedItems>();

        /// <summary>
        /// Static, so the exclude-index choice is shared by every LiveScanner.
        /// </summary>
        private static bool _isIndex;

        /// <summary>
        /// Set only by the bool constructor and copied to the table's FillLastColumn in InitTable.
        /// The other constructors leave it false.
        /// </summary>
        private readonly bool _colfill1;
        /// <summary>
        /// Row menu for index rows. tbl_RowSelectionChanged fills its selectedToken and idxname,
        /// and tbl_PaintCell asks it which tokens have unusual volume.
        /// </summary>
        private readonly SecCmenu _cMenuInd = new SecCmenu();
        /// <summary>
        /// Row menu for symbol rows. It is also the first row menu set in InitTable, and it handles
        /// double clicks on both kinds of row.
        /// </summary>
        private readonly SymCMenu _cMenuSym = new SymCMenu();

        /// <summary>
        /// This window's rows in arrival order. The grid shows them reversed, so the newest event
        /// is row 0. ApplyFilter clears the list and LoadData appends to it.
        /// </summary>
        private readonly List<ScannedItems> _dData = new List<ScannedItems>();

        /// <summary>
        /// Per-token record of the codes already shown in single-event mode. CheckSingleEvent fills
        /// it with all -1 entries, AddScanData marks it and CheckSingleEventToken reads it.
        /// </summary>
        private readonly Dictionary<int, ScannerEvent> _scanData =
            new Dictionary<int, ScannerEvent>();

        /// <summary>
        /// The same record as _scanData, keyed by index name, and seeded only for indices of the
        /// applied market.
        /// </summary>
        private readonly Dictionary<string, ScannerEvent> _scanDataIdx =
            new Dictionary<string, ScannerEvent>();

        /// <summary>
        /// Lock object taken by LoadData around the cursor and the row lists.
        /// </summary>
        private readonly object _obj = new object();

        /// <summary>
        /// Indexed by the shown scan code from 0 to 15. Even positions are highs and odd positions
        /// are lows, and GetTransCode and the colour switch in tbl_PaintCell rely on this order.
        /// </summary>
        private readonly string[] _type =
        {
            "New High", "New Low", "New 1 Week High",
            "New 1 Week Low",
            "New 2 Weeks High",
            "New 2 Weeks Low", "New Month High", "New Month Low", "New 3 Month High",
            "New 3 Month Low", "near 52Wk high", "near 52Wk low",
            "New 52Wk High", "New 52Wk Low",
            "New All Time High", "New All Time Low"
        };

        /// <summary>
        /// Tokens of the list loaded by LoadTokenList. LoadData drops symbol events whose token is
        /// not in it, and CheckSingleEvent seeds one slot per entry.
        /// </summary>
        private readonly List<int> _wlTokens = new List<int>();
        /// <summary>
        /// Scan-code fields set by btnApply_Click: _nDh and _nDl from Day (0 and 1), _n5H and _n5L
        /// from 1 Week (2 and 3), _n2H and _n2L from 2 Weeks (4 and 5), _n1H and _n1L from 1 Month
        /// (6 and 7), _n3H and _n3L from 3 Month (8 and 9), _nearYh, _nearYl, _nYh and _nYl from 52
        /// Wk (10 to 13), and _nAth and _nAtl from the all-time boxes (14 and 15). Starting at -1
        /// means no period is active before the first Apply.
        /// </summary>
        private int _n1H = -1;
        private int _n1L = -1;
        private int _n2H = -1;
        private int _n2L = -1;
        private int _n3H = -1;
        private int _n3L = -1;
        private int _n5H = -1;
        private int _n5L = -1;
        private int _nAth = -1;
        private int _nAtl = -1;
        private int _nDh = -1;
        private int _nDl = -1;
        private int _nYh = -1;
        private int _nYl = -1;
        private int _nearYh = -1;
        private int _nearYl = -1;
        /// <summary>
        /// The applied list name. CheckWatchList uses it to choose the token source, and LoadWl
        /// restores it from ScanItem when the saved name is not empty.
        /// </summary>
        private string _selIndName = "";
        /// <summary>
        /// The _tempsel fields hold the pending combo choice. The combo handlers write them, and
        /// only btnApply_Click copies them into the applied _sel fields.
        /// </summary>
        private string _tempselIndName = "";
        private string _tempselXchName = "";
        /// <summary>
        /// Counter for the reload on every fourth event in UpdataLiveScanner.
        /// </summary>
        private int _count;
        private bool _isMsg;
        /// <summary>
        /// Market id committed by btnApply_Click, and 0 on the path for watch lists only.
        /// CheckSingleEvent seeds slots only for indices whose market equals it.
        /// </summary>
        private int _mid;
        /// <summary>
        /// Static, so the latest bool constructor decides for every instance whether a row
        /// selection also raises "ScanAndChart1".
        /// </summary>
        private static bool _fireIndexChange;
        /// <summary>
        /// Static copy of LoginManager.IsSingleTimeeventLSScanner, read again in Init and on each
        /// Apply.
        /// </summary>
        private static bool _issingleevent;
        /// <summary>
        /// Last exchange and list positions that loaded, recorded by ApplyFilter. LoadTokenList
        /// goes back to _oldselInd after it rejects an oversized list.
        /// </summary>
        private int _oldselInd;
        private int _oldselXch;
        /// <summary>
        /// Cursor into ScanItem's shared event list. LoadData advances it and ApplyFilter rewinds
        /// it to 0.
        /// </summary>
        private int _rc;
        /// <summary>
        /// Data index of the selected row, compared with each painted row. It starts at 0, which
        /// marks the oldest row, and ApplyFilter does not reset it.
        /// </summary>
        private int _rowselection;
        /// <summary>
        /// The event LoadData is examining. GetTransCode reads its Scancod instead of taking a
        /// parameter, so this field must be set before that call.
        /// </summary>
        private ScannedItems _sci;
        /// <summary>
        /// The row being painted, reassigned for every cell in tbl_PaintCell.
        /// </summary>
        private ScannedItems _scid;
        /// <summary>
        /// Applied list position in cbWL. OnLoad restores it, and CheckWatchList honours "All
        /// Markets" only at position 0.
        /// </summary>
        private int _selInd;
        /// <summary>
        /// Applied exchange position in cbXch. Positions below GetBrokerMktCount are markets, and
        /// the next position is "Watch List".
        /// </summary>
        private int _selXch;
        private Table _tbl;

        private int _tempselInd;
        private int _tempselXch;
        /// <summary>
        /// Table settings looked up by this class's type name, "LiveScanner".
        /// </summary>
        private TableManager _tm;
        public readonly int Token;
        /// <summary>
        /// Scanners for the Stock FUT, Currency FUT and Commodity FUT tabs. They stay null when the
        /// LIVESCANNERFNO feature is not accepted, which is why OnHandleDestroyed checks them.
        /// </summary>
        private DerivativeScannerUC duc;
        private CurrencyScannerUC cuc;
        private CommScannerUC com;

        /// <summary>
        /// Grid row of the last selection. tbl_Gotfocus selects it again, and a new selection, a
        /// combo change or an Apply resets it to 0.
        /// </summary>
        private int Lsrowindex; 
        /// <summary>
        /// Also sets the static _fireIndexChange, so this choice reaches every LiveScanner,
        /// including ones built by the other constructors.
        /// </summary>
        public LiveScanner(bool col1)
        {
            // Must come before Init, since InitTable copies _colfill1 into the table's
            // FillLastColumn.
            _colfill1 = _fireIndexChange = col1;
            // InitializeComponent creates the controls and wires their handlers, so it runs before
            // Init, which fills the combos and panels. AddDerivatives comes last because it edits
            // the tab pages.
            InitializeComponent();
            Init();
            AddDerivatives();
        }
        /// <summary>
        /// The tab index counts only the tabs left after AddDerivatives has removed the gated ones.
        /// int.Parse throws on text that is not a number.
        /// </summary>
        public LiveScanner(string selectedindex)
        {
            // Same order as the other constructors: controls, then Init, then the derivative tabs,
            // and only then the saved tab choice.
            InitializeComponent();
            Init();
            AddDerivatives();
            var index = int.Parse(selectedindex);
            tbcEquity.SelectedIndex = index;
        }

        /// <summary>
        /// Either fills the three derivative tabs with their scanners or removes the tabs,
        /// depending on whether the LIVESCANNERFNO feature is accepted. Removal shifts the
        /// positions of later tabs, which tbcEquity_SelectedIndexChanged and the string constructor
        /// rely on.
        /// </summary>
        private void AddDerivatives()
        {
            if (FeatureMaster.AcceptedSilent("LIVESCANNERFNO"))
            {
                // Each scanner is docked to fill its tab page and receives true.
                duc = new DerivativeScannerUC(true) { Dock = DockStyle.Fill };
                tbStockFO.Controls.Add(duc);
                cuc = new CurrencyScannerUC(true) { Dock = DockStyle.Fill };
                tbCurFO.Controls.Add(cuc);
                com = new CommScannerUC(true) { Dock = DockStyle.Fill };
                tbCom.Controls.Add(com);
            }
            else
            {
                // With the feature off only the Equity tab is left, and duc, cuc and com stay
                // null.
                tbcEquity.TabPages.Remove(tbCurFO);
                tbcEquity.TabPages.Remove(tbStockFO);
                tbcEquity.TabPages.Remove(tbCom);

            }
            // The commodity tab stays only when market 3 is active, even with the feature enabled.
            if (!UC.ActiveMarket.Contains(3))
            {
                tbcEquity.TabPages.Remove(tbCom);

            }
        }

        public LiveScanner()
        {
            InitializeComponent();
            Init();
            // Runs after Init, so this fixed caption replaces the translated one set there.
            CaptionText = "Live Scanner";
            AddDerivatives();
        }

        /// <summary>
        /// Order matters: InitTable creates _tbl before InitEvent subscribes the handlers that
        /// reload it, and LoadWl restores the applied positions that OnLoad later pushes into the
        /// combos.
        /// </summary>
        private void Init()
        {
            LoginManager.ScannerEvent();
            CaptionText = Strings.Strings.Get("LIVESCANNER");
            InitTable();
            InitEvent();
            LoadWl();
            _issingleevent = LoginManager.IsSingleTimeeventLSScanner;
            // Cleared first so the exchange entries start at position 0, which keeps position i in
            // step with GetBrokerMktID(i).
            cbXch.Items.Clear();
            // Only users above UserDiamond get the exchange list. Others get just "Watch List" in
            // a disabled combo.
            if (LoginManager.Entitlement > FeatureMaster.UserDiamond)
            {
                // The message label is hidden in both branches.
                lblMsg.Visible = false;
                for (int i = 0; i < UC.GetBrokerMktCount(); i++)
                {
                    // Position i holds the name of broker market i, so later code maps a position
                    // back to a market with GetBrokerMktID.
                    cbXch.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
                }
            }
            else
            {
                cbXch.Enabled = false;
                // With cbXch disabled, CheckWatchList loads watch lists only.
                cbWL.Enabled = true;
                lblMsg.Visible = false;
            }

            // "Watch List" is always the last entry, at position GetBrokerMktCount.
            cbXch.Items.Add("Watch List");

            _tbl.Grid.Focus();
          
        }

        /// <summary>
        /// Builds the grid with nine columns whose IDs tbl_PaintCell switches on, wires the grid
        /// events and adds a help button. A column ID with no matching case there paints an empty
        /// cell.
        /// </summary>
        private void InitTable()
        {
            TableColumn[] c = {
                                  new TableColumn("APPTIME",60,0,true,false),
                                  new TableColumn("Exchange",15,1,true,false),
                                  new TableColumn("Ticker",150,2,true,false),
                                  new TableColumn("PRICE",65,3,true,TableDefaults.PriceLight,TableDefaults.PriceDark),
                                  new TableColumn("SYMBOL_CHANGEPC",60,4,true,true),
                                  new TableColumn("SYMBOL_TOTVOL",70,5,true,true,TableDefaults.VolumeLight,TableDefaults.VolumeDark),
                                  new TableColumn("SCANCONDITION",150,6,true,false),
                                  new TableColumn("52WkHIGHLOWPRICE",60,7,true,true),
                                  new TableColumn("52WkHIGHLOWDATE",60,8,true,true)
                              };
            _tm = TableManagers.Get(GetType().Name);
            _tbl = new Table(_tm, c) { IsDragDropEnable = true };
            // The grid holds no row data of its own: tbl_PaintCell fills each visible cell from
            // _dData on demand, and RefreshTable only sets the row count.
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.DoubleClick += tbl_DoubleClick;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.Grid.GotFocus += tbl_Gotfocus;
            _tbl.Grid.LostFocus += tbl_Lostfocus;
            // Starts with the symbol menu. tbl_RowSelectionChanged swaps in the index menu when an
            // index row is chosen.
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _tbl.FillLastColumn = _colfill1;
            _tbl.AllowRowSelect = true;
            panel1.Controls.Add(_tbl.Grid);
            // The help button opens the "LSC" link in tb_Click. Right alignment puts it at the far
            // edge of the small help panel.
            var toolStrip = new CToolStrip();
            var hlp = new ToolStripButton(Images.Images.Get("HELP")) { ToolTipText = Strings.Strings.Get("HELP") };
            hlp.Click += tb_Click;
            toolStrip.Items.Add(hlp);

            toolStrip.BackColor = Color.Transparent;
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip.Cursor = Cursors.Hand;
            hlp.Alignment = ToolStripItemAlignment.Right;
            pnlhelp.Controls.Add(toolStrip);
            _tbl.Grid.Focus();
        }

        private void tbl_Lostfocus(object sender, EventArgs e)
        {
            // Row selection is disabled while the grid is unfocused and is enabled again in
            // tbl_Gotfocus.
            _tbl.AllowRowSelect = false;
            _tbl.Grid.ClearSelection();
        }

        public void tbl_Gotfocus(object arg1, EventArgs arg2)
        {
            // Clears any old selection and token, then selects the saved row, so returning focus
            // restores the last chosen event.
            _tbl.ClearSelection(_tbl);
            _tbl.selectedToken = 0;
            _tbl.AllowRowSelect = true;
            // Lsrowindex 0 and "no saved row" both select the first row.
            if (Lsrowindex > 0)
                _tbl.Grid.Rows[Lsrowindex].Selected = true;
            else if (_tbl.Grid.Rows.Count > 0)
                _tbl.Grid.Rows[0].Selected = true;
        }
        private void tb_Click(object sender, EventArgs e)
        {
            // Does nothing when FeatureMaster has no "LSC" entry.
            if(FeatureMaster.MenuLinks.ContainsKey("LSC"))
            {
                var path = FeatureMaster.MenuLinks["LSC"];
                // An empty link means no help page, so Process.Start is not called.
                if(path == "")
                    return;
                // Process.Start with a single string hands the link to the operating system to
                // open.
                Process.Start(path);
            }
        }

        private void InitEvent()
        {
            // Each Add here has a matching Remove in OnHandleDestroyed.
            EventManager.Add("ThemeChanged", ThemeChanged);
            EventManager.Add("UpdateLTDateTime", UpdataLiveScanner);
        }

        private void UpdataLiveScanner(object obj)
        {
            // Acts on every fourth "UpdateLTDateTime" event. _count goes 0, 1, 2, 3, and on 3 the
            // table reloads and the count resets, so the grid reloads on one event in four.
            if (_count == 3)
            {
                // The event can arrive off the UI thread, so the reload is marshalled with Invoke
                // before the grid is touched.
                if (InvokeRequired)
                {
                    Invoke(
                        new MethodInvoker(
                            delegate
                            {
                                // The counter resets inside the delegate, on the UI thread, after
                                // the new events are read and the row count is updated.
                                LoadData();
                                RefreshTable();

                                _count = 0;
                            }
                            ));
                    // Returns so the reload does not also run on the calling thread.
                    return;
                }
                LoadData();
                RefreshTable();

                _count = 0;
            }
            else
                _count++;
        }

        private void ThemeChanged(object obj)
        {
            // Cell colours need no update here, because tbl_PaintCell reads the current theme on
            // every paint.
            ToolBarBackcolor = Themes.Color1;
        }

        private void LoadEvent()
        {
            // Same marshalled reload as UpdataLiveScanner, without the event counter.
            if (InvokeRequired)
            {
                Invoke(
                    new MethodInvoker(
                        delegate
                        {
                            LoadData();
                            RefreshTable();
                        }
                        ));
                return;
            }
            LoadData();
            RefreshTable();
        }

        private void LoadWl()
        {
            // Setting Checked raises the CheckedChanged handler only when the value changes, so a
            // restored Hide collapses panel2 and a restored index choice updates _isIndex. The
            // all-time boxes are not restored.
            chkhide.Checked = ScanItem.Hide;
            chkIncludeIndex.Checked = ScanItem.IsIdx;
            chkDHigh.Checked = ScanItem.H;
            chkDLow.Checked = ScanItem.L;
            chk5DHigh.Checked = ScanItem.WH;
            chk5DLow.Checked = ScanItem.WL;
            chk2WHigh.Checked = ScanItem.TH;
            chk2WLow.Checked = ScanItem.TL;
            chk30DHigh.Checked = ScanItem.OM;
            chk30DLow.Checked = ScanItem.OL;
            chk90DHigh.Checked = ScanItem.THRH;
            chk90DLow.Checked = ScanItem.THRL;
            chk52WHigh.Checked = ScanItem.YH;
            chk52WLow.Checked = ScanItem.YL;
            // A negative saved position means nothing was saved, and the field keeps its start
            // value 0.
            if (ScanItem.SelXch >= 0)
            {
                _selXch = ScanItem.SelXch;
                
            }
            if (ScanItem.Selind >= 0)
            {
                _selInd = ScanItem.Selind;
                
            }
            if (!string.IsNullOrEmpty(ScanItem.SelIndName))
            {
                _selIndName = ScanItem.SelIndName;
            }
        }

        private void tbl_RowSelectionChanged(int rowIndex)
        {
            // Reset before the range check, so a call with no rows, such as the one from
            // btnApply_Click on an empty table, leaves no saved row.
            Lsrowindex = 0;
            if (rowIndex < 0 || _dData.Count <= rowIndex)
                return;
            // Rows are drawn newest first, so grid row r maps to _dData[Count - 1 - r]. With 5
            // items, row 0 is item 4. _rowselection stores the data index, not the grid row.
            _rowselection = _dData.Count - 1 - rowIndex;
            var scancc = _dData[_rowselection];
            int token = scancc.Token;
            // Symbol rows put the token on both the symbol menu and the table, so table actions
            // act on this symbol.
            if (scancc.IsSymbol)
            {

                _cMenuSym.selectedToken = token;
                _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
                _tbl.selectedToken = token;
            }
            else
            {
                // Index rows hold a one-based index token. The table's selectedToken is set to 0
                // for them, so symbol-only actions do not act on an index.
                string n = Data.Index.Name(token - 1);
                _cMenuInd.selectedToken = token;
                _cMenuInd.idxname = n.ToUpper();
                _tbl.ContextMenuStripRow = _cMenuInd.MkMenu();
                _tbl.selectedToken = 0;
            }
         
            
            if (rowIndex >= 0)
                _tbl.ClearSelection(_tbl);
            Lsrowindex = rowIndex;
            _tbl.Grid.Rows[rowIndex].Selected = true;
            // "SymbolChanged" carries the token for both kinds of row, so index rows send their
            // one-based index token.
            EventManager.Invoke("SymbolChanged", token);
            LoginManager.LastTokenSelected = token;
            // _fireIndexChange is static and is set only by the bool constructor. When it is set,
            // every selection also drives "ScanAndChart1", with a token for symbols and an
            // upper-case name for indices.
            if (!_fireIndexChange) return;
            if (scancc.IsSymbol)
                EventManager.Invoke("ScanAndChart1", token);
            else
                EventManager.Invoke("ScanAndChart1", _cMenuInd.idxname);
        }

        private void tbl_DoubleClick(int rowIndex)
        {
            // Maps the grid row to data the same way as a row selection, then lets the symbol menu
            // handle the double click, by token for symbols and by name for indices.
            if (rowIndex < 0 || _dData.Count <= rowIndex)
                return;
            var scancc = _dData[_dData.Count - 1 - rowIndex];
            int token = scancc.Token;
            if (scancc.IsSymbol)
            {
                _cMenuSym.DoubleClickEvent(token);
            }
            else
            {
                string n =  Data.Index.Name(token -1);
                // An index token with no name does nothing.
                if(n == "")
                    return;
                _cMenuSym.DoubleClickEventIndex(n);
            }
        }

        /// <summary>
        /// Runs once per visible cell and fills e.CellValue and e.TextColor for the column in e.ID
        /// from the row's ScannedItems. The first switch sets the text and a default colour, and
        /// the second pass recolours the condition, 52-week and symbol ticker cells by scan code.
        /// The 52-week columns stay empty for codes other than 10 to 13.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
        {
           
            // A row past the end of _dData paints nothing, which covers paints that arrive between
            // a clear of _dData and the next RefreshTable.
            if (_dData.Count <= 0 || _dData.Count <= e.Row) return;
            // Same reversal as in row selection. e.Selected compares against the stored data
            // index.
            int c = _dData.Count - 1 - e.Row;
            _scid = _dData[c];
            e.Selected = _rowselection == c;
            if (_scid == null) return;
            string cellValue = "";
            switch (e.ID)
            {
                case "APPTIME":
                    {
                        cellValue = _scid.Dt;
                        break;
                    }
                case "SYMBOLNAME":
                    {
                        cellValue = _scid.Symbol;
                        break;
                    }
                case "Ticker":
                    {
                        // Symbols show their ticker and get their colour in the second pass. Index
                        // rows replace it with the stored name, drawn blue on the light theme and
                        // light blue otherwise.
                        cellValue = Symbols.Symbols.Ticker(_scid.Token);
                        if (_scid.IsSymbol) break;
                        cellValue = _scid.Symbol;
                        if (Themes.CurrentThemeId() == ThemeId.Light)
                        {
                            e.TextColor = Color.Blue;
                            break;
                        }
                        e.TextColor = Color.FromArgb(0,175,240);                     
                        break;
                    }
                case "Exchange":
                    {

                        if (_scid.IsSymbol)
                        {
                            cellValue = Symbols.Symbols.MarketName(_scid.Token);
                            break;
                        }
                        // Index rows have no symbol market, so the exchange comes from the market
                        // mapped to the index name.
                        cellValue = UC.GetMarketName(SIMap.IndexMarketID(Index.Name(_scid.Token - 1)));

                        break;
                    }
                case "PRICE":
                    {
                        cellValue = _scid.Price;
                        break;
                    }
                case "SYMBOL_CHANGEPC":
                    {
                        cellValue = _scid.chgper.ToString("N2");
                        // The colour is chosen from the formatted text, so a change that rounds to
                        // 0.00 keeps the default colour.
                        if (cellValue.StartsWith("-")) e.TextColor = TableDefaults.ChangeDownColor;
                        else if (cellValue != "0.00") e.TextColor = TableDefaults.ChangeUpColor;
                        break;
                    }
                case "SYMBOL_TOTVOL":
                    {
                        cellValue = _scid.Volume;
                        // Unusual volume, as reported by the index menu's isunusual, is drawn in
                        // the same blues as index names.
                        if (_cMenuInd.isunusual(_scid.Token))
                        {
                            if (Themes.CurrentThemeId() == ThemeId.Light)
                            {
                                e.TextColor = Color.Blue;
                            }
                            else
                            {
                                e.TextColor = Color.FromArgb(0, 175, 240);
                            }
                    
                        }
                        // "NA" is shown as it is. Other text is parsed, and text that fails to
                        // parse shows as "0". 1234567 shows with group separators, such as
                        // "1,234,567" in an English culture.
                        if (cellValue != "NA")
                        {
                            long a;
                            long.TryParse(cellValue, out a);
                            cellValue = a.ToString("N0");
                        }
                        break;
                    }
                case "SCANCONDITION":
                    {
                        // Stored rows always hold a code from GetTransCode, from 0 to 15, which
                        // stays inside _type.
                        cellValue = _type[_scid.Scancod];
                        switch (_scid.Scancod)
                        {
                            case 10:
                            {
                                // Near-52-week rows put the distance first. A Nearvalper of 1.5
                                // shows as "1.50% near 52Wk high".
                                cellValue = _scid.Nearvalper.ToString("N2") + "% " + _type[_scid.Scancod];
                                break; 
                            }
                            case 11:
                            {
                                cellValue = _scid.Nearvalper.ToString("N2") + "% " + _type[_scid.Scancod];
                                break;
                            }
                        }
                        break;
                    }
                case "52WkHIGHLOWPRICE":
                    {                       
                 // Highs (10 and 12) read the 52-week high and lows (11 and 13) the 52-week low.
                 // Symbols look the value up by token and index rows by name. The colours set here
                 // are replaced in the second pass.
                 switch (_scid.Scancod)
                     {
                         case 10:
                             {
                                 cellValue = LiveScannerData.GetW52High(_scid.Token);
                                 e.TextColor = Core.Table.TableDefaults.ChangeUpColor;
                         if (_scid.IsSymbol) break;
                         cellValue = LiveScannerData.GetW52High(_scid.Symbol);
                         if (Themes.CurrentThemeId() == ThemeId.Light)
                         {
                             e.TextColor = Color.Blue;
                             break;
                         }
                         e.TextColor = Color.FromArgb(0, 175, 240);
                         break;
                             }
                         case 11:
                             {
                                 cellValue = LiveScannerData.GetW52Low(_scid.Token);
                                 e.TextColor = Core.Table.TableDefaults.ChangeDownColor;
                         if (_scid.IsSymbol) break;
                         cellValue = LiveScannerData.GetW52Low(_scid.Symbol);
                         if (Themes.CurrentThemeId() == ThemeId.Light)
                         {
                             e.TextColor = Color.Blue;
                             break;
                         }
                         e.TextColor = Color.FromArgb(0, 175, 240);
                         break;
                             }
                         case 12:
                             {
                                 cellValue = LiveScannerData.GetW52High(_scid.Token);
                                 e.TextColor = Core.Table.TableDefaults.ChangeUpColor;
                         if (_scid.IsSymbol) break;
                         cellValue = LiveScannerData.GetW52High(_scid.Symbol);
                         if (Themes.CurrentThemeId() == ThemeId.Light)
                         {
                             e.TextColor = Color.Blue;
                             break;
                         }
                         e.TextColor = Color.FromArgb(0, 175, 240);
                         break;
                    }
                         case 13:
                             {
                                 cellValue = LiveScannerData.GetW52Low(_scid.Token);
                                 e.TextColor = Core.Table.TableDefaults.ChangeDownColor;
                                 if (_scid.IsSymbol) break;
                                 cellValue = LiveScannerData.GetW52Low(_scid.Symbol);
                                 if (Themes.CurrentThemeId() == ThemeId.Light)
                                 {
                                     e.TextColor = Color.Blue;
                                     break;
                                 }
                                 e.TextColor = Color.FromArgb(0, 175, 240);
                                 break;
                             }
                     }
                     break;
                    }
                case "52WkHIGHLOWDATE":
                {
                    switch (_scid.Scancod)
                    {
                        case 10:     
                            {
                               // The date text is read as four year digits, then two month digits,
                               // then two day digits, and is shown as day-month-year. Text shorter
                               // than 8 characters shows "0".
                               string w52h = LiveScannerData.GetW52HighDate(_scid.Token);
                               if (w52h.Length > 7)
                               {
                                   var year = w52h.Substring(0, 4);
                                   var month = w52h.Substring(4, 2);
                                   var day = w52h.Substring(6, 2);
                                   
                                   cellValue = (day + "-" + month + "-" + year);
                               }
                               else
                               {
                                   cellValue = "0";
                               }
                                e.TextColor = Core.Table.TableDefaults.ChangeUpColor;
                                // Symbols keep the token-based value. Index rows look it up again
                                // by index name and are drawn in the index colour.
                                if (_scid.IsSymbol) break;
                                string w52hs = LiveScannerData.GetW52HighDate(_scid.Symbol);
                               if (w52hs.Length > 7)
                               {
                                   var year = w52hs.Substring(0, 4);
                                   var month = w52hs.Substring(4, 2);
                                   var day = w52hs.Substring(6, 2);

                                   cellValue = (day + "-" + month + "-" + year);
                               }
                               else
                               {
                                   cellValue = "0";
                               }
                                if (Themes.CurrentThemeId() == ThemeId.Light)
                                {
                                    e.TextColor = Color.Blue;
                                    break;
                                }
                                e.TextColor = Color.FromArgb(0, 175, 240);
                                break;
                            }
                        case 11:
                            {
                                // Low codes read the 52-week low date and use the same
                                // eight-character split as the high codes.
                                string w52l = LiveScannerData.GetW52LowDate(_scid.Token);
                                if (w52l.Length > 7)
                                {
                                    var year = w52l.Substring(0, 4);
                                    var month = w52l.Substring(4, 2);
                                    var day = w52l.Substring(6, 2);

                                    cellValue = (day + "-" + month + "-" + year);
                                }
                                else
                                {
                                    cellValue = "0";
                                }
                                e.TextColor = Core.Table.TableDefaults.ChangeDownColor;
                                if (_scid.IsSymbol) break;
                                string w52ls = LiveScannerData.GetW52LowDate(_scid.Symbol);
                                if (w52ls.Length > 7)
                                {
                                    var year = w52ls.Substring(0, 4);
                                    var month = w52ls.Substring(4, 2);
                                    var day = w52ls.Substring(6, 2);

                                    cellValue = (day + "-" + month + "-" + year);
                                }
                                else
                                {
                                    cellValue = "0";
                                }
                                
                                if (Themes.CurrentThemeId() == ThemeId.Light)
                                {
                                    e.TextColor = Color.Blue;
                                    break;
                                }
                                e.TextColor = Color.FromArgb(0, 175, 240);
                                break;
                            }
                        case 12:
                            {
                                // Codes 12 and 13 repeat the near cases 10 and 11, so near and
                                // full 52-week rows show the same stored date.
                                string w52h = LiveScannerData.GetW52HighDate(_scid.Token);
                                if (w52h.Length > 7)
                                {
                                    var year = w52h.Substring(0, 4);
                                    var month = w52h.Substring(4, 2);
                                    var day = w52h.Substring(6, 2);

                                    cellValue = (day + "-" + month + "-" + year);
                                }
                                else
                                {
                                    cellValue = "0";
                                }
                                e.TextColor = Core.Table.TableDefaults.ChangeUpColor;
                                if (_scid.IsSymbol) break;
                                string w52hs = LiveScannerData.GetW52HighDate(_scid.Symbol);
                                if (w52hs.Length > 7)
                                {
                                    var year = w52hs.Substring(0, 4);
                                    var month = w52hs.Substring(4, 2);
                                    var day = w52hs.Substring(6, 2);

                                    cellValue = (day + "-" + month + "-" + year);
                                }
                                else
                                {
                                    cellValue = "0";
                                }
                                if (Themes.CurrentThemeId() == ThemeId.Light)
                                {
                                    e.TextColor = Color.Blue;
                                    break;
                                }
                                e.TextColor = Color.FromArgb(0, 175, 240);
                                break;
                            }
                        case 13:
                            {
                                string w52l = LiveScannerData.GetW52LowDate(_scid.Token);
                                if (w52l.Length > 7)
                                {
                                    var year = w52l.Substring(0, 4);
                                    var month = w52l.Substring(4, 2);
                                    var day = w52l.Substring(6, 2);

                                    cellValue = (day + "-" + month + "-" + year);
                                }
                                else
                                {
                                    cellValue = "0";
                                }
                                e.TextColor = Core.Table.TableDefaults.ChangeDownColor;
                                if (_scid.IsSymbol) break;
                                string w52ls = LiveScannerData.GetW52LowDate(_scid.Symbol);
                                if (w52ls.Length > 7)
                                {
                                    var year = w52ls.Substring(0, 4);
                                    var month = w52ls.Substring(4, 2);
                                    var day = w52ls.Substring(6, 2);

                                    cellValue = (day + "-" + month + "-" + year);
                                }
                                else
                                {
                                    cellValue = "0";
                                }
                                if (Themes.CurrentThemeId() == ThemeId.Light)
                                {
                                    e.TextColor = Color.Blue;
                                    break;
                                }
                                e.TextColor = Color.FromArgb(0, 175, 240);
                                break;
                            }
                    }
                    break;
                }
            }
            // This second pass overwrites the colours set above for the scan condition, the
            // 52-week columns and symbol tickers. Index tickers keep the blue set in the "Ticker"
            // case.
            if (e.ID == "Ticker" && _scid.IsSymbol || e.ID == "SCANCONDITION" || e.ID == "52WkHIGHLOWPRICE" || e.ID == "52WkHIGHLOWDATE")
            {
                // Highs (even codes) get greens and lows (odd codes) get reds. On the dark theme
                // the green falls from 220 to 100 in steps of 30 for codes 0 to 8, and for codes 1
                // to 7 the red falls from 220 to 130 on both themes, so a longer period reads
                // darker. Codes 14 and 15 have no case and keep their first-pass colour.
                switch (_scid.Scancod)
                {
                    case 0:
                        {
                            if (Themes.CurrentThemeId() == ThemeId.Light)
                            {
                                e.TextColor = Color.ForestGreen;
                            }
                            else
                            {
                                e.TextColor = Color.FromArgb(0, 220, 0);
                            }
                            break;
                        }
                    case 1:
                        {
                            e.TextColor = Color.FromArgb(220, 0, 0);

                            break;
                        }
                    case 2:
                        {
                            if (Themes.CurrentThemeId() == ThemeId.Light)
                            {
                                e.TextColor = Color.Green;
                            }
                            else
                            {
                                e.TextColor = Color.FromArgb(0, 190, 0);
                            }

                            break;
                        }
                    case 3:
                        {
                            e.TextColor = Color.FromArgb(190, 0, 0);

                            break;
                        }
                    case 4:
                        {
                            if (Themes.CurrentThemeId() == ThemeId.Light)
                            {
                                e.TextColor = Color.SeaGreen;
                            }
                            else
                            {
                                e.TextColor = Color.FromArgb(0, 160, 0);
                            }

                            break;
                        }
                    case 5:
                        {

                            e.TextColor = Color.FromArgb(160, 0, 0);

                            break;
                        }
                    case 6:
                        {
                            if (Themes.CurrentThemeId() == ThemeId.Light)
                            {
                                e.TextColor = Color.DarkOliveGreen;
                            }
                            else
                            {
                                e.TextColor = Color.FromArgb(0, 130,0);
                            }

                            break;
                        }
                    case 7:
                        {

                            e.TextColor = Color.FromArgb(130, 0, 0);

                            break;
                        }
                    case 8:
                        {
                            if (Themes.CurrentThemeId() == ThemeId.Light)
                            {
                                e.TextColor = Color.Olive;
                            }
                            else
                            {
                                e.TextColor = Color.FromArgb(0, 100, 0);
                            }

                            break;
                        }
                    case 9:
                        {
                            if (Themes.CurrentThemeId() == ThemeId.Light)
                            {
                                e.TextColor = Color.FromArgb(100,0,0);
                            }
                            else
                            {
                                e.TextColor = Color.FromArgb(178, 10, 10);
                            }
                         

                            break;
                        }
                    case 10:
                        {
                            if (Themes.CurrentThemeId() == ThemeId.Light)
                            {
                                e.TextColor = Color.DarkGreen;
                            }
                            else
                            {
                                e.TextColor = Color.LimeGreen;
                            }
                            break;
                        }
                    case 11:
                        {

                            // Near-52-week lows use the table's standard down colour on both
                            // themes.
                            e.TextColor = Core.Table.TableDefaults.ChangeDownColor;

                            break;
                        }
                    case 12:
                        {
                            if (Themes.CurrentThemeId() == ThemeId.Light)
                            {
                                e.TextColor = Color.FromArgb(0, 70, 0);
                            }
                            else
                            {
                                e.TextColor = Color.FromArgb(12, 127, 12);
                            }

                            break;
                        }
                    case 13:
                        {
                            if (Themes.CurrentThemeId() == ThemeId.Light)
                            {
                                e.TextColor = Color.FromArgb(70, 0, 0);
                            }
                            else
                            {
                                e.TextColor = Color.FromArgb(237, 90, 90);
                            }

                            break;
                        }
                }
            }

            // Unmatched columns and the empty 52-week cells end up with the empty string set at
            // the top.
            e.CellValue = cellValue;
            
        }

        /// <summary>
        /// Setting cbXch first fills cbWL through its change handler, so the saved list position
        /// can be restored only after that. Apply then runs the first scan.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (cbXch.Items.Count > 0)
            {
                // Raises cbXch_SelectedIndexChanged, which records the pending exchange and
                // refills cbWL.
                cbXch.SelectedIndex = _selXch;
            }
            // The saved list position is set only when it exists in the refilled combo. Otherwise
            // the combo keeps the default chosen while it was filled.
            if (ScanItem.Selind >= 0 && cbWL.Items.Count > _selInd) cbWL.SelectedIndex = _selInd;
            btnApply_Click(null, null);
            AppLogs.Logs.WriteFeatureCount("LIVESCANNER");
        }

        /// <summary>
        /// Unsubscribes the shared events so EventManager stops calling a control whose handle is
        /// gone. The Hide state is saved for the next window.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Each table is taken off the shared table list. The derivative tables are handled
            // only when their controls were created.
            if (_tbl != null) _tbl.RemoveTableList(_tbl);
            if (duc != null && duc.Tbl != null) duc.Tbl.RemoveTableList(duc.Tbl);
            if (cuc != null && cuc._tbl != null) cuc._tbl.RemoveTableList(cuc._tbl);
            if (com != null && com._tbl != null) com._tbl.RemoveTableList(com._tbl);
            EventManager.Remove("UpdateLTDateTime", UpdataLiveScanner);
            EventManager.Remove("ThemeChanged", ThemeChanged);
            ScanItem.Hide = chkhide.Checked;
            base.OnHandleDestroyed(e);
        }


        public static bool fireIndexChange
        {
            // Exposes the static flag set by the bool constructor.
            get { return _fireIndexChange; }
        }

        /// <summary>
        /// Only stores the pending choice and fills cbWL. Nothing is scanned until Apply.
        /// </summary>
        private void cbXch_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each combo change drops the selection and the last selected token, so no old row
            // stays chosen while the new choice is pending.
            _tbl.ClearSelection(_tbl);
            _tbl.selectedToken = 0;
            LoginManager.LastTokenSelected = 0;
            Lsrowindex = 0;
            if (cbXch.SelectedIndex < 0) return;
            _tempselXch = cbXch.SelectedIndex;
            _tempselXchName = cbXch.SelectedItem.ToString();
            
            if (LoginManager.Entitlement <= FeatureMaster.UserDiamond)
            {
                // These users have only the "Watch List" entry. Their watch list names are
                // appended to cbWL without clearing it, and the first one is selected.
                cbWL.Items.AddRange(WL.WList.GetWL());
                if (cbWL.Items.Count > 0)
                    cbWL.SelectedIndex = 0;
            }
            else
            {
                cbWL.Items.Clear();
                // Positions below the broker-market count are exchanges. The last position is
                // "Watch List".
                if (_tempselXch < UC.GetBrokerMktCount())
                {
                    int mid = UC.GetBrokerMktID(_tempselXch);
                    // An inactive market leaves cbWL empty.
                    if(UC.IsActiveMarket(mid))
                        Populatesectors(mid);
                }

                else if (_tempselXch >= UC.GetBrokerMktCount())
                {
                    cbWL.Items.AddRange(WL.WList.GetWL());
                    if (cbWL.Items.Count > 0)
                        cbWL.SelectedIndex = 0;
                }
            }
        }
        /// <summary>
        /// Fills cbWL with "M" lists, then "SR" indices, for market m. Lists with no tokens or more
        /// than FeatureMaster.TotalSymbol tokens are left out, so they can never be chosen.
        /// </summary>
        private void Populatesectors(int m)
        {
            if (cbWL == null) return;
            var sectors = SIMap.Indices(m, "M");
            var indices =  SIMap.Indices(m, "SR");

            if (sectors != null && sectors.Length > 0)
            {
                
                // "All Markets" goes first, and only when the market's cash token list fits within
                // FeatureMaster.TotalSymbol.
                if (Symbols.Symbols.CashTokens(m) != null && Symbols.Symbols.CashTokens(m).Count <= FeatureMaster.TotalSymbol)
                    cbWL.Items.Add("All Markets");
                // A sector is kept only when SIMap maps a token list to it and the list fits the
                // limit. MappedTokensList is called once per sector inside the query.
                foreach (var index in from index in sectors
                                      select new { index, tokens = SIMap.MappedTokensList(m, index) }
                                          into a
                                          where a.tokens != null
                                          where a.tokens.Count <= FeatureMaster.TotalSymbol
                                          select a.index)
                {
                    cbWL.Items.Add(index);
                }
                // "Underlying FnO Scrips" closes the sector block under the same size rule, so it
                // appears only when the market has sectors.
                if (Symbols.Symbols.CashInFO(m) != null && Symbols.Symbols.CashInFO(m).Count <= FeatureMaster.TotalSymbol)
                    cbWL.Items.Add("Underlying FnO Scrips");
            }
            if (indices != null && indices.Length > 0)
            {


                // Only the index names are sorted. Sector names keep the order SIMap gives.
                Array.Sort(indices);
                // The separator goes in only when items precede it, so it never sits at position
                // 0. cbWL_SelectedIndexChanged moves off it by one place.
                if (cbWL.Items.Count > 1)
                    cbWL.Items.Add("__________________________");
                foreach (var index in from index in indices
                                      select new {  index, tokens = SIMap.MappedTokensList(m, index) }
                                          into a
                                          where a.tokens != null
                                          where a.tokens.Count <= FeatureMaster.TotalSymbol
                                          select a.index)
                {
                    cbWL.Items.Add(index);
                }
            }

            if (cbWL.Items.Count <= 0) return;

            // Markets 1 and 2 open on a preferred list. IndexOf gives -1 when the name is absent,
            // which leaves nothing selected.
            switch (m)
            {
                case 1:
                    {
                        // Each assignment raises cbWL_SelectedIndexChanged, which records the
                        // pending list name. Market 1 prefers "Underlying FnO Scrips" and falls
                        // back to "NIFTY 50".
                        cbWL.SelectedIndex = cbWL.Items.Contains("Underlying FnO Scrips")
                                                 ? cbWL.Items.IndexOf("Underlying FnO Scrips")
                                                 : cbWL.Items.IndexOf("NIFTY 50");
                        break;
                    }
                case 2:
                    {
                        cbWL.SelectedIndex = cbWL.Items.IndexOf("SENSEX");
                        if (cbWL.SelectedIndex == -1)
                            cbWL.SelectedIndex = cbWL.Items.IndexOf("SENSEX");
                        break;
                    }
                default:
                    // Other markets open on the first entry.
                    cbWL.SelectedIndex = 0;
                    break;
            }
        }

        private void cbWL_SelectedIndexChanged(object sender, EventArgs e)
        {
            _tbl.ClearSelection(_tbl);
            _tbl.selectedToken = 0;
            LoginManager.LastTokenSelected = 0;
            Lsrowindex = 0;
            // -1 comes from emptying the combo or from an IndexOf that found nothing. The pending
            // list then keeps its earlier value.
            if (cbWL.SelectedIndex < 0) return;
             _tempselInd = cbWL.SelectedIndex;
            _tempselIndName = cbWL.SelectedItem.ToString();
            // The separator is not a list. Choosing it moves the selection to the item above, and
            // this handler runs again for that item.
            if(_tempselIndName.StartsWith("____"))
            {
                cbWL.SelectedIndex = _tempselInd - 1;
            }
        }

        /// <summary>
        /// Commits the pending combo choices and the ticked boxes, rebuilds the table, and saves
        /// every choice to ScanItem so LoadWl can restore it.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            _tbl.ClearSelection(_tbl);
            _tbl.selectedToken = 0;
            LoginManager.LastTokenSelected = 0;
            Lsrowindex = 0;
            // When an entitled user picks a real exchange without a subscription, all rows are
            // cleared and a message is shown, and the previous selection stays committed.
            if (LoginManager.Entitlement > FeatureMaster.UserDiamond && _tempselXch < UC.GetBrokerMktCount())
            {
                // The market is checked by the name stored in cbXch_SelectedIndexChanged, through
                // GetMarketID.
                if (!UC.IsActiveMarket(UC.GetMarketID(_tempselXchName)))
                {
                    _dData.Clear();
                    _scanData.Clear();
                    _scanDataIdx.Clear();
                    ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + _tempselXchName + " " + Strings.Strings.Get("XCH"));
                    return;
                }
                // The market id comes from the pending position, so it matches the exchange shown
                // in cbXch.
                _mid = UC.GetBrokerMktID(_tempselXch);
                _selXch = _tempselXch;
                _selInd = _tempselInd;
                _selIndName = _tempselIndName;
            }
            else if (LoginManager.Entitlement > FeatureMaster.UserDiamond && _tempselXch >= UC.GetActiveMktCount())
            {
                // Entitled users reach this branch with a pending position past the broker
                // markets, such as the "Watch List" entry, when it is also at or past the
                // active-market count.
                _mid = UC.GetBrokerMktID(_tempselXch);
                _selXch = _tempselXch;
                _selInd = _tempselInd;
                _selIndName = _tempselIndName;
            }
            else
            {
                // Users without exchange entitlement scan only watch lists, so market 0 is used
                // and the exchange index is left unchanged.
                _mid = 0;
                _selInd = _tempselInd;
                _selIndName = _tempselIndName;
            }
            // Each field holds its scan code when its box is ticked and -1 otherwise. GetTransCode
            // relies on these exact numbers. They must stay equal to the positions in _type.
            _nDh = chkDHigh.Checked ? 0 : -1;
            _nDl = chkDLow.Checked ? 1 : -1;
            _n5H = chk5DHigh.Checked ? 2 : -1;
            _n5L = chk5DLow.Checked ? 3 : -1;
            _n2H = chk2WHigh.Checked ? 4 : -1;
            _n2L = chk2WLow.Checked ? 5 : -1;
            _n1H = chk30DHigh.Checked ? 6 : -1;
            _n1L = chk30DLow.Checked ? 7 : -1;
            _n3H = chk90DHigh.Checked ? 8 : -1;
            _n3L = chk90DLow.Checked ? 9 : -1;
            // Near-52-week and 52-week share one checkbox, so ticking "52 Wk" enables both codes
            // 10 and 12, and likewise 11 and 13.
            _nearYh = chk52WHigh.Checked ? 10 : -1;
            _nearYl = chk52WLow.Checked ? 11 : -1;
            _nYh = chk52WHigh.Checked ? 12 : -1;
            _nYl = chk52WLow.Checked ? 13 : -1;
            _nAth = chkAllTimeHigh.Checked ? 14 : -1;
            _nAtl = chkAllTimeLow.Checked ? 15 : -1;
            // Read again on every Apply, so a change to that login setting takes effect at the
            // next Apply.
            _issingleevent = LoginManager.IsSingleTimeeventLSScanner;
            // ApplyFilter runs before the choices are saved, so ScanItem keeps what was applied
            // even when the list failed to load.
            ApplyFilter();
            ScanItem.H = chkDHigh.Checked;
            ScanItem.L = chkDLow.Checked;
            ScanItem.WH = chk5DHigh.Checked;
            ScanItem.WL = chk5DLow.Checked;
            ScanItem.TH = chk2WHigh.Checked;
            ScanItem.TL = chk2WLow.Checked;
            ScanItem.OM = chk30DHigh.Checked;
            ScanItem.OL = chk30DLow.Checked;
            ScanItem.THRH = chk90DHigh.Checked;
            ScanItem.THRL = chk90DLow.Checked;
            ScanItem.YH = chk52WHigh.Checked;
            ScanItem.YL = chk52WLow.Checked;
            ScanItem.SelXch = _selXch;
            ScanItem.Selind = _selInd;
            ScanItem.SelIndName = _selIndName;
            ScanItem.Hide = chkhide.Checked;
            ScanItem.IsIdx = chkIncludeIndex.Checked;
            // Raised after every Apply, as btnSymList_Click does before it opens its window.
            EventManager.Invoke("UpdateLSScrips",null);
            // Selects the first row after the reload, so linked windows follow the new result.
            tbl_RowSelectionChanged(0);
        }

        /// <summary>
        /// Clears rows, single-event slots and the cursor before reloading, so a new filter never
        /// mixes with rows from the old one.
        /// </summary>
        private void ApplyFilter()
        {
            _dData.Clear();
            _scanData.Clear();
            _scanDataIdx.Clear();
            // Rewinding the cursor makes LoadData read every stored event again, so events from
            // before this Apply show up when they match the new filters.
            _rc = 0;
            if (CheckWatchList())
            {
                // The previous exchange and list are recorded only after a list loads, so
                // LoadTokenList can fall back to the last good pair.
                _oldselXch = _selXch;
                _oldselInd = _selInd;
                // Slots are seeded before LoadData, so the events read again are already limited
                // to one per condition.
                CheckSingleEvent();
                LoadData();
                RefreshTable();
            }
            else
            {
                // A failed list still refreshes, so the cleared _dData shows as an empty grid.
                RefreshTable();
            }
        }

        private void CheckSingleEvent()
        {
            if (!_issingleevent) return;
            // Seeds one all -1 entry per watched token. -1 never equals a code from 0 to 13, so
            // the first event of each kind passes. Dictionary.Add throws on a duplicate key, so
            // the token list must hold no repeats.
            _wlTokens.ForEach(t =>
            {
                var n = new ScannerEvent(-1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1);
                _scanData.Add(t, n);
            });
            Index.NameList().ToList().ForEach(idxname =>
            {
                ScannerEvent n;
                // Only indices of the applied market get a slot. Other indices are not tracked, so
                // their events repeat.
                if (SIMap.IndexMarketID(idxname) == _mid)
                {
                    n = new ScannerEvent(-1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1);
                    _scanDataIdx.Add(idxname, n);
                }
            });
        }

        private void chkIncludeIndex_CheckedChanged(object sender, EventArgs e)
        {
            // Takes effect without Apply: LoadData reads the static flag from its next pass, in
            // every open LiveScanner.
            _isIndex = chkIncludeIndex.Checked;
            ScanItem.IsIdx = _isIndex;
        }

        private void TableContainer_Paint(object sender, PaintEventArgs e)
        {

        }

        private void pnlhelp_Paint(object sender, PaintEventArgs e)
        {
            
        }

        /// <summary>
        /// Picks the token source for the applied exchange and list, then loads it through
        /// LoadTokenList. Any exception is logged and gives false, and ApplyFilter then shows an
        /// empty table.
        /// </summary>
        private bool CheckWatchList()
        {
            try
            {
                if (_wlTokens == null) return false;
                _wlTokens.Clear();
                List<int> t;
                // A disabled cbXch marks a user without the exchange list, who can load watch
                // lists only.
                if (cbXch.Enabled)
                {
                    if (_selXch < UC.GetBrokerMktCount())
                    {
                        // "All Markets" is only honoured at position 0, where Populatesectors puts
                        // it.
                        if (_selInd == 0 && _selIndName == "All Markets")
                        {
                            t = Symbols.Symbols.CashTokens(_mid);
                            return LoadTokenList(t);
                        }
                        else if (_selIndName == "Underlying FnO Scrips")
                        {
                            t = Symbols.Symbols.CashInFOwithIndex(_mid);
                            return LoadTokenList(t);
                        }
                        else
                        {
                            // Any other name is a sector or index of the applied market and is
                            // resolved through SIMap.
                            t = SIMap.MappedTokensList(_mid, _selIndName);
                            return LoadTokenList(t);
                        }
                    }
                    else if (_selXch >= UC.GetBrokerMktCount())
                    {
                        // The position after the broker markets is the "Watch List" entry added in
                        // Init, so the selected name is a watch list name.
                        t = WL.WList.GetWLItems(_selIndName);
                        return LoadTokenList(t);
                    }
                }
                else
                {
                    t = WL.WList.GetWLItems(_selIndName);
                    return LoadTokenList(t);
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The list is rejected when it is empty or null, or larger than FeatureMaster.TotalSymbol.
        /// On success its tokens are copied into _wlTokens and _isMsg is set.
        /// </summary>
        private bool LoadTokenList(List<int> t)
        {
            if (t == null || t.Count <= 0) return false;
            if (t.Count > FeatureMaster.TotalSymbol)
            {
                // _isMsg stays false until the first list loads, so an oversized list during
                // startup is rejected without a message box.
                if (_isMsg)
                    ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
                _wlTokens.Clear();
                RefreshTable();
                // On the same exchange, the previous list is selected again and Apply is rerun.
                // Setting cbWL raises its SelectedIndexChanged, which refreshes _tempselInd and
                // _tempselIndName before the rerun.
                if (_isMsg && _selXch == _oldselXch)
                {

                    cbWL.SelectedIndex = _oldselInd;
                    // The nested call runs the whole Apply again. When it returns, the outer Apply
                    // resumes with false and only refreshes, keeping the rows the nested call
                    // loaded.
                    btnApply_Click(null, null);
                }
                return false;
            }
            // _wlTokens is readonly and cleared by this class, so the tokens are copied in rather
            // than the list replaced.
            _wlTokens.Clear();
            foreach (int token in t)
            {
                _wlTokens.Add(token);
            }

            _isMsg = true;
            return true;
        }

        private void LoadData()
        {
            try
            {
                // LoadData runs both from the timer event and from Apply, and both change _dData
                // and _rc. The lock keeps one pass from reading the cursor while another moves it.
                lock (_obj)
                {
                    if (_wlTokens == null) return;
                    // The count is read once, so events that arrive during the loop wait for the
                    // next call. With _rc at 5 and 9 events stored, this pass reads events 5 to 8
                    // and leaves _rc at 9.
                    int length = ScanItem.Count();
                    string idxname = "";
                    if (length <= 0) return;
                    // _rc is a cursor into ScanItem's shared list, so each call reads only events
                    // that arrived since the last call. i and _rc advance together, so a skipped
                    // event is never read again. ApplyFilter sets _rc back to 0 so the list is
                    // read again from the start under new filters.
                    for (int i = _rc; i < length; i++, _rc++)
                    {
                        _sci = ScanItem.UpdatedData(i);
                        if (_sci == null) continue;
                        if (_sci.IsSymbol)
                        {
                            // Contains walks the token list, so this check costs more as the list
                            // grows, up to the FeatureMaster.TotalSymbol cap set by LoadTokenList.
                            if (!_wlTokens.Contains(_sci.Token)) continue;
                        }
                        else
                        {
                            // _isIndex follows the box labelled "Exclude Index", so a ticked box
                            // drops every index event.
                            if (_isIndex) continue;
                            // Index tokens are one-based, and names are looked up at token - 1.
                            idxname = Data.Index.Name(_sci.Token - 1);
                            int mId = SIMap.IndexMarketID(idxname);
                            // The index's market is compared with the market at the exchange
                            // combo's current position, _tempselXch, not with the applied _selXch.
                            int tempXch = UC.GetBrokerMktID(_tempselXch);
                            if (mId != tempXch) continue;
                        }

                        int transCode = GetTransCode();
                        if (transCode < 0) continue;
                        // In single-event mode a token whose slot already holds this code is
                        // skipped, so each symbol shows each condition once. Tokens with no
                        // pre-seeded entry always pass.
                        if (_issingleevent && CheckSingleEventToken(_sci.Token, idxname, _sci.IsSymbol, transCode)) continue;
                        // Marks the slot after the check, so the first hit is shown and later
                        // repeats are dropped.
                        if(_issingleevent) AddScanData(transCode, _sci.Token, idxname, _sci.IsSymbol);
                        // The row stores the translated code, not the raw one, so painting and
                        // single-event checks work on the codes that are shown.
                        _dData.Add(new ScannedItems(_sci.Dt, _sci.Symbol, _sci.Price, _sci.Volume, transCode, _sci.Token, _sci.IsSymbol, _sci.Nearvalper, _sci.chgper));
                        // _dLsData is static and shared by every LiveScanner. ApplyFilter does not
                        // clear it, so it keeps every row added since startup.
                        // LoadUniqueSymbolListLS reads it.
                        _dLsData.Add(new ScannedItems(_sci.Dt, _sci.Symbol, _sci.Price, _sci.Volume, transCode, _sci.Token, _sci.IsSymbol, _sci.Nearvalper, _sci.chgper));
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "Live Scanner");
            }
        }

        /// <summary>
        /// Maps a raw scan code to the code shown, given which filter boxes are ticked, or returns
        /// -1 to drop the event. Even codes are highs and odd codes are lows. Each branch tests the
        /// longest period first and takes the first ticked period the event reaches, so one event
        /// is listed under one condition only. For example, raw 8 (3-month high) with only "1 Week"
        /// and "Day" ticked gives 2, because _n5H is 2 and 2 &lt;= 8.
        /// </summary>
        private int GetTransCode()
        {
            // strictly not to modify order (modify only if u r sure)
            int mod;
            // The remainder takes the sign of the dividend, so a negative Scancod gives -1,
            // matches neither case and the event is dropped.
            Math.DivRem(_sci.Scancod, 2, out mod);
            int code = -1;
            switch (mod)
            {
                case 0:
                    {
                        // All-time codes pass only on an exact match. A raw 14 with the all-time
                        // box unticked still falls through to the 52-week test below, since 12 <=
                        // 14.
                        if (_nAth != -1 && _nAth == _sci.Scancod)
                        {
                            code = 14;
                        }
                        else if (_nYh != -1 && _nYh <= _sci.Scancod)
                        {
                            code = 12;
                        }
                        else if (_sci.Scancod == 10)
                        {
                            // A near-52-week high is listed as near whenever any high box is
                            // ticked. With only 1 Week ticked, raw 10 gives 10, not 2.
                            if(_nearYh != -1 || _n3H != -1 || _n1H != -1 || _n2H != -1 || _n5H != -1 || _nDh != -1)
                            {
                                code = 10;
                            }

                        }
                        else if (_n3H != -1 && _n3H <= _sci.Scancod)
                        {
                            // With 52 Wk unticked and 3 Month ticked, a raw 12 lands here as 8.
                            code = 8;
                        }
                        else if (_n1H != -1 && _n1H <= _sci.Scancod)
                        {
                            code = 6;
                        }
                        else if (_n2H != -1 && _n2H <= _sci.Scancod)
                        {
                            code = 4;
                        }
                        else if (_n5H != -1 && _n5H <= _sci.Scancod)
                        {
                            code = 2;
                        }
                        else if (_nDh != -1 && _nDh <= _sci.Scancod)
                        {
                            // Day is the last test. With only Day ticked, every raw even code from
                            // 0 to 14 gives 0, except 10, which gives 10.
                            code = 0;
                        }
                        break;
                    }
                case 1:
                    {
                        // Mirrors the high branch for odd codes. Raw 9 with only "Day" low ticked
                        // gives 1.
                        if (_nAtl != -1 && _nAtl == _sci.Scancod)
                        {
                            code = 15;
                        }
                        else if (_nYl != -1 && _nYl <= _sci.Scancod)
                        {
                            code = 13;
                        }
                        else if (_sci.Scancod == 11)
                        {
                            if (_nearYl != -1 || _n3L != -1 || _n1L != -1 || _n2L != -1 || _n5L != -1 || _nDl != -1)
                            {
                                // With only Day low ticked, raw 11 gives 11, not 1.
                                code = 11;
                            }
                        }
                        else if (_n3L != -1 && _n3L <= _sci.Scancod)
                        {
                            code = 9;
                        }
                        else if (_n1L != -1 && _n1L <= _sci.Scancod)
                        {
                            code = 7;
                        }
                        else if (_n2L != -1 && _n2L <= _sci.Scancod)
                        {
                            code = 5;
                        }
                        else if (_n5L != -1 && _n5L <= _sci.Scancod)
                        {
                            code = 3;
                        }
                        else if (_nDl != -1 && _nDl <= _sci.Scancod)
                        {
                            code = 1;
                        }
                        break;
                    }
            }
            return code;
        }

        /// <summary>
        /// Codes 14 and 15 fall to default and have no slot, so all-time events are never
        /// suppressed.
        /// </summary>
        private void AddScanData(int transcode, int tok, string name, bool issymbol)
        {
            ScannerEvent s;
            if (issymbol)
            {
                // Returns without recording when the token or index was not seeded by
                // CheckSingleEvent.
                if (!_scanData.TryGetValue(tok, out s)) return;
            }
            else
            {
                if (!_scanDataIdx.TryGetValue(name, out s)) return;
            }
            s = issymbol ? _scanData[tok] : _scanDataIdx[name];
            // Each field takes its own code as its value, which is what CheckSingleEventToken
            // compares with. Any other value would never count as a repeat.
            switch (transcode)
            {
                case 0:
                    s.NewHigh = 0;
                    break;
                case 1:
                    s.NewLow = 1;
                    break;
                case 2:
                    s.Oneweekhigh = 2;
                    break;
                case 3:
                    s.Oneweeklow = 3;
                    break;
                case 4:
                    s.Twoweekhigh = 4;
                    break;
                case 5:
                    s.Twoweeklow = 5;
                    break;
                case 6:
                    s.Onemonthhigh = 6;
                    break;
                case 7:
                    s.Onemonthlow = 7;
                    break;
                case 8:
                    s.ThreeMthHigh = 8;
                    break;
                case 9:
                    s.ThreeMthLow = 9;
                    break;
                case 10:
                    s.Nearoneyearhigh = 10;
                    break;
                case 11:
                    s.Nearoneyearlow = 11;
                    break;
                case 12:
                    s.Oneyearhigh = 12;
                    break;
                case 13:
                    s.Oneyearlow = 13;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Symbols are looked up by token and indices by name, and the index name is the one from
        /// LoadData's latest index event.
        /// </summary>
        private bool CheckSingleEventToken(int tok, string iname, bool isSymbol, int transcode)
        {
            ScannerEvent s;
            if (isSymbol)
            {
                if (!_scanData.TryGetValue(tok, out s)) return false;
            }
            else
            {
                if (!_scanDataIdx.TryGetValue(iname, out s)) return false;
            }
            s = isSymbol ? _scanData[tok] : _scanDataIdx[iname];
            int code = -2;
            switch (transcode)
            {
                case 0:
                    code = s.NewHigh;
                    break;
                case 1:
                    code = s.NewLow;
                    break;
                case 2:
                    code = s.Oneweekhigh;
                    break;
                case 3:
                    code = s.Oneweeklow;
                    break;
                case 4:
                    code = s.Twoweekhigh;
                    break;
                case 5:
                    code = s.Twoweeklow;
                    break;
                case 6:
                    code = s.Onemonthhigh;
                    break;
                case 7:
                    code = s.Onemonthlow;
                    break;
                case 8:
                    code = s.ThreeMthHigh;
                    break;
                case 9:
                    code = s.ThreeMthLow;
                    break;
                case 10:
                    code = s.Nearoneyearhigh;
                    break;
                case 11:
                    code = s.Nearoneyearlow;
                    break;
                case 12:
                    code = s.Oneyearhigh;
                    break;
                case 13:
                    code = s.Oneyearlow;
                    break;
                default:
                    break;
            }
            // code starts at -2 so that an untracked code such as 14 never counts as a repeat.
            return code == transcode;
        }

        private void RefreshTable()
        {
            if (_tbl == null || _dData == null) return;
            // Setting RowCount lets the grid ask tbl_PaintCell for each visible cell, and
            // InvalidateTable repaints even when the count is unchanged.
            _tbl.RowCount = _dData.Count;
            _tbl.InvalidateTable();
        }

        private void btnAToWatchList_Click(object sender, EventArgs e)
        {
            if (_dData.Count <= 0)
            {
                ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL")); return;
            }
            var sl = new SelectWatchListDialog(true);
            if (sl.ShowDialog() != DialogResult.OK) return;
            string wlname = sl.SelectedWLName;
            // An empty name from the dialog counts as a cancel.
            if(wlname == "") return;
            // The list handed over is the shared static UniTok.
            var s = new SymbolsSelection(LoadUniqueSymbolList(), wlname);
            s.ShowDialog();
        }

        /// <summary>
        /// Collects distinct symbol tokens for the watchlist dialog. Where runs lazily, so Contains
        /// sees tokens added earlier in the same loop, and duplicates are skipped. Index rows are
        /// never added.
        /// </summary>
        private List<int> LoadUniqueSymbolList()
        {
            // UniTok is static and is returned itself, so the next call of either method clears a
            // list a caller may still hold.
            UniTok.Clear();
            foreach (ScannedItems t in _dData.Where(t => !UniTok.Contains(t.Token)))
            {
                if(t.IsSymbol)
                    UniTok.Add(t.Token);
            }
            return UniTok;
        }
        /// <summary>
        /// Same walk as LoadUniqueSymbolList, over the static rows of every LiveScanner, so it
        /// needs no instance.
        /// </summary>
        public static List<int> LoadUniqueSymbolListLS()
        {
            UniTok.Clear();
            foreach (ScannedItems t in _dLsData.Where(t => !UniTok.Contains(t.Token)))
            {
                if (t.IsSymbol)
                    UniTok.Add(t.Token);
            }
            return UniTok;
        }
        private void btnSymList_Click(object sender, EventArgs e)
        {
            // Raises "UpdateLSScrips" before it creates the window with the bounds saved under
            // "FrmScripSymList".
            EventManager.Invoke("UpdateLSScrips",null);
            WorkSpace.Manager.Create("FrmLiveScanSymList", null, WindowsBound.Get("FrmScripSymList"));
        }

        private void chkhide_CheckedChanged(object sender, EventArgs e)
        {
            // A height of 0 collapses the row of period checkboxes.
            panel2.Height = chkhide.Checked ? 0 : 40;
            ScanItem.Hide = chkhide.Checked;
        }

        private void tbcEquity_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Titles are chosen by position, so after tabs are removed a later tab takes a lower
            // index.
            switch (tbcEquity.SelectedIndex)
            {
                case 0:
                {
                    // The title goes to the parent's Text, so the control must already have a
                    // parent when the tab changes.
                    Parent.Text = Strings.Strings.Get("LIVESCANNERTEXT");
                    break;
                }
                case 1:
                {
                    Parent.Text = "Live Scanner Futures";
                    break;
                }
                case 2:
                    {
                        Parent.Text = "Live Scanner Currency Futures";
                        break;
                    }
                case 3:
                    {
                        Parent.Text = "Live Scanner Commodities";
                        break;
                    }


            }
        }

        #region Designer

        private IContainer components;

        /// <summary>
        /// Disposing the designer container also disposes the two layout panels created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the controls. The Equity tab holds the grid panel, the period box panel panel2
        /// and the top bar tableLayoutPanel2, and the three derivative tabs start empty. It also
        /// wires the Apply, combo, checkbox and paint handlers, so it must run before Init.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.chk90DLow = new Core.CCheckBox();
            this.chk90DHigh = new Core.CCheckBox();
            this.chk2WHigh = new Core.CCheckBox();
            this.chk2WLow = new Core.CCheckBox();
            this.chk52WLow = new Core.CCheckBox();
            this.chk52WHigh = new Core.CCheckBox();
            this.chkDHigh = new Core.CCheckBox();
            this.chkDLow = new Core.CCheckBox();
            this.chk5DHigh = new Core.CCheckBox();
            this.chk5DLow = new Core.CCheckBox();
            this.chkAllTimeHigh = new Core.CCheckBox();
            this.chkAllTimeLow = new Core.CCheckBox();
            this.lblNewLow = new Core.CLabel();
            this.lblNewHigh = new Core.CLabel();
            this.chk30DLow = new Core.CCheckBox();
            this.chk30DHigh = new Core.CCheckBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new Core.CTableLayoutPanel(this.components);
            this.chkIncludeIndex = new Core.CCheckBox();
            this.chkhide = new Core.CCheckBox();
            this.pnlhelp = new Core.CPanel();
            this.btnSymList = new System.Windows.Forms.Button();
            this.btnAToWatchList = new System.Windows.Forms.Button();
            this.cbWL = new System.Windows.Forms.ComboBox();
            this.cbXch = new System.Windows.Forms.ComboBox();
            this.lblMsg = new Core.CLabel();
            this.panel1 = new Core.CPanel();
            this.panel2 = new Core.CPanel();
            this.tbcEquity = new System.Windows.Forms.TabControl();
            this.tbEquity = new System.Windows.Forms.TabPage();
            this.tbStockFO = new System.Windows.Forms.TabPage();
            this.tbCurFO = new System.Windows.Forms.TabPage();
            this.tbCom = new System.Windows.Forms.TabPage();
            this.TableContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tbcEquity.SuspendLayout();
            this.tbEquity.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.BackColor = System.Drawing.SystemColors.Control;
            this.ToolBarContainer.Size = new System.Drawing.Size(736, 30);
            // 
            // TableContainer
            // 
            this.TableContainer.BackColor = System.Drawing.SystemColors.Control;
            this.TableContainer.Controls.Add(this.tbcEquity);
            this.TableContainer.Location = new System.Drawing.Point(0, 30);
            this.TableContainer.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.TableContainer.Size = new System.Drawing.Size(736, 267);
            this.TableContainer.Paint += new System.Windows.Forms.PaintEventHandler(this.TableContainer_Paint);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 8;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 68F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.chk90DLow, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.chk90DHigh, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.chk2WHigh, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.chk2WLow, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.chk52WLow, 6, 1);
            this.tableLayoutPanel1.Controls.Add(this.chk52WHigh, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkDHigh, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkDLow, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.chk5DHigh, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.chk5DLow, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkAllTimeHigh, 7, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkAllTimeLow, 7, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblNewLow, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblNewHigh, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chk30DLow, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.chk30DHigh, 4, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(722, 41);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // chk90DLow
            // 
            this.chk90DLow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chk90DLow.AutoSize = true;
            this.chk90DLow.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk90DLow.ForeColor = System.Drawing.Color.Black;
            this.chk90DLow.Location = new System.Drawing.Point(300, 21);
            this.chk90DLow.Margin = new System.Windows.Forms.Padding(0);
            this.chk90DLow.Name = "chk90DLow";
            this.chk90DLow.Size = new System.Drawing.Size(64, 18);
            this.chk90DLow.TabIndex = 23;
            this.chk90DLow.Text = "3 Month";
            this.chk90DLow.UseVisualStyleBackColor = true;
            // 
            // chk90DHigh
            // 
            this.chk90DHigh.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chk90DHigh.AutoSize = true;
            this.chk90DHigh.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk90DHigh.ForeColor = System.Drawing.Color.Black;
            this.chk90DHigh.Location = new System.Drawing.Point(300, 1);
            this.chk90DHigh.Margin = new System.Windows.Forms.Padding(0);
            this.chk90DHigh.Name = "chk90DHigh";
            this.chk90DHigh.Size = new System.Drawing.Size(64, 18);
            this.chk90DHigh.TabIndex = 22;
            this.chk90DHigh.Text = "3 Month";
            this.chk90DHigh.UseVisualStyleBackColor = true;
            // 
            // chk2WHigh
            // 
            this.chk2WHigh.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chk2WHigh.AutoSize = true;
            this.chk2WHigh.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk2WHigh.ForeColor = System.Drawing.Color.Black;
            this.chk2WHigh.Location = new System.Drawing.Point(167, 1);
            this.chk2WHigh.Margin = new System.Windows.Forms.Padding(0);
            this.chk2WHigh.Name = "chk2WHigh";
            this.chk2WHigh.Size = new System.Drawing.Size(68, 18);
            this.chk2WHigh.TabIndex = 16;
            this.chk2WHigh.Text = "2 Weeks";
            this.chk2WHigh.UseVisualStyleBackColor = true;
            // 
            // chk2WLow
            // 
            this.chk2WLow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chk2WLow.AutoSize = true;
            this.chk2WLow.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk2WLow.ForeColor = System.Drawing.Color.Black;
            this.chk2WLow.Location = new System.Drawing.Point(167, 21);
            this.chk2WLow.Margin = new System.Windows.Forms.Padding(0);
            this.chk2WLow.Name = "chk2WLow";
            this.chk2WLow.Size = new System.Drawing.Size(68, 18);
            this.chk2WLow.TabIndex = 17;
            this.chk2WLow.Text = "2 Weeks";
            this.chk2WLow.UseVisualStyleBackColor = true;
            // 
            // chk52WLow
            // 
            this.chk52WLow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chk52WLow.AutoSize = true;
            this.chk52WLow.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk52WLow.ForeColor = System.Drawing.Color.Black;
            this.chk52WLow.Location = new System.Drawing.Point(365, 21);
            this.chk52WLow.Margin = new System.Windows.Forms.Padding(0);
            this.chk52WLow.Name = "chk52WLow";
            this.chk52WLow.Size = new System.Drawing.Size(56, 18);
            this.chk52WLow.TabIndex = 19;
            this.chk52WLow.Text = "52 Wk";
            this.chk52WLow.UseVisualStyleBackColor = true;
            // 
            // chk52WHigh
            // 
            this.chk52WHigh.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chk52WHigh.AutoSize = true;
            this.chk52WHigh.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk52WHigh.ForeColor = System.Drawing.Color.Black;
            this.chk52WHigh.Location = new System.Drawing.Point(365, 1);
            this.chk52WHigh.Margin = new System.Windows.Forms.Padding(0);
            this.chk52WHigh.Name = "chk52WHigh";
            this.chk52WHigh.Size = new System.Drawing.Size(56, 18);
            this.chk52WHigh.TabIndex = 18;
            this.chk52WHigh.Text = "52 Wk";
            this.chk52WHigh.UseVisualStyleBackColor = true;
            // 
            // chkDHigh
            // 
            this.chkDHigh.AutoSize = true;
            this.chkDHigh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkDHigh.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkDHigh.ForeColor = System.Drawing.Color.Black;
            this.chkDHigh.Location = new System.Drawing.Point(60, 0);
            this.chkDHigh.Margin = new System.Windows.Forms.Padding(0);
            this.chkDHigh.Name = "chkDHigh";
            this.chkDHigh.Size = new System.Drawing.Size(45, 20);
            this.chkDHigh.TabIndex = 1;
            this.chkDHigh.Text = "Day";
            this.chkDHigh.UseVisualStyleBackColor = true;
            // 
            // chkDLow
            // 
            this.chkDLow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkDLow.AutoSize = true;
            this.chkDLow.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkDLow.ForeColor = System.Drawing.Color.Black;
            this.chkDLow.Location = new System.Drawing.Point(60, 21);
            this.chkDLow.Margin = new System.Windows.Forms.Padding(0);
            this.chkDLow.Name = "chkDLow";
            this.chkDLow.Size = new System.Drawing.Size(45, 18);
            this.chkDLow.TabIndex = 2;
            this.chkDLow.Text = "Day";
            this.chkDLow.UseVisualStyleBackColor = true;
            // 
            // chk5DHigh
            // 
            this.chk5DHigh.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chk5DHigh.AutoSize = true;
            this.chk5DHigh.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk5DHigh.ForeColor = System.Drawing.Color.Black;
            this.chk5DHigh.Location = new System.Drawing.Point(105, 1);
            this.chk5DHigh.Margin = new System.Windows.Forms.Padding(0);
            this.chk5DHigh.Name = "chk5DHigh";
            this.chk5DHigh.Size = new System.Drawing.Size(62, 18);
            this.chk5DHigh.TabIndex = 5;
            this.chk5DHigh.Text = "1 Week";
            this.chk5DHigh.UseVisualStyleBackColor = true;
            // 
            // chk5DLow
            // 
            this.chk5DLow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chk5DLow.AutoSize = true;
            this.chk5DLow.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk5DLow.ForeColor = System.Drawing.Color.Black;
            this.chk5DLow.Location = new System.Drawing.Point(105, 21);
            this.chk5DLow.Margin = new System.Windows.Forms.Padding(0);
            this.chk5DLow.Name = "chk5DLow";
            this.chk5DLow.Size = new System.Drawing.Size(62, 18);
            this.chk5DLow.TabIndex = 6;
            this.chk5DLow.Text = "1 Week";
            this.chk5DLow.UseVisualStyleBackColor = true;
            // 
            // chkAllTimeHigh
            // 
            this.chkAllTimeHigh.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkAllTimeHigh.AutoSize = true;
            this.chkAllTimeHigh.ForeColor = System.Drawing.Color.Black;
            this.chkAllTimeHigh.Location = new System.Drawing.Point(425, 1);
            this.chkAllTimeHigh.Margin = new System.Windows.Forms.Padding(0);
            this.chkAllTimeHigh.Name = "chkAllTimeHigh";
            this.chkAllTimeHigh.Size = new System.Drawing.Size(87, 18);
            this.chkAllTimeHigh.TabIndex = 20;
            this.chkAllTimeHigh.Text = "All Time High";
            this.chkAllTimeHigh.UseVisualStyleBackColor = true;
            this.chkAllTimeHigh.Visible = false;
            // 
            // chkAllTimeLow
            // 
            this.chkAllTimeLow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkAllTimeLow.AutoSize = true;
            this.chkAllTimeLow.ForeColor = System.Drawing.Color.Black;
            this.chkAllTimeLow.Location = new System.Drawing.Point(425, 21);
            this.chkAllTimeLow.Margin = new System.Windows.Forms.Padding(0);
            this.chkAllTimeLow.Name = "chkAllTimeLow";
            this.chkAllTimeLow.Size = new System.Drawing.Size(88, 18);
            this.chkAllTimeLow.TabIndex = 21;
            this.chkAllTimeLow.Text = "All Time Low";
            this.chkAllTimeLow.UseVisualStyleBackColor = true;
            this.chkAllTimeLow.Visible = false;
            // 
            // lblNewLow
            // 
            this.lblNewLow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblNewLow.AutoSize = true;
            this.lblNewLow.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewLow.ForeColor = System.Drawing.Color.Black;
            this.lblNewLow.Location = new System.Drawing.Point(0, 23);
            this.lblNewLow.Margin = new System.Windows.Forms.Padding(0);
            this.lblNewLow.Name = "lblNewLow";
            this.lblNewLow.Size = new System.Drawing.Size(58, 14);
            this.lblNewLow.TabIndex = 9;
            this.lblNewLow.Text = "New Low";
            this.lblNewLow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNewHigh
            // 
            this.lblNewHigh.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblNewHigh.AutoSize = true;
            this.lblNewHigh.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewHigh.ForeColor = System.Drawing.Color.Black;
            this.lblNewHigh.Location = new System.Drawing.Point(0, 3);
            this.lblNewHigh.Margin = new System.Windows.Forms.Padding(0);
            this.lblNewHigh.Name = "lblNewHigh";
            this.lblNewHigh.Size = new System.Drawing.Size(58, 14);
            this.lblNewHigh.TabIndex = 0;
            this.lblNewHigh.Text = "New High";
            this.lblNewHigh.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chk30DLow
            // 
            this.chk30DLow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chk30DLow.AutoSize = true;
            this.chk30DLow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.chk30DLow.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk30DLow.ForeColor = System.Drawing.Color.Black;
            this.chk30DLow.Location = new System.Drawing.Point(235, 21);
            this.chk30DLow.Margin = new System.Windows.Forms.Padding(0);
            this.chk30DLow.Name = "chk30DLow";
            this.chk30DLow.Size = new System.Drawing.Size(64, 18);
            this.chk30DLow.TabIndex = 11;
            this.chk30DLow.Text = "1 Month";
            this.chk30DLow.UseVisualStyleBackColor = true;
            // 
            // chk30DHigh
            // 
            this.chk30DHigh.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chk30DHigh.AutoSize = true;
            this.chk30DHigh.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk30DHigh.ForeColor = System.Drawing.Color.Black;
            this.chk30DHigh.Location = new System.Drawing.Point(235, 1);
            this.chk30DHigh.Margin = new System.Windows.Forms.Padding(0);
            this.chk30DHigh.Name = "chk30DHigh";
            this.chk30DHigh.Size = new System.Drawing.Size(64, 18);
            this.chk30DHigh.TabIndex = 10;
            this.chk30DHigh.Text = "1 Month";
            this.chk30DHigh.UseVisualStyleBackColor = true;
            // 
            // btnApply
            // 
            this.btnApply.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnApply.BackColor = System.Drawing.SystemColors.Control;
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnApply.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApply.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnApply.Location = new System.Drawing.Point(472, 1);
            this.btnApply.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(56, 23);
            this.btnApply.TabIndex = 7;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = false;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tableLayoutPanel2.ColumnCount = 9;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 83F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 143F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel2.Controls.Add(this.chkIncludeIndex, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkhide, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.pnlhelp, 8, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnSymList, 7, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnAToWatchList, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnApply, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.cbWL, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.cbXch, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblMsg, 2, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(724, 27);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // chkIncludeIndex
            // 
            this.chkIncludeIndex.AutoSize = true;
            this.chkIncludeIndex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkIncludeIndex.ForeColor = System.Drawing.Color.Black;
            this.chkIncludeIndex.Location = new System.Drawing.Point(56, 0);
            this.chkIncludeIndex.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkIncludeIndex.Name = "chkIncludeIndex";
            this.chkIncludeIndex.Size = new System.Drawing.Size(171, 25);
            this.chkIncludeIndex.TabIndex = 6;
            this.chkIncludeIndex.Text = "Exclude Index";
            this.chkIncludeIndex.UseVisualStyleBackColor = true;
            this.chkIncludeIndex.CheckedChanged += new System.EventHandler(this.chkIncludeIndex_CheckedChanged);
            // 
            // chkhide
            // 
            this.chkhide.AutoSize = true;
            this.chkhide.BackColor = System.Drawing.SystemColors.Control;
            this.chkhide.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkhide.ForeColor = System.Drawing.Color.Black;
            this.chkhide.Location = new System.Drawing.Point(3, 0);
            this.chkhide.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkhide.Name = "chkhide";
            this.chkhide.Size = new System.Drawing.Size(50, 25);
            this.chkhide.TabIndex = 5;
            this.chkhide.Text = "Hide";
            this.chkhide.UseVisualStyleBackColor = false;
            this.chkhide.CheckedChanged += new System.EventHandler(this.chkhide_CheckedChanged);
            // 
            // pnlhelp
            // 
            this.pnlhelp.BackColor = System.Drawing.SystemColors.Control;
            this.pnlhelp.Location = new System.Drawing.Point(693, 0);
            this.pnlhelp.Margin = new System.Windows.Forms.Padding(0);
            this.pnlhelp.Name = "pnlhelp";
            this.pnlhelp.Size = new System.Drawing.Size(30, 25);
            this.pnlhelp.TabIndex = 9;
            this.pnlhelp.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlhelp_Paint);
            // 
            // btnSymList
            // 
            this.btnSymList.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSymList.BackColor = System.Drawing.SystemColors.Control;
            this.btnSymList.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSymList.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSymList.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSymList.Location = new System.Drawing.Point(640, 1);
            this.btnSymList.Margin = new System.Windows.Forms.Padding(2, 0, 1, 0);
            this.btnSymList.Name = "btnSymList";
            this.btnSymList.Size = new System.Drawing.Size(52, 23);
            this.btnSymList.TabIndex = 8;
            this.btnSymList.Text = "S.List";
            this.btnSymList.UseVisualStyleBackColor = true;
            this.btnSymList.Click += new System.EventHandler(this.btnSymList_Click);
            // 
            // btnAToWatchList
            // 
            this.btnAToWatchList.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnAToWatchList.BackColor = System.Drawing.SystemColors.Control;
            this.btnAToWatchList.FlatAppearance.BorderColor = System.Drawing.Color.Green;
            this.btnAToWatchList.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Green;
            this.btnAToWatchList.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnAToWatchList.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAToWatchList.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAToWatchList.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAToWatchList.Location = new System.Drawing.Point(530, 1);
            this.btnAToWatchList.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btnAToWatchList.Name = "btnAToWatchList";
            this.btnAToWatchList.Size = new System.Drawing.Size(108, 23);
            this.btnAToWatchList.TabIndex = 0;
            this.btnAToWatchList.Text = "Add to Watchlist";
            this.btnAToWatchList.UseVisualStyleBackColor = true;
            this.btnAToWatchList.Click += new System.EventHandler(this.btnAToWatchList_Click);
            // 
            // cbWL
            // 
            this.cbWL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbWL.DropDownWidth = 160;
            this.cbWL.FormattingEnabled = true;
            this.cbWL.Location = new System.Drawing.Point(330, 1);
            this.cbWL.Margin = new System.Windows.Forms.Padding(2, 1, 0, 0);
            this.cbWL.Name = "cbWL";
            this.cbWL.Size = new System.Drawing.Size(140, 22);
            this.cbWL.TabIndex = 4;
            this.cbWL.SelectedIndexChanged += new System.EventHandler(this.cbWL_SelectedIndexChanged);
            // 
            // cbXch
            // 
            this.cbXch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbXch.FormattingEnabled = true;
            this.cbXch.Location = new System.Drawing.Point(244, 1);
            this.cbXch.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.cbXch.Name = "cbXch";
            this.cbXch.Size = new System.Drawing.Size(83, 22);
            this.cbXch.TabIndex = 1;
            this.cbXch.SelectedIndexChanged += new System.EventHandler(this.cbXch_SelectedIndexChanged);
            // 
            // lblMsg
            // 
            this.lblMsg.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = System.Drawing.SystemColors.Control;
            this.lblMsg.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg.ForeColor = System.Drawing.Color.Black;
            this.lblMsg.Location = new System.Drawing.Point(227, 0);
            this.lblMsg.Margin = new System.Windows.Forms.Padding(0);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(17, 25);
            this.lblMsg.TabIndex = 3;
            this.lblMsg.Text = "* Based on watch list in view";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 70);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(724, 166);
            this.panel1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.tableLayoutPanel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 27);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(724, 43);
            this.panel2.TabIndex = 0;
            // 
            // tbcEquity
            // 
            this.tbcEquity.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tbcEquity.Controls.Add(this.tbEquity);
            this.tbcEquity.Controls.Add(this.tbStockFO);
            this.tbcEquity.Controls.Add(this.tbCurFO);
            this.tbcEquity.Controls.Add(this.tbCom);
            this.tbcEquity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcEquity.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbcEquity.Location = new System.Drawing.Point(2, 2);
            this.tbcEquity.Margin = new System.Windows.Forms.Padding(0);
            this.tbcEquity.Name = "tbcEquity";
            this.tbcEquity.SelectedIndex = 0;
            this.tbcEquity.Size = new System.Drawing.Size(732, 263);
            this.tbcEquity.TabIndex = 0;
            this.tbcEquity.SelectedIndexChanged += new System.EventHandler(this.tbcEquity_SelectedIndexChanged);
            // 
            // tbEquity
            // 
            this.tbEquity.BackColor = System.Drawing.SystemColors.Control;
            this.tbEquity.Controls.Add(this.panel1);
            this.tbEquity.Controls.Add(this.panel2);
            this.tbEquity.Controls.Add(this.tableLayoutPanel2);
            this.tbEquity.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbEquity.Location = new System.Drawing.Point(4, 4);
            this.tbEquity.Margin = new System.Windows.Forms.Padding(0);
            this.tbEquity.Name = "tbEquity";
            this.tbEquity.Size = new System.Drawing.Size(724, 236);
            this.tbEquity.TabIndex = 0;
            this.tbEquity.Text = "Equity";
            // 
            // tbStockFO
            // 
            this.tbStockFO.BackColor = System.Drawing.SystemColors.Control;
            this.tbStockFO.Location = new System.Drawing.Point(4, 4);
            this.tbStockFO.Margin = new System.Windows.Forms.Padding(0);
            this.tbStockFO.Name = "tbStockFO";
            this.tbStockFO.Size = new System.Drawing.Size(138, 89);
            this.tbStockFO.TabIndex = 1;
            this.tbStockFO.Text = "Stock FUT";
            // 
            // tbCurFO
            // 
            this.tbCurFO.BackColor = System.Drawing.SystemColors.Control;
            this.tbCurFO.Location = new System.Drawing.Point(4, 4);
            this.tbCurFO.Margin = new System.Windows.Forms.Padding(0);
            this.tbCurFO.Name = "tbCurFO";
            this.tbCurFO.Size = new System.Drawing.Size(138, 89);
            this.tbCurFO.TabIndex = 2;
            this.tbCurFO.Text = "Currency FUT";
            // 
            // tbCom
            // 
            this.tbCom.BackColor = System.Drawing.SystemColors.Control;
            this.tbCom.Location = new System.Drawing.Point(4, 4);
            this.tbCom.Margin = new System.Windows.Forms.Padding(0);
            this.tbCom.Name = "tbCom";
            this.tbCom.Size = new System.Drawing.Size(138, 89);
            this.tbCom.TabIndex = 4;
            this.tbCom.Text = "Commodity FUT";
            // 
            // LiveScanner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "LiveScanner";
            this.Size = new System.Drawing.Size(736, 297);
            this.TableContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.tbcEquity.ResumeLayout(false);
            this.tbEquity.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Two rows of period boxes, highs on top and lows below, in columns Day, 1 Week, 2 Weeks,
        /// 1 Month, 3 Month, 52 Wk and the hidden all-time boxes.
        /// </summary>
        private Core.CTableLayoutPanel tableLayoutPanel1;
        private Core.CCheckBox chkDHigh;
        private Core.CCheckBox chkDLow;
        /// <summary>
        /// Labelled "1 Week" and gives code 2, and 3 with chk5DLow.
        /// </summary>
        private Core.CCheckBox chk5DHigh;
        private Core.CCheckBox chk5DLow;
        private System.Windows.Forms.Button btnApply;
        /// <summary>
        /// Labelled "1 Month" and gives code 6, and 7 with chk30DLow.
        /// </summary>
        private Core.CCheckBox chk30DHigh;
        private Core.CLabel lblNewHigh;
        private Core.CLabel lblNewLow;
        private Core.CCheckBox chk30DLow;
        /// <summary>
        /// One "52 Wk" box per side sets both the near and the full 52-week codes.
        /// </summary>
        private Core.CCheckBox chk52WLow;
        private Core.CCheckBox chk52WHigh;
        /// <summary>
        /// Labelled "2 Weeks" and gives code 5, and 4 with chk2WHigh.
        /// </summary>
        private Core.CCheckBox chk2WLow;
        private Core.CCheckBox chk2WHigh;
        private System.Windows.Forms.Button btnAToWatchList;
        /// <summary>
        /// Exchanges first, then "Watch List", filled in Init.
        /// </summary>
        private System.Windows.Forms.ComboBox cbXch;
        /// <summary>
        /// Hidden by Init on both entitlement paths.
        /// </summary>
        private Core.CLabel lblMsg;
        /// <summary>
        /// Lists for the pending exchange, filled by cbXch_SelectedIndexChanged and
        /// Populatesectors.
        /// </summary>
        private System.Windows.Forms.ComboBox cbWL;
        private Core.CCheckBox chkhide;
        private Core.CTableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Host of the grid added in InitTable.
        /// </summary>
        private Core.CPanel panel1;
        /// <summary>
        /// Hidden and not restored by LoadWl. While it is unticked, _nAth is -1 and a raw 14 falls
        /// through to the 52-week and shorter tests.
        /// </summary>
        private Core.CCheckBox chkAllTimeHigh;
        private Core.CCheckBox chkAllTimeLow;
        private System.Windows.Forms.Button btnSymList;
        /// <summary>
        /// Holds tableLayoutPanel1, and chkhide_CheckedChanged sets its height to 0 or 40.
        /// </summary>
        private Core.CPanel panel2;
        private TabControl tbcEquity;
        private TabPage tbEquity;
        private TabPage tbStockFO;
        private TabPage tbCurFO;
        private TabPage tbCom;
        /// <summary>
        /// Labelled "3 Month" and gives code 9, and 8 with chk90DHigh.
        /// </summary>
        private Core.CCheckBox chk90DLow;
        private Core.CCheckBox chk90DHigh;
        private Core.CPanel pnlhelp;
        /// <summary>
        /// Its label reads "Exclude Index", and ticking it drops index events.
        /// </summary>
        private Core.CCheckBox chkIncludeIndex;

        #endregion
    }
}
