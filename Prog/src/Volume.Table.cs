/*
 * Shows a grid of F&O underlyings with near-month future price and change, volume against its 5-
 * and 30-day averages, open-interest change and a pivot value whose cell is coloured by price
 * level. The constructor builds the table, fills the exchange combo (broker markets, then one
 * watchlist entry) and the sector combo. Process calls Getdata to rebuild DicVol, keyed by
 * underlying token, then filters and sorts filtertok; row i of the grid is filtertok[i], and paint
 * and sort read DicVol through it. The "UpdateSymbol" event reruns Process on every fourth call
 * while Go is disabled. Combo changes only record the choice and enable Go, and the Go click
 * applies it.
 */
using Core;
using Core.Table;
using Controls;
using Data;
using ExData;
using Symbols;
using WL;
using AppLogs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;


namespace Prog
{
    public partial class Volume : WndFrame
    {
        /// <summary>
        /// Row context menu; its selectedToken is kept in step with the grid selection by
        /// tbl_RowSelectionChanged.
        /// </summary>
        readonly SymCMenu cMenuSym = new SymCMenu();
        /// <summary>
        /// The string IDs here are the keys matched in tbl_PaintCell and SortDerivative, so a
        /// renamed column must be renamed there too; WKVOL and MONVOL pass an extra false.
        /// </summary>
        readonly TableColumn[] col =
            {
                new TableColumn("Exchange", 15,0),
                new TableColumn("Ticker", 90,1),
                new TableColumn("FUTUREPRICE", 65,2),
                new TableColumn("FUTCHG", 55,3),
                new TableColumn("FUTCHGPER", 55,4),
                new TableColumn("GDDPER", 65,5),
                new TableColumn("SYMBOL_TOTVOL", 75,6),
                new TableColumn("WKVOL", 75,7,false),
                new TableColumn("MONVOL", 75,8,false),
                new TableColumn("WKPER", 60,9),
                new TableColumn("MONPER", 60,10),
                new TableColumn("NROI", 75, 11),
                new TableColumn("COMBINEOI", 75,12),
                new TableColumn("NROIPER", 60, 13),
                new TableColumn("COMBINEOIPER", 60, 14),
                new TableColumn("NRPP", 65, 15),
            };
        TableManager tm;
        Table tbl;
        /// <summary>
        /// Candidate tokens for the current exchange and sector or watchlist, rebuilt by GetTokens.
        /// </summary>
        List<int> ftoken;
        /// <summary>
        /// Tokens shown in the grid, in row order; every entry is expected to be a DicVol key
        /// because paint and sort index DicVol with it.
        /// </summary>
        List<int> filtertok;
        List<int> wltok;
        /// <summary>
        /// pp and rslevel are scratch results: Getpivotvalnrfut writes them and Getdata reads them
        /// right after for the same token.
        /// </summary>
        double pp;
        /// <summary>
        /// Selected token as a string, passed to the history window; "0" after a Go that found no
        /// rows.
        /// </summary>
        string tok;
        int rslevel;
        /// <summary>
        /// Static, so one instance is shared by every Volume window.
        /// </summary>
        static readonly CalOpenInterest oi = new CalOpenInterest();

        /// <summary>
        /// Default ordering is COMBINEOIPER descending, since a positive SortOrder makes
        /// SortDerivative order largest first.
        /// </summary>
        string FieldID = "COMBINEOIPER";
        int SortOrder = 1;
        Dictionary<int, WorkSheet> DicVol;
        Sorter st;

        /// <summary>
        /// mid is the market ID, or 0 for a watchlist; selxch is the exchange combo index, and
        /// values at or above GetBrokerMktCount mean the watchlist entry.
        /// </summary>
        int mid, selxch, siInd;

