/*
 * Shows four tabbed grids of scrips: FO, cash and disabled entries read from a compressed file,
 * plus cash tokens in series BE or in the BSE Z group. The constructor binds each Table to a
 * stored TableManager and a column set, fills the four lists and restores the last tab, then sets
 * the row count of the visible grid. Grids pull cell text on demand through the PaintCell
 * handlers. Row selection and double-click pass the row's token to the one shared symbol menu.
 * Window placement goes to application settings on closing and is restored in OnLoad, and the tab
 * index goes to Store when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AppLogs;
using Controls;
using Core;
using Core.Table;
using Data;
using Strings;
using Symbols;
using X.Pack;

namespace Prog
{
    public class FrmNewUpdatedScrips : WSForm
    {
        /// <summary>
        /// Compressed source file under the all-users data folder; Init reads it and decompresses
        /// it into "||"-separated sections.
        /// </summary>
        private static readonly string Nupath = LoginManager.AllUsersPath + "\\Data\\NewlyUpdatedScrips.txt";
        /// <summary>
        /// ProcessKeyPreview closes the form on key-up of Escape.
        /// </summary>
        private const int WM_KEYUP = 0x0101;
        /// <summary>
        /// One menu helper serves the FO, cash and BE/Z grids; whichever grid last changed
        /// selection sets its selectedToken, so the menu acts on that row.
        /// </summary>
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Columns of the "Disabled" tab grid (_tbl3), filled from _listDs.
        /// </summary>
        private readonly TableColumn[] _colDs = {
            new TableColumn("Ticker", 90, 0, true, false), new TableColumn("Series", 30, 1, true, false), new TableColumn("Token", 55, 2, true, false)
        };

        /// <summary>
        /// Shared by the CASH grid (_tbl2) and the "T to T" grid (_tbl4).
        /// </summary>
        private readonly TableColumn[] _colcash = {
            new TableColumn("Exchange", 15, 0, true, false), new TableColumn("Ticker", 90, 1, true, false),
            new TableColumn("Series", 30, 2, true, false), new TableColumn("Token", 55, 3, true, false),
            new TableColumn("Name", 180, 4, true, false)
        };

        /// <summary>
        /// Columns of the FO tab grid (_tbl1); the IDs here match the case labels in
        /// tbl1_PaintCell.
        /// </summary>
        private readonly TableColumn[] _colfo = {
            new TableColumn("Exchange", 15, 0, true, false),
             new TableColumn("Ticker", 90, 1, true, false), new TableColumn("Token", 55, 2, true, false),
            new TableColumn("Name", 180, 3, true, false), new TableColumn("StrikePrice", 70, 4, true, true),
            new TableColumn("MARKETLOT", 50, 5, true, true), new TableColumn("OPTIONTYPE", 35, 6, true, false),
            new TableColumn("ExpDate", 75, 7, true, false)
        };

        /// <summary>
        /// Section 0 of the file, shown on the CASH tab.
        /// </summary>
        private List<NewScripData> _listCash;
        /// <summary>
        /// Cash tokens in series BE or in the BSE Z group, shown on the "T to T" tab; Init builds
        /// it from symbol data, not from the file.
        /// </summary>
        private List<NewScripData> _listCashBe;
        /// <summary>
        /// Section 2 of the file, shown on the Disabled tab.
        /// </summary>
        private List<NewScripData> _listDs;
        /// <summary>
        /// Section 1 of the file, shown on the FO tab.
        /// </summary>
        private List<NewScripData> _listFo;
        private Table _tbl1;
        private Table _tbl2;
        private Table _tbl3;
        private Table _tbl4;
        private TableManager _tm1;
        private TableManager _tm2;
        private TableManager _tm3;
        private TableManager _tm4;

        private System.ComponentModel.IContainer components;
        private TabControl tabControl1;
        private TabPage Tpfo;
        private TabPage Tpcash;
        private CTableLayoutPanel tableLayoutPanel1;
        private Button btnAdd2Watchlist;
        private TabPage TpDisabledScrips;
        private TabPage TabPagebe;

        public FrmNewUpdatedScrips()
        {
            InitializeComponent();
            Text = Strings.Strings.Get("NEWLYUPDATEDSCRIPS");
            InitTable();
            Init();
            Setcontrols();
            // Order matters: the lists must exist before this handler reads their counts. The
            // explicit call covers a restored index of 0, where SelectedIndex does not change and
            // no change event fires.
            tabControl1_SelectedIndexChanged(null, null);
           
        }

        private void Setcontrols()
        {
            // The value is what OnFormClosed stored: the selected tab index as text.
            var cnt = Store.Get("Newly Updated scrips");
            if (string.IsNullOrEmpty(cnt)) return;
            var val = cnt.Split(new[] {","}, StringSplitOptions.RemoveEmptyEntries);
            if (val.Length < 1) return;
            // int.Parse throws here if the stored text is not a number.
            tabControl1.SelectedIndex = int.Parse(val[0]);
        }

        private void InitTable()
        {
            // The manager keys are paired with tables by position: _tm1 ("NewScripDS") backs the
            // FO grid, and _tm3 ("NewScripFO") backs the Disabled grid.
            _tm1 = TableManagers.Get("NewScripDS");
            _tm2 = TableManagers.Get("NewScripCash");
            _tm3 = TableManagers.Get("NewScripFO");
            _tm4 = TableManagers.Get("NewScripOther");

            _tbl1 = new Table(_tm1, _colfo);
            _tbl2 = new Table(_tm2, _colcash);
            _tbl3 = new Table(_tm3, _colDs);
            _tbl4 = new Table(_tm4, _colcash);

            _tbl1.PaintCell += tbl1_PaintCell;
            _tbl2.PaintCell += tbl2_PaintCell;
            _tbl3.PaintCell += tbl3_PaintCell;
            _tbl4.PaintCell += tbl4_PaintCell;
            _tbl1.DoubleClick += tbl1_DoubleClick;
            _tbl2.DoubleClick += tbl2_DoubleClick;
            _tbl4.DoubleClick += tbl4_DoubleClick;
            _tbl1.RowSelectionChanged += tbl1_RowSelectionChanged;
            _tbl2.RowSelectionChanged += tbl2_RowSelectionChanged;
            _tbl4.RowSelectionChanged += tbl4_RowSelectionChanged;

            // The Disabled grid (_tbl3) gets only a paint handler: no double-click, selection
            // tracking or context menu.
            _tbl1.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _tbl2.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _tbl4.ContextMenuStripRow = _cMenuSym.MkMenu(true);

            // Grids are added in the same tab order that tabControl1_SelectedIndexChanged and
            // btnAdd2Watchlist_Click use for indexes 0 to 3.
            Tpfo.Controls.Add(_tbl1.Grid);
            Tpcash.Controls.Add(_tbl2.Grid);
            TpDisabledScrips.Controls.Add(_tbl3.Grid);
            TabPagebe.Controls.Add(_tbl4.Grid);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Hands each manager back under the same key it was fetched with in InitTable.
            TableManagers.Set("NewScripDS", _tm1);
            TableManagers.Set("NewScripCash", _tm2);
            TableManagers.Set("NewScripFO", _tm3);
            TableManagers.Set("NewScripOther", _tm4);
            base.OnHandleDestroyed(e);
        }

        private void tbl1_RowSelectionChanged(int rowIndex)
        {
            // Ignores a negative index, an unset or empty list, and any index past the end of the
            // list.
            if (rowIndex < 0 || _listFo == null || _listFo.Count <= 0 || rowIndex >= _listFo.Count) return;
            int token = _listFo[rowIndex].Token;
            // Set on both the shared menu and the grid, so the menu and the grid hold the same
            // token.
            _cMenuSym.selectedToken = token;
            _tbl1.selectedToken = token;
        }

        private void tbl2_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || _listCash == null || _listCash.Count <= 0 || rowIndex >= _listCash.Count) return;
            var token = _listCash[rowIndex].Token;
            _cMenuSym.selectedToken = token;
            _tbl2.selectedToken = token;
        }

        private void tbl4_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || _listCashBe == null || _listCashBe.Count <= 0 || rowIndex >= _listCashBe.Count) return;
            var token = _listCashBe[rowIndex].Token;
            _cMenuSym.selectedToken = token;
            _tbl4.selectedToken = token;
        }

        private void tbl1_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _listFo == null || _listFo.Count <= 0 || rowIndex >= _listFo.Count) return;
            var token = _listFo[rowIndex].Token;
            // Double-click hands the token straight to the shared menu helper's default action.
            _cMenuSym.DoubleClickEvent(token);
        }

        private void tbl2_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _listCash == null || _listCash.Count <= 0 || rowIndex >= _listCash.Count) return;
            var token = _listCash[rowIndex].Token;
            _cMenuSym.DoubleClickEvent(token);
        }

        private void tbl4_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _listCashBe == null || _listCashBe.Count <= 0 || rowIndex >= _listCashBe.Count) return;
            var token = _listCashBe[rowIndex].Token;
            _cMenuSym.DoubleClickEvent(token);
        }

        private void tbl2_PaintCell(PaintCellArgs e)
        {
            // Cell text comes from the matching list entry by column ID; any ID without a case
            // leaves the cell as an empty string.
            if (_listCash == null || _listCash.Count == 0 || e.Row > _listCash.Count) return;

            var val = "";
            var ID = e.ID;
            var row = e.Row;
            switch (ID)
            {
                case "Exchange":
                    val = _listCash[row].Exchange;
                    break;
                case "Ticker":
                    val = _listCash[row].Ticker;
                    break;
                case "Series":
                    val = _listCash[row].Series;
                    break;
                case "Token":
                    val = _listCash[row].Token.ToString();
                    break;
                case "Name":
                    val = _listCash[row].SymbolName;
                    break;
            } 
            e.CellValue = val; 
        }

        private void tbl4_PaintCell(PaintCellArgs e)
        {
            if (_listCashBe == null || _listCashBe.Count == 0 || e.Row > _listCashBe.Count) return;

            var val = "";
            var ID = e.ID;
            var row = e.Row;
            switch (ID)
            {
                case "Exchange":
                    // BE/Z entries are built with the three-argument constructor, which leaves
                    // Exchange and SymbolName unset, so these two columns are looked up from
                    // symbol data by token.
                    val = Symbol.Value(_listCashBe[row].Token, "Exchange");
                    break;
                case "Ticker":
                    val = _listCashBe[row].Ticker;
                    break;
                case "Series":
                    val = _listCashBe[row].Series;
                    break;
                case "Token":
                    val = _listCashBe[row].Token.ToString();
                    break;
                case "Name":
                    val = Symbol.Value(_listCashBe[row].Token, "Name");
                    break;
            }
            e.CellValue = val;
        }

        private void tbl1_PaintCell(PaintCellArgs e)
        {
            if (_listFo == null || _listFo.Count == 0 || e.Row > _listFo.Count) return;

            var val = "";
            var ID = e.ID;
            var row = e.Row;
            switch (ID)
            {
                case "Exchange":
                    val = _listFo[row].Exchange;
                    break;
                case "Ticker":
                    val = _listFo[row].Ticker;
                    break;
                case "Token":
                    val = _listFo[row].Token.ToString();
                    break;
                case "Name":
                    val = _listFo[row].SymbolName;
                    break;
                case "StrikePrice":
                    val = _listFo[row].StrikePrice.ToString();
                    break;
                case "MARKETLOT":
                    val = _listFo[row].MarketLot.ToString();
                    break;
                case "OPTIONTYPE":
                    val = _listFo[row].OptionType;
                    break;
                case "ExpDate":
                    val = _listFo[row].ExpiredDate;
                    break;
            }
            e.CellValue = val;
        }

        private void tbl3_PaintCell(PaintCellArgs e)
        {
            if (_listDs == null || _listDs.Count == 0 || e.Row > _listDs.Count) return;

            var val = "";
            var ID = e.ID;
            var row = e.Row; 
            switch (ID)
            {
                case "Exchange":
                    val = _listDs[row].Exchange;
                    break;
                case "Ticker":
                    val = _listDs[row].Ticker;
                    break;
                case "Series":
                    val = _listDs[row].Series;
                    break;
                case "Token":
                    val = _listDs[row].Token.ToString();
                    break;
                case "Name":
                    val = _listDs[row].SymbolName;
                    break;
            }
            e.CellValue = val;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // Stores just the index; Setcontrols reads the first comma-separated value back on the
            // next open.
            Store.Insert("Newly Updated scrips", tabControl1.SelectedIndex.ToString());
        }

        private void Init()
        {
            try
            {
                //Newly updated Scrips
                _listCash = new List<NewScripData>();
                _listFo = new List<NewScripData>();
                _listDs = new List<NewScripData>();
                _listCashBe = new List<NewScripData>();
                // When the file is missing, this return also skips building the BE/Z list, so all
                // four tabs stay empty.
                if (!File.Exists(Nupath)) return;

                

                var strContent = Compression.Decompress(File.ReadAllBytes(Nupath));
                // Section 0 holds cash rows, section 1 FO rows and section 2 disabled rows; any
                // later sections are ignored.
                var content = strContent.Split(new[] {"||"}, StringSplitOptions.None);

                var cashTokens = Symbols.Symbols.CashTokens();
                //Z group tokens
                var beTokens = new List<int>(); 
                // If more than one active market is named "BSE", the Z list from the last one
                // replaces the earlier ones.
                for (var i = 0; i < UC.GetActiveMktCount(); i++)
                {
                    if (UC.GetMarketName(UC.GetBrokerMktID(i)) == "BSE")
                    {
                        beTokens = Groups.BSEGroupList(UC.GetAciveMktID(i), "Z");
                    }
                }
                // A token whose series is BE and that also sits in the Z list is added twice: once
                // with series BE and once with series Z.
                for (var i = 0; i < cashTokens.Count; i++)
                {
                    var theSeries = Symbol.Value(cashTokens[i], "Series");
                    if (theSeries == "BE")
                    {
                        var ticker = Symbol.Value(cashTokens[i], "Ticker");
                        _listCashBe.Add(new NewScripData(ticker, theSeries, cashTokens[i]));
                    }
                    if (beTokens == null || !beTokens.Contains(cashTokens[i])) continue;
                    theSeries = "Z";
                        
                    var tic = Symbol.Value(cashTokens[i], "Ticker");
                    _listCashBe.Add(new NewScripData(tic, theSeries, cashTokens[i]));
                }

                for (var i = 0; i < content.Length; i++)
                {
                    // Rows are split on CRLF, dropping empty lines; fields are split on commas,
                    // keeping empty fields.
                    var details = content[i].Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    for (var j = 0; j < details.Length; j++)
                    {
                        var cont = details[j].Split(new[] { ',' });
                        if (i == 0)
                        {
                            // Cash row fields: exchange, ticker, series, token, name. A shorter
                            // row is skipped, but a non-numeric token throws, and the catch below
                            // ends the whole load, keeping only the rows read so far.
                            if (cont.Length < 5) continue;
                            _listCash.Add(new NewScripData(cont[0].Trim(), cont[1].Trim(), cont[2].Trim(),
                                int.Parse(cont[3].Trim()), cont[4].Trim()));
                        }
                        else if (i == 1)
                        {
                            // FO row fields: exchange, ticker, token, name, strike, lot, option
                            // type, expiry as yyyyMMdd digits; the expiry is reformatted by
                            // GetDate.
                            if (cont.Length < 8) continue;
                            _listFo.Add(new NewScripData(cont[0].Trim(), cont[1].Trim(),
                                int.Parse(cont[2].Trim()), cont[3].Trim(), float.Parse(cont[4].Trim()),
                                int.Parse(cont[5].Trim()), cont[6].Trim(), GetDate(cont[7].Trim())));
                        }
                        else if (i == 2)
                        {
                            // Disabled rows need at least ticker, series and token; unlike the
                            // other sections, a bad or non-positive token skips only that row.
                            if (cont.Length < 3) continue;
                            var val = 0;
                            int.TryParse(cont[2].Trim(), out val);
                            if (val <= 0) continue;
                            _listDs.Add(new NewScripData(cont[0].Trim(), cont[1].Trim(), val));
                        }
                    }
                }
                   
                
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        private string GetDate(string exdate)
        {
            var val = "";
            try
            {
                // Anything shorter than 8 characters gives "", so Substring below never runs out
                // of range.
                if (exdate == "" || exdate.Length < 8) return val;
                var year = 0;
                int.TryParse(exdate.Substring(0,4), out year);
                var month = 0;
                int.TryParse(exdate.Substring(4, 2), out month);
                var date = 0;
                int.TryParse(exdate.Substring(6, 2), out date);

                // The parts are printed as integers, so leading zeros drop: month digits "03"
                // print as 3. A part that fails to parse prints as 0.
                val = date+"/"+month+"/"+year;

            }
            catch (Exception exp)
            {
                Logs.Write(exp);
            }
            return val;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Row count is set for the FO grid (tab 0) only; other tabs get theirs when
            // tabControl1_SelectedIndexChanged runs.
            _tbl1.RowCount = _listFo.Count;
            _tbl1?.InvalidateTable();
            Logs.WriteFeatureCount("NEWLYUPDATEDSCRIPS");
            // The saved location and size are applied in every branch; the flags only decide the
            // window state.
            if (Properties.Settings.Default.NewUpdatedScripsMaximised == true)
            {
                WindowState = FormWindowState.Maximized;
                this.Location = Properties.Settings.Default.NewUpdatedScripsWinLocation;
                this.Size = Properties.Settings.Default.NewUpdatedScripsWinSize;
            }
            else if (Properties.Settings.Default.NewUpdatedScripsMinimised == true)
            {   
                WindowState = FormWindowState.Minimized;
                this.Location = Properties.Settings.Default.NewUpdatedScripsWinLocation;
                this.Size = Properties.Settings.Default.NewUpdatedScripsWinSize;
            }
            else
            {
                this.Location = Properties.Settings.Default.NewUpdatedScripsWinLocation;
                this.Size = Properties.Settings.Default.NewUpdatedScripsWinSize;
            }

            //To handle if newinstrument lie on disconnected screen.
            var allscreens = Screen.AllScreens;
            // Looks for a screen that contains the saved top-left corner. The move runs only after
            // the last screen fails the check, and it moves the window and its saved location
            // onto the primary screen.
            for (int i = 0; i < allscreens.Length; i++)
            {
                Screen item = allscreens[i];
                if (item.Bounds.Contains(Properties.Settings.Default.NewUpdatedScripsWinLocation))
                {
                    return;
                }
                else
                {
                    if (i == allscreens.Length - 1)
                    {
                        this.Location = Screen.PrimaryScreen.WorkingArea.Location;
                        // The corrected location is kept in settings and saved when FormClosing
                        // calls Save.
                        Properties.Settings.Default.NewUpdatedScripsWinLocation = this.Location;
                        return;
                    }
                }
            }
        }

        private void FrmNewUpdatedScrips_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When maximized or minimized, RestoreBounds supplies the normal-state bounds, so a
            // later restore gets a sensible size and position.
            if (WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.NewUpdatedScripsWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.NewUpdatedScripsWinSize = RestoreBounds.Size;
                Properties.Settings.Default.NewUpdatedScripsMaximised = true;
                Properties.Settings.Default.NewUpdatedScripsMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.NewUpdatedScripsWinLocation = this.Location;
                Properties.Settings.Default.NewUpdatedScripsWinSize = this.Size;
                Properties.Settings.Default.NewUpdatedScripsMaximised = false;
                Properties.Settings.Default.NewUpdatedScripsMinimised = false;
            }
            else
            {
                Properties.Settings.Default.NewUpdatedScripsWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.NewUpdatedScripsWinSize = RestoreBounds.Size;
                Properties.Settings.Default.NewUpdatedScripsMaximised = false;
                Properties.Settings.Default.NewUpdatedScripsMinimised = true;
            }

            // Saves all pending setting changes, including any location corrected in OnLoad.
            Properties.Settings.Default.Save();
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Row counts are refreshed only for the tab being shown; list contents never change
            // after Init, so the count is the whole list.
            int index = tabControl1.SelectedIndex;
            switch (index)
            {
                case 0:
                    _tbl1.RowCount = _listFo.Count;
                    _tbl1?.InvalidateTable();
                    break;
                case 1:
                    _tbl2.RowCount = _listCash.Count;
                    _tbl2?.InvalidateTable();
                    break;
                case 2:
                    _tbl3.RowCount = _listDs.Count;
                    _tbl3?.InvalidateTable();
                    break;
                case 3:
                    _tbl4.RowCount = _listCashBe.Count;
                    _tbl4?.InvalidateTable();
                    break;
                default:
                    break;
            }
        }

        private void btnAdd2Watchlist_Click(object sender, EventArgs e)
        {
            int index = tabControl1.SelectedIndex;
            // The default case keeps this empty list, so an unknown index shows the no-symbol
            // message.
            List<NewScripData> symList = new List<NewScripData>();

            switch (index)
            {
                case 0:
                    symList = _listFo;
                    break;
                case 1:
                    symList = _listCash;
                    break;
                case 2:
                    symList = _listDs;
                    break;
                case 3:
                    symList = _listCashBe;
                    break;
                default:
                    break;
            }
            if (symList.Count <= 0)
            {
                ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
                return;
            }
            // Every entry in the current tab's list is added, not just the selected row;
            // cancelling the dialog adds nothing.
            SelectWatchListDialog dialog = new SelectWatchListDialog(true);
            List<int> symbols;
            symbols = new List<int>();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string basketName = dialog.SelectedWLName;
                for (int i = 0; i < symList.Count; i++)
                {
                    symbols.Add(symList[i].Token);
                }
                // Tokens and the chosen watchlist name go to a second dialog, which handles the
                // rest of the addition.
                SymbolsSelection selection = new SymbolsSelection(symbols, basketName);
                selection.ShowDialog();
            }
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // Close is requested first; the message still goes on to the base handler.
                if (m.WParam.ToInt32() == (int)Keys.Escape) Close();
            }
            return base.ProcessKeyPreview(ref m);
        }

        public override bool Accept(object args)
        {
            // Returns true for any args, unlike FrmResearchCall, which compares them with Args.
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tab pages are added in the order FO, CASH, Disabled, "T to T", which fixes indexes 0 to
        /// 3 used elsewhere.
        /// </summary>
        private void InitializeComponent()
        {
            tabControl1 = new TabControl();
            Tpfo = new TabPage();
            Tpcash = new TabPage();
            TpDisabledScrips = new TabPage();
            TabPagebe = new TabPage();
            tableLayoutPanel1 = new CTableLayoutPanel();
            btnAdd2Watchlist = new Button();
            tabControl1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(Tpfo);
            tabControl1.Controls.Add(Tpcash);
            tabControl1.Controls.Add(TpDisabledScrips);
            tabControl1.Controls.Add(TabPagebe);
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Location = new Point(2, 2);
            tabControl1.Margin = new Padding(0);
            tabControl1.Name = "tabControl1";
            tabControl1.Padding = new Point(6, 0);
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(531, 391);
            tabControl1.TabIndex = 0;
            tabControl1.SelectedIndexChanged += tabControl1_SelectedIndexChanged;
            // 
            // Tpfo
            // 
            Tpfo.Location = new Point(4, 21);
            Tpfo.Margin = new Padding(0);
            Tpfo.Name = "Tpfo";
            Tpfo.Size = new Size(523, 366);
            Tpfo.TabIndex = 0;
            Tpfo.Text = "FO";
            Tpfo.UseVisualStyleBackColor = true;
            // 
            // Tpcash
            // 
            Tpcash.Location = new Point(4, 21);
            Tpcash.Margin = new Padding(0);
            Tpcash.Name = "Tpcash";
            Tpcash.Size = new Size(523, 366);
            Tpcash.TabIndex = 1;
            Tpcash.Text = "CASH";
            Tpcash.UseVisualStyleBackColor = true;
            // 
            // TpDisabledScrips
            // 
            TpDisabledScrips.Location = new Point(4, 21);
            TpDisabledScrips.Margin = new Padding(0);
            TpDisabledScrips.Name = "TpDisabledScrips";
            TpDisabledScrips.Size = new Size(523, 366);
            TpDisabledScrips.TabIndex = 2;
            TpDisabledScrips.Text = "Disabled";
            TpDisabledScrips.UseVisualStyleBackColor = true;
            // 
            // TabPagebe
            // 
            TabPagebe.Location = new Point(4, 21);
            TabPagebe.Name = "TabPagebe";
            TabPagebe.Padding = new Padding(0);
            TabPagebe.Size = new Size(523, 366);
            TabPagebe.TabIndex = 3;
            TabPagebe.Text = "T to T";
            TabPagebe.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(tabControl1, 0, 0);
            tableLayoutPanel1.Controls.Add(btnAdd2Watchlist, 0, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.Padding = new Padding(2);
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            tableLayoutPanel1.Size = new Size(535, 418);
            tableLayoutPanel1.TabIndex = 1;
            // 
            // btnAdd2Watchlist
            // 
            btnAdd2Watchlist.Anchor = AnchorStyles.Right;
            btnAdd2Watchlist.FlatStyle = FlatStyle.Flat;
            btnAdd2Watchlist.Location = new Point(433, 393);
            btnAdd2Watchlist.Margin = new Padding(0);
            btnAdd2Watchlist.Name = "btnAdd2Watchlist";
            btnAdd2Watchlist.Size = new Size(100, 23);
            btnAdd2Watchlist.TabIndex = 1;
            btnAdd2Watchlist.Text = "Add to WatchList";
            btnAdd2Watchlist.TextAlign = ContentAlignment.MiddleLeft;
            btnAdd2Watchlist.UseVisualStyleBackColor = true;
            btnAdd2Watchlist.Click += btnAdd2Watchlist_Click;
            // 
            // FrmNewUpdatedScrips
            // 
            AutoScaleDimensions = new SizeF(6F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(535, 418);
            Controls.Add(tableLayoutPanel1);
            Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "FrmNewUpdatedScrips";
            Text = "FrmNewUpdatedScrips";
            tabControl1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
            FormClosing += FrmNewUpdatedScrips_FormClosing;
        }
    }
    /// <summary>
    /// One row of any grid. Each constructor fills only the fields its section provides, and the
    /// rest keep their defaults (null or 0).
    /// </summary>
    public class NewScripData
    {
        public string Exchange;
        public string ExpiredDate;
        public int MarketLot;
        public string OptionType;
        public string Series;
        public float StrikePrice;
        public string SymbolName;
        public string Ticker;
        public int Token;

        /// <summary>
        /// Used for BE/Z and disabled rows; Exchange and SymbolName stay null.
        /// </summary>
        public NewScripData(string tic, string ser, int tok)
        {
            Ticker = tic;
            Series = ser;
            Token = tok;
        }

        /// <summary>
        /// Used for cash rows from section 0 of the file.
        /// </summary>
        public NewScripData(string xch, string tic, string ser, int tok, string symname)
        {
            Exchange = xch;
            Ticker = tic;
            Series = ser;
            Token = tok;
            SymbolName = symname;
        }

        /// <summary>
        /// Used for FO rows; Series stays null, and exdate arrives already formatted by GetDate.
        /// </summary>
        public NewScripData(string xch, string tic, int tok, string symname, float stprice, int marlot, string optype,
            string exdate)
        {
            Exchange = xch;
            Ticker = tic;
            Token = tok;
            SymbolName = symname;
            StrikePrice = stprice;
            MarketLot = marlot;
            OptionType = optype;
            ExpiredDate = exdate;
        }
    }
}
