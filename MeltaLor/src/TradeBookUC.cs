/*
 * Shows the trade book: a filterable grid of trades with buy and sell totals beneath it. Trades
 * arrive through TradeUpdateCallback, which moves to the UI thread. Populatevalue then fills
 * Token, ExpiryDate, OptionType, Instrument and Segment on each row, and FilterData turns the
 * cached combo selections into a DataView filter whose copy the grid binds to. The combo handlers
 * keep the _selInd and _selItem fields current, and those fields, not the combos, feed the filter.
 * Column layout and filter choices are restored in the constructor and written back when the
 * handle is destroyed, through ClassColumnOrder and Store. Selecting a row publishes its token to
 * LoginManager and the context menu.
 */
using Core;
using Core.Table;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Controls;
using Table = Core.Table.Table;

namespace MeltaLor
{
    /// <summary>
    /// Registers three EventManager handlers in its constructor and removes the same three in
    /// OnHandleDestroyed, so every instance pairs its subscriptions.
    /// </summary>
    public class TradeBookUC : UserControl, ISetParamsDataSet
    {
        /// <summary>
        /// The width the filter captions added to their columns (CTableLayoutPanel.FitCaptions),
        /// by which the window grows so that the customize-column button stays inside.
        /// </summary>
        internal int CaptionsWidth { get; }

        /// <summary>
        /// The order of steps matters. InitializeComponent attaches the combo handlers, so later
        /// steps that set SelectedIndex already run them. LoadClientInfo selects the user name,
        /// which copies it into _textClientCode.
        /// </summary>
        public TradeBookUC()
        {
            InitializeComponent();
            CaptionsWidth = tableLayoutPanel1.FitCaptions(btnApply, btnRefresh, lblInstrment, lblClientcode, lblOptionType, lblExpiryDate);
            // Set here and reset to false in OnHandleDestroyed.
            LoginManager.IsTradingWindowOpen = true;
            LoadClientInfo();
            Text = "Trade Book...";
            _dtTradebookTable = new DataTable();
            _viewTradebookTable = new DataTable();
            // _segment and _instrument have to be loaded before LoadCombos. Selecting the first
            // exchange runs cboExchange_SelectedIndexChanged, and that handler indexes both
            // arrays.
            _segment = FilterComboLoad.GetSegment();
            _instrument = FilterComboLoad.GetInstrument();
            // No token is active until a row in this grid is selected. The selection in the other
            // tables is dropped, and the global last token is reset to 0.
            Table.ClearSelection();
            ordersApiBridge = OrdersApiBridge.Instance;
            LoginManager.LastTokenSelected = 0;
            dataGridViewTradeBook.SetGridProperty();
            dataGridViewTradeBook.DataError += dataGridView_DataError;
            dataGridViewTradeBook.ColumnHeaderMouseClick += dataGridViewTradeBook_ColumnHeaderMouseClick;
            cboClientID.Leave += cboClientID_Leave;
            // The menu later reads the token that RowStateChanged writes into
            // _cMenuSym.selectedToken.
            dataGridViewTradeBook.ContextMenuStrip = _cMenuSym.MkMenu(true);
            // LostFocus clears the grid selection and GotFocus restores it from _selectedRow, so
            // the highlighted row shows only while the grid has focus.
            dataGridViewTradeBook.LostFocus += dataGridViewTradeBook_LostFocus;
            dataGridViewTradeBook.GotFocus += dataGridViewTradeBook_GotFocus;
            // Combos must be filled before SetControls, which selects saved items by value.
            LoadCombos();
            LoadXl();
            LoadCustomColumn();
            SetControls();
            SetFocus();
            // Both branches call ThemeChanged, which ignores its argument and reads the current
            // colours from Themes and TableDefaults. Either way the grid starts with the active
            // theme.
            if (Themes.CurrentThemeId() == 1)
                ThemeChanged(1);
            else ThemeChanged(0);
            EventManager.Add("ThemeChanged", ThemeChanged);
            EventManager.Add("CustCol", OnCustCol);
            EventManager.Add("UpdateTradeBook", UpdateTradeBook);
        }

        /// <summary>
        /// _dtTradebookTable is what the grid binds to. It starts as the raw TradeHistory table
        /// and, once FilterData has run, holds the filtered copy. _viewTradebookTable holds the
        /// enriched rows before filtering, and a header click replaces it with a sorted copy.
        /// </summary>
        private DataTable _dtTradebookTable;
        private DataTable _viewTradebookTable;
        /// <summary>
        /// Segment lists indexed by exchange id. _instrument holds instrument lists indexed by
        /// exchange id and then segment index.
        /// </summary>
        private readonly object[] _segment;
        private readonly object[][] _instrument;
        /// <summary>
        /// The token of the last selected row. F6 opens the snap quote with it.
        /// </summary>
        private int _seletedtoken;
        /// <summary>
        /// An index of -1 and an empty item mean "no selection". The empty string is passed to the
        /// filter builder as is.
        /// </summary>
        int _selIndInst = -1;
        string _selItemInst = "";
        /// <summary>
        /// The grid index of the last selected row, or -1 before any selection. GotFocus,
        /// CellPainting and btnPosConv_Click read it.
        /// </summary>
        int _selectedRow = -1;
        int _selIndSeg = -1;
        string _selItemSeg = "";
        int _selIndProduct = -1;
        string _selItemProduct = "";
        int _selIndExg = -1;
        string _selItemExg = "";
        int _selIndExpiry = -1;
        string _selItemExpiry = "";
        int _selIndOptionType = -1;
        string _selItemOptionType = "";
        private OrdersApiBridge ordersApiBridge;
        /// <summary>
        /// Static, so it is shared by every trade book instance.
        /// </summary>
        private static string savedproduct = "";
        /// <summary>
        /// The client code filter. It follows the client combo text and is passed to the filter
        /// builder as is.
        /// </summary>
        private string _textClientCode = "";
        private Form _detailForm;
        /// <summary>
        /// Account id to account name, filled by SetClientMapping and read by GetClientName.
        /// </summary>
        private static readonly Dictionary<string, string> ClientNameMap = new Dictionary<string, string>();
        private FrmPositionConversion _frmPositionConversion;
        /// <summary>
        /// Builds the grid's context menu and receives each newly selected token.
        /// </summary>
        readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Holds 0 or 1. At 0 the next header click sorts ascending, at 1 it sorts descending, and
        /// each click flips it.
        /// </summary>
        private int _sortOrder;
        /// <summary>
        /// Drives both header sorting and right alignment.
        /// </summary>
        private readonly string[] _numericColumns = new string[]
                                                        {
                                                            "quantity",
                                                            "average_price"
                                                        };

        /// <summary>
        /// Owns the designer-created layout panels and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private CTableLayoutPanel tbllayoutpanelTradebook;
        private CTableLayoutPanel tableLayoutPanel1;
        private CLabel lblExchange;
        private CLabel lblClientcode;
        private ComboBox cboExchange;
        private CLabel lblSegment;
        private CLabel lblInstrment;
        private ComboBox cboSegment;
        private ComboBox cboInstrument;
        private ComboBox cboProduct;
        private TextBox txtSymbol;
        private CLabel lblProduct;
        private CLabel lblSymbol;
        private CLabel lblOptionType;
        private CLabel lblExpiryDate;
        private ComboBox cboOptionType;
        private ComboBox cboExpiryDate;
        private Button btnClear;
        private Button btnPosConv;
        private CDataGridView dataGridViewTradeBook;
        private CPanel pnlImage;
        internal Button btnApply;
        private Button btnRefresh;
        private CTableLayoutPanel tableLayoutPanel2;
        private CLabel lblBuyQty;
        private CLabel lblTotalBuyQtyvalue;
        private CLabel lblbuyvalue;
        private CLabel lblTotalBuyValValue;
        private CLabel lblbuyATP;
        private CLabel lblBuyATPValue;
        private CLabel lblSellqty;
        private CLabel lblTotalSellQtyValue;
        private CLabel lblSellValue;
        private CLabel lblTotalSellValuevalue;
        private CLabel lblSellATP;
        private CLabel lblTotalSellATPValue;
        private CLabel lblitemsCount;
        private CLabel lblItems;
        private CPanel pnlCustom;
        private ComboBox cboClientID;

        private void dataGridViewTradeBook_GotFocus(object sender, EventArgs e)
        {
            // With no rows there is nothing to restore, so the only effect is dropping the
            // selection in the other tables.
            if (dataGridViewTradeBook.Rows.Count <= 0)
            {
                Table.ClearSelection();
                return;
            }
            // Restores the last selected row when it still exists, otherwise the first row.
            // Selecting a row raises RowStateChanged, which refreshes the token.
            if (_selectedRow >= 0 && dataGridViewTradeBook.Rows.Count > _selectedRow)
                dataGridViewTradeBook.Rows[_selectedRow].Selected = true;
            else
                dataGridViewTradeBook.Rows[0].Selected = true;
        }

        private void dataGridViewTradeBook_LostFocus(object sender, EventArgs e)
        {
            // An empty grid has nothing selected, so the call is skipped.
            if (dataGridViewTradeBook.Rows.Count <= 0) return;
            dataGridViewTradeBook.ClearSelection();
        }

        /// <summary>
        /// An attached handler stops the grid from showing its default error dialog for bad cell
        /// values.
        /// </summary>
        private void dataGridView_DataError(object sender,
                                           DataGridViewDataErrorEventArgs e)
        {
        }

