/*
 * Shows NIFTY 50 option data for three expiries, one tab each (Near, Next, Far), as a table of
 * strikes around spot with put and call OI, volume, contract count and expiry date. OnLoad fetches
 * the index's option tokens, then GetValues builds the rows for the selected tab: MonthProcess
 * keeps that expiry's tokens, tokens with positive OI are kept, StkpriSelect picks the strikes
 * around spot, and each chosen strike gets one StkPutcallOI. _stkPrice holds the row order and
 * _stkpriceoi maps each strike to its row. The paint and sort handlers of all three tables read
 * these same collections. A 15-second timer repaints the visible table and updates the put/call
 * ratio label, and a tab change rebuilds the rows for the new expiry.
 */
#region using
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Core.Table;
using Symbols;
using ExData;
using Data;
using System.Linq;
using AppLogs;
using WL;
#endregion

namespace Controls
{
    #region NiftyPCStrikePriceControl
    public class NiftyPutCallView : UserControl
    {
        #region Private Fields
        /// <summary>
        /// Fetched by this type's name and shared by the three tables.
        /// </summary>
        private TableManager _tm;
        private Table _tblNear;
        private Table _tblNext;
        private Table _tblFar;

        private readonly DateTime _ltdate;
        private readonly DateTime _ltddate;
        /// <summary>
        /// Sort column ID and order are kept in fields because Compareall receives only the two
        /// strike keys. tbl_SortColumn sets both before each sort.
        /// </summary>
        private string _sc = "";
        /// <summary>
        /// Strike price to its put and call tokens. It is cleared and refilled by every GetValues
        /// call.
        /// </summary>
        private readonly Dictionary<int, StkPutcallOI> _stkpriceoi;
        private readonly Putcallratios _pc;
        private int _so;
        /// <summary>
        /// Index token set in OnLoad and read by StkpriSelect and DisplayPutCallRatio.
        /// </summary>
        private int _niftytok;
        /// <summary>
        /// Tokens of the current expiry month, rebuilt by MonthProcess.
        /// </summary>
        private readonly List<int> _tok;
        /// <summary>
        /// All option tokens of the index, replaced in OnLoad and passed to BList when the handle
        /// is destroyed.
        /// </summary>
        private List<int> _tokens;
        /// <summary>
        /// Row order: row e.Row of any table shows the strike at _stkPrice[e.Row].
        /// </summary>
        private readonly List<int> _stkPrice;
        /// <summary>
        /// Distinct strikes of the active tokens, sorted ascending before StkpriSelect reads it.
        /// </summary>
        private readonly List<int> _stkPriAll = new List<int>();
        /// <summary>
        /// Strikes chosen around spot by StkpriSelect. GetValues keeps only tokens at these
        /// strikes.
        /// </summary>
        private readonly List<int> _selectStkPri = new List<int>();
        /// <summary>
        /// Tokens of the current month whose OI parses to a positive number.
        /// </summary>
        private List<int> _activeTokens;
        private readonly FunctionsUtil _fu;

        private IContainer components;
        private CPanel panel1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private CPanel Nextpanel;
        private TabPage tabPage3;
        private CPanel Farpanel;
        private System.Windows.Forms.Timer timer1;
        private CPanel panel2;
        private CLabel lblPutCallRatio;
        private CLabel lblnote;
        #endregion

        #region Constructor

        public NiftyPutCallView()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because TableCreation adds the grids to panel1,
            // Nextpanel and Farpanel, which are created there.
            TableCreation();
            _pc = new Putcallratios();
            _tok = new List<int>();
            _tokens = new List<int>();
            _stkpriceoi = new Dictionary<int, StkPutcallOI>();
            _stkPrice = new List<int>();
            _fu = new FunctionsUtil();
            // Readonly fields can be passed by ref only inside a constructor, so this call cannot
            // move to another method.
            _fu.GetAllDate(ref _ltdate, ref _ltddate);

            
        }
        #endregion

        #region Table Creation Section

