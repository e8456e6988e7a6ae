/*
 * Shows the orders that arrive through the orders bridge in two grids, with the table on the top
 * grid and the table on the bottom grid built from the same rows. OrderUpdateCallback takes the
 * "OrderHistory" table, and ProcessResponse drops spread order types and fills the token, expiry,
 * option type, instrument, exchange and segment columns. FilterData then builds the pending/modify
 * rows for the top grid and the cancelled/rejected rows for the bottom grid, and Calculatevalues
 * totals the quantities into the footer labels. Selection handlers keep the selected row, token
 * and order id in fields that the context menu, F6, Detail, Modify and Cancel read, and
 * LoginManager.LastTokenSelected is updated from the same token. Column layout and filter choices
 * are stored per user: the constructor restores them and OnHandleDestroyed saves them.
 */
namespace MeltaLor;

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AppLogs;
using Core;
using Core.Res;
using Core.Table;
using Images;
using Images = Images.Images;
using RestSharp;
using Symbols;
using UpstoxClient.Model;

public partial class OrderBookUC : UserControl, ISetParamsDataSet
{
    #region UC Instances and developer constants

    /// <summary>
    /// Static, so it is shared by every instance. SetControls puts the restored product here
    /// because the product combo may still be empty then; SetProductSupported selects it later,
    /// once the items exist.
    /// </summary>
    static string savedproduct = "";
    /// <summary>
    /// Static and filled only once: SetClientMapping returns early as soon as the map holds any
    /// entry.
    /// </summary>
    static readonly Dictionary<string, string> ClientNameMap = new Dictionary<string, string>();

    /// <summary>
    /// Full order table from the last callback, after ProcessResponse has removed spread orders and
    /// filled the derived columns. Every filter starts from this table.
    /// </summary>
    private DataTable _dtOrderbookTable;
    /// <summary>
    /// Rows matching the current filters before they are split between the two grids. The item
    /// count, the quantity totals, the Detail fallback lookup and the painting bounds check all
    /// read this table.
    /// </summary>
    private DataTable _viewOrderbookTable;

    /// <summary>
    /// Only these columns are right aligned, and only these can be sorted by a header click.
    /// Sorting parses their values with double.Parse, so they must hold numeric text.
    /// </summary>
    private readonly string[] _numericColumns =
    {
        "price",
        "quantity",
        "trigger_price",
        "disclosed_quantity",
        "average_price",
        "filled_quantity",
        "pending_quantity"
    };

    /// <summary>
    /// Last row selected in either grid. Cancel and Modify reassign it from the top grid before
    /// they use it.
    /// </summary>
    private DataGridViewRow _selRow;

    /// <summary>
    /// Segment lists indexed by the exchange id that Helper.GetExchangeId returns; used as the
    /// segment combo's data source.
    /// </summary>
    private readonly object[] _segment;
    /// <summary>
    /// Instrument lists indexed first by exchange id and then by segment index, feeding the
    /// instrument combo in cascade.
    /// </summary>
    private readonly object[][] _instrument;

    private int _selIndInst = -1;
    private string _selItemInst = "";
    /// <summary>
    /// Row index in whichever grid last selected a row. Detail reads it as an index into
    /// _viewOrderbookTable.
    /// </summary>
    private int _selectedRow = -1;
    /// <summary>
    /// Tracks which grid holds the selection. Selecting in the top grid stores its index here and
    /// sets the traded tracker to 0. Selecting in the bottom grid sets this to -1. Cancel and
    /// Modify refuse to run while it is negative.
    /// </summary>
    private int _selectedRowOrderBook = -1;
    private int _selectedRowOrderBookTraded = -1;
    private int _selIndSeg = -1;
    private string _selItemSeg = "";

    /// <summary>
    /// Builds the context menus of both grids; its SelRow is kept equal to the selected row so menu
    /// actions work on that order.
    /// </summary>
    private readonly TradeCMenu _tradeCMenu = new TradeCMenu();
    /// <summary>
    /// Text of the client combo, passed into every filter expression; ClearFilter empties it.
    /// </summary>
    private string _textClientCode = "";
    private int _selIndProduct = -1;
    private string _selItemProduct = "";
    private int _selIndOrdersts = -1;
    private string _selItemOrdersts = "";
    private int _selIndExg = -1;
    private string _selItemExg = "";
    /// <summary>
    /// Token parsed from the selected row's Token cell, or 0 when parsing fails. F6 passes it to
    /// the snap quote window, and it is copied to LoginManager.LastTokenSelected.
    /// </summary>
    private int _seletedtoken;

    /// <summary>
    /// Singleton bridge. It holds one OrderBookCallback, so the last assignment decides which book
    /// receives the orders.
    /// </summary>
    private readonly OrdersApiBridge ordersApiBridge;
    /// <summary>
    /// Column customisation window. While it exists and is not disposed, clicking the customise
    /// button does not open a second one.
    /// </summary>
    private Form _orderForm;
    /// <summary>
    /// One sort direction shared by both grids. A value below 1 means the next header click sorts
    /// ascending; any other value means descending.
    /// </summary>
    private int _sortOrder;
    private int _selIndExpiry = -1;
    private string _selItemExpiry = "";
    private int _selIndOptionType = -1;
    private string _selItemOptionType = "";

    /// <summary>
    /// Static, so one modify window is shared across instances. GetRowforModifyorCancel focuses it
    /// instead of opening another, and OrderUpdateCallback shows it again after each refresh.
    /// </summary>
    public static Form ModifyOrderfrm;

    #endregion UC Instances and developer constants

    #region Constructor and Dispose

    public OrderBookUC()
    {
        // Must run first, because every step below reads or fills the designer controls.
        InitializeComponent();

        LoginManager.IsTradingWindowOpen = true;
        Helper.IsOrderBookWindowOpen = true;
        // Fills the client combo before any filter reads _textClientCode.
        LoadClientInfo();
        ordersApiBridge = OrdersApiBridge.Instance;
        _viewOrderbookTable = new DataTable();
        _dtOrderbookTable = new DataTable();
        // The lookups must be loaded before LoadCombos: selecting the first exchange fires
        // cboExchange_SelectedIndexChanged, which indexes _segment.
        _segment = FilterComboLoad.GetSegment();
        _instrument = FilterComboLoad.GetInstrument();
        dataGridViewOrderBook.SetGridProperty();
        // Clears the selection of the shared Core.Table and resets the published token, so no row
        // appears selected until a grid selects one.
        Core.Table.Table.ClearSelection();
        LoginManager.LastTokenSelected = 0;
        datagridviewTraded.SetGridProperty();

        // Routes grid data errors to an empty handler, which stops the grid from showing its own
        // error dialog.
        dataGridViewOrderBook.DataError += dataGridView_DataError;

        cboClientID.Leave += cboClientID_Leave;

        // Each grid gets its own menu from MkOrderBookMenu; both read the row held in
        // _tradeCMenu.SelRow.
        dataGridViewOrderBook.ContextMenuStrip = _tradeCMenu.MkOrderBookMenu();
        // Both grids share these handlers: losing focus clears both selections, and GotFocus
        // reselects from the row trackers.
        dataGridViewOrderBook.LostFocus += dataGridViewOrderBook_lostfocus;
        datagridviewTraded.LostFocus += dataGridViewOrderBook_lostfocus;
        dataGridViewOrderBook.GotFocus += dataGridViewOrderBook_GotFocus;
        datagridviewTraded.GotFocus += dataGridViewOrderBook_GotFocus;
        datagridviewTraded.ContextMenuStrip = _tradeCMenu.MkOrderBookMenu();

        // Registered before any request is sent, so the first order book reply reaches this
        // control.
        ordersApiBridge.OrderBookCallback = OrderUpdateCallback;
        // The combos are filled before SetControls, because SetControls selects saved items by
        // value and those items must already be in the lists.
        LoadCombos();
        LoadXl();
        LoadCustomColumn();
        SetControls();
        // Theme id 1 is applied as 1; any other id is applied as 0.
        if (Themes.CurrentThemeId() == 1)
            ThemeChanged(1);
        else
            ThemeChanged(0);

        // These subscriptions are removed in OnHandleDestroyed; without that, the event manager
        // would keep calling into a destroyed control.
        EventManager.Add("ThemeChanged", ThemeChanged);
        EventManager.Add("CustCol", OnCustCol);
        EventManager.Add("AppKeyUp", OnAppKeyUp);
        EventManager.Add("UpdateOrderBook", UpdateOrderBook);
    }

