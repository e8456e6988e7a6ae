/*
 * Shows one instrument's daily derivatives history for a date range, one table row per day.
 * GetData runs LoadSymInfo on a worker task. LoadSymInfo builds a query from the market ID, ticker
 * and picker dates, downloads tab-separated lines, parses each into an FNOHisData with computed
 * percent changes, and stores the rows in fsdata and FnoHisDataList. The continuation returns to
 * the UI thread, rewrites the symbol text and sets the table's RowCount; the table then pulls
 * every cell through FnOtbl_PaintCell from FnoHisDataList. The token comes from the constructor,
 * the selection dialog, or typed text matched against the shared ScripTokenList on LostFocus.
 * btnGo enforces a three-month limit before loading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading.Tasks;
using Controls;

namespace Prog
{
    /// <summary>
    /// Panel that downloads a derivatives instrument's daily history for the picked date range and
    /// shows one table row per day.
    /// </summary>
    public class FnOWSHis : Core.WndFrame
    {
        /// <summary>
        /// Static, so every panel shares the one reference. AutoFillSymbols points it at
        /// Symbols.ScripTokenList.
        /// </summary>
        private static Dictionary<string, int> AllSymList = new Dictionary<string, int>();
        /// <summary>
        /// Keyed by token; after a load it holds only the current token's rows.
        /// </summary>
        Dictionary<int, List<FNOHisData>> fsdata;
        /// <summary>
        /// The list the paint handler reads and RowCount is taken from. When at least one line
        /// parsed, it is the same list object stored in fsdata under the token; otherwise it is a
        /// fresh empty list.
        /// </summary>
        List<FNOHisData> FnoHisDataList;
        /// <summary>
        /// Tokens indexed by table row for the selection handler. LoadSymInfo resets it to the
        /// current token alone.
        /// </summary>
        List<int> fstok;
        /// <summary>
        /// Row context menu for the table; the selection handler sets its selectedToken.
        /// </summary>
        private readonly SymCMenu cMenuSym = new SymCMenu();
        private Core.Table.Table FnOtbl;
        /// <summary>
        /// Last trading date, parsed in Fillvalues. It caps the end picker and anchors the
        /// three-month check in btnGo_Click.
        /// </summary>
        private DateTime ltdDate;
        private Core.Table.TableManager tm;
        /// <summary>
        /// Market ID sent as the m query parameter, derived from the token's market name.
        /// </summary>
        private int mid;
        /// <summary>
        /// Current instrument. Set by the constructor, the selection dialog or LostFocus; 0 when
        /// typed text matches no key.
        /// </summary>
        private int token;
        string txtsym = "";
        private ToolStripStatusLabel tslblProgress;
        /// <summary>
        /// startdt and enddt hold the range of the last successful download and stay
        /// DateTime.MinValue until one succeeds.
        /// </summary>
        private DateTime startdt;
        private DateTime enddt;
        /// <summary>
        /// Each ID string here is what FnOtbl_PaintCell switches on, so renaming an ID needs the
        /// matching case changed too.
        /// </summary>
        private readonly Core.Table.TableColumn[] col = new Core.Table.TableColumn[] 
        {
			new Core.Table.TableColumn("DATE",80,0,true,false),
			new Core.Table.TableColumn("NRFUTCLS",90,1,true,true),
			new Core.Table.TableColumn("NRFUTPCLS",70,2,false,true),
			new Core.Table.TableColumn("PERCHGNRFUT",90,3,true,true),
			new Core.Table.TableColumn("UNDERLYINGVOL",95,4,false,true,Core.Table.TableDefaults.VolumeLight,Core.Table.TableDefaults.VolumeDark),
			new Core.Table.TableColumn("WKVOL",75,5,false,true),
            new Core.Table.TableColumn("PERCHGWKVOL",95,6,true,true),
            new Core.Table.TableColumn("MONVOL",75,7,false,true),
            new Core.Table.TableColumn("PERCHGMNVOL",90,8,true,true),
			new Core.Table.TableColumn("NRFUTOI",75,9,false,true),
			new Core.Table.TableColumn("NRFUTPOI",75,10,false,true),
            new Core.Table.TableColumn("PERCHGNROI",90,11,true,true),
            new Core.Table.TableColumn("COMBINEOI",75,12,false,true),
            new Core.Table.TableColumn("COMBINEPOI",75,13,false,true),
            new Core.Table.TableColumn("PERCHGALLOI",90,14,true,true),
        };
        /// <summary>
        /// Set false after a successful download and true after a failed one.
        /// </summary>
        bool issymchanged;
        /// <summary>
        /// One table row. Fields named ChgPer/chgper hold percent changes, not ratios.
        /// </summary>
        public class FNOHisData
        {
            public int RsLevel;
            /// <summary>
            /// Date text in dd-MM-yyyy form, shown as is in the DATE column.
            /// </summary>
            public string Dt;
            public float NrFutCls;
            public float NrFutPCls;
            public float chgpernrfut;
            /// <summary>
            /// Day's volume from the fourth field, compared with both averages below.
            /// </summary>
            public float Volume;
            public float WkAvgvol;
            public float ChgPerWkVol;
            public float MonAvgvol;
            public float ChgPerMonVol;
            /// <summary>
            /// NrOi, CombineOi and NrPOi come from fields 7, 8 and 9 of a line; CombinePOi from
            /// field 10, or 0 when a line has only nine fields.
            /// </summary>
            public float NrOi;
            public float NrPOi;
            public float ChgPerNrOI;
            public float CombineOi;
            public float CombinePOi;
            public float ChgPerComOI;

            /// <summary>
            /// Parameter order differs from field order: coi comes before nrpoi, and PCoI before
            /// the two OI changes. Callers must pass values in this order.
            /// </summary>
            public FNOHisData(string date,
                float nrcls, float nrpcls, float chgperfut,
                float vol, float wkvol, float perwkvol, float mvol, float permnvol,
                float nOi, float coi,float nrpoi, float PCoI, float chgpernoi, float chgpercomoi)
            {
                this.Dt = date;
                this.Volume = vol;
                this.WkAvgvol = wkvol;
                this.MonAvgvol = mvol;
                this.NrOi = nOi;
                // The eleventh argument, coi, fills CombineOi, and the thirteenth, PCoI, fills
                // CombinePOi.
                this.CombineOi = coi;
                this.NrPOi = nrpoi;
                this.CombinePOi = PCoI;
                this.NrFutCls = nrcls;
                this.NrFutPCls = nrpcls;
                this.chgpernrfut = chgperfut;
                this.ChgPerWkVol = perwkvol;
                this.ChgPerMonVol = permnvol;
                this.ChgPerNrOI = chgpernoi;
                this.ChgPerComOI = chgpercomoi;
            }
        }
        /// <summary>
        /// t is the token shown first. The caption is set before Init and again after the table is
        /// built.
        /// </summary>
        public FnOWSHis(int t)
        {
            // token is set first because SetCaption reads it.
            this.token = t;
            this.SetCaption();
            Init();
        }

        private void Init()
        {
            // InitializeComponent must come first; TableCreation, AutoFillSymbols and Imageload
            // all use controls it creates.
            InitializeComponent();
            this.fsdata = new Dictionary<int, List<FNOHisData>>();
            this.fstok = new List<int>();
            // Starts true so the first load always downloads.
            this.issymchanged = true;
            TableCreation();
            this.SetCaption();
            AutoFillSymbols();
            Imageload();
            // The strip starts hidden. btnGo_Click shows it, and GetData's continuation or the
            // three-month refusal hides it again.
            img.Visible = false;
        }
        private void Imageload()
        {
            Image imgg = Images.Images.Get("DOWNLOADING");
            tslblProgress = new System.Windows.Forms.ToolStripStatusLabel("Downloading...", imgg);
            tslblProgress.ImageScaling = ToolStripItemImageScaling.SizeToFit;
            tslblProgress.Font = new Font("Arial", 8, FontStyle.Bold);
            tslblProgress.ForeColor = Color.Blue;
            tslblProgress.TextImageRelation = TextImageRelation.ImageBeforeText;
            tslblProgress.Alignment = ToolStripItemAlignment.Left;
            tslblProgress.Width = 70;
            // The label sits inside img, so toggling img's visibility shows or hides the
            // downloading indicator.
            img.Items.Add(tslblProgress);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The grid lives in panel2, so the frame's own TableContainer stays hidden.
            TableContainer.Visible = false;
            // Fillvalues runs before GetData so the first download uses the default one-month
            // range, not the pickers' initial values.
            Fillvalues();
            // This first load takes the constructor's token and skips the three-month check in
            // btnGo_Click. The default range is one month, so it stays within that limit.
            GetData();
        }

        private void LoadSymInfo()
        {
            // The ticker, not the display name, is sent to the server.
            string sym = Symbols.Symbols.Ticker(this.token);
            string mname = Symbols.Symbols.MarketName(token);
            this.mid = Core.UC.GetMarketID(mname);
            issymchanged = true;
            // Every call downloads again. The start and end dates below are recorded only after a
            // successful download.
            if (dateTimePicker1.Value < startdt || dateTimePicker2.Value > enddt||issymchanged)//time range changes n symbol change
            {
                // '&' would split the query string, so it is sent as '^'.
                sym = sym.Replace('&', '^');
                // DataServerIP supplies the host. Both dates are sent as yyyyMMdd, for example
                // 20240115.
                string Url = "https://" + Core.LoginManager.DataServerIP + "/DataService/imservice.aspx?cmd=FNOHis&m=" + this.mid + "&t=" + sym + "&frm=" + dateTimePicker1.Value.ToString("yyyyMMdd") + "&to=" + dateTimePicker2.Value.ToString("yyyyMMdd");
                Core.CWC cwc = new Core.CWC();
                string data;
                try
                {
                    // Any exception from the download lands in the catch below, which logs it.
                    data = cwc.DownloadString(Url);
                    this.issymchanged = false;
                }
                catch (Exception ex)
                {
                    // On failure the method returns before clearing anything, so the table keeps
                    // the previous result and issymchanged stays true.
                    data = "";
                   this.issymchanged = true;
                    AppLogs.Logs.Write(ex, "Download FnO History");
                }
                // An empty response returns here as well, leaving the previous rows and dates
                // untouched.
                if (data == "") return;
                // Clearing happens only once data has arrived, so a failed download never empties
                // the table.
                this.fsdata.Clear();
                this.fstok.Clear();
                this.fstok.Add(this.token);
                // Records the range just fetched, read by the range test above.
                startdt = dateTimePicker1.Value;
                enddt = dateTimePicker2.Value;
                // Splits on CRLF only; RemoveEmptyEntries drops blank and trailing lines.
                string[] lines = data.Split(new string[1] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                // From here FnoHisDataList holds only this download's rows. If no line qualifies,
                // the table shows zero rows.
                FnoHisDataList = new List<FNOHisData>();
                for (int i = 0; i < lines.Length; ++i)
                {
                    string line = lines[i];
                    // Fields are tab-separated: date, close, previous close, volume, weekly
                    // average, monthly average, near OI, combined OI, previous near OI, and an
                    // optional previous combined OI.
                    string[] p = line.Split('\t');
                    // Shorter lines add no row. For example, a line of eight fields is skipped
                    // without any log.
                    if (p.Length >= 9)
                    {
                        // The raw first field goes through LoginManager.GetTime and is then
                        // reformatted as day-month-year text for display.
                        DateTime dt = Core.LoginManager.GetTime(p[0].Trim());
                        string date = dt.ToString("dd-MM-yyyy");
                        if (p.Length >= 9)
                        {
                            float nrfutcls, nrfutpcls, womvol, wkavgvol,
                                  nroi, monavgvol, cOI, nrpoi, comboncls;
                            // A field that fails to parse stays 0, which also skips its percent
                            // change below.
                            float.TryParse(p[1].Trim(), out nrfutcls);
                            float.TryParse(p[2].Trim(), out nrfutpcls);
                            float.TryParse(p[3].Trim(), out womvol);
                            float.TryParse(p[4].Trim(), out wkavgvol);
                            float.TryParse(p[5].Trim(), out monavgvol);
                            float.TryParse(p[6].Trim(), out nroi);
                            float.TryParse(p[7].Trim(), out cOI);
                            float.TryParse(p[8].Trim(), out nrpoi);
                            // When a line has exactly nine fields, an empty string is parsed, so
                            // comboncls stays 0. CombinePOi then shows blank and PERCHGALLOI stays
                            // 0.
                            float.TryParse(p.Length > 9 ? p[9].Trim() : "", out comboncls);

                            // A change is computed only when its base is positive, which avoids
                            // division by zero; otherwise it stays 0. E.g. close 105 against
                            // previous 100 gives 5, and volume 150 against a weekly average of 120
                            // gives 25.
                            float chgpernrfut = 0, chgperW = 0, chgperM = 0, chgperNrOI = 0, chgperallOI = 0;
                            if (nrfutpcls > 0)
                                chgpernrfut = (nrfutcls - nrfutpcls) / nrfutpcls * 100;
                            if (wkavgvol > 0)
                                chgperW = (womvol - wkavgvol) / wkavgvol * 100;
                            if (monavgvol > 0)
                                chgperM = (womvol - monavgvol) / monavgvol * 100;
                            if (nrpoi > 0)
                                chgperNrOI = (nroi - nrpoi) / nrpoi * 100;
                            // Combined OI is compared with the tenth field. For example, 1,100
                            // against 1,000 gives 10.
                            if (comboncls > 0)
                                chgperallOI = (cOI - comboncls) / comboncls * 100;

                            // All rows go under the single current token. The list created for the
                            // first row is both stored in fsdata and kept in FnoHisDataList, so
                            // later rows appended here reach the table.
                            if (this.fsdata.ContainsKey(this.token))
                            {
                                this.FnoHisDataList = this.fsdata[this.token];
                                this.FnoHisDataList.Add(new FNOHisData(date,nrfutcls, nrfutpcls, chgpernrfut, womvol, wkavgvol , chgperW, monavgvol , chgperM, nroi,cOI ,nrpoi, comboncls, chgperNrOI, chgperallOI));
                            }
                            else
                            {
                                this.FnoHisDataList = new List<FNOHisData>();
                                this.FnoHisDataList.Add(new FNOHisData(date, nrfutcls, nrfutpcls, chgpernrfut, womvol, wkavgvol, chgperW, monavgvol, chgperM, nroi, cOI, nrpoi, comboncls, chgperNrOI, chgperallOI));
                                this.fsdata.Add(this.token, FnoHisDataList);
                            }
                        }
                    }
                }
            }
        }
        
        private void TableCreation()
        {
            // Empties panel2 so the grid added at the end is its only child.
            panel2.Controls.Clear();
            // The manager is looked up by the class name, "FnOWSHis".
            tm = Core.Table.TableManagers.Get(this.GetType().Name);
            FnOtbl = new Core.Table.Table(tm, col);
            // The table is given only a row count; every cell's text comes from FnOtbl_PaintCell.
            FnOtbl.PaintCell += new Core.Table.Table.OnPaintCell(FnOtbl_PaintCell);
            FnOtbl.RowSelectionChanged += new Core.Table.Table.OnRowSelectionChanged(fstbl_RowSelectionChanged);
            FnOtbl.ContextMenuStripRow = this.cMenuSym.MkMenu(true);
            // LostFocus turns typed text into a token before Go is pressed.
            txtsymbol.LostFocus += new EventHandler(txtsymbol_LostFocus);
            // Click, not focus, selects the whole text so retyping a symbol replaces it.
            txtsymbol.Click += new EventHandler(txtsymbol_GotFocus);
            panel2.Controls.Add(FnOtbl.Grid);
        }

        private void fstbl_RowSelectionChanged(int rowIndex)
        {
            // fstok holds only the current token, so only row 0 can set the menu's selected token.
            if (rowIndex < 0 || this.fstok == null || this.fstok.Count <= 0 || rowIndex >= this.fstok.Count) return;
            int tok = this.fstok[rowIndex];
            if (tok <= 0) { return; }
            // The menu and the table both get the token, so row menu actions act on it.
            this.cMenuSym.selectedToken = tok;
            this.FnOtbl.selectedToken = tok;
        }

        private void FnOtbl_PaintCell(Core.Table.PaintCellArgs e)
        {
            // Rows can be painted while a load is replacing the list, so rows beyond its count are
            // skipped.
            if (FnoHisDataList == null || FnoHisDataList.Count <= 0 || e.Row >= FnoHisDataList.Count) return;
            // e.Row indexes the list directly, so rows appear in the order the lines were
            // downloaded.
            FNOHisData it = FnoHisDataList[e.Row];
            switch (e.ID)
            {
                case "DATE"://0
                    e.CellValue = it.Dt;
                    break;
                case "NRFUTCLS": //1
                    // N2 gives two decimals with group separators, so 12345.6 shows as
                    // "12,345.60".
                    e.CellValue = it.NrFutCls.ToString("N2");
                    break;
                case "NRFUTPCLS"://2
                    e.CellValue = it.NrFutPCls.ToString("N2");
                    break;
                case "PERCHGNRFUT"://3
                    // For example, -1.234 shows as "-1.23%" and is coloured with the down colour
                    // below.
                    e.CellValue = it.chgpernrfut.ToString("N2")+"%";
                    break;
                case "UNDERLYINGVOL"://4
                    // "#,###" renders 0 as an empty string, so zero volumes and OI show blank.
                    e.CellValue = it.Volume.ToString("#,###");
                    break;
                case "WKVOL"://5
                    e.CellValue = it.WkAvgvol.ToString("#,###");
                    break;
                case "PERCHGWKVOL"://6
                    e.CellValue = it.ChgPerWkVol.ToString("N2")+"%";
                    break;
                case "MONVOL"://7
                    e.CellValue = it.MonAvgvol.ToString("#,###");
                    break;
                case "PERCHGMNVOL"://8
                    e.CellValue = it.ChgPerMonVol.ToString("N2") + "%";
                    break;
                case "NRFUTOI"://9
                    e.CellValue = it.NrOi.ToString("#,###");
                    break;
                case "COMBINEOI":
                    e.CellValue = it.CombineOi.ToString("#,###");
                    break;
                case "NRFUTPOI":
                    e.CellValue = it.NrPOi.ToString("#,###")+"%";
                    break;
                case "COMBINEPOI":
                    e.CellValue = it.CombinePOi.ToString("#,###");
                    break;
                case "PERCHGNROI":
                    e.CellValue = it.ChgPerNrOI.ToString("N2")+"%";
                    break;
                case "PERCHGALLOI":
                    e.CellValue = it.ChgPerComOI.ToString("N2") + "%";
                    break;
                default:
                    // Any ID not listed gets empty text.
                    e.CellValue = "";
                    break;
            }
            // Colour is taken from the formatted text's sign. Zero counts as up.
            if (e.ID == "PERCHGNRFUT" || e.ID == "PERCHGWKVOL" || e.ID == "PERCHGMNVOL" || e.ID == "PERCHGNROI" || e.ID == "PERCHGALLOI")
            {
                e.TextColor = e.CellValue.StartsWith("-") ? Core.Table.TableDefaults.ChangeDownColor :
                                                          Core.Table.TableDefaults.ChangeUpColor;
            }
        }

        private void AutoFillSymbols()
        {
            try
            {
                // Keys are the symbol texts offered as autocomplete and looked up on LostFocus.
                AllSymList = Symbols.Symbols.ScripTokenList;
                string[] keys = new string[AllSymList.Count];
                int i = 0;
                foreach (string key in AllSymList.Keys)
                {
                    // Keys are copied into an array because AddRange takes a string array.
                    keys[i] = key;
                    i++;
                }
                txtsymbol.AutoCompleteCustomSource.AddRange(keys);
            }
            catch (Exception ex)
            {
                // On failure the error is logged and autocomplete gets no entries.
                AppLogs.Logs.Write(ex);
            }
        }

        private void txtsymbol_GotFocus(object sender, EventArgs e)
        {
            txtsymbol.SelectAll();
        }

        private void btnSelect_Click_1(object sender, EventArgs e)
        {
            SDlg.SymbolsSelectionDialog sd = SDlg.SymbolsSelectionDialog.Instance(true);
            if (sd.ShowDialog() == DialogResult.OK)
            {
                // The token is replaced even when the dialog returns 0 or less. The caption and
                // title change only after Go.
                token = sd.Token;
                string mkt = Symbols.Symbols.Series(token);
                string Exchange = Symbols.Symbols.MarketName(token);
                // This text is replaced by SetSymText when the token is positive.
                txtsymbol.Text = sd.TickerName + "." + mkt + "-" + Exchange;
                btnGo.Focus();
                if (this.token <= 0)
                {
                    return;
                }
                SetSymText();
            }
        }
        private void SetSymText()
        {
            // The series decides whether the instrument's own name or its underlying's name is
            // shown.
            string ser = Symbols.Symbols.Series(token);
            // For series "XX" the text shows the underlying instrument. If the underlying token
            // does not parse, token 0 is used.
            if (ser != "XX")
                txtsymbol.Text = Symbols.Symbols.Name(token) + "." + Symbols.Symbols.Series(token) + "-" + Symbols.Symbols.MarketName(token);
            else
            {
                int undertoken;
                int.TryParse(Symbols.Symbols.UnderLyingToken(token), out undertoken);
                txtsymbol.Text = Symbols.Symbols.Name(undertoken) + "." + Symbols.Symbols.Series(undertoken) + "-" + Symbols.Symbols.MarketName(undertoken);
            }
        }

        private void Fillvalues()
        {
            // LTDatePart must be in yyyyMMdd form, or ParseExact throws. The range defaults to one
            // month back through the day before the last trading date, which is the latest allowed
            // end.
            ltdDate = DateTime.ParseExact(Core.LoginManager.LTDatePart, "yyyyMMdd", null);
            // MaxDate stops the end picker from moving past the last trading date. The start
            // picker has no bound set here.
            dateTimePicker2.MaxDate = ltdDate;
            dateTimePicker2.Value = ltdDate.AddDays(-1);
            dateTimePicker1.Value = ltdDate.AddMonths(-1);
        }

        private void btnGo_Click(object sender, EventArgs e)
        {
            // Shows the downloading label while the load runs.
            img.Visible = true;
            // Starts earlier than three months before the last trading date are refused. AddMonths
            // clamps to the target month's length, so from a 31st this lands on the last day of a
            // shorter month.
            DateTime after3m = ltdDate.AddMonths(-3);
            DateTime frm = dateTimePicker1.Value;
            // For example, with ltdDate 15 June, after3m is 15 March, so a start of 14 March is
            // refused.
            if (after3m > frm)
            {
                img.Visible = false;
                // Clears the rows so an earlier result is not shown with the refusal message.
                this.FnOtbl.RowCount = 0;
                Core.ConfirmBox.Show("FnO History Available for upto Three months only");
                return;
            }
            // GetData returns at once. The title below is built from the current token while the
            // download is still running.
            this.GetData();
            if (this.ParentForm != null)
            {
                // Keeps the host form's title in step with the loaded symbol.
                this.ParentForm.Text = " FnO History  - " + Symbols.Symbols.MarketName(this.token) + "." + Symbols.Symbols.Ticker(this.token);
            }
        }

        private void txtsymbol_LostFocus(object sender, EventArgs e)
        {
            // The trimmed, upper-cased text must exactly match a ScripTokenList key. Any other
            // text sets token to 0.
            txtsym = txtsymbol.Text.Trim().ToUpper();
            // Empty text returns early, so the previous token stays.
            if (string.IsNullOrEmpty(txtsym)) return;
            if (AllSymList != null && AllSymList.ContainsKey(txtsym))
            {
                // A match moves focus to Go, ready for the user to load.
                token = AllSymList[txtsym];
                btnGo.Focus();
            }
            else
               token = 0;
        }

        private void GetData()
        {
            // LoadSymInfo downloads off the UI thread. The continuation marshals back with Invoke
            // because controls must be touched on the UI thread.
            Task.Factory.StartNew(() =>
            {
                // Runs on a thread-pool task, so the UI stays responsive during the download.
                LoadSymInfo();
            }).ContinueWith(t =>
            {
                // ContinueWith runs when the task ends, whatever its outcome, so this block runs
                // after failed downloads too.
                Invoke((System.Windows.Forms.MethodInvoker)delegate
                {
                    img.Visible = false;
                    // Rebuilds the text from the token, replacing whatever was typed or picked.
                    txtsymbol.Text = Symbols.Symbols.Name(token) + "." + Symbols.Symbols.Series(token) + "-" + Symbols.Symbols.MarketName(token);
                    // With an unresolved token the name parts can be empty, leaving only "." and
                    // "-", which is 2 characters.
                    if (txtsymbol.Text.Length < 3)
                        txtsymbol.Clear();
                    txtsymbol.Focus();
                    // RowCount is set only here, after loading, from the list the paint handler
                    // reads.
                    FnOtbl.RowCount = FnoHisDataList != null ? FnoHisDataList.Count : 0;
                    // Forces a repaint so cells are read again from the new list.
                    FnOtbl.InvalidateTable();
                });
            });
        }

        private void SetCaption()
        {
            // Uses the ticker, matching the title set in btnGo_Click.
            this.CaptionText = " FnO History  - " + Symbols.Symbols.MarketName(this.token) + "." + Symbols.Symbols.Ticker(this.token);
        }

        #region Designer

        private Core.CTableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Status strip at the bottom whose visibility is the progress indicator.
        /// </summary>
        private StatusStrip img;
        /// <summary>
        /// Hosts the table grid, which TableCreation adds.
        /// </summary>
        private Core.CPanel panel2;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private Core.CTableLayoutPanel tableLayoutPanel1;
        private Button btnSelect;
        /// <summary>
        /// Typed text is resolved to a token on LostFocus; autocomplete suggests the ScripTokenList
        /// keys.
        /// </summary>
        private TextBox txtsymbol;
        /// <summary>
        /// End date picker, capped at the last trading date by Fillvalues.
        /// </summary>
        private DateTimePicker dateTimePicker2;
        /// <summary>
        /// Start date picker; btnGo_Click refuses starts earlier than three months before the last
        /// trading date.
        /// </summary>
        private DateTimePicker dateTimePicker1;
        private Core.CLabel label1;
        private Core.CLabel label2;
        private Button btnGo;
        /// <summary>
        /// Places the date pickers, symbol box and buttons in tableLayoutPanel1, docked at the top.
        /// Below it, tableLayoutPanel2 holds panel2 for the grid and a 20-pixel row for the status
        /// strip. The frame's ToolBarContainer and TableContainer are hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel2 = new Core.CTableLayoutPanel();
            this.img = new System.Windows.Forms.StatusStrip();
            this.panel2 = new Core.CPanel();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel();
            this.btnSelect = new System.Windows.Forms.Button();
            this.label1 = new Core.CLabel();
            this.label2 = new Core.CLabel();
            this.txtsymbol = new System.Windows.Forms.TextBox();
            this.btnGo = new System.Windows.Forms.Button();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Size = new System.Drawing.Size(681, 24);
            this.ToolBarContainer.Visible = false;
            // 
            // TableContainer
            // 
            this.TableContainer.Location = new System.Drawing.Point(0, 50);
            this.TableContainer.Size = new System.Drawing.Size(681, 319);
            this.TableContainer.Visible = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.img, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 50);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(681, 319);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // img
            // 
            this.img.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tableLayoutPanel2.SetColumnSpan(this.img, 2);
            this.img.Dock = System.Windows.Forms.DockStyle.None;
            this.img.Location = new System.Drawing.Point(0, 299);
            this.img.Name = "img";
            this.img.Size = new System.Drawing.Size(202, 20);
            this.img.TabIndex = 9;
            this.img.Text = "statusStrip1";
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(675, 293);
            this.panel2.TabIndex = 4;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 9;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 108F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 199F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dateTimePicker1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.dateTimePicker2, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtsymbol, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnSelect, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnGo, 6, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 24);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(681, 26);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // btnSelect
            // 
            this.btnSelect.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSelect.Location = new System.Drawing.Point(480, 1);
            this.btnSelect.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(26, 23);
            this.btnSelect.TabIndex = 7;
            this.btnSelect.Text = "...";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click_1);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "From";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(148, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "To";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtsymbol
            // 
            this.txtsymbol.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.txtsymbol.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtsymbol.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtsymbol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtsymbol.Location = new System.Drawing.Point(278, 3);
            this.txtsymbol.Margin = new System.Windows.Forms.Padding(0);
            this.txtsymbol.Name = "txtsymbol";
            this.txtsymbol.Size = new System.Drawing.Size(199, 20);
            this.txtsymbol.TabIndex = 6;
            // 
            // btnGo
            // 
            this.btnGo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnGo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGo.Location = new System.Drawing.Point(509, 1);
            this.btnGo.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(37, 23);
            this.btnGo.TabIndex = 13;
            this.btnGo.Text = "GO";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.CustomFormat = "dd MMM yyyy";
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker2.Location = new System.Drawing.Point(175, 3);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(99, 20);
            this.dateTimePicker2.TabIndex = 1;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "dd MMM yyyy";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(40, 3);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(102, 20);
            this.dateTimePicker1.TabIndex = 0;
            // 
            // FnOWSHis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FnOWSHis";
            this.Size = new System.Drawing.Size(681, 369);
            this.Controls.SetChildIndex(this.ToolBarContainer, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.TableContainer, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel2, 0);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }



        #endregion
    }
}
