/*
 * Shows the signed-in account's holdings in a grid and lets the user sell some or all of them.
 * Holdings arrive through ViewHoldingsCallback, which PortfolioApiBridge calls after GetHoldings:
 * the table is re-sorted with the stored column and direction, bound to the grid, and the
 * collateral totals are recalculated. Live prices come in through the "UpdateSym" event and
 * rewrite price, value and P&L cells in place. The square-off buttons turn the checked rows and
 * the quantity and price options into SELL requests in the shared _squareOffOrderRequests list,
 * ask for confirmation, and place each request through OrdersApiBridge. Column order, width and
 * visibility are saved under the "ViewHolding" key and reapplied on the first load.
 */
namespace MeltaLor
{
    using AppLogs;
    using Controls;
    using Core;
    using Data;
    using Models;
    using Symbols;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using UpstoxClient.Model;    
    using Table = Core.Table;

    public partial class ViewHoldingUC : UserControl
    {
        #region Fields
        /// <summary>
        /// Grid row indexes whose Select checkbox is ticked, kept in click order by
        /// dataGridViewHolding_CellClick. They are indexes into the current grid rows, so they are
        /// cleared whenever the rows may be reordered or reloaded.
        /// </summary>
        private readonly List<int> _selectedRows = new List<int>();
        /// <summary>
        /// Static, so every instance of the control shares one list. Each square-off path clears it
        /// before GetOrderPlaceValues appends one request per row.
        /// </summary>
        private static List<PlaceOrderRequest> _squareOffOrderRequests = new List<PlaceOrderRequest>();        
        /// <summary>
        /// True until SetGridDataSource binds data for the first time. Only that first bind applies
        /// the stored column layout and the header captions.
        /// </summary>
        private bool _isfirstload = true;
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Instrument token, product, order type and price are set by the square-off loops just
        /// before GetOrderPlaceValues reads them. The caller must set _instrumentToken and _product
        /// for each row before calling it.
        /// </summary>
        private string _instrumentToken;
        private string _product = "";
        private string _orderType;
        private float _price;
        private int _selectedtoken;        
        /// <summary>
        /// 0 or 1, the ascending or descending state last used for a numeric sort. It is also
        /// handed to OmsApi.HoldingSorterId.
        /// </summary>
        private int _sortOrder = 0;
        private Form _detailForm;
        /// <summary>
        /// Index of the last selected grid row. It is -1 until dataGridViewHolding_RowStateChanged
        /// records a selection.
        /// </summary>
        private int _selectedRow = -1;
        private string _sortDirection = "ASC";
        private string _defaultSortCoumnName = "tradingsymbol";
        /// <summary>
        /// Columns that are sorted by their parsed double value instead of their text, and that
        /// RightAlignColumns right-aligns.
        /// </summary>
        private readonly string[] _numericColumns = new string[] {
        "NetQty",
        "cnc_used_quantity",
        "collateral_type",
        "haircut",
        "quantity",
        "last_price",
        "close_price",
        "day_change",
        "day_change_percentage",
        "average_price",
        "collateral_quantity",
        "collateral_update_quantity",
        "t1_quantity",
        "HaircutStockValue",
        "dNseLtp",
        "dBseLtp",
        "dActualStockValueNSE",
        "dActualStockValueBSE",
        "dNSEP&L",
        "dBSEP&L",
        "IFreeQty",
        "pnl",
        "NetQty",
        "currentvalue",
        "PNLPer"};
        /// <summary>
        /// Direction used by ReSort for text columns. The header click always sets it to the
        /// opposite of _sortDirection.
        /// </summary>
        private string _sortNonNumericdirection = "ASC";
        #endregion
        /// <summary>
        /// The holdings table currently bound to the grid. Every sort replaces it with a new sorted
        /// copy.
        /// </summary>
        DataTable _dtViewHolding;
        /// <summary>
        /// When true, GetOrderPlaceValues ignores the qty and price boxes and builds a MARKET
        /// order. The percent option still applies.
        /// </summary>
        private bool _isSquareoffAll;
        private readonly BindingSource bindingSource = new BindingSource();

        public ViewHoldingUC()
        {
            // The feature setting is read before the controls exist. It is compared
            // case-insensitively with "DISABLED" below to hide the square-off-all button.
            String square = FeatureMaster.EnableorDisableHoldingSquareoffall;
            this.InitializeComponent();
            this.cTableLayoutPanel2.FitCaptions(this.btnSquareOffAll, this.chkSqMktPrice);

            // These global flags tell other parts of the program that the holding window is open.
            // OnHandleDestroyed sets them back to false.
            LoginManager.IsTradingWindowOpen = true;
            Helper.IsHoldingWindowOpen = true;
            this.dataGridViewHolding.SetGridProperty();
            if (square.ToUpper() == "DISABLED")
            {
                this.btnSquareOffAll.Visible = false;
            }                  
            this.lblnote.Visible = true;
            Table.Table.ClearSelection();
            LoginManager.LastTokenSelected = 0;

            this.dataGridViewHolding.DataError += dataGridViewHolding_DataError;
            this.dataGridViewHolding.CellClick += this.dataGridViewHolding_CellClick;
            this.dataGridViewHolding.RowStateChanged += this.dataGridViewHolding_RowStateChanged;
            this.dataGridViewHolding.LostFocus += this.dataGridViewHolding_LostFocus;
            this.dataGridViewHolding.GotFocus += this.dataGridViewHolding_GotFocus;
            // The context menu acts on _cMenuSym.selectedToken, which the row selection handler
            // keeps current.
            this.dataGridViewHolding.ContextMenuStrip = this._cMenuSym.MkMenu(true);

            // ThemeChanged ignores its argument and always reads the current theme colours, so the
            // calls with null, 1 and 0 all apply the same palette.
            this.ThemeChanged(null);
            // Sets the callback before any request is made, so the response to a GetHoldings call
            // always reaches ViewHoldingsCallback.
            PortfolioApiBridge.Instance.HoldingsCallback = new Action<OmsDataSet>(this.ViewHoldingsCallback);
            this._selectedRows.Clear();            
            this.SetAccountIdDetails();
            this.LoadXl();
            this.LoadCustomColumn();
            this.SetAccountIdDetails();
            this.SetFocus();
            
            if (Table.Themes.CurrentThemeId() == 1)
            {
                this.ThemeChanged(1);
            }
            else
            {
                this.ThemeChanged(0);
            }            
            // Checking these raises their CheckedChanged handlers. With no rows selected, those
            // handlers disable the price and qty boxes. The two lines after this make that state
            // explicit.
            this.chkSqMktPrice.Checked = true;
            this.chkSqQty.Checked = true;
            
            this.txtPrice.Enabled = false;
            this.txtQty.Enabled = false;

            // Each subscription is removed again in OnHandleDestroyed with the same delegate.
            // After that, a closed control no longer receives these events.
            EventManager.Add("CustCol", this.OnCustCol);
            EventManager.Add("ThemeChanged", this.ThemeChanged);

            EventManager.Add("UpdateHolding", this.UpdateHolding);            
            EventManager.Add("UpdateSym", this.UpdateSym);
            this._defaultSortCoumnName = "tradingsymbol";            
        }

        /// <summary>
        /// Sorts numeric columns by parsed value and flips the direction on every click. For
        /// example, the first click changes _sortDirection from "ASC" to "DESC" and
        /// _sortNonNumericdirection to "ASC".
        /// </summary>
        private void dataGridViewHolding_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

            // Checked row indexes would point at different holdings after a reorder, so they are
            // dropped.
            this._selectedRows.Clear();
            if (this.dataGridViewHolding == null || this.dataGridViewHolding.Rows.Count <= 0) { return; }                      
            this._defaultSortCoumnName = this.dataGridViewHolding.Columns[e.ColumnIndex].Name;