    /// <summary>
    /// Reselects one row when a grid gains focus, using the two row trackers. btnApply,
    /// btnCancelAll and the cancel path also call it with nulls to restore the selection.
    /// </summary>
    private void dataGridViewOrderBook_GotFocus(object sender, EventArgs e)
    {
        try
        {
            Core.Table.Table.ClearSelection();

            // With both grids empty there is nothing to select, so the published token is reset to
            // 0.
            if (dataGridViewOrderBook.Rows.Count <= 0 && datagridviewTraded.Rows.Count <= 0)
            {
                Core.Table.Table.ClearSelection();
                LoginManager.LastTokenSelected = 0;
                return;
            }

            //autoselecting first row only if both grids were not focused, if any one was then doing nothing
            if (_selectedRowOrderBook == 0 && _selectedRowOrderBookTraded == 0)
            {
                dataGridViewOrderBook.ClearSelection();
                datagridviewTraded.ClearSelection();

                if (dataGridViewOrderBook.Rows.Count > 0)
                    dataGridViewOrderBook.Rows[0].Selected = true;
                else if (datagridviewTraded.Rows.Count > 0) datagridviewTraded.Rows[0].Selected = true;
            }


            // only one grid is to be focused, so if orderbookgrid is larger row index then giving focus to that one else giving focus to trdaedgrid one accordingly
            if (_selectedRowOrderBook > _selectedRowOrderBookTraded)
            {
                if (dataGridViewOrderBook.Rows.Count > 0)
                {
                    if (dataGridViewOrderBook.Rows.Count >= _selectedRowOrderBook)
                    {
                        dataGridViewOrderBook.Rows[_selectedRowOrderBook].Selected = true;
                        // A Token cell that does not parse leaves 0 in _seletedtoken, and that 0
                        // is then published.
                        _ = int.TryParse(
                            dataGridViewOrderBook.Rows[_selectedRowOrderBook].Cells["Token"].Value + "",
                            out _seletedtoken);
                        LoginManager.LastTokenSelected = _seletedtoken;
                        Core.Table.Table.ClearSelection();
                    }
                    else
                    {
                        dataGridViewOrderBook.Rows[0].Selected = true;
                    }
                }
            }
            else if (datagridviewTraded.Rows.Count > 0 && _selectedRowOrderBook < _selectedRowOrderBookTraded)
            {
                if (datagridviewTraded.Rows.Count >= _selectedRowOrderBookTraded)
                {
                    datagridviewTraded.Rows[_selectedRowOrderBookTraded].Selected = true;
                    _ = int.TryParse(
                        datagridviewTraded.Rows[_selectedRowOrderBookTraded].Cells["Token"].Value + "",
                        out _seletedtoken);
                    LoginManager.LastTokenSelected = _seletedtoken;
                    Core.Table.Table.ClearSelection();
                }
                else
                {
                    datagridviewTraded.Rows[0].Selected = true;
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure is logged, and the first available row is selected so that some row
            // stays selected.
            Logs.Write("Orderbookgotfocus issue:\t" + ex.ToString());
            if (dataGridViewOrderBook.Rows.Count > 0)
                dataGridViewOrderBook.Rows[0].Selected = true;
            else if (datagridviewTraded.Rows.Count > 0) datagridviewTraded.Rows[0].Selected = true;
        }
    }
    /// <summary>
    /// Runs for either grid. It empties both selections, so only the grid that next gains focus
    /// shows a selected row.
    /// </summary>
    private void dataGridViewOrderBook_lostfocus(object sender, EventArgs e)
    {
        if (dataGridViewOrderBook.Rows.Count > 0)
        {
            dataGridViewOrderBook.ClearSelection();
        }
        if(datagridviewTraded.Rows.Count > 0)
        {
            datagridviewTraded.ClearSelection();
        }
    }

    /// <summary>
    /// Only empties the symbol autocomplete list, so that Populatevalue's AddRange replaces the
    /// suggestions instead of adding to the old ones.
    /// </summary>
    private void CreateDataTable()
    {

        txtSymbol.AutoCompleteCustomSource.Clear();
    }

    /// <summary>
    /// The argument is ignored. Colours come from Themes and TableDefaults; the buy/sell text
    /// colour is applied per cell in the painting handlers.
    /// </summary>
    private void ThemeChanged(object obj)
    {
        dataGridViewOrderBook.BackgroundColor = Themes.Color1;
        dataGridViewOrderBook.RowsDefaultCellStyle.BackColor = TableDefaults.RowColor;
        dataGridViewOrderBook.AlternatingRowsDefaultCellStyle.BackColor = TableDefaults.AlternateRowColor;
        dataGridViewOrderBook.RowsDefaultCellStyle.ForeColor = Color.Black;
        dataGridViewOrderBook.AlternatingRowsDefaultCellStyle.ForeColor = TableDefaults.ItemsColor;
        dataGridViewOrderBook.ColumnHeadersDefaultCellStyle.BackColor = TableDefaults.HeaderBackColor;
        dataGridViewOrderBook.ColumnHeadersDefaultCellStyle.Font = TableDefaults.HeaderFont;
        dataGridViewOrderBook.ColumnHeadersDefaultCellStyle.ForeColor = TableDefaults.HeaderForeColor;
        dataGridViewOrderBook.RowsDefaultCellStyle.SelectionForeColor = Color.Black;
        datagridviewTraded.BackgroundColor = Themes.Color1;
        datagridviewTraded.RowsDefaultCellStyle.BackColor = TableDefaults.RowColor;
        datagridviewTraded.AlternatingRowsDefaultCellStyle.BackColor = TableDefaults.AlternateRowColor;
        datagridviewTraded.RowsDefaultCellStyle.ForeColor = Color.Black;
        datagridviewTraded.AlternatingRowsDefaultCellStyle.ForeColor = TableDefaults.ItemsColor;
        datagridviewTraded.ColumnHeadersDefaultCellStyle.BackColor = TableDefaults.HeaderBackColor;
        datagridviewTraded.ColumnHeadersDefaultCellStyle.Font = TableDefaults.HeaderFont;
        datagridviewTraded.ColumnHeadersDefaultCellStyle.ForeColor = TableDefaults.HeaderForeColor;
        datagridviewTraded.RowsDefaultCellStyle.SelectionForeColor = Color.Black;
    }

    private void LoadCombos()
    {
        LoadExchangeCombos();
        LoadOrderStatuscombo();

        cboOptionType.Items.AddRange(new object[]
        {
            "All",
            "Call",
            "Put"
        });

        // Selecting index 0 fires cboOptionType_SelectedIndexChanged, which caches "All" for the
        // filter.
        cboOptionType.SelectedIndex = 0;
    }

    /// <summary>
    /// Handler for the "UpdateOrderBook" event. A null payload is ignored; the cancel paths send
    /// "", which passes the check. The layout is saved first because the refresh rebuilds the
    /// columns and restores them from the stored layout.
    /// </summary>
    private void UpdateOrderBook(object obj)
    {
        if (obj == null) return;
        SaveGridProperties();
        refreshOrderBook();
        btnRefresh.Enabled = true;
    }

    /// <summary>
    /// The bridge has one order book callback for every book, the Order Book window's and
    /// Trader View's tab alike, so it is pointed at this book before the call: the orders come
    /// to the book that asked for them.
    /// </summary>
    public void refreshOrderBook()
    {
        ordersApiBridge.OrderBookCallback = OrderUpdateCallback;
        ordersApiBridge.GetOrderBook(TradeFactory.apiVersion);
    }
    private void LoadOrderStatuscombo()
    {
        cboOrderstatus.Items.Clear();
        // FilterData lowercases the selected text and compares it against its own status lists.
        // For example, "Open Pending" becomes "open pending", which is in the pending list;
        // "Complete" becomes "complete", which is in the closed list. "All" takes the split path.
        var item = new object[]
        {
            "All",
            "AMO",
            "Open",
            "Complete",
            "Rejected",
            "Open Pending",
            "Trigger Pending",
            "Validation Pending",
            "Modify Val Pend",
            "cancelled"
        };
        cboOrderstatus.Items.AddRange(item);
        cboOrderstatus.SelectedIndex = 0;
    }

    /// <summary>
    /// load exchange combos in base setting
    /// </summary>
    private void LoadExchangeCombos()
    {
        cboExchange.Items.Clear();
        // "All" stays at index 0; broker markets follow in broker index order, listed by market
        // name. The exchange handler maps the name back to an id through Helper.GetExchangeId.
        cboExchange.Items.Add("All");
        for (var i = 0; i < UC.GetBrokerMktCount(); i++)
            cboExchange.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));

        cboExchange.SelectedIndex = 0;
    }

    /// <summary>
    /// Fills the static map from every account, then reloads the client combo. The All call is used
    /// only to visit each value: its lambda always returns true.
    /// </summary>
    public void SetClientMapping(Dictionary<string, AccountMaster> accountMasters)
    {
        if (ClientNameMap.Count > 0)
            return;
        accountMasters.Values.All(am =>
        {
            ClientNameMap[am.AccountId] = am.AccountName;
            return true;
        });
        LoadClientInfo();
    }

