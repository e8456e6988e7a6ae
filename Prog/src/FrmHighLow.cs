/*
 * Shows a grid of day, one-week, two-week, one-month, one-year and all-time highs and lows for the
 * symbols of a watch list. The candidate tokens come from the constructor in worksheet mode
 * (iswks) or from the watch list picked in the combo box. Btnapp copies into ftoken the tokens
 * that have live scanner data, and the order of ftoken drives painting, selection and
 * double-click. tbl_PaintCell fetches each cell value when it is drawn, so the table itself keeps
 * only a row count. UpdateSTS events for shown tokens trigger throttled repaints; that handler is
 * added at construction and removed when the handle is destroyed, unless it is only being
 * recreated.
 */
using Controls;
using Core;
using Core.Table;
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using AppLogs;
using ExData;
using WL;

namespace Prog
{
    public partial class FrmHighLow : WndFrame
    {
        /// <summary>
        /// Set only by the watch-list constructor; when true the picker row is hidden and token is
        /// never reloaded from WList.
        /// </summary>
        private readonly bool iswks;
        /// <summary>
        /// Counts updates since the last repaint; UpdateTable and UpdateSTS both use it.
        /// </summary>
        private int updateCount;
        /// <summary>
        /// Overwritten for every painted cell, so it only holds the record of the cell being drawn.
        /// </summary>
        LSDataStructute lsItem;
        private Table tbl;
        private TableManager tm;
        public int tok1;
        /// <summary>
        /// Candidate tokens, which may include ones without scanner data; ftoken holds the filtered
        /// copy.
        /// </summary>
        private List<int> token;
        private bool _isMenu;
        private readonly SymCMenu cMenuSym = new SymCMenu();
        /// <summary>
        /// Tokens actually shown: entry i is grid row i. Cleared and rebuilt on each Btnapp.
        /// </summary>
        private readonly List<int> ftoken = new List<int>();

        /// <summary>
        /// Used in the caption and to preselect the watch list in the combo box.
        /// </summary>
        private string wlName = "";
        
        /// <summary>
        /// Each first argument is the e.ID matched in tbl_PaintCell; an ID with no branch there
        /// paints as an empty string.
        /// </summary>
        private readonly TableColumn[] col = new[]
        {
           
             new TableColumn("Exchange", 15, 0, true, false),
             new TableColumn("Ticker", 100, 1, true, false),
             new TableColumn("SYMBOL_TPRICE", 65, 2, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
             new TableColumn("SYMBOL_TICK", 20, 3, true, true),
             new TableColumn("HIGH", 60, 4, true, true),
             new TableColumn("LOW", 60, 5, true, true),
             new TableColumn("1WKHIGH", 60, 6, true, true),
             new TableColumn("1WKLOW", 60, 7, true, true),
             new TableColumn("2WKHIGH", 60, 8, true, true),
             new TableColumn("2WKLOW", 60, 9, true, true),
             new TableColumn("1MHIGH", 60, 10, true, true),
             new TableColumn("1MLOW", 60, 11, true, true),
             new TableColumn("1YRHIGH", 60, 12, true, true),
             new TableColumn("1YRLOW", 60, 13, true, true),
             new TableColumn("ALLTIMEHIGH", 60, 14, true, true),
             new TableColumn("ALLTIMELOW", 60, 15, true, true),
            

        };

        public FrmHighLow()
        {
            InitializeComponent();
            InitTable();
            InitEvent();
        }

        /// <summary>
        /// tok is kept in the public tok1 field; nothing in this class reads it.
        /// </summary>
        public FrmHighLow(int tok)
        {
            tok1 = tok;
            InitializeComponent();
            InitTable();
            InitEvent();
         
        }

        /// <summary>
        /// Fields are set before InitTable because it reads _isMenu for FillLastColumn; setting
        /// them afterwards would leave that option false.
        /// </summary>
        public FrmHighLow(string wl, List<int> t, bool isMenu)
        {
            _isMenu = isMenu;
            wlName = wl;
            iswks = true;
            token = t;
            InitializeComponent();
            InitTable();
            InitEvent();
        }

        private void InitEvent()
        {
            EventManager.Add("UpdateSTS", UpdateSTS);
        }
        
        
        /// <summary>
        /// Same counting as UpdateSTS and shares updateCount with it.
        /// </summary>
        private void UpdateTable(object obj)
        {
            var tok = int.Parse(obj.ToString());
            if (!ftoken.Contains(tok))
                return;
            if(updateCount==5)
            {
                tbl.InvalidateTable();
                updateCount = 0;
            }
            else
                updateCount++;
        }  
        
        /// <summary>
        /// Redraws the whole table once every six updates for shown tokens. Calls one to five raise
        /// updateCount from 0 to 5, and the sixth repaints and resets it to 0. Updates for other tokens are
        /// ignored and do not count.
        /// </summary>
        private void UpdateSTS(object obj)
        {

            // int.Parse throws if the event payload does not format as an integer.
            var tok = int.Parse(obj.ToString());
            if (!ftoken.Contains(tok))
                return;
            if(updateCount==5)
            {
                tbl.InvalidateTable();
                updateCount = 0;
            }
            else
                updateCount++;
        }  
        
        private void InitTable()
        {
            // The manager is looked up by the type name.
            tm = TableManagers.Get(GetType().Name);
            tbl = new Table(tm, col);
            tbl.FillLastColumn = _isMenu;
            tbl.PaintCell += tbl_PaintCell;
            tbl.DoubleClick += tbl_DoubleClick;
            tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            tbl.ContextMenuStripRow = cMenuSym.MkMenu(true);
            // The grid goes into panel1, which fills the area above the picker row.
            panel1.Controls.Add(tbl.Grid);
        }

        void tbl_RowSelectionChanged(int rowIndex)
        {

            // A negative index means no row, so return before indexing ftoken.
            if (rowIndex < 0)
                return;
            // Menu and table get the same token so context-menu actions act on the selected row,
            // then SymbolChanged is broadcast with it.
            cMenuSym.selectedToken = ftoken[rowIndex];
            tbl.selectedToken = ftoken[rowIndex];
            EventManager.Invoke("SymbolChanged", cMenuSym.selectedToken);

        }

        void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0)
                return;
            var token = ftoken[rowIndex];
            cMenuSym.DoubleClickEvent(token);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
           
