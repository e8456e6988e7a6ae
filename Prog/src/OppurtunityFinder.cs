/*
 * Runs a range scan over a chosen set of symbol tokens and shows the matches in a live grid.
 * Picking an exchange fills the sector list. Picking a sector or watchlist makes isallowed resolve
 * its tokens into _idxTokens. btnScan_Click, run by the button or by timer1, rebuilds
 * _dtSymbolData through UpdateDataTable, then filters and sorts it with DataTable.Select into
 * _allrow. The paint, selection, export and watchlist handlers all read _allrow by row position.
 * Up to three criteria, chosen by position in _comboitems, are joined by AND or OR, and named
 * searches are kept in oppfin as "||" lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Core;
using Core.Table;
using Controls;
using Charting;
using Strings;
using Data;
using Symbols;
using ExData;
using AppLogs;
using WL;
using Images;

namespace Prog
{
    /// <summary>
    /// Builds on WndFrame: InitializeComponent fills the inherited TableContainer and
    /// ToolBarContainer, and Init sets the inherited CaptionText. The only lock taken here is in
    /// UpdateDataTable.
    /// </summary>
    public class OppurtunityFinder : WndFrame
    {
        #region Constructor & Variables

        /// <summary>
        /// _cb1 to _cb3 stay null until a scan's Select succeeds, so no criterion column is
        /// highlighted by tbl_PaintCell before the first result.
        /// </summary>
        private string _cb1;
        private string _cb2;
        private string _cb3;
        private string _cb4 = "";
		/// <summary>
		/// Symbol universe for the next scan. It stays null until isallowed first runs.
		/// </summary>
		private List<int> _idxTokens = null;
        /// <summary>
        /// btnScan_Click sets its RowCount to the number of rows in _allrow, and the selection,
        /// double-click and paint handlers treat the row positions they receive as positions in
        /// _allrow.
        /// </summary>
        private Table _tbl;
        /// <summary>
        /// Table manager obtained in Init; it builds _tbl and supplies the layout that
        /// OnCustomizeClick hands to the grid.
        /// </summary>
        private TableManager _tm;
        /// <summary>
        /// Market id of the last exchange and sector pair that isallowed accepted. isallowed
        /// restores _oldselInd only while _mid still equals this value.
        /// </summary>
        private int _oldselXch;
        /// <summary>
        /// Sector position remembered together with _oldselXch by cboSectors_SelectedIndexChanged.
        /// </summary>
        private int _oldselInd;
        /// <summary>
        /// Sector position read at the start of cboSectors_SelectedIndexChanged; the separator
        /// check steps back one from it.
        /// </summary>
        private int _selInd;
        /// <summary>
        /// Position chosen in cboExchange, stored by cboExchange_SelectedIndexChanged and compared
        /// with marketcount by isallowed to tell markets from the watchlist entry.
        /// </summary>
        private int _si;
        /// <summary>
        /// Order-book totals of the token UpdateDataTable processed last. Because they are fields,
        /// after a scan they hold only the final token's quantities.
        /// </summary>
        private int _totalBidQty;
        private int _totalAskQty;
        /// <summary>
        /// Broker market id of the chosen exchange, or 0 in watchlist mode. PopulateSectors,
        /// PopulateSectors1 and isallowed read it, and UpdateDataTable passes it to GetTotalShares
        /// for the market cap.
        /// </summary>
        private int _mid;
        /// <summary>
        /// Number of exchange entries in cboExchange. The watchlist entry sits at this position.
        /// </summary>
        private int marketcount;
        /// <summary>
        /// Set only by the string constructor; the other constructors leave it empty.
        /// </summary>
        private string _workspace = "";
        /// <summary>
        /// Filtered and sorted scan result that the grid, export, watchlist and paint handlers all
        /// index into. Null before the first scan.
        /// </summary>
        private DataRow[] _allrow = null;
        /// <summary>
        /// Read only by tbl_PaintCell, for its check on the volume column.
        /// </summary>
        private readonly SecCmenu _cMenuInd = new SecCmenu();
        /// <summary>
        /// Supplies the row context menu built in Init, runs the double-click action and receives
        /// the token of each selected row.
        /// </summary>
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Keys and values are localised captions filled by loaddict, because tbl_PaintCell matches
        /// columns by caption, not by column ID.
        /// </summary>
        private readonly Dictionary<string, string> columnnamemapping = new Dictionary<string, string>();
        /// <summary>
        /// Criterion list shared by cboR1 to cboR3, and positions matter. The cboR switches map
        /// each index to a DataTable column. Positions 12 and 13 are the index-relative criteria
        /// checked in btnScan_Click. Saved searches store the index, not the caption.
        /// </summary>
        private readonly string[] _comboitems = {"SYMBOL_TPRICE",
											   "MKT_CHGPERC",
											   "SYM_PERATIO",
											   "SYM_MARKETCAPCr",
                                               "ONE_YER_RET",                                              
                                               "YER_TODATE_RET",
                                               "SYM_RANGEPERC",
                                               "SYMBOL_TOTVOLLK",
                                               "SYMBOL_TOTVALCR",
                                               "WITHINYRHIGHOPP",
                                               "WITHINYRLOWOPP",
                                               "VOLCHGPC",                                               
                                               "OUTPERF",
                                               "UNDERPERF",
                                               "ABOVEFOURTEENDMAVG",
                                               "ABOVEFIFTYDMVG",
                                               "ABOVEHUNDREDDMVG",
                                               "ABOVETWOHUNDREDDMVG"
											   };
        /// <summary>
        /// Order-by list. Positions match the switch on cboOrderByValue.SelectedIndex in
        /// btnScan_Click, where 0 sorts by Ticker.
        /// </summary>
        private readonly string[] _comboitems1 = {"Ticker",
											   "SYMBOL_TPRICE",
											   "MKT_CHGPERC",
											   "SYM_PERATIO",
											   "SYM_MARKETCAPCr",
                                               "ONE_YER_RET",                                              
                                               "YER_TODATE_RET",
                                               "SYM_RANGEPERC",
                                               "SYMBOL_TOTVOLLK",
                                               "SYMBOL_TOTVALCR",
                                               "WITHINYRHIGHOPP",
                                               "WITHINYRLOWOPP",
                                               "VOLCHGPC"
											   };
        private readonly string[] _comboDMA = { };
        /// <summary>
        /// One row per scanned token, cleared and refilled by each btnScan_Click. Its column set is
        /// fixed once by CreateTableStruct, and Select reads from it to build _allrow.
        /// </summary>
        private readonly DataTable _dtSymbolData = new DataTable();

        /// <summary>
        /// Grid columns in display order. Each ID must also be a column of _dtSymbolData, because
        /// tbl_PaintCell and OnCopyExcel read _allrow rows by these IDs, and the localised caption
        /// of each ID becomes the export header. RowId, Open, Token and other DataTable columns are
        /// not shown.
        /// </summary>
        private readonly TableColumn[] _col={ new TableColumn("Exchange", 15,  0, true, false),
                                              new TableColumn("Ticker",100,  1, true, false),
                                              new TableColumn("SYMBOL_TPRICE",  65, 2, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
                                              new TableColumn("SYMBOL_CHANGE",  60, 3, true, true),
                                              new TableColumn("SYMBOL_CHANGEPC",  62, 4, true, true),
                                              new TableColumn("SYMBOL_TOTVOLLK",  60, 5, true, true, TableDefaults.VolumeLight, TableDefaults.VolumeDark),
                                              new TableColumn("SYMBOL_TOTVALCR",  60, 6, true, true),
                                              new TableColumn("SYM_RANGEPERC",  60, 7, true, true),
                                              new TableColumn("ONE_YER_RET",  60, 8, true, true),
                                              new TableColumn("YER_TODATE_RET",  60, 9, true, true),
                                              new TableColumn("SYM_PERATIO",    60, 10, true, true),
                                              new TableColumn("SYM_MARKETCAPCr",75, 11, true, true),
                                              new TableColumn("WITHINYRHIGHOPP",55, 12, true, true),								 
                                              new TableColumn("52WKHIGH",65, 13, true, true),								 
                                              new TableColumn("WITHINYRLOWOPP",55, 14, true, true),
                                              new TableColumn("52WKLOW",65, 15, true, true),								 
                                              new TableColumn("VOLCHGPC",70, 16, true, true),
                                              new TableColumn("FOURTEENDMAVG",70, 17, true, true),
                                              new TableColumn("FIFTYDMVG",70, 18, true, true),
                                              new TableColumn("HUNDREDDMVG",70, 19, true, true),
                                              new TableColumn("TWOHUNDREDDMVG",70, 20, true, true)
											   };

        /// <summary>
        /// Set only by the bool constructor; Init hands it to the grid's FillLastColumn before
        /// resetting that to false.
        /// </summary>
        private readonly bool _colfill;

        /// <summary>
        /// Last row the user selected, restored by tbl_gotfocus.
        /// </summary>
        private int RowIndex = -1;

        private static readonly object Locker = new object();

        /// <summary>
        /// _workspace stays empty here, so row selections are posted only on the "SymbolChanged"
        /// channel.
        /// </summary>
        public OppurtunityFinder()
        {
            Init();
        }

        /// <summary>
        /// Stores the flag before Init because Init reads it when it creates _tbl.
        /// </summary>
        public OppurtunityFinder(bool colfill)
        {
            _colfill = colfill;
            Init();
            loaddict();
        }

        /// <summary>
        /// Clears first so a second call does not hit Dictionary.Add's duplicate-key exception. Add
        /// still throws ArgumentException if two of the looked-up captions come back equal.
        /// </summary>
        private void loaddict()
        {
            columnnamemapping.Clear();
            columnnamemapping.Add( Strings.Strings.Get("FOURTEENDMAVG"),Strings.Strings.Get("ABOVEFOURTEENDMAVG"));
            columnnamemapping.Add(Strings.Strings.Get("FIFTYDMVG"), Strings.Strings.Get("ABOVEFIFTYDMVG"));
            columnnamemapping.Add(Strings.Strings.Get("HUNDREDDMVG"), Strings.Strings.Get("ABOVEHUNDREDDMVG"));
            columnnamemapping.Add(Strings.Strings.Get("TWOHUNDREDDMVG"), Strings.Strings.Get("ABOVETWOHUNDREDDMVG"));
        }

        /// <summary>
        /// Keeps the channel name before Init; tbl_RowSelectionChanged posts each selected token to
        /// it.
        /// </summary>
        public OppurtunityFinder(string ws)
        {
            _workspace = ws;
            Init();
        }

        public OppurtunityFinder(int tok)
        {
            Init();
        }

        /// <summary>
        /// Order matters: controls exist before captions and combo contents. _tbl is created after
        /// InitComboBoxTexts, whose index changes raise the cboR handlers. Those call tbl_gotfocus,
        /// which returns early while _tbl is null.
        /// </summary>
        private void Init()
        {
            InitializeComponent();
            InitCaptions();
            PopulateExchange();
            InitComboBoxTexts();
            // LoadXl needs pnlImage and pnlhelp, which InitializeComponent has just created.
            LoadXl();

            _tm = TableManagers.Get();
            _tbl = new Table(_tm, _col) {IsDragDropEnable = true};
            _tbl.FillLastColumn = _colfill;
            pnlTable.Controls.Add(_tbl.Grid);
            // Starts with zero rows; nothing is shown until a scan sets RowCount.
            _tbl.RowCount = 0;
            // FillLastColumn holds _colfill only from creation until this line; after it the flag
            // stays false.
            _tbl.FillLastColumn = false;
            CaptionText = Strings.Strings.Get("OPPURTUNITYFINDER");

            // These handlers take the row positions they receive as positions in _allrow.
            _tbl.DoubleClick += tbl_DoubleClick;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.Grid.GotFocus += tbl_gotfocus;
            _tbl.PaintCell += tbl_PaintCell;
            // The row context menu comes from _cMenuSym, the same object that receives the
            // selected token.
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);

            // Creates the DataTable columns. Init runs once per instance, which keeps the
            // once-only rule of CreateTableStruct.
            GetInitialMarketData();
        }

        /// <summary>
        /// Restores the highlight to the last row the user chose, or to the first row. With an
        /// empty grid it clears the token shared through LoginManager. Many handlers call it with
        /// null arguments after a criterion change.
        /// </summary>
        private void tbl_gotfocus(object sender, EventArgs e)
        {
            if (_tbl == null) return;
            _tbl.ClearSelection(_tbl);
            if (_tbl.Grid.Rows.Count > 0)
            {
                // RowIndex can point past the end after a smaller scan, so it is checked against
                // the current row count before use.
                if (RowIndex >= 0 && RowIndex < _tbl.Grid.Rows.Count)
                    _tbl.Grid.Rows[RowIndex].Selected = true;
                else
                _tbl.Grid.Rows[0].Selected = true;
            }
            else
            {
                _tbl.selectedToken = 0;
                LoginManager.LastTokenSelected = 0;
            }
        }

        /// <summary>
        /// Replaces the designer texts with localised ones; the criterion, order-by and exchange
        /// lists are filled separately.
        /// </summary>
        private void InitCaptions()
        {
            Text = Strings.Strings.Get("OPPURTUNITYFINDER");
            lblFrom.Text = Strings.Strings.Get("FROM");
            lblTo.Text = Strings.Strings.Get("TO");
            btnScan.Text = Strings.Strings.Get("FINDNOW");
            rboAnd.Text = Strings.Strings.Get("AND");
            rboOr.Text = Strings.Strings.Get("OR");
            rboAnd1.Text = Strings.Strings.Get("AND");
            rboOr1.Text = Strings.Strings.Get("OR");
            lblSymbol.Text = Strings.Strings.Get("SYMBOL");
            lblOpen.Text = Strings.Strings.Get("OPEN");
            lblHigh.Text = Strings.Strings.Get("HIGH");
            lblLow.Text = Strings.Strings.Get("LOW");
            lblClose.Text = Strings.Strings.Get("CLOSE");
        }

        /// <summary>
        /// Runs once from Init. The item positions set here are what saved searches record as the
        /// exchange index.
        /// </summary>
        private void PopulateExchange()
        {
            cboExchange.Items.Clear();
            // Stays disabled unless the entitlement check below passes. A disabled combo sends
            // cboExchange_SelectedIndexChanged and isallowed down their watchlist-only branches.
            cboExchange.Enabled = false;

            // A count of 3 is cut to 2, so the third broker market is not listed. Positions below
            // marketcount map to broker market ids through GetBrokerMktID.
            marketcount = UC.GetBrokerMktCount();
            if (marketcount == 3)
            {
                marketcount = UC.GetBrokerMktCount()-1;
            }

            // Diamond Users are not allowed to view OPPURTUNITY FINDER
            if (LoginManager.Entitlement > FeatureMaster.UserDiamond)
            {
                // Each position i is filled from GetBrokerMktID(i), and
                // cboExchange_SelectedIndexChanged and isallowed map the selected position back
                // through the same call.
                for (int i = 0; i < marketcount; i++) cboExchange.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));

                // Removal is by exact item text, so only these two spellings are dropped.
                if (cboExchange.Items.Contains("MCX") || cboExchange.Items.Contains("mcx"))
                {
                    cboExchange.Items.Remove("MCX");
                    cboExchange.Items.Remove("mcx");
                }
                                
                cboExchange.Enabled = true;

            }
            // The watchlist entry is added last even when exchanges are not offered. Elsewhere an
            // index at or beyond marketcount means watchlist mode.
            cboExchange.Items.Add(Strings.Strings.Get("WATCHLIST"));
        }

        /// <summary>
        /// All three criterion combos get the same localised list, so a caption names one criterion
        /// by text. tbl_PaintCell relies on that when it matches _cb1 to _cb3 against column
        /// captions.
        /// </summary>
        private void InitComboBoxTexts()
        {
            cboR1.Items.Clear();
            cboR2.Items.Clear();
            cboR3.Items.Clear();
            cboOrderByValue.Items.Clear();

            foreach (string item in _comboitems)
            {
                cboR1.Items.Add(Strings.Strings.Get(item));
                cboR2.Items.Add(Strings.Strings.Get(item));
                cboR3.Items.Add(Strings.Strings.Get(item));
              
            }

            // Order-by captions share localised keys with the grid columns, so an order-by caption
            // can equal a column caption, and _cb4 then highlights that column.
            foreach (string item in _comboitems1)
            {
                cboOrderByValue.Items.Add(Strings.Strings.Get(item));
            }

            cboOrderByType.Items.Clear();
            // ASC and DESC are not localised because btnScan_Click appends the selected text
            // straight into the DataTable sort expression.
            cboOrderByType.Items.Add("ASC");
            cboOrderByType.Items.Add("DESC");

            // Defaults
            cboR1.SelectedIndex = 2;
            // Like the cboR1 default, these assignments raise the SelectedIndexChanged handlers,
            // which set _scanExp2 and _scanExp3 while the combos are still disabled.
            cboR2.SelectedIndex = 3;
            // Index 3 above maps to SYM_MARKETCAPCr and index 5 here to YER_TODATE_RET.
            cboR3.SelectedIndex = 5;

            cboOrderByValue.SelectedIndex = 2; // Percentage Change
            cboOrderByType.SelectedIndex = 0; // Asc
        }

        /// <summary>
        /// Builds two one-button tool strips: the export button goes into pnlImage and the help
        /// button into pnlhelp.
        /// </summary>
        private void LoadXl()
        {
            ToolStrip _tsBar;

            _tsBar = new ToolStrip();
            ToolStripButton b = new ToolStripButton(Images.Images.Get("COPYTOEXCEL"));
            b.ToolTipText = Strings.Strings.Get("COPYTOEXCEL");
            b.Click += OnCopyExcel;
            _tsBar.Items.Add(b);
            _tsBar.BackColor = Color.Transparent;
            _tsBar.GripStyle = ToolStripGripStyle.Hidden;
            _tsBar.Cursor = Cursors.Hand;
            pnlImage.Controls.Add(_tsBar);

            // The _tsBar variable is reused for the help strip, which is a CToolStrip set up the
            // same way as the export strip.
            _tsBar = new CToolStrip();
            b = new ToolStripButton(Images.Images.Get("HELP"));
            b.ToolTipText = Strings.Strings.Get("HELP");
            b.Click += tb_Click;
            _tsBar.Items.Add(b);
            _tsBar.BackColor = Color.Transparent;
            _tsBar.GripStyle = ToolStripGripStyle.Hidden;
            _tsBar.Cursor = Cursors.Hand;
            pnlhelp.Controls.Add(_tsBar);
        }

        private void tb_Click(object sender, EventArgs e)
        {
            // Opens the help link configured under "OPF". A missing or empty entry does nothing.
            if (FeatureMaster.MenuLinks.ContainsKey("OPF"))
            {
                string path = FeatureMaster.MenuLinks["OPF"];
                if (path == "") return;
                // Process.Start hands the configured value to the shell, so it may be a link or a
                // file path.
                System.Diagnostics.Process.Start(path);
            }
        }

        /// <summary>
        /// Writes the current scan result to a file the user picks, only when the COPYTOEXCEL
        /// feature check passes.
        /// </summary>
        private void OnCopyExcel(object sender, EventArgs e)
        {
            //Save to Text file in specified format
            if (!FeatureMaster.Accepted("COPYTOEXCEL"))
            {
                return;
            }

            // AddExtension appends the extension of the chosen filter when the typed name has
            // none.
            SaveFileDialog cdlg = new SaveFileDialog
                                      {
                                          AddExtension = true,
                                          Filter = @"CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt"
                                      };
            if (cdlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string filename = cdlg.FileName;
            // A name made only of spaces counts as no choice.
            if (filename.Trim().Equals(""))
            {
                return;
            }

            StringBuilder between = new StringBuilder();
            //Insert Header
            string top = _col.Aggregate("", (current, t) => current + (Strings.Strings.Get(t.ID) + "\t"));


            // The header is built first, but with no result rows nothing is written and no file is
            // created.
            if (_allrow == null || _allrow.Length == 0) return;


            // Rows are written in the current filtered and sorted order. Listed numeric columns
            // get 2 decimals with commas stripped; the moving-average columns are not listed and
            // keep their raw text.
            for (int i = 0; i < _allrow.Length; i++)
            {
                for (int j = 0; j < _col.Length; j++)
                {
                    string col = _col[j].ID;
                    // StartsWith lets one entry cover longer IDs: "SYMBOL_CHANGE" also matches
                    // SYMBOL_CHANGEPC, and "SYMBOL_TOTVOL" matches SYMBOL_TOTVOLLK.
                    if (col.StartsWith("SYMBOL_TPRICE") || col.StartsWith("SYMBOL_CHANGE") || col.StartsWith("SYMBOL_CHANGEPC") || col.StartsWith("SYM_RANGEPERC")
                       || col.StartsWith("SYM_BIDOFFERRATIO") || col.StartsWith("SYM_SPREADPERC") || col.StartsWith("SYM_PERATIO") || col.StartsWith("ONE_YER_RET")
                       || col.StartsWith("YER_TODATE_RET") || col.StartsWith("SYM_MARKETCAPCr") || col.StartsWith("SYMBOL_TOTVOL") || col.StartsWith("SYMBOL_TOTVAL")
                       || col.StartsWith("WITHINYRHIGHOPP") || col.StartsWith("52WKHIGH") || col.StartsWith("WITHINYRLOWOPP") || col.StartsWith("52WKLOW") || col.StartsWith("VOLCHGPC"))
                    {
                        double val;
                        // A value that does not parse is written as 0.00.
                        double.TryParse(_allrow[i][_col[j].ID].ToString(), out val);
                        between.Append(val.ToString("F2").Replace(",", "") + "\t");
                    }
                    else
                    {
                        // Text columns such as Exchange and Ticker are written as stored.
                        between.Append((_allrow[i][_col[j].ID]) + "\t");
                    }
                }
                 between.Append("\r\n"); 
            }
            // The header line comes first, then the rows, each ending in CRLF.
            var op = top + "\r\n" + between;

            try
            {
                // Output is tab-separated UTF-16 whatever extension was chosen. FileMode.Create
                // overwrites an existing file, and failures are only logged.
                var fs = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite);
                var sw = new StreamWriter(fs, Encoding.Unicode);
                using (sw)
                {
                    sw.Write(op);
                    sw.Close();
                }
            }
            catch (Exception s1)
            {
                Logs.Write(s1, "Copy to XL Issues in Opportunity Finder");
            }
        }

        #endregion

        #region Fetching Data

        /// <summary>
        /// Called once from Init. AcceptChanges on the new, empty table leaves no pending changes.
        /// </summary>
        private void GetInitialMarketData()
        {
            CreateTableStruct();
            _dtSymbolData.AcceptChanges();
        }

        /// <summary>
        /// Must run once per instance, since adding an existing column name throws
        /// DuplicateNameException. Column order is the value order in UpdateDataTable.
        /// </summary>
        private void CreateTableStruct()
        {
            // Columns added without a type hold strings, so Ticker and SYMBOL_ID sort as text. The
            // typed numeric columns make the range tests in btnScan_Click compare numbers rather
            // than text.
            _dtSymbolData.Columns.Add("RowId");
            _dtSymbolData.Columns.Add("Exchange");
            _dtSymbolData.Columns.Add("SYMBOL_ID");
            _dtSymbolData.Columns.Add("Ticker");
            // UpdateDataTable fills these columns by position in its value array, not by name.
            _dtSymbolData.Columns.Add("SYMBOL_TPRICE", typeof(float));
            _dtSymbolData.Columns.Add("SYMBOL_CHANGE", typeof(float));
            _dtSymbolData.Columns.Add("SYMBOL_CHANGEPC", typeof(float));
            
            _dtSymbolData.Columns.Add("High", typeof(float));
            _dtSymbolData.Columns.Add("Low", typeof(float));
            _dtSymbolData.Columns.Add("Open", typeof(float));
            _dtSymbolData.Columns.Add("Close", typeof(float));

            _dtSymbolData.Columns.Add("SYMBOL_TOTVOLLK", typeof(double));
            _dtSymbolData.Columns.Add("SYM_BIDOFFERRATIO", typeof(double));
            _dtSymbolData.Columns.Add("SYM_RANGEPERC", typeof(double));
            _dtSymbolData.Columns.Add("SYM_SPREADPERC", typeof(double));
            _dtSymbolData.Columns.Add("ONE_YER_RET", typeof(float));
            _dtSymbolData.Columns.Add("YER_TODATE_RET", typeof(double));
            _dtSymbolData.Columns.Add("SYM_PERATIO", typeof(double));
            _dtSymbolData.Columns.Add("SYM_MARKETCAPCr", typeof(double));
            _dtSymbolData.Columns.Add("SYMBOL_TOTVALCR", typeof(double));
            // Token is the column that every handler parses back to an int to identify the symbol
            // of a row.
            _dtSymbolData.Columns.Add("Token", typeof(int));
			_dtSymbolData.Columns.Add("WITHINYRHIGHOPP",typeof(float));
			_dtSymbolData.Columns.Add("52WKHIGH");
			_dtSymbolData.Columns.Add("WITHINYRLOWOPP",typeof(float));
			_dtSymbolData.Columns.Add("52WKLOW");
			_dtSymbolData.Columns.Add("VOLCHGPC",typeof(double));						
            _dtSymbolData.Columns.Add("FOURTEENDMAVG",typeof(double));
            _dtSymbolData.Columns.Add("FIFTYDMVG",typeof(double));
            _dtSymbolData.Columns.Add("HUNDREDDMVG",typeof(double));
            _dtSymbolData.Columns.Add("TWOHUNDREDDMVG",typeof(double));
            // The four Frmper columns hold the percent distance of the price from each moving
            // average. Criteria 14 to 17 filter on them while the grid shows the raw averages.
            _dtSymbolData.Columns.Add("FOURTEENDMAVGFrmper", typeof(double));
            _dtSymbolData.Columns.Add("FIFTYDMVGFrmper", typeof(double));
            _dtSymbolData.Columns.Add("HUNDREDDMVGFrmper", typeof(double));
            _dtSymbolData.Columns.Add("TWOHUNDREDDMVGFrmper", typeof(double));
        }       

        #endregion

        #region Table
        /// <summary>
        /// Turns a double-clicked row into its token and hands it to _cMenuSym; a Token that does
        /// not parse is passed as 0.
        /// </summary>
        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _allrow == null || _allrow.Length < rowIndex) return;

            int tok;
            int.TryParse(_allrow[rowIndex]["Token"].ToString(), out tok);

            _cMenuSym.DoubleClickEvent(tok);
        }
        /// <summary>
        /// Fills the Symbol, Open, High, Low and Close labels from the chosen row, then publishes
        /// its token to the context menu, the grid, LoginManager and the event channels.
        /// </summary>
        private void tbl_RowSelectionChanged(int rowIndex)
        {
            if (cboExchange.Text == null || rowIndex < 0 || _allrow == null || _allrow.Length < 1 || _allrow.Length < rowIndex) return;

            // Remembered so tbl_gotfocus can reselect this row after a criterion or layout change.
            RowIndex = rowIndex;
            lblSymbolD.Text = _allrow[rowIndex]["Ticker"].ToString();
            lblOpenD.Text = _allrow[rowIndex]["Open"].ToString();
            lblHighD.Text = _allrow[rowIndex]["High"].ToString();
            lblLowD.Text = _allrow[rowIndex]["Low"].ToString();
            lblCloseD.Text = _allrow[rowIndex]["Close"].ToString();

            int tok;
            int.TryParse(_allrow[rowIndex]["Token"].ToString(), out tok);

            // The same token goes to _cMenuSym, _tbl and LoginManager, so the context menu acts on
            // the row selected last.
            _cMenuSym.selectedToken = tok;

            _tbl.selectedToken = tok;
            if (rowIndex > 0) _tbl.ClearSelection(_tbl);

            LoginManager.LastTokenSelected = tok;

            // The token goes to the workspace channel when one was passed to the constructor, and
            // always to "SymbolChanged".
            if (_workspace != "") EventManager.Invoke(_workspace, tok);

            EventManager.Invoke("SymbolChanged", tok);
        }

        /// <summary>
        /// Runs for each cell the grid draws. It sets the cell's text, text colour and fill from
        /// the _allrow row and the column ID.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            // Rows come from _allrow, the filtered and sorted result, not from _dtSymbolData.
            if (e.Row < 0 || _allrow == null || _allrow.Length < 1 || _allrow.Length < e.Row) return;
            // The raw value is the DataRow field as text, and the formatting below works from this
            // text, not from the typed value.
            string myValue = _allrow[e.Row][e.ID].ToString();
            // id is the localised caption of the column, the form in which criterion and order-by
            // choices are compared.
            var id = Strings.Strings.Get(e.ID);

            // Maps a moving-average column caption to the caption of its "above" criterion, so
            // choosing that criterion highlights the column. Only the bool constructor fills the
            // map; with the other constructors no moving-average column is highlighted.
            if(columnnamemapping.ContainsKey(id))
            {
                id = columnnamemapping[id];
            }
            
            // rowmod == 0, every third row, selects the alternate shade of a highlighted column.
            int rowmod;
            Math.DivRem(e.Row, 3, out rowmod);

           // Text Color
            if (e.ID.StartsWith("SYMBOL_CHANGE") || e.ID.StartsWith("ONE_YER_RET") || e.ID.StartsWith("YER_TODATE_RET"))
            {
                // Negative values take the down colour. Values starting with "0.00" keep the
                // default colour.
                if (myValue.StartsWith("-"))
                    e.TextColor = TableDefaults.ChangeDownColor;
                else if (!myValue.StartsWith("0.00"))
                    e.TextColor = TableDefaults.ChangeUpColor;
            }
            if (e.ID.StartsWith("SYMBOL_TPRICE") || e.ID.StartsWith("SYMBOL_CHANGE") || e.ID.StartsWith("SYMBOL_CHANGEPC")
                   || e.ID.StartsWith("SYM_RANGEPERC") || e.ID.StartsWith("SYM_BIDOFFERRATIO") || e.ID.StartsWith("SYM_SPREADPERC")
                   || e.ID.StartsWith("SYM_PERATIO") || e.ID.StartsWith("ONE_YER_RET") || e.ID.StartsWith("YER_TODATE_RET")
                   || e.ID.StartsWith("SYM_MARKETCAPCr") || e.ID.StartsWith("SYMBOL_TOTVOL") || e.ID.StartsWith("SYMBOL_TOTVAL")
                   || e.ID.StartsWith("WITHINYRHIGHOPP") || e.ID.StartsWith("52WKHIGH") || e.ID.StartsWith("WITHINYRLOWOPP") || e.ID.StartsWith("52WKLOW")
                   || e.ID.StartsWith("VOLCHGPC") || e.ID.StartsWith("FOURTEENDMAVG") || e.ID.StartsWith("FIFTYDMVG") || e.ID.StartsWith("TWOHUNDREDDMVG") || e.ID.StartsWith("HUNDREDDMVG"))
            {
                double dret;
                double.TryParse(myValue, out dret);
                // Numeric columns show two decimals, and a value that does not parse is shown as
                // 0.00.
                e.CellValue = dret.ToString("F2").Replace(",", "");
            }
            else
            {
                // Exchange and Ticker are shown as stored.
                e.CellValue = myValue;
            }

            if (e.ID.StartsWith("SYMBOL_TOTVOLLK"))
            {
                // From here on rowmod holds the token instead of the row remainder, and the
                // fill-colour checks below read it.
                int.TryParse(_allrow[e.Row]["Token"].ToString(),out rowmod);
                // Volume cells of tokens flagged by isunusual get a theme-dependent text colour,
                // blue under theme 1.
                if (_cMenuInd.isunusual(rowmod))
                {
                    if(Themes.CurrentThemeId() == ThemeId.Light)
                      e.TextColor = Color.Blue;
                    else
                        e.TextColor = Color.FromArgb(0, 175, 240);
                    
                }
            }

            // This check reads the raw text, not the CellValue formatted above.
            if (e.ID.StartsWith("SYM_RANGEPERC") || e.ID.StartsWith("SYM_SPREADPERC") ||
                e.ID.StartsWith("SYM_BIDOFFERRATIO"))
            {
                if (myValue.Equals("0.00"))
                {
                    e.CellValue = "NA";
                }
            }


            // Fill Color
            if (cboR1.Enabled && id == _cb1)
            {
                // Matching is by localised caption. _cb1 is captured at the last successful scan,
                // so the highlight follows that scan, not the current combo. It is dropped while
                // the criterion is unchecked, because the combo is then disabled.
                if (Themes.CurrentThemeId() == ThemeId.Light)
                    e.FillColor = rowmod == 0 ? Color.FromArgb(110, 210, 255) : Color.FromArgb(71, 184, 237);
                else
                    e.FillColor = rowmod == 0 ? Color.FromArgb(2, 76, 109) : Color.FromArgb(3, 137, 196);
            }
            // Same highlight for criterion 2. All four checks use the same colours, so when
            // several match one column, their order does not change the result.
            if (cboR2.Enabled && id == _cb2)
            {
                if (Themes.CurrentThemeId() == ThemeId.Light)
                    e.FillColor = rowmod == 0 ? Color.FromArgb(110, 210, 255) : Color.FromArgb(71, 184, 237);
                else
                    e.FillColor = rowmod == 0 ? Color.FromArgb(2, 76, 109) : Color.FromArgb(3, 137, 196);
            }
            // Criterion 3 highlight, with the same colours and rule as criteria 1 and 2.
            if (cboR3.Enabled && id == _cb3)
            {
                if (Themes.CurrentThemeId() == ThemeId.Light)
                    e.FillColor = rowmod == 0 ? Color.FromArgb(110, 210, 255) : Color.FromArgb(71, 184, 237);
                else
                    e.FillColor = rowmod == 0 ? Color.FromArgb(2, 76, 109) : Color.FromArgb(3, 137, 196);
            }
            // _cb4 is the order-by caption from the last scan. It is highlighted whether or not
            // any criterion is checked.
            if (id == _cb4)
            {
                if (Themes.CurrentThemeId() == ThemeId.Light)
                    e.FillColor = rowmod == 0 ? Color.FromArgb(110, 210, 255) : Color.FromArgb(71, 184, 237);
                else
                    e.FillColor = rowmod == 0 ? Color.FromArgb(2, 76, 109) : Color.FromArgb(3, 137, 196);
            }
        }
        #endregion

        #region  Events


        #region  Form Events

        /// <summary>
        /// Selects the default exchange first, which fills cboSectors, then reloads the last saved
        /// search if the store names one.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Default Exchange
            if (cboExchange.Items.Count > LoginManager.SetDefaultExchangeID)
                cboExchange.SelectedIndex = LoginManager.SetDefaultExchangeID;

            // "OPPFinder" holds either the last scanned saved-search name or the comma list from
            // savecontrols. Loaddefault selects something only when the value equals a saved name.
            // Loadsubcbo must run first so the names are in cbotemp.
            var val = Store.Get("OPPFinder");
            Loadsubcbo();
            // "Select" is the placeholder text Loadsubcbo puts at position 0, so it never names a
            // search.
            if(val != "" && val != "Select")
            Loaddefault(val);

            Logs.WriteFeatureCount("OPPORTUNITY");
        }
        /// <summary>
        /// Reads the comma list that savecontrols writes under "OPPFinder" back into the controls.
        /// </summary>
        private void SetControls()
        {
            var buffer = Store.Get("OPPFinder");

            if (string.IsNullOrEmpty(buffer)) return;

            string[] val = buffer.Split(new[] { "," }, StringSplitOptions.None);

            // A saved search name stored under the same key splits into fewer than 17 fields, so
            // nothing is restored from it. Each bool field goes through bool.Parse, which throws
            // FormatException on other text.
            if (val.Length < 17) return;

            chkR1.Checked = bool.Parse(val[0]);
            txtFrom1.Text = val[1];
            txtTo1.Text = val[2];
            chkR2.Checked = bool.Parse(val[3]);
            txtFrom2.Text = val[4];
            txtTo2.Text = val[5];
            chkR3.Checked = bool.Parse(val[6]);
            txtFrom3.Text = val[7];
            txtTo3.Text = val[8];
            rboAnd.Checked = bool.Parse(val[9]);
            rboOr.Checked = bool.Parse(val[10]);
            rboAnd1.Checked = bool.Parse(val[11]);
            rboOr1.Checked = bool.Parse(val[12]);
            // The last four fields are item texts, not positions.
            cboExchange.SelectedItem = val[13];
            cboSectors.SelectedItem = val[14];
            cboOrderByValue.SelectedItem = val[15];
            cboOrderByType.SelectedItem = val[16];
        }

        /// <summary>
        /// Rebuilds the saved-search list with a "Select" placeholder at position 0. Selecting the
        /// placeholder makes cbotemp_SelectedIndexChanged disable Save and Delete.
        /// </summary>
        private void Loadsubcbo()
        {
            cbotemp.Items.Clear();
            cbotemp.Items.Add("Select");
            cbotemp.SelectedIndex = 0;
            // A null or empty name list leaves only the placeholder.
            string[] wlnames = oppfin.GetWL();
            if (wlnames == null || wlnames.Length == 0) return;
            foreach (string t in wlnames) cbotemp.Items.Add(t);
        }

        /// <summary>
        /// Selecting a known name raises cbotemp_SelectedIndexChanged, which copies that search's
        /// stored values into the controls before the timer's first scan.
        /// </summary>
        private void Loaddefault(string def)
        {
            try
            {
                // IndexOf returns -1 for an unknown name, which clears the selection.
                cbotemp.SelectedIndex = cbotemp.Items.IndexOf(def);
            }
            catch
            { }
            // Enabled even when nothing matched, so the first scan runs one timer interval (15
            // seconds) after load.
            timer1.Enabled = true;
        }

        private void OnCustomizeClick(object sender, EventArgs e)
        {

            _tbl.Customize(_tm.CustomizeTable());
        }

        #endregion

        #region Filter

        /// <summary>
        /// UPDATES ROWS OF DATATABLE
        /// </summary>
        /// <param name="i"></param>
        /// <param name="tk"></param>
        private void UpdateDataTable(int i, int tk)
        {
            // Exchange
            string xchg = Symbols.Symbols.MarketName(tk);

            // Symbol
            string symbol = Symbols.Symbols.Ticker(tk);
            // For series "XX" the symbol's name is shown in place of its ticker.
            if (Symbols.Symbols.Series(tk).ToUpper() == "XX") symbol = Symbols.Symbols.Name(tk);

            // LTP
            float ltp;
            // Called once per token of _idxTokens, with i as the 1-based RowId. Every market value
            // is read as text and parsed with TryParse, so missing or non-numeric text becomes 0,
            // and the scan's "<> 0" guard then drops the row for a criterion on that column.
            float.TryParse(Data.Symbol.Value(tk, "SYMBOL_TPRICE"), out ltp);

            // Change
            float ch;
            float.TryParse(Data.Symbol.Value(tk, "SYMBOL_CHANGE"), out ch);

            // Change%
            float cp;
            float.TryParse(Data.Symbol.Value(tk, "SYMBOL_CHANGEPC"), out cp);

            // High/Low/Open/Close
            float hp, lp, op, cl;
            float.TryParse(Data.Symbol.Value(tk, "SYMBOL_HIGH"), out hp);
            float.TryParse(Data.Symbol.Value(tk, "SYMBOL_LOW"), out lp);
            float.TryParse(Data.Symbol.Value(tk, "SYMBOL_OPEN"), out op);
            float.TryParse(Data.Symbol.Value(tk, "SYMBOL_CLOSE"), out cl);

            // Volume
            double qty;
            // Volume is parsed as double here and as float again at the VOLCHGPC step below.
            double.TryParse(Data.Symbol.Value(tk, "SYMBOL_TOTVOL"), out qty);

            // AvgPrice
            float avg, bp, ap;
            float.TryParse(Data.Symbol.Value(tk, "SYMBOL_AVG"), out avg);
            float.TryParse(Data.Symbol.Value(tk, "SYMBOL_BID"), out bp);
            float.TryParse(Data.Symbol.Value(tk, "SYMBOL_ASK"), out ap);

            // Paisewise Change (1YR)
            float oy;
            // The one-year and year-to-date returns and the P/E come from LiveScannerData as text
            // and become 0 when they do not parse.
            float.TryParse(LiveScannerData.GetOYReturn(tk), out oy);

            //YTD return
            float ytd;
            float.TryParse(LiveScannerData.GetYTDReturn(tk), out ytd);

            // P/E Ratio
            double pe;
            double.TryParse(LiveScannerData.GetPERatio(tk), out pe);

            double ma14;
            // GetMovingAvg's result is turned into text and parsed back, so the value becomes 0
            // whenever that text is not a plain number.
            double.TryParse(LiveScannerData.GetMovingAvg(tk,14).ToString(), out ma14);
            double ma50;
            double.TryParse(LiveScannerData.GetMovingAvg(tk, 50).ToString(), out ma50);

            double ma100;
            double.TryParse(LiveScannerData.GetMovingAvg(tk, 100).ToString(), out ma100);
            double ma200;
            double.TryParse(LiveScannerData.GetMovingAvg(tk, 200).ToString(), out ma200);

            // Gives the percent distance of the last price from each moving average. For example,
            // a price of 110 over an average of 100 gives +10. A zero average leaves 0, which the
            // "<> 0" part of the scan filter excludes.
            double ma14per = 0;
            if (Math.Abs(ma14) > 0)
            {
                ma14per = ((ltp - ma14)/(ma14))*100;
            }
            double ma50per = 0;
            if (Math.Abs(ma50) > 0)
            {
                ma50per = ((ltp - ma50) / (ma50)) * 100;
            }
            double ma100per = 0;
            if (Math.Abs(ma100) > 0)
            {
                ma100per = ((ltp - ma100) / (ma100)) * 100;
            }
            double ma200per = 0;
            if (Math.Abs(ma200) > 0)
            {
                ma200per = ((ltp - ma200) / (ma200)) * 100;
            }

            // Range%
            double rp = 0;
            // Day range as a percent of the low, rounded to 2 places: high 105 and low 100 give 5.
            if (hp != 0 && lp != 0) rp = Math.Round(((hp - lp) / lp) * 100, 2);

            // W52High/ W52Low/ W52HighOpp/ W52LowOpp
			float w52h;
			float w52l;
            float w52hopp = 0;
			float w52lopp = 0;
			// A 52-week value that does not parse stays 0, which skips the matching distance below
			// and leaves that distance at 0.
			float.TryParse(LiveScannerData.GetW52High(tk), out w52h);
			float.TryParse(LiveScannerData.GetW52Low(tk), out w52l);
			// WITHINYRHIGHOPP is how far the price sits below the 52-week high, in percent of that
			// high. WITHINYRLOWOPP is how far it sits above the 52-week low, in percent of that
			// low. With a high of 200, a low of 100 and a price of 150, they are 25 and 50.
			if(w52h != 0)
				w52hopp = ((w52h - ltp) / w52h) * 100;
			if (w52l != 0)
                w52lopp = ((ltp - w52l) / w52l) * 100;

            // Total Value
            double totval;
            // SYMBOL_TOTVAL feeds only the crore conversion below.
            double.TryParse(Data.Symbol.Value(tk, "SYMBOL_TOTVAL"), out totval);

            // Spread %
            double ssp = 0;
            // Spread as a percent of the ask, rounded: ask 100.5 and bid 100 give 0.5. It stays 0
            // when either side is 0.
            if (ap != 0 && bp != 0) ssp = Math.Round(((ap - bp) / ap) * 100, 2);

          

            // Values in Cr
            double vlcr, volk;
            // Converts value to crore (÷10,000,000) and volume to lakh (÷100,000) with 2 decimals.
            // For example, a value of 25,000,000 gives 2.5, and a volume of 250,000 gives 2.5. The
            // "N2" text carries group separators, which the default style of double.TryParse
            // accepts.
            double.TryParse((totval / 10000000).ToString("N2"), out vlcr);

			double.TryParse((qty / 100000).ToString("N2"), out volk);

            // Buy Vol / Sell Vol
            int.TryParse(Data.Symbol.Value(tk, "SYMBOL_TOTBID"), out _totalBidQty);
            // Both order-book quantity reads leave 0 on empty or non-numeric text, because
            // btnScan_Click calls this method outside its try block.
            int.TryParse(Data.Symbol.Value(tk, "SYMBOL_TOTASK"), out _totalAskQty);

				// Volume change against average daily volume
				double voldaydif = 0;
				float vol;
            float.TryParse(Data.Symbol.Value(tk, "SYMBOL_TOTVOL"), out vol);
				float avgvol = GetAvgDailyVolume(tk);
				// Percent change of today's volume against the average from GetAvgDailyVolume:
				// 150,000 against 100,000 gives 50. It stays 0 when either is 0.
				if (vol != 0 && avgvol != 0)
					voldaydif = ((vol - avgvol)/avgvol)*100;

				// Buy/Sell
				double bsratio = 0;
				// Bid-to-ask quantity ratio: 3,000 against 2,000 gives 1.5. It stays 0 when either
				// side is 0.
				if (_totalAskQty != 0 && _totalBidQty !=0)
					bsratio = Convert.ToDouble(_totalBidQty) / Convert.ToDouble(_totalAskQty);

			// Market cap in cr.
			double lotsize = Math.Round(Symbols.Groups.GetTotalShares(_mid, symbol)*ltp/10000000,2);
            // lotsize, computed just before, is the market cap in crore: total shares × last price
            // / 10,000,000, rounded to 2 places. For example, 50,000,000 shares at 200 give 1000.
            // It reads _mid, the market currently selected, and uses ltp, which is 0 for
            // non-numeric text. Locker is static, so every open finder window locks on the same
            // object.
            lock (Locker)
            {       
                // The value order must match the column order in CreateTableStruct. The table has
                // no primary key, so LoadDataRow appends a row on every call; btnScan_Click clears
                // the table before rebuilding. SYMBOL_ID and Ticker both receive the display
                // symbol.
                _dtSymbolData.LoadDataRow(new object[]
                {
                i.ToString(),xchg,symbol,symbol,
                ltp,ch,cp,
				hp,lp,op,cl,
                volk,bsratio,rp,ssp,oy,ytd,pe,lotsize,vlcr,tk.ToString(),
                w52hopp,w52h,w52lopp,w52l,voldaydif,ma14,ma50,ma100,ma200,
                ma14per,ma50per,ma100per,ma200per }
                    , true);
            }
        }

        /// <summary>
        /// GET AVG VOL
        /// </summary>
        /// <param name="tok"></param>
        /// <returns></returns>
        private float GetAvgDailyVolume(int tok)
        {
            // Returns 0 when the value cannot be parsed, which leaves VOLCHGPC at 0 for that
            // symbol.
            float vol;

			// GetAvgDailyVol5's result is turned into text and parsed back as float.
			float.TryParse(LiveScannerData.GetAvgDailyVol5(tok).ToString(), out vol);

			return vol;
        }

        /// <summary>
        /// VALIDATE
        /// </summary>
        /// <returns></returns>
        private bool ValidateText()
        {
            // Every checked criterion needs both bounds. With nothing checked, isValid stays false
            // and the message is shown. Bounds are not checked as numbers, so btnScan_Click reads
            // unparseable text as 0.
            bool isValid = false;

            // Branches go from most to fewest checked criteria, so each non-empty combination of
            // checked boxes meets exactly one branch.
            if (chkR1.Checked && chkR2.Checked && chkR3.Checked)
            {
                // Trim makes a bound of only spaces count as empty.
                if (txtFrom1.Text.Trim() != "" && txtTo1.Text.Trim() != "" && txtFrom2.Text.Trim() != "" && txtTo2.Text.Trim() != "" && txtFrom3.Text.Trim() != "" && txtTo3.Text.Trim() != "")
                    isValid = true;
                else
                    isValid = false;
            }
            else if (chkR1.Checked && chkR2.Checked)
            {
                if (txtFrom1.Text.Trim() != "" && txtTo1.Text.Trim() != "" && txtFrom2.Text.Trim() != "" && txtTo2.Text.Trim() != "")
                    isValid = true;
                else
                    isValid = false;
            }
            else if (chkR2.Checked && chkR3.Checked)
            {
                if (txtFrom2.Text.Trim() != "" && txtTo2.Text.Trim() != "" && txtFrom3.Text.Trim() != "" && txtTo3.Text.Trim() != "")
                    isValid = true;
                else
                    isValid = false;
            }
            else if (chkR1.Checked && chkR3.Checked)
            {
                if (txtFrom1.Text.Trim() != "" && txtTo1.Text.Trim() != "" && txtFrom3.Text.Trim() != "" && txtTo3.Text.Trim() != "")
                    isValid = true;
                else
                    isValid = false;
            }
            else if (chkR1.Checked)
            {
                if (txtFrom1.Text.Trim() != "" && txtTo1.Text.Trim() != "")
                    isValid = true;
                else
                    isValid = false;
            }
            else if (chkR2.Checked)
            {
                if (txtFrom2.Text.Trim() != "" && txtTo2.Text.Trim() != "")
                    isValid = true;
                else
                    isValid = false;
            }
            else if (chkR3.Checked)
            {
                if (txtFrom3.Text.Trim() != "" && txtTo3.Text.Trim() != "")
                    isValid = true;
                else
                    isValid = false;
            }

            if (!isValid)
            {
                ConfirmBox.Show(Strings.Strings.Get("MSG_ENTERVALUE"));
            }
            return isValid;
        }

        #endregion

        #region Exchange and Sector

        /// <summary>
        /// POPULATE SETS
        /// </summary>
        private void PopulateSectors()
        {
            // Builds, in order, "All Markets", the market indices, "Underlying FnO Scrips", a
            // separator, then the sorted sector indices, each subject to the size limit.
            cboSectors.Items.Clear();

            // "M" yields market indices and "SR" sector indices. Each entry is offered only when
            // its token count is within FeatureMaster.TotalSymbol, so every listed entry passes
            // the limit in isallowed.
            string[] Mindices = Symbols.SIMap.Indices(_mid, "M");
            string[] Msecindices = Symbols.SIMap.Indices(_mid, "SR");
            if (Mindices != null && Mindices.Length != 0)
            {
                // "All Markets" is offered only when the whole cash list of the market fits the
                // limit.
                List<int> idxtokenslist = Symbols.Symbols.CashTokens(_mid);
                if(idxtokenslist != null && idxtokenslist.Count <= FeatureMaster.TotalSymbol)
                    cboSectors.Items.Add("All Markets");
                foreach (string indexname in Mindices)
                {
                    idxtokenslist = Symbols.SIMap.MappedTokensList(_mid, indexname);
                    if (idxtokenslist != null && idxtokenslist.Count <= FeatureMaster.TotalSymbol)
                        cboSectors.Items.Add(indexname);
                }
                // CashInFO gives the tokens behind "Underlying FnO Scrips", and isallowed makes
                // the same call when that entry is chosen.
                idxtokenslist = Symbols.Symbols.CashInFO(_mid);
                if (idxtokenslist != null && idxtokenslist.Count <= FeatureMaster.TotalSymbol)
                    cboSectors.Items.Add("Underlying FnO Scrips");
            }
            // For market id 3 with the exchange text MCX, "All Markets" goes to the top when the
            // derivative list fits the limit. Remove does nothing when the item is absent, so
            // Insert adds it in that case.
            if (_mid == 3 && cboExchange.SelectedItem.ToString().ToUpper() == "MCX")
            {
                List<int> idxtokenslist = Symbols.Symbols.FODerivative(_mid);
                if (idxtokenslist != null && idxtokenslist.Count <= FeatureMaster.TotalSymbol)
                {
                    cboSectors.Items.Remove("All Markets");
                    cboSectors.Items.Insert(0, "All Markets");
                }
            }

            if (Msecindices != null && Msecindices.Length != 0)
            {
                // Sorted by the default string comparison before adding.
                Array.Sort(Msecindices);
                // The separator is added only when more than one entry precedes it.
                if (cboSectors.Items.Count > 1) cboSectors.Items.Add("__________________________");


                // Each sector is paired with its token list so the size filter can drop lists that
                // are null or over the limit.
                var sectoritems = from string index in Msecindices
                                  select new { index, idxTokens = Symbols.SIMap.MappedTokensList(_mid, index) };

                var f = from a in sectoritems
                        where (a.idxTokens != null && a.idxTokens.Count <= FeatureMaster.TotalSymbol)
                        select a.index;

                foreach (var i in f)
                {
                    cboSectors.Items.Add(i);
                }
            }

            if (cboSectors.Items.Count > 0)
            {
                // Market 1 prefers "Underlying FnO Scrips" and market 2 "SENSEX". If SENSEX is
                // absent, IndexOf gives -1 and nothing is selected.
                switch (_mid)
                {
                    case 1:
						cboSectors.SelectedIndex = cboSectors.Items.Contains("Underlying FnO Scrips") ? cboSectors.Items.IndexOf("Underlying FnO Scrips") : 0;
                        break;
                    case 2:
                        cboSectors.SelectedIndex = cboSectors.Items.IndexOf("SENSEX");
                        break;
                    default:
                        cboSectors.SelectedIndex = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Fills the benchmark list for criteria 12 and 13 with every market and sector index,
        /// without the token-count filter used for cboSectors.
        /// </summary>
        private void PopulateSectors1()
        {
            // Refilled whenever a criterion picks index 12 or 13, and on an exchange change while
            // the combo is enabled.
            cboidxperf.Items.Clear();

            string[] Mindices = Symbols.SIMap.Indices(_mid, "M");
            string[] Msecindices = Symbols.SIMap.Indices(_mid, "SR");
            if (Mindices != null && Mindices.Length != 0)
            {
                // Market indices first, then sector indices, in the order SIMap returns them, with
                // no separator.
                cboidxperf.Items.AddRange(Mindices);
            }

            if (Msecindices != null && Msecindices.Length != 0)
            {
                cboidxperf.Items.AddRange(Msecindices);
            }

            if (cboidxperf.Items.Count > 0)
            {
                switch (_mid)
                {
                    case 1:
                        // Same default selection rules as cboSectors.
                        cboidxperf.SelectedIndex = cboidxperf.Items.Contains("Underlying FnO Scrips") ? cboidxperf.Items.IndexOf("Underlying FnO Scrips") : 0;
                        break;
                    case 2:
                        cboidxperf.SelectedIndex = cboidxperf.Items.IndexOf("SENSEX");
                        break;
                    default:
                        cboidxperf.SelectedIndex = 0;
                        break;
                }
            }
        }
		/// <summary>
		/// EXCHANGE SELECTED CHANGED
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cboExchange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // _si is stored for isallowed, which runs later from the sector change.
            _si = cboExchange.SelectedIndex;
			cboSectors.Enabled = true;
            if (cboExchange.Enabled)
            {
                // Below marketcount the position is a broker market. An inactive market shows a
                // message and leaves the sector list empty and disabled.
                if (_si < marketcount)
                {
					// Maps the position to a market id through the same call PopulateExchange
					// used.
					_mid = UC.GetBrokerMktID(cboExchange.SelectedIndex);
					string exname = UC.GetMarketName(_mid);
					if (!UC.IsActiveMarket(_mid))
					{
						ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + exname + " " + Strings.Strings.Get("XCH"));
						cboSectors.Items.Clear();
						cboSectors.Enabled = false;
					}
					if (UC.IsActiveMarket(_mid))
					{
						PopulateSectors();
						// The benchmark list is refreshed only while a criterion at index 12 or 13
						// keeps cboidxperf enabled.
						if (cboidxperf.Enabled)
						 PopulateSectors1();
					}
                }
                // In watchlist mode the second combo lists watchlists instead of sectors, with the
                // first selected.
                if (_si >= marketcount)
                {
                    cboSectors.Items.Clear();
					cboSectors.Enabled = true;

                    // WList.GetWL supplies the watchlist names. Selecting the first one raises the
                    // sector handler, which resolves its tokens through isallowed.
                    cboSectors.Items.AddRange(WList.GetWL());
                    if (cboSectors.Items.Count > 0)
                        cboSectors.SelectedIndex = 0;
                }
                
            }
            else
            {
                // With the exchange combo disabled, meaning entitlement is not above Diamond, only
                // watchlists can be scanned.
                cboSectors.Items.Clear();
                cboSectors.Enabled = true;

                cboSectors.Items.AddRange(WList.GetWL());
                if (cboSectors.Items.Count > 0)
                    cboSectors.SelectedIndex = 0;
            }

            // Any exchange change re-enables Find Now, even with no criterion checked;
            // ValidateText then stops the scan.
            btnScan.Enabled = true;
            tbl_gotfocus(null,null);
        }
        #endregion

        #region  Parameter Selection

        /// <summary>
        /// Enables or disables the first criterion's controls together with its checkbox. The
        /// combo's Enabled state then serves as the criterion-on flag that tbl_PaintCell and
        /// btncreate_Click read.
        /// </summary>
        private void chkR1_CheckedChanged(object sender, EventArgs e)
        {
            if (chkR1.Checked)
            {
                cboR1.Enabled = true;
                txtFrom1.Enabled = true;
                txtTo1.Enabled = true;
                btnScan.Enabled = true;
            }
            else
            {
                // Unchecking clears both bounds and, when no criterion remains, disables Find Now.
                cboR1.Enabled = false;
                txtFrom1.Text = "";
                txtFrom1.Enabled = false;
                txtTo1.Text = "";
                txtTo1.Enabled = false;
                if (!chkR2.Checked && !chkR3.Checked)
                {
                    btnScan.Enabled = false;
                }
            }
            // Reselects the remembered row so the highlight survives the change.
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// Same pattern as chkR1_CheckedChanged for the second criterion.
        /// </summary>
        private void chkR2_CheckedChanged(object sender, EventArgs e)
        {
            if (chkR2.Checked)
            {
                cboR2.Enabled = true;
                txtFrom2.Enabled = true;
                txtTo2.Enabled = true;
                btnScan.Enabled = true;
            }
            else
            {
                cboR2.Enabled = false;
                txtFrom2.Text = "";
                txtFrom2.Enabled = false;
                txtTo2.Text = "";
                txtTo2.Enabled = false;
                if (!chkR1.Checked && !chkR3.Checked)
                {
                    btnScan.Enabled = false;
                }
            }
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// Same pattern as chkR1_CheckedChanged for the third criterion.
        /// </summary>
        private void chkR3_CheckedChanged(object sender, EventArgs e)
        {
            if (chkR3.Checked)
            {
                cboR3.Enabled = true;
                txtFrom3.Enabled = true;
                txtTo3.Enabled = true;
                btnScan.Enabled = true;
            }
            else
            {
                cboR3.Enabled = false;
                txtFrom3.Text = "";
                txtFrom3.Enabled = false;
                txtTo3.Text = "";
                txtTo3.Enabled = false;
                if (!chkR1.Checked && !chkR2.Checked)
                {
                    btnScan.Enabled = false;
                }
            }
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// Column that criterion 1 filters on, set by cboR1_SelectedIndexChanged from the selected
        /// position.
        /// </summary>
        private string _scanExp1 ="";
        /// <summary>
        /// Maps the chosen criterion to the DataTable column btnScan_Click filters on and decides
        /// whether the benchmark combo is needed.
        /// </summary>
        private void cboR1_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnScan.Enabled = true;
            // cboidxperf is disabled first and re-enabled below only if any of the three criteria
            // is index-relative.
            cboidxperf.Enabled = false;
            int tempcboR1selectedindex = cboR1.SelectedIndex;
            // Assigning the unchanged index does not raise SelectedIndexChanged again, so this
            // does not recurse.
            cboR1.SelectedIndex = tempcboR1selectedindex;
            // _isidx belongs to criterion 1; _isidx2 and _isidx3 keep the state of the other two,
            // so the benchmark stays on while any of them needs it.
            _isidx = false;
            cboidxperf.Enabled = false;
            // The cases follow the order of _comboitems. Inserting or moving an entry there shifts
            // every case here and in cboR2 and cboR3, the 12/13 checks in btnScan_Click, and the
            // meaning of saved searches.
            switch (cboR1.SelectedIndex)
            {
                case 0:
                    _scanExp1 = "SYMBOL_TPRICE";
                    break;

                case 1:
                    _scanExp1 = "SYMBOL_CHANGEPC";
                    break;

                case 2:
                    _scanExp1 = "SYM_PERATIO";
                    break;
					
                case 3:
                    _scanExp1 = "SYM_MARKETCAPCr";
                    break;

				case 4:
					_scanExp1 = "ONE_YER_RET";
					break;
					
				case 5:
                    _scanExp1 = "YER_TODATE_RET";
                    break;

                case 6:
                    _scanExp1 = "SYM_RANGEPERC";
                    break;

                case 7:
					_scanExp1 = "SYMBOL_TOTVOLLK";
                    break;

                case 8:
                    _scanExp1 = "SYMBOL_TOTVALCR";
                    break;

				case 9:
					_scanExp1 = "WITHINYRHIGHOPP";
					break;

				case 10:
					_scanExp1 = "WITHINYRLOWOPP";
					break;

				case 11:
					_scanExp1 = "VOLCHGPC";
					break;
                // Indices 12 and 13 both filter SYMBOL_CHANGEPC; btnScan_Click tells them apart by
                // SelectedIndex when it shifts the bounds.
                case 12:
                    _scanExp1 = "SYMBOL_CHANGEPC";
                    _isidx = true;
                    PopulateSectors1();
                    break;
                case 13:
                    _scanExp1 = "SYMBOL_CHANGEPC";
                    _isidx = true;
                    PopulateSectors1();
                    break;
                case 14:
                    _scanExp1 = "FOURTEENDMAVGFrmper";
                    break;
                case 15:
                    _scanExp1 = "FIFTYDMVGFrmper";
                    break;
                case 16:
                    _scanExp1 = "HUNDREDDMVGFrmper";
                    break;
                case 17:
                    _scanExp1 = "TWOHUNDREDDMVGFrmper";
                    break;
            }
            if (_isidx || _isidx2 || _isidx3)
            {
                cboidxperf.Enabled = true;
            }
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// Column that criterion 2 filters on.
        /// </summary>
        private string _scanExp2 ="";
        /// <summary>
        /// Mirrors cboR1_SelectedIndexChanged for criterion 2 and tracks _isidx2.
        /// </summary>
        private void cboR2_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnScan.Enabled = true;
            int tempcboR2selectedindex = cboR2.SelectedIndex;
            cboR2.SelectedIndex = tempcboR2selectedindex;
            _isidx2 = false;
            cboidxperf.Enabled = false;
            switch (cboR2.SelectedIndex)
            {
                case 0:
                    _scanExp2 = "SYMBOL_TPRICE";
                    break;

                case 1:
                    _scanExp2 = "SYMBOL_CHANGEPC";
                    break;

                case 2:
                    _scanExp2 = "SYM_PERATIO";
                    break;

                case 3:
                    _scanExp2 = "SYM_MARKETCAPCr";
                    break;

				case 4:
					_scanExp2 = "ONE_YER_RET";
					break;

				case 5:
					_scanExp2 = "YER_TODATE_RET";
					break;

				case 6:
                    _scanExp2 = "SYM_RANGEPERC";
                    break;

                case 7:
					_scanExp2 = "SYMBOL_TOTVOLLK";
                    break;

                case 8:
                    _scanExp2 = "SYMBOL_TOTVALCR";
                    break;

				case 9:
					_scanExp2 = "WITHINYRHIGHOPP";
					break;

				case 10:
					_scanExp2 = "WITHINYRLOWOPP";
					break;

				case 11:
					_scanExp2 = "VOLCHGPC";
					break;
                case 12:
                    _scanExp2 = "SYMBOL_CHANGEPC";
                    _isidx2 = true;
                    PopulateSectors1();
                    break;
                case 13:
                    _scanExp2 = "SYMBOL_CHANGEPC";
                    _isidx2 = true;
                    PopulateSectors1();
                    break;
                case 14:
                    _scanExp2 = "FOURTEENDMAVGFrmper";
                    break;
                case 15:
                    _scanExp2 = "FIFTYDMVGFrmper";
                    break;
                case 16:
                    _scanExp2 = "HUNDREDDMVGFrmper";
                    break;
                case 17:
                    _scanExp2 = "TWOHUNDREDDMVGFrmper";
                    break;
            }
            if (_isidx || _isidx2 || _isidx3)
            {
                cboidxperf.Enabled = true;
            }
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// Column that criterion 3 filters on.
        /// </summary>
        private string _scanExp3 ="";
        private string _scanExp4 = "";
        /// <summary>
        /// Mirrors cboR1_SelectedIndexChanged for criterion 3 and tracks _isidx3.
        /// </summary>
        private void cboR3_SelectedIndexChanged(object sender, EventArgs e)
        {
            int tempcboR3selectedindex = cboR3.SelectedIndex;
            btnScan.Enabled = true;
            cboidxperf.Enabled = false;

            cboR3.SelectedIndex = tempcboR3selectedindex;
            _isidx3 = false;
            switch (cboR3.SelectedIndex)
            {
                case 0:
                    _scanExp3 = "SYMBOL_TPRICE";
                    break;

                case 1:
                    _scanExp3 = "SYMBOL_CHANGEPC";
                    break;

                case 2:
                    _scanExp3 = "SYM_PERATIO";
                    break;

                case 3:
                    _scanExp3 = "SYM_MARKETCAPCr";
                    break;

				case 4:
					_scanExp3 = "ONE_YER_RET";
					break;

				case 5:
					_scanExp3 = "YER_TODATE_RET";
					break;

				case 6:
                    _scanExp3 = "SYM_RANGEPERC";
                    break;

                case 7:
					_scanExp3 = "SYMBOL_TOTVOLLK";
                    break;

                case 8:
                    _scanExp3 = "SYMBOL_TOTVALCR";
                    break;

				case 9:
					_scanExp3 = "WITHINYRHIGHOPP";
					break;

				case 10:
					_scanExp3 = "WITHINYRLOWOPP";
					break;

				case 11:
					_scanExp3 = "VOLCHGPC";
					break;
                case 12:
                    _scanExp3 = "SYMBOL_CHANGEPC";
                    _isidx3 = true;
                    PopulateSectors1();
                    break;
                case 13:
                    _scanExp3 = "SYMBOL_CHANGEPC";
                    _isidx3 = true;
                    PopulateSectors1();
                    break;
                case 14:
                    _scanExp3 = "FOURTEENDMAVGFrmper";
                    break;
                case 15:
                    _scanExp3 = "FIFTYDMVGFrmper";
                    break;
                case 16:
                    _scanExp3 = "HUNDREDDMVGFrmper";
                    break;
                case 17:
                    _scanExp3 = "TWOHUNDREDDMVGFrmper";
                    break;
            }
            if(_isidx || _isidx2 || _isidx3)
            {
                cboidxperf.Enabled = true;
            }
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// Joins criterion 1 to the next checked criterion, which is criterion 2, or criterion 3
        /// when 2 is unchecked. _boolCnt1 joins criterion 2 to criterion 3.
        /// </summary>
        private string _boolCnt = " AND "; 
        /// <summary>
        /// The radio handlers only set the joiner strings and re-enable Find Now. Only the handler
        /// of the newly checked button changes the string, since the other one sees Checked false.
        /// </summary>
        private void rboAnd_CheckedChanged(object sender, EventArgs e)
        {
            if (rboAnd.Checked)
            {
                _boolCnt = " AND ";
            }
            btnScan.Enabled = true;
        }

        private void rboOr_CheckedChanged(object sender, EventArgs e)
        {
            btnScan.Enabled = true;
            if (rboOr.Checked)
            {
                _boolCnt = " OR ";
            }
        }

        private string _boolCnt1 = " AND ";
        private string _boolCnt2 = " AND ";
        /// <summary>
        /// rboAnd1 and rboOr1 set _boolCnt1 the same way rboAnd and rboOr set _boolCnt.
        /// </summary>
        private void rboAnd1_CheckedChanged(object sender, EventArgs e)
        {
            btnScan.Enabled = true;
            if (rboAnd1.Checked)
            {
                _boolCnt1 = " AND ";
            }
        }

        private void rboOr1_CheckedChanged(object sender, EventArgs e)
        {
            btnScan.Enabled = true;
            if (rboOr1.Checked)
            {
                _boolCnt1 = " OR ";
            }
        }
        #endregion

        #region  Symbol Data
        /// <summary>
        /// Rebuilds the whole symbol table from _idxTokens, filters and sorts it into _allrow, then
        /// restarts the 15-second refresh. timer1_Tick calls this as well.
        /// </summary>
        private void btnScan_Click(object sender, EventArgs e)
        {
            // A failed check returns before anything is cleared, so the previous rows stay, and
            // when the call came from timer1_Tick the timer stays off.
            if (!ValidateText()) return;
            // Rows are cleared before the new universe is read, so the grid is empty while the
            // table is rebuilt.
            _dtSymbolData.Clear();
            _allrow = null;
            _tbl.RowCount = 0;
            string scanString = "";

            // _idxTokens is set by isallowed when an exchange, index or watchlist is chosen.
            // Without it nothing is scanned and the refresh timer is not restarted.
            if (_idxTokens == null) return;

            // RowId numbering starts at 1.
            int i = 1;
            // i++ inside the lambda numbers RowId 1, 2, 3 in _idxTokens order.
            _idxTokens.ForEach(t => UpdateDataTable(i++, t));
            _dtSymbolData.AcceptChanges();

            try
            {
                float tempvalue1, tempvalue2, tempvalue3, tempvalue4, tempvalue5, tempvalue6, _tempvalue;
                float _tempto = 0f;
                // Bounds that do not parse read as 0. tempvalue1 to 3 are the To bounds and
                // tempvalue4 to 6 the From bounds of criteria 1 to 3.
                float.TryParse(txtTo1.Text.Trim(), out tempvalue1);
                float.TryParse(txtTo2.Text.Trim(), out tempvalue2);
                float.TryParse(txtTo3.Text.Trim(), out tempvalue3);
                float.TryParse(txtFrom1.Text.Trim(), out tempvalue4);
                float.TryParse(txtFrom2.Text.Trim(), out tempvalue5);
                float.TryParse(txtFrom3.Text.Trim(), out tempvalue6);
                float tempidxvalue = 0;
                // The index offset applies only while cboidxperf is enabled. The cboR handlers
                // enable it only when some criterion is at index 12 or 13. The comparison uses the
                // index's change percent at the moment of this scan.
                if(cboidxperf.Enabled)
                {

                    // The benchmark's change percent is looked up by the combo's text through
                    // IndexPosition. Text that does not parse leaves 0, so the bounds are not
                    // shifted.
                    float.TryParse(Data.Index.Value(Data.Index.IndexPosition(cboidxperf.Text), "INDEX_CHANGE_PERCENT"), out tempidxvalue);
                    // The outperform criterion (index 12) shifts the user's range by the change
                    // percent of the index picked in cboidxperf. With the index at +1.5, a range
                    // of 2 to 5 becomes 3.5 to 6.5 on SYMBOL_CHANGEPC.
                    if (cboR1.SelectedIndex == 12)
                    {
                        tempvalue1 = tempidxvalue + tempvalue1;
                        tempvalue4 = tempidxvalue + tempvalue4;
                    }
                    if (cboR2.SelectedIndex == 12)
                    {
                        tempvalue2 = tempidxvalue + tempvalue2;
                        tempvalue5 = tempidxvalue + tempvalue5;
                    }
                    if (cboR3.SelectedIndex == 12)
                    {
                        tempvalue3 = tempidxvalue + tempvalue3;
                        tempvalue6 = tempidxvalue + tempvalue6;
                    }
                    // The underperform criterion (index 13) mirrors the bounds around the index
                    // change: new From = index − To and new To = index − From. With the index at
                    // +1.5 and a range of 2 to 5, symbols between −3.5 and −0.5 match.
                    if (cboR1.SelectedIndex == 13)
                    {
                        float.TryParse(txtTo1.Text.Trim(), out _tempto);
                        float.TryParse(txtFrom1.Text.Trim(), out _tempvalue);
                        tempvalue1 = tempidxvalue - _tempvalue;
                        tempvalue4 = tempidxvalue - _tempto;

                    }
                    if (cboR2.SelectedIndex == 13)
                    {
                        float.TryParse(txtTo2.Text.Trim(), out _tempto);
                        float.TryParse(txtFrom2.Text.Trim(), out _tempvalue);
                        tempvalue2 = tempidxvalue - _tempvalue;
                        tempvalue5 = tempidxvalue - _tempto;
                    }
                    if (cboR3.SelectedIndex == 13)
                    {
                        float.TryParse(txtTo3.Text.Trim(), out _tempto);
                        float.TryParse(txtFrom3.Text.Trim(), out _tempvalue);
                        tempvalue3 = tempidxvalue - _tempvalue;
                        tempvalue6 = tempidxvalue - _tempto;
                    }
                }

                // Each checked criterion first drops rows whose value is exactly 0, so a symbol
                // whose value could not be parsed never matches. In DataTable expressions AND
                // binds tighter than OR. With _boolCnt AND and _boolCnt1 OR the filter is (r1 and
                // r2) or r3; with OR then AND it is r1 or (r2 and r3).
                if (chkR1.Checked && chkR2.Checked && chkR3.Checked)
                {
                        // With all three checked, every value must be non-zero before any range is
                        // tested, whichever joiners are chosen.
                        scanString = _scanExp1 + "<> 0 AND " + _scanExp2 + " <> 0 AND " + _scanExp3 + " <> 0 AND (" + _scanExp1 + " >= " + tempvalue4 + " AND " + _scanExp1 + " <= " + tempvalue1 + _boolCnt + _scanExp2 + " >= " + tempvalue5 + " AND " + _scanExp2 + " <= " + tempvalue2 + _boolCnt1 + _scanExp3 + " >= " + tempvalue6 + " AND " + _scanExp3 + " <= " + tempvalue3 + ")";
                }
                else if (chkR1.Checked && chkR2.Checked)
                {
                        // With criterion 1 on SYM_PERATIO from 5 to 20, criterion 2 on
                        // SYM_MARKETCAPCr from 100 to 500 and _boolCnt OR, the string is
                        // SYM_PERATIO <> 0 AND SYM_MARKETCAPCr <> 0 AND (SYM_PERATIO >= 5 AND
                        // SYM_PERATIO <= 20 OR SYM_MARKETCAPCr >= 100 AND SYM_MARKETCAPCr <= 500).
                        // Both guards sit outside the parentheses, so even under OR a row needs
                        // both values non-zero.
                        scanString = _scanExp1 + " <> 0 AND " + _scanExp2 + " <> 0 AND (" + _scanExp1 + " >= " + tempvalue4 + " AND " + _scanExp1 + " <= " + tempvalue1 + _boolCnt + _scanExp2 + " >= " + tempvalue5 + " AND " + _scanExp2 + " <= " + tempvalue2 + ")";      
                
                }
                else if (chkR2.Checked && chkR3.Checked)
                {
                        // Criteria 2 and 3 alone are joined by _boolCnt1, while criteria 1 and 3
                        // below use _boolCnt.
                        scanString = _scanExp2 + " <> 0 AND " + _scanExp3 + " <> 0 AND (" + _scanExp2 + " >= " + tempvalue5 + " AND " + _scanExp2 + " <= " + tempvalue2 + _boolCnt1 + _scanExp3 + " >= " + tempvalue6 + " AND " + _scanExp3 + " <= " + tempvalue3 + ")";
                }
                else if (chkR1.Checked && chkR3.Checked)
                {
                        scanString = _scanExp1 + " <> 0 AND " + _scanExp3 + " <> 0 AND (" + _scanExp1 + " >= " + tempvalue4 + " AND " + _scanExp1 + " <= " + tempvalue1 + _boolCnt + _scanExp3 + " >= " + tempvalue6 + " AND " + _scanExp3 + " <= " + tempvalue3 + ")";
                }
                else if (chkR1.Checked)
                {
                        scanString = _scanExp1 + " <> 0 AND (" + _scanExp1 + " >= " + tempvalue4 + " AND " + _scanExp1 + " <= " + tempvalue1 + ")";
                }
                else if (chkR2.Checked)
                {
                        scanString = _scanExp2 + " <> 0 AND (" + _scanExp2 + " >= " + tempvalue5 + " AND " + _scanExp2 + " <= " + tempvalue2 + ")";
                }
                else if (chkR3.Checked)
                {
                        // The single third criterion repeats its "<> 0" test inside the
                        // parentheses, which gives the same rows as the other single cases.
                        scanString = _scanExp3 + " <> 0 AND (" + _scanExp3 + " <> 0 AND " + _scanExp3 + " >= " + tempvalue6 + " AND " + _scanExp3 + " <= " + tempvalue3 + ")";
                }

                // scanString stays empty only when no criterion is checked, which ValidateText has
                // already rejected.
                if (scanString != "")
                {
                    _tbl.RowCount = _dtSymbolData.Rows.Count;
                    // Positions follow _comboitems1. Any other index falls back to SYMBOL_ID,
                    // which holds the same text as Ticker.
                    switch (cboOrderByValue.SelectedIndex)
                    {
                        case 0:
                            _sortField = "Ticker";
                            break;
                        case 1:
                            _sortField = "SYMBOL_TPRICE";
                            break;
                        case 2:
                            _sortField = "SYMBOL_CHANGEPC";
                            break;
                        case 3:
                            _sortField = "SYM_PERATIO";
                            break;
                        case 4:
                            _sortField = "SYM_MARKETCAPCr";
                            break;
                        case 5:
                            _sortField = "ONE_YER_RET";
                            break;
                        case 6:
                            _sortField = "YER_TODATE_RET";
                            break;
                        case 7:
                            _sortField = "SYM_RANGEPERC";
                            break;
                        case 8:
                            _sortField = "SYMBOL_TOTVOLLK";
                            break;
                        case 9:
                            _sortField = "SYMBOL_TOTVALCR";
                            break;
                        case 10:
                            _sortField = "WITHINYRHIGHOPP";
                            break;
                        case 11:
                            _sortField = "WITHINYRLOWOPP";
                            break;
                        case 12:
                            _sortField = "VOLCHGPC";
                            break;
                        default:
                            _sortField = "SYMBOL_ID";
                            break;
                    }
                    // The text is ASC or DESC from cboOrderByType and goes straight into the sort
                    // expression.
                    _sortType = cboOrderByType.SelectedItem.ToString();

                    // Select evaluates scanString on every row, with a sort string such as
                    // "SYMBOL_CHANGEPC ASC".
                    _allrow = _dtSymbolData.Select(scanString, _sortField + " " + _sortType);

                    // Captions are captured only after Select succeeds, so cell highlighting
                    // matches the rows shown.
                    _cb1 = cboR1.SelectedItem.ToString();
                    _cb2 = cboR2.SelectedItem.ToString();
                    _cb3 = cboR3.SelectedItem.ToString();
                    _cb4 = cboOrderByValue.SelectedItem.ToString();

                    // An empty result returns before the timer is re-enabled, so automatic refresh
                    // stops until the next manual scan.
                    if (_allrow.Length < 1)
                    {
                        // An empty result also clears the table and resets the detail labels.
                        lblTime.Text = "";
                        lblSymbolD.Text = @"---";
                        lblOpenD.Text = @"---";
                        lblHighD.Text = @"---";
                        lblLowD.Text = @"---";
                        lblCloseD.Text = @"---";
                        _dtSymbolData.Clear();
                        _tbl.RowCount = 0;
                        _tbl.Grid.Invalidate();
                        MessageBox.Show(@"No results found for the selected criteria...", Strings.Strings.Get("APPTITLE"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // RowCount matches the number of matches, so every row position the paint
                    // handler receives lies within _allrow.
                    _tbl.RowCount = _allrow.Length;
                    _tbl.Grid.Invalidate();
                    // Stores the selected saved-search name under "OPPFinder", which OnLoad reads
                    // to reload it.
                    if(cbotemp != null && cbotemp.SelectedIndex >= 0 && !string.IsNullOrEmpty(cbotemp.SelectedItem.ToString()))
                    Core.Store.Insert("OPPFinder",cbotemp.SelectedItem.ToString().Trim());
                    // The status line is built from the match count, the local time in dd/MM/yyyy
                    // HH:mm:ss form and the localised update notice.
                    int rowcount = _allrow.Length;
                    var ReturnString = rowcount + " " + Strings.Strings.Get("ROWSRETURNED");
                    ReturnString += "      " + Strings.Strings.Get("TIME") + " : " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
                    lblTime.Text = ReturnString + " "+ Strings.Strings.Get("UPDATES15");
                    // The detail labels show the first match until a row is selected.
                    lblSymbolD.Text = _allrow[0]["Ticker"].ToString();
                    lblOpenD.Text = _allrow[0]["Open"].ToString();
                    lblHighD.Text = _allrow[0]["High"].ToString();
                    lblLowD.Text = _allrow[0]["Low"].ToString();
                    lblCloseD.Text = _allrow[0]["Close"].ToString();
                }
            }
            catch (Exception x)
            {
                // An exception from Select, such as a malformed expression, is only logged, and
                // the timer is still restarted below.
                Logs.Write(x);
            }


            // The timer is re-enabled only here. timer1_Tick disables it before calling this
            // method, so refreshes never overlap, and the next one starts 15 seconds after this
            // scan ends.
            timer1.Interval = 15000;
            timer1.Enabled = true;
        }

        /// <summary>
        /// Held per finder window.
        /// </summary>
        private List<int> _oldTokens;
        /// <summary>
        /// _isidx to _isidx3 record which criteria sit at index 12 or 13, and together they decide
        /// whether cboidxperf is enabled.
        /// </summary>
        private bool _isidx;
        private bool _isidx2;
        private bool _isidx3;


        /// <summary>
        /// Resolves the exchange and sector, or the watchlist, into _idxTokens, the universe
        /// btnScan_Click scans. _idxTokens is reset to empty first in every case. Returns false for
        /// an empty list or one larger than FeatureMaster.TotalSymbol.
        /// </summary>
        private bool isallowed()
        {
            // _idxTokens is replaced before any check, so a rejected choice leaves btnScan_Click
            // an empty universe until another choice is accepted.
            _idxTokens = new List<int>();
            List<int> idxTokens = new List<int>();
            if (cboExchange.Enabled)
            {
                if (_si >= 0 && _si < marketcount)
                {

                    int _oldselectedSecItem = cboSectors.SelectedIndex;
                    if (!UC.IsActiveMarket(_mid)) // Check for Activation
                    {
                        cboSectors.Enabled = false;
                    }
                    cboSectors.Enabled = true;
                    _mid = UC.GetBrokerMktID(cboExchange.SelectedIndex);
                    // The sector's caption selects how tokens are found: "All Markets",
                    // "Underlying FnO Scrips", or an index name looked up in SIMap.
                    string idxname = cboSectors.SelectedItem.ToString();
                    if (cboSectors.Enabled)
                    {
                        // "All Markets" is honoured only at position 0. For market 3 it lists
                        // derivative tokens instead of cash tokens.
                        if (_oldselectedSecItem == 0 && idxname == "All Markets")
                        {
                            idxTokens = _mid != 3 ? Symbols.Symbols.CashTokens(_mid) : Symbols.Symbols.FODerivative(_mid);
                        }
                        else if (idxname == "Underlying FnO Scrips")
                        {
                            idxTokens = Symbols.Symbols.CashInFO(_mid);
                        }
                        else
                        {
                            // Any other caption is looked up as an index name.
                            idxTokens = Symbols.SIMap.MappedTokensList(_mid, idxname);
                        }
                    }
                }
                // Positions at or beyond marketcount are the watchlist entry that PopulateExchange
                // appends last. _mid is 0 in that mode.
                if (_si >= marketcount)
                {
                    _mid = 0;
                    string wlname = cboSectors.SelectedItem.ToString();
                    // Keeps the watchlist name of the current choice.
                    _wlName = wlname;
                    idxTokens = WList.GetWLItems(wlname);
                }
            }
            else
            {
                // Without exchange access, the sector combo always lists watchlists.
                string wlname = cboSectors.SelectedItem.ToString();
                _wlName = wlname;
                idxTokens = WList.GetWLItems(wlname);
            }
            // A null or empty list rejects the choice without a message.
            if (idxTokens == null || idxTokens.Count <= 0) return false;
            if(idxTokens.Count >FeatureMaster.TotalSymbol)
            {
                // The FeatureMaster.TotalSymbol limit applies to every source here, not only to
                // watchlists.
                ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
                // Falls back to the last accepted sector only while the exchange is unchanged.
                if (_mid == _oldselXch)
                {
                    cboSectors.SelectedIndex = _oldselInd;
                }
                return false;
            }

            // Tokens of market 3 are never scanned.
            foreach (int token in idxTokens)
            {
                if (Symbols.Symbols.MarketID(token) != 3)
                {
                   _idxTokens.Add(token);
                }
            }
            // With on-demand subscription the tokens are requested. The previous set is released
            // only when its count differs. The new set is then kept for release in
            // OnHandleDestroyed.
            if(_idxTokens.Count > 0 && LoginManager.IsOnDemandSubscribe)
            {
                DataParseSnap.AddOnDemandFnOTokens(_idxTokens);
                if(_oldTokens != null && _oldTokens.Count>0)
                {
                    if(_oldTokens.Count != _idxTokens.Count)
                    {
                        BList.RemoveTradeFnOToken(_oldTokens);
                    }
                }
                // ToList copies the accepted list, so a later replacement of _idxTokens does not
                // change which set is released.
                _oldTokens = _idxTokens.ToList();
            }
            return true;            
        }

        /// <summary>
        /// Collects the distinct tokens of the current result and opens SymbolsSelection for the
        /// watchlist chosen in SelectWatchListDialog.
        /// </summary>
        private void btnAddtoWatchList_Click(object sender, EventArgs e)
        {            
            if (_allrow == null || _allrow.Length == 0)
            {
                ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
                return;
            }

            var token = new List<int>();
            var selectWl = new SelectWatchListDialog(true);

            if (selectWl.ShowDialog() != DialogResult.OK) return;

            String wlName = selectWl.SelectedWLName;
            if (wlName == "") return;

            foreach (DataRow row in _allrow)
            {
                int tk;
                int.TryParse(row["Token"].ToString(), out tk);

                // Contains keeps each token once, even if two rows share it.
                if (!token.Contains(tk)) token.Add(tk);
            }

            var symsel = new SymbolsSelection(token, wlName);

            symsel.ShowDialog();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            btnScan.Enabled = true;
            // Disabled first. btnScan_Click re-enables it once the scan has finished.
            timer1.Enabled = false;
            btnScan_Click(null, null);
        }

        /// <summary>
        /// Editing any bound re-enables Find Now; the same holds for the other five bound boxes.
        /// </summary>
        private void txtFrom1_TextChanged(object sender, EventArgs e)
        {
            btnScan.Enabled = true;
        }

        private void txtTo1_TextChanged(object sender, EventArgs e)
        {
            btnScan.Enabled = true;
        }

        private void txtFrom2_TextChanged(object sender, EventArgs e)
        {
            btnScan.Enabled = true;
        }

        private void txtTo2_TextChanged(object sender, EventArgs e)
        {
            btnScan.Enabled = true;
        }

        private void txtFrom3_TextChanged(object sender, EventArgs e)
        {
            btnScan.Enabled = true;
        }

        private void txtTo3_TextChanged(object sender, EventArgs e)
        {
            btnScan.Enabled = true;
        }
        #endregion

        #endregion

        /// <summary>
        /// Sort column and direction from the last scan, set before each Select.
        /// </summary>
        private string _sortField;
        private string _sortType;
        private string _wlName = "";

        /// <summary>
        /// Runs when the sector or watchlist changes and, through isallowed, resolves the new token
        /// list and registers on-demand tokens.
        /// </summary>
        private void cboSectors_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnScan.Enabled = true;
            _selInd = cboSectors.SelectedIndex;
            // The exchange and sector pair is remembered only when accepted, so isallowed can fall
            // back to it.
            if (isallowed()) 
            {
                _oldselXch = _mid;
                _oldselInd = _selInd;
            }
            // The separator row from PopulateSectors cannot stay selected, so the selection moves
            // to the entry above it.
            if (cboSectors.SelectedItem.ToString().StartsWith("____")) cboSectors.SelectedIndex = _selInd - 1;
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// Order changes take effect only at the next scan; this handler only re-enables Find Now
        /// and restores the row highlight.
        /// </summary>
        private void cboOrderByValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnScan.Enabled = true;
            tbl_gotfocus(null, null);
        }

        private void cboOrderByType_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnScan.Enabled = true;
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// Saves the current controls as a new search named by txttemp.
        /// </summary>
        private void btncreate_Click(object sender, EventArgs e)
        {
            var a = txttemp.Text;
            if (a == "")
                return;

            // Criterion combos are enabled only while their checkbox is checked, so at least one
            // criterion must be checked.
            if (!cboR1.Enabled && !cboR2.Enabled && !cboR3.Enabled)
            {
                Core.ConfirmBox.Show("Please fill the values");
                return;
            }
            // At most 10 saved searches.
            if (oppfin.GetWL().Length >= 10)
            {
                ConfirmBox.Show("Maximum range permissible is 10");
                return;
            }

            // An existing name is not overwritten here, yet the text box is cleared all the same.
            // Save changes an existing search.
            if (!oppfin.Contains(a))
            {
                // The field order must match the parser in cbotemp_SelectedIndexChanged. The name
                // is repeated as field 0.
                oppfin.AddWLItems(a, (a + "||" + chkR1.Checked + "||" + chkR2.Checked + "||" + chkR3.Checked + "||" + cboR1.SelectedIndex + "||"
															   + cboR2.SelectedIndex + "||" + cboR3.SelectedIndex + "||" + txtFrom1.Text + "||" + txtTo1.Text + "||"
															   + txtFrom2.Text + "||" + txtTo2.Text + "||" + txtFrom3.Text + "||" + txtTo3.Text + "||" + cboExchange.SelectedIndex + "||"
															   + cboSectors.SelectedIndex + "||" + cboOrderByValue.SelectedIndex + "||" + cboOrderByType.SelectedIndex + "||" + rboAnd.Checked +
															   "||" + rboAnd1.Checked + "||" + rboOr.Checked + "||" + rboOr1.Checked+"||"+cboidxperf.SelectedIndex));
                // Reloading the list puts the new name into cbotemp, with the placeholder selected
                // again.
                Loadsubcbo();
                Core.ConfirmBox.Show("Search saved as "+a);
            }
            txttemp.Text = "";
        }

        /// <summary>
        /// Writes the current controls over the selected search in the same 22-field layout as
        /// btncreate_Click. Nothing is written unless oppfin already contains the name.
        /// </summary>
        private void btnsave_Click(object sender, EventArgs e)
        {
            var a = cbotemp.SelectedItem.ToString().Trim();
            if (oppfin.Contains(a))
            {
                oppfin.AddWLItems(a, (a + "||" + chkR1.Checked + "||" + chkR2.Checked + "||" + chkR3.Checked + "||" + cboR1.SelectedIndex + "||"
                                                               + cboR2.SelectedIndex + "||" + cboR3.SelectedIndex + "||" + txtFrom1.Text + "||" + txtTo1.Text + "||"
                                                               + txtFrom2.Text + "||" + txtTo2.Text + "||" + txtFrom3.Text + "||" + txtTo3.Text + "||" + cboExchange.SelectedIndex + "||"
                                                               + cboSectors.SelectedIndex + "||" + cboOrderByValue.SelectedIndex + "||" + cboOrderByType.SelectedIndex + "||" + rboAnd.Checked +
                                                               "||" + rboAnd1.Checked + "||" + rboOr.Checked + "||" + rboOr1.Checked + "||" + cboidxperf.SelectedIndex));
                ConfirmBox.Show(string.Format("Search {0} modified and saved", a));
            }
        }

        private void cbotemp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the "Select" placeholder added by Loadsubcbo.
            if (cbotemp.SelectedIndex <= 0)
            {
                btnsave.Enabled = false;
                btndel.Enabled = false;
                return;
            }
            btnsave.Enabled = true;
            btndel.Enabled = true;
            var wlname = cbotemp.SelectedItem.ToString().Trim();
            if (wlname.Length <= 0) return;
            // Fields are split on "||": 0 name, 1–3 checkboxes, 4–6 criterion indices, 7–12
            // From/To pairs, 13 exchange index, 14 sector index, 15–16 order-by, 17–20 rboAnd,
            // rboAnd1, rboOr, rboOr1, 21 cboidxperf index. btncreate_Click and btnsave_Click write
            // this layout.
            string[] val = oppfin.GetWLItems(wlname).Split(new[] { "||" }, StringSplitOptions.None);
            if (val.Length < 21) return;
            chkR1.Checked = bool.Parse(val[1]);
            chkR2.Checked = bool.Parse(val[2]);
            chkR3.Checked = bool.Parse(val[3]);
            // The CheckedChanged handlers run here so the enabled states match the checkboxes
            // before the ranges are filled. Unchecking clears the text boxes, so the text must be
            // set after this.
            chkR1_CheckedChanged(null, null);
            chkR2_CheckedChanged(null, null);
            chkR2_CheckedChanged(null, null);
            // Setting each criterion index raises its handler, which sets the scan column and the
            // benchmark state.
            cboR1.SelectedIndex = int.Parse(val[4]);
            cboR2.SelectedIndex = int.Parse(val[5]);
            cboR3.SelectedIndex = int.Parse(val[6]);
            txtFrom1.Text = val[7];
            txtTo1.Text = val[8];
            txtFrom2.Text = val[9];
            txtTo2.Text = val[10];
            txtFrom3.Text = val[11];
            txtTo3.Text = val[12];
            // Exchange is set before sector because changing the exchange repopulates cboSectors.
            // The stored sector index refers to that new list.
            cboExchange.SelectedIndex = int.Parse(val[13]);
            cboSectors.SelectedIndex = int.Parse(val[14]);
            cboOrderByValue.SelectedIndex = int.Parse(val[15]);
            cboOrderByType.SelectedIndex = int.Parse(val[16]);
            // The radio handlers update _boolCnt and _boolCnt1 as each button is checked.
            rboAnd.Checked = bool.Parse(val[17]);
            rboAnd1.Checked = bool.Parse(val[18]);
            rboOr.Checked = bool.Parse(val[19]);
            rboOr1.Checked = bool.Parse(val[20]);
            cboidxperf.SelectedIndex = int.Parse(val[21]);
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// Deletes the selected search after a Yes answer, then rebuilds the list, which selects
        /// the placeholder again.
        /// </summary>
        private void btndel_Click(object sender, EventArgs e)
        {
            var a = cbotemp.SelectedItem.ToString().Trim();

            if (!oppfin.Contains(a))
                return;

            if (ConfirmBox.Show(Strings.Strings.Get("MSG_OPPDELCONFIRM") + "\r\nName: " + a, ConfirmBox.Buttons.YesNo, ConfirmBox.Icons.Question) !=
                DialogResult.Yes) return;

            oppfin.DeleteWL(a);
            Loadsubcbo();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if(((CheckBox)sender).Checked)
            {
                // Hiding moves the table to row 0 spanning the three upper rows. The else branch
                // restores the original positions.
                tableLayoutPanel1.SetRow(pnlTable, 0);
                tlTop.Hide();
                lblTime.Hide();
                tableLayoutPanel1.SetRow(tlBottom, 2);
                tableLayoutPanel1.SetRowSpan(pnlTable, 3);
            }
            else
            {
                tlTop.Show();
                lblTime.Show();
                tableLayoutPanel1.SetRow(tlTop, 0);
                tableLayoutPanel1.SetRow(pnlTable, 2);
                tableLayoutPanel1.SetRow(tlBottom, 3);
                tableLayoutPanel1.SetRowSpan(pnlTable, 1);

            }
            tbl_gotfocus(null, null);

        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (_tbl != null) _tbl.RemoveTableList(_tbl);
            // Releases the on-demand tokens registered by isallowed. _oldTokens belongs to this
            // finder window.
            if (_oldTokens != null && _oldTokens.Count > 0)
            {
                BList.RemoveTradeFnOToken(_oldTokens);
            }
            if (_idxTokens != null && _idxTokens.Count > 0)
            {
                BList.RemoveTradeFnOToken(_idxTokens);
            }
            // Saved while the controls still hold their values, before base teardown.
            savecontrols();
            base.OnHandleDestroyed(e);
        }

        private void savecontrols()
        {
            // Comma-separated, 17 fields in the order SetControls reads. This uses the same key
            // btnScan_Click writes a search name to, and OnLoad reads whichever was written last.
            Store.Insert("OPPFinder", chkR1.Checked + "," + txtFrom1.Text + "," + txtTo1.Text + "," + chkR2.Checked + "," + txtFrom2.Text + "," + txtTo2.Text + "," + chkR3.Checked + "," + txtFrom3.Text + "," + txtTo3.Text + "," + rboAnd.Checked + "," + rboOr.Checked + "," + rboAnd1.Checked + "," + rboOr1.Checked + "," + cboExchange.SelectedItem + "," + cboSectors.SelectedItem + "," + cboOrderByValue.SelectedItem + "," + cboOrderByType.SelectedItem);
        }

        /// <summary>
        /// A new benchmark affects only the next scan.
        /// </summary>
        private void cboidxperf_SelectedIndexChanged(object sender, EventArgs e)
        {
            tbl_gotfocus(null, null);
        }

        #region Designer

        /// <summary>
        /// Container for designer components such as timer1 and the layout panels, released by
        /// Dispose.
        /// </summary>
        private IContainer components;
        private CTableLayoutPanel tlTop;
        /// <summary>
        /// Exchange positions followed by a final watchlist entry.
        /// </summary>
        private ComboBox cboExchange;
        /// <summary>
        /// Lists sectors or watchlist names, depending on the exchange position.
        /// </summary>
        private ComboBox cboSectors;
        private ComboBox cboR2;
        private CRadioButton rboOr1;
        private CRadioButton rboAnd1;
        private CCheckBox chkR2;
        private CCheckBox chkR1;
        private CLabel lblTo;
        private CLabel lblFrom;
        /// <summary>
        /// Starts disabled in the designer; criterion, exchange, sector and text handlers enable
        /// it.
        /// </summary>
        private Button btnScan;
        private ComboBox cboR1;
        private CCheckBox chkR3;
        private ComboBox cboR3;
        private ComboBox cboOrderByValue;
        private ComboBox cboOrderByType;
        private CLabel lblOrderBy;
        private CTableLayoutPanel tlBottom;
        /// <summary>
        /// Status line showing the match count and time of the last scan.
        /// </summary>
        private Label lblTime;
        /// <summary>
        /// Panel that holds the grid added in Init.
        /// </summary>
        private CPanel pnlTable;
        private CLabel lblIndices;
        /// <summary>
        /// The six bound boxes start disabled and take at most 10 characters; each is enabled by
        /// its criterion's checkbox.
        /// </summary>
        private FloatValues txtTo2;
        private FloatValues txtFrom2;
        private FloatValues txtTo1;
        private FloatValues txtFrom1;
        private FloatValues txtTo3;
        private FloatValues txtFrom3;
        /// <summary>
        /// Forms timer with a 15000 ms interval. It starts disabled and is first enabled by
        /// Loaddefault or by a scan.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private CLabel lblCloseD;
        private Label lblClose;
        private CLabel lblHighD;
        private Label lblHigh;
        private CLabel lblOpenD;
        private Label lblOpen;
        private CLabel lblSymbolD;
        private Label lblSymbol;
        private Label lblLow;
        private CLabel lblLowD;
        private Button btnAddtoWatchList;
        /// <summary>
        /// Outer four-row layout of criteria, status line, grid and bottom bar, which
        /// checkBox1_CheckedChanged rearranges.
        /// </summary>
        private CTableLayoutPanel tableLayoutPanel1;
        private CTableLayoutPanel tableLayoutPanel2;
        private CRadioButton rboOr;
        private CRadioButton rboAnd;
        private CFlowLayoutPanel flowLayoutPanel2;
        private Button btncreate;
        /// <summary>
        /// Name box for a new search, limited to 10 characters.
        /// </summary>
        private TextBox txttemp;
        private CFlowLayoutPanel flowLayoutPanel1;
        private CLabel label2;
        /// <summary>
        /// Saved-search names, with the placeholder at position 0.
        /// </summary>
        private ComboBox cbotemp;
        private Button btnsave;
        private Button btndel;
        private CLabel label1;
        /// <summary>
        /// Hide checkbox that switches between the compact and full layout.
        /// </summary>
        private CCheckBox checkBox1;
        /// <summary>
        /// Benchmark index list for criteria 12 and 13; starts disabled.
        /// </summary>
        private ComboBox cboidxperf;
        /// <summary>
        /// Hosts the export tool strip from LoadXl.
        /// </summary>
        private CPanel pnlImage;
        /// <summary>
        /// Hosts the help tool strip from LoadXl.
        /// </summary>
        private CPanel pnlhelp;

        /// <summary>
        /// Disposes the designer container when disposing, then defers to the base frame.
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
        /// The outer tableLayoutPanel1 sits in the inherited TableContainer, with tlTop in row 0,
        /// lblTime in row 1, pnlTable in row 2 and tlBottom in row 3. The criterion combos, bound
        /// boxes, cboidxperf and btnScan start disabled, and rboAnd and rboAnd1 start checked, so
        /// both joiners begin as AND.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tlTop = new CTableLayoutPanel(components);
            flowLayoutPanel1 = new CFlowLayoutPanel(components);
            label2 = new CLabel();
            cbotemp = new ComboBox();
            btnsave = new Button();
            btndel = new Button();
            cboR2 = new ComboBox();
            txtTo2 = new FloatValues();
            txtFrom2 = new FloatValues();
            chkR2 = new CCheckBox();
            lblFrom = new CLabel();
            chkR1 = new CCheckBox();
            cboR1 = new ComboBox();
            txtFrom1 = new FloatValues();
            txtTo1 = new FloatValues();
            lblTo = new CLabel();
            lblOrderBy = new CLabel();
            cboExchange = new ComboBox();
            cboSectors = new ComboBox();
            cboOrderByValue = new ComboBox();
            cboOrderByType = new ComboBox();
            btnScan = new Button();
            lblIndices = new CLabel();
            chkR3 = new CCheckBox();
            flowLayoutPanel2 = new CFlowLayoutPanel(components);
            label1 = new CLabel();
            txttemp = new TextBox();
            btncreate = new Button();
            pnlhelp = new CPanel();
            cboR3 = new ComboBox();
            cboidxperf = new ComboBox();
            txtTo3 = new FloatValues();
            txtFrom3 = new FloatValues();
            tableLayoutPanel2 = new CTableLayoutPanel(components);
            rboAnd = new CRadioButton();
            rboOr = new CRadioButton();
            rboAnd1 = new CRadioButton();
            rboOr1 = new CRadioButton();
            pnlImage = new CPanel();
            tlBottom = new CTableLayoutPanel(components);
            lblCloseD = new CLabel();
            lblClose = new Label();
            lblHighD = new CLabel();
            lblHigh = new Label();
            lblOpenD = new CLabel();
            lblOpen = new Label();
            lblSymbolD = new CLabel();
            lblSymbol = new Label();
            lblLow = new Label();
            lblLowD = new CLabel();
            checkBox1 = new CCheckBox();
            btnAddtoWatchList = new Button();
            lblTime = new Label();
            pnlTable = new CPanel();
            timer1 = new System.Windows.Forms.Timer(components);
            tableLayoutPanel1 = new CTableLayoutPanel(components);
            TableContainer.SuspendLayout();
            tlTop.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            flowLayoutPanel2.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tlBottom.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // ToolBarContainer
            // 
            ToolBarContainer.Size = new Size(901, 30);
            // 
            // TableContainer
            // 
            TableContainer.Controls.Add(tableLayoutPanel1);
            TableContainer.Location = new Point(0, 30);
            TableContainer.Margin = new Padding(0);
            TableContainer.Padding = new Padding(0);
            TableContainer.Size = new Size(901, 476);
            // 
            // tlTop
            // 
            tlTop.BackColor = Color.FromArgb(250, 250, 250);
            tlTop.ColumnCount = 12;
            tlTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 25F));
            tlTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            tlTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tlTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 78F));
            tlTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 48F));
            tlTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            tlTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 54F));
            tlTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 123F));
            tlTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 63F));
            tlTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 205F));
            tlTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 86F));
            tlTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 25F));
            tlTop.Controls.Add(flowLayoutPanel1, 8, 2);
            tlTop.Controls.Add(cboR2, 1, 2);
            tlTop.Controls.Add(txtTo2, 3, 2);
            tlTop.Controls.Add(txtFrom2, 2, 2);
            tlTop.Controls.Add(chkR2, 0, 2);
            tlTop.Controls.Add(lblFrom, 2, 0);
            tlTop.Controls.Add(chkR1, 0, 1);
            tlTop.Controls.Add(cboR1, 1, 1);
            tlTop.Controls.Add(txtFrom1, 2, 1);
            tlTop.Controls.Add(txtTo1, 3, 1);
            tlTop.Controls.Add(lblTo, 3, 0);
            tlTop.Controls.Add(lblOrderBy, 6, 3);
            tlTop.Controls.Add(cboExchange, 7, 1);
            tlTop.Controls.Add(cboSectors, 7, 2);
            tlTop.Controls.Add(cboOrderByValue, 7, 3);
            tlTop.Controls.Add(cboOrderByType, 8, 3);
            tlTop.Controls.Add(btnScan, 9, 3);
            tlTop.Controls.Add(lblIndices, 9, 2);
            tlTop.Controls.Add(chkR3, 0, 3);
            tlTop.Controls.Add(flowLayoutPanel2, 8, 1);
            tlTop.Controls.Add(cboR3, 1, 3);
            tlTop.Controls.Add(cboidxperf, 4, 3);
            tlTop.Controls.Add(txtTo3, 3, 3);
            tlTop.Controls.Add(txtFrom3, 2, 3);
            tlTop.Controls.Add(tableLayoutPanel2, 4, 1);
            tlTop.Controls.Add(rboAnd1, 4, 2);
            tlTop.Controls.Add(rboOr1, 5, 2);
            tlTop.Controls.Add(pnlImage, 10, 3);
            tlTop.Dock = DockStyle.Fill;
            tlTop.Location = new Point(0, 0);
            tlTop.Margin = new Padding(0);
            tlTop.Name = "tlTop";
            tlTop.RowCount = 4;
            tlTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 15F));
            tlTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tlTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tlTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 19F));
            tlTop.Size = new Size(901, 92);
            tlTop.TabIndex = 86;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.BackColor = Color.FromArgb(250, 250, 250);
            tlTop.SetColumnSpan(flowLayoutPanel1, 3);
            flowLayoutPanel1.Controls.Add(label2);
            flowLayoutPanel1.Controls.Add(cbotemp);
            flowLayoutPanel1.Controls.Add(btnsave);
            flowLayoutPanel1.Controls.Add(btndel);
            flowLayoutPanel1.Dock = DockStyle.Fill;
            flowLayoutPanel1.Font = new Font("Arial", 8.25F);
            flowLayoutPanel1.Location = new Point(598, 41);
            flowLayoutPanel1.Margin = new Padding(0);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new Size(354, 28);
            flowLayoutPanel1.TabIndex = 113;
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Right;
            label2.AutoSize = true;
            label2.ForeColor = Color.Black;
            label2.Location = new Point(3, 4);
            label2.Name = "label2";
            label2.Size = new Size(87, 14);
            label2.TabIndex = 4;
            label2.Text = "     Load Search ";
            // 
            // cbotemp
            // 
            cbotemp.DropDownStyle = ComboBoxStyle.DropDownList;
            cbotemp.DropDownWidth = 100;
            cbotemp.FormattingEnabled = true;
            cbotemp.Location = new Point(93, 0);
            cbotemp.Margin = new Padding(0);
            cbotemp.Name = "cbotemp";
            cbotemp.Size = new Size(80, 22);
            cbotemp.TabIndex = 1;
            cbotemp.SelectedIndexChanged += cbotemp_SelectedIndexChanged;
            // 
            // btnsave
            // 
            btnsave.Anchor = AnchorStyles.Left;
            btnsave.BackColor = SystemColors.Control;
            btnsave.ForeColor = SystemColors.ControlText;
            btnsave.Location = new Point(173, 0);
            btnsave.Margin = new Padding(0);
            btnsave.Name = "btnsave";
            btnsave.Size = new Size(49, 23);
            btnsave.TabIndex = 2;
            btnsave.Text = "Save";
            btnsave.UseVisualStyleBackColor = false;
            btnsave.Click += btnsave_Click;
            // 
            // btndel
            // 
            btndel.Anchor = AnchorStyles.Left;
            btndel.BackColor = SystemColors.Control;
            btndel.ForeColor = SystemColors.ControlText;
            btndel.Location = new Point(222, 0);
            btndel.Margin = new Padding(0);
            btndel.Name = "btndel";
            btndel.Size = new Size(49, 23);
            btndel.TabIndex = 3;
            btndel.Text = "Delete";
            btndel.UseVisualStyleBackColor = true;
            btndel.Click += btndel_Click;
            // 
            // cboR2
            // 
            cboR2.Anchor = AnchorStyles.Left;
            cboR2.DropDownHeight = 230;
            cboR2.DropDownStyle = ComboBoxStyle.DropDownList;
            cboR2.DropDownWidth = 153;
            cboR2.Enabled = false;
            cboR2.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cboR2.IntegralHeight = false;
            cboR2.Location = new Point(25, 44);
            cboR2.Margin = new Padding(0);
            cboR2.MaxDropDownItems = 9;
            cboR2.Name = "cboR2";
            cboR2.Size = new Size(112, 22);
            cboR2.TabIndex = 86;
            cboR2.SelectedIndexChanged += cboR2_SelectedIndexChanged;
            // 
            // txtTo2
            // 
            txtTo2.Anchor = AnchorStyles.Left;
            txtTo2.Enabled = false;
            txtTo2.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtTo2.Location = new Point(225, 45);
            txtTo2.Margin = new Padding(0);
            txtTo2.MaxLength = 10;
            txtTo2.Name = "txtTo2";
            txtTo2.Size = new Size(74, 20);
            txtTo2.TabIndex = 90;
            txtTo2.TextAlign = HorizontalAlignment.Right;
            txtTo2.TextChanged += txtTo2_TextChanged;
            // 
            // txtFrom2
            // 
            txtFrom2.Anchor = AnchorStyles.Left;
            txtFrom2.Enabled = false;
            txtFrom2.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtFrom2.Location = new Point(145, 45);
            txtFrom2.Margin = new Padding(0);
            txtFrom2.MaxLength = 10;
            txtFrom2.Name = "txtFrom2";
            txtFrom2.Size = new Size(74, 20);
            txtFrom2.TabIndex = 89;
            txtFrom2.TextAlign = HorizontalAlignment.Right;
            txtFrom2.TextChanged += txtFrom2_TextChanged;
            // 
            // chkR2
            // 
            chkR2.Anchor = AnchorStyles.Right;
            chkR2.BackColor = Color.FromArgb(250, 250, 250);
            chkR2.FlatStyle = FlatStyle.System;
            chkR2.ForeColor = Color.Black;
            chkR2.Location = new Point(9, 46);
            chkR2.Margin = new Padding(0);
            chkR2.Name = "chkR2";
            chkR2.Size = new Size(16, 17);
            chkR2.TabIndex = 95;
            chkR2.UseVisualStyleBackColor = false;
            chkR2.CheckedChanged += chkR2_CheckedChanged;
            // 
            // lblFrom
            // 
            lblFrom.Anchor = AnchorStyles.Top;
            lblFrom.AutoSize = true;
            lblFrom.FlatStyle = FlatStyle.System;
            lblFrom.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblFrom.ForeColor = Color.Black;
            lblFrom.Location = new Point(169, 0);
            lblFrom.Margin = new Padding(0);
            lblFrom.Name = "lblFrom";
            lblFrom.Size = new Size(31, 14);
            lblFrom.TabIndex = 92;
            lblFrom.Text = "From";
            // 
            // chkR1
            // 
            chkR1.Anchor = AnchorStyles.Right;
            chkR1.BackColor = Color.FromArgb(250, 250, 250);
            chkR1.FlatStyle = FlatStyle.System;
            chkR1.ForeColor = Color.Black;
            chkR1.Location = new Point(9, 19);
            chkR1.Margin = new Padding(0);
            chkR1.Name = "chkR1";
            chkR1.Size = new Size(16, 17);
            chkR1.TabIndex = 94;
            chkR1.UseVisualStyleBackColor = false;
            chkR1.CheckedChanged += chkR1_CheckedChanged;
            // 
            // cboR1
            // 
            cboR1.Anchor = AnchorStyles.Left;
            cboR1.DropDownHeight = 230;
            cboR1.DropDownStyle = ComboBoxStyle.DropDownList;
            cboR1.DropDownWidth = 153;
            cboR1.Enabled = false;
            cboR1.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cboR1.IntegralHeight = false;
            cboR1.Location = new Point(25, 17);
            cboR1.Margin = new Padding(0);
            cboR1.MaxDropDownItems = 9;
            cboR1.Name = "cboR1";
            cboR1.Size = new Size(112, 22);
            cboR1.TabIndex = 85;
            cboR1.SelectedIndexChanged += cboR1_SelectedIndexChanged;
            // 
            // txtFrom1
            // 
            txtFrom1.Anchor = AnchorStyles.Left;
            txtFrom1.Enabled = false;
            txtFrom1.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtFrom1.Location = new Point(145, 18);
            txtFrom1.Margin = new Padding(0);
            txtFrom1.MaxLength = 10;
            txtFrom1.Name = "txtFrom1";
            txtFrom1.Size = new Size(74, 20);
            txtFrom1.TabIndex = 87;
            txtFrom1.TextAlign = HorizontalAlignment.Right;
            txtFrom1.TextChanged += txtFrom1_TextChanged;
            // 
            // txtTo1
            // 
            txtTo1.Anchor = AnchorStyles.Left;
            txtTo1.Enabled = false;
            txtTo1.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtTo1.Location = new Point(225, 18);
            txtTo1.Margin = new Padding(0);
            txtTo1.MaxLength = 10;
            txtTo1.Name = "txtTo1";
            txtTo1.Size = new Size(74, 20);
            txtTo1.TabIndex = 88;
            txtTo1.TextAlign = HorizontalAlignment.Right;
            txtTo1.TextChanged += txtTo1_TextChanged;
            // 
            // lblTo
            // 
            lblTo.Anchor = AnchorStyles.Top;
            lblTo.AutoSize = true;
            lblTo.FlatStyle = FlatStyle.System;
            lblTo.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblTo.ForeColor = Color.Black;
            lblTo.Location = new Point(255, 0);
            lblTo.Margin = new Padding(0);
            lblTo.Name = "lblTo";
            lblTo.Size = new Size(18, 14);
            lblTo.TabIndex = 93;
            lblTo.Text = "To";
            // 
            // lblOrderBy
            // 
            lblOrderBy.Anchor = AnchorStyles.Right;
            lblOrderBy.AutoSize = true;
            lblOrderBy.ForeColor = Color.Black;
            lblOrderBy.Location = new Point(424, 73);
            lblOrderBy.Margin = new Padding(0);
            lblOrderBy.Name = "lblOrderBy";
            lblOrderBy.Size = new Size(51, 14);
            lblOrderBy.TabIndex = 105;
            lblOrderBy.Text = "Order By";
            // 
            // cboExchange
            // 
            cboExchange.Anchor = AnchorStyles.Left;
            cboExchange.DropDownStyle = ComboBoxStyle.DropDownList;
            cboExchange.FormattingEnabled = true;
            cboExchange.Location = new Point(475, 17);
            cboExchange.Margin = new Padding(0);
            cboExchange.Name = "cboExchange";
            cboExchange.Size = new Size(100, 22);
            cboExchange.TabIndex = 97;
            cboExchange.SelectedIndexChanged += cboExchange_SelectedIndexChanged;
            // 
            // cboSectors
            // 
            cboSectors.Anchor = AnchorStyles.Left;
            cboSectors.DropDownHeight = 340;
            cboSectors.DropDownStyle = ComboBoxStyle.DropDownList;
            cboSectors.DropDownWidth = 185;
            cboSectors.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cboSectors.IntegralHeight = false;
            cboSectors.Location = new Point(475, 44);
            cboSectors.Margin = new Padding(0);
            cboSectors.MaxDropDownItems = 9;
            cboSectors.Name = "cboSectors";
            cboSectors.Size = new Size(100, 22);
            cboSectors.TabIndex = 83;
            cboSectors.SelectedIndexChanged += cboSectors_SelectedIndexChanged;
            // 
            // cboOrderByValue
            // 
            cboOrderByValue.Anchor = AnchorStyles.Left;
            cboOrderByValue.DropDownHeight = 200;
            cboOrderByValue.DropDownStyle = ComboBoxStyle.DropDownList;
            cboOrderByValue.IntegralHeight = false;
            cboOrderByValue.Location = new Point(475, 70);
            cboOrderByValue.Margin = new Padding(0);
            cboOrderByValue.Name = "cboOrderByValue";
            cboOrderByValue.Size = new Size(120, 22);
            cboOrderByValue.TabIndex = 106;
            cboOrderByValue.SelectedIndexChanged += cboOrderByValue_SelectedIndexChanged;
            // 
            // cboOrderByType
            // 
            cboOrderByType.Anchor = AnchorStyles.Left;
            cboOrderByType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboOrderByType.Location = new Point(598, 70);
            cboOrderByType.Margin = new Padding(0);
            cboOrderByType.Name = "cboOrderByType";
            cboOrderByType.Size = new Size(60, 22);
            cboOrderByType.TabIndex = 107;
            cboOrderByType.SelectedIndexChanged += cboOrderByType_SelectedIndexChanged;
            // 
            // btnScan
            // 
            btnScan.Anchor = AnchorStyles.Left;
            btnScan.BackColor = SystemColors.Control;
            btnScan.Enabled = false;
            btnScan.FlatAppearance.BorderColor = Color.Blue;
            btnScan.FlatAppearance.MouseDownBackColor = Color.SkyBlue;
            btnScan.FlatAppearance.MouseOverBackColor = Color.SkyBlue;
            btnScan.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btnScan.ForeColor = SystemColors.ControlText;
            btnScan.Location = new Point(661, 69);
            btnScan.Margin = new Padding(0);
            btnScan.Name = "btnScan";
            btnScan.Size = new Size(44, 23);
            btnScan.TabIndex = 91;
            btnScan.Text = "Find Now";
            btnScan.UseVisualStyleBackColor = false;
            btnScan.Click += btnScan_Click;
            // 
            // lblIndices
            // 
            lblIndices.Anchor = AnchorStyles.Right;
            lblIndices.AutoSize = true;
            lblIndices.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblIndices.ForeColor = Color.Black;
            lblIndices.Location = new Point(974, 48);
            lblIndices.Name = "lblIndices";
            lblIndices.Size = new Size(0, 13);
            lblIndices.TabIndex = 104;
            // 
            // chkR3
            // 
            chkR3.Anchor = AnchorStyles.Right;
            chkR3.BackColor = Color.FromArgb(250, 250, 250);
            chkR3.FlatStyle = FlatStyle.System;
            chkR3.ForeColor = Color.Black;
            chkR3.Location = new Point(9, 72);
            chkR3.Margin = new Padding(0);
            chkR3.Name = "chkR3";
            chkR3.Size = new Size(16, 17);
            chkR3.TabIndex = 101;
            chkR3.UseVisualStyleBackColor = false;
            chkR3.CheckedChanged += chkR3_CheckedChanged;
            // 
            // flowLayoutPanel2
            // 
            flowLayoutPanel2.BackColor = Color.FromArgb(250, 250, 250);
            tlTop.SetColumnSpan(flowLayoutPanel2, 3);
            flowLayoutPanel2.Controls.Add(label1);
            flowLayoutPanel2.Controls.Add(txttemp);
            flowLayoutPanel2.Controls.Add(btncreate);
            flowLayoutPanel2.Controls.Add(pnlhelp);
            flowLayoutPanel2.Dock = DockStyle.Fill;
            flowLayoutPanel2.Font = new Font("Arial", 8.25F);
            flowLayoutPanel2.Location = new Point(598, 15);
            flowLayoutPanel2.Margin = new Padding(0);
            flowLayoutPanel2.Name = "flowLayoutPanel2";
            flowLayoutPanel2.Size = new Size(354, 26);
            flowLayoutPanel2.TabIndex = 111;
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Right;
            label1.AutoSize = true;
            label1.ForeColor = Color.Black;
            label1.Location = new Point(3, 7);
            label1.Name = "label1";
            label1.Size = new Size(85, 14);
            label1.TabIndex = 6;
            label1.Text = "Save Search as";
            // 
            // txttemp
            // 
            txttemp.Location = new Point(91, 0);
            txttemp.Margin = new Padding(0);
            txttemp.MaxLength = 10;
            txttemp.Name = "txttemp";
            txttemp.Size = new Size(81, 20);
            txttemp.TabIndex = 5;
            // 
            // btncreate
            // 
            btncreate.BackColor = SystemColors.Control;
            btncreate.ForeColor = SystemColors.ControlText;
            btncreate.Location = new Point(172, 0);
            btncreate.Margin = new Padding(0);
            btncreate.Name = "btncreate";
            btncreate.Size = new Size(38, 23);
            btncreate.TabIndex = 3;
            btncreate.Text = "OK";
            btncreate.UseVisualStyleBackColor = false;
            btncreate.Click += btncreate_Click;
            // 
            // pnlhelp
            // 
            pnlhelp.Anchor = AnchorStyles.Right;
            pnlhelp.BackColor = Color.FromArgb(250, 250, 250);
            pnlhelp.Location = new Point(213, 3);
            pnlhelp.Name = "pnlhelp";
            pnlhelp.Size = new Size(36, 23);
            pnlhelp.TabIndex = 7;
            // 
            // cboR3
            // 
            cboR3.Anchor = AnchorStyles.Left;
            cboR3.DropDownHeight = 230;
            cboR3.DropDownStyle = ComboBoxStyle.DropDownList;
            cboR3.DropDownWidth = 153;
            cboR3.Enabled = false;
            cboR3.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cboR3.IntegralHeight = false;
            cboR3.Location = new Point(25, 69);
            cboR3.Margin = new Padding(0);
            cboR3.MaxDropDownItems = 9;
            cboR3.Name = "cboR3";
            cboR3.Size = new Size(112, 22);
            cboR3.TabIndex = 98;
            cboR3.SelectedIndexChanged += cboR3_SelectedIndexChanged;
            // 
            // cboidxperf
            // 
            cboidxperf.Anchor = AnchorStyles.Left;
            tlTop.SetColumnSpan(cboidxperf, 2);
            cboidxperf.DropDownHeight = 330;
            cboidxperf.DropDownStyle = ComboBoxStyle.DropDownList;
            cboidxperf.DropDownWidth = 110;
            cboidxperf.Enabled = false;
            cboidxperf.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cboidxperf.IntegralHeight = false;
            cboidxperf.Location = new Point(303, 69);
            cboidxperf.Margin = new Padding(0);
            cboidxperf.MaxDropDownItems = 9;
            cboidxperf.Name = "cboidxperf";
            cboidxperf.Size = new Size(118, 22);
            cboidxperf.TabIndex = 114;
            cboidxperf.SelectedIndexChanged += cboidxperf_SelectedIndexChanged;
            // 
            // txtTo3
            // 
            txtTo3.Anchor = AnchorStyles.Left;
            txtTo3.Enabled = false;
            txtTo3.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtTo3.Location = new Point(225, 70);
            txtTo3.Margin = new Padding(0);
            txtTo3.MaxLength = 10;
            txtTo3.Name = "txtTo3";
            txtTo3.Size = new Size(74, 20);
            txtTo3.TabIndex = 100;
            txtTo3.TextAlign = HorizontalAlignment.Right;
            txtTo3.TextChanged += txtTo3_TextChanged;
            // 
            // txtFrom3
            // 
            txtFrom3.Anchor = AnchorStyles.Left;
            txtFrom3.Enabled = false;
            txtFrom3.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtFrom3.Location = new Point(145, 70);
            txtFrom3.Margin = new Padding(0);
            txtFrom3.MaxLength = 10;
            txtFrom3.Name = "txtFrom3";
            txtFrom3.Size = new Size(74, 20);
            txtFrom3.TabIndex = 99;
            txtFrom3.TextAlign = HorizontalAlignment.Right;
            txtFrom3.TextChanged += txtFrom3_TextChanged;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.BackColor = Color.FromArgb(250, 250, 250);
            tableLayoutPanel2.ColumnCount = 2;
            tlTop.SetColumnSpan(tableLayoutPanel2, 2);
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.Controls.Add(rboAnd, 0, 0);
            tableLayoutPanel2.Controls.Add(rboOr, 1, 0);
            tableLayoutPanel2.Location = new Point(303, 16);
            tableLayoutPanel2.Margin = new Padding(0, 1, 0, 0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new Size(96, 19);
            tableLayoutPanel2.TabIndex = 109;
            // 
            // rboAnd
            // 
            rboAnd.Anchor = AnchorStyles.Left;
            rboAnd.AutoSize = true;
            rboAnd.BackColor = Color.FromArgb(250, 250, 250);
            rboAnd.Checked = true;
            rboAnd.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rboAnd.ForeColor = Color.Black;
            rboAnd.Location = new Point(0, 1);
            rboAnd.Margin = new Padding(0, 1, 0, 0);
            rboAnd.Name = "rboAnd";
            rboAnd.Size = new Size(47, 18);
            rboAnd.TabIndex = 52;
            rboAnd.TabStop = true;
            rboAnd.Text = "AND";
            rboAnd.UseVisualStyleBackColor = false;
            rboAnd.CheckedChanged += rboAnd_CheckedChanged;
            // 
            // rboOr
            // 
            rboOr.Anchor = AnchorStyles.Left;
            rboOr.AutoSize = true;
            rboOr.BackColor = Color.FromArgb(250, 250, 250);
            rboOr.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rboOr.ForeColor = Color.Black;
            rboOr.Location = new Point(49, 0);
            rboOr.Margin = new Padding(1, 0, 0, 0);
            rboOr.Name = "rboOr";
            rboOr.Size = new Size(40, 18);
            rboOr.TabIndex = 54;
            rboOr.Text = "OR";
            rboOr.UseVisualStyleBackColor = false;
            rboOr.CheckedChanged += rboOr_CheckedChanged;
            // 
            // rboAnd1
            // 
            rboAnd1.AutoSize = true;
            rboAnd1.BackColor = Color.FromArgb(250, 250, 250);
            rboAnd1.Checked = true;
            rboAnd1.Dock = DockStyle.Fill;
            rboAnd1.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rboAnd1.ForeColor = Color.Black;
            rboAnd1.Location = new Point(303, 41);
            rboAnd1.Margin = new Padding(0);
            rboAnd1.Name = "rboAnd1";
            rboAnd1.Size = new Size(48, 28);
            rboAnd1.TabIndex = 81;
            rboAnd1.TabStop = true;
            rboAnd1.Text = "AND";
            rboAnd1.UseVisualStyleBackColor = false;
            rboAnd1.CheckedChanged += rboAnd1_CheckedChanged;
            // 
            // rboOr1
            // 
            rboOr1.AutoSize = true;
            rboOr1.BackColor = Color.FromArgb(250, 250, 250);
            rboOr1.Dock = DockStyle.Fill;
            rboOr1.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rboOr1.ForeColor = Color.Black;
            rboOr1.Location = new Point(351, 41);
            rboOr1.Margin = new Padding(0);
            rboOr1.Name = "rboOr1";
            rboOr1.Size = new Size(70, 28);
            rboOr1.TabIndex = 82;
            rboOr1.Text = "OR";
            rboOr1.UseVisualStyleBackColor = false;
            rboOr1.CheckedChanged += rboOr1_CheckedChanged;
            // 
            // pnlImage
            // 
            pnlImage.BackColor = Color.FromArgb(250, 250, 250);
            pnlImage.Dock = DockStyle.Left;
            pnlImage.Location = new Point(866, 69);
            pnlImage.Margin = new Padding(0);
            pnlImage.Name = "pnlImage";
            pnlImage.Size = new Size(27, 23);
            pnlImage.TabIndex = 115;
            // 
            // tlBottom
            // 
            tlBottom.BackColor = Color.FromArgb(250, 250, 250);
            tlBottom.ColumnCount = 12;
            tlBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 55F));
            tlBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 44F));
            tlBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 189F));
            tlBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 35F));
            tlBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            tlBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 35F));
            tlBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            tlBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 35F));
            tlBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            tlBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 35F));
            tlBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            tlBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 135F));
            tlBottom.Controls.Add(lblCloseD, 10, 0);
            tlBottom.Controls.Add(lblClose, 9, 0);
            tlBottom.Controls.Add(lblHighD, 6, 0);
            tlBottom.Controls.Add(lblHigh, 5, 0);
            tlBottom.Controls.Add(lblOpenD, 4, 0);
            tlBottom.Controls.Add(lblOpen, 3, 0);
            tlBottom.Controls.Add(lblSymbolD, 2, 0);
            tlBottom.Controls.Add(lblSymbol, 1, 0);
            tlBottom.Controls.Add(lblLow, 7, 0);
            tlBottom.Controls.Add(lblLowD, 8, 0);
            tlBottom.Controls.Add(checkBox1, 0, 0);
            tlBottom.Controls.Add(btnAddtoWatchList, 11, 0);
            tlBottom.Dock = DockStyle.Fill;
            tlBottom.Location = new Point(0, 447);
            tlBottom.Margin = new Padding(0);
            tlBottom.Name = "tlBottom";
            tlBottom.RowCount = 1;
            tlBottom.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            tlBottom.Size = new Size(901, 29);
            tlBottom.TabIndex = 87;
            // 
            // lblCloseD
            // 
            lblCloseD.Anchor = AnchorStyles.Left;
            lblCloseD.AutoSize = true;
            lblCloseD.FlatStyle = FlatStyle.System;
            lblCloseD.ForeColor = Color.Black;
            lblCloseD.Location = new Point(638, 7);
            lblCloseD.Margin = new Padding(0);
            lblCloseD.Name = "lblCloseD";
            lblCloseD.Size = new Size(19, 14);
            lblCloseD.TabIndex = 108;
            lblCloseD.Text = "---";
            // 
            // lblClose
            // 
            lblClose.Anchor = AnchorStyles.Left;
            lblClose.AutoSize = true;
            lblClose.FlatStyle = FlatStyle.System;
            lblClose.ForeColor = Color.Firebrick;
            lblClose.Location = new Point(603, 7);
            lblClose.Margin = new Padding(0);
            lblClose.Name = "lblClose";
            lblClose.Size = new Size(34, 14);
            lblClose.TabIndex = 107;
            lblClose.Text = "Close";
            // 
            // lblHighD
            // 
            lblHighD.Anchor = AnchorStyles.Left;
            lblHighD.AutoSize = true;
            lblHighD.FlatStyle = FlatStyle.System;
            lblHighD.ForeColor = Color.Black;
            lblHighD.Location = new Point(428, 7);
            lblHighD.Margin = new Padding(0);
            lblHighD.Name = "lblHighD";
            lblHighD.Size = new Size(19, 14);
            lblHighD.TabIndex = 104;
            lblHighD.Text = "---";
            // 
            // lblHigh
            // 
            lblHigh.Anchor = AnchorStyles.Left;
            lblHigh.AutoSize = true;
            lblHigh.FlatStyle = FlatStyle.System;
            lblHigh.ForeColor = Color.Firebrick;
            lblHigh.Location = new Point(393, 7);
            lblHigh.Margin = new Padding(0);
            lblHigh.Name = "lblHigh";
            lblHigh.Size = new Size(28, 14);
            lblHigh.TabIndex = 103;
            lblHigh.Text = "High";
            // 
            // lblOpenD
            // 
            lblOpenD.Anchor = AnchorStyles.Left;
            lblOpenD.AutoSize = true;
            lblOpenD.FlatStyle = FlatStyle.System;
            lblOpenD.ForeColor = Color.Black;
            lblOpenD.Location = new Point(323, 7);
            lblOpenD.Margin = new Padding(0);
            lblOpenD.Name = "lblOpenD";
            lblOpenD.Size = new Size(19, 14);
            lblOpenD.TabIndex = 102;
            lblOpenD.Text = "---";
            // 
            // lblOpen
            // 
            lblOpen.Anchor = AnchorStyles.Left;
            lblOpen.AutoSize = true;
            lblOpen.FlatStyle = FlatStyle.System;
            lblOpen.ForeColor = Color.Firebrick;
            lblOpen.Location = new Point(288, 7);
            lblOpen.Margin = new Padding(0);
            lblOpen.Name = "lblOpen";
            lblOpen.Size = new Size(33, 14);
            lblOpen.TabIndex = 101;
            lblOpen.Text = "Open";
            // 
            // lblSymbolD
            // 
            lblSymbolD.Anchor = AnchorStyles.Left;
            lblSymbolD.AutoSize = true;
            lblSymbolD.FlatStyle = FlatStyle.System;
            lblSymbolD.ForeColor = Color.Black;
            lblSymbolD.Location = new Point(99, 7);
            lblSymbolD.Margin = new Padding(0);
            lblSymbolD.Name = "lblSymbolD";
            lblSymbolD.Size = new Size(19, 14);
            lblSymbolD.TabIndex = 100;
            lblSymbolD.Text = "---";
            // 
            // lblSymbol
            // 
            lblSymbol.Anchor = AnchorStyles.Left;
            lblSymbol.AutoSize = true;
            lblSymbol.FlatStyle = FlatStyle.System;
            lblSymbol.ForeColor = Color.Firebrick;
            lblSymbol.Location = new Point(55, 7);
            lblSymbol.Margin = new Padding(0);
            lblSymbol.Name = "lblSymbol";
            lblSymbol.RightToLeft = RightToLeft.No;
            lblSymbol.Size = new Size(42, 14);
            lblSymbol.TabIndex = 99;
            lblSymbol.Text = "Symbol";
            // 
            // lblLow
            // 
            lblLow.Anchor = AnchorStyles.Left;
            lblLow.AutoSize = true;
            lblLow.FlatStyle = FlatStyle.System;
            lblLow.ForeColor = Color.Firebrick;
            lblLow.Location = new Point(498, 7);
            lblLow.Margin = new Padding(0);
            lblLow.Name = "lblLow";
            lblLow.Size = new Size(29, 14);
            lblLow.TabIndex = 105;
            lblLow.Text = "Low";
            // 
            // lblLowD
            // 
            lblLowD.Anchor = AnchorStyles.Left;
            lblLowD.AutoSize = true;
            lblLowD.FlatStyle = FlatStyle.System;
            lblLowD.ForeColor = Color.Black;
            lblLowD.Location = new Point(533, 7);
            lblLowD.Margin = new Padding(0);
            lblLowD.Name = "lblLowD";
            lblLowD.Size = new Size(19, 14);
            lblLowD.TabIndex = 106;
            lblLowD.Text = "---";
            // 
            // checkBox1
            // 
            checkBox1.Anchor = AnchorStyles.Left;
            checkBox1.AutoSize = true;
            checkBox1.BackColor = Color.FromArgb(250, 250, 250);
            checkBox1.ForeColor = Color.Black;
            checkBox1.Location = new Point(3, 5);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new Size(47, 18);
            checkBox1.TabIndex = 110;
            checkBox1.Text = "Hide";
            checkBox1.TextAlign = ContentAlignment.MiddleRight;
            checkBox1.UseVisualStyleBackColor = false;
            checkBox1.CheckedChanged += checkBox1_CheckedChanged;
            // 
            // btnAddtoWatchList
            // 
            btnAddtoWatchList.Anchor = AnchorStyles.Right;
            btnAddtoWatchList.BackColor = SystemColors.Control;
            btnAddtoWatchList.FlatAppearance.BorderColor = Color.Green;
            btnAddtoWatchList.FlatAppearance.MouseDownBackColor = Color.Green;
            btnAddtoWatchList.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 255, 192);
            btnAddtoWatchList.ForeColor = SystemColors.ControlText;
            btnAddtoWatchList.Location = new Point(800, 3);
            btnAddtoWatchList.Margin = new Padding(0, 0, 1, 0);
            btnAddtoWatchList.Name = "btnAddtoWatchList";
            btnAddtoWatchList.Size = new Size(100, 23);
            btnAddtoWatchList.TabIndex = 109;
            btnAddtoWatchList.Text = "Add to WatchList";
            btnAddtoWatchList.UseVisualStyleBackColor = true;
            btnAddtoWatchList.Click += btnAddtoWatchList_Click;
            // 
            // lblTime
            // 
            lblTime.AutoSize = true;
            lblTime.BorderStyle = BorderStyle.FixedSingle;
            lblTime.Dock = DockStyle.Fill;
            lblTime.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblTime.ForeColor = Color.Blue;
            lblTime.Location = new Point(0, 92);
            lblTime.Margin = new Padding(0);
            lblTime.Name = "lblTime";
            lblTime.Size = new Size(901, 18);
            lblTime.TabIndex = 89;
            lblTime.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pnlTable
            // 
            pnlTable.BackColor = Color.FromArgb(250, 250, 250);
            pnlTable.BorderStyle = BorderStyle.FixedSingle;
            pnlTable.Dock = DockStyle.Fill;
            pnlTable.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            pnlTable.Location = new Point(0, 110);
            pnlTable.Margin = new Padding(0);
            pnlTable.Name = "pnlTable";
            pnlTable.Size = new Size(901, 337);
            pnlTable.TabIndex = 90;
            // 
            // timer1
            // 
            timer1.Interval = 15000;
            timer1.Tick += timer1_Tick;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.BackColor = Color.FromArgb(250, 250, 250);
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(lblTime, 0, 1);
            tableLayoutPanel1.Controls.Add(tlTop, 0, 0);
            tableLayoutPanel1.Controls.Add(pnlTable, 0, 2);
            tableLayoutPanel1.Controls.Add(tlBottom, 0, 3);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 92F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            tableLayoutPanel1.Size = new Size(901, 476);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // OppurtunityFinder
            // 
            AutoScaleDimensions = new SizeF(6F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Margin = new Padding(0);
            Name = "OppurtunityFinder";
            Size = new Size(901, 506);
            TableContainer.ResumeLayout(false);
            tlTop.ResumeLayout(false);
            tlTop.PerformLayout();
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            flowLayoutPanel2.ResumeLayout(false);
            flowLayoutPanel2.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            tlBottom.ResumeLayout(false);
            tlBottom.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

    }
}