        /// <summary>
        /// Column IDs must match the case labels in Compareall and tbl_PaintCell. ExpDate has no
        /// case in Compareall, so sorting by it compares every pair as equal.
        /// </summary>
        private readonly TableColumn[] _col = new TableColumn[] {
        
            
            new TableColumn("STRIKEPRI",60,0,true,true),
            new TableColumn("ExpDate",75,1,true,true),
            new TableColumn("PUTOI",60,2,true,true),
            new TableColumn("CALLOI",60,3,true,true),
            new TableColumn("PUTVOL",65,4,true,true),
            new TableColumn("CALLVOL",65,5,true,true),
            new TableColumn("PUTCON",60,6,true,true),
            new TableColumn("CALLCON",60,7,true,true)
            
        };
        /// <summary>
        /// The three tables share one column set and one pair of handlers. Those handlers use the
        /// selected tab, not the sender, to decide which table's settings apply.
        /// </summary>
        private void TableCreation()
        {
            _tm = TableManagers.Get(GetType().Name);
            _tblNear = new Table(_tm, _col);
            _tblNext = new Table(_tm, _col);
            _tblFar = new Table(_tm, _col);
            _tblNear.PaintCell += tbl_PaintCell;
            _tblNext.PaintCell += tbl_PaintCell;
            _tblFar.PaintCell += tbl_PaintCell;
            _tblNear.SortColumn += tbl_SortColumn;
            _tblNext.SortColumn += tbl_SortColumn;
            _tblFar.SortColumn += tbl_SortColumn;
            panel1.Controls.Add(_tblNear.Grid);
            Nextpanel.Controls.Add(_tblNext.Grid);
            Farpanel.Controls.Add(_tblFar.Grid);
        }
        /// <summary>
        /// All three tables share _stkPrice, which holds only the selected tab's expiry. The
        /// selected tab therefore decides which table's sort settings are read. A null sort column
        /// leaves the order unchanged.
        /// </summary>
        void tbl_SortColumn()
        {
            var sort = new Sorter();
            if (tabControl1.SelectedIndex == 0)
            {
                _sc = _tblNear.SortColumnId;
                if (_sc == null) return;
                _so = _tblNear.SortOrderColumn;
                // The sort reorders _stkPrice in place. The next GetValues call ends with an
                // ascending sort by strike, so a rebuild discards the user's order.
                sort.InsertionSort(_stkPrice, Compareall);
            }
            if (tabControl1.SelectedIndex == 1)
            {
                _sc = _tblNext.SortColumnId;
                if (_sc == null) return;
                _so = _tblNext.SortOrderColumn;
                sort.InsertionSort(_stkPrice, Compareall);

            }
            if (tabControl1.SelectedIndex == 2)
            {
                _sc = _tblFar.SortColumnId;
                if (_sc == null) return;
                _so = _tblFar.SortOrderColumn;
                sort.InsertionSort(_stkPrice, Compareall);
            }
        }
        /// <summary>
        /// x and y are strike prices, used as keys of _stkpriceoi. A non-negative _so sorts
        /// descending, a negative one ascending. Values go through float.Parse, so a non-numeric
        /// feed value throws here.
        /// </summary>
        int Compareall(int x, int y)
        {
            float xx = 0, yy = 0;
            switch (_sc)
            {
                case "STRIKEPRI":
                    xx = float.Parse(_stkpriceoi[x].Strikeprice.ToString());
                    yy = float.Parse(_stkpriceoi[y].Strikeprice.ToString());
                    break;
                case "PUTOI":
                    xx = float.Parse(Symbol.Value(_stkpriceoi[x].Puttok, "SYMBOL_OI"));
                    yy = float.Parse(Symbol.Value(_stkpriceoi[y].Puttok, "SYMBOL_OI"));
                    break;
                case "CALLOI":
                    xx = float.Parse(Symbol.Value(_stkpriceoi[x].Calltok, "SYMBOL_OI"));
                    yy = float.Parse(Symbol.Value(_stkpriceoi[y].Calltok, "SYMBOL_OI"));
                    break;
                case "PUTVOL":
                    xx = float.Parse(Symbol.Value( _stkpriceoi[x].Puttok, "SYMBOL_TOTVOL"));
                    yy = float.Parse(Symbol.Value(_stkpriceoi[y].Puttok, "SYMBOL_TOTVOL"));
                    break;
                case "CALLVOL":
                    xx = float.Parse(Symbol.Value(_stkpriceoi[x].Calltok, "SYMBOL_TOTVOL"));
                    yy = float.Parse(Symbol.Value(_stkpriceoi[y].Calltok, "SYMBOL_TOTVOL"));
                    break;
                case "PUTCON":
                    xx = float.Parse(Symbol.Value(_stkpriceoi[x].Puttok, "NO_CONTRACT"));
                    yy = float.Parse(Symbol.Value(_stkpriceoi[y].Puttok, "NO_CONTRACT"));
                    break;
                case "CALLCON":
                    xx = float.Parse(Symbol.Value(_stkpriceoi[x].Calltok, "NO_CONTRACT"));
                    yy = float.Parse(Symbol.Value(_stkpriceoi[y].Calltok, "NO_CONTRACT"));
                    break;
            }
            // Example: with _so = 0 and strikes x = 22,000 and y = 22,050, yy.CompareTo(xx) is
            // positive, so 22,050 sorts before 22,000.
            if (_so >= 0)
            {
                return yy.CompareTo(xx);
            }
            return xx.CompareTo(yy);
        }
        void tbl_PaintCell(PaintCellArgs e)
        {
            // RowCount is only updated in TableRefresh, so the grid can ask for rows past a list
            // that has just been rebuilt shorter.
            if (_stkPrice == null || _stkPrice.Count <= 0 || e.Row >= _stkPrice.Count)
                return;
            string temp = "";
            // k is a strike price and the key into _stkpriceoi.
            var k = _stkPrice[e.Row];
            switch (e.ID)
            {
                case "STRIKEPRI":
                    // The strike is shown as a whole number without lakh scaling.
                    temp = _stkpriceoi[k].Strikeprice.ToString();
                    break;
                case "PUTOI":
                    // OI and volume are shown in lakhs (100,000), to match the note label. For
                    // example, an OI of 2,500,000 is shown as "25.00".
                    var putoi = float.Parse(Symbol.Value(_stkpriceoi[k].Puttok, "SYMBOL_OI")) / 100000;
                    temp =  putoi.ToString("F2");
                    break;
                case "CALLOI":
                    var calloi = float.Parse(Symbol.Value(_stkpriceoi[k].Calltok, "SYMBOL_OI")) / 100000;
                    temp = calloi.ToString("F2");
                    break;
                case "ExpDate":
                    // A put token of 0 means only a call was found at this strike, so the expiry
                    // comes from the call.
                    temp = _stkpriceoi[k].Puttok == 0
                        ? LoginManager.GetTime(Symbol.Value(_stkpriceoi[k].Calltok, "ExpDate")).ToString("dd-MM-yy")
                        : LoginManager.GetTime(Symbol.Value( _stkpriceoi[k].Puttok, "ExpDate")).ToString("dd-MM-yy");
                    break;
                case "CALLVOL":
                    var callvol = float.Parse(Symbol.Value(_stkpriceoi[k].Calltok, "SYMBOL_TOTVOL")) / 100000;
                    temp = callvol.ToString("F2");
                    break;
                case "PUTVOL":
                    var putvol = float.Parse(Symbol.Value( _stkpriceoi[k].Puttok, "SYMBOL_TOTVOL")) / 100000;
                    temp =  putvol.ToString("F2");
                    break;
                case "CALLCON":
                    // The contract count is shown as the raw feed text, not divided into lakhs
                    // like OI and volume.
                    temp = (Symbol.Value( _stkpriceoi[k].Calltok, "NO_CONTRACT")).ToString();
                    break;
                case "PUTCON":
                    temp = (Symbol.Value( _stkpriceoi[k].Puttok, "NO_CONTRACT")).ToString();
                    break;
            }
            e.CellValue = temp;
        }
        #endregion

