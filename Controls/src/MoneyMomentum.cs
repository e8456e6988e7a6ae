/*
 * Downloads a compressed text file from the address built from LoginManager.HttpProtocal and the
 * first LoginManager.DADIPs entry, parses its sections into static lists, and shows them in four
 * Table grids with return labels beneath. A BackgroundWorker does the download; it is started at
 * load, by updateTimer and by the Refresh button, and its completion runs FileProcess on the UI
 * thread. FileProcess rebuilds the lists and calls TableInvalidate, which derives the top lists
 * and the portfolio, benchmark and alpha returns from live prices. Cell painting recomputes each
 * gain with the same brokerage formula, and row handlers map a row back to a symbol token by its
 * scrip text.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using Core;
using Core.Table;
using Data;
using Symbols;
using Images;
using Strings;
using X.Pack;

namespace Controls
{
    /// <summary>
    /// Dashboard panel for the recommended portfolio. One background download feeds four grids
    /// (added, exited, top gainers, top losers) and the return labels at the bottom right.
    /// </summary>
    public class MoneyMomentum : UserControl
    {
        // absolute constant
        const int MAXITEM = 5;
        /// <summary>
        /// Created anew on each download in FileDownload and disposed in that method's finally
        /// block, so outside a download it refers to a disposed client.
        /// </summary>
        CWC wc;
        /// <summary>
        /// Field initializers run once per instance, so the base address is fixed at construction
        /// and a later change to the LoginManager values is not picked up.
        /// </summary>
        string curl = LoginManager.HttpProtocal + LoginManager.DADIPs[0].ToString();
        string filePath = LoginManager.AllUsersPath + "\\Data\\";
        /// <summary>
        /// Minutes between automatic downloads. It stays 15 until an Info section is parsed, so
        /// OnLoad always sets the first interval from this default.
        /// </summary>
        int updateFreq = 15;//from file

        /// <summary>
        /// Cooldown for the Refresh button. Its Tick handler and interval are set in OnLoad, and
        /// only btnRefresh_Click enables it.
        /// </summary>
        Timer tmrRefresh = new Timer();

        // tables
        Table tblEntry;
        /// <summary>
        /// Each of the four grids gets its own TableManager from TableManagers.Get. The top gainer
        /// and loser grids reuse colEntry, so they show the same 13 columns as the added grid and
        /// are painted by the same CommonPaint branches.
        /// </summary>
        Table tblExit;
        Table tblTopG;
        Table tblTopL;
        TableManager tmEntry;
        TableManager tmExit;
        TableManager tmTopG;
        TableManager tmTopL;

        /// <summary>
        /// The column IDs double as keys. CommonPaint, Compare, tblEntry_SortColumn and the export
        /// header all match on these exact strings, so renaming one means changing every place that
        /// compares it.
        /// </summary>
        TableColumn[] colEntry = new TableColumn[]{
			new TableColumn("Added Date", 90, 0,    true,false),
            new TableColumn("Scrip Name", 110, 1,    true,false),
			new TableColumn("Sector",     100, 2,    true,false),
            new TableColumn("Rec Price",      60, 3, true,true),
			new TableColumn("Wt.(%)",  60, 4,    true,true),  
            new TableColumn("SYMBOL_TPRICE",      65, 5,    true,TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("Gain/Loss(%)", 60, 6, true,true),
            new TableColumn("Wt. Adj. Ret.(%)", 60, 7, true,true),
            new TableColumn("p5% Chg", 75, 8, true,true),
            new TableColumn("p10% Chg", 75, 9, true,true),
            new TableColumn("m5% Chg", 75, 10, true,true),
            new TableColumn("m10% Chg", 75, 11, true,true),
            
            new TableColumn("SYMBOL_TOTVOL",      75, 12,    true,true,TableDefaults.VolumeLight, TableDefaults.VolumeDark)
            
		};

        /// <summary>
        /// The exited grid has 11 columns. Each exported exited row writes 11 values in this same
        /// order, so the header and the data stay aligned only while both are kept in step.
        /// </summary>
        TableColumn[] colExit = new TableColumn[]{
			new TableColumn("Added Date", 90, 0,    true,false),
			new TableColumn("Scrip Name", 110, 1,    true,false),
			new TableColumn("Sector",     100, 2,    true,false),
            new TableColumn("Rec Price",      60, 3, true,true),
			new TableColumn("Wt.(%)",  60, 4,    true,true),  
			new TableColumn("Exit Date",   90, 5,    true,false),
            new TableColumn("Exit Rate", 60, 6,    true,true),
            new TableColumn("Gain/Loss(%)", 60, 7, true,true),
            new TableColumn("Wt. Adj. Ret.(%)", 60, 8, true,true),
            new TableColumn("SYMBOL_TPRICE",      65, 9,    true,TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("SYMBOL_TOTVOL",      75, 10,    true,true,TableDefaults.VolumeLight, TableDefaults.VolumeDark)
		};

        /// <summary>
        /// Only bw_DoWork takes this lock, around the whole download.
        /// </summary>
        object lk = new object();
        /// <summary>
        /// These lists are static, so every instance and the static getters share them. Building a
        /// new MoneyMomentum replaces the lists the getters hand out.
        /// </summary>
        private static List<MoneyMomentumData> EntryData;
        private static List<MoneyMomentumData> ExitData;
        private static List<MoneyMomentumData> TopGainer;
        private static List<MoneyMomentumData> TopLoser;
        /// <summary>
        /// Filled from the Message section with a formatted date and the message text, and read in
        /// this class only through GetMessage.
        /// </summary>
        private static List<MoneyMomentumData> Message;
        /// <summary>
        /// Reused for both top lists in TableInvalidate, while the column sort handler creates its
        /// own Sorter on each call.
        /// </summary>
        Sorter stGL;
        /// <summary>
        /// One menu serves both main grids. Row selection stores the chosen token in it, so the
        /// menu acts on whichever row was selected last in either grid.
        /// </summary>
        SymCMenu cMenuSym = new SymCMenu();
        /// <summary>
        /// Used here only to ask whether a token has unusual volume, which darkens the volume text.
        /// </summary>
        SecCmenu cMenuInd = new SecCmenu();
        /// <summary>
        /// Column ID of the current sort. tblEntry_SortColumn sets it before sorting and Compare
        /// reads it, so Compare must not be used as a comparison before this is set.
        /// </summary>
        string sc = "";
        /// <summary>
        /// Last price seen per token, used to colour a cell as a tick up or tick down. FileProcess
        /// seeds both dictionaries with the price at load time, and painting only updates tokens
        /// that are already present.
        /// </summary>
        Dictionary<int, float> FlashDataLTP;
        /// <summary>
        /// The gain column keeps its own previous price, apart from FlashDataLTP. Both cells store
        /// the new price as they paint, so a shared dictionary would make the second cell painted
        /// in a row see no change.
        /// </summary>
        Dictionary<int, float> FlashDataGL;
        /// <summary>
        /// Keyed by the parsed date of each Monthly Returns line. TableInvalidate scans it for the
        /// month before ServerDateTime[1] to find that month's starting values.
        /// </summary>
        Dictionary<DateTime, MoneyMomentumData> datetimedic;

        /// <summary>
        /// Brokerage is a percent of price, read from the Info section. Every return below adds it
        /// to the buy price and takes it off the exit or current price.
        /// </summary>
        private static float brokerage;
        /// <summary>
        /// The benchmark's base price, taken from Info field 2. While it is 0 the benchmark cost in
        /// TableInvalidate is 0 and no new benchmark return is computed.
        /// </summary>
        private static float cnx500Pri;


        /// <summary>
        /// There is one worker per instance, and every caller checks IsBusy before RunWorkerAsync.
        /// </summary>
        BackgroundWorker bw;
        /// <summary>
        /// Raw bytes from the last download. They are written on the worker thread and read in
        /// FileProcess only after the worker has completed.
        /// </summary>
        byte[] b;
        /// <summary>
        /// Sort order copied from the active table's SortOrderColumn. Compare sorts ascending when
        /// it is negative.
        /// </summary>
        int so;
        /// <summary>
        /// These results are static, so the public getters return whatever the last TableInvalidate
        /// of any instance computed.
        /// </summary>
        private static float pfret;
        private static float bmret;
        private static float Alpha;

        #region uic
        /// <summary>
        /// Owns updateTimer and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TabControl tabControl1;
        private TabPage tabPageEntry;
        private TabPage tabPageExit;
        private CPanel pnlEntry;
        private CPanel pnlExit;
        private CTableLayoutPanel tblLaypnlMain;
        private CTableLayoutPanel tblLaypnlBottom;

        private CPanel pnlTab;
        private Core.CPanel pnlView;
        private Core.CLabel label8;
        private Core.CLabel lblBMRet;
        private Core.CLabel lblPFRet;
        /// <summary>
        /// Drives the automatic downloads. Its interval is set in OnLoad and again at the end of
        /// each successful parse.
        /// </summary>
        private System.Windows.Forms.Timer updateTimer;
        /// <summary>
        /// Shown whenever a download is requested and hidden as the first step of FileProcess.
        /// </summary>
        private CLabel lblDwd;
        private CLabel label3;
        private CLabel lblBMRetVal;
        private CLabel lblPRRetVal;
        private CLabel lblAlpha;
        private CLabel lblAlphaVal;
        private TabPage tabPagePerf;
        private TabPage tabPageTopGL;
        private CTableLayoutPanel tblLaypnlTopGL;
        private CLabel lblTopGainer;
        private CLabel lblTopLoser;
        private CPanel pnlGainer;
        private CPanel pnlLoser;
        private Button btnRefresh;
        private TabPage tabPageMsg;
        /// <summary>
        /// These three labels show the current month's benchmark, portfolio and alpha figures. They
        /// keep their designer text "NA" until datetimedic has an entry for the previous month.
        /// </summary>
        private CLabel lblcurbench;
        private CLabel lblcurportret;
        private CLabel lblcuralpha;
        private CLabel label1;

        #endregion
        private CTableLayoutPanel tblLaypnlbottom1;
        /// <summary>
        /// Switches the grid area between two heights in chkhide_CheckedChanged.
        /// </summary>
        private CCheckBox chkhide;

        /// <summary>
        /// The order of steps matters. The static lists and dictionaries exist before any grid can
        /// paint. InitializeComponent creates the controls that the label text, CreateTable and
        /// ViewChanges use. The worker only gets its handlers here, and OnLoad starts the first
        /// run.
        /// </summary>
        public MoneyMomentum()
        {
            EntryData = new List<MoneyMomentumData>();
            ExitData = new List<MoneyMomentumData>();
            TopGainer = new List<MoneyMomentumData>();
            TopLoser = new List<MoneyMomentumData>();
            Message = new List<MoneyMomentumData>();

            FlashDataLTP = new Dictionary<int, float>();
            FlashDataGL = new Dictionary<int, float>();
            datetimedic = new Dictionary<DateTime, MoneyMomentumData>();
            stGL = new Sorter();
            InitializeComponent();
            // The headings follow MAXITEM, and the export uses the same constant for its section
            // titles, so changing the constant keeps the text in step with the row limit.
            this.lblTopGainer.Text = "Top " + MAXITEM + " Gainers";
            this.lblTopLoser.Text = "Top " + MAXITEM + " Losers";

            this.CreateTable();
            this.ViewChanges();
            // The worker is created after the grids, so the completed handler always finds the
            // tables built.
            bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(this.bw_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bw_RunWorkerCompleted);
        }

        #region background worker
        /// <summary>
        /// Runs on the worker thread. The lock keeps two downloads from overwriting b at the same
        /// time.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            lock (lk)
            {
                FileDownload();
            }
        }
        /// <summary>
        /// Leaves b null when the download throws. FileProcess treats a null or empty b as nothing
        /// to do, so the grids keep their old rows.
        /// </summary>
        private void FileDownload()
        {
            // The file path is fixed and appended to the base address captured at construction.
            String url = this.curl + "/IM/BPXc.txt";

            wc = new CWC();
            // The previous bytes are cleared before the attempt, so a failed download cannot make
            // FileProcess parse the last file again.
            b = null;
            try
            {
                // Whatever DownloadData returns is kept as it is. FileProcess also treats an empty
                // array as nothing to load.
                b = wc.DownloadData(new Uri(url));
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the worker still completes normally
                // and FileProcess runs, which at least hides the download label.
                AppLogs.Logs.Write(ex, "MoneyMomentum file download");
            }
            finally
            {
                if (wc != null)
                    wc.Dispose();
            }
        }
        /// <summary>
        /// RunWorkerCompleted is raised on the context that called RunWorkerAsync. Every caller
        /// here is on the UI thread, so FileProcess can touch the controls directly.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The event arguments are not inspected. Whether anything arrived is read from b
            // alone.
            FileProcess();
        }

        #endregion

        #region MMUI
        private void CreateTable()
        {
            // The entry and exit grids each get their own manager, and the top grids get theirs
            // further down.
            tmEntry = TableManagers.Get();
            tmExit = TableManagers.Get();

            tblEntry = new Table(tmEntry, this.colEntry);
            tblExit = new Table(this.tmExit, this.colExit);

            // The paint handlers index the static lists by row number. Row counts are only set
            // later in TableInvalidate, so the grids stay empty until the first parse.
            tblEntry.PaintCell += new Table.OnPaintCell(this.tblEntry_PaintCell);
            tblExit.PaintCell += new Table.OnPaintCell(this.tblExit_PaintCell);
            tblEntry.RowSelectionChanged += new Table.OnRowSelectionChanged(this.tblEntry_RowSelectionChanged);
            tblExit.RowSelectionChanged += new Table.OnRowSelectionChanged(this.tblExit_RowSelectionChanged);
            tblEntry.DoubleClick += new Table.OnCellDoubleClick(this.tblEntry_DoubleClick);
            tblExit.DoubleClick += new Table.OnCellDoubleClick(this.tblExit_DoubleClick);
            // Both grids share one sort handler, which uses the selected tab to decide which list
            // to reorder.
            tblEntry.SortColumn += new Table.OnSortColumn(this.tblEntry_SortColumn);
            tblExit.SortColumn += new Table.OnSortColumn(this.tblEntry_SortColumn);

            // Both grids start with a symbol menu. The entry grid's menu is then swapped per row
            // in tblEntry_RowSelectionChanged, while the exit grid keeps this one.
            tblEntry.ContextMenuStripRow = cMenuSym.MkMenu(true);
            tblExit.ContextMenuStripRow = cMenuSym.MkMenu(true);

            // Each grid's control is docked into the panel that the designer placed on its tab
            // page.
            this.pnlEntry.Controls.Add(tblEntry.Grid);
            this.pnlExit.Controls.Add(tblExit.Grid);

            tmTopG = TableManagers.Get();
            tmTopL = TableManagers.Get();

            // The top gainer and loser grids get only paint handlers: no selection, double click,
            // sort or context menu.
            tblTopG = new Table(tmTopG, this.colEntry);
            tblTopL = new Table(this.tmTopL, this.colEntry);

            tblTopG.PaintCell += new Table.OnPaintCell(this.tblTopG_PaintCell);
            tblTopL.PaintCell += new Table.OnPaintCell(this.tblTopL_PaintCell);

            pnlGainer.Controls.Add(tblTopG.Grid);
            pnlLoser.Controls.Add(tblTopL.Grid);
            // Subscribes to the global UpdateSymbol event so that price ticks repaint the grids.
            // OnHandleDestroyed removes the subscription.
            EventManager.Add("UpdateSymbol", new EventManager.CommandEventHandler(this.UpdateSymbol));
        }
        /// <summary>
        /// Puts a one-button tool strip into pnlView, the small panel the designer anchors to the
        /// top right of the tab area. The button runs the export.
        /// </summary>
        private void ViewChanges()
        {
            // Image ToolStrip.
            ToolStripButton imgTSB;
            ToolStrip imgTS = new ToolStrip();

            // The image and the tooltip are looked up by the same "COPYTOEXCEL" key that
            // OnImageClick uses for its feature check.
            imgTSB = new ToolStripButton(Images.Images.Get("COPYTOEXCEL"));
            imgTSB.ToolTipText = Strings.Strings.Get("COPYTOEXCEL");
            imgTSB.Click += new EventHandler(this.OnImageClick);
            imgTSB.Margin = new Padding(0);
            imgTS.Items.Add(imgTSB);

            imgTS.BackColor = Color.Transparent;
            imgTS.GripStyle = ToolStripGripStyle.Hidden;
            imgTS.Cursor = Cursors.Hand;

            // Add tool-strip to panel.
            this.pnlView.Controls.Add(imgTS);
        }
        /// <summary>
        /// Writes all four lists as tab-separated text in UTF-16, even when the .csv filter is
        /// chosen. An existing file is overwritten.
        /// </summary>
        private void OnImageClick(object sender, EventArgs e)
        {
            // When the feature is not accepted, the click does nothing and shows no message.
            if (!FeatureMaster.Accepted("COPYTOEXCEL"))
                return;

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.AddExtension = true;
            sfd.Filter = "CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt";
            if (sfd.ShowDialog() != DialogResult.OK)
                return;

            string fn = sfd.FileName;
            // A file name made only of spaces is treated as cancelled.
            if (string.IsNullOrEmpty(fn.Trim()))
                return;

            StringBuilder sb = new StringBuilder();
            // Each list becomes a titled section, followed by a header row and then its data rows,
            // with a blank line between sections.
            sb.AppendLine("Stocks Added");

            // Column IDs pass through Strings.Strings.Get to get display text. Each header cell,
            // the last one included, is followed by a tab.
            for (int i = 0; i < colEntry.Length; ++i)
            {
                sb.Append(Strings.Strings.Get(colEntry[i].ID) + "\t");
            }
            sb.AppendLine();
            // Rows are written in EntryData's current order. Prices come from live symbol data at
            // the moment of export, so the figures can differ from what the grid last painted.
            for (int j = 0; j < EntryData.Count; j++)
            {
                float ltp = 0f;
                float chg = 0f;
                float gl = 0f;
                // When the quote is missing or does not parse, ltp stays 0 and the gain here is
                // written as computed, without the 0.00 substitution CommonPaint applies on
                // screen.
                float.TryParse(Data.Symbol.Value(EntryData[j].Token, "SYMBOL_TPRICE"), out ltp);
                long vol = 0;
                long.TryParse(Data.Symbol.Value(EntryData[j].Token, "SYMBOL_TOTVOL"), out vol);

                // The cost basis is the same as on screen: price plus brokerage percent.
                float bro = EntryData[j].Price / 100 * brokerage;

                // Separator rows become blank lines. The cash row fills every live-price column
                // with NA and puts its Price in the weight-adjusted column, so the row keeps 13
                // columns to match the header.
                if (EntryData[j].Sector == "SkipRow")
                {
                    sb.AppendLine();
                }
                else if (EntryData[j].Sector == "Cash")
                {
                    sb.AppendLine(EntryData[j].AddDate + "\t" + "Cash & Equivalent" + "\t" + EntryData[j].Sector + "\t" + "NA" + "\t" + EntryData[j].Weightage.ToString("N2") + "\t" + "NA" +
                        "\t" + "NA" + "\t" + EntryData[j].Price + "\t" + "NA" + "\t" + "NA" + "\t" + "NA" + "\t" + "NA" + "\t" + "NA");
                }
                else
                {
                    // For example, with price 100, brokerage 1 and live price 111.1: the cost is
                    // 101, the gain is 10.00, and at weight 15 the weight-adjusted value is 1.50.
                    chg = ((ltp - (EntryData[j].Price + bro)) / (EntryData[j].Price + bro)) * 100;
                    gl = chg * EntryData[j].Weightage / 100;
                    // These 13 values follow colEntry's order. AddDate is already text in
                    // dd/MMM/yyyy form from FileProcess.
                    sb.AppendLine(EntryData[j].AddDate + "\t" + EntryData[j].Scrip + "\t" + EntryData[j].Sector + "\t" + EntryData[j].Price.ToString("N2") + "\t" + EntryData[j].Weightage.ToString("N2") + "\t" + ltp.ToString("N2")
                    + "\t" + chg.ToString("N2") + "\t" + gl.ToString("N2") + "\t" + EntryData[j].Chg5p.ToString("N2") + "\t" + EntryData[j].Chg10p.ToString("N2") + "\t" + EntryData[j].Chg5m.ToString("N2") + "\t" + EntryData[j].Chg10m.ToString("N2")
                    + "\t" + vol.ToString());
                }

            }

            sb.AppendLine();
            // The exited section uses colExit for its header and has no cash or separator
            // handling, so every exited row gets a full computed line.
            sb.AppendLine("Stocks Exited");
            for (int i = 0; i < colExit.Length; ++i)
            {
                sb.Append(Strings.Strings.Get(colExit[i].ID) + "\t");
            }
            sb.AppendLine();
            for (int j = 0; j < ExitData.Count; j++)
            {
                float chg = 0f;
                float gl = 0f;
                float exitBro = 0f;
                float ltp = 0f;
                // The live price and volume are exported only as the trailing current-price and
                // volume columns. The gain on an exited row uses ExitRate, not the live price.
                float.TryParse(Data.Symbol.Value(ExitData[j].Token, "SYMBOL_TPRICE"), out ltp);
                long vol = 0;
                long.TryParse(Data.Symbol.Value(ExitData[j].Token, "SYMBOL_TOTVOL"), out vol);

                float bro = ExitData[j].Price / 100 * brokerage;

                exitBro = ExitData[j].ExitRate / 100 * brokerage;

                // The exit price is taken net of brokerage before comparing it with the cost
                // basis.
                chg = ExitData[j].ExitRate - exitBro;
                chg = ((chg - (ExitData[j].Price + bro)) / (ExitData[j].Price + bro)) * 100;
                gl = chg * ExitData[j].Weightage / 100;
                // The 11 values follow colExit's order, with the live price and volume last, just
                // as in the column array.
                sb.AppendLine(ExitData[j].AddDate + "\t" + ExitData[j].Scrip + "\t" + ExitData[j].Sector + "\t" + ExitData[j].Price.ToString("N2") + "\t" + ExitData[j].Weightage.ToString("N2") + "\t" + ExitData[j].ExitDate.ToString() + "\t" + ExitData[j].ExitRate.ToString("N2")
                    + "\t" + chg.ToString("N2") + "\t" + gl.ToString("N2") + "\t" + ltp.ToString("N2") + "\t" + vol.ToString());
            }

            sb.AppendLine();
            // The top sections repeat colEntry's header. Their rows come from the lists the last
            // TableInvalidate built, so they never contain cash or separator rows and hold at most
            // MAXITEM entries each.
            sb.AppendLine("Top " + MAXITEM + " Gainers");
            for (int i = 0; i < colEntry.Length; ++i)
            {
                sb.Append(Strings.Strings.Get(colEntry[i].ID) + "\t");
            }
            sb.AppendLine();

            for (int j = 0; j < TopGainer.Count; j++)
            {
                float chg = 0f;
                float gl = 0f;
                float ltp = 0f;
                float.TryParse(Data.Symbol.Value(TopGainer[j].Token, "SYMBOL_TPRICE"), out ltp);
                long vol = 0;
                long.TryParse(Data.Symbol.Value(TopGainer[j].Token, "SYMBOL_TOTVOL"), out vol);

                float bro = TopGainer[j].Price / 100 * brokerage;

                // This uses the same live-price gain formula as the added section, so a gainer's
                // exported figures match its row in the Stocks Added section taken at the same
                // moment.
                chg = ((ltp - (TopGainer[j].Price + bro)) / (TopGainer[j].Price + bro)) * 100;
                gl = chg * TopGainer[j].Weightage / 100;
                sb.AppendLine(TopGainer[j].AddDate + "\t" + TopGainer[j].Scrip + "\t" + TopGainer[j].Sector + "\t" + TopGainer[j].Price.ToString("N2") + "\t" + TopGainer[j].Weightage.ToString("N2") + "\t" + ltp.ToString("N2")
                    + "\t" + chg.ToString("N2") + "\t" + gl.ToString("N2") + "\t" + TopGainer[j].Chg5p.ToString("N2") + "\t" + TopGainer[j].Chg10p.ToString("N2") + "\t" + TopGainer[j].Chg5m.ToString("N2") + "\t" + TopGainer[j].Chg10m.ToString("N2")
                    + "\t" + vol.ToString());
            }

            sb.AppendLine();
            sb.AppendLine("Top " + MAXITEM + " Losers");
            for (int i = 0; i < colEntry.Length; ++i)
            {
                sb.Append(Strings.Strings.Get(colEntry[i].ID) + "\t");
            }
            sb.AppendLine();

            // Losers are written in the order CompareL left them, lowest gain first.
            for (int j = 0; j < TopLoser.Count; j++)
            {
                float chg = 0f;
                float gl = 0f;
                float ltp = 0f;
                float.TryParse(Data.Symbol.Value(TopLoser[j].Token, "SYMBOL_TPRICE"), out ltp);
                long vol = 0;
                long.TryParse(Data.Symbol.Value(TopLoser[j].Token, "SYMBOL_TOTVOL"), out vol);

                float bro = TopLoser[j].Price / 100 * brokerage;

                chg = ((ltp - (TopLoser[j].Price + bro)) / (TopLoser[j].Price + bro)) * 100;
                gl = chg * TopLoser[j].Weightage / 100;
                sb.AppendLine(TopLoser[j].AddDate + "\t" + TopLoser[j].Scrip + "\t" + TopLoser[j].Sector + "\t" + TopLoser[j].Price.ToString("N2") + "\t" + TopLoser[j].Weightage.ToString("N2") + "\t" + ltp.ToString("N2")
                    + "\t" + chg.ToString("N2") + "\t" + gl.ToString("N2") + "\t" + TopLoser[j].Chg5p.ToString("N2") + "\t" + TopLoser[j].Chg10p.ToString("N2") + "\t" + TopLoser[j].Chg5m.ToString("N2") + "\t" + TopLoser[j].Chg10m.ToString("N2")
                    + "\t" + vol.ToString());
            }

            // FileMode.Create truncates an existing file. With Encoding.Unicode the StreamWriter
            // writes UTF-16 little-endian with a byte-order mark.
            try
            {
                // Any write failure is logged and the user gets no message.
                using (StreamWriter write = new StreamWriter(new FileStream(fn, FileMode.Create, FileAccess.ReadWrite), Encoding.Unicode))
                {
                    write.Write(sb.ToString());
                }

            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "Money Momentum XL Process");
            }
        }

        #endregion

        #region table sect
        /// <summary>
        /// Both tables hook this handler. The selected tab (0 for added, 1 for exited) decides
        /// which list is sorted and which table's column and order are read.
        /// </summary>
        private void tblEntry_SortColumn()
        {
            // A fresh sorter is created on each header click.
            Sorter sort = new Sorter();
            // A null column ID means the table reports no sort column, and nothing is reordered.
            this.sc = this.tabControl1.SelectedIndex == 1 ? this.tblExit.SortColumnId : this.tblEntry.SortColumnId;
            if (this.sc == null)
                return;
            // Only these six column IDs reorder a list. A click on any other column, such as
            // prices, bands, volume or the exit date and rate, returns with the list order
            // unchanged.
            if (this.sc == "Sector" || this.sc == "Scrip Name" || this.sc == "Added Date" || this.sc == "Wt.(%)" || this.sc == "Gain/Loss(%)" || this.sc == "Wt. Adj. Ret.(%)")
            {
                // This first read always comes from tblEntry. Each tab branch below then reads the
                // column and order again from its own table before sorting.
                this.so = this.tblEntry.SortOrderColumn;
                if (this.tabControl1.SelectedIndex == 0)
                {
                    this.sc = this.tblEntry.SortColumnId;
                    if (this.sc == null)
                        return;
                    this.so = this.tblEntry.SortOrderColumn;
                    // The static list itself is passed to the sort, so the grid, the export and
                    // the getters all see the new order.
                    sort.InsertionSort<MoneyMomentumData>((IList<MoneyMomentumData>)MoneyMomentum.EntryData, new Comparison<MoneyMomentumData>(this.Compare));
                }
                if (this.tabControl1.SelectedIndex == 1)
                {
                    this.sc = this.tblExit.SortColumnId;
                    if (this.sc == null)
                        return;
                    this.so = this.tblExit.SortOrderColumn;
                    sort.InsertionSort<MoneyMomentumData>((IList<MoneyMomentumData>)MoneyMomentum.ExitData, new Comparison<MoneyMomentumData>(this.Compare));
                }
            }
        }
        /// <summary>
        /// so below 0 sorts ascending; any other value sorts descending. For text columns the else
        /// branches fall through to the string compare at the end.
        /// </summary>
        private int Compare(MoneyMomentumData x, MoneyMomentumData y)
        {
            string xs = "";
            string ys = "";

            float xf = 0f;
            float yf = 0f;
            IFormatProvider provider = new CultureInfo("en-CA", true);
            DateTime dtx = new DateTime();
            DateTime dty = new DateTime();
            // Cash and separator rows compare equal to every row.
            if (x.Token == 0 || x.Sector == "SkipRow" || (y.Token == 0 || y.Sector == "SkipRow"))
                return 0;
            if (this.sc == "Sector")
            {
                xs = x.Sector;
                ys = y.Sector;
            }
            else if (this.sc == "Scrip Name")
            {
                xs = x.Scrip;
                ys = y.Scrip;
            }
            else
            {
                if (this.sc == "Added Date")
                {
                    xs = x.AddDate;
                    ys = y.AddDate;
                    // Parses the dd/MMM/yyyy text built in FileProcess, using the en-CA culture.
                    dtx = DateTime.Parse(xs, provider, DateTimeStyles.NoCurrentDateDefault);
                    dty = DateTime.Parse(ys, provider, DateTimeStyles.NoCurrentDateDefault);
                    // Ascending order puts earlier dates first. Any other value of so puts the
                    // latest date first.
                    if (this.so < 0)
                        return DateTime.Compare(dtx, dty);
                    return DateTime.Compare(dty, dtx);
                }
                if (this.sc == "Wt.(%)")
                {
                    xf = x.Weightage;
                    yf = y.Weightage;
                    if (this.so < 0)
                        return xf.CompareTo(yf);
                    return yf.CompareTo(xf);
                }
                if (this.sc == "Gain/Loss(%)")
                {
                    float xltp, yltp, xChg, yChg, xExit, yExit;
                    float xBro = x.Price / 100 * brokerage;
                    float yBro = y.Price / 100 * brokerage;
                    // On the exited tab the gain uses the exit price net of brokerage, matching
                    // what CommonPaint shows there.
                    if (this.tabControl1.SelectedIndex == 1)
                    {
                        xltp = x.ExitRate;
                        yltp = y.ExitRate;

                        xExit = xltp / 100 * brokerage;
                        yExit = yltp / 100 * brokerage;

                        xChg = (xltp - xExit - (x.Price + xBro)) / (x.Price + xBro) * 100;
                        yChg = (yltp - yExit - (y.Price + yBro)) / (y.Price + yBro) * 100;
                    }
                    else
                    {
                        // On the added tab the gain comes from the live price. A failed parse
                        // leaves the price at 0, giving about -100%, so such rows sort as the
                        // biggest losers.
                        float.TryParse(Data.Symbol.Value(x.Token, "SYMBOL_TPRICE"), out xltp);
                        float.TryParse(Data.Symbol.Value(y.Token, "SYMBOL_TPRICE"), out yltp);
                        xChg = (xltp - (x.Price + xBro)) / (x.Price + xBro) * 100;
                        yChg = (yltp - (y.Price + yBro)) / (y.Price + yBro) * 100;
                    }

                    xf = xChg;
                    yf = yChg;
                    if (this.so < 0)
                        return xf.CompareTo(yf);
                    return yf.CompareTo(xf);
                }
                // The weight-adjusted return is the gain times weight over 100. For example, a 10%
                // gain at weight 30 sorts as 3, below a 5% gain at weight 80, which sorts as 4.
                if (this.sc == "Wt. Adj. Ret.(%)")
                {
                    float xltp, yltp, xChg, yChg, xExit, yExit;
                    float xBro = x.Price / 100 * brokerage;
                    float yBro = y.Price / 100 * brokerage;
                    if (this.tabControl1.SelectedIndex == 1)
                    {
                        xltp = x.ExitRate;
                        yltp = y.ExitRate;
                        xExit = xltp / 100 * brokerage;
                        yExit = yltp / 100 * brokerage;
                        xChg = (xltp - xExit - (x.Price + xBro)) / (x.Price + xBro) * 100;
                        yChg = (yltp - yExit - (y.Price + yBro)) / (y.Price + yBro) * 100;
                    }
                    else
                    {
                        float.TryParse(Data.Symbol.Value(x.Token, "SYMBOL_TPRICE"), out xltp);
                        float.TryParse(Data.Symbol.Value(y.Token, "SYMBOL_TPRICE"), out yltp);

                        xChg = (xltp - (x.Price + xBro)) / (x.Price + xBro) * 100;
                        yChg = (yltp - (y.Price + yBro)) / (y.Price + yBro) * 100;
                    }

                    xf = xChg * x.Weightage / 100;
                    yf = yChg * y.Weightage / 100;
                    if (this.so < 0)
                        return xf.CompareTo(yf);
                    return yf.CompareTo(xf);
                }
            }
            // Sector and Scrip Name reach this point and use string.CompareTo, which follows the
            // current culture's rules.
            if (this.so < 0)
                return xs.CompareTo(ys);
            return ys.CompareTo(xs);
        }
        /// <summary>
        /// Cash and separator rows get no symbol context menu. Every other row gets a fresh one.
        /// </summary>
        private void tblEntry_RowSelectionChanged(int rowIndex)
        {
            // The guard rejects negative rows, an empty list and rows beyond the list's end, which
            // can happen while the grid's row count lags a reload.
            if (rowIndex < 0 || MoneyMomentum.EntryData == null || MoneyMomentum.EntryData.Count <= 0 || rowIndex >= MoneyMomentum.EntryData.Count)
                return;
            if (MoneyMomentum.EntryData[rowIndex].Sector == "Cash" || MoneyMomentum.EntryData[rowIndex].Sector == "SkipRow")
                this.tblEntry.ContextMenuStripRow = (ContextMenuStrip)null;
            else
                this.tblEntry.ContextMenuStripRow = this.cMenuSym.MkMenu(true);
            MoneyMomentumData mmd = MoneyMomentum.EntryData[rowIndex];
            // The symbol is looked up again as market 1 "EQ" instead of using the stored token. A
            // lookup that returns 0 or less leaves the current selection as it was.
            int index = Symbols.Symbols.Token(ExchTyp.EQ, mmd.Scrip, "EQ");
            if (index <= 0)
                return;
            // Both the shared menu and the grid remember the token. SymbolChanged then broadcasts
            // it so that other views can follow the selection.
            this.cMenuSym.selectedToken = index;
            this.tblEntry.selectedToken = index;
            EventManager.Invoke("SymbolChanged", index);
        }
        /// <summary>
        /// This works like the entry handler but does not swap the context menu, because the exited
        /// list has no cash or separator rows.
        /// </summary>
        private void tblExit_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || MoneyMomentum.ExitData == null || MoneyMomentum.ExitData.Count <= 0 || rowIndex >= MoneyMomentum.ExitData.Count)
                return;
            MoneyMomentumData mmd = MoneyMomentum.ExitData[rowIndex];
            int index = Symbols.Symbols.Token(ExchTyp.EQ, mmd.Scrip, "EQ");
            if (index <= 0)
                return;
            this.cMenuSym.selectedToken = index;
            this.tblExit.selectedToken = index;
            EventManager.Invoke("SymbolChanged", index);
        }
        /// <summary>
        /// A double click looks the symbol up from its scrip text in the same way and opens the
        /// detailed quote only for a positive token.
        /// </summary>
        private void tblEntry_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || MoneyMomentum.EntryData == null || MoneyMomentum.EntryData.Count <= 0 || rowIndex >= MoneyMomentum.EntryData.Count)
                return;
            MoneyMomentumData mmd = MoneyMomentum.EntryData[rowIndex];
            int index = Symbols.Symbols.Token(ExchTyp.EQ, mmd.Scrip, "EQ");
            if (index <= 0)
                return;
            this.ShowDetailQuote(index);
        }
        /// <summary>
        /// Looks the exited row's symbol up by its scrip text and hands the result to
        /// ShowDetailQuote.
        /// </summary>
        private void tblExit_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || MoneyMomentum.ExitData == null || MoneyMomentum.ExitData.Count <= 0 || rowIndex >= MoneyMomentum.ExitData.Count)
                return;
            MoneyMomentumData mmd = MoneyMomentum.ExitData[rowIndex];
            int index = Symbols.Symbols.Token(ExchTyp.EQ, mmd.Scrip, "EQ");
            this.ShowDetailQuote(index);
        }
        /// <summary>
        /// Gated on the "DETAILEDQUOTE" feature. The window opens for token t with the bounds saved
        /// under its form name.
        /// </summary>
        private void ShowDetailQuote(int t)
        {
            if (!FeatureMaster.Accepted("DETAILEDQUOTE"))
                return;
            WorkSpace.Manager.Create("FrmCTXDetailedView", t, WindowsBound.Get("FrmCTXDetailedView"));
        }
        /// <summary>
        /// The symbol update event can arrive off the UI thread, so the repaint is marshalled to
        /// the UI thread.
        /// </summary>
        private void UpdateSymbol(object obj)
        {
            // Each symbol update runs the full TableInvalidate, not just a repaint, so the top
            // lists and return labels are recomputed on every tick. Invoke blocks the raising
            // thread until that work finishes on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.TableInvalidate()));
                return;
            }
            this.TableInvalidate();
        }
        #endregion

        /// <summary>
        /// RunWorkerAsync throws while a run is still in progress, so a tick that lands during a
        /// slow download is skipped.
        /// </summary>
        private void updateTimer_Tick(object sender, EventArgs e)
        {
            // A Windows Forms timer ticks on the UI thread, so the Invoke branch only serves a
            // call made from another thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {

                    this.lblDwd.Visible = true;
                    if (!this.bw.IsBusy)
                        this.bw.RunWorkerAsync();

                }));
                return;
            }

            // The label is shown even when the worker is busy and no new run starts. The run
            // already in progress hides it when it completes.
            lblDwd.Visible = true;
            if (!this.bw.IsBusy)
                this.bw.RunWorkerAsync();
        }

        #region paint area
        /// <summary>
        /// Each paint handler guards the row against its own list and passes a type code, so one
        /// CommonPaint serves all four grids.
        /// </summary>
        private void tblEntry_PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0 || MoneyMomentum.EntryData == null || MoneyMomentum.EntryData.Count <= 0 || e.Row >= MoneyMomentum.EntryData.Count)
                return;
            this.CommonPaint(e, MoneyMomentum.EntryData[e.Row], 1);
        }
        private void tblExit_PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0 || MoneyMomentum.ExitData == null || MoneyMomentum.ExitData.Count <= 0 || e.Row >= MoneyMomentum.ExitData.Count)
                return;
            this.CommonPaint(e, MoneyMomentum.ExitData[e.Row], 2);
        }
        private void tblTopG_PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0 || MoneyMomentum.TopGainer == null || MoneyMomentum.TopGainer.Count <= 0 || e.Row >= MoneyMomentum.TopGainer.Count)
                return;
            CommonPaint(e, MoneyMomentum.TopGainer[e.Row], 3);

        }
        private void tblTopL_PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0 || MoneyMomentum.TopLoser == null || MoneyMomentum.TopLoser.Count <= 0 || e.Row >= MoneyMomentum.TopLoser.Count)
                return;
            CommonPaint(e, MoneyMomentum.TopLoser[e.Row], 4);
        }
        /// <summary>
        /// Paints one cell. ty is 1 for added, 2 for exited, 3 for top gainers and 4 for top
        /// losers. Only ty 2 uses the exit price, and only ty 1 flashes the gain column.
        /// </summary>
        private void CommonPaint(PaintCellArgs e, MoneyMomentumData mmd, int ty)
        {

            // The cash row has token 0 and passes the token check below. Only its Sector value
            // separates it from a stock row.
            if (mmd == null)
                return;
            int token = mmd.Token;
            // Separator rows return before CellValue is set, so no text is supplied for any of
            // their cells.
            if (mmd.Sector == "SkipRow")
                return;
            if (token < 0)
                return;
            float v1;
            // v1 stays 0 when the symbol has no quote. The band highlights and the -100% rule
            // below depend on that.
            float.TryParse(Data.Symbol.Value(token, "SYMBOL_TPRICE"), out v1);

            string cellText = "";
            // This is a plain if, not part of the chain below. Sector text set here matches none
            // of the later IDs and reaches the end unchanged.
            if (e.ID == "Sector")
            {
                cellText = mmd.Sector;

            }
            if (e.ID == "Scrip Name")
            {
                if (mmd.Sector == "Cash")
                    cellText = "Cash & Equivalent";
                else
                    cellText = mmd.Scrip;

            }
            else if (e.ID == "Added Date")
            {
                cellText = mmd.AddDate;

            }
            else if (e.ID == "Rec Price")
            {
                if (mmd.Sector == "Cash") cellText = "NA";
                else
                    cellText = mmd.Price.ToString("N2");

            }
            else if (e.ID == "Wt.(%)")
            {
                // The weight always gets a % suffix, including on the cash row, where the final
                // check can still turn it into NA.
                cellText = mmd.Weightage.ToString("N2") + "%";

            }
            else if (e.ID == "Exit Date")
            {
                // Exit Date only exists in colExit, so this branch only runs for the exited grid.
                cellText = mmd.ExitDate;

            }
            else if (e.ID == "Exit Rate")
            {
                cellText = mmd.ExitRate.ToString("N2");

            }
            else if (e.ID == "Gain/Loss(%)" || e.ID == "Wt. Adj. Ret.(%)")
            {
                // Both gain columns share one computation. Brokerage is taken as a percent of the
                // recommended price and added to the cost.
                float change = 0f;
                float bro = mmd.Price / 100 * brokerage;
                float exitBro = 0f;
                // Type 2 is the exited grid, where the gain is fixed by the exit rate net of
                // brokerage and ignores the live price.
                if (ty == 2)
                {

                    exitBro = mmd.ExitRate / 100 * brokerage;
                    change = mmd.ExitRate - exitBro;
                    change = ((change - (mmd.Price + bro)) / (mmd.Price + bro)) * 100;
                }
                else
                    change = ((v1 - (mmd.Price + bro)) / (mmd.Price + bro)) * 100;

                if (e.ID == "Wt. Adj. Ret.(%)")
                {
                    // For example, a 10% gain at weight 25 shows 2.50 before the % is added.
                    cellText = (change * mmd.Weightage / 100).ToString("N2");
                }
                else
                {
                    cellText = change.ToString("N2");
                    if (ty == 1)
                    {
                        // The stored value is the live price, not the gain, so the gain cell
                        // flashes on price moves. A stored price of 0 never flashes.
                        float pvdata = 0;
                        if (FlashDataGL.ContainsKey(token))
                        {
                            pvdata = FlashDataGL[token];
                            FlashDataGL[token] = v1;
                        }
                        if (pvdata > 0f)
                        {
                            if (v1 > pvdata) e.FillColor = TableDefaults.TickUp;
                            else if (v1 < pvdata) e.FillColor = TableDefaults.TickDown;
                        }
                    }
                }
                // A gain of -100% or worse means there is no live price, as in (0 - 201) / 201. It
                // is shown as 0.00 rather than a full loss.
                if (float.Parse(cellText) <= -100)
                {
                    cellText = "0.00";
                }

                // For the cash row, the weight-adjusted column shows its Price and the gain column
                // shows NA. The colour follows the sign of Price.
                if (mmd.Sector == "Cash")
                {
                    if (e.ID == "Wt. Adj. Ret.(%)")
                        cellText = mmd.Price.ToString("N2");
                    if (e.ID == "Gain/Loss(%)")
                        cellText = "NA";
                }
                // Within this branch, a cash cell that is not the gain column is always the
                // weight-adjusted column. It is green only when Price is above zero, so a Price of
                // 0 is red.
                if (mmd.Sector == "Cash" && e.ID != "Gain/Loss(%)")
                {
                    if (e.ID == "Wt. Adj. Ret.(%)" && mmd.Price > 0)
                        e.TextColor = TableDefaults.ChangeUpColor;
                    else
                        e.TextColor = TableDefaults.ChangeDownColor;
                }
                else if (cellText.StartsWith("-"))
                    e.TextColor = TableDefaults.ChangeDownColor;
                else if (!cellText.StartsWith("0.00") && mmd.Sector != "Cash")
                    e.TextColor = TableDefaults.ChangeUpColor;

                // The % is appended after the colour tests, so StartsWith saw only the number.
                cellText += "%";
            }
            else if (e.ID == "p5% Chg")
            {
                cellText = mmd.Chg5p.ToString("N2");
                // The cell is highlighted once the live price has reached the band. For example,
                // p5 of 210 turns green at 212. v1 of 0 means there is no quote, so no highlight.
                if (mmd.Chg5p <= v1 && v1 != 0)
                {
                    e.FillColor = Color.FromArgb(0, 192, 0);
                    e.TextColor = Color.White;
                }
            }
            else if (e.ID == "p10% Chg")
            {
                // The +10% band turns darker green once the price reaches it. For a recommended
                // price of 200 that means 220 or more.
                cellText = mmd.Chg10p.ToString("N2");
                if (mmd.Chg10p <= v1 && v1 != 0)
                {
                    e.FillColor = Color.Green;
                    e.TextColor = Color.White;
                }
            }
            else if (e.ID == "m5% Chg")
            {
                // The −5% band turns red once the price falls to it. For 200 that means 190 or
                // less. A zero price is excluded because it means there is no quote.
                cellText = mmd.Chg5m.ToString("N2");
                if (mmd.Chg5m >= v1 && v1 != 0)
                {
                    e.FillColor = Color.FromArgb(255, 128, 128);
                    e.TextColor = Color.White;
                }
            }
            else if (e.ID == "m10% Chg")
            {
                // The −10% band turns dark red at or below 180 for a recommended price of 200.
                cellText = mmd.Chg10m.ToString("N2");
                if (mmd.Chg10m >= v1 && v1 != 0)
                {
                    e.FillColor = Color.FromArgb(192, 0, 0);
                    e.TextColor = Color.White;
                }
            }
            else if (e.ID == "SYMBOL_TOTVOL")
            {
                // A volume that fails to parse shows as 0. The unusual-volume check only changes
                // the text colour, not the value.
                long v2;
                long.TryParse(Data.Symbol.Value(token, e.ID), out v2);
                if (cMenuInd.isunusual(token))
                {
                    e.TextColor = TableDefaults.VolumeDark;
                }
                cellText = v2.ToString("N0");
                // The cash row has no traded volume, so NA replaces the number.
                if (mmd.Sector == "Cash") cellText = "NA";

            }
            else if (e.ID == "SYMBOL_TPRICE")
            {
                // A missing quote shows as 0.00, and because 0 is not above the stored price's
                // floor of 0 it does not flash on first paint.
                cellText = v1.ToString("N2");
                float pvdata = 0;
                // The price flashes green or red against the previously painted price, and the new
                // price is then stored for the next paint.
                if (FlashDataLTP.ContainsKey(token))
                {
                    pvdata = FlashDataLTP[token];
                    FlashDataLTP[token] = v1;
                }
                if (pvdata > 0f)
                {
                    if (v1 > pvdata) e.FillColor = TableDefaults.TickUp;
                    else if (v1 < pvdata) e.FillColor = TableDefaults.TickDown;
                }
            }

            // Any cash cell whose text begins with "0.0" is shown as NA. That includes a weight
            // below 0.1.
            if (cellText.StartsWith("0.0") && mmd.Sector == "Cash")
            {
                cellText = "NA";
                e.TextColor = Color.Black;
            }
            // Every branch that reaches this point, recognised column or not, sets CellValue. An
            // unknown column ID gets an empty string.
            e.CellValue = cellText;
        }
        #endregion

        #region mubfg
        /// <summary>
        /// Setting Checked raises CheckedChanged, which gives the grid area its larger height. The
        /// first download starts at once, and after that the timer repeats it.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.lblDwd.Text = "Latest file Downloading...";
            this.lblDwd.Visible = true;
            this.chkhide.Checked = true;
            if (!this.bw.IsBusy)
                this.bw.RunWorkerAsync();
            // At this point the first download has only been started and no Info section has been
            // read, so the interval always uses the default minutes, 900000 ms for 15.
            this.updateTimer.Interval = 60000 * updateFreq;
            this.updateTimer.Enabled = true;
            // The cooldown handler is attached here, and the timer stays disabled until the
            // Refresh button is pressed.
            this.tmrRefresh.Tick += new EventHandler(this.tmrRefresh_Tick);
            this.tmrRefresh.Interval = 60000;
        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // A new delegate for the same method on the same instance is equal to the one added in
            // CreateTable, so Remove can match it.
            EventManager.Remove("UpdateSymbol", new EventManager.CommandEventHandler(this.UpdateSymbol));
            // The base call comes after the removal, so no symbol update arrives once the handle
            // is gone.
            base.OnHandleDestroyed(e);
        }
        #endregion

        /// <summary>
        /// Parses the downloaded file. After decompression it is split into blocks on "||", and
        /// each block into lines on CRLF. Any line with no comma names the section that the
        /// following comma lines belong to. The section starts empty in each block, so data lines
        /// that come before any header are ignored.
        /// </summary>
        private void FileProcess()
        {
            // Any exception while parsing is logged below. The lists may then be partly rebuilt,
            // and TableInvalidate is not reached for that download.
            try
            {
                // The label is hidden before any checks, so it clears even when there is nothing
                // to parse.
                this.lblDwd.Visible = false;
                if (b == null || b.Length == 0)
                    return;
                // A null or blank result returns before any list is cleared, so the grids keep the
                // previous download's rows.
                string content = X.Pack.Compression.Decompress(b);
                if (content == null || content.Trim() == "")
                    return;
                // Empty blocks, such as from a doubled "||", are dropped by RemoveEmptyEntries.
                string[] blocks = content.Split(new string[1] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                if (blocks == null || blocks.Length < 1)
                    return;

                // Entry, exit and message lists and the flash prices are rebuilt on every
                // download. datetimedic is never cleared, so monthly returns from earlier
                // downloads stay in it.
                EntryData.Clear();
                ExitData.Clear();
                Message.Clear();

                // The flash dictionaries are cleared and seeded again below, so the first paint
                // after a reload compares against the price at load time.
                FlashDataLTP.Clear();
                FlashDataGL.Clear();
                for (int n = 0; n < blocks.Length; ++n)
                {
                    // Lines are split on CRLF only, and blank lines are dropped.
                    string[] lines = blocks[n].Split(new string[1] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    // Each block starts with no section, so every block needs its own header
                    // lines.
                    string section = "";
                    for (int lineIndex = 0; lineIndex < lines.Length; ++lineIndex)
                    {
                        // Fields are split on every comma without any quote handling. Each field
                        // is trimmed where it is used.
                        string[] fields = lines[lineIndex].Split(new char[1] { ',' });
                        // A single-field line is a section header, for example "Cash", "Info" or
                        // "StocksAdded".
                        if (fields.Length == 1) section = fields[0].Trim();
                        // Header lines set the section and are otherwise ignored, because they
                        // have only one field.
                        if (fields.Length >= 2 && section != "")
                        {


                            // A Cash line needs at least 7 fields, otherwise the whole line is
                            // skipped. Field 6 goes in as price and field 5 as quantity.
                            if (section == "Cash")
                            {
                                // The continue skips the rest of this line, including the general
                                // stock branch further down.
                                if (fields.Length < 7) continue;
                                float pri, qty;
                                float xCehg = 0f, xGl = 0f, ltp = 0f, xchgp = 0f;
                                // Dates are normalised to dd/MMM/yyyy text, the form Compare
                                // parses back when sorting by Added Date.
                                string dtst = LoginManager.GetTime(fields[3].Trim()).ToString("dd/MMM/yyyy");
                                // The cash row's Price is what TableInvalidate adds directly into
                                // the portfolio return, and what the grid shows in the
                                // weight-adjusted column.
                                float.TryParse(fields[6].Trim(), out pri);
                                float.TryParse(fields[5].Trim(), out qty);
                                // Two rows are added. First comes a "SkipRow" separator with token
                                // 1, which the export writes as a blank line and painting leaves
                                // empty. Then comes the cash row itself with token 0.
                                EntryData.Add(new MoneyMomentumData(1, "SkipRow", fields[2].Trim(), dtst, pri, qty, xCehg, xGl, ltp, xchgp));
                                // The second constructor argument is the value later read as
                                // Sector, which is how the separator's "SkipRow" is matched. So
                                // this row is only handled as cash when field 0 reads Cash.
                                EntryData.Add(new MoneyMomentumData(0, fields[0].Trim(), fields[2].Trim(), dtst, pri, qty, xCehg, xGl, ltp, xchgp));

                            }

                            // Each line is a date plus two values. TableInvalidate later reads the
                            // first value as the month's portfolio base and the second as the
                            // benchmark base.
                            if (section == "Monthly Returns")
                            {
                                // A Monthly Returns line needs at least 3 fields, a date and two
                                // values.
                                if (fields.Length < 3) continue;
                                DateTime dt = LoginManager.GetTime(fields[0].Trim());
                                // Dates on or after ServerDateTime[1] are skipped, so only
                                // completed months are kept.
                                if (dt >= LoginManager.ServerDateTime[1]) continue;
                                // If the same date appears more than once, the first value wins.
                                if (!datetimedic.ContainsKey(dt))
                                {
                                    // The two values are kept as text and parsed in
                                    // TableInvalidate. A value that does not parse counts as 0
                                    // there.
                                    datetimedic.Add(dt, new MoneyMomentumData(fields[1], fields[2]));
                                }
                            }
                            // The fields are brokerage, refresh interval in minutes, and the
                            // benchmark's base price. A field that fails to parse becomes 0.
                            if (section == "Info")
                            {
                                if (fields.Length < 3) continue;
                                // Brokerage is static, so a new value changes the returns that
                                // every instance and the getters report.
                                float.TryParse(fields[0].Trim(), out brokerage);
                                int.TryParse(fields[1].Trim(), out updateFreq);
                                float.TryParse(fields[2].Trim(), out cnx500Pri);

                            }

                            if (section == "Message")
                            {
                                if (fields.Length < 2) continue;
                                // A Message line is stored as its formatted date and the text in
                                // field 1. Any text after a further comma is dropped by the split.
                                string dtst = LoginManager.GetTime(fields[0].Trim()).ToString("dd/MMM/yyyy");
                                Message.Add(new MoneyMomentumData(dtst, fields[1].Trim()));
                            }

                            // This branch runs for every section, but a row is only stored when
                            // the section is StocksAdded or StocksExited. Field 4 is the
                            // recommended price and field 5 is the weight.
                            if (fields.Length >= 6)
                            {

                                // Field 0 names the market. It is resolved through UC.GetMarketID
                                // and used only for the token lookup below.
                                int id = UC.GetMarketID(fields[0].Trim());
                                string buydt = LoginManager.GetTime(fields[3].Trim()).ToString("dd/MMM/yyyy");
                                float drawdownRt;
                                float.TryParse(fields[4].Trim(), out drawdownRt);
                                float weightage;
                                float.TryParse(fields[5].Trim(), out weightage);
                                // These are ±5% and ±10% bands around the recommended price. For
                                // 200 they come to 210, 220, 190 and 180.
                                float plus = drawdownRt + (drawdownRt / 100) * 05;
                                // The bands are stored on the row at parse time, so they move only
                                // when the recommended price in the file changes.
                                float plus1 = drawdownRt + (drawdownRt / 100) * 10;
                                float minus = drawdownRt - (drawdownRt / 100) * 05;
                                float minus1 = drawdownRt - (drawdownRt / 100) * 10;

                                // Rows whose symbol has no token for the market in field 0 are
                                // dropped.
                                int t = Symbols.Symbols.Token(id, fields[2].Trim(), "EQ");
                                // The token is found from the market, the symbol in field 2 and
                                // the series "EQ". A failed lookup silently drops the row.
                                if (t > 0)
                                {

                                    string name = fields[1].Trim();
                                    // A field holding only two double-quote characters becomes
                                    // empty. Field 1 fills the slot the grid shows as Sector.
                                    if (name == "\"\"") name = "";
                                    bool rs = false;
                                    // An unrecognised section with 6 or more fields still performs
                                    // the lookups above, but stores nothing.
                                    if (section == "StocksAdded")
                                    {
                                        EntryData.Add(new MoneyMomentumData(t, name, fields[2].Trim(), buydt, drawdownRt, weightage, plus, plus1, minus, minus1));
                                        rs = true;
                                    }
                                    else if (section == "StocksExited")
                                    {
                                        // An exited row also needs an exit date (field 6) and an
                                        // exit price (field 7). With fewer than 8 fields the line
                                        // is skipped.
                                        if (fields.Length < 8) continue;
                                        float exitPr;
                                        float.TryParse(fields[7].Trim(), out exitPr);
                                        string exdt = LoginManager.GetTime(fields[6].Trim()).ToString("dd/MMM/yyyy");
                                        // The exited row keeps the same bands' inputs as an added
                                        // row, plus the exit date text and exit price.
                                        ExitData.Add(new MoneyMomentumData(t, name, fields[2].Trim(), buydt, drawdownRt, weightage, exdt, exitPr));
                                        rs = true;
                                    }
                                    if (rs)
                                    {
                                        // A token can appear in both lists. Only its first
                                        // appearance seeds the flash prices, which avoids a
                                        // duplicate-key exception from Add.
                                        if (!FlashDataLTP.ContainsKey(t))
                                        {
                                            float ltp;
                                            float.TryParse(Data.Symbol.Value(t, "SYMBOL_TPRICE"), out ltp);
                                            FlashDataLTP.Add(t, ltp);
                                            FlashDataGL.Add(t, ltp);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // updateFreq is in minutes. The default of 15 gives 900000 ms. Info can change it
                // on every download.
                this.updateTimer.Interval = 60000 * updateFreq;
                // FileProcess normally runs from RunWorkerCompleted on the UI thread, so this
                // branch only serves a call from another thread.
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() => TableInvalidate()));
                    return;
                }
                TableInvalidate();
            }
            catch (Exception ex)
            {
                // After a logged failure, the labels and grids keep their previous contents until
                // the next download.
                AppLogs.Logs.Write(ex, "Money Momentum");
            }
        }

        /// <summary>
        /// Sorts highest gain first: x ends up before y when x's gain is larger. A missing quote
        /// counts as a price of 0.
        /// </summary>
        private int CompareG(MoneyMomentumData x, MoneyMomentumData y)
        {
            float xltp, yltp, xChg, yChg, xBro, yBro;
            xBro = x.Price / 100 * brokerage;
            yBro = y.Price / 100 * brokerage;
            float.TryParse(Data.Symbol.Value(x.Token, "SYMBOL_TPRICE"), out xltp);
            float.TryParse(Data.Symbol.Value(y.Token, "SYMBOL_TPRICE"), out yltp);

            xChg = (xltp - (x.Price + xBro)) / (x.Price + xBro) * 100;
            yChg = (yltp - (y.Price + yBro)) / (y.Price + yBro) * 100;
            return yChg.CompareTo(xChg);
        }
        /// <summary>
        /// Sorts lowest gain first, so with gains of -8 and -2 the -8 row leads.
        /// </summary>
        private int CompareL(MoneyMomentumData x, MoneyMomentumData y)
        {
            float xltp, yltp, xChg, yChg, xBro, yBro;
            xBro = x.Price / 100 * brokerage;
            yBro = y.Price / 100 * brokerage;
            float.TryParse(Data.Symbol.Value(x.Token, "SYMBOL_TPRICE"), out xltp);
            float.TryParse(Data.Symbol.Value(y.Token, "SYMBOL_TPRICE"), out yltp);
            xChg = (xltp - (x.Price + xBro)) / (x.Price + xBro) * 100;
            yChg = (yltp - (y.Price + yBro)) / (y.Price + yBro) * 100;
            return xChg.CompareTo(yChg);
        }

        /// <summary>
        /// Rebuilds the top gainer and loser lists and recomputes portfolio, benchmark and alpha
        /// returns from live prices, then repaints all four grids.
        /// </summary>
        private void TableInvalidate()
        {
            // pf collects the open positions' weighted gains and the cash row. pfe collects the
            // exited positions' weighted gains.
            float pf = 0;
            float pfe = 0;
            // The tables are null only before CreateTable, so in practice this guard just protects
            // early calls.
            if (tblEntry != null && EntryData != null)
            {
                // The top lists are rebuilt from scratch on each call, so they follow live prices
                // on every symbol update.
                TopGainer.Clear();
                TopLoser.Clear();
                foreach (MoneyMomentumData mmd in EntryData)
                {
                    float ltp;

                    float.TryParse(Data.Symbol.Value(mmd.Token, "SYMBOL_TPRICE"), out ltp);

                    // The cash row's Price is treated as an already weighted return and added to
                    // pf as is. SkipRow rows add nothing.
                    if (mmd.Sector == "Cash" || mmd.Sector == "SkipRow")
                    {
                        if (mmd.Sector != "SkipRow")
                            pf += mmd.Price;
                        continue;
                    }

                    float bro = mmd.Price / 100 * brokerage;
                    float closedChg = 0f;

                    // Gain is measured against the buy price plus brokerage. With price 200,
                    // brokerage 0.5 and live price 221.1: cost is 201, gain is 10%, and at weight
                    // 20 it adds 2.00 to pf.
                    closedChg = (ltp - (mmd.Price + bro)) / (mmd.Price + bro) * 100;

                    pf += closedChg * mmd.Weightage / 100;

                    // A zero gain counts as a loser. So does a missing quote, because a live price
                    // of 0 gives about -100%.
                    if (closedChg <= 0f)
                        TopLoser.Add(mmd);
                    else
                        TopGainer.Add(mmd);


                }

                // Gainers are sorted by gain, highest first, and losers by gain, lowest first.
                // Then only the first MAXITEM of each are kept. With 8 gainers, RemoveRange drops
                // 3 rows starting at index 5.
                stGL.InsertionSort<MoneyMomentumData>(TopGainer, new Comparison<MoneyMomentumData>(this.CompareG));
                if (TopGainer.Count > MAXITEM)
                    TopGainer.RemoveRange(TopGainer.Count - (TopGainer.Count - MAXITEM), TopGainer.Count - MAXITEM);
                stGL.InsertionSort<MoneyMomentumData>(TopLoser, new Comparison<MoneyMomentumData>(this.CompareL));
                if (TopLoser.Count > MAXITEM)
                    TopLoser.RemoveRange(TopLoser.Count - (TopLoser.Count - MAXITEM), TopLoser.Count - MAXITEM);

                // Row counts are set from the rebuilt lists before invalidating, so the paint
                // handlers' bounds checks and the grids agree.
                tblEntry.RowCount = EntryData.Count;
                tblEntry.InvalidateTable();
                if (tblTopG != null)
                {
                    tblTopG.RowCount = TopGainer.Count;
                    tblTopG.InvalidateTable();
                }

                if (tblTopL != null)
                {
                    tblTopL.RowCount = TopLoser.Count;
                    tblTopL.InvalidateTable();
                }


            }
            // Exited gains depend only on the stored prices and brokerage, so this total changes
            // only when the file or the brokerage changes.
            if (tblExit != null && ExitData != null)
            {
                foreach (MoneyMomentumData mmd in ExitData)
                {

                    // The exit price has brokerage taken off. With price 200, exit 250 and
                    // brokerage 0.5: cost is 201, net exit is 248.75, and the gain is about
                    // 23.76%.
                    float exitBro = mmd.ExitRate / 100 * brokerage;
                    float bro = mmd.Price / 100 * brokerage;

                    float chg = mmd.ExitRate - exitBro;
                    chg = ((chg - (mmd.Price + bro)) / (mmd.Price + bro)) * 100;
                    pfe += chg * mmd.Weightage / 100;

                }
                tblExit.RowCount = ExitData.Count;
                tblExit.InvalidateTable();

            }
            // With open positions at 8.50, cash at 0.30 and exits at 3.20, the portfolio return
            // shows 12.00%.
            pfret = pf + pfe;
            this.lblPRRetVal.Text = pfret.ToString("N2") + "%";
            float nf500;
            // The benchmark is the live NIFTY 100 value. Brokerage is added to the base price and
            // taken off the current value. With base 10000, current 11000 and brokerage 0.5: 10050
            // against 10945 gives about 8.91%.
            float.TryParse(Data.Index.Value(Data.Index.IndexPosition("NIFTY 100"), "INDEX_CURRENTVALUE"), out nf500);
            // Brokerage is applied to the benchmark in the same way as to a stock: added to the
            // base price and taken off the live value.
            float cnx500BroPri = brokerage * cnx500Pri / 100;
            float cnx500Bro = brokerage * nf500 / 100;
            float bmpri = cnx500Pri + cnx500BroPri;
            float bmcmp = nf500 - cnx500Bro;
            // If the base price is 0, bmret keeps its previous value. It is static, so that
            // previous value may come from an earlier download or another instance.
            if (bmpri != 0)
            {
                bmret = (bmcmp - bmpri) / (bmpri) * 100;
            }
            // The label is refreshed even when bmret was not recomputed, so it shows the last
            // static value.
            this.lblBMRetVal.Text = bmret.ToString("N2") + "%";

            // With pf 12.00 and benchmark 8.91, alpha shows 3.09.
            Alpha = pfret - bmret;
            this.lblAlphaVal.Text = Alpha.ToString("N2");

            // The current month's figures are the cumulative returns minus the stored month-start
            // values. For example, a benchmark at 8.91 with a stored 6.00 shows 2.91.
            DateTime firstmonth = LoginManager.ServerDateTime[1].AddMonths(-1);
            foreach (KeyValuePair<DateTime, MoneyMomentumData> val in datetimedic)
            {
                // Both the month and the year are compared. The first matching entry in
                // enumeration order is used. If none matches, the labels keep their previous text.
                if (val.Key.Month == firstmonth.Month && val.Key.Year == firstmonth.Year)
                {
                    float cb;
                    // A value that fails to parse becomes 0, and then the current-month figure
                    // equals the cumulative one.
                    float.TryParse(datetimedic[val.Key].msgDat, out cb);
                    float cpr;
                    float.TryParse(datetimedic[val.Key].msg, out cpr);
                    float cbret = bmret - cb;
                    float cpret = pfret - cpr;

                    lblcurbench.Text = cbret.ToString("N2") + "%";
                    // Current-month alpha is the portfolio's month gain minus the benchmark's
                    // month gain. For example, 4.00 minus 2.91 gives 1.09.
                    float cAlpha = cpret - cbret;
                    this.lblcurportret.Text = cpret.ToString("N2") + "%";
                    lblcuralpha.Text = cAlpha.ToString("N2");

                    if (cpret > 0) lblcurportret.ForeColor = TableDefaults.ChangeUpColor;
                    else if (cpret < 0) lblcurportret.ForeColor = TableDefaults.ChangeDownColor;
                    else lblcurportret.ForeColor = Color.Black;

                    if (cbret > 0) lblcurbench.ForeColor = TableDefaults.ChangeUpColor;
                    else if (cbret < 0) lblcurbench.ForeColor = TableDefaults.ChangeDownColor;
                    else lblcurbench.ForeColor = Color.Black;

                    if (cAlpha > 0) lblcuralpha.ForeColor = TableDefaults.ChangeUpColor;
                    else if (cAlpha < 0) lblcuralpha.ForeColor = TableDefaults.ChangeDownColor;
                    else lblcuralpha.ForeColor = Color.Black;

                    break;
                }
            }

            // Each return label is green above zero, red below zero and black at exactly zero.
            if (pfret > 0) lblPRRetVal.ForeColor = TableDefaults.ChangeUpColor;
            else if (pfret < 0) lblPRRetVal.ForeColor = TableDefaults.ChangeDownColor;
            else lblPRRetVal.ForeColor = Color.Black;

            if (bmret > 0) lblBMRetVal.ForeColor = TableDefaults.ChangeUpColor;
            else if (bmret < 0) lblBMRetVal.ForeColor = TableDefaults.ChangeDownColor;
            else lblBMRetVal.ForeColor = Color.Black;

            if (Alpha > 0) lblAlphaVal.ForeColor = TableDefaults.ChangeUpColor;
            else if (Alpha < 0) lblAlphaVal.ForeColor = TableDefaults.ChangeDownColor;
            else lblAlphaVal.ForeColor = Color.Black;
        }

        /// <summary>
        /// These getters return the live shared lists, not copies. Each download clears them and
        /// fills them again.
        /// </summary>
        public static List<MoneyMomentumData> GetEntryData()
        {
            // Callers that enumerate these lists while a reload or sort runs see them change
            // underneath.
            return EntryData;
        }

        public static List<MoneyMomentumData> GetExitData()
        {
            return ExitData;
        }
        public static List<MoneyMomentumData> GetMessage()
        {
            return Message;
        }
        /// <summary>
        /// The return getters give 0 until the first TableInvalidate of any instance has run.
        /// </summary>
        public static float GetPortfolioRet()
        {
            return pfret;
        }
        public static float GetBenchMarkRet()
        {
            return bmret;
        }
        public static float GetAlpha()
        {
            return Alpha;
        }


        /// <summary>
        /// This is the brokerage percent last parsed from an Info section, or 0 if none has been
        /// read.
        /// </summary>
        public static float GetBrokerage()
        {
            return brokerage;
        }
        /// <summary>
        /// Tab index follows the order the pages were added: 0 added, 1 exited, 2 Top G/L, 3
        /// Performance, 4 Messages. Indexes 3 and 4 open a separate window and the tab switch is
        /// cancelled.
        /// </summary>
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (tabControl1.SelectedIndex == 3)
            {
                // The Performance and Messages pages hold no controls. Selecting them opens a
                // workspace window with no event source and its saved bounds instead.
                WorkSpace.Manager.Create("Controls", "FrmSectorView", (IEventSource)null, WindowsBound.Get("FrmSectorView"));
                e.Cancel = true;
            }
            else if (tabControl1.SelectedIndex == 4)
            {
                WorkSpace.Manager.Create("Controls", "FrmMMMessage", (IEventSource)null, WindowsBound.Get("FrmMMMessage"));
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The button stays disabled for 60 seconds, until tmrRefresh fires once.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // The label shows at once. If a download is already running, its completion hides the
            // label and no second run starts.
            this.lblDwd.Visible = true;
            if (!this.bw.IsBusy)
                this.bw.RunWorkerAsync();
            // The cooldown applies whether or not a new download actually started.
            this.btnRefresh.Enabled = false;
            this.tmrRefresh.Enabled = true;
        }
        private void tmrRefresh_Tick(object sender, EventArgs e)
        {
            // Disabling the timer again makes it fire only once per button press.
            this.btnRefresh.Enabled = true;
            this.tmrRefresh.Enabled = false;
        }

        /// <summary>
        /// Both rows use Percent sizing, so these heights act as weights against the bottom row's
        /// 20.26. 187 gives the grids about 90% of the height and 110 about 84%.
        /// </summary>
        private void chkhide_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecked gives the bottom row more room. Checked, which OnLoad sets, enlarges the
            // grid row.
            if (!this.chkhide.Checked)
            {
                this.tblLaypnlMain.RowStyles[0].Height = 110f;
                return;
            }
            this.tblLaypnlMain.RowStyles[0].Height = 187f;
            return;
        }
        #region ui editor
        /// <summary>
        /// Only the designer container is disposed here, which covers updateTimer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds a 783×327 layout with two rows. The top row spans both columns and holds the tab
        /// control with the export panel over its top right corner. The bottom left holds Refresh,
        /// the download label and Hide. The bottom right is a 4×3 grid of return labels: Return,
        /// NIFTY 100, Portfolio and Alpha across, and the header, Perpetual and Current Month rows
        /// down. The timer Tick and check box handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tabControl1 = new TabControl();
            this.tabPageEntry = new TabPage();
            this.pnlEntry = new CPanel();
            this.tabPageExit = new TabPage();
            this.pnlExit = new CPanel();
            this.tabPageTopGL = new TabPage();
            this.tblLaypnlTopGL = new CTableLayoutPanel();
            this.lblTopGainer = new CLabel();
            this.lblTopLoser = new CLabel();
            this.pnlGainer = new CPanel();
            this.pnlLoser = new CPanel();
            this.tabPagePerf = new TabPage();
            this.tabPageMsg = new TabPage();
            this.tblLaypnlMain = new CTableLayoutPanel();
            this.pnlTab = new CPanel();
            this.pnlView = new CPanel();
            this.tblLaypnlBottom = new CTableLayoutPanel();
            this.lblBMRet = new CLabel();
            this.label3 = new CLabel();
            this.lblcurbench = new CLabel();
            this.lblBMRetVal = new CLabel();
            this.label8 = new CLabel();
            this.lblPFRet = new CLabel();
            this.lblPRRetVal = new CLabel();
            this.lblcurportret = new CLabel();
            this.lblAlphaVal = new CLabel();
            this.lblcuralpha = new CLabel();
            this.label1 = new CLabel();
            this.lblAlpha = new CLabel();
            this.tblLaypnlbottom1 = new CTableLayoutPanel();
            this.btnRefresh = new Button();
            this.lblDwd = new CLabel();
            this.chkhide = new CCheckBox();
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPageEntry.SuspendLayout();
            this.tabPageExit.SuspendLayout();
            this.tabPageTopGL.SuspendLayout();
            this.tblLaypnlTopGL.SuspendLayout();
            this.tblLaypnlMain.SuspendLayout();
            this.pnlTab.SuspendLayout();
            this.tblLaypnlBottom.SuspendLayout();
            this.tblLaypnlbottom1.SuspendLayout();
            this.SuspendLayout();
            this.tabControl1.Controls.Add(this.tabPageEntry);
            this.tabControl1.Controls.Add(this.tabPageExit);
            this.tabControl1.Controls.Add(this.tabPageTopGL);
            this.tabControl1.Controls.Add(this.tabPagePerf);
            this.tabControl1.Controls.Add(this.tabPageMsg);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Margin = new Padding(0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(783, 260);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.Selecting += new TabControlCancelEventHandler(this.tabControl1_Selecting);
            this.tabPageEntry.Controls.Add(this.pnlEntry);
            this.tabPageEntry.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.tabPageEntry.Location = new Point(4, 23);
            this.tabPageEntry.Margin = new Padding(0);
            this.tabPageEntry.Name = "tabPageEntry";
            this.tabPageEntry.Size = new Size(775, 233);
            this.tabPageEntry.TabIndex = 0;
            this.tabPageEntry.Text = "Stocks Added";
            this.tabPageEntry.UseVisualStyleBackColor = true;
            this.pnlEntry.Dock = DockStyle.Fill;
            this.pnlEntry.Location = new Point(0, 0);
            this.pnlEntry.Margin = new Padding(0);
            this.pnlEntry.Name = "pnlEntry";
            this.pnlEntry.Size = new Size(775, 233);
            this.pnlEntry.TabIndex = 0;
            this.tabPageExit.Controls.Add(this.pnlExit);
            this.tabPageExit.Location = new Point(4, 23);
            this.tabPageExit.Margin = new Padding(0);
            this.tabPageExit.Name = "tabPageExit";
            this.tabPageExit.Size = new Size(775, 233);
            this.tabPageExit.TabIndex = 1;
            this.tabPageExit.Text = "Stocks Exited";
            this.tabPageExit.UseVisualStyleBackColor = true;
            this.pnlExit.Dock = DockStyle.Fill;
            this.pnlExit.Location = new Point(0, 0);
            this.pnlExit.Margin = new Padding(0);
            this.pnlExit.Name = "pnlExit";
            this.pnlExit.Size = new Size(775, 233);
            this.pnlExit.TabIndex = 0;
            this.tabPageTopGL.Controls.Add(this.tblLaypnlTopGL);
            this.tabPageTopGL.Location = new Point(4, 23);
            this.tabPageTopGL.Margin = new Padding(0);
            this.tabPageTopGL.Name = "tabPageTopGL";
            this.tabPageTopGL.Size = new Size(775, 233);
            this.tabPageTopGL.TabIndex = 3;
            this.tabPageTopGL.Text = "Top G / L";
            this.tabPageTopGL.UseVisualStyleBackColor = true;
            this.tblLaypnlTopGL.ColumnCount = 1;
            this.tblLaypnlTopGL.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tblLaypnlTopGL.Controls.Add(this.lblTopGainer, 0, 0);
            this.tblLaypnlTopGL.Controls.Add(this.lblTopLoser, 0, 2);
            this.tblLaypnlTopGL.Controls.Add(this.pnlGainer, 0, 1);
            this.tblLaypnlTopGL.Controls.Add(this.pnlLoser, 0, 3);
            this.tblLaypnlTopGL.Dock = DockStyle.Fill;
            this.tblLaypnlTopGL.Location = new Point(0, 0);
            this.tblLaypnlTopGL.Margin = new Padding(0, 0, 0, 0);
            this.tblLaypnlTopGL.Name = "tblLaypnlTopGL";
            this.tblLaypnlTopGL.RowCount = 4;
            this.tblLaypnlTopGL.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tblLaypnlTopGL.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            this.tblLaypnlTopGL.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tblLaypnlTopGL.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            this.tblLaypnlTopGL.Size = new Size(775, 233);
            this.tblLaypnlTopGL.TabIndex = 0;
            this.lblTopGainer.Anchor = AnchorStyles.Left;
            this.lblTopGainer.AutoSize = true;
            this.lblTopGainer.Location = new Point(0, 3);
            this.lblTopGainer.Margin = new Padding(0);
            this.lblTopGainer.Name = "lblTopGainer";
            this.lblTopGainer.Size = new Size(74, 14);
            this.lblTopGainer.TabIndex = 0;
            this.lblTopGainer.Text = "Top Gainers";
            this.lblTopGainer.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTopLoser.Anchor = AnchorStyles.Left;
            this.lblTopLoser.AutoSize = true;
            this.lblTopLoser.Location = new Point(0, 119);
            this.lblTopLoser.Margin = new Padding(0);
            this.lblTopLoser.Name = "lblTopLoser";
            this.lblTopLoser.Size = new Size(71, 14);
            this.lblTopLoser.TabIndex = 1;
            this.lblTopLoser.Text = "Top Losers";
            this.lblTopLoser.TextAlign = ContentAlignment.MiddleLeft;
            this.pnlGainer.BorderStyle = BorderStyle.FixedSingle;
            this.pnlGainer.Dock = DockStyle.Fill;
            this.pnlGainer.Location = new Point(0, 20);
            this.pnlGainer.Margin = new Padding(0);
            this.pnlGainer.Name = "pnlGainer";
            this.pnlGainer.Size = new Size(775, 96);
            this.pnlGainer.TabIndex = 2;
            this.pnlLoser.BorderStyle = BorderStyle.FixedSingle;
            this.pnlLoser.Dock = DockStyle.Fill;
            this.pnlLoser.Location = new Point(0, 136);
            this.pnlLoser.Margin = new Padding(0);
            this.pnlLoser.Name = "pnlLoser";
            this.pnlLoser.Size = new Size(775, 97);
            this.pnlLoser.TabIndex = 3;
            this.tabPagePerf.Location = new Point(4, 23);
            this.tabPagePerf.Margin = new Padding(0);
            this.tabPagePerf.Name = "tabPagePerf";
            this.tabPagePerf.Size = new Size(775, 233);
            this.tabPagePerf.TabIndex = 2;
            this.tabPagePerf.Text = "Performance";
            this.tabPagePerf.UseVisualStyleBackColor = true;
            this.tabPageMsg.Location = new Point(4, 23);
            this.tabPageMsg.Name = "tabPageMsg";
            this.tabPageMsg.Size = new Size(775, 233);
            this.tabPageMsg.TabIndex = 4;
            this.tabPageMsg.Text = "Messages";
            this.tabPageMsg.UseVisualStyleBackColor = true;
            this.tblLaypnlMain.ColumnCount = 2;
            this.tblLaypnlMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tblLaypnlMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 328f));
            this.tblLaypnlMain.Controls.Add(this.pnlTab, 0, 0);
            this.tblLaypnlMain.Controls.Add(this.tblLaypnlBottom, 1, 1);
            this.tblLaypnlMain.Controls.Add(this.tblLaypnlbottom1, 0, 1);
            this.tblLaypnlMain.Dock = DockStyle.Fill;
            this.tblLaypnlMain.Location = new Point(0, 0);
            this.tblLaypnlMain.Margin = new Padding(0);
            this.tblLaypnlMain.Name = "tblLaypnlMain";
            this.tblLaypnlMain.RowCount = 2;
            this.tblLaypnlMain.RowStyles.Add(new RowStyle(SizeType.Percent, 79.73846f));
            this.tblLaypnlMain.RowStyles.Add(new RowStyle(SizeType.Percent, 20.26154f));
            this.tblLaypnlMain.Size = new Size(783, 327);
            this.tblLaypnlMain.TabIndex = 1;
            this.tblLaypnlMain.SetColumnSpan(this.pnlTab, 2);
            this.pnlTab.Controls.Add(this.pnlView);
            this.pnlTab.Controls.Add(this.tabControl1);
            this.pnlTab.Dock = DockStyle.Fill;
            this.pnlTab.Location = new Point(0, 0);
            this.pnlTab.Margin = new Padding(0);
            this.pnlTab.Name = "pnlTab";
            this.pnlTab.Size = new Size(783, 260);
            this.pnlTab.TabIndex = 1;
            this.pnlView.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pnlView.Location = new Point(755, 0);
            this.pnlView.Margin = new Padding(0);
            this.pnlView.Name = "pnlView";
            this.pnlView.Size = new Size(25, 20);
            this.pnlView.TabIndex = 1;
            this.tblLaypnlBottom.CellBorderStyle = TableLayoutPanelCellBorderStyle.OutsetDouble;
            this.tblLaypnlBottom.ColumnCount = 4;
            this.tblLaypnlBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 95f));
            this.tblLaypnlBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 68f));
            this.tblLaypnlBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 68f));
            this.tblLaypnlBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 92f));
            this.tblLaypnlBottom.Controls.Add(this.lblBMRet, 0, 1);
            this.tblLaypnlBottom.Controls.Add(this.label3, 1, 0);
            this.tblLaypnlBottom.Controls.Add(this.lblcurbench, 1, 2);
            this.tblLaypnlBottom.Controls.Add(this.lblBMRetVal, 1, 1);
            this.tblLaypnlBottom.Controls.Add(this.label8, 0, 2);
            this.tblLaypnlBottom.Controls.Add(this.lblPFRet, 2, 0);
            this.tblLaypnlBottom.Controls.Add(this.lblPRRetVal, 2, 1);
            this.tblLaypnlBottom.Controls.Add(this.lblcurportret, 2, 2);
            this.tblLaypnlBottom.Controls.Add(this.lblAlphaVal, 3, 1);
            this.tblLaypnlBottom.Controls.Add(this.lblcuralpha, 3, 2);
            this.tblLaypnlBottom.Controls.Add(this.label1, 0, 0);
            this.tblLaypnlBottom.Controls.Add(this.lblAlpha, 3, 0);
            this.tblLaypnlBottom.Dock = DockStyle.Fill;
            this.tblLaypnlBottom.Location = new Point(455, 260);
            this.tblLaypnlBottom.Margin = new Padding(0);
            this.tblLaypnlBottom.Name = "tblLaypnlBottom";
            this.tblLaypnlBottom.RowCount = 3;
            this.tblLaypnlBottom.RowStyles.Add(new RowStyle(SizeType.Absolute, 16f));
            this.tblLaypnlBottom.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tblLaypnlBottom.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tblLaypnlBottom.Size = new Size(328, 67);
            this.tblLaypnlBottom.TabIndex = 5;
            this.lblBMRet.Anchor = AnchorStyles.Right;
            this.lblBMRet.AutoSize = true;
            this.lblBMRet.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblBMRet.Location = new Point(38, 25);
            this.lblBMRet.Margin = new Padding(0);
            this.lblBMRet.Name = "lblBMRet";
            this.lblBMRet.Size = new Size(60, 14);
            this.lblBMRet.TabIndex = 1;
            this.lblBMRet.Text = "Perpetual";
            this.label3.Anchor = AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.label3.Location = new Point(116, 4);
            this.label3.Name = "label3";
            this.label3.Size = new Size(50, 14);
            this.label3.TabIndex = 17;
            this.label3.Text = "NIFTY 100";
            this.label3.TextAlign = ContentAlignment.MiddleRight;
            this.lblcurbench.Anchor = AnchorStyles.Right;
            this.lblcurbench.AutoEllipsis = true;
            this.lblcurbench.AutoSize = true;
            this.lblcurbench.FlatStyle = FlatStyle.System;
            this.lblcurbench.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblcurbench.Location = new Point(137, 45);
            this.lblcurbench.Margin = new Padding(0);
            this.lblcurbench.Name = "lblcurbench";
            this.lblcurbench.Size = new Size(32, 19);
            this.lblcurbench.TabIndex = 2;
            this.lblcurbench.Text = "NA";
            this.lblcurbench.TextAlign = ContentAlignment.MiddleRight;
            this.lblBMRetVal.Anchor = AnchorStyles.Right;
            this.lblBMRetVal.AutoEllipsis = true;
            this.lblBMRetVal.AutoSize = true;
            this.lblBMRetVal.FlatStyle = FlatStyle.System;
            this.lblBMRetVal.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblBMRetVal.Location = new Point(137, 22);
            this.lblBMRetVal.Margin = new Padding(0);
            this.lblBMRetVal.Name = "lblBMRetVal";
            this.lblBMRetVal.Size = new Size(32, 19);
            this.lblBMRetVal.TabIndex = 2;
            this.lblBMRetVal.Text = "NA";
            this.lblBMRetVal.TextAlign = ContentAlignment.MiddleRight;
            this.label8.Anchor = AnchorStyles.Right;
            this.label8.AutoSize = true;
            this.label8.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.label8.Location = new Point(4, 48);
            this.label8.Margin = new Padding(0);
            this.label8.Name = "label8";
            this.label8.Size = new Size(94, 14);
            this.label8.TabIndex = 1;
            this.label8.Text = "  Current Month";
            this.lblPFRet.Anchor = AnchorStyles.Right;
            this.lblPFRet.AutoSize = true;
            this.lblPFRet.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblPFRet.Location = new Point(183, 4);
            this.lblPFRet.Name = "lblPFRet";
            this.lblPFRet.Size = new Size(54, 14);
            this.lblPFRet.TabIndex = 17;
            this.lblPFRet.Text = "Portfolio";
            this.lblPFRet.TextAlign = ContentAlignment.MiddleRight;
            this.lblPRRetVal.Anchor = AnchorStyles.Right;
            this.lblPRRetVal.AutoEllipsis = true;
            this.lblPRRetVal.AutoSize = true;
            this.lblPRRetVal.FlatStyle = FlatStyle.System;
            this.lblPRRetVal.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblPRRetVal.Location = new Point(203, 22);
            this.lblPRRetVal.Margin = new Padding(0, 0, 5, 0);
            this.lblPRRetVal.Name = "lblPRRetVal";
            this.lblPRRetVal.Size = new Size(32, 19);
            this.lblPRRetVal.TabIndex = 4;
            this.lblPRRetVal.Text = "NA";
            this.lblPRRetVal.TextAlign = ContentAlignment.MiddleRight;
            this.lblcurportret.Anchor = AnchorStyles.Right;
            this.lblcurportret.AutoEllipsis = true;
            this.lblcurportret.AutoSize = true;
            this.lblcurportret.FlatStyle = FlatStyle.System;
            this.lblcurportret.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblcurportret.Location = new Point(203, 45);
            this.lblcurportret.Margin = new Padding(0, 0, 5, 0);
            this.lblcurportret.Name = "lblcurportret";
            this.lblcurportret.Size = new Size(32, 19);
            this.lblcurportret.TabIndex = 4;
            this.lblcurportret.Text = "NA";
            this.lblcurportret.TextAlign = ContentAlignment.MiddleRight;
            this.lblAlphaVal.Anchor = AnchorStyles.Right;
            this.lblAlphaVal.AutoEllipsis = true;
            this.lblAlphaVal.AutoSize = true;
            this.lblAlphaVal.FlatStyle = FlatStyle.System;
            this.lblAlphaVal.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblAlphaVal.Location = new Point(298, 22);
            this.lblAlphaVal.Margin = new Padding(0, 0, 5, 0);
            this.lblAlphaVal.Name = "lblAlphaVal";
            this.lblAlphaVal.Size = new Size(32, 19);
            this.lblAlphaVal.TabIndex = 6;
            this.lblAlphaVal.Text = "NA";
            this.lblAlphaVal.TextAlign = ContentAlignment.MiddleLeft;
            this.lblcuralpha.Anchor = AnchorStyles.Right;
            this.lblcuralpha.AutoEllipsis = true;
            this.lblcuralpha.AutoSize = true;
            this.lblcuralpha.FlatStyle = FlatStyle.System;
            this.lblcuralpha.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblcuralpha.Location = new Point(298, 45);
            this.lblcuralpha.Margin = new Padding(0, 0, 5, 0);
            this.lblcuralpha.Name = "lblcuralpha";
            this.lblcuralpha.Size = new Size(32, 19);
            this.lblcuralpha.TabIndex = 9;
            this.lblcuralpha.Text = "NA";
            this.lblcuralpha.TextAlign = ContentAlignment.MiddleLeft;
            this.label1.Anchor = AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.label1.Location = new Point(51, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(44, 14);
            this.label1.TabIndex = 16;
            this.label1.Text = "Return";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            this.lblAlpha.Anchor = AnchorStyles.Top;
            this.lblAlpha.AutoSize = true;
            this.lblAlpha.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblAlpha.Location = new Point(270, 3);
            this.lblAlpha.Margin = new Padding(0);
            this.lblAlpha.Name = "lblAlpha";
            this.lblAlpha.Size = new Size(38, 14);
            this.lblAlpha.TabIndex = 7;
            this.lblAlpha.Text = "Alpha";
            this.tblLaypnlbottom1.ColumnCount = 2;
            this.tblLaypnlbottom1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 63f));
            this.tblLaypnlbottom1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 406f));
            this.tblLaypnlbottom1.Controls.Add(this.btnRefresh, 0, 0);
            this.tblLaypnlbottom1.Controls.Add(this.lblDwd, 1, 0);
            this.tblLaypnlbottom1.Controls.Add(this.chkhide, 0, 1);
            this.tblLaypnlbottom1.Dock = DockStyle.Fill;
            this.tblLaypnlbottom1.Location = new Point(3, 263);
            this.tblLaypnlbottom1.Name = "tblLaypnlbottom1";
            this.tblLaypnlbottom1.RowCount = 3;
            this.tblLaypnlbottom1.RowStyles.Add(new RowStyle(SizeType.Absolute, 22f));
            this.tblLaypnlbottom1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tblLaypnlbottom1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10f));
            this.tblLaypnlbottom1.Size = new Size(449, 61);
            this.tblLaypnlbottom1.TabIndex = 6;
            this.btnRefresh.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.btnRefresh.Location = new Point(3, 0);
            this.btnRefresh.Margin = new Padding(3, 0, 0, 0);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(60, 22);
            this.btnRefresh.TabIndex = 8;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            this.lblDwd.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblDwd.AutoSize = true;
            this.lblDwd.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblDwd.ForeColor = Color.FromArgb(0, 0, 192);
            this.lblDwd.Location = new Point(63, 8);
            this.lblDwd.Margin = new Padding(0);
            this.lblDwd.Name = "lblDwd";
            this.lblDwd.Size = new Size(0, 14);
            this.lblDwd.TabIndex = 6;
            this.chkhide.Anchor = AnchorStyles.None;
            this.chkhide.AutoSize = true;
            this.chkhide.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.chkhide.Location = new Point(10, 23);
            this.chkhide.Margin = new Padding(8, 0, 0, 0);
            this.chkhide.Name = "chkhide";
            this.chkhide.Size = new Size(50, 18);
            this.chkhide.TabIndex = 9;
            this.chkhide.Text = "Hide";
            this.chkhide.TextAlign = ContentAlignment.MiddleCenter;
            this.chkhide.UseVisualStyleBackColor = true;
            this.chkhide.CheckedChanged += new EventHandler(this.chkhide_CheckedChanged);
            this.updateTimer.Tick += new EventHandler(this.updateTimer_Tick);
            this.AutoScaleDimensions = new SizeF(6f, 14f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tblLaypnlMain);
            this.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Margin = new Padding(0);
            this.Name = nameof(MoneyMomentum);
            this.Size = new Size(783, 327);
            this.tabControl1.ResumeLayout(false);
            this.tabPageEntry.ResumeLayout(false);
            this.tabPageExit.ResumeLayout(false);
            this.tabPageTopGL.ResumeLayout(false);
            this.tblLaypnlTopGL.ResumeLayout(false);
            this.tblLaypnlTopGL.PerformLayout();
            this.tblLaypnlMain.ResumeLayout(false);
            this.pnlTab.ResumeLayout(false);
            this.tblLaypnlBottom.ResumeLayout(false);
            this.tblLaypnlBottom.PerformLayout();
            this.tblLaypnlbottom1.ResumeLayout(false);
            this.tblLaypnlbottom1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
