/*
 * Lists the symbols that matched trend-scan conditions for one group, chosen by the constructor
 * argument: 1 for bullish, 2 for bearish, anything else for other indicators. TableInvalidate
 * rebuilds the token list from the shared scan results in TrendProcess and FrmTrendScanner,
 * reapplies the table's current sort and repaints. It runs on the UI thread when the group's
 * update event fires, and every 30 seconds from a background thread started in OnLoad. Hovering a
 * Ticker cell fills a floating panel with that symbol's matched conditions and times, filtered by
 * TrendProcess's enable flags; leaving the cell hides it. Selecting a row broadcasts
 * SymbolChanged. Destroying the handle stops the loop, unsubscribes the event and stores the table
 * managers back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Controls;
using Core;
using Core.Table;

namespace Prog
{
    public class TrendScanSymList : UserControl
    {
        /// <summary>
        /// One row of the hover panel: a condition code used to index _trend, and the time string
        /// stored with it.
        /// </summary>
        struct MatchCriteria
        {
            public int Criteria;
            public string Date;
        }
        private Table _tbl;
        private Table _tblul;
        private TableManager _tm;
        private TableManager _tmul;
        /// <summary>
        /// Main table columns; Ticker sorts with ASort and the other columns with NSort.
        /// </summary>
        private readonly TableColumn[] _col = {
                                                  new TableColumn( "Ticker",			130, 0, true, false ),
                                                  new TableColumn( "SYMBOL_TPRICE",      65, 1, true, TableDefaults.PriceLight, TableDefaults.PriceDark ),
                                                  new TableColumn( "SYMBOL_CHANGEPC",	 60, 2, true, true )
                                              };
        private readonly TableColumn[] _colul = {
                                                  new TableColumn( "APPTIME",			 75, 0, true, false ),
                                                  new TableColumn( "SCANCONDITION",	    150, 1, true, false )
                                              };
        private readonly Thread _t;
        private RowVector _tokens;
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Labels indexed directly by condition code 1 to 14, with index 0 as filler. Codes 15 to
        /// 18 have no entry and are folded onto 9 or 10 before lookup.
        /// </summary>
        private readonly string[] _trend = { "", "Open gap up", "Open gap down", "Crossing above P.Day’s high", "Crossing below P.Day’s low",
            "Crossing above P.Day’s close", "Crossing below P.Day’s close","Crossing above Moving Avg", "Crossing below Moving Avg",
            "Breached Res level 2", "Breached Sup level 2", "OI Change Above", "OI Change Below", "Crossing above open and Avg. price", "Crossing below open and Avg. price" };
        /// <summary>
        /// Cleared in OnHandleDestroyed to end Run's loop, which notices it after at most one
        /// 30-second sleep.
        /// </summary>
        private bool _proceed = true;
        /// <summary>
        /// Rebuilt on each hover over a Ticker cell and read by tblul_PaintCell.
        /// </summary>
        private readonly List<MatchCriteria> _tokDet = new List<MatchCriteria>();
        /// <summary>
        /// Group selector that picks the data dictionaries, the enable flags, the update event and
        /// the title prefix.
        /// </summary>
        private readonly int _bb;
        private Panel _pnlCri;
        private CToolStrip _tsSnap;
        private ToolStripLabel _tslblSnapTitle;
        /// <summary>
        /// Last mouse position over the grid; the hover panel is placed relative to it.
        /// </summary>
        private Point _snapLocation;
        private System.ComponentModel.IContainer components;

        public TrendScanSymList(int l)
        {
            _bb = l;
            InitializeComponent();
            TableCreation();
            // A background thread does not keep the process alive; it is started only in OnLoad.
            _t = new Thread(Run) { IsBackground = true, Name = "Trend Scanner Unique Symbol List Thread" };
        }

        private void TableCreation()
        {
            _tm = TableManagers.Get("TrendSymList");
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

        private void tbl_MouseLeaved(int rowIndex, int colIndex)
        {
            _pnlCri.Visible = false;
        }

        private void tbl_MouseEntered(int rowIndex, int colIndex)
        {
            // A negative index means the header or no row.
            if(rowIndex<0)
                return;
            if (_tbl.GetColumnID(colIndex) != "Ticker")
                return;
            // The row index is mapped through _tokens, so it follows the current sort order.
            var tok = _tokens.Token(rowIndex);
            Dictionary<int, string> ddTemp;
            switch (_bb)
            {
                case 1:
                        ddTemp = TrendProcess.UniToksBullish[tok];
                    break;
                case 2:
                        ddTemp = TrendProcess.UniToksBearish[tok];
                    break;
                default:
                        ddTemp = TrendProcess.UniToksOthers[tok];
                    break;
            }
            if (ddTemp==null || ddTemp.Count<=0)
                return;
            // Leaves the previous symbol's conditions out of the panel.
            _tokDet.Clear();
            switch (_bb)
            {
                case 1:
                    foreach (var val in ddTemp)
                    {
                        #region checking MLT
                        // A 'continue' inside this switch jumps to the next dictionary entry and
                        // skips the add, so a condition is dropped when its enable flag is off;
                        // codes with no case here are always kept. Codes 9, 15 and 17 all depend
                        // on BURES.
                        switch (val.Key)
                        {
                            case 1:
                                if (!TrendProcess.BUOPGAP)
                                    continue;
                                break;
                            case 3:
                                if (!TrendProcess.BURCPDAYHIGH)
                                    continue;
                                break;
                            case 5:
                                if (!TrendProcess.BURCPDAYCLOSE)
                                    continue;
                                break;
                            case 7:
                                if (!TrendProcess.BUMA)
                                    continue;
                                break;
                            case 9:
                            case 15:
                            case 17:
                                if (!TrendProcess.BURES)
                                    continue;
                                break;
                            case 13:
                                if (!TrendProcess.BUALOAVG)
                                    continue;
                                break;
                        }
                        #endregion
                        var mc = new MatchCriteria {Criteria = val.Key, Date = val.Value};
                        _tokDet.Add(mc);
                    }
                    break;
                case 2:
                    foreach (var val in ddTemp)
                    {
                        #region checking MLT
                        // Same filtering for bearish codes; 10, 16 and 18 all depend on BESUP.
                        switch (val.Key)
                        {
                            case 2:
                                if (!TrendProcess.BEOPGAP)
                                    continue;
                                break;
                            case 4:
                                if (!TrendProcess.BERCPDAYLOW)
                                    continue;
                                break;
                            case 6:
                                if (!TrendProcess.BERCPDAYCLOSE)
                                    continue;
                                break;
                            case 8:
                                if (!TrendProcess.BEMA)
                                    continue;
                                break;
                            case 10:
                            case 16:
                            case 18:
                                if (!TrendProcess.BESUP)
                                    continue;
                                break;
                            case 14:
                                if (!TrendProcess.BEBLOAVG)
                                    continue;
                                break;
                        }
                        #endregion
                        var mc = new MatchCriteria {Criteria = val.Key, Date = val.Value};
                        _tokDet.Add(mc);
                    }
                    break;
                default:
                    foreach (var val in ddTemp)
                    {
                        #region checking MLT
                        // Only codes 11 and 12 have flags in this group; every other code is kept.
                        switch (val.Key)
                        {
                            case 11:
                                if (!TrendProcess.OTOIHigh)
                                    continue;
                                break;
                            case 12:
                                if (!TrendProcess.OTOILow)
                                    continue;
                                break;
                        }
                        #endregion
                        var mc = new MatchCriteria {Criteria = val.Key, Date = val.Value};
                        _tokDet.Add(mc);
                    }
                    break;
            }
            _tslblSnapTitle.Text = @" " + Symbols.Symbols.Name(tok);
            // X is fixed at 25, and Y goes 25 pixels below the last mouse position.
            _snapLocation.X = 25;
            _snapLocation.Y += 25;
            var point = _snapLocation;
            // If the panel would pass 22 pixels above the bottom, it moves up by its height plus
            // 25 so that its bottom edge meets the cursor. With Height 400 and mouse Y 300: Y =
            // 325, and 325 + 180 > 378, so Y = 325 - 205 = 120.
            if (point.Y + _pnlCri.Height > Height - 22)
            {
                point.Y = point.Y - (_pnlCri.Height+25);
            }
            _pnlCri.Location = point;
            _pnlCri.Visible = true;
            _pnlCri.BringToFront();
            // The row count must match _tokDet before repainting, since tblul_PaintCell indexes it
            // by row.
            _tblul.RowCount = _tokDet.Count;
            _tblul.InvalidateTable();
        }

        void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            _snapLocation = e.Location;
        }

        private void InitSnapQuate()
        {
            _tmul = TableManagers.Get("TrendSymUlList");
            _tblul = new Table(_tmul, _colul);
            _tblul.PaintCell += tblul_PaintCell;
            // Fixed 280x180 size; its height is also used in the placement check when hovering.
            _pnlCri = new Panel { BorderStyle = BorderStyle.FixedSingle, Size = new Size(280, 180) };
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
            // Guards keep the paint from indexing outside _tokDet.
            if (e.Row < 0 )
                return;
            if (_tokDet == null || _tokDet.Count <= 0)
                return;
            if (e.Row >= _tokDet.Count)
                return;
            var str = "";
            switch (e.ID)
            {
                case "APPTIME":
                    str = _tokDet[e.Row].Date;
                    break;
                case "SCANCONDITION":
                    var c = _tokDet[e.Row].Criteria;
                    var type = c;
                    // Codes 15 and 17 share the label of 9, and codes 16 and 18 share the label of
                    // 10; the colour below still switches on the unfolded code, for example 17
                    // shows "Breached Res level 2" in green.
                    if (c == 15 || c==17)
                        type = 9;
                    if (c == 16 || c == 18)
                        type = 10;
                    str = _trend[type];
                    // Codes 1 and 2 have no case and keep the table's default text colour.
                    switch (c)
                    {
                        case 3:
                           e.TextColor= Color.FromArgb(0, 128, 192);
                            break;
                        case 4:
                            e.TextColor= Color.FromArgb(200, 128, 128);
                            break;
                        case 5:
                            e.TextColor= Color.FromArgb(0, 0, 255);
                            break;
                        case 6:
                            e.TextColor= Color.FromArgb(255, 128, 0);
                            break;
                        case 7:
                            e.TextColor= Color.FromArgb(0, 0, 160);
                            break;
                        case 8:
                            e.TextColor= Color.FromArgb(255, 0, 128);
                            break;
                        case 9:
                        case 15:
                        case 17:
                            e.TextColor= Color.FromArgb(0, 192, 0);
                            break;
                        case 10:
                        case 16:
                        case 18:
                            e.TextColor= Color.FromArgb(255, 128, 128);
                            break;
                        case 11:
                            e.TextColor = Color.FromArgb(255, 0, 128);
                            break;
                        case 12:
                            e.TextColor = Color.FromArgb(255, 128, 0);
                            break;
                        case 13:
                            e.TextColor = Color.Green;
                            break;
                        case 14:
                            e.TextColor = Color.Red;
                            break;
                    }
                    break;
            }
            e.CellValue = str;
        }

        private void tbl_SortColumn()
        {
            var id = _tbl.SortColumnId;
            // With no sort column chosen, the rows keep the order built in TableInvalidate.
            if (id == null)
                return;
            var order = _tbl.SortOrderColumn;
            if (id== "Ticker") 
                _tokens.ASort(id, order);
            else
                _tokens.NSort(id, order);
        }

        void tbl_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || _tokens==null || _tokens.Count <= 0 || rowIndex >=_tokens.Count)
                return;
            var token = _tokens.Token(rowIndex);
            // Non-positive tokens are ignored and nothing is broadcast.
            if (token <= 0)
                return;
            // Keeps the context menu pointed at the selected symbol.
            _cMenuSym.selectedToken = token;
            EventManager.Invoke("SymbolChanged", token);
        }

        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _tokens == null || _tokens.Count <= 0 || rowIndex >= _tokens.Count)
                return;
            var token = _tokens.Token(rowIndex);
            _cMenuSym.DoubleClickEvent(token);
        }

        private void tbl_PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0 || _tokens == null || _tokens.Count <= 0 || e.Row >= _tokens.Count )
                return;
            string value = Data.Symbol.Value(_tokens.Token(e.Row), e.ID);
            // Change columns: a leading "-" gives the down colour, and a value starting with
            // "0.00" or "NA" keeps the default colour. Any other value gives the up colour, so
            // "1.25" is drawn in the up colour as "1.25%".
            if (e.ID.StartsWith("SYMBOL_CHANGE"))
            {
                if (value.StartsWith("-"))
                    e.TextColor = TableDefaults.ChangeDownColor;
                else if (!value.StartsWith("0.00") && !value.StartsWith("NA"))
                    e.TextColor = TableDefaults.ChangeUpColor;
                value += "%";
            }
            e.CellValue = value;
        }

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );
            // Subscribes to the update event of this group only; OnHandleDestroyed removes the
            // same one.
            switch (_bb)
            {
                case 1:
                    EventManager.Add("UpdateTSBUScrips", UpdateTSScrips);
                    break;
                case 2:
                    EventManager.Add("UpdateTSBEScrips", UpdateTSScrips);
                    break;
                default:
                    EventManager.Add("UpdateTSOIScrips", UpdateTSScrips);
                    break;
            }
            _t.Start();
        }

        protected override void OnHandleDestroyed( EventArgs e )
        {
            // Stops Run's loop after its current sleep.
            _proceed = false;
            switch (_bb)
            {
                case 1:
                    EventManager.Remove("UpdateTSBUScrips", UpdateTSScrips);
                    break;
                case 2:
                    EventManager.Remove("UpdateTSBEScrips", UpdateTSScrips);
                    break;
                default:
                    EventManager.Remove("UpdateTSOIScrips", UpdateTSScrips);
                    break;
            }
            // Hands the table managers back under the same keys they were fetched with in
            // TableCreation and InitSnapQuate.
            TableManagers.Set("TrendSymList", _tm);
            TableManagers.Set("TrendSymUlList", _tmul);
            base.OnHandleDestroyed(e);
        }

        private void Run()
        {
            while (_proceed)
            {
                // Refreshes once as soon as the thread starts, then every 30 seconds, marshalling
                // the rebuild onto the UI thread.
                if (InvokeRequired) Invoke((MethodInvoker)(TableInvalidate));
                else TableInvalidate();
                Thread.Sleep(30000);
            }
        }

        /// <summary>
        /// The update event can be raised from another thread, so the rebuild is marshalled to the
        /// UI thread as in Run.
        /// </summary>
        private void UpdateTSScrips(object obj)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(TableInvalidate));
                return;
            }
            TableInvalidate();
        }

        private void TableInvalidate()
        {
            if (_tbl == null) return;
            // A new RowVector each time, so the previous rows and sort are discarded.
            _tokens = new RowVector();
            List<int> token;
            var mkt = 0;
            switch (_bb)
            {
                case 1:
                    #region Bullish
                    // The selection counts as a market only when its index is below the broker
                    // market count and the entitlement is above UserDiamond; otherwise the
                    // selected name is read as a watch list. For a market, "underlying fno scrips"
                    // (any case) uses CashInFO, index 0 uses CashTokens, and any other name uses
                    // the mapped index tokens. On the watch-list path mkt stays 0.
                    if (TrendProcess.BUSelWL < UC.GetBrokerMktCount() && LoginManager.Entitlement > FeatureMaster.UserDiamond)
                    {
                        mkt = UC.GetBrokerMktID(TrendProcess.BUSelWL);
                        token = TrendProcess.BUSelIndname.ToLower() == "underlying fno scrips" ? Symbols.Symbols.CashInFO(mkt) : TrendProcess.BUSelInd == 0 ? Symbols.Symbols.CashTokens(mkt) : Symbols.SIMap.MappedTokensList(mkt, TrendProcess.BUSelIndname);
                    }
                    else
                        token = WL.WList.GetWLItems(TrendProcess.BUSelIndname);
                    // A null token list leaves the table empty; otherwise the rows come from the
                    // scan results below.
                    if (token != null)
                    {
                        var sorted = new List<int>();
                        var count = TrendProcess.GetBullishCount();
                        // Walks the results from newest to oldest, bounded by both GetBullishCount
                        // and _bullish.Count, and keeps the first time each token is seen. The
                        // list is then reversed, so each symbol appears once, ordered by its
                        // latest match with the most recent last. Results for tokens A, B, A, C
                        // (oldest first) give C, A, B, which become rows B, A, C.
                        for (var i = 0; i < count; i++)
                        {
                            if (FrmTrendScanner._bullish.Count > 0 && i < FrmTrendScanner._bullish.Count)
                            {
                                var data = TrendProcess.GetBullishData(FrmTrendScanner._bullish[FrmTrendScanner._bullish.Count - 1 - i]);
                                if (data != null && !sorted.Contains(data.token))
                                    sorted.Add(data.token);
                            }
                        }
                        for (var i = sorted.Count - 1; i >= 0; i--) _tokens.Add(sorted[i]);
                                // Window title: group caption, then market name and selection
                                // name.
                                Parent.Text = Strings.Strings.Get("TRENDSCANBULLSYMLIST") + " - ";
                        Parent.Text += UC.GetMarketName(mkt) + "." + TrendProcess.BUSelIndname;
                    }
                    #endregion
                    break;
                case 2:
                    #region Bearish
                    // In this group mkt is looked up before the market test, so both paths use it
                    // in the title.
                    mkt = UC.GetBrokerMktID(TrendProcess.BESelWL);
                    if (TrendProcess.BESelWL < UC.GetBrokerMktCount() && LoginManager.Entitlement > FeatureMaster.UserDiamond)
                        token = TrendProcess.BESelIndName.ToLower() == "underlying fno scrips" ? Symbols.Symbols.CashInFO(mkt) : TrendProcess.BESelInd == 0 ? Symbols.Symbols.CashTokens(mkt) : Symbols.SIMap.MappedTokensList(mkt, TrendProcess.BESelIndName);
                    else
                        token = WL.WList.GetWLItems(TrendProcess.BESelIndName);
                    if (token != null)
                    {
                        var sorted = new List<int>();
                        var count = TrendProcess.GetBearishCount();
                        for (var i = 0; i < count; i++)
                        {
                            if (FrmTrendScanner._bearish.Count > 0 && i < FrmTrendScanner._bearish.Count)
                            {
                                var data = TrendProcess.GetBearishData(FrmTrendScanner._bearish[FrmTrendScanner._bearish.Count - 1 - i]);
                                if (data != null && !sorted.Contains(data.token))
                                    sorted.Add(data.token);
                            }
                        }
                        for (var i = sorted.Count - 1; i >= 0; i--) _tokens.Add(sorted[i]);
                    }
                    Parent.Text = Strings.Strings.Get("TRENDSCANBEARSYMLIST") + " - ";
                    Parent.Text += UC.GetMarketName(mkt) + "." + TrendProcess.BESelIndName;
                    #endregion
                    break;
                default:
                    #region OtherIndicators
                    if (TrendProcess.OTSelWL < UC.GetBrokerMktCount() && LoginManager.Entitlement > FeatureMaster.UserDiamond)
                    {
                        mkt = UC.GetBrokerMktID(TrendProcess.OTSelWL);
                        token = TrendProcess.OTSelIndName.ToLower() == "underlying fno scrips" ? Symbols.Symbols.CashInFO(mkt) : TrendProcess.OTSelInd == 0 ? Symbols.Symbols.CashTokens(mkt) : Symbols.SIMap.MappedTokensList(mkt, TrendProcess.OTSelIndName);
                    }
                    else
                        token = WL.WList.GetWLItems(TrendProcess.OTSelIndName);
                    if (token != null)
                    {
                        var sorted = new List<int>();
                        var count = TrendProcess.GetOICount();
                        for (var i = 0; i < count; i++)
                        {
                            if (FrmTrendScanner._others.Count > 0 && i < FrmTrendScanner._others.Count)
                            {
                                var data = TrendProcess.GetOIData(FrmTrendScanner._others[FrmTrendScanner._others.Count - 1 - i]);
                                if (data != null && !sorted.Contains(data.token))
                                    sorted.Add(data.token);
                            }
                        }
                        for (var i = sorted.Count - 1; i >= 0; i--) _tokens.Add(sorted[i]);
                    }
                    Parent.Text = Strings.Strings.Get("TRENDSCANOISYMLIST") + " - ";
                    Parent.Text += UC.GetMarketName(mkt) + "." + TrendProcess.OTSelIndName;
                    #endregion
                    break;
            }
            // Reapplies the user's current sort to the rebuilt list before the row count and
            // repaint.
            tbl_SortColumn();
            _tbl.RowCount = _tokens.Count;
            _tbl.InvalidateTable();
        }

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TrendScanSymList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TrendScanSymList";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
