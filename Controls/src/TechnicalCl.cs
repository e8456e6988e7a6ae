/*
 * Fetches a compressed list of technical trade calls, splits it into open and closed calls, and
 * shows them in two grids on bottom-aligned tabs. A BackgroundWorker downloads the bytes into a
 * field, and its completion handler parses them into two lists that the grids read row by row
 * while painting. TableInvalidate recomputes gross returns from live prices, or from average exit
 * prices, for the visible tab only, so it also runs on tab switches and on "UpdateSymbol" events.
 * The refresh button starts a new download and is then disabled until the 60-second timer ticks
 * once. Sorting reorders the shared lists in place through Compare, which reads the sc and so
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Strings;
using System.Globalization;
using System.IO;
using Core;
using Core.Table;
using System.Drawing;
using Data;
using X.Pack;
using AppLogs;
using static Core.WorkSpace;
using System.ComponentModel;
using Images;

namespace Controls 
{
    public partial class TechnicalCl : UserControl
    {
        /// <summary>
        /// Created anew for each download and disposed in FileDownload's finally block.
        /// </summary>
        CWC wc;
        /// <summary>
        /// Base address, built once per instance from the protocol prefix and the first entry of
        /// LoginManager.DADIPs.
        /// </summary>
        string curl = LoginManager.HttpProtocal + LoginManager.DADIPs[0].ToString();
        string filePath = LoginManager.AllUsersPath + "\\Data\\";
        Table tblOpenCl, tblCloseCl;
        TableManager tmOpen, tmCls;
        /// <summary>
        /// Refresh cooldown. OnLoad sets a 60000 ms interval, each click starts the timer, and the
        /// first tick re-enables the button panel and stops the timer.
        /// </summary>
        Timer tmrRefresh = new Timer();
        /// <summary>
        /// Open-calls columns. The ID strings are the keys that CommonPaint, tblOpenCl_SortColumn
        /// and Compare match on, so a renamed ID must also be changed there.
        /// </summary>
        TableColumn[] col = new TableColumn[]
            {
                new TableColumn("DATE", 84, 0,true,false),
                new TableColumn("Scrip Name", 110, 1, true,false),
                new TableColumn("TYPE", 80, 2, true, false),                         
                new TableColumn("STATUS", 85, 3, true,false),
                new TableColumn("Strategy", 65, 4, true,false),
                new TableColumn("Entry", 70, 5, true, true),
                new TableColumn("Stop Loss", 70, 6, true, true),
                new TableColumn("Target", 70, 7, true, true),
                new TableColumn("SYMBOL_TPRICE", 70, 8, true, true,TableDefaults.PriceLight , TableDefaults.PriceDark),                
                new TableColumn("Partial Exit", 75, 9,true,true),                
                new TableColumn("PE Date", 84, 10,true,false),
                new TableColumn("Gross Ret(%)", 80, 11,true,true,Color.FromArgb(255,255,185),Color.FromArgb(255,240,150)),
            };

        /// <summary>
        /// Closed-calls columns, matched by ID in the same way as col.
        /// </summary>
        TableColumn[] col1 = new TableColumn[]
            {
                new TableColumn("DATE", 100, 0,true,false),
                new TableColumn("Scrip Name", 140, 1, true,false),
                new TableColumn("TYPE", 90, 2, true, false),                         
                new TableColumn("STATUS", 95, 3,true,false),
                new TableColumn("Strategy", 90, 4,true,false),
                new TableColumn("Entry", 90, 5, true, true),
                new TableColumn("Avg Exit", 90, 6,true,true),                
                new TableColumn("Exit Date", 100, 7,true,true),
                new TableColumn("Gross Ret(%)", 90, 8,true,true,Color.FromArgb(255,255,185),Color.FromArgb(255,240,150)),
            };

        /// <summary>
        /// Held by bw_DoWork around the whole download, so two downloads never write b at the same
        /// time.
        /// </summary>
        object lk = new object();
        /// <summary>
        /// A single menu builder serves both grids, so selectedToken holds whichever row was
        /// selected last on either tab.
        /// </summary>
        SymCMenu cMenuSym = new SymCMenu();
        /// <summary>
        /// Sort column ID. It must be set before InsertionSort runs, because Compare reads it on
        /// every comparison.
        /// </summary>
        string sc = "";
        /// <summary>
        /// Static, so all instances share these lists and each new instance replaces them. The
        /// paint, click and sort handlers index them by grid row.
        /// </summary>
        private static List<TechClData> OpData;
        private static List<TechClData> ClsData;
        /// <summary>
        /// Last seen price per token. It is the baseline for the up or down flash in the price
        /// column and is reseeded on every parse.
        /// </summary>
        private Dictionary<int, float> FlashDataLTP;
        Sorter stGL = new Sorter();
        private BackgroundWorker bw;
        /// <summary>
        /// Downloaded bytes, passed from the worker thread to FileProcess. It is null when the
        /// download failed.
        /// </summary>
        private byte[] b;
        /// <summary>
        /// Sort order read by Compare: a negative value sorts ascending, any other value
        /// descending.
        /// </summary>
        int so = 0;

        /// <summary>
        /// Creates the lists before InitializeComponent and InitTable, because the grids' paint
        /// callbacks index them. The worker is created last, and OnLoad starts the first download.
        /// </summary>
        public TechnicalCl()
        {
            OpData = new List<TechClData>();
            ClsData = new List<TechClData>();
            FlashDataLTP = new Dictionary<int, float>();
            InitializeComponent();
            InitTable();
            ViewChanges();            
            bw = new BackgroundWorker();
            bw.DoWork += bw_DoWork;
            bw.RunWorkerCompleted += bw_RunWorkerCompleted;
        }

        /// <summary>
        /// Places a one-button tool strip in the small pnlView panel, which is anchored over the
        /// bottom-right corner of the tab strip.
        /// </summary>
        private void ViewChanges()
        {
            ToolStrip ts = new ToolStrip();
            ToolStripButton tbr;
            tbr = new ToolStripButton(Images.Images.Get("REFRESH"));
            tbr.ToolTipText = Strings.Strings.Get("REFRESH");
            tbr.Click += new EventHandler(OnImageClick);
            tbr.Margin = new Padding(0);
            ts.Items.Add(tbr);
            ts.BackColor = Color.Transparent;
            ts.GripStyle = ToolStripGripStyle.Hidden;
            ts.Cursor = Cursors.Hand;
            this.pnlView.Controls.Add(ts);
        }

        /// <summary>
        /// Starts a download unless one is already running, and disables the button either way
        /// until tmrRefresh ticks.
        /// </summary>
        private void OnImageClick(object sender,EventArgs e)
        {
            if (!bw.IsBusy) { bw.RunWorkerAsync(); }
            pnlView.Enabled = false;
            tmrRefresh.Enabled = true;
        }

        /// <summary>
        /// Runs on a worker thread. It only fills b; parsing happens in the completion handler.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            lock (lk) { FileDownload(); }
        }
        /// <summary>
        /// On failure the exception is logged and b stays null, so FileProcess returns early and
        /// keeps the rows already shown.
        /// </summary>
        void FileDownload()
        {
            string url = curl + "/IM/Tech_POS_CallsXc.txt";
            wc = new CWC(); b = null;
            try { b = wc.DownloadData(new Uri(url)); }
            catch (Exception ex) { Logs.Write(ex, "Tech_POS_Calls file download"); }
            finally { if (wc != null) wc.Dispose(); }
        }

        /// <summary>
        /// BackgroundWorker raises this on the thread whose synchronization context was current at
        /// RunWorkerAsync.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            FileProcess();
        }

        /// <summary>
        /// Both grids' SortColumn events go to tblOpenCl_SortColumn, which uses the selected tab to
        /// decide which list to sort.
        /// </summary>
        void InitTable()
        {
            tmOpen = TableManagers.Get(); tmCls = TableManagers.Get();
            tblOpenCl = new Table(tmOpen, col);
            tblCloseCl = new Table(tmCls, col1);
            tblOpenCl.PaintCell += new Table.OnPaintCell(tblOpenCl_PaintCell);
            tblCloseCl.PaintCell += new Table.OnPaintCell(tblCloseCl_PaintCell);
            tblOpenCl.DoubleClick += new Table.OnCellDoubleClick(tblOpenCl_DoubleClick);
            tblCloseCl.DoubleClick += new Table.OnCellDoubleClick(tblCloseCl_DoubleClick);
            tblOpenCl.RowSelectionChanged += new Table.OnRowSelectionChanged(tblOpenCl_RowSelectionChanged);
            tblCloseCl.RowSelectionChanged += new Table.OnRowSelectionChanged(tblCloseCl_RowSelectionChanged);
            tblOpenCl.SortColumn += new Table.OnSortColumn(tblOpenCl_SortColumn);
            tblCloseCl.SortColumn += new Table.OnSortColumn(tblOpenCl_SortColumn);
            tblOpenCl.ContextMenuStripRow = this.cMenuSym.MkMenu(true);
            tblCloseCl.ContextMenuStripRow = this.cMenuSym.MkMenu(true);
            pnlOpenCl.Controls.Add(tblOpenCl.Grid);
            pnlCloseCl.Controls.Add(tblCloseCl.Grid);
            // Every "UpdateSymbol" event recomputes returns and repaints the visible grid.
            EventManager.Add("UpdateSymbol", UpdateSymbol);
        }

        /// <summary>
        /// The tick handler is attached here rather than in the constructor, and the interval is
        /// set here before any click can enable the timer.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!bw.IsBusy) { bw.RunWorkerAsync(); }
            tmrRefresh.Tick += new EventHandler(tmrRefresh_Tick);
            tmrRefresh.Interval = 60000;
            Logs.WriteFeatureCount("TECHCL");
        }

        void tmrRefresh_Tick(object sender, EventArgs e)
        {
            pnlView.Enabled = true;
            tmrRefresh.Enabled = false;
        }

        /// <summary>
        /// Marshals onto the UI thread first, so RunWorkerAsync is always called from the thread
        /// that owns the control.
        /// </summary>
        private void updateTimer_Tick(object sender, EventArgs e)
        {
            if (this.InvokeRequired == true) { this.Invoke(new MethodInvoker(() => { if (!bw.IsBusy) { bw.RunWorkerAsync(); } })); return; }
            if (!bw.IsBusy) { bw.RunWorkerAsync(); }
        }

        /// <summary>
        /// Rows outside the list are left unpainted, which covers a grid whose RowCount is ahead of
        /// a list just cleared by FileProcess.
        /// </summary>
        void tblOpenCl_PaintCell(PaintCellArgs e)
        {
           if (e.Row < 0 || OpData == null || OpData.Count <= 0 || e.Row >= OpData.Count) return;
           this.CommonPaint(e, OpData[e.Row], 1);
        }
        void tblCloseCl_PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0 || ClsData == null || ClsData.Count <= 0 || e.Row >= ClsData.Count) return;
            this.CommonPaint(e, ClsData[e.Row], 1);
        }
        /// <summary>
        /// Resolves the scrip name to an EQ token. An unknown scrip gives a token of zero or less,
        /// and nothing opens.
        /// </summary>
        void tblOpenCl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || OpData == null || OpData.Count <= 0 || rowIndex >= OpData.Count) return;
            TechClData tcl = OpData[rowIndex];
            int ta = Symbols.Symbols.Token(ExchTyp.EQ, tcl.Scrip, "EQ");
            if (ta <= 0) return;
            ShowDetailQuote(ta);          
        }
        void tblCloseCl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || ClsData == null || ClsData.Count <= 0 || rowIndex >= ClsData.Count) return;
            TechClData tcl = ClsData[rowIndex];
            int ta = Symbols.Symbols.Token(ExchTyp.EQ, tcl.Scrip, "EQ");
            if (ta <= 0) return;
            ShowDetailQuote(ta);           
        }
        /// <summary>
        /// Opens the detailed view only when the DETAILEDQUOTE feature is accepted.
        /// </summary>
        void ShowDetailQuote(int t)
        {
            if (!FeatureMaster.Accepted("DETAILEDQUOTE")) return;
            Manager.Create("FrmCTXDetailedView", t, WindowsBound.Get("FrmCTXDetailedView"));
        }

        /// <summary>
        /// Stores the token on the shared menu and the grid, then broadcasts "SymbolChanged" with
        /// it. Rows whose scrip has no token change nothing.
        /// </summary>
        void tblOpenCl_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || OpData == null || OpData.Count <= 0 || rowIndex >= OpData.Count) return;
            TechClData tcl = OpData[rowIndex];
            int ta = Symbols.Symbols.Token(ExchTyp.EQ, tcl.Scrip, "EQ");
            if (ta <= 0) return;
            this.cMenuSym.selectedToken = ta;
            tblOpenCl.selectedToken = ta;
            EventManager.Invoke("SymbolChanged", ta);
        }
        void tblCloseCl_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || ClsData == null || ClsData.Count <= 0 || rowIndex >= ClsData.Count) return;
            TechClData tcl = ClsData[rowIndex];
            int ta = Symbols.Symbols.Token(ExchTyp.EQ, tcl.Scrip, "EQ");
            if (ta <= 0) return;
            this.cMenuSym.selectedToken = ta;
            tblCloseCl.selectedToken = ta;
            EventManager.Invoke("SymbolChanged", ta);
        }

        /// <summary>
        /// Fills one cell from its column ID. A token below zero leaves the cell value unset, and
        /// the live price is read for every cell, whatever the column.
        /// </summary>
        private void CommonPaint(PaintCellArgs e,TechClData tcl,int ty)
        {
            if (tcl == null) return;
            int t = tcl.Token;
            if (t < 0) return;
            float c = 0;
            float.TryParse(Symbol.Value(t, "SYMBOL_TPRICE"),out c);         
            string s = "";
            if (e.ID == "DATE")
            {
                s = tcl.Date;
            }
            else if(e.ID == "Scrip Name")
            {
                s = tcl.Scrip;
            }
            else if(e.ID == "TYPE")
            {
                s = tcl.Type;
            }
            else if(e.ID == "STATUS")
            {
                s = tcl.Status;				
			}
            else if(e.ID == "Strategy")
            {
                s = tcl.Strategy;
            }
            else if(e.ID == "Stop Loss")
            {
                s = tcl.SL.ToString("N2");
            }
            else if(e.ID == "Entry")
            {
                s = tcl.Entry.ToString("N2");
            }
            else if(e.ID == "Partial Exit")
            {
                // The partial exit price is shown only once a partial exit date exists. Otherwise
                // the cell is blank, even when a price was parsed.
                s = tcl.PartExit.ToString("N2");
                if (tcl.PEDt == "")
                    s = "";
            }
            else if(e.ID == "Target")
            {
                s = tcl.Target.ToString("N2");
            }
            else if(e.ID == "SYMBOL_TPRICE")
            {
                // Flash rule: only a rise or fall against the stored price colours the cell.
                // Example: stored 100.00, now 101.50, so the cell paints TickUp and 101.50 is
                // stored. On the next paint at 101.50 the colour clears.
                s = c.ToString("N2");
                float ot = 0;
                // Only tokens seeded by FileProcess are tracked, so a token without a key never
                // flashes.
                if(FlashDataLTP.ContainsKey(t))
                {
                    ot = FlashDataLTP[t];
                    FlashDataLTP[t] = c;                    
                }
                if(ot > 0 && c > ot)
                {
                    e.FillColor = TableDefaults.TickUp;
                    e.TextColor = Color.White;
                }
                else if(ot > 0 && c < ot)
                {
                 e.FillColor = TableDefaults.TickDown;
                 e.TextColor = Color.White;
                }
            }
            else if(e.ID == "Gross Ret(%)")
            {
                // Colour comes from the formatted text. A leading "-" paints it as a fall, a value
                // formatting to "0.00" keeps the default colour, and anything else paints it as a
                // rise. Example: 2.5 becomes "2.50%" in the up colour.
                s = tcl.GRetPer.ToString("N2");
                if(s.StartsWith("-")) 
                {
                 e.TextColor = TableDefaults.ChangeDownColor;
                }
                else if(!(s.StartsWith("0.00"))) 
                {
                 e.TextColor = TableDefaults.ChangeUpColor;
                }
                s += "%"; 
            }
            else if(e.ID == "PE Date")
            {
                s = tcl.PEDt;
            }
            else if(e.ID == "Avg Exit")
            {
                s = tcl.AvgExt.ToString("N2");
            }
            else if(e.ID == "Exit Date")
            {
                s = tcl.ExDt;
            }

            e.CellValue = s;
        }
        /// <summary>
        /// Only the listed IDs sort. A click on the price, Partial Exit or PE Date column leaves
        /// the list order unchanged.
        /// </summary>
        void tblOpenCl_SortColumn()
        {
            Sorter ss = new Sorter();
            if (tabCtrlTS.SelectedIndex == 0)
            {
                sc = tblOpenCl.SortColumnId;
            }
            else if (tabCtrlTS.SelectedIndex == 1)
            {
                sc = tblCloseCl.SortColumnId;
            }
            if (sc == null) return;
            if (sc == "DATE" || sc == "Scrip Name" || sc == "TYPE" || sc == "STATUS" || sc == "Strategy"
                || sc == "Stop Loss" || sc == "Entry" || sc == "Target" || sc == "Gross Ret(%)"
                || sc == "Avg Exit" || sc == "Exit Date")
            {
                so = tblOpenCl.SortOrderColumn;
                if (tabCtrlTS.SelectedIndex == 0)
                {
                    sc = tblOpenCl.SortColumnId;
                    if (sc == null) return;
                    so = tblOpenCl.SortOrderColumn;
                    // Sorts the list itself. Because the grid paints by row index, the new order
                    // shows on the next repaint.
                    ss.InsertionSort(OpData, Compare);
                }
                else if (tabCtrlTS.SelectedIndex == 1)
                {
                    sc = tblCloseCl.SortColumnId;
                    if (sc == null) return;
                    so = tblCloseCl.SortOrderColumn;
                    ss.InsertionSort(ClsData, Compare);
                }
            }
        }

        /// <summary>
        /// Each branch picks typed values for sc. Dates and numbers return straight away, and text
        /// columns fall through to the string comparison at the end. An unmatched ID leaves both
        /// strings empty, so every pair compares equal.
        /// </summary>
        private int Compare(TechClData x, TechClData y)
        {
            string sx1 = "", sy1 = "";
            float sx2 = 0, sy2 = 0;
            DateTime sx3, sy3;
            sx3 = default(DateTime); sy3 = default(DateTime);
            // Dates are stored as dd/MMM/yyyy text. They are parsed back with en-CA formatting and
            // NoCurrentDateDefault, so the parsed value, not the text, sets the order.
            IFormatProvider ft = new CultureInfo("en-CA", true);
            if (sc == "TYPE")
            {
                sx1 = x.Type; sy1 = y.Type;
            }
            else if (sc == "Scrip Name")
            {
                sx1 = x.Scrip; sy1 = y.Scrip;
            }
            else if (sc == "STATUS")
            {
                sx1 = x.Status; sy1 = y.Status;
            }
            else if (sc == "Strategy")
            {
                sx1 = x.Strategy; sy1 = y.Strategy;
            }
            else if (sc == "DATE")
            {
                sx1 = x.Date; sy1 = y.Date;
                sx3 = DateTime.Parse(sx1, ft, DateTimeStyles.NoCurrentDateDefault);
                sy3 = DateTime.Parse(sy1, ft, DateTimeStyles.NoCurrentDateDefault);
                if (so < 0)
                {
                    return DateTime.Compare(sx3, sy3);
                }
                else
                {
                    return DateTime.Compare(sy3, sx3);
                }
            }
            else if (sc == "Exit Date")
            {
                sx1 = x.ExDt; sy1 = y.ExDt;
                sx3 = DateTime.Parse(sx1, ft, DateTimeStyles.NoCurrentDateDefault);
                sy3 = DateTime.Parse(sy1, ft, DateTimeStyles.NoCurrentDateDefault);
                if (so < 0)
                {
                    return DateTime.Compare(sx3, sy3);
                }
                else
                {
                    return DateTime.Compare(sy3, sx3);
                }
            }
            else if (sc == "Stop Loss")
            {
                sx2 = x.SL; sy2 = y.SL;
                if (so < 0)
                {
                    return (sx2.CompareTo(sy2));
                }
                else
                {
                    return (sy2.CompareTo(sx2));
                }
            }
            else if (sc == "Entry")
            {
                sx2 = x.Entry; sy2 = y.Entry;
                if (so < 0)
                {
                    return (sx2.CompareTo(sy2));
                }
                else
                {
                    return (sy2.CompareTo(sx2));
                }
            }
            else if (sc == "Target")
            {
                sx2 = x.Target; sy2 = y.Target;
                if (so < 0)
                {
                    return (sx2.CompareTo(sy2));
                }
                else
                {
                    return (sy2.CompareTo(sx2));
                }
            }
            else if (sc == "Avg Exit")
            {
                sx2 = x.AvgExt; sy2 = y.AvgExt;
                if (so < 0)
                {
                    return (sx2.CompareTo(sy2));
                }
                else
                {
                    return (sy2.CompareTo(sx2));
                }
            }
            else if (sc == "Gross Ret(%)")
            {
                sx2 = x.GRetPer; sy2 = y.GRetPer;
                if (so < 0)
                {
                    return (sx2.CompareTo(sy2));
                }
                else
                {
                    return (sy2.CompareTo(sx2));
                }
            }
            // Text columns are compared with string.CompareTo, which uses the current culture.
            if (so < 0)
            {
                return (sx1.CompareTo(sy1));
            }
            else
            {
                return (sy1.CompareTo(sx1));
            }
        }

        /// <summary>
        /// Payload layout: "||" separates sections, and CRLF separates lines within a section. A
        /// line with no comma is a tag naming the kind of records that follow, and later lines with
        /// two or more fields are records of that kind.
        /// </summary>
        private void FileProcess() 
        { 
            try
            {
                // An empty download, or an empty decompressed string, returns before the lists are
                // cleared, so the previous rows stay on screen.
                if (b == null || b.Length == 0) { return; } string m = X.Pack.Compression.Decompress(b); 
                if (m == null || m.Trim() == "") { return; }
                string[] line = m.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                if (line == null || line.Length < 1) return;

                // Cleared only once there is something to parse. An exception later in the loop is
                // logged, leaves the lists partly refilled and skips the repaint.
                OpData.Clear(); ClsData.Clear(); FlashDataLTP.Clear();

                for (int i = 0; i < line.Length; i++)
                {
                    string[] scId = line[i].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    // The tag resets at each section, so records that come before a tag line in a
                    // section are skipped.
                    String split_Issue = "";
                    String dt = "";
                    String dt1 = "";
                    String ExitDate = "";

                    float EntryCost = 00;
                    float TargetCost = 00;
                    float StopCost = 00;
                    float PartExt = 00;
                    float AvgExt = 00;

                    for (int j = 0; j < scId.Length; j++)
                    {
                        // Resets the per-record dates and prices. A field that fails to parse
                        // keeps 0, because float.TryParse writes 0 on failure.
                        dt = dt1 = ""; PartExt = EntryCost = TargetCost = StopCost = 0;
                        String[] Call_data = scId[j].Split(',');
                        if (Call_data.Length == 1)
                        {
                            split_Issue = Call_data[0].Trim();
                        }
                        if (Call_data.Length >= 2)
                        {
                            if (split_Issue == "") { continue; }
                            // An unknown scrip still gives a record. Its token comes back as zero
                            // or less, and its rows then stay unclickable.
                            int t = Symbols.Symbols.Token(ExchTyp.EQ, Call_data[1].Trim(), "EQ");
                            if (split_Issue == "OPCL")
                            {
                                // Open records need at least 8 fields: 0 time, 1 scrip, 2 to 4
                                // passed on as text, 5 entry, 6 stop loss, 7 target. Any longer
                                // record is read as having 8 partial exit and, if present, 9 its time.
                                if (Call_data.Length < 8) { continue; }
                                dt = LoginManager.GetTime(Call_data[0].Trim()).ToString("dd/MMM/yyyy");
                                float.TryParse(Call_data[5].Trim(), out EntryCost);
                                float.TryParse(Call_data[6].Trim(), out StopCost);
                                float.TryParse(Call_data[7].Trim(), out TargetCost);
                                if (Call_data.Length > 8)
                                {
                                    float.TryParse(Call_data[8].Trim(), out PartExt);
                                    if (Call_data.Length > 9)
                                        dt1 = LoginManager.GetTime(Call_data[9].Trim()).ToString("dd/MMM/yyyy");
                                }
                                OpData.Add(new TechClData(t, dt, Call_data[1].Trim(), Call_data[2].Trim(), Call_data[3].Trim(), Call_data[4].Trim(), EntryCost, TargetCost, StopCost, PartExt, dt1, AvgExt, ExitDate));
                            }

                            // Closed records use 0 time, 1 scrip, 2 to 4 as text, 5 entry, 6
                            // average exit and 7 exit time. Stop loss, target and partial exit
                            // stay at the zero set for each record.
                            if (split_Issue == "CLSCL")
                            {
                                if (Call_data.Length < 8) { continue; }
                                dt = LoginManager.GetTime(Call_data[0].Trim()).ToString("dd/MMM/yyyy");
                                ExitDate = LoginManager.GetTime(Call_data[7].Trim()).ToString("dd/MMM/yyyy");
                                float.TryParse(Call_data[5].Trim(), out EntryCost);
                                float.TryParse(Call_data[6].Trim(), out AvgExt);
                                ClsData.Add(new TechClData(t, dt, Call_data[1].Trim(), Call_data[2].Trim(), Call_data[3].Trim(), Call_data[4].Trim(), EntryCost, TargetCost, StopCost, PartExt, dt1, AvgExt, ExitDate));
                            }

                            // Seeds the flash baseline with the current price once per token,
                            // whatever the record's tag, so the first repaint has a value to
                            // compare against.
                            if(!FlashDataLTP.ContainsKey(t))
                            {
                                float ltp;
                                float.TryParse(Symbol.Value(t, "SYMBOL_TPRICE"), out ltp);
                                FlashDataLTP.Add(t, ltp);
                            }
                        }
                    }
                }
                // Recomputes and repaints on the UI thread, using Invoke when this runs elsewhere.
                if (this.InvokeRequired == true) { this.Invoke(new MethodInvoker(() => { TableInvalidate(); })); return; } TableInvalidate();
            }
            catch (Exception ex) { Logs.Write(ex, "Technical Calls"); }
        }

        /// <summary>
        /// Triggered by price updates. It only marshals to the UI thread and reuses
        /// TableInvalidate.
        /// </summary>
        void UpdateSymbol(object obj)
        {
            if (this.InvokeRequired == true) { this.Invoke(new MethodInvoker(() => { TableInvalidate(); })); return; } TableInvalidate();
        }
        /// <summary>
        /// Recomputes GRetPer and resets RowCount for the selected tab only. The hidden tab's list
        /// is refreshed when its tab is chosen.
        /// </summary>
        void TableInvalidate() 
        {
                     
            if (tabCtrlTS.SelectedIndex == 0 && tblOpenCl != null && OpData != null)
            {
                foreach (TechClData tcl in OpData)
                {
                    float ltp; float.TryParse(Symbol.Value(tcl.Token, "SYMBOL_TPRICE"), out ltp);
                    // Status and strategy are compared in upper case. Other statuses or strategies
                    // keep their previous GRetPer, and an entry of 0 gives an infinite or NaN
                    // return rather than an exception.
                    if (tcl.Status.ToUpper() == "OPEN")
                    {
                        if (tcl.Strategy.ToUpper() == "LONG")
                        {
                            // Example: entry 200 and live 210 give 5 for LONG; the SHORT branch
                            // gives -5. If the price text does not parse, ltp stays 0, so an OPEN
                            // LONG call shows -100.
                            tcl.GRetPer = ((ltp - tcl.Entry) / tcl.Entry) * 100;
                        }
                        else if (tcl.Strategy.ToUpper() == "SHORT")
                        {
                            tcl.GRetPer = ((tcl.Entry - ltp) / tcl.Entry) * 100;
                        }
                    }
                    else if (tcl.Status.ToUpper() == "50%BOOKED")
                    {
                        float pext = 0;
                        // Half the position is treated as exited. Example: partial exit 220 and
                        // live 210 average to 215, so entry 200 gives 7.5 for LONG and -7.5 for
                        // SHORT.
                        pext = ((tcl.PartExit + ltp) / 2);
                        if (tcl.Strategy.ToUpper() == "LONG")
                        {
                            tcl.GRetPer = ((pext - tcl.Entry) / tcl.Entry) * 100;
                        }
                        else if (tcl.Strategy.ToUpper() == "SHORT")
                        {
                            tcl.GRetPer = ((tcl.Entry - pext) / tcl.Entry) * 100;
                        }
                    }
                }
                // Setting RowCount before invalidating lets the grid paint exactly one row per
                // list entry.
                tblOpenCl.RowCount = OpData.Count;
                tblOpenCl.InvalidateTable();
            }
            if (tabCtrlTS.SelectedIndex == 1 && tblCloseCl != null && ClsData != null)
            {
                foreach (TechClData tcl in ClsData)
                {
                    float ltp; float.TryParse(Symbol.Value(tcl.Token, "SYMBOL_TPRICE"), out ltp);
                    // Closed returns use the average exit price, not the live price. Example:
                    // entry 100 and average exit 108 give 8 for LONG and -8 for SHORT.
                    if (tcl.Strategy.ToUpper() == "LONG")
                    {
                        tcl.GRetPer = ((tcl.AvgExt - tcl.Entry) / tcl.Entry) * 100;
                    }
                    else if (tcl.Strategy.ToUpper() == "SHORT")
                    {
                        tcl.GRetPer = ((tcl.Entry - tcl.AvgExt) / tcl.Entry) * 100;
                    }
                }
                tblCloseCl.RowCount = ClsData.Count;
                tblCloseCl.InvalidateTable();
            }
        }

        /// <summary>
        /// Needed because TableInvalidate skips the hidden tab, so switching tabs brings that tab's
        /// returns and row count up to date.
        /// </summary>
        private void tabCtrlTS_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.TableInvalidate();
        }

        /// <summary>
        /// Starts a download when none is running and starts the cooldown timer; unlike
        /// OnImageClick, it leaves pnlView enabled.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (!bw.IsBusy) { bw.RunWorkerAsync(); }
            tmrRefresh.Enabled = true;
        }
    }
}