        #region Overriden Procedures
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The index token is looked up by its display name, and every later step depends on
            // it.
            _niftytok = IndexTokenList.GetIdxToken("NIFTY 50");
            _tokens.Clear();
            // The returned list replaces _tokens. The same list is read by MonthProcess and
            // released in OnHandleDestroyed.
            _tokens = Symbols.Symbols.UnderlyingOptions(_niftytok);
            // Not awaited, so OnLoad goes on building the tables while the request for option
            // tokens is still running.
            DataParseSnap.AddOnDemandFnOTokens(_tokens).ConfigureAwait(false);
            lblnote.Text = Strings.Strings.Get("UPDATES") + ",  Open interest and Volumes in Lakhs";
            int t = 0;
            if (tabControl1 != null && tabControl1.SelectedIndex >= 0)
            {
                // Tab index 0, 1, 2 maps to expiry month 1, 2, 3 (near, next, far), which is the
                // value compared with FOMonth.
                t = tabControl1.SelectedIndex + 1;
                GetValues(t);
            }
            // Runs after GetValues so that the row count matches the rows just built.
            TableRefresh();
            DisplayPutCallRatio();
            // The timer repaints and recomputes the ratio, and rebuilds the strike selection while
            // it is still empty. Otherwise it is rebuilt only on load and on a tab change.
            timer1.Enabled = true;
            timer1.Interval = 15000;
            Logs.WriteFeatureCount("NIFTYPCANLY");
        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Pairs with the token request made in OnLoad. It runs before base.OnHandleDestroyed
            // so the tokens are handed back while the control is being torn down.
            BList.RemoveTradeFnOToken(_tokens);
            base.OnHandleDestroyed(e);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Overriden