            // In worksheet mode the picker row is hidden and removed, so panel1 (Dock Fill) takes
            // its space.
            if(!iswks)
                LoadWatchList();
            else
            {
                lblSelectWl.Visible = false;
                cboSelWl.Visible = false;
                btnApply.Visible = false;
                
               TableContainer.Controls.Remove(tableLayoutPanel1);
            }
            
           
           // Runs in both modes to build the caption and rows for the initial token list.
           Btnapp();
           Logs.WriteFeatureCount("HIGHSANDLOWS");

        }

        private void RemoveDerivatives()
        {

            if (token == null)
                return;
            // Appends tokens that have scanner data, keeping order and duplicates; callers must
            // clear ftoken first, as Btnapp does.
            foreach (var tok1 in token.Where(tok1 => LiveScannerData.IsTokenAvailable(tok1)))
            {
                ftoken.Add(tok1);
            }
          
            
        }   
        
    
        void LoadData()
        {

             // Only the row count is set; tbl_PaintCell supplies each value when the row is drawn.
             tbl.RowCount = ftoken.Count;
             tbl.InvalidateTable();

        }

        private void tbl_PaintCell(PaintCellArgs e)
        {

            // Skips paint calls for rows beyond ftoken, such as after the list shrinks.
            if (ftoken == null || ftoken.Count <= 0 || e.Row >= ftoken.Count)
                return;
            int t = ftoken[e.Row];
            lsItem = LiveScannerData.GetLSItems(t);
            // Without scanner data the cell keeps its previous value, including the day high and
            // low columns that do not read lsItem.
            if (lsItem == null) 
                return;
            var strValue = "";
            // Exchange is a separate if, so no else-if below matches it and its market name is
            // kept.
            if (e.ID == "Exchange")
            {
                strValue = Symbols.Symbols.MarketName(t);
            }

            if (e.ID == "SYMBOL_TPRICE")
            {
                strValue = Data.Symbol.Value(t, e.ID);
            }
            else if (e.ID == "SYMBOL_TICK")
            {
                strValue = Data.Symbol.Value(t, e.ID);
            }
            else if (e.ID == "Ticker")
            {
                // For series "XX" the symbol name is shown instead of the ticker.
                if (Symbols.Symbols.Series(t) == "XX")
                    strValue = Symbols.Symbols.Name(t);
                else
                    strValue = Symbols.Symbols.Ticker(t);
            }
            else if (e.ID == "HIGH")
            {
                // Day high and low come from Data.Symbol under SYMBOL_HIGH and SYMBOL_LOW, not
                // from lsItem; highs use the up colour and lows the down colour throughout.
                strValue = Data.Symbol.Value(t, "SYMBOL_HIGH");
                e.TextColor = TableDefaults.ChangeUpColor;
            }
            else if (e.ID == "LOW")
            {
                strValue = Data.Symbol.Value(t, "SYMBOL_LOW");
                e.TextColor = TableDefaults.ChangeDownColor;
            }
            else if (e.ID == "1WKHIGH")
            {
                
                // The period columns read the scanner record fields.
                strValue = lsItem.fdhigh;
                e.TextColor = TableDefaults.ChangeUpColor;
            }
            else if (e.ID == "1WKLOW")
            {
                strValue = lsItem.fdlow;
                e.TextColor = TableDefaults.ChangeDownColor;
            }
            else if (e.ID == "2WKHIGH")
            {
                strValue = lsItem.twhigh;
                e.TextColor = TableDefaults.ChangeUpColor;
            }
            else if (e.ID == "2WKLOW")
            {
                strValue = lsItem.twlow;
                e.TextColor = TableDefaults.ChangeDownColor;
            }
            else if (e.ID == "1MHIGH")
            {
                strValue = lsItem.omhigh;
                e.TextColor = TableDefaults.ChangeUpColor;
            }
            else if (e.ID == "1MLOW")
            {
                strValue = lsItem.omlow;
                e.TextColor = TableDefaults.ChangeDownColor;
            }
            else if (e.ID == "1YRHIGH")
            {
                strValue = lsItem.oyhigh;
                e.TextColor = TableDefaults.ChangeUpColor;
            }
            else if (e.ID == "1YRLOW")
            {
                strValue = lsItem.oylow;
                e.TextColor = TableDefaults.ChangeDownColor;
            }
            else if (e.ID == "ALLTIMEHIGH")
            {
                strValue = lsItem.athigh;
                e.TextColor = TableDefaults.ChangeUpColor;
            }
            else if (e.ID == "ALLTIMELOW")
            {
                strValue = lsItem.atlow;
                e.TextColor = TableDefaults.ChangeDownColor;
            }

            e.CellValue = strValue;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // Takes UpdateTable off three events before the base handle is created.
            EventManager.Remove("UpdateHigh", UpdateTable);
            EventManager.Remove("UpdateLow", UpdateTable);
            EventManager.Remove("UpdateSTS", UpdateTable);
            base.OnHandleCreated(e);
            
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // While the handle is only being recreated the subscription stays, so updates keep
            // arriving.
            if (!RecreatingHandle)
                EventManager.Remove("UpdateSTS", UpdateSTS);
            base.OnHandleDestroyed(e);
        }
        private void LoadWatchList()
        {
            try
            {
                // With a null or empty list the combo stays empty and Btnapp then returns on
                // SelectedIndex < 0.
                var arr = WList.GetWL();
                if (arr == null || arr.Length == 0)
                    return;
                foreach (var s in arr)
                {
                    cboSelWl.Items.Add(s);
                }

            
                // Keeps the current wlName if the list has it; otherwise the first entry, e.g.
                // when wlName is still "".
                if (cboSelWl.Items.Contains(wlName))
                    cboSelWl.SelectedItem = wlName;
                else
                    cboSelWl.SelectedIndex = 0;
            }
            catch (Exception ex)
            {

                // Logged, not rethrown; the combo may be left partly filled.
                Logs.Write(ex, "LoadWatchLIst Method");

            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            Btnapp();
        }
        private void Btnapp()
        {
            try
            {
                // Only picker mode reloads token from the selected watch list; worksheet mode
                // reuses the constructor list.
                if(!iswks)
                {
                    if (cboSelWl.SelectedIndex < 0)
                        return;

                    string name = cboSelWl.SelectedItem.ToString();
                    token = WList.GetWLItems(name);
                    wlName = name;
                }
               
                // The caption is updated before the rows, even when the list turns out empty.
                SetCaption();
                ftoken.Clear();
                // With no tokens the row count drops to 0 and the grid repaints, so old rows are
                // not shown.
                if (token == null || token.Count == 0)
                {
                   
                    tbl.RowCount = 0;
                    tbl.InvalidateTable();
                    return;
                }
                RemoveDerivatives();
                LoadData();
            }
            catch (Exception ex)
            {

                // Any failure is logged and swallowed.
                Logs.Write(ex, "High Low");
            }
            
        }

        private void SetCaption()
        {
            // The parent and the frame get the same text, e.g. wlName "Default" gives "Highs and
            // Lows [WatchList - Default]".
            Parent.Text = "Highs and Lows [WatchList - " + wlName + "]";
            CaptionText = "Highs and Lows [WatchList - " + wlName + "]";
            
        }


    }
}