    private string GetClientName(string clientId)
    {
        return LoginManager.UserName;
    }

    /// <summary>
    ///  loading client infor
    /// </summary>
    private void LoadClientInfo()
    {
        cboClientID.Items.Clear();
        // Only the logged-in user name is listed. A user type starting with "P" keeps the combo
        // enabled; any other type disables it, so the selection is fixed.
        var clients = new[] { LoginManager.UserName };
        if (LoginManager.UserTypeID.StartsWith("P"))
        {
            cboClientID.Items.AddRange(clients);
            cboClientID.SelectedIndex = 0;
        }
        else
        {
            cboClientID.Items.Add(clients[0]);
            // Setting the index fires cboClientId_SelectedIndexChanged, which copies the name into
            // _textClientCode.
            cboClientID.SelectedIndex = 0;
            cboClientID.Enabled = false;
        }
    }

    /// <summary>
    /// Puts an export button in pnlImage; clicking it runs OnCopyExcel.
    /// </summary>
    private void LoadXl()
    {
        var toolStrip = new ToolStrip();
        var dwn = new ToolStripButton(Images.Get("COPYTOEXCEL"))
        {
            ToolTipText = "Export To Excel"
        };
        dwn.Click += OnCopyExcel;
        toolStrip.Items.Add(dwn);
        toolStrip.BackColor = Color.Transparent;
        toolStrip.GripStyle = ToolStripGripStyle.Hidden;
        toolStrip.Cursor = Cursors.Hand;
        toolStrip.Renderer = new ToolStripOverride();
        pnlImage.Controls.Add(toolStrip);
    }

    private void OnCopyExcel(object sender, EventArgs e)
    {
        // Checks and exports only the top grid's data source; the bottom grid's rows are not
        // exported.
        if (dataGridViewOrderBook.RowCount <= 0)
        {
            ConfirmBox.Show("There is no record for exporting the Excel", ConfirmBox.Buttons.OK,
                ConfirmBox.Icons.Information);
            return;
        }

        // When no layout is stored, the defaults are applied and saved first, so the export gets a
        // column list.
        var stored = ClassColumnOrder.GetStoredData("OrderBook");
        if (stored == null)
        {
            SetDefaultSetings();
            stored = ClassColumnOrder.GetStoredData("OrderBook");
        }

        ExportToXLProcess.ExportToXl((DataTable)dataGridViewOrderBook.DataSource, "Order Book", stored);
    }

    private void LoadCustomColumn()
    {
        var toolStrip = new ToolStrip();
        var cust = new ToolStripButton(Images.Get("CUSTOMIZE"))
        {
            ToolTipText = "Customize Column"
        };
        cust.Click += OnCustomCol;
        toolStrip.Items.Add(cust);
        toolStrip.BackColor = Color.Transparent;
        toolStrip.GripStyle = ToolStripGripStyle.Hidden;
        toolStrip.Cursor = Cursors.Hand;
        toolStrip.Renderer = new ToolStripOverride();
        pnlCust.Controls.Add(toolStrip);
    }


    /// <summary>
    /// Opens the column customisation window for the top grid under the "OrderBook" key, unless one
    /// is still open.
    /// </summary>
    private void OnCustomCol(object sender, EventArgs e)
    {
        if (_orderForm != null && !_orderForm.IsDisposed)
            return;
        _orderForm = new FrmCustomizeColumn(dataGridViewOrderBook, "OrderBook")
        {
            Height = 260,
            Width = 500,
            Text = "Order Book Columns",
            StartPosition = FormStartPosition.CenterScreen
        };
        _orderForm.Show();
    }

