/*
 * On load, a BackgroundWorker downloads the compressed GVXc.txt from the first data-server
 * address. Load parses it into three static lists shared by every instance and by GetEntryData.
 * When the worker completes, TableRefresh sizes the three tabbed tables and starts a timer set to
 * the file's refresh minutes, and each tick reruns the worker if it is idle. Cells are computed as
 * they paint; entry gains use the live last traded price, so an UpdateSymbol event only repaints
 * the entry table. Destroying the handle unsubscribes from the event and stops the timer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AppLogs;
using Core;
using Core.Table;
using X.Pack;

namespace Controls
{
    /// <summary>
    /// The Growth and Value model portfolio: the stocks it holds, the stocks it exited and its
    /// monthly performance against the BSE 100. The data server's GVXc.txt feeds it, laid out like
    /// the Money Momentum file (BPXc.txt): sections split by "||", a one-field line naming each.
    /// Returns count brokerage on both sides: a cost of price plus brokerage percent, an exit of
    /// exit price less it.
    /// </summary>
    public class GrowthValue : UserControl
    {
        /// <summary>
        /// Static, so all instances share these lists. Load builds new lists and swaps them in, so
        /// a handler holding an old reference still reads a whole list.
        /// </summary>
        private static List<Growthval> EntryData = new List<Growthval>();
        private static List<Growthval> ExitData = new List<Growthval>();
        private static List<Growthval> PerfData = new List<Growthval>();
        /// <summary>
        /// Brokerage percent from the Info section; zero until a file loads, or when its field does
        /// not parse.
        /// </summary>
        private static float brokerage;
        /// <summary>
        /// Refresh minutes. A failed int.TryParse sets it to 0, which TableRefresh raises to one
        /// minute.
        /// </summary>
        private static int updateFreq = 15;

        /// <summary>
        /// The paint handlers switch on these first strings, so renaming a column here needs the
        /// matching case renamed too.
        /// </summary>
        private readonly TableColumn[] colEntry =
        {
            new TableColumn("Added Date", 90, 0, true, false),
            new TableColumn("Scrip Name", 110, 1, true, false),
            new TableColumn("Sector", 100, 2, true, false),
            new TableColumn("Rec Price", 70, 3, true, true),
            new TableColumn("Wt.(%)", 60, 4, true, true),
            new TableColumn("SYMBOL_TPRICE", 70, 5, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("Gain/Loss(%)", 70, 6, true, true),
            new TableColumn("Wt. Adj. Ret.(%)", 80, 7, true, true)
        };
        private readonly TableColumn[] colExit =
        {
            new TableColumn("Added Date", 90, 0, true, false),
            new TableColumn("Scrip Name", 110, 1, true, false),
            new TableColumn("Sector", 100, 2, true, false),
            new TableColumn("Rec Price", 70, 3, true, true),
            new TableColumn("Wt.(%)", 60, 4, true, true),
            new TableColumn("Exit Date", 90, 5, true, false),
            new TableColumn("Exit Rate", 70, 6, true, true),
            new TableColumn("Gain/Loss(%)", 70, 7, true, true),
            new TableColumn("Wt. Adj. Ret.(%)", 80, 8, true, true)
        };
        private readonly TableColumn[] colPerf =
        {
            new TableColumn("Month End", 90, 0, true, false),
            new TableColumn("Status", 80, 1, true, false),
            new TableColumn("Growth Net Ret.(%)", 90, 2, true, true),
            new TableColumn("BSE 100 Ret.(%)", 90, 3, true, true),
            new TableColumn("Alpha(%)", 70, 4, true, true),
            new TableColumn("Portfolio NAV", 90, 5, true, true),
            new TableColumn("BSE 100 NAV", 90, 6, true, true),
            new TableColumn("Monthly Ret.(%)", 90, 7, true, true)
        };
        private Table tblEntry;
        private Table tblExit;
        private Table tblPerf;
        private readonly BackgroundWorker bw = new BackgroundWorker();
        private TabControl tabMain;
        private ToolStrip tsTools;
        private Timer updateTimer;

        public GrowthValue()
        {
            // Must come first, as AddTable puts each table's grid on a new page of tabMain.
            InitializeComponent();
            tblEntry = AddTable("Stocks Added", colEntry, tblEntry_PaintCell);
            tblExit = AddTable("Stocks Exited", colExit, tblExit_PaintCell);
            tblPerf = AddTable("Performance", colPerf, tblPerf_PaintCell);
            // DoWork runs off the UI thread. RunWorkerCompleted returns to the UI thread because
            // the worker is started from it, so TableRefresh may touch the grids and timer.
            bw.DoWork += (s, e) => FileDownload();
            bw.RunWorkerCompleted += (s, e) => TableRefresh();
            EventManager.Add("UpdateSymbol", UpdateSymbol);
        }

        public static List<Growthval> GetEntryData()
        {
            return EntryData;
        }

        public static float GetBrokerage()
        {
            return brokerage;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            bw.RunWorkerAsync();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
            // Stopping the timer keeps ticks from starting downloads for a control that is gone.
            updateTimer.Stop();
            base.OnHandleDestroyed(e);
        }

        private static void FileDownload()
        {
            byte[] b = null;
            try
            {
                using (var wc = new CWC())
                {
                    // Only the first address is tried. On failure the error is logged, b stays
                    // null and the old lists remain. The worker still completes, so TableRefresh
                    // restarts the timer and a retry follows.
                    b = wc.DownloadData(new Uri(LoginManager.HttpProtocal + LoginManager.DADIPs[0] + "/IM/GVXc.txt"));
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "GrowthValue file download");
            }
            if (b != null && b.Length > 0) Load(Compression.Decompress(b));
        }

        /// <summary>
        /// Reads "Info" (brokerage %, refresh minutes), "StocksAdded" (market, sector, ticker, added
        /// date, price, weight), "StocksExited" (the same, then exit date and exit price) and
        /// "Performance" (month end, status, net return, BSE 100 return, alpha, portfolio NAV,
        /// BSE 100 NAV, monthly return). A stock whose ticker has no token in its market is left
        /// out; the lists are replaced whole.
        /// </summary>
        internal static void Load(string s)
        {
            if (string.IsNullOrEmpty(s)) return;
            var sections = new Dictionary<string, List<string[]>>();
            // Each "||" block starts with no section. A one-field line names the section for the
            // lines after it, and lines before any name are dropped. A name repeated in later
            // blocks appends to the same list.
            foreach (string block in s.Split(new[] { "||" }, StringSplitOptions.RemoveEmptyEntries))
            {
                string section = "";
                foreach (string line in block.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] a = Array.ConvertAll(line.Split(','), f => f.Trim());
                    if (a.Length == 1) section = a[0];
                    else if (section != "")
                    {
                        if (!sections.ContainsKey(section)) sections[section] = new List<string[]>();
                        sections[section].Add(a);
                    }
                }
            }
            // Drops lines with fewer fields than a section needs; a missing section yields no
            // rows.
            Func<string, int, IEnumerable<string[]>> rows = (name, fields) =>
                sections.ContainsKey(name) ? sections[name].Where(a => a.Length >= fields) : Enumerable.Empty<string[]>();
            // Brokerage is read first, as the stocks' costs and exits count it.
            foreach (string[] a in rows("Info", 2))
            {
                // If there are several Info lines, the last one's values win.
                float.TryParse(a[0], out brokerage);
                int.TryParse(a[1], out updateFreq);
            }
            var entries = new List<Growthval>();
            foreach (string[] a in rows("StocksAdded", 6))
            {
                // Field 0 is the market and field 2 the ticker, looked up in the "EQ" series. A
                // token of 0 or less drops the row.
                int tok = Symbols.Symbols.Token(UC.GetMarketID(a[0]), a[2], "EQ");
                float price = Num(a[4]);
                if (tok > 0)
                    entries.Add(new Growthval(tok, a[1], a[2], Date(a[3]), price, price + price / 100 * brokerage, Num(a[5])));
            }
            var exits = new List<Growthval>();
            foreach (string[] a in rows("StocksExited", 8))
            {
                int tok = Symbols.Symbols.Token(UC.GetMarketID(a[0]), a[2], "EQ");
                float exit = Num(a[7]);
                if (tok > 0)
                    exits.Add(new Growthval(tok, a[1], a[2], Date(a[3]), Num(a[4]), Num(a[5]), Date(a[6]), exit, exit - exit / 100 * brokerage));
            }
            var perf = new List<Growthval>();
            foreach (string[] a in rows("Performance", 8))
                perf.Add(new Growthval(a[0], a[1], Num(a[2]), Num(a[3]), Num(a[4]), Num(a[5]), Num(a[6]), Num(a[7])));
            // Assigned only after all three lists are built, so painting never sees a half-filled
            // list.
            EntryData = entries;
            ExitData = exits;
            PerfData = perf;
        }

        private static string Date(string s)
        {
            return LoginManager.GetTime(s).ToString("dd/MMM/yyyy");
        }

        private static float Num(string s)
        {
            float f;
            // An unparsable field becomes 0.
            float.TryParse(s, out f);
            return f;
        }

        /// <summary>
        /// Percent gain of a sale at price over a cost, e.g. 201 to 210 gives 4.48.
        /// </summary>
        internal static float Gain(float cost, float price)
        {
            // A zero cost gives 0 instead of dividing by zero.
            return cost == 0 ? 0 : (price - cost) / cost * 100;
        }

        private Table AddTable(string caption, TableColumn[] cols, Table.OnPaintCell paint)
        {
            var tbl = new Table(TableManagers.Get(), cols);
            tbl.PaintCell += paint;
            tbl.Grid.Dock = DockStyle.Fill;
            var page = new TabPage(caption);
            page.Controls.Add(tbl.Grid);
            tabMain.TabPages.Add(page);
            return tbl;
        }

        private void TableRefresh()
        {
            // Row counts follow the lists just loaded, so a shrunken list does not leave rows that
            // the paint handlers must then skip.
            tblEntry.RowCount = EntryData.Count;
            tblExit.RowCount = ExitData.Count;
            tblPerf.RowCount = PerfData.Count;
            tblEntry.InvalidateTable();
            tblExit.InvalidateTable();
            tblPerf.InvalidateTable();
            // Minutes to milliseconds, e.g. 15 gives 900000. A value of 0 or less falls back to
            // one minute.
            updateTimer.Interval = 60000 * Math.Max(1, updateFreq);
            updateTimer.Start();
        }

        private void UpdateSymbol(object obj)
        {
            // The event may arrive before the handle exists or on another thread, so the repaint
            // is posted to the UI thread.
            if (!IsHandleCreated) return;
            BeginInvoke(new MethodInvoker(() => tblEntry.InvalidateTable()));
        }

        /// <summary>
        /// A zero value keeps the grid's default text colour.
        /// </summary>
        private static void Colour(PaintCellArgs e, float value)
        {
            e.CellValue = value.ToString("N2");
            if (value > 0) e.TextColor = TableDefaults.ChangeUpColor;
            else if (value < 0) e.TextColor = TableDefaults.ChangeDownColor;
        }

        /// <summary>
        /// Returns true once it has filled one of the five columns shared by the entry and exit
        /// tables. Other columns are left to the caller.
        /// </summary>
        private static bool CommonPaint(PaintCellArgs e, Growthval g)
        {
            switch (e.ID)
            {
                case "Added Date": e.CellValue = g.AddDate; return true;
                case "Scrip Name": e.CellValue = g.Scrip; return true;
                case "Sector": e.CellValue = g.Sector; return true;
                case "Rec Price": e.CellValue = g.Price.ToString("N2"); return true;
                case "Wt.(%)": e.CellValue = g.Weightage.ToString("N2"); return true;
            }
            return false;
        }

        private void tblEntry_PaintCell(PaintCellArgs e)
        {
            var data = EntryData;
            // A repaint may run after Load swapped in a shorter list but before TableRefresh
            // lowered the row count.
            if (e.Row >= data.Count) return;
            Growthval g = data[e.Row];
            if (CommonPaint(e, g)) return;
            float ltp;
            // An unparsable last price reads as 0, which shows as a -100% gain.
            float.TryParse(Data.Symbol.Value(g.Token, "SYMBOL_TPRICE"), out ltp);
            float gain = Gain(g.Pricewithbrok, ltp);
            switch (e.ID)
            {
                case "SYMBOL_TPRICE": e.CellValue = ltp.ToString("N2"); break;
                case "Gain/Loss(%)": Colour(e, gain); break;
                // The weight scales the gain, e.g. 4.48% at a weight of 10 gives 0.45.
                case "Wt. Adj. Ret.(%)": Colour(e, gain * g.Weightage / 100); break;
            }
        }

        private void tblExit_PaintCell(PaintCellArgs e)
        {
            var data = ExitData;
            if (e.Row >= data.Count) return;
            Growthval g = data[e.Row];
            if (CommonPaint(e, g)) return;
            // Exited rows keep no cost with brokerage, so it is rebuilt from Price and the current
            // brokerage. E.g. 200 at 0.5% against 208.95 gives about 3.96%.
            float gain = Gain(g.Price + g.Price / 100 * brokerage, g.Exitratewithbrok);
            switch (e.ID)
            {
                case "Exit Date": e.CellValue = g.ExitDate; break;
                case "Exit Rate": e.CellValue = g.ExitRate.ToString("N2"); break;
                case "Gain/Loss(%)": Colour(e, gain); break;
                case "Wt. Adj. Ret.(%)": Colour(e, gain * g.Weightage / 100); break;
            }
        }

        private void tblPerf_PaintCell(PaintCellArgs e)
        {
            var data = PerfData;
            if (e.Row >= data.Count) return;
            Growthval g = data[e.Row];
            switch (e.ID)
            {
                case "Month End": e.CellValue = g.Perfmonthend; break;
                case "Status": e.CellValue = g.status; break;
                case "Growth Net Ret.(%)": Colour(e, g.Growthnetrtn); break;
                case "BSE 100 Ret.(%)": Colour(e, g.Bse100Rtn); break;
                case "Alpha(%)": Colour(e, g.Alphartn); break;
                case "Portfolio NAV": e.CellValue = g.Portnav.ToString("N2"); break;
                case "BSE 100 NAV": e.CellValue = g.Bse100Nav.ToString("N2"); break;
                case "Monthly Ret.(%)": Colour(e, g.Monthlyport); break;
            }
        }

        private void updateTimer_Tick(object sender, EventArgs e)
        {
            // A tick that comes while a download is still running is skipped, not queued.
            if (!bw.IsBusy) bw.RunWorkerAsync();
        }

        private void InitializeComponent()
        {
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tsTools = new System.Windows.Forms.ToolStrip();
            this.updateTimer = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Name = "tabMain";
            // 
            // tsTools
            // 
            this.tsTools.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsTools.Items.Add(Strings.Strings.Get("SECTORPER"), null, (s, e) =>
                WorkSpace.Manager.Create("Controls", "FrmSecViewGV", (IEventSource)null, WindowsBound.Get("FrmSecViewGV")));
            this.tsTools.Name = "tsTools";
            // 
            // updateTimer
            // 
            this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);
            // 
            // GrowthValue
            // 
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.tsTools);
            this.Name = "GrowthValue";
            this.Size = new System.Drawing.Size(880, 410);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
