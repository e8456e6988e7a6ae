/*
 * Shows a live table of symbol tokens gathered by the live scanner, with price and percent change,
 * plus a hover popup listing each token's scan hits. A background thread and the "UpdateLSScrips"
 * event both rebuild the table through TableInvalidate on the UI thread. The thread polls every 30
 * seconds until OnHandleDestroyed clears _proceed. Hovering the ticker column fills _tokDet from
 * ScanItem.UniqueToks, which tblul_PaintCell then reads row by row, while tbl_PaintCell reads the
 * current _tokens vector. Selection, double-click and the row menu pass the chosen token to
 * SymCMenu and other listeners.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Controls;
using Core;
using Core.Table;
using Data;
using Strings;
using Symbols;
using WL;
using System.ComponentModel;

namespace Prog
{
    public class LiveScanSymList : UserControl
    {
        #region Variables

        /// <summary>
        /// Refresh thread, created in the constructor and started in OnLoad; a Thread can only be
        /// started once.
        /// </summary>
        private readonly Thread _t;
        /// <summary>
        /// Row order of the main table; it is replaced by a new vector on every refresh and sorted
        /// in place.
        /// </summary>
        private RowVector _tokens;
        /// <summary>
        /// Main table columns; their IDs are also the field names passed to Symbol.Value in
        /// tbl_PaintCell.
        /// </summary>
        private readonly TableColumn[] _col = {
            new TableColumn("TICKER", 150, 0, true, false),
            new TableColumn("SYMBOL_TPRICE", 65, 1,true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("SYMBOL_CHANGEPC", 60, 2,true, true)};
        /// <summary>
        /// Popup columns, whose IDs tblul_PaintCell matches to MatchCriteria fields.
        /// </summary>
        private readonly TableColumn[] _colul =
        {
            new TableColumn("Time",60,0,true,false),
            new TableColumn("SCANCONDITION",120,1,true,false),
            new TableColumn("SYMBOL_TPRICE",60,2,true,false)
        };
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        private Panel _pnlCri;
        /// <summary>
        /// Last cursor position over the grid, used as the anchor for the popup.
        /// </summary>
        private Point _snapLocation;
        private Table _tbl;
        private Table _tblul;
        private TableManager _tm;
        private TableManager _tmul;
        private CToolStrip _tsSnap;
        private ToolStripLabel _tslblSnapTitle;
        /// <summary>
        /// Labels indexed by criteria code: even codes are highs, odd codes are lows, and longer
        /// periods have larger codes.
        /// </summary>
        private readonly string[] _type = new[] { "New High", "New Low", "New 1 Week High", "New 1 Week Low",
                                          "New 2 Weeks High", "New 2 Weeks Low", "New Month High",
                                          "New Month Low", "New 3 Month High", "New 3 Month Low",
                                          "near 52Wk high", "near 52Wk low", "New 52Wk High",
                                          "New 52Wk Low", "New All Time High", "New All Time Low" };
        /// <summary>
        /// Scan hits for the token under the mouse, one per popup row; rebuilt on each hover over
        /// the ticker column.
        /// </summary>
        private readonly List<MatchCriteria> _tokDet = new List<MatchCriteria>();
        /// <summary>
        /// Loop flag for Run; cleared when the handle is destroyed.
        /// </summary>
        private bool _proceed = true;
        private System.ComponentModel.IContainer components;


        #endregion Variables

        #region Constructors

        public LiveScanSymList()
        {
            InitializeComponent();
            _pnlCri = new Panel();
            TableCreation();
            _t = new Thread(Run)
            {
                IsBackground = true,
                Name = "Live Scanner Unique Symbol List Thread"
            };
        }
        /// <summary>
        /// Creates the main table from the layout stored under "LiveScanSym" and hooks its paint,
        /// sort, selection, hover and context-menu handlers, then builds the popup.
        /// </summary>
        private void TableCreation()
        {
            _tm = TableManagers.Get("LiveScanSym");
            _tbl = new Table(_tm, _col);
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.DoubleClick += tbl_DoubleClick;
            _tbl.SortColumn += tbl_SortColumn;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.Grid.MouseMove += Grid_MouseMove;

            _tbl.MouseEntered += tbl_MouseEntered;
            _tbl.MouseLeaved += tbl_MouseLeaved;

            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            Controls.Add(_tbl.Grid);
            InitSnapQuate();
        }
        #endregion Constructors

        #region Mouse and Cell events

        private void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            _snapLocation = e.Location;
        }

        #region info

        /// <summary>
        /// Builds the hover popup: a bordered 250x220 panel with a title strip and the hit table,
        /// hidden until tbl_MouseEntered shows it. The 220 height is what the flip test in
        /// tbl_MouseEntered uses.
        /// </summary>
        private void InitSnapQuate()
        {
            _tmul = TableManagers.Get("LiveScanUlSym");
            _tblul = new Table(_tmul, _colul);
            _tblul.PaintCell += tblul_PaintCell;

            _pnlCri = new Panel { BorderStyle = BorderStyle.FixedSingle, Size = new Size(250, 220) };

            _tsSnap = new CToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
            _tslblSnapTitle = new ToolStripLabel();

            _tsSnap.Items.Add(_tslblSnapTitle);

            _pnlCri.Controls.Add(_tblul.Grid);
            _pnlCri.Controls.Add(_tsSnap);
            _pnlCri.Visible = false;
            Controls.Add(_pnlCri);
        }

        private void tblul_PaintCell(PaintCellArgs e)
        {
            // Rows outside _tokDet leave the cell unset.
            if ((e.Row < 0) || (_tokDet == null) || (_tokDet.Count <= 0) || (e.Row >= _tokDet.Count)) return;

            string val = "";
            switch (e.ID)
            {
                case "Time":
                    val = _tokDet[e.Row].Date;
                    break;
                case "SYMBOL_TPRICE":
                    val = _tokDet[e.Row].Lprice;
                    break;
                case "SCANCONDITION":
                    int criteria = _tokDet[e.Row].Criteria;
                    // Negative codes leave the cell unset; tbl_MouseEntered never stores them.
                    if (criteria < 0) return;
                    val = _type[criteria];

                    // Highs are green and lows red, each darker the longer the period: code 0 uses
                    // green 220 and code 12 uses green 100. Codes 10 and 11 use the table's change
                    // colors instead.
                    switch (criteria)
                    {
                        case 0: //High
                            e.TextColor = Color.FromArgb(0, 220, 0);
                            break;
                        case 1:  //Low
                            e.TextColor = Color.FromArgb(220, 0, 0);
                            break;
                        case 2: //1 week high
                            e.TextColor = Color.FromArgb(0, 190, 0);
                            break;
                        case 3: //1 week low
                            e.TextColor = Color.FromArgb(190, 0, 0);
                            break;
                        case 4: //2 week high
                            e.TextColor = Color.FromArgb(0, 160, 0);
                            break;
                        case 5: //2 week low
                            e.TextColor = Color.FromArgb(160, 0, 0);
                            break;
                        case 6: //month high
                            e.TextColor = Color.FromArgb(0, 140, 0);
                            break;
                        case 7: //month low
                            e.TextColor = Color.FromArgb(140, 0, 0);
                            break;
                        case 8: // three month high
                            e.TextColor = Color.FromArgb(0, 120, 0);
                            break;
                        case 9:  // three month low
                            e.TextColor = Color.FromArgb(120, 0, 0);
                            break;
                        case 10:  //near year high
                            e.TextColor = TableDefaults.ChangeUpColor;
                            MatchCriteria mc = _tokDet[e.Row];
                            // Prefixes the distance as a percent with two decimals, so a Nearval
                            // of 1.234 gives "1.23% near 52Wk high".
                            val = mc.Nearval.ToString("N2") + "% " + val;
                            break;
                        case 11: // near year low
                            e.TextColor = TableDefaults.ChangeDownColor;
                            MatchCriteria pc = _tokDet[e.Row];
                            val = pc.Nearval.ToString("N2") + "% " + val;
                            break;
                        case 12: //year high
                            e.TextColor = Color.FromArgb(0, 100, 0);
                            break;
                        case 13: //year low
                            e.TextColor = Color.FromArgb(100, 0, 0);
                            break;

                    }
                    break;
            }
            e.CellValue = val;
        }

        /// <summary>
        /// One popup row: the criteria code that indexes _type, the hit's date and price text, and
        /// the near-value percentage shown for codes 10 and 11.
        /// </summary>
        private struct MatchCriteria
        {
            public int Criteria;
            public string Date;
            public string Lprice;
            public double Nearval;
        }

        #endregion


        private void tbl_MouseEntered(int rowIndex, int colIndex)
        {
            // Only the ticker column opens the popup.
            if (rowIndex < 0) return;
            if (_tbl.GetColumnID(colIndex) != "TICKER") return;
            int indexToken = _tokens.Token(rowIndex);


            // Tokens without scan hits show nothing, and the popup keeps its previous rows.
            List<ScanItem.ScanList> lstScanList = ScanItem.UniqueToks.ContainsKey(indexToken)
                ? ScanItem.UniqueToks[indexToken]
                : new List<ScanItem.ScanList>();
            if ((lstScanList == null) || (lstScanList.Count <= 0)) return;

            // Newest first by the Dt value.
            lstScanList = lstScanList.OrderByDescending(element => element.Dt).ToList();
            _tokDet.Clear();

            foreach (ScanItem.ScanList sl in lstScanList)
            {
                int t = sl.Val;
                int m;

                // m = t mod 2 splits codes into highs (even) and lows (odd); a negative odd t
                // gives m = -1 and matches neither case.
                Math.DivRem(t, 2, out m);
                int criteria = -1;

                // Within each parity, the exact year code and the near-year code are tested first;
                // otherwise the code maps to the highest enabled period it reaches. Example: t = 8
                // with THRH off and OM on gives 6, and t = 10 gives 10 only if some high flag is
                // set.
                switch (m)
                {
                    case 0: //High
                        if (ScanItem.YH && t == 12)
                        {
                            criteria = 12;
                        }
                        else if (t == 10)
                        {
                            if (ScanItem.YH || ScanItem.THRH || ScanItem.OM || ScanItem.TH || ScanItem.WH || ScanItem.H)
                                criteria = 10;
                        }
                        else if ((ScanItem.THRH) && 8 <= t)
                        {
                            criteria = 8;
                        }
                        else if ((ScanItem.OM) && 6 <= t)
                        {
                            criteria = 6;
                        }
                        else if ((ScanItem.TH) && 4 <= t)
                        {
                            criteria = 4;
                        }
                        else if ((ScanItem.WH) && 2 <= t)
                        {
                            criteria = 2;
                        }
                        else if ((ScanItem.H) && 0 <= t)
                        {
                            criteria = 0;
                        }
                        break;
                    case 1: //Low
                        if (ScanItem.YL && t == 13)
                        {
                            criteria = 13;
                        }
                        else if (t == 11)
                        {
                            if (ScanItem.YL || ScanItem.THRL || ScanItem.TL || ScanItem.OL || ScanItem.WL || ScanItem.L)
                                criteria = 11;
                        }
                        else if ((ScanItem.THRL) && 9 <= t)
                        {
                            criteria = 9;
                        }
                        else if ((ScanItem.OL) && 7 <= t)
                        {
                            criteria = 7;
                        }
                        else if ((ScanItem.TL) && 5 <= t)
                        {
                            criteria = 5;
                        }
                        else if ((ScanItem.WL) && 3 <= t)
                        {
                            criteria = 3;
                        }
                        else if ((ScanItem.L) && 1 <= t)
                        {
                            criteria = 1;
                        }
                        break;
                }

                // Hits whose enabled flags match no period are dropped.
                if (criteria >= 0)
                {
                    MatchCriteria mcObj = new MatchCriteria
                    {
                        Criteria = criteria,
                        Date = sl.Dt,
                        Lprice = sl.Lprice,
                        Nearval = sl.NearVal
                    };

                    _tokDet.Add(mcObj);
                }
            }

            _tslblSnapTitle.Text = " " + Symbols.Symbols.Name(indexToken);
            // Pins the popup to x = 25 and 25 px below the last cursor Y. The shift is written
            // back into _snapLocation, so hovering again without moving adds another 25.
            _snapLocation.X = 25;
            _snapLocation.Y += 25;
            Point location = _snapLocation;
            // Flips the popup above the cursor when its bottom would pass Height - 22. Example:
            // with Height 400 and cursor Y 200, Y becomes 225; 225 + 220 = 445 > 378, so Y becomes
            // 225 - 245 = -20.
            if ((location.Y + _pnlCri.Height) > (Height - 22))
                location.Y = (location.Y - (_pnlCri.Height + 25));

            _pnlCri.Location = location;
            _pnlCri.Visible = true;
            _pnlCri.BringToFront();
            // The row count is set before invalidating so the popup paints every hit.
            _tblul.RowCount = _tokDet.Count;
            _tblul.InvalidateTable();
        }

        /// <summary>
        /// Hides the popup on leaving a cell; the rows stay in _tokDet until the next hover.
        /// </summary>
        private void tbl_MouseLeaved(int rowIndex, int colIndex)
        {
            _pnlCri.Visible = false;
        }

        #endregion Cell and Mouse events

        #region Sorting related events

        private void tbl_SortColumn()
        {
            var column = _tbl.SortColumnId;
            // With no sort column chosen, the current order is kept.
            if (column == null) return;
            var sortOrder = _tbl.SortOrderColumn;
            // "TICKER" sorts as text; every other column sorts numerically.
            if (column == "TICKER")
            {
                _tokens.ASort(column, sortOrder);
                return;
            }

            _tokens.NSort(column, sortOrder);
        }

        #endregion Sorting related events

        #region Row Selection events

        private void tbl_RowSelectionChanged(int rowIndex)
        {
            // Ignores rows outside _tokens and tokens that are not positive.
            if (rowIndex < 0 || _tokens == null || _tokens.Count <= 0 || rowIndex >= _tokens.Count) return;
            int tk = _tokens.Token(rowIndex);
            if (tk <= 0) return;

            // Records the token for the context menu and broadcasts "SymbolChanged" to other
            // listeners.
            _cMenuSym.selectedToken = tk;
            EventManager.Invoke("SymbolChanged", tk);
        }

        #endregion Row selection events

        #region Cell related events

        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _tokens == null || _tokens.Count <= 0 || rowIndex >= _tokens.Count) return;

            int tk = _tokens.Token(rowIndex);
            // SymCMenu decides what a double-click opens.
            _cMenuSym.DoubleClickEvent(tk);

        }

        private void tbl_PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0 || _tokens == null || _tokens.Count <= 0 || e.Row >= _tokens.Count) return;

            // The column ID is passed straight to Symbol.Value as the field to read.
            string val = Symbol.Value(_tokens.Token(e.Row), e.ID);
            // Change columns are colored by the sign of the text and get a percent sign: "-1.25"
            // shows as "-1.25%" in the down color, and "0.00" shows in the up color.
            if (e.ID.StartsWith("SYMBOL_CHANGE"))
            {
                e.TextColor = val.StartsWith("-")
                                  ? TableDefaults.ChangeDownColor
                                  : TableDefaults.ChangeUpColor;
                val += "%";
            }
            e.CellValue = val;
        }

        #endregion Cell related events

        #region Load Event

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Subscribes before starting the thread; both paths end in TableInvalidate.
            EventManager.Add("UpdateLSScrips", UpdateLsScrips);
            // The first refresh runs at once on the thread, and later ones follow every 30
            // seconds.
            _t.Start();
        }
        #endregion Load Event

        #region OnHandleDestroyed events

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Stops Run after its current sleep, unsubscribes the event, and hands both table
            // managers back under the keys they were fetched with.
            _proceed = false;
            EventManager.Remove("UpdateLSScrips", UpdateLsScrips);
            TableManagers.Set("LiveScanSym", _tm);
            TableManagers.Set("LiveScanUlSym", _tmul);
            base.OnHandleDestroyed(e);
        }

        #endregion onHandleDestroyed events

        #region RunThread events

        private void Run()
        {
            while (_proceed)
            {
                // TableInvalidate touches controls, so from this thread it goes through Invoke,
                // which waits until the UI thread has run it.
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => TableInvalidate()));
                }
                else
                {
                    TableInvalidate();
                }

                // 30000 ms is 30 seconds between refreshes; a cleared _proceed is noticed only
                // after the sleep ends.
                Thread.Sleep(30000);
            }
        }
        private void UpdateLsScrips(object obj)
        {
            // The event may arrive on any thread, so it is sent to the UI thread the same way Run
            // does.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => TableInvalidate()));
                return;
            }

            TableInvalidate();
        }

        /// <summary>
        /// Rebuilds _tokens from scratch, updates the host window title, reapplies the current sort
        /// and repaints the table.
        /// </summary>
        private void TableInvalidate()
        {
            if (_tbl == null) return;
            _tokens = new RowVector();
            List<int> tokens = new List<int>();
            int mktId = 0;

            //For Diamond or lower user : He can view  Work List only...
            if (LoginManager.Entitlement <= FeatureMaster.UserDiamond)
            {
                mktId = 0;
                tokens = WList.GetWLItems(ScanItem.SelIndName);
            }
            else
            {
                //suppose select exchange like BSE,NSE,MCX it means List selected indice of mapped and based up on selected exchange
                if (ScanItem.SelXch < UC.GetBrokerMktCount())
                {
                    // Index names are compared case-insensitively: "underlying fno scrips" picks
                    // Symbols.CashInFO, "all markets" picks Symbols.CashTokens, and any other name
                    // picks the tokens SIMap maps to that index for the market.
                    mktId = UC.GetBrokerMktID(ScanItem.SelXch);
                    if (ScanItem.SelIndName.ToLower() == "underlying fno scrips")
                    {
                        tokens = Symbols.Symbols.CashInFO(mktId);
                    }
                    else
                        tokens = ScanItem.SelIndName.ToLower() == "all markets"
                                 ? Symbols.Symbols.CashTokens(mktId)
                                 : SIMap.MappedTokensList(mktId, ScanItem.SelIndName);
                }//suppose select exchange Work List...
                else if (ScanItem.SelXch >= UC.GetBrokerMktCount())
                {
                    // The market id is still fetched for the title, while the tokens come from the
                    // work list named by SelIndName.
                    mktId = UC.GetBrokerMktID(ScanItem.SelXch);
                    tokens = WList.GetWLItems(ScanItem.SelIndName);
                }

            }
            // Needs a parent; the title becomes the localized label, " - ", the market name, "."
            // and the index name.
            Parent.Text = Strings.Strings.Get("LIVESCANSYMLIST") + " - ";
            Parent.Text += UC.GetMarketName(mktId) + "." + ScanItem.SelIndName;


            // When the selection yields a non-null list, rows come from
            // LiveScanner.LoadUniqueSymbolListLS, added last to first, so its final entry becomes
            // row 0 unless a sort column reorders them.
            if (tokens != null)
            {
                List<int> lstUniqueTokens = new List<int>();
                lstUniqueTokens = LiveScanner.LoadUniqueSymbolListLS();
                for (int i = lstUniqueTokens.Count - 1; i >= 0; --i)
                {
                    _tokens.Add(lstUniqueTokens[i]);
                }
            }
            //Symbol Desc sorting on Given Criteria Scrips...

            tbl_SortColumn();
            // The row count comes from the rebuilt vector before the repaint.
            _tbl.RowCount = _tokens.Count;
            _tbl.InvalidateTable();
        }
        #endregion RunThread Events

        #region Windows Form Designer generated code

        /// <summary>
        /// components comes from InitializeComponent; the refresh thread is stopped through
        /// _proceed in OnHandleDestroyed, not here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
