/*
 * Shows the user's portfolios in five grids (net worth, consolidated holdings, transactions,
 * transaction holdings and profit and loss) and recomputes the summary figures from the
 * PortfolioManagement store. The constructor builds the grids and wires their paint, sort and
 * double-click handlers. It also fills the symbol autocomplete and subscribes to theme changes,
 * which are unsubscribed again when the window handle is destroyed. On Load the form sizes the net
 * worth grid, runs the profit-and-loss and holding recalculations, and sets toolbar images. If no
 * portfolio exists yet, Load opens the create-portfolio action at once. Double-clicking a row maps
 * the displayed row to its list entry and opens a detailed quote window for that entry's token.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core;
using Core.Table;
using Data;
using AppLogs;

namespace Controls
{
    /// <summary>
    /// FrmPortfolio Control
    /// </summary>
    public partial class FrmPortfolioManager : WSForm
    {
        /// <summary>
        /// Starts as an empty dictionary and is then replaced by Symbols.Symbols.AllScripsTokenList
        /// in AutoFillSymbols; only its keys are read here, as autocomplete entries.
        /// </summary>
        private Dictionary<string, int> AllSymList;
        /// <summary>
        /// The five tables are static, so every instance of this form shares them, and each new
        /// instance reassigns them in InitTableGrids.
        /// </summary>
        private static Table tblNetWorth;
        private static Table tblConsHoldings;
        private static Table tblTrans;
        private static Table tblPL;
        private static Table tblTransHoldings;
        /// <summary>
        /// Row lists behind the grids; the double-click handlers reach them only through the
        /// matching vector's Index and only after checking the row against the list's Count.
        /// </summary>
        private readonly List<ConsolidatedHoldings> tCH = new List<ConsolidatedHoldings>();
        private readonly List<Transaction> tT = new List<Transaction>();
        private readonly List<Transaction> tTH = new List<Transaction>();
        private readonly List<ProfitAndLoss> tPL = new List<ProfitAndLoss>();

        /// <summary>
        /// Each vector maps a displayed grid row to a position in the matching list, which the
        /// double-click handlers depend on.
        /// </summary>
        private readonly ConsolidateHoldingVector rCH = new ConsolidateHoldingVector();
        private readonly TransactionVector rtT = new TransactionVector();
        private readonly TransactionVector rTH = new TransactionVector();
        private readonly ProfitORLossVector rPL = new ProfitORLossVector();

        /// <summary>
        /// The third argument of each column runs 0 to 12 and matches the column's position in the
        /// array; MARKETPRICE also passes the light and dark price colours.
        /// </summary>
        private readonly TableColumn[] ConsHoldingsCol =
        new[]
        {
            new TableColumn("PORTFOLIO", 90, 0, true, false),
            new TableColumn("SYMBOL_LDESC", 120, 1, true, false),
            new TableColumn("Series", 15, 2, true, false),
            new TableColumn("Exchange", 15, 3, true, false),
            new TableColumn("BUYPRICE", 75, 4, true, true),
            new TableColumn("MARKETPRICE", 75, 5, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("QTY", 60, 6, true, true),
            new TableColumn("BUYVAL", 90, 7, true, true),
            new TableColumn("MARKETVAL", 90, 8, true, true),
            new TableColumn("GAINLOSS", 75, 9, true, true),
            new TableColumn("GAINLOSSPERC", 75, 10, true, true),
            new TableColumn("TODAYSGAIN", 75, 11, true, true),
            new TableColumn("PERCHOLDING", 75, 12, true, true)
        };

        /// <summary>
        /// Profit-and-loss columns, positioned 0 to 12 in array order.
        /// </summary>
        private readonly TableColumn[] PLCol =
        new[]
        {            
                new TableColumn("PORTFOLIO", 90, 0, true, false),
                new TableColumn("SELLDATE", 75, 1, true, false),
                new TableColumn("SYMBOL_LDESC", 120, 2, true, false),
                new TableColumn("Series", 15, 3, true, false),
                new TableColumn("Exchange", 15, 4, true, false),
                new TableColumn("QTY", 60, 5, true, true),
                new TableColumn("SELLPRICE", 75, 6, true, true),
                new TableColumn("SELLVAL", 90, 7, true, true),
                new TableColumn("BUYPRICE", 75, 8, true, true),
                new TableColumn("BUYVAL", 90, 9, true, true),
                new TableColumn("BUYDATE", 75, 10, true, false),
                new TableColumn("PROFITLOSS", 70, 11, true, true),
                new TableColumn("PROFITLOSSPER", 70, 12, true, true)
        };

        /// <summary>
        /// Transaction columns, positioned 0 to 11 in array order.
        /// </summary>
        private readonly TableColumn[] TransCol =
                 new[]
        {                                      
        new TableColumn("PORTFOLIO",            90, 0, true, false),
        new TableColumn("TRANSDATE",            75, 1, true, false),
        new TableColumn("SYMBOL_LDESC",         120, 2, true, false),
        new TableColumn("Series" ,              15, 3, true, false),
        new TableColumn("Exchange" ,            15, 4, true, false),
        new TableColumn("TRANSTYPE",            60, 5, true, false),
        new TableColumn("SYM_PRICE",            75, 6, true, true),
        new TableColumn("QTY",                  60, 7, true, true),
        new TableColumn("VALUE",                90, 8, true, true),
        new TableColumn("COMMISSION",           60, 9, true, true),
        new TableColumn("COMMADJPRICE",         75, 10, true, true),
        new TableColumn("NOTES",                90, 11, true, false)
        };

        /// <summary>
        /// Per-transaction holding columns, positioned 0 to 13 in array order.
        /// </summary>
        private readonly TableColumn[] TransHoldingsCol =
         new[]
        {
        new TableColumn("PORTFOLIO",            90, 0, true, false),
        new TableColumn("SYMBOL_LDESC",         120, 1, true, false),
        new TableColumn("Series" ,              15, 2, true, false),
        new TableColumn("Exchange" ,            15, 3, true, false),
        new TableColumn("INVDATE",              75, 4, true, false),
        new TableColumn("BUYPRICE",             75, 5, true, true),
        new TableColumn("MARKETPRICE",          75, 6, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
        new TableColumn("QTY",                  60, 7, true, true),
        new TableColumn("BUYVAL",               75, 8, true, true),
        new TableColumn("MARKETVAL",            90, 9, true, true),
        new TableColumn("GAINLOSS",             75, 10, true, true),
        new TableColumn("GAINLOSSPERC",         65, 11, true, true),
        new TableColumn("ARR",                  70, 12, true, true),
        new TableColumn("NOOFDAYS",             65, 13, true, true)
        };

        /// <summary>
        /// Net worth columns; the NETWORTH entry passes one argument fewer than the other five.
        /// </summary>
        private readonly TableColumn[] tblNetWorthCol =
        new[]
        {
            new TableColumn("PORTFOLIO", 90, 0, true, false),
            new TableColumn("NETWORTH", 110, 1, true),
            new TableColumn("NETWORTHPER", 85, 2, true, true),
            new TableColumn("CASHBALANCE", 125, 3, true, true),
            new TableColumn("CURRENTHOLDVALUE", 125, 4, true, true),
            new TableColumn("REMARK", 125, 5, true, true)
        };

        private readonly SecCmenu cMenuInd = new SecCmenu();
        private SymCMenu cMenuSym = new SymCMenu();

        private Sorter st;
        private bool isApplyFilt = true;

        private TableManager tmCH;
        private TableManager tmNW;
        private TableManager tmPL;
        private TableManager tmTH;
        private TableManager tmTrans;

        /// <summary>
        /// Windows key-up message id, so Escape closes the window when the key is released rather
        /// than when it is pressed.
        /// </summary>
        private const int WM_KEYUP = 0x101;
        private FrmPFAlert pfa;
        private int symtoken;
        private double totarr;

        private IContainer components;
        private CLabel lblTDG;
        private CLabel lblTodayGain;
        #region MyRegion

        /// <summary>
        /// InitializeComponent must run first because InitTableGrids adds grids to designer panels
        /// and AutoFillSymbols configures txtsymbol, both created there.
        /// </summary>
        public FrmPortfolioManager()
        {
            InitializeComponent();
            st = new Sorter();
            AllSymList = new Dictionary<string, int>();

            InitTableGrids();
            AutoFillSymbols();
            // Paired with the Remove in OnHandleDestroyed so the event manager stops calling into
            // a destroyed form.
            EventManager.Add("ThemeChanged", ThemeChanged);
        }

        /// <summary>
        /// Unsubscribes before the base handler runs, so ThemeChanged is not invoked on a form
        /// whose tab control is gone.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("ThemeChanged", ThemeChanged);
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Escape on key-up closes the form, but the message is still passed to the base so normal
        /// key preview handling continues.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Each table gets its own TableManager, a row context menu and a grid docked to fill its
        /// panel. The net worth table reacts to row selection, while the other four handle
        /// double-click and column sorting.
        /// </summary>
        private void InitTableGrids()
        {
            tmNW = TableManagers.Get();
            tblNetWorth = new Table(tmNW, tblNetWorthCol);
            tblNetWorth.Grid.Dock = DockStyle.Fill;
            tblNetWorth.FillLastColumn = true;
            tblNetWorth.ContextMenuStripRow = contextMenuStripPortfolio;
            networthGridPanel.Controls.Add(tblNetWorth.Grid);
            tblNetWorth.PaintCell += tblNetWorth_PaintCell;
            tblNetWorth.RowSelectionChanged += tblNetWorth_RowSelectionChanged;

            tmCH = TableManagers.Get();
            tblConsHoldings = new Table(tmCH, ConsHoldingsCol);
            tblConsHoldings.Grid.Dock = DockStyle.Fill;
            tblConsHoldings.FillLastColumn = true;
            tblConsHoldings.ContextMenuStripRow = contextMenuStripConsHold;
            tblConsHoldings.PaintCell += tblConsHoldings_PaintCell;
            tblConsHoldings.DoubleClick += tblConsHoldings_DoubleClick;
            tblConsHoldings.SortColumn += tblConsHoldings_SortColumn;
            pnlconcolidateholdings.Controls.Add(tblConsHoldings.Grid);

            tmTrans = TableManagers.Get();
            tblTrans = new Table(tmTrans, TransCol);
            tblTrans.Grid.Dock = DockStyle.Fill;
            tblTrans.FillLastColumn = true;
            tblTrans.ContextMenuStripRow = contextMenuStripTrans;
            tblTrans.PaintCell += tblTrans_PaintCell;
            tblTrans.DoubleClick += tblTrans_DoubleClick;
            tblTrans.SortColumn += tblTrans_SortColumn;
            transGridPanel.Controls.Add(tblTrans.Grid);

            tmTH = TableManagers.Get();
            tblTransHoldings = new Table(tmTH, TransHoldingsCol);
            tblTransHoldings.Grid.Dock = DockStyle.Fill;
            tblTransHoldings.FillLastColumn = true;
            tblTransHoldings.ContextMenuStripRow = contextMenuStripTransHold;
            tblTransHoldings.PaintCell += tblTransHoldings_PaintCell;
            tblTransHoldings.DoubleClick += tblTransHoldings_DoubleClick;
            tblTransHoldings.SortColumn += tblTransHoldings_SortColumn;
            tabPageTransactionHoldings.Controls.Add(tblTransHoldings.Grid);

            tmPL = TableManagers.Get();
            tblPL = new Table(tmPL, PLCol);
            tblPL.Grid.Dock = DockStyle.Fill;
            tblPL.FillLastColumn = true;
            tblPL.ContextMenuStripRow = contextMenuStripPL;
            tblPL.PaintCell += tblPL_PaintCell;
            tblPL.DoubleClick += tblPL_DoubleClick;
            tblPL.SortColumn += tblPL_SortColumn;
            tabPageProfitAndLoss.Controls.Add(tblPL.Grid);
        }
        #endregion
        #region DoubleClick

        /// <summary>
        /// rowIndex is the displayed row. A negative row, an empty list or a row at or past Count
        /// returns without action; for example, row 3 against a two-item list does nothing.
        /// Otherwise rCH.Index translates the row before the list is read.
        /// </summary>
        private void tblConsHoldings_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || tCH == null || tCH.Count <= 0)
                return;

            if (rowIndex >= tCH.Count)
                return;
            int t = tCH[rCH.Index(rowIndex)].Token;
            ShowDetailQuote(t);
        }

        private void tblTrans_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || tT == null || tT.Count <= 0)
                return;

            if (rowIndex >= tT.Count)
                return;
            int t = tT[rtT.Index(rowIndex)].Token;
            ShowDetailQuote(t);
        }

        private void tblTransHoldings_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || tTH == null || tTH.Count <= 0)
                return;

            if (rowIndex >= tTH.Count)
                return;
            int t = tTH[rTH.Index(rowIndex)].Token;
            ShowDetailQuote(t);
        }

        private void tblPL_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || tPL == null || tPL.Count <= 0)
                return;

            if (rowIndex >= tPL.Count)
                return;
            // A profit-and-loss row opens the quote for the token of its sell transaction.
            int t = tPL[rPL.Index(rowIndex)].SellTrans.Token;
            ShowDetailQuote(t);
        }

        /// <summary>
        /// Does nothing unless the DETAILEDQUOTE feature is accepted; otherwise the workspace
        /// manager creates the detailed view for token t at its saved window bounds.
        /// </summary>
        private void ShowDetailQuote(int t)
        {
            if (!FeatureMaster.Accepted("DETAILEDQUOTE"))
                return;
            WorkSpace.Manager.Create("FrmCTXDetailedView", t, WindowsBound.Get("FrmCTXDetailedView"));
        }
        #endregion

        /// <summary>
        /// If the symbol source returns null, the field becomes null and the text box gets no
        /// autocomplete list. Otherwise every key is copied into an array in dictionary enumeration
        /// order and offered as suggestions.
        /// </summary>
        private void AutoFillSymbols()
        {
            AllSymList = Symbols.Symbols.AllScripsTokenList;
            if (AllSymList == null)
                return;
            var arr = new string[AllSymList.Count];
            var i = 0;
            foreach (var s in AllSymList.Keys)
            {
                arr[i] = s;
                i++;
            }
            txtsymbol.AutoCompleteCustomSource.AddRange(arr);
            txtsymbol.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtsymbol.AutoCompleteSource = AutoCompleteSource.CustomSource;
        }

        /// <summary>
        /// Accepts every event source.
        /// </summary>
        public override bool Accept(IEventSource args)
        {
            return true;
        }
        /// <summary>
        /// Resetting the owner-draw mode and invalidating forces the tab headers to repaint with
        /// the new theme.
        /// </summary>
        private void ThemeChanged(object obj)
        {
            tabControlView.DrawMode = TabDrawMode.OwnerDrawFixed;
            tabControlView.Invalidate();
        }

        /// <summary>
        /// Applies localized captions. It returns right after setting the title if tabPageNetWorth
        /// does not exist yet, so it is safe to call before the tab controls are created.
        /// </summary>
        protected override void SetText()
        {
            Text = Strings.Strings.Get("PORTFOLIOMANAGER");
            if (tabPageNetWorth == null) return;
            tabPageNetWorth.Text = Strings.Strings.Get("NETWORTH");
            tabPageConsolidatedHoldings.Text = Strings.Strings.Get("CONSHOLD");
            tabPageTransactions.Text = Strings.Strings.Get("TRANSACTIONS");
            tabPageTransactionHoldings.Text = Strings.Strings.Get("TRANSHOLD");
            tabPageProfitAndLoss.Text = Strings.Strings.Get("PL");

            createPortfolioToolStripButton.Text = createPortfolioToolStripMenuItem.Text = Strings.Strings.Get("CREATEPORTFOLIO");
            editPortfolioToolStripButton.Text = editPortfolioToolStripMenuItem.Text = Strings.Strings.Get("EDITPORTFOLIO");
            deletePortfolioToolStripButton.Text = deletePortfolioToolStripMenuItem.Text = Strings.Strings.Get("DELETEPORTFOLIO");
            depositWithdrawCashToolStripButton.Text = depositWithdrawCashToolStripMenuItem.Text = Strings.Strings.Get("DEPOSITWITHDRAWCASH");
            PortfolioAlertToolStripButton.Text = Strings.Strings.Get("PFALERTMANAGER");
            addTransToolStripButton.Text = BuyTransToolStripMenuItem.Text = BuyConsHoldToolStripMenuItem.Text = Strings.Strings.Get("BUY");
            SellTransToolStripMenuItem.Text = SellConsHoldToolStripMenuItem.Text = Strings.Strings.Get("SELL");
            BuyTransHoldToolStripMenuItem.Text = BuyPLToolStripMenuItem.Text = Strings.Strings.Get("BUY");
            SellTransHoldToolStripMenuItem.Text = SellPLToolStripMenuItem.Text = Strings.Strings.Get("SELL");
            // Both labels are fixed English text; the Import caption is later replaced in
            // FrmPortfolio_Load by the localized IMPORTXL string.
            toolStripimport.Text ="Import";
            toolStripinvest.Text = "Investment calculator";
            filterCriteriaLabel.Text = Strings.Strings.Get("FILTERCRITERIA");
            filterPeriodFromLabel.Text = Strings.Strings.Get("DATERANGE");
            // With stored transactions the picker takes the saved start date; with none, the saved
            // start date takes the picker's current value instead.
            if (PortfolioManagement.Transactions.Count > 0)
            {
                filterFromdateTime.Value = PortfolioManagement.PeriodFromDate;
            }
            else
            {
                PortfolioManagement.PeriodFromDate = filterFromdateTime.Value;
            }
            filterToLabel.Text = "-";
            // Clearing first keeps repeated SetText calls from duplicating entries. The order
            // BUYSELL, BUY, SELL makes index 0 mean both types.
            filterTypeCB.Items.Clear();
            filterTypeCB.Items.Add(Strings.Strings.Get("BUYSELL"));
            filterTypeCB.Items.Add(Strings.Strings.Get("BUY"));
            filterTypeCB.Items.Add(Strings.Strings.Get("SELL"));
            filterTypeCB.SelectedIndex = 0;
            lblNotes.Text = " * "+Strings.Strings.Get("PFEVALUATE");
            filterButton.Text = Strings.Strings.Get("REMOVEFILTER");
            customizeToolStripMenuItem.Text = Strings.Strings.Get("CUSTOMIZE");
        }
        private void FrmPortfolio_Load(object sender, EventArgs e)
        {
            // No portfolios gives zero rows; otherwise the grid has two rows more than there are
            // portfolios, so 3 portfolios give 5 rows.
            tblNetWorth.RowCount = PortfolioManagement.portfolios.Count == 0 ? PortfolioManagement.portfolios.Count : PortfolioManagement.portfolios.Count + 2;
            // The profit-and-loss updates run before UpdateTotal, which then recomputes holdings
            // and net worth.
            UpdateProfitAndLossTotal();
            UpdateProfitAndLoss();
            UpdateTotal();
            createPortfolioToolStripMenuItem.Image = createPortfolioToolStripButton.Image = Images.Images.Get("MULTIWATCH4");
            editPortfolioToolStripMenuItem.Image = editPortfolioToolStripButton.Image = Images.Images.Get("EDIT");
            deletePortfolioToolStripMenuItem.Image = deletePortfolioToolStripButton.Image = Images.Images.GetTransparent("DELETEX");
            depositWithdrawCashToolStripMenuItem.Image = depositWithdrawCashToolStripButton.Image = Images.Images.Get("DEPOSIT");
            AddTransactionToolStripButton.Image = addTransToolStripButton.Image = Images.Images.Get("ADD");
            SelectPortfolioToolStripButton.Image = Images.Images.Get("PORTFOLIOLIST");
            PortfolioAlertToolStripButton.Image = Images.Images.Get("ALERTSMANAGER");
            deleteTransToolStripMenuItem.Image = deleteTransToolStripButton.Image = Images.Images.GetTransparent("DELETEX");
            customizeToolStripMenuItem.Image = CustConsHoldToolStripMenuItem.Image = Images.Images.GetTransparent("CUSTOMIZE");
            toolStripMenuItem8.Image = toolStripMenuItem11.Image = Images.Images.GetTransparent("CUSTOMIZE");
            setAlerConsHoldtToolStripMenuItem.Image = setAlertPortfolioToolStripMenuItem.Image = Images.Images.Get("SETALERT");
            setAlertTransHoldToolStripMenuItem.Image = setAlertTransToolStripMenuItem.Image = Images.Images.Get("SETALERT");
            setAlertPLToolStripMenuItem.Image = Images.Images.Get("SETALERT");
            CopyxltoolStripButton1.Image = Images.Images.Get("COPYTOEXCEL");
            CopyxltoolStripButton1.Text = Strings.Strings.Get("COPYTOEXCEL");
            toolStripimport.Image = Images.Images.Get("IMPORTXL");
            toolStripimport.Text = Strings.Strings.Get("IMPORTXL");
            toolStripinvest.Image = Images.Images.Get("STKINVEST");
            toolStripBackup.Image = Images.Images.Get("BACKUPUSERDATA");
            toolStripRestore.Image = Images.Images.Get("RESTOREUSERDATA");
            // The form is shown before the create action runs, so the dialog opens over a visible
            // window when no portfolio exists.
            if (PortfolioManagement.portfolios.Count == 0)
            {
                Show();
                createPortfolioToolStripMenuItem_Click(null, null);
            }
            Logs.WriteFeatureCount("PORTFOLIOMANAGER");
        }

        /// <summary>
        /// Refreshes consolidated totals and rows, then transaction-holding totals and rows, then
        /// per-portfolio holding values, and finally the summary labels from PortfolioManagement's
        /// totals.
        /// </summary>
        private void UpdateTotal()
        {
            UpdateConsolidateTotal();
            UpdateConsolidateHolding();
            UpdateTransHoldTotal();
            updateTblTransHoldingsRows();
            UpdateNetworthTotal();
            double totholdmv = PortfolioManagement.totalMarketValueofCH;
            lblHoldVal.Text = totholdmv.ToString("N2");
            double totholdpl = PortfolioManagement.totalGainLossofCH;
            double totholdplper = PortfolioManagement.totalGainLossPCofCH;
            // Formatted with N2, e.g. 1234.5 and 2.345 show as "1,234.50(2.35%)" under an English
            // culture.
            lblGainLossVal.Text = totholdpl.ToString("N2") + "(" + totholdplper.ToString("N2") + "%)";
            double totgainval = PortfolioManagement.totalTodaysGainofCH;
            lblTodayGain.Text = totgainval.ToString("N2");
            // Gain/loss colour: positive uses the up colour, negative the down colour, and exactly
            // zero is black.
            if (totholdpl > 0)
            {
                lblGainLossVal.ForeColor = TableDefaults.ChangeUpColor;
            }
            else if (totholdpl < 0)
            {
                lblGainLossVal.ForeColor = TableDefaults.ChangeDownColor;
            }
            else
            {
                lblGainLossVal.ForeColor = Color.Black;
            }
            // Today's gain has no zero branch, so a zero value keeps whatever colour the label
            // already had.
            if (totgainval > 0)
            {
                lblTodayGain.ForeColor = TableDefaults.ChangeUpColor;
            }
            else if (totgainval < 0)
            {
                lblTodayGain.ForeColor = TableDefaults.ChangeDownColor;
            }
        }

        /// <summary>
        /// Stores each portfolio's current holding value in totCHV under its name, then invalidates
        /// the table so its cells repaint with the new values.
        /// </summary>
        private void UpdateNetworthTotal()
        {
            foreach (var t in PortfolioManagement.portfolios)
            {
                PortfolioManagement.totCHV[t.Name] = GetCHV(t.Name);
            }
            tblNetWorth.InvalidateTable();
        }

        /// <summary>
        /// Sums the SYMBOL_TPRICE value times Qty over consolidated holdings whose portfolio name
        /// equals pname. Holdings with a null Portfolio are skipped, and no match gives 0. For
        /// example, 10 at 50.5 plus 4 at 100 gives 905. A price string that double.Parse cannot
        /// read throws a FormatException.
        /// </summary>
        private double GetCHV(string pname)
        {
            var chv = (from n in PortfolioManagement.ConsHoldings where n.Portfolio != null && n.Portfolio.Name == pname select double.Parse(Symbol.Value(n.Token, "SYMBOL_TPRICE")) * n.Qty).Sum();
            return chv;
        }
    }
}