        private void CreateDataTable()
        {
            // Cleared on every load so symbols from earlier loads do not pile up in the
            // autocomplete list.
            txtSymbol.AutoCompleteCustomSource.Clear();
        }

        private void OnCustCol(object obj)
        {
            // Reacts only to the "TradeBook" broadcast from the column customiser.
            if (obj.ToString() == "TradeBook")
                SetStoredInfo();
        }

        /// <summary>
        /// Called from outside with the product list. "All" sits at index 0, which is what an empty
        /// savedproduct and ClearFilter select.
        /// </summary>
        public void SetProductSupported(List<string> productSupported)
        {
            // The list is built only once. Later calls just reapply the saved product.
            if (cboProduct.Items.Count == 0)
            {
                cboProduct.Items.Add("All");
                foreach (var s in productSupported)
                {
                    // CO and BO products are never offered as filter choices.
                    if (s == "CO" || s == "BO") continue;
                    cboProduct.Items.Add(s);
                }
            }

            if (string.IsNullOrEmpty(savedproduct))
                cboProduct.SelectedIndex = 0;
            else cboProduct.SelectedItem = savedproduct;
        }

        public void
            SetClientMapping(Dictionary<string, AccountMaster> accountMasters)
        {
            // The map is static and filled once per process, so the first caller's accounts win. A
            // repeated AccountId keeps the last name.
            if (ClientNameMap.Count > 0) return; // Already loaded
            // All is used only as a loop here. The lambda always returns true, so every account is
            // visited.
            accountMasters.Values.All(am =>
                {
                    ClientNameMap[am.AccountId] = am.AccountName;
                    return true;
                });
            // Refills the client combo after the map is loaded. This resets it to the logged-in
            // user and rewrites _textClientCode through the selection handler.
            LoadClientInfo();
        }

        private void cboClientId_SelectedIndexChanged(object sender, EventArgs e)
        {
            // FilterData reads this value on its next run, whether after Apply, Clear or a data
            // load.
            _textClientCode = cboClientID.Text;
        }

        private void cboClientID_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns an empty string for an id that is not in ClientNameMap, including any id looked
        /// up before SetClientMapping has run.
        /// </summary>
        private string GetClientName(string clientId)
        {
            if (!ClientNameMap.ContainsKey(clientId))
            {
                return "";
            }
            return ClientNameMap[clientId];
        }

        private void LoadClientInfo()
        {
            // Clearing first lets SetClientMapping call this again without adding a second entry.
            // Setting SelectedIndex 0 raises the handler that copies the name into
            // _textClientCode.
            cboClientID.Items.Clear();
            var str = new[] { LoginManager.UserName };
            // Only a user type starting with "P" keeps the client combo enabled. In both cases the
            // only entry is the logged-in user name.
            if ((LoginManager.UserTypeID).StartsWith("P"))
            {
                cboClientID.Items.AddRange(str);
                cboClientID.SelectedIndex = 0;
            }
            else
            {
                cboClientID.Items.Add(str[0]);
                cboClientID.SelectedIndex = 0;
                cboClientID.Enabled = false;
            }
        }

        /// <summary>
        /// The EventManager subscriptions are removed here so broadcasts never reach a destroyed
        /// control. The filters and grid layout are persisted at the same point.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            LoginManager.IsTradingWindowOpen = false;
            EventManager.Remove("CustCol", OnCustCol);
            EventManager.Remove("ThemeChanged", ThemeChanged);
            EventManager.Remove("UpdateTradeBook", UpdateTradeBook);
            SaveControls();
            SaveGridProperties();
        }

        private void SaveGridProperties()
        {
            // Keyed by column name. The ContainsKey filter keeps only the first column of any
            // given name.
            var gridItems = new Dictionary<string, GridProperties>();
            // Only visible columns are saved. SetStoredInfo hides every column missing from the
            // stored set, so a hidden column stays hidden after a restore.
            foreach (var column in
                dataGridViewTradeBook.Columns.Cast<DataGridViewColumn>().Where(column => column.Visible).Where(
                    column => !gridItems.ContainsKey(column.Name)))
            {
                gridItems.Add(column.Name,
                              new GridProperties(column.DisplayIndex, column.Width, column.Visible));
            }
            // Stored under "TradeBook", the key that SetStoredInfo, OnCopyExcel and the column
            // customiser also use.
            ClassColumnOrder.SaveData(gridItems, "TradeBook");
        }

        /// <summary>
        /// Applies the grid, header and row colours for the current theme. The per-row text colour
        /// is set separately in CellPainting, which picks it from the theme id and the transaction
        /// type.
        /// </summary>
        private void ThemeChanged(object obj)
        {
            dataGridViewTradeBook.BackgroundColor = Themes.Color1;
            dataGridViewTradeBook.RowsDefaultCellStyle.BackColor = Core.Table.TableDefaults.RowColor;
            dataGridViewTradeBook.AlternatingRowsDefaultCellStyle.BackColor = Core.Table.TableDefaults.AlternateRowColor;
            dataGridViewTradeBook.RowsDefaultCellStyle.ForeColor = Color.Black;
            dataGridViewTradeBook.AlternatingRowsDefaultCellStyle.ForeColor = Core.Table.TableDefaults.ItemsColor;
            dataGridViewTradeBook.ColumnHeadersDefaultCellStyle.BackColor = Core.Table.TableDefaults.HeaderBackColor;
            dataGridViewTradeBook.ColumnHeadersDefaultCellStyle.Font = Core.Table.TableDefaults.HeaderFont;
            dataGridViewTradeBook.ColumnHeadersDefaultCellStyle.ForeColor = Core.Table.TableDefaults.HeaderForeColor;
            dataGridViewTradeBook.RowsDefaultCellStyle.SelectionForeColor = Color.Black;
        }

        /// <summary>
        /// Adds the Export To Excel button to pnlImage. A click runs OnCopyExcel.
        /// </summary>
        private void LoadXl()
        {
            var lmain = new ToolStrip();
            var lcolitem = new ToolStripButton(Images.Images.Get("COPYTOEXCEL"))
                {
                    ToolTipText = "Export To Excel"
                };
            lcolitem.Click += OnCopyExcel;
            lmain.Items.Add(lcolitem);
            lmain.BackColor = Color.Transparent;
            lmain.GripStyle = ToolStripGripStyle.Hidden;
            lmain.Cursor = Cursors.Hand;
            lmain.Renderer = new ToolStripOverride();
            pnlImage.Controls.Add(lmain);
        }

        private void OnCopyExcel(object sender, EventArgs e)
        {
            // RowCount counts the bound rows, so a filter that matches nothing also shows this
            // message.
            if (dataGridViewTradeBook.RowCount <= 0)
            {
                ConfirmBox.Show(@"There is no record for exporting the Excel", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Exclamation);
                return;
            }
            // Export needs a stored layout. When there is none, SetDefaultSetings creates and
            // saves one first.
            var storedData = ClassColumnOrder.GetStoredData("TradeBook");
            if (storedData == null)
            {
                SetDefaultSetings();
                storedData = ClassColumnOrder.GetStoredData("TradeBook");
            }
            // Exports whichever table is currently bound, so it follows the last filter or sort.
            ExportToXLProcess.ExportToXl((DataTable)dataGridViewTradeBook.DataSource, 
                            "Trade Book", storedData);
        }

        /// <summary>
        /// Builds the same transparent, gripless tool strip as LoadXl, placed in pnlCustom. A click
        /// opens the column customiser.
        /// </summary>
        private void LoadCustomColumn()
        {
            var lmain = new ToolStrip();
            var lcolitem = new ToolStripButton(Images.Images.Get("CUSTOMIZE"))
                {
                    ToolTipText = "Customize column"
                };
            lcolitem.Click += OnCustomCol;
            lmain.Items.Add(lcolitem);
            lmain.BackColor = Color.Transparent;
            lmain.GripStyle = ToolStripGripStyle.Hidden;
            lmain.Cursor = Cursors.Hand;
            lmain.Renderer = new ToolStripOverride();
            pnlCustom.Controls.Add(lmain);
        }

        private void OnCustomCol(object sender, EventArgs e)
        {
            // Only one customise window is open at a time.
            if (_detailForm != null && !_detailForm.IsDisposed) return;
            // The customiser is given the grid itself and the "TradeBook" key. Its "CustCol"
            // broadcast comes back through OnCustCol, which reapplies the stored layout.
            _detailForm =
                new FrmCustomizeColumn(dataGridViewTradeBook, "TradeBook")
                    {Height = 260, Width = 380, Text = @"Trade Book Columns", StartPosition = FormStartPosition.CenterScreen};
            _detailForm.Show();
        }

        private void SetLables(int buyqty, int sellqty, float buyvalue, float sellvalue,
                               float buyatp, float sellatp)
        {
            // Values are shown with 2 decimals and ATP with 4, using current-culture grouping.
            lblTotalBuyQtyvalue.Text = @"" + buyqty;
            lblTotalBuyValValue.Text = buyvalue.ToString("N2");
            lblBuyATPValue.Text = buyatp.ToString("N4");
            lblTotalSellQtyValue.Text = @"" + sellqty;
            lblTotalSellValuevalue.Text = sellvalue.ToString("N2");
            lblTotalSellATPValue.Text = sellatp.ToString("N4");
            lblitemsCount.Text = @"" + _viewTradebookTable.Rows.Count;
        }

        private void LoadCombos()
        {
            LoadExchangeCombos();
            // The option type list is fixed: "All" at index 0, then "Call" and "Put". Selecting
            // index 0 caches "All" through cboOptionType_SelectedIndexChanged.
            cboOptionType.Items.AddRange(new object[]
                                             {
                                                 "All",
                                                 "Call",
                                                 "Put"
                                             });
            cboOptionType.SelectedIndex = 0;
        }

