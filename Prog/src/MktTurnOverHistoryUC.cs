/*
 * Shows one broker market's turnover history as a grid of daily rows, with mean cash and FO
 * turnover over five trailing windows. Picking a market requests one year of rows ending at the
 * server date and copies them into mtohis. It then computes the averages into fields, copies them
 * to labels and filters the rows for the current window into Filterdata. Picking a period
 * recomputes that window and filters mtohis again without a new request. The grid holds only a row
 * count and gets each cell's text from Filterdata when it paints. The chosen market and period are
 * saved when the handle is destroyed and restored on load.
 */
namespace Prog
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    using AppLogs;

    using Core;
    using Core.Table;

    using Images;

    using Strings;

    public class MktTurnOverHistoryUC : UserControl
    {
        #region Private Fields

        /// <summary>
        /// The ten Avg fields are written only by CalculateAvgvalues and read only by Setlables, so
        /// they hold the averages of the last active market that was loaded.
        /// </summary>
        private double Avg1monthcash;

        private double Avg1monthfo;

        private double Avg1wkcash;

        private double Avg1wkfo;

        private double Avg1yrcash;

        private double Avg1yrfo;

        private double Avg3monthcash;

        private double Avg3monthfo;

        private double Avg6monthcash;

        private double Avg6monthfo;

        /// <summary>
        /// End of the period window. It is set by the period handler and also reused by the market
        /// handler, so switching markets keeps the period last chosen.
        /// </summary>
        private DateTime edate;

        /// <summary>
        /// The yyyyMMdd end date sent with the history request.
        /// </summary>
        private string edt = "";

        /// <summary>
        /// Broker market ID of the selected market. Each later server-date query uses it.
        /// </summary>
        private int mid;

        /// <summary>
        /// All rows returned for the current market. This one instance is created in Init and then
        /// cleared and refilled in place, never replaced.
        /// </summary>
        private List<MarketTOhistory> mtohis;

        /// <summary>
        /// Rows of mtohis inside the current window. They set the grid row count, are read by the
        /// paint handler and are passed to the chart window.
        /// </summary>
        private List<MarketTOhistory> Filterdata;

        /// <summary>
        /// Start of the period window, paired with edate. Both are default until the period handler
        /// runs with data loaded.
        /// </summary>
        private DateTime sdate;

        private string sdt = "";

        /// <summary>
        /// The table holds no row data itself. Its row count is set from Filterdata, and cell text
        /// is supplied when each cell is painted.
        /// </summary>
        private Table tbl;

        private TableManager tm;

        /// <summary>
        /// Column IDs must match the case labels in PaintValue, or those cells paint blank.
        /// </summary>
        private readonly TableColumn[] col =
            {
                new TableColumn("Exchange", 33, 0, true), new TableColumn("MKTDATE", 75, 1, true),
                new TableColumn("CASHTURNOVERINCRORES", 70, 2, true), 
                new TableColumn("FOTURNOVERINCRORES", 110, 3, true)
            };

        /// <summary>
        /// Text of the chosen period, passed to the chart. It stays null until the period handler
        /// has run with rows loaded.
        /// </summary>
        private string periods;

        /// <summary>
        /// Name of the selected market, passed to the chart window.
        /// </summary>
        private string xch;

        #endregion Private Fields

        #region Constructors and Destructors

        public MktTurnOverHistoryUC()
        {
            // InitializeComponent must run first, because TableCreation adds the grid to panel1
            // and Init fills cboMarket.
            this.InitializeComponent();
            this.TableCreation();
            this.Init();
        }

        #endregion Constructors and Destructors

        #region Methods

        /// <summary>
        /// Asks for one year of history ending at the server date, which covers the longest average
        /// window. Dates are sent as yyyyMMdd.
        /// </summary>
        private void GetStartandEnddate(int mkid)
        {
            var EDate = LoginManager.GetLTDateFromServer(mkid);
            var SDate = EDate.AddYears(-1);
            this.sdt = SDate.ToString("yyyyMMdd");
            this.edt = EDate.ToString("yyyyMMdd");
        }

        private void TableCreation()
        {
            // The manager is looked up by the class name, so renaming the class changes which
            // manager is used.
            this.tm = TableManagers.Get(this.GetType().Name);
            this.tbl = new Table(this.tm, this.col);

            // Each cell's text comes from this handler rather than from stored values, so a change
            // to Filterdata shows only after the row count is set and the table is invalidated.
            this.tbl.PaintCell += this.tbl_PaintCell;

            this.panel1.Controls.Add(this.tbl.Grid);
        }

        private void Init()
        {
            this.mtohis = new List<MarketTOhistory>();
            // Filling the list selects nothing, so no data is requested until OnLoad picks a
            // market.
            this.cboMarket.Items.Clear();
            // Names are added in broker order, so item index i stands for GetBrokerMktID(i). The
            // market handler relies on this when it maps SelectedIndex back to an ID.
            for (var i = 0; i < UC.GetBrokerMktCount(); ++i)
            {
               
                    this.cboMarket.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
                
            }
             // A single toolbar button in pnlChart opens the chart window for the current market,
             // period and rows.
             var ts1 = new ToolStrip();
                var ts2 = new ToolStripButton(Images.Get("CHARTBAR")) { ToolTipText = "History Chart" };
                ts2.Click += this.OnImageClick1;
                ts2.Margin = new Padding(0, 0, 0, 1);
               
                ts1.Items.Add(ts2);
                ts1.BackColor = System.Drawing.Color.Transparent;
                ts1.GripStyle = ToolStripGripStyle.Hidden;
                ts1.Cursor = Cursors.Hand;
                ts1.Renderer = new ToolStripOverride();
                this.pnlChart.Controls.Add(ts1);
        }

        /// <summary>
        /// The chart receives the current values of these fields at click time. A period handler
        /// run with no rows leaves periods null.
        /// </summary>
        private void OnImageClick1(object sender, EventArgs e)
        {
            // Filterdata can still be null here if no period or market has produced rows.
            WorkSpace.Manager.Create("FrmMktTurnHisChart", new object[] { this.xch, this.periods, this.Filterdata}, WindowsBound.Get("FrmMktTurnHisChart"));
        }

        /// <summary>
        /// The item order must match the index switch in cboPeriod_SelectedIndexChanged. The texts
        /// are also saved and restored by exact match, so renaming an item stops an old saved
        /// period from being restored.
        /// </summary>
        private void Addperioditems()
        {
            this.cboPeriod.Items.Add("1 Week");
            this.cboPeriod.Items.Add("1 Month");
            this.cboPeriod.Items.Add("3 Months");
            this.cboPeriod.Items.Add("6 months");
            this.cboPeriod.Items.Add("1 Year");
            // Moving from no selection to index 0 fires the period handler. It runs against
            // whatever rows the default market has already loaded.
            this.cboPeriod.SelectedIndex = 0;
        }

        /// <summary>
        /// Order matters. Selecting the default market loads data before the period list exists.
        /// Adding the periods then fires the period handler against that data, and Setcontrols
        /// finally restores the saved market and period, which fires both handlers again.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The stored default is used as an index, so it is applied only when it is within the
            // list.
            if (this.cboMarket.Items.Count > LoginManager.SetDefaultExchangeID)
            {
                // Setting the index fires cboMarket_SelectedIndexChanged, which makes the server
                // request while the control loads.
                this.cboMarket.SelectedIndex = LoginManager.SetDefaultExchangeID;
            }
            this.Addperioditems();
            this.Setcontrols();
            Logs.WriteFeatureCount("MKTTURNOVERHISTORY");
        }

        /// <summary>
        /// Reads the saved "market,period" pair. A market name containing a comma would split
        /// wrongly. Empty entries are dropped, so a pair saved with no selection comes back with
        /// fewer than two parts and is ignored.
        /// </summary>
        private void Setcontrols()
        {
            string sTemp = Store.Get("Market Turnover History");
            if (string.IsNullOrEmpty(sTemp))
            {
                return;
            }
            string[] sP = sTemp.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            if (sP.Length < 2)
            {
                return;
            }
            // The market is restored first, so the period handler filters the restored market's
            // rows.
            this.cboMarket.SelectedItem = sP[0];
            this.cboPeriod.SelectedItem = sP[1];
        }

        private void cboMarket_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cboMarket.SelectedIndex < 0)
            {
                return;
            }
            // The combo index is used as the broker market position, which holds because Init
            // added names in that same order.
            this.mid = UC.GetBrokerMktID(this.cboMarket.SelectedIndex);
            this.xch = UC.GetMarketName(this.mid);
            string eChg = UC.GetMarketName(this.mid);
            // For a market that is not active, the rows are dropped and the grid is cleared. The
            // earlier averages stay in their fields.
            if (!UC.IsActiveMarket(this.mid))
            {
                ConfirmBox.Show(Strings.Get("XCHNOSUBSC") + " " + eChg + " " + Strings.Get("XCH"));
                // Setlables is not called on this path, so the labels keep showing the averages of
                // the previously loaded market.
                this.mtohis.Clear();
                this.Filterdata = null;
                this.Cleardata();
                return;
            }


            
               
                    this.GetStartandEnddate(this.mid);
                    // The request is sent first, and the rows are then read back with GetData for
                    // the same ID. A null result leaves mtohis empty, so every average is zero and
                    // later period changes are ignored.
                    MktTurnoverHistoryReq.MktTurnOverHistoryUC(this.mid, this.sdt, this.edt);
                    // The list is cleared and refilled in place because the period handler
                    // reads this same field.
                    this.mtohis.Clear();
                    var mtohis1 = MktTurnoverHistoryReq.GetData(this.mid);
                    if (mtohis1 != null)
                    {
                        foreach (var t in mtohis1)
                        {
                            this.mtohis.Add(t);
                        }
                    }

                    // Averages must be computed before Setlables copies them into the labels.
                    this.CalculateAvgvalues();
                    this.Setlables();

                    // The window is whatever the period handler last set. On a market change after
                    // a period was chosen, the grid shows the same period for the new market.
                    this.Filterdata = this.Getperiod(this.mtohis, this.sdate, this.edate);
                    if (this.Filterdata != null && this.Filterdata.Count > 0)
                    {
                        this.tbl.RowCount = this.Filterdata.Count;
                        this.tbl.InvalidateTable();
                        return;
                    }
                    // No rows in the window, or no window chosen yet, empties the grid.
                    this.tbl.RowCount = 0;
                    this.tbl.InvalidateTable();
                
            
        }

        private void Setlables()
        {
            // Averages show two decimals, while grid cells show none.
            this.lbl1Wkcash.Text = this.Avg1wkcash.ToString("N2");
            this.lbl1Wkfo.Text = this.Avg1wkfo.ToString("N2");
            this.lbl1Monthcash.Text = this.Avg1monthcash.ToString("N2");
            this.lbl1Monthfo.Text = this.Avg1monthfo.ToString("N2");
            this.lbl3Monthscash.Text = this.Avg3monthcash.ToString("N2");
            this.lbl3Monthsfo.Text = this.Avg3monthfo.ToString("N2");
            this.lbl6Monthscash.Text = this.Avg6monthcash.ToString("N2");
            this.lbl6Monthsfo.Text = this.Avg6monthfo.ToString("N2");
            this.lbl1Yearcash.Text = this.Avg1yrcash.ToString("N2");
            this.lbl1Yearfo.Text = this.Avg1yrfo.ToString("N2");
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            // The selection is saved when the handle goes away. By then the combos still hold the
            // user's last choice.
            this.Savecontrols();
        }
       
        /// <summary>
        /// Writes the pair even when nothing is selected. Setcontrols skips such a value on the
        /// next load.
        /// </summary>
        private void Savecontrols()
        {
            if (this.cboPeriod != null && this.cboMarket != null)
            {
                Store.Insert("Market Turnover History", this.cboMarket.SelectedItem + "," + this.cboPeriod.SelectedItem);
            }
        }

        private void Cleardata()
        {
            this.tbl.RowCount = 0;
            this.tbl.InvalidateTable();
        }

        private void tbl_PaintCell(PaintCellArgs e)
        {
            // The row bound guards against a row count that is larger than the current list.
            if (this.Filterdata==null || this.Filterdata.Count <= 0 || e.Row >= this.Filterdata.Count)
            {
                return;
            }

            PaintValue(e, this.Filterdata[e.Row]);
        }

        /// <summary>
        /// The Exchange cell is named from the row's own Mid rather than from the selected market.
        /// </summary>
        private static void PaintValue(PaintCellArgs e, MarketTOhistory marketTOhistory)
        {
            var sText = string.Empty;

            // Unknown column IDs leave the cell empty. Turnover figures are rounded to whole
            // numbers by N0.
            switch (e.ID)
            {
                case "Exchange":
                    sText = UC.GetMarketName(marketTOhistory.Mid);
                    break;
                case "MKTDATE":
                    sText = marketTOhistory.Date;
                    break;
                case "CASHTURNOVERINCRORES":
                    sText = marketTOhistory.Cashturnover.ToString("N0");
                    break;
                case "FOTURNOVERINCRORES":
                    sText = marketTOhistory.FOturnover.ToString("N0");
                    break;
              
            }

            e.CellValue = sText;
        }

        private void cboPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing to filter until a market has loaded rows, so changes made before that are
            // ignored.
            if (this.mtohis.Count <= 0)
            {
                return;
            }
            // The end date is read from the server again on every change rather than reused from
            // the market load.
            this.edate = LoginManager.GetLTDateFromServer(this.mid);
            // Index 4, and any index not listed, falls to the one-year default. The offsets match
            // those in CalculateAvgvalues, so with an unchanged server date the grid lists exactly
            // the rows averaged for the chosen period.
            switch (this.cboPeriod.SelectedIndex)
            {
                case 0:
                    // week
                    this.sdate = this.edate.AddDays(-6);
                    break;
                case 1:
                    // AddMonths clamps to the end of a shorter month, so an end date on the 31st
                    // gives a start on the 30th of a 30-day previous month.
                    this.sdate = this.edate.AddMonths(-1);
                    break;
                case 2:
                    this.sdate = this.edate.AddMonths(-3);
                    break;
                case 3:
                    // 6 months
                    this.sdate = this.edate.AddMonths(-6);
                    break;
                default:
                    this.sdate = this.edate.AddYears(-1);
                    break;
            }
            // Only the text is stored for the chart. The filter itself depends on the index.
            this.periods = this.cboPeriod.SelectedItem.ToString();
            this.Filterdata = this.Getperiod(this.mtohis, this.sdate, this.edate);
            this.tbl.RowCount = this.Filterdata.Count;
            this.tbl.InvalidateTable();
        }

        /// <summary>
        /// Every average is reset to zero first. Windows are processed from shortest to longest,
        /// and an empty window ends the method, so it and every longer window stay at zero. Each
        /// value is a plain mean of the rows in its window, e.g. cash 100, 200 and 300 give 200.
        /// </summary>
        private void CalculateAvgvalues()
        {
            // Resetting first means an early return leaves zeros, not values left over from
            // another market.
            this.Avg1wkcash = this.Avg1wkfo = this.Avg1monthcash = this.Avg1monthfo = this.Avg3monthcash = this.Avg3monthfo = this.Avg6monthcash = this.Avg6monthfo = this.Avg1yrcash = this.Avg1yrfo = 0;
            // The server date is read again here, so the windows are anchored to the same day as
            // the period handler, not to the request's edt.
            DateTime enddate = LoginManager.GetLTDateFromServer(this.mid);
            // Going back six days makes the inclusive range span seven calendar days.
            DateTime startdate = enddate.AddDays(-6);
            DateTime st1month = enddate.AddMonths(-1);
            DateTime st3month = enddate.AddMonths(-3);
            DateTime st6month = enddate.AddMonths(-6);
            DateTime st1yr = enddate.AddYears(-1);
            /* Calculation of 1Week*/
            var filterdata = this.Getperiod(this.mtohis, startdate, enddate);
            if (filterdata == null || filterdata.Count <= 0)
            {
                return;
            }
            double avgwkcash = 0;
            double avgwkFO = 0;
            // The divisor is the number of rows in the window, not calendar days. Five rows
            // summing 1000 give an average of 200 even though the window spans seven days.
            foreach (var t in filterdata)
            {
                double cashturn = t.Cashturnover;
                double foturn = t.FOturnover;
                avgwkcash += cashturn;
                avgwkFO += foturn;
            }
            this.Avg1wkcash = avgwkcash / filterdata.Count;
            this.Avg1wkfo = avgwkFO / filterdata.Count;
            /* Calculation of 1Month*/
            var filterdata1 = this.Getperiod(this.mtohis, st1month, enddate);
            if (filterdata1 == null || filterdata1.Count <= 0)
            {
                return;
            }
            double avgwkcash1 = 0;
            double avgwkFO1 = 0;
            foreach (var t in filterdata1)
            {
                double cashturn = t.Cashturnover;
                double foturn = t.FOturnover;
                avgwkcash1 += cashturn;
                avgwkFO1 += foturn;
            }
            this.Avg1monthcash = avgwkcash1 / filterdata1.Count;
            this.Avg1monthfo = avgwkFO1 / filterdata1.Count;
            /* Calculation of 3Months*/
            var filterdata3 = this.Getperiod(this.mtohis, st3month, enddate);
            if (filterdata3 == null || filterdata3.Count <= 0)
            {
                return;
            }
            double avgwkcash3 = 0;
            double avgwkFO3 = 0;
            foreach (var t in filterdata3)
            {
                double cashturn = t.Cashturnover;
                double foturn = t.FOturnover;
                avgwkcash3 += cashturn;
                avgwkFO3 += foturn;
            }
            this.Avg3monthcash = avgwkcash3 / filterdata3.Count;
            this.Avg3monthfo = avgwkFO3 / filterdata3.Count;
            /* Calculation of 6Months*/
            var filterdata6 = this.Getperiod(this.mtohis, st6month, enddate);
            if (filterdata6 == null || filterdata6.Count <= 0)
            {
                return;
            }
            double avgwkcash6 = 0;
            double avgwkFO6 = 0;
            foreach (var t in filterdata6)
            {
                double cashturn = t.Cashturnover;
                double foturn = t.FOturnover;
                avgwkcash6 += cashturn;
                avgwkFO6 += foturn;
            }
            this.Avg6monthcash = avgwkcash6 / filterdata6.Count;
            this.Avg6monthfo = avgwkFO6 / filterdata6.Count;
            /* Calculation of 1 Year*/
            var filterdatayr = this.Getperiod(this.mtohis, st1yr, enddate);
            if (filterdatayr == null || filterdatayr.Count <= 0)
            {
                return;
            }
            double avgwkcash1yr = 0;
            double avgwkFO1yr = 0;
            foreach (var t in filterdatayr)
            {
                double cashturn = t.Cashturnover;
                double foturn = t.FOturnover;
                avgwkcash1yr += cashturn;
                avgwkFO1yr += foturn;
            }
            this.Avg1yrcash = avgwkcash1yr / filterdatayr.Count;
            this.Avg1yrfo = avgwkFO1yr / filterdatayr.Count;
        }

        /// <summary>
        /// Returns rows whose date lies in [sdate, edate], both ends inclusive. Returns null, not
        /// an empty list, when the source is null or empty or when sdate equals edate. On first
        /// load no period has been chosen yet, so both dates are default, the result is null and
        /// the grid is emptied.
        /// </summary>
        private List<MarketTOhistory> Getperiod(IList<MarketTOhistory> sdata, DateTime sdate, DateTime edate)
        {
            if (sdata != null && sdata.Count > 0 && sdate != edate)
            {
                // Each row's date string is parsed once inside the projection. ToList forces that
                // work here, so a bad date string throws from this call rather than later.
                return sdata.Select(t => new { t, d = ToDate(t.Date) })
                           .Where(a => a.d >= sdate && a.d <= edate)
                           .Select(a => a.t).ToList();
            }

            // Callers treat null as no rows. The period handler reaches this only with rows loaded
            // and a non-zero window, so there it always gets a list.
            return null;
        }
        /// <summary>
        /// Expects day, month and year at fixed offsets: two digits at 0, two at 3 and four at 6,
        /// with any single separator between them. A shorter or non-numeric string throws, and so
        /// does an out-of-range day or month.
        /// </summary>
        private static DateTime ToDate(string p)
        {
           
            // Characters after the tenth are ignored, so a time appended after the year does not
            // affect parsing.
            int day = int.Parse(p.Substring(0, 2));

            int month = int.Parse(p.Substring(3, 2));

            // The year is read from four digits at offset 6. A two-digit year in that position
            // makes the parse fail.
            return new DateTime(int.Parse(p.Substring(6, 4)), month, day);
        }

        #endregion Methods

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private CTableLayoutPanel tableLayoutPanel1;

        private CTableLayoutPanel tableLayoutPanel2;

        /// <summary>
        /// Host panel for the table grid added in TableCreation.
        /// </summary>
        private CPanel panel1;

        /// <summary>
        /// Items are added at run time by Addperioditems, and their order drives the period switch.
        /// </summary>
        private ComboBox cboPeriod;

        private ComboBox cboMarket;

        /// <summary>
        /// A five-row, three-column grid: the period name, then the cash average, then the FO
        /// average.
        /// </summary>
        private CTableLayoutPanel tableLayoutPanel3;

        private CLabel lbl1Month;

        private CLabel lbl1Wk;

        private CLabel lbl3Months;

        private CLabel lbl6Months;

        private CLabel lbl1Year;

        private CLabel lbl1Wkcash;

        private CLabel lbl1Monthcash;

        private CLabel lbl3Monthscash;

        private CLabel lbl6Monthscash;

        private CLabel lbl1Yearcash;

        private CLabel lbl1Wkfo;

        private CLabel lbl1Monthfo;

        private CLabel lbl3Monthsfo;

        private CLabel lbl6Monthsfo;

        private CLabel lbl1Yearfo;
        /// <summary>
        /// Host for the toolbar that Init builds with the chart button.
        /// </summary>
        private CPanel pnlChart;

        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here. The table and its manager are not
            // released by this method.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel();
            this.tableLayoutPanel2 = new Core.CTableLayoutPanel();
            this.cboPeriod = new System.Windows.Forms.ComboBox();
            this.cboMarket = new System.Windows.Forms.ComboBox();
            this.pnlChart = new Core.CPanel();
            this.panel1 = new Core.CPanel();
            this.tableLayoutPanel3 = new Core.CTableLayoutPanel();
            this.lbl1Month = new Core.CLabel();
            this.lbl1Wk = new Core.CLabel();
            this.lbl3Months = new Core.CLabel();
            this.lbl6Months = new Core.CLabel();
            this.lbl1Year = new Core.CLabel();
            this.lbl1Wkcash = new Core.CLabel();
            this.lbl1Monthcash = new Core.CLabel();
            this.lbl3Monthscash = new Core.CLabel();
            this.lbl6Monthscash = new Core.CLabel();
            this.lbl1Yearcash = new Core.CLabel();
            this.lbl1Wkfo = new Core.CLabel();
            this.lbl1Monthfo = new Core.CLabel();
            this.lbl3Monthsfo = new Core.CLabel();
            this.lbl6Monthsfo = new Core.CLabel();
            this.lbl1Yearfo = new Core.CLabel();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(305, 284);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.45679F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 76.54321F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel2.Controls.Add(this.cboPeriod, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.cboMarket, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.pnlChart, 2, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(305, 28);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // cboPeriod
            // 
            this.cboPeriod.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPeriod.DropDownWidth = 70;
            this.cboPeriod.FormattingEnabled = true;
            this.cboPeriod.Location = new System.Drawing.Point(67, 3);
            this.cboPeriod.Name = "cboPeriod";
            this.cboPeriod.Size = new System.Drawing.Size(72, 22);
            this.cboPeriod.TabIndex = 1;
            this.cboPeriod.SelectedIndexChanged += new System.EventHandler(this.cboPeriod_SelectedIndexChanged);
            // 
            // cboMarket
            // 
            this.cboMarket.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboMarket.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMarket.FormattingEnabled = true;
            this.cboMarket.Location = new System.Drawing.Point(3, 3);
            this.cboMarket.Name = "cboMarket";
            this.cboMarket.Size = new System.Drawing.Size(48, 22);
            this.cboMarket.TabIndex = 2;
            this.cboMarket.SelectedIndexChanged += new System.EventHandler(this.cboMarket_SelectedIndexChanged);
            // 
            // pnlChart
            // 
            this.pnlChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlChart.Location = new System.Drawing.Point(275, 3);
            this.pnlChart.Name = "pnlChart";
            this.pnlChart.Size = new System.Drawing.Size(27, 22);
            this.pnlChart.TabIndex = 19;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 31);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(299, 144);
            this.panel1.TabIndex = 1;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Outset;
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 53.08642F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 46.91358F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 88F));
            this.tableLayoutPanel3.Controls.Add(this.lbl1Month, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.lbl1Wk, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lbl3Months, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.lbl6Months, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.lbl1Year, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.lbl1Wkcash, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.lbl1Monthcash, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.lbl3Monthscash, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.lbl6Monthscash, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.lbl1Yearcash, 1, 4);
            this.tableLayoutPanel3.Controls.Add(this.lbl1Wkfo, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.lbl1Monthfo, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.lbl3Monthsfo, 2, 2);
            this.tableLayoutPanel3.Controls.Add(this.lbl6Monthsfo, 2, 3);
            this.tableLayoutPanel3.Controls.Add(this.lbl1Yearfo, 2, 4);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 181);
            // Mono scales the table's height by AutoScaleDimensions (100 to 86 px) but not its absolute
            // rows, which left the 1 Week row 4 px; Windows scales both alike, where 100 is the height it has.
            this.tableLayoutPanel3.MinimumSize = new System.Drawing.Size(0, 100);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 5;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(299, 100);
            this.tableLayoutPanel3.TabIndex = 2;
            // 
            // lbl1Month
            // 
            this.lbl1Month.AutoSize = true;
            this.lbl1Month.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl1Month.Location = new System.Drawing.Point(5, 22);
            this.lbl1Month.Name = "lbl1Month";
            this.lbl1Month.Size = new System.Drawing.Size(73, 14);
            this.lbl1Month.TabIndex = 1;
            this.lbl1Month.Text = "1 Month avg";
            // 
            // lbl1Wk
            // 
            this.lbl1Wk.AutoSize = true;
            this.lbl1Wk.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl1Wk.Location = new System.Drawing.Point(5, 2);
            this.lbl1Wk.Name = "lbl1Wk";
            this.lbl1Wk.Size = new System.Drawing.Size(69, 14);
            this.lbl1Wk.TabIndex = 0;
            this.lbl1Wk.Text = "1 Week avg";
            // 
            // lbl3Months
            // 
            this.lbl3Months.AutoSize = true;
            this.lbl3Months.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl3Months.Location = new System.Drawing.Point(5, 43);
            this.lbl3Months.Name = "lbl3Months";
            this.lbl3Months.Size = new System.Drawing.Size(80, 14);
            this.lbl3Months.TabIndex = 2;
            this.lbl3Months.Text = "3 Months avg";
            // 
            // lbl6Months
            // 
            this.lbl6Months.AutoSize = true;
            this.lbl6Months.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl6Months.Location = new System.Drawing.Point(5, 63);
            this.lbl6Months.Name = "lbl6Months";
            this.lbl6Months.Size = new System.Drawing.Size(80, 14);
            this.lbl6Months.TabIndex = 3;
            this.lbl6Months.Text = "6 Months avg";
            // 
            // lbl1Year
            // 
            this.lbl1Year.AutoSize = true;
            this.lbl1Year.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl1Year.Location = new System.Drawing.Point(5, 83);
            this.lbl1Year.Name = "lbl1Year";
            this.lbl1Year.Size = new System.Drawing.Size(62, 14);
            this.lbl1Year.TabIndex = 4;
            this.lbl1Year.Text = "1 Year avg";
            // 
            // lbl1Wkcash
            // 
            this.lbl1Wkcash.AutoSize = true;
            this.lbl1Wkcash.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl1Wkcash.Location = new System.Drawing.Point(114, 2);
            this.lbl1Wkcash.Name = "lbl1Wkcash";
            this.lbl1Wkcash.Size = new System.Drawing.Size(0, 14);
            this.lbl1Wkcash.TabIndex = 5;
            // 
            // lbl1Monthcash
            // 
            this.lbl1Monthcash.AutoSize = true;
            this.lbl1Monthcash.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl1Monthcash.Location = new System.Drawing.Point(114, 22);
            this.lbl1Monthcash.Name = "lbl1Monthcash";
            this.lbl1Monthcash.Size = new System.Drawing.Size(0, 14);
            this.lbl1Monthcash.TabIndex = 6;
            // 
            // lbl3Monthscash
            // 
            this.lbl3Monthscash.AutoSize = true;
            this.lbl3Monthscash.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl3Monthscash.Location = new System.Drawing.Point(114, 43);
            this.lbl3Monthscash.Name = "lbl3Monthscash";
            this.lbl3Monthscash.Size = new System.Drawing.Size(0, 14);
            this.lbl3Monthscash.TabIndex = 7;
            // 
            // lbl6Monthscash
            // 
            this.lbl6Monthscash.AutoSize = true;
            this.lbl6Monthscash.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl6Monthscash.Location = new System.Drawing.Point(114, 63);
            this.lbl6Monthscash.Name = "lbl6Monthscash";
            this.lbl6Monthscash.Size = new System.Drawing.Size(0, 14);
            this.lbl6Monthscash.TabIndex = 8;
            // 
            // lbl1Yearcash
            // 
            this.lbl1Yearcash.AutoSize = true;
            this.lbl1Yearcash.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl1Yearcash.Location = new System.Drawing.Point(114, 83);
            this.lbl1Yearcash.Name = "lbl1Yearcash";
            this.lbl1Yearcash.Size = new System.Drawing.Size(0, 14);
            this.lbl1Yearcash.TabIndex = 9;
            // 
            // lbl1Wkfo
            // 
            this.lbl1Wkfo.AutoSize = true;
            this.lbl1Wkfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl1Wkfo.Location = new System.Drawing.Point(211, 2);
            this.lbl1Wkfo.Name = "lbl1Wkfo";
            this.lbl1Wkfo.Size = new System.Drawing.Size(0, 14);
            this.lbl1Wkfo.TabIndex = 12;
            // 
            // lbl1Monthfo
            // 
            this.lbl1Monthfo.AutoSize = true;
            this.lbl1Monthfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl1Monthfo.Location = new System.Drawing.Point(211, 22);
            this.lbl1Monthfo.Name = "lbl1Monthfo";
            this.lbl1Monthfo.Size = new System.Drawing.Size(0, 14);
            this.lbl1Monthfo.TabIndex = 13;
            // 
            // lbl3Monthsfo
            // 
            this.lbl3Monthsfo.AutoSize = true;
            this.lbl3Monthsfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl3Monthsfo.Location = new System.Drawing.Point(211, 43);
            this.lbl3Monthsfo.Name = "lbl3Monthsfo";
            this.lbl3Monthsfo.Size = new System.Drawing.Size(0, 14);
            this.lbl3Monthsfo.TabIndex = 14;
            // 
            // lbl6Monthsfo
            // 
            this.lbl6Monthsfo.AutoSize = true;
            this.lbl6Monthsfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl6Monthsfo.Location = new System.Drawing.Point(211, 63);
            this.lbl6Monthsfo.Name = "lbl6Monthsfo";
            this.lbl6Monthsfo.Size = new System.Drawing.Size(0, 14);
            this.lbl6Monthsfo.TabIndex = 15;
            // 
            // lbl1Yearfo
            // 
            this.lbl1Yearfo.AutoSize = true;
            this.lbl1Yearfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl1Yearfo.Location = new System.Drawing.Point(211, 83);
            this.lbl1Yearfo.Name = "lbl1Yearfo";
            this.lbl1Yearfo.Size = new System.Drawing.Size(0, 14);
            this.lbl1Yearfo.TabIndex = 16;
            // 
            // MktTurnOverHistoryUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "MktTurnOverHistoryUC";
            this.Size = new System.Drawing.Size(305, 284);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
