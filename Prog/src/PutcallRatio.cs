/*
 * Shows the put/call ratio leaders and laggards for one market in two tables. Choosing a market in
 * the combo loads that market's underlying tokens into _ctok, subscribes their options and
 * rebuilds both tables at once. A rebuild holds _lk while it asks Putcallratios for each token's
 * call count, put count and ratio. It keeps the tokens that pass the filter in _pcrData and sorts
 * them into _leaders and _laggards, each cut to MAXITEM entries, then invalidates the tables. The
 * paint handlers take the same lock and read those lists back. A background thread repeats the
 * rebuild until the handle is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;


using Strings;
using Core;
using Core.Table;
using Controls;
using AppLogs;
using Data;
using Symbols;

using ic = System.ComponentModel;

namespace Prog
{
    /// <summary>
    /// Two tables showing the MAXITEM highest and lowest put/call ratios for the selected market. A
    /// background thread rebuilds them every 15 seconds.
    /// </summary>
    public class PutcallRatio : WndFrame
    {

        #region fileds
        /// <summary>
        /// Every token in _leaders and _laggards must be a key here, because the sort comparers and
        /// Paintcell index it without checking.
        /// </summary>
        private readonly Dictionary<int, PutCallInfo> _pcrData;
        private readonly List<int> _pcRlist;
        /// <summary>
        /// Applied to both tables as FillLastColumn in TableCreation.
        /// </summary>
        private readonly bool _fillcol;
        /// <summary>
        /// Tokens ordered from lowest ratio up, cut to at most MAXITEM after each rebuild; row i of
        /// the laggards table shows entry i.
        /// </summary>
        private readonly List<int> _laggards;
        /// <summary>
        /// Tokens ordered from highest ratio down, cut the same way; row i of the leaders table
        /// shows entry i.
        /// </summary>
        private readonly List<int> _leaders;
        /// <summary>
        /// Serialises rebuilds from the background thread and from market changes on the UI thread.
        /// </summary>
        private readonly object _lk = new object();
        /// <summary>
        /// Paintcell switches on these same four names to choose what each cell shows.
        /// </summary>
        private readonly TableColumn[] _col = new []{new TableColumn("COMPANY", 130, 0, true, false),
                                                     new TableColumn("PUTS", 65, 1, true, true),
                                                     new TableColumn("CALLS", 65, 2, true, true),
                                                     new TableColumn("PUTCALLRATIOS", 90 , 3, true, true)};
        /// <summary>
        /// Supplies each token's call count, put count and ratio.
        /// </summary>
        private readonly Putcallratios _pc;
        private readonly Thread _t;
        /// <summary>
        /// Underlying tokens of the selected market. It is null until a market is chosen and is
        /// replaced on every combo change.
        /// </summary>
        private List<int> _ctok;
        /// <summary>
        /// Option tokens subscribed for the current market, kept so the next SubscribeOptions call
        /// can release them.
        /// </summary>
        private List<int> _options = new List<int>();
        /// <summary>
        /// Both the row count of each table and the cut length of each list. RowCount is set from
        /// it only in TableCreation, so changing it later would not resize the tables.
        /// </summary>
        private int MAXITEM = 10;
        /// <summary>
        /// One menu serves both tables, so selectedToken holds whichever row was selected last in
        /// either table.
        /// </summary>
        private readonly SymCMenu _cMenuSym = new SymCMenu();

        private Table _tblputcallLeaders;
        private Table _tblputcallLaggards;
        private TableManager _tm;
        /// <summary>
        /// Written on the UI thread in OnHandleDestroyed and read by the refresh loop on the
        /// background thread.
        /// </summary>
        private bool proceed = true;

        #endregion

        #region Ctors

        public PutcallRatio(bool col, bool bar)
        {
            InitializeComponent();
            _pc = new Putcallratios();
            _pcrData = new Dictionary<int, PutCallInfo>();
            _leaders = new List<int>();
            _laggards = new List<int>();
            _pcRlist = new List<int>();
            ToolBarVisible = bar;
            _fillcol = col;
            CaptionText = Strings.Strings.Get("PUTCALLRATIO");
            lblnote.Text = Strings.Strings.Get("UPDATES");
            // The combo is filled before any market is chosen; OnLoad makes the first selection.
            Comboload();
            // The tables must exist before the thread or any selection can trigger a rebuild and
            // repaint.
            TableCreation();
            // The thread is started in OnLoad after a market is selected, so its first pass
            // already has tokens. As a background thread it does not keep the process alive.
            _t = new Thread(Start) { IsBackground = true, Name = "Put Call Ratio Thread" };

        }

        #endregion

        #region Winform Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The default exchange id is used as a combo index and applied only when it is in
            // range. Setting it raises SelectedIndexChanged, which loads _ctok and refreshes once
            // before the thread starts.
            if (cbmarket.Items.Count > LoginManager.SetDefaultExchangeID)
                this.cbmarket.SelectedIndex = LoginManager.SetDefaultExchangeID;
            // A Thread object can be started only once, so this relies on OnLoad running once for
            // the control.
            _t.Start();
            Logs.WriteFeatureCount("FOPCLDRLAG");
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Both tables are removed from the table list so they are no longer tracked after the
            // handle is gone.
            if (_tblputcallLaggards != null)
                _tblputcallLaggards.RemoveTableList(_tblputcallLaggards);

            if (_tblputcallLeaders != null)
                _tblputcallLeaders.RemoveTableList(_tblputcallLeaders);

            EventManager.Remove("GlobalFontChanged", CustFontChanged);
            // With an empty list, options is empty, so nothing new is subscribed and every option
            // token from the last market is released.
            SubscribeOptions(new List<int>());
            // The refresh loop sees this after its current sleep, so it can run up to 15 seconds
            // longer.
            proceed = false;
            base.OnHandleDestroyed(e);

        }
        #endregion

        //**********************************
        // intialise the combo box with available exchanges
        //***********************************

        private void Comboload()
        {
            // Item i holds broker market i, and cbmarket_SelectedIndexChanged relies on that when
            // it passes SelectedIndex to GetBrokerMktID.
            cbmarket.Items.Clear();
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                cbmarket.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));

            }
        }
   
        #region Table Manager&Size manager


        private void TableCreation()
        {
            // The manager is looked up by type name, so every PutcallRatio instance shares one.
            _tm = TableManagers.Get(GetType().Name);

            _tblputcallLeaders = new Table(_tm, this._col);
            _tblputcallLaggards = new Table(_tm, this._col);

            _tblputcallLeaders.RowCount = MAXITEM;
            _tblputcallLaggards.RowCount = MAXITEM;
            _tblputcallLeaders.FillLastColumn = _fillcol;
            _tblputcallLaggards.FillLastColumn = _fillcol;

            // The tables keep no cell text of their own; each repaint asks these handlers for it.
            _tblputcallLeaders.PaintCell += tblputcallLeaders_PaintCell;

            _tblputcallLaggards.PaintCell += tblputcallLaggards_PaintCell;

            _tblputcallLeaders.DoubleClick += tblputcallLeaders_DoubleClick;
            _tblputcallLaggards.DoubleClick += tblputcallLaggards_DoubleClick;

            _tblputcallLeaders.RowSelectionChanged += tblputcallLeaders_RowSelectionChanged;
            _tblputcallLaggards.RowSelectionChanged += tblputcallLaggards_RowSelectionChanged;


            _tblputcallLeaders.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _tblputcallLaggards.ContextMenuStripRow = _cMenuSym.MkMenu(true);

            
            Leaderpanel.Controls.Add(_tblputcallLeaders.Grid);
            Lagerpanel.Controls.Add(_tblputcallLaggards.Grid);

            // Removed again in OnHandleDestroyed.
            EventManager.Add("GlobalFontChanged", CustFontChanged);

        }

        /// <summary>
        /// Reapplies the shared manager's settings to both tables after a global font change.
        /// </summary>
        private void CustFontChanged(object obj)
        {
            _tblputcallLeaders.Customize(_tm);
            _tblputcallLaggards.Customize(_tm);
        }
        private void tblputcallLeaders_RowSelectionChanged(int rowIndex)
        {
            // The table always has MAXITEM rows but the list may be shorter, so clicks on empty
            // rows are ignored.
            if (rowIndex < 0 || rowIndex >= _leaders.Count)
                return;
            var toke = _leaders[rowIndex];
            // The context menu acts on this token, so it must be set before the menu opens.
            _cMenuSym.selectedToken = toke;

            if (rowIndex >= 0)
                _tblputcallLeaders.ClearSelection(_tblputcallLeaders);
            _tblputcallLeaders.selectedToken = toke;

            // Other windows that listen for SymbolChanged follow the selected row.
            EventManager.Invoke("SymbolChanged", toke);
        }

        private void tblputcallLaggards_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= _laggards.Count)
                return;
            var toke = _laggards[rowIndex];
            _cMenuSym.selectedToken = toke;

            if (rowIndex >= 0)
                _tblputcallLaggards.ClearSelection(_tblputcallLaggards);
            _tblputcallLaggards.selectedToken = toke;
            EventManager.Invoke("SymbolChanged", toke);
        }

        #endregion

        #region Private Methods


        private void Start()
        {
            // The first pass runs at once, then one pass every 15 000 ms.
            while (proceed)
            {
                DisplayPutCallRatio();
                // The thread sleeps outside the lock, so rebuilds triggered by market changes are
                // not delayed.
                Thread.Sleep(15000);
            }
        }
        private void cbmarket_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected.
            if (cbmarket.SelectedIndex < 0)
                return;

            // The combo index is the broker market index because Comboload filled the items in
            // that order.
            var selectedMarketID = UC.GetBrokerMktID(cbmarket.SelectedIndex);


            var selectedMarketName = UC.GetMarketName(selectedMarketID);
            // _ctok is replaced before the subscription check. For an inactive market it is
            // emptied, so later background passes show empty tables.
            _ctok = Symbols.Symbols.CashInFO(selectedMarketID);

            if (!UC.IsActiveMarket(selectedMarketID))
            {
                ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " "+ selectedMarketName + " " + Strings.Strings.Get("XCH"));
                _ctok.Clear();
                // The data is cleared and repainted at once rather than waiting up to 15 seconds
                // for the next background pass.
                ClearData();
                Refreshtable();
                return;
            }

            // Options are subscribed before the immediate rebuild, so later background passes can
            // use the new market's data.
            SubscribeOptions(_ctok);
            DisplayPutCallRatio();
        }

        /// <summary>
        /// The feed streams subscribed tokens only, so the options of the market's underlyings are
        /// subscribed as the Futures window subscribes its futures, and the last market's released.
        /// </summary>
        private void SubscribeOptions(List<int> underlyings)
        {
            var options = new List<int>();
            foreach (var tok in underlyings)
                options.AddRange(Symbols.Symbols.UnderlyingOptions(tok) ?? new List<int>());
            // The new tokens are added before the previous market's tokens are released.
            DataParseSnap.AddOnDemandFnOTokens(options);
            WL.BList.RemoveTradeFnOToken(_options);
            // Stored so the next call, including the empty call on teardown, releases exactly
            // these tokens.
            _options = options;
        }

        private void ClearData()
        {
            _pcRlist.Clear();
            _pcrData.Clear();
            _leaders.Clear();
            _laggards.Clear();
        }
        private void DisplayPutCallRatio()
        {
            lock (_lk)
            {
                try
                {
                    // Both lists and the data are rebuilt from scratch on every pass.
                    ClearData();
                    // _ctok stays null until a market has been selected.
                    if (_ctok == null) return;
                    // Both lists are sorted by Sorter.InsertionSort with the comparers below.
                    var sort = new Sorter();
                    foreach (var toke in _ctok)
                    {
                        int call = 0;
                        int put = 0;

                        // The counts come back through the ref parameters, which start at 0 for
                        // each token.
                        var pcratio = Getratio(toke, ref call, ref put);

                        // Thin contracts are skipped. Calls plus puts must exceed 200 and the
                        // ratio must be positive. For example, 150 + 60 = 210 passes and 150 + 50
                        // = 200 is dropped. ContainsKey drops repeated tokens.
                        if (!_pcrData.ContainsKey(toke) && call + put > 200 && pcratio > 0)
                        {
                            // The same token goes into both lists; only the sort and cut make them
                            // differ.
                            _pcrData.Add(toke, new PutCallInfo(call, put, pcratio));
                            _leaders.Add(toke);
                            _laggards.Add(toke);

                        }
                    }

                    // Both lists start from the same qualifying set, so with fewer than 2 ×
                    // MAXITEM entries one stock can appear in both tables.
                    sort.InsertionSort(_leaders, SortleadersAsc);
                    // RemoveRange starts at MAXITEM and keeps the first MAXITEM entries. With 25
                    // entries and MAXITEM 10 it starts at 25 - 15 = 10 and removes 15, leaving
                    // indices 0 to 9.
                    if (_leaders.Count > MAXITEM)
                        _leaders.RemoveRange(_leaders.Count - (_leaders.Count - MAXITEM), _leaders.Count - MAXITEM);


                    sort.InsertionSort(_laggards, SortlaggardsAsc);
                    if (_laggards.Count > MAXITEM)
                        _laggards.RemoveRange(_laggards.Count - (_laggards.Count - MAXITEM), _laggards.Count - MAXITEM);

                    // Table repaints must run on the UI thread, so a pass from the background
                    // thread goes through BeginInvoke.
                    if (InvokeRequired)
                        BeginInvoke(new MethodInvoker(() =>
                        {
                            // BeginInvoke does not wait, so the repaint runs after this lock is
                            // released, and the paint handlers then take _lk themselves.
                            Refreshtable();
                        }));
                    else
                    {
                        Refreshtable();
                    }
                }
                catch (Exception ex)
                {
                    // Any failure is logged and swallowed, so the refresh loop keeps running.
                    Logs.Write(ex, "Put Call Ratio");
                }
            }
        }

        /// <summary>
        /// Returns the ratio from Putcallratios and writes the counts into call and put.
        /// </summary>
        private float Getratio(int toke, ref int call, ref int put)
        {
            return _pc.DisplayPutCallRatiosoi(toke, ref call, ref put);
           
        }

        private float GetPCRatio(int tok)
        {
            int call = 0;
            int put = 0;
            float pcratio = _pc.DisplayPutCallRatios(tok, ref call, ref put);

            if (!_pcrData.ContainsKey(tok) && call + put > 100)
            {
                _pcrData.Add(tok, new PutCallInfo(call, put, pcratio));
            }

            return pcratio;
        }
     

        /// <summary>
        /// Comparing y to x puts the highest ratio first.
        /// </summary>
        private int SortleadersAsc(int x, int y)
        {
            var x1 = _pcrData[x].Pcr;
            var x2 = _pcrData[y].Pcr;
            // With ratios 1.5 for x and 0.8 for y, 0.8.CompareTo(1.5) is negative, so under the
            // usual comparer convention x, the higher ratio, sorts first.
            return int.Parse(x2.CompareTo(x1).ToString());
        }

        /// <summary>
        /// Comparing x to y puts the lowest ratio first.
        /// </summary>
        private int SortlaggardsAsc(int x, int y)
        {
            var x1 = _pcrData[x].Pcr;
            var x2 = _pcrData[y].Pcr;
            // With ratios 1.5 for x and 0.8 for y, 1.5.CompareTo(0.8) is positive, so y, the lower
            // ratio, sorts first.
            return int.Parse(x1.CompareTo(x2).ToString());
        }
        #endregion

        #region Table Paint and DoubleClickEvents

        /// <summary>
        /// Only marks both tables for repaint. Cell text is fetched later through the PaintCell
        /// handlers, so this must run on the UI thread.
        /// </summary>
        private void Refreshtable()
        {
            _tblputcallLeaders.InvalidateTable();
            _tblputcallLaggards.InvalidateTable();
        }

        private void tblputcallLeaders_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= _leaders.Count)
                return;
            var toke = _leaders[rowIndex];
            // Passes the token to the shared menu's double-click action.
            _cMenuSym.DoubleClickEvent(toke);
        }

        private void tblputcallLaggards_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= _laggards.Count)
                return;
            var toke = _laggards[rowIndex];
            _cMenuSym.DoubleClickEvent(toke);
        }

        private void tblputcallLeaders_PaintCell(PaintCellArgs e)
        {
            // The lock stops a background rebuild from clearing the lists or _pcrData while a cell
            // is read.
            lock (_lk)
            {
                if (_leaders == null || _leaders.Count <= 0)
                    return;

                // Rows beyond the list length stay blank.
                if (e.Row >= _leaders.Count)
                    return;

                // By here e.Row is a valid index into _leaders.
                Paintcell(e, _leaders);
            }
        }

        private void tblputcallLaggards_PaintCell(PaintCellArgs e)
        {
            lock (_lk)
            {
                if (_laggards == null || _laggards.Count <= 0)
                    return;

                if (e.Row >= _laggards.Count)
                    return;

                Paintcell(e, _laggards);
            }

        }

        private void Paintcell(PaintCellArgs e, List<int> oiList)
        {
            

            var value = "";

            // The callers have already checked that e.Row is below the list count.
            var toke = oiList[e.Row];
            switch (e.ID)
            {
                case "COMPANY":
                    // The ticker comes from symbol data, not from _pcrData.
                    value = Symbol.Value(toke, "Ticker");
                    break;
                case "PUTS":
                    value = _pcrData[toke].Puts.ToString();
                    break;
                case "CALLS":
                    value = _pcrData[toke].Calls.ToString();
                    break;
                case "PUTCALLRATIOS":
                    // N2 gives two decimals, for example 1.2345 becomes "1.23" in an
                    // invariant-style culture.
                    value = _pcrData[toke].Pcr.ToString("N2");
                    break;
            }

            // A column ID that matches no case gets an empty string.
            e.CellValue = value;

        }

        #endregion 

        #region Framework supplied 

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Framework supplied 
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new Core.CSplitContainer();
            this.tableLayoutPanelleaders = new Core.CTableLayoutPanel();
            this.cbmarket = new System.Windows.Forms.ComboBox();
            this.lblLeaders = new Core.CLabel();
            this.Leaderpanel = new Core.CPanel();
            this.tableLayoutPanelLagers = new Core.CTableLayoutPanel();
            this.lblnote = new Core.CLabel();
            this.lblLagers = new Core.CLabel();
            this.Lagerpanel = new Core.CPanel();
            this.TableContainer.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanelleaders.SuspendLayout();
            this.tableLayoutPanelLagers.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Size = new System.Drawing.Size(706, 22);
            // 
            // TableContainer
            // 
            this.TableContainer.Controls.Add(this.splitContainer1);
            this.TableContainer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TableContainer.Location = new System.Drawing.Point(0, 22);
            this.TableContainer.Margin = new System.Windows.Forms.Padding(0);
            this.TableContainer.Size = new System.Drawing.Size(706, 317);
            // 
            // splitContainer1
            // 
            this.splitContainer1.AllowDrop = true;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(2, 2);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanelleaders);
            this.splitContainer1.Panel1MinSize = 20;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanelLagers);
            this.splitContainer1.Size = new System.Drawing.Size(702, 313);
            this.splitContainer1.SplitterDistance = 150;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 7;
            // 
            // tableLayoutPanelleaders
            // 
            this.tableLayoutPanelleaders.ColumnCount = 2;
            this.tableLayoutPanelleaders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelleaders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanelleaders.Controls.Add(this.Leaderpanel, 0, 1);
            this.tableLayoutPanelleaders.Controls.Add(this.cbmarket, 1, 0);
            this.tableLayoutPanelleaders.Controls.Add(this.lblLeaders, 0, 0);
            this.tableLayoutPanelleaders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelleaders.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelleaders.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelleaders.Name = "tableLayoutPanelleaders";
            this.tableLayoutPanelleaders.RowCount = 2;
            this.tableLayoutPanelleaders.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanelleaders.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelleaders.Size = new System.Drawing.Size(702, 150);
            this.tableLayoutPanelleaders.TabIndex = 0;
            // 
            // cbmarket
            // 
            this.cbmarket.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cbmarket.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbmarket.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbmarket.FormattingEnabled = true;
            this.cbmarket.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.cbmarket.ItemHeight = 14;
            this.cbmarket.Location = new System.Drawing.Point(632, 1);
            this.cbmarket.Margin = new System.Windows.Forms.Padding(0);
            this.cbmarket.Name = "cbmarket";
            this.cbmarket.Size = new System.Drawing.Size(70, 22);
            this.cbmarket.TabIndex = 3;
            this.cbmarket.SelectedIndexChanged += new System.EventHandler(this.cbmarket_SelectedIndexChanged);
            // 
            // lblLeaders
            // 
            this.lblLeaders.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLeaders.AutoSize = true;
            this.lblLeaders.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeaders.Location = new System.Drawing.Point(0, 4);
            this.lblLeaders.Margin = new System.Windows.Forms.Padding(0);
            this.lblLeaders.Name = "lblLeaders";
            this.lblLeaders.Size = new System.Drawing.Size(127, 14);
            this.lblLeaders.TabIndex = 1;
            this.lblLeaders.Text = "Put/Call Ratio Leaders";
            this.lblLeaders.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Leaderpanel
            // 
            this.Leaderpanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanelleaders.SetColumnSpan(this.Leaderpanel, 2);
            this.Leaderpanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Leaderpanel.Location = new System.Drawing.Point(0, 23);
            this.Leaderpanel.Margin = new System.Windows.Forms.Padding(0);
            this.Leaderpanel.Name = "Leaderpanel";
            this.Leaderpanel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Leaderpanel.Size = new System.Drawing.Size(702, 127);
            this.Leaderpanel.TabIndex = 0;
            // 
            // tableLayoutPanelLagers
            // 
            this.tableLayoutPanelLagers.ColumnCount = 1;
            this.tableLayoutPanelLagers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLagers.Controls.Add(this.lblnote, 0, 2);
            this.tableLayoutPanelLagers.Controls.Add(this.lblLagers, 0, 0);
            this.tableLayoutPanelLagers.Controls.Add(this.Lagerpanel, 0, 1);
            this.tableLayoutPanelLagers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelLagers.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelLagers.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelLagers.Name = "tableLayoutPanelLagers";
            this.tableLayoutPanelLagers.RowCount = 3;
            this.tableLayoutPanelLagers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tableLayoutPanelLagers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLagers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tableLayoutPanelLagers.Size = new System.Drawing.Size(702, 158);
            this.tableLayoutPanelLagers.TabIndex = 0;
            // 
            // lblnote
            // 
            this.lblnote.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblnote.AutoSize = true;
            this.lblnote.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnote.ForeColor = System.Drawing.Color.Blue;
            this.lblnote.Location = new System.Drawing.Point(0, 142);
            this.lblnote.Margin = new System.Windows.Forms.Padding(0);
            this.lblnote.Name = "lblnote";
            this.lblnote.Size = new System.Drawing.Size(0, 14);
            this.lblnote.TabIndex = 6;
            // 
            // lblLagers
            // 
            this.lblLagers.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLagers.AutoSize = true;
            this.lblLagers.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblLagers.Location = new System.Drawing.Point(0, 2);
            this.lblLagers.Margin = new System.Windows.Forms.Padding(0);
            this.lblLagers.Name = "lblLagers";
            this.lblLagers.Size = new System.Drawing.Size(133, 14);
            this.lblLagers.TabIndex = 0;
            this.lblLagers.Text = "Put/Call Ratio Laggards";
            // 
            // Lagerpanel
            // 
            this.Lagerpanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanelLagers.SetColumnSpan(this.Lagerpanel, 2);
            this.Lagerpanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Lagerpanel.Location = new System.Drawing.Point(0, 18);
            this.Lagerpanel.Margin = new System.Windows.Forms.Padding(0);
            this.Lagerpanel.Name = "Lagerpanel";
            this.Lagerpanel.Size = new System.Drawing.Size(702, 122);
            this.Lagerpanel.TabIndex = 1;
            // 
            // PutcallRatio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PutcallRatio";
            this.Size = new System.Drawing.Size(706, 339);
            this.TableContainer.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanelleaders.ResumeLayout(false);
            this.tableLayoutPanelleaders.PerformLayout();
            this.tableLayoutPanelLagers.ResumeLayout(false);
            this.tableLayoutPanelLagers.PerformLayout();
            this.ResumeLayout(false);

        }
        private ic::IContainer components;
        private CSplitContainer splitContainer1;
        private CTableLayoutPanel tableLayoutPanelleaders;
        /// <summary>
        /// Its SelectedIndexChanged handler drives every market change.
        /// </summary>
        private ComboBox cbmarket;
        private CLabel lblLeaders;
        /// <summary>
        /// Hosts the leaders grid, which TableCreation adds.
        /// </summary>
        private CPanel Leaderpanel;
        private CTableLayoutPanel tableLayoutPanelLagers;
        private CLabel lblLagers;
        /// <summary>
        /// Hosts the laggards grid, which TableCreation adds.
        /// </summary>
        private CPanel Lagerpanel;
        /// <summary>
        /// Its text is set in the constructor from the "UPDATES" string.
        /// </summary>
        private CLabel lblnote;
        #endregion
        
    }

    /// <summary>
    /// Call count, put count and ratio for one token, fixed at construction.
    /// </summary>
    public class PutCallInfo
    {
        /// <summary>
        /// The fields are readonly, so an entry stored in _pcrData cannot change while sorting or
        /// painting reads it.
        /// </summary>
        public readonly int Calls;
        public readonly int Puts;
        /// <summary>
        /// Both comparers order tokens by this value.
        /// </summary>
        public readonly float Pcr;

        public PutCallInfo(int calls, int puts, float pcr)
        {
            Calls = calls;
            Puts = puts;
            Pcr = pcr;
        }
    }
}
