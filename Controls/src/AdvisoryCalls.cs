/*
 * Downloads a compressed advisory file in the background, parses it into four lists of calls and
 * shows each list in its own grid on one tab of a tab control. A BackgroundWorker runs
 * FileDownload on a worker thread under a lock and leaves the raw bytes in a field. Its completion
 * handler calls FileProcess, which decompresses and splits the text, refills the lists and asks
 * TableInvalidate to redraw the grid of the selected tab. Grids pull cell text through PaintCell
 * handlers that share CommonPaint and read live prices by token, so price and return cells change
 * without reloading the file. Downloads start on load, on each updateTimer tick and from the
 * refresh button.
 */
using System;
using System.IO;
using Core;
using Symbols;
using AppLogs;
using X.Pack;
using Forms = System.Windows.Forms;
using Drawing = System.Drawing;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Collections.Generic;
using System.Threading;
using System.Net.Sockets;
using Core.Table;

namespace Controls
{
    public partial class AdvisoryCalls : Forms.UserControl
    {
        private const int MAXITEM = 5;
        /// <summary>
        /// Downloader for a single fetch; FileDownload creates a new one each time and disposes it
        /// in its finally block.
        /// </summary>
        CWC                             wc;

        /// <summary>
        /// Grids for the four tabs in tab-index order 0 to 3; TableInvalidate and tblCl_SortColumn
        /// choose among them by tabCtrlTS.SelectedIndex.
        /// </summary>
        private Core.Table.Table          tbl5DPP;
        private Core.Table.Table          tblAP;
        private Core.Table.Table          tblWS;
        private Core.Table.Table          tblSPT;

        /// <summary>
        /// Each grid gets its own manager from TableManagers.Get in InitTable.
        /// </summary>
        private Core.Table.TableManager   tm5DPP;
        private Core.Table.TableManager   tmAP;
        private Core.Table.TableManager   tmWS;
        private Core.Table.TableManager   tmSPT;

        /// <summary>
        /// Base address for the download, built when the field initialises from the protocol and
        /// the first entry of LoginManager.DADIPs; FileDownload appends the file path.
        /// </summary>
        string curl = LoginManager.HttpProtocal + LoginManager.DADIPs[0].ToString();
        string filePath = LoginManager.AllUsersPath + "\\Data\\";
        /// <summary>
        /// Minutes between automatic reloads; OnLoad and FileProcess turn it into updateTimer's
        /// interval, 60000 * 15 = 900000 ms.
        /// </summary>
        int updateFreq = 15;
        /// <summary>
        /// Cooldown timer that re-enables the refresh button after a click; its Tick handler and
        /// 60-second interval are set in OnLoad.
        /// </summary>
        Forms.Timer tmrRefresh = new Forms.Timer();
        /// <summary>
        /// Ten-column layout of the 5DPP grid, the only one with Stop Loss and T.Days. Each name is
        /// also the cell ID CommonPaint switches on and the sort key Compare reads, so renaming a
        /// column means changing those strings too; "SYMBOL_TPRICE" is also the field name passed
        /// to Data.Symbol.Value.
        /// </summary>
        Core.Table.TableColumn[] col = new Core.Table.TableColumn[]
        {
            new Core.Table.TableColumn("SNo",35,0,true,true),
            new Core.Table.TableColumn("Initiated Date", 85, 1, true, false),
            new Core.Table.TableColumn("Scrip Name", 140, 2, true, false),
            new Core.Table.TableColumn("Long/Short", 75, 3, true, false),
            new Core.Table.TableColumn("Initiated Price",90,4,true,true),
            new Core.Table.TableColumn("Stop Loss", 70, 5, true, true),
            new Core.Table.TableColumn("Target", 70, 6, true, true),
            new Core.Table.TableColumn("SYMBOL_TPRICE", 70, 7, true, true,TableDefaults.PriceLight,TableDefaults.PriceDark),
            new Core.Table.TableColumn("Gross Ret(%)",70, 8, true, true,Drawing.Color.FromArgb(255,255,185),Drawing.Color.FromArgb(255,240,150)),
            new Core.Table.TableColumn("T.Days", 70, 9, true, true,Drawing.Color.FromArgb(255,255,185),Drawing.Color.FromArgb(255,240,150)),
        };
        /// <summary>
        /// Eight-column layout shared by the AP, WS and SPT grids; it has no Stop Loss or T.Days,
        /// so CommonPaint never gets those IDs for these grids.
        /// </summary>
        Core.Table.TableColumn[] col1 = new Core.Table.TableColumn[]
        {
            new Core.Table.TableColumn("SNo",35,0,true,true),
            new Core.Table.TableColumn("Initiated Date", 95, 1, true, false),
            new Core.Table.TableColumn("Scrip Name", 160, 2, true, false),
            new Core.Table.TableColumn("Long/Short", 95, 3, true, false),
            new Core.Table.TableColumn("Initiated Price", 90, 4, true, true),
            new Core.Table.TableColumn("Target", 80, 5, true, true,Drawing.Color.FromArgb(255,255,185),Drawing.Color.FromArgb(255,240,150)),
            new Core.Table.TableColumn("SYMBOL_TPRICE",80, 6, true, true,TableDefaults.PriceLight,TableDefaults.PriceDark),
            new Core.Table.TableColumn("Gross Ret(%)",85, 7, true, true,Drawing.Color.FromArgb(255,255,185),Drawing.Color.FromArgb(255,240,150))
        };

