/*
 * Sorts the futures of the chosen exchange and index into four grids by the sign of their price
 * change and their open-interest change: price up with OI up, price down with OI up, price up with
 * OI down, and both down. Choosing an index fills _derivativetok, which maps each underlying to
 * its futures tokens. Each refresh pass, run on the UI thread, empties the four buckets, rebuilds
 * them, sorts them and resizes and repaints the grids. A background loop runs that pass every 15
 * seconds once any row has been placed, and every 5 seconds before that. Row selection in any grid
 * publishes the row's underlying token to the rest of the application.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Core;
using Core.Table;
using ExData;
using Symbols;
using AppLogs;
using System.Drawing;
using Data;
using System.Diagnostics;
using Strings;
using Images;

namespace Controls
{
    public partial class UCActionInFutures : WndFrame
    {
        /// <summary>
        /// Row order of each grid. Row n of a grid shows the entry whose key is the n-th token in
        /// its list. Sorting reorders these lists and never touches the dictionaries.
        /// </summary>
        private readonly List<int> _longbuilduptok;
        private readonly List<int> _shortbuilduptok;
        private readonly List<int> _shortcoveringtok;
        private readonly List<int> _profitlookingtok;
        /// <summary>
        /// Row data keyed by futures token. Each dictionary always holds the same tokens as its
        /// matching list, because FilterData adds to both and Cleardata empties both.
        /// </summary>
        private readonly Dictionary<int, ActionFutureData> _longbuildup;
        private readonly Dictionary<int, ActionFutureData> _shortbuildup;
        private readonly Dictionary<int, ActionFutureData> _shortcovering;
        private readonly Dictionary<int, ActionFutureData> _profitlooking;
        /// <summary>
        /// Created in the constructor but started only in OnLoad, after the saved combo selections
        /// have been restored.
        /// </summary>
        private readonly Thread _actionInFutThread;
        /// <summary>
        /// Last selected row of each grid. A selection handler sets its own index and resets the
        /// other three to zero, so when all four are zero the code cannot tell "row 0 selected"
        /// from "nothing selected" and falls back to Selectedtoken.
        /// </summary>
        private int _longbuildupRowindex, _shortbuildupRowindex, _shortcoveringRowindex, _profitlookingRowindex;
        /// <summary>
        /// Held by Processdata for the length of one classification pass.
        /// </summary>
        private readonly object _lk;
        /// <summary>
        /// Held by TableInvalidate while the row counts are copied into the grids and the grids are
        /// invalidated.
        /// </summary>
        private readonly object _lkt;
        /// <summary>
        /// Builds each grid's row context menu. It also receives the selected underlying token and
        /// handles double-click navigation.
        /// </summary>
        private readonly SymCMenu _cmenusym;
        /// <summary>
        /// Broker market id of the selected exchange. It is used for every symbol and index lookup.
        /// </summary>
        private int _mid;
        private readonly Sorter _st;
        /// <summary>
        /// Maps an underlying token to its futures tokens. Under the UNDERLYINGNFUT subscription
        /// the list holds only the near-month token. Only Gettokens rebuilds this map.
        /// </summary>
        private readonly Dictionary<int, List<int>> _derivativetok;
        /// <summary>
        /// Constituent tokens of the selected index, or the F&amp;O underlyings when "Underlying
        /// FnO Scrips" is chosen.
        /// </summary>
        private List<int> _tokens;
        /// <summary>
        /// Keeps the background loop running. It is cleared when the handle is destroyed.
        /// </summary>
        private bool _proceed = true;
        /// <summary>
        /// In order, these are the grids in the long build-up, short build-up, short covering and
        /// profit booking panels.
        /// </summary>
        private Table _tbl, _tbl2, _tbl3, _tbl4;
        /// <summary>
        /// Text of the selected index combo item. Gettokens uses it to decide which tokens to load.
        /// </summary>
        private string _selIndname = "";
        /// <summary>
        /// Name of the current market. Reselecting the same market is ignored by comparing against
        /// it.
        /// </summary>
        private string _mname = "";
        private TableManager _tm;
        /// <summary>
        /// The column IDs must match the case labels in CombinedPaint and in the four column
        /// comparators. Any other ID paints an empty cell and sorts every row as equal.
        /// </summary>
        private readonly TableColumn[] _col = new[]
                                     {
                                         new TableColumn("Ticker", 105, 0, true,false),
                                         new TableColumn("Near_Price", 65, 1, true, true),
                                         new TableColumn("SYMBOL_CHANGEPC", 55, 2, true, true),
                                         new TableColumn("Future_OI", 77, 3, true, true),
                                         new TableColumn("OI_Chg_%", 50, 4, true, true),
                                     };
        /// <summary>
        /// Sort direction from the last clicked grid. Zero or positive gives descending order,
        /// negative gives ascending.
        /// </summary>
        private int _so;
        /// <summary>
        /// Column ID of the last sort click. All four grids share this field and _so, so each
        /// comparator reads whatever the most recent click set.
        /// </summary>
        private string _sc = "";
        /// <summary>
        /// Cleared while a combo or tab handler rebuilds the data, and read by the background loop
        /// before it queues a refresh.
        /// </summary>
        private bool _isUpdate = true;
        /// <summary>
        /// Every cash-in-F&amp;O token of the market, including index underlyings, as returned for
        /// the last Gettokens call.
        /// </summary>
        private List<int> _alltoks = new List<int>();
        /// <summary>
        /// True when the "Open" tab is selected, which measures price change against the day's
        /// open. False for "P.Close", which uses the feed's change percentage.
        /// </summary>
        private bool _isOpenSelected;
        /// <summary>
        /// Set once any underlying has been classified. It switches the refresh pause from 5 to 15
        /// seconds, and nothing in this class clears it again.
        /// </summary>
        private bool _isDataAvailable;
        /// <summary>
        /// Futures token of the last selected row. LoginManager.LastTokenSelected holds the
        /// underlying token instead.
        /// </summary>
        int Selectedtoken;

        /// <summary>
        /// The collections and _cmenusym must exist before Init, because Init builds the context
        /// menus and hooks paint handlers that read the collections. LoadCombo only adds items and
        /// sets no selection, so no combo handler runs during construction.
        /// </summary>
        public UCActionInFutures()
        {
            InitializeComponent();
            _proceed = true;
            ToolBarVisible = false;
            _longbuilduptok = new List<int>();
            _shortbuilduptok = new List<int>();
            _profitlookingtok = new List<int>();
            _shortcoveringtok = new List<int>();
            _longbuildup = new Dictionary<int, ActionFutureData>();
            _shortbuildup = new Dictionary<int, ActionFutureData>();
            _profitlooking = new Dictionary<int, ActionFutureData>();
            _shortcovering = new Dictionary<int, ActionFutureData>();
            _lk = new object();
            _lkt = new object();
            // The loop body marshals each pass to the UI thread, so this thread itself only paces
            // the refreshes.
            _actionInFutThread = new Thread(Start);
            _actionInFutThread.Name = "Action In Futures thread";
            _actionInFutThread.IsBackground = true;
            _st = new Sorter();
            _cmenusym = new SymCMenu();
            _derivativetok = new Dictionary<int, List<int>>();
            _tokens = new List<int>();

            Init();
            LoadCombo();
            _tbl4.Grid.Focus();

            // The footnote follows the subscription because CompareOIwithPrice reads near-month OI
            // under UNDERLYINGNFUT and sums OI across all months otherwise.
            lblNoteOI.Text = LoginManager.SubscriptionValue.Equals("UNDERLYINGNFUT") ? "* OI shown is near month" : "* OI shown is combined months";
        }

        /// <summary>
        /// Restores the saved "exchange,index" combo positions. For example, a stored value of
        /// "1,3" selects exchange item 1, which repopulates the index combo with its default, and
        /// then item 3 overrides that default. A missing or short value selects exchange 0 and
        /// keeps the default index.
        /// </summary>
        private void Setcontrols()
        {
            var f = Store.Get("ActionInFutures");
            if (string.IsNullOrEmpty(f))
            {
                cboExchange.SelectedIndex = 0;
                return;
            }
            // RemoveEmptyEntries means a stored value such as "2," yields a single part and takes
            // the short-value path.
            var cid = f.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            if (cid.Length < 2)
            {
                cboExchange.SelectedIndex = 0;
                return;
            }
            // Setting the exchange index raises cboExchange_SelectedIndexChanged, which refills
            // cboIndex, so the saved index must be applied after this line. int.Parse throws on
            // non-numeric text, and OnLoad catches and logs that.
            cboExchange.SelectedIndex = int.Parse(cid[0]) >= 0 ? int.Parse(cid[0]) : 0;
            if (int.Parse(cid[1]) >= 0)
            {
                cboIndex.SelectedIndex = int.Parse(cid[1]);
                return;
            }
            // A stored index of -1 means no index was selected when the control closed, so the
            // default F&O list is used when it is present.
            cboIndex.SelectedIndex = cboIndex.Items.Contains("Underlying FnO Scrips") ? cboIndex.Items.IndexOf("Underlying FnO Scrips") : 0;
        }

        /// <summary>
        /// Background refresh loop. Each pass blocks in Invoke until the UI thread has cleared and
        /// rebuilt the four buckets, then sleeps.
        /// </summary>
        private void Start()
        {
            while (_proceed)
            {
                if (_isUpdate)
                {
                    // Cleardata and Processdata run together on the UI thread, so the grids are
                    // never painted from half-filled lists or dictionaries during a pass.
                    Invoke((MethodInvoker)(() =>
                    {
                        Cleardata();
                        Processdata();
                    }));
                    // With data, refreshes are 15 seconds apart, which matches the footnote label.
                    // Before the first row is classified the loop retries every 5 seconds.
                    if (_isDataAvailable)
                    {
                        Thread.Sleep(15000);
                    }
                    else
                    {
                        Thread.Sleep(5000);
                    }
                }
            }
        }

        /// <summary>
        /// Builds four grids on one shared TableManager with the same column set. Each grid gets
        /// its own paint, double-click, selection and sort handlers bound to its own bucket, and is
        /// placed in its panel. A help button is also added to pnlhelp.
        /// </summary>
        private void Init()
        {
            // The manager is looked up by this class's type name, so all four grids share one
            // stored table configuration.
            _tm = TableManagers.Get(GetType().Name);
            _tbl = new Table(_tm, _col) { IsDragDropEnable = true };
            _tbl2 = new Table(_tm, _col) { IsDragDropEnable = true };
            _tbl3 = new Table(_tm, _col) { IsDragDropEnable = true };
            _tbl4 = new Table(_tm, _col) { IsDragDropEnable = true };
            _tbl.AllowRowSelect = true;
            _tbl2.AllowRowSelect = true;
            _tbl3.AllowRowSelect = true;
            _tbl4.AllowRowSelect = true;
            _tbl.PaintCell += tbl_PaintCell;
            _tbl2.PaintCell += tbl2_PaintCell;
            _tbl3.PaintCell += tbl3_PaintCell;
            _tbl4.PaintCell += tbl4_PaintCell;
            _tbl.DoubleClick += tbl_DoubleClick;
            _tbl2.DoubleClick += tbl2_DoubleClick;
            _tbl3.DoubleClick += tbl3_DoubleClick;
            _tbl4.DoubleClick += tbl4_DoubleClick;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl2.RowSelectionChanged += tbl2_RowSelectionChanged;
            _tbl3.RowSelectionChanged += tbl3_RowSelectionChanged;
            _tbl4.RowSelectionChanged += tbl4_RowSelectionChanged;
            _tbl.SortColumn += tbl_SortColumn;
            _tbl2.SortColumn += tbl2_SortColumn;
            _tbl3.SortColumn += tbl3_SortColumn;
            _tbl4.SortColumn += tbl4_SortColumn;
            // Each grid gets a separate menu instance. All four menus are built by the same
            // _cmenusym, which receives the selected token from the selection handlers.
            _tbl.ContextMenuStripRow = _cmenusym.MkMenu(true);
            _tbl2.ContextMenuStripRow = _cmenusym.MkMenu(true);
            _tbl3.ContextMenuStripRow = _cmenusym.MkMenu(true);
            _tbl4.ContextMenuStripRow = _cmenusym.MkMenu(true);
            // All four grids share tbl_GotFocus, which decides which grid's row to restore from
            // the stored indexes.
            _tbl.Grid.GotFocus += tbl_GotFocus;
            _tbl2.Grid.GotFocus += tbl_GotFocus;
            _tbl3.Grid.GotFocus += tbl_GotFocus;
            _tbl4.Grid.GotFocus += tbl_GotFocus;
            _tbl.Grid.Click += tbl_Click;
            _tbl2.Grid.Click += tbl2_Click;
            _tbl3.Grid.Click += tbl3_Click;
            _tbl4.Grid.Click += tbl4_Click;
            pnlLongbuildup.Controls.Add(_tbl.Grid);
            pnlShortbuildup.Controls.Add(_tbl2.Grid);
            pnlShortcovering.Controls.Add(_tbl3.Grid);
            pnlProfitbooking.Controls.Add(_tbl4.Grid);
            // The help button opens the "AFT" menu link (see tb_Click).
            var ts = new CToolStrip();
            var bhelp = new ToolStripButton(Images.Images.Get("HELP")) { ToolTipText = Strings.Strings.Get("HELP") };
            bhelp.Click += tb_Click;
            ts.Items.Add(bhelp);
            ts.BackColor = Color.Transparent;
            ts.GripStyle = ToolStripGripStyle.Hidden;
            ts.Cursor = Cursors.Hand;
            pnlhelp.Controls.Add(ts);
            _tbl4.Grid.Focus();
        }

        /// <summary>
        /// Reselects the stored long build-up row. The stored indexes are only ever set to zero or
        /// a non-negative checked row, so this branch is chosen whenever the grid has rows. An
        /// empty grid clears the selection in every table and the published token.
        /// </summary>
        private void tbl_Click(object sender, EventArgs e)
        {
            if (_longbuildupRowindex >= 0 && _tbl.Grid.Rows.Count > 0)
            {
                _tbl.AllowRowSelect = true;
                _tbl.Grid.Rows[_longbuildupRowindex].Selected = true;
            }
            else
            {
                Table.ClearSelection();
                LoginManager.LastTokenSelected = 0;
                _tbl.selectedToken = 0;
            }
        }

        private void tbl2_Click(object sender, EventArgs e)
        {
            if (_shortbuildupRowindex >= 0 && _tbl2.Grid.Rows.Count > 0)
            {
                _tbl2.AllowRowSelect = true;
                _tbl2.Grid.Rows[_shortbuildupRowindex].Selected = true;
            }
            else
            {
                Table.ClearSelection();
                LoginManager.LastTokenSelected = 0;
                _tbl2.selectedToken = 0;
            }
        }

        private void tbl3_Click(object sender, EventArgs e)
        {
            if (_shortcoveringRowindex >= 0 && _tbl3.Grid.Rows.Count > 0)
            {
                _tbl3.AllowRowSelect = true;
                _tbl3.Grid.Rows[_shortcoveringRowindex].Selected = true;
            }
            else
            {
                Table.ClearSelection();
                LoginManager.LastTokenSelected = 0;
                _tbl3.selectedToken = 0;
            }
        }

        private void tbl4_Click(object sender, EventArgs e)
        {
            if (_profitlookingRowindex >= 0 && _tbl4.Grid.Rows.Count > 0)
            {
                _tbl4.AllowRowSelect = true;
                _tbl4.Grid.Rows[_profitlookingRowindex].Selected = true;
            }
            else
            {
                Table.ClearSelection();
                LoginManager.LastTokenSelected = 0;
                _tbl4.selectedToken = 0;
            }
        }

        /// <summary>
        /// When all four stored indexes are zero it selects long build-up row 0. Otherwise, if this
        /// grid's index is positive and the grid has rows, it selects that index or row 0,
        /// depending on the count test.
        /// </summary>
        private void tbl2_GotFocus(object sender, EventArgs e)
        {
            if (_longbuildupRowindex == 0 && _shortbuildupRowindex == 0 && _shortcoveringRowindex == 0 && _profitlookingRowindex == 0)
            {
                _tbl.Grid.Rows[0].Selected = true;
            }
            else if (_shortbuildupRowindex > 0 && _tbl2.Grid.Rows.Count > 0)
            {
                if (_tbl2.Grid.Rows.Count >= _shortbuildupRowindex)
                {
                    _tbl2.Grid.Rows[_shortbuildupRowindex].Selected = true;
                }
                else
                {
                    _tbl2.Grid.Rows[0].Selected = true;
                }
            }
        }

        private void tbl3_GotFocus(object sender, EventArgs e)
        {
            if (_longbuildupRowindex == 0 && _shortbuildupRowindex == 0 && _shortcoveringRowindex == 0 && _profitlookingRowindex == 0)
            {
                _tbl.Grid.Rows[0].Selected = true;
            }
            else if (_shortcoveringRowindex > 0 && _tbl3.Grid.Rows.Count > 0)
            {
                if (_tbl3.Grid.Rows.Count >= _shortcoveringRowindex)
                {
                    _tbl3.Grid.Rows[_shortcoveringRowindex].Selected = true;
                }
                else
                {
                    _tbl3.Grid.Rows[0].Selected = true;
                }
            }
        }

        private void tbl4_GotFocus(object sender, EventArgs e)
        {
            if (_longbuildupRowindex == 0 && _shortbuildupRowindex == 0 && _shortcoveringRowindex == 0 && _profitlookingRowindex == 0)
            {
                _tbl.Grid.Rows[0].Selected = true;
            }
            else if (_profitlookingRowindex > 0 && _tbl4.Grid.Rows.Count > 0)
            {
                if (_tbl4.Grid.Rows.Count >= _profitlookingRowindex)
                {
                    _tbl4.Grid.Rows[_profitlookingRowindex].Selected = true;
                }
                else
                {
                    _tbl4.Grid.Rows[0].Selected = true;
                }
            }
        }

        /// <summary>
        /// Restores a visible selection after focus or an index change. If all stored indexes are
        /// zero, Selectedtoken decides which grid gets row 0 selected; otherwise the grid with a
        /// positive stored index gets its row back. Rows that are reselected directly here, without
        /// a call to a RowSelectionChanged handler, publish the underlying token without raising
        /// SymbolChanged.
        /// </summary>
        public void tbl_GotFocus(object sender, EventArgs e)
        {
            if (_longbuildupRowindex == 0 && _shortbuildupRowindex == 0 && _shortcoveringRowindex == 0 && _profitlookingRowindex == 0)
            {
                // With no remembered token there is nothing to restore, and this path makes no
                // fallback selection.
                if (Selectedtoken == 0) return;
                var tok = int.Parse(Symbols.Symbols.UnderLyingToken(Selectedtoken));
                // All indexes being zero means the remembered token was at row 0, so row 0 of
                // whichever bucket still contains it is reselected.
                if (_longbuilduptok.Contains(Selectedtoken))
                {
                    _tbl.Grid.Rows[0].Selected = true;
                    LoginManager.LastTokenSelected = tok;
                    _tbl.selectedToken = tok;
                }
                else if (_shortbuilduptok.Contains(Selectedtoken))
                {
                    _tbl2.Grid.Rows[0].Selected = true;
                    LoginManager.LastTokenSelected = tok;
                    _tbl2.selectedToken = tok;
                }
                else if (_shortcoveringtok.Contains(Selectedtoken))
                {
                    _tbl3.Grid.Rows[0].Selected = true;
                    LoginManager.LastTokenSelected = tok;
                    _tbl3.selectedToken = tok;
                }
                else if (_profitlookingtok.Contains(Selectedtoken))
                {
                    _tbl4.Grid.Rows[0].Selected = true;
                    LoginManager.LastTokenSelected = tok;
                    _tbl4.selectedToken = tok;
                }
                else if (_tbl.Grid.Rows.Count > 0)
                {
                    // The token is in no bucket after a refresh. The first non-empty grid,
                    // searched in panel order, gets row 0, and its handler publishes the new
                    // symbol.
                    _tbl.Grid.Rows[0].Selected = true;
                    tbl_RowSelectionChanged(0);
                }
                else if (_tbl2.Grid.Rows.Count > 0)
                {
                    _tbl2.Grid.Rows[0].Selected = true;
                    tbl2_RowSelectionChanged(0);
                }
                else if (_tbl3.Grid.Rows.Count > 0)
                {
                    _tbl3.Grid.Rows[0].Selected = true;
                    tbl3_RowSelectionChanged(0);
                }
                else if (_tbl4.Grid.Rows.Count > 0)
                {
                    _tbl4.Grid.Rows[0].Selected = true;
                    tbl4_RowSelectionChanged(0);
                }
            }
            else if (_longbuildupRowindex > 0)
            {
                // Only one stored index can be positive, because each selection handler zeroes the
                // others. If the grid has shrunk below that index, the selection falls back to row
                // 0 and the stored index is reset.
                if (_tbl.Grid.Rows.Count > 0)
                {
                    if (_tbl.Grid.Rows.Count > _longbuildupRowindex)
                    {
                        _tbl.Grid.Rows[_longbuildupRowindex].Selected = true;
                    }
                    else
                    {
                        _longbuildupRowindex = 0;
                        _tbl.Grid.Rows[_longbuildupRowindex].Selected = true;
                    }
                    tbl_RowSelectionChanged(_longbuildupRowindex);
                }
            }
            else if (_shortbuildupRowindex > 0)
            {
                if (_tbl2.Grid.Rows.Count > 0)
                {
                    if (_tbl2.Grid.Rows.Count > _shortbuildupRowindex)
                    {
                        _tbl2.Grid.Rows[_shortbuildupRowindex].Selected = true;
                    }
                    else
                    {
                        _shortbuildupRowindex = 0;
                        _tbl2.Grid.Rows[_shortbuildupRowindex].Selected = true;
                    }
                    tbl2_RowSelectionChanged(_shortbuildupRowindex);
                }
            }
            else if (_shortcoveringRowindex > 0)
            {
                if (_tbl3.Grid.Rows.Count > 0)
                {
                    if (_tbl3.Grid.Rows.Count > _shortcoveringRowindex)
                    {
                        _tbl3.Grid.Rows[_shortcoveringRowindex].Selected = true;
                    }
                    else
                    {
                        _shortcoveringRowindex = 0;
                        _tbl3.Grid.Rows[_shortcoveringRowindex].Selected = true;
                    }
                    tbl3_RowSelectionChanged(_shortcoveringRowindex);
                }
            }
            else if (_profitlookingRowindex > 0)
            {
                if (_tbl4.Grid.Rows.Count > 0)
                {
                    if (_tbl4.Grid.Rows.Count > _profitlookingRowindex)
                    {
                        _tbl4.Grid.Rows[_profitlookingRowindex].Selected = true;
                    }
                    else
                    {
                        _profitlookingRowindex = 0;
                        _tbl4.Grid.Rows[_profitlookingRowindex].Selected = true;
                    }
                    tbl4_RowSelectionChanged(_profitlookingRowindex);
                }
            }
        }

        /// <summary>
        /// Opens the feature's help page from the "AFT" menu link. A missing key or empty link does
        /// nothing.
        /// </summary>
        private void tb_Click(object sender, EventArgs e)
        {
            if (FeatureMaster.MenuLinks.ContainsKey("AFT"))
            {
                var link = FeatureMaster.MenuLinks["AFT"];
                if (link == "") return;
                Process.Start(link);
            }
        }

        /// <summary>
        /// Combo position i holds the market for broker market index i.
        /// cboExchange_SelectedIndexChanged relies on this to map the selection back through
        /// UC.GetBrokerMktID.
        /// </summary>
        private void LoadCombo()
        {
            cboExchange.Controls.Clear();
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                cboExchange.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            }
        }

        /// <summary>
        /// Restores the combos, which loads the tokens and the first data pass, and then starts the
        /// refresh thread.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);
                // A separate catch lets the refresh thread start even when the saved selection
                // cannot be parsed or applied.
                try
                {
                    Setcontrols();
                }
                catch (Exception ex)
                {
                    Logs.Write(ex.ToString());
                }
                // Starting here rather than in the constructor means Invoke has a window handle to
                // marshal to.
                _actionInFutThread.Start();
                Logs.WriteFeatureCount("ACTION IN FUTURES");
            }
            catch (Exception ex)
            {
                Logs.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Unregisters the four grids from their table list, stops and aborts the refresh loop, and
        /// saves the combo positions for the next load.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (_tbl != null)
            {
                _tbl.RemoveTableList(_tbl);
            }
            if (_tbl2 != null)
            {
                _tbl2.RemoveTableList(_tbl2);
            }
            if (_tbl3 != null)
            {
                _tbl3.RemoveTableList(_tbl3);
            }
            if (_tbl4 != null)
            {
                _tbl4.RemoveTableList(_tbl4);
            }
            // Cleared before Abort so the loop condition also ends the thread if the abort does
            // not land inside the loop.
            _proceed = false;
            _actionInFutThread.Abort();
            // Runs while the combos still exist, so their SelectedIndex values can be read.
            Savecontrols();
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Records the clicked column and direction in the shared fields and sorts the long
        /// build-up row list with them. A null column ID leaves the order unchanged.
        /// </summary>
        private void tbl_SortColumn()
        {
            _sc = _tbl.SortColumnId;
            if (_sc == null) return;
            _so = _tbl.SortOrderColumn;
            // This order lasts only until the next refresh pass, which rebuilds the list and
            // reapplies SortOIwithPer's OI-change order.
            _st.InsertionSort(_longbuilduptok, TblLongbuildsortcolumn);
        }

        private void tbl2_SortColumn()
        {
            _sc = _tbl2.SortColumnId;
            if (_sc == null) return;
            _so = _tbl2.SortOrderColumn;
            _st.InsertionSort(_shortbuilduptok, TblShortbuilupsortcolumn);
        }

        private void tbl3_SortColumn()
        {
            _sc = _tbl3.SortColumnId;
            if (_sc == null) return;
            _so = _tbl3.SortOrderColumn;
            _st.InsertionSort(_shortcoveringtok, Tblshortcoveringsortcolumn);
        }

        private void tbl4_SortColumn()
        {
            _sc = _tbl4.SortColumnId;
            if (_sc == null) return;
            _so = _tbl4.SortOrderColumn;
            _st.InsertionSort(_profitlookingtok, Tblprofitlookingsortcolumn);
        }

        /// <summary>
        /// Default order after every pass. The two OI-up buckets put the largest OI increase first,
        /// and the two OI-down buckets put the largest drop (most negative) first. Empty lists are
        /// skipped, and a comparator failure is logged rather than ending the pass.
        /// </summary>
        private void SortOIwithPer()
        {
            try
            {
                if (_longbuilduptok.Count > 0)
                    _st.InsertionSort(_longbuilduptok, SortLongbuildupchgOIper);
                if (_shortbuilduptok.Count > 0)
                    _st.InsertionSort(_shortbuilduptok, SortShortbuilduochgOIper);
                if (_shortcoveringtok.Count > 0)
                    _st.InsertionSort(_shortcoveringtok, SortShortcoveringchgOIper);
                if (_profitlookingtok.Count > 0)
                    _st.InsertionSort(_profitlookingtok, SortProfitlookingchgOIper);
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Action In Futures SortMethod");
            }
        }

        /// <summary>
        /// Column comparator for long build-up. Numeric columns read the bucket's row data; for
        /// example, with _so = 1 on "Near_Price", rows at 250 and 120 compare as 120.CompareTo(250)
        /// = -1, so 250 sorts first.
        /// </summary>
        private int TblLongbuildsortcolumn(int x, int y)
        {
            var bx = 0D;
            var by = 0D;
            switch (_sc)
            {
                // Tickers compare as strings. A non-negative _so gives reverse alphabetical order,
                // the same descending rule used for the numbers.
                case "Ticker":
                    var tx = Symbols.Symbols.Ticker(x);
                    var ty = Symbols.Symbols.Ticker(y);
                    if (_so >= 0)
                        return ty.CompareTo(tx);
                    return tx.CompareTo(ty);
                case "Near_Price":
                    bx = _longbuildup[x].Nearprice;
                    by = _longbuildup[y].Nearprice;
                    break;
                case "SYMBOL_CHANGEPC":
                    bx = _longbuildup[x].Chgper;
                    by = _longbuildup[y].Chgper;
                    break;
                case "Future_OI":
                    bx = _longbuildup[x].CombinedOi;
                    by = _longbuildup[y].CombinedOi;
                    break;
                case "OI_Chg_%":
                    bx = _longbuildup[x].ChgperOi;
                    by = _longbuildup[y].ChgperOi;
                    break;
            }
            // Both values stay 0 for an unknown column ID, so every pair compares equal.
            if (_so >= 0)
                return by.CompareTo(bx);
            return bx.CompareTo(by);
        }

        /// <summary>
        /// Same rules as TblLongbuildsortcolumn, applied to the short build-up data.
        /// </summary>
        private int TblShortbuilupsortcolumn(int x, int y)
        {
            var bx = 0D;
            var by = 0D;
            switch (_sc)
            {
                case "Ticker":
                    var tx = Symbols.Symbols.Ticker(x);
                    var ty = Symbols.Symbols.Ticker(y);
                    if (_so >= 0)
                        return ty.CompareTo(tx);
                    return tx.CompareTo(ty);
                case "Near_Price":
                    bx = _shortbuildup[x].Nearprice;
                    by = _shortbuildup[y].Nearprice;
                    break;
                case "SYMBOL_CHANGEPC":
                    bx = _shortbuildup[x].Chgper;
                    by = _shortbuildup[y].Chgper;
                    break;
                case "Future_OI":
                    bx = _shortbuildup[x].CombinedOi;
                    by = _shortbuildup[y].CombinedOi;
                    break;
                case "OI_Chg_%":
                    bx = _shortbuildup[x].ChgperOi;
                    by = _shortbuildup[y].ChgperOi;
                    break;
            }
            if (_so >= 0)
                return by.CompareTo(bx);
            return bx.CompareTo(by);
        }

        /// <summary>
        /// Same rules as TblLongbuildsortcolumn, applied to the short covering data.
        /// </summary>
        private int Tblshortcoveringsortcolumn(int x, int y)
        {
            var bx = 0D;
            var by = 0D;
            switch (_sc)
            {
                case "Ticker":
                    var tx = Symbols.Symbols.Ticker(x);
                    var ty = Symbols.Symbols.Ticker(y);
                    if (_so >= 0)
                        return ty.CompareTo(tx);
                    return tx.CompareTo(ty);
                case "Near_Price":
                    bx = _shortcovering[x].Nearprice;
                    by = _shortcovering[y].Nearprice;
                    break;
                case "SYMBOL_CHANGEPC":
                    bx = _shortcovering[x].Chgper;
                    by = _shortcovering[y].Chgper;
                    break;
                case "Future_OI":
                    bx = _shortcovering[x].CombinedOi;
                    by = _shortcovering[y].CombinedOi;
                    break;
                case "OI_Chg_%":
                    bx = _shortcovering[x].ChgperOi;
                    by = _shortcovering[y].ChgperOi;
                    break;
            }
            if (_so >= 0)
                return by.CompareTo(bx);
            return bx.CompareTo(by);
        }

        /// <summary>
        /// Same rules as TblLongbuildsortcolumn, applied to the profit booking data.
        /// </summary>
        private int Tblprofitlookingsortcolumn(int x, int y)
        {
            var bx = 0D;
            var by = 0D;
            switch (_sc)
            {
                case "Ticker":
                    var tx = Symbols.Symbols.Ticker(x);
                    var ty = Symbols.Symbols.Ticker(y);
                    if (_so >= 0)
                        return ty.CompareTo(tx);
                    return tx.CompareTo(ty);
                case "Near_Price":
                    bx = _profitlooking[x].Nearprice;
                    by = _profitlooking[y].Nearprice;
                    break;
                case "SYMBOL_CHANGEPC":
                    bx = _profitlooking[x].Chgper;
                    by = _profitlooking[y].Chgper;
                    break;
                case "Future_OI":
                    bx = _profitlooking[x].CombinedOi;
                    by = _profitlooking[y].CombinedOi;
                    break;
                case "OI_Chg_%":
                    bx = _profitlooking[x].ChgperOi;
                    by = _profitlooking[y].ChgperOi;
                    break;
            }
            if (_so >= 0)
                return by.CompareTo(bx);
            return bx.CompareTo(by);
        }

        /// <summary>
        /// Writes the "exchange,index" string that Setcontrols parses. A value of -1 for either
        /// part marks no selection.
        /// </summary>
        private void Savecontrols()
        {
            Store.Insert("ActionInFutures", cboExchange.SelectedIndex + "," + cboIndex.SelectedIndex);
        }

        /// <summary>
        /// Maps the combo position to a market id through the same broker index used by LoadCombo,
        /// and rebuilds the index list only when the market name actually changes.
        /// </summary>
        private void cboExchange_SelectedIndexChanged(object sender, EventArgs e)
        {
            _mid = UC.GetBrokerMktID(cboExchange.SelectedIndex);
            var mname = UC.GetMarketName(_mid);
            // Also stops the SelectedIndex assignment in Setcontrols from repopulating when the
            // market is unchanged.
            if (_mname == mname) return;
            _mname = mname;
            // _mname has already been updated at this point, so choosing the same inactive market
            // again returns at the earlier test and shows no second message.
            if (!UC.IsActiveMarket(_mid))
            {
                ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + _mname + " " + Strings.Strings.Get("XCH"));
                return;
            }
            Populatesectors();
        }

        /// <summary>
        /// Refills the index combo for the current market. Each list is offered only when it exists
        /// and its token count is within FeatureMaster.TotalSymbol. Selecting the default item at
        /// the end raises cboIndex_SelectedIndexChanged, which loads the data.
        /// </summary>
        private void Populatesectors()
        {
            if (cboIndex == null)
                return;
            cboIndex.Items.Clear();
            var indices = SIMap.Indices(_mid, "M");
            var si = SIMap.Indices(_mid, "SR");
            // MCX offers only "All Markets", and the combo is disabled.
            if (cboExchange.SelectedItem.ToString().ToUpper() == "MCX")
            {
                cboIndex.Items.Add("All Markets");
                cboIndex.Enabled = false;
            }
            else
            {
                cboIndex.Enabled = true;
                if (indices != null && indices.Length > 0)
                {
                    var x = Symbols.Symbols.CashTokens(_mid);
                    // "All Markets" and "Underlying FnO Scrips" are added only when the market has
                    // "M" indices at all. A null token list also keeps its item out.
                    if (x != null && x.Count <= FeatureMaster.TotalSymbol)
                        cboIndex.Items.Add("All Markets");
                    foreach (var s in indices)
                    {
                        x = Symbols.SIMap.MappedTokensList(_mid, s);
                        if (x != null && x.Count <= FeatureMaster.TotalSymbol)
                            cboIndex.Items.Add(s);
                    }
                    x = Symbols.Symbols.CashInFO(_mid);
                    if (x != null && x.Count <= FeatureMaster.TotalSymbol)
                        cboIndex.Items.Add("Underlying FnO Scrips");
                }
                // The "SR" lists are sorted by name and placed after a separator line. The
                // separator is added only when items already exist, so it is never item 0.
                if (si != null && si.Length > 0)
                {
                    Array.Sort(si);
                    // The separator text begins with "____", which cboIndex_SelectedIndexChanged
                    // tests in order to step the selection back off it.
                    if (cboIndex.Items.Count > 0)
                        cboIndex.Items.Add("__________________________");
                    foreach (var s in si)
                    {
                        var x = Symbols.SIMap.MappedTokensList(_mid, s);
                        if (x != null && x.Count <= FeatureMaster.TotalSymbol)
                            cboIndex.Items.Add(s);
                    }
                }
            }

            if (cboIndex.Items.Count > 0)
            {
                // Market 1 defaults to "Underlying FnO Scrips" and market 2 to "SENSEX", each
                // falling back to item 0 when absent. Other markets take item 0.
                switch (_mid)
                {
                    case 1:
                        cboIndex.SelectedIndex = cboIndex.Items.Contains("Underlying FnO Scrips") ? cboIndex.Items.IndexOf("Underlying FnO Scrips") : 0;
                        break;
                    case 2:
                        cboIndex.SelectedIndex = cboIndex.Items.Contains("SENSEX") ? cboIndex.Items.IndexOf("SENSEX") : 0;
                        break;
                    default:
                        cboIndex.SelectedIndex = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Runs a classification pass under _lk. The caller must clear the buckets first, because
        /// FilterData adds without removing.
        /// </summary>
        private void Processdata()
        {
            lock (_lk)
            {
                if (_derivativetok == null) return;
                CompareOIwithPrice();
            }
        }

        /// <summary>
        /// For each underlying, computes total OI, its percentage change and the near-month price
        /// change, then places the near-month token in one bucket. Underlyings with no futures, no
        /// OI, no near-month contract or no previous OI are skipped.
        /// </summary>
        private void CompareOIwithPrice()
        {
            foreach (var de in _derivativetok.Keys)
            {
                var du = _derivativetok[de];
                if (du == null) continue;
                if (du.Count < 1) continue;
                int token = 0;
                double chgper = 0;
                var chgperoi = 0D;
                // Under UNDERLYINGNFUT each list holds only the near-month token, so this total is
                // near-month OI. Otherwise it is the sum over every listed month.
                var ttOi = GetTotalTradeOI(du);
                if (ttOi <= 0) continue;
                // This path uses the feed's OI change for the single listed token. If the field
                // does not parse, chgperoi stays 0 and FilterData places the token in no bucket.
                if (LoginManager.SubscriptionValue.Equals("UNDERLYINGNFUT"))
                {
                    token = du[0];
                    double.TryParse(Data.Symbol.Value(token, "SYMBOL_CHANGEPCOI"), out chgperoi);
                }
                else
                {
                    // The near-month contract supplies the price and is the bucket key. The OI
                    // comparison uses the underlying's stored open interest (de), not the near
                    // month's.
                    token = FindNeartoken(du);
                    if (token <= 0) continue;
                    var open = EODDatas.GetOpenint(de);
                    if (open <= 0) continue;
                    // Example: combined OI of 1,200,000 against a stored 1,000,000 gives
                    // (1,200,000 − 1,000,000) / 1,000,000 × 100 = 20 %.
                    chgperoi = (ttOi - open) / open * 100;
                }
                var nearpri = double.Parse(Data.Symbol.Value(token, "SYMBOL_TPRICE"));
                // With the "Open" tab selected, a near price of 105 against an open of 100 gives
                // (105 − 100) / 100 × 100 = 5 %.
                if (_isOpenSelected)
                {
                    double open;
                    double.TryParse(Data.Symbol.Value(token, "SYMBOL_OPEN"), out open);
                    chgper = (nearpri - open) / open * 100;
                }
                else
                {
                    double.TryParse(Data.Symbol.Value(token, "SYMBOL_CHANGEPC"), out chgper);
                }                
                // The sign pair decides the bucket. For example, 5 % price with 20 % OI goes to
                // long build-up.
                FilterData(token, chgper, ttOi, chgperoi, nearpri);
                _isDataAvailable = true;
            }
            // Sorting happens after every underlying is placed, so each bucket is ordered once per
            // pass.
            SortOIwithPer();
            // Start marshals its passes to the UI thread, and the combo and tab handlers run there
            // too, so the repaint is marshalled only when needed.
            if (InvokeRequired)
                Invoke((MethodInvoker)(TableInvalidate));
            else
                TableInvalidate();
        }

        /// <summary>
        /// Sums SYMBOL_OI over the given futures tokens. For example, months with 800,000, 150,000
        /// and 50,000 give 1,000,000. An empty list gives 0, which the caller skips.
        /// </summary>
        private double GetTotalTradeOI(List<int> t)
        {
            var ttOi = 0D;
            foreach (var tk in t)
            {
                ttOi += double.Parse(Data.Symbol.Value(tk, "SYMBOL_OI"));
            }
            return ttOi;
        }

        /// <summary>
        /// Adds the token to both the row list and the data dictionary of one bucket. A zero price
        /// change or zero OI change matches no branch, so that underlying appears in no grid.
        /// </summary>
        private void FilterData(int t, double chgper, double ttOi, double oichgper, double nearpri)
        {
            try
            {
                // Price up with OI up is long build-up, price down with OI up is short build-up,
                // price up with OI down is short covering, and both down is profit booking.
                if (chgper > 0 && oichgper > 0)
                {
                    _longbuilduptok.Add(t);
                    _longbuildup.Add(t, new ActionFutureData(t, chgper, ttOi, oichgper, nearpri));
                }
                else if (chgper < 0 && oichgper > 0)
                {
                    _shortbuilduptok.Add(t);
                    _shortbuildup.Add(t, new ActionFutureData(t, chgper, ttOi, oichgper, nearpri));
                }
                else if (chgper > 0 && oichgper < 0)
                {
                    _shortcoveringtok.Add(t);
                    _shortcovering.Add(t, new ActionFutureData(t, chgper, ttOi, oichgper, nearpri));
                }
                else if (chgper < 0 && oichgper < 0)
                {
                    _profitlookingtok.Add(t);
                    _profitlooking.Add(t, new ActionFutureData(t, chgper, ttOi, oichgper, nearpri));
                }
            }
            catch (Exception ex)
            {
                // Dictionary.Add throws if the same near-month token is classified twice in one
                // pass. The exception is logged, and the list entry made just before the Add stays
                // in place.
                Logs.Write(ex, "ActionInFuturesFilterdata");
            }
        }

        /// <summary>
        /// Returns the first token whose FOMonth is 1, or 0 when the list has no near-month
        /// contract. Callers treat 0 as "skip this underlying".
        /// </summary>
        private int FindNeartoken(List<int> t)
        {
            var token = 0;
            foreach (var token1 in t)
            {
                if (Symbols.Symbols.FOMonth(token1) == 1)
                {
                    token = token1; break;
                }
            }
            return token;
        }

        /// <summary>
        /// Rebuilds _derivativetok for the selected item. "All Markets" takes every cash-in-F&amp;O
        /// underlying. Any other item takes the index underlyings, then the selected index itself,
        /// then its constituents. Under UNDERLYINGNFUT each entry is reduced to the near-month
        /// token, and underlyings without one are left out.
        /// </summary>
        private void Gettokens()
        {
            _derivativetok.Clear();
            _alltoks.Clear();
            // For a "SR" list or an index name, this is the constituent list from SIMap. It is
            // null when the name maps to nothing.
            _tokens = _selIndname == "Underlying FnO Scrips" ? Symbols.Symbols.CashInFO(_mid) : SIMap.MappedTokensList(_mid, _selIndname);
            _alltoks = Symbols.Symbols.CashInFOwithIndex(_mid);
            // A null market list leaves the map empty. The caller has already cleared the buckets,
            // so the repaint shows four empty grids.
            if (_selIndname == "All Markets")
            {
                if (_alltoks == null)
                {
                    TableInvalidate();
                    return;
                }
                _alltoks.ForEach(t =>
                    {
                        var tk = Symbols.Symbols.UnderlyingFutures(t);
                        if (tk != null && tk.Count > 0)
                        {
                            if (LoginManager.SubscriptionValue.Equals("UNDERLYINGNFUT"))
                            {
                                var neartoken = FindNeartoken(tk);
                                if (neartoken > 0)
                                {
                                    _derivativetok.Add(t, new List<int> { neartoken });
                                }
                            }
                            else
                            {
                                _derivativetok.Add(t, tk);
                            }
                        }
                    });
            }
            else
            {
                // Index underlyings are added for every non-"All Markets" selection, so index
                // futures are listed alongside the chosen constituents.
                if (_alltoks != null)
                _alltoks.ForEach(t =>
                {
                    if (IndexTokenList.IsIndexAvailable(t))
                    {
                        var tk = Symbols.Symbols.UnderlyingFutures(t);
                        if (tk != null && tk.Count > 0)
                        {
                            if (LoginManager.SubscriptionValue.Equals("UNDERLYINGNFUT"))
                            {
                                var neartoken = FindNeartoken(tk);
                                if (neartoken > 0)
                                {
                                    _derivativetok.Add(t, new List<int> { neartoken });
                                }
                            }
                            else
                            {
                                _derivativetok.Add(t, tk);
                            }
                        }
                    }
                });
                // The selected index's own token is added when it is known (non-zero) and not
                // already present from the previous loop.
                var id = IndexTokenList.GetIdxToken(_selIndname);
                if (id != 0 && !_derivativetok.ContainsKey(id))
                {
                    var tk = Symbols.Symbols.UnderlyingFutures(id);
                    if (tk != null && tk.Count > 0)
                    {
                        if (LoginManager.SubscriptionValue.Equals("UNDERLYINGNFUT"))
                        {
                            var neartoken = FindNeartoken(tk);
                            if (neartoken > 0)
                            {
                                _derivativetok.Add(id, new List<int> { neartoken });
                            }
                        }
                        else
                        {
                            _derivativetok.Add(id, tk);
                        }
                    }
                }
                if (_tokens == null)
                {
                    TableInvalidate();
                    return;
                }
                // The ContainsKey test keeps a constituent already added as an index underlying
                // from making Dictionary.Add throw.
                _tokens.ForEach(t =>
                {
                    var tk = Symbols.Symbols.UnderlyingFutures(t);
                    if (tk != null && tk.Count > 0 && !_derivativetok.ContainsKey(t))
                    {
                        if (LoginManager.SubscriptionValue.Equals("UNDERLYINGNFUT"))
                        {
                            var neartoken = FindNeartoken(tk);
                            if (neartoken > 0)
                            {
                                _derivativetok.Add(t, new List<int> { neartoken });
                            }
                        }
                        else
                        {
                            _derivativetok.Add(t, tk);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Orders by OI change, largest first: y is compared with x, so 30 % sorts before 10 %. The
        /// CompareTo result (-1, 0 or 1) comes back unchanged through the string round trip.
        /// </summary>
        private int SortLongbuildupchgOIper(int x, int y)
        {
            var chgper = _longbuildup[x].ChgperOi;
            var chgper1 = _longbuildup[y].ChgperOi;
            return int.Parse(chgper1.CompareTo(chgper).ToString());
        }

        private int SortShortbuilduochgOIper(int x, int y)
        {
            var chgper = _shortbuildup[x].ChgperOi;
            var chgper1 = _shortbuildup[y].ChgperOi;
            return int.Parse(chgper1.CompareTo(chgper).ToString());
        }

        /// <summary>
        /// Compares x with y, smallest first, so an OI change of −25 % sorts before −5 % and the
        /// largest drops lead the grid.
        /// </summary>
        private int SortShortcoveringchgOIper(int x, int y)
        {
            var chgper = _shortcovering[x].ChgperOi;
            var chgper1 = _shortcovering[y].ChgperOi;
            return int.Parse(chgper.CompareTo(chgper1).ToString());
        }

        private int SortProfitlookingchgOIper(int x, int y)
        {
            var chgper = _profitlooking[x].ChgperOi;
            var chgper1 = _profitlooking[y].ChgperOi;
            return int.Parse(chgper.CompareTo(chgper1).ToString());
        }

        /// <summary>
        /// Empties all four buckets, both lists and dictionaries. Callers follow this with
        /// Processdata, or with Gettokens and then Processdata.
        /// </summary>
        private void Cleardata()
        {
            _longbuilduptok.Clear();
            _shortcoveringtok.Clear();
            _shortbuilduptok.Clear();
            _profitlookingtok.Clear();
            _longbuildup.Clear();
            _shortbuildup.Clear();
            _shortcovering.Clear();
            _profitlooking.Clear();
        }

        /// <summary>
        /// Maps the painted row to a token through the row list, then to its data through the
        /// dictionary. Rows beyond the current count are skipped, which covers a grid whose row
        /// count is larger than a freshly emptied bucket.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            if (_longbuildup == null || _longbuildup.Count <= 0) return;
            if (e.Row >= _longbuildup.Count) return;
            var tok = _longbuilduptok[e.Row];
            var data = _longbuildup[tok];
            CombinedPaint(e, data.Token, data.CombinedOi, data.ChgperOi, data.Chgper, data.Nearprice);
        }

        private void tbl2_PaintCell(PaintCellArgs e)
        {
            if (_shortbuildup == null || _shortbuildup.Count <= 0) return;
            if (e.Row >= _shortbuildup.Count) return;
            var tok = _shortbuilduptok[e.Row];
            var data = _shortbuildup[tok];
            CombinedPaint(e, data.Token, data.CombinedOi, data.ChgperOi, data.Chgper, data.Nearprice);
        }

        private void tbl3_PaintCell(PaintCellArgs e)
        {
            if (_shortcovering == null || _shortcovering.Count <= 0) return;
            if (e.Row >= _shortcovering.Count) return;
            var tok = _shortcoveringtok[e.Row];
            var data = _shortcovering[tok];
            CombinedPaint(e, data.Token, data.CombinedOi, data.ChgperOi, data.Chgper, data.Nearprice);
        }

        /// <summary>
        /// Switches the price-change basis (tab 0 "P.Close", tab 1 "Open") and rebuilds the buckets
        /// at once from the existing _derivativetok, without reloading tokens.
        /// </summary>
        private void tabCtrlMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            _isUpdate = false;
            Cleardata();
            if (tabCtrlMain.SelectedIndex == 0)
            {
                _isOpenSelected = false;
            }
            else if (tabCtrlMain.SelectedIndex == 1)
            {
                _isOpenSelected = true;
            }
            Processdata();
            _isUpdate = true;
        }

        private void tbl4_PaintCell(PaintCellArgs e)
        {
            if (_profitlooking == null || _profitlooking.Count <= 0) return;
            if (e.Row >= _profitlooking.Count) return;
            var tok = _profitlookingtok[e.Row];
            var data = _profitlooking[tok];
            CombinedPaint(e, data.Token, data.CombinedOi, data.ChgperOi, data.Chgper, data.Nearprice);
        }

        /// <summary>
        /// Formats one cell by column ID. Tickers are coloured for currency and index symbols, and
        /// the index colour wins because it is applied second. Prices show 2 decimals, or 4 for
        /// currencies. The change columns turn red when the formatted text begins with "-". OI
        /// shows with thousands separators.
        /// </summary>
        private void CombinedPaint(PaintCellArgs e, int t, double combinedOi, double chgperOi, double chgper, double nearprice)
        {
            var v = "";
            switch (e.ID)
            {
                case "Ticker":
                    v = Symbols.Symbols.Ticker(t);
                    if (Symbols.Symbols.AssetClass(t) == "CUR")
                    {
                        e.TextColor = Core.Table.Themes.CurrentThemeId() == 1 ? Color.Purple : Color.DeepPink;
                    }
                    // Text colours depend on theme 1 versus any other theme, in the same way as
                    // the currency colours above.
                    if (Symbols.Symbols.SType(t) == "I")
                    {
                        if (Core.Table.Themes.CurrentThemeId() == 1)                        
                            e.TextColor = Color.Blue;                        
                        else                        
                            e.TextColor = Color.FromArgb(84, 84, 249);
                    }
                    break;
                case "Near_Price":
                    // For example, 83.12345 is shown as "83.1235" for a currency and "83.12" for
                    // anything else.
                    var format = Symbols.Symbols.AssetClass(t) != "CUR" ? "N2" : "N4";
                    v = nearprice.ToString(format);
                    break;
                case "SYMBOL_CHANGEPC":
                    v = chgper.ToString("N2") + " %";
                    // The sign is read from the formatted text rather than the number, so a value
                    // that rounds to "-0.00" is still shown in red.
                    e.TextColor = v.StartsWith("-") ? Color.Red : TableDefaults.ChangeUpColor;
                    break;
                case "OI_Chg_%":
                    v = chgperOi.ToString("N2") + " %";
                    e.TextColor = v.StartsWith("-") ? Color.Red : TableDefaults.ChangeUpColor;
                    break;
                case "Future_OI":
                    v = combinedOi.ToString("N0");
                    break;
            }
            e.CellValue = v;
        }

        /// <summary>
        /// Opens the quote for the double-clicked row. Out-of-range rows and an empty bucket are
        /// ignored.
        /// </summary>
        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0) return;
            if (_longbuildup == null || _longbuildup.Count <= 0) return;
            if (rowIndex >= _longbuildup.Count) return;
            var tok = _longbuilduptok[rowIndex];
            ShowSnapquote(tok);
        }

        /// <summary>
        /// Takes a futures token. Index futures open the index view through the name mapped from
        /// the underlying's ticker; any other future opens the detail quote of its underlying
        /// token.
        /// </summary>
        private void ShowSnapquote(int tok)
        {
            var token = int.Parse(Symbols.Symbols.UnderLyingToken(tok));
            if (Symbols.Symbols.SType(tok) == "I")
            {
                var indem = Symbols.Symbols.IndeMapName(Symbols.Symbols.Ticker(token));
                _cmenusym.DoubleClickEventIndex(indem);
            }
            else
            {                
                ShowDetailQuote(token);
            }
        }

        private void tbl2_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0) return;
            if (_shortbuildup == null || _shortbuildup.Count <= 0) return;
            if (rowIndex >= _shortbuildup.Count) return;

            var tok = _shortbuilduptok[rowIndex];

            var token = int.Parse(Symbols.Symbols.UnderLyingToken(tok));

            ShowSnapquote(tok);
        }

        private void tbl3_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0) return;
            if (_shortcovering == null || _shortcovering.Count <= 0) return;
            if (rowIndex >= _shortcovering.Count) return;

            var tok = _shortcoveringtok[rowIndex];
            var token = int.Parse(Symbols.Symbols.UnderLyingToken(tok));

            ShowSnapquote(tok);
        }

        private void tbl4_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0) return;
            if (_profitlooking == null || _profitlooking.Count <= 0) return;
            if (rowIndex >= _profitlooking.Count) return;

            var tok = _profitlookingtok[rowIndex];
            var token = int.Parse(Symbols.Symbols.UnderLyingToken(tok));

            ShowSnapquote(tok);
        }

        private void ShowDetailQuote(int t)
        {            
            _cmenusym.DoubleClickEvent(t);
        }

        /// <summary>
        /// Records this grid's row as the only active selection and publishes the row's underlying
        /// token to the context menu, the login state and the "SymbolChanged" event. The other
        /// three tab handlers below follow the same steps for their own grids.
        /// </summary>
        private void tbl_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0) return;
            if (_longbuildup == null || _longbuildup.Count <= 0) return;
            if (rowIndex >= _longbuildup.Count) return;

            var tok = _longbuilduptok[rowIndex];
            // Zeroing the other indexes is what lets tbl_GotFocus find the one grid with a
            // positive stored index.
            _longbuildupRowindex = rowIndex;
            _shortbuildupRowindex = 0;
            _shortcoveringRowindex = 0;
            _profitlookingRowindex = 0;
            // UnderLyingToken returns text. int.Parse throws if that text is not a number.
            var ut = int.Parse(Symbols.Symbols.UnderLyingToken(tok));
            _tbl.selectedToken = ut;
            _cmenusym.selectedToken = ut;
            Selectedtoken = tok;
            if (rowIndex >= 0)
                _tbl.ClearSelection(_tbl);
            LoginManager.LastTokenSelected = ut;
            // Listeners receive the underlying token, not the futures token stored in
            // Selectedtoken.
            EventManager.Invoke("SymbolChanged", ut);
        }

        private void tbl2_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0) return;
            if (_shortbuildup == null || _shortbuildup.Count <= 0) return;
            if (rowIndex >= _shortbuildup.Count) return;
            var tok = _shortbuilduptok[rowIndex];
            _longbuildupRowindex = 0;
            _shortbuildupRowindex = rowIndex;
            _shortcoveringRowindex = 0;
            _profitlookingRowindex = 0;
            var ut = int.Parse(Symbols.Symbols.UnderLyingToken(tok));
            _tbl2.selectedToken = ut;
            _cmenusym.selectedToken = ut;
            Selectedtoken = tok;
            if (rowIndex >= 0)
                _tbl2.ClearSelection(_tbl2);
            LoginManager.LastTokenSelected = ut;
            EventManager.Invoke("SymbolChanged", ut);
        }

        private void tbl3_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0) return;
            if (_shortcovering == null || _shortcovering.Count <= 0) return;
            if (rowIndex >= _shortcovering.Count) return;

            var tok = _shortcoveringtok[rowIndex];
            _longbuildupRowindex = 0;
            _shortbuildupRowindex = 0;
            _shortcoveringRowindex = rowIndex;
            _profitlookingRowindex = 0;
            var ut = int.Parse(Symbols.Symbols.UnderLyingToken(tok));
            _tbl3.selectedToken = ut;
            _cmenusym.selectedToken = ut;
            Selectedtoken = tok;
            if (rowIndex >= 0)
                _tbl3.ClearSelection(_tbl3);
            LoginManager.LastTokenSelected = ut;
            EventManager.Invoke("SymbolChanged", ut);
        }

        private void tbl4_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0) return;
            if (_profitlooking == null || _profitlooking.Count <= 0) return;
            if (rowIndex >= _profitlooking.Count) return;

            var tok = _profitlookingtok[rowIndex];
            _longbuildupRowindex = 0;
            _shortbuildupRowindex = 0;
            _shortcoveringRowindex = 0;
            _profitlookingRowindex = rowIndex;
            var ut = int.Parse(Symbols.Symbols.UnderLyingToken(tok));
            _tbl4.selectedToken = ut;
            _cmenusym.selectedToken = ut;
            Selectedtoken = tok;
            if (rowIndex >= 0)
                _tbl4.ClearSelection(_tbl4);
            LoginManager.LastTokenSelected = ut;
            EventManager.Invoke("SymbolChanged", ut);
        }

        /// <summary>
        /// Loads the tokens for the chosen item, runs one pass at once, then selects the first row
        /// of the first non-empty grid in panel order. If every grid is empty, the published token
        /// is cleared. Finally tbl_GotFocus reconciles the visible selection.
        /// </summary>
        private void cboIndex_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The flag is cleared for the duration of the rebuild, so the background loop queues
            // no pass while it runs.
            _isUpdate = false;
            _selIndname = cboIndex.SelectedItem.ToString();
            Cleardata();
            Gettokens();
            Processdata();
            // Stepping back off the separator raises this handler again with the item above. The
            // separator is never item 0, so the new index is at least 0.
            if (_selIndname.StartsWith("____"))
                cboIndex.SelectedIndex = cboIndex.SelectedIndex - 1;
            _isUpdate = true;
            // The grid row counts were set by TableInvalidate at the end of Processdata, so they
            // reflect the new buckets.
            if (_tbl.Grid.Rows.Count > 0)
            {
                tbl_RowSelectionChanged(0);
            }
            else if (_tbl2.Grid.Rows.Count > 0)
            {
                tbl2_RowSelectionChanged(0);
            }
            else if (_tbl3.Grid.Rows.Count > 0)
            {
                tbl3_RowSelectionChanged(0);
            }
            else if (_tbl4.Grid.Rows.Count > 0)
            {
                tbl4_RowSelectionChanged(0);
            }
            else
            {
                LoginManager.LastTokenSelected = 0;
                _tbl.selectedToken = 0;
                _tbl2.selectedToken = 0;
                _tbl3.selectedToken = 0;
                _tbl4.selectedToken = 0;
            }            
            // It runs even when nothing is selected. With Selectedtoken still 0, it returns
            // without changing anything.
            tbl_GotFocus(null, null);
        }

        /// <summary>
        /// Copies each bucket's size into its grid as the row count, then invalidates all four
        /// grids so they repaint through the PaintCell handlers.
        /// </summary>
        private void TableInvalidate()
        {
            lock (_lkt)
            {
                _tbl.RowCount = _longbuildup.Count;
                _tbl2.RowCount = _shortbuildup.Count;
                _tbl3.RowCount = _shortcovering.Count;
                _tbl4.RowCount = _profitlooking.Count;
                _tbl.InvalidateTable();
                _tbl2.InvalidateTable();
                _tbl3.InvalidateTable();
                _tbl4.InvalidateTable();
            }
        }
    }
}
