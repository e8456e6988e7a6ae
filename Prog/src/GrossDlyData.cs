/*
 * Shows gross delivery figures, the quantity delivered against the quantity traded, either as a
 * list of symbols or as the history of one symbol, depending on which constructor builds the
 * control. In the list window, choosing a market in cbmarket fills cboindices with sectors or
 * watchlists, and Filterprocess turns that choice and the filter into _gddTokens and _gdd. The
 * Combined entry instead has Getcombinedlist merge rows across exchanges by ISIN into
 * _gdDcombined. The tables are virtual: RowCount comes from the token list and the PaintCell
 * handlers fetch each cell by row index, so the token list and its dictionaries must be rebuilt
 * together before a repaint. Sorts pass _gddTokens to Sorter.InsertionSort with SortNumber or
 * SortNumber2, which read the shared fields _sc and _so, so those fields are set just before each
 * sort. In the history window a BackgroundWorker downloads rows for _token from the data server
 * into _gdlydata and repaints _tbl2 on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Controls;
using Core;
using Data;
using Images;
using AppLogs;
using WL;

namespace Prog
{
    /// <summary>
    /// A WndFrame that runs in one of two modes. The parameterless constructor sets up the list
    /// fields and the two list tables, and the int constructor sets up the history fields and
    /// _tbl2. Fields that belong to the other mode stay null, and several handlers test for null to
    /// tell the modes apart.
    /// </summary>
    public class GrossDeliverydata : WndFrame
    {
        /// <summary>
        /// Tokens in display order: row i of the list tables shows _gddTokens[i].
        /// </summary>
        private readonly List<int> _gddTokens;
        /// <summary>
        /// Per-token figures for the single-market list.
        /// </summary>
        private readonly Dictionary<int, GrossDlyDataPer> _gdd;
        /// <summary>
        /// Combined figures keyed by ISIN.
        /// </summary>
        private readonly Dictionary<string, GrossDlyDataPer> _gdDcombined;
        /// <summary>
        /// Created only by the int constructor. It runs bw_DoWork, and is started from OnLoad and
        /// from SymbolViewChanged when it is not already busy.
        /// </summary>
        private readonly BackgroundWorker _bw;
        /// <summary>
        /// Row tokens that received figures from another exchange; their names are painted blue.
        /// </summary>
        private readonly List<int> _combinetokens;
        /// <summary>
        /// History rows in the order the downloaded lines arrive. tbl2_PaintCell reads it by row
        /// index, and LoadSymInfo clears and refills it on each download.
        /// </summary>
        private readonly List<GrossDlyData> _gdlydata;
        /// <summary>
        /// Maps the token of each combined row to its ISIN.
        /// </summary>
        private readonly Dictionary<int, string> _isinref;
        /// <summary>
        /// The Close tab table, built on _col with the manager stored under "GrossData1".
        /// </summary>
        private Core.Table.Table _gddtbl;
        /// <summary>
        /// Candidate tokens for Filterprocess, taken from the market, the sector or the watchlist
        /// before the filter is applied.
        /// </summary>
        private List<int> _tok;
        /// <summary>
        /// One symbol menu shared by all three tables. Row selection keeps its selectedToken
        /// current, and every double-click handler passes a token to its DoubleClickEvent.
        /// </summary>
        private SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Market ID of the selected cbmarket entry. It is cleared in Watchlist mode, and
        /// Filterprocess then sets it to 1 so the EOD date can be read.
        /// </summary>
        private int _mid;
        /// <summary>
        /// A new Sorter is stored here by each column sort and each default sort.
        /// </summary>
        private Sorter _st;
        /// <summary>
        /// Text of the selected cboindices item: a market index, a sector, "All Markets",
        /// "Underlying FnO Scrips" or a watchlist name. Filterprocess uses it to choose the token
        /// source.
        /// </summary>
        private string _indName = "";
        /// <summary>
        /// Selected index of cboindices, kept so the selection can step back one place when the
        /// separator line is picked.
        /// </summary>
        private int _siInd;
        /// <summary>
        /// cbmarket index of the last entry chosen outside Combined mode. Compared with
        /// marketcount, it tells a market, below marketcount, from the Watchlist entry, at or above
        /// it.
        /// </summary>
        private int _selXch;
        /// <summary>
        /// Row last selected in a list table. It stays -1 until the first selection, and
        /// tbl_gotfocus then falls back to row 0.
        /// </summary>
        private int RowIndex = -1;
        /// <summary>
        /// Sort order read by both comparers. Zero or more sorts descending and a negative value
        /// sorts ascending.
        /// </summary>
        private int _so;
        /// <summary>
        /// The history table, built on _col2 with the manager stored under "GrossData2"; only the
        /// history window has it.
        /// </summary>
        private Core.Table.Table _tbl2;
        /// <summary>
        /// The Average tab table, built on _col3. It shares Gdtbl_PaintCell and the sort and
        /// selection handlers with _gddtbl.
        /// </summary>
        private Core.Table.Table _tbl3;
        /// <summary>
        /// Table managers come from TableManagers.Get by name and are stored back in
        /// OnHandleDestroyed.
        /// </summary>
        private Core.Table.TableManager _tm;
        private Core.Table.TableManager _tm2;
        private Core.Table.TableManager _tm3;
        /// <summary>
        /// In the history window this is the symbol whose rows are downloaded. In the list window
        /// it follows the last selected row and feeds the History and More buttons. The background
        /// worker reads it on another thread.
        /// </summary>
        private int _token;
        /// <summary>
        /// Index of the chosen filter. 0 is All, and 1 to 4 match the cases of the same number in
        /// Filterprocess.
        /// </summary>
        private int _filterItem;
        /// <summary>
        /// Number of market entries in cbmarket; indices below it are markets.
        /// </summary>
        private int marketcount;

        /// <summary>
        /// The position of each text is its filter code, so reordering these items changes which
        /// test Filterprocess applies.
        /// </summary>
        private readonly string[] _filtercboitems =
             {
                 "All",
                 "Price Up & OI Up",
                 "Price Dn & OI Up",
                 "Price Up & OI Dn",
                 "Price Dn & OI Dn"
             };
        /// <summary>
        /// _sc is the sort column ID, and together with _so, the sort order, it is read by
        /// SortNumber and SortNumber2.
        /// </summary>
        string _sc = "";
        /// <summary>
        /// Counts UpdateSymbol events since the last repaint of the Average table.
        /// </summary>
        private int _count;

        /// <summary>
        /// Close tab columns. The ID strings are the keys that Gdtbl_PaintCell and SortNumber
        /// switch on, and OnCopyExcel writes both its header row and its fields in this order.
        /// </summary>
        private readonly Core.Table.TableColumn[] _col =
            {
                new Core.Table.TableColumn("XCHGDD", 33, 0, true, false),
                new Core.Table.TableColumn("COMPANYNAME", 150, 1, true, false),
                new Core.Table.TableColumn("SMMCLOSE", 65, 2, true, true),
                new Core.Table.TableColumn("TOTALTRADEDQTY", 81, 3, true, true),
                new Core.Table.TableColumn("GDD", 81, 4, true, true),
                new Core.Table.TableColumn("GDDPER", 65, 5, true, true),
                new Core.Table.TableColumn("CHGATCLOSE", 50, 6, true, true),
                new Core.Table.TableColumn("CHGPCATCLOSE", 50, 7, true, true),
                new Core.Table.TableColumn("OPENINT", 80, 8, true, true),
                new Core.Table.TableColumn("CHGINOPENINT", 73, 9, true, true),
                new Core.Table.TableColumn("CHGINOI", 60, 10, true, true)
            };

        /// <summary>
        /// History columns, whose IDs are the keys switched on in tbl2_PaintCell.
        /// </summary>
        private readonly Core.Table.TableColumn[] _col2 =
            {
                new Core.Table.TableColumn("TRADEDDATE", 80, 0, true, false),
                new Core.Table.TableColumn("TOTALTRADEDQTY", 85, 1, true, true),
                new Core.Table.TableColumn("GDD", 85, 2, true, true),
                new Core.Table.TableColumn("GDDPER", 70, 3, true, true),
                new Core.Table.TableColumn("OPENINT", 75, 4, true, true)
            };

        /// <summary>
        /// Average tab columns. OnCopyExcel writes fields in this same order when the Average tab
        /// is selected.
        /// </summary>
        private readonly Core.Table.TableColumn[] _col3 =
            {
                new Core.Table.TableColumn("XCHGDD", 33, 0, true, false),
                new Core.Table.TableColumn("COMPANYNAME", 150, 1, true, false),
                new Core.Table.TableColumn("SYMBOL_TPRICE", 65, 2, true, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
                new Core.Table.TableColumn("SYMBOL_CHANGEPC", 65, 3, true, true),
                new Core.Table.TableColumn("CHGINOI", 70, 4, true, true),
                new Core.Table.TableColumn("GDDPER", 66, 5, true, true),
                new Core.Table.TableColumn("5DAVGQTY", 66, 6, true, true),
                new Core.Table.TableColumn("DIFF", 66, 7, true, true),
                new Core.Table.TableColumn("SYMBOL_TOTVOL", 75, 8, true, true, Core.Table.TableDefaults.VolumeLight, Core.Table.TableDefaults.VolumeDark),
                new Core.Table.TableColumn("AVGDAILYVOL", 75, 9, true, true),
                new Core.Table.TableColumn("VOLCHGPC", 60, 10, true, true)
            };

        /// <summary>
        /// Container for designer components, disposed in Dispose.
        /// </summary>
        private IContainer components;
        private CTableLayoutPanel tableLayoutPanel1;
        private CPanel pnlImage;
        private ComboBox cboindices;
        private CTableLayoutPanel tableLayoutPanel2;
        private Button button1;
        private ComboBox cbmarket;
        private CLabel lbldate;
        private ComboBox cboFilter;
        private CLabel lblFilter;
        private Button btngo;
        private CPanel GrossDeldatapanel;
        private TabControl tabgdd;
        private TabPage tabClose;
        private TabPage tabLive;
        private CLabel lbltraded;
        private CLabel lblgross;
        private CLabel lblgrossper;
        private CFlowLayoutPanel flowLayoutPanel1;
        private CLabel lblNoteOI;

        /// <summary>
        /// Market list window that builds the Close and Average tables. _bw and _gdlydata stay null
        /// in this mode.
        /// </summary>
        public GrossDeliverydata()
        {
            // The controls must exist before LoadCombox fills the combos and before TableCreation
            // adds a grid to GrossDeldatapanel.
            InitializeComponent();
            // The list collections are created before any handler can read them. The history
            // constructor leaves them null.
            _gddTokens = new List<int>();
            _gdd = new Dictionary<int, GrossDlyDataPer>();
            _gdDcombined = new Dictionary<string, GrossDlyDataPer>();
            _combinetokens = new List<int>();
            _isinref = new Dictionary<int, string>();
            // The list window has no toolbar items, since its export and help buttons sit in
            // pnlImage.
            ToolBarContainer.Visible = false;
            // LoadCombox runs before TableCreation. Setting cboFilter there raises
            // cboFilter_SelectedIndexChanged, and the tbl_gotfocus it calls finds _gddtbl still
            // null and returns at once.
            LoadCombox();
            // Only _gddtbl goes into the panel here; _tbl3 is added when the Average tab is
            // chosen.
            TableCreation();
            // Adds the export and help buttons to pnlImage.
            LoadXl();

        }

        /// <summary>
        /// Single-symbol history window with no market combos and no Average tab. _gddTokens, _gdd
        /// and the other list collections stay null here, and rows come from _gdlydata, loaded by
        /// the background worker.
        /// </summary>
        public GrossDeliverydata(int t)
        {
            // OnLoad checks for a token above zero to choose history mode.
            _token = t;
            InitializeComponent();
            // Only the history collection is created, so _gddTokens and the other list fields stay
            // null in this window.
            _gdlydata = new List<GrossDlyData>();
            // A height of 1 collapses the top bar, which the history window does not use.
            tableLayoutPanel1.Height = 1;
            cbmarket.Visible = lbldate.Visible = cboindices.Visible = false;
            // Only the Close tab remains, so tab index 0 is the sole page.
            tabgdd.Controls.Remove(tabLive);
            // _gddtbl and _tbl3 are never created here, which tabgdd_SelectedIndexChanged tests to
            // recognise the history window.
            TableCreation2();
            // The toolbar holds the More... button, which opens the longer history window for
            // _token.
            AddToolBarItems(MkToolBar());
            lblNoteOI.Text = " * OI shown is combined months";
            // Both events lead to SymbolViewChanged, so a symbol chosen in either view reloads
            // this history. OnHandleDestroyed removes both listeners.
            EventManager.Add("SymbolViewChanged",SymbolViewChanged);
            EventManager.Add("DetWspaceSymbolViewChanged",SymbolViewChanged);
            // The worker is created but not started; OnLoad starts the first download.
            _bw = new BackgroundWorker();
            _bw.DoWork += bw_DoWork;
        }

        /// <summary>
        /// Sums the previous day's traded and delivered quantities over the listed tokens only, and
        /// writes the totals and the overall delivery percentage to the three labels.
        /// </summary>
        private void Showtotal()
        {
            if (_gddTokens == null || _gddTokens.Count < 0) return;

            double totgross = 0;
            double tottraded = 0;
            double tgd;

            // Each listed token adds its EOD previous-day volume and delivered quantity.
            // Filtered-out tokens do not count.
            foreach (var tok in _gddTokens)
            {
                tottraded += ExData.EODDatas.GetPDayVol(tok);
                totgross += ExData.EODDatas.GetPDayGDD(tok);
            }
            // The percentage is taken before the totals are scaled to lakhs of 100,000. Example:
            // 25,000,000 traded and 10,000,000 delivered show 250.00 Lakhs, 100.00 Lakhs and
            // 40.00.
            tgd = totgross / tottraded * 100;
            tottraded /= 100000;
            totgross /= 100000;
            lbltraded.Text = "Tot Traded: " + tottraded.ToString("N2") + " Lakhs";
            lblgross.Text = "Tot Gross Dly: " + totgross.ToString("N2") + " Lakhs";
            lblgrossper.Text = "% Gross Dly: " + tgd.ToString("F2");
        }

        /// <summary>
        /// Totals cover every EOD token, not only the listed rows, and are used for the combined
        /// view.
        /// </summary>
        private void Showtotal2()
        {
            // Every token in the EOD data is summed, across all markets it holds.
            List<int> toks = ExData.EODDatas.GetEODTokens();
            if (toks == null || toks.Count < 0) return;

            double totgross = 0;
            double tottraded = 0;
            foreach (var tok in toks)
            {
                tottraded += ExData.EODDatas.GetPDayVol(tok);
                totgross += ExData.EODDatas.GetPDayGDD(tok);
            }
            // Example: 30,000,000 traded and 12,000,000 delivered in total give 40.00, shown with
            // 300.00 and 120.00 Lakhs.
            double tgd = (totgross / tottraded) * 100;

            tottraded /= 100000;
            totgross /= 100000;
            lbltraded.Text = "Tot Traded: " + tottraded.ToString("N2") + " Lakhs";
            lblgross.Text = "Tot Gross Dly: " + totgross.ToString("N2") + " Lakhs";
            lblgrossper.Text = "% Gross Dly: " + tgd.ToString("F2");
        }

        /// <summary>
        /// Runs on the worker thread. After each download it compares the token it used with the
        /// current _token and repeats until they match, so the window ends on the last symbol
        /// requested. Example: a download for token 5 starts, the view changes to 7 meanwhile, so t
        /// is 5, _token is 7 and the loop runs again for 7.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            int t;
            do
            {
                t = _token;
                LoadSymInfo();
            } while (t != _token);
        }

        /// <summary>
        /// Receives the token as an object and reloads the history for it.
        /// </summary>
        private void SymbolViewChanged(object obj)
        {
            // int.TryParse writes 0 to _token when the text is not a number.
            int.TryParse(obj.ToString(), out _token);
            // A change that arrives while a download runs updates _token, and the running
            // download then fetches again for the new symbol.
            if (!_bw.IsBusy) _bw.RunWorkerAsync();
        }

        /// <summary>
        /// Every history row belongs to _token, so the row index plays no part.
        /// </summary>
        private void tbl2_DoubleClick(int rowIndex)
        {
            _cMenuSym.DoubleClickEvent(_token);
        }

        private void tbl2_RowSelectionChanged(int rowIndex)
        {
            // Every history row belongs to _token, so selecting any row selects that symbol.
            if (_token <= 0) return;
            // The menu, the table and LoginManager are all pointed at the symbol before
            // SymbolChanged is raised, so listeners find them updated.
            _cMenuSym.selectedToken = _token;
            _tbl2.selectedToken = _token;
            // Row 0 keeps its selection and later rows clear the table selection, in the same way
            // as the list tables.
            if (rowIndex > 0) _tbl2.ClearSelection(_tbl2);
            LoginManager.LastTokenSelected = _token;
            // SymbolChanged carries the token to other windows that follow the selected symbol.
            EventManager.Invoke("SymbolChanged", _token);
        }

        /// <summary>
        /// Paints both list tables. A column ID that appears in both means the same in each.
        /// </summary>
        private void Gdtbl_PaintCell(Core.Table.PaintCellArgs e)
        {
            // Tables can ask for rows past the list when RowCount lags a rebuild. Such rows, and
            // an empty or missing list, get no value.
            if (_gddTokens == null || _gddTokens.Count <= 0 || e.Row >= _gddTokens.Count) return;

            string str = "";
            // Market ID, ticker and ISIN are read for every cell, because the Combined lookups
            // below need the ISIN as key.
            var tok = _gddTokens[e.Row];
            if (tok == 0) return;
            int mid = Symbols.Symbols.MarketID(tok);
            string iname = Symbols.Symbols.Ticker(tok);
            string isinno = Symbols.Groups.GetIsinNumber(mid, iname);
            // In Combined mode a row whose token has no ISIN returns before any cell value is set,
            // because the _gdDcombined lookups below need the ISIN as key.
            if (cbmarket.SelectedItem.ToString() == "Combined" && (isinno == "")) return;

            // XCHGDD has no case in the switch below, so the market name set here stays as the
            // cell text.
            if (e.ID == "XCHGDD") str = Symbols.Symbols.MarketName(tok).Trim();
            switch (e.ID)
            {
                    case "COMPANYNAME":
                    str = Symbols.Symbols.Name(tok);
                    // A symbol whose SType is "I" is painted blue, the same colour as combined
                    // rows.
                    if (Symbols.Symbols.SType(tok) == "I") e.TextColor = Color.Blue;
                    if (_combinetokens.Contains(tok)) e.TextColor = Color.Blue;
                    break;
                    case "SYMBOL_TPRICE":
                    // Live columns show the text Data.Symbol returns, unchanged.
                    str = Data.Symbol.Value(tok, e.ID);
                    break;
                    case "SYMBOL_CHANGEPC":
                    str = Data.Symbol.Value(tok, e.ID);
                    // The sign of the text alone picks the colour, so "0.00" takes the up colour.
                    e.TextColor = str.StartsWith("-") ? Core.Table.TableDefaults.ChangeDownColor : Core.Table.TableDefaults.ChangeUpColor;
                    break;
                    case "SMMCLOSE":
                    // Previous-day figures are read from EOD data for each cell, in every mode.
                    str = ExData.EODDatas.GetPDayClose(tok).ToString("F2");
                    break;
                    case "CHGATCLOSE":
                    str = ExData.EODDatas.GetPDayChg(tok).ToString("F2");
                    break;
                case "OPENINT":
                    // Zero open interest shows as NA.
                    str = cbmarket.SelectedItem.ToString() != "Combined"
                    ? ExData.EODDatas.GetOpenint(tok).ToString("N0")
                    : _gdDcombined[isinno].Openin.ToString("N0");
                    if (str == "0") str = "NA";
                    break;
                    case "CHGINOPENINT":
                    str =
                    cbmarket.SelectedItem.ToString() != "Combined"
                    ? ExData.EODDatas.Getchginopenint(tok).ToString("N0")
                    : _gdDcombined[isinno].Chgopen.ToString("N0");
                    if (str == "0") str = "NA";
                    break;
                case "CHGINOI":
                    // _gdd must hold every listed token. Filterprocess fills it together with
                    // _gddTokens.
                    if (cbmarket.SelectedItem.ToString() != "Combined") str = _gdd[tok].Chgopeninpc.ToString("F2") + "%";
                    else str = _gdDcombined[isinno].Chgopeninpc.ToString("F2") + "%";
                    // A percentage that is not a number, or exactly zero, shows as NA.
                    if (str == "0.00%" || str.StartsWith("NaN")) str = "NA";
                    break;
                    case "CHGPCATCLOSE":
                    str = ExData.EODDatas.GetPDayChgper(tok).ToString("F2");
                    break;
                    case "TOTALTRADEDQTY":
                    // In Combined mode the traded quantity is the sum over all exchanges for the
                    // ISIN.
                    str = cbmarket.SelectedItem.ToString() != "Combined" ? ExData.EODDatas.GetPDayVol(tok).ToString("N0") : _gdDcombined[isinno].Vol.ToString();
                    break;
                    case "GDD":
                    str = cbmarket.SelectedItem.ToString() != "Combined" ? ExData.EODDatas.GetPDayGDD(tok).ToString("N0") : _gdDcombined[isinno].Gdd.ToString("N0");
                    break;
                case "GDDPER":
                    if (cbmarket.SelectedItem.ToString() != "Combined") str = _gdd[tok].Gddper.ToString("F2") + "%";
                    else str = _gdDcombined[isinno].Per.ToString("F2") + "%";
                    break;
                case "5DAVGQTY":
                    if (cbmarket.SelectedItem.ToString() != "Combined") str = _gdd[tok].Avgvolper.ToString("F2") + "%";
                    else str = _gdDcombined[isinno].Avgvolper.ToString("F2") + "%";
                    break;
                case "DIFF":
                    if (cbmarket.SelectedItem.ToString() != "Combined") str = _gdd[tok].difference.ToString("F2") + "%";
                    else str = _gdDcombined[isinno].difference.ToString("F2") + "%";
                    break;
                case "SYMBOL_TOTVOL":
                    // The live volume must be whole-number text, because long.Parse throws
                    // otherwise.
                    str = long.Parse(Data.Symbol.Value(tok, "SYMBOL_TOTVOL")).ToString("N0");
                    break;
                case "AVGDAILYVOL":
                    // The average comes from GetAvgDailyVolume, so a value that does not convert
                    // shows as 0.
                    str = GetAvgDailyVolume(tok).ToString("N0");
                    break;
                case "VOLCHGPC":
                    // Math.Round uses round-half-to-even, so 2.5 shows as "2 %" and 49.6 as "50
                    // %".
                    str = Math.Round(GetChangeinVolumePer(tok)).ToString() + " %";
                    break;
            }

            // Change columns are red when negative and take the up colour when non-zero. A zero or
            // NA value keeps the default colour.
            if (e.ID == "CHGATCLOSE" || e.ID == "CHGPCATCLOSE" || e.ID == "CHGINOPENINT" || e.ID == "CHGINOI" || e.ID == "DIFF" || e.ID == "VOLCHGPC")
            {
                if (str.StartsWith("-")) e.TextColor = Core.Table.TableDefaults.ChangeDownColor;
                else if (!str.StartsWith("0.00") && !str.StartsWith("NA")) e.TextColor = Core.Table.TableDefaults.ChangeUpColor;
            }

            // An ID with no case here leaves the cell empty.
            e.CellValue = str;
        }

        /// <summary>
        /// Today's total volume compared with the average daily volume, as a percentage.
        /// </summary>
        private double GetChangeinVolumePer(int token)
        {
            double volume;
            // Text that does not parse leaves volume at 0, and the method then returns 0.
            double.TryParse(Data.Symbol.Value(token, "SYMBOL_TOTVOL"), out volume);
            double volAvg = GetAvgDailyVolume(token);
            // Example: 150,000 traded today against a 100,000 average gives 50. No volume or no
            // average gives 0 instead of a division by zero.
            if (volume == 0 || volAvg == 0) return 0;

            return ((volume - volAvg) / volAvg) * 100;
        }

        /// <summary>
        /// Returns the average daily volume from LiveScannerData as an int.
        /// </summary>
        private int GetAvgDailyVolume(int token)
        {
            var a = ExData.LiveScannerData.GetAvgDailyVol5(token);
            int avgvol;
            // The value goes through its string form, so anything that is not a whole number in
            // int range, such as "1234.5", becomes 0.
            int.TryParse(a.ToString(), out avgvol);
            return avgvol;
            
        }

        /// <summary>
        /// Paints the history table from _gdlydata, one downloaded line per row.
        /// </summary>
        private void tbl2_PaintCell(Core.Table.PaintCellArgs e)
        {
            if (_gdlydata == null || _gdlydata.Count <= 0 || e.Row >= _gdlydata.Count) return;
            
            string str = "";
            switch (e.ID)
            {
                case "TRADEDDATE":
                    // The date is already formatted as dd-MM-yyyy by LoadSymInfo.
                    str = _gdlydata[e.Row].Date;
                    break;
                case "TOTALTRADEDQTY":
                    str = _gdlydata[e.Row].Vol.ToString("N0");
                    break;
                case "GDD":
                    str = _gdlydata[e.Row].Gdd.ToString("N0");
                    break;
                case "GDDPER":
                    // Example: 20,000 delivered of 80,000 traded shows 25.00%.
                    double vol = _gdlydata[e.Row].Vol;
                    double gdd = _gdlydata[e.Row].Gdd;
                    double per = 0;
                    // This is the same ratio as Grossdata, computed per history row. Zero volume
                    // shows 0.00%.
                    if (vol != 0) per = (gdd / vol) * 100;

                    str = per.ToString("N2") + "%";
                    break;
                case "OPENINT":
                    // Totoi is the fourth field of the downloaded line.
                    str = _gdlydata[e.Row].Totoi.ToString("N0");
                    break;

            }
            e.CellValue = str;
        }

        /// <summary>
        /// Builds a small toolstrip with export and help buttons and places it in pnlImage, in the
        /// top bar.
        /// </summary>
        private void LoadXl()
        {
            CToolStrip clsTStrip = new CToolStrip();
            ToolStripButton bCopyXL = new ToolStripButton(Images.Images.Get("COPYTOEXCEL"))
            {
                ToolTipText = Strings.Strings.Get("COPYTOEXCEL")
            };
            // Export writes the visible tab's rows to a file.
            bCopyXL.Click += OnCopyExcel;
            clsTStrip.Items.Add(bCopyXL);
            ToolStripButton bHelp = new ToolStripButton(Images.Images.Get("HELP"))
            {
                ToolTipText = Strings.Strings.Get("HELP")
            };
            // Help opens the link configured for GDD.
            bHelp.Click += tb_Click;
            clsTStrip.Items.Add(bHelp);
            // The strip is transparent and without a grip, so it blends into the top bar.
            clsTStrip.BackColor = Color.Transparent;
            clsTStrip.GripStyle = ToolStripGripStyle.Hidden;
            clsTStrip.Cursor = Cursors.Hand;
            pnlImage.Controls.Add(clsTStrip);
        }

        /// <summary>
        /// Static, because it reads only FeatureMaster and no window state.
        /// </summary>
        private static void tb_Click(object sender, EventArgs e)
        {
            // Opens the GDD help link when one is configured and not empty.
            if (FeatureMaster.MenuLinks.ContainsKey("GDD"))
            {
                var website = FeatureMaster.MenuLinks["GDD"];
                if (website == "") return;
                // Process.Start with a link string lets the shell open it.
                System.Diagnostics.Process.Start(website);
            }

        }
        /// <summary>
        /// Passes Parent to WinImage.Save.
        /// </summary>
        private void OnImageClick(object sender, EventArgs e)
        {
            WinImage.Save(Parent);
        }

        /// <summary>
        /// Fills cbmarket with the broker markets in index order, then Combined when there are at
        /// least two, then Watchlist, and loads the filter list.
        /// </summary>
        private void LoadCombox()
        {
            // Clearing first means the items are added once per call.
            cbmarket.Items.Clear();
            int cnt = 0;
            // marketcount is both the number of market items and the first index after them.
            marketcount = UC.GetBrokerMktCount();
            // With three broker markets only the first two are listed.
            if (marketcount == 3) marketcount = UC.GetBrokerMktCount() - 1;
            for(int i =0 ;i<marketcount;i++)
            {

                // Item i names the market whose ID is GetBrokerMktID(i), which
                // cbmarket_SelectedIndexChanged uses to map the selected index back to a market
                // ID.
                cbmarket.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            }
            // cnt ends equal to marketcount, so Combined is offered only when there is more than
            // one market.
            for (int i = 0; i < marketcount; i++)
            {
                cnt++;
            }

            if(cnt > 1)
            {
                cbmarket.Items.Add("Combined");
            }
            // Watchlist is always the last item, so any index at or past marketcount means
            // Combined or Watchlist.
            cbmarket.Items.Add(Strings.Strings.Get("WATCHLIST"));


            // The filter items are added after the markets. Setting index 0 raises
            // cboFilter_SelectedIndexChanged.
            cboFilter.Items.AddRange(_filtercboitems);
            cboFilter.SelectedIndex = 0;
            // The Close tab is selected to start.
            tabgdd.SelectedIndex = 0;
            
        }

        /// <summary>
        /// Creates both list tables with the same paint, double-click, sort and selection handlers,
        /// because both show rows from _gddTokens.
        /// </summary>
        private void TableCreation()
        {
            // The manager is stored back under the same name when the handle is destroyed, so the
            // column settings of one window carry into the next.
            _tm = Core.Table.TableManagers.Get("GrossData1");
            _gddtbl = new Core.Table.Table(_tm, _col) { IsDragDropEnable = true };
            _gddtbl.PaintCell += Gdtbl_PaintCell;
            _gddtbl.DoubleClick += Gdtbl_DoubleClick;
            _gddtbl.SortColumn += Gddtbl_SortColumn;
            _gddtbl.RowSelectionChanged += Gddtbl_RowSelectionChanged;
            // Each table gets its own menu from the shared _cMenuSym.
            _gddtbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            GrossDeldatapanel.Controls.Add(_gddtbl.Grid);

            _tm3 = Core.Table.TableManagers.Get("GrossData3");
            _tbl3 = new Core.Table.Table(_tm3, _col3) { IsDragDropEnable = true };
            // One paint handler serves both tables, so each column ID must keep the same meaning
            // in both column sets.
            _tbl3.PaintCell += Gdtbl_PaintCell;
            _tbl3.DoubleClick += Gdtbl_DoubleClick;
            _tbl3.SortColumn += Gddtbl_SortColumn;
            _tbl3.RowSelectionChanged += Gddtbl_RowSelectionChanged;
            _tbl3.ContextMenuStripRow = _cMenuSym.MkMenu(true);

            // Focus on either grid calls tbl_gotfocus, which restores the row selection in
            // _gddtbl.
            _gddtbl.Grid.GotFocus += tbl_gotfocus;
            _tbl3.Grid.GotFocus += tbl_gotfocus;
            // Row selection must be allowed for RowSelectionChanged to drive the selected symbol.
            _gddtbl.AllowRowSelect = true;
            _tbl3.AllowRowSelect = true;
        }

        /// <summary>
        /// Creates the history table. It has no SortColumn handler, so its rows keep download
        /// order.
        /// </summary>
        private void TableCreation2()
        {
            _tm2 = Core.Table.TableManagers.Get("GrossData2");
            _tbl2 = new Core.Table.Table(_tm2, _col2) { IsDragDropEnable = true };
            _tbl2.PaintCell += tbl2_PaintCell;
            _tbl2.DoubleClick += tbl2_DoubleClick;
            _tbl2.RowSelectionChanged += tbl2_RowSelectionChanged;
            _tbl2.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            GrossDeldatapanel.Controls.Add(_tbl2.Grid);
        }

        /// <summary>
        /// Also called directly with null arguments after combo, tab and Go changes, to restore a
        /// row selection after the list changes.
        /// </summary>
        public void tbl_gotfocus(object sender, EventArgs e)
        {
            // The history window has no _gddtbl, so nothing is done there.
            if (_gddtbl == null) return;
            // The selection is cleared before a single row is selected again.
            _gddtbl.ClearSelection(_gddtbl);
            if (_gddtbl.Grid.Rows.Count > 0)
            {
                // The last selected row is selected again. With no rows, the selected token is
                // reset to 0 in the table and in LoginManager.
                if (RowIndex >= 0 && RowIndex < _gddtbl.Grid.Rows.Count)
                {
                    _gddtbl.Grid.Rows[RowIndex].Selected = true;
                }
                else
                {
                    _gddtbl.Grid.Rows[0].Selected = true;
                }
               
            }
            else
            {
                _gddtbl.selectedToken = 0;
                LoginManager.LastTokenSelected = 0;
            }
        }

        /// <summary>
        /// Shared by both list tables. The index refers to _gddTokens, which both tables show in
        /// the same order.
        /// </summary>
        private void Gddtbl_RowSelectionChanged(int rowIndex)
        {
            // Indices outside the list, including -1, are ignored.
            if (rowIndex < 0 || rowIndex > _gddTokens.Count - 1) return;
            int tok = _gddTokens[rowIndex];
            // The row index is kept even when its token is 0, so tbl_gotfocus selects that row
            // again.
            RowIndex = rowIndex;
            if (tok <= 0) return;
            _cMenuSym.selectedToken = tok;
            // _token follows the selection, so the History button and the More... button open the
            // history of this row.
            _token = tok;
            // Row 0 keeps its selection and later rows clear it, as in the history table.
            if (rowIndex > 0) _gddtbl.ClearSelection(_gddtbl);
            LoginManager.LastTokenSelected = tok;
            _gddtbl.selectedToken = tok;
            // SymbolChanged lets other windows follow the row chosen here.
            EventManager.Invoke("SymbolChanged", tok);
        }

        /// <summary>
        /// Builds the history window's toolbar: a single "More..." button that toggles its checked
        /// state on each click and opens the longer history window.
        /// </summary>
        private ToolStripItem[] MkToolBar()
        {
            var b3Y = new ToolStripButton("More...")
            {
                Name = "3Y",
                CheckOnClick = true
            };
            b3Y.Click += SelectSymbol;
            return new ToolStripItem[]
                       {
                           b3Y
                       };
            
        }

        /// <summary>
        /// Opens FrmGrosshistory for the current _token, passing the token as text and the bounds
        /// saved for that window.
        /// </summary>
        private void SelectSymbol(object sender, EventArgs e)
        {
            WorkSpace.Manager.Create("FrmGrosshistory", _token.ToString(), WindowsBound.Get("FrmGrosshistory"));
        }

        /// <summary>
        /// Writes the visible list as tab-separated text: a header row of column titles, then one
        /// line per listed token.
        /// </summary>
        private void OnCopyExcel(object sender, EventArgs e)
        {
            // Export runs only when the COPYTOEXCEL feature is accepted.
            if (!FeatureMaster.Accepted("COPYTOEXCEL")) return;
            // The file type offered does not change the content, which is tab-separated in both
            // cases.
            SaveFileDialog sfd = new SaveFileDialog
            {
                AddExtension = true,
                Filter = "CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt"
            };

            // Cancelling the dialog writes nothing.
            if (sfd.ShowDialog() != DialogResult.OK) return;
            string fileName = sfd.FileName;
            // A blank file name also writes nothing.
            if (fileName.Trim() == "") return;
            string copyXlStr = "";

            var str = new StringBuilder();
            // Tab 0 is Close and tab 1 is Average, and each uses its own column set for the
            // header.
            switch (tabgdd.SelectedIndex)
            {
                case 0:

                    // The header row holds the header texts of the visible tab's columns,
                    // separated by tabs.
                    copyXlStr = _col.Aggregate(copyXlStr, (current, t) => current + (t.HeaderText + "\t"));
                    break;
                case 1:
                    copyXlStr = _col3.Aggregate(copyXlStr, (current, t) => current + (t.HeaderText + "\t"));
                    break;
            }

            // One line is written per listed token, in the current display order. Raw values are
            // written without the digit grouping used on screen.
            foreach (var tok in _gddTokens)
            {
                // OI values are read the same way for every row, and are used only where the
                // single-market and Average lines need them.
                var oi = ExData.EODDatas.GetOpenint(tok).ToString();
                var chg = ExData.EODDatas.Getchginopenint(tok).ToString();
                var oipc = GetOiChgpc(tok).ToString("F2");
                if (oi == "0") oi = "NA";
                if (chg == "0") chg = "NA";
                // Zero OI, zero OI change and a zero OI change percentage are written as NA, as on
                // screen.
                if (oipc == "0.00") oipc = "NA";
                switch (tabgdd.SelectedIndex)
                {
                    case 0:
                        
                        if (cbmarket.SelectedItem.ToString() != "Combined")
                        {
                            // Fields follow _col: market, name, close, volume, delivered quantity,
                            // delivery percentage, change, change percent, OI, change in OI and
                            // its percentage.
                            str.Append(Symbols.Symbols.MarketName(tok) + "\t" +
                                    Symbols.Symbols.Name(tok) + "\t" +
                                   ExData.EODDatas.GetPDayClose(tok) + "\t" +
                                   ExData.EODDatas.GetPDayVol(tok) + "\t" +
                                   ExData.EODDatas.GetPDayGDD(tok) + "\t" +
                                   _gdd[tok].Gddper.ToString("F2") + "%" + "\t" +
                                    ExData.EODDatas.GetPDayChg(tok).ToString("F2") + "\t" +
                                    ExData.EODDatas.GetPDayChgper(tok).ToString("F2") + "\t" +
                                    oi + "\t" +
                                    chg + "\t" +
                                    oipc + "\r\n");
                        }
                        else
                        {
                            
                            // Combined rows take volume, delivery and OI totals from the ISIN
                            // entry.
                            var isin = _isinref[tok];
                            // The row's ISIN comes from _isinref, which Getcombinedlist fills for
                            // each row token it lists.
                            str.Append(Symbols.Symbols.MarketName(tok) + "\t" +
                                Symbols.Symbols.Name(tok) + "\t" +
                                ExData.EODDatas.GetPDayClose(tok) + "\t" +
                                _gdDcombined[isin].Vol + "\t" +
                                _gdDcombined[isin].Gdd + "\t" +
                                _gdDcombined[isin].Per.ToString("F2") + "%" + "\t" +
                                ExData.EODDatas.GetPDayChg(tok).ToString("F2") + "\t" +
                                ExData.EODDatas.GetPDayChgper(tok).ToString("F2") + "\t" +
                                _gdDcombined[isin].Openin + "\t" +
                                _gdDcombined[isin].Chgopen + "\t" +
                                _gdDcombined[isin].Chgopeninpc + "\r\n");
                        }
                        break;
                    case 1:
                        
                        if (cbmarket.SelectedItem.ToString() != "Combined")
                        {
                            // Fields follow _col3. The OI change percentage goes under CHGINOI,
                            // and live values are written as Data.Symbol returns them.
                            str.Append(Symbols.Symbols.MarketName(tok) + "\t" +
                                    Symbols.Symbols.Name(tok) + "\t" +
                                    Data.Symbol.Value(tok, "SYMBOL_TPRICE") + "\t" +
                                    Data.Symbol.Value(tok, "SYMBOL_CHANGEPC") + "\t" +
                                    oipc + "\t" + 
                                    _gdd[tok].Gddper.ToString("F2") + "%" + "\t" +
                                    _gdd[tok].Avgvolper.ToString("F2") + "%" + "\t" +
                                    _gdd[tok].difference + "%" + "\t" +
                                    Data.Symbol.Value(tok, "SYMBOL_TOTVOL") + "\t" +
                                    GetAvgDailyVolume(tok).ToString("N0") + "\t" +
                                    Math.Round(GetChangeinVolumePer(tok)) + "%" + "\r\n"
                                    );
                        }
                        else
                        {
                            // Combined Average lines take the delivery percentage, the GDD average
                            // and the difference from the ISIN entry, and the live fields from the
                            // row token.
                            var isin = _isinref[tok];
                            str.Append(Symbols.Symbols.MarketName(tok) + "\t" +
                                Symbols.Symbols.Name(tok) + "\t" +
                                Data.Symbol.Value(tok, "SYMBOL_TPRICE") + "\t" +
                                Data.Symbol.Value(tok, "SYMBOL_CHANGEPC") + "\t" +
                                oipc + "\t" +
                                _gdDcombined[isin].Per.ToString("F2") + "%" + "\t" +
                                _gdDcombined[isin].Avgvolper.ToString("F2") + "%" + "\t" +
                                _gdDcombined[isin].difference + "%" + "\t" +
                                Data.Symbol.Value(tok, "SYMBOL_TOTVOL") + "\t" +
                                GetAvgDailyVolume(tok).ToString("N0") + "\t" +
                                Math.Round(GetChangeinVolumePer(tok)) + "%" + "\r\n"
                                );
                        }
                        break;
                }
              
            }
            // The StringBuilder is turned into text by the concatenation, after the header and a
            // line break.
            string strTotal = copyXlStr + "\r\n" + str;

            try
            {
                // FileMode.Create overwrites an existing file, and the text is written as UTF-16.
                // A write error is shown to the user.
                TextWriter textWriter = new StreamWriter(new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite), Encoding.Unicode);
                // Disposing the writer also closes the FileStream under it.
                using (textWriter)
                {
                    textWriter.Write(strTotal);
                }

            }
            catch (Exception ex)
            {
                // Only the exception message is shown, and the window stays open.
                ConfirmBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runs once the control loads. The history window starts its download, and the list window
        /// selects the default market, builds the list and sorts it.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Logs that the feature was opened, in both modes.
            Logs.WriteFeatureCount("GROSSDELDATA");
            // A token means the history window, so the download starts and the list setup is
            // skipped.
            if (_token > 0)
            {
                // Without a token the history window starts no download.
                if (_bw != null && !_bw.IsBusy) _bw.RunWorkerAsync();
                return;
            }
            // With no market items there is nothing to build.
            if (cbmarket == null || cbmarket.Items.Count <= 0) return;
            // The default exchange is chosen only if that index exists. Setting SelectedIndex
            // raises cbmarket_SelectedIndexChanged, which fills the sector list before
            // Filterprocess runs.
            if (cbmarket.Items.Count > LoginManager.SetDefaultExchangeID)
                cbmarket.SelectedIndex = LoginManager.SetDefaultExchangeID;
            // The note explains that OI figures add up all contract months.
            lblNoteOI.Text = " * OI shown is combined months";
            // Without a selected market, Filterprocess would have no mode to read.
            if (cbmarket.SelectedItem == null) return;
            // Filterprocess builds the list, applies its own default sort and refreshes the
            // visible table before the sort below.
            Filterprocess();
            var s = new Sorter();
            _sc = "CHGINOI";
            _so = 0;
            // _so 0 sorts descending, so the largest change in OI comes first.
            s.InsertionSort(_gddTokens, SortNumber);
        }



        /// <summary>
        /// Receives live update events while the Average tab is shown, and repaints that table at a
        /// reduced rate.
        /// </summary>
        private void UpdateSymbol(object obj)
        {
            // Without the Average table there is nothing to repaint.
            if (_tbl3 == null) return;
            // UpdateSymbol events are marshalled to the UI thread before the counter is touched.
            Invoke(new MethodInvoker(() =>
            {
                // The live table is repainted on every fourth UpdateSymbol event: _count goes 0,
                // 1, 2, 3, and at 3 it resets and the table is invalidated.
                if (_count == 3)
                {
                    _count = 0;
                    _tbl3.InvalidateTable();
                }
                else
                {
                    _count++;
                }
                
            }));
        }

        /// <summary>
        /// Releases table registrations and event listeners when the window's handle goes away.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Each table present is removed from the table list before its manager is stored.
            if (_gddtbl != null) _gddtbl.RemoveTableList(_gddtbl);
            // Table managers are stored back under their names so the column layout carries over
            // to the next window.
            if (_tbl2 != null) _tbl2.RemoveTableList(_tbl2);
            // Each listener is removed whether it was added or not, so this runs safely in either
            // mode.
            EventManager.Remove("SymbolViewChanged", SymbolViewChanged);
            EventManager.Remove("DetWspaceSymbolViewChanged",SymbolViewChanged);
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
            if (_tm != null) Core.Table.TableManagers.Set("GrossData1", _tm);
            if (_tm2 != null) Core.Table.TableManagers.Set("GrossData2", _tm2);
            if (_tm3 != null) Core.Table.TableManagers.Set("GrossData3", _tm3);
            // The base class runs last, after this window's cleanup.
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Runs on the worker thread. It downloads delivery history for _token, parses each
        /// tab-separated line into a GrossDlyData and then resizes and repaints _tbl2 on the UI
        /// thread.
        /// </summary>
        private void LoadSymInfo()
        {
            // Clearing first means old rows never mix with the new symbol's rows.
            _gdlydata.Clear();
            string iname = Symbols.Symbols.Ticker(_token);
            // An '&' would start another query parameter, so it is sent as '^'.
            iname = iname.Replace('&', '^');
            // The request names market, ticker and n=10 as query parameters, sent over HTTPS to
            // LoginManager.DataServerIP.
            string request = "https://" + LoginManager.DataServerIP +
                             "/dataservice/imservice.aspx?cmd=gd&m=" + Symbols.Symbols.MarketID(_token)
                             + "&t=" + iname + "&n=" + 10;
            // Any failure in DownloadString is caught and treated as an empty reply.
            CWC cwc = new CWC();
            string strData;
            try
            {
                strData = cwc.DownloadString(request);
            }
            catch
            {
                strData = "";
            }

            // On a failed or empty download the list has already been cleared and nothing more is
            // done.
            if (strData == "") return;
            // The caption names the market and the symbol only after data arrives.
            CaptionText = Strings.Strings.Get("GROSSDELDATA") + " - " + Symbols.Symbols.MarketName(_token) + "." + Symbols.Symbols.Name(_token);
            // Lines are split on CRLF, and RemoveEmptyEntries drops blank lines such as a trailing
            // one.
            string[] fields = strData.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var fld in fields)
            {
                string[] sItems = fld.Split('\t');
                // Each line carries time, delivered quantity, traded quantity and OI, separated by
                // tabs. Shorter lines are skipped and numbers that fail to parse become 0.
                if (sItems.Length < 4) continue;
                // The first field goes through LoginManager.GetTime and is stored as a dd-MM-yyyy
                // string.
                string date = LoginManager.GetTime(sItems[0].Trim()).ToString("dd-MM-yyyy");
                double gdd;
                double.TryParse(sItems[1].Trim(), out gdd);
                long volume;
                long.TryParse(sItems[2].Trim(), out volume); ;
                double oi;
                double.TryParse(sItems[3].Trim(), out oi);
                _gdlydata.Add(new GrossDlyData(date, gdd, volume, oi));
            }
            // The worker thread cannot touch the table, so RowCount and the repaint are sent to
            // the UI thread with Invoke.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    _tbl2.RowCount = _gdlydata.Count;
                    _tbl2.InvalidateTable();
                }));
            }
            else
            {
                _tbl2.RowCount = _gdlydata.Count;
                _tbl2.InvalidateTable();
            }
        }

        public double EPSILON { get; set; }

        /// <summary>
        /// Reacts to a market choice. Combined builds the merged list at once. A market is checked
        /// for subscription and gets its sector list. Watchlist gets watchlist names in the second
        /// combo.
        /// </summary>
        private void cbmarket_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Label visibility follows the current tab before the new market is loaded.
                SetLableVisible();
                // The filter is reset first, so every market change starts from All.
                cboFilter.SelectedIndex = 0;
                // Combined disables the sector and filter combos, because the merged list ignores
                // both.
                if (cbmarket.SelectedItem.ToString() == "Combined")
                {
                    cboindices.Enabled = false;
                    cboFilter.Enabled = false;
                    button1.Enabled = true;
                    // Combined state is cleared before Getcombinedlist refills it, so no entry
                    // from an earlier build remains.
                    cboindices.Items.Clear();
                    _gdDcombined.Clear();
                    _gddTokens.Clear();
                    _combinetokens.Clear();
                    _isinref.Clear();
                    // Combined lists are rebuilt from scratch on each selection.
                    Getcombinedlist();
                }
                else
                {
                    // A negative index means nothing is selected, so nothing is loaded.
                    if (cbmarket.SelectedIndex < 0) return;
                    _combinetokens.Clear();
                    // The selected index maps to a market ID the same way LoadCombox built the
                    // items.
                    _mid = UC.GetBrokerMktID(cbmarket.SelectedIndex);
                    var m = UC.GetMarketName(_mid);
                    _selXch = cbmarket.SelectedIndex;
                    cboindices.Enabled = true;
                    button1.Enabled = true;
                    // Subscription is checked for listed markets, and for market 3 whatever its
                    // index.
                    if ((_mid == 3) || (_selXch < marketcount))
                    {
                        // An unsubscribed market shows a message and empties both list tables, the
                        // sector combo, the date and the totals, then stops.
                        if (!UC.IsActiveMarket(_mid))
                        {
                            ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + m + " " + Strings.Strings.Get("XCH"));
                            _gddtbl.RowCount = 0;
                            _tbl3.RowCount = 0;
                            cboindices.Enabled = false;
                            button1.Enabled = false;
                            cboindices.Items.Clear();
                            lbldate.Text = "Date : --/--/--";
                            lblgross.Visible = false;
                            lblgrossper.Visible = false;
                            lbltraded.Visible = false;
                            _gddtbl.InvalidateTable();
                            _tbl3.InvalidateTable();
                            return;
                        }
                    }
                    // PopulateSectors ends by selecting a default item, which raises
                    // cboindices_SelectedIndexChanged and sets _indName.
                    PopulateSectors();
                }
                // In Watchlist mode _mid is cleared and the second combo lists watchlists, except
                // FAVSCRIPS, instead of sectors.
                if (_selXch >= marketcount)
                {
                    _mid = 0;
                    cboindices.Items.Clear();
                    // Watchlists are listed by name from WList.
                    var wll = WList.GetWL().Where(wl => wl != "FAVSCRIPS");
                    foreach (var s in wll) cboindices.Items.Add(s);
                    // The first watchlist is selected, which sets _indName for Filterprocess.
                    if (cboindices.Items.Count > 0)
                        cboindices.SelectedIndex = 0;
                }

            }
            catch (Exception ex)
            {
                // Errors are logged only, and the focus step below still runs.
                Logs.Write(ex, "Gross Delivery Data");
            }
            // Outside Combined mode the list is not rebuilt here. Filterprocess runs from OnLoad,
            // the Go button or a tab change.
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// On the Close tab the totals and the filter are on. On the Average tab the totals are
        /// hidden and the filter is disabled, since Average rows ignore those totals.
        /// </summary>
        private void SetLableVisible()
        {
            switch (tabgdd.SelectedIndex)
            {
                case 0:
                    lblgross.Visible = true;
                    lblgrossper.Visible = true;
                    lbltraded.Visible = true;
                    cboFilter.Enabled = true;
                    lblFilter.Enabled = true;
                    break;
                case 1:
                    lblgross.Visible = false;
                    lblgrossper.Visible = false;
                    lbltraded.Visible = false;
                    cboFilter.Enabled = false;
                    lblFilter.Enabled = false;
                    break;
               
            }
        }

        /// <summary>
        /// Builds the Combined list: for each market, each EOD token with an ISIN either starts a
        /// new row or adds its volume, delivery, OI and averages into the row already held for that
        /// ISIN. It then sorts the rows and shows totals.
        /// </summary>
        private void Getcombinedlist()
        {
            // j starts at 1 and is passed as the market ID to both GetEODMktData and
            // GetIsinNumber.
            for (int j = 1; j < cbmarket.Items.Count; j++)
            {
                // A market with no EOD data is skipped.
                List<int> tokens = new List<int>();
                tokens = ExData.EODDatas.GetEODMktData(j);
                if (tokens == null)
                    continue;
                if (tokens.Count == 0)
                    continue;
                foreach (var token in tokens)
                {
                    var iname = Symbols.Symbols.Ticker(token);
                    var isinnum = Symbols.Groups.GetIsinNumber(j, iname);
                    long vol;
                    // The volume is converted through its text, so a value that is not a whole
                    // number becomes 0.
                    long.TryParse(ExData.EODDatas.GetPDayVol(token).ToString(), out vol);
                    double gdd = ExData.EODDatas.GetPDayGDD(token);
                    var openint = ExData.EODDatas.GetOpenint(token);
                    var chgopen = ExData.EODDatas.Getchginopenint(token);
                    // The OI change percentage, GDD average and difference are taken per token
                    // before the ISIN test.
                    double chg = GetOiChgpc(token);
                    var avgvol = ExData.EODDatas.GetGddAvg(token);
                    // Example: a delivery percentage of 45 with a GDD average of 30 gives a
                    // difference of 15.
                    double diff = Grossdata(token) - avgvol;

                    // A token without an ISIN cannot be matched across exchanges, so it stays out
                    // of the combined list.
                    if (isinnum == "") continue;
                    if (!_gdDcombined.ContainsKey(isinnum))
                    {
                        // The first token seen for an ISIN becomes the row shown for it. Later
                        // tokens with the same ISIN only add into this entry.
                        _gdDcombined.Add(isinnum, new GrossDlyDataPer(Grossdata(token), gdd, vol, token, openint, chgopen, chg, avgvol,diff));
                        _gddTokens.Add(token);
                        _isinref.Add(token, isinnum);
                    }
                    else
                    {
                        
                        // The row token is recorded each time another exchange adds to it, which
                        // paints its name blue. It can be listed more than once.
                        _combinetokens.Add(_gdDcombined[isinnum].Tok);
                        _gdDcombined[isinnum].Gdd += gdd;
                        _gdDcombined[isinnum].Vol += vol;
                        // Per is recomputed from this token and the row token, not summed.
                        // Example: the row token has 400 delivered of 1,000 traded and this token
                        // 100 of 500, giving 500 / 1,500 = 33.33.
                        _gdDcombined[isinnum].Per = Grosscombdata(token, _gdDcombined[isinnum].Tok);
                        _gdDcombined[isinnum].Openin += openint;
                        _gdDcombined[isinnum].Chgopen += chgopen;
                        // Combined OI before the change is the summed OI minus the summed change.
                        // Example: OI 3,000 with a change of 500 gives 2,500 and 20 percent. A
                        // previous value of zero or less gives 0.
                        var prevoi = _gdDcombined[isinnum].Openin - _gdDcombined[isinnum].Chgopen;
                        _gdDcombined[isinnum].Chgopeninpc = prevoi > 0 ? (_gdDcombined[isinnum].Chgopen / prevoi) * 100 : 0;
                        // The GDD averages and differences are added across exchanges, not
                        // averaged.
                        _gdDcombined[isinnum].Avgvolper += avgvol;
                        _gdDcombined[isinnum].difference += diff;
                    }
                }
            }

            // With no rows, neither the sorts nor the totals run.
            if (_gddTokens.Count == 0) return;
            var st = new Sorter();
            _sc = "COMPANYNAME";
            _so = -1;
            // Two passes are made: by name ascending, then by CHGINOI with _so 0, which the
            // comparers treat as descending.
            st.InsertionSort(_gddTokens, SortNumber2);
            _sc = "CHGINOI";
            _so = 0;
            st.InsertionSort(_gddTokens, SortNumber2);
            // Combined totals cover all EOD tokens, matching a list that spans every market.
            Showtotal2();
        }

        /// <summary>
        /// Fills cboindices for market _mid: "All Markets", the market indices and "Underlying FnO
        /// Scrips" first, then a separator and the sorted sectors, and then selects a default.
        /// </summary>
        private void PopulateSectors()
        {
            cboindices.Items.Clear();
            // SIMap.Indices is asked for two kinds, "M" and "SR". The first feeds the index
            // entries and the second the sector entries.
            string[] mI = Symbols.SIMap.Indices(_mid, "M");
            string[] sI = Symbols.SIMap.Indices(_mid, "SR");
            if (mI != null && mI.Length != 0)
            {
                var all = Symbols.Symbols.CashTokens(_mid);
                // A list is offered only when its token count is within FeatureMaster.TotalSymbol.
                if (all != null && all.Count <= FeatureMaster.TotalSymbol) cboindices.Items.Add("All Markets");
                // An index is listed only when its mapped token list exists and has no more than
                // FeatureMaster.TotalSymbol tokens.
                foreach (var m in mI.Select(t => new { t, idxTokens = Symbols.SIMap.MappedTokensList(_mid, t) }).Where(m => m.idxTokens != null && (m.idxTokens.Count <= FeatureMaster.TotalSymbol)).Select(m => m.t)) cboindices.Items.Add(m);
                var fno = Symbols.Symbols.CashInFO(_mid);
                if (fno != null && fno.Count <= FeatureMaster.TotalSymbol) cboindices.Items.Add("Underlying FnO Scrips");
            }
            if (sI != null && sI.Length != 0)
            {
                // Sectors are listed in alphabetical order.
                Array.Sort(sI);
                // A separator goes between market indices and sectors only when more than one item
                // is listed already.
                if (cboindices.Items.Count > 1) cboindices.Items.Add("__________________________");
                // Each sector is listed under the same size rule as the indices.
                foreach (var s in sI.Select(t => new { t, idxTokens = Symbols.SIMap.MappedTokensList(_mid, t) }).Where(s => s.idxTokens != null && (s.idxTokens.Count <= FeatureMaster.TotalSymbol)).Select(s => s.t)) cboindices.Items.Add(s);
            }
            if (cboindices.Items.Count <= 0) return;
            // Defaults are chosen only when some item exists.
            GetDefaultIndex(_mid);
        }

        /// <summary>
        /// Reads the previous day's volume and delivered quantity from EOD data. Static, since it
        /// needs no window state.
        /// </summary>
        private static double Grossdata(int tok)
        {
            double vol = ExData.EODDatas.GetPDayVol(tok);
            double gdd = ExData.EODDatas.GetPDayGDD(tok);
            double gd = 0;
            // Delivered quantity as a percentage of traded quantity. Example: 40,000 of 100,000
            // gives 40. Zero volume gives 0.
            if (vol != 0) gd = (gdd / vol) * 100;
            return gd;
        }

        /// <summary>
        /// Percentage change in open interest, from the previous day's EOD data.
        /// </summary>
        private static double GetOiChgpc(int tok)
        {
            double oi = ExData.EODDatas.GetOpenint(tok);
            double chgoi = ExData.EODDatas.Getchginopenint(tok);

            // OI before the change is current OI minus its change. Example: OI 1,200 with a change
            // of 200 gives a previous 1,000 and 20 percent. A previous OI of zero or less gives 0.
            double prevoi = oi - chgoi;
            double oipc = 0;
            if (prevoi > 0) oipc = (chgoi / prevoi) * 100;

            return oipc;
        }

        /// <summary>
        /// Delivery percentage over two tokens together, used when a second exchange joins an ISIN
        /// row.
        /// </summary>
        private static double Grosscombdata(int tok, int nstok)
        {
            double vol = ExData.EODDatas.GetPDayVol(tok);
            double gdd = ExData.EODDatas.GetPDayGDD(tok);
            vol += ExData.EODDatas.GetPDayVol(nstok);
            gdd += ExData.EODDatas.GetPDayGDD(nstok);
            double gd = 0;
            if (vol != 0) gd = (gdd / vol) * 100;
            return gd;
        }

        /// <summary>
        /// Passes the row's token to the shared menu. Out-of-range rows and an empty list are
        /// ignored.
        /// </summary>
        private void Gdtbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _gddTokens == null || _gddTokens.Count <= 0 || rowIndex >= _gddTokens.Count) return;
            var tok = _gddTokens[rowIndex];
            _cMenuSym.DoubleClickEvent(tok);
        }

        /// <summary>
        /// Handles a header click on either list table: reads the sort column and order from the
        /// visible table, then sorts _gddTokens with the comparer for the current mode.
        /// </summary>
        private void Gddtbl_SortColumn()
        {
            _st = new Sorter();
            // The visible tab decides which table's sort column is read.
            switch (tabgdd.SelectedIndex)
            {
                case 0:
                  _sc =  _gddtbl.SortColumnId; ;
                    break;
                case 1:
                    _sc =  _tbl3.SortColumnId; ;
                    break;
            }
            // If the table has no sort column, the order is left unchanged.
            if (_sc == null) return;
            switch (tabgdd.SelectedIndex)
            {
                case 0:
                    _so = _gddtbl.SortOrderColumn; ;
                    break;
                case 1:
                    _so = _tbl3.SortOrderColumn; ;
                    break;
            }
            // Combined rows compare values from _gdDcombined; other rows compare values from _gdd
            // and the EOD data.
            if (cbmarket.SelectedItem.ToString() != "Combined") _st.InsertionSort(_gddTokens, SortNumber);
            else _st.InsertionSort(_gddTokens, SortNumber2);
            
        }

        /// <summary>
        /// Applies the tab's default order after Filterprocess rebuilds the list, and repaints the
        /// sorted table.
        /// </summary>
        private void DefaultSort()
        {
            _st = new Sorter();
            switch (tabgdd.SelectedIndex)
            {
                case 0:
                    _sc = "CHGINOI";
                    // The default order is descending: by change in OI on the Close tab, and by
                    // difference from the GDD average on the Average tab.
                    _so = 1;
                    _st.InsertionSort(_gddTokens, SortNumber);
                    _gddtbl.InvalidateTable();
                    break;
                case 1:
                    _sc = "DIFF";
                    _so = 1;
                    _st.InsertionSort(_gddTokens, SortNumber);
                    _tbl3.InvalidateTable();
                    break;
            }
        }

        /// <summary>
        /// Comparer for Combined rows. It reads merged figures from _gdDcombined through each
        /// token's ISIN, and previous-day change and live figures from the token itself.
        /// </summary>
        private int SortNumber2(int x, int y)
        {
            double n1 = 0;
            double n2 = 0;
            string s1, s2;
            // Both tokens must be in _isinref, which holds only tokens added by Getcombinedlist.
            // Any other token throws KeyNotFoundException.
            var isinx = _isinref[x];
            var isiny = _isinref[y];
            // Text columns are compared with ordinal comparison and return at once, without the
            // numeric step.
            if (_sc == "XCHGDD")
            {
                s1 = Symbols.Symbols.MarketName(x);
                s2 = Symbols.Symbols.MarketName(y);
                return _so >= 0 ? String.CompareOrdinal(s2, s1) : String.CompareOrdinal(s1, s2);
            }

            switch (_sc)
            {
                case "TOTALTRADEDQTY":
                    n1 = _gdDcombined[isinx].Vol;
                    n2 = _gdDcombined[isiny].Vol;
                    break;
                case "SYMBOL_TPRICE":
                    // The live value must be numeric text, since double.Parse throws otherwise.
                    n1 = double.Parse(Data.Symbol.Value(x, "SYMBOL_TPRICE"));
                    n2 = double.Parse(Data.Symbol.Value(y, "SYMBOL_TPRICE"));
                    break;
                case "SYMBOL_CHANGEPC":
                    n1 = double.Parse(Data.Symbol.Value(x, "SYMBOL_CHANGEPC"));
                    n2 = double.Parse(Data.Symbol.Value(y, "SYMBOL_CHANGEPC"));
                    break;
                case "GDD":
                    n1 = _gdDcombined[isinx].Gdd;
                    n2 = _gdDcombined[isiny].Gdd;
                    break;
                case "CHGATCLOSE":
                    n1 = ExData.EODDatas.GetPDayChg(x);
                    n2 = ExData.EODDatas.GetPDayChg(y);
                    break;
                case "CHGPCATCLOSE":
                    n1 = ExData.EODDatas.GetPDayChgper(x);
                    n2 = ExData.EODDatas.GetPDayChgper(y);
                    break;
                case "GDDPER" :
                    n1 = _gdDcombined[isinx].Per;
                    n2 = _gdDcombined[isiny].Per;
                    break;
                case "OPENINT":
                    n1 = _gdDcombined[isinx].Openin;
                    n2 = _gdDcombined[isiny].Openin;
                    break;
                case "CHGINOPENINT":
                    n1 = _gdDcombined[isinx].Chgopen;
                    n2 = _gdDcombined[isiny].Chgopen;
                    break;
                case "CHGINOI":
                    n1 = _gdDcombined[isinx].Chgopeninpc;
                    n2 = _gdDcombined[isiny].Chgopeninpc;
                    break;
                case "5DAVGQTY":
                    n1 = _gdDcombined[isinx].Avgvolper;
                    n2 = _gdDcombined[isiny].Avgvolper;
                    break;
                case "DIFF":
                    n1 = _gdDcombined[isinx].difference;
                    n2 = _gdDcombined[isiny].difference;
                    break;
                case "SYMBOL_TOTVOL":
                    n1 = long.Parse(Data.Symbol.Value(x, "SYMBOL_TOTVOL"));
                    n2 = long.Parse(Data.Symbol.Value(y, "SYMBOL_TOTVOL"));
                    break;
                case "AVGDAILYVOL":
                    n1 = GetAvgDailyVolume(x);
                    n2 = GetAvgDailyVolume(y);
                    break;
                case "VOLCHGPC":
                    n1 = Math.Round(GetChangeinVolumePer(x));
                    n2 = Math.Round(GetChangeinVolumePer(y));
                    break;
                case "COMPANYNAME":
                    s1 = Symbols.Symbols.Name(x);
                    s2 = Symbols.Symbols.Name(y);
                    return _so >= 0 ? String.CompareOrdinal(s2, s1) : String.CompareOrdinal(s1, s2);
            }
            // An _so of zero or more sorts descending and a negative one sorts ascending. The
            // string comparisons above follow the same rule.
            return _so >= 0 ? n2.CompareTo(n1) : n1.CompareTo(n2);
        }

        /// <summary>
        /// Comparer for single-market and watchlist rows. EOD columns come from ExData, the
        /// computed percentages from _gdd, and live columns from Data.Symbol. Both tokens must be
        /// in _gdd for the GDDPER, CHGINOI, 5DAVGQTY and DIFF columns.
        /// </summary>
        private int SortNumber(int x, int y)
        {
            double n1 = 0;
            double n2 = 0;

            switch (_sc)
            {
                case "TOTALTRADEDQTY":
                    n1 = ExData.EODDatas.GetPDayVol(x);
                    n2 = ExData.EODDatas.GetPDayVol(y);
                    break;
                case "SYMBOL_TPRICE":
                    n1 = double.Parse(Data.Symbol.Value(x, "SYMBOL_TPRICE"));
                    n2 = double.Parse(Data.Symbol.Value(y, "SYMBOL_TPRICE"));
                    break;
                case "SYMBOL_CHANGEPC":
                    n1 = double.Parse(Data.Symbol.Value(x, "SYMBOL_CHANGEPC"));
                    n2 = double.Parse(Data.Symbol.Value(y, "SYMBOL_CHANGEPC"));
                    break;
                case "SMMCLOSE":
                    n1 = ExData.EODDatas.GetPDayClose(x);
                    n2 = ExData.EODDatas.GetPDayClose(y);
                    break;
                case "GDD":
                    n1 = ExData.EODDatas.GetPDayGDD(x);
                    n2 = ExData.EODDatas.GetPDayGDD(y);
                    break;
                case "CHGATCLOSE":
                    n1 = ExData.EODDatas.GetPDayChg(x);
                    n2 = ExData.EODDatas.GetPDayChg(y);
                    break;
                case "CHGPCATCLOSE":
                    n1 = ExData.EODDatas.GetPDayChgper(x);
                    n2 = ExData.EODDatas.GetPDayChgper(y);
                    break;
                case "GDDPER":
                    n1 = _gdd[x].Gddper;
                    n2 = _gdd[y].Gddper;
                    break;
                case "OPENINT":
                    n1 = ExData.EODDatas.GetOpenint(x);
                    n2 = ExData.EODDatas.GetOpenint(y);
                    break;
                case "CHGINOPENINT":
                    n1 = ExData.EODDatas.Getchginopenint(x);
                    n2 = ExData.EODDatas.Getchginopenint(y);
                    break;
                case "CHGINOI":
                    n1 = _gdd[x].Chgopeninpc;
                    n2 = _gdd[y].Chgopeninpc;
                    break;
                case "5DAVGQTY":
                    n1 = _gdd[x].Avgvolper;
                    n2 = _gdd[y].Avgvolper;
                    break;
                case "DIFF":
                    n1 = _gdd[x].difference;
                    n2 = _gdd[y].difference;
                    break;
                case "SYMBOL_TOTVOL":
                    n1 = long.Parse(Data.Symbol.Value(x, "SYMBOL_TOTVOL"));
                    n2 = long.Parse(Data.Symbol.Value(y, "SYMBOL_TOTVOL"));
                    break;
                case "AVGDAILYVOL":
                    n1 = GetAvgDailyVolume(x);
                    n2 = GetAvgDailyVolume(y);
                    break;
                case "VOLCHGPC":
                    n1 = Math.Round(GetChangeinVolumePer(x));
                    n2 = Math.Round(GetChangeinVolumePer(y));
                    break;

                // Names are compared with ordinal comparison, by character codes, and return
                // before the numeric comparison.
                case "COMPANYNAME":
                    var n3 = Symbols.Symbols.Name(x);
                    var n4 = Symbols.Symbols.Name(y);
                    return _so >= 0 ? String.CompareOrdinal(n4, n3) : String.CompareOrdinal(n3, n4);
            } return _so >= 0 ? n2.CompareTo(n1) : n1.CompareTo(n2);
        }

        /// <summary>
        /// Records the chosen sector, index or watchlist for Filterprocess. The list is rebuilt
        /// only when Go is pressed or the tab changes.
        /// </summary>
        private void cboindices_SelectedIndexChanged(object sender, EventArgs e)
        {
            _siInd = cboindices.SelectedIndex;
            _indName = cboindices.SelectedItem.ToString();
            // The separator line cannot stay selected. Selection moves to the item above it, which
            // raises this handler again.
            if (_indName.StartsWith("____")) cboindices.SelectedIndex = _siInd - 1;
            tbl_gotfocus(null, null);
        }

        private void cboFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The filter is stored but not applied until Filterprocess runs.
            _filterItem = cboFilter.SelectedIndex;
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// Go rebuilds the list for the current market, sector and filter.
        /// </summary>
        private void btngo_Click(object sender, EventArgs e)
        {
            Filterprocess();
            // Row 0 is selected after each rebuild.
            Gddtbl_RowSelectionChanged(0);
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// Builds _gddTokens and _gdd for the current market, sector or watchlist under the chosen
        /// filter and tab, then updates the totals, sorts and repaints. Combined mode only resizes
        /// the table.
        /// </summary>
        private void Filterprocess()
        {
            // In Combined mode the list built by Getcombinedlist is shown unchanged. Sector,
            // filter and watchlist play no part.
            if (cbmarket.SelectedItem.ToString() == "Combined")
            {
                _gddtbl.RowCount = _gddTokens.Count;
                RefreshTable();
                return;
            }
            List<int> sectortokens = new List<int>();
            // Market entries start from the market's full EOD token list.
            if (_selXch < marketcount)
            {
                _tok = new List<int>();
                // Without EOD data for the market, nothing changes and the old rows stay.
                _tok = ExData.EODDatas.GetEODMktData(_mid);
                if (_tok == null) return;

                if (_indName != "All Markets")
                {
                    // The chosen sector or index replaces the market list; it does not narrow it.
                    List<int> token = _indName == "Underlying FnO Scrips" ? Symbols.Symbols.CashInFO(_mid) : Symbols.SIMap.MappedTokensList(_mid, _indName);

                    // An empty sector empties the table and leaves the date and totals as they
                    // were.
                    if (token == null || token.Count == 0)
                    {
                        _gddtbl.RowCount = 0;
                        _gddtbl.InvalidateTable();
                        return;
                    }
                    sectortokens.AddRange(token);
                    _tok = sectortokens;
                }
            }
            else if (_selXch >= marketcount)
            {
                // Watchlist rows use market 1 for the EOD date shown.
                _mid = 1;
                _tok = new List<int>();
                // Watchlist tokens are taken as listed, from any market.
                var wlistdata = WList.GetWLItems(_indName);
                sectortokens.AddRange(wlistdata);
                _tok = sectortokens;
            }
            // The date shown is the last trade date from the EOD file of _mid, formatted as
            // dd/MM/yyyy.
            lbldate.Text = "Date : " + LoginManager.GetTime(ExData.EODDatas.GetLTDfromEODfile(_mid)).ToString("dd/MM/yyyy");
            // Both collections are cleared together, so each listed token has its _gdd entry.
            _gdd.Clear();
            _gddTokens.Clear();
            // Where runs lazily, so the ContainsKey test sees tokens added earlier in this same
            // loop. A token listed twice is taken once, where Dictionary.Add would otherwise
            // throw.
            foreach (var item in _tok.Where(t => !_gdd.ContainsKey(t)).Where(t => t != 0))
            {
                // The difference is the token's delivery percentage minus its GDD average.
                // Example: 38 against 30 gives 8.
                double diff = Grossdata(item) - ExData.EODDatas.GetGddAvg(item);
                switch (_filterItem)
                {
                    // Filters 1 to 4 compare the previous day's price change and OI change with
                    // zero, so a token with either unchanged matches none of them.
                    case 1:
                        if (ExData.EODDatas.GetPDayChgper(item) > 0 && ExData.EODDatas.Getchginopenint(item) > 0)
                        {
                            // The four-argument constructor fills Gddper, which single-market
                            // cells read.
                            _gdd.Add(item, new GrossDlyDataPer(Grossdata(item), GetOiChgpc(item), ExData.EODDatas.GetGddAvg(item), diff));
                            _gddTokens.Add(item);
                        }
                        break;
                    case 2:
                        if (ExData.EODDatas.GetPDayChgper(item) < 0 && ExData.EODDatas.Getchginopenint(item) > 0)
                        {
                            _gdd.Add(item, new GrossDlyDataPer(Grossdata(item), GetOiChgpc(item), ExData.EODDatas.GetGddAvg(item), diff));
                            _gddTokens.Add(item);
                        }
                        break;
                    case 3:
                        if (ExData.EODDatas.GetPDayChgper(item) > 0 && ExData.EODDatas.Getchginopenint(item) < 0)
                        {
                            _gdd.Add(item, new GrossDlyDataPer(Grossdata(item), GetOiChgpc(item), ExData.EODDatas.GetGddAvg(item), diff));
                            _gddTokens.Add(item);
                        }
                        break;
                    case 4:
                        if (ExData.EODDatas.GetPDayChgper(item) < 0 && ExData.EODDatas.Getchginopenint(item) < 0)
                        {
                            _gdd.Add(item, new GrossDlyDataPer(Grossdata(item), GetOiChgpc(item), ExData.EODDatas.GetGddAvg(item), diff));
                            _gddTokens.Add(item);
                        }
                        break;
                    default:

                        // With the All filter the tab decides which tokens are dropped.
                        switch (tabgdd.SelectedIndex)
                        {
                            case 0:
                                // Here continue applies to the foreach, so the token is skipped
                                // outright. On the Close tab a token with no previous close is
                                // left out.
                                if (ExData.EODDatas.GetPDayClose(item) == 0) continue;
                                _gdd.Add(item, new GrossDlyDataPer(Grossdata(item), GetOiChgpc(item), ExData.EODDatas.GetGddAvg(item), diff));
                                _gddTokens.Add(item);
                                break;
                            case 1:
                                // On the Average tab a token with no GDD average is left out.
                                if (ExData.EODDatas.GetGddAvg(item) == 0) continue;
                                _gdd.Add(item, new GrossDlyDataPer(Grossdata(item), GetOiChgpc(item), ExData.EODDatas.GetGddAvg(item), diff));
                                _gddTokens.Add(item);
                                break;
                        }
                        break;
                }
            }
            // Totals, the default sort and the refresh run after the token list is rebuilt, and
            // RefreshTable takes RowCount from the sorted list.
            Showtotal();
            DefaultSort();
            RefreshTable();
        }

        /// <summary>
        /// RowCount follows _gddTokens for the visible table only.
        /// </summary>
        private void RefreshTable()
        {
            switch (tabgdd.SelectedIndex)
            {
                case 0:
                    _gddtbl.RowCount = _gddTokens.Count;
                    _gddtbl.InvalidateTable();
                    break;
                case 1:
                    _tbl3.RowCount = _gddTokens.Count;
                    _tbl3.InvalidateTable();
                    break;
            }
        }

        /// <summary>
        /// History opens the FrmGrosshistory window for the last selected symbol, as More... does
        /// in the history window.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            WorkSpace.Manager.Create("FrmGrosshistory", _token.ToString(), WindowsBound.Get("FrmGrosshistory"));
        }

        /// <summary>
        /// Swaps the grid shown in GrossDeldatapanel to match the tab, updates the live listener
        /// and rebuilds the list.
        /// </summary>
        private void tabgdd_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetLableVisible();
            // The panel is emptied first, so only one grid is ever in it.
            GrossDeldatapanel.Controls.Clear();
            // The single-symbol history window has neither list table, so only _tbl2 is shown and
            // the Average tab is disabled.
            if (_gddtbl == null && _tbl3 == null)
            {
                tabLive.Enabled = false;
                GrossDeldatapanel.Controls.Add(_tbl2.Grid);
                return;
            }
            switch (tabgdd.SelectedIndex)
            {
                case 0:
                    if (_gddtbl != null) GrossDeldatapanel.Controls.Add(_gddtbl.Grid);
                    EventManager.Remove("UpdateSymbol", UpdateSymbol);
                    // The filter in effect is reread from the combo on each tab change.
                    _filterItem = cboFilter.SelectedIndex;
                    break;
                case 1:
                    GrossDeldatapanel.Controls.Add(_tbl3.Grid);
                    // Only the live tab listens for UpdateSymbol. The listener is removed again
                    // when the Close tab is chosen and when the handle is destroyed.
                    EventManager.Add("UpdateSymbol", UpdateSymbol);
                    _filterItem = cboFilter.SelectedIndex;
                    break;
            }
            // The default filter depends on the selected tab, so the list is rebuilt on every tab
            // change.
            Filterprocess();
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// Selects a default cboindices item for market IDs 1, 2 and 3. Other markets keep no
        /// selection.
        /// </summary>
        private void GetDefaultIndex(int mkMid)
        {
            switch (mkMid)
            {
                case 1:
                    // IndexOf gives -1 when the item is missing, which leaves nothing selected.
                    cboindices.SelectedIndex = cboindices.Items.IndexOf("Underlying FnO Scrips");
                    break;
                case 2:
                    cboindices.SelectedIndex = cboindices.Items.IndexOf("SENSEX");
                    break;
                case 3:
                    // For market 3 the first item is chosen.
                    cboindices.SelectedIndex = 0;
                    break;
            }
        }

        private void lblgross_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer container, then lets the base class dispose the rest.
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
        /// Builds the layout. The top bar has eight columns: market, sector, History, the filter
        /// label and combo, Go, date and the toolstrip panel. Below it, the table panel spans three
        /// columns above a row with the tabs, the totals labels and the OI note. The combo, tab and
        /// button events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tableLayoutPanel1 = new CTableLayoutPanel(components);
            cbmarket = new ComboBox();
            cboindices = new ComboBox();
            lblFilter = new CLabel();
            cboFilter = new ComboBox();
            btngo = new Button();
            button1 = new Button();
            lbldate = new CLabel();
            pnlImage = new CPanel();
            tableLayoutPanel2 = new CTableLayoutPanel(components);
            GrossDeldatapanel = new CPanel();
            tabgdd = new TabControl();
            tabClose = new TabPage();
            tabLive = new TabPage();
            flowLayoutPanel1 = new CFlowLayoutPanel(components);
            lbltraded = new CLabel();
            lblgross = new CLabel();
            lblgrossper = new CLabel();
            lblNoteOI = new CLabel();
            TableContainer.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tabgdd.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // ToolBarContainer
            // 
            ToolBarContainer.Margin = new Padding(0);
            ToolBarContainer.Size = new Size(587, 24);
            // 
            // TableContainer
            // 
            TableContainer.Controls.Add(tableLayoutPanel2);
            TableContainer.Controls.Add(tableLayoutPanel1);
            TableContainer.Location = new Point(0, 24);
            TableContainer.Margin = new Padding(0);
            TableContainer.Padding = new Padding(0);
            TableContainer.Size = new Size(587, 332);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.BackColor = Color.FromArgb(250, 250, 250);
            tableLayoutPanel1.ColumnCount = 8;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 89F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 148F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 58F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 36F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 72F));
            tableLayoutPanel1.Controls.Add(cbmarket, 0, 0);
            tableLayoutPanel1.Controls.Add(cboindices, 1, 0);
            tableLayoutPanel1.Controls.Add(lblFilter, 3, 0);
            tableLayoutPanel1.Controls.Add(cboFilter, 4, 0);
            tableLayoutPanel1.Controls.Add(btngo, 5, 0);
            tableLayoutPanel1.Controls.Add(button1, 2, 0);
            tableLayoutPanel1.Controls.Add(lbldate, 6, 0);
            tableLayoutPanel1.Controls.Add(pnlImage, 7, 0);
            tableLayoutPanel1.Dock = DockStyle.Top;
            tableLayoutPanel1.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new Size(587, 24);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // cbmarket
            // 
            cbmarket.Anchor = AnchorStyles.Right;
            cbmarket.DropDownStyle = ComboBoxStyle.DropDownList;
            cbmarket.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            cbmarket.FormattingEnabled = true;
            cbmarket.Location = new Point(4, 0);
            cbmarket.Margin = new Padding(0);
            cbmarket.Name = "cbmarket";
            cbmarket.Size = new Size(85, 22);
            cbmarket.TabIndex = 3;
            cbmarket.SelectedIndexChanged += cbmarket_SelectedIndexChanged;
            // 
            // cboindices
            // 
            cboindices.Anchor = AnchorStyles.Right;
            cboindices.DropDownHeight = 270;
            cboindices.DropDownStyle = ComboBoxStyle.DropDownList;
            cboindices.DropDownWidth = 185;
            cboindices.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            cboindices.FormattingEnabled = true;
            cboindices.IntegralHeight = false;
            cboindices.Location = new Point(91, 0);
            cboindices.Margin = new Padding(0);
            cboindices.Name = "cboindices";
            cboindices.Size = new Size(146, 22);
            cboindices.TabIndex = 6;
            cboindices.SelectedIndexChanged += cboindices_SelectedIndexChanged;
            // 
            // lblFilter
            // 
            lblFilter.Anchor = AnchorStyles.Right;
            lblFilter.AutoSize = true;
            lblFilter.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblFilter.ForeColor = Color.Black;
            lblFilter.Location = new Point(304, 4);
            lblFilter.Margin = new Padding(3, 0, 0, 0);
            lblFilter.Name = "lblFilter";
            lblFilter.Size = new Size(51, 14);
            lblFilter.TabIndex = 8;
            lblFilter.Text = "Filter by";
            // 
            // cboFilter
            // 
            cboFilter.Anchor = AnchorStyles.Left;
            cboFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            cboFilter.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            cboFilter.FormattingEnabled = true;
            cboFilter.Location = new Point(355, 0);
            cboFilter.Margin = new Padding(0);
            cboFilter.Name = "cboFilter";
            cboFilter.Size = new Size(109, 22);
            cboFilter.TabIndex = 1;
            cboFilter.SelectedIndexChanged += cboFilter_SelectedIndexChanged;
            // 
            // btngo
            // 
            btngo.Anchor = AnchorStyles.Left;
            btngo.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btngo.Location = new Point(468, 0);
            btngo.Margin = new Padding(3, 0, 0, 0);
            btngo.Name = "btngo";
            btngo.Size = new Size(33, 23);
            btngo.TabIndex = 7;
            btngo.Text = "GO";
            btngo.UseVisualStyleBackColor = true;
            btngo.Click += btngo_Click;
            // 
            // button1
            // 
            button1.Anchor = AnchorStyles.Left;
            button1.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            button1.Location = new Point(240, 0);
            button1.Margin = new Padding(3, 0, 0, 0);
            button1.Name = "button1";
            button1.Size = new Size(55, 23);
            button1.TabIndex = 7;
            button1.Text = "History";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // lbldate
            // 
            lbldate.Anchor = AnchorStyles.Right;
            lbldate.AutoSize = true;
            lbldate.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 177);
            lbldate.ForeColor = Color.Black;
            lbldate.Location = new Point(515, 4);
            lbldate.Margin = new Padding(0);
            lbldate.Name = "lbldate";
            lbldate.Size = new Size(0, 14);
            lbldate.TabIndex = 2;
            lbldate.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pnlImage
            // 
            pnlImage.BackColor = Color.FromArgb(250, 250, 250);
            pnlImage.Location = new Point(515, 0);
            pnlImage.Margin = new Padding(0);
            pnlImage.Name = "pnlImage";
            pnlImage.Size = new Size(70, 22);
            pnlImage.TabIndex = 5;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.BackColor = Color.FromArgb(250, 250, 250);
            tableLayoutPanel2.ColumnCount = 3;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 111F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 250F));
            tableLayoutPanel2.Controls.Add(GrossDeldatapanel, 0, 0);
            tableLayoutPanel2.Controls.Add(tabgdd, 0, 1);
            tableLayoutPanel2.Controls.Add(flowLayoutPanel1, 1, 1);
            tableLayoutPanel2.Controls.Add(lblNoteOI, 2, 1);
            tableLayoutPanel2.Cursor = Cursors.IBeam;
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(0, 24);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 2;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            tableLayoutPanel2.Size = new Size(587, 308);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // GrossDeldatapanel
            // 
            GrossDeldatapanel.BackColor = Color.FromArgb(250, 250, 250);
            GrossDeldatapanel.BorderStyle = BorderStyle.FixedSingle;
            tableLayoutPanel2.SetColumnSpan(GrossDeldatapanel, 3);
            GrossDeldatapanel.Dock = DockStyle.Fill;
            GrossDeldatapanel.Location = new Point(0, 0);
            GrossDeldatapanel.Margin = new Padding(0);
            GrossDeldatapanel.Name = "GrossDeldatapanel";
            GrossDeldatapanel.Size = new Size(587, 285);
            GrossDeldatapanel.TabIndex = 4;
            // 
            // tabgdd
            // 
            tabgdd.Alignment = TabAlignment.Bottom;
            tabgdd.Controls.Add(tabClose);
            tabgdd.Controls.Add(tabLive);
            tabgdd.Dock = DockStyle.Fill;
            tabgdd.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            tabgdd.ItemSize = new Size(42, 25);
            tabgdd.Location = new Point(0, 285);
            tabgdd.Margin = new Padding(0);
            tabgdd.Name = "tabgdd";
            tabgdd.SelectedIndex = 0;
            tabgdd.Size = new Size(111, 23);
            tabgdd.TabIndex = 0;
            tabgdd.SelectedIndexChanged += tabgdd_SelectedIndexChanged;
            // 
            // tabClose
            // 
            tabClose.Location = new Point(4, 4);
            tabClose.Name = "tabClose";
            tabClose.Padding = new Padding(3);
            tabClose.Size = new Size(103, 0);
            tabClose.TabIndex = 0;
            tabClose.Text = "Close";
            tabClose.UseVisualStyleBackColor = true;
            // 
            // tabLive
            // 
            tabLive.Location = new Point(4, 4);
            tabLive.Name = "tabLive";
            tabLive.Padding = new Padding(3);
            tabLive.Size = new Size(103, 0);
            tabLive.TabIndex = 1;
            tabLive.Text = "Average";
            tabLive.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.BackColor = Color.FromArgb(250, 250, 250);
            flowLayoutPanel1.Controls.Add(lbltraded);
            flowLayoutPanel1.Controls.Add(lblgross);
            flowLayoutPanel1.Controls.Add(lblgrossper);
            flowLayoutPanel1.Dock = DockStyle.Fill;
            flowLayoutPanel1.Font = new Font("Arial", 8.25F);
            flowLayoutPanel1.Location = new Point(111, 285);
            flowLayoutPanel1.Margin = new Padding(0);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new Size(226, 23);
            flowLayoutPanel1.TabIndex = 2;
            // 
            // lbltraded
            // 
            lbltraded.Anchor = AnchorStyles.Left;
            lbltraded.AutoSize = true;
            lbltraded.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lbltraded.ForeColor = Color.Black;
            lbltraded.Location = new Point(3, 0);
            lbltraded.Name = "lbltraded";
            lbltraded.Size = new Size(0, 14);
            lbltraded.TabIndex = 0;
            lbltraded.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblgross
            // 
            lblgross.Anchor = AnchorStyles.Left;
            lblgross.AutoSize = true;
            lblgross.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblgross.ForeColor = Color.Black;
            lblgross.Location = new Point(6, 0);
            lblgross.Margin = new Padding(0);
            lblgross.Name = "lblgross";
            lblgross.Size = new Size(10, 14);
            lblgross.TabIndex = 1;
            lblgross.Text = " ";
            lblgross.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblgrossper
            // 
            lblgrossper.Anchor = AnchorStyles.Left;
            lblgrossper.AutoSize = true;
            lblgrossper.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblgrossper.ForeColor = Color.Black;
            lblgrossper.Location = new Point(16, 0);
            lblgrossper.Margin = new Padding(0);
            lblgrossper.Name = "lblgrossper";
            lblgrossper.Size = new Size(0, 14);
            lblgrossper.TabIndex = 2;
            lblgrossper.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblNoteOI
            // 
            lblNoteOI.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblNoteOI.AutoSize = true;
            lblNoteOI.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblNoteOI.ForeColor = Color.Black;
            lblNoteOI.Location = new Point(545, 285);
            lblNoteOI.Name = "lblNoteOI";
            lblNoteOI.Size = new Size(39, 14);
            lblNoteOI.TabIndex = 5;
            lblNoteOI.Text = "label1";
            // 
            // GrossDeliverydata
            // 
            AutoScaleDimensions = new SizeF(6F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new Padding(0);
            Name = "GrossDeliverydata";
            Size = new Size(587, 356);
            TableContainer.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            tabgdd.ResumeLayout(false);
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }

        #region Sub_Classes

        /// <summary>
        /// One day of single-symbol history: the date already formatted as dd-MM-yyyy, delivered
        /// quantity, traded quantity and OI.
        /// </summary>
        public class GrossDlyData
        {
            public string Date;
            public double Gdd;
            public long Vol;
            public double Totoi;

            /// <summary>
            /// Holds the values LoadSymInfo parsed from one downloaded line.
            /// </summary>
            public GrossDlyData(string d, double g, long v, double oi)
            {
                Date = d;
                Gdd = g;
                Vol = v;
                Totoi = oi;
            }

        }
        /// <summary>
        /// Per-row figures. The nine-argument constructor is used for combined ISIN entries and
        /// fills Per. The four-argument one is used for a single market and fills Gddper instead.
        /// </summary>
        public class GrossDlyDataPer
        {
            /// <summary>
            /// Delivery percentage of a Combined ISIN row, recomputed as exchanges are added.
            /// </summary>
            public double Per;
            public double Gdd;
            /// <summary>
            /// Combined traded quantity, summed across exchanges.
            /// </summary>
            public long Vol;
            /// <summary>
            /// Token of the row shown for an ISIN, the first one Getcombinedlist found.
            /// </summary>
            public int Tok;
            /// <summary>
            /// Summed OI and OI change, from which Chgopeninpc is recomputed.
            /// </summary>
            public double Openin;
            public double Chgopen;
            /// <summary>
            /// OI change percentage: per token in single-market rows, and recomputed from the sums
            /// in Combined rows.
            /// </summary>
            public double Chgopeninpc;
            /// <summary>
            /// Delivery percentage of a single-market token. Combined rows leave it at 0.
            /// </summary>
            public double Gddper;
            /// <summary>
            /// Holds the value from GetGddAvg, shown in the 5DAVGQTY column.
            /// </summary>
            public double Avgvolper;
            /// <summary>
            /// Delivery percentage minus the GDD average.
            /// </summary>
            public double difference;
            
            
            /// <summary>
            /// Used by Getcombinedlist for the first token of an ISIN. Later tokens update the
            /// public fields directly.
            /// </summary>
            public GrossDlyDataPer(double d, double g, long v, int t, double openint, double chgopenint, double chgoipc,double avgvolp,double diff)
            {
                Per = d;
                Gdd = g;
                Vol = v;
                Tok = t;
                Openin = openint;
                Chgopen = chgopenint;
                Chgopeninpc = chgoipc;
                Avgvolper = avgvolp;
                difference = diff;

            }

            /// <summary>
            /// Used by Filterprocess. The volume, quantity, token and OI fields stay at their
            /// default of 0.
            /// </summary>
            public GrossDlyDataPer(double gdpc, double chgoipc, double avgvol, double diff)
            {
                Gddper = gdpc;
                Chgopeninpc = chgoipc;
                Avgvolper = avgvol;
                difference = diff;
            }


        }
        #endregion

    }
}