        private void SetFocus()
        {
            dataGridViewTradeBook.Focus();
        }

        #region "Controls fillup"

        private void LoadExchangeCombos()
        {
            cboExchange.Items.Clear();
            cboExchange.Items.Add("All");
            // "All" is always index 0, followed by the markets in broker order.
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                cboExchange.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            }
            // Selecting index 0 raises cboExchange_SelectedIndexChanged. That handler fills the
            // segment combo, and through it the instrument combo.
            cboExchange.SelectedIndex = 0;
        }

        #endregion

        #region "Datatble arrange fillup"

        //Arrange columns in gridview
        private void SetDefaultSetings()
        {
            var gridColumnDefaultName = new[]
                                        {
                                            "exchange", "tradingsymbol", "product", "order_type", "transaction_type", "quantity", "exchange_order_id", "order_id",
                                            "exchange_timestamp", "average_price", "trade_id", "order_timestamp"
                                        };
            foreach (DataGridViewColumn column in dataGridViewTradeBook.Columns)
            {
                column.Visible = gridColumnDefaultName.Contains(column.Name);
            }
            SaveGridProperties();
        }

        private void SetStoredInfo()
        {
            var gridItems = ClassColumnOrder.GetStoredData("TradeBook");
            // A missing or empty layout falls back to the defaults, and those are saved as well.
            if (gridItems == null || gridItems.Count <= 0)
            {
                SetDefaultSetings();
                return;
            }

            // Each stored column gets its saved order and width. Any column the store does not
            // name is hidden, including one that is new to the table.
            foreach (var column in dataGridViewTradeBook.Columns.Cast<DataGridViewColumn>())
            {
                if (!gridItems.ContainsKey(column.Name))
                {
                    column.Visible = false;
                }
                else
                {
                    column.Visible = true;
                    column.DisplayIndex = gridItems[column.Name].DisplayIndex;
                    column.Width = gridItems[column.Name].ColumnWidth;
                }
            }
        }

        #endregion

        #region "Trade Book Read and Fill

        /// <summary>
        /// Data arrives through TradeUpdateCallback instead.
        /// </summary>
        public void SetParams(OmsDataSet dataSet)
        {
            //nothing
        }

        /// <summary>
        /// Runs for each response the bridge delivers after GetTradeHistory. The dataset has to
        /// contain a "TradeHistory" table, whose rows are enriched in place.
        /// </summary>
        public void TradeUpdateCallback(OmsDataSet dataSet)
        {
            if (InvokeRequired)
            {
                // Invoke is synchronous, so the data thread waits until the grid has been rebuilt
                // on the UI thread.
                Invoke(new Action<OmsDataSet>(TradeUpdateCallback), new object[] { dataSet });
                return;
            }
            // Populatevalue has to run before the grid is bound. It fills Token, ExpiryDate,
            // OptionType, Instrument and Segment and produces the filtered table that is passed to
            // SetGridDataSource.
            _dtTradebookTable = dataSet.Tables["TradeHistory"];
            Populatevalue();
            SetGridDataSource(_dtTradebookTable);
        }


        
        /// <summary>
        /// Rebinds the grid to the current filtered table, drops the selection, repaints and gives
        /// the grid focus. Every FilterData ends here, so a filter or clear swaps the bound table
        /// instead of editing it.
        /// </summary>
        private void GridInvalidate()
        {
            dataGridViewTradeBook.DataSource = _dtTradebookTable;
            dataGridViewTradeBook.ClearSelection();
            if (dataGridViewTradeBook.InvokeRequired)
                dataGridViewTradeBook.Invalidate();
            else
                dataGridViewTradeBook.Invalidate();
            dataGridViewTradeBook.Refresh();
            dataGridViewTradeBook.Focus();
        }

        private void SetGridDataSource(DataTable dtTradeHistoryTable)
        {
            // An exception in any step ends this pass quietly. The data source stays bound, and
            // the steps after the failing one do not run.
            try
            {

                dataGridViewTradeBook.DataSource = dtTradeHistoryTable;
                foreach (DataGridViewColumn column in dataGridViewTradeBook.Columns)
                {
                    // Header text comes from the DataTable column Caption matched through
                    // DataPropertyName.
                    column.HeaderText = dtTradeHistoryTable.Columns[column.DataPropertyName].Caption;
                }
                // The order matters. Widths are set by position first, then the stored layout
                // overrides the width, order and visibility of the columns it knows about, and
                // HideColumns runs last so the helper columns stay hidden even if the stored
                // layout lists them.
                ColumnDisplayWidth();
                SetStoredInfo();
                HideColumns();
                dataGridViewTradeBook.Refresh();
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Names the grid does not have are skipped, so the list may include columns a response
        /// lacks. RightAlignColumns is called again here because a rebind can regenerate the
        /// columns.
        /// </summary>
        private void HideColumns()
        {
            var hiddenColumnNames = new[]
                                    {
                                        "Token", "OptionType", "Instrument", "Segment", "instrument_token",
                                        "order_ref_id", "order_timestamp"
                                    };
            foreach (var columnName in hiddenColumnNames.Select(
                s => dataGridViewTradeBook.Columns[s]).Where(column => column != null))
            {
                columnName.Visible = false;
            }
            RightAlignColumns();
        }

        private void Populatevalue()
        {
            try
            {
                CreateDataTable();

                var expirydates = new List<string>();
                // ProcessResponse writes into the rows of _dtTradebookTable. It returns one symbol
                // per row, duplicates included, and hands back the expiry list through the out
                // parameter.
                var symbols = ProcessResponse(out expirydates);
                txtSymbol.AutoCompleteCustomSource.AddRange(symbols.ToArray());

                // Copy the index first, because assigning DataSource on the next line raises
                // SelectedIndexChanged and overwrites _selIndExpiry. Only an index above 0 is
                // restored, since 0 is the "All" entry.
                int index = _selIndExpiry;
                cboExpiryDate.DataSource = expirydates;
                if (index > 0 && index < cboExpiryDate.Items.Count)
                    cboExpiryDate.SelectedIndex = index;//save the selected combo filter
                else
                    cboExpiryDate.SelectedIndex = 0;
                // Keep the enriched, unfiltered rows here. FilterData then writes a filtered copy
                // back into _dtTradebookTable, and that copy is what the grid binds to.
                _viewTradebookTable = _dtTradebookTable;
                FilterData();
            }
            catch (Exception e)
            {
                // If a row fails part way, the rows before it keep their enrichment, while
                // FilterData and the totals are skipped. TradeUpdateCallback still binds
                // _dtTradebookTable afterwards.
                AppLogs.Logs.Write(e, "OrderBookmethod");
            }
        }

        private List<string> ProcessResponse(out List<string> expdate)
        {
            var symbols = new List<string>();
            expdate = new List<string> { "All" };
            // With no table loaded, the result is an empty symbol list and an expiry list holding
            // only "All".
            if (_dtTradebookTable == null)
                return symbols;
            for (var i = 0; i < _dtTradebookTable.Rows.Count; i++)
            {
                // instrument_token must be "exchange|asset" with at least two parts. A shorter
                // value throws, Populatevalue logs it, and the rows after it are not enriched.
                var arrInstToken = _dtTradebookTable.Rows[i]["instrument_token"].ToString().Split(new Char[] { '|' });
                string exchange = arrInstToken[0].ToString().ToLower();
                string Asset = arrInstToken[1].ToString();
                int token = 0;
                // Exchanges not listed below keep token 0. CalculateValues then leaves those rows
                // out of the totals.
                switch (exchange)
                {
                    case "nse_eq":
                        token = Symbols.Symbols.TokenISIN(Asset + "NSE");
                        break;
                    case "bse_eq":
                        token = Symbols.Symbols.TokenISIN(Asset + "BSE");
                        break;
                    case "nse_fo":
                    case "ncd_fo":
                    case "mcx_fo":
                    case "bse_fo":
                        // The token is the offset of the Helper.SegmentRange member named exactly
                        // like the lower-case exchange, plus the numeric asset part. For example
                        // "nse_fo|1234" gives SegmentRange.nse_fo + 1234. A non-numeric asset
                        // throws here.
                        token = (int)Enum.Parse(typeof(Helper.SegmentRange), exchange) + int.Parse(Asset);
                        break;
                }
                // Every row, including one with token 0, goes through the same series, F&O and
                // segment lookups.
                var series = Symbols.Symbols.Series(token);
                _dtTradebookTable.Rows[i]["Token"] = token;
                // The result is read by position: index 0 is the option type, 1 the expiry and 2
                // the instrument.
                var dateOpTypeValues = GetValues.PopulateFOvalues(token, true);
                _dtTradebookTable.Rows[i]["ExpiryDate"] = dateOpTypeValues[1];
                _dtTradebookTable.Rows[i]["OptionType"] = dateOpTypeValues[0];
                _dtTradebookTable.Rows[i]["Instrument"] = dateOpTypeValues[2];
                _dtTradebookTable.Rows[i]["Segment"] = Symbols.Symbols.GetSegmentName(token);
                // Concatenating with "" turns a DBNull symbol into an empty string instead of
                // throwing.
                var sym = _dtTradebookTable.Rows[i]["tradingsymbol"] + "";
                symbols.Add(sym);
                // Only series starting with "XX" add an expiry. Each date appears once, after
                // "All", in the order first seen.
                if (series.StartsWith("XX") && !expdate.Contains(dateOpTypeValues[1]))
                    expdate.Add(dateOpTypeValues[1]);
            }
            return symbols;
        }

        #endregion

        #region "ComboBox SelectindIndexChanged Event"

        private void cboExchange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The handler fires several times while the combo is being filled. The guard compares
            // the combo index with the number of segment lists, but the lists themselves are
            // indexed by Helper.GetExchangeId of the item text.
            if (cboExchange.SelectedIndex < 0 || cboExchange.SelectedIndex >= _segment.Length) return;//SelIndexChanged gets call n no of times
            _selItemExg = cboExchange.SelectedItem.ToString();
            // _selIndExg is the exchange id that Helper gives for the item text, not the combo
            // position. The "All" text is passed through GetExchangeId as well.
            _selIndExg = Helper.GetExchangeId(_selItemExg);

            //Fill Segment Name In DropDown
            cboSegment.DataSource = _segment[_selIndExg];
            cboSegment.SelectedIndex = 0;

        }

        private void cboProduct_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selIndProduct = cboProduct.SelectedIndex;
            // A cleared list gives index -1 and an empty cached product.
            _selItemProduct = _selIndProduct < 0 ? "" : cboProduct.SelectedItem.ToString();
        }

        private void cboSegment_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboSegment.SelectedIndex < 0) return;//SelIndexChanged gets call n no of times
            // The instrument lists are indexed [exchange id][segment index]. That is why the
            // exchange handler sets _selIndExg before it assigns the segment DataSource, which
            // re-enters this handler.
            cboInstrument.DataSource = _instrument[_selIndExg][cboSegment.SelectedIndex];
            _selIndSeg = cboSegment.SelectedIndex;
            // FilterData maps this text through GetValues.GetSegment before building the filter
            // expression.
            _selItemSeg = _selIndSeg < 0 ? "" : cboSegment.SelectedItem.ToString();
        }

        private void txtSymbol_TextChanged(object sender, EventArgs e)
        {
        }

        private void cboInstrument_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selIndInst = cboInstrument.SelectedIndex;
            // Index -1 occurs while the DataSource is being replaced, and the cached instrument
            // then becomes empty.
            if (_selIndInst >= 0)
            {
                _selItemInst = cboInstrument.SelectedItem.ToString();
                // EQUITY disables both option type and expiry. Futures keep expiry but not option
                // type. Anything else enables both.
                switch (_selItemInst)
                {
                    case "EQUITY":
                        cboOptionType.Enabled = false;
                        cboExpiryDate.Enabled = false;
                        break;
                    case "FUTCOM":
                    case "FUTCUR":
                    case "FUTSTK":
                    case "FUTIDX":
                    case "FUTIRD":
                        cboExpiryDate.Enabled = true;
                        cboOptionType.Enabled = false;
                        cboOptionType.SelectedItem = "";
                        break;
                    default:
                        cboOptionType.Enabled = true;
                        cboExpiryDate.Enabled = true;
                        break;

                }
            }
            else
            {
                _selItemInst = "";
            }

        }
        #endregion

        #region "Button Click Event"

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Unlike F3, which only resets the controls, Clear also refilters the held data and
            // rebinds the grid.
            ClearFilter(true);
            FilterData();
            GridInvalidate();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // Apply filters the data already held and does not fetch anything from the bridge.
            FilterData();
            dataGridViewTradeBook.Focus();
            // An empty result clears the globally selected token.
            if (dataGridViewTradeBook.Rows.Count == 0)
                LoginManager.LastTokenSelected = 0;
        }

        private void UpdateTradeBook(object obj)
        {
            // Handles the "UpdateTradeBook" broadcast, where any non-null payload starts a fresh
            // fetch.
            if (obj == null) return;
            // The layout is saved before re-fetching, because the rebind calls SetStoredInfo and
            // would otherwise restore the older layout.
            SaveGridProperties();
            // Refresh stays disabled while GetTradeHistory runs, so a second request cannot be
            // started from the button meanwhile.
            btnRefresh.Enabled = false;
            GetTradeHistory();
            btnRefresh.Enabled = true;
            SetFocus();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            btnRefresh.Enabled = false;
            // The layout is saved before re-fetching, for the same reason as in UpdateTradeBook.
            SaveGridProperties();
            GetTradeHistory();
            btnRefresh.Enabled = true;
            SetFocus();
        }

        /// <summary>
        /// The bridge has one trade book callback for every book, the Trade Book window's and
        /// Trader View's tab alike, so it is pointed at this book before the call: the trades
        /// come to the book that asked for them.
        /// </summary>
        internal void GetTradeHistory()
        {
            ordersApiBridge.TradeBookCallback = TradeUpdateCallback;
            ordersApiBridge.GetTradeHistory(Core.TradeFactory.apiVersion);
        }

        #endregion

        #region "Grid Row Event"

        private void btnPosConv_Click(object sender, EventArgs e)
        {
            // Reuses the conversion form while it is still open.
            if (_viewTradebookTable == null || _viewTradebookTable.Rows.Count <= _selectedRow)
                return;
            if (_frmPositionConversion == null || _frmPositionConversion.IsDisposed)
                _frmPositionConversion = new FrmPositionConversion();
            // The form is given the DataRow of _viewTradebookTable at the grid's selected index,
            // then loads and shows itself.
            if (_viewTradebookTable != null) _frmPositionConversion.SelectedRow = _viewTradebookTable.Rows[_selectedRow];
            _frmPositionConversion.LoadPositionConversion();
            _frmPositionConversion.Show();
        }

        private void cboOptionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selIndOptionType = cboOptionType.SelectedIndex;
            // Index 0 caches "All", and that text goes to the filter builder unchanged.
            _selItemOptionType = _selIndOptionType < 0 ? "" : cboOptionType.SelectedItem.ToString();
        }

        private void cboExpiryDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selIndExpiry = cboExpiryDate.SelectedIndex;
            _selItemExpiry = _selIndExpiry < 0 ? "" : cboExpiryDate.SelectedItem.ToString();
        }
       
        private void dataGridViewTradeBook_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Skips the header row (-1) and any row beyond the view table. The colour is looked up
            // in _viewTradebookTable by the grid row index.
            if (e.RowIndex < 0 || _viewTradebookTable.Rows.Count <= e.RowIndex) return;
            var row = _viewTradebookTable.Rows[e.RowIndex];
            if (Core.Table.Themes.CurrentThemeId() == 0)
            {
                // Theme id 0 uses CornflowerBlue and LightCoral, and any other id uses Blue and
                // Red. A transaction type starting with "B" counts as a buy, and anything else as
                // a sell.
                var c = row["transaction_type"].ToString().StartsWith("B") ? Color.CornflowerBlue : Color.LightCoral;
                e.CellStyle.ForeColor = c;
            }
            else
            {
                var c = row["transaction_type"].ToString().StartsWith("B") ? Color.Blue : Color.Red;
                e.CellStyle.ForeColor = c;
            }
        }

        private void dataGridViewTradeBook_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Only Selected transitions update the global token. Table.ClearSelection drops the
            // selection in the other tables, so one token is active across windows.
            if (e.StateChanged != DataGridViewElementStates.Selected || _viewTradebookTable == null ||
                dataGridViewTradeBook.Rows.Count <= e.Row.Index) return;
            _selectedRow = e.Row.Index;
            Table.ClearSelection();
            int token;
            // A null or non-numeric Token cell parses to 0.
            int.TryParse(dataGridViewTradeBook.Rows[_selectedRow].Cells["Token"].Value + "", out token);
            _cMenuSym.selectedToken = token;
            // The token is stored in three places: the context menu, the global last token, and
            // _seletedtoken for F6.
            LoginManager.LastTokenSelected = _seletedtoken = token;

        }

        private void dataGridViewTradeBook_KeyDown(object sender, KeyEventArgs e)
        {
            // F3 only resets the filter controls. The grid keeps its rows until Apply or Clear
            // runs the filter again.
            if (e.KeyData == Keys.F3)
            {
                ClearFilter(false);
            }
            else if (e.KeyData == Keys.F6)
            {
                // The snap quote opens for the last selected token, and only when the "MBP"
                // feature is accepted.
                if (!FeatureMaster.Accepted("MBP")) return;
                Core.WorkSpace.Manager.Create("FrmCTXSnapQuote", _seletedtoken, WindowsBound.Get("FrmCTXSnapQuote"));
            }
        }
        #endregion
        #region DataGridUtilities

        private void dataGridViewTradeBook_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            string columnName = dataGridViewTradeBook.Columns[e.ColumnIndex].Name;

            // Only columns listed in _numericColumns react to a header click, and any other header
            // returns here.
            if (!_numericColumns.Contains(columnName)) return;
            // CopyToDataTable throws on an empty sequence, so an empty view is never sorted.
            if (_viewTradebookTable.Rows.Count <= 0) return;
            if (_sortOrder < 1)
            {

                // Values are read as strings and parsed with the current culture. An empty or
                // non-numeric cell throws, and so does a column that is not typed as string. The
                // sorted copy replaces _viewTradebookTable and is bound directly, without running
                // the filter again.
                var dtsorted = _viewTradebookTable.AsEnumerable().OrderBy(r => double.Parse(r.Field<string>(columnName))).CopyToDataTable();
                _viewTradebookTable = dtsorted;
                _sortOrder = 1;
            }
            else
            {
                var dtsorted = _viewTradebookTable.AsEnumerable().OrderByDescending(r => double.Parse(r.Field<string>(columnName))).CopyToDataTable();
                _viewTradebookTable = dtsorted;
                _sortOrder = 0;
            }
            // The next FilterData filters this sorted copy with an empty sort string, which keeps
            // its row order. The sort therefore carries into later filters until new data resets
            // _viewTradebookTable.
            dataGridViewTradeBook.DataSource = _viewTradebookTable;

        }
        #endregion
        #region "Filter and Search"

        private void FilterData()
        {
            var strSearch = txtSymbol.Text;
            // The segment text is mapped by GetValues.GetSegment. Exchange, product, instrument,
            // option type, expiry and client code go in as cached, with empty strings in the other
            // three slots.
            var selSegment = GetValues.GetSegment(_selItemSeg);
            var strFilterExp = GetValues.GetFiltervalue(_selItemExg, selSegment, _selItemProduct, _selItemInst,
            "", strSearch, _selItemOptionType, _selItemExpiry, _textClientCode, "", "");
            // The filter expression is built from the cached selections, not read from the combos.
            // ToTable gives a detached copy, so later edits to the view table do not change the
            // bound rows.
            var dv = new DataView(_viewTradebookTable, strFilterExp, "", DataViewRowState.CurrentRows);
            _dtTradebookTable = dv.ToTable();
            CalculateValues();
            GridInvalidate();
        }

        private void CalculateValues()
        {
            // Reads every row of _viewTradebookTable, the enriched table that FilterData filters
            // from.
            var buyQty = 0;
            var sellQty = 0;
            var noOfBuys = 0;
            var noOfSells = 0;
            float sumBuyValue = 0;
            float sumSellValue = 0;
            float totalBuyRate = 0;
            float totalSellRate = 0;
            // With no rows, every label is set to zero and the item count to 0.
            if (_viewTradebookTable.Rows.Count <= 0)
            {
                SetLables(buyQty, sellQty, sumBuyValue, sumSellValue, totalBuyRate, totalSellRate);
                return;
            }
            for (var i = 0; i < _viewTradebookTable.Rows.Count; i++)
            {
                int.TryParse(_viewTradebookTable.Rows[i]["Token"].ToString(), out int token);
                // A row with token 0 (an unlisted exchange or an unparsable Token) adds nothing to
                // quantities, values or counts, so it does not affect ATP either.
                if (token <= 0) continue;
                float multiplier = (float)Symbols.Symbols.CommodityMultiplier(token);
                if (Symbols.Symbols.AssetClass(token) == "CUR")
                    multiplier = 1000;
                else
                    multiplier = multiplier <= 0 ? 1 : multiplier;
                var tran = _viewTradebookTable.Rows[i]["transaction_type"] + "";
                // An unparsable price or quantity reads as 0, and the row still counts as a trade.
                // For example, a buy at 100 and a buy with an unreadable price give a Buy ATP of
                // 50.
                float.TryParse(_viewTradebookTable.Rows[i]["average_price"] + "", out var avprice);
                int.TryParse(_viewTradebookTable.Rows[i]["quantity"] + "", out int volume);
                // Trade value is quantity × average price × multiplier. For example 10 lots at 100
                // with multiplier 1 gives 1000. A CUR asset always uses 1000, and a non-positive
                // commodity multiplier falls back to 1.
                var opnAmt = volume * avprice * multiplier;
                // Any transaction type not starting with "B" counts as a sell.
                if (tran.StartsWith("B"))
                {
                    buyQty += volume;
                    sumBuyValue += opnAmt;
                    totalBuyRate += avprice;
                    noOfBuys++;
                }
                else
                {
                    sellQty += volume;
                    sumSellValue += opnAmt;
                    totalSellRate += avprice;
                    noOfSells++;
                }
            }

            // ATP is the plain mean of the per-trade average prices, not weighted by quantity.
            // Buys of 10 @ 100 and 30 @ 200 give an ATP of 150 and a value of 7000.
            if (noOfBuys > 0)
                totalBuyRate = totalBuyRate / noOfBuys;

            if (noOfSells > 0)
                totalSellRate = totalSellRate / noOfSells;

            SetLables(buyQty, sellQty, sumBuyValue, sumSellValue, totalBuyRate, totalSellRate);
        }

        private void ClearFilter(bool isClear)
        {
            // Does nothing before the first data load.
            if (_dtTradebookTable == null) return;
            // The cached filter strings are cleared first. Setting the combo indexes afterwards
            // raises their handlers, which repopulate the caches from index 0.
            _selItemExg = _selItemInst = _selItemSeg = _selItemOptionType = _selItemExpiry = _textClientCode = "";
            // Segment and instrument are reset after exchange, because the exchange handler
            // replaces their lists.
            cboExchange.SelectedIndex = 0;
            cboSegment.SelectedIndex = 0;
            cboInstrument.SelectedIndex = 0;
            cboClientID.SelectedIndex = 0;
            txtSymbol.Text = "";
            cboProduct.SelectedIndex = 0;
            cboExpiryDate.SelectedIndex = 0;
            cboOptionType.SelectedIndex = 0;
            SetFocus();
        }
        #endregion
        #region DataGrid Style

        private void RightAlignColumns()
        {
            // A column the grid does not have is skipped.
            foreach (var columnName in _numericColumns)
            {
                var c = dataGridViewTradeBook.Columns[columnName];
                if (c != null)
                    c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
        }

        private void ColumnDisplayWidth()
        {
            // Widths are assigned by column position. Columns past the 14th keep their own width.
            var width = new[] { 80, 100, 90, 60, 60, 60, 100, 60, 60, 80, 60, 80, 65, 65 };
            var i = 0;
            foreach (DataGridViewColumn column in dataGridViewTradeBook.Columns)
            {
                if (i < width.Length)
                    column.Width = width[i];
                i++;
            }
        }
        #endregion

        #region Save n Restore Workspace

        private void SaveControls()
        {
            // Saves five comma-joined items per user name. Expiry, symbol and client code are not
            // saved. A null SelectedItem concatenates as an empty item, which SetControls then
            // drops, so that string restores nothing.
            if (cboExchange != null && cboSegment != null && cboInstrument != null && cboProduct != null && cboOptionType != null)
                Store.Insert(@"Trade Book:" + LoginManager.UserName, cboExchange.SelectedItem + @"," + cboSegment.SelectedItem + @"," + cboInstrument.SelectedItem + @"," + cboProduct.SelectedItem + @"," + cboOptionType.SelectedItem);
        }

        private void SetControls()
        {
            var lastOrdValue = Store.Get(@"Trade Book:" + LoginManager.UserName);
            if (String.IsNullOrEmpty(lastOrdValue)) return;
            // The stored string is five comma-joined items: exchange, segment, instrument,
            // product, option type. RemoveEmptyEntries drops blank items, so "A,,C,D,E" yields
            // four values and nothing is restored. An item that contains a comma shifts every
            // later value.
            var values = lastOrdValue.Split(new[] { @"," }, StringSplitOptions.RemoveEmptyEntries);
            if (values.Length < 5)
                return;
            // The order follows the dependent combos. Selecting the exchange reloads the segment
            // list before the segment is chosen, and the segment reloads the instrument list
            // before the instrument is chosen.
            cboExchange.SelectedItem = values[0];
            cboSegment.SelectedItem = values[1];
            cboInstrument.SelectedItem = values[2];
            // Kept in the static field so SetProductSupported can reselect the product once the
            // product list is loaded later.
            savedproduct = values[3];
            cboProduct.SelectedItem = savedproduct;
            _selItemProduct = savedproduct;
            cboOptionType.SelectedItem = values[4];
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer container when called with disposing true. Base Dispose then
        /// disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three stacked rows: a 53 px filter panel with two 26 px rows, the grid filling
        /// the rest, and a 48 px totals panel. The combo, button and grid handlers are attached
        /// here, so they already fire during the constructor's later loading steps.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var alternatingRowsCellStyle = new DataGridViewCellStyle();
            var columnHeadersCellStyle = new DataGridViewCellStyle();
            var defaultCellStyle = new DataGridViewCellStyle();
            var rowsCellStyle = new DataGridViewCellStyle();
            tbllayoutpanelTradebook = new CTableLayoutPanel(components);
            tableLayoutPanel1 = new CTableLayoutPanel(components);
            cboClientID = new ComboBox();
            pnlCustom = new CPanel();
            lblExchange = new CLabel();
            cboExchange = new ComboBox();
            cboProduct = new ComboBox();
            lblProduct = new CLabel();
            lblSegment = new CLabel();
            cboSegment = new ComboBox();
            lblClientcode = new CLabel();
            lblExpiryDate = new CLabel();
            lblSymbol = new CLabel();
            txtSymbol = new TextBox();
            lblInstrment = new CLabel();
            cboInstrument = new ComboBox();
            lblOptionType = new CLabel();
            btnClear = new Button();
            btnPosConv = new Button();
            btnApply = new Button();
            btnRefresh = new Button();
            cboOptionType = new ComboBox();
            cboExpiryDate = new ComboBox();
            pnlImage = new CPanel();
            dataGridViewTradeBook = new CDataGridView();
            tableLayoutPanel2 = new CTableLayoutPanel(components);
            lblBuyQty = new CLabel();
            lblTotalBuyQtyvalue = new CLabel();
            lblitemsCount = new CLabel();
            lblItems = new CLabel();
            lblbuyATP = new CLabel();
            lblBuyATPValue = new CLabel();
            lblSellValue = new CLabel();
            lblSellATP = new CLabel();
            lblTotalSellATPValue = new CLabel();
            lblTotalSellValuevalue = new CLabel();
            lblbuyvalue = new CLabel();
            lblSellqty = new CLabel();
            lblTotalSellQtyValue = new CLabel();
            lblTotalBuyValValue = new CLabel();
            tbllayoutpanelTradebook.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewTradeBook).BeginInit();
            tableLayoutPanel2.SuspendLayout();
            SuspendLayout();
            // 
            // tbllayoutpanelTradebook
            // 
            tbllayoutpanelTradebook.AutoScroll = true;
            tbllayoutpanelTradebook.ColumnCount = 1;
            tbllayoutpanelTradebook.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tbllayoutpanelTradebook.Controls.Add(tableLayoutPanel1, 0, 0);
            tbllayoutpanelTradebook.Controls.Add(dataGridViewTradeBook, 0, 1);
            tbllayoutpanelTradebook.Controls.Add(tableLayoutPanel2, 0, 2);
            tbllayoutpanelTradebook.Dock = DockStyle.Fill;
            tbllayoutpanelTradebook.Location = new Point(3, 3);
            tbllayoutpanelTradebook.Margin = new Padding(0);
            tbllayoutpanelTradebook.Name = "tbllayoutpanelTradebook";
            tbllayoutpanelTradebook.RowCount = 3;
            tbllayoutpanelTradebook.RowStyles.Add(new RowStyle(SizeType.Absolute, 53F));
            tbllayoutpanelTradebook.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tbllayoutpanelTradebook.RowStyles.Add(new RowStyle(SizeType.Absolute, 48F));
            tbllayoutpanelTradebook.Size = new Size(894, 279);
            tbllayoutpanelTradebook.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 11;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 81F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 89F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 129F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 96F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 65F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 71F));
            tableLayoutPanel1.Controls.Add(cboClientID, 1, 1);
            tableLayoutPanel1.Controls.Add(pnlCustom, 10, 1);
            tableLayoutPanel1.Controls.Add(lblExchange, 0, 0);
            tableLayoutPanel1.Controls.Add(cboExchange, 1, 0);
            tableLayoutPanel1.Controls.Add(cboProduct, 5, 0);
            tableLayoutPanel1.Controls.Add(lblProduct, 4, 0);
            tableLayoutPanel1.Controls.Add(lblSegment, 2, 0);
            tableLayoutPanel1.Controls.Add(cboSegment, 3, 0);
            tableLayoutPanel1.Controls.Add(lblClientcode, 0, 1);
            tableLayoutPanel1.Controls.Add(lblExpiryDate, 6, 1);
            tableLayoutPanel1.Controls.Add(lblSymbol, 4, 1);
            tableLayoutPanel1.Controls.Add(txtSymbol, 5, 1);
            tableLayoutPanel1.Controls.Add(lblInstrment, 2, 1);
            tableLayoutPanel1.Controls.Add(cboInstrument, 3, 1);
            tableLayoutPanel1.Controls.Add(lblOptionType, 6, 0);
            tableLayoutPanel1.Controls.Add(btnClear, 9, 0);
            tableLayoutPanel1.Controls.Add(btnPosConv, 9, 1);
            tableLayoutPanel1.Controls.Add(btnApply, 8, 0);
            tableLayoutPanel1.Controls.Add(btnRefresh, 8, 1);
            tableLayoutPanel1.Controls.Add(cboOptionType, 7, 0);
            tableLayoutPanel1.Controls.Add(cboExpiryDate, 7, 1);
            tableLayoutPanel1.Controls.Add(pnlImage, 10, 0);
            // Filled, not docked at the top: Mono scales the panel's height by AutoScaleDimensions
            // but not the absolute rows of either panel, and the docked 38 px left only a strip of
            // the second 26 px row. Windows scales both alike, so the panel fills its row there too.
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(0, 0, 3, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel1.Size = new Size(891, 53);
            tableLayoutPanel1.TabIndex = 0;
            tableLayoutPanel1.TabStop = true;
            // 
            // cboClientID
            // 
            cboClientID.AutoCompleteMode = AutoCompleteMode.Suggest;
            cboClientID.AutoCompleteSource = AutoCompleteSource.ListItems;
            cboClientID.DropDownStyle = ComboBoxStyle.DropDownList;
            cboClientID.DropDownWidth = 100;
            cboClientID.FormattingEnabled = true;
            cboClientID.Location = new Point(63, 27);
            cboClientID.Margin = new Padding(3, 1, 0, 0);
            cboClientID.Name = "cboClientID";
            cboClientID.Size = new Size(78, 26);
            cboClientID.Sorted = true;
            cboClientID.TabIndex = 26;
            cboClientID.SelectedIndexChanged += cboClientId_SelectedIndexChanged;
            // 
            // pnlCustom
            // 
            // Auto-sized, held at its designed size by its minimum and maximum (as pnlImage): Mono
            // scales the panels by AutoScaleDimensions (9x18 to its font's 7x13, so to 23x16) but
            // not the table's absolute cells, and places a panel of a fixed size by the size scaled,
            // so the tool strip's button went into the strip's overflow. Windows scales the minimum
            // and maximum with the size: nothing changes there.
            pnlCustom.Anchor = AnchorStyles.Right;
            pnlCustom.AutoSize = true;
            pnlCustom.Location = new Point(861, 28);
            pnlCustom.Margin = new Padding(0);
            pnlCustom.MaximumSize = new Size(30, 22);
            pnlCustom.MinimumSize = new Size(30, 22);
            pnlCustom.Name = "pnlCustom";
            pnlCustom.Size = new Size(30, 22);
            pnlCustom.TabIndex = 19;
            // 
            // lblExchange
            // 
            lblExchange.Anchor = AnchorStyles.Left;
            lblExchange.AutoSize = true;
            lblExchange.Font = new Font("Franklin Gothic Medium Cond", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblExchange.Location = new Point(3, 0);
            lblExchange.Name = "lblExchange";
            lblExchange.Size = new Size(49, 26);
            lblExchange.TabIndex = 0;
            lblExchange.Text = "Exchange";
            // 
            // cboExchange
            // 
            cboExchange.Anchor = AnchorStyles.Left;
            cboExchange.DropDownStyle = ComboBoxStyle.DropDownList;
            cboExchange.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cboExchange.FormattingEnabled = true;
            cboExchange.Location = new Point(63, 1);
            cboExchange.Margin = new Padding(3, 1, 0, 0);
            cboExchange.Name = "cboExchange";
            cboExchange.Size = new Size(78, 24);
            cboExchange.TabIndex = 0;
            cboExchange.SelectedIndexChanged += cboExchange_SelectedIndexChanged;
            // 
            // cboProduct
            // 
            cboProduct.Anchor = AnchorStyles.Left;
            cboProduct.DropDownStyle = ComboBoxStyle.DropDownList;
            cboProduct.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cboProduct.FormattingEnabled = true;
            cboProduct.Location = new Point(353, 1);
            cboProduct.Margin = new Padding(3, 1, 0, 0);
            cboProduct.Name = "cboProduct";
            cboProduct.Size = new Size(74, 24);
            cboProduct.TabIndex = 2;
            cboProduct.SelectedIndexChanged += cboProduct_SelectedIndexChanged;
            // 
            // lblProduct
            // 
            lblProduct.Anchor = AnchorStyles.Left;
            lblProduct.AutoSize = true;
            lblProduct.Font = new Font("Franklin Gothic Medium Cond", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblProduct.Location = new Point(293, 4);
            lblProduct.Name = "lblProduct";
            lblProduct.Size = new Size(48, 18);
            lblProduct.TabIndex = 10;
            lblProduct.Text = "Product";
            // 
            // lblSegment
            // 
            lblSegment.Anchor = AnchorStyles.Left;
            lblSegment.AutoSize = true;
            lblSegment.Font = new Font("Franklin Gothic Medium Cond", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblSegment.Location = new Point(144, 4);
            lblSegment.Name = "lblSegment";
            lblSegment.Size = new Size(53, 18);
            lblSegment.TabIndex = 4;
            lblSegment.Text = "Segment";
            // 
            // cboSegment
            // 
            cboSegment.DropDownStyle = ComboBoxStyle.DropDownList;
            cboSegment.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cboSegment.FormattingEnabled = true;
            cboSegment.Location = new Point(204, 2);
            cboSegment.Margin = new Padding(3, 2, 0, 0);
            cboSegment.Name = "cboSegment";
            cboSegment.Size = new Size(83, 24);
            cboSegment.TabIndex = 1;
            cboSegment.SelectedIndexChanged += cboSegment_SelectedIndexChanged;
            // 
            // lblClientcode
            // 
            lblClientcode.Anchor = AnchorStyles.Left;
            lblClientcode.AutoSize = true;
            lblClientcode.Font = new Font("Franklin Gothic Medium Cond", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblClientcode.Location = new Point(3, 26);
            lblClientcode.Name = "lblClientcode";
            lblClientcode.Size = new Size(40, 27);
            lblClientcode.TabIndex = 1;
            lblClientcode.Text = "Client Code";
            // 
            // lblExpiryDate
            // 
            lblExpiryDate.Anchor = AnchorStyles.Left;
            lblExpiryDate.AutoSize = true;
            lblExpiryDate.Font = new Font("Franklin Gothic Medium Cond", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblExpiryDate.Location = new Point(482, 26);
            lblExpiryDate.Name = "lblExpiryDate";
            lblExpiryDate.Size = new Size(41, 27);
            lblExpiryDate.TabIndex = 14;
            lblExpiryDate.Text = "Expiry Date";
            // 
            // lblSymbol
            // 
            lblSymbol.Anchor = AnchorStyles.Left;
            lblSymbol.AutoSize = true;
            lblSymbol.Font = new Font("Franklin Gothic Medium Cond", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblSymbol.Location = new Point(293, 30);
            lblSymbol.Name = "lblSymbol";
            lblSymbol.Size = new Size(46, 18);
            lblSymbol.TabIndex = 11;
            lblSymbol.Text = "Symbol";
            // 
            // txtSymbol
            // 
            txtSymbol.Anchor = AnchorStyles.Left;
            txtSymbol.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            txtSymbol.AutoCompleteSource = AutoCompleteSource.CustomSource;
            txtSymbol.CharacterCasing = CharacterCasing.Upper;
            txtSymbol.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtSymbol.Location = new Point(353, 28);
            txtSymbol.Margin = new Padding(3, 1, 0, 0);
            txtSymbol.Name = "txtSymbol";
            txtSymbol.Size = new Size(123, 23);
            txtSymbol.TabIndex = 6;
            txtSymbol.TextChanged += txtSymbol_TextChanged;
            // 
            // lblInstrment
            // 
            lblInstrment.Anchor = AnchorStyles.Left;
            lblInstrment.AutoSize = true;
            lblInstrment.Font = new Font("Franklin Gothic Medium Cond", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblInstrment.Location = new Point(144, 26);
            lblInstrment.Name = "lblInstrment";
            lblInstrment.Size = new Size(52, 27);
            lblInstrment.TabIndex = 5;
            lblInstrment.Text = "Instrument";
            // 
            // cboInstrument
            // 
            cboInstrument.Anchor = AnchorStyles.Left;
            cboInstrument.DropDownStyle = ComboBoxStyle.DropDownList;
            cboInstrument.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cboInstrument.FormattingEnabled = true;
            cboInstrument.Location = new Point(204, 28);
            cboInstrument.Margin = new Padding(3, 1, 0, 0);
            cboInstrument.Name = "cboInstrument";
            cboInstrument.Size = new Size(83, 24);
            cboInstrument.TabIndex = 5;
            cboInstrument.SelectedIndexChanged += cboInstrument_SelectedIndexChanged;
            // 
            // lblOptionType
            // 
            lblOptionType.Anchor = AnchorStyles.Left;
            lblOptionType.AutoSize = true;
            lblOptionType.Font = new Font("Franklin Gothic Medium Cond", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblOptionType.Location = new Point(482, 0);
            lblOptionType.Name = "lblOptionType";
            lblOptionType.Size = new Size(45, 26);
            lblOptionType.TabIndex = 13;
            lblOptionType.Text = "Option Type";
            // 
            // btnClear
            // 
            btnClear.Anchor = AnchorStyles.Left;
            btnClear.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnClear.Location = new Point(703, 1);
            btnClear.Margin = new Padding(3, 0, 3, 0);
            btnClear.Name = "btnClear";
            btnClear.Size = new Size(60, 23);
            btnClear.TabIndex = 10;
            btnClear.Text = "Clear";
            btnClear.UseVisualStyleBackColor = true;
            btnClear.Click += btnClear_Click;
            // 
            // btnPosConv
            // 
            btnPosConv.Anchor = AnchorStyles.Left;
            btnPosConv.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnPosConv.Location = new Point(703, 28);
            btnPosConv.Margin = new Padding(3, 0, 3, 0);
            btnPosConv.Name = "btnPosConv";
            btnPosConv.Size = new Size(114, 23);
            btnPosConv.TabIndex = 18;
            btnPosConv.Text = "Position Conversion";
            btnPosConv.UseVisualStyleBackColor = true;
            btnPosConv.Visible = false;
            btnPosConv.Click += btnPosConv_Click;
            // 
            // btnApply
            // 
            btnApply.Anchor = AnchorStyles.Right;
            btnApply.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnApply.Location = new Point(638, 1);
            btnApply.Margin = new Padding(3, 0, 3, 0);
            btnApply.Name = "btnApply";
            btnApply.Size = new Size(59, 23);
            btnApply.TabIndex = 8;
            btnApply.Text = "Apply";
            btnApply.UseVisualStyleBackColor = true;
            btnApply.Click += btnApply_Click;
            // 
            // btnRefresh
            // 
            btnRefresh.Anchor = AnchorStyles.Right;
            btnRefresh.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnRefresh.Location = new Point(638, 28);
            btnRefresh.Margin = new Padding(3, 0, 3, 0);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new Size(59, 23);
            btnRefresh.TabIndex = 9;
            btnRefresh.Text = "Refresh";
            btnRefresh.UseVisualStyleBackColor = true;
            btnRefresh.Click += btnRefresh_Click;
            // 
            // cboOptionType
            // 
            cboOptionType.Anchor = AnchorStyles.Left;
            cboOptionType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboOptionType.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cboOptionType.FormattingEnabled = true;
            cboOptionType.Location = new Point(542, 1);
            cboOptionType.Margin = new Padding(3, 1, 0, 0);
            cboOptionType.Name = "cboOptionType";
            cboOptionType.Size = new Size(90, 24);
            cboOptionType.TabIndex = 3;
            cboOptionType.SelectedIndexChanged += cboOptionType_SelectedIndexChanged;
            // 
            // cboExpiryDate
            // 
            cboExpiryDate.Anchor = AnchorStyles.Left;
            cboExpiryDate.DropDownStyle = ComboBoxStyle.DropDownList;
            cboExpiryDate.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cboExpiryDate.FormattingEnabled = true;
            cboExpiryDate.Location = new Point(542, 28);
            cboExpiryDate.Margin = new Padding(3, 1, 0, 0);
            cboExpiryDate.Name = "cboExpiryDate";
            cboExpiryDate.Size = new Size(90, 24);
            cboExpiryDate.TabIndex = 7;
            cboExpiryDate.SelectedIndexChanged += cboExpiryDate_SelectedIndexChanged;
            // 
            // pnlImage
            // 
            pnlImage.Anchor = AnchorStyles.Right;
            pnlImage.AutoSize = true;
            pnlImage.Location = new Point(861, 2);
            pnlImage.Margin = new Padding(0);
            pnlImage.MaximumSize = new Size(30, 22);
            pnlImage.MinimumSize = new Size(30, 22);
            pnlImage.Name = "pnlImage";
            pnlImage.Size = new Size(30, 22);
            pnlImage.TabIndex = 11;
            // 
            // dataGridViewTradeBook
            // 
            dataGridViewTradeBook.AllowUserToAddRows = false;
            dataGridViewTradeBook.AllowUserToDeleteRows = false;
            dataGridViewTradeBook.AllowUserToOrderColumns = true;
            dataGridViewTradeBook.AllowUserToResizeRows = false;
            alternatingRowsCellStyle.BackColor = Color.FromArgb(238, 238, 238);
            alternatingRowsCellStyle.Font = new Font("Franklin Gothic Medium Cond", 8F);
            dataGridViewTradeBook.AlternatingRowsDefaultCellStyle = alternatingRowsCellStyle;
            dataGridViewTradeBook.BackgroundColor = Color.White;
            dataGridViewTradeBook.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            columnHeadersCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeadersCellStyle.BackColor = Color.DarkGray;
            columnHeadersCellStyle.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            columnHeadersCellStyle.ForeColor = SystemColors.WindowText;
            columnHeadersCellStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeadersCellStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeadersCellStyle.WrapMode = DataGridViewTriState.True;
            dataGridViewTradeBook.ColumnHeadersDefaultCellStyle = columnHeadersCellStyle;
            dataGridViewTradeBook.ColumnHeadersHeight = 24;
            dataGridViewTradeBook.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = Color.FromArgb(253, 191, 130);
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            dataGridViewTradeBook.DefaultCellStyle = defaultCellStyle;
            dataGridViewTradeBook.Dock = DockStyle.Fill;
            dataGridViewTradeBook.EditMode = DataGridViewEditMode.EditProgrammatically;
            dataGridViewTradeBook.EnableHeadersVisualStyles = false;
            dataGridViewTradeBook.Location = new Point(1, 53);
            dataGridViewTradeBook.Margin = new Padding(1, 0, 1, 0);
            dataGridViewTradeBook.MultiSelect = false;
            dataGridViewTradeBook.Name = "dataGridViewTradeBook";
            dataGridViewTradeBook.RowHeadersVisible = false;
            rowsCellStyle.BackColor = Color.White;
            rowsCellStyle.Font = new Font("Franklin Gothic Medium Cond", 8F);
            rowsCellStyle.SelectionBackColor = Color.DarkBlue;
            dataGridViewTradeBook.RowsDefaultCellStyle = rowsCellStyle;
            dataGridViewTradeBook.RowTemplate.Height = 17;
            dataGridViewTradeBook.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewTradeBook.ShowCellToolTips = false;
            dataGridViewTradeBook.Size = new Size(892, 178);
            dataGridViewTradeBook.TabIndex = 0;
            dataGridViewTradeBook.TabStop = false;
            dataGridViewTradeBook.CellPainting += dataGridViewTradeBook_CellPainting;
            dataGridViewTradeBook.RowStateChanged += dataGridViewTradeBook_RowStateChanged;
            dataGridViewTradeBook.KeyDown += dataGridViewTradeBook_KeyDown;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            tableLayoutPanel2.ColumnCount = 8;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 112F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 125F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 98F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(lblBuyQty, 0, 0);
            tableLayoutPanel2.Controls.Add(lblTotalBuyQtyvalue, 1, 0);
            tableLayoutPanel2.Controls.Add(lblitemsCount, 7, 0);
            tableLayoutPanel2.Controls.Add(lblItems, 6, 0);
            tableLayoutPanel2.Controls.Add(lblbuyATP, 4, 0);
            tableLayoutPanel2.Controls.Add(lblBuyATPValue, 5, 0);
            tableLayoutPanel2.Controls.Add(lblSellValue, 2, 1);
            tableLayoutPanel2.Controls.Add(lblSellATP, 4, 1);
            tableLayoutPanel2.Controls.Add(lblTotalSellATPValue, 5, 1);
            tableLayoutPanel2.Controls.Add(lblTotalSellValuevalue, 3, 1);
            tableLayoutPanel2.Controls.Add(lblbuyvalue, 2, 0);
            tableLayoutPanel2.Controls.Add(lblSellqty, 0, 1);
            tableLayoutPanel2.Controls.Add(lblTotalSellQtyValue, 1, 1);
            tableLayoutPanel2.Controls.Add(lblTotalBuyValValue, 3, 0);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(0, 231);
            tableLayoutPanel2.Margin = new Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 2;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.Size = new Size(894, 48);
            tableLayoutPanel2.TabIndex = 2;
            // 
            // lblBuyQty
            // 
            lblBuyQty.Anchor = AnchorStyles.Left;
            lblBuyQty.AutoSize = true;
            lblBuyQty.Font = new Font("Franklin Gothic Medium Cond", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblBuyQty.Location = new Point(4, 3);
            lblBuyQty.Margin = new Padding(3, 0, 0, 0);
            lblBuyQty.Name = "lblBuyQty";
            lblBuyQty.Size = new Size(74, 18);
            lblBuyQty.TabIndex = 0;
            lblBuyQty.Text = "Total Buy Qty";
            // 
            // lblTotalBuyQtyvalue
            // 
            lblTotalBuyQtyvalue.Anchor = AnchorStyles.Left;
            lblTotalBuyQtyvalue.AutoSize = true;
            lblTotalBuyQtyvalue.Font = new Font("Franklin Gothic Medium Cond", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblTotalBuyQtyvalue.Location = new Point(102, 3);
            lblTotalBuyQtyvalue.Margin = new Padding(0);
            lblTotalBuyQtyvalue.Name = "lblTotalBuyQtyvalue";
            lblTotalBuyQtyvalue.Size = new Size(0, 18);
            lblTotalBuyQtyvalue.TabIndex = 1;
            // 
            // lblitemsCount
            // 
            lblitemsCount.Anchor = AnchorStyles.Left;
            lblitemsCount.AutoSize = true;
            lblitemsCount.Font = new Font("Franklin Gothic Medium Cond", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblitemsCount.Location = new Point(743, 3);
            lblitemsCount.Margin = new Padding(0);
            lblitemsCount.Name = "lblitemsCount";
            lblitemsCount.Size = new Size(0, 18);
            lblitemsCount.TabIndex = 5;
            // 
            // lblItems
            // 
            lblItems.Anchor = AnchorStyles.Left;
            lblItems.AutoSize = true;
            lblItems.Font = new Font("Franklin Gothic Medium Cond", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblItems.ForeColor = Color.Red;
            lblItems.Location = new Point(647, 1);
            lblItems.Margin = new Padding(3, 0, 0, 0);
            lblItems.Name = "lblItems";
            lblItems.Size = new Size(95, 22);
            lblItems.TabIndex = 4;
            lblItems.Text = "* Items Count - ";
            // 
            // lblbuyATP
            // 
            lblbuyATP.Anchor = AnchorStyles.Left;
            lblbuyATP.AutoSize = true;
            lblbuyATP.Font = new Font("Franklin Gothic Medium Cond", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblbuyATP.Location = new Point(420, 3);
            lblbuyATP.Margin = new Padding(3, 0, 0, 0);
            lblbuyATP.Name = "lblbuyATP";
            lblbuyATP.Size = new Size(49, 18);
            lblbuyATP.TabIndex = 6;
            lblbuyATP.Text = "Buy ATP";
            // 
            // lblBuyATPValue
            // 
            lblBuyATPValue.Anchor = AnchorStyles.Left;
            lblBuyATPValue.AutoSize = true;
            lblBuyATPValue.Font = new Font("Franklin Gothic Medium Cond", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblBuyATPValue.Location = new Point(518, 3);
            lblBuyATPValue.Margin = new Padding(0);
            lblBuyATPValue.Name = "lblBuyATPValue";
            lblBuyATPValue.Size = new Size(0, 18);
            lblBuyATPValue.TabIndex = 7;
            // 
            // lblSellValue
            // 
            lblSellValue.Anchor = AnchorStyles.Left;
            lblSellValue.AutoSize = true;
            lblSellValue.Font = new Font("Franklin Gothic Medium Cond", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblSellValue.Location = new Point(218, 26);
            lblSellValue.Margin = new Padding(3, 0, 0, 0);
            lblSellValue.Name = "lblSellValue";
            lblSellValue.Size = new Size(84, 18);
            lblSellValue.TabIndex = 10;
            lblSellValue.Text = "Total Sell Value";
            // 
            // lblSellATP
            // 
            lblSellATP.Anchor = AnchorStyles.Left;
            lblSellATP.AutoSize = true;
            lblSellATP.Font = new Font("Franklin Gothic Medium Cond", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblSellATP.Location = new Point(420, 26);
            lblSellATP.Margin = new Padding(3, 0, 0, 0);
            lblSellATP.Name = "lblSellATP";
            lblSellATP.Size = new Size(49, 18);
            lblSellATP.TabIndex = 12;
            lblSellATP.Text = "Sell ATP";
            // 
            // lblTotalSellATPValue
            // 
            lblTotalSellATPValue.Anchor = AnchorStyles.Left;
            lblTotalSellATPValue.AutoSize = true;
            lblTotalSellATPValue.Font = new Font("Franklin Gothic Medium Cond", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblTotalSellATPValue.Location = new Point(518, 26);
            lblTotalSellATPValue.Margin = new Padding(0);
            lblTotalSellATPValue.Name = "lblTotalSellATPValue";
            lblTotalSellATPValue.Size = new Size(0, 18);
            lblTotalSellATPValue.TabIndex = 13;
            // 
            // lblTotalSellValuevalue
            // 
            lblTotalSellValuevalue.Anchor = AnchorStyles.Left;
            lblTotalSellValuevalue.AutoSize = true;
            lblTotalSellValuevalue.Font = new Font("Franklin Gothic Medium Cond", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblTotalSellValuevalue.Location = new Point(316, 26);
            lblTotalSellValuevalue.Margin = new Padding(0);
            lblTotalSellValuevalue.Name = "lblTotalSellValuevalue";
            lblTotalSellValuevalue.Size = new Size(0, 18);
            lblTotalSellValuevalue.TabIndex = 11;
            // 
            // lblbuyvalue
            // 
            lblbuyvalue.Anchor = AnchorStyles.Left;
            lblbuyvalue.AutoSize = true;
            lblbuyvalue.Font = new Font("Franklin Gothic Medium Cond", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblbuyvalue.Location = new Point(218, 3);
            lblbuyvalue.Margin = new Padding(3, 0, 0, 0);
            lblbuyvalue.Name = "lblbuyvalue";
            lblbuyvalue.Size = new Size(84, 18);
            lblbuyvalue.TabIndex = 2;
            lblbuyvalue.Text = "Total Buy Value";
            // 
            // lblSellqty
            // 
            lblSellqty.Anchor = AnchorStyles.Left;
            lblSellqty.AutoSize = true;
            lblSellqty.Font = new Font("Franklin Gothic Medium Cond", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblSellqty.Location = new Point(4, 26);
            lblSellqty.Margin = new Padding(3, 0, 0, 0);
            lblSellqty.Name = "lblSellqty";
            lblSellqty.Size = new Size(74, 18);
            lblSellqty.TabIndex = 8;
            lblSellqty.Text = "Total Sell Qty";
            // 
            // lblTotalSellQtyValue
            // 
            lblTotalSellQtyValue.Anchor = AnchorStyles.Left;
            lblTotalSellQtyValue.AutoSize = true;
            lblTotalSellQtyValue.Font = new Font("Franklin Gothic Medium Cond", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblTotalSellQtyValue.Location = new Point(102, 26);
            lblTotalSellQtyValue.Margin = new Padding(0);
            lblTotalSellQtyValue.Name = "lblTotalSellQtyValue";
            lblTotalSellQtyValue.Size = new Size(0, 18);
            lblTotalSellQtyValue.TabIndex = 9;
            // 
            // lblTotalBuyValValue
            // 
            lblTotalBuyValValue.Anchor = AnchorStyles.Left;
            lblTotalBuyValValue.AutoSize = true;
            lblTotalBuyValValue.Font = new Font("Franklin Gothic Medium Cond", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblTotalBuyValValue.Location = new Point(316, 3);
            lblTotalBuyValValue.Margin = new Padding(0);
            lblTotalBuyValValue.Name = "lblTotalBuyValValue";
            lblTotalBuyValValue.Size = new Size(0, 18);
            lblTotalBuyValValue.TabIndex = 3;
            // 
            // TradeBookUC
            // 
            AutoScaleDimensions = new SizeF(9F, 18F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            Controls.Add(tbllayoutpanelTradebook);
            Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Name = "TradeBookUC";
            Padding = new Padding(3);
            Size = new Size(900, 285);
            tbllayoutpanelTradebook.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewTradeBook).EndInit();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