    /// <summary>
    /// Receives order data from the bridge. Calls from another thread are re-sent to the UI thread
    /// through Invoke, which runs this same method there and then returns.
    /// </summary>
    public void OrderUpdateCallback(OmsDataSet dataSet)
    {
        try
        {
            if (InvokeRequired)
            {
                Invoke(new Action<OmsDataSet>(OrderUpdateCallback), dataSet);
                return;
            }
            // Only the "OrderHistory" table of the data set is used.
            _dtOrderbookTable = dataSet.Tables["OrderHistory"];
            Logs.Instance.Trace("Order Book -> callback received");
            // The data source is set first so the grid columns and layout exist; Populatevalue
            // then fills the rows through FilterData.
            SetGridDataSource(_dtOrderbookTable);
            Populatevalue();
            // An open modify window is shown again after the refresh; otherwise focus goes back
            // through the context menu helper. Any exception in this handler is discarded.
            if (ModifyOrderfrm != null && !ModifyOrderfrm.IsDisposed)
                ModifyOrderfrm.Show();
            else
                _tradeCMenu.setfocus();
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Copy followed by Clear gives an empty table with the same schema. Both grids create their
    /// columns from it, and the real rows arrive later through FilterData.
    /// </summary>
    private void SetGridDataSource(DataTable dtOrderHistoryTable)
    {
        var dt = dtOrderHistoryTable.Copy();
        dt.Clear();

        dataGridViewOrderBook.DataSource = dt;
        datagridviewTraded.DataSource = dt;
        // Each header takes the caption of its source column. For example, the column whose
        // DataPropertyName is "tradingsymbol" shows that column's Caption.
        foreach (DataGridViewColumn column in dataGridViewOrderBook.Columns)
            column.HeaderText = dtOrderHistoryTable.Columns[column.DataPropertyName].Caption;
        foreach (DataGridViewColumn column in datagridviewTraded.Columns)
            column.HeaderText = dtOrderHistoryTable.Columns[column.DataPropertyName].Caption;

        // The order matters. The fixed widths come first, then stored widths and visibility
        // replace them, and HideColumns last hides its fixed list even if the stored layout marked
        // those columns visible.
        ColumnDisplayWidth();
        SetStoredInfo();
        HideColumns();
    }
    /// <summary>
    /// Runs the focus change through Invoke, so it can be called from any thread; on the UI thread
    /// it runs synchronously.
    /// </summary>
    private void SetFocus()
    {
        Invoke(new MethodInvoker(() =>
        {
            dataGridViewOrderBook.Focus();
        }));
    }
    private void SetLables(int pendingbuyqty, int pendingsellqty, int buyqty, int sellqty)
    {
        lblBuypendingqtyvalue.Text = pendingbuyqty + "";
        lblSellpendingqtyvalue.Text = pendingsellqty + "";
        lblBuyqtyValue.Text = buyqty + "";
        lblsellqtyvalue.Text = sellqty + "";
        // The count is the rows in _viewOrderbookTable, which covers both grids, so it can exceed
        // the rows shown in either one.
        lblItems.Text = "* Items Count - " + (_viewOrderbookTable != null ? _viewOrderbookTable.Rows.Count + " " : "0 ");
    }

    private void SetDefaultSetings()
    {
        // Column names shown when no layout is stored; any column not listed is hidden.
        var itemsToShow = new[]
        {
            "exchange",
            "tradingsymbol",
            "product",
            "order_type",
            "validity",
            "transaction_type",
            "price",
            "quantity",
            "status_message",
            "status",
            "tag",
            "placed_by",
            "trigger_price",
            "disclosed_quantity",
            "average_price",
            "filled_quantity",
            "pending_quantity",
            "exchange_order_id",
            "order_id",
            "variety",
            "is_amo"
        };

        foreach (DataGridViewColumn column in dataGridViewOrderBook.Columns)
            column.Visible = itemsToShow.Contains(column.Name);
        foreach (DataGridViewColumn column in datagridviewTraded.Columns)
            column.Visible = itemsToShow.Contains(column.Name);

        // Saves the visible columns right away, so the next GetStoredData call returns a layout
        // instead of null.
        SaveGridProperties();
    }

    private void SetStoredInfo()
    {
        try
        {
            var gridItems = ClassColumnOrder.GetStoredData("OrderBook");
            var gridItemsTraded = ClassColumnOrder.GetStoredData("OrderBookTraded");
            // Both the "OrderBook" and "OrderBookTraded" layouts must be present. If either is
            // missing or empty, both grids fall back to the defaults.
            if (gridItems == null || gridItems.Count <= 0 || gridItemsTraded == null || gridItemsTraded.Count <= 0)
            {
                SetDefaultSetings();
                return;
            }

            // A stored column becomes visible with its saved display index and width; a column
            // absent from the store is hidden.
            foreach (DataGridViewColumn column in dataGridViewOrderBook.Columns)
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

            foreach (DataGridViewColumn column in datagridviewTraded.Columns)
                if (!gridItemsTraded.ContainsKey(column.Name))
                {
                    column.Visible = false;
                }
                else
                {
                    column.Visible = true;
                    column.DisplayIndex = gridItemsTraded[column.Name].DisplayIndex;
                    column.Width = gridItemsTraded[column.Name].ColumnWidth;
                }
        }
        catch (Exception)
        {
        }
    }

    private void SetStoredInfo(string v)
    {
        var gridItems = ClassColumnOrder.GetStoredData("OrderBook");
        var gridItemsTraded = ClassColumnOrder.GetStoredData("OrderBookTraded");
        // OnCustCol always passes a non-null value, so after a customisation the bottom grid takes
        // the top grid's "OrderBook" layout and both grids match.
        if (v != null)
            gridItemsTraded = gridItems;
        if (gridItems == null || gridItems.Count <= 0 || gridItemsTraded == null || gridItemsTraded.Count <= 0)
        {
            SetDefaultSetings();
            return;
        }

        foreach (DataGridViewColumn column in dataGridViewOrderBook.Columns)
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

        foreach (DataGridViewColumn column in datagridviewTraded.Columns)
            if (!gridItemsTraded.ContainsKey(column.Name))
            {
                column.Visible = false;
            }
            else
            {
                column.Visible = true;
                column.DisplayIndex = gridItemsTraded[column.Name].DisplayIndex;
                column.Width = gridItemsTraded[column.Name].ColumnWidth;
            }
    }

    /// <summary>
    /// Handler for the "CustCol" event. It only reacts to the two layout keys of this control.
    /// </summary>
    private void OnCustCol(object obj)
    {
        if (obj.ToString() == "OrderBook" || obj.ToString() == "OrderBookTraded")
            SetStoredInfo(obj.ToString());
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        return base.ProcessCmdKey(ref msg, keyData);
    }

    /// <summary>
    /// Clears the open-window flags, removes the event subscriptions, then saves the filter choices
    /// and the grid layout while the controls still exist.
    /// </summary>
    protected override void OnHandleDestroyed(EventArgs e)
    {
        LoginManager.IsTradingWindowOpen = false;
        Helper.IsOrderBookWindowOpen = false;
        base.OnHandleDestroyed(e);
        EventManager.Remove("CustCol", OnCustCol);
        EventManager.Remove("ThemeChanged", ThemeChanged);
        EventManager.Remove("AppKeyUp", OnAppKeyUp);
        EventManager.Remove("UpdateOrderBook", UpdateOrderBook);
        SaveControls();
        SaveGridProperties();
    }

    private void SaveControls()
    {
        // Six selected items are joined with commas in a fixed order: exchange, segment,
        // instrument, status, product, option type. The key includes the user name, so each user
        // keeps separate choices.
        if (cboExchange != null && cboSegment != null && cboInstrument != null && cboOrderstatus != null && cboProduct != null && cboOptionType != null)
            Store.Insert("Order Book:" + LoginManager.UserName,
                $"{cboExchange.SelectedItem}," +
                $"{cboSegment.SelectedItem}," +
                $"{cboInstrument.SelectedItem}," +
                $"{cboOrderstatus.SelectedItem}" + "," +
                $"{cboProduct.SelectedItem}" + ","
                + $"{cboOptionType.SelectedItem}");
    }

    private void SetControls()
    {
        var res = Store.Get("Order Book:" + LoginManager.UserName);
        if (string.IsNullOrEmpty(res)) return;
        // RemoveEmptyEntries drops empty parts. For example, "All,All,All,All,,All" has an empty
        // product, gives five parts, and nothing is restored.
        var values = res.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
        if (values.Length < 6) return;
        cboExchange.SelectedItem = values[0];
        cboSegment.SelectedItem = values[1];
        cboInstrument.SelectedItem = values[2];
        cboOrderstatus.SelectedItem = values[3];
        // The product combo may still be empty here, so the value is also kept for
        // SetProductSupported, and the cached filter value is set directly so the filter uses it
        // either way.
        savedproduct = values[4];
        cboProduct.SelectedItem = savedproduct;
        _selItemProduct = savedproduct;
        cboOptionType.SelectedItem = values[5];
    }

    /// <summary>
    /// Handler for the application-wide "AppKeyUp" event. KeyCode excludes modifier keys, so F7
    /// opens Detail with or without modifiers.
    /// </summary>
    private void OnAppKeyUp(object obj)
    {
        if (!(obj is KeyEventArgs arg))
            return;
        var key = arg.KeyCode;
        switch (key)
        {
            case Keys.F7:
                btnDetail.PerformClick();
                break;
        }

        // Modifiers must be exactly Alt: Alt+F1 cancels and Alt+F2 modifies, while Ctrl+Alt+F1
        // does nothing.
        if (arg.Modifiers != Keys.Alt)
            return;
        switch (arg.KeyCode)
        {
            case Keys.F1:
                btnCancel.PerformClick();
                break;
            case Keys.F2:
                btnModify.PerformClick();
                break;
        }
    }

    private void SaveGridProperties()
    {
        var gridItems = new Dictionary<string, GridProperties>();
        // Only visible columns are stored, so SetStoredInfo hides every column missing from the
        // store. The ContainsKey check skips duplicate names.
        foreach (var column in dataGridViewOrderBook.Columns.Cast<DataGridViewColumn>()
                     .Where(column => column.Visible)
                     .Where(column => !gridItems.ContainsKey(column.Name)))
            gridItems.Add(column.Name, new GridProperties(column.DisplayIndex, column.Width, column.Visible));
        // When no column is visible, for example before any data has created columns, nothing is
        // saved and the previous layout stays in the store.
        if (gridItems.Count > 0)
            ClassColumnOrder.SaveData(gridItems, "OrderBook");
        gridItems = new Dictionary<string, GridProperties>();

        foreach (var column in datagridviewTraded.Columns.Cast<DataGridViewColumn>()
                     .Where(column => column.Visible)
                     .Where(column => !gridItems.ContainsKey(column.Name)))
            gridItems.Add(column.Name, new GridProperties(column.DisplayIndex, column.Width, column.Visible));
        if (gridItems.Count > 0)
            ClassColumnOrder.SaveData(gridItems, "OrderBookTraded");
    }

    private void GridInvalidate()
    {
        if (dataGridViewOrderBook.InvokeRequired || datagridviewTraded.InvokeRequired)
        {
            dataGridViewOrderBook.Invalidate();
            datagridviewTraded.Invalidate();
        }
        else
        {
            dataGridViewOrderBook.Invalidate();
            datagridviewTraded.Invalidate();
        }
    }

    private void HideColumns()
    {
        try
        {
            var columns = new[]
            {
                "Token", "OptionType", "Instrument", "Segment", "instrument_token", "exchange_order_id",
                "order_timestamp",
                "order_request_id", "order_ref_id", "status_message_raw", "placed_by"
            };
            // The name indexer returns null for columns the data does not contain, so those names
            // are skipped instead of failing.
            foreach (var column in columns.Select(s => dataGridViewOrderBook.Columns[s])
                         .Where(column => column != null))
                column.Visible = false;
            foreach (var column in columns.Select(s => datagridviewTraded.Columns[s])
                         .Where(column => column != null))
                column.Visible = false;

            RightAlignColumns();
        }
        catch (Exception error)
        {
            Logs.Write(error);
        }
    }

    private void RightAlignColumns()
    {
        foreach (var s in _numericColumns)
        {
            var column = dataGridViewOrderBook.Columns[s];
            if (column != null)
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        }

        foreach (var s in _numericColumns)
        {
            var column = datagridviewTraded.Columns[s];
            if (column != null)
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        }
    }

    /// <summary>
    /// Rebuilds the derived data after each callback: symbol suggestions, the expiry list, the
    /// filtered grids, and the first selectable row.
    /// </summary>
    private void Populatevalue()
    {
        try
        {
            CreateDataTable();
            List<string> expdate;
            var strSearchList = ProcessResponse(out expdate);
            txtSymbol.AutoCompleteCustomSource.AddRange(strSearchList.ToArray());

            // The index is read before DataSource is set, because setting the source changes the
            // selection and fires the expiry handler.
            var index = _selIndExpiry;
            cboExpiryDate.DataSource = expdate;
            // The old index is kept only while it still fits. For example, index 2 against a new
            // list of "All" plus one date falls back to 0, which is "All".
            if (index > 0 && index < cboExpiryDate.Items.Count)
                cboExpiryDate.SelectedIndex = index;
            else cboExpiryDate.SelectedIndex = 0;

            _viewOrderbookTable = _dtOrderbookTable;
            FilterData();
            datagridviewTraded.ClearSelection();

            // The first top-grid row becomes the context menu row. If the top grid is empty, the
            // first bottom-grid row is selected instead.
            if (dataGridViewOrderBook.Rows.Count > 0)
            {
                _selRow = dataGridViewOrderBook.Rows[0];
                _tradeCMenu.SelRow = dataGridViewOrderBook.Rows[0];
                int.TryParse(dataGridViewOrderBook.Rows[0].Cells["Token"].Value + "", out var token);
            }
            else if (datagridviewTraded.Rows.Count > 0 && dataGridViewOrderBook.Rows.Count <= 0)
            {
                _selRow = datagridviewTraded.Rows[0];
                _tradeCMenu.SelRow = datagridviewTraded.Rows[0];
                int.TryParse(datagridviewTraded.Rows[0].Cells["Token"].Value + "", out var token);
                datagridviewTraded.Rows[0].Selected = true;
            }
        }
        catch (Exception ex)
        {
            Logs.Write(ex, "OrderBookmethod");
        }
    }

    /// <summary>
    /// Returns one symbol per processed row for autocomplete and fills expdate with "All" followed
    /// by each distinct expiry. It also replaces _dtOrderbookTable with a filtered copy and fills
    /// the derived columns of that copy.
    /// </summary>
    private List<string> ProcessResponse(out List<string> expdate)
    {
        var strSearchList = new List<string>();
        expdate = new List<string> { "All" };
        if (_dtOrderbookTable == null) return strSearchList;


        // Orders of type SP, 2L and 3L are removed. Field<string> expects order_type to be a
        // string column.
        var validOrders = _dtOrderbookTable.AsEnumerable()
            .Where(row => row.Field<string>("order_type") != "SP" &&
                row.Field<string>("order_type") != "2L" &&
                row.Field<string>("order_type") != "3L");//Remove Spread order

        // CopyToDataTable throws on an empty sequence, so an empty result clears the table
        // instead, which keeps its schema.
        if (validOrders.Any())
            _dtOrderbookTable = validOrders.CopyToDataTable();
        else
        {
            _dtOrderbookTable.Clear();
            return strSearchList;
        }

        for (int i = 0; i < _dtOrderbookTable.Rows.Count; i++)
        {
            try
            {
                var symbol = _dtOrderbookTable.Rows[i]["tradingsymbol"] + "";

                var token = Helper.GetTokenFromInstruemntToken(_dtOrderbookTable.Rows[i]["instrument_token"].ToString());
                string exchange = _dtOrderbookTable.Rows[i]["exchange"].ToString().ToLower();

                // Rows on the bcd_fo exchange are skipped whole: their derived columns stay unset
                // and their symbol is not suggested.
                if (exchange == "bcd_fo") continue;
                _dtOrderbookTable.Rows[i]["Token"] = token;

                var seg = Symbols.Series(token);
                //this is to get expiry date
                var vals = GetValues.PopulateFOvalues(token, true);
                // PopulateFOvalues returns option type at index 0, expiry at index 1 and
                // instrument at index 2, which these assignments rely on.
                _dtOrderbookTable.Rows[i]["ExpiryDate"] = vals[1];
                // The price text is reparsed and reformatted with the token's own price format. A
                // price that does not parse throws, and the catch logs the row and moves on,
                // leaving the rest of that row unset.
                _dtOrderbookTable.Rows[i]["price"] = double.Parse(_dtOrderbookTable.Rows[i]["price"] + "").ToString(Symbols.PriceFormatString(token));
                _dtOrderbookTable.Rows[i]["OptionType"] = vals[0];
                _dtOrderbookTable.Rows[i]["Instrument"] = vals[2];

                Symbols.MarketName(token);
                _dtOrderbookTable.Rows[i]["Exchange"] = Symbols.MarketName(token);
                _dtOrderbookTable.Rows[i]["Segment"] = Symbols.GetSegmentName(token);
                strSearchList.Add(symbol);
                // An expiry is offered only for series names starting with "XX", and each date is
                // added once.
                if (!seg.StartsWith("XX")) continue;
                if (expdate.Contains(vals[1])) continue;
                expdate.Add(vals[1]);
            }
            catch (Exception ex)
            {
                Logs.Error(ex);
            }
        }

        return strSearchList;
    }

    private void txtSymbol_TextChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Enables the filters that fit the chosen instrument: EQUITY disables both option type and
    /// expiry; the listed future types keep expiry but disable option type; every other instrument
    /// enables both.
    /// </summary>
    private void cboInstrument_SelectedIndexChanged(object sender, EventArgs e)
    {
        _selIndInst = cboInstrument.SelectedIndex;

        if (_selIndInst >= 0)
        {
            _selItemInst = cboInstrument.SelectedItem.ToString();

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

    private void cboExpiryDate_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Each handler of this kind caches the selected text for FilterData; a selection index of
        // -1 caches "".
        _selIndExpiry = cboExpiryDate.SelectedIndex;
        _selItemExpiry = _selIndExpiry < 0 ? "" : cboExpiryDate.SelectedItem.ToString();
    }

    private void cboOptionType_SelectedIndexChanged(object sender, EventArgs e)
    {
        _selIndOptionType = cboOptionType.SelectedIndex;
        _selItemOptionType = _selIndOptionType < 0 ? "" : cboOptionType.SelectedItem.ToString();
    }

    private void cboOrderstatus_SelectedIndexChanged(object sender, EventArgs e)
    {
        _selIndOrdersts = cboOrderstatus.SelectedIndex;
        _selItemOrdersts = _selIndOrdersts < 0 ? "" : cboOrderstatus.SelectedItem.ToString();
    }

    private void cboProduct_SelectedIndexChanged(object sender, EventArgs e)
    {
        _selIndProduct = cboProduct.SelectedIndex;
        _selItemProduct = _selIndProduct < 0 ? "" : cboProduct.SelectedItem.ToString();
    }

    private void cboSegment_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (cboSegment.SelectedIndex < 0)
            return;
        // Picks the instrument list by exchange id and segment index. Setting the data source
        // fires the instrument handler, which updates the option and expiry combos.
        cboInstrument.DataSource = _instrument[_selIndExg][cboSegment.SelectedIndex];

        _selIndSeg = cboSegment.SelectedIndex;
        _selItemSeg = _selIndSeg < 0 ? "" : cboSegment.SelectedItem.ToString();
    }

    /// <summary>
    /// Start of the cascade: the exchange name is mapped to an id, the segment list is set, and
    /// selecting segment 0 fires the segment handler, which then loads the instruments.
    /// </summary>
    private void cboExchange_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (cboExchange.SelectedIndex < 0)
            return;

        _selItemExg = cboExchange.SelectedItem.ToString();
        _selIndExg = Helper.GetExchangeId(_selItemExg);
        cboSegment.DataSource = _segment[_selIndExg];
        cboSegment.SelectedIndex = 0;
    }

    private void cboClientId_SelectedIndexChanged(object sender, EventArgs e)
    {
        _textClientCode = cboClientID.Text;
    }

    private void cboClientID_Leave(object sender, EventArgs e)
    {
    }

    private void datagridviewTraded_KeyDown(object sender, KeyEventArgs e)
    {
        switch (e.KeyData)
        {
            // F3 resets the filter combos and cached values but does not call FilterData, so the
            // rows shown stay the same until Apply is used.
            case Keys.F3:
                ClearFilter(false);
                break;
            case Keys.F6:
                // F6 opens a snap quote window for the selected token, but only when the "MBP"
                // feature is accepted.
                if (!FeatureMaster.Accepted("MBP"))
                    break;
                Core.WorkSpace.Manager.Create("FrmCTXSnapQuote", _seletedtoken,
                    WindowsBound.Get("FrmCTXSnapQuote"));
                break;
        }
    }

    private void dataGridViewOrderBook_KeyDown(object sender, KeyEventArgs e)
    {
        switch (e.KeyData)
        {
            case Keys.F3:
                ClearFilter(false);
                break;
            case Keys.F6:
                if (!FeatureMaster.Accepted("MBP")) break;
                Core.WorkSpace.Manager.Create("FrmCTXSnapQuote", _seletedtoken,
                    WindowsBound.Get("FrmCTXSnapQuote"));
                break;
        }
    }
    /// <summary>
    /// The bottom-grid version of the selection handler. It sets the top tracker to -1, so GotFocus
    /// later reselects in this grid and Cancel and Modify refuse to act.
    /// </summary>
    private void datagridviewTraded_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
    {
        if ((e.StateChanged & DataGridViewElementStates.Selected) == 0 || !e.Row.Selected ||
            datagridviewTraded.Rows.Count <= e.Row.Index)
            return;
        if (datagridviewTraded.DataSource == null)
            return;

        // When this grid holds focus, the top grid's selection is dropped, so only one row appears
        // selected.
        if (datagridviewTraded.Focused && datagridviewTraded.Rows.Count > 0)
        {
            dataGridViewOrderBook.ClearSelection();
        }
        // While the top grid has focus and rows, selection events from this grid are ignored, so
        // the top grid keeps the tracked row.
        if (dataGridViewOrderBook.Focused && dataGridViewOrderBook.Rows.Count > 0)
        { return; }
        else
        {
            if (dataGridViewOrderBook.Rows.Count <= 0)
                datagridviewTraded.Rows[e.Row.Index].Selected = true;
        }
        Core.Table.Table.ClearSelection();

        _selectedRowOrderBookTraded = e.Row.Index;
        _selectedRowOrderBook = -1;

        _selectedRow = e.Row.Index;
        _selRow = e.Row;
        _tradeCMenu.SelRow = datagridviewTraded.Rows[_selectedRow];
        // The order id is kept for Detail. Fetching it uses ToString, so the selected row must
        // have a non-null order_id.
        orderId = datagridviewTraded.Rows[_selectedRow].Cells["order_id"].Value.ToString();
        int.TryParse(datagridviewTraded.Rows[_selectedRow].Cells["Token"].Value + "",
            out _seletedtoken);
        LoginManager.LastTokenSelected = _seletedtoken;
        if (dataGridViewOrderBook.Focused && dataGridViewOrderBook.Rows.Count > 0)
        {
            _selectedRowOrderBook = 0;
            _selectedRow = e.Row.Index;
            _selRow = e.Row;
            _tradeCMenu.SelRow = datagridviewTraded.Rows[_selectedRow];
            orderId = datagridviewTraded.Rows[_selectedRow].Cells["order_id"].Value.ToString();
            int.TryParse(datagridviewTraded.Rows[_selectedRow].Cells["Token"].Value + "",
                out _seletedtoken);
            LoginManager.LastTokenSelected = _seletedtoken;
        }
    }

    string orderId = "";
    private void dataGridViewOrderBook_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
    {
        // This reacts only when a row becomes selected, and only for rows still inside the grid.
        // Mono's grid names every state the row holds in StateChanged, so the Selected flag is
        // tested rather than the whole value.
        if ((e.StateChanged & DataGridViewElementStates.Selected) == 0 || !e.Row.Selected ||
            dataGridViewOrderBook.Rows.Count <= e.Row.Index)
            return;
        if (dataGridViewOrderBook.DataSource == null)
            return;

        // Selecting here clears the bottom grid, so only one row appears selected across both
        // grids.
        if (datagridviewTraded.Rows.Count > 0)
        {
            datagridviewTraded.ClearSelection();
        }
        Core.Table.Table.ClearSelection();

        _selectedRowOrderBook = e.Row.Index;
        // Setting the traded tracker to 0 makes GotFocus compare the top index against 0. Top row
        // 0 therefore takes the autoselect branch, and any higher index is reselected directly.
        _selectedRowOrderBookTraded = 0;

        _selectedRow = e.Row.Index;
        _selRow = e.Row;
        _tradeCMenu.SelRow = dataGridViewOrderBook.Rows[_selectedRow];
        orderId = dataGridViewOrderBook.Rows[_selectedRow].Cells["order_id"].Value.ToString();
        int.TryParse(dataGridViewOrderBook.Rows[_selectedRow].Cells["Token"].Value + "",
            out _seletedtoken);
        LoginManager.LastTokenSelected = _seletedtoken;
    }

    /// <summary>
    /// Colours every cell of a row by side: transaction types starting with "B" paint blue shades
    /// and every other type paints red shades. Theme 0 uses the lighter pair.
    /// </summary>
    private void datagridviewTraded_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
    {
        // Rows are looked up by index in the grid's own data source. The extra check against
        // _viewOrderbookTable also skips rows at or beyond that table's count.
        if (e.RowIndex < 0 || _viewOrderbookTable.Rows.Count <= e.RowIndex) return;
        var dt = (DataTable)datagridviewTraded.DataSource;
        if (dt == null || dt.Rows.Count <= 0) return;
        var row = dt.Rows[e.RowIndex];
        if (Themes.CurrentThemeId() == 0)
        {
            var color = row["transaction_type"].ToString().StartsWith("B")
                ? Color.CornflowerBlue
                : Color.LightCoral;
            e.CellStyle.ForeColor = color;
        }
        else
        {
            var color = row["transaction_type"].ToString().StartsWith("B")
                ? Color.Blue
                : Color.Red;
            e.CellStyle.ForeColor = color;
        }
    }

    private void dataGridViewOrderBook_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
    {
        if (e.RowIndex < 0 || _viewOrderbookTable.Rows.Count <= e.RowIndex) return;
        var dt = (DataTable)dataGridViewOrderBook.DataSource;
        if (dt == null || dt.Rows.Count <= 0) return;
        var row = dt.Rows[e.RowIndex];
        if (Themes.CurrentThemeId() == 0)
        {
            var color = row["transaction_type"].ToString().StartsWith("B")
                ? Color.CornflowerBlue
                : Color.LightCoral;
            e.CellStyle.ForeColor = color;
        }
        else
        {
            var color = row["transaction_type"].ToString().StartsWith("B")
                ? Color.Blue
                : Color.Red;
            e.CellStyle.ForeColor = color;
        }
    }

    /// <summary>
    /// Sorts only numeric columns by replacing the data source with a sorted copy. The shared
    /// _sortOrder flips each time, so a click in either grid reverses the next one. For example, a
    /// first click on price sorts ascending, and the next numeric click, in either grid, sorts
    /// descending.
    /// </summary>
    private void datagridviewTraded_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        var dt = (DataTable)datagridviewTraded.DataSource;

        if (dt == null || dt.Rows.Count <= 0) return;

        var columnName = datagridviewTraded.Columns[e.ColumnIndex].Name;
        if (!_numericColumns.Contains(columnName))
            return;
        if (_sortOrder < 1)
        {
            // The values are read as strings and parsed, so a blank or non-numeric cell in that
            // column throws here.
            dt = dt.AsEnumerable().OrderBy(r => double.Parse(r.Field<string>(columnName))).CopyToDataTable();
            _sortOrder = 1;
        }
        else
        {
            dt = dt.AsEnumerable().OrderByDescending(r => double.Parse(r.Field<string>(columnName))).CopyToDataTable();
            _sortOrder = 0;
        }

        // Replacing the data source resets horizontal scrolling, so the offset is saved first and
        // restored afterwards.
        var dg = datagridviewTraded.HorizontalScrollingOffset;
        datagridviewTraded.DataSource = dt;
        datagridviewTraded.HorizontalScrollingOffset = dg;
    }

