/*
 * Shows gross delivery history from a data server in a grid, either market-wide for stocks whose
 * delivery % falls inside a band, over at most one week, or for a single symbol. OnLoad runs
 * Loadcmb, which picks the market and so sets mid, and then Fillvalues, which sets the date range
 * and the starting mode. The Go button checks the inputs and starts a BackgroundWorker that
 * downloads tab-separated lines and parses them into gddldata and gddtok under a lock. When the
 * worker finishes, the grid is rebuilt for the current mode and Gdtbl_PaintCell reads each cell
 * from those shared collections under the same lock.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Core;
using static Core.WorkSpace;
using Core.Table;
using Controls;
using Images;

namespace Prog

{
    /// <summary>
    /// Derives from WndFrame, which supplies TableContainer, ToolBarContainer and ToolBarVisible
    /// used below.
    /// </summary>
    public class Grosshistory : WndFrame
    {
        /// <summary>
        /// Runs LoadSymInfo off the UI thread. Results come back through the shared fields rather
        /// than through e.Result.
        /// </summary>
        private readonly BackgroundWorker bw;
        /// <summary>
        /// Keys are line indexes in the server response, so they skip numbers wherever a line was
        /// rejected. Only LoadSymInfo writes it, and both the writer and Gdtbl_PaintCell lock on
        /// this object.
        /// </summary>
        private readonly Dictionary<int, GrossDlyData> gddldata;
        private readonly List<int> gddtok;
        /// <summary>
        /// Replaced with a new table every time TableCreation or TableCreation1 runs.
        /// </summary>
        private Core.Table.Table Gddtbl;
        /// <summary>
        /// fr and to are the delivery % bounds sent as fp and tp. mid is the market ID from
        /// cbMarket, and token is set by the last symbol-mode load. symtoken is the symbol shown in
        /// txtsymbol and comes from the constructor or the picker dialog.
        /// </summary>
        private int fr, to, mid, token, symtoken;
        private TableManager tm;
       
        private ToolStripStatusLabel tslblProgress;

        private IContainer components;
        private CTableLayoutPanel tableLayoutPanel1;
        private DateTimePicker dateTimePicker1;
        private DateTimePicker dateTimePicker2;
        private CLabel label1;
        private CLabel label2;
        private CPanel panel2;
        private Button button1;
        private Button button2;
        private CFlowLayoutPanel flowLayoutPanel1;
        private CLabel label3;
        private TextBox txtfrom;
        private CLabel label4;
        private TextBox txtto;
        private ComboBox cbMarket;
        private TextBox txtsymbol;
        private ErrorProvider errorProvider1;
        private CCheckBox chksym;
        private CTableLayoutPanel tableLayoutPanel2;
        private StatusStrip img;
        private CPanel pnlChart;
                
        /// <summary>
        /// Column set for the market-wide grid. Its string IDs must match the cases in
        /// Gdtbl_PaintCell, and an unmatched ID paints blank.
        /// </summary>
        private Core.Table.TableColumn[] col = {
new Core.Table.TableColumn("DATE", 80, 0, true, true),
new Core.Table.TableColumn("COMPANYNAME", 190, 1, true, false),
new Core.Table.TableColumn("TOTALTRADEDQTY", 80, 2, true, true),
new Core.Table.TableColumn("GDD", 80, 3, true, true),
new Core.Table.TableColumn("GDDPER", 65, 4, true, true),
new Core.Table.TableColumn("OPENINT", 80, 5, true, true)
        };

        /// <summary>
        /// Same column definitions as col, kept as a separate array for the symbol grid.
        /// </summary>
        private Core.Table.TableColumn[] col1 = {
new Core.Table.TableColumn("DATE", 80, 0, true, true),
new Core.Table.TableColumn("COMPANYNAME", 190, 1, true, false),
new Core.Table.TableColumn("TOTALTRADEDQTY", 80, 2, true, true),
new Core.Table.TableColumn("GDD", 80, 3, true, true),
new Core.Table.TableColumn("GDDPER", 65, 4, true, true),
new Core.Table.TableColumn("OPENINT", 80, 5, true, true)
        };
        /// <summary>
        /// Keys are symbol texts and values are tokens. LoadSymInfo looks keys up with the text
        /// upper-cased.
        /// </summary>
        private static Dictionary<string, int> AllSymList = new Dictionary<string, int>();
        /// <summary>
        /// One displayed row. Date is already formatted as dd-MM-yyyy text.
        /// </summary>
        public class GrossDlyData
        {
            public string Date;
            public double Gdd;
            public float Gddper;
            public string name;
            public long Vol;
            public double Totoi;
            /// <summary>
            /// The parameter order differs from the field order: the second argument goes to Gdd
            /// and the third to Vol.
            /// </summary>
            public GrossDlyData(string d, double g, long v, float per, string nam, double oi)
            {
                Date = d ;
                Gdd= g;
                Vol = v;
                Gddper = per;
                name = nam;
                Totoi = oi;
            }
        }
        private readonly bool isDetWorkspace;

        /// <summary>
        /// Row context menu. The double-click and selection handlers pass tokens to it.
        /// </summary>
        private readonly SymCMenu cMenuSym = new SymCMenu();

        /// <summary>
        /// symtoken keeps its default of 0 here, and Loadcmb and SetSymText still pass it to the
        /// Symbols lookups.
        /// </summary>
        public Grosshistory()
        {
            // Must run first, because TableCreation, AutoFillSymbols and Imageload use the
            // controls it creates.
            InitializeComponent();
            gddldata = new Dictionary<int, GrossDlyData>();
            gddtok = new List<int>();
            isDetWorkspace = true;
            TableCreation();
            AutoFillSymbols();
            Imageload();
            img.Visible = false;
            ToolBarVisible = false;
            bw = new BackgroundWorker();
            bw.RunWorkerCompleted += bw_RunWorkerCompleted;
            bw.DoWork += bw_DoWork;
        }

        /// <summary>
        /// t preselects a symbol and picks the market shown in cbMarket.
        /// </summary>
        public Grosshistory(int t)
        {
            InitializeComponent();
            gddldata = new Dictionary<int, GrossDlyData>();
            gddtok = new List<int>();
            isDetWorkspace = true;
            // Only stored here. It is first read in OnLoad, through Loadcmb and SetSymText.
            symtoken = t;
            TableCreation();
            AutoFillSymbols();
            Imageload();
            img.Visible = false;
            ToolBarVisible = false;
            bw = new BackgroundWorker();
            bw.RunWorkerCompleted += bw_RunWorkerCompleted;
            bw.DoWork += bw_DoWork;
        }
        /// <summary>
        /// Builds the "Downloading..." label. The strip holding it is shown while a load runs.
        /// </summary>
        private void Imageload()
        {
         
            // The label goes into img, which stays hidden until button2_Click shows it.
            var sImg = Images.Images.Get("DOWNLOADING");
            tslblProgress = new ToolStripStatusLabel("Downloading...", sImg)
            {
                ImageScaling = ToolStripItemImageScaling.SizeToFit,
                Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Bold),
                ForeColor = System.Drawing.Color.Blue,
                TextImageRelation = TextImageRelation.ImageBeforeText,
                Alignment = ToolStripItemAlignment.Left,
                Width = 70
            };
            img.Items.Add(tslblProgress);
        }

        /// <summary>
        /// The grid is rebuilt on every load so that its layout and handlers match the current
        /// mode. RowCount must then be set from gddldata, or the new grid shows no rows.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!chksym.Checked)
            {
                TableCreation();
            }
            else
            {
                TableCreation1();
            }           
            img.Visible = false;
            Gddtbl.RowCount = gddldata.Count;
            Gddtbl.InvalidateTable();
        }

        private void AutoFillSymbols()
        {
            try
            {
                // AllSymList is static, so every instance shares the list set here. If this fails,
                // the error is logged and autocomplete stays empty.
                AllSymList = Symbols.Symbols.ScripTokenList;

                // Copies the keys into an array because AutoCompleteStringCollection.AddRange
                // takes a string array.
                var arrayList = new string[AllSymList.Count];
                int i = 0;
                foreach (string scriptName in AllSymList.Keys)
                {
                    arrayList[i] = scriptName;
                    i++;
                }

                txtsymbol.AutoCompleteCustomSource.AddRange(arrayList);
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }

        }
        private void txtSymbol_GotFocus(object sender, EventArgs e)
        {
            txtsymbol.SelectAll();
        }
       
        /// <summary>
        /// Runs on a worker thread, and bw_RunWorkerCompleted runs after it returns, including when
        /// it returns early with no new data.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            LoadSymInfo();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            txtsymbol.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtsymbol.AutoCompleteSource = AutoCompleteSource.CustomSource;
            // Loadcmb must run before Fillvalues, because Fillvalues asks the server for the last
            // trading date of mid, and mid is set through the market selection.
            Loadcmb();
            Fillvalues();
        }

        /// <summary>
        /// Markets are added in broker index order, so item i corresponds to UC.GetBrokerMktID(i).
        /// cbMarket_SelectedIndexChanged depends on that match.
        /// </summary>
        private void Loadcmb()
        {
            cbMarket.Items.Clear();
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                cbMarket.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            }
            if (cbMarket != null && cbMarket.Items.Count > 0)
            {
                // The default exchange index is applied only when it falls inside the list.
                if (cbMarket.Items.Count > LoginManager.SetDefaultExchangeID)
                {
                    cbMarket.SelectedIndex = LoginManager.SetDefaultExchangeID;
                }
                // The market of symtoken overrides the default exchange chosen just above. Setting
                // SelectedIndex raises cbMarket_SelectedIndexChanged, which sets mid.
                var mktName = Symbols.Symbols.MarketName(symtoken);
                var mktIndex = cbMarket.Items.IndexOf(mktName);
                if (mktIndex >= 0)
                {
                    cbMarket.SelectedIndex = mktIndex;
                }
                // The default band of 10 to 100 is written and parsed straight into fr and to.
                // When there are no markets this block is skipped, so fr and to stay 0.
                txtfrom.Text = "10";
                txtto.Text = "100";
                int.TryParse(txtfrom.Text, out fr);
                int.TryParse(txtto.Text, out to);
            }
        }
        /// <summary>
        /// The last trading date is kept in ltddate, so chksym_CheckedChanged can reset the pickers
        /// from it later.
        /// </summary>
        private void Fillvalues()
        {
            ltddate = LoginManager.GetLTDateFromServer(mid);
            // The end date cannot go past the server's last trading date.
            dateTimePicker2.MaxDate = ltddate;
            dateTimePicker2.Value = ltddate;
            dateTimePicker1.Value = ltddate.AddMonths(-1);
            // isDetWorkspace is always true in both constructors, so the window opens in symbol
            // mode with a one-month range.
            chksym.Checked = txtsymbol.Enabled = button1.Enabled = isDetWorkspace;
            pnlChart.Enabled = chksym.Checked;

            if (isDetWorkspace)
            {
                SetSymText();
            }
        }

        /// <summary>
        /// Runs on the worker thread from bw_DoWork and fills gddldata and gddtok for
        /// bw_RunWorkerCompleted to show. Rows stay as they were when the symbol is unknown or the
        /// download fails or comes back empty, because both of those cases return before the clear.
        /// </summary>
        private void LoadSymInfo()
        {
            string path;
            string symName = "";
            // In market mode the URL carries the date range as yyyyMMdd and the band as fp and tp,
            // with no ticker.
            if (!(chksym.Checked))
            {
                path = "https://" + LoginManager.DataServerIP + "/dataservice/imservice.aspx?cmd=gd&m=1&frm=" + dateTimePicker1.Value.ToString("yyyyMMdd") + "&to=" + dateTimePicker2.Value.ToString("yyyyMMdd") + "&&fp=" + fr + "&tp=" + to;
            }
            else
            {
                // The text must match an AllSymList key after upper-casing. Otherwise the method
                // returns with token and the rows unchanged.
                if (!(AllSymList.ContainsKey(txtsymbol.Text.ToUpper())))
                {
                    return;
                }
                // The field token is set here and is later read by OnImageClick1 and by the
                // symbol-grid handlers.
                token = AllSymList[txtsymbol.Text.ToUpper()];

                var ticker = Symbols.Symbols.Ticker(token);
                symName = Symbols.Symbols.Name(token);
                // An '&' left in the ticker would split the query string, so it is replaced with
                // '^' before the ticker goes into the URL.
                var nsname = ticker.Replace('&', '^');

                path = "https://" + LoginManager.DataServerIP + "/dataservice/imservice.aspx?cmd=gd&m=1&frm=" + dateTimePicker1.Value.ToString("yyyyMMdd") + "&to=" + dateTimePicker2.Value.ToString("yyyyMMdd") + "&&fp=" + fr + "&tp=" + to + "&t=" + nsname;
            }

            var downstring = new CWC();
            string wdata;
            try
            {
                // Any exception from the download turns into an empty string and is then handled
                // like an empty reply.
                wdata = downstring.DownloadString(path);
            }
            catch
            {
                wdata = "";
            }
            if (wdata == "")
            {
                return;
            }
            // Held for the whole clear-and-refill, so a paint never sees a half-built set of rows.
            lock (gddldata)
            {
            gddldata.Clear();
            gddtok.Clear();
            // Blank lines and a trailing line break are dropped. A line needs at least 5
            // tab-separated fields, and a market-wide line needs 6.
            // The server sends the delivered quantity before the traded one, as GrossDlyData
            // reads it: Vol here holds the delivery and Gdd the traded quantity.
            var bDetail = wdata.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
         
             for (int i = 0; i < bDetail.Length; i++)
            {
                var sData = bDetail[i].Split('\t');
                if (sData.Length >= 5)
                {
                    // Every accepted line's first field goes through LoginManager.GetTime and is
                    // stored as dd-MM-yyyy text.
                    var Date = LoginManager.GetTime(sData[0].Trim()).ToString("dd-MM-yyyy");
                    if (!(chksym.Checked))
                    {
                        
                        // In market mode, lines with exactly 5 fields pass the outer check but are
                        // skipped here.
                        if (sData.Length >= 6)
                        {
                              double Vol;
                            double.TryParse(sData[2].Trim(), out Vol);
                            long Gdd;
                            long.TryParse(sData[3].Trim(), out Gdd);
                            // This local token hides the field of the same name, so a market-wide
                            // load leaves the field token unchanged.
                            var token = Symbols.Symbols.Token(mid, sData[1], "EQ");
                            var NS = Symbols.Symbols.Name(token);
                            // A token of 0 means the server's symbol is not in the local list for
                            // this market, so the raw name from the server is shown instead.
                            if (token == 0)
                            {
                                NS = sData[1];
                            }
                            float Gddper;
                            // A failed TryParse leaves 0, so a malformed number still yields a row
                            // showing 0.
                            float.TryParse(sData[4], out Gddper);
                            double Totoi;
                            double.TryParse(sData[5].Trim(), out Totoi);
                            // Key i is unique, because both collections were cleared above and i
                            // only increases.
                            gddtok.Add(i);
                            gddldata.Add(i, new GrossDlyData(Date, Vol, Gdd, Gddper, NS,Totoi));
                        }
                        
                    }
                    else
                    {
                        // A symbol line has no name field, so every field sits one place to the
                        // left of the market-wide layout. The name comes from the looked-up token.
                        double Vol;
                        // For example, the fields date, 1000, 500, 50.00, 0 give Gdd 1000, Vol
                        // 500, Gddper 50 and Totoi 0.
                        double.TryParse(sData[1].Trim(), out Vol);
                        long Gdd;
                        long.TryParse(sData[2].Trim(), out Gdd);
                        float Gddper;
                        float.TryParse(sData[3], out Gddper);
                        double Totoi;
                        double.TryParse(sData[4].Trim(), out Totoi);
                        gddtok.Add(i);
                        gddldata.Add(i, new GrossDlyData(Date, Vol, Gdd, Gddper, symName, Totoi));
                    }
                }
            }
            }
        }
        /// <summary>
        /// Market-wide grid, plus the chart button placed in pnlChart.
        /// </summary>
        private void TableCreation()
        {
            panel2.Controls.Clear();
            // The manager is looked up by this type's name here, while TableCreation1 uses the
            // parameterless TableManagers.Get.
            tm = TableManagers.Get(GetType().Name);
            Gddtbl = new Core.Table.Table(tm, col);
            var tools = new ToolStrip();
            var graphLblBtn = new ToolStripButton(Images.Images.Get("CHARTBAR")) { ToolTipText = "Chart" };
            graphLblBtn.Click += OnImageClick1;
            graphLblBtn.Margin = new Padding(0, 0, 0, 0);
            tools.Items.Add(graphLblBtn);
            tools.BackColor = System.Drawing.Color.Transparent;
            tools.GripStyle = ToolStripGripStyle.Hidden;
            tools.Cursor = Cursors.Hand;
            tools.Renderer = new ToolStripOverride();
            graphLblBtn.Anchor = AnchorStyles.Right;
            // The chart button goes into pnlChart, whose Enabled state follows the symbol
            // checkbox.
            pnlChart.Controls.Add(tools);
            Gddtbl.PaintCell += Gdtbl_PaintCell;
            txtsymbol.Click += txtSymbol_GotFocus;
            Gddtbl.DoubleClick += Gdtbl_DoubleClick;   
            Gddtbl.RowSelectionChanged += Gddtbl_RowSelectionChanged;
            // Both grid builders attach the same row context menu.
            Gddtbl.ContextMenuStripRow = cMenuSym.MkMenu(true);
            panel2.Controls.Add(Gddtbl.Grid);
        }
        /// <summary>
        /// Symbol grid; its double-click and selection handlers use the single query token.
        /// </summary>
        private void TableCreation1()
        {
            panel2.Controls.Clear();
            // This grid has no chart button. The button added by TableCreation stays in pnlChart.
            tm = TableManagers.Get();
            Gddtbl = new Core.Table.Table(tm, col1);
            Gddtbl.PaintCell += Gdtbl_PaintCell;
            txtsymbol.Click += txtSymbol_GotFocus;
            Gddtbl.DoubleClick += Gdtbl1_DoubleClick;
            Gddtbl.RowSelectionChanged += Gddtbl1_RowSelectionChanged;
            Gddtbl.ContextMenuStripRow = cMenuSym.MkMenu(true);
            panel2.Controls.Add(Gddtbl.Grid);
        }
        /// <summary>
        /// The dictionary object itself is passed, along with the field token, which is 0 until a
        /// symbol-mode load has succeeded.
        /// </summary>
        private void OnImageClick1(object sender, EventArgs e)
        {
            // The chart gets mid, the token of the last symbol query, and the loaded rows. Its
            // button is enabled only in symbol mode.
            Manager.Create("FrmGDDHisChart", new object[] { mid, token, gddldata }, WindowsBound.Get("FrmGDDHisChart"));
        }

        private void Gdtbl_DoubleClick(int rowIndex)
        {
            // Ignores clicks on headers or past the loaded rows, and clicks while no data is
            // loaded.
            if (rowIndex < 0 || gddtok == null || gddtok.Count <= 0 || rowIndex >= gddtok.Count)
            {
                return;
            }
            // In market mode each row can be a different stock, so the token is looked up from the
            // row's name, in market mid with series "EQ".
            var tok = Symbols.Symbols.Token(mid, gddldata[gddtok[rowIndex]].name, "EQ");
            // A name not found in this market gives whatever token Symbols.Token returns for it,
            // which is passed on unchanged.
            cMenuSym.DoubleClickEvent(tok);
        }

        private void Gdtbl1_DoubleClick(int rowIndex)
        {
            // Same row guard as Gdtbl_DoubleClick, although this handler does not use the row's
            // data.
            if (rowIndex < 0 || gddtok == null || gddtok.Count <= 0 || rowIndex >= gddtok.Count)
            {
                return;
            } 
            // In symbol mode every row belongs to one symbol, so the token of the last symbol
            // query is used.
            cMenuSym.DoubleClickEvent(token);
            
        }
        /// <summary>
        /// Updates both the menu's and the grid's selected token, so context-menu actions target
        /// the stock in that row.
        /// </summary>
        private void Gddtbl_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || gddtok == null || gddtok.Count <= 0 || rowIndex >= gddtok.Count)
            {
                return;
            }
            var tok = Symbols.Symbols.Token(mid, gddldata[gddtok[rowIndex]].name, "EQ");
            // A name with no token in this market leaves the previous selection in place.
            if (tok <= 0)
            {
                return;
            }
            cMenuSym.selectedToken = tok;
            Gddtbl.selectedToken = tok;
        }
        /// <summary>
        /// Only the menu's selected token is updated here. The grid's selectedToken is left
        /// unchanged.
        /// </summary>
        private void Gddtbl1_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || gddtok == null || gddtok.Count <= 0 || rowIndex >= gddtok.Count)
            {
                return;
            }
            // A token of 0 means no symbol-mode load has succeeded, so there is nothing to select.
            if(token <=0)
            {
                return;
            }
            cMenuSym.selectedToken = token;
        }
        /// <summary>
        /// Shared by both grids. It maps each row through gddtok to a gddldata entry and formats
        /// the cell by column ID.
        /// </summary>
        private void Gdtbl_PaintCell(PaintCellArgs e)
        {
            // Rows past the loaded data are left unpainted.
            lock (gddldata)
            {
            if (gddtok == null || gddtok.Count <= 0 || e.Row >= gddtok.Count)
            {
                return;
            }
            string cellValue = "";
            int index = gddtok[e.Row];
            switch (e.ID)
            {
                case "DATE":
                    cellValue = gddldata[index].Date;
                    break;
                case "TOTALTRADEDQTY":
                    // N0 adds group separators and no decimals. For example, 123456 shows as
                    // 123,456 in a culture that uses commas.
                    cellValue = gddldata[index].Vol.ToString("N0");
                    break;
                case "GDD":
                    cellValue = gddldata[index].Gdd.ToString("N0");
                    break;
                case "GDDPER":
                    // N2 rounds to two decimals before the sign is added. For example, 45.678
                    // shows as 45.68%.
                    cellValue = gddldata[index].Gddper.ToString("N2") +"%";
                    break;
                case "COMPANYNAME":
                    cellValue = gddldata[index].name;
                    break;
                case "OPENINT":
                    cellValue = gddldata[index].Totoi.ToString("N0");
                    break;

            }
            e.CellValue = cellValue;
            }
        }
        private void button1_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog or getting a token of 0 or less leaves symtoken and the text
            // unchanged. A new pick only updates the text and does not start a load.
            var dlg = SDlg.SymbolsSelectionDialog.Instance(true);
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            symtoken = dlg.Token;
            if (symtoken <= 0)
            {
                return;
            }
            SetSymText();
        }
        /// <summary>
        /// Sets the text as Name.Series-Market. For series "XX" the parts come from UnderLyingToken
        /// instead. LoadSymInfo finds the token only when this text, upper-cased, is a key of
        /// AllSymList.
        /// </summary>
        private void SetSymText()
        {
            // For example, a name of ABC with series EQ in market M1 gives ABC.EQ-M1.
            var ser = Symbols.Symbols.Series(symtoken);
            if (ser != "XX")
            {
                txtsymbol.Text = Symbols.Symbols.Name(symtoken) + "." + ser + "-" + Symbols.Symbols.MarketName(symtoken);
            }
            else
            {
                int t;
                // A failed parse of the underlying token leaves t at 0, and that 0 is still passed
                // to the lookups.
                int.TryParse(Symbols.Symbols.UnderLyingToken(symtoken), out t);
                txtsymbol.Text = Symbols.Symbols.Name(t) + "." + Symbols.Symbols.Series(t) + "-" + Symbols.Symbols.MarketName(t);
            }
        }
        private void cbMarket_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sets mid from the matching broker index, which LoadSymInfo and the market-grid
            // handlers read.
            mid = UC.GetBrokerMktID(cbMarket.SelectedIndex);
        }
        private void button2_Click(object sender, EventArgs e)
        {
            errorProvider1.Clear();
            // Days counts whole days between the pickers. In market mode, 1st to 7th gives 6 and
            // is allowed, while 1st to 8th gives 7 and is refused.
            var d = dateTimePicker2.Value - dateTimePicker1.Value;
            var c = d.Days;            
            // A failed parse leaves 0, so a blank or non-numeric field passes the checks below as
            // 0. The two values must end up non-negative with fr strictly below to, for example 10
            // and 100.
            int.TryParse(txtfrom.Text, out fr);
            int.TryParse(txtto.Text, out to);
            if (!(chksym.Checked))
            {
                if (c > 6)
                {
                    ConfirmBox.Show("Maximum Date range permissible is one week");
                    return;
                }
            }
            if (fr <= -1)
            {
                errorProvider1.SetError(txtfrom, "Enter correct values");
                return;
            }
            if (to <= -1)
            {
                errorProvider1.SetError(txtto, "Enter correct values");
                return;
            }
            if (fr >= to)
            {
                errorProvider1.SetError(txtfrom, "Enter correct values");
                errorProvider1.SetError(txtto, "Enter correct values");
                return;
            }
            // Only an empty symbol is refused here. Text that is not in AllSymList passes, and
            // LoadSymInfo then returns without loading.
            if (chksym.Checked && txtsymbol.Text == "")
            {
                errorProvider1.SetError(txtsymbol, "Select Symbol");
                return;
            }
            // The strip is shown before the worker starts and is hidden in bw_RunWorkerCompleted.
            img.Visible = true;
            // When a load is already running, nothing new starts. The progress strip stays up
            // until that load completes.
            if (!bw.IsBusy)
            {
                bw.RunWorkerAsync();
            }
        }
        private DateTime ltddate;

        /// <summary>
        /// Symbol mode disables cbMarket, so mid keeps the market chosen before the switch.
        /// </summary>
        private void chksym_CheckedChanged(object sender, EventArgs e)
        {
            if (chksym.Checked)
            {
                // Symbol mode resets the range to one month ending at the last trading date.
                txtsymbol.Enabled = true;
                button1.Enabled = true;
                cbMarket.Enabled = false;
                pnlChart.Enabled = true;
                dateTimePicker2.Value = ltddate;
                dateTimePicker1.Value = ltddate.AddMonths(-1);

            }
            else
            {
                txtsymbol.Enabled = false;
                button1.Enabled = false;            
                cbMarket.Enabled = true;
                pnlChart.Enabled = false;
                // Market mode starts on a single day, the day before the last trading date, which
                // keeps it inside the one-week limit.
                dateTimePicker2.Value = ltddate.AddDays(-1);
                dateTimePicker1.Value = ltddate.AddDays(-1);
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns errorProvider1, and then lets the base class
        /// dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out two grid rows of inputs above the results panel and the progress strip. It
        /// wires Go to button2_Click, the picker to button1_Click, and handlers for the checkbox
        /// and the market list.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tableLayoutPanel1 = new CTableLayoutPanel();
            pnlChart = new CPanel();
            flowLayoutPanel1 = new CFlowLayoutPanel();
            label3 = new CLabel();
            txtfrom = new TextBox();
            label4 = new CLabel();
            txtto = new TextBox();
            button2 = new Button();
            button1 = new Button();
            txtsymbol = new TextBox();
            chksym = new CCheckBox();
            dateTimePicker2 = new DateTimePicker();
            dateTimePicker1 = new DateTimePicker();
            label1 = new CLabel();
            cbMarket = new ComboBox();
            label2 = new CLabel();
            panel2 = new CPanel();
            errorProvider1 = new ErrorProvider(components);
            tableLayoutPanel2 = new CTableLayoutPanel();
            img = new StatusStrip();
            TableContainer.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)errorProvider1).BeginInit();
            tableLayoutPanel2.SuspendLayout();
            SuspendLayout();
            // 
            // ToolBarContainer
            // 
            ToolBarContainer.Size = new System.Drawing.Size(700, 28);
            // 
            // TableContainer
            // 
            TableContainer.Controls.Add(tableLayoutPanel2);
            TableContainer.Controls.Add(tableLayoutPanel1);
            TableContainer.Location = new System.Drawing.Point(0, 28);
            TableContainer.Size = new System.Drawing.Size(700, 347);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 9;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 61F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 37F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 94F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 37F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 97F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 83F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 146F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 38F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 103F));
            tableLayoutPanel1.Controls.Add(pnlChart, 7, 1);
            tableLayoutPanel1.Controls.Add(flowLayoutPanel1, 0, 1);
            tableLayoutPanel1.Controls.Add(button2, 3, 1);
            tableLayoutPanel1.Controls.Add(button1, 7, 0);
            tableLayoutPanel1.Controls.Add(txtsymbol, 6, 0);
            tableLayoutPanel1.Controls.Add(chksym, 5, 0);
            tableLayoutPanel1.Controls.Add(dateTimePicker2, 4, 0);
            tableLayoutPanel1.Controls.Add(dateTimePicker1, 2, 0);
            tableLayoutPanel1.Controls.Add(label1, 1, 0);
            tableLayoutPanel1.Controls.Add(cbMarket, 0, 0);
            tableLayoutPanel1.Controls.Add(label2, 3, 0);
            tableLayoutPanel1.Dock = DockStyle.Top;
            tableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel1.Size = new System.Drawing.Size(696, 52);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // pnlChart
            // 
            pnlChart.Dock = DockStyle.Right;
            pnlChart.Location = new System.Drawing.Point(565, 27);
            pnlChart.Name = "pnlChart";
            pnlChart.Size = new System.Drawing.Size(25, 22);
            pnlChart.TabIndex = 20;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Anchor = AnchorStyles.Left;
            tableLayoutPanel1.SetColumnSpan(flowLayoutPanel1, 3);
            flowLayoutPanel1.Controls.Add(label3);
            flowLayoutPanel1.Controls.Add(txtfrom);
            flowLayoutPanel1.Controls.Add(label4);
            flowLayoutPanel1.Controls.Add(txtto);
            flowLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            flowLayoutPanel1.Location = new System.Drawing.Point(0, 26);
            flowLayoutPanel1.Margin = new Padding(0);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(192, 23);
            flowLayoutPanel1.TabIndex = 9;
            // 
            // label3
            // 
            label3.Anchor = AnchorStyles.Left;
            label3.AutoSize = true;
            label3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            label3.Location = new System.Drawing.Point(1, 3);
            label3.Margin = new Padding(1, 0, 0, 2);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(101, 14);
            label3.TabIndex = 0;
            label3.Text = "Gross Delivery % >";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtfrom
            // 
            txtfrom.Anchor = AnchorStyles.Right;
            txtfrom.Location = new System.Drawing.Point(103, 1);
            txtfrom.Margin = new Padding(1, 1, 0, 2);
            txtfrom.Name = "txtfrom";
            txtfrom.Size = new System.Drawing.Size(30, 20);
            txtfrom.TabIndex = 1;
            txtfrom.Text = " ";
            // 
            // label4
            // 
            label4.Anchor = AnchorStyles.Left;
            label4.AutoSize = true;
            label4.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            label4.Location = new System.Drawing.Point(134, 3);
            label4.Margin = new Padding(1, 0, 0, 2);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(13, 14);
            label4.TabIndex = 2;
            label4.Text = "<";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtto
            // 
            txtto.Anchor = AnchorStyles.Right;
            txtto.Location = new System.Drawing.Point(148, 1);
            txtto.Margin = new Padding(1, 1, 0, 2);
            txtto.Name = "txtto";
            txtto.Size = new System.Drawing.Size(30, 20);
            txtto.TabIndex = 3;
            // 
            // button2
            // 
            button2.Anchor = AnchorStyles.Left;
            button2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            button2.Location = new System.Drawing.Point(195, 26);
            button2.Margin = new Padding(3, 0, 0, 0);
            button2.Name = "button2";
            button2.Size = new System.Drawing.Size(32, 23);
            button2.TabIndex = 8;
            button2.Text = "Go";
            button2.UseVisualStyleBackColor = true;
            button2.Click += button2_Click;
            // 
            // button1
            // 
            button1.Anchor = AnchorStyles.Left;
            button1.Location = new System.Drawing.Point(558, 0);
            button1.Margin = new Padding(3, 0, 0, 0);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(33, 23);
            button1.TabIndex = 7;
            button1.Text = "...";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // txtsymbol
            // 
            txtsymbol.Anchor = AnchorStyles.Left;
            txtsymbol.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtsymbol.AutoCompleteSource = AutoCompleteSource.CustomSource;
            txtsymbol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtsymbol.Location = new System.Drawing.Point(409, 2);
            txtsymbol.Margin = new Padding(0);
            txtsymbol.Name = "txtsymbol";
            txtsymbol.Size = new System.Drawing.Size(143, 20);
            txtsymbol.TabIndex = 6;
            // 
            // chksym
            // 
            chksym.Anchor = AnchorStyles.Left;
            chksym.AutoSize = true;
            chksym.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chksym.Location = new System.Drawing.Point(329, 3);
            chksym.Name = "chksym";
            chksym.Size = new System.Drawing.Size(77, 18);
            chksym.TabIndex = 12;
            chksym.Text = "By Symbol";
            chksym.UseVisualStyleBackColor = true;
            chksym.CheckedChanged += chksym_CheckedChanged;
            // 
            // dateTimePicker2
            // 
            dateTimePicker2.CustomFormat = "dd MMM yyyy";
            dateTimePicker2.Format = DateTimePickerFormat.Custom;
            dateTimePicker2.Location = new System.Drawing.Point(232, 3);
            dateTimePicker2.Name = "dateTimePicker2";
            dateTimePicker2.Size = new System.Drawing.Size(90, 20);
            dateTimePicker2.TabIndex = 1;
            // 
            // dateTimePicker1
            // 
            dateTimePicker1.CustomFormat = "dd MMM yyyy";
            dateTimePicker1.Format = DateTimePickerFormat.Custom;
            dateTimePicker1.Location = new System.Drawing.Point(101, 3);
            dateTimePicker1.Name = "dateTimePicker1";
            dateTimePicker1.Size = new System.Drawing.Size(88, 20);
            dateTimePicker1.TabIndex = 0;
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Right;
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label1.Location = new System.Drawing.Point(64, 5);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(31, 14);
            label1.TabIndex = 2;
            label1.Text = "From";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbMarket
            // 
            cbMarket.Anchor = AnchorStyles.Left;
            cbMarket.DropDownStyle = ComboBoxStyle.DropDownList;
            cbMarket.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cbMarket.FormattingEnabled = true;
            cbMarket.Location = new System.Drawing.Point(1, 1);
            cbMarket.Margin = new Padding(1, 1, 0, 2);
            cbMarket.Name = "cbMarket";
            cbMarket.Size = new System.Drawing.Size(56, 22);
            cbMarket.TabIndex = 11;
            cbMarket.SelectedIndexChanged += cbMarket_SelectedIndexChanged;
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Left;
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(195, 5);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(20, 13);
            label2.TabIndex = 3;
            label2.Text = "To";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel2
            // 
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(3, 3);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(690, 265);
            panel2.TabIndex = 4;
            // 
            // errorProvider1
            // 
            errorProvider1.ContainerControl = this;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 1;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(img, 0, 1);
            tableLayoutPanel2.Controls.Add(panel2, 0, 0);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(2, 54);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 2;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel2.Size = new System.Drawing.Size(696, 291);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // img
            // 
            img.Anchor = AnchorStyles.Left;
            tableLayoutPanel2.SetColumnSpan(img, 2);
            img.Dock = DockStyle.None;
            img.Location = new System.Drawing.Point(0, 271);
            img.Name = "img";
            img.Size = new System.Drawing.Size(202, 20);
            img.TabIndex = 9;
            img.Text = "statusStrip1";
            // 
            // Grosshistory
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "Grosshistory";
            Size = new System.Drawing.Size(700, 375);
            TableContainer.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            ((ISupportInitialize)errorProvider1).EndInit();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ResumeLayout(false);
        }
    }
}