            this._sortDirection = (this._sortDirection == "ASC") ? "DESC" : "ASC";
            this._sortNonNumericdirection = this._sortDirection == "ASC" ? "DESC" : "ASC";

            // Text columns are not reordered here. The stored name and _sortNonNumericdirection
            // are used by GirdSort, through ReSort, when the next callback arrives.
            if (!this._numericColumns.Contains(this._defaultSortCoumnName))
            {                
                return;
            }

            if (this._sortDirection == "ASC")
            {
                // A value that is null or does not parse sorts as 0. CopyToDataTable needs at
                // least one row, and the grid row check above ensures the table has rows.
                this._dtViewHolding = this._dtViewHolding.AsEnumerable().OrderBy(r =>
                {
                    var fieldValue = r.Field<object>(this._defaultSortCoumnName);
                    string fieldString = Convert.ToString(fieldValue); 
                    double result = 0;
                    if (double.TryParse(fieldString, out result))
                    {
                        return result;
                    }
                    return 0; 
                }).CopyToDataTable();


                // Hands OmsApi the _sortOrder value from before this click, then records 0 for
                // ascending.
                OmsApi.HoldingSorterId = this._sortOrder;
                OmsApi.holdingSorterColumn = this._defaultSortCoumnName;
                this._sortOrder = 0;
            }
            else
            {
                this._dtViewHolding = this._dtViewHolding.AsEnumerable().OrderByDescending(r =>
                {
                    var fieldValue = r.Field<object>(this._defaultSortCoumnName);
                    string fieldString = Convert.ToString(fieldValue);
                    double result = 0;
                    if (double.TryParse(fieldString, out result))
                    {
                        return result;
                    }
                    return 0;
                }).CopyToDataTable();

                OmsApi.HoldingSorterId = this._sortOrder;
                OmsApi.holdingSorterColumn = this._defaultSortCoumnName;
                this._sortOrder = 1;
            }
            // Rebinding through the shared BindingSource makes the grid show the new sorted copy
            // of the table.
            this.bindingSource.DataSource = this._dtViewHolding;
            this.dataGridViewHolding.DataSource = this.bindingSource;
            var sortValue = this.dataGridViewHolding.HorizontalScrollingOffset;
            this.dataGridViewHolding.HorizontalScrollingOffset = sortValue;
        }

        /// <summary>
        /// Handler for "UpdateSym". The payload must be a boxed Int32 symbol token. A null payload
        /// is ignored.
        /// </summary>
        private void UpdateSym(object obj)
        {
            if (obj == null)
                return;
            Int32 token = (Int32)obj;
            this.UpdateLtp(token);
        }

        /// <summary>
        /// Rewrites the live-price columns of every row whose Token equals the given token.
        /// Example: last price 110, NetQty 10 and average price 100 give currentvalue 1100, pnl 100
        /// and PNLPer 10. PNLPer stays 0 when qty is not positive or pnl is 0, which avoids
        /// dividing by a zero cost.
        /// </summary>
        private void UpdateLtp(int token)
        {
            try
            {
                if (this._dtViewHolding == null || this._dtViewHolding.Rows.Count <= 0) { return; }

                for (int i = 0; i < this._dtViewHolding.Rows.Count; i++)
                {
                    // int.Parse throws on a Token that is empty or not numeric. The catch below
                    // logs the error, and the remaining rows are skipped for this update.
                    int SymbolToken = int.Parse(this._dtViewHolding.Rows[i]["Token"].ToString());
                    if (SymbolToken > 0 && SymbolToken == token)
                    {
                        double lastTradedPrice = 0;
                        // A price value that does not parse leaves the value at 0, and all values
                        // are formatted with the symbol's own price format string.
                        double.TryParse(Data.Symbol.Value(SymbolToken, "SYMBOL_TPRICE"), out lastTradedPrice);
                        this._dtViewHolding.Rows[i]["last_price"] = lastTradedPrice.ToString(Symbols.PriceFormatString(SymbolToken));

                        double dayChange = 0;
                        double.TryParse(Data.Symbol.Value(SymbolToken, "SYMBOL_CHANGE"), out dayChange);
                        this._dtViewHolding.Rows[i]["day_change"] = dayChange.ToString(Symbols.PriceFormatString(SymbolToken));

                        double dayChangePcnt = 0;
                        double.TryParse(Data.Symbol.Value(SymbolToken, "SYMBOL_CHANGEPC"), out dayChangePcnt);
                        this._dtViewHolding.Rows[i]["day_change_percentage"] = dayChangePcnt.ToString(Symbols.PriceFormatString(SymbolToken));

                        int qty = int.Parse(this._dtViewHolding.Rows[i]["NetQty"].ToString());
                        double currentval = lastTradedPrice * qty;
                        this._dtViewHolding.Rows[i]["currentvalue"] = currentval.ToString(Symbols.PriceFormatString(SymbolToken));

                        double avgPrice = double.Parse(this._dtViewHolding.Rows[i]["average_price"].ToString());
                        double pnl = (lastTradedPrice - avgPrice) * qty;
                        double percenPnl = 0.00;
                        if (qty > 0 && pnl != 0) { percenPnl = (pnl / (avgPrice * qty)) * 100; }
                        this._dtViewHolding.Rows[i]["pnl"] = pnl.ToString(Symbols.PriceFormatString(SymbolToken));
                        this._dtViewHolding.Rows[i]["PNLPer"] = percenPnl.ToString(Symbols.PriceFormatString(SymbolToken));
                    }
                    // Every row is invalidated, not only the matched one, so the grid repaints
                    // values that were written into the bound table.
                    this.dataGridViewHolding.InvalidateRow(i);
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, nameof(UpdateLtp));
            }
        }       

        /// <summary>
        /// Focus must run on the UI thread, so the call is posted with BeginInvoke when this is
        /// called from another thread.
        /// </summary>
        private void SetFocus()
        {
            if (this.dataGridViewHolding.InvokeRequired)
            {
                this.dataGridViewHolding.BeginInvoke((MethodInvoker)delegate
                {
                    this.dataGridViewHolding.Focus();
                });
            }
            else
            {
                this.dataGridViewHolding.Focus();
            }
        }
        /// <summary>
        /// Re-selects the last selected row when the grid regains focus. With no rows, the
        /// selection in Table.Table is cleared instead.
        /// </summary>
        private void dataGridViewHolding_GotFocus(object sender, EventArgs e)
        {
            if (this.dataGridViewHolding.Rows.Count <= 0)
            {
                Table.Table.ClearSelection();
                return;
            }
            this.dataGridViewHolding.Rows[this._selectedRow].Selected = true;
        }
        private void dataGridViewHolding_LostFocus(object sender, EventArgs e)
        {
            if (this.dataGridViewHolding.Rows.Count <= 0)
            {
                return;
            }
            this.dataGridViewHolding.ClearSelection();
        }

        /// <summary>
        /// The account box holds a single entry, LoginManager.ClientEntityID, and is disabled so it
        /// cannot be changed.
        /// </summary>
        private void SetAccountIdDetails()
        {            
            this.cboAccountId.Items.Clear();
            this.cboAccountId.Items.Add(LoginManager.ClientEntityID);
            this.cboAccountId.SelectedIndex = 0;
            this.cboAccountId.Enabled = false;            
        }
       