    private void dataGridViewOrderBook_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        var dt = (DataTable)dataGridViewOrderBook.DataSource;

        if (dt == null || dt.Rows.Count <= 0) return;

        var columnName = dataGridViewOrderBook.Columns[e.ColumnIndex].Name;
        if (!_numericColumns.Contains(columnName))
            return;
        if (_sortOrder < 1)
        {
            dt = dt.AsEnumerable().OrderBy(r => double.Parse(r.Field<string>(columnName))).CopyToDataTable();
            _sortOrder = 1;
        }
        else
        {
            dt = dt.AsEnumerable().OrderByDescending(r => double.Parse(r.Field<string>(columnName))).CopyToDataTable();
            _sortOrder = 0;
        }

        var dg = dataGridViewOrderBook.HorizontalScrollingOffset;
        dataGridViewOrderBook.DataSource = dt;
        dataGridViewOrderBook.HorizontalScrollingOffset = dg;
    }

    private void dataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
    }

    /// <summary>
    /// Fills the product combo only while it is empty, leaving out CO and BO. Then it selects the
    /// product restored by SetControls, or "All" when none was restored.
    /// </summary>
    public void SetProductSupported(List<string> productSupported)
    {
        if (cboProduct.Items.Count == 0)
        {
            cboProduct.Items.Clear();
            cboProduct.Items.Add("All");
            foreach (var item in productSupported)
                if (item != "CO" && item != "BO")
                    cboProduct.Items.Add(item);
        }

        if (string.IsNullOrEmpty(savedproduct))
            cboProduct.SelectedIndex = 0;
        else
            cboProduct.SelectedItem = savedproduct;
    }

    private void btnRefresh_Click(object sender, EventArgs e)
    {
        // The button stays disabled while the request is made. The layout is saved first so the
        // rebuilt columns keep it.
        btnRefresh.Enabled = false;
        SaveGridProperties();
        refreshOrderBook();
        btnRefresh.Enabled = true;
		SetFocus();
    }

    /// <summary>
    /// Reapplies the filters, reselects the tracked row through the GotFocus logic, and then
    /// focuses whichever grid has rows.
    /// </summary>
    private void btnApply_Click(object sender, EventArgs e)
    {
        FilterData();
        dataGridViewOrderBook_GotFocus(null, null);


        if (dataGridViewOrderBook.Rows.Count > 0)
            dataGridViewOrderBook.Focus();
        else if (datagridviewTraded.Rows.Count > 0)
            datagridviewTraded.Focus();
    }

    private void btnClear_Click(object sender, EventArgs e)
    {
        // Resets every filter to "All" and reapplies them to the full table, so every order from
        // the last callback is shown again.
        ClearFilter(true);
        _viewOrderbookTable = _dtOrderbookTable;
        FilterData();
        GridInvalidate();
    }

    private void btnDetail_Click(object sender, EventArgs e)
    {
        if (_selectedRow < 0 || _selRow == null)
        {
            OmsConfirmBox.Show("Please select the scrip to be perform detail operation", OmsConfirmBox.Buttons.OK,
                OmsConfirmBox.Icons.Exclamation);
            return;
        }

        // _selectedRow indexes _viewOrderbookTable, the unsplit filtered rows, so the fallback row
        // can differ from the one shown in the grid.
        if (_viewOrderbookTable.Rows.Count <= _selectedRow)
            return;
        var row = _viewOrderbookTable.Rows[_selectedRow];
        // The order id captured at selection time is preferred; order_ref_id from the view table
        // is used only when that id is empty.
        if (string.IsNullOrEmpty(orderId))
        {
            orderId = row["order_ref_id"].ToString();
        }
        TradeFactory.ShowOrderDetails(orderId);
    }

    /// <summary>
    /// Offers to cancel every top-grid order whose status starts with O, M, T or A, or is empty,
    /// the same rule GetRowforModifyorCancel uses for a single order. Bottom-grid rows are never
    /// sent.
    /// </summary>
    private void btnCancelAll_Click(object sender, EventArgs e)
    {
        if (_dtOrderbookTable == null || _dtOrderbookTable.Rows.Count < 0)
            return;
        if (MessageBox.Show("Do you want to Cancel all orders", Strings.Get("APPTITLE"), MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) != DialogResult.Yes)
        {
            dataGridViewOrderBook_GotFocus(null, null);
            return;
        }
        int cancelcount = 0;
        foreach (DataGridViewRow row in dataGridViewOrderBook.Rows)
        {
            CancelOrder canceldt = new CancelOrder();
            var status = row.Cells["status"].Value.ToString().ToUpper();
            if (status.StartsWith("O") || status.StartsWith("M") || status.StartsWith("T") || status.StartsWith("A") || String.IsNullOrEmpty(status))
            {
                // The result of SetCancelValue is not checked here; the counter only tracks how
                // many cancels were sent.
                canceldt.SetCancelValue(row);
                cancelcount++;
            }
        }
        OmsConfirmBox.Show(cancelcount > 0 ? "Cancel All Orders have been initiated" : "No Open Order to cancel", OmsConfirmBox.Buttons.OK,
                OmsConfirmBox.Icons.Information);
        // Raising "UpdateOrderBook" with "" triggers UpdateOrderBook, which saves the layout and
        // requests the book again.
        EventManager.Invoke("UpdateOrderBook", "");

    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
        // Both buttons act only on the top grid: a selection in the bottom grid leaves the tracker
        // at -1 and shows this message.
        if (_selectedRowOrderBook < 0 || _selRow == null)
        {
            OmsConfirmBox.Show("Only open order can be modified or cancelled.", OmsConfirmBox.Buttons.OK,
                OmsConfirmBox.Icons.Exclamation);
            return;
        }
        if (dataGridViewOrderBook == null || dataGridViewOrderBook.Rows.Count <= 0 || _selRow == null || _selectedRowOrderBook < 0)
            return;
        _selRow = dataGridViewOrderBook.Rows[_selectedRowOrderBook];
        var product = _selRow.Cells["product"].Value.ToString().ToUpper();
        // A bracket order (product BO) is refused with a message box and the method returns, so no
        // cancel request is sent.
        if (product == "BO")
        {
            if (MessageBox.Show(
                    product == "CO"
                        ? "You cannot cancel the cover order. Please select exit to cover orders"
                        : "You cannot cancel the bracket order. Please select exit to bracket orders",
                    Strings.Get("APPTITLE"), MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1) == DialogResult.OK)
                return;
        }

        GetRowforModifyorCancel(_selectedRowOrderBook, _selRow, ModifyOrderfrm, true);
    }

    private void btnModify_Click(object sender, EventArgs e)
    {
        if (_selectedRowOrderBook < 0 || _selRow == null)
        {
            OmsConfirmBox.Show("Only open order can be modified or cancelled.", OmsConfirmBox.Buttons.OK,
                OmsConfirmBox.Icons.Exclamation);
            return;
        }
        var dt = (DataTable)dataGridViewOrderBook.DataSource;
        if (dt == null || dt.Rows.Count <= 0 || _selRow == null || _selectedRowOrderBook < 0)
            return;
        _selRow = dataGridViewOrderBook.Rows[_selectedRowOrderBook];
        GetRowforModifyorCancel(_selectedRowOrderBook, _selRow, ModifyOrderfrm, false);
    }

    private void btnExit_Click(object sender, EventArgs e)
    {
    }

    #endregion control events

    #region private methods

    /// <summary>
    /// Builds the two grid tables from _dtOrderbookTable. GetValues.GetFiltervalue turns the cached
    /// selections into a DataView row filter expression. The "Pend/Mod" and "Can/Rejected" keys
    /// take the place of the chosen status to pick each grid's rows.
    /// </summary>
    private void FilterData()
    {
        var Symbol = txtSymbol.Text;
        var seg = GetValues.GetSegment(_selItemSeg);
        var filter = GetValues.GetFiltervalue(_selItemExg,
            seg,
            _selItemProduct,
            _selItemInst,
            _selItemOrdersts.ToLower(),
            Symbol, _selItemOptionType, _selItemExpiry, _textClientCode, "", "");
        // First pass: the full table is filtered with the chosen status to give the unsplit view
        // used for counts and totals.
        var dv = new DataView(_dtOrderbookTable, filter, "", DataViewRowState.CurrentRows);
        _viewOrderbookTable = dv.ToTable();

        #region

        // With "All", the top grid gets the view's pending/modify rows and the bottom grid gets
        // its cancelled/rejected rows.
        if (_selItemOrdersts.ToLower() == "all")
        {
            filter = GetValues.GetFiltervalue(_selItemExg,
                seg,
                _selItemProduct,
                _selItemInst,
                "Pend/Mod",
                Symbol, _selItemOptionType, _selItemExpiry, _textClientCode, "", "");
            var pendingView = new DataView(_viewOrderbookTable, filter, "", DataViewRowState.CurrentRows);
            dataGridViewOrderBook.DataSource = pendingView.ToTable();
            filter = GetValues.GetFiltervalue(_selItemExg,
                seg,
                _selItemProduct,
                _selItemInst,
                "Can/Rejected",
                Symbol, _selItemOptionType, _selItemExpiry, _textClientCode, "", "");
            var closedView = new DataView(_viewOrderbookTable, filter, "", DataViewRowState.CurrentRows);
            datagridviewTraded.DataSource = closedView.ToTable();
        }
        else
        {
            filter = GetValues.GetFiltervalue(_selItemExg,
                seg,
                _selItemProduct,
                _selItemInst,
                "Can/Rejected",
                Symbol, _selItemOptionType, _selItemExpiry, _textClientCode, "", "");
            var closedView = new DataView(_viewOrderbookTable, filter, "", DataViewRowState.CurrentRows);
            // For a closed status such as "complete", the bottom grid shows the closed rows with
            // that status. Any other status gives it an empty table with the same schema.
            if (_selItemOrdersts.ToLower() == "cancelled" ||
                _selItemOrdersts.ToLower() == "expired" ||
                _selItemOrdersts.ToLower() == "complete" ||
                _selItemOrdersts.ToLower() == "rejected" ||
                _selItemOrdersts.ToLower() == "traded"||
                _selItemOrdersts.ToLower() == "transit"||
                _selItemOrdersts.ToLower() == "triggered")
            {
                filter = GetValues.GetFiltervalue(_selItemExg,
                    seg,
                    _selItemProduct,
                    _selItemInst,
                    _selItemOrdersts.ToLower(),
                    Symbol, _selItemOptionType, _selItemExpiry, _textClientCode, "", "");
                var statusView = new DataView(closedView.ToTable(), filter, "", DataViewRowState.CurrentRows);

                datagridviewTraded.DataSource = statusView.ToTable();
            }
            else
            {
                var dt = closedView.ToTable();
                dt.Clear();
                datagridviewTraded.DataSource = dt;
            }

            filter = GetValues.GetFiltervalue(_selItemExg,
                seg,
                _selItemProduct,
                _selItemInst,
                "Pend/Mod",
                Symbol, _selItemOptionType, _selItemExpiry, _textClientCode, "", "");
            var pendingView = new DataView(_viewOrderbookTable, filter, "", DataViewRowState.CurrentRows);
            // For an open status such as "open" or "amo", the top grid shows the pending rows with
            // that status; otherwise it gets an empty table. For example, "complete" leaves the
            // top grid empty and fills only the bottom grid.
            if (_selItemOrdersts.ToLower() == "modified" ||
                _selItemOrdersts.ToLower() == "pending" ||
                _selItemOrdersts.ToLower() == "trigger pending" ||
                _selItemOrdersts.ToLower() == "validation pending" || _selItemOrdersts.ToLower() == "modify val pend" ||
                _selItemOrdersts.ToLower() == "amo" ||
                _selItemOrdersts.ToLower() == "open" ||
                _selItemOrdersts.ToLower() == "open pending")
            {
                filter = GetValues.GetFiltervalue(_selItemExg,
                    seg,
                    _selItemProduct,
                    _selItemInst,
                    _selItemOrdersts.ToLower(),
                    Symbol, _selItemOptionType, _selItemExpiry, _textClientCode, "", "");
                var statusView = new DataView(pendingView.ToTable(), filter, "", DataViewRowState.CurrentRows);

                dataGridViewOrderBook.DataSource = statusView.ToTable();
            }
            else
            {
                var dt = pendingView.ToTable();
                dt.Clear();
                dataGridViewOrderBook.DataSource = dt;
            }
        }

        #endregion
        _viewOrderbookTable = dv.ToTable();
        // Totals and the item count come from the unsplit view, not from the two grid tables.
        Calculatevalues();
        GridInvalidate();
    }
    /// <summary>
    /// Totals quantities per side. A status containing "open" or "amo" adds pending_quantity; a
    /// status containing "complete" adds filled_quantity. A side starting with "B" counts as buy,
    /// anything else as sell.
    /// </summary>
    private void Calculatevalues()
    {
        var pendingbuyqty = 0;
        var pendingsellqty = 0;
        var buyqty = 0;
        var sellqty = 0;

        if (_viewOrderbookTable.Rows.Count <= 0)
        {
            SetLables(pendingbuyqty, pendingsellqty, buyqty, sellqty);
            return;
        }

        for (var i = 0; i < _viewOrderbookTable.Rows.Count; i++)
        {
            var orderstatus = _viewOrderbookTable.Rows[i]["status"] + "";
            var status = _viewOrderbookTable.Rows[i]["status"] + "";

            // A quantity that does not parse counts as 0. For example, an open buy with 50 pending
            // and a complete sell with 25 filled give 50, 0, 0 and 25.
            int.TryParse(_viewOrderbookTable.Rows[i]["filled_quantity"] + "", out var filledqty);
            var buyorsell = _viewOrderbookTable.Rows[i]["transaction_type"] + "";
            int.TryParse(_viewOrderbookTable.Rows[i]["pending_quantity"] + "", out var pendingQty);

            if (orderstatus.ToLower().Contains("open") || status.ToLower().Contains("amo"))
            {
                if (buyorsell.StartsWith("B"))
                    pendingbuyqty += pendingQty;
                else
                    pendingsellqty += pendingQty;
            }
            else if (orderstatus.ToLower().Contains("complete"))
            {
                if (buyorsell.StartsWith("B"))
                    buyqty += filledqty;
                else
                    sellqty += filledqty;
            }
        }

        SetLables(pendingbuyqty, pendingsellqty, buyqty, sellqty);
    }

    public void GetRowforModifyorCancel(int selectedrow, DataGridViewRow selrow, Form modifyOrderfrm, bool isCancel)
    {
        var newscreen = UCPreference.GetOrderscreenPrefrence();
        // The row is always read again from the top grid at _selectedRowOrderBook, so the selrow
        // argument passed in is replaced.
        selrow = dataGridViewOrderBook.Rows[_selectedRowOrderBook];
        if (selectedrow >= 0 && selrow != null)
        {
            var status = selrow.Cells["status"].Value.ToString().ToUpper();
            var strcancelormodify = isCancel ? "cancel" : "modify";
            // Only statuses starting with O, M, T or A, or an empty status, can be cancelled or
            // modified; any other status gets an error message that names it.
            if (status.StartsWith("O") || status.StartsWith("M") || status.StartsWith("T") || status.StartsWith("A") || string.IsNullOrEmpty(status))
            {
                if (isCancel)
                {
                    if (MessageBox.Show("Do you want to Cancel the selected order", Strings.Get("APPTITLE"),
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        dataGridViewOrderBook_GotFocus(null, null);
                        return;
                    }

                    // The flag stays set from the cancel request through the refresh events and
                    // both pauses, and is cleared at the end.
                    Helper.IsManualActivity = true;
                    CancelOrder canceldt = new CancelOrder();
                    // The confirmation is shown only when SetCancelValue returns 1.
                    int cancelOrder = canceldt.SetCancelValue(selrow);
                    if (cancelOrder == 1)
                        OmsConfirmBox.Show("Order has Cancelled", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Information);
                    // The pauses run on the calling thread. The "UpdateOrderBook" and
                    // "UpdateHolding" events are raised between them.
                    Thread.Sleep(100);
                    EventManager.Invoke("UpdateOrderBook", "");
                    var holdingsList = OmsApi.HoldingSymbolList;
                    EventManager.Invoke("UpdateHolding", "");
                    Thread.Sleep(500);
                    Helper.IsManualActivity = false;
                    return;
                }

                // The order screen preference decides between FrmModifyOrder and
                // FrmNewModifyorder. In both cases an existing modify window that is not disposed
                // is focused instead of opening a second.
                if (!newscreen)
                {
                    if (ModifyOrderfrm != null && !ModifyOrderfrm.IsDisposed)
                    {
                        ModifyOrderfrm.Focus();
                        return;
                    }

                    ModifyOrderfrm = null;
                    ModifyOrderfrm = new FrmModifyOrder(_selRow, this)
                    {
                        Text = "Modify Order"
                    };
                    ModifyOrderfrm.Show();
                }
                else if (newscreen)
                {
                    if (ModifyOrderfrm != null && !ModifyOrderfrm.IsDisposed)
                    {
                        ModifyOrderfrm.Focus();
                        return;
                    }

                    ModifyOrderfrm = null;
                    ModifyOrderfrm = new FrmNewModifyorder(_selRow, this)
                    {
                        Text = "Modify Order"
                    };
                    ModifyOrderfrm.Show();
                }
            }
            else
            {
                OmsConfirmBox.Show("You are not allowed to " + strcancelormodify + " " + status + " orders",
                    OmsConfirmBox.Buttons.OK,
                    OmsConfirmBox.Icons.Error);
            }
        }
        else
        {
            OmsConfirmBox.Show("Please select the scrip to be modified", OmsConfirmBox.Buttons.OK,
                OmsConfirmBox.Icons.Exclamation);
        }
    }

    private void ClearFilter(bool isClear)
    {
        // Does nothing before the first data arrives. Otherwise it empties the cached filter
        // values, then resets the combos; their handlers cache the index-0 entries again.
        if (_dtOrderbookTable == null)
            return;
        _selItemExg = _selItemInst = _selItemOrdersts = _selItemSeg = _selItemOptionType = _selItemExpiry = _textClientCode = "";
        cboExchange.SelectedIndex = 0;
        SetOrderStatusCombo(isClear);
        cboSegment.SelectedIndex = 0;
        cboInstrument.SelectedIndex = 0;
        txtSymbol.Text = "";
        cboProduct.SelectedIndex = 0;
        cboExpiryDate.SelectedIndex = 0;
        cboOptionType.SelectedIndex = 0;
        SetFocus();
    }


    /// <summary>
    /// The argument is ignored: the status always returns to "All", both in the combo and in the
    /// cached filter value.
    /// </summary>
    private void SetOrderStatusCombo(bool isClear)
    {
        cboOrderstatus.SelectedIndex = 0;
        _selItemOrdersts = "All";
    }

    public void SetParams(OmsDataSet dataSet)
    {
    }

    #endregion
    /// <summary>
    /// Applies the fixed widths by position. The array has 36 entries, and j is not reset between
    /// grids. For example, with 30 top columns, the bottom grid's first column takes entry 30, and
    /// columns beyond the array keep their current width.
    /// </summary>
    private void ColumnDisplayWidth()
    {
        try
        {
            var arr = new int[] { 65,75,65, 90, 65, 65, 75, 65,120, 90,80,
                75, 65, 100,100, 75, 75, 75, 75,80, 120,100,140, 85, 85,90,70,70,75,65,75,65,70,75,60,95 };
            var j = 0;
            foreach (DataGridViewColumn column in dataGridViewOrderBook.Columns)
            {
                if (j < arr.Length)
                    column.Width = arr[j];
                j++;
            }
            // SetStoredInfo runs next and replaces these widths for every column in the stored
            // layout.
            foreach (DataGridViewColumn column in datagridviewTraded.Columns)
            {
                if (j < arr.Length)
                    column.Width = arr[j];
                j++;
            }
        }
        catch (Exception)
        {
        }
    }
}