        string selxchName;
        string selidxname;
        /// <summary>
        /// Set by an exchange change and cleared only after Process completes with rows.
        /// </summary>
        bool isXchChg;
        /// <summary>
        /// Counts UpdateSymbol calls; it is touched only inside Invoke, so only on the UI thread.
        /// </summary>
        int count;
        public Volume()
        {
            InitializeComponent();
            TableCreation();
            Comboload();
            // Setting SelectedIndex fires cboXcg_SelectedIndexChanged, which sets isXchChg, mid
            // and the sector list before the lines below run.
            if (cboXcg.Items.Count > LoginManager.SetDefaultExchangeID)
                cboXcg.SelectedIndex = LoginManager.SetDefaultExchangeID;
            mid = UC.GetBrokerMktID(cboXcg.SelectedIndex);
            PopulateSectors(mid);
            ToolBarVisible = false;
            ToolBarContainer.Visible = false;
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // With no exchanges, the form neither loads data nor subscribes to updates.
            if (cboXcg == null || cboXcg.Items.Count <= 0) return;
            Process();
            // Go stays disabled until a combo changes, which also lets UpdateSymbol refresh the
            // grid.
            btnGo.Enabled = false;
            EventManager.Add("UpdateSymbol", UpdateSymbol);
            Logs.WriteFeatureCount("WORKSHEET");
        }
        void UpdateSymbol(object obj)
        {
            if (filtertok == null) return;
            // The event may arrive on another thread, so the work is marshalled to the UI thread.
            // count runs 1, 2, 3, and the fourth call resets it and refreshes. Refreshes are
            // skipped while Go is enabled, so a pending, unapplied selection is not overwritten.
            Invoke((MethodInvoker)(() =>
            {

                if (count == 3)
                {
                    count = 0;
                    if (!btnGo.Enabled)
                    {
                        Process();
                    }
                }
                else count++;


            }));
        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Unsubscribes before the handle goes, so UpdateSymbol no longer calls Invoke on this
            // control.
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
            base.OnHandleDestroyed(e);
        }
        private void GetTokens()
        {
            // For a broker market, the sector name picks the source: two fixed entries use
            // whole-market lists, and any other name uses its mapped tokens. Market 3 takes the
            // "Cash" mapping instead. An index token for the sector is appended when it exists and
            // is not already present.
            ftoken = new List<int>();
            if (selxch < UC.GetBrokerMktCount())
            {
                switch (selidxname)
                {
                    case "All Markets":
                        ftoken = Symbols.Symbols.CashTokens(mid);
                        break;
                    case "Underlying FnO Scrips":
                        ftoken = Symbols.Symbols.CashInFO(mid);
                        break;
                    default:
                        ftoken = SIMap.MappedTokensList(mid, selidxname);
                        if (mid == 3)
                            ftoken = SIMap.MappedTokensList(mid, selidxname, "Cash");
                        int idxtoken = IndexTokenList.GetIdxToken(selidxname);
                        if (idxtoken != 0 && !ftoken.Contains(idxtoken))
                            ftoken.Add(idxtoken);
                        break;
                }
            }
            else if (selxch >= UC.GetBrokerMktCount())
            {
                // Watchlist: mid is reset to 0 and ftoken is replaced by the watchlist's tokens
                // that have futures.
                mid = 0;
                wltok = WList.GetWLItems(selidxname);
                GetWlUnderlyingtokwithfut();
            }
        }
        private void Comboload()
        {
            // Item order matters: market names in broker index order, then the watchlist entry
            // last, which is how selxch >= GetBrokerMktCount detects the watchlist.
            cboXcg.Items.Clear();
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                cboXcg.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            }
            cboXcg.Items.Add(Strings.Strings.Get("WATCHLIST"));
        }
        /// <summary>
        /// Lists "M" sectors between "All Markets" and "Underlying FnO Scrips", then sorted "SR"
        /// sectors after a separator line. Any entry whose token list is null or longer than
        /// FeatureMaster.TotalSymbol is left out.
        /// </summary>
        private void PopulateSectors(int mid)
        {
            cboIdx.Items.Clear();
            string[] secs1 = SIMap.Indices(mid, "M");
            string[] secs2 = SIMap.Indices(mid, "SR");
            if (secs1 != null && secs1.Length != 0)
            {
                List<int> lst = Symbols.Symbols.CashTokens(mid);
                if (lst != null && lst.Count <= FeatureMaster.TotalSymbol)
                    cboIdx.Items.Add("All Markets");
                foreach (var s in secs1)
                {
                    lst = SIMap.MappedTokensList(mid, s);
                    if (lst != null && lst.Count <= FeatureMaster.TotalSymbol)
                        cboIdx.Items.Add(s);
                }
                lst = Symbols.Symbols.CashInFO(mid);
                if (lst != null && lst.Count <= FeatureMaster.TotalSymbol)
                    cboIdx.Items.Add("Underlying FnO Scrips");
            }
            if (secs2 != null && secs2.Length != 0)
            {
                Array.Sort(secs2);
                // The separator is added only after other items, so it never sits at index 0;
                // cboIdx_SelectedIndexChanged relies on this when stepping back.
                if (cboIdx.Items.Count > 0)
                    cboIdx.Items.Add("__________________________");
                foreach (var s in secs2)
                {
                    List<int> lst = SIMap.MappedTokensList(mid, s);
                    if (lst != null && lst.Count <= FeatureMaster.TotalSymbol)
                        cboIdx.Items.Add(s);
                }
            }
            if (cboIdx.Items.Count <= 0)
                return;

            // Math.Max falls back to the first item when the preferred name is absent (IndexOf
            // gives -1). Setting SelectedIndex also fires cboIdx_SelectedIndexChanged, which
            // enables Go.
            switch (mid)
                {
                    case 1:
                        cboIdx.SelectedIndex = Math.Max(0, cboIdx.Items.IndexOf("Underlying FnO Scrips"));
                        break;
                    case 2:
                        cboIdx.SelectedIndex = Math.Max(0, cboIdx.Items.IndexOf("SENSEX"));
                        break;
                    default:
                        cboIdx.SelectedIndex = 0;
                        break;
                }
                selidxname = cboIdx.SelectedItem.ToString();
        }
        private void TableCreation()
        {
            st = new Sorter();
            // Table settings are looked up by the type name "Volume".
            tm = TableManagers.Get(GetType().Name);
            tbl = new Table(tm, col) { FillLastColumn = true };
            tbl.PaintCell += tbl_PaintCell;
            tbl.SortColumn += tbl_SortColumn;
            tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            tbl.DoubleClick+=tbl_DoubleClick;
            tbl.ContextMenuStripRow = cMenuSym.MkMenu(true);
            // The grid lives inside the designer panel PnlRpt.
            PnlRpt.Controls.Add(tbl.Grid);
        }
         void tbl_DoubleClick(int rowIndex)
        {
            // Opens the detailed quote for the token in the clicked row.
            if (rowIndex < 0 || filtertok == null || filtertok.Count <= 0)
                return;
            int t = filtertok[rowIndex];
            if (t > 0)
                ShowDetailQuote(t);
        }
        private void ShowDetailQuote(int t)
        {
            // Does nothing unless the DETAILEDQUOTE feature is accepted.
            if (!FeatureMaster.Accepted("DETAILEDQUOTE"))
                return;
            WorkSpace.Manager.Create("FrmCTXDetailedView", t, WindowsBound.Get("FrmCTXDetailedView"));
        }
        void tbl_RowSelectionChanged(int rowIndex)
        {
            // Keeps the menu, the table and the history button's tok on the same token;
            // non-positive tokens leave the previous selection in place.
            if (rowIndex < 0 || filtertok == null || filtertok.Count <= 0 || rowIndex >= filtertok.Count)
                return;
            int t = filtertok[rowIndex];
            if (t > 0)
            {
                cMenuSym.selectedToken = t;
                tbl.selectedToken = t;
                tok = t.ToString();
            }
        }
        void tbl_SortColumn()
        {
            // Sorts filtertok in place with the column and direction the table reports; the
            // Exchange column leaves the order unchanged.
            Sorter sort = new Sorter();
            FieldID = tbl.SortColumnId;
            if (FieldID == null || FieldID == "Exchange") return;
            SortOrder = tbl.SortOrderColumn;
            sort.InsertionSort(filtertok, SortDerivative);
        }
        private void DefaultSort()
        {
            // Uses the current FieldID and SortOrder, so after a header sort later refreshes keep
            // that order.
            st.InsertionSort(filtertok, SortDerivative);
            tbl.InvalidateTable();
        }
        /// <summary>
        /// Compares two underlying tokens for Sorter. For every column except Ticker it reads
        /// DicVol, so both tokens must be keys. With SortOrder 1 and values 5 and 3,
        /// res2.CompareTo(res1) is -1, so 5 sorts first (descending). Ticker compares ordinally in
        /// the same directions. An unlisted FieldID leaves both values at 0 and returns 0.
        /// </summary>
        private int SortDerivative(int x, int y)
        {
            if (string.IsNullOrEmpty(FieldID)) return 0;
            double res1 = 0, res2 = 0;
            switch (FieldID)
            {
                case "Ticker":
                    string s1 = Symbols.Symbols.Ticker(x);
                    string s2 = Symbols.Symbols.Ticker(y);
                    return SortOrder > 0
                        ? string.Compare(s2, s1, StringComparison.Ordinal)
                        : string.Compare(s1, s2, StringComparison.Ordinal);
                case "FUTUREPRICE":
                    res1 = DicVol[x].NrFutPri;
                    res2 = DicVol[y].NrFutPri;
                    break;
                case "FUTCHG":
                    res1 = DicVol[x].NrPriChg;
                    res2 = DicVol[y].NrPriChg;
                    break;
                case "FUTCHGPER":
                    res1 = DicVol[x].NrPriChgPer;
                    res2 = DicVol[y].NrPriChgPer;
                    break;
                case "GDDPER":
                    res1 = DicVol[x].Gddper;
                    res2 = DicVol[y].Gddper;
                    break;
                case "SYMBOL_TOTVOL":
                    res1 = DicVol[x].Volume;
                    res2 = DicVol[y].Volume;
                    break;
                case "WKVOL":
                    res1 = DicVol[x].Wkvol;
                    res2 = DicVol[y].Wkvol;
                    break;
                case "MONVOL":
                    res1 = DicVol[x].Monvol;
                    res2 = DicVol[y].Monvol;
                    break;
                case "WKPER":
                    res1 = DicVol[x].Wkvolper;
                    res2 = DicVol[y].Wkvolper;
                    break;
                case "MONPER":
                    res1 = DicVol[x].Monvolper;
                    res2 = DicVol[y].Monvolper;
                    break;
                case "NROI":
                    res1 = DicVol[x].NrOi;
                    res2 = DicVol[y].NrOi;
                    break;
                case "COMBINEOI":
                    res1 = DicVol[x].CombineOi;
                    res2 = DicVol[y].CombineOi;
                    break;
                case "NROIPER":
                    res1 = DicVol[x].ChgOIper;
                    res2 = DicVol[y].ChgOIper;
                    break;
                case "COMBINEOIPER":
                    res1 = DicVol[x].ChgCombineOIper;
                    res2 = DicVol[y].ChgCombineOIper;
                    break;
                case "NRPP":
                    res1 = DicVol[x].NrPivotVal;
                    res2 = DicVol[y].NrPivotVal;
                    break;

            }
            return SortOrder > 0
                       ? res2.CompareTo(res1)
                       : res1.CompareTo(res2);
        }
        void tbl_PaintCell(PaintCellArgs e)
        {
            if (filtertok == null || filtertok.Count <= 0 || e.Row >= DicVol.Count || filtertok.Count <= 0)
                return;
            // The cell text comes from DicVol for the row's token; price columns use the symbol's
            // own price format.
            int t = filtertok[e.Row];
            switch (e.ID)
            {
                case "Exchange":
                    e.CellValue = Symbols.Symbols.MarketName(t);
                    break;
                case "Ticker":
                    e.CellValue = Symbols.Symbols.Ticker(t);
                    // Tokens with SType "I" have a blue ticker.
                    if (Symbols.Symbols.SType(t) == "I")
                        e.TextColor = Color.Blue;
                    break;
                case "FUTUREPRICE":
                    e.CellValue = DicVol[t].NrFutPri.ToString(Symbols.Symbols.PriceFormatString(t));
                    break;
                case "FUTCHG":
                    e.CellValue = DicVol[t].NrPriChg.ToString(Symbols.Symbols.PriceFormatString(t));
                    break;
                case "FUTCHGPER":
                    e.CellValue = DicVol[t].NrPriChgPer.ToString(Symbols.Symbols.PriceFormatString(t)) + "%";
                    break;
                case "GDDPER":
                    // "###.00" formats 0 as ".00", so zero and empty results show "NA"; 12.5 shows
                    // "12.50%".
                    e.CellValue = DicVol[t].Gddper.ToString("###.00") + "%";
                    if (e.CellValue == "0%" || e.CellValue == "%" || e.CellValue == ".00%")
                        e.CellValue = "NA";
                    break;
                case "SYMBOL_TOTVOL":
                    // A custom format made only of '#' renders 0 as an empty string, which is what
                    // the "NA" test catches; 1234567 shows "1,234,567".
                    e.CellValue = DicVol[t].Volume.ToString("##,###");
                    if (e.CellValue == "")
                        e.CellValue = "NA";
                    break;
                case "WKVOL":
                    e.CellValue = DicVol[t].Wkvol.ToString("##,###");
                    if (e.CellValue == "")
                        e.CellValue = "NA";
                    break;
                case "MONVOL":
                    e.CellValue = DicVol[t].Monvol.ToString("##,###");
                    if (e.CellValue == "")
                        e.CellValue = "NA";
                    break;
                case "WKPER":
                    // Ratios are shown rounded to whole percent, e.g. 149.6 gives "150%"; zero
                    // gives "%" and then "NA".
                    e.CellValue = DicVol[t].Wkvolper.ToString("##,###") + "%";
                    if (e.CellValue == "0%" || e.CellValue == "%")
                        e.CellValue = "NA";
                    break;
                case "MONPER":
                    e.CellValue = DicVol[t].Monvolper.ToString("##,###") + "%";
                    if (e.CellValue == "0%" || e.CellValue == "%")
                        e.CellValue = "NA";
                    break;
                case "NROI":
                    e.CellValue = DicVol[t].NrOi.ToString("##,###");
                    break;
                case "COMBINEOI":
                    e.CellValue = DicVol[t].CombineOi.ToString("##,###");
                    break;
                case "NROIPER":
                    e.CellValue = DicVol[t].ChgOIper.ToString("N2") + "%";
                    break;
                case "COMBINEOIPER":
                    e.CellValue = DicVol[t].ChgCombineOIper.ToString("N2") + "%";
                    break;
                case "NRPP":
                    e.CellValue = DicVol[t].NrPivotVal.ToString("####.00");
                    // Levels 1 to 4 from Getpivotvalnrfut fill the cell with GetColor's colour and
                    // white text; level 0 keeps the default look.
                    if (DicVol[t].RsLevel > 0)
                    {
                        e.FillColor = GetColor(DicVol[t].RsLevel);
                        e.TextColor = Color.White;
                    }
                    break;
            }
            // Change columns are coloured by the leading minus sign of the formatted text, so a
            // value that rounds to "-0.00" still counts as down.
            if (e.ID == "FUTCHG" || e.ID == "FUTCHGPER" || e.ID == "NROIPER" || e.ID == "COMBINEOIPER")
                e.TextColor = e.CellValue.StartsWith("-") ? TableDefaults.ChangeDownColor : TableDefaults.ChangeUpColor;
        }
        /// <summary>
        /// Levels 1 and 2 (price at or below the lower levels) give light and dark red, and 3 and 4
        /// (at or above the upper levels) give light and dark green. Any other value gives the
        /// default row colour.
        /// </summary>
        static Color GetColor(int p)
        {
            switch (p)
            {
                case 1:
                    return Color.FromArgb(255, 128, 128);
                case 2:
                    return Color.FromArgb(192, 0, 0);
                case 3:
                    return Color.FromArgb(0, 192, 0);
                case 4:
                    return Color.Green;
            }
            return Core.Table.TableDefaults.RowColor;
        }