        /// <summary>
        /// Row data behind each grid, row i of a grid being element i of its list. Static, so every
        /// instance of the control shares them, and each constructor replaces them with new empty
        /// lists.
        /// </summary>
        private static List<AdvisoryClData> FdPPData;
        private static List<AdvisoryClData> APData;
        private static List<AdvisoryClData> WSData;
        private static List<AdvisoryClData> SPTData;

        /// <summary>
        /// Last painted price per token, seeded in FileProcess; CommonPaint compares the current
        /// price with it to colour up and down ticks, then overwrites it.
        /// </summary>
        Dictionary<int, float> FlashDataLTP;

        /// <summary>
        /// Held by bw_DoWork for the whole download.
        /// </summary>
        object lk = new object();
        Sorter stGL;
        SymCMenu cMenuSym = new SymCMenu();
        /// <summary>
        /// Runs FileDownload off the UI thread; IsBusy is checked before every start because
        /// RunWorkerAsync throws while a run is still in progress.
        /// </summary>
        private BackgroundWorker bw;
        /// <summary>
        /// Raw bytes of the last download, written on the worker thread by FileDownload and read by
        /// FileProcess after completion; null when the last download failed.
        /// </summary>
        byte[] b;
        /// <summary>
        /// Sort column ID and, below, sort order of the current sort; tblCl_SortColumn sets them
        /// and Compare reads them, since the comparison delegate receives only the two rows.
        /// </summary>
        string sc = "";
        int so;

        /// <summary>
        /// Creates the lists before the designer controls and grids, selects the requested tab,
        /// builds the grids and the refresh button, then wires the worker; the first download waits
        /// for OnLoad. TableInvalidate checks the grids for null, so selecting a tab before
        /// InitTable does no harm.
        /// </summary>
        public AdvisoryCalls(int tab)
        {
            FdPPData = new List<AdvisoryClData>();
            APData = new List<AdvisoryClData>();
            WSData = new List<AdvisoryClData>();
            SPTData = new List<AdvisoryClData>();

            FlashDataLTP = new Dictionary<int, float>();
            stGL = new Sorter();
            InitializeComponent();
            // Tab index to open on: 0 5DPP, 1 Analyst Pick, 2 Weekly Spotlight, 3 Special Trades.
            tabCtrlTS.SelectedIndex = tab;
            InitTable();
            ViewChanges();
            bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
        }

        /// <summary>
        /// Puts a tool strip with one refresh button into pnlView, the small panel anchored to the
        /// bottom-right of the tab area; image and tooltip come from the Images and Strings lookups
        /// under "REFRESH".
        /// </summary>
        void ViewChanges()
        {
            Forms.ToolStrip ts = new Forms.ToolStrip();
            Forms.ToolStripButton tsbtn;
            tsbtn = new Forms.ToolStripButton(Images.Images.Get("REFRESH"));
            tsbtn.ToolTipText = Strings.Strings.Get("REFRESH");
            tsbtn.Click += OnImageClick;
            tsbtn.Margin = new Forms.Padding(0);
            ts.Items.Add(tsbtn);
            ts.BackColor = Drawing.Color.Transparent;
            ts.GripStyle = Forms.ToolStripGripStyle.Hidden;
            ts.Cursor = Forms.Cursors.Hand;
            pnlView.Controls.Add(ts);
        }

        /// <summary>
        /// Starts a download if none is running, then disables the button panel until
        /// tmrRefresh_Tick re-enables it a minute later. The panel is disabled even when a download
        /// was already running, so a second click within that minute is not possible.
        /// </summary>
        private void OnImageClick(object sender, EventArgs e)
        {
            if (!bw.IsBusy)
                bw.RunWorkerAsync();
            pnlView.Enabled = false;
            tmrRefresh.Enabled = true;
        }

        /// <summary>
        /// Runs on the worker thread; the lock keeps downloads on this instance one at a time.
        /// </summary>
        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            lock (lk)
            {
                FileDownload();
            }
        }

