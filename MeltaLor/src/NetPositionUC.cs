/*
 * Shows the user's net positions in a grid, works out realised and unrealised profit/loss and MTM
 * for each row from day and carried-forward figures and live prices, and sends square-off orders.
 * A dataset arrives through NetPositionCallback. ProcessResponse then fills the computed columns
 * and subscribes the tokens, and FilterData copies the filtered rows into the displayed table,
 * totals them and sorts them. Token notifications from the UpdateSym event reach UpdateLtp, which
 * rewrites the price-driven columns of the displayed table. Square off builds PlaceOrderRequest
 * objects in the shared _squareOffOrderRequests list through GetOrderPlaceValues and sends them
 * one by one after confirmation. Filter choices and grid layout are restored in the constructor
 * and saved when the handle is destroyed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Core;
using Core.Table;
using Controls;
using AppLogs;
using Symbols;
using Data;
using UpstoxClient.Model;
using MeltaLor.Models;

using Logs = AppLogs.Logs;

namespace MeltaLor
{
    /// <summary>
    /// Contract for handing an OmsDataSet to a view. This panel implements it with an empty
    /// SetParams and receives its rows through NetPositionCallback instead.
    /// </summary>
    interface ISetParamsDataSet
    {
        void SetParams(OmsDataSet dataSet);
    }

    /// <summary>
    /// This panel lists net positions from OmsDataSet, derives profit/loss from live prices, and
    /// sends square-off orders through OrdersApiBridge.
    /// </summary>
    public class NetPositionUC : UserControl, ISetParamsDataSet
    {
        #region Variables

        #region Controls Variables
        /// <summary>
        /// Columns in this list sort by parsed number instead of by text.
        /// </summary>
        private readonly string[] _numericColumns = { "value", "pnl", "buy_value", "overnight_quantity", "day_buy_value", "day_buy_price",
        "overnight_buy_amount", "overnight_buy_quantity", "day_buy_quantity", "day_sell_value", "day_sell_price",
        "overnight_sell_amount", "overnight_sell_quantity", "dal_sell_quantity", "quantity", "last_price","unrealised","realised","sell_value","average_price","dayaverageprice","CFAverageprice","TdyNetQty","CFNetQty","CurrentValue"};
        /// <summary>
        /// Holds the exchange id returned by Helper.GetExchangeId, not the combo position. It
        /// indexes _segment and the first dimension of _instrument.
        /// </summary>
        private int _selIndExg = -1;
        /// <summary>
        /// Exchange text passed to GetValues.GetFiltervalue by FilterData.
        /// </summary>
        private string _selItemExg = "";
        private int _selIndSeg = -1;
        private string _selItemSeg = "";
        private int _selIndProduct = -1;
        private string _selItemProduct = "";
        /// <summary>
        /// Static, so the product restored by SetControls in one instance is also the one
        /// SetProductSupported selects in any other instance of this panel.
        /// </summary>
        private static string savedproduct = "";
        /// <summary>
        /// Client code for the row filter. It is copied from the client combo, which holds only the
        /// logged-in entity, and btnClear_Click empties it.
        /// </summary>
        private string _textClientCode = "";
        private int _selIndOptionType = -1;
        private string _selItemOptionType = "";
        private int _selIndExpiry = -1;
        private string _selItemExpiry = "";
        private int _selIndInst = -1;
        /// <summary>
        /// The instrument the user picked. It is kept apart from the combo so
        /// cboSegment_SelectedIndexChanged can reselect it after the instrument list is rebound.
        /// </summary>
        private string _selItemInst = "";
        /// <summary>
        /// One-letter positions code (A, D, O or C) set by cboPositions_SelectedIndexChanged and
        /// passed to the row filter.
        /// </summary>
        private string _selItemPositions = "";
        /// <summary>
        /// The table the grid shows. It starts as the received dataset table, and then FilterData
        /// replaces it with a filtered, sorted copy. UpdateLtp, the header sort, the totals and the
        /// export all work on this copy.
        /// </summary>
        DataTable _dtNetPositionTable;
        /// <summary>
        /// The full processed dataset. FilterData always filters from it, so a filter can be
        /// widened again without fetching positions.
        /// </summary>
        DataTable _viewNetPositionTable;
        int _selIdxPositions;
        /// <summary>
        /// Segment lists indexed by exchange id, loaded once in the constructor and bound to
        /// cboSegment when the exchange changes.
        /// </summary>
        object[] _segment;
        /// <summary>
        /// Instrument lists indexed first by exchange id and then by segment position.
        /// </summary>
        object[][] _instrument;
        /// <summary>
        /// Token of the highlighted row. The context menu, the shortcut keys and the F6 snap quote
        /// act on it.
        /// </summary>
        int _selectedtoken;
        /// <summary>
        /// "LIMIT" or "MARKET". Each GetOrderPlaceValues call writes it, and SquareOffOrderInitiate
        /// reads whatever the last build left.
        /// </summary>
        string _orderType;
        /// <summary>
        /// Product text of the row being processed. GetOrderPlaceValues converts it with
        /// Helper.GetProductType, so it must be set before each call.
        /// </summary>
        string _product;
        /// <summary>
        /// Transaction side, later cast to PlaceOrderRequest.TransactionTypeEnum.
        /// </summary>
        int _buyorSell;
        /// <summary>
        /// Signed net quantity text of the row being processed, with commas removed. It is read by
        /// GetOrderPlaceValues.
        /// </summary>
        string _netqty;
        /// <summary>
        /// The grid binds through this BindingSource. FilterData and the numeric header sort
        /// replace its DataSource with the current displayed table.
        /// </summary>
        BindingSource bindingSource = new BindingSource();
        private PortfolioApiBridge portfolioApiBridge;
        /// <summary>
        /// True until the first dataset arrives. Captions, default widths, the stored layout and
        /// the hidden columns are then applied once, and later datasets keep what the user has
        /// arranged.
        /// </summary>
        private bool _isInitialLoad;
        /// <summary>
        /// Grid row indexes whose Sel checkbox is ticked. The count decides whether the quantity
        /// and price boxes can be enabled and whether the whole net quantity is sent.
        /// </summary>
        readonly List<int> _selectedRows = new List<int>();
        /// <summary>
        /// Tokens subscribed for the current dataset. They are kept so that the next dataset can
        /// remove them before subscribing its own.
        /// </summary>
        private List<int> _onDemandsubsToken = new List<int>();
        /// <summary>
        /// Grid context menu. Its selectedToken follows the highlighted row.
        /// </summary>
        SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Running MTM total that UpdateLtp resets and resums on each matching tick.
        /// </summary>
        private double totalmtm;
        /// <summary>
        /// Maps an upper-case "EXCHANGE|SEGMENT" key to one product that SetProductSupported leaves
        /// out of the product list.
        /// </summary>
        Dictionary<string, string> _exchSegProductExclusion = new Dictionary<string, string>();
        /// <summary>
        /// Static account id to account name map, shared by every instance and filled by
        /// SetClientMapping.
        /// </summary>
        private static Dictionary<string, string> ClientNameMap = new Dictionary<string, string>();
        /// <summary>
        /// Requests built for the current square-off. The list is cleared before each build, and
        /// the single square off also clears it after sending.
        /// </summary>
        List<PlaceOrderRequest> _squareOffOrderRequests = new List<PlaceOrderRequest>();
        /// <summary>
        /// The customize-column window. It is kept so a second click does not open another one.
        /// </summary>
        Form _detailForm;
        /// <summary>
        /// _selectedRow is the highlighted row index, or -1 when none was highlighted at the last
        /// Refresh. _sortOrder is 0 after an ascending numeric header sort and 1 after a descending
        /// one.
        /// </summary>
        int _selectedRow = 0, _sortOrder = 0;
        /// <summary>
        /// Direction of the most recent header sort. Each header click flips it before sorting, so
        /// the first click sorts descending.
        /// </summary>
        string _sortDirection = "ASC";
        /// <summary>
        /// Column that GirdSort orders by on every FilterData. It starts at tradingsymbol and
        /// changes with each header click.
        /// </summary>
        string _defaultSortCoumnName = "tradingsymbol";
        /// <summary>
        /// True while square off all is building requests. GetOrderPlaceValues then ignores a typed
        /// price and a typed quantity.
        /// </summary>
        bool _isSquareoffAll;
        /// <summary>
        /// Conversion form, reused while it is still open.
        /// </summary>
        FrmPartialPosConv _frmPositionConversion;
        /// <summary>
        /// Designer container. Dispose releases it.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The width the totals' captions added to their columns (CTableLayoutPanel.FitCaptions),
        /// by which the window grows so that Total MTM keeps its room.
        /// </summary>
        internal int CaptionsWidth { get; }
        #endregion

        #endregion

        #region Public Methods
        /// <summary>
        /// _segment and _instrument must be loaded before LoadCombos, because selecting an exchange
        /// indexes into them. SetControls runs after LoadCombos so the saved items already exist in
        /// the lists.
        /// </summary>
        public NetPositionUC()
        {
            InitializeComponent();
            CaptionsWidth = tableLayoutPanel4.FitCaptions(lblTotBuyQty, lblTotalBuyVal, lblTotSellQty, lblTotalSellVal, lblCfBuyQty, lblCfBuyValue, lblTotCfSellQty, lblTotCfSellValue);
            // The other caption pairs are fitted as well, but only the totals' added width is kept
            // in CaptionsWidth.
            tableLayoutPanel1.FitCaptions(chkEntireQty, chkMarketPrice);
            tableLayoutPanel2.FitCaptions(lblOptionType, lblExpiryDate);
            _isInitialLoad = true;
            // Shared flags tell the rest of the program that this panel is open. OnHandleDestroyed
            // sets both back to false.
            LoginManager.IsTradingWindowOpen = true;
            // The client combo gets only the logged-in entity and is disabled, so the client
            // filter cannot be changed here.
            LoadClientInfo();
            dataGridViewNetPosition.SetGridProperty();
            LoginManager.IsNetPosOpen = true;
            _segment = FilterComboLoad.GetSegment();
            _instrument = FilterComboLoad.GetInstrument();
            portfolioApiBridge = PortfolioApiBridge.Instance;
            _dtNetPositionTable = new DataTable();
            // Any selection held by other tables and the shared last token are reset, so shortcuts
            // start with no token chosen.
            Core.Table.Table.ClearSelection();
            LoginManager.LastTokenSelected = 0;
            LoadCombos();
            // Two one-button tool strips are added: export in PnlImage and column customizing in
            // pnlCust.
            LoadXl();
            LoadCustomColumn();
            SetFocus();
            SetControls();
            this.cboClientID.Leave += new EventHandler(cboClientID_Leave);
            this.dataGridViewNetPosition.CellClick += dataGridViewNetPosition_CellClick;
            this.dataGridViewNetPosition.ColumnHeaderMouseClick += dataGridViewNetPosition_ColumnHeaderMouseClick;
            this.dataGridViewNetPosition.LostFocus += new EventHandler(dataGridViewNetPosition_LostFocus);
            this.dataGridViewNetPosition.GotFocus += new EventHandler(dataGridViewNetPosition_GotFocus);
            this.dataGridViewNetPosition.ContextMenuStrip = _cMenuSym.MkMenu(true);
            // Dataset delivery starts once this callback is registered, so the grid and table must
            // already be initialised.
            PortfolioApiBridge.Instance.NetPositionCallback = NetPositionCallback;
            dataGridViewNetPosition.CellPainting += DataGridViewNetPosition_Cellpainting;
            _selectedRows.Clear();
            // The exclusions are read once here. SetProductSupported uses them when it fills the
            // product list.
            _exchSegProductExclusion = FeatureMaster.ExchSegProductExclusions;
            // Market price and entire quantity start checked, so a square-off sent without changes
            // is a MARKET order for the whole net quantity.
            chkMarketPrice.Checked = true;
            chkEntireQty.Checked = true;
            txtPrice.Enabled = false;
            txtQty.Enabled = false;
            // This only enables the boxes when all three options are unchecked, which the two
            // lines above rule out.
            TxtBoxValidation();
            // Theme id 1 is passed as 1 and any other id as 0. ThemeChanged does not read its
            // argument and takes colours from Themes and TableDefaults.
            ThemeChanged(Themes.CurrentThemeId() == 1 ? 1 : 0);
            // Four named event subscriptions. OnHandleDestroyed removes the same four.
            EventManager.Add("UpdateNetPosistion", UpdateNetPosistion);
            EventManager.Add("UpdateSym", UpdateSym);
            EventManager.Add("CustCol", OnCustCol);
            EventManager.Add("ThemeChanged", ThemeChanged);
        }

        #region DatagridviewActionEvents
        /// <summary>
        /// Only column index 32 is coloured. "MTM" and "NA" keep the default colour, negative text
        /// is red, positive values are green, and zero keeps the default. Text that decimal.Parse
        /// rejects lands in the catch.
        /// </summary>
        private void DataGridViewNetPosition_Cellpainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // Header paints have RowIndex -1, and those and any index past the last row are
                // skipped.
                if (e.RowIndex < 0 || dataGridViewNetPosition.Rows.Count <= e.RowIndex) return;
                if (e.ColumnIndex == 32)
                {
                    if (e.FormattedValue.ToString() == "MTM" || e.FormattedValue.ToString() == "NA") return;
                    else if (e.FormattedValue.ToString().StartsWith("-"))
                        e.CellStyle.ForeColor = Color.Red;
                    else if (decimal.Parse(e.FormattedValue.ToString()) > 0)
                        e.CellStyle.ForeColor = Color.Green;
                }

            }
            catch (Exception ex)
            {

                Logs.Write("Net position cell painting:\t" + ex);
            }

        }
        
        /// <summary>
        /// With no rows, only the shared table selection is cleared. Otherwise the remembered row
        /// is reselected, or the first row if it is gone.
        /// </summary>
        private void dataGridViewNetPosition_GotFocus(object sender, EventArgs e)
        {
            if (dataGridViewNetPosition.Rows.Count <= 0)
            {
                Core.Table.Table.ClearSelection();
                return;
            }
            // After Refresh with nothing highlighted, _selectedRow is -1 and the first row is
            // selected instead.
            if (_selectedRow != -1 && dataGridViewNetPosition.Rows.Count > _selectedRow)
                dataGridViewNetPosition.Rows[_selectedRow].Selected = true;
            else
                dataGridViewNetPosition.Rows[0].Selected = true;
            // With null arguments the handler only clears the shared table selection and then
            // returns.
            dataGridViewNetPosition_RowStateChanged(null, null);
        }

        private void dataGridViewNetPosition_LostFocus(object sender, EventArgs e)
        {
            // Dropping focus resets the shared token so other windows do not act on this grid's
            // last row.
            LoginManager.LastTokenSelected = 0;
            if (dataGridViewNetPosition.Rows.Count <= 0) return;
            dataGridViewNetPosition.ClearSelection();
        }

        #endregion

        #region Callback Event
        /// <summary>
        /// This can be called from a non-UI thread, so it re-enters itself on the UI thread before
        /// touching the table or grid.
        /// </summary>
        public async void NetPositionCallback(OmsDataSet dataSet)
        {
            try
            {
                // Invoke blocks the calling thread until the UI-thread call has finished.
                if (InvokeRequired)
                {
                    Invoke(new System.Action<OmsDataSet>(NetPositionCallback), new object[] { dataSet });
                }
                else
                {
                    // Checked row indexes refer to the old table and must not survive a new
                    // dataset.
                    _selectedRows.Clear();
                    // Clearing the previous table empties the grid bound to it until FilterData
                    // rebinds the new one.
                    _dtNetPositionTable.Clear();
                    // The new dataset's table replaces the reference. Populatevalue enriches it in
                    // place, and its FilterData then swaps in a filtered copy for display.
                    _dtNetPositionTable = dataSet.Tables["NetPosition"];
                    Populatevalue();
                    // Captions and layout are applied only to the first dataset. Later datasets
                    // are rebound through FilterData and keep the user's layout.
                    if (_isInitialLoad)
                    {
                        SetGridDataSource(_dtNetPositionTable);
                        _isInitialLoad = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Instance.Trace("Exception in position:\t " + ex);
            }
        }

        /// <summary>
        /// This copies table captions onto grid headers, then applies widths, the stored layout and
        /// the hidden columns, in that order. Each later step overrides the widths or visibility
        /// set by the earlier one.
        /// </summary>
        private void SetGridDataSource(DataTable dtNetPositionTable)
        {
            foreach (DataGridViewColumn column in dataGridViewNetPosition.Columns)
            {
                // Sel binds to "Select", which the dataset does not carry, so looking up its
                // caption would fail.
                if (column.Name == "Sel") continue;
                // Every grid column other than Sel must have its DataPropertyName in the table.
                // Otherwise the column lookup yields null before Caption is read.
                string caption = dtNetPositionTable.Columns[column.DataPropertyName].Caption;
                column.HeaderText = caption;
            }
            ColumnDisplayWidth();
            SetStoredInfo();
            HideColumns();
        }

        #endregion

        #region Filter CallBacks
        /// <summary>
        /// The product list is filled only once. CO and the product excluded for the current
        /// "EXCHANGE|SEGMENT" key (both upper-cased) are left out. savedproduct is static, so it is
        /// shared by every instance of this panel.
        /// </summary>
        public void SetProductSupported(List<string> productSupported)
        {
            if (cboProduct.Items.Count == 0)
            {
                string excludedProduct = "";
                // Both exchange and segment must have a selection here, because their text forms
                // the exclusion key. Example: NSE and FO give "NSE|FO".
                string exch_seg = cboExchange.SelectedItem.ToString().ToUpper() + "|" + cboSegment.SelectedItem.ToString().ToUpper();
                if (_exchSegProductExclusion.ContainsKey(exch_seg))
                    excludedProduct = _exchSegProductExclusion[exch_seg];
                // "All" is index 0, which the fallback below selects when nothing was saved.
                cboProduct.Items.Add("All");
                foreach (var item in productSupported)
                {
                    if (item == "CO" || item == excludedProduct)
                        continue;
                    cboProduct.Items.Add(item);
                }
            }
            if (!string.IsNullOrEmpty(savedproduct))
                cboProduct.SelectedItem = savedproduct;
            else
                cboProduct.SelectedIndex = 0;
            // This overwrites what cboproduct_SelectedIndexChanged stored a moment earlier. With
            // no saved product, the filter gets an empty string rather than "All".
            _selItemProduct = savedproduct;
        }
        #endregion

        #region Customer mapping
        public void SetClientMapping(Dictionary<string, AccountMaster> accountMasters)
        {
            // ClientNameMap is static and filled only once per process. All() is used as a loop
            // and its lambda always returns true, so every account is visited.
            if (ClientNameMap.Count <= 0)
                accountMasters.Values.All((am) => { ClientNameMap[am.AccountId] = am.AccountName; return true; });

            // The combo is rebuilt after the map is filled. It still lists only
            // LoginManager.ClientEntityID.
            LoadClientInfo();
        }

        private void cboClientId_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo's text is used, which is the logged-in entity id because the combo holds
            // nothing else.
            _textClientCode = cboClientID.Text;
        }

        private void cboClientID_Leave(object sender, EventArgs e)
        {
        }

        private string GetClientName(string clientId)
        {
            // An unknown id gives an empty name instead of a KeyNotFoundException.
            if (!ClientNameMap.ContainsKey(clientId))
                return "";
            return ClientNameMap[clientId];
        }

        private void LoadClientInfo()
        {
            // Clearing first keeps repeated calls from stacking entries. Index 0 is then the
            // single entry.
            cboClientID.Items.Clear();
            cboClientID.Items.Add(LoginManager.ClientEntityID);
            cboClientID.SelectedIndex = 0;
            cboClientID.Enabled = false;
        }
        #endregion

        #region  Callback FromDatagridView

        private void RightAlignColumns()
        {
            // The same names as _numericColumns. Only columns that exist in the grid are aligned.
            string[] col_list = new[] { "value", "pnl", "buy_value", "overnight_quantity", "day_buy_value", "day_buy_price",
        "overnight_buy_amount", "overnight_buy_quantity", "day_buy_quantity", "day_sell_value", "day_sell_price",
        "overnight_sell_amount", "overnight_sell_quantity", "dal_sell_quantity", "quantity", "last_price","unrealised","realised","sell_value","average_price","dayaverageprice","CFAverageprice","TdyNetQty","CFNetQty","CurrentValue"};

            foreach (string col in col_list)
            {
                DataGridViewColumn dgv_col = dataGridViewNetPosition.Columns[col];
                if (dgv_col == null) continue;
                dgv_col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
        }

        /// <summary>
        /// Interface member with no body. Rows reach this panel through NetPositionCallback.
        /// </summary>
        public void SetParams(OmsDataSet dataSet)
        {
        }

        /// <summary>
        /// The flags and subscriptions are released and the layout and filters are saved when the
        /// handle goes away.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // The base handling runs first. Unsubscribing then stops events from reaching a panel
            // whose handle is gone.
            base.OnHandleDestroyed(e);
            LoginManager.IsTradingWindowOpen = false;
            LoginManager.IsNetPosOpen = false;
            EventManager.Remove("UpdateSym", UpdateSym);
            EventManager.Remove("CustCol", OnCustCol);
            EventManager.Remove("ThemeChanged", ThemeChanged);
            EventManager.Remove("UpdateNetPosistion", UpdateNetPosistion);
            // The grid layout is saved before the combo choices. Only visible columns are stored.
            SaveGridProperties();
            SaveControls();
        }

        /// <summary>
        /// Writes the six combo selections as one comma-joined string under a per-user key. A null
        /// SelectedItem adds nothing between its commas, and RemoveEmptyEntries in SetControls then
        /// drops that field.
        /// </summary>
        private void SaveControls()
        {
            // The order written here must match the order SetControls reads.
            if (cboExchange != null && cboInstrument != null && cboOptionType != null && cboPositions != null && cboProduct != null && cboSegment != null)
                Store.Insert("CboNetPosition:" + LoginManager.UserName, cboExchange.SelectedItem + "," + cboInstrument.SelectedItem + "," + cboOptionType.SelectedItem + "," + cboPositions.SelectedItem + "," + cboProduct.SelectedItem + "," + cboSegment.SelectedItem);
        }

        /// <summary>
        /// The stored string is exchange, instrument, option type, positions, product, segment.
        /// RemoveEmptyEntries means an empty selection shifts the later fields, and fewer than six
        /// parts aborts the restore.
        /// </summary>
        private void SetControls()
        {
            // The key includes the user name, so each login restores its own filters.
            string control_vals = Store.Get("CboNetPosition:" + LoginManager.UserName);
            if (string.IsNullOrEmpty(control_vals)) return;
            // Example: "NSE,EQUITY,All,NET,MIS,CM" gives six parts. An empty exchange leaves five,
            // and the restore stops.
            string[] val = control_vals.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            if (val.Length < 6) return;
            // Exchange is set before segment because changing it repopulates the segment list.
            cboExchange.SelectedItem = val[0].Trim();
            // The option type, positions and product are set from the saved text.
            cboOptionType.SelectedItem = val[2].Trim();
            cboPositions.SelectedItem = val[3].Trim();
            // cboProduct has no items yet when the constructor runs this. savedproduct carries the
            // choice until SetProductSupported fills the list and selects it.
            savedproduct = val[4].Trim();
            cboProduct.SelectedItem = savedproduct;
            _selItemProduct = savedproduct;
            cboSegment.SelectedItem = val[5].Trim();
            // _selItemInst is set before the instrument because the segment handler reselects it
            // when its list is reloaded.
            _selItemInst = val[1].Trim();
            cboInstrument.SelectedItem = val[1].Trim();
        }
        #endregion

        #region Load Combos FilterFunctioniality

        private void LoadCombos()
        {
            // Selecting exchange index 0 fires its handler. That binds the segments and, through
            // the segment handler, the instruments, so _segment and _instrument must already be
            // loaded.
            LoadExchangeCombos();
            LoadPositionscombo();
            // The option type list is fixed, with "All" at index 0.
            cboOptionType.Items.AddRange(new string[] { "All", "Call", "Put" });
            cboOptionType.SelectedIndex = 0;
        }

        private void LoadExchangeCombos()
        {
            cboExchange.Items.Clear();
            cboExchange.Items.Add("All");
            // Entry i + 1 is the name of the broker's i-th market, and "All" stays at index 0.
            for (var i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                cboExchange.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            }
            cboExchange.SelectedIndex = 0;
        }

        private void LoadPositionscombo()
        {
            this.cboPositions.Items.Clear();
            // These four texts map to the codes in cboPositions_SelectedIndexChanged. The designer
            // hides this combo, so NET stays selected unless SetControls restores another value.
            object[] _Positons = { "NET", "Today", "Open", "Close" };
            this.cboPositions.Items.AddRange(_Positons);
            this.cboPositions.SelectedIndex = 0;
        }

        #endregion

        #region Clean Up

        #region Set Focus

        private void SetFocus()
        {
            dataGridViewNetPosition.Focus();
        }
        #endregion

        #region Custom Column
        /// <summary>
        /// The default layout shows the listed columns in order. Widths are indexed by display
        /// position starting at 1, so colwidth[0] is never read. The remaining columns are hidden
        /// and placed from display index 12 on.
        /// </summary>
        private void SetDefaultSetings()
        {
            // Sel is listed so that it stays visible. setcolumnIdex skips it when setting
            // positions and widths.
            string[] default_columns = { "Sel", "exchange", "tradingsymbol", "product", "quantity", "average_price", "last_price", "value", "CurrentValue", "unrealised", "realised" };
            int[] default_colwidth = { 30, 60, 120, 60, 60, 100, 120, 100, 80, 100, 80, 100 };
            int indexpos = 12;
            setcolumnIdex(default_columns, default_colwidth);
            foreach (DataGridViewColumn column in dataGridViewNetPosition.Columns)
            {
                // Visible is set to true here, since the Contains test has just passed.
                if (default_columns.Contains(column.Name))
                    column.Visible = default_columns.Contains(column.Name);
                else
                {
                    column.DisplayIndex = indexpos;
                    column.Visible = false;
                    indexpos++;
                }
            }
            // The defaults are stored at once, so later loads and the export find a layout.
            SaveGridProperties();
        }

        /// <summary>
        /// i starts at 1 and skips Sel, so "exchange" gets display index 1 and width 60.
        /// </summary>
        private void setcolumnIdex(string[] columns, int[] colwidth)
        {
            int i = 1;
            foreach (string colname in columns)
            {
                if (colname.ToUpper() == "SEL") continue;
                // Every name passed in must exist as a grid column.
                dataGridViewNetPosition.Columns[colname].DisplayIndex = i;
                dataGridViewNetPosition.Columns[colname].Width = colwidth[i];
                i++;
            }
        }

        /// <summary>
        /// A stored layout with one entry or none falls back to the defaults. Columns absent from
        /// the layout are hidden, and Sel is always shown.
        /// </summary>
        private void SetStoredInfo()
        {
            // A map from column name to stored DisplayIndex and ColumnWidth, saved by
            // SaveGridProperties under the same key.
            var gridItems = ClassColumnOrder.GetStoredData("NetPosition");
            if (gridItems == null || gridItems.Count <= 1)
            {
                SetDefaultSetings();
                return;
            }

            foreach (DataGridViewColumn column in dataGridViewNetPosition.Columns)
            {
                if (column.Name == "Sel")
                {
                    column.Visible = true;
                    continue;
                }
                // Columns the stored layout does not name, including new dataset columns, start
                // hidden.
                if (!gridItems.ContainsKey(column.Name))
                {
                    column.Visible = false;
                    continue;
                }
                column.Visible = true;
                column.DisplayIndex = gridItems[column.Name].DisplayIndex;
                column.Width = gridItems[column.Name].ColumnWidth;
            }
        }

        private void CreateDataTable()
        {
            // Only the symbol autocomplete list is cleared here. Populatevalue refills it from the
            // new dataset's symbols.
            txtSymbol.AutoCompleteCustomSource.Clear();
        }

        /// <summary>
        /// This recomputes the live columns only for rows whose Token matches the ticked token. It
        /// then resums the total MTM over every row of the displayed table. It relies on
        /// dBuyAvgPricePC, dSellAvgPricePC and avgPriceusedcomputation, which CalculateValues wrote
        /// earlier.
        /// </summary>
        private void UpdateLtp(int token)
        {
            try
            {
                bool hasToken = false;
                // There is nothing to do before the first dataset or when the filter leaves no
                // rows.
                if (_dtNetPositionTable == null || _dtNetPositionTable.Rows.Count <= 0) return;
                for (int i = 0; i < _dtNetPositionTable.Rows.Count; i++)
                {
                    // int.Parse throws on an empty Token. The outer catch then logs it and
                    // abandons the whole update, including the total.
                    int row_tok = int.Parse(_dtNetPositionTable.Rows[i]["Token"] + "");
                    // Row tokens of 0 or below never match, so a notification for token 0 updates
                    // no row.
                    if (!(row_tok > 0 && row_tok == token)) continue;
                    double ltp;
                    // A missing or unparsable last price leaves ltp at 0. Every ltp > 0 guard
                    // below then gives 0 unrealised.
                    double.TryParse(Symbol.Value(row_tok, "SYMBOL_TPRICE"), out ltp);
                    string assetClass = Symbols.Symbols.AssetClass(row_tok);
                    // The multiplier comes from the asset class through GetMultiplier: 1000 for
                    // CUR, the commodity multiplier for COM and 1 otherwise.
                    var multiplier = GetMultiplier(row_tok, assetClass);
                    int lotsize = 0;
                    int.TryParse(Symbols.Symbols.MktLot(row_tok), out lotsize);
                    // A missing or non-positive market lot is treated as 1.
                    if (lotsize <= 0) lotsize = 1;
                    // The instrument type name, tested further down for an OPT prefix.
                    string segment = Symbols.Symbols.insname(Symbols.Symbols.InstrumentType(row_tok));
                    double dayclose = 0;
                    // Previous close. A value of 0 makes rows with carried-forward quantity show
                    // "NA".
                    double.TryParse(Symbol.Value(row_tok, "SYMBOL_CLOSE"), out dayclose);

                    double tdy_buyqty = 0;
                    double.TryParse(_dtNetPositionTable.Rows[i]["day_buy_quantity"] + "", out tdy_buyqty);
                    double tdy_sellqty = 0;
                    double.TryParse(_dtNetPositionTable.Rows[i]["day_sell_quantity"] + "", out tdy_sellqty);
                    double cfbuyqty = 0;
                    double.TryParse(_dtNetPositionTable.Rows[i]["overnight_buy_quantity"] + "", out cfbuyqty);
                    double cfsellqty = 0;
                    double.TryParse(_dtNetPositionTable.Rows[i]["overnight_sell_quantity"] + "", out cfsellqty);
                    double netqty = 0f;
                    double.TryParse(_dtNetPositionTable.Rows[i]["quantity"] + "", out netqty);
                    double daybuyAvgPrice = 0;
                    double.TryParse(_dtNetPositionTable.Rows[i]["day_buy_price"] + "", out daybuyAvgPrice);
                    double daySellAvgPrice = 0;
                    double.TryParse(_dtNetPositionTable.Rows[i]["day_sell_price"] + "", out daySellAvgPrice);
                    double realisedmtm = 0;
                    double.TryParse(_dtNetPositionTable.Rows[i]["realised"] + "", out realisedmtm);
                    double cfBuyAvgPriceBk = 0;
                    double.TryParse(_dtNetPositionTable.Rows[i]["dBuyAvgPricePC"] + "", out cfBuyAvgPriceBk);
                    double cfSellAvgPriceBk = 0;
                    double.TryParse(_dtNetPositionTable.Rows[i]["dSellAvgPricePC"] + "", out cfSellAvgPriceBk);
                    double avgprice = 0;
                    double.TryParse(_dtNetPositionTable.Rows[i]["avgPriceusedcomputation"] + "", out avgprice);
                    double unrealisedMtm = 0f;
                    // The cf averages win over the day averages whenever cf quantity exists. The
                    // block at the next check repeats this for rows that have both, so day
                    // averages are used only for day-only rows.
                    if (cfbuyqty > 0 || cfsellqty > 0)
                    {
                        unrealisedMtm = ltp > 0 ? CalculateUnRealizeMtm(ltp, netqty, cfBuyAvgPriceBk, cfSellAvgPriceBk, multiplier, avgprice) : 0;
                    }
                    else if (tdy_buyqty > 0 || tdy_sellqty > 0)
                    {
                        unrealisedMtm = ltp > 0 ? CalculateUnRealizeMtm(ltp, netqty, daybuyAvgPrice, daySellAvgPrice, multiplier, avgprice) : 0;
                    }

                    if (tdy_buyqty > 0 || tdy_sellqty > 0)
                    {
                        if (cfbuyqty > 0 || cfsellqty > 0)
                        {
                            unrealisedMtm = ltp > 0 ? CalculateUnRealizeMtm(ltp, netqty, cfBuyAvgPriceBk, cfSellAvgPriceBk, multiplier, avgprice) : 0;
                        }
                    }
                    realisedmtm = double.IsNaN(realisedmtm) ? 0 : realisedmtm;
                    unrealisedMtm = double.IsNaN(unrealisedMtm) ? 0 : unrealisedMtm;
                    double dMtm = realisedmtm + unrealisedMtm;

                    double cfcosttoDisplay;
                    double.TryParse(_dtNetPositionTable.Rows[i]["overnight_buy_amount"] + "", out cfcosttoDisplay);
                    double cfSellAmountBeforeMarket;
                    double.TryParse(_dtNetPositionTable.Rows[i]["overnight_sell_amount"] + "", out cfSellAmountBeforeMarket);
                    bool isPOfilePostion = true;
                    double realizedXpnl = 0;
                    if (cfbuyqty > 0 || cfsellqty > 0)
                    {
                        // Only options with carried-forward quantity go through the check that
                        // picks between the two formulas.
                        if (segment.ToUpper().StartsWith("OPT")) isPOfilePostion = CheckFileIsPosorBackoffice(row_tok, cfcosttoDisplay, cfSellAmountBeforeMarket, cfbuyqty, cfsellqty, multiplier, lotsize);
                        if (isPOfilePostion)
                            realizedXpnl = (ltp > 0) ? CalculatePnL(ltp, netqty, daybuyAvgPrice, daySellAvgPrice, multiplier, avgprice) : 0;
                        else
                            realizedXpnl = realisedmtm + unrealisedMtm;

                    }

                    // Both figures use the symbol's own price format string.
                    string dMtmValue = dMtm.ToString(Symbols.Symbols.PriceFormatString(row_tok));
                    string unrealisedmtmvalues = unrealisedMtm.ToString(Symbols.Symbols.PriceFormatString(row_tok));

                    if (cfbuyqty > 0 || cfsellqty > 0)
                    {
                        if (dayclose == 0)
                        {
                            dMtmValue = "NA";
                            unrealisedmtmvalues = "NA";
                        }


                    }
                    // realizedXpnl is overwritten here regardless of the branch above.
                    realizedXpnl = realisedmtm + unrealisedMtm;
                    double productwisevalue = 0;

                    // Current value is ltp times the absolute net quantity, with the sign stripped
                    // through its text. Example: ltp 50 and net -20 give 1000.
                    if (netqty != 0)
                        productwisevalue = ltp * int.Parse(netqty.ToString().Replace("-", ""));

                    if (netqty != 0)
                        CalculateOverallPnL(ltp, netqty, avgprice, multiplier);

                    // Only these four columns change per tick. Realised, the averages and the
                    // quantities stay as CalculateValues left them.
                    _dtNetPositionTable.Rows[i]["last_price"] = ltp.ToString(Symbols.Symbols.PriceFormatString(row_tok));
                    _dtNetPositionTable.Rows[i]["unrealised"] = unrealisedmtmvalues;
                    _dtNetPositionTable.Rows[i]["dMtm"] = dMtmValue;
                    _dtNetPositionTable.Rows[i]["CurrentValue"] = productwisevalue.ToString((Symbols.Symbols.PriceFormatString(row_tok)));
                    // The repaint re-runs the colour rule in DataGridViewNetPosition_Cellpainting
                    // on the new values.
                    dataGridViewNetPosition.Invalidate();
                    hasToken = true;
                }
                // The total is reset before the sum. It is only redrawn when a row matched, so
                // ticks for tokens not in the table leave the label unchanged.
                totalmtm = 0;
                if (hasToken)
                {
                    for (int j = 0; j < _dtNetPositionTable.Rows.Count; j++)
                    {
                        try
                        {
                            double mtmval = 0f;
                            // Rows showing "NA" fail the parse and add 0.
                            double.TryParse(_dtNetPositionTable.Rows[j]["dMtm"] + "", out mtmval);
                            totalmtm += mtmval;
                        }
                        catch (Exception ex1) { Logs.Write(ex1, "UpdateLtpInNetPositionMtm"); }

                    }
                    // N2 gives two decimals with group separators. Example: 12345.6 shows as
                    // 12,345.60 in a culture that groups with commas.
                    lbltotmtm.Text = "Total MTM: " + string.Format("{0:N2}", totalmtm);
                    // A total of exactly 0 is shown in red here. SetLables leaves the colour
                    // unchanged in that case.
                    lbltotmtm.ForeColor = (totalmtm > 0) ? Color.Green : Color.Red;
                }

            }
            catch (System.Exception ex) { Logs.Write(ex, "UpdateLtpInNetPosition"); }
        }

        private void UpdateSym(object obj)
        {
            if (obj == null) return;
            // The payload must be a boxed int token. Any other type throws InvalidCastException at
            // this cast.
            int token = (int)obj;
            UpdateLtp(token);
        }

        #region Events
        private void OnCustCol(object obj)
        {
            // Only notifications for this grid's layout key reapply the stored layout.
            if (obj.ToString() != "NetPosition") return;
            SetStoredInfo();
        }

        private void ThemeChanged(object obj)
        {
            dataGridViewNetPosition.BackgroundColor = Themes.Color1;
            dataGridViewNetPosition.RowsDefaultCellStyle.BackColor = TableDefaults.RowColor;
            dataGridViewNetPosition.AlternatingRowsDefaultCellStyle.BackColor = TableDefaults.AlternateRowColor;
            dataGridViewNetPosition.RowsDefaultCellStyle.ForeColor = TableDefaults.ItemsColor;
            dataGridViewNetPosition.AlternatingRowsDefaultCellStyle.ForeColor = TableDefaults.ItemsColor;
            dataGridViewNetPosition.ColumnHeadersDefaultCellStyle.BackColor = TableDefaults.HeaderBackColor;
            dataGridViewNetPosition.ColumnHeadersDefaultCellStyle.Font = TableDefaults.HeaderFont;
            dataGridViewNetPosition.ColumnHeadersDefaultCellStyle.ForeColor = TableDefaults.HeaderForeColor;
            // Selected text is forced to black whatever the theme.
            dataGridViewNetPosition.RowsDefaultCellStyle.SelectionForeColor = Color.Black;
        }
        #endregion
        #endregion

        #region ToolStrip and Xl
        private void LoadXl()
        {
            // A one-button tool strip hosted in PnlImage. Its click runs OnCopyExcel.
            var ts = new ToolStrip();
            var tsbExp = new ToolStripButton(Images.Images.Get("COPYTOEXCEL")) { ToolTipText = "Export To Excel" };
            tsbExp.Click += OnCopyExcel;
            ts.Items.Add(tsbExp);
            ts.BackColor = Color.Transparent;
            ts.GripStyle = ToolStripGripStyle.Hidden;
            ts.Cursor = Cursors.Hand;
            ts.Renderer = new ToolStripOverride();
            PnlImage.Controls.Add(ts);
        }

        /// <summary>
        /// The export uses the filtered table with the stored layout. When there is no layout, the
        /// defaults are saved first so the export has a column set.
        /// </summary>
        private void OnCopyExcel(object sender, EventArgs e)
        {
            if (dataGridViewNetPosition.RowCount <= 0)
            {
                OmsConfirmBox.Show("There is no record for exporting the Excel", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Exclamation);
                return;
            }
            var gridItems = ClassColumnOrder.GetStoredData("NetPosition");
            // SetDefaultSetings saves the default layout, so the second read finds it.
            if (gridItems == null)
            {
                SetDefaultSetings();
                gridItems = ClassColumnOrder.GetStoredData("NetPosition");
            }
            ExportToXLProcess.ExportToXl(_dtNetPositionTable, "Net Position", gridItems);
        }
        #endregion

        #region CustomColumn
        private void LoadCustomColumn()
        {
            // Same tool strip pattern as LoadXl, placed in pnlCust. Its click opens the customize
            // window.
            var ts = new ToolStrip();
            var tsbExp = new ToolStripButton(Images.Images.Get("CUSTOMIZE")) { ToolTipText = "Customize Column" };
            tsbExp.Click += OnCustomCol;
            ts.Items.Add(tsbExp);
            ts.BackColor = Color.Transparent;
            ts.GripStyle = ToolStripGripStyle.Hidden;
            ts.Cursor = Cursors.Hand;
            ts.Renderer = new ToolStripOverride();
            pnlCust.Controls.Add(ts);
        }

        /// <summary>
        /// Only one customize window is open at a time.
        /// </summary>
        private void OnCustomCol(object sender, EventArgs e)
        {
            if ((_detailForm != null) && (!_detailForm.IsDisposed))
                return;
            // The key passed here is the one SetStoredInfo and OnCustCol use for this grid.
            _detailForm = new FrmCustomizeColumn(dataGridViewNetPosition, "NetPosition")
            {
                Height = 260,
                Width = 390,
                Text = "Net Position Columns",
                StartPosition = FormStartPosition.CenterScreen,
            };
            _detailForm.Show();
        }
        #endregion
        #endregion

        #region Resort
        public DataTable ReSort(DataTable dataTable, string colName, string sortdirection)
        {
            // The sort expression is the column name and ASC or DESC. Example: "tradingsymbol
            // DESC".
            dataTable.DefaultView.Sort = colName + " " + sortdirection;
            // ToTable returns a new table in view order. The source table's Rows keep their
            // original order.
            return dataTable.DefaultView.ToTable();
        }

        #region DatagridView Event Actions
        /// <summary>
        /// Column 0 is the Sel checkbox. A null cell counts as unchecked, so the first click checks
        /// it. BO and CO rows are refused before toggling.
        /// </summary>
        private void dataGridViewNetPosition_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dataGridViewNetPosition.Rows.Count <= e.RowIndex) return;

                int tok = 0;
                int.TryParse(dataGridViewNetPosition.Rows[e.RowIndex].Cells["Token"].Value + "", out tok);
                // Any click, on any column, publishes the row's token to other windows.
                LoginManager.LastTokenSelected = tok;

                if (e.RowIndex > -1 && e.ColumnIndex == 0)
                {
                    // The product is read before toggling, so BO and CO rows never enter
                    // _selectedRows.
                    _product = dataGridViewNetPosition.Rows[e.RowIndex].Cells["product"].Value + "";
                    if (_product.ToLower() == "bo" || _product.ToLower() == "co")
                    {
                        OmsConfirmBox.Show("BO or CO order not allowed to square off from positions ", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Information);
                        return;
                    }
                    if (dataGridViewNetPosition[0, e.RowIndex].Value == null)
                        dataGridViewNetPosition[0, e.RowIndex].Value = true;
                    else
                        dataGridViewNetPosition[0, e.RowIndex].Value = !((bool)dataGridViewNetPosition[0, e.RowIndex].Value);
                    // _selectedRows holds grid row indexes, valid only until the grid is rebound.
                    // Resorting, refiltering and new data clear it for that reason.
                    if ((bool)dataGridViewNetPosition[0, e.RowIndex].Value)
                        _selectedRows.Add(e.RowIndex);
                    else _selectedRows.Remove(e.RowIndex);
                    // The enabled state of the quantity and price boxes is re-evaluated for the
                    // new checked count.
                    QtyPriceTextEnable();
                }
            }
            catch (Exception ex) { Logs.Write("Netposition cell click: " + ex); }

        }

        /// <summary>
        /// Only a row becoming selected updates the shared token. Deselection events return after
        /// clearing the table selection.
        /// </summary>
        private void dataGridViewNetPosition_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            Core.Table.Table.ClearSelection();
            if (e == null) return;
            if ((e.StateChanged != DataGridViewElementStates.Selected) || !e.Row.Selected) return;
            if (dataGridViewNetPosition == null || dataGridViewNetPosition.Rows.Count <= e.Row.Index) return;
            _selectedRow = e.Row.Index;
            // The symbol token is derived from the instrument_token text through Helper.
            var instId = dataGridViewNetPosition.Rows[e.Row.Index].Cells["instrument_token"].Value + "";
            _selectedtoken = Helper.GetTokenFromInstruemntToken(instId);
            _cMenuSym.selectedToken = _selectedtoken;
            LoginManager.LastTokenSelected = _selectedtoken;
        }


        /// <summary>
        /// Tab, F1 and F2 without Alt or Shift open shortcut windows for the selected token. Enter
        /// applies the filters.
        /// </summary>
        private void dataGridViewNetPosition_KeyDown(object sender, KeyEventArgs e)
        {
            Keys keyData = e.KeyCode;
            if (keyData == Keys.Tab
            || keyData == Keys.F1
            || keyData == Keys.F2)
            {
                // Alt or Shift alone blocks the shortcut. Other modifiers, such as Control, still
                // open it.
                if (e.Modifiers != Keys.Alt && e.Modifiers != Keys.Shift)
                    ShortcutKeyInvoke.InvokeWindow(e.KeyCode, _selectedtoken);
            }
            if (e.KeyCode != Keys.Return) return;
            // Marking the key handled stops the grid's own Enter handling, and the filters are
            // applied instead.
            e.Handled = true;
            btnApply_Click(null, null);
        }

        /// <summary>
        /// Each header click flips the direction. The direction in force before the click is stored
        /// in OmsApi.positionSortDirection, and GirdSort reapplies it on later refilters.
        /// </summary>
        private void dataGridViewNetPosition_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Re-sorting changes row positions, so the checked row indexes are dropped.
            _selectedRows.Clear();
            if (dataGridViewNetPosition == null) return;
            if (dataGridViewNetPosition.Rows.Count <= 0) return;

            _defaultSortCoumnName = dataGridViewNetPosition.Columns[e.ColumnIndex].Name;
            // Example: on the first click "ASC" is stored here, and the numeric branch below then
            // sorts descending.
            OmsApi.positionSortDirection = _sortDirection;
            _sortDirection = _sortDirection == "ASC" ? "DESC" : "ASC";

            // Only numeric columns are re-sorted immediately. A text column just records its name
            // and direction, which take effect at the next FilterData.
            if (_numericColumns.Contains(_defaultSortCoumnName))
            {
                if (_sortDirection == "ASC")
                {
                    // Cells that do not parse sort as 0, so blanks sit among zero values.
                    DataTable sortedTable = _dtNetPositionTable.AsEnumerable()
                                            .OrderBy(r =>
                                            {
                                                string temp_val = r.Field<object>(_defaultSortCoumnName) + "";
                                                double parsedValue = 0;
                                                if (double.TryParse(temp_val, out parsedValue))
                                                    return parsedValue;
                                                else
                                                    return 0;
                                            })
                                            .CopyToDataTable();
                    _dtNetPositionTable = sortedTable;
                    // The stored sorter id is the value _sortOrder held before this click.
                    OmsApi.positionSorterId = _sortOrder;
                    // Recording 0 means the next numeric click stores "ascending" in
                    // positionSorterId.
                    _sortOrder = 0;
                }
                else
                {
                    DataTable sortedTable = _dtNetPositionTable.AsEnumerable()
                                            .OrderByDescending(r =>
                                            {
                                                string temp_val = r.Field<object>(_defaultSortCoumnName) + "";
                                                double parsedValue = 0;
                                                if (double.TryParse(temp_val, out parsedValue))
                                                    return parsedValue;
                                                else
                                                    return 0;
                                            })
                                            .CopyToDataTable();

                    _dtNetPositionTable = sortedTable;
                    OmsApi.positionSorterId = _sortOrder;
                    // Recording 1 means the next numeric click stores "descending" in
                    // positionSorterId.
                    _sortOrder = 1;
                }
                // Rebinding replaces the grid rows with the newly ordered table.
                bindingSource.DataSource = _dtNetPositionTable;
                dataGridViewNetPosition.DataSource = this.bindingSource;
                var offset = dataGridViewNetPosition.HorizontalScrollingOffset;
                dataGridViewNetPosition.HorizontalScrollingOffset = offset;
            }
        }

        #endregion
        #endregion

        #region Filter Events
        private void txtSymbol_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Assigning the segment DataSource fires cboSegment_SelectedIndexChanged, which reloads
        /// the instrument list.
        /// </summary>
        private void cboExchange_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboExchange.SelectedIndex >= 0 && cboExchange.SelectedIndex < _segment.Length)
            {
                _selItemExg = cboExchange.SelectedItem?.ToString();
                // The id from Helper.GetExchangeId, not the combo position, picks the segment
                // list.
                _selIndExg = Helper.GetExchangeId(_selItemExg);
                cboSegment.DataSource = _segment[_selIndExg];
                cboSegment.SelectedIndex = 0;
            }
        }

        private void cboSegment_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboSegment.SelectedIndex < 0) return;

            // Binding a new instrument list fires cboInstrument_SelectedIndexChanged for its first
            // item before the reselect below.
            cboInstrument.DataSource = _instrument[_selIndExg][cboSegment.SelectedIndex];
            _selIndSeg = cboSegment.SelectedIndex;
            // _selIndSeg is never negative here, because of the return above.
            _selItemSeg = _selIndSeg < 0 ? "" : cboSegment.SelectedItem.ToString();
            if (!string.IsNullOrEmpty(_selItemInst))
                cboInstrument.SelectedItem = _selItemInst;
        }

        private void cboproduct_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selIndProduct = cboProduct.SelectedIndex;
            // The text, including "All", goes into the row filter unchanged.
            _selItemProduct = _selIndProduct < 0 ? "" : cboProduct.SelectedItem.ToString();
        }

        /// <summary>
        /// The user's instrument is remembered so that a reload of the list keeps it selected.
        /// EQUITY disables option type and expiry, futures disable only option type, and every
        /// other instrument enables both.
        /// </summary>
        private void cboInstrument_SelectedIndexChanged(object sender, EventArgs e)
        {
            var prev_val = cboInstrument.SelectedItem.ToString();
            _selIndInst = cboInstrument.SelectedIndex;
            if (_selIndInst < 0)
            {
                _selItemInst = "";
                return;
            }

            // _selItemInst changes only when the newly selected item differs from it, ignoring
            // case.
            if (!string.IsNullOrEmpty(prev_val) && prev_val.ToLower() != _selItemInst.ToLower())
                _selItemInst = cboInstrument.SelectedItem.ToString();

            // The instrument code decides which of the option-type and expiry filters stay usable.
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

            // Setting the selection from inside this handler re-enters it only when the index
            // actually changes.
            if (string.IsNullOrEmpty(_selItemInst))
                cboInstrument.SelectedIndex = 0;
            else
                cboInstrument.SelectedItem = _selItemInst;
        }

        private void cboExpiryDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selIndExpiry = cboExpiryDate.SelectedIndex;
            _selItemExpiry = _selIndExpiry < 0 ? "" : cboExpiryDate.SelectedItem.ToString();
        }

        /// <summary>
        /// The positions filter is passed on as A, D, O or C; any other text maps to A.
        /// </summary>
        private void cboPositions_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selIdxPositions = cboPositions.SelectedIndex;
            // The comparison is case-insensitive because the text is upper-cased first.
            switch ((_selIdxPositions < 0 ? "" : this.cboPositions.SelectedItem.ToString()).ToUpper())
            {
                case "NET":
                    _selItemPositions = "A";
                    break;
                case "TODAY":
                    _selItemPositions = "D";
                    break;
                case "OPEN":
                    _selItemPositions = "O";
                    break;
                case "CLOSE":
                    _selItemPositions = "C";
                    break;
                default:
                    _selItemPositions = "A";
                    break;
            }
        }

        private void cboOptionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selIndOptionType = cboOptionType.SelectedIndex;
            _selItemOptionType = _selIndOptionType < 0 ? "" : cboOptionType.SelectedItem.ToString();
        }

        /// <summary>
        /// The button stays disabled while requests are built and sent, to block a second
        /// submission. Every early exit below re-enables it.
        /// </summary>
        private void btnSquareOFF_Click(object sender, EventArgs e)
        {
            // This path takes the typed price and quantity into account, unlike square off all.
            _isSquareoffAll = false;
            btnSquareOff.Enabled = false;
            if (dataGridViewNetPosition == null || dataGridViewNetPosition.Rows.Count <= 0)
            {
                OmsConfirmBox.Show("Please select a Position to square off", OmsConfirmBox.Buttons.OK, ParentForm);
                btnSquareOff.Enabled = true;
                return;
            }

            if (_selectedRows.Count <= 0)
            {
                OmsConfirmBox.Show("Please select atleast one position to square off ", ParentForm);
                btnSquareOff.Enabled = true;
                return;
            }
            // A price is required only when neither market nor LTP is chosen and the price box is
            // enabled.
            if (!chkMarketPrice.Checked && txtPrice.Enabled && !chkLtp.Checked && string.IsNullOrEmpty(txtPrice.Text))
            {
                OmsConfirmBox.Show("Price field can't be empty for Limit orders", ParentForm);
                btnSquareOff.Enabled = true;
                return;
            }
            // A quantity is required only when entire quantity is unchecked and the quantity box
            // is enabled.
            if (!chkEntireQty.Checked && txtQty.Enabled && string.IsNullOrEmpty(txtQty.Text))
            {
                OmsConfirmBox.Show("Qty field can't be empty for Limit orders", ParentForm);
                btnSquareOff.Enabled = true;
                return;
            }

            // Requests left over from an earlier attempt are discarded before rebuilding.
            _squareOffOrderRequests.Clear();
            // _product and _netqty are fields that GetOrderPlaceValues reads, so they must be set
            // for each row before that call.
            _selectedRows.ForEach(i =>
            {
                int tok;
                // Rows whose Token is 0 or does not parse get no request.
                int.TryParse(dataGridViewNetPosition.Rows[i].Cells["Token"].Value + "", out tok);
                if (tok > 0)
                {
                    _product = dataGridViewNetPosition.Rows[i].Cells["product"].Value + "";
                    // Commas are removed so that a formatted quantity such as "1,500" parses as
                    // 1500.
                    _netqty = dataGridViewNetPosition.Rows[i].Cells["quantity"].Value.ToString().Replace(",", "") ?? "";
                    if (int.Parse(_netqty.ToString()) == 0)
                    {
                        OmsConfirmBox.Show("Can't place square off order for zero quantity - " + dataGridViewNetPosition.Rows[i].Cells["tradingsymbol"].Value.ToString(), OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Information);
                        btnSquareOff.Enabled = true;
                        // This return leaves only the lambda. Other checked rows are still
                        // processed.
                        return;
                    }
                    string symbol = dataGridViewNetPosition.Rows[i].Cells["tradingsymbol"].Value + "";

                    // One request is appended, or none when the typed quantity fails its checks.
                    GetOrderPlaceValues(tok, symbol);
                }
            });
            // Every row may have been skipped or refused. Nothing is sent, and the button is
            // re-enabled.
            if (_squareOffOrderRequests.Count == 0)
            {
                btnSquareOff.Enabled = true;
                return;
            }
            // The first request's instrument token identifies the symbol named in the
            // single-position question.
            string instrument_token = _squareOffOrderRequests[0].InstrumentToken;

            string symbolValue = dataGridViewNetPosition.Rows
                      .Cast<DataGridViewRow>()
                      .Where(row => row.Cells["instrument_token"].Value != null && row.Cells["instrument_token"].Value.ToString() == instrument_token)
                      .Select(row => row.Cells["tradingsymbol"].Value?.ToString())
                      .FirstOrDefault();

            // With one request, the symbol shown comes from the first request's instrument token.
            string confirmationText = _squareOffOrderRequests.Count > 1 ? "Do you want to square off multiple positions?" : "Do you want to square off " + symbolValue + "?";

            // The dialog receives the full request list and count. Any answer other than Yes
            // cancels with nothing sent.
            if (DialogResult.Yes != FrmSquareOffConfirmation.Show(confirmationText, "", _squareOffOrderRequests.Count, _squareOffOrderRequests, ParentForm))
            {
                btnSquareOff.Enabled = true;
                return;
            }
            try
            {
                bool orderplaced = true;
                int successCnt = 0;
                bool isredirected = false;
                // The batch flag is set only when more than one row is checked.
                if (_selectedRows.Count > 1)
                {
                    Helper.IsMultipleSquareoff = true;
                }
                // The manual-activity flag stays set while orders are sent, and is cleared after
                // the pause below or in the catch.
                Helper.IsManualActivity = true;
                _squareOffOrderRequests.ForEach(i =>
                {
                    var product = i.Product.ToString();
                    // D and MTF products first go through eDIS verification. A redirect or cancel
                    // skips that request, and the redirect flag carries over to the following
                    // requests.
                    if (product == "D" || product == "MTF")
                    {
                        isredirected = VerifyEdis.VerifyEdisValidation(i.InstrumentToken, i.Quantity.Value, ParentForm, isredirected, false);
                        if (isredirected || VerifyEdis.ediscancel) return;
                    }
                    // The symbol is looked up by matching instrument_token in the grid, and is
                    // used in the failure message.
                    string symbol = dataGridViewNetPosition.Rows
                        .Cast<DataGridViewRow>()
                        .Where(row => row.Cells["instrument_token"].Value != null && row.Cells["instrument_token"].Value.ToString() == i.InstrumentToken)
                        .Select(row => row.Cells["tradingsymbol"].Value?.ToString())
                        .FirstOrDefault();

                    // orderplaced reflects only the last request sent, while successCnt counts
                    // every success. The messages below combine the two.
                    orderplaced = SquareOffOrderInitiate(i, symbol);
                    if (orderplaced)
                        successCnt++;
                });
                _squareOffOrderRequests.Clear();
                if (_selectedRows.Count > 0)
                {
                    // These sleeps block the UI thread. Helper.IsMultipleSquareoff and
                    // Helper.IsManualActivity are reset after them, or in the catch.
                    System.Threading.Thread.Sleep(100);
                    // The books are refreshed when the last send or any send succeeded, or when
                    // the websocket connection is flagged closed.
                    if (orderplaced || successCnt > 0 || LoginAPiBridge.iswebsocketConnectionclosed)
                    {
                        EventManager.Invoke("UpdateTradeBook", "");
                        EventManager.Invoke("UpdateOrderBook", "");
                        EventManager.Invoke("UpdateNetPosistion", "");
                    }
                    // Full success needs the last send to succeed. The partial message needs the
                    // last send to fail and some, but not all, of more than one checked row to
                    // succeed. Example: three checked, two succeed and the last fails, so the
                    // partial message is shown.
                    if (orderplaced && successCnt > 0)
                        OmsNotifyBox.Show("Square off order has been initiated", null);
                    else if (!orderplaced && successCnt > 0 && _selectedRows.Count > 1 && successCnt < _selectedRows.Count)
                        OmsConfirmBox.Show("Square off order has been initiated partially.\r\nPlease check Order Book(F3) to know the status of the orders", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Information);
                    System.Threading.Thread.Sleep(500);
                    Helper.IsMultipleSquareoff = false;
                    Helper.IsManualActivity = false;
                }
            }
            catch (Exception ex)
            {
                Logs.Write("Net posotion square off:\t" + ex);
                Helper.IsMultipleSquareoff = false;
                Helper.IsManualActivity = false;
                OmsConfirmBox.Show("Error to initiate square off order", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Error);
            }
            // Checked boxes, option defaults and the checked list are reset whether the sends
            // succeeded or threw.
            ClearSelection();
            btnSquareOff.Enabled = true;
        }

        /// <summary>
        /// Square off all is limited to market or last-price orders. A typed price is refused and
        /// the market option is re-checked. BO, CO and zero-quantity rows are skipped.
        /// </summary>
        private void btnSquareOffAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Set before the requests are built, so GetOrderPlaceValues takes the whole net
                // quantity at market or LTP.
                _isSquareoffAll = true;
                bool isredirected = false;
                Helper.IsManualActivity = true;
                Helper.IsMultipleSquareoff = true;
                if (dataGridViewNetPosition == null || dataGridViewNetPosition.Rows.Count <= 0)
                {
                    OmsConfirmBox.Show("Please select a Position to square off", OmsConfirmBox.Buttons.OK, ParentForm);
                    return;
                }
                if (txtPrice.Enabled)
                {
                    txtPrice.Enabled = false;
                    OmsConfirmBox.Show("Please select any one option to Square off at Market price or ltp", OmsConfirmBox.Buttons.OK, ParentForm);
                    chkMarketPrice.Checked = true;
                    txtPrice.Text = "";
                    return;
                }
                _squareOffOrderRequests.Clear();
                // These are the displayed, filtered rows, so the current filter limits which
                // positions are squared off.
                foreach (DataGridViewRow row in dataGridViewNetPosition.Rows)
                {
                    // Without a Token column the loop stops and no requests are built.
                    if (!dataGridViewNetPosition.Columns.Contains("Token"))
                    {
                        Logs.Instance.Trace("Column : Token not contains in dataGridViewNetPosition");
                        break;
                    }
                    _product = row.Cells["product"].Value + "";
                    if (_product.ToLower() == "bo" || _product.ToLower() == "co") continue;
                    int tok;
                    int.TryParse(row.Cells["Token"].Value + "", out tok);
                    if (tok > 0)
                    {
                        _netqty = row.Cells["quantity"].Value.ToString().Replace(",", "") ?? "";
                        // Zero-quantity rows are skipped without a message, unlike the single
                        // square off, which warns.
                        if (int.Parse(_netqty) == 0) continue;

                        string symbol = row.Cells["tradingsymbol"].Value + "";

                        GetOrderPlaceValues(tok, symbol);
                    }
                }
                // The wording follows chkLtp, which is the same choice GetOrderPlaceValues makes
                // between a LIMIT at LTP and MARKET.
                var orderType = chkLtp.Checked ? "at Ltp price" : "at Market price";
                // Two confirmations are required before any order is sent.
                if (DialogResult.Yes != OmsConfirmBox.Show("Do you want to square off all positions " + orderType + "?",
                        OmsConfirmBox.Buttons.YesNo, OmsConfirmBox.Icons.Question))
                    return;
                // The second confirmation shows the request list before any order is sent.
                if (DialogResult.Yes != FrmSquareOffConfirmation.Show("Reconfirm you want to square off all positions?", "", _squareOffOrderRequests.Count, _squareOffOrderRequests, ParentForm))
                    return;
                _isSquareoffAll = true;
                btnSquareOffAll.Enabled = false;
                bool orderplaced = true;
                int successCnt = 0;

                _squareOffOrderRequests?.ForEach(i =>
                {
                    // _product is reused to hold the product of each request while sending.
                    _product = i.Product + "";
                    if (_product == "D" || _product == "MTF")
                    {
                        isredirected = VerifyEdis.VerifyEdisValidation(i.InstrumentToken, i.Quantity.Value, ParentForm, isredirected, false);
                        if (isredirected || VerifyEdis.ediscancel) return;
                    }
                    string symbol = dataGridViewNetPosition.Rows
                        .Cast<DataGridViewRow>()
                        .Where(row => row.Cells["instrument_token"].Value != null && row.Cells["instrument_token"].Value.ToString() == i.InstrumentToken)
                        .Select(row => row.Cells["tradingsymbol"].Value?.ToString())
                        .FirstOrDefault();
                    orderplaced = SquareOffOrderInitiate(i, symbol);
                    if (orderplaced)
                        successCnt++;
                });
                _isSquareoffAll = false;
                System.Threading.Thread.Sleep(200);
                // The books refresh only when at least one send succeeded.
                if (successCnt > 0)
                {
                    EventManager.Invoke("UpdateTradeBook", "");
                    EventManager.Invoke("UpdateOrderBook", "");
                    EventManager.Invoke("UpdateNetPosistion", "");
                }
                // The partial check compares against the displayed row count, which includes
                // skipped BO, CO and zero-quantity rows.
                if (orderplaced)
                    OmsNotifyBox.Show("Square off all positions has been initiated", null);
                else if (!orderplaced && successCnt > 0 && dataGridViewNetPosition.Rows.Count > 1 && successCnt < dataGridViewNetPosition.Rows.Count)
                    OmsConfirmBox.Show("Square off all positions has been initiated partially.\r\nPlease check Order Book(F3) to know the status of the orders", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Information);
                ClearSelection();
                btnSquareOffAll.Enabled = true;
                System.Threading.Thread.Sleep(500);
                Helper.IsManualActivity = false;
                Helper.IsMultipleSquareoff = false;
            }
            catch (Exception ex)
            {
                Logs.Trace("Error in square off all:\t" + ex);
                Helper.IsManualActivity = false;
                Helper.IsMultipleSquareoff = false;
            }
        }

        /// <summary>
        /// Conversion acts on the highlighted row (_selectedRow), not on the checked list. More
        /// than one checked row is refused.
        /// </summary>
        private void btnConvertPositions_Click(object sender, EventArgs e)
        {
            // The checked list is consulted only to refuse more than one checked row. The
            // conversion itself uses the highlighted row.
            if (_selectedRows.Count > 1)
            {
                OmsConfirmBox.Show("Please select one position for conversion", OmsConfirmBox.Buttons.OK, ParentForm);
                return;
            }
            // _selectedRow is -1 when nothing was highlighted at the last Refresh.
            if (dataGridViewNetPosition == null || _selectedRow < 0 || dataGridViewNetPosition.Rows.Count <= _selectedRow)
            {
                OmsConfirmBox.Show("Please select a position for Conversion", OmsConfirmBox.Buttons.OK, ParentForm);
                return;
            }
            // Checked boxes and option defaults are reset before the form is prepared.
            ClearSelection();
            // The conversion form is reused while it is still open.
            if (_frmPositionConversion == null || _frmPositionConversion.IsDisposed)
                _frmPositionConversion = new FrmPartialPosConv();
            // The row is handed over before the CO and zero-quantity checks below, which can still
            // return without showing the form.
            _frmPositionConversion.SelectedRow = dataGridViewNetPosition.Rows[_selectedRow];
            if ((dataGridViewNetPosition.Rows[_selectedRow].Cells["product"].Value + "").ToUpper() == "CO")
            {
                OmsConfirmBox.Show("Cannot convert coverorder", OmsConfirmBox.Buttons.OK, ParentForm);
                return;
            }
            // Quantity text with commas removed. int.Parse needs a whole number here.
            if (int.Parse((dataGridViewNetPosition.Rows[_selectedRow].Cells["quantity"].Value + "").Replace(",", "")) == 0)
            {
                OmsConfirmBox.Show("There is no positions to convert");
                return;
            }
            dataGridViewNetPosition.Focus();
            _frmPositionConversion.LoadPositionConversion();
            _frmPositionConversion.Show();
        }

        /// <summary>
        /// Setting index 0 on an empty combo throws. The catch lets the method go on to filtering,
        /// but skips the combos after the one that failed.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // The combo assignments below fire their handlers, which fill these fields again from
            // the chosen items whenever an index actually changes.
            _selItemExg = _selItemInst = _selItemSeg = _selItemOptionType = _selItemExpiry = _textClientCode = _selItemPositions = "";
            try
            {
                cboExchange.SelectedIndex = 0;
                cboProduct.SelectedIndex = 0;
                cboSegment.SelectedIndex = 0;
                cboInstrument.SelectedIndex = 0;
                cboClientID.SelectedIndex = 0;
                cboExpiryDate.SelectedIndex = 0;
                cboOptionType.SelectedIndex = 0;
                cboPositions.SelectedIndex = 0;
            }
            catch
            {
            }
            txtSymbol.Text = "";
            SetFocus();
            // Filtering starts from the full dataset, so clearing widens the view without
            // fetching.
            FilterData();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // The highlighted row is remembered so GotFocus can reselect it after the new data
            // arrives.
            _selectedRow = this.dataGridViewNetPosition.SelectedRows.Count > 0 ? this.dataGridViewNetPosition.SelectedRows[0].Index : -1;
            _selectedRows.Clear();
            btnRefresh.Enabled = false;
            // The layout is saved before fetching so the reloaded grid keeps the current columns.
            SaveGridProperties();
            // The bridge has one positions callback for the window and Trader View's tab alike, so
            // it is pointed at this panel before the call: the rows come to the panel that asked.
            portfolioApiBridge.NetPositionCallback = NetPositionCallback;
            // The rows arrive later through NetPositionCallback. This call only requests them.
            portfolioApiBridge.GetPositions(TradeFactory.apiVersion);
            SetFocus();
            // Refresh stays disabled for 15 seconds to throttle position requests. The re-enable
            // is marshalled back to the UI thread.
            Task.Factory.StartNew(() =>
            {
                System.Threading.Thread.Sleep(15000);
                Invoke(new MethodInvoker(() =>
                 {
                     btnRefresh.Enabled = true;
                 }));
            });
        }

        /// <summary>
        /// Square-off handlers raise this with "", which is non-null and so triggers a reload. A
        /// null payload is ignored.
        /// </summary>
        private void UpdateNetPosistion(object obj)
        {
            if (obj == null) return;
            // The layout is saved first, as in Refresh, but this reload has no 15-second throttle.
            SaveGridProperties();
            portfolioApiBridge.NetPositionCallback = NetPositionCallback;
            portfolioApiBridge.GetPositions(TradeFactory.apiVersion);
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // Filtering rebuilds the displayed table, so checked row indexes are dropped.
            FilterData();
            _selectedRows.Clear();
            dataGridViewNetPosition.Focus();
            // With no rows left, the shared and local tokens are reset so shortcuts do not act on
            // a filtered-out position.
            if (dataGridViewNetPosition.Rows.Count == 0)
            {
                LoginManager.LastTokenSelected = 0;
                _selectedtoken = 0;
            }
        }
        #endregion

        #region SquareOff
        /// <summary>
        /// This builds one square-off request and appends it to _squareOffOrderRequests. An early
        /// return adds nothing for that row. The price source, in priority: a typed price as a
        /// LIMIT (except in square off all), then LTP as a LIMIT, then MARKET with LTP as a
        /// placeholder that SquareOffOrderInitiate zeroes.
        /// </summary>
        private void GetOrderPlaceValues(int tok, string symbol)
        {
            double price;
            if (txtPrice.Enabled && !string.IsNullOrEmpty(txtPrice.Text) && !_isSquareoffAll)
            {
                // An unparsable typed price gives 0, which SquareOffOrderInitiate then refuses for
                // a LIMIT order.
                double.TryParse(txtPrice.Text, out price);
                _orderType = "LIMIT";
            }
            else if (chkLtp.Checked)
            {
                _orderType = "LIMIT";
                // Price from the symbol snapshot. A missing value leaves 0, and the LIMIT is then
                // refused.
                double.TryParse(Symbol.Value(tok, "SYMBOL_TPRICE"), out price);
            }
            else
            {
                _orderType = "MARKET";
                double.TryParse(Symbol.Value(tok, "SYMBOL_TPRICE"), out price);
            }

            int netqty = 0;
            int.TryParse(_netqty, out netqty);
            // The cast to TransactionTypeEnum relies on the enum's numeric values. A positive net
            // gets 2; a short or zero net gets 1.
            if (netqty > 0) _buyorSell = 2;
            else _buyorSell = 1;

            int qtyEnteredByUser = 0;
            if (txtQty.Enabled && !_isSquareoffAll)
            {
                // The quantity box is checked again here, because this method is also reached from
                // rows processed after the click-time checks.
                if (string.IsNullOrEmpty(txtQty.Text))
                {
                    OmsConfirmBox.Show("Please fill Quantity", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Exclamation,
                        ParentForm);
                    txtQty.Focus();
                    return;
                }
                // Text that does not parse gives 0, which fails the quantity check in
                // SquareOffOrderInitiate.
                int.TryParse(txtQty.Text, out qtyEnteredByUser);
                // The entered quantity is checked against the absolute net. Example: net -75 with
                // 25 entered passes, and 25 is sent.
                if (netqty.ToString().Contains("-"))
                    netqty = int.Parse(netqty.ToString().Replace("-", ""));
                if (!string.IsNullOrEmpty(txtQty.Text) && qtyEnteredByUser > netqty)
                {
                    OmsConfirmBox.Show("The entered Quantity must be equal or less than Net Quantity", ParentForm);
                    txtQty.Focus();
                    return;
                }
            }
            int quantity;
            // With more than one checked row, or in square off all, the whole net quantity is used
            // and any typed quantity is ignored.
            if (chkEntireQty.Checked || _selectedRows.Count > 1 || _isSquareoffAll)
                quantity = netqty;
            else
                quantity = qtyEnteredByUser;
            // The sign is dropped and the side travels in _buyorSell. Example: net -75 with entire
            // quantity checked becomes 75 to buy.
            if (quantity != 0 && quantity.ToString().Contains("-"))
                int.TryParse(quantity.ToString().Replace("-", ""), out quantity);
            var productType = Helper.GetProductType(_product);
            // Validity is always DAY for square-off orders.
            var validity = Helper.GetValidity("DAY");
            var orderTypeEnum = Helper.GetOrderTypeEnum(_orderType);
            // Trigger price and the dSclAmt argument are both sent as 0.
            float triggerprice = 0;
            int dSclAmt = 0;
            string instToken = Helper.GetInstruemntToken(tok);
            // The price is narrowed to float for the request.
            PlaceOrderRequest request = new PlaceOrderRequest(quantity, productType, validity, (float)price, "", instToken, orderTypeEnum, (PlaceOrderRequest.TransactionTypeEnum)_buyorSell, dSclAmt, triggerprice, false);
            _squareOffOrderRequests.Add(request);
        }

        /// <summary>
        /// _orderType is a field set by the last GetOrderPlaceValues, so every request in a batch
        /// is treated with the same order type. MARKET needs quantity &gt; 0; LIMIT also needs
        /// price &gt; 0.
        /// </summary>
        private bool SquareOffOrderInitiate(PlaceOrderRequest request, string symbol)
        {
            if (_orderType == "MARKET")
            {
                request.Price = 0;
                if (request.Quantity > 0)
                {
                    return PlaceOrder(request, symbol);
                }
                else
                {
                    // A refused request shows a message and counts as a failure for the caller's
                    // success count.
                    OmsConfirmBox.Show("For placing order qty must be greater than zero for Market orders", ParentForm);
                }
            }
            else
            {
                if (request.Quantity > 0 && request.Price > 0)
                {
                    return PlaceOrder(request, symbol);
                }
                else
                {
                    OmsConfirmBox.Show("For placing order price and qty must be greater than zero for limit orders"
                        , ParentForm);
                }
            }

            return false;
        }

        private void ClearValues()
        {
            // Back to the constructor's defaults. LTP is unchecked before market is checked, so
            // the market handler decides the final state of the price box.
            chkEntireQty.Checked = true;
            chkLtp.Checked = false;
            chkMarketPrice.Checked = true;
            txtQty.Text = "";
            txtPrice.Text = "";
        }

        /// <summary>
        /// Both boxes are enabled only when all three options are unchecked and fewer than two rows
        /// are checked.
        /// </summary>
        private void TxtBoxValidation()
        {
            if (!chkEntireQty.Checked && !chkLtp.Checked && !chkMarketPrice.Checked && _selectedRows.Count < 2)
            {
                txtQty.Enabled = txtPrice.Enabled = true;
            }
        }
        #endregion

        #region Place Order
        private bool PlaceOrder(PlaceOrderRequest orderRequest, string symbol)
        {
            StandardResponseApiModel model = new StandardResponseApiModel();
            try
            {
                // If PlaceOrder throws, the model created above is what gets checked and logged.
                OrdersApiBridge.Instance.PlaceOrder(orderRequest, out model);

            }
            catch (Exception ex)
            {

                Logs.Instance.Trace($"Square off order place request failed from Netposition: {ex}");
            }
            // When Errors is null, the message simply ends after the dash.
            if (!model.Success)
                OmsConfirmBox.Show($"Failed: {symbol} - {model.Errors?.ErrorContent}");
            Logs.Instance.Trace($"Square off order place request from Netposition: {model}");
            // The caller counts successes from this result.
            return model.Success;
        }


        #endregion

        #region Filter Methods

        private void ClearSelection()
        {
            ClearValues();
            _selectedRows.Clear();
            foreach (DataGridViewRow row in dataGridViewNetPosition.Rows)
            {
                // Cell 0 is the Sel checkbox. Every displayed row is unticked, including rows
                // never clicked.
                row.Cells[0].Value = false;
            }
            QtyPriceTextEnable();
        }

        /// <summary>
        /// With two or more checked rows, the quantity and price boxes are disabled. With fewer,
        /// the checkbox handlers are replayed to re-derive which boxes are enabled.
        /// </summary>
        private void QtyPriceTextEnable()
        {
            // Example: with one checked row and market and entire quantity both checked, both
            // boxes are enabled here and then disabled again by the replayed handlers.
            txtQty.Enabled = txtPrice.Enabled = _selectedRows.Count < 2;
            if (_selectedRows.Count < 2)
            {

                if (chkLtp.Checked)
                {
                    chkLtp_CheckedChanged(null, null);
                }
                if (chkMarketPrice.Checked)
                {
                    chkMarketPrice_CheckedChanged(null, null);
                }
                if (chkEntireQty.Checked)
                {
                    chkEntireQty_CheckedChanged(null, null);
                }
            }
        }

        /// <summary>
        /// The expiry choice is kept when it is beyond "All" and still within the new list;
        /// otherwise "All" is selected.
        /// </summary>
        private void Populatevalue()
        {
            try
            {
                CreateDataTable();
                // ProcessResponse fills the computed columns and returns the symbol names and the
                // expiry list, which starts with "All".
                SymListExpiry symListExpiry = ProcessResponse();
                var listExpiry = symListExpiry.ExpDate;
                var symNameList = symListExpiry.SymNameList;
                txtSymbol.AutoCompleteCustomSource.AddRange(symNameList.ToArray());
                int ExpiryIndex = _selIndExpiry;
                // Binding a new list resets the index, so the old index was saved first.
                cboExpiryDate.DataSource = listExpiry;
                if (ExpiryIndex > 0 && ExpiryIndex < this.cboExpiryDate.Items.Count)
                    cboExpiryDate.SelectedIndex = ExpiryIndex;
                else
                    cboExpiryDate.SelectedIndex = 0;

                // From here both fields refer to the same table until FilterData replaces the
                // displayed one with a copy.
                _viewNetPositionTable = _dtNetPositionTable;

                FilterData();
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Net Position");
            }
        }

        /// <summary>
        /// This returns the first token whose FOMonth is 1. It returns 0 when none is, and callers
        /// treat 0 as "no near-month future".
        /// </summary>
        private int FindNeartoken(List<int> t){
            int near_tok = 0 ; 
            foreach(var i in t){
                if(Symbols.Symbols.FOMonth(i) ==1){
                    near_tok =i ; 
                    break; 
                }
            }
            return near_tok;
        }
        /// <summary>
        /// This rebuilds the derived columns and on-demand subscriptions for a freshly received
        /// dataset. The previous subscriptions are dropped first, so tokens from positions that
        /// have gone stop streaming.
        /// </summary>
        private SymListExpiry ProcessResponse()
        {
            SymListExpiry symListExpiry = new SymListExpiry();
            if (_onDemandsubsToken.Count > 0)
                WL.BList.RemoveTradeFnOToken(_onDemandsubsToken);

            _onDemandsubsToken.Clear();
            // The expiry list always starts with "All", so index 0 in the expiry combo is that
            // entry.
            symListExpiry.ExpDate = new List<string>() { "All" };

            try
            {
                for (int i = 0; i < _dtNetPositionTable.Rows.Count; i++)
                {
                    // The symbol token derived from instrument_token is stored in Token.
                    // UpdateLtp, the grid and square off all read it.
                    int tok = Helper.GetTokenFromInstruemntToken(_dtNetPositionTable.Rows[i]["instrument_token"].ToString());
                    _dtNetPositionTable.Rows[i]["Token"] = tok;
                    string seg = Symbols.Symbols.Series(tok);
                    // Rows whose token has no series are dropped from the dataset.
                    if (string.IsNullOrEmpty(seg))
                    {
                        // Delete only marks the row until AcceptChanges, so Rows keeps its length
                        // and index i stays valid during this forward loop.
                        _dtNetPositionTable.Rows[i].Delete();
                        continue;
                    }
                    int id = 0;
                    // PopulateFOvalues returns the option type, expiry and instrument at indexes
                    // 0, 1 and 2, as the assignments below show.
                    string[] values = GetValues.PopulateFOvalues(tok, true);
                    _dtNetPositionTable.Rows[i]["ExpiryDate"] = values[1];
                    _dtNetPositionTable.Rows[i]["OptionType"] = values[0];
                    _dtNetPositionTable.Rows[i]["Instrument"] = values[2];
                    _dtNetPositionTable.Rows[i]["Segment"] = Symbols.Symbols.GetSegmentName(tok);   
                    // An option also subscribes its underlying's near-month future, which
                    // CheckFileIsPosorBackoffice reads.
                    if (values[2].ToUpper().StartsWith("OPT"))
                    {
                        var underlyingToken = Symbols.Symbols.UnderLyingToken(tok);
                        List<int> nearMonthTok = Symbols.Symbols.UnderlyingFutures(int.Parse(underlyingToken));
                        if (nearMonthTok!= null){
                            id = FindNeartoken(nearMonthTok);
                        }
                    }
                    int token_original = Symbols.Symbols.TokenOriginal(tok);
                    string symname = _dtNetPositionTable.Rows[i]["tradingsymbol"] + "";
                    symListExpiry.SymNameList.Add(symname);
                    _onDemandsubsToken.Add(tok);
                    // A token is added at most once even if several options share the same
                    // near-month future.
                    if (id > 0 && !_onDemandsubsToken.Contains(id))
                    {
                        _onDemandsubsToken.Add(id);
                    }
                    // Only series starting with "XX" add their expiry to the list, once each.
                    if (seg.StartsWith("XX"))
                    {
                        if (!symListExpiry.ExpDate.Contains(values[1]))
                            symListExpiry.ExpDate.Add(values[1]);
                    }
                }

                // AcceptChanges physically removes the rows marked above. After this, indexes
                // match the rows that remain.
                _dtNetPositionTable.AcceptChanges();
                for (int i = 0; i < _dtNetPositionTable.Rows.Count; i++)
                {
                    DataRow dr = _dtNetPositionTable.Rows[i];
                    // Rows missing a symbol, an exchange or a segment are removed.
                    if (string.IsNullOrEmpty(dr["tradingsymbol"].ToString()) || string.IsNullOrEmpty(dr["Exchange"].ToString()) || string.IsNullOrEmpty(dr["Segment"].ToString()))
                    {
                        // Here each delete is committed at once, so the rows shift up and i is
                        // stepped back to revisit the same position.
                        _dtNetPositionTable.Rows[i].Delete();
                        _dtNetPositionTable.AcceptChanges();
                        i--;
                    }
                }
                // The table's own tokens and the near-month futures are subscribed in one call.
                if (_onDemandsubsToken.Count > 0)
                    Data.DataParseSnap.AddOnDemandFnOTokens(_onDemandsubsToken);
                for (int i = 0; i < _dtNetPositionTable.Rows.Count; i++)
                {
                    string key = _dtNetPositionTable.Rows[i]["instrument_token"].ToString().Split('|')[0].ToLower();
                    int tok = 0;
                    int.TryParse(_dtNetPositionTable.Rows[i]["Token"] + "", out tok);
                    double ltp = 0;
                    double.TryParse(Symbol.Value(tok, "SYMBOL_TPRICE"), out ltp);
                    double dayclose = 0;
                    double.TryParse(Symbol.Value(tok, "SYMBOL_CLOSE"), out dayclose);
                    var assetclass = Symbols.Symbols.AssetClass(tok);
                    double multiplier = 0;
                    // The divisor comes from the dataset's multiplier column. The profit figures
                    // below use GetMultiplier's asset-class rule instead.
                    double.TryParse(_dtNetPositionTable.Rows[i]["multiplier"] + "", out multiplier);
                    var lotsize = Symbols.Symbols.MktLot(tok);
                    if (!string.IsNullOrEmpty(lotsize))
                        int.Parse(lotsize);
                    string priceConversion = Symbols.Symbols.PriceFormatString(tok);

                    double tdybuyval;
                    double.TryParse(_dtNetPositionTable.Rows[i]["day_buy_value"] + "", out tdybuyval);
                    // The amount columns are divided in place by the row's multiplier. This must
                    // run only once per dataset; a second pass would divide again. A missing or
                    // zero multiplier yields Infinity or NaN, since double division does not
                    // throw. Example: value 5000 with multiplier 1000 becomes 5.
                    tdybuyval /= multiplier;
                    double tdysellval;
                    double.TryParse(_dtNetPositionTable.Rows[i]["day_sell_value"] + "", out tdysellval);
                    tdysellval /= multiplier;
                    double cfbuyval;
                    double.TryParse(_dtNetPositionTable.Rows[i]["overnight_buy_amount"] + "", out cfbuyval);
                    cfbuyval /= multiplier;
                    double cfsellval;
                    double.TryParse(_dtNetPositionTable.Rows[i]["overnight_sell_amount"] + "", out cfsellval);
                    cfsellval /= multiplier;
                    double value;
                    double.TryParse(_dtNetPositionTable.Rows[i]["value"] + "", out value);
                    value /= multiplier;
                    // The divided amounts are written back as text in the symbol's price format.
                    _dtNetPositionTable.Rows[i]["day_buy_value"] = tdybuyval.ToString(priceConversion);
                    _dtNetPositionTable.Rows[i]["day_sell_value"] = tdysellval.ToString(priceConversion);
                    _dtNetPositionTable.Rows[i]["overnight_buy_amount"] = cfbuyval.ToString(priceConversion);
                    _dtNetPositionTable.Rows[i]["overnight_sell_amount"] = cfsellval.ToString(priceConversion);
                    _dtNetPositionTable.Rows[i]["value"] = value.ToString(priceConversion);
                    double buyprc;
                    double.TryParse(_dtNetPositionTable.Rows[i]["day_buy_price"] + "", out buyprc);
                    double sellprc = 0f;
                    // An empty day sell price leaves sellprc at 0.
                    if (!string.IsNullOrEmpty(_dtNetPositionTable.Rows[i]["day_sell_price"] + ""))
                        double.TryParse(_dtNetPositionTable.Rows[i]["day_sell_price"] + "", out sellprc);
                    double buyQty = 0;
                    double.TryParse(_dtNetPositionTable.Rows[i]["day_buy_quantity"] + "", out buyQty);
                    string sellQty = _dtNetPositionTable.Rows[i]["day_sell_quantity"] + "";
                    double cfavgprice = 0;
                    if (!string.IsNullOrEmpty(_dtNetPositionTable.Rows[i]["CFAverageprice"] + ""))
                        double.TryParse(_dtNetPositionTable.Rows[i]["CFAverageprice"] + "", out cfavgprice);
                    double dayavgprice = 0;
                    double.TryParse(_dtNetPositionTable.Rows[i]["dayaverageprice"] + "", out dayavgprice);
                    double sellQuantity;
                    double.TryParse(sellQty, out sellQuantity);
                    double cfbuyQty;
                    double.TryParse(_dtNetPositionTable.Rows[i]["overnight_buy_quantity"] + "", out cfbuyQty);
                    double cfsellQty;
                    double.TryParse(_dtNetPositionTable.Rows[i]["overnight_sell_quantity"] + "", out cfsellQty);
                    _dtNetPositionTable.Rows[i]["last_price"] = ltp.ToString(Symbols.Symbols.PriceFormatString(tok));
                    // The amounts passed on are the divided ones. The previous close is passed as
                    // pcls.
                    CalculateAvgValues(tok, i, ltp, buyQty, sellQuantity, cfbuyQty, cfsellQty, tdybuyval, cfbuyval, tdysellval, cfsellval, dayclose, buyprc, sellprc, cfavgprice, dayavgprice);
                }

            }
            catch (Exception ex)
            {
                Logs.Write("Netpositon data process: " + ex);

            }
            return symListExpiry;
        }

        /// <summary>
        /// CUR contracts scale by 1000 and COM by the symbol's commodity multiplier. Everything
        /// else, including an unknown or empty asset class, uses 1.
        /// </summary>
        private double GetMultiplier(int tok, string assetclass)
        {
            double multiplier = 1;
            switch (assetclass)
            {
                case "CUR":
                    multiplier = 1000;
                    break;
                case "COM":
                    var lotsize = Symbols.Symbols.MktLot(tok);
                    // The commodity multiplier is read from the symbol master for this token.
                    multiplier = Symbols.Symbols.CommodityMultiplier(tok);
                    break;
                default:
                    break;
            }
            return multiplier;
        }

        private void CalculateAvgValues(int tok, int i, double ltp, double buyQty, double sellqty, double cfBuyQty, double cfSellqty, double buyAmt, double cfBuyAmt, double sellAmt, double cfSellAmt, double pcls, double daybuyAvgPrice, double daySellAvgPrice, double cfavgprice, double dayavgprice)
        {
            // Asset class is upper-cased before the lookup, so "cur" and "CUR" match.
            var assetclass = Symbols.Symbols.AssetClass(tok).ToUpper();
            var multiplier = GetMultiplier(tok, assetclass);
            CalculateValues(tok, i, ltp, buyQty, sellqty, cfBuyQty, cfSellqty, buyAmt, cfBuyAmt, sellAmt, cfSellAmt, multiplier, pcls, daybuyAvgPrice, daySellAvgPrice, cfavgprice, dayavgprice, assetclass.ToUpper());
        }



        /// <summary>
        /// This derives realised, unrealised, average and net quantities for row i from day and
        /// carried-forward (cf) figures. Three blocks run in order: day only, cf only, then day
        /// plus cf. A later block overwrites what an earlier block set. tdyRealisedMTM holds the
        /// signed net quantity (buy minus sell), not money.
        /// </summary>
        private void CalculateValues(int tok, int i, double ltp, double buyQty, double sellqty, double cfBuyQty, double cfSellqty, double buyAmt, double cfBuyAmt, double sellAmt, double cfSellAmt, double multiplier, double pcls, double daybuyAvgPrice, double daySellAvgPrice, double cfavgprice, double dayavgprice, string assetclass)
        {
            double tdyBuyAmt = 0f;
            double tdyselAmt = 0f;
            double tdyNetQty = 0f;
            double tdyBuyQty = 0f;
            double tdySellQty = 0f;
            double cfBuyAmount = 0f;
            double cfSellAmount = 0f;
            double cfNetQty = 0f;
            double cfPurchaseSAmt = 0f;
            double cfSellSAmt = 0f;
            double cfbuyAvgBrkPrice = 0f;
            double cfsellAvgBrkPrice = 0f;
            double tdyRealisedMTM = 0f;
            double tdyAvgPrice = 0f;
            double unrealisedMtm = 0f;
            bool IsPOfilePostion = true;
            // Instrument was filled by ProcessResponse from PopulateFOvalues.
            string instrumenttype = _dtNetPositionTable.Rows[i]["Instrument"] + "";
            double lotsize = 0;
            // The market lot is passed only to CheckFileIsPosorBackoffice.
            double.TryParse(Symbols.Symbols.MktLot(tok), out lotsize);
            double realisedMTM = 0f;
            // The incoming dayavgprice is discarded. The average shown is always rebuilt by the
            // blocks below, and it stays 0 when a row has no day or cf quantity.
            dayavgprice = 0f;
            if (buyQty > 0 || sellqty > 0)
            {
                tdyRealisedMTM = (buyQty - sellqty);
                tdyNetQty = (buyQty - sellqty);
                // tdyAvgPrice holds the signed amount difference here, not an average.
                tdyAvgPrice = (buyAmt - sellAmt);
                tdyBuyAmt = buyAmt;
                tdyselAmt = sellAmt;
                // Net quantity is made absolute through its text, for the TdyNetQty column.
                if (tdyNetQty.ToString().Contains("-"))
                    double.TryParse(tdyNetQty.ToString().Replace("-", ""), out tdyNetQty);
                // Average prices per unit are amount / (qty * multiplier). A side with zero
                // quantity gets 0 instead of dividing by zero.
                var tdybuyAvgBrkPrice = buyQty <= 0 ? 0 : (tdyBuyAmt / (buyQty * multiplier));
                var tdysellAvgBrkPrice = sellqty <= 0 ? 0 : (tdyselAmt / (sellqty * multiplier));

                double tdynetbuyqty;
                double tdynetsellqty;
                // Realised profit is matched on the smaller side. A net long matches the sold
                // quantity; otherwise the bought quantity is matched. Example with multiplier 1:
                // buy 10 for 1000 and sell 4 for 440 gives averages 100 and 110. Net is +6, so 4
                // units are matched and realised = 440 - 400 = 40.
                if (tdyRealisedMTM > 0)
                {
                    tdynetbuyqty = tdybuyAvgBrkPrice * sellqty * multiplier;
                    tdynetsellqty = tdysellAvgBrkPrice * sellqty * multiplier;
                }
                else
                {
                    tdynetbuyqty = tdybuyAvgBrkPrice * buyQty * multiplier;
                    tdynetsellqty = tdysellAvgBrkPrice * buyQty * multiplier;
                }
                realisedMTM = (tdynetsellqty - tdynetbuyqty) * multiplier;
                // The day average is |buy amount - sell amount| / |net qty|. With the figures
                // above, |1000 - 440| / 6 = 93.33. When net is 0 the average stays 0.
                float absqty = float.Parse(tdyAvgPrice.ToString().Replace("-", ""));
                int _absqty = int.Parse(tdyRealisedMTM.ToString().Replace("-", ""));
                if (_absqty > 0)
                {
                    dayavgprice = absqty / _absqty;
                }
                double unrealizeMtm = ltp > 0 ? CalculateUnRealizeMtm(ltp, tdyRealisedMTM, tdybuyAvgBrkPrice, tdysellAvgBrkPrice, multiplier, dayavgprice) : 0f;
                double realizeMtm = ltp > 0 ? CalculatePnL(ltp, tdyRealisedMTM, tdybuyAvgBrkPrice, tdysellAvgBrkPrice, multiplier, dayavgprice) : 0;
                // Only the unrealised figure is kept from this day-only block.
                unrealisedMtm = unrealizeMtm;
            }
            // Carried-forward quantities replace the day net quantity in tdyRealisedMTM. For
            // options, CheckFileIsPosorBackoffice decides whether the profit/loss path further
            // down is taken.
            if (cfBuyQty > 0 || cfSellqty > 0)
            {
                // Only option rows go through the check, and lotsize reaches it here.
                if (instrumenttype.ToUpper().StartsWith("OPT"))
                    IsPOfilePostion = CheckFileIsPosorBackoffice(tok, cfBuyAmt, cfSellAmt, cfBuyQty, cfSellqty, multiplier, lotsize);
                tdyRealisedMTM = (cfBuyQty - cfSellqty);
                cfNetQty = (cfBuyQty - cfSellqty);
                tdyAvgPrice = (cfBuyAmt - cfSellAmt);
                cfBuyAmount = cfBuyAmt;
                cfSellAmount = cfSellAmt;
                // The cf purchase and sale amounts are rebuilt from cfavgprice, not from the
                // broker amounts. The matched-side realised figure below uses these rebuilt
                // averages.
                cfPurchaseSAmt = cfBuyQty * cfavgprice;
                cfSellSAmt = cfSellqty * cfavgprice;
                // The absolute carried-forward net goes to the CFNetQty column.
                if (cfNetQty.ToString().Contains("-"))
                    double.TryParse(cfNetQty.ToString().Replace("-", ""), out cfNetQty);
                cfbuyAvgBrkPrice = cfBuyQty <= 0 ? 0 : (cfBuyAmount / (cfBuyQty * multiplier));
                cfsellAvgBrkPrice = cfSellqty <= 0 ? 0 : (cfSellAmount / (cfSellqty * multiplier));

                // Both rebuilt averages equal cfavgprice whenever their side has quantity, since
                // the amount is quantity times cfavgprice. Example: cf buy 5 with cfavgprice 100
                // gives 500 / 5 = 100.
                double tdybuyAvgBrkPrice = cfBuyQty <= 0 ? 0 : (cfPurchaseSAmt / cfBuyQty);
                double tdysellAvgBrkPrice = cfSellqty <= 0 ? 0 : (cfSellSAmt / cfSellqty);


                double cfnetbuyqty, cfnetsellqty;
                if (tdyRealisedMTM > 0)
                {
                    cfnetbuyqty = tdybuyAvgBrkPrice * cfSellqty * multiplier;
                    cfnetsellqty = tdysellAvgBrkPrice * cfSellqty * multiplier;
                }
                else
                {
                    cfnetbuyqty = tdybuyAvgBrkPrice * cfBuyQty * multiplier;
                    cfnetsellqty = tdysellAvgBrkPrice * cfBuyQty * multiplier;
                }

                // Because the averages are equal or the matched side is empty, this realised
                // figure works out to 0 for every cf-only row. Example: cf buy 5, cf sell 2 at 100
                // matches 2 units both ways.
                realisedMTM = ((cfnetsellqty - cfnetbuyqty) * multiplier);
                dayavgprice = cfavgprice;
                // Unrealised uses cfavgprice as the average through CalculateUnRealizeMtm.
                unrealisedMtm = ltp > 0 ? CalculateUnRealizeMtm(ltp, tdyRealisedMTM, tdybuyAvgBrkPrice, tdysellAvgBrkPrice, multiplier, dayavgprice) : 0;
                if (IsPOfilePostion)
                {
                    if (ltp > 0)
                        CalculatePnL(ltp, tdyRealisedMTM, cfbuyAvgBrkPrice, cfsellAvgBrkPrice, multiplier, dayavgprice);
                }
                dayavgprice = cfavgprice;
                if (tdyRealisedMTM != 0)
                    CalculateOverallPnL(ltp, tdyRealisedMTM, cfavgprice, multiplier);
                // From here on, dBuyAvgPricePC and dSellAvgPricePC carry the averages rebuilt from
                // cfavgprice. UpdateLtp reads them back on every tick.
                cfbuyAvgBrkPrice = tdybuyAvgBrkPrice;
                cfsellAvgBrkPrice = tdysellAvgBrkPrice;
            }

            // When a row has both day and cf activity, the quantities and amounts are merged. The
            // result overrides the realised, unrealised and average values of the cf block.
            if (buyQty > 0 || sellqty > 0)
            {
                if (cfBuyQty > 0 || cfSellqty > 0)
                {
                    // tdyBuyQty and tdySellQty hold combined amounts here, not quantities.
                    tdyBuyQty = cfBuyAmount + tdyBuyAmt;
                    tdySellQty = cfSellAmount + tdyselAmt;
                    double tdyAvgPrec = tdyBuyAmt - tdyselAmt;
                    // The combined amounts add the day amounts to the amounts rebuilt from
                    // cfavgprice.
                    double cfPurchaseSAmt1 = cfPurchaseSAmt + tdyBuyAmt;
                    double cfSellSAmt1 = cfSellSAmt + tdyselAmt;
                    double cfnetqty = cfBuyQty + buyQty;
                    double cfsellnetqty = cfSellqty + sellqty;
                    // tdyRealisedMTM becomes the combined signed net quantity, which later decides
                    // CurrentValue and the side matched below.
                    tdyRealisedMTM = (cfnetqty - cfsellnetqty);
                    tdyAvgPrice = tdyBuyQty - tdySellQty;
                    // tdyBuyAmt and tdyselAmt are turned into combined broker averages per unit.
                    tdyBuyAmt = (cfnetqty <= 0 ? 0 : (tdyBuyQty / (cfnetqty * multiplier)));
                    tdyselAmt = (cfsellnetqty <= 0 ? 0 : (tdySellQty / (cfsellnetqty * multiplier)));
                    double tdybuyAvgBrkPrice = (cfnetqty <= 0 ? 0 : (cfPurchaseSAmt1 / (cfnetqty * multiplier)));
                    double tdysellAvgBrkPrice = (cfsellnetqty <= 0 ? 0 : (cfSellSAmt1 / (cfsellnetqty * multiplier)));
                    // These combined averages are what dBuyAvgPricePC and dSellAvgPricePC store
                    // for UpdateLtp.
                    cfbuyAvgBrkPrice = tdybuyAvgBrkPrice;
                    cfsellAvgBrkPrice = tdysellAvgBrkPrice;
                    double tdyrealisesdqty;
                    double tdynetsellqty;
                    if (tdyRealisedMTM > 0)
                    {
                        tdyrealisesdqty = tdybuyAvgBrkPrice * cfsellnetqty * multiplier;
                        tdynetsellqty = tdysellAvgBrkPrice * cfsellnetqty * multiplier;
                    }
                    else
                    {
                        tdyrealisesdqty = tdybuyAvgBrkPrice * cfnetqty * multiplier;
                        tdynetsellqty = tdysellAvgBrkPrice * cfnetqty * multiplier;
                    }


                    // Realised is matched on the smaller combined side, as in the day-only block.
                    realisedMTM = ((tdynetsellqty - tdyrealisesdqty) * multiplier);
                    int absbindingqty = 0;
                    // Absolute values come from stripping "-" from the text. TryParse gives 0 for
                    // a fractional quantity.
                    int.TryParse(tdyRealisedMTM.ToString().Replace("-", ""), out absbindingqty);
                    int absdbuyqty = 0;
                    int.TryParse((buyQty - sellqty).ToString().Replace("-", ""), out absdbuyqty);
                    int abscfbuyqty = 0;
                    int.TryParse((cfBuyQty - cfSellqty).ToString().Replace("-", ""), out abscfbuyqty);
                    double bindingqty = 0;
                    if (absbindingqty > 0)
                    {
                        // The combined average is (day buy amount - day sell amount + cfavgprice *
                        // |cf net|) / |combined net|. Example: cf net 5 at 100, plus a day buy of
                        // 10 for 1100, gives (1100 + 500) / 15 = 106.67.
                        bindingqty = ((tdyAvgPrec) + (cfavgprice * abscfbuyqty)) / absbindingqty;
                    }
                    dayavgprice = bindingqty;
                    unrealisedMtm = ltp > 0 ? CalculateUnRealizeMtm(ltp, tdyRealisedMTM, tdybuyAvgBrkPrice, tdysellAvgBrkPrice, multiplier, dayavgprice) : 0;
                    if (IsPOfilePostion)
                    {
                        if (ltp > 0)
                            CalculatePnL(ltp, tdyRealisedMTM, tdyBuyAmt, tdyselAmt, multiplier, dayavgprice);
                    }

                    if (tdyRealisedMTM != 0)
                        CalculateOverallPnL(ltp, tdyRealisedMTM, bindingqty, multiplier);
                }
            }

            string priceConversion = Symbols.Symbols.PriceFormatString(tok);
            // dMtm is unrealised plus realised for this row.
            double unrealisedModMtm = unrealisedMtm + realisedMTM;
            string modifiedmtm = unrealisedModMtm.ToString(priceConversion);
            string xmtm = unrealisedMtm.ToString(priceConversion);
            // A row with carried-forward quantity and no previous close shows "NA" for MTM and
            // unrealised. The grid colouring, UpdateLtp and the totals treat "NA" as 0 or leave it
            // alone.
            if (cfBuyQty > 0 || cfSellqty > 0)
            {
                if (pcls == 0)
                {
                    modifiedmtm = "NA";
                    xmtm = "NA";
                }

            }
            double productwisevalue = 0;

            // Current value here keeps the sign of the net quantity. UpdateLtp recomputes it from
            // the absolute quantity.
            if (tdyRealisedMTM != 0)
                productwisevalue = ltp * tdyRealisedMTM;

            _dtNetPositionTable.Rows[i]["realised"] = realisedMTM.ToString(priceConversion);
            _dtNetPositionTable.Rows[i]["unrealised"] = xmtm;
            // N0 shows whole numbers with group separators.
            _dtNetPositionTable.Rows[i]["CFNetQty"] = cfNetQty.ToString("N0");
            _dtNetPositionTable.Rows[i]["TdyNetQty"] = tdyNetQty.ToString("N0");
            _dtNetPositionTable.Rows[i]["dMtm"] = modifiedmtm;
            _dtNetPositionTable.Rows[i]["dBuyAvgPricePC"] = cfbuyAvgBrkPrice.ToString(priceConversion);
            _dtNetPositionTable.Rows[i]["dSellAvgPricePC"] = cfsellAvgBrkPrice.ToString(priceConversion);
            // The displayed average has its sign stripped. avgPriceusedcomputation keeps the raw
            // double because UpdateLtp parses it back for every tick.
            _dtNetPositionTable.Rows[i]["average_price"] = dayavgprice.ToString(priceConversion).Replace("-", "");
            _dtNetPositionTable.Rows[i]["avgPriceusedcomputation"] = dayavgprice;
            _dtNetPositionTable.Rows[i]["CurrentValue"] = productwisevalue.ToString((Symbols.Symbols.PriceFormatString(tok)));

        }

        /// <summary>
        /// The reference close comes from a different token depending on the exchange. For MCX it
        /// is the option's own underlying. Elsewhere it is the near-month future found among the
        /// underlying's futures, and it is 0 when no future has FOMonth 1.
        /// </summary>
        private bool CheckFileIsPosorBackoffice(int token, double cfbuyamt, double cfsellamt, double cfbuyqty, double cfsellqty, double mul, double mktlot)
        {
            double cf_buy_avg_prc = 0.00;
            int underlyingtok = 0; int token_under = 0;
            // The market name is compared after upper-casing.
            if (Symbols.Symbols.MarketName(token).ToUpper() == "MCX")
                int.TryParse(Symbols.Symbols.UnderLyingToken(token), out underlyingtok);
            else
            {
                int.TryParse(Symbols.Symbols.UnderLyingToken(token), out token_under);
                List<int> nearMonthTok = Symbols.Symbols.UnderlyingFutures(token_under);
                if (nearMonthTok != null){
                    underlyingtok = FindNeartoken(nearMonthTok);
                }
            }

            double dayclose = 0;
            // Example: with no near-month future, underlyingtok stays 0 and the close of token 0
            // is read.
            double.TryParse(Symbol.Value(underlyingtok, "SYMBOL_CLOSE"), out dayclose);
            // The carried-forward average uses the buy side scaled by the multiplier when there
            // are buy amounts. Otherwise it uses sell amount / sell qty with no multiplier.
            if (cfbuyamt > 0 && cfbuyqty > 0)
                cf_buy_avg_prc = (cfbuyamt / (cfbuyqty * mul));
            else if (cfsellamt > 0 && cfsellqty > 0)
                cf_buy_avg_prc = cfsellamt / cfsellqty;

            // The band is the close shifted by its remainder modulo 10. Example: close 1234 has
            // remainder 4, so the upper bound is 1238 and the lower bound is 1230.
            double calcupper = dayclose + (dayclose % 10);
            double calcbottom = dayclose - (dayclose % 10);
            return (calcbottom <= cf_buy_avg_prc || cf_buy_avg_prc <= calcupper) ? false : true;
        }

        /// <summary>
        /// This uses the same formula as CalculateUnRealizeMtm, but through TryParse. A fractional
        /// quantity that fails to parse becomes 0 and yields 0 instead of throwing. The average is
        /// narrowed to float before use.
        /// </summary>
        private double CalculatePnL(double ltp, double netQty, double buyAvgPrice, double sellAvgPrice, double multiplier, double avgprice)
        {
            int absqty;
            if (netQty.ToString().StartsWith("-"))
                int.TryParse(netQty.ToString().Replace("-", ""), out absqty);
            else
                int.TryParse(netQty.ToString(), out absqty);
            float absavgprice;
            if (avgprice.ToString().StartsWith("-"))
                float.TryParse(avgprice.ToString().Replace("-", ""), out absavgprice);
            else
                float.TryParse(avgprice.ToString(), out absavgprice);
            // Example: ltp 110, netQty 5 and avgprice -100 use 100 and give (110 - 100) * 5 = 50.
            return netQty <= 0 ? (absavgprice - ltp) * absqty * multiplier : (ltp - absavgprice) * absqty * multiplier;
        }

        /// <summary>
        /// This uses the same direction rule as CalculateUnRealizeMtm, with int.Parse and
        /// float.Parse, so a fractional quantity throws here. Example: ltp 50, netQty 20,
        /// cfavgprice 45, multiplier 1 gives (50 - 45) * 20 = 100.
        /// </summary>
        private double CalculateOverallPnL(double ltp, double netQty, double cfavgprice, double multiplier)
        {
            int absqty = 0;
            float absavgprice = 0;
            if (netQty.ToString().StartsWith("-"))
                absqty = int.Parse(netQty.ToString().Replace("-", ""));
            else
                absqty = int.Parse(netQty.ToString());
            if (cfavgprice.ToString().StartsWith("-"))
                absavgprice = float.Parse(cfavgprice.ToString().Replace("-", ""));
            else
                absavgprice = float.Parse(cfavgprice.ToString());
            return netQty <= 0 ? (absavgprice - ltp) * absqty * multiplier : (ltp - absavgprice) * absqty * multiplier;
        }

        /// <summary>
        /// Only average_price drives the result; the buy and sell average parameters do not enter
        /// the formula. The sign of netQty picks the direction. Example: ltp 105, netQty -10,
        /// average 100, multiplier 1 gives (100 - 105) * 10 * 1 = -50. A long of 10 at the same
        /// prices gives +50. A zero quantity takes the short branch but yields 0.
        /// </summary>
        private double CalculateUnRealizeMtm(double ltp, double netQty, double buyAvgPrice, double sellAvgPrice, double multipler, double average_price)
        {
            // The absolute values come from stripping "-" from the text form. int.Parse throws
            // FormatException when netQty has a fractional part, such as 2.5.
            int absqty;
            if (netQty.ToString().Contains("-"))
                absqty = int.Parse(netQty.ToString().Replace("-", ""));
            else
                absqty = int.Parse(netQty.ToString());
            float absavgprice = 0;
            // The average's sign is dropped as well, so a negative average acts as a positive one.
            if (average_price.ToString().Contains("-"))
                absavgprice = float.Parse(average_price.ToString().Replace("-", ""));
            else
                absavgprice = float.Parse(average_price.ToString());
            return netQty <= 0 ? (absavgprice - ltp) * absqty * multipler : (ltp - absavgprice) * absqty * multipler;
        }

        #endregion

        #region Grid Methods

        private void GridInvalidate()
        {
            // Binds the grid straight to the table, bypassing bindingSource, and then unticks
            // every row, on whichever thread is current.
            if (InvokeRequired)
            {
                Invoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    dataGridViewNetPosition.DataSource = _dtNetPositionTable;
                    ClearSelection();
                    dataGridViewNetPosition.Invalidate();
                }));

            }
            else
            {
                dataGridViewNetPosition.DataSource = _dtNetPositionTable;
                ClearSelection();
                dataGridViewNetPosition.Invalidate();
            }
        }

        /// <summary>
        /// Internal key columns stay bound for lookups but are never shown.
        /// </summary>
        private void HideColumns()
        {
            try
            {
                string[] columns = { "Token", "OptionType", "Instrument", "multiplier", "instrument_token", "Segment","avgPriceusedcomputation" };

                // Names missing from the grid are filtered out as null, so no lookup throws.
                foreach (var column in columns.Select(s => dataGridViewNetPosition.Columns[s]).Where(column => column != null))
                {
                    column.Visible = false;
                }
                // Right alignment is applied after the hidden columns are set.
                RightAlignColumns();
            }
            catch (Exception ex)
            {
                Logs.Write("Netposition hide columns:\t" + ex);
            }
        }

        /// <summary>
        /// Only visible columns are saved. When none are visible nothing is written, so the
        /// previous layout stays.
        /// </summary>
        private void SaveGridProperties()
        {
            try
            {
                var gridItems = new Dictionary<string, GridProperties>();
                // The second Where skips a name already added.
                foreach (var column in
                    dataGridViewNetPosition.Columns.Cast<DataGridViewColumn>()
                        .Where(column => column.Visible)
                        .Where(column => !gridItems.ContainsKey(column.Name)))
                {
                    gridItems.Add(column.Name,
                        new GridProperties
                        (
                            column.DisplayIndex,
                            column.Width,
                            column.Visible));
                }
                // The layout is stored under the NetPosition key that SetStoredInfo and
                // OnCopyExcel read.
                if (gridItems.Count > 0) ClassColumnOrder.SaveData(gridItems, "NetPosition");
            }
            catch (Exception ex)
            {
                Logs.Write("Netposition save grid properties:\t" + ex);

            }
        }
        #endregion

        #region Filter Methods
        /// <summary>
        /// This filters the full dataset (_viewNetPositionTable) into a new table that becomes the
        /// displayed one. Live ticks then update only this copy, so each refilter starts again from
        /// the values held in _viewNetPositionTable.
        /// </summary>
        private void FilterData()
        {
            try
            {
                string _symbolToSearch = txtSymbol.Text;
                // The segment text is converted by GetValues before the filter is built.
                string segment = GetValues.GetSegment(_selItemSeg);
                string rowFilter = GetValues.GetFiltervalue(_selItemExg, segment, _selItemProduct, _selItemInst, "", _symbolToSearch, _selItemOptionType, _selItemExpiry, _textClientCode, _selItemPositions, "");
                // CurrentRows leaves out rows marked deleted.
                DataView dv = new DataView(_viewNetPositionTable, rowFilter, "", DataViewRowState.CurrentRows);
                _dtNetPositionTable = dv.ToTable();
                // Totals are computed from the filtered rows, not the full dataset.
                Calculatevalues();
                // Sorting runs after the totals, which do not depend on row order.
                GirdSort();
                bindingSource.DataSource = _dtNetPositionTable;
                dataGridViewNetPosition.DataSource = this.bindingSource;
            }
            catch (Exception ex)
            {
                Logs.Write("Netposition filterdata:\t" + ex);
            }

        }
        /// <summary>
        /// Text columns are sorted through the DataView using the stored direction. Numeric columns
        /// are sorted by parsed value, with unparsable cells counting as 0. positionSorterId below
        /// 1 means ascending.
        /// </summary>
        private void GirdSort()
        {
            // Text columns sort through ReSort with OmsApi.positionSortDirection, which a header
            // click sets to the direction before its flip.
            if (!_numericColumns.Contains(_defaultSortCoumnName))
                _dtNetPositionTable = ReSort(_dtNetPositionTable, _defaultSortCoumnName, OmsApi.positionSortDirection);
            else
                if (OmsApi.positionSorterId <1)
                {
                // Ascending parsed sort. positionSorterId holds the _sortOrder from before the
                // last numeric header click.
                double parsedValue = 0;
                DataTable sortedTable = _dtNetPositionTable.AsEnumerable()
                                        .OrderBy(r => double.TryParse(r.Field<object>(_defaultSortCoumnName) + "", out parsedValue) ? parsedValue : 0).CopyToDataTable();
                _dtNetPositionTable = sortedTable;
            }
            else
            {
                // Descending parsed sort, used when positionSorterId is 1 or more.
                double parsedValue = 0;
                DataTable sortedTable = _dtNetPositionTable.AsEnumerable()
                                        .OrderByDescending(r => double.TryParse(r.Field<object>(_defaultSortCoumnName) + "", out parsedValue) ? parsedValue : 0).CopyToDataTable();
                _dtNetPositionTable = sortedTable;
            }
        }
        /// <summary>
        /// The MTM total is realised plus unrealised per filtered row. "NA" and unparsable values
        /// count as 0.
        /// </summary>
        private void Calculatevalues()
        {
            double buyQty = 0f;
            double sellQty = 0f;
            double cfBuyQty = 0f;
            double cfSellQty = 0f;
            double buyval = 0;
            double sellVal = 0;
            double cfBuyVal = 0;
            double cfSellVal = 0;
            double mtm = 0;
            for (int i = 0; i < _dtNetPositionTable.Rows.Count; i++)
            {
                try
                {
                    double value;
                    // One variable is reused for every column. A failed parse resets it to 0, so
                    // nothing from the previous column leaks in.
                    double.TryParse(_dtNetPositionTable.Rows[i]["day_buy_quantity"] + "", out value);
                    buyQty += value;
                    double.TryParse(_dtNetPositionTable.Rows[i]["day_sell_quantity"] + "", out value);
                    sellQty += value;
                    double.TryParse(_dtNetPositionTable.Rows[i]["overnight_buy_quantity"] + "", out value);
                    cfBuyQty += value;
                    double.TryParse(_dtNetPositionTable.Rows[i]["overnight_sell_quantity"] + "", out value);
                    cfSellQty += value;
                    // These amounts were already divided by the row's multiplier in
                    // ProcessResponse.
                    double.TryParse(_dtNetPositionTable.Rows[i]["day_buy_value"] + "", out value);
                    buyval += value;
                    double.TryParse(_dtNetPositionTable.Rows[i]["day_sell_value"] + "", out value);
                    sellVal += value;
                    double.TryParse(_dtNetPositionTable.Rows[i]["overnight_buy_amount"] + "", out value);
                    cfBuyVal += value;
                    double.TryParse(_dtNetPositionTable.Rows[i]["overnight_sell_amount"] + "", out value);
                    cfSellVal += value;
                    double realized;
                    double.TryParse(_dtNetPositionTable.Rows[i]["realised"] + "", out realized);
                    // Parsed NaN text is treated as 0.
                    realized = double.IsNaN(realized) ? 0 : realized;
                    double unrealized;
                    double.TryParse(_dtNetPositionTable.Rows[i]["unrealised"] + "", out unrealized);
                    unrealized = double.IsNaN(unrealized) ? 0 : unrealized;
                    double mtmCalc = realized + unrealized;
                    mtm += mtmCalc;
                }
                catch (Exception ex)
                {
                    Logs.Write("Netposition calculate values:\t" + ex);

                }
            }
            // The totals cover only the filtered rows in the displayed table.
            SetLables(buyQty, sellQty, cfBuyQty, cfSellQty, buyval, sellVal, cfBuyVal, cfSellVal, mtm);
        }

        /// <summary>
        /// The MTM colour changes only for a positive or a negative total; zero keeps the previous
        /// colour.
        /// </summary>
        private void SetLables(double buyQty, double sellQty, double cfBuyQty, double cfSellQty, double buyval, double sellVal, double cfBuyVal, double cfSellVal, double mtm)
        {
            // Quantities are shown as plain numbers, and amounts with two decimals.
            lblTotBuyQtyValue.Text = buyQty + "";
            lblTotSellQtyValue.Text = sellQty + "";
            lblTotBuyPriceValue.Text = buyval.ToString("N2");
            lblTotalSellPriceValue.Text = sellVal.ToString("N2");
            lblTotCfBuyQtyValue.Text = cfBuyQty + "";
            lblTotCfBuyPriceValue.Text = cfBuyVal.ToString("N2");
            lblTotCfSellQtyValue.Text = cfSellQty + "";
            lblTotCfSellPriceValue.Text = cfSellVal.ToString("N2");
            if (!double.IsNaN(mtm))
                lbltotmtm.Text = "Total MTM: " + mtm.ToString("N2");
            if (decimal.Parse(mtm + "") > decimal.Zero) lbltotmtm.ForeColor = Color.Green;
            if (mtm.ToString().StartsWith("-")) lbltotmtm.ForeColor = Color.Red;

            // Row count of the displayed, filtered table.
            lblItemsCount.Text = "* Row Count - " + (_dtNetPositionTable != null ? _dtNetPositionTable.Rows.Count + " " : "0 ");
        }

        /// <summary>
        /// F6 opens the snap quote for the selected token when the MBP feature is accepted.
        /// Shift+F11 runs square off all.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F6 && FeatureMaster.Accepted("MBP"))
            {
                Core.WorkSpace.Manager.Create("FrmCTXSnapQuote", _selectedtoken,
                    WindowsBound.Get("FrmCTXSnapQuote"));
            }

            // The key is rebuilt from the message and the modifier keys held right now.
            Keys key = (Keys)(int)msg.WParam | Control.ModifierKeys;

            if (key == (Keys.F11 | Keys.Shift))
            {
                btnSquareOffAll_Click(null, null);
            }
            // The key still goes on to the base handling after any action above.
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #endregion

        #region Down Events
        private void chkEntireQty_CheckedChanged(object sender, EventArgs e)
        {
            // With two or more checked rows, the quantity box is left as QtyPriceTextEnable set
            // it.
            if (_selectedRows.Count < 2) txtQty.Enabled = !chkEntireQty.Checked;
            TxtBoxValidation();
        }

        /// <summary>
        /// Market price and LTP exclude each other by disabling the other option.
        /// </summary>
        private void chkMarketPrice_CheckedChanged(object sender, EventArgs e)
        {
            chkLtp.Enabled = !chkMarketPrice.Checked;
            // With two or more checked rows, the price box is left as QtyPriceTextEnable set it.
            if (_selectedRows.Count < 2) txtPrice.Enabled = !chkMarketPrice.Checked;
        }

        private void txtQty_TextChanged(object sender, EventArgs e)
        {

        }

        private void chkLtp_CheckedChanged(object sender, EventArgs e)
        {
            // Checking LTP disables market price and the price box. Unchecking enables both.
            chkMarketPrice.Enabled = !chkLtp.Checked;
            if (_selectedRows.Count < 2) txtPrice.Enabled = !chkLtp.Checked;
        }
        #endregion

        #region Control DataError
        /// <summary>
        /// Handling DataError logs bad cell values in place of the grid's default error dialog.
        /// </summary>
        private void dataGridViewNetPosition_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Logs.Debug($"Netposotion data error:\t{e.RowIndex}\t{e.ColumnIndex}\t{e.Exception}");
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The base class handles the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Widths are applied in collection order, not display order. Columns past the 24th keep
        /// their current width.
        /// </summary>
        private void ColumnDisplayWidth()
        {
            // Example: the first width, 65, goes to collection column 0, which is Sel because the
            // designer adds it first.
            int[] widths = { 65, 50, 120, 50, 75, 70, 80, 75, 75, 80, 80, 80, 70, 70, 75, 80, 80, 80, 80, 100, 65, 65, 65, 65 };
            int i = 0;
            foreach (DataGridViewColumn column in dataGridViewNetPosition.Columns)
            {
                if (i < widths.Length)
                {
                    column.Width = widths[i];
                }
                i++;
            }
        }

        #region Designer

        private Core.CTableLayoutPanel tableLayoutPanel1;
        private Button btnConvertPositions;
        private Button btnSquareOff;
        private Core.CTableLayoutPanel tableLayoutPanel2;
        private Core.CLabel lblExchange;
        private ComboBox cboExchange;
        private Core.CLabel lblClientCode;
        private Core.CLabel lblSegment;
        private Core.CLabel lblInstrument;
        private ComboBox cboSegment;
        private ComboBox cboInstrument;
        private Core.CLabel lblProduct;
        private Core.CLabel lblSymbol;
        private ComboBox cboProduct;
        private TextBox txtSymbol;
        private Core.CTableLayoutPanel tableLayoutPanel3;
        private Core.CLabel lblOptionType;
        private Core.CLabel lblExpiryDate;
        private ComboBox cboOptionType;
        private ComboBox cboExpiryDate;
        private CDataGridView dataGridViewNetPosition;
        private Button btnClear;
        private Button btnExportToXL;
        private Core.CPanel PnlImage;
        internal System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnSquareOffAll;
        private Core.CTableLayoutPanel tableLayoutPanel4;
        private Core.CLabel lblTotBuyQty;
        private Core.CLabel lblTotBuyQtyValue;
        private Core.CLabel lblTotalBuyVal;
        private Core.CLabel lblTotBuyPriceValue;
        private Core.CLabel lblTotSellQty;
        private Core.CLabel lblTotSellQtyValue;
        private Core.CLabel lblTotalSellVal;
        private Core.CLabel lblTotalSellPriceValue;
        private Core.CLabel lblCfBuyQty;
        private Core.CLabel lblTotCfBuyQtyValue;
        private Core.CLabel lblCfBuyValue;
        private Core.CLabel lblTotCfBuyPriceValue;
        private Core.CLabel lblTotCfSellQty;
        private Core.CLabel lblTotCfSellQtyValue;
        private Core.CLabel lblTotCfSellValue;
        private Core.CLabel lblTotCfSellPriceValue;
        private Core.CLabel lblPositions;
        private System.Windows.Forms.ComboBox cboPositions;
        private Core.CPanel pnlCust;
        private System.Windows.Forms.ComboBox cboClientID;
        private Core.CLabel lblItemsCount;
        private Core.CCheckBox chkEntireQty;
        private Core.CCheckBox chkMarketPrice;
        private Core.CCheckBox chkLtp;
        private Core.CLabel lblPrice;
        private Core.CLabel lblQty;
        private DataGridViewCheckBoxColumn Sel;
        private Core.InputQuantity txtQty;
        private Core.InputPrice txtPrice;
        private Core.CLabel lbltotmtm;
        private Core.CPanel cPanel1;
        private Core.CPanel cPanel2;
        private Core.CLabel cLabel1;

        /// <summary>
        /// Designer layout: the filter row on top, then the grid, the square-off options and
        /// buttons, the totals and a note. It also wires the combo, button, checkbox and grid
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            this.tableLayoutPanel3 = new Core.CTableLayoutPanel(this.components);
            this.tableLayoutPanel2 = new Core.CTableLayoutPanel(this.components);
            this.cboClientID = new System.Windows.Forms.ComboBox();
            this.pnlCust = new Core.CPanel();
            this.lblExchange = new Core.CLabel();
            this.cboExchange = new System.Windows.Forms.ComboBox();
            this.lblClientCode = new Core.CLabel();
            this.lblSegment = new Core.CLabel();
            this.cboSegment = new System.Windows.Forms.ComboBox();
            this.lblProduct = new Core.CLabel();
            this.cboProduct = new System.Windows.Forms.ComboBox();
            this.lblInstrument = new Core.CLabel();
            this.txtSymbol = new System.Windows.Forms.TextBox();
            this.lblSymbol = new Core.CLabel();
            this.cboInstrument = new System.Windows.Forms.ComboBox();
            this.lblOptionType = new Core.CLabel();
            this.lblExpiryDate = new Core.CLabel();
            this.cboExpiryDate = new System.Windows.Forms.ComboBox();
            this.PnlImage = new Core.CPanel();
            this.lblPositions = new Core.CLabel();
            this.cboPositions = new System.Windows.Forms.ComboBox();
            this.cboOptionType = new System.Windows.Forms.ComboBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnExportToXL = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.dataGridViewNetPosition = new CDataGridView();
            this.Sel = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tableLayoutPanel4 = new Core.CTableLayoutPanel(this.components);
            this.lblTotBuyQty = new Core.CLabel();
            this.lblTotBuyQtyValue = new Core.CLabel();
            this.lblTotCfSellPriceValue = new Core.CLabel();
            this.lblTotalBuyVal = new Core.CLabel();
            this.lblTotBuyPriceValue = new Core.CLabel();
            this.lblTotSellQty = new Core.CLabel();
            this.lblTotSellQtyValue = new Core.CLabel();
            this.lblCfBuyQty = new Core.CLabel();
            this.lblTotalSellPriceValue = new Core.CLabel();
            this.lblTotCfBuyPriceValue = new Core.CLabel();
            this.lblTotalSellVal = new Core.CLabel();
            this.lblTotCfSellQty = new Core.CLabel();
            this.lblTotCfSellQtyValue = new Core.CLabel();
            this.lblCfBuyValue = new Core.CLabel();
            this.lblTotCfSellValue = new Core.CLabel();
            this.lblTotCfBuyQtyValue = new Core.CLabel();
            this.cPanel1 = new Core.CPanel();
            this.lbltotmtm = new Core.CLabel();
            this.cPanel2 = new Core.CPanel();
            this.lblItemsCount = new Core.CLabel();
            this.chkEntireQty = new Core.CCheckBox();
            this.chkMarketPrice = new Core.CCheckBox();
            this.chkLtp = new Core.CCheckBox();
            this.btnConvertPositions = new System.Windows.Forms.Button();
            this.btnSquareOffAll = new System.Windows.Forms.Button();
            this.btnSquareOff = new System.Windows.Forms.Button();
            this.lblPrice = new Core.CLabel();
            this.lblQty = new Core.CLabel();
            this.txtQty = new Core.InputQuantity();
            this.txtPrice = new Core.InputPrice();
            this.cLabel1 = new Core.CLabel();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewNetPosition)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoScroll = true;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(1013, 255);
            this.tableLayoutPanel3.TabIndex = 2;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 13;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 81F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tableLayoutPanel2.Controls.Add(this.cboClientID, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.pnlCust, 13, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblExchange, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.cboExchange, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblClientCode, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblSegment, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.cboSegment, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblProduct, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.cboProduct, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblInstrument, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtSymbol, 5, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblSymbol, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.cboInstrument, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblOptionType, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblExpiryDate, 6, 1);
            this.tableLayoutPanel2.Controls.Add(this.cboExpiryDate, 7, 1);
            this.tableLayoutPanel2.Controls.Add(this.PnlImage, 12, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblPositions, 8, 1);
            this.tableLayoutPanel2.Controls.Add(this.cboPositions, 9, 1);
            this.tableLayoutPanel2.Controls.Add(this.cboOptionType, 7, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnRefresh, 10, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnApply, 9, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnExportToXL, 11, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnClear, 10, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1013, 54);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // cboClientID
            // 
            this.cboClientID.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cboClientID.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboClientID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboClientID.DropDownWidth = 100;
            this.cboClientID.FormattingEnabled = true;
            this.cboClientID.Location = new System.Drawing.Point(73, 30);
            this.cboClientID.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.cboClientID.Name = "cboClientID";
            this.cboClientID.Size = new System.Drawing.Size(82, 21);
            this.cboClientID.Sorted = true;
            this.cboClientID.TabIndex = 22;
            this.cboClientID.SelectedIndexChanged += new System.EventHandler(this.cboClientId_SelectedIndexChanged);
            // 
            // pnlCust
            // 
            this.pnlCust.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCust.Location = new System.Drawing.Point(987, 30);
            this.pnlCust.Name = "pnlCust";
            this.pnlCust.Size = new System.Drawing.Size(25, 21);
            this.pnlCust.TabIndex = 21;
            // 
            // lblExchange
            // 
            this.lblExchange.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblExchange.AutoSize = true;
            this.lblExchange.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExchange.ForeColor = System.Drawing.Color.Black;
            this.lblExchange.Location = new System.Drawing.Point(3, 6);
            this.lblExchange.Name = "lblExchange";
            this.lblExchange.Size = new System.Drawing.Size(46, 15);
            this.lblExchange.TabIndex = 0;
            this.lblExchange.Text = "Exchange";
            // 
            // cboExchange
            // 
            this.cboExchange.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboExchange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExchange.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboExchange.FormattingEnabled = true;
            this.cboExchange.Location = new System.Drawing.Point(73, 3);
            this.cboExchange.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.cboExchange.Name = "cboExchange";
            this.cboExchange.Size = new System.Drawing.Size(82, 22);
            this.cboExchange.TabIndex = 0;
            this.cboExchange.SelectedIndexChanged += new System.EventHandler(this.cboExchange_SelectedIndexChanged);
            // 
            // lblClientCode
            // 
            this.lblClientCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblClientCode.AutoSize = true;
            this.lblClientCode.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClientCode.ForeColor = System.Drawing.Color.Black;
            this.lblClientCode.Location = new System.Drawing.Point(3, 33);
            this.lblClientCode.Name = "lblClientCode";
            this.lblClientCode.Size = new System.Drawing.Size(51, 15);
            this.lblClientCode.TabIndex = 2;
            this.lblClientCode.Text = "ClientCode";
            // 
            // lblSegment
            // 
            this.lblSegment.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSegment.AutoSize = true;
            this.lblSegment.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSegment.ForeColor = System.Drawing.Color.Black;
            this.lblSegment.Location = new System.Drawing.Point(158, 6);
            this.lblSegment.Name = "lblSegment";
            this.lblSegment.Size = new System.Drawing.Size(44, 15);
            this.lblSegment.TabIndex = 4;
            this.lblSegment.Text = "Segment";
            // 
            // cboSegment
            // 
            this.cboSegment.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboSegment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSegment.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboSegment.FormattingEnabled = true;
            this.cboSegment.Location = new System.Drawing.Point(228, 3);
            this.cboSegment.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.cboSegment.Name = "cboSegment";
            this.cboSegment.Size = new System.Drawing.Size(82, 22);
            this.cboSegment.TabIndex = 1;
            this.cboSegment.SelectedIndexChanged += new System.EventHandler(this.cboSegment_SelectedIndexChanged);
            // 
            // lblProduct
            // 
            this.lblProduct.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblProduct.AutoSize = true;
            this.lblProduct.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProduct.ForeColor = System.Drawing.Color.Black;
            this.lblProduct.Location = new System.Drawing.Point(313, 6);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(38, 15);
            this.lblProduct.TabIndex = 8;
            this.lblProduct.Text = "Product";
            // 
            // cboProduct
            // 
            this.cboProduct.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboProduct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProduct.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboProduct.FormattingEnabled = true;
            this.cboProduct.Location = new System.Drawing.Point(383, 3);
            this.cboProduct.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.cboProduct.Name = "cboProduct";
            this.cboProduct.Size = new System.Drawing.Size(82, 22);
            this.cboProduct.TabIndex = 2;
            this.cboProduct.SelectedIndexChanged += new System.EventHandler(this.cboproduct_SelectedIndexChanged);
            // 
            // lblInstrument
            // 
            this.lblInstrument.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblInstrument.AutoSize = true;
            this.lblInstrument.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInstrument.ForeColor = System.Drawing.Color.Black;
            this.lblInstrument.Location = new System.Drawing.Point(158, 33);
            this.lblInstrument.Name = "lblInstrument";
            this.lblInstrument.Size = new System.Drawing.Size(51, 15);
            this.lblInstrument.TabIndex = 5;
            this.lblInstrument.Text = "Instrument";
            // 
            // txtSymbol
            // 
            this.txtSymbol.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtSymbol.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtSymbol.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtSymbol.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSymbol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSymbol.Location = new System.Drawing.Point(383, 30);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Size = new System.Drawing.Size(119, 20);
            this.txtSymbol.TabIndex = 6;
            this.txtSymbol.TextChanged += new System.EventHandler(this.txtSymbol_TextChanged);
            // 
            // lblSymbol
            // 
            this.lblSymbol.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSymbol.AutoSize = true;
            this.lblSymbol.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSymbol.ForeColor = System.Drawing.Color.Black;
            this.lblSymbol.Location = new System.Drawing.Point(313, 33);
            this.lblSymbol.Name = "lblSymbol";
            this.lblSymbol.Size = new System.Drawing.Size(37, 15);
            this.lblSymbol.TabIndex = 9;
            this.lblSymbol.Text = "Symbol";
            // 
            // cboInstrument
            // 
            this.cboInstrument.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboInstrument.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInstrument.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboInstrument.FormattingEnabled = true;
            this.cboInstrument.Location = new System.Drawing.Point(228, 30);
            this.cboInstrument.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.cboInstrument.Name = "cboInstrument";
            this.cboInstrument.Size = new System.Drawing.Size(82, 22);
            this.cboInstrument.TabIndex = 5;
            this.cboInstrument.SelectedIndexChanged += new System.EventHandler(this.cboInstrument_SelectedIndexChanged);
            // 
            // lblOptionType
            // 
            this.lblOptionType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOptionType.AutoSize = true;
            this.lblOptionType.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOptionType.ForeColor = System.Drawing.Color.Black;
            this.lblOptionType.Location = new System.Drawing.Point(508, 6);
            this.lblOptionType.Name = "lblOptionType";
            this.lblOptionType.Size = new System.Drawing.Size(53, 15);
            this.lblOptionType.TabIndex = 14;
            this.lblOptionType.Text = "Option Type";
            this.lblOptionType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblExpiryDate
            // 
            this.lblExpiryDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblExpiryDate.AutoSize = true;
            this.lblExpiryDate.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpiryDate.ForeColor = System.Drawing.Color.Black;
            this.lblExpiryDate.Location = new System.Drawing.Point(508, 33);
            this.lblExpiryDate.Name = "lblExpiryDate";
            this.lblExpiryDate.Size = new System.Drawing.Size(51, 15);
            this.lblExpiryDate.TabIndex = 15;
            this.lblExpiryDate.Text = "Expiry Date";
            this.lblExpiryDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cboExpiryDate
            // 
            this.cboExpiryDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboExpiryDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExpiryDate.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboExpiryDate.FormattingEnabled = true;
            this.cboExpiryDate.Location = new System.Drawing.Point(578, 30);
            this.cboExpiryDate.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.cboExpiryDate.Name = "cboExpiryDate";
            this.cboExpiryDate.Size = new System.Drawing.Size(82, 22);
            this.cboExpiryDate.TabIndex = 7;
            this.cboExpiryDate.SelectedIndexChanged += new System.EventHandler(this.cboExpiryDate_SelectedIndexChanged);
            // 
            // PnlImage
            // 
            this.PnlImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PnlImage.Location = new System.Drawing.Point(987, 3);
            this.PnlImage.Name = "PnlImage";
            this.PnlImage.Size = new System.Drawing.Size(25, 21);
            this.PnlImage.TabIndex = 11;
            // 
            // lblPositions
            // 
            this.lblPositions.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPositions.AutoSize = true;
            this.lblPositions.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPositions.ForeColor = System.Drawing.Color.Black;
            this.lblPositions.Location = new System.Drawing.Point(663, 33);
            this.lblPositions.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblPositions.Name = "lblPositions";
            this.lblPositions.Size = new System.Drawing.Size(42, 15);
            this.lblPositions.TabIndex = 20;
            this.lblPositions.Text = "Positions";
            this.lblPositions.Visible = false;
            // 
            // cboPositions
            // 
            this.cboPositions.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboPositions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPositions.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboPositions.FormattingEnabled = true;
            this.cboPositions.Location = new System.Drawing.Point(733, 30);
            this.cboPositions.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.cboPositions.Name = "cboPositions";
            this.cboPositions.Size = new System.Drawing.Size(82, 22);
            this.cboPositions.TabIndex = 8;
            this.cboPositions.Visible = false;
            this.cboPositions.SelectedIndexChanged += new System.EventHandler(this.cboPositions_SelectedIndexChanged);
            // 
            // cboOptionType
            // 
            this.cboOptionType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboOptionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOptionType.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboOptionType.FormattingEnabled = true;
            this.cboOptionType.Location = new System.Drawing.Point(578, 3);
            this.cboOptionType.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.cboOptionType.Name = "cboOptionType";
            this.cboOptionType.Size = new System.Drawing.Size(82, 22);
            this.cboOptionType.TabIndex = 3;
            this.cboOptionType.SelectedIndexChanged += new System.EventHandler(this.cboOptionType_SelectedIndexChanged);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnRefresh.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefresh.Location = new System.Drawing.Point(818, 2);
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(62, 23);
            this.btnRefresh.TabIndex = 10;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnApply.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApply.Location = new System.Drawing.Point(752, 2);
            this.btnApply.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(63, 23);
            this.btnApply.TabIndex = 9;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnExportToXL
            // 
            this.btnExportToXL.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnExportToXL.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportToXL.Location = new System.Drawing.Point(883, 29);
            this.btnExportToXL.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.btnExportToXL.Name = "btnExportToXL";
            this.btnExportToXL.Size = new System.Drawing.Size(63, 23);
            this.btnExportToXL.TabIndex = 19;
            this.btnExportToXL.Text = "Export XL";
            this.btnExportToXL.UseVisualStyleBackColor = true;
            this.btnExportToXL.Visible = false;
            // 
            // btnClear
            // 
            this.btnClear.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnClear.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear.Location = new System.Drawing.Point(818, 29);
            this.btnClear.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(62, 23);
            this.btnClear.TabIndex = 11;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 9;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 172F));
            this.tableLayoutPanel1.Controls.Add(this.dataGridViewNetPosition, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.chkEntireQty, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkMarketPrice, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkLtp, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnConvertPositions, 8, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnSquareOffAll, 7, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnSquareOff, 6, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblPrice, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblQty, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtQty, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtPrice, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 54);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1010, 198);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // dataGridViewNetPosition
            // 
            this.dataGridViewNetPosition.AllowUserToAddRows = false;
            this.dataGridViewNetPosition.AllowUserToDeleteRows = false;
            this.dataGridViewNetPosition.AllowUserToOrderColumns = true;
            this.dataGridViewNetPosition.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8F);
            this.dataGridViewNetPosition.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewNetPosition.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewNetPosition.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.DarkGray;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewNetPosition.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewNetPosition.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewNetPosition.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Sel});
            this.tableLayoutPanel1.SetColumnSpan(this.dataGridViewNetPosition, 9);
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewNetPosition.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewNetPosition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewNetPosition.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewNetPosition.EnableHeadersVisualStyles = false;
            this.dataGridViewNetPosition.Location = new System.Drawing.Point(1, 0);
            this.dataGridViewNetPosition.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.dataGridViewNetPosition.MultiSelect = false;
            this.dataGridViewNetPosition.Name = "dataGridViewNetPosition";
            this.dataGridViewNetPosition.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewNetPosition.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewNetPosition.RowHeadersVisible = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8F);
            this.dataGridViewNetPosition.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewNetPosition.RowTemplate.Height = 17;
            this.dataGridViewNetPosition.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewNetPosition.ShowCellToolTips = false;
            this.dataGridViewNetPosition.Size = new System.Drawing.Size(1008, 103);
            this.dataGridViewNetPosition.TabIndex = 0;
            this.dataGridViewNetPosition.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewNetPosition_DataError);
            this.dataGridViewNetPosition.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dataGridViewNetPosition_RowStateChanged);
            this.dataGridViewNetPosition.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewNetPosition_KeyDown);
            // 
            // Sel
            // 
            this.Sel.DataPropertyName = "Select";
            this.Sel.HeaderText = "Select";
            this.Sel.Name = "Sel";
            this.Sel.ReadOnly = true;
            this.Sel.Width = 44;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel4.ColumnCount = 10;
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel4, 9);
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 61F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 77F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 86F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 109F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Controls.Add(this.lblTotBuyQty, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblTotBuyQtyValue, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblTotCfSellPriceValue, 7, 1);
            this.tableLayoutPanel4.Controls.Add(this.lblTotalBuyVal, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.lblTotBuyPriceValue, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.lblTotSellQty, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblTotSellQtyValue, 3, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblCfBuyQty, 4, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblTotalSellPriceValue, 3, 1);
            this.tableLayoutPanel4.Controls.Add(this.lblTotCfBuyPriceValue, 5, 1);
            this.tableLayoutPanel4.Controls.Add(this.lblTotalSellVal, 2, 1);
            this.tableLayoutPanel4.Controls.Add(this.lblTotCfSellQty, 6, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblTotCfSellQtyValue, 7, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblCfBuyValue, 4, 1);
            this.tableLayoutPanel4.Controls.Add(this.lblTotCfSellValue, 6, 1);
            this.tableLayoutPanel4.Controls.Add(this.lblTotCfBuyQtyValue, 5, 0);
            this.tableLayoutPanel4.Controls.Add(this.cPanel1, 8, 0);
            this.tableLayoutPanel4.Controls.Add(this.cPanel2, 9, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 138);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(1010, 40);
            this.tableLayoutPanel4.TabIndex = 10;
            // 
            // lblTotBuyQty
            // 
            this.lblTotBuyQty.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTotBuyQty.AutoSize = true;
            this.lblTotBuyQty.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotBuyQty.ForeColor = System.Drawing.Color.Black;
            this.lblTotBuyQty.Location = new System.Drawing.Point(4, 2);
            this.lblTotBuyQty.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblTotBuyQty.Name = "lblTotBuyQty";
            this.lblTotBuyQty.Size = new System.Drawing.Size(58, 15);
            this.lblTotBuyQty.TabIndex = 0;
            this.lblTotBuyQty.Text = "Total Buy Qty";
            // 
            // lblTotBuyQtyValue
            // 
            this.lblTotBuyQtyValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTotBuyQtyValue.AutoSize = true;
            this.lblTotBuyQtyValue.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotBuyQtyValue.ForeColor = System.Drawing.Color.Black;
            this.lblTotBuyQtyValue.Location = new System.Drawing.Point(63, 2);
            this.lblTotBuyQtyValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotBuyQtyValue.Name = "lblTotBuyQtyValue";
            this.lblTotBuyQtyValue.Size = new System.Drawing.Size(0, 15);
            this.lblTotBuyQtyValue.TabIndex = 1;
            // 
            // lblTotCfSellPriceValue
            // 
            this.lblTotCfSellPriceValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTotCfSellPriceValue.AutoSize = true;
            this.lblTotCfSellPriceValue.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotCfSellPriceValue.ForeColor = System.Drawing.Color.Black;
            this.lblTotCfSellPriceValue.Location = new System.Drawing.Point(548, 22);
            this.lblTotCfSellPriceValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotCfSellPriceValue.Name = "lblTotCfSellPriceValue";
            this.lblTotCfSellPriceValue.Size = new System.Drawing.Size(0, 15);
            this.lblTotCfSellPriceValue.TabIndex = 19;
            // 
            // lblTotalBuyVal
            // 
            this.lblTotalBuyVal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTotalBuyVal.AutoSize = true;
            this.lblTotalBuyVal.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalBuyVal.ForeColor = System.Drawing.Color.Black;
            this.lblTotalBuyVal.Location = new System.Drawing.Point(4, 22);
            this.lblTotalBuyVal.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblTotalBuyVal.Name = "lblTotalBuyVal";
            this.lblTotalBuyVal.Size = new System.Drawing.Size(57, 15);
            this.lblTotalBuyVal.TabIndex = 2;
            this.lblTotalBuyVal.Text = "Total Buy Val";
            // 
            // lblTotBuyPriceValue
            // 
            this.lblTotBuyPriceValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTotBuyPriceValue.AutoSize = true;
            this.lblTotBuyPriceValue.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotBuyPriceValue.ForeColor = System.Drawing.Color.Black;
            this.lblTotBuyPriceValue.Location = new System.Drawing.Point(63, 22);
            this.lblTotBuyPriceValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotBuyPriceValue.Name = "lblTotBuyPriceValue";
            this.lblTotBuyPriceValue.Size = new System.Drawing.Size(0, 15);
            this.lblTotBuyPriceValue.TabIndex = 3;
            // 
            // lblTotSellQty
            // 
            this.lblTotSellQty.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTotSellQty.AutoSize = true;
            this.lblTotSellQty.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotSellQty.ForeColor = System.Drawing.Color.Black;
            this.lblTotSellQty.Location = new System.Drawing.Point(144, 2);
            this.lblTotSellQty.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblTotSellQty.Name = "lblTotSellQty";
            this.lblTotSellQty.Size = new System.Drawing.Size(58, 15);
            this.lblTotSellQty.TabIndex = 4;
            this.lblTotSellQty.Text = "Total Sell Qty";
            // 
            // lblTotSellQtyValue
            // 
            this.lblTotSellQtyValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTotSellQtyValue.AutoSize = true;
            this.lblTotSellQtyValue.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotSellQtyValue.ForeColor = System.Drawing.Color.Black;
            this.lblTotSellQtyValue.Location = new System.Drawing.Point(208, 2);
            this.lblTotSellQtyValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotSellQtyValue.Name = "lblTotSellQtyValue";
            this.lblTotSellQtyValue.Size = new System.Drawing.Size(0, 15);
            this.lblTotSellQtyValue.TabIndex = 5;
            // 
            // lblCfBuyQty
            // 
            this.lblCfBuyQty.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCfBuyQty.AutoSize = true;
            this.lblCfBuyQty.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCfBuyQty.ForeColor = System.Drawing.Color.Black;
            this.lblCfBuyQty.Location = new System.Drawing.Point(296, 2);
            this.lblCfBuyQty.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblCfBuyQty.Name = "lblCfBuyQty";
            this.lblCfBuyQty.Size = new System.Drawing.Size(69, 15);
            this.lblCfBuyQty.TabIndex = 8;
            this.lblCfBuyQty.Text = "Total Cf Buy Qty";
            // 
            // lblTotalSellPriceValue
            // 
            this.lblTotalSellPriceValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTotalSellPriceValue.AutoSize = true;
            this.lblTotalSellPriceValue.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalSellPriceValue.ForeColor = System.Drawing.Color.Black;
            this.lblTotalSellPriceValue.Location = new System.Drawing.Point(208, 22);
            this.lblTotalSellPriceValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotalSellPriceValue.Name = "lblTotalSellPriceValue";
            this.lblTotalSellPriceValue.Size = new System.Drawing.Size(0, 15);
            this.lblTotalSellPriceValue.TabIndex = 7;
            // 
            // lblTotCfBuyPriceValue
            // 
            this.lblTotCfBuyPriceValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTotCfBuyPriceValue.AutoSize = true;
            this.lblTotCfBuyPriceValue.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotCfBuyPriceValue.ForeColor = System.Drawing.Color.Black;
            this.lblTotCfBuyPriceValue.Location = new System.Drawing.Point(376, 22);
            this.lblTotCfBuyPriceValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotCfBuyPriceValue.Name = "lblTotCfBuyPriceValue";
            this.lblTotCfBuyPriceValue.Size = new System.Drawing.Size(0, 15);
            this.lblTotCfBuyPriceValue.TabIndex = 11;
            // 
            // lblTotalSellVal
            // 
            this.lblTotalSellVal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTotalSellVal.AutoSize = true;
            this.lblTotalSellVal.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalSellVal.ForeColor = System.Drawing.Color.Black;
            this.lblTotalSellVal.Location = new System.Drawing.Point(144, 22);
            this.lblTotalSellVal.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblTotalSellVal.Name = "lblTotalSellVal";
            this.lblTotalSellVal.Size = new System.Drawing.Size(57, 15);
            this.lblTotalSellVal.TabIndex = 6;
            this.lblTotalSellVal.Text = "Total Sell Val";
            // 
            // lblTotCfSellQty
            // 
            this.lblTotCfSellQty.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTotCfSellQty.AutoSize = true;
            this.lblTotCfSellQty.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotCfSellQty.ForeColor = System.Drawing.Color.Black;
            this.lblTotCfSellQty.Location = new System.Drawing.Point(466, 4);
            this.lblTotCfSellQty.Margin = new System.Windows.Forms.Padding(3);
            this.lblTotCfSellQty.Name = "lblTotCfSellQty";
            this.lblTotCfSellQty.Size = new System.Drawing.Size(69, 12);
            this.lblTotCfSellQty.TabIndex = 16;
            this.lblTotCfSellQty.Text = "Total Cf Sell Qty";
            // 
            // lblTotCfSellQtyValue
            // 
            this.lblTotCfSellQtyValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTotCfSellQtyValue.AutoSize = true;
            this.lblTotCfSellQtyValue.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotCfSellQtyValue.ForeColor = System.Drawing.Color.Black;
            this.lblTotCfSellQtyValue.Location = new System.Drawing.Point(548, 2);
            this.lblTotCfSellQtyValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotCfSellQtyValue.Name = "lblTotCfSellQtyValue";
            this.lblTotCfSellQtyValue.Size = new System.Drawing.Size(0, 15);
            this.lblTotCfSellQtyValue.TabIndex = 17;
            // 
            // lblCfBuyValue
            // 
            this.lblCfBuyValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCfBuyValue.AutoSize = true;
            this.lblCfBuyValue.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCfBuyValue.ForeColor = System.Drawing.Color.Black;
            this.lblCfBuyValue.Location = new System.Drawing.Point(296, 22);
            this.lblCfBuyValue.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblCfBuyValue.Name = "lblCfBuyValue";
            this.lblCfBuyValue.Size = new System.Drawing.Size(78, 15);
            this.lblCfBuyValue.TabIndex = 10;
            this.lblCfBuyValue.Text = "Total Cf Buy Value";
            // 
            // lblTotCfSellValue
            // 
            this.lblTotCfSellValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTotCfSellValue.AutoSize = true;
            this.lblTotCfSellValue.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotCfSellValue.ForeColor = System.Drawing.Color.Black;
            this.lblTotCfSellValue.Location = new System.Drawing.Point(466, 22);
            this.lblTotCfSellValue.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblTotCfSellValue.Name = "lblTotCfSellValue";
            this.lblTotCfSellValue.Size = new System.Drawing.Size(78, 15);
            this.lblTotCfSellValue.TabIndex = 18;
            this.lblTotCfSellValue.Text = "Total Cf Sell Value";
            // 
            // lblTotCfBuyQtyValue
            // 
            this.lblTotCfBuyQtyValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTotCfBuyQtyValue.AutoSize = true;
            this.lblTotCfBuyQtyValue.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotCfBuyQtyValue.ForeColor = System.Drawing.Color.Black;
            this.lblTotCfBuyQtyValue.Location = new System.Drawing.Point(376, 2);
            this.lblTotCfBuyQtyValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotCfBuyQtyValue.Name = "lblTotCfBuyQtyValue";
            this.lblTotCfBuyQtyValue.Size = new System.Drawing.Size(0, 15);
            this.lblTotCfBuyQtyValue.TabIndex = 9;
            // 
            // cPanel1
            // 
            this.cPanel1.Controls.Add(this.lbltotmtm);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel1.Location = new System.Drawing.Point(642, 4);
            this.cPanel1.Name = "cPanel1";
            this.tableLayoutPanel4.SetRowSpan(this.cPanel1, 2);
            this.cPanel1.Size = new System.Drawing.Size(254, 32);
            this.cPanel1.TabIndex = 22;
            // 
            // lbltotmtm
            // 
            this.lbltotmtm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbltotmtm.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbltotmtm.ForeColor = System.Drawing.Color.Black;
            this.lbltotmtm.Location = new System.Drawing.Point(0, 0);
            this.lbltotmtm.Name = "lbltotmtm";
            this.lbltotmtm.Size = new System.Drawing.Size(254, 32);
            this.lbltotmtm.TabIndex = 21;
            this.lbltotmtm.Text = "Total MTM";
            this.lbltotmtm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cPanel2
            // 
            this.cPanel2.Controls.Add(this.lblItemsCount);
            this.cPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel2.Location = new System.Drawing.Point(903, 4);
            this.cPanel2.Name = "cPanel2";
            this.tableLayoutPanel4.SetRowSpan(this.cPanel2, 2);
            this.cPanel2.Size = new System.Drawing.Size(103, 32);
            this.cPanel2.TabIndex = 23;
            // 
            // lblItemsCount
            // 
            this.lblItemsCount.AutoSize = true;
            this.lblItemsCount.Font = new System.Drawing.Font("Franklin Gothic Medium", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblItemsCount.ForeColor = System.Drawing.Color.Black;
            this.lblItemsCount.Location = new System.Drawing.Point(3, 10);
            this.lblItemsCount.Name = "lblItemsCount";
            this.lblItemsCount.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblItemsCount.Size = new System.Drawing.Size(71, 16);
            this.lblItemsCount.TabIndex = 20;
            this.lblItemsCount.Text = "Row Count -";
            this.lblItemsCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkEntireQty
            // 
            this.chkEntireQty.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkEntireQty.AutoSize = true;
            this.chkEntireQty.Checked = true;
            this.chkEntireQty.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEntireQty.ForeColor = System.Drawing.Color.Black;
            this.chkEntireQty.Location = new System.Drawing.Point(0, 112);
            this.chkEntireQty.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.chkEntireQty.Name = "chkEntireQty";
            this.chkEntireQty.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.tableLayoutPanel1.SetRowSpan(this.chkEntireQty, 2);
            this.chkEntireQty.Size = new System.Drawing.Size(124, 17);
            this.chkEntireQty.TabIndex = 11;
            this.chkEntireQty.Text = "Square off entire qty";
            this.chkEntireQty.UseVisualStyleBackColor = false;
            this.chkEntireQty.CheckedChanged += new System.EventHandler(this.chkEntireQty_CheckedChanged);
            // 
            // chkMarketPrice
            // 
            this.chkMarketPrice.AutoSize = true;
            this.chkMarketPrice.Checked = true;
            this.chkMarketPrice.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMarketPrice.ForeColor = System.Drawing.Color.Black;
            this.chkMarketPrice.Location = new System.Drawing.Point(125, 103);
            this.chkMarketPrice.Margin = new System.Windows.Forms.Padding(0);
            this.chkMarketPrice.Name = "chkMarketPrice";
            this.chkMarketPrice.Size = new System.Drawing.Size(148, 17);
            this.chkMarketPrice.TabIndex = 12;
            this.chkMarketPrice.Text = "Square off at market price";
            this.chkMarketPrice.UseVisualStyleBackColor = false;
            this.chkMarketPrice.CheckedChanged += new System.EventHandler(this.chkMarketPrice_CheckedChanged);
            // 
            // chkLtp
            // 
            this.chkLtp.ForeColor = System.Drawing.Color.Black;
            this.chkLtp.Location = new System.Drawing.Point(125, 122);
            this.chkLtp.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.chkLtp.Name = "chkLtp";
            this.chkLtp.Size = new System.Drawing.Size(105, 16);
            this.chkLtp.TabIndex = 0;
            this.chkLtp.Text = "Square off at Ltp";
            this.chkLtp.UseVisualStyleBackColor = false;
            this.chkLtp.CheckedChanged += new System.EventHandler(this.chkLtp_CheckedChanged);
            // 
            // btnConvertPositions
            // 
            this.btnConvertPositions.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnConvertPositions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnConvertPositions.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConvertPositions.Location = new System.Drawing.Point(841, 109);
            this.btnConvertPositions.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.btnConvertPositions.Name = "btnConvertPositions";
            this.tableLayoutPanel1.SetRowSpan(this.btnConvertPositions, 2);
            this.btnConvertPositions.Size = new System.Drawing.Size(100, 23);
            this.btnConvertPositions.TabIndex = 2;
            this.btnConvertPositions.Text = "Convert Positions";
            this.btnConvertPositions.UseVisualStyleBackColor = true;
            this.btnConvertPositions.Click += new System.EventHandler(this.btnConvertPositions_Click);
            // 
            // btnSquareOffAll
            // 
            this.btnSquareOffAll.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSquareOffAll.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSquareOffAll.Location = new System.Drawing.Point(738, 109);
            this.btnSquareOffAll.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.btnSquareOffAll.Name = "btnSquareOffAll";
            this.tableLayoutPanel1.SetRowSpan(this.btnSquareOffAll, 2);
            this.btnSquareOffAll.Size = new System.Drawing.Size(100, 23);
            this.btnSquareOffAll.TabIndex = 4;
            this.btnSquareOffAll.Text = "Square Off All";
            this.btnSquareOffAll.UseVisualStyleBackColor = true;
            this.btnSquareOffAll.Click += new System.EventHandler(this.btnSquareOffAll_Click);
            // 
            // btnSquareOff
            // 
            this.btnSquareOff.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSquareOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSquareOff.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSquareOff.Location = new System.Drawing.Point(635, 109);
            this.btnSquareOff.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.btnSquareOff.Name = "btnSquareOff";
            this.tableLayoutPanel1.SetRowSpan(this.btnSquareOff, 2);
            this.btnSquareOff.Size = new System.Drawing.Size(100, 23);
            this.btnSquareOff.TabIndex = 3;
            this.btnSquareOff.Text = "Square Off";
            this.btnSquareOff.UseVisualStyleBackColor = true;
            this.btnSquareOff.Click += new System.EventHandler(this.btnSquareOFF_Click);
            // 
            // lblPrice
            // 
            this.lblPrice.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPrice.AutoSize = true;
            this.lblPrice.ForeColor = System.Drawing.Color.Black;
            this.lblPrice.Location = new System.Drawing.Point(491, 114);
            this.lblPrice.Name = "lblPrice";
            this.tableLayoutPanel1.SetRowSpan(this.lblPrice, 2);
            this.lblPrice.Size = new System.Drawing.Size(31, 13);
            this.lblPrice.TabIndex = 21;
            this.lblPrice.Text = "Price";
            // 
            // lblQty
            // 
            this.lblQty.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblQty.AutoSize = true;
            this.lblQty.ForeColor = System.Drawing.Color.Black;
            this.lblQty.Location = new System.Drawing.Point(329, 114);
            this.lblQty.Name = "lblQty";
            this.tableLayoutPanel1.SetRowSpan(this.lblQty, 2);
            this.lblQty.Size = new System.Drawing.Size(23, 13);
            this.lblQty.TabIndex = 22;
            this.lblQty.Text = "Qty";
            // 
            // txtQty
            // 
            this.txtQty.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtQty.Location = new System.Drawing.Point(358, 110);
            this.txtQty.MaxLength = 10;
            this.txtQty.Name = "txtQty";
            this.tableLayoutPanel1.SetRowSpan(this.txtQty, 2);
            this.txtQty.Size = new System.Drawing.Size(84, 20);
            this.txtQty.TabIndex = 23;
            this.txtQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtQty.TextChanged += new System.EventHandler(this.txtQty_TextChanged);
            // 
            // txtPrice
            // 
            this.txtPrice.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtPrice.Location = new System.Drawing.Point(528, 110);
            this.txtPrice.MaxLength = 10;
            this.txtPrice.Name = "txtPrice";
            this.tableLayoutPanel1.SetRowSpan(this.txtPrice, 2);
            this.txtPrice.Size = new System.Drawing.Size(84, 20);
            this.txtPrice.TabIndex = 24;
            this.txtPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cLabel1
            // 
            this.cLabel1.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cLabel1, 10);
            this.cLabel1.ForeColor = System.Drawing.Color.DarkRed;
            this.cLabel1.Location = new System.Drawing.Point(3, 178);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(336, 13);
            this.cLabel1.TabIndex = 25;
            this.cLabel1.Text = "NOTE: CO and BO Orders are not allowed to square-off from Positions";
            // 
            // NetPositionUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.tableLayoutPanel3);
            this.Name = "NetPositionUC";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(1019, 261);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewNetPosition)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.cPanel1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.cPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