        /// <summary>
        /// Runs on the UI thread: a call from another thread is re-run through Invoke, which waits
        /// for it to finish, and then returns.
        /// </summary>
        public void ViewHoldingsCallback(OmsDataSet dataSet)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<OmsDataSet>(this.ViewHoldingsCallback), new object[]
                {
                    dataSet
                });
                return;
            }
            this._dtViewHolding = dataSet.Tables["ViewHolding"];
            // The first load always sorts by trading symbol. Later loads keep the column chosen
            // from a header click.
            if (_isfirstload)
            {
                this._defaultSortCoumnName = "tradingsymbol";
            }
            // Sorting happens before binding, so the grid is only ever bound to the sorted copy.
            this.GirdSort();
            Logs.Instance.Trace("View holdings -> callback received");            
            this.SetGridDataSource(this._dtViewHolding);
            decimal actualStockValueTotal = 0;

            // Loop through each row in the grid
            for (int index = 0; index < dataGridViewHolding.Rows.Count; index++)
            {
                // Convert.ToDecimal turns a null cell into 0. For example, collateral_quantity 10
                // at last_price 200 adds 2000 to the total.
                decimal cellValue = Convert.ToDecimal(dataGridViewHolding.Rows[index].Cells["collateral_quantity"].Value) * Convert.ToDecimal(dataGridViewHolding.Rows[index].Cells["last_price"].Value);
                actualStockValueTotal += cellValue;
            }
            decimal haircutStockValueTotal = 0;

            for (int index = 0; index < dataGridViewHolding.Rows.Count; index++)
            {
                // The haircut is the percentage of the collateral's value that is not counted.
                haircutStockValueTotal += (Convert.ToDecimal(dataGridViewHolding.Rows[index].Cells["collateral_quantity"].Value) * Convert.ToDecimal(dataGridViewHolding.Rows[index].Cells["last_price"].Value)
                    * (100 - Convert.ToDecimal(dataGridViewHolding.Rows[index].Cells["haircut"].Value)) / 100);
                            
            }
            // Both totals are shown with "N2", which means group separators and two decimals.
            if (lblActualStockValueTotal.InvokeRequired)
            {
                lblActualStockValueTotal.BeginInvoke((MethodInvoker)delegate
                {
                    lblActualStockValueTotal.Text = actualStockValueTotal.ToString("N2");
                });
            }
            else
            {
                lblActualStockValueTotal.Text = actualStockValueTotal.ToString("N2");
            }
            if (lblHaircutStockValuetotal.InvokeRequired)
            {
                lblHaircutStockValuetotal.BeginInvoke((MethodInvoker)delegate
                {
                    lblHaircutStockValuetotal.Text = haircutStockValueTotal.ToString("N2");
                });
            }
            else
            {
                lblHaircutStockValuetotal.Text = haircutStockValueTotal.ToString("N2");
            }
            this.SetFocus();                       
        }

        /// <summary>
        /// Reverses what the constructor set up. The global flags are reset, the on-demand tokens
        /// subscribed for holdings are removed, and the four event subscriptions are dropped. The
        /// column layout is saved last.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            LoginManager.IsTradingWindowOpen = false;
            Helper.IsHoldingWindowOpen = false;
            Helper.IsHoldingMultipleSquareoff = false;
            Helper.IsManualActivity = false;
            
            List<int> tokenList = PortfolioApiBridge.Instance._onDemandHoldingssubsToken;
            if (tokenList.Count > 0)
                WL.BList.RemoveTradeFnOToken(tokenList);
            EventManager.Remove("CustCol", this.OnCustCol);
            EventManager.Remove("ThemeChanged", this.ThemeChanged);
            EventManager.Remove("UpdateHolding", this.UpdateHolding);            
            EventManager.Remove("UpdateSym", this.UpdateSym);
            this.SaveGridProperties();
        }

        /// <summary>
        /// Copies the current theme colours and header font from Table.TableDefaults and
        /// Table.Themes onto the grid. The argument is not used, so this also works as the
        /// "ThemeChanged" event handler.
        /// </summary>
        private void ThemeChanged(object obj)
        {
            this.dataGridViewHolding.BackgroundColor = Table.Themes.Color1;
            this.dataGridViewHolding.RowsDefaultCellStyle.BackColor = Table.TableDefaults.RowColor;
            this.dataGridViewHolding.AlternatingRowsDefaultCellStyle.BackColor = Table.TableDefaults.AlternateRowColor;
            this.dataGridViewHolding.RowsDefaultCellStyle.ForeColor = Table.TableDefaults.ItemsColor;
            this.dataGridViewHolding.AlternatingRowsDefaultCellStyle.ForeColor = Table.TableDefaults.ItemsColor;
            this.dataGridViewHolding.ColumnHeadersDefaultCellStyle.BackColor = Table.TableDefaults.HeaderBackColor;
            this.dataGridViewHolding.ColumnHeadersDefaultCellStyle.Font = Table.TableDefaults.HeaderFont;
            this.dataGridViewHolding.ColumnHeadersDefaultCellStyle.ForeColor = Table.TableDefaults.HeaderForeColor;
            this.dataGridViewHolding.RowsDefaultCellStyle.SelectionForeColor = Color.Black;
        }

        /// <summary>
        /// Handler for "CustCol". Only the "ViewHolding" payload reapplies the stored layout, so a
        /// change made for another grid is ignored.
        /// </summary>
        private void OnCustCol(object obj)
        {
            if (obj.ToString() == "ViewHolding")
            {
                this.SetStoredInfo();
            }
        }

        /// <summary>
        /// Binds _dtViewHolding through the shared BindingSource. The parameter is used only to
        /// read column captions.
        /// </summary>
        private void SetGridDataSource(DataTable dtHoldingTable)
        {
            this.bindingSource.DataSource = this._dtViewHolding;
            this.dataGridViewHolding.DataSource = this.bindingSource;
            // Tokens subscribed on demand for the holdings are passed to DataParseSnap so their
            // live prices keep arriving.
            List<int> tokenList = PortfolioApiBridge.Instance._onDemandHoldingssubsToken;
            if (tokenList.Count > 0)
                DataParseSnap.AddOnDemandFnOTokens(tokenList);

            // Layout and captions are applied once. After that, refreshes keep whatever the user
            // has changed since.
            if (this._isfirstload)
            {
                this.SetStoredInfo();
                this.HideColumns();
                foreach (DataGridViewColumn col in this.dataGridViewHolding.Columns)
                {
                    if (col.Name == "Sel")
                    {
                        continue;
                    }
                    // Each grid header takes the caption of the DataTable column it is bound to.
                    // The unbound Sel column is skipped because it has no matching DataTable
                    // column.
                    col.HeaderText = dtHoldingTable.Columns[col.DataPropertyName].Caption;
                }
            }
            this.dataGridViewHolding.Refresh();
            if (this.btnGetHolding.InvokeRequired)
            {
                this.btnGetHolding.BeginInvoke((MethodInvoker)delegate
                {
                    this.btnGetHolding.Enabled = true;
                });
            }
            else
            {
                this.btnGetHolding.Enabled = true;
            }

            // Re-enables both fetch buttons when data arrives. The refresh button's 10-second
            // timer can also re-enable it.
            this.btnRefresh.Enabled = true;
            this._isfirstload = false;            
        }

        /// <summary>
        /// Hides the internal columns in this list and then right-aligns the numeric columns.
        /// Looking up a column name that does not exist returns null, so that name is skipped.
        /// </summary>
        private void HideColumns()
        {
            try
            {
                string[] HideColumnNames = new string[]
                {
                    "StrExchange3",
                    "StrProduct",
                    "StrColType",
                    "StrTargetProduct",
                    "lCollateralQty",
                    "lCollUpdateQty",
                    "lHoldUpdateQty",
                    "lWithheldHoldQty",
                    "lWithheldColQty",
                    "dMaxCollValue",
                    "StrExch1",
                    "StrExch2",
                    "StrExch3",
                    "StrAccountId"
                };

                foreach (var columnName in HideColumnNames.Select(s => this.dataGridViewHolding.Columns[s])
                                 .Where(column => column != null))
                {
                    columnName.Visible = false;
                }

                this.RightAlignColumns();

            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }

        }
        private void RightAlignColumns()
        {
            foreach (var column in this._numericColumns)
            {
                var columnName = this.dataGridViewHolding.Columns[column];
                if (columnName != null)
                {
                    columnName.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }
        }
        /// <summary>
        /// Applies the saved display index, width and visibility to each grid column. A stored set
        /// that is missing or has one entry or fewer counts as no layout, and defaults are used.
        /// Sel is always shown, and a column missing from the stored set is hidden.
        /// </summary>
        private void SetStoredInfo()
        {
            try
            {
                var gridStoredProperties = ClassColumnOrder.GetStoredData("ViewHolding");
                if (gridStoredProperties == null || gridStoredProperties.Count <= 1)
                {
                    this.SetDefaultSetings();
                    return;
                }
                foreach (DataGridViewColumn col in this.dataGridViewHolding.Columns)
                {
                    if (col.Name == "Sel")
                    {
                        col.Visible = true;
                        continue;
                    }

                    if (!gridStoredProperties.ContainsKey(col.Name))
                    {
                        col.Visible = false;
                        continue;
                    }

                    col.Visible = true;
                    col.DisplayIndex = gridStoredProperties[col.Name].DisplayIndex;
                    col.Width = gridStoredProperties[col.Name].ColumnWidth;
                    
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Shows the eleven listed columns in their listed order and hides the rest after them from
        /// display index 11 on, then saves this as the stored layout. Every listed name must exist
        /// as a grid column, because setcolumnIdex looks each one up by name.
        /// </summary>
        private void SetDefaultSetings()
        {
            string[] columns = new string[] { "Sel", "exchange", "tradingsymbol", "NetQty", "average_price", "last_price", "currentvalue", "pnl","PNLPer","t1_quantity","cnc_used_quantity" };
            int[] colWidth = new int[] { 40, 60, 100, 80,60, 80, 80 ,80, 80, 80, 100};
            int displayindex = 11;
            this.setcolumnIdex(columns, colWidth);
            foreach (DataGridViewColumn col in this.dataGridViewHolding.Columns)
            {
                if (columns.Contains(col.Name))
                {
                    col.Visible = columns.Contains(col.Name);
                    continue;
                }

                col.Visible = false;
                col.DisplayIndex = displayindex;
                displayindex++;
            }
            this.SaveGridProperties();
        }
        /// <summary>
        /// Sel is skipped, so the other columns get display indexes from 1. Each width comes from
        /// the same position in colwidth: exchange gets index 1 and width 60, tradingsymbol gets 2
        /// and 100, and cnc_used_quantity gets 10 and 100. The width in slot 0 of colwidth is never
        /// read.
        /// </summary>
        private void setcolumnIdex(string[] columns, int[] colwidth)
        {
            int colindex = 1;
            foreach (string col in columns)
            {
                if (col.ToUpper() == "SEL")
                    continue;

                this.dataGridViewHolding.Columns[col].DisplayIndex = colindex;
                this.dataGridViewHolding.Columns[col].Width = colwidth[colindex];
                colindex++;
            }
        }
        /// <summary>
        /// Only visible columns are saved, and a repeated name is skipped so Dictionary.Add does
        /// not throw. When the layout is read back, SetStoredInfo hides any column that was not
        /// saved.
        /// </summary>
        private void SaveGridProperties()
        {
            var gridItems = new Dictionary<string, GridProperties>();

            foreach (var column in from DataGridViewColumn column in this.dataGridViewHolding.Columns where column.Visible where !gridItems.ContainsKey(column.Name) select column)
            {
                gridItems.Add(column.Name, new GridProperties(column.DisplayIndex, column.Width, column.Visible));
            }
            ClassColumnOrder.SaveData(gridItems, "ViewHolding");
        }

        /// <summary>
        /// Puts a single-button toolbar into pnlCustom that opens the column customizer.
        /// </summary>
        private void LoadCustomColumn()
        {
            var toolstrip = new ToolStrip();
            var btncust = new ToolStripButton(Images.Images.Get("CUSTOMIZE"))
            {
                ToolTipText = "Customize column"
            };

            btncust.Click += this.OnCustomCol;
            toolstrip.Items.Add(btncust);
            toolstrip.BackColor = Color.Transparent;
            toolstrip.GripStyle = ToolStripGripStyle.Hidden;
            toolstrip.Cursor = Cursors.Hand;
            toolstrip.Renderer = new ToolStripOverride();
            toolstrip.Padding = new Padding(0, 0, 0, 2);
            this.pnlCustom.Controls.Add(toolstrip);
        }

        /// <summary>
        /// Only one customizer window is allowed at a time. A second click does nothing while the
        /// first window is still open.
        /// </summary>
        private void OnCustomCol(object sender, EventArgs e)
        {
            if (this._detailForm != null && !this._detailForm.IsDisposed)
            {
                return;
            }
            this._detailForm = new FrmCustomizeColumn(this.dataGridViewHolding, "ViewHolding")
            {
                Height = 260,
                Width = 390,
                Text = @"View Holding Columns",
                StartPosition = FormStartPosition.CenterScreen
            };
            this._detailForm.Show();
        }
        /// <summary>
        /// Puts a single-button toolbar into pnlExport that exports the table to Excel.
        /// </summary>
        private void LoadXl()
        {
            var toolstrip = new ToolStrip();
            var btncust = new ToolStripButton(Images.Images.Get("COPYTOEXCEL"))
            {
                ToolTipText = "Export To Excel"
            };

            btncust.Click += this.OnCopyExcel;
            toolstrip.Items.Add(btncust);
            toolstrip.BackColor = Color.Transparent;
            toolstrip.GripStyle = ToolStripGripStyle.Hidden;
            toolstrip.Cursor = Cursors.Hand;
            toolstrip.Renderer = new ToolStripOverride();
            this.pnlExport.Controls.Add(toolstrip);

        }
        /// <summary>
        /// Exports the bound table, including its current sort, with the stored column layout. If
        /// no layout is stored, the defaults are applied and saved first, and then read back.
        /// </summary>
        private void OnCopyExcel(object sender, EventArgs e)
        {
            if (this.dataGridViewHolding.RowCount <= 0)
            {
                ConfirmBox.Show("There is no record for exporting the Excel");
                return;
            }
            var gridStoredProperties = ClassColumnOrder.GetStoredData("ViewHolding");
            if (gridStoredProperties == null)
            {
                SetDefaultSetings();
                gridStoredProperties = ClassColumnOrder.GetStoredData("ViewHolding");
            }

            ExportToXLProcess.ExportToXl(this._dtViewHolding, "View Holdings", gridStoredProperties);
        }
        /// <summary>
        /// Resets the square-off inputs, empties the checked-row list and unticks column 0 (Sel) in
        /// every row. It then recomputes which qty and price boxes are enabled.
        /// </summary>
        private void ClearSelection()
        {
            this.ClearValues();
            this._selectedRows.Clear();
            foreach (DataGridViewRow item in this.dataGridViewHolding.Rows)
            {
                item.Cells[0].Value = false;
            }
            this.QtyPriceTextEnable();
        }
        
        /// <summary>
        /// The button stays disabled for 10 seconds. A background task waits and then re-enables it
        /// on the UI thread, unless the holdings callback re-enables it first.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            this._selectedRows.Clear();                        
            this.btnRefresh.Enabled = false;
            this.SaveGridProperties();
            this.btnGetHolding_Click(null, null);
            _ = Task.Factory.StartNew(() =>
            {
                Thread.Sleep(10000);
                this.Invoke((MethodInvoker)delegate {
                    this.btnRefresh.Enabled = true;
                });
            });
        }
        /// <summary>
        /// Handler for "UpdateHolding", which the square-off methods raise after placing orders. It
        /// saves the layout and requests fresh holdings, and the result arrives in
        /// ViewHoldingsCallback. A null payload is ignored.
        /// </summary>
        private void UpdateHolding(object obj)
        {
            if (obj == null)
            {
                return;
            }
            this.SaveGridProperties();
            var mtf = this.rdomtf.Checked;
            PortfolioApiBridge.Instance.GetHoldings(TradeFactory.apiVersion);
            Logs.Instance.Trace("View holdings -> api call started");
        }

        /// <summary>
        /// The button stays disabled until SetGridDataSource re-enables it when the callback
        /// arrives.
        /// </summary>
        private void btnGetHolding_Click(object sender, EventArgs e)
        {
            try
            {
                this._selectedRows.Clear();                
                this.btnGetHolding.Enabled = false;
                var mtf = this.rdomtf.Checked;
                PortfolioApiBridge.Instance.GetHoldings(TradeFactory.apiVersion);
                Logs.Instance.Trace("View holdings -> api call started");
                this.SetFocus();
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "ViewHolding");
            }
        }

        /// <summary>
        /// Checks the inputs, builds one SELL request per checked row, asks for confirmation, and
        /// places the requests one by one. It then raises the book refresh events and reports the
        /// result. Each early exit re-selects the last selected row.
        /// </summary>
        private void btnSquareOff_Click(object sender, EventArgs e)
        {
            this._isSquareoffAll = false;
            if (this.dataGridViewHolding == null || this.dataGridViewHolding.Rows.Count <= 0)
            {
                return;
            }
            if (!this.dataGridViewHolding.Columns.Contains("quantity"))
            {
                Logs.Instance.Trace("Column : Qty not contains in dataGridViewHolding");
                this.dataGridViewHolding.Rows[this._selectedRow].Selected = true;                
                return;
            }
            if (this._selectedRows.Count <= 0)
            {
                OmsConfirmBox.Show("Please select atleast one symbol to square off ");
                this.dataGridViewHolding.Rows[this._selectedRow].Selected = true;
                return;
            }

            // An empty price is rejected only when a limit order is possible, meaning market price
            // is unchecked and the price box is enabled.
            if (!this.chkSqMktPrice.Checked && this.txtPrice.Enabled && string.IsNullOrEmpty(this.txtPrice.Text))
            {
                OmsConfirmBox.Show("Price field can't be empty for Limit orders");
                this.dataGridViewHolding.Rows[this._selectedRow].Selected = true;
                return;
            }

            if (this.chkSqPercent.Checked && string.IsNullOrEmpty(this.txtSqPercent.Text))
            {
                OmsConfirmBox.Show("Sq % field can't be empty for placing orders");
                this.dataGridViewHolding.Rows[this._selectedRow].Selected = true;
                return;
            }

            // An explicit quantity is required only when neither the percent option nor the
            // entire-quantity option is checked and the qty box is enabled.
            if (!this.chkSqPercent.Checked && !this.chkSqQty.Checked && this.txtQty.Enabled && string.IsNullOrEmpty(this.txtQty.Text))
            {
                OmsConfirmBox.Show("Qty field can't be empty for placing orders");
                this.dataGridViewHolding.Rows[this._selectedRow].Selected = true;
                return;
            }

            Boolean isredirected = false;
            String selsymbol = "";
            // With one checked row, its token and symbol are kept for the single-holding
            // confirmation text.
            if (this._selectedRows.Count == 1)
            {
                Int32 selindex = this._selectedRows[0];
                this._selectedtoken = Int32.Parse(_dtViewHolding.Rows[selindex]["Token"].ToString());
                selsymbol = this.dataGridViewHolding.Rows[selindex].Cells["tradingsymbol"].Value.ToString();
            }

            StringBuilder sb = new StringBuilder();
            // The multi-holding prompt lists symbols with a non-zero NetQty and adds a line break
            // after every fifth symbol.
            if (this._selectedRows.Count > 1)
            {
                int symCount = 1;
                foreach (int index in this._selectedRows)
                {
                    int.TryParse(Convert.ToString(this.dataGridViewHolding.Rows[index].Cells["NetQty"].Value), out int qty);
                    if (qty != 0)
                    {
                        sb.Append(this.dataGridViewHolding.Rows[index].Cells["tradingsymbol"].Value.ToString()).Append(", ");
                        if ((symCount % 5) == 0) { sb.Append("\r\n"); }
                        symCount++;
                    }
                }
            }
            // Trims the list's tail. Six symbols A to F give "A, B, C, D, E, \r\nF, " and then "A,
            // B, C, D, E, \r\nF". Exactly five give "A, B, C, D, E, \r\n", which has its line
            // break and then its last ", " removed.
            if (sb.ToString().EndsWith("\r\n"))
            {
                int length = "\r\n".Length;
                sb.Remove(sb.Length - length, length);
            }
            if (sb.Length > 0)
            {
                sb.Length -= 2; 
            }
            string symbollist = sb.ToString();
            _squareOffOrderRequests.Clear();
            // Returning from this lambda skips only the current row, so a zero-quantity row is
            // reported and left out while the other rows still get requests.
            this._selectedRows.ForEach(i =>
            {
                this.
                _instrumentToken = Convert.ToString(this.dataGridViewHolding.Rows[i].Cells["instrument_token"].Value);
                int.TryParse(Convert.ToString(this.dataGridViewHolding.Rows[i].Cells["NetQty"].Value), out int qty);
                int.TryParse(Convert.ToString(this.dataGridViewHolding.Rows[i].Cells["Token"].Value), out int token);
                if (qty == 0)
                {
                    OmsConfirmBox.Show("Can't place square off order for zero quantity - " + this.dataGridViewHolding.Rows[i].Cells["tradingsymbol"].Value.ToString(), OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Information);
                    this.dataGridViewHolding.Rows[this._selectedRow].Selected = true;
                    return;
                }
                // _instrumentToken and _product must be set before GetOrderPlaceValues, which
                // reads them to build the request.
                this._product = Convert.ToString(this.dataGridViewHolding.Rows[i].Cells["product"].Value);                
                this.GetOrderPlaceValues(qty, token);
            });

            // No request was built, for example because every row had zero quantity or was
            // rejected by the quantity check, so there is nothing to confirm.
            if (_squareOffOrderRequests.Count == 0) { return; }
            String confirmmsg = (_squareOffOrderRequests.Count > 1) ? "Do you want to square off multiple holdings\r\n " + symbollist + "?" : "Do you want to square off " + selsymbol + "?";
            string strOrderDetail = "This will exit your selected holdings by placing orders";
            // Several requests need the list prompt and then the detailed confirmation. A single
            // request goes straight to the detailed confirmation with its own symbol in the
            // message.
            if (_squareOffOrderRequests.Count > 1)
            {
                if (DialogResult.Yes != OmsConfirmBox.Show(confirmmsg, OmsConfirmBox.Buttons.YesNo, OmsConfirmBox.Icons.Question))
                {
                    this.dataGridViewHolding.Rows[this._selectedRow].Selected = true;
                    return;
                }
                if (DialogResult.Yes != FrmSquareOffConfirmation.Show("", strOrderDetail, _squareOffOrderRequests.Count, _squareOffOrderRequests, this.ParentForm))
                {
                    this.dataGridViewHolding.Rows[this._selectedRow].Selected = true;
                    return;
                }
            }
            else
            {
                if (DialogResult.Yes != FrmSquareOffConfirmation.Show(confirmmsg, strOrderDetail, _squareOffOrderRequests.Count, _squareOffOrderRequests, this.ParentForm))
                {
                    this.dataGridViewHolding.Rows[this._selectedRow].Selected = true;
                    return;
                }
            }

            bool orderplaced = true;
            int successCnt = 0;
            Helper.IsManualActivity = true;
            if (this._selectedRows.Count > 1)
            {
                Helper.IsHoldingMultipleSquareoff = true;
            }
            // Returning inside this lambda skips only the current request. After a redirect or a
            // failed placement, the remaining requests are still visited, but none of them is
            // placed.
            _squareOffOrderRequests.ForEach(i =>
            {                            
                // The redirect flag is passed in and returned, so once one request sets it, it
                // stays set for the rest of the loop.
                isredirected = VerifyEdis.VerifyEdisValidation(i.InstrumentToken, (int)i.Quantity, this.ParentForm, isredirected, false);
                if (VerifyEdis.ediscancel)
                {
                    this.dataGridViewHolding.Rows[this._selectedRow].Selected = true;            
                    return;
                }

                // Resets the selected token here, on the menu and globally, for each request.
                this._cMenuSym.selectedToken = this._selectedtoken = LoginManager.LastTokenSelected = 0;                
                if (isredirected == true) { return; }
                if (orderplaced == false) { return; }
                if (orderplaced == true && isredirected == false)
                {
                    // Finds the symbol for the request by matching instrument_token in the grid,
                    // so failure messages can name it.
                    string symbol = this.dataGridViewHolding.Rows
                                          .Cast<DataGridViewRow>()
                                          .Where(row => row.Cells["instrument_token"].Value != null && row.Cells["instrument_token"].Value.ToString() == i.InstrumentToken)
                                          .Select(row => row.Cells["tradingsymbol"].Value?.ToString())
                                          .FirstOrDefault();
                    orderplaced = this.SquareOffOrderInitiate(i, symbol);
                }
                // Counts every request that reached this line, including one whose placement
                // returned false.
                successCnt++;
            });

            Thread.Sleep(200);
            // Any counted request triggers the trade book, net position, order book and holdings
            // refreshes.
            if (successCnt > 0 || (successCnt > 0 && LoginAPiBridge.iswebsocketConnectionclosed))
            {
                Logs.Instance.Trace("Auto refresh call initiated......");
                EventManager.Invoke("UpdateTradeBook", "");
                EventManager.Invoke("UpdateNetPosistion", "");
                EventManager.Invoke("UpdateOrderBook", "");
                EventManager.Invoke("UpdateHolding", "");
            }
            // The final message appears only when every checked row was counted and no redirect
            // happened.
            if (this._selectedRows.Count > 0 && this._selectedRows.Count == successCnt && isredirected == false)
            {
                if (orderplaced)
                {
                    OmsConfirmBox.Show("Square off order has been initiated.\r\n Please check Order Book(F3) to know the status of the orders", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Information);
                }
                else if ((!orderplaced && successCnt > 0 && this._selectedRows.Count > 1) && successCnt < this._selectedRows.Count)
                {
                    OmsConfirmBox.Show("Square off order has been initiated partially.\r\nPlease check Order Book(F3) to know the status of the orders", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Information);
                }
            }
            // Clears inputs and checkmarks and resets the two global flags for every path that
            // reaches the end.
            this.ClearSelection();            
            this.dataGridViewHolding.Rows[this._selectedRow].Selected = true;
            Helper.IsHoldingMultipleSquareoff = false;
            Helper.IsManualActivity = false;
        }

        /// <summary>
        /// Builds a MARKET sell for every row with a positive NetQty. The qty and price boxes are
        /// ignored, but the percent option still applies. After two confirmations, it places all
        /// requests and raises the refresh events.
        /// </summary>
        private void btnSquareOffAll_Click(object sender, EventArgs e)
        {
            this._isSquareoffAll = true;
            Helper.IsHoldingMultipleSquareoff = true;
            Helper.IsManualActivity = true;
            if (this.dataGridViewHolding == null || this.dataGridViewHolding.Rows.Count <= 0)
            {
                OmsConfirmBox.Show("Please select a holding to square off", OmsConfirmBox.Buttons.OK, this.ParentForm);
                return;
            }
            if (this.chkSqPercent.Checked && string.IsNullOrEmpty(this.txtSqPercent.Text))
            {
                OmsConfirmBox.Show("Sq % field can't be empty for placing orders");
                return;
            }
            _squareOffOrderRequests.Clear();
            foreach (DataGridViewRow item in this.dataGridViewHolding.Rows)
            {                
                this._instrumentToken = Convert.ToString(item.Cells["instrument_token"].Value);
                int.TryParse(Convert.ToString(item.Cells["NetQty"].Value), out int qty);
                // Rows with zero or negative quantity, or with a value that does not parse, are
                // left out.
                if (qty <= 0)
                {
                    continue;
                }
                int.TryParse(Convert.ToString(item.Cells["Token"].Value), out int token);

                this._product = Convert.ToString(item.Cells["product"].Value);
                this.GetOrderPlaceValues(qty, token);
            }

            if (_squareOffOrderRequests.Count == 0) { return; }
            string strOrderDetail = "This will exit your selected holdings by placing orders";

            if (DialogResult.Yes != OmsConfirmBox.Show("Do you want to square off all holdings?", OmsConfirmBox.Buttons.YesNo, OmsConfirmBox.Icons.Question))
            {
                this.dataGridViewHolding.Rows[this._selectedRow].Selected = true;
                return;
            }

            if (DialogResult.Yes != FrmSquareOffConfirmation.Show("", strOrderDetail, _squareOffOrderRequests.Count, _squareOffOrderRequests, this.ParentForm))
            {
                this.dataGridViewHolding.Rows[this._selectedRow].Selected = true;
                return;
            }
            this._isSquareoffAll = true;
            bool orderplaced = true;
            int successCnt = 0;
            // Every request is attempted. successCnt counts the successful ones, and orderplaced
            // ends up holding only the result of the last request.
            _squareOffOrderRequests.ForEach(i =>
            {
                string symbol = this.dataGridViewHolding.Rows
                                     .Cast<DataGridViewRow>()
                                     .Where(row => row.Cells["instrument_token"].Value != null && row.Cells["instrument_token"].Value.ToString() == i.InstrumentToken)
                                     .Select(row => row.Cells["tradingsymbol"].Value?.ToString())
                                     .FirstOrDefault();

                orderplaced = this.SquareOffOrderInitiate(i, symbol);
                if (orderplaced == false)
                {
                    return;
                }
                successCnt++;
            });

            // Cleared after placing, so later single square-offs read the qty and price boxes
            // again.
            this._isSquareoffAll = false;
            // These pauses block the UI thread before the refresh events are raised.
            Thread.Sleep(100);
            EventManager.Invoke("UpdateHolding", "");
            EventManager.Invoke("UpdateOrderBook", "");
            EventManager.Invoke("UpdateTradeBook", "");

            if (orderplaced == true)
            {
                OmsConfirmBox.Show("Square off all order has been initiated", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Information);
            }
            else if ((orderplaced == false && successCnt > 0 && this.dataGridViewHolding.Rows.Count > 1) && successCnt < this.dataGridViewHolding.Rows.Count)
            {
                OmsConfirmBox.Show("Square off all order has been initiated partially.\r\nPlease check Order Book (F3) to know the status of the order", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Information);
            }
                        
            this.ClearSelection();
            Thread.Sleep(100);
            
            EventManager.Invoke("UpdateHolding", "");
            EventManager.Invoke("UpdateNetPosistion", "");
            EventManager.Invoke("UpdateOrderBook", "");
            Thread.Sleep(500);
            Helper.IsHoldingMultipleSquareoff = false;
            Helper.IsManualActivity = false;
            this.dataGridViewHolding.Rows[this._selectedRow].Selected = true;
        }

        /// <summary>
        /// Appends one SELL, DAY-validity request for the row whose token and product the caller
        /// set. The order is LIMIT at the typed price when one is usable, and otherwise MARKET at
        /// the symbol's last traded price. The quantity is the typed quantity, the percentage of
        /// net quantity, or the full net quantity.
        /// </summary>
        private void GetOrderPlaceValues(int qty, int tok)
        {
            int netQty = qty;            
            if (this.txtPrice.Enabled && !string.IsNullOrEmpty(this.txtPrice.Text) && !this._isSquareoffAll)
            {
                Single.TryParse(this.txtPrice.Text, out this._price);
                this._orderType = "LIMIT";
            }
            else if (this.chkSqMktPrice.Checked || !this.txtPrice.Enabled || this._isSquareoffAll)
            {
                this._orderType = "MARKET";                
                Single.TryParse(Data.Symbol.Value(tok, "SYMBOL_TPRICE"), out this._price);
            }

            if (this.txtQty.Enabled && !string.IsNullOrEmpty(this.txtQty.Text) && !this._isSquareoffAll)
            {
                int.TryParse(this.txtQty.Text, out qty);
            }
            else if (this.chkSqPercent.Checked && !string.IsNullOrEmpty(this.txtSqPercent.Text))
            {
                double.TryParse(this.txtSqPercent.Text, out double sqPercent);
                if (sqPercent > 0)
                {
                    // The cast truncates toward zero. For example, 33% of 25 is 8.25 and becomes
                    // 8, and 50% of 1 becomes 0, which SquareOffOrderInitiate later rejects.
                    qty = (int)(qty * (sqPercent / 100));
                }
            }
            // A typed quantity larger than the row's net quantity is refused, and no request is
            // added for the row.
            if (!string.IsNullOrEmpty(this.txtQty.Text) && qty > netQty)
            {
                OmsConfirmBox.Show("The entered Quantity must be equal or less than Net Quantity", this.ParentForm);
                this.txtQty.Focus();
                return;
            }

            PlaceOrderRequest.ProductEnum product = Helper.GetProductType(this._product);
            PlaceOrderRequest.ValidityEnum validity = Helper.GetValidity("DAY");
            PlaceOrderRequest.OrderTypeEnum orderType = Helper.GetOrderTypeEnum(this._orderType);
            float triggerPrice = 0;
            int disclosedQty = 0;

            PlaceOrderRequest orderRequest = new PlaceOrderRequest
                (qty,
                product,
                validity,
                this._price,
                "",
                this._instrumentToken,
                orderType,
                PlaceOrderRequest.TransactionTypeEnum.SELL,
                disclosedQty,
                triggerPrice,
                false);

            _squareOffOrderRequests.Add(orderRequest);
        }
        /// <summary>
        /// A MARKET order is sent with price 0 and needs a positive quantity. Any other order type
        /// needs both quantity and price above zero. A refused request shows a message and counts
        /// as not placed.
        /// </summary>
        private bool SquareOffOrderInitiate(PlaceOrderRequest request, string symbol)
        {
            this._orderType = request.OrderType?.ToString();
            if (this._orderType == "MARKET")
            {
                request.Price = 0;
                if (request.Quantity > 0 && request.Quantity.HasValue)
                {
                    return this.PlaceOrder(request, symbol);
                }
                OmsConfirmBox.Show("For placing order qty must be greater than zero for Market orders");                
                return false;
            }
            if (request.Quantity > 0 && request.Quantity.HasValue && request.Price > 0)
            {
                return this.PlaceOrder(request, symbol);
            }

            OmsConfirmBox.Show("For placing order priceVal and qty must be greater than zero");
            return false;
        }

        private void ClearValues()
        {
            this.chkSqMktPrice.Checked = true;
            this.txtSqPercent.Text = "";
            this.chkSqPercent.Checked = false;
            this.txtQty.Text = "";
            this.txtPrice.Text = "";
            this.chkSqQty.Checked = true;
        }

        /// <summary>
        /// Sends one order and returns whether it succeeded. A failure shows the symbol and any
        /// error text. If the call throws, the exception is logged, and the newly created result
        /// object is the one checked below.
        /// </summary>
        private bool PlaceOrder(PlaceOrderRequest orderRequest, string symbol)
        {
            var result = new StandardResponseApiModel();
            try
            {
                OrdersApiBridge.Instance.PlaceOrder(orderRequest, out result);
            }
            catch (Exception ex)
            {
                Logs.Instance.Trace($"Square off order place request failed: {symbol} - {ex}");
            }
            if (!result.Success)
            {
                string erroMsg = result.Errors?.ErrorContent;
                OmsConfirmBox.Show($"Failed: {symbol} - "+erroMsg);
            }
            return result.Success;
        }
        /// <summary>
        /// Percent and entire-quantity options exclude each other. The qty box is changed only when
        /// fewer than two rows are checked, because with two or more, QtyPriceTextEnable keeps it
        /// disabled.
        /// </summary>
        private void chkSqPercent_CheckedChanged(object sender, EventArgs e)
        {
            this.txtSqPercent.Enabled = this.chkSqPercent.Checked;
            this.chkSqQty.Enabled = !this.chkSqPercent.Checked;
            if (this._selectedRows.Count < 2) { this.txtQty.Enabled = !this.chkSqPercent.Checked; }
            this.TxtBoxValidation();
            if (this.dataGridViewHolding.Rows.Count <= 0) return;
            this.dataGridViewHolding.Rows[this._selectedRow].Selected = true;
        }

        /// <summary>
        /// Entire quantity disables the qty box and both percent controls, and clears any percent
        /// typed earlier.
        /// </summary>
        private void chkSqQty_CheckedChanged(object sender, EventArgs e)
        {
            if (this._selectedRows.Count < 2) { this.txtQty.Enabled = !this.chkSqQty.Checked; }
            this.txtSqPercent.Enabled = this.chkSqPercent.Enabled = !this.chkSqQty.Checked;
            this.txtSqPercent.Clear();
            this.TxtBoxValidation();
            if (this.dataGridViewHolding.Rows.Count <= 0) return;
            this.dataGridViewHolding.Rows[this._selectedRow].Selected = true;
        }
        /// <summary>
        /// The price box is editable only for a limit order, meaning market price is unchecked, and
        /// only when fewer than two rows are checked.
        /// </summary>
        private void chkSqMktPrice_CheckedChanged(object sender, EventArgs e)
        {
            if (this._selectedRows.Count < 2) { this.txtPrice.Enabled = !this.chkSqMktPrice.Checked; }
            this.TxtBoxValidation();
            if (this.dataGridViewHolding.Rows.Count <= 0) return;
            this.dataGridViewHolding.Rows[this._selectedRow].Selected = true;
        }

        /// <summary>
        /// With all three options unchecked and at most one row checked, the user must give both
        /// quantity and price, so both boxes are enabled.
        /// </summary>
        private void TxtBoxValidation()
        {
            if (!this.chkSqPercent.Checked && !this.chkSqMktPrice.Checked && !this.chkSqQty.Checked && this._selectedRows.Count < 2)
            {
                this.txtQty.Enabled = true;
                this.txtPrice.Enabled = true;
            }
        }

        private void dataGridViewHolding_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // This event fires for every state change of every row, and only a row becoming
            // selected is acted on. Mono's grid names every state the row holds in StateChanged,
            // so the Selected flag is tested.
            if ((e.StateChanged & DataGridViewElementStates.Selected) == 0 || !e.Row.Selected)
            {
                return;
            }

            // No table has been loaded yet, so the row cannot be resolved to a token.
            if (this._dtViewHolding == null)
            {
                return;
            }
            var rowIndex = e.Row.Index;
            Table.Table.ClearSelection();
            this._selectedRow = e.Row.Index;

            String instrumentToken = Convert.ToString(this.dataGridViewHolding.Rows[rowIndex].Cells["instrument_token"].Value);
            // The row's instrument token is turned into a symbol token. That token is then shared
            // with the context menu and LoginManager, so other views act on the same holding.
            this._selectedtoken = MeltaLor.Helper.GetTokenFromInstruemntToken(instrumentToken);
            this._cMenuSym.selectedToken = this._selectedtoken;
            LoginManager.LastTokenSelected = this._selectedtoken;
        }

        /// <summary>
        /// The grid is EditProgrammatically, so a click in column 0 (Sel) toggles the checkbox here
        /// by hand. A null cell counts as unchecked and becomes true. The row index is then added
        /// to or removed from _selectedRows to match.
        /// </summary>
        private void dataGridViewHolding_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex > -1 && e.ColumnIndex == 0)
                {
                    if (this.dataGridViewHolding[0, e.RowIndex].Value == null)
                    {
                        this.dataGridViewHolding[0, e.RowIndex].Value = true;
                    }
                    else
                    {
                        this.dataGridViewHolding[0, e.RowIndex].Value = !(bool)this.dataGridViewHolding[0, e.RowIndex].Value;
                    }

                    if ((bool)this.dataGridViewHolding[0, e.RowIndex].Value)
                    {
                        this._selectedRows.Add(e.RowIndex);
                    }
                    else
                    {
                        this._selectedRows.Remove(e.RowIndex);
                    }

                    // Checking a second row disables the qty and price boxes, because one quantity
                    // or price cannot be applied to several holdings.
                    this.QtyPriceTextEnable();

                    int token;
                    int.TryParse(Convert.ToString(this.dataGridViewHolding.Rows[e.RowIndex].Cells["Token"].Value), out token);
                }

            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }
        /// <summary>
        /// Accepts values above 0 up to 100. A leading "-", a value that does not parse or is 0,
        /// and anything above 100 are reported and cleared. For example, "150" is cleared. Setting
        /// the text to "" raises this handler again, and the empty text then passes.
        /// </summary>
        private void txtSqPercent_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtSqPercent.Text))
            {
                if (this.txtSqPercent.Text.StartsWith("-"))
                {
                    OmsConfirmBox.Show("Please Enter value between 1 to 100 ");
                    this.txtSqPercent.Text = "";
                    this.txtSqPercent.Focus();
                    return;
                }
                double.TryParse(this.txtSqPercent.Text, out double sqPercent);
                if ((sqPercent == 0) || (sqPercent > 100))
                {
                    OmsConfirmBox.Show("Please Enter value between 1 to 100 ");
                    this.txtSqPercent.Text = "";
                    this.txtSqPercent.Focus();
                }
            }
            return;
        }
        /// <summary>
        /// Two or more checked rows disable both boxes. With fewer, the handlers of the checked
        /// options run again so their rules decide which boxes are enabled.
        /// </summary>
        private void QtyPriceTextEnable()
        {            
            this.txtQty.Enabled = this.txtPrice.Enabled = this._selectedRows.Count < 2;
            if (this._selectedRows.Count < 2)
            {
                if (this.chkSqMktPrice.Checked)
                {
                    this.chkSqMktPrice_CheckedChanged(null, null);
                }
                if (this.chkSqPercent.Checked)
                {
                    this.chkSqPercent_CheckedChanged(null, null);
                }
                else if (this.chkSqQty.Checked)
                {
                    this.chkSqQty_CheckedChanged(null, null);
                }
            }            
        }
        private void rdomtf_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Changing this option re-requests the holdings.
        /// </summary>
        private void rdocnc_CheckedChanged(object sender, EventArgs e)
        {
            this.btnGetHolding_Click(null, null);
        }

        private void lblnote_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void dataGridViewHolding_Leave(object sender, EventArgs e)
        {
            this.dataGridViewHolding.ClearSelection();
        }
        /// <summary>
        /// Sorts the table by the column that raised the error, parsing each value as a double, and
        /// alternates direction through _sortOrder. Nothing happens when the grid is empty or the
        /// column index is 0 or less. Here the grid is bound straight to the table rather than
        /// through bindingSource, and the horizontal scroll offset is saved and restored around the
        /// rebind.
        /// </summary>
        private void dataGridViewHolding_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (this.dataGridViewHolding == null || this.dataGridViewHolding.Rows.Count <= 0 || e.ColumnIndex <= 0) { return; }

            this._defaultSortCoumnName = this.dataGridViewHolding.Columns[e.ColumnIndex].Name;
            this._sortDirection = this.dataGridViewHolding.SortOrder == SortOrder.Ascending ? "ASC" : "DESC";

            if (!this._numericColumns.Contains(this._defaultSortCoumnName))
            {
                return;
            }

            if (this._sortOrder < 1)
            {
                this._dtViewHolding = this._dtViewHolding.AsEnumerable().OrderBy(r => double.Parse(r.Field<string>(this._defaultSortCoumnName))).CopyToDataTable();

                OmsApi.HoldingSorterId = this._sortOrder;
                this._sortOrder = 1;
            }
            else
            {
                this._dtViewHolding = this._dtViewHolding.AsEnumerable().OrderByDescending(r => double.Parse(r.Field<string>(this._defaultSortCoumnName))).CopyToDataTable();

                OmsApi.HoldingSorterId = this._sortOrder;
                this._sortOrder = 0;
            }

            var sortValue = this.dataGridViewHolding.HorizontalScrollingOffset;
            this.dataGridViewHolding.DataSource = this._dtViewHolding;
            this.dataGridViewHolding.Refresh();
            this.dataGridViewHolding.HorizontalScrollingOffset = sortValue;
        }

        /// <summary>
        /// Applies the stored column and direction to newly received data. Text columns are sorted
        /// through a DataView with _sortNonNumericdirection, and numeric columns by parsed value.
        /// OmsApi.HoldingSorterId is set to 0 for "ASC" and 1 for "DESC".
        /// </summary>
        private void GirdSort()
        {
            if (!string.IsNullOrEmpty(this._defaultSortCoumnName))
            {
                var backwardDirection = this._sortNonNumericdirection;

                switch (this._sortDirection)
                {
                    case "DESC":
                        OmsApi.HoldingSorterId = 1;
                        this._sortDirection = "DESC";                        
                        break;
                    case "ASC":
                        OmsApi.HoldingSorterId = 0;
                        this._sortDirection = "ASC";
                        break;
                }

                if (!this._numericColumns.Contains(this._defaultSortCoumnName))
                {
                    this._dtViewHolding = this.ReSort(this._dtViewHolding, this._defaultSortCoumnName, backwardDirection);
                    return;
                }

                // CopyToDataTable throws on an empty sequence, so a table with no rows is returned
                // unsorted.
                if (this._dtViewHolding == null || this._dtViewHolding.Rows.Count <= 0) { return; }

                if (OmsApi.HoldingSorterId < 1)
                {
                    // An empty or non-numeric cell sorts as 0, and a table with no rows is left
                    // unsorted.
                    this._dtViewHolding = this._dtViewHolding.AsEnumerable().OrderBy(r => this.ParseSortValue(r, this._defaultSortCoumnName)).CopyToDataTable();
                }
                else
                {
                    this._dtViewHolding = this._dtViewHolding.AsEnumerable().OrderByDescending(r => this.ParseSortValue(r, this._defaultSortCoumnName)).CopyToDataTable();
                }
            }
        }
        /// <summary>
        /// TryParse leaves 0 when the text does not parse, so an empty or non-numeric cell sorts as
        /// 0.
        /// </summary>
        private double ParseSortValue(DataRow row, string colName)
        {
            double result;
            double.TryParse(Convert.ToString(row[colName]), out result);
            return result;
        }
        /// <summary>
        /// Sorts through the table's DefaultView with a "column direction" expression and returns a
        /// new table copied in view order.
        /// </summary>
        public DataTable ReSort(DataTable dataTable, string colName, string sortdirection)
        {
            dataTable.DefaultView.Sort = colName + " " + sortdirection;
            return dataTable.DefaultView.ToTable();
        }
        /// <summary>
        /// Assigns widths in column-collection order from the fixed list. Only the first 32 columns
        /// are changed, and any column after that keeps its width.
        /// </summary>
        private void  ColumnDisplayWidth()
        {
            int[] colWidth = new int[] { 65, 100, 100, 100, 65, 40, 40, 40, 40, 40, 40, 40, 40, 40, 40, 40, 40, 40, 40, 40, 65, 40, 40, 40, 40, 65, 65, 65, 65, 65, 65, 65 };
            int displayindex = 0;
            foreach (DataGridViewColumn col in this.dataGridViewHolding.Columns)
            {
                if (displayindex < colWidth.Length)
                {
                    col.Width = colWidth[displayindex];
                    displayindex++;
                }

            }
        }
    }
}