        #region DisplayPutCallRatio
        /// <summary>
        /// The ratio is formatted with two decimals, so 1.2345 is shown as "Put/Call Ratio: 1.23".
        /// On an exception the label keeps its previous text and the error is logged.
        /// </summary>
        void DisplayPutCallRatio()
        {
            try
            {
                var ratio = _pc.DisplayPutCallRatio(_niftytok);
                lblPutCallRatio.Text = "Put/Call Ratio: " + ratio.ToString("N2");
            }
            catch (Exception e)
            {
                Logs.Write(e);
            }
        }
        #endregion DisplayPutCallRatio


        #region GetOptionTokens
        /// <summary>
        /// Rebuilds _tok with the tokens whose FOMonth equals month. If an exception occurs, the
        /// tokens added before it remain.
        /// </summary>
        void MonthProcess(int month)
        {
            try
            {
                _tok.Clear();
                // The query is lazy and runs inside the foreach, so an exception from FOMonth
                // stops the loop partway and leaves a partial _tok.
                var filteredmonth = _tokens.Select(i => new { i, con = Symbols.Symbols.FOMonth(i) })
                    .Where(a => a.con == month)
                    .Select(a => a.i);
                foreach (var t in filteredmonth)
                {
                    _tok.Add(t);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }
        #endregion GetOptionTokens

        #region getSortedValues
        /// <summary>
        /// Builds the rows for one expiry: tokens with positive OI, limited to the ten strikes
        /// around spot, one row per strike holding both its put and its call token.
        /// </summary>
        void GetValues(int t)
        {
            // MonthProcess must run first, because everything below reads _tok, which it rebuilds.
            MonthProcess(t);
            _activeTokens = new List<int>();
            foreach (var i in _tok)
            {
                double oi;
                // A failed parse leaves oi at 0, so tokens without a numeric OI are dropped.
                double.TryParse(Symbol.Value(i, "SYMBOL_OI"), out oi);
                if (oi > 0)
                {
                    _activeTokens.Add(i);
                }
            }

            _stkPriAll.Clear();
            foreach (var ac in _activeTokens)
            {
                int j;
                // A strike that fails to parse becomes 0, and all such tokens share strike 0.
                int.TryParse(Symbols.Symbols.StrikePrice(ac), out j);
                // Contains keeps each strike once, because a put and a call usually share a
                // strike.
                if (!_stkPriAll.Contains(j))
                {
                    _stkPriAll.Add(j);
                }
            }

            // StkpriSelect relies on this ascending order to take the nearest strikes on each side
            // of spot.
            _stkPriAll.Sort();
            StkpriSelect();
            // Both collections are emptied before the rebuild. The row guard in tbl_PaintCell
            // covers paints that happen while the list is shorter than the grid's RowCount.
            _stkPrice.Clear();
            _stkpriceoi.Clear();
            foreach (var a in _activeTokens)
            {
                double oi;
                int n;
                int.TryParse(Symbols.Symbols.StrikePrice(a),out n);
                // Tokens whose strike was not chosen by StkpriSelect are skipped, which limits the
                // table to about ten rows.
                if (_selectStkPri.Contains(n))
                {
                    var opt = Symbols.Symbols.OPType(a);
                    double.TryParse(Symbol.Value( a , "SYMBOL_OI"),out oi);
                    // The first option seen at a strike creates the row with the other side set to
                    // 0. The opposite option, when it arrives, fills that side in.
                    if (!_stkpriceoi.ContainsKey(n))
                    {
                        if (opt.StartsWith("C"))
                        {
                            _stkpriceoi.Add(n, new StkPutcallOI(n, 0, a));
                        }
                        else if (opt.StartsWith("P"))
                        {
                            _stkpriceoi.Add(n, new StkPutcallOI(n, a, 0));
                        }
                        _stkPrice.Add(n);
                    }
                    else
                    {
                        // A second token of the same side at a strike overwrites the first one
                        // stored.
                        if (opt.StartsWith("C"))
                        {
                            _stkpriceoi[n].Calltok = a;
                        }
                        else if (opt.StartsWith("P"))
                        {
                            _stkpriceoi[n].Puttok = a;
                        }
                    }
                }
            }
            // Rows are always rebuilt in ascending strike order, whatever sort was applied before.
            _stkPrice.Sort();
        }
        /// <summary>
        /// Selects up to five strikes strictly above spot, plus up to five directly below the
        /// lowest of those. Example: spot 22,030 with strikes every 50 from 21,800 to 22,300 gives
        /// 22,050–22,250 above and 21,800–22,000 below.
        /// </summary>
        void StkpriSelect()
        {
            double spotprice;
            // An unreadable spot value becomes 0. Every strike is then above it, so only the five
            // lowest strikes are chosen.
            double.TryParse(Index.Value(ExData.IndexTokenList.GetIndexPosition(_niftytok), "INDEX_CURRENTVALUE"), out spotprice);
            // Counts the strikes taken above spot. Since _stkPriAll is ascending, the first five
            // matches are the nearest above spot.
            var m = 0;
            _selectStkPri.Clear();
            foreach (var items in _stkPriAll)
            {
                // A strike equal to spot is not above it, so it falls into the lower group.
                if (items > spotprice && m < 5)
                {
                    _selectStkPri.Add(items);
                    m++;
                }
            }
            // With no strike above spot the selection is empty, GetValues builds no rows, and the
            // timer retries while the list stays empty.
            if (_selectStkPri.Count <= 0) return;
            _selectStkPri.Sort();
            var fstrstkprice = _selectStkPri[0];
            // The position in the full ascending list locates the strikes just below the lowest
            // upper pick.
            var indexofstkpri = _stkPriAll.IndexOf(fstrstkprice);
            // When the first strike above spot is the lowest strike, there is nothing below it and
            // only the upper strikes are kept.
            if (indexofstkpri <= 0) return;
            // Walks down at most five positions. The i >= 0 check stops at the start of the list,
            // so if the first upper strike sits at index 2, only indices 1 and 0 are added.
            for (var i = indexofstkpri - 1; i >= indexofstkpri - 5; i--)
            {
                if (i >= 0 && _stkPriAll.Count > i)
                {
                    _selectStkPri.Add(_stkPriAll[i]);
                }
            }
            // The lower strikes were added in descending order, so a final sort restores ascending
            // order.
            _selectStkPri.Sort();
        }


        void TableRefresh()
        {
            // Only the visible tab's table gets a new row count and repaint. The others are
            // refreshed when their tab is selected.
            if (tabControl1 == null || _stkPrice == null) return;
            if (_tblNear != null && tabControl1.SelectedIndex == 0)
            {
                _tblNear.RowCount = _stkPrice.Count;
                _tblNear.InvalidateTable();
            }
            else if (_tblNext != null && tabControl1.SelectedIndex == 1)
            {
                _tblNext.RowCount = _stkPrice.Count;
                _tblNext.InvalidateTable();
            }
            else if (_tblFar != null && tabControl1.SelectedIndex == 2)
            {
                _tblFar.RowCount = _stkPrice.Count;
                _tblFar.InvalidateTable();
            }
        }

        /// <summary>
        /// An empty row list covers both data that had not arrived when OnLoad ran and the case of
        /// no strike above spot, so the rebuild is retried on every tick until rows exist.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (_stkPrice.Count == 0 && tabControl1 != null && tabControl1.SelectedIndex >= 0)
            {
                GetValues(tabControl1.SelectedIndex + 1);
            }
            TableRefresh();
            DisplayPutCallRatio();
        }
        #endregion getSortedValues
        #region Events

        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Tab index 0, 1 or 2 becomes month 1, 2 or 3, as in OnLoad.
            var t = tabControl1.SelectedIndex;
            if (t >= 0)
            {
                // Rebuilding replaces the shared row lists with the new tab's expiry. Any sort the
                // user applied on that tab is lost.
                GetValues(t + 1);
            }
            TableRefresh();
        }
        #endregion

