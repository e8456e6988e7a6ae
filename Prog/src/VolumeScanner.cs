/*
 * Polls an analytics web service for symbols whose latest bar volume is at least a chosen multiple
 * of their average volume, and shows the hits in a sortable table. The constructor sets up the
 * HTTP client and controls. Init fills the exchange, group and index combos, restores saved
 * selections, copies them into the request and runs a first load. A background thread then calls
 * LoadVolumeScanner on the UI thread every 15 seconds. Each load asks ApiResponse for rows after
 * LastCount and appends them to the shared list that the table draws in reverse. Apply resets the
 * list and request, and handle destruction stops polling and saves the selections.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Net.Http;
using System.Text;
using System.Threading;
using static Prog.Constant;
using Controls;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Windows.Forms;
using AppLogs;
using Core;
using Core.Table;
using Strings;
using Store = Core.Store;
using ConfirmBox = Core.ConfirmBox;
using System.Threading.Tasks;
using System.Drawing.Drawing2D;
using System.Linq;

namespace Prog
{
    public class VolumeScanner : WndFrame
    {
        #region Private Variables

        /// <summary>
        /// One client per panel; the JSON Accept header is set once in the constructor, while the
        /// Authorization header is rewritten on every ApiResponse call.
        /// </summary>
        private readonly HttpClient _httpClient;
        private IContainer components;
        /// <summary>
        /// Query parameters copied from the controls by SetApiRequest; only LastCount changes
        /// between polls, advanced after each response so the next call asks for later rows.
        /// </summary>
        private VolumeScannerRequest _volumeScannerRequest = new VolumeScannerRequest();
        /// <summary>
        /// Rows from every poll are appended here and only removed by Apply or handle destruction.
        /// Grid row r shows element Count - 1 - r, so with 10 rows grid row 0 is element 9.
        /// </summary>
        private readonly List<VolumeScannerResponse> _volumeScannerData = new List<VolumeScannerResponse>();
        private Core.Table.Table _table;
        private Core.Table.TableManager _tableManager;
        /// <summary>
        /// Scratch slot holding the row being painted by tbl_PaintCell.
        /// </summary>
        private VolumeScannerResponse _volumeScannerResponse;
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Buffer reused by LoadUniqueSymbolList; each call clears and refills it.
        /// </summary>
        private readonly List<int> UniqueTokens = new List<int>();
        /// <summary>
        /// Receives the token of every row in _volumeScannerData on each load; ClearTokens in Apply
        /// empties it.
        /// </summary>
        private RowVector VolumeScannerdata;
        /// <summary>
        /// Set from LoginManager.Jwdtoken here and replaced with LoginManager.DartsToken on each
        /// 401 retry.
        /// </summary>
        private string _bearerToken;
        /// <summary>
        /// Watch-list subscription id; while empty, the next watch-list call first posts the list
        /// to the subscription service. Apply sets it back to empty.
        /// </summary>
        private string _subscriptionId;
        /// <summary>
        /// Loop condition of ThreadStartMethod; cleared by Apply and OnHandleDestroyed, set again
        /// by a valid Apply.
        /// </summary>
        private bool _threadProceed = true;
        /// <summary>
        /// List index, not grid row, of the selected row; tbl_PaintCell compares it with each row's
        /// list index to mark the selection.
        /// </summary>
        private int _rowselection;
        /// <summary>
        /// Stays true until a load finishes its try body, so selections made while the panel is
        /// being set up do not turn Apply red.
        /// </summary>
        private bool _isPageLoad = true;
        private Thread _thread;
        /// <summary>
        /// Grid row that TaleGotFocusEvent reselects when the grid regains focus.
        /// </summary>
        private int _tableRowIndex;
        /// <summary>
        /// Number of 401 retries made so far by the group request path.
        /// </summary>
        private int _apiCallTryCount;

        /// <summary>
        /// The string IDs here are what GetCellValue and SortNumber switch on. An ID with no case
        /// there, such as TOKEN, is drawn as an empty string.
        /// </summary>
        readonly TableColumn[] _tableColumns =
        {
            new TableColumn("Exchange", 50, 0, true, false),
            new TableColumn("Name", 90, 1, true, false),
            new TableColumn("AVG_VOLUME", 80, 2, true),
            new TableColumn("SYMBOL_TOTVOL", 80, 3, true, true,
                TableDefaults.VolumeLight, TableDefaults.VolumeDark),
            new TableColumn("VOLUME_MULTIPLIER", 80, 4, true),
            new TableColumn("TIME", 120, 5, true),
            new TableColumn("PRICE", 100, 6, true, true,
                TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("SYMBOL_CHANGEPC", 80, 7, true, true),
            new TableColumn("OPEN", 80, 8, true),
            new TableColumn("HIGH", 80, 9, true),
            new TableColumn("LOW", 80, 10, true),
            new TableColumn("TOKEN",50,11,false),
            new TableColumn("SYMBOL_AVG",50,12,true)
        };
        #endregion

        #region Constructor

        public VolumeScanner()
        {
            // Read before any request is made.
            _bearerToken = Core.LoginManager.Jwdtoken;
            _httpClient = new HttpClient();
            _httpClient.DefaultRequestHeaders.Clear();
            _httpClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
            // Designer controls must exist before Init, because Init fills and selects them.
            InitializeComponent();
            Init();
            VolumeScannerdata = new RowVector();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Only starts the thread created in Init. The loop sleeps before loading, so the first
        /// poll comes 15 seconds after load; the first data comes from the load in Init.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
           _thread.Start();
        }
        #endregion

        #region Public Method

        /// <summary>
        /// Order matters: the exchange combo is filled first because selecting it cascades into the
        /// group and index combos. SetControlValues then overrides those defaults with saved
        /// indexes, and only then does SetApiRequest read the final selections. LoadVolumeScanner
        /// is not awaited, so Init returns at its first HTTP await.
        /// </summary>
        public void Init()
        {
            LoadComboBoxExchange();
            InitTable();
            SetControlValues();
            _thread = new Thread(ThreadStartMethod) { IsBackground = true, Name = "Volume Scanner Thread" };
             
                SetApiRequest();
                SetSentenceText();
                LoadVolumeScanner();
            
        }
        #endregion

        #region ComboList
        /// <summary>
        /// Adds one item per broker market in GetBrokerMktID order, then "Watch List" last. Combo
        /// index i below GetBrokerMktCount is therefore market i, and the Watch List index equals
        /// that count, which comBoxExchangeGroup_SelectedIndexChanged depends on.
        /// </summary>
        private void LoadComboBoxExchange()
        {
            comBoxExchange.Items.Clear();
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                comBoxExchange.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            }
            comBoxExchange.Items.Add("Watch List");
            // Setting the index raises comBoxExchange_SelectedIndexChanged, which fills the other
            // two combos.
            comBoxExchange.SelectedIndex = 0;
        }

        private void comBoxExchange_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeApplyButtonColor();
            comBoxExchangeGroup.Items.Clear();
            comBoxIndex.Items.Clear();
            string selectedExchange = comBoxExchange.SelectedItem.ToString();
            // A watch list has no groups. The group combo shows one disabled item, and the index
            // combo lists the watch-list names with the first one selected.
            if (selectedExchange == "Watch List")
            {
                comBoxExchangeGroup.Items.Add("Watch List");
                comBoxExchangeGroup.Enabled = false;
                comBoxIndex.Items.AddRange(WL.WList.GetWL());
                if (comBoxIndex.Items.Count > 0)
                {
                    comBoxIndex.SelectedIndex = 0;
                }
                return;
            }
            comBoxExchangeGroup.Enabled = true;
            // MCX gets no "Indices" entry, so the group list is [Sectors, Others] for MCX and
            // [Indices, Sectors, Others] for the rest.
            if (selectedExchange != "MCX")
            {
                comBoxExchangeGroup.Items.Add("Indices");
            }
            comBoxExchangeGroup.Items.Add("Sectors");
            comBoxExchangeGroup.Items.Add("Others");
            // Default group per exchange, read against the lists above: NSE index 2 is Others, BSE
            // index 0 is Indices, MCX index 1 is Others. Any other exchange gets no selection, and
            // its index combo stays empty until the user picks a group.
            switch (selectedExchange)
            {
                case "NSE":
                    comBoxExchangeGroup.SelectedIndex = 2;
                    break;
                case "BSE":
                    comBoxExchangeGroup.SelectedIndex = 0;
                    break;
                case "MCX":
                    comBoxExchangeGroup.SelectedIndex = 1;
                    break;
            }
        }

        /// <summary>
        /// Maps the exchange combo index back to a market ID through the same order
        /// LoadComboBoxExchange used. Index entries load only for an active market; the last slot
        /// is the watch list.
        /// </summary>
        private void comBoxExchangeGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeApplyButtonColor();
            comBoxIndex.Items.Clear();
            int selectedIndex = comBoxExchange.SelectedIndex;
            if (selectedIndex < UC.GetBrokerMktCount())
            {
                int exchangeIndexId = UC.GetBrokerMktID(selectedIndex);
                if (UC.IsActiveMarket(exchangeIndexId))
                {
                    LoadComboBoxIndex(exchangeIndexId);
                }
                return;
            }
            if (selectedIndex >= UC.GetBrokerMktCount())
            {
                comBoxIndex.Items.AddRange(WL.WList.GetWL());
                if (comBoxIndex.Items.Count > 0)
                {
                    comBoxIndex.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Fills the index combo for the chosen group of one market. Indices and sectors are
        /// offered only when their mapped token list exists and holds no more than
        /// FeatureMaster.TotalSymbol tokens. For example, with a limit of 500, an index mapping 501
        /// tokens is left out.
        /// </summary>
        private void LoadComboBoxIndex(int exchangeIndexId)
        {
            string selectedIndexGroup = comBoxExchangeGroup.SelectedItem.ToString();
            string[] indices = Symbols.SIMap.Indices(exchangeIndexId, "M");
            string[] sectorIndices = Symbols.SIMap.Indices(exchangeIndexId, "SR");
            if (selectedIndexGroup == "Indices" && indices != null && indices.Length > 0)
            {
                foreach (var index in indices.Select(index => new
                {
                    index,
                    idxTokens = Symbols.SIMap.MappedTokensList(exchangeIndexId, index)
                }).Where(a => a.idxTokens != null && a.idxTokens.Count <= FeatureMaster.TotalSymbol).Select(a => a.index))
                {
                    comBoxIndex.Items.Add(index);
                }
                if (exchangeIndexId == 1)
                {
                    // IndexOf returns -1 when the name was filtered out, which leaves nothing
                    // selected.
                    comBoxIndex.SelectedIndex = comBoxIndex.Items.IndexOf("NIFTY 50");
                }
                if (exchangeIndexId == 2)
                {
                    comBoxIndex.SelectedIndex = comBoxIndex.Items.IndexOf("BSE500");
                    // Falls back to "SENSEX" when "BSE500" is not in the list.
                    if (comBoxIndex.SelectedIndex == -1)
                    {
                        comBoxIndex.SelectedIndex = comBoxIndex.Items.IndexOf("SENSEX");
                    }
                }
            }
            if (selectedIndexGroup == "Sectors" && sectorIndices != null && sectorIndices.Length > 0)
            {
                // Sorts sectors alphabetically before filtering, so the first item selected below
                // is the alphabetically first sector that passed the filter.
                Array.Sort(sectorIndices);
                foreach (var sector in sectorIndices.Select(index => new
                {
                    index,
                    idxTokens = Symbols.SIMap.MappedTokensList(exchangeIndexId, index)
                }).Where(a => a.idxTokens != null && a.idxTokens.Count <= FeatureMaster.TotalSymbol).Select(a => a.index))
                {
                    comBoxIndex.Items.Add(sector);
                }
                comBoxIndex.SelectedIndex = 0;
            }
            if (selectedIndexGroup == "Others")
            {
                var tokenList = Symbols.Symbols.CashTokens(exchangeIndexId);
                if (tokenList != null)
                {
                    // "All Markets" needs the market's full cash token list to fit the symbol
                    // limit, and it is never offered for market ID 3.
                    if (tokenList.Count <= FeatureMaster.TotalSymbol && (exchangeIndexId != 3))
                    {
                        comBoxIndex.Items.Add("All Markets");
                    }
                }
                // The F&O underlying list is requested with 0 whatever the selected market is.
                tokenList = Symbols.Symbols.CashInFO(0);
                if (tokenList != null)
                {
                    if (tokenList.Count <= FeatureMaster.TotalSymbol)
                    {
                        comBoxIndex.Items.Add("Underlying FnO Scrips");
                    }
                }
                // The four futures entries are always added and are not checked against the symbol
                // limit.
                comBoxIndex.Items.Add("All Futures");
                comBoxIndex.Items.Add("Near Futures");
                comBoxIndex.Items.Add("Next Futures");
                comBoxIndex.Items.Add("Far Futures");
                // Selects "Underlying FnO Scrips" by default; when it was not added, IndexOf gives
                // -1 and nothing is selected.
                comBoxIndex.SelectedIndex = comBoxIndex.Items.IndexOf("Underlying FnO Scrips");
            }
        }
        #endregion

        #region Table

        /// <summary>
        /// Polling loop run on the background thread. The flag is checked only after each 15-second
        /// sleep, so clearing it ends the loop after at most one more sleep and load.
        /// LoadVolumeScanner touches controls, so it is marshalled to the UI thread. Because it is
        /// async, Invoke waits only until its first await, not until the fetch finishes.
        /// </summary>
        private void ThreadStartMethod()
        {
            while (_threadProceed)
            {
                Thread.Sleep(15000);
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        LoadVolumeScanner();
                    }));
                }
                else
                {
                    LoadVolumeScanner();
                }
            }
        }

        /// <summary>
        /// Builds the grid over the shared column definitions and wires painting, selection,
        /// double-click, focus and sort callbacks. The grid is placed in the third layout row.
        /// </summary>
        private void InitTable()
        {
            _tableManager = TableManagers.Get();
            _table = new Core.Table.Table(_tableManager, _tableColumns) { IsDragDropEnable = true };
            _table.PaintCell += tbl_PaintCell;
            _table.RowSelectionChanged += RowSelectionChangedEvent;
            _table.DoubleClick += TableDoubleClickEvent;
            _table.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _table.Grid.GotFocus += TaleGotFocusEvent;
            _table.Grid.LostFocus += TaleLostFocusEvent;
            _table.SortColumn += tbl_SortColum;
            cPanel1.Controls.Add(this._table.Grid);
            _table.Grid.Focus();
        }

        /// <summary>
        /// Reorders the backing list rather than the grid, and only for Name, TIME and
        /// SYMBOL_CHANGEPC; other sort columns leave the list in arrival order. LoadVolumeScanner
        /// also calls it after each append so new rows follow the current sort.
        /// </summary>
        private void tbl_SortColum() //sortdelegat
        {
            string sc = _table.SortColumnId;
            if (sc == null)
            {
                return;
            }
            int so = _table.SortOrderColumn;
            if ((sc == "Name") || (sc == "TIME") || (sc== "SYMBOL_CHANGEPC") )
            {
                _volumeScannerData.Sort(delegate (VolumeScannerResponse a, VolumeScannerResponse b)
                {
                    return SortNumber(sc, so, a, b);
                });
                _table.InvalidateTable();
            }
        }

        /// <summary>
        /// Comparison used by List.Sort. so &lt; 0 sorts the list ascending, and since grid row 0
        /// shows the last element, the largest value appears at the top. For example, change
        /// percents 1.5 and 2.0 with so = -1 compare as -1, so the list becomes [1.5, 2.0] and 2.0
        /// is drawn first.
        /// </summary>
        private int SortNumber(string sc, int so, VolumeScannerResponse a, VolumeScannerResponse b)
        {
            switch (sc)
            {
                case "Name":
                    // The series comes from a's token only, and it decides whether both rows are
                    // compared by Name or by Ticker.
                    string series = Symbols.Symbols.Series(a.Token);
                    if (so < 0)
                    {
                        return (series == "XX") ? a.Name.CompareTo(b.Name) : a.Ticker.CompareTo(b.Ticker);
                    }
                    return (series == "XX") ? b.Name.CompareTo(a.Name) : b.Ticker.CompareTo(a.Ticker);
                case "SYMBOL_CHANGEPC":
                    if (so < 0)
                    {
                        return a.ChangePercent.CompareTo(b.ChangePercent);
                    }
                    return b.ChangePercent.CompareTo(a.ChangePercent);
                case "TIME":
                    if (so < 0)
                    {
                        return a.Time.CompareTo(b.Time);
                    }
                    return b.Time.CompareTo(a.Time);
                default:
                    return b.Ticker.CompareTo(a.Ticker);
            }
        }

        /// <summary>
        /// Converts the grid row to a list index (10 rows: grid row 3 is element 6), then points
        /// the table and context menu at that row's token. The menu is rebuilt so its actions use
        /// the new token. _tableRowIndex is reset first, so an out-of-range row leaves it at 0.
        /// </summary>
        private void RowSelectionChangedEvent(int rowIndex)
        {
            _tableRowIndex = 0;
            if (rowIndex < 0 || _volumeScannerData.Count <= rowIndex)
            {
                return;
            }
            _rowselection = _volumeScannerData.Count - 1 - rowIndex;
            _table.selectedToken = _volumeScannerData[_rowselection].Token;
            if (rowIndex >= 0)
            {
                _cMenuSym.selectedToken = _table.selectedToken;
                _table.ContextMenuStripRow = _cMenuSym.MkMenu(true);
                _table.ClearSelection(_table);
                _tableRowIndex = rowIndex;
            }
            _table.Grid.Rows[rowIndex].Selected = true;
        }

        /// <summary>
        /// Uses the same reversed mapping as selection; any exception from the lookup or the menu
        /// action is logged and swallowed.
        /// </summary>
        private void TableDoubleClickEvent(int rowIndex)
        {
            try
            {
                if (rowIndex < 0)
                {
                    return;
                }
                var data = _volumeScannerData[_volumeScannerData.Count - 1 - rowIndex];
                _cMenuSym.DoubleClickEvent(data.Token);
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// On focus, clears the token and reselects the last selected row. Because _tableRowIndex 0
        /// means both "none" and "row 0", both cases fall through to selecting the first row when
        /// rows exist.
        /// </summary>
        public void TaleGotFocusEvent(object arg1, EventArgs arg2)
        {
            _table.ClearSelection(_table);
            _table.selectedToken = 0;
            _table.AllowRowSelect = true;

            if (_tableRowIndex > 0)
            {
                _table.Grid.Rows[_tableRowIndex].Selected = true;
            }
            else if (_table.Grid.Rows.Count > 0)
            {
                _table.Grid.Rows[0].Selected = true;
            }
        }

        /// <summary>
        /// Selection is turned off while the grid is unfocused, and TaleGotFocusEvent restores it.
        /// </summary>
        public void TaleLostFocusEvent(object arg1, EventArgs arg2)
        {
            _table.AllowRowSelect = false;
            _table.Grid.ClearSelection();
        }

        /// <summary>
        /// Called for each visible cell. It maps the grid row to a list element, fills the text
        /// through GetCellValue, and colours the change column by sign.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            if (_volumeScannerData.Count <= 0)
            {
                return;
            }

            int rowIdx = _volumeScannerData.Count - 1 - e.Row;
            _volumeScannerResponse = _volumeScannerData[rowIdx];
            e.Selected = (_rowselection == rowIdx);
            if (_volumeScannerResponse == null)
            {
                return;
            }
            var cellValue = GetCellValue(e.ID, _volumeScannerResponse);
            // "-0.45" is drawn in the down colour, "1.20" in the up colour, and text starting
            // "0.00" or "NA" keeps the default colour.
            if (e.ID.StartsWith("SYMBOL_CHANGEPC"))
            {
                if (cellValue.StartsWith("-"))
                {
                    e.TextColor = TableDefaults.ChangeDownColor;
                }
                else if (!cellValue.StartsWith("0.00") && !cellValue.StartsWith("NA"))
                {
                    e.TextColor = TableDefaults.ChangeUpColor;
                }
            }                       
            e.CellValue = cellValue;                    
        }

        /// <summary>
        /// Fetches one batch, appends it and redraws. A null or blank response, which ApiResponse
        /// returns when a watch-list subscription fails, is only logged. HTTP errors from
        /// EnsureSuccessStatusCode and JSON errors are caught and logged; they skip setting
        /// _isPageLoad, so the Apply highlight stays off until a load completes.
        /// </summary>
        private async System.Threading.Tasks.Task LoadVolumeScanner()
        {
            try
            {
               string response = await ApiResponse();
                if (string.IsNullOrWhiteSpace(response))
                {
                    Logs.Write("Empty response from Api");
                }
                else
                {
                    var debugGainers =
                        JsonConvert.DeserializeObject<List<VolumeScannerResponse>>(response);
                    // The first row's LastCount becomes the cursor for the next request. A null
                    // body resets it to "0" and the AddRange below then throws into the catch.
                    _volumeScannerRequest.LastCount = debugGainers == null
                        ? "0"
                        : debugGainers.Select(x => x.LastCount).First();
                    _volumeScannerData.AddRange(debugGainers);

                    foreach (var data in _volumeScannerData)
                    {
                        VolumeScannerdata.Add(data.Token);
                    }

                    // The row count is the running total, not the batch size, because batches are
                    // appended.
                    _table.RowCount = _volumeScannerData.Count;
                    tbl_SortColum();
                    _table.InvalidateTable();
                }
                _isPageLoad = false;
            }

            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }
        #endregion

        #region Apis Call
        /// <summary>
        /// Returns the raw JSON body for the current selection. The watch-list path subscribes once
        /// and posts to the tokens URL. Any other exchange uses a group URL chosen from the group
        /// combo. Both paths use the request fields filled by SetApiRequest, and each format call
        /// relies on the URL template's placeholders matching its argument order.
        /// </summary>
        private async Task<string> ApiResponse()
        {
            // With RestApiAuth "NAUTH" the header is left as it was on the previous call.
            if (LoginManager.RestApiAuth != "NAUTH")
            {
                _httpClient.DefaultRequestHeaders.Authorization =
                    new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", LoginManager.DartsToken);
            }
            if (comBoxExchange.SelectedItem.ToString() == "Watch List")
            {
                if (string.IsNullOrWhiteSpace(_subscriptionId))
                {
                    // Posts the selected watch list's items once. A successful response's id is
                    // reused by every later poll until Apply clears it.
                    var jsonContent = new StringContent(JsonConvert.SerializeObject(WL.WList.GetWLItems(comBoxIndex.SelectedItem.ToString())), Encoding.UTF8, "application/json");
                    var apiResponse = await _httpClient.PostAsync(string.Format(ApiUrl.SubscriptionApiUrl, LoginManager.AnalyticsIP), jsonContent);
                    apiResponse.EnsureSuccessStatusCode();
                    var responseString = await apiResponse.Content.ReadAsStringAsync();
                    var result = JsonConvert.DeserializeObject<SubscriptionApiResponse>(responseString);
                    if (result.IsSuccess)
                    {
                        _subscriptionId = result.SubscriptionId;
                    }
                    else
                    {
                        Logs.Write(result.Message);
                        ConfirmBox.Show(result.Message);
                        return null;
                    }
                }
                var urlString = string.Format(ApiUrl.TokensApiUrl, _volumeScannerRequest.Minute,
                _volumeScannerRequest.CandleCount, _volumeScannerRequest.TimesBigger, _volumeScannerRequest.LastCount, _volumeScannerRequest.MaxCount, _subscriptionId, LoginManager.AnalyticsIP);
                Logs.Instance.Debug("VolumeScanner Api Url:\t" + urlString);
                // The tokens call always posts the one-element list [0] as its body; the symbols
                // are identified by the subscription id in the URL.
                var content = new StringContent(JsonConvert.SerializeObject(new List<int> { 0 }), Encoding.UTF8, "application/json");
                var response = await _httpClient.PostAsync(urlString, content);
                // On 401, or when a group call has already retried once, the user is told and the
                // polling thread and parent form are shut. EnsureSuccessStatusCode below still
                // throws for a 401.
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized) //Server reported failure 
                {
                    ConfirmBox.Show("Invalid token, please contact administrator");
                    _thread.Abort();
                    ParentForm.Close();
                }
                else if (_apiCallTryCount == 1)
                {
                    ConfirmBox.Show("Invalid token, please contact administrator");
                    _thread.Abort();
                    ParentForm.Close();
                }
                response.EnsureSuccessStatusCode();
                var responseResult = await response.Content.ReadAsStringAsync();
                Logs.Instance.Debug("Volume Scanner Response:\t" + responseResult);
                return responseResult;

            }
            // Starts from the index URL, so a group name that matches no case also uses it.
            string url = ApiUrl.IndexGroupApiUrl;
            switch (comBoxExchangeGroup.SelectedItem.ToString().ToUpper())
            {
                case "INDICES":
                    url = ApiUrl.IndexGroupApiUrl;
                    break;
                case "SECTORS":
                    url = ApiUrl.SectorsGroupApiUrl;
                    break;
                case "OTHERS":
                    url = ApiUrl.OthersGroupApiUrl;
                    break;
            }
            string indexsUrl = string.Format(url, _volumeScannerRequest.Exchange,
                _volumeScannerRequest.Index, _volumeScannerRequest.Minute, _volumeScannerRequest.CandleCount, _volumeScannerRequest.TimesBigger, _volumeScannerRequest.LastCount, _volumeScannerRequest.MaxCount, LoginManager.AnalyticsIP);

            Logs.Instance.Debug("VolumeScanner Index Api Url:\t" + indexsUrl);


            // The group path uses GET with all parameters in the URL, unlike the watch-list POST.
            HttpResponseMessage responsed = await _httpClient.GetAsync(indexsUrl);

            // Each 401 waits 10 seconds without blocking the calling thread and calls again,
            // returning that call's result. The test admits counts 0 through 3, so there are up to
            // four retries. The counter is reset after a successful index call; while it is 1 the
            // watch list branch shows the message and closes the panel on its next call.
            if (responsed.StatusCode == System.Net.HttpStatusCode.Unauthorized && _apiCallTryCount <= 3)
            {
                await Task.Delay(10000);
                _apiCallTryCount++;
                _bearerToken = LoginManager.DartsToken;
                return await ApiResponse();
            }
            else if (_apiCallTryCount > 3)
            {
                ConfirmBox.Show("Invalid token, please contact administrator");

            }
            responsed.EnsureSuccessStatusCode();
            _apiCallTryCount = 0;
            string responseResultIndex = await responsed.Content.ReadAsStringAsync();

            Logs.Instance.Debug("Volume Scanner Index Response:\t" + responseResultIndex);

            return responseResultIndex;
        }

        /// <summary>
        /// Posts with no body to the authenticate URL built from the user name and host, and
        /// returns the raw response text. It throws on any non-success status.
        /// </summary>
        private async Task<string> GetBearerToken()
        {
            string url = string.Format(ApiUrl.AuthenticateApiUrl, LoginManager.UserName, LoginManager.AnalyticsIP);

            var response = await _httpClient.PostAsync(url, null);
            response.EnsureSuccessStatusCode();

            return await response.Content.ReadAsStringAsync();
        }
        #endregion

        #region Control Validations

        /// <summary>
        /// Restarts the scan from scratch. It clears the red highlight, drops the subscription so a
        /// watch list is posted again, empties the rows and tokens, and rebuilds the request, which
        /// sets LastCount back to "0". Only after the multiplier passes validation are the sentence
        /// and a first load redone.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                btnApply.ResetBackColor();
                btnApply.ResetForeColor();
                btnApply.UseVisualStyleBackColor = true;
                _subscriptionId = string.Empty;
                _volumeScannerData.Clear();
                VolumeScannerdata.ClearTokens();
                _table.RowCount = 0;
                _table.InvalidateTable(); 
                // Clearing the flag ends the polling loop unless validation passes and sets it
                // back. After a rejected multiplier, the loop stops after its current wait, and a
                // later valid Apply starts a new polling thread if the old one has ended.
                _threadProceed = false;
                btnApply.Enabled = false;
                _table.RowCount = _volumeScannerData.Count;
                _table.InvalidateTable(); 
                SetApiRequest();
                if (ValidateFields(_volumeScannerRequest.TimesBigger))
                {
                    SetSentenceText();
                    LoadVolumeScanner();
                    btnApply.Enabled = true;
                    _threadProceed = true;
                    // A thread that is still sleeping keeps running and sees the flag set back to
                    // true; only a finished thread is replaced, because a Thread cannot be started
                    // twice.
                    if ((_thread.ThreadState & System.Threading.ThreadState.Stopped) != 0)
                    {
                        _thread = new Thread(ThreadStartMethod) { IsBackground = true, Name = "Volume Scanner Thread" };
                        _thread.Start();
                    }
                }
                else
                {
                    btnApply.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Copies the current control values into the request. Index goes through Convert.ToString,
        /// so an empty index combo gives an empty string; the other combos use ToString and need a
        /// selection. The 50 in MaxCount is passed unchanged in every request URL.
        /// </summary>
        private void SetApiRequest()
        {
            _volumeScannerRequest.Exchange = comBoxExchange.SelectedItem.ToString();
            _volumeScannerRequest.Index = Convert.ToString(comBoxIndex.SelectedItem);
            _volumeScannerRequest.CandleCount = comBoxNumberOfBars.SelectedItem.ToString();
            _volumeScannerRequest.Minute = comBoxBarSize.SelectedItem.ToString();
            _volumeScannerRequest.TimesBigger = txtVolumeMultiplier.Text;
            _volumeScannerRequest.LastCount = "0";
            _volumeScannerRequest.MaxCount = "50";
        }

        /// <summary>
        /// For example, multiplier "3", 10 bars and bar size 5 give "Scanning for symbols with vol
        /// 3 times equal or greater than the avg vol of last 10 bars(5 mins)".
        /// </summary>
        private void SetSentenceText()
        {
            lblSentence.Text = @"Scanning for symbols with vol " +
                               _volumeScannerRequest.TimesBigger +
                               " times equal or greater than the avg vol of last " +
                               _volumeScannerRequest.CandleCount +
                               " bars(" + _volumeScannerRequest.Minute +
                               " mins)";
            lblSentence.Visible = true;
        }

        /// <summary>
        /// Called with the text already copied into the request, so every message reflects the
        /// value that would be sent. A blank value is rejected before parsing.
        /// </summary>
        private bool ValidateFields(string volumeMultiplier)
        {
            if (string.IsNullOrWhiteSpace(volumeMultiplier))
            {
                ConfirmBox.Show("Volume multiplier value is required");
                return false;
            }
            // Non-numeric or fractional text is rejected with a message. The accepted range is 2
            // to 100 inclusive.
            int multiplier;
            if (!int.TryParse(volumeMultiplier, out multiplier))
            {
                ConfirmBox.Show("Volume multiplier must be a whole number");
                return false;
            }
            if (multiplier < 2)
            {
                ConfirmBox.Show("Volume multiplier minimum value is 2");
                return false;
            }
            if (multiplier > 100)
            {
                ConfirmBox.Show("Volume multiplier can't exceed 100");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Maps a column ID to display text. Prices, change percent, average and OHLC use the
        /// symbol's own price format string. Volumes use N0, so 1234567 becomes 1,234,567 in a
        /// culture with comma separators. The multiplier uses N1, so 2.46 becomes 2.5. Time is
        /// day-month and 12-hour, so 14:05:09 shows as 02:05:09 PM.
        /// </summary>
        private string GetCellValue(string id, VolumeScannerResponse response)
        {
            var token = response.Token;
            switch (id)
            {
                case "Exchange":
                    return response.ExchangeName;
                case "Name":
                    return response.Ticker;
                case "PRICE":
                    return response.Price.ToString(Symbols.Symbols.PriceFormatString(token));
                case "TIME":
                    return response.Time.ToString("dd-MM hh:mm:ss tt");
                case "SYMBOL_CHANGEPC":
                    return response.ChangePercent.ToString(Symbols.Symbols.PriceFormatString(token));
                case "SYMBOL_TOTVOL":
                    return response.CurrentVolume.ToString("N0");
                case "SYMBOL_AVG":
                    return response.AvgPrice.ToString(Symbols.Symbols.PriceFormatString(token));
                case "AVG_VOLUME":
                    return response.PrevAvgVolume.ToString("N0");
                case "VOLUME_MULTIPLIER":
                    return response.TimesBigger.ToString("N1");
                case "OPEN":
                    return response.Open.ToString(Symbols.Symbols.PriceFormatString(token));
                case "HIGH":
                    return response.High.ToString(Symbols.Symbols.PriceFormatString(token));
                case "LOW":
                    return response.Low.ToString(Symbols.Symbols.PriceFormatString(token));
                default:
                    return string.Empty;
            }
        }

        private void chkBoxHide_CheckedChanged(object sender, EventArgs e)
        {
            // Collapses the second layout row (bar size, bar count and multiplier) to zero height;
            // 35 restores the designer height.
            cTableLayoutPanel1.RowStyles[1].Height = chkBoxHide.Checked ? 0 : 35;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out three stacked rows. The first holds Hide, the sentence label, the exchange,
        /// group and index combos, Apply and Add to Watchlist. The second holds bar size, bar count
        /// and the multiplier box, which defaults to "2". The third is the panel that InitTable
        /// puts the grid into. Bar size and bar count both offer 5, 10 and 15.
        /// </summary>
        private void InitializeComponent()
        {
            cTableLayoutPanel1 = new CTableLayoutPanel();
            cTableLayoutPanel3 = new CTableLayoutPanel();
            lblSentence = new Core.CLabel();
            chkBoxHide = new Core.CCheckBox();
            comBoxExchange = new ComboBox();
            btnAddWatchList = new Button();
            btnApply = new Button();
            comBoxIndex = new ComboBox();
            comBoxExchangeGroup = new ComboBox();
            cTableLayoutPanel2 = new CTableLayoutPanel();
            lblNumberOfCandles = new CLabel();
            lblTimeFrame = new CLabel();
            comBoxBarSize = new ComboBox();
            txtVolumeMultiplier = new InputQuantity();
            lblTimeBigger = new CLabel();
            comBoxNumberOfBars = new ComboBox();
            cPanel1 = new CPanel();
            this.TableContainer.SuspendLayout();
            this.cTableLayoutPanel1.SuspendLayout();
            this.cTableLayoutPanel3.SuspendLayout();
            this.cTableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.ToolBarContainer.Size = new System.Drawing.Size(971, 25);
            // 
            // TableContainer
            // 
            this.TableContainer.BackColor = System.Drawing.SystemColors.Control;
            this.TableContainer.Controls.Add(this.cTableLayoutPanel1);
            this.TableContainer.Size = new System.Drawing.Size(971, 525);
            // 
            // cTableLayoutPanel1
            // 
            this.cTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cTableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.cTableLayoutPanel1.ColumnCount = 1;
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel1.Controls.Add(this.cTableLayoutPanel3, 0, 0);
            this.cTableLayoutPanel1.Controls.Add(this.cTableLayoutPanel2, 0, 1);
            this.cTableLayoutPanel1.Controls.Add(this.cPanel1, 0, 2);
            this.cTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            this.cTableLayoutPanel1.Name = "cTableLayoutPanel1";
            this.cTableLayoutPanel1.RowCount = 3;
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel1.Size = new System.Drawing.Size(967, 521);
            this.cTableLayoutPanel1.TabIndex = 0;
            // 
            // cTableLayoutPanel3
            // 
            this.cTableLayoutPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cTableLayoutPanel3.ColumnCount = 7;
            this.cTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTableLayoutPanel3.Controls.Add(this.lblSentence, 1, 0);
            this.cTableLayoutPanel3.Controls.Add(this.chkBoxHide, 0, 0);
            this.cTableLayoutPanel3.Controls.Add(this.comBoxExchange, 2, 0);
            this.cTableLayoutPanel3.Controls.Add(this.btnAddWatchList, 6, 0);
            this.cTableLayoutPanel3.Controls.Add(this.btnApply, 5, 0);
            this.cTableLayoutPanel3.Controls.Add(this.comBoxIndex, 4, 0);
            this.cTableLayoutPanel3.Controls.Add(this.comBoxExchangeGroup, 3, 0);
            this.cTableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTableLayoutPanel3.Location = new System.Drawing.Point(4, 4);
            this.cTableLayoutPanel3.Name = "cTableLayoutPanel3";
            this.cTableLayoutPanel3.RowCount = 1;
            this.cTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel3.Size = new System.Drawing.Size(959, 29);
            this.cTableLayoutPanel3.TabIndex = 4;
            // 
            // lblSentence
            // 
            this.lblSentence.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSentence.AutoSize = true;
            this.lblSentence.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSentence.ForeColor = System.Drawing.Color.Black;
            this.lblSentence.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSentence.Location = new System.Drawing.Point(53, 7);
            this.lblSentence.Name = "lblSentence";
            this.lblSentence.Size = new System.Drawing.Size(63, 14);
            this.lblSentence.TabIndex = 0;
            this.lblSentence.Text = "lblSentence";
            this.lblSentence.Visible = false;
            // 
            // chkBoxHide
            // 
            this.chkBoxHide.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkBoxHide.AutoSize = true;
            this.chkBoxHide.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.chkBoxHide.ForeColor = System.Drawing.Color.Black;
            this.chkBoxHide.Location = new System.Drawing.Point(3, 5);
            this.chkBoxHide.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkBoxHide.Name = "chkBoxHide";
            this.chkBoxHide.Size = new System.Drawing.Size(47, 18);
            this.chkBoxHide.TabIndex = 6;
            this.chkBoxHide.Text = "Hide";
            this.chkBoxHide.UseVisualStyleBackColor = true;
            this.chkBoxHide.CheckedChanged += new System.EventHandler(this.chkBoxHide_CheckedChanged);
            // 
            // comBoxExchange
            // 
            this.comBoxExchange.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.comBoxExchange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comBoxExchange.DropDownWidth = 80;
            this.comBoxExchange.FormattingEnabled = true;
            this.comBoxExchange.Location = new System.Drawing.Point(550, 3);
            this.comBoxExchange.Name = "comBoxExchange";
            this.comBoxExchange.Size = new System.Drawing.Size(53, 22);
            this.comBoxExchange.TabIndex = 1;
            this.comBoxExchange.SelectedIndexChanged += new System.EventHandler(this.comBoxExchange_SelectedIndexChanged);
            // 
            // btnAddWatchList
            // 
            this.btnAddWatchList.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnAddWatchList.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddWatchList.Location = new System.Drawing.Point(848, 3);
            this.btnAddWatchList.Name = "btnAddWatchList";
            this.btnAddWatchList.Size = new System.Drawing.Size(108, 23);
            this.btnAddWatchList.TabIndex = 2;
            this.btnAddWatchList.Text = "Add to Watchlist";
            this.btnAddWatchList.UseVisualStyleBackColor = true;
            this.btnAddWatchList.Click += new System.EventHandler(this.btnAddWatchList_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnApply.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApply.Location = new System.Drawing.Point(786, 3);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(56, 23);
            this.btnApply.TabIndex = 2;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // comBoxIndex
            // 
            this.comBoxIndex.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.comBoxIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comBoxIndex.DropDownWidth = 160;
            this.comBoxIndex.FormattingEnabled = true;
            this.comBoxIndex.Location = new System.Drawing.Point(685, 3);
            this.comBoxIndex.Name = "comBoxIndex";
            this.comBoxIndex.Size = new System.Drawing.Size(95, 22);
            this.comBoxIndex.TabIndex = 1;
            this.comBoxIndex.SelectedIndexChanged += new System.EventHandler(this.comBoxIndex_SelectedIndexChanged);
            // 
            // comBoxExchangeGroup
            // 
            this.comBoxExchangeGroup.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.comBoxExchangeGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comBoxExchangeGroup.DropDownWidth = 70;
            this.comBoxExchangeGroup.FormattingEnabled = true;
            this.comBoxExchangeGroup.Location = new System.Drawing.Point(609, 3);
            this.comBoxExchangeGroup.Name = "comBoxExchangeGroup";
            this.comBoxExchangeGroup.Size = new System.Drawing.Size(70, 22);
            this.comBoxExchangeGroup.TabIndex = 1;
            this.comBoxExchangeGroup.SelectedIndexChanged += new System.EventHandler(this.comBoxExchangeGroup_SelectedIndexChanged);
            // 
            // cTableLayoutPanel2
            // 
            this.cTableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cTableLayoutPanel2.ColumnCount = 6;
            this.cTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel2.Controls.Add(this.lblNumberOfCandles, 2, 0);
            this.cTableLayoutPanel2.Controls.Add(this.lblTimeFrame, 0, 0);
            this.cTableLayoutPanel2.Controls.Add(this.comBoxBarSize, 1, 0);
            this.cTableLayoutPanel2.Controls.Add(this.txtVolumeMultiplier, 5, 0);
            this.cTableLayoutPanel2.Controls.Add(this.lblTimeBigger, 4, 0);
            this.cTableLayoutPanel2.Controls.Add(this.comBoxNumberOfBars, 3, 0);
            this.cTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTableLayoutPanel2.Location = new System.Drawing.Point(4, 40);
            this.cTableLayoutPanel2.Name = "cTableLayoutPanel2";
            this.cTableLayoutPanel2.RowCount = 1;
            this.cTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel2.Size = new System.Drawing.Size(959, 29);
            this.cTableLayoutPanel2.TabIndex = 4;
            // 
            // lblNumberOfCandles
            // 
            this.lblNumberOfCandles.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblNumberOfCandles.AutoSize = true;
            this.lblNumberOfCandles.ForeColor = System.Drawing.Color.Black;
            this.lblNumberOfCandles.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNumberOfCandles.Location = new System.Drawing.Point(113, 7);
            this.lblNumberOfCandles.Name = "lblNumberOfCandles";
            this.lblNumberOfCandles.Size = new System.Drawing.Size(83, 14);
            this.lblNumberOfCandles.TabIndex = 0;
            this.lblNumberOfCandles.Text = "Number of Bars";
            // 
            // lblTimeFrame
            // 
            this.lblTimeFrame.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTimeFrame.AutoSize = true;
            this.lblTimeFrame.ForeColor = System.Drawing.Color.Black;
            this.lblTimeFrame.Location = new System.Drawing.Point(3, 7);
            this.lblTimeFrame.Name = "lblTimeFrame";
            this.lblTimeFrame.Size = new System.Drawing.Size(48, 14);
            this.lblTimeFrame.TabIndex = 0;
            this.lblTimeFrame.Text = "Bar Size";
            this.lblTimeFrame.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comBoxBarSize
            // 
            this.comBoxBarSize.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.comBoxBarSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comBoxBarSize.DropDownWidth = 70;
            this.comBoxBarSize.FormattingEnabled = true;
            this.comBoxBarSize.Items.AddRange(new object[] {
            "5",
            "10",
            "15"});
            this.comBoxBarSize.Location = new System.Drawing.Point(57, 4);
            this.comBoxBarSize.Name = "comBoxBarSize";
            this.comBoxBarSize.Size = new System.Drawing.Size(50, 22);
            this.comBoxBarSize.TabIndex = 1;
            this.comBoxBarSize.SelectedIndexChanged += new System.EventHandler(this.comBoxBarSize_SelectedIndexChanged);
            // 
            // txtVolumeMultiplier
            // 
            this.txtVolumeMultiplier.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtVolumeMultiplier.BackColor = System.Drawing.Color.SkyBlue;
            this.txtVolumeMultiplier.Location = new System.Drawing.Point(350, 4);
            this.txtVolumeMultiplier.MaxLength = 10;
            this.txtVolumeMultiplier.Name = "txtVolumeMultiplier";
            this.txtVolumeMultiplier.Size = new System.Drawing.Size(40, 20);
            this.txtVolumeMultiplier.TabIndex = 2;
            this.txtVolumeMultiplier.Text = "2";
            this.txtVolumeMultiplier.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtVolumeMultiplier.TextChanged += new System.EventHandler(this.txtVolumeMultiplier_TextChanged);
            // 
            // lblTimeBigger
            // 
            this.lblTimeBigger.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTimeBigger.AutoSize = true;
            this.lblTimeBigger.ForeColor = System.Drawing.Color.Black;
            this.lblTimeBigger.Location = new System.Drawing.Point(258, 7);
            this.lblTimeBigger.Name = "lblTimeBigger";
            this.lblTimeBigger.Size = new System.Drawing.Size(86, 14);
            this.lblTimeBigger.TabIndex = 0;
            this.lblTimeBigger.Text = "Volume Multiplier";
            // 
            // comBoxNumberOfBars
            // 
            this.comBoxNumberOfBars.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.comBoxNumberOfBars.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comBoxNumberOfBars.DropDownWidth = 70;
            this.comBoxNumberOfBars.FormattingEnabled = true;
            this.comBoxNumberOfBars.Items.AddRange(new object[] {
            "5",
            "10",
            "15"});
            this.comBoxNumberOfBars.Location = new System.Drawing.Point(202, 4);
            this.comBoxNumberOfBars.Name = "comBoxNumberOfBars";
            this.comBoxNumberOfBars.Size = new System.Drawing.Size(50, 22);
            this.comBoxNumberOfBars.TabIndex = 1;
            this.comBoxNumberOfBars.SelectedIndexChanged += new System.EventHandler(this.comBoxNumberOfBars_SelectedIndexChanged);
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel1.Location = new System.Drawing.Point(4, 76);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(959, 441);
            this.cPanel1.TabIndex = 0;
            // 
            // VolumeScanner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "VolumeScanner";
            this.Size = new System.Drawing.Size(971, 550);
            this.ToolBarBackcolor = System.Drawing.SystemColors.ButtonShadow;
            this.TableContainer.ResumeLayout(false);
            this.cTableLayoutPanel1.ResumeLayout(false);
            this.cTableLayoutPanel3.ResumeLayout(false);
            this.cTableLayoutPanel3.PerformLayout();
            this.cTableLayoutPanel2.ResumeLayout(false);
            this.cTableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region Private Control Members

        private CTableLayoutPanel cTableLayoutPanel1;
        private ComboBox comBoxBarSize;
        private ComboBox comBoxExchange;
        private CLabel lblTimeBigger;
        private ComboBox comBoxIndex;
        private CLabel lblTimeFrame;
        private Button btnApply;
        private Button btnAddWatchList;
        private ComboBox comBoxNumberOfBars;
        private CLabel lblNumberOfCandles;
        private CTableLayoutPanel cTableLayoutPanel2;
        private CTableLayoutPanel cTableLayoutPanel3;
        private CPanel cPanel1;
        private CCheckBox chkBoxHide;
        private CLabel lblSentence;
        private InputQuantity txtVolumeMultiplier;
        private ComboBox comBoxExchangeGroup;
        #endregion

        /// <summary>
        /// Saves seven comma-separated fields in the order SetControlValues reads them back, with
        /// the checkbox stored as True or False. An empty multiplier, or one containing a comma,
        /// changes the field count, so the whole entry is ignored on the next load.
        /// </summary>
        private void SaveControlValues()
        {
            Store.Insert("VolumeScanner", comBoxExchange.SelectedIndex + ","
                                          + comBoxExchangeGroup.SelectedIndex + ","
                                          + comBoxIndex.SelectedIndex + ","
                                          + comBoxBarSize.SelectedIndex + ","
                                          + comBoxNumberOfBars.SelectedIndex + ","
                                          + chkBoxHide.Checked + ","
                                          + txtVolumeMultiplier.Text);
        }

        /// <summary>
        /// Restores only when exactly seven non-empty fields are found; otherwise bar size and bar
        /// count default to their first items. A stored -1 (nothing selected) becomes 0. Exchange,
        /// then group, then index must be restored in this order, because each selection refills
        /// the next combo before its saved index is applied.
        /// </summary>
        private void SetControlValues()
        {
            var notepadControlValues = Store.Get("VolumeScanner").Split(new[] { ","}, StringSplitOptions.RemoveEmptyEntries);
            if (notepadControlValues.Length == 7)
            {
                comBoxExchange.SelectedIndex = int.Parse(notepadControlValues[0]) >= 0 ? int.Parse(notepadControlValues[0]) : 0;
                comBoxExchangeGroup.SelectedIndex = int.Parse(notepadControlValues[1]) >= 0 ? int.Parse(notepadControlValues[1]) : 0;
                comBoxIndex.SelectedIndex = int.Parse(notepadControlValues[2]) >= 0 ? int.Parse(notepadControlValues[2]) : 0;
                comBoxBarSize.SelectedIndex = int.Parse(notepadControlValues[3]) >= 0 ? int.Parse(notepadControlValues[3]) : 0;
                comBoxNumberOfBars.SelectedIndex = int.Parse(notepadControlValues[4]) >= 0 ? int.Parse(notepadControlValues[4]) : 0;
                chkBoxHide.Checked = bool.Parse(notepadControlValues[5]);
                txtVolumeMultiplier.Text = notepadControlValues[6]??"2"; 
            }
            else
            {
                comBoxBarSize.SelectedIndex = 0;
                comBoxNumberOfBars.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Stops polling and saves the selections before the base class tears down the handle.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (_volumeScannerData != null) _volumeScannerData.Clear();
            _threadProceed = false;
            if (_thread != null) _thread.Abort();
            SaveControlValues();
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// After the first completed load, any change to a scan control turns Apply red until
        /// btnApply_Click resets the colours. Only the text colour depends on the theme.
        /// </summary>
        private void ChangeApplyButtonColor()
        {
            if (!_isPageLoad)
            {
                if (Themes.CurrentThemeId() == ThemeId.Dark)
                {
                    btnApply.BackColor = Color.Red;
                    btnApply.ForeColor = Color.Black;
                }
                else
                {
                    btnApply.BackColor = Color.Red;
                    btnApply.ForeColor = Color.White;
                }
            }
        }

        private void comBoxIndex_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeApplyButtonColor();
        }

        private void comBoxBarSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeApplyButtonColor();
        }

        private void comBoxNumberOfBars_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeApplyButtonColor();
        }

        private void txtVolumeMultiplier_TextChanged(object sender, EventArgs e)
        {
            ChangeApplyButtonColor();
        }

        /// <summary>
        /// Needs at least one row, then asks for a target watch list. Cancel or an empty name stops
        /// it. Otherwise it opens the symbol picker with each scanned token once.
        /// </summary>
        private void btnAddWatchList_Click(object sender, EventArgs e)
        {
            if (_volumeScannerData.Count <= 0)
            {
                ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
                return;
            }
            var selectWl = new SelectWatchListDialog(true);
            if (selectWl.ShowDialog() != DialogResult.OK) return;
            string watchListName = selectWl.SelectedWLName;
            if (watchListName == string.Empty) return;
            var AddSymbolPopup = new SymbolsSelection(LoadUniqueSymbolList(), watchListName);
            AddSymbolPopup.ShowDialog();
        }

        /// <summary>
        /// Keeps the first occurrence of each token in list order, so tokens [5, 7, 5] give [5, 7].
        /// The Where filter is evaluated during the loop, so Contains sees tokens added earlier in
        /// the same pass. The shared field is returned, not a copy, so the next call changes what
        /// the caller holds.
        /// </summary>
        private List<int> LoadUniqueSymbolList()
        {
            UniqueTokens.Clear();
            foreach (var data in _volumeScannerData.Where(data => !UniqueTokens.Contains(data.Token)))
            {
                UniqueTokens.Add(data.Token);
            }
            return UniqueTokens;
        }
    }
}