        /// <summary>
        /// b is cleared first so a failed request leaves it null; FileProcess then returns early
        /// and the grids keep showing the previous data. Errors are only logged.
        /// </summary>
        void FileDownload()
        {
            string url = curl + "/IM/BP_5DPP_AP_WSXc.txt";
            wc = new CWC();
            b = null;
            try
            {
                b = wc.DownloadData(new Uri(url));
            }
            catch (Exception e)
            {
                Logs.Write(e, "5DPP_AP_WS file download");
            }
            finally
            {
                if (wc != null)
                    wc.Dispose();
            }
        }

        /// <summary>
        /// Raised once bw_DoWork ends, whether or not the download succeeded; FileProcess handles a
        /// missing payload itself.
        /// </summary>
        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            FileProcess();
        }

        /// <summary>
        /// Builds the four grids, wires their paint, double-click, selection and sort events, gives
        /// each a row context menu from cMenuSym, places each grid in its tab's panel and
        /// subscribes to the global UpdateSymbol event so price updates redraw the visible grid.
        /// </summary>
        void InitTable()
        {
            tm5DPP = TableManagers.Get();
            tmAP = TableManagers.Get();
            tmWS = TableManagers.Get();
            tmSPT = TableManagers.Get();

            tbl5DPP = new Core.Table.Table(tm5DPP, col);
            tblAP = new Core.Table.Table(tmAP, col1);
            tblWS = new Core.Table.Table(tmWS, col1);
            tblSPT = new Core.Table.Table(tmSPT, col1);

            tbl5DPP.PaintCell += tbl5DPP_PaintCell;
            tblAP.PaintCell += tblAP_PaintCell;
            tblWS.PaintCell += tblWS_PaintCell;
            tblSPT.PaintCell += tblSPT_Paintcell;
            tbl5DPP.DoubleClick += tbl5DPP_DoubleClick;
            tblAP.DoubleClick += tblAP_DoubleClick;
            tblWS.DoubleClick += tblWS_DoubleClick;
            tblSPT.DoubleClick += tblSPT_DoubleClick;
            tbl5DPP.RowSelectionChanged += tbl5DPP_RowSelectionChanged;
            tblAP.RowSelectionChanged += tblAP_RowSelectionChanged;
            tblWS.RowSelectionChanged += tblWS_RowSelectionChanged;
            tblSPT.RowSelectionChanged += tblSPT_RowSelectionChanged;

            // One sort handler serves all four grids; it works out which grid was sorted from the
            // selected tab.
            tbl5DPP.SortColumn += tblCl_SortColumn;
            tblAP.SortColumn += tblCl_SortColumn;
            tblWS.SortColumn += tblCl_SortColumn;
            tblSPT.SortColumn += tblCl_SortColumn;

            tbl5DPP.ContextMenuStripRow = cMenuSym.MkMenu(true);
            tblAP.ContextMenuStripRow = cMenuSym.MkMenu(true);
            tblWS.ContextMenuStripRow = cMenuSym.MkMenu(true);
            tblSPT.ContextMenuStripRow = cMenuSym.MkMenu(true);

            pnl5DPP.Controls.Add(tbl5DPP.Grid);
            pnlAnlystPick.Controls.Add(tblAP.Grid);
            pnlWS.Controls.Add(tblWS.Grid);
            pnlSPT.Controls.Add(tblSPT.Grid);
            EventManager.Add("UpdateSymbol", UpdateSymbol);
        }

        /// <summary>
        /// Starts the first download, then arms the periodic reload and sets up the refresh
        /// cooldown; tmrRefresh stays disabled until OnImageClick enables it.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!bw.IsBusy)
                bw.RunWorkerAsync();
            updateTimer.Interval = 60000 * updateFreq;
            updateTimer.Enabled = true;
            tmrRefresh.Tick += tmrRefresh_Tick;
            tmrRefresh.Interval = 60000;
            Logs.WriteFeatureCount("ADVISORCL");
        }

        /// <summary>
        /// Ends the one-minute cooldown after a manual refresh by re-enabling the button and
        /// stopping itself.
        /// </summary>
        void tmrRefresh_Tick(object sender, EventArgs e)
        {
            pnlView.Enabled = true;
            tmrRefresh.Enabled = false;
        }

        /// <summary>
        /// Periodic reload; marshals to the UI thread when needed so the worker is always started
        /// from there, and starts it only when idle.
        /// </summary>
        private void updateTimer_Tick(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new Forms.MethodInvoker(() =>
                {
                    if (!bw.IsBusy)
                        bw.RunWorkerAsync();
                }));
                return;
            }
            if (!bw.IsBusy)
                bw.RunWorkerAsync();
        }

        /// <summary>
        /// Each paint handler drops row indices outside its list, since RowCount is only updated by
        /// TableInvalidate and can lag behind a reload, and hands the row to CommonPaint.
        /// </summary>
        void tbl5DPP_PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0 || FdPPData == null || FdPPData.Count <= 0 || e.Row >= FdPPData.Count) return;
            CommonPaint(e, FdPPData[e.Row], 1);
        }

        void tblAP_PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0 || APData == null || APData.Count <= 0 || e.Row >= APData.Count) return;
            CommonPaint(e, APData[e.Row], 1);
        }

        void tblWS_PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0 || WSData == null || WSData.Count <= 0 || e.Row >= WSData.Count) return;
            CommonPaint(e, WSData[e.Row], 1);
        }

        /// <summary>
        /// Resolves the row's scrip to an EQ token and opens the detailed quote; a scrip with no
        /// token (t &lt;= 0) does nothing.
        /// </summary>
        void tbl5DPP_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || FdPPData == null || FdPPData.Count <= 0 || rowIndex >= FdPPData.Count) return;
            AdvisoryClData cl = FdPPData[rowIndex];
            int t = Symbols.Symbols.Token(ExchTyp.EQ, cl.Scrip, "EQ");
            if (t <= 0) return;
            ShowDetailQuote(t);
        }
        
        void tblAP_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || APData == null || APData.Count <= 0 || rowIndex >= APData.Count) return;
            AdvisoryClData cl = APData[rowIndex];
            int t = Symbols.Symbols.Token(ExchTyp.EQ, cl.Scrip, "EQ");
            if (t <= 0) return;
            ShowDetailQuote(t);
        }

        void tblWS_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || WSData == null || WSData.Count <= 0 || rowIndex >= WSData.Count) return;
            AdvisoryClData cl = WSData[rowIndex];
            int t = Symbols.Symbols.Token(ExchTyp.EQ, cl.Scrip, "EQ");
            if (t <= 0) return;
            ShowDetailQuote(t);
        }

        /// <summary>
        /// Opens the detailed view window for token t at its saved bounds, only when the
        /// DETAILEDQUOTE feature is accepted.
        /// </summary>
        private void ShowDetailQuote(int t)
        {
            if (!FeatureMaster.Accepted("DETAILEDQUOTE")) return;
            WorkSpace.Manager.Create("FrmCTXDetailedView", t, WindowsBound.Get("FrmCTXDetailedView"));
        }

        /// <summary>
        /// Records the row's token on the shared context menu and on this grid, then broadcasts
        /// SymbolChanged; selections whose scrip has no token are ignored.
        /// </summary>
        void tbl5DPP_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || FdPPData == null || FdPPData.Count <= 0 || rowIndex >= FdPPData.Count) return;
            AdvisoryClData cl = FdPPData[rowIndex];
            int t = Symbols.Symbols.Token(ExchTyp.EQ, cl.Scrip, "EQ");
            if (t <= 0) return;
            cMenuSym.selectedToken = t;
            tbl5DPP.selectedToken = t;
            EventManager.Invoke("SymbolChanged", t);
        }

        void tblAP_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || APData == null || APData.Count <= 0 || rowIndex >= APData.Count) return;
            AdvisoryClData cl = APData[rowIndex];
            int t = Symbols.Symbols.Token(ExchTyp.EQ, cl.Scrip, "EQ");
            if (t <= 0) return;
            cMenuSym.selectedToken = t;
            tblAP.selectedToken = t;
            EventManager.Invoke("SymbolChanged", t);
        }

        void tblWS_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || WSData == null || WSData.Count <= 0 || rowIndex >= WSData.Count) return;
            AdvisoryClData cl = WSData[rowIndex];
            int t = Symbols.Symbols.Token(ExchTyp.EQ, cl.Scrip, "EQ");
            if (t <= 0) return;
            cMenuSym.selectedToken = t;
            tblWS.selectedToken = t;
            EventManager.Invoke("SymbolChanged", t);
        }

        /// <summary>
        /// SPT counterpart of the other paint handlers, with the same range check on SPTData.
        /// </summary>
        void tblSPT_Paintcell(PaintCellArgs e)
        {
            if (e.Row < 0 || SPTData == null || SPTData.Count <= 0 || e.Row >= SPTData.Count) return;
            CommonPaint(e, SPTData[e.Row], 1); 
        }

        void tblSPT_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || SPTData == null || SPTData.Count <= 0 || rowIndex >= SPTData.Count) return;
            AdvisoryClData cl = SPTData[rowIndex];
            int t = Symbols.Symbols.Token(ExchTyp.EQ, cl.Scrip, "EQ");
            if (t <= 0) return;
            ShowDetailQuote(t);
        }

        void tblSPT_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || SPTData == null || SPTData.Count <= 0 || rowIndex >= SPTData.Count) return;
            AdvisoryClData cl = SPTData[rowIndex];
            int t = Symbols.Symbols.Token(ExchTyp.EQ, cl.Scrip, "EQ");
            if (t <= 0) return;
            cMenuSym.selectedToken = t;
            tblSPT.selectedToken = t;
            EventManager.Invoke("SymbolChanged", t);
        }

        /// <summary>
        /// Fills one cell from a row's data. The live price sx is read for every cell because the
        /// price and return columns both need it; a missing or unparsable value leaves sx at 0.
        /// Rows with a negative token are left blank, and an ID not handled below gets an empty
        /// string.
        /// </summary>
        void CommonPaint(PaintCellArgs e, AdvisoryClData acl, int ty)
        {
            if (acl == null) return;
            int t = acl.Token;
            if (t < 0) return;
            float sx;
            float.TryParse(Data.Symbol.Value(t, "SYMBOL_TPRICE"), out sx);
            string id = "";

            if (e.ID == "SNo")
            {
                id = acl.Sno.ToString();
            }
            else if (e.ID == "Initiated Date")
            {
                id = acl.InitDate;
            }
            else if (e.ID == "Scrip Name")
            {
                id = acl.Scrip;
            }
            else if (e.ID == "Long/Short")
            {
                id = acl.LS;
            }
            else if (e.ID == "Initiated Price")
            {
                // "N2" gives two decimals with the current culture's group separator, e.g. 1234.5
                // shows as 1,234.50 under en-US.
                id = acl.InitPrice.ToString("N2");
            }
            else if (e.ID == "Stop Loss")
            {
                id = acl.StopL.ToString("N2");
            }
            else if (e.ID == "Target")
            {
                id = acl.Target.ToString("N2");
            }
            else if (e.ID == "SYMBOL_TPRICE")
            {
                id = sx.ToString("N2");

                // Compares with the last painted price, then stores the current one. With 100
                // stored and a live 101, the cell paints TickUp with white text and 101 is stored,
                // so the next paint at 101 uses normal colours. A stored 0, seeded when no price
                // was available, never flashes, and only tokens already in the map are updated.
                float ltp = 0;
                if (FlashDataLTP.ContainsKey(t))
                {
                    ltp = FlashDataLTP[t];
                    FlashDataLTP[t] = sx;
                }
                if (ltp > 0 && sx > ltp)
                {
                    e.FillColor = TableDefaults.TickUp;
                    e.TextColor = Drawing.Color.White;
                }
                else if (ltp > 0 && sx < ltp)
                {
                    e.FillColor = TableDefaults.TickDown;
                    e.TextColor = Drawing.Color.White;
                }
            }
            else if (e.ID == "Gross Ret(%)")
            {
                // Return from the initiated price to the live price, sign flipped for short calls:
                // Long at 200 with a price of 210 gives 5.00%, Short at 200 with 210 gives -5.00%.
                // Any other LS text gives 0.00%.
                float per = 0;
                if (acl.LS == "Long" || acl.LS == "long")
                {
                    per = ((sx - acl.InitPrice) / acl.InitPrice) * 100;
                }
                else if (acl.LS == "Short" || acl.LS == "short")
                {
                    per = ((acl.InitPrice - sx) / acl.InitPrice) * 100;
                }
                id = per.ToString("N2");

                // Colour follows the formatted text: a leading minus gets the down colour, exactly
                // 0.00 keeps the default, anything else the up colour.
                if (id.StartsWith("-"))
                    e.TextColor = TableDefaults.ChangeDownColor;
                else if (!id.StartsWith("0.00"))
                    e.TextColor = TableDefaults.ChangeUpColor;

                id = id + "%";
            }
            else if (e.ID == "T.Days")
            {
                id = acl.trDays;
            }
            e.CellValue = id;
        }

        /// <summary>
        /// Reads the sort column of the grid on the selected tab and, for the six sortable IDs,
        /// sorts that grid's list in place with Compare. SNo, Long/Short, the price column and
        /// T.Days leave the list as it is. sc and so are set before sorting because Compare reads
        /// them.
        /// </summary>
        void tblCl_SortColumn()
        {
            Sorter s = new Sorter();
            if (tabCtrlTS.SelectedIndex == 0)
            {
                sc = tbl5DPP.SortColumnId;
            }
            else if (tabCtrlTS.SelectedIndex == 1)
            {
                sc = tblAP.SortColumnId;
            }
            else if (tabCtrlTS.SelectedIndex == 2)
            {
                sc = tblWS.SortColumnId;
            }
            else if(tabCtrlTS.SelectedIndex == 3)
            {
                sc = tblSPT.SortColumnId;
            }

            if (sc == null) return;

            if (sc == "Scrip Name" || sc == "Initiated Date" || sc == "Initiated Price" || sc == "Stop Loss" || sc == "Target" || sc == "Gross Ret(%)")
            {
                so = tbl5DPP.SortOrderColumn;
                if (tabCtrlTS.SelectedIndex == 0)
                {
                    sc = tbl5DPP.SortColumnId;
                    if (sc == null) return;
                    so = tbl5DPP.SortOrderColumn;
                    s.InsertionSort<AdvisoryClData>(FdPPData, Compare);
                }
                else if (tabCtrlTS.SelectedIndex == 1)
                {
                    sc = tblAP.SortColumnId;
                    if (sc == null) return;
                    so = tblAP.SortOrderColumn;
                    s.InsertionSort<AdvisoryClData>(APData, Compare);
                }
                else if (tabCtrlTS.SelectedIndex == 2)
                {
                    sc = tblWS.SortColumnId;
                    if (sc == null) return;
                    so = tblWS.SortOrderColumn;
                    s.InsertionSort<AdvisoryClData>(WSData, Compare);
                }
                else if(tabCtrlTS.SelectedIndex == 3)
                {
                    sc = tblSPT.SortColumnId;
                    if (sc == null) return;
                    so = tblSPT.SortOrderColumn;
                    s.InsertionSort<AdvisoryClData>(SPTData, Compare);
                }
            }
        }

        /// <summary>
        /// Comparison passed to InsertionSort, driven by sc and so. A negative so keeps natural
        /// order (the smaller x compares first); any other value reverses it. Scrip Name falls
        /// through to the string comparison at the end.
        /// </summary>
        int Compare(AdvisoryClData x, AdvisoryClData y)
        {
            string a = "";
            string c = "";
            float n = 0;
            float h = 0;
            DateTime dt = new DateTime();
            DateTime ct = new DateTime();
            IFormatProvider format = new System.Globalization.CultureInfo("en-CA", true);

            if (sc == "Scrip Name")
            {
                a = x.Scrip;
                c = y.Scrip;
            }
            else if (sc == "Initiated Date")
            {
                a = x.InitDate;
                c = y.InitDate;
                // The dd/MMM/yyyy text that FileProcess builds is parsed back with the en-CA
                // culture so dates compare chronologically rather than as text.
                dt = DateTime.Parse(a, format, System.Globalization.DateTimeStyles.NoCurrentDateDefault);
                ct = DateTime.Parse(c, format, System.Globalization.DateTimeStyles.NoCurrentDateDefault);

                if (so < 0)
                {
                    return DateTime.Compare(dt, ct);
                }
                else
                {
                    return DateTime.Compare(ct, dt);
                }
            }
            else if (sc == "Stop Loss")
            {
                n = x.StopL;
                h = y.StopL;
                if (so < 0)
                {
                    return n.CompareTo(h);
                }
                else
                {
                    return h.CompareTo(n);
                }
            }
            else if (sc == "Initiated Price")
            {
                n = x.InitPrice;
                h = y.InitPrice;
                if (so < 0)
                {
                    return n.CompareTo(h);
                }
                else
                {
                    return h.CompareTo(n);
                }
            }
            else if (sc == "Target")
            {
                n = x.Target;
                h = y.Target;
                if (so < 0)
                {
                    return n.CompareTo(h);
                }
                else
                {
                    return h.CompareTo(n);
                }
            }
            else if (sc == "Gross Ret(%)")
            {
                // Recomputes both rows' returns from live prices with the same formula as
                // CommonPaint, so the order matches what the grid shows when the sort runs.
                float sh, sm;
                float.TryParse(Data.Symbol.Value(x.Token, "SYMBOL_TPRICE"), out sh);
                float.TryParse(Data.Symbol.Value(y.Token, "SYMBOL_TPRICE"), out sm);

                float xper = 0;
                float yper = 0;

                if (x.LS == "Long" || x.LS == "long")
                {
                    xper = ((sh - x.InitPrice) / x.InitPrice) * 100;
                }
                else if (x.LS == "Short" || x.LS == "short")
                {
                    xper = ((x.InitPrice - sh) / x.InitPrice) * 100;
                }

                if (y.LS == "Long" || y.LS == "long")
                {
                    yper = ((sm - y.InitPrice) / y.InitPrice) * 100;
                }
                else if (y.LS == "Short" || y.LS == "short")
                {
                    yper = ((y.InitPrice - sm) / y.InitPrice) * 100;
                }
                n = xper;
                h = yper;
                if (so < 0)
                {
                    return n.CompareTo(h);
                }
                else
                {
                    return h.CompareTo(n);
                }
            }
            
            // Reached only for Scrip Name; uses a culture-sensitive string comparison.
            if (so < 0)
            {
                return a.CompareTo(c);
            }
            else
            {
                return c.CompareTo(a);
            }
        }

        /// <summary>
        /// Decompressed text is split into sections on "||" and each section into CRLF lines. A
        /// line with no comma names the type (5DPP, AP, WS or SPT) for the lines after it; other
        /// lines are comma-separated calls. Lists are cleared only once the payload is non-empty,
        /// so an empty download keeps the old rows. Any exception is logged and ends processing,
        /// leaving the lists as far as they were filled.
        /// </summary>
        private void FileProcess()
        {
            try
            {
                if (b == null || b.Length == 0) return;
                string st = X.Pack.Compression.Decompress(b);        
                if (st == null || st.Trim() == "") return;
                string[] spl = st.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                if (spl == null || spl.Length < 1) return;

                FdPPData.Clear();
                APData.Clear();
                WSData.Clear();
                SPTData.Clear();
                FlashDataLTP.Clear();

                for (int s = 0; s < spl.Length; s++)
                {
                    string[] newar = spl[s].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string type = "";

                    for (int i = 0; i < newar.Length; i++)
                    {
                        float initp = 0;
                        float stopl = 0;
                        float tgt = 0;
                        string[] items = newar[i].Split(',');

                        // A one-field line sets the current type and, having fewer than two
                        // fields, is then skipped as a record.
                        if (items.Length == 1)
                        {
                            type = items[0].Trim();
                        }
                        if (items.Length < 2) continue;
                        // Record lines before any type line are ignored.
                        if (type == "") continue;
                        // Field 1 is the scrip name and field 2 the series for the token lookup;
                        // the token is found before the type checks and reused for the price map
                        // below.
                        int t = Symbols.Symbols.Token(ExchTyp.EQ, items[1].Trim(), items[2].Trim());
                        if (type == "5DPP")
                        {
                            // Serial numbers run 1, 2, 3 in file order, one more than the rows
                            // already in the list; a short line skipped below adds no row, so it
                            // uses up no number.
                            int count = FdPPData.Count + 1;
                            // 5DPP lines need eight fields: 0 a time value converted by
                            // LoginManager.GetTime and shown as dd/MMM/yyyy, 1 scrip, 3
                            // Long/Short, 4 initiated price, 5 stop loss, 6 target, 7 trading
                            // days. Unparsable numbers become 0.
                            if (items.Length < 8) continue;
                            string milliSec = LoginManager.GetTime(items[0].Trim()).ToString("dd/MMM/yyyy");

                            float.TryParse(items[4].Trim(), out initp);
                            float.TryParse(items[5].Trim(), out stopl);
                            float.TryParse(items[6].Trim(), out tgt);

                            FdPPData.Add(new AdvisoryClData(t, count.ToString(), items[1].Trim(), items[3].Trim(), milliSec, initp, stopl, tgt, items[7].Trim()));
                        }
                        if (type == "AP")
                        {
                            int count = APData.Count + 1;
                            // AP lines need six fields; field 5 is the target and there is no stop
                            // loss.
                            if (items.Length < 6) continue;
                            string milliSec = LoginManager.GetTime(items[0].Trim()).ToString("dd/MMM/yyyy");
                            float.TryParse(items[4].Trim(), out initp);
                            float.TryParse(items[5].Trim(), out tgt);
                            APData.Add(new AdvisoryClData(t, count.ToString(), items[1].Trim(), items[3].Trim(), milliSec, initp, tgt));
                        }
                        if (type == "WS")
                        {
                            int count = WSData.Count + 1;
                            // WS lines need five fields; the target is not read from the file but
                            // set 4% above the initiated price, rounded by formatting with N2 and
                            // parsing back, so 250 gives 260.00.
                            if (items.Length < 5) continue;
                            string milliSec = LoginManager.GetTime(items[0].Trim()).ToString("dd/MMM/yyyy");
                            float.TryParse(items[4].Trim(), out initp);
                            float.TryParse((initp * 1.04).ToString("N2"), out tgt);
                            WSData.Add(new AdvisoryClData(t, count.ToString(), items[1].Trim(), items[3].Trim(), milliSec, initp, tgt));
                        }
                        if (type == "SPT")
                        {
                            int count = SPTData.Count + 1;
                            // SPT lines follow the WS layout, five fields with the same derived 4%
                            // target.
                            if (items.Length < 5) continue;
                            string milliSec = LoginManager.GetTime(items[0].Trim()).ToString("dd/MMM/yyyy");
                            float.TryParse(items[4].Trim(), out initp);
                            float.TryParse((initp * 1.04).ToString("N2"), out tgt);
                            SPTData.Add(new AdvisoryClData(t, count.ToString(), items[1].Trim(), items[3].Trim(), milliSec, initp, tgt));
                        }

                        // Seeds the previous-price map once per token with the current live price
                        // so the first repaint after a reload does not flash; lines skipped by a
                        // length check above never reach here.
                        if (!FlashDataLTP.ContainsKey(t))
                        {
                            float sx;
                            float.TryParse(Data.Symbol.Value(t, "SYMBOL_TPRICE"), out sx);
                            FlashDataLTP.Add(t, sx);
                        }
                    }
                }

                // Reapplies the 15-minute reload interval after each processed file.
                updateTimer.Interval = 60000 * updateFreq;

                // FileProcess normally runs on the UI thread from RunWorkerCompleted, but the grid
                // refresh is marshalled when it does not.
                if(InvokeRequired)
                {
                    Invoke(new Forms.MethodInvoker(() =>
                    {
                        TableInvalidate();
                    }));
                }
                else
                {
                    TableInvalidate();
                }
            }
            catch(Exception e)
            {
                Logs.Write(e, "Advisory Calls");
            }
        }

        /// <summary>
        /// Handler for the global UpdateSymbol event, which may arrive on any thread; redraws the
        /// visible grid on the UI thread so live prices and tick colours repaint.
        /// </summary>
        private void UpdateSymbol(object obj)
        {
            if (InvokeRequired)
            {
                Invoke(new Forms.MethodInvoker(() =>
                {
                    TableInvalidate();
                }));
                return;
            }
            TableInvalidate();
        }

        /// <summary>
        /// Refreshes only the grid on the selected tab: for each row it stores a value derived from
        /// the live price in GRetPer, then sets RowCount to the list size and invalidates so
        /// PaintCell runs again. Hidden grids catch up when their tab is selected.
        /// </summary>
        private void TableInvalidate()
        {
            if (tabCtrlTS.SelectedIndex == 0 && tbl5DPP != null && FdPPData != null)
            {
                foreach (AdvisoryClData au in FdPPData)
                {
                    float sx;
                    float.TryParse(Data.Symbol.Value(au.Token, "SYMBOL_TPRICE"), out sx);
                    au.GRetPer = sx / (au.InitPrice - 1);
                }
                tbl5DPP.RowCount = FdPPData.Count;
                tbl5DPP.InvalidateTable();
            }
            if (tabCtrlTS.SelectedIndex == 1 && tblAP != null && APData != null)
            {
                foreach (AdvisoryClData au in APData)
                {
                    float sx;
                    float.TryParse(Data.Symbol.Value(au.Token, "SYMBOL_TPRICE"), out sx);
                    au.GRetPer = sx / (au.InitPrice - 1);
                }
                tblAP.RowCount = APData.Count;
                tblAP.InvalidateTable();
            }
            if (tabCtrlTS.SelectedIndex == 2 && tblWS != null && WSData != null)
            {
                foreach (AdvisoryClData au in WSData)
                {
                    float sx;
                    float.TryParse(Data.Symbol.Value(au.Token, "SYMBOL_TPRICE"), out sx);
                    au.GRetPer = sx / (au.InitPrice - 1);
                    // WS and SPT also reset Target to InitPrice * 1.04 on every refresh, here
                    // without the two-decimal rounding FileProcess applies; 250.5 gives about
                    // 260.52.
                    au.Target = float.Parse((au.InitPrice * 1.04).ToString());
                }
                tblWS.RowCount = WSData.Count;
                tblWS.InvalidateTable();
            }
            if (tabCtrlTS.SelectedIndex == 3 && tblSPT != null && SPTData != null)
            {
                foreach (AdvisoryClData au in SPTData)
                {
                    float sx;
                    float.TryParse(Data.Symbol.Value(au.Token, "SYMBOL_TPRICE"), out sx);
                    au.GRetPer = sx / (au.InitPrice - 1);
                    au.Target = float.Parse((au.InitPrice * 1.04).ToString());
                }
                tblSPT.RowCount = SPTData.Count;
                tblSPT.InvalidateTable();
            }
        }

        /// <summary>
        /// Switching tabs refreshes the newly shown grid, whose row count may be stale because
        /// TableInvalidate skips hidden tabs.
        /// </summary>
        private void tabCtrlTS_SelectedIndexChanged(object sender, EventArgs e)
        {
            TableInvalidate();
        }
    }
}