        #region Designer

        /// <summary>
        /// The timer is created with the components container, so Dispose(true) disposes it
        /// together with the container.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panel1 = new CPanel();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.Nextpanel = new CPanel();
            this.tabPage3 = new TabPage();
            this.Farpanel = new CPanel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel2 = new CPanel();
            this.lblnote = new CLabel();
            this.lblPutCallRatio = new CLabel();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(250, 250, 250);
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(224, 106);
            this.panel1.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Margin = new Padding(0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(234, 135);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.BorderStyle = BorderStyle.FixedSingle;
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Location = new Point(4, 23);
            this.tabPage1.Margin = new Padding(0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new Size(226, 108);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Near";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.BorderStyle = BorderStyle.FixedSingle;
            this.tabPage2.Controls.Add(this.Nextpanel);
            this.tabPage2.Location = new Point(4, 23);
            this.tabPage2.Margin = new Padding(0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new Size(226, 108);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Next";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // Nextpanel
            // 
            this.Nextpanel.BackColor = Color.FromArgb(250, 250, 250);
            this.Nextpanel.BorderStyle = BorderStyle.FixedSingle;
            this.Nextpanel.Dock = DockStyle.Fill;
            this.Nextpanel.Location = new Point(0, 0);
            this.Nextpanel.Margin = new Padding(0);
            this.Nextpanel.Name = "Nextpanel";
            this.Nextpanel.Size = new Size(224, 106);
            this.Nextpanel.TabIndex = 1;
            // 
            // tabPage3
            // 
            this.tabPage3.BorderStyle = BorderStyle.FixedSingle;
            this.tabPage3.Controls.Add(this.Farpanel);
            this.tabPage3.Location = new Point(4, 23);
            this.tabPage3.Margin = new Padding(0);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new Size(226, 108);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Far";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // Farpanel
            // 
            this.Farpanel.BackColor = Color.FromArgb(250, 250, 250);
            this.Farpanel.BorderStyle = BorderStyle.FixedSingle;
            this.Farpanel.Dock = DockStyle.Fill;
            this.Farpanel.Location = new Point(0, 0);
            this.Farpanel.Margin = new Padding(0);
            this.Farpanel.Name = "Farpanel";
            this.Farpanel.Size = new Size(224, 106);
            this.Farpanel.TabIndex = 2;
            // 
            // timer1
            // 
            this.timer1.Interval = 15000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(250, 250, 250);
            this.panel2.Controls.Add(this.lblnote);
            this.panel2.Controls.Add(this.lblPutCallRatio);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.panel2.Location = new Point(0, 113);
            this.panel2.Margin = new Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(234, 22);
            this.panel2.TabIndex = 0;
            // 
            // lblnote
            // 
            this.lblnote.Anchor = AnchorStyles.Left;
            this.lblnote.AutoSize = true;
            this.lblnote.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblnote.ForeColor = Color.Blue;
            this.lblnote.Location = new Point(10, 4);
            this.lblnote.Margin = new Padding(0);
            this.lblnote.Name = "lblnote";
            this.lblnote.Size = new Size(0, 14);
            this.lblnote.TabIndex = 14;
            this.lblnote.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblPutCallRatio
            // 
            this.lblPutCallRatio.Anchor = AnchorStyles.Right;
            this.lblPutCallRatio.AutoSize = true;
            this.lblPutCallRatio.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblPutCallRatio.ForeColor = Color.White;
            this.lblPutCallRatio.Location = new Point(95, 4);
            this.lblPutCallRatio.Margin = new Padding(0);
            this.lblPutCallRatio.Name = "lblPutCallRatio";
            this.lblPutCallRatio.Size = new Size(114, 15);
            this.lblPutCallRatio.TabIndex = 13;
            this.lblPutCallRatio.Text = "Put/Call Ratio: 0.0%";
            this.lblPutCallRatio.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // NiftyPutCallView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.tabControl1);
            this.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(0);
            this.Name = "NiftyPutCallView";
            this.Size = new Size(234, 135);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
    #endregion
    #region ClassStkPutcallOI
    /// <summary>
    /// One strike's pair of option tokens. A token of 0 means no option of that side with positive
    /// OI was found at this strike.
    /// </summary>
    public class StkPutcallOI
    {
        /// <summary>
        /// Puttok and Calltok stay writable so that GetValues can fill the missing side after the
        /// row has been created. Strikeprice is fixed because it matches the dictionary key.
        /// </summary>
        public int Puttok;
        public int Calltok;
        public readonly int Strikeprice;
        /// <summary>
        /// The argument order is strike, put, call, so the call-only row in GetValues passes its
        /// token third.
        /// </summary>
        public StkPutcallOI(int strikepri,int puttok,int calltok)
        {
            Strikeprice = strikepri;
            Puttok = puttok;
            Calltok = calltok;
        }
    }
    #endregion
}