        private void Getdata()
        {

            try
            {
                List<int> lst;
                // For a market, every F&O cash token with indices is loaded regardless of sector,
                // and FilterData narrows it later. For a watchlist, only its tokens are loaded.
                if (selxch >= UC.GetBrokerMktCount())
                {
                    GetTokens();
                    lst = ftoken;
                }
                else
                {
                    lst = Symbols.Symbols.CashInFOwithIndex(mid);
                }
                // An empty list returns before DicVol is replaced, so the previous data stays.
                if (lst == null || lst.Count <= 0) return;
                DicVol = new Dictionary<int, WorkSheet>();
                foreach (var tok in lst)
                {
                    if (tok <= 0)
                        continue;

                    double oi1 = 0, oi2 = 0, fut = 0;
                    double vol = 0, wkvol = 0, monvol = 0, Wkvolper = 0, Monvolper = 0, mktvol = 0;
                    double chgper = 0.0;
                    double nrpchng = 0;
                    double nrppri = 0.0;
                    double nrchn = 0.0;
                    double pchng = 0.0;
                    // Skips tokens without both a previous end-of-day OI and a current combined
                    // futures OI, since chgper divides by oi1.
                    oi1 = ExData.EODDatas.GetOpenint(tok);
                    fut = oi.GetCurCombinedFutOI(tok);
                    if (fut <= 0 || oi1 <= 0)
                        continue;
                    // Uses the first future with FOMonth 1 (sid) for price, change, OI change and
                    // pivot; tokens without one are skipped.
                    var lstFiltFut = Symbols.Symbols.UnderlyingFutures(tok).Where(x => Symbols.Symbols.FOMonth(x) == 1).ToList();
                    if (lstFiltFut.Count <= 0)
                        continue;
                    int sid;
                    int.TryParse(lstFiltFut[0].ToString(), out sid);
                    // Must run before the WorkSheet is built below, because that constructor reads
                    // the pp and rslevel fields this call sets.
                    Getpivotvalnrfut(sid);
                    // Market 3 takes volume from the future; other markets take it from the
                    // underlying.
                    if (mid == 3)
                        double.TryParse(Data.Symbol.Value(sid, "SYMBOL_TOTVOL"), out vol);
                    else
                        double.TryParse(Data.Symbol.Value(tok, "SYMBOL_TOTVOL"), out vol);

                    // Index tokens get zero volumes and ratios, so they are never skipped for
                    // missing volume.
                    if (IndexTokenList.IsIndexAvailable(tok))
                    {
                        wkvol = 0;
                        monvol = 0;
                        vol = 0;
                        Monvolper = 0;
                        Wkvolper = 0;
                    }
                    else
                    {
                        wkvol = ExData.LiveScannerData.GetAvgDailyVol5(tok);
                        monvol = ExData.LiveScannerData.GetAvgDailyVol30(tok);
                        // Any zero skips the token, which also keeps the divisions below from
                        // dividing by zero.
                        if (vol == 0 || wkvol == 0 || monvol == 0)
                            continue;
                        // Today's volume as a percent of the average, e.g. vol 300,000 over monvol
                        // 200,000 gives 150.
                        Monvolper = (vol / monvol) * 100;
                        Wkvolper = (vol / wkvol) * 100;
                    }
                    oi2 = oi.GetOIChgPer(sid);
                    // Percent change of combined futures OI over the previous day, e.g. fut
                    // 1,100,000 and oi1 1,000,000 give 10.
                    chgper = ((fut - oi1) / oi1) * 100;
                    // double.Parse throws on text it cannot read. The catch below then ends the
                    // whole loop, keeps the tokens already added to DicVol and logs the error.
                    nrppri = double.Parse(Data.Symbol.Value(sid, "SYMBOL_TPRICE"));
                    nrchn = double.Parse(Data.Symbol.Value(sid, "SYMBOL_CHANGE"));
                    pchng = double.Parse(Data.Symbol.Value(sid, "SYMBOL_CHANGEPC"));
                    mktvol = oi.Grossdata(tok);
                    nrpchng = oi.GetCurrOI(sid);

                    // A duplicate token in the list overwrites its earlier entry.
                    if (!DicVol.ContainsKey(tok))
                        DicVol.Add(tok,
                            new WorkSheet(tok, vol, wkvol, monvol, Wkvolper, Monvolper, nrpchng, fut, oi2, chgper,
                                nrppri, nrchn, pchng, pp, rslevel, mktvol));
                    else
                        DicVol[tok] = new WorkSheet(tok, vol, wkvol, monvol, Wkvolper,
                            Monvolper, nrpchng, fut, oi2, chgper, nrppri, nrchn, pchng, pp, rslevel, mktvol);

                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        private void Getpivotvalnrfut(int tok)
        {
            // The lookup key is the ticker plus series, or the name plus series when the series is
            // "XX".
            string s = Symbols.Symbols.Series(tok);
            string Key = (s == "XX" ? Symbols.Symbols.Name(tok) : Symbols.Symbols.Ticker(tok)) + s;
            MRSData r = EODDatas.GetMRSdata(Symbols.Symbols.MarketID(tok), Key);
            // pp stays 0 when the value is missing or does not parse.
            if (r.pp == null)
            {
                pp = 0;
            }
            else
            {
                double.TryParse(r.pp, out pp);
            }

            float ltp = Convert.ToSingle(Data.Symbol.Value(tok, "SYMBOL_TPRICE"));
            float s1 = Convert.ToSingle(r.sl1);
            float s2 = Convert.ToSingle(r.sl2);
            float r1 = Convert.ToSingle(r.rl1);
            float r2 = Convert.ToSingle(r.rl2);

            // Any non-positive level or price gives level 0, meaning no colour.
            if (s1 <= 0 || s2 <= 0 || r1 <= 0 || r2 <= 0 || ltp <= 0)
            {
                rslevel = 0;
                return;
            }
            // The lower levels are checked first, and s2 before s1, so a price at or below s2 gets
            // 2. Example with s1 100, s2 95, r1 110, r2 115: a price of 97 gives 1, 94 gives 2,
            // 112 gives 3, 116 gives 4 and 105 gives 0.
            if (ltp <= s2 || ltp <= s1)
            {
                if (ltp <= s2)
                {
                    rslevel = 2;
                }
                else if (ltp <= s1)
                {
                    rslevel = 1;
                }
            }
            else if (ltp >= r2 || ltp >= r1)
            {
                if (ltp >= r2)
                {
                    rslevel = 4;
                }
                else if (ltp >= r1)
                {
                    rslevel = 3;
                }
            }
            else
                rslevel = 0;
        }
        /// <summary>
        /// Keeps, in watchlist order, each watchlist token that is an underlying with at least one
        /// future; the Contains check stops the inner loop from adding it more than once.
        /// </summary>
        private void GetWlUnderlyingtokwithfut()
        {
            if (wltok == null) return;
            ftoken = new List<int>();
            foreach (var tok in wltok)
                if (Symbols.Symbols.IsUnderlyingFutures(tok))
                {
                    var nr = Symbols.Symbols.UnderlyingFutures(tok);
                    if (nr == null || nr.Count == 0) continue;
                    for (int j = 0; j < nr.Count; j++)
                    {
                        if (!ftoken.Contains(tok))
                        {
                            ftoken.Add(tok);
                        }
                    }
                }
        }

        void Refreshtable()
        {
            // The grid row count follows filtertok; cells are then repainted through
            // tbl_PaintCell.
            tbl.RowCount = filtertok.Count;
            tbl.InvalidateTable();
        }
        void FilterData()
        {
            // Rebuilds the rows as the positive tokens of the current selection that have DicVol
            // data, in ftoken order, then applies the current sort.
            filtertok = new List<int>();
            GetTokens();
            foreach (var tok in ftoken.Where(tok => tok > 0).Where(tok => DicVol != null && DicVol.ContainsKey(tok)))
            {
                filtertok.Add(tok);
            }
            DefaultSort();
        }
        private void btnGo_Click(object sender, EventArgs e)
        {
            {
                // After an exchange change, Process first reloads DicVol for the new market;
                // FilterData then applies the selected sector.
                if (isXchChg)
                {
                    Process();
                }
                FilterData();
                Refreshtable();
                // Selects the first row, or clears all selection holders when nothing matched.
                if (filtertok.Count > 0)
                {
                    tbl_RowSelectionChanged(0);
                }
                else
                {
                    tbl.selectedToken = 0;
                    tok = "0";
                    cMenuSym.selectedToken = 0;
                }
                // Disabling Go also resumes the UpdateSymbol refreshes.
                btnGo.Enabled = false;
            }
        }

        private void cboIdx_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking the separator line steps back one item. That assignment fires this handler
            // again with a real sector name.
            btnGo.Enabled = true;
            siInd = cboIdx.SelectedIndex;
            selidxname = cboIdx.SelectedItem.ToString();
            cboIdx.Enabled = true;
            if (selidxname.StartsWith("____"))
                cboIdx.SelectedIndex = siInd - 1;
        }
        void Process()
        {
            try
            {
                Getdata();
                // Only an exchange change refilters; otherwise the existing rows keep their order
                // of tokens, drop tokens no longer in DicVol and pick up the new DicVol values.
                if (isXchChg)
                    FilterData();
                else if (filtertok != null)
                    filtertok.RemoveAll(t => !DicVol.ContainsKey(t));
                // With no rows it returns before the refresh, so isXchChg stays set and the grid
                // keeps its previous row count.
                if (filtertok == null || filtertok.Count <= 0)
                    return;
                DefaultSort();
                Refreshtable();
                // Cleared only here, after the data was filtered and shown.
                isXchChg = false;
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }
        private void cboXcg_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboXcg.SelectedIndex < 0)
                return;
            isXchChg = true;
            btnGo.Enabled = true;

            selxch = cboXcg.SelectedIndex;
            selxchName = cboXcg.SelectedItem.ToString();

            cboIdx.Enabled = true;
            if (selxch < UC.GetBrokerMktCount())
            {
                // mid is looked up by the market name shown in the combo.
                mid = UC.GetMarketID(selxchName);

                // For an inactive market, a message is shown, the sector combo is emptied and
                // disabled, and mid keeps the new market.
                if (!UC.IsActiveMarket(mid))
                {
                    ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + selxchName + Strings.Strings.Get("XCH"));
                    cboIdx.Items.Clear();
                    cboIdx.Enabled = false;
                    return;
                }
                PopulateSectors(mid);
            }
            // Only the watchlist entry goes past this point: mid becomes 0 and the sector combo
            // lists the watchlists. Selecting the first one fires cboIdx_SelectedIndexChanged,
            // which sets selidxname.
            if (selxch < UC.GetBrokerMktCount())
                return;
            mid = 0;
            cboIdx.Items.Clear();
            cboIdx.Items.AddRange(WList.GetWL());
            if (cboIdx.Items.Count > 0)
                cboIdx.SelectedIndex = 0;
        }
        private void btnHis_Click(object sender, EventArgs e)
        {
            // Opens the history window for tok, which is null if no row was ever selected.
            WorkSpace.Manager.Create("FrmFnOWSHis", new object[] { tok }, WindowsBound.Get("FrmFnOWSHis"));
        }


    }
}
