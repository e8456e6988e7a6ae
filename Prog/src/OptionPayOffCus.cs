/*
 * Builds an options strategy as a list of legs and charts its combined gain or loss at expiry over
 * a range of underlying prices. The exchange, symbol, expiry and strike combos cascade through
 * their change handlers, which set the shared selection fields (_selectXch, _mid, _ticker,
 * _underlyingToken, _expiryDateStr). GetStrikePrices and btnAdd_Click read those fields to find a
 * contract token, and btnAdd_Click stores the leg in the OptionPayOffDetails table that the Table
 * grid paints from. Strategy presets from the context menu cap the number of legs and pick the
 * option type, side and strike subset for each next leg. Compute starts a background thread that
 * reruns LoadProcess on the UI thread every 60 seconds to reprice the legs, evaluate the payoff
 * and redraw the chart; any handler that changes the selection clears _proceed and aborts that
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using AppLogs;
using WL;
using Core;
using Data;
using System.IO;
using System.Data;
using Symbols;
using System.Text;
using Core.Table;
using Controls;
using RBIRate = Controls.RBIRate;

namespace Prog
{
    public partial class OptionPayOffCus : UserControl
    {
        #region Class Variables...

        /// <summary>
        /// Token found for the selected ticker with series "EQ" in market _mid; strike selection
        /// and GetTokenPrice use it as the reference price, and the chart tooltips use it for the
        /// ticker name.
        /// </summary>
        private int _underlyingToken;
        private float _underlyingPrice;
        /// <summary>
        /// Option tokens subscribed for the current ticker and month: the CE tokens on the
        /// near-the-money strikes first, then every option of that month.
        /// </summary>
        private readonly List<int> _tokenList = new List<int>();
        /// <summary>
        /// Expiry lists cached per instrument value, exchange and ticker; entries are never
        /// removed, so a list is built once per instance.
        /// </summary>
        private readonly Dictionary<string, List<string>> _expiryDictionary = new Dictionary<string, List<string>>();
        /// <summary>
        /// Scrip master table; PopulateExpiryDates filters it and reads column 7 as an integer
        /// expiry.
        /// </summary>
        private readonly DataTable _dataTableScrip;
        private string _ticker;
        private string _expiryDateStr;
        /// <summary>
        /// Holds the OptionPayOffDetails table whose rows are the strategy legs, with columns in
        /// the order OptionPayOffUpdate adds them.
        /// </summary>
        private readonly OptionStrategyDset _optionStrategyDset = new OptionStrategyDset();
        /// <summary>
        /// Same table as in the dataset, bound by LoadOptSymbolsDetails; the constructor's call to
        /// contextMenuStrip1_ItemClicked binds it through ClearOptionPayOffTable.
        /// </summary>
        private DataTable _dtOptPayOffDetailsTable;

        /// <summary>
        /// Mean leg strike after GetRoundOffValue, set by LoadProcess; CalculateLongCallPutReturns
        /// measures the intrinsic part of each point from it.
        /// </summary>
        private float _avgStrikePrice;
        /// <summary>
        /// Number of legs added since the last reset; compared with _maxAllowedCnt, drives the
        /// per-preset next-leg setup, and divides the strike sum in LoadProcess.
        /// </summary>
        private int _symbolCnt;
        /// <summary>
        /// Leg cap: 7 for Custom, 1, 2 or 4 for the presets.
        /// </summary>
        private int _maxAllowedCnt;

        /// <summary>
        /// Strike list mode read by GetStrikePrices: -2 gives all strikes, -1 gives the strikes
        /// strictly above or below the underlying price (per _isAbove), a positive count gives that
        /// many strikes nearest the price via GetClosestStrike, and 0 gives the cached list as
        /// built.
        /// </summary>
        private int _nearestStrikeCnt = -2;
        /// <summary>
        /// Submenu item text of the chosen preset (empty for Custom) and the text of its top-level
        /// menu item.
        /// </summary>
        private string _selStrategyTypeStr, _selStrategy;

        /// <summary>
        /// Payoff per evaluated underlying price. The breakeven code walks it by position with
        /// ElementAt and IndexOf, taking enumeration order as the ascending order in which prices
        /// were added.
        /// </summary>
        private readonly Dictionary<float, WorkSpaces.ReturnsSummary> _strikeReturnsValues;
        /// <summary>
        /// Price step computed in LoadProcess; DrawChart sets the X axis label interval to four
        /// times its integer part.
        /// </summary>
        private float _diffRange;

        /// <summary>
        /// Ticker and expiry whose tokens are currently subscribed; GetStrikePrices serves its
        /// cache only while these equal the current selection.
        /// </summary>
        private string _oldSymbol;
        private string _oldExpiry;
        /// <summary>
        /// Breakeven texts for the chart title: [0] is the lower or only breakeven, [1] the upper
        /// one or "-" when there is only one.
        /// </summary>
        private string[] _profitRanges = new string[2];
        /// <summary>
        /// Row context menu for the grid, also told the selected token and handling double-clicks
        /// by token.
        /// </summary>
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Loop flag for Start; each pass checks it only after the 60-second sleep, so stopping
        /// handlers also abort _t.
        /// </summary>
        private bool _proceed;
        /// <summary>
        /// Background thread running Start; replaced on each Compute.
        /// </summary>
        private Thread _t;
        /// <summary>
        /// Market id of the selected exchange, from UC.GetMarketID.
        /// </summary>
        private int _mid;

        /// <summary>
        /// Grid columns; tbl_PaintCell matches the first argument of each column as the cell ID.
        /// </summary>
        readonly TableColumn[] _col = new TableColumn[]
        {
            new TableColumn("Exchange", 55, 0, true),
            new TableColumn("Symbol", 180, 1, true),
            new TableColumn("Expiry Date", 95, 2, true, true),
            new TableColumn("Opt. Type", 75, 3, true, true),
            new TableColumn("Strike Price", 95, 4, true, true),
            new TableColumn("Price", 85, 5, true, true),
            new TableColumn("Buy/Sell", 95, 6, true, true),
            new TableColumn("Lot Qty", 75, 7, true, true)
        };

        private Table _tbl;
        private TableManager _tm;
        /// <summary>
        /// Set by CalculateLongCallPutReturns when the payoff only rises across the range;
        /// DrawChart then titles the chart "Profit above" instead of "Profit below".
        /// </summary>
        private bool _profitAbove;
        /// <summary>
        /// Buffer returned by GetClosestStrike; every call clears and refills this same list, so a
        /// list returned earlier changes on the next call and GetStrikePrices copies it before
        /// caching.
        /// </summary>
        private readonly List<float> _selectsPrice = new List<float>();
        /// <summary>
        /// Strike lists cached per ticker plus expiry string.
        /// </summary>
        private readonly Dictionary<string, List<float>> _strikeDictionary = new Dictionary<string, List<float>>();
        private readonly ToolTip _tooltip = new ToolTip { BackColor = Color.LightYellow, IsBalloon = true };
        /// <summary>
        /// Toolbar label showing the current strategy name, and the arrow button that opens the
        /// strategy menu.
        /// </summary>
        private ToolStripLabel _favWatchlistLabel;
        private CToolButton _favWatchlistIconButton;
        /// <summary>
        /// For strike mode -1: true selects strikes above the underlying price, false those below.
        /// </summary>
        private bool _isAbove;
        /// <summary>
        /// Last mouse location handled by chart1_MouseMove, so an unmoved pointer does not rebuild
        /// the tooltip.
        /// </summary>
        private Point? _prevPosition;
        /// <summary>
        /// Selected option type and strike text, used with exchange, ticker and expiry to look up
        /// the leg token.
        /// </summary>
        private string _optType;
        private string _strike;
        /// <summary>
        /// Tokens subscribed by the previous selection, removed through BList.RemoveViewToken once
        /// a new set is subscribed.
        /// </summary>
        private List<int> _oldTokenList = new List<int>();
        private string _selectXch;
        /// <summary>
        /// Grid row selected for editing, or -1 when the selection is on a padding row or out of
        /// range.
        /// </summary>
        private int _selectedRow;
        /// <summary>
        /// Current buy/sell combo text; its first letter picks the ask or bid price in
        /// GetTokenPrice.
        /// </summary>
        private string _buySellStr = "BUY";

        #endregion

        #region InitComponents...

        /// <summary>
        /// The order matters: InitTable creates _favWatchlistLabel and sets _selStrategy before
        /// contextMenuStrip1_ItemClicked reads them.
        /// </summary>
        public OptionPayOffCus()
        {
            InitializeComponent();
            InitTable();
            // Must be set before ExchangeComboLoad, whose exchange selection cascades through the
            // symbol and expiry handlers into PopulateExpiryDates, which filters this table.
            _dataTableScrip = Symbols.Symbols.ScripTable;
            _strikeReturnsValues = new Dictionary<float, WorkSpaces.ReturnsSummary>();
            _proceed = true;
            // Selecting the default exchange fires cboXch_SelectedIndexChanged, which loads
            // symbols, expiries and strikes in turn.
            ExchangeComboLoad();
            // An empty series name keeps the single series out of the legend.
            chart1.Series[0].Name = "";
            chart1.GetToolTipText += chart1_GetToolTipText;
            // With null arguments the handler keeps _selStrategy ("Custom" from InitTable) and
            // applies the Custom defaults, which also binds and clears the leg table.
            contextMenuStrip1_ItemClicked(null, null);
        }

        #endregion

        #region Table

        /// <summary>
        /// Creates the leg grid, wires its paint, double-click and selection events, docks it in
        /// pnlTable and puts the strategy label and menu button on the toolbar.
        /// </summary>
        private void InitTable()
        {
            _tm = TableManagers.Get();
            _tbl = new Table(_tm, _col)
            {
                ItemsFont = new Font(TableDefaults.ItemsFont.Name, 8.25f, TableDefaults.ItemsFont.Style),
                RowHeight = 20
            };
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.DoubleClick += new Table.OnCellDoubleClick(tbl_DoubleClick);
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            // Right-click menu acting on the token that tbl_RowSelectionChanged passes to
            // _cMenuSym.
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            pnlTable.Controls.Add(_tbl.Grid);
            AddToolBarItems(MkToolBarLeft("Custom"));
            _selStrategy = "Custom";
        }

        /// <summary>
        /// Returns the toolbar items: a label with the caption and an arrow button that opens the
        /// strategy menu.
        /// </summary>
        ToolStripItem[] MkToolBarLeft(string captiontext)
        {
            var l = new List<ToolStripItem>();
            _favWatchlistLabel = new ToolStripLabel(captiontext) { Anchor = AnchorStyles.None };
            l.Add(_favWatchlistLabel);

            // Picks the arrow image by theme: "ARROWUP" for the light theme, "ARROWUPDARK"
            // otherwise.
            var strImg = Core.Table.Themes.CurrentThemeId() == ThemeId.Light ? "ARROWUP" : "ARROWUPDARK";

            _favWatchlistIconButton
                = new CToolButton(string.Empty, strImg, NullEventSource.Source, false);
            _favWatchlistIconButton.Click += OnFavClick;
            l.Add(_favWatchlistIconButton);
            return l.ToArray();
        }

        /// <summary>
        /// Adds the items left-aligned to the toolbar.
        /// </summary>
        private void AddToolBarItems(ToolStripItem[] items)
        {
            for (var i = 0; i < items.Length; i++)
            {
                // A null item ends the method before AddRange, so nothing is added in that case.
                if (items[i] == null)
                    return;
                items[i].Alignment = ToolStripItemAlignment.Left;
                // The second item (the arrow button from MkToolBarLeft) is anchored to the top.
                if (i == 1)
                    items[i].Anchor = AnchorStyles.Top;
            }
            cToolStrip1.Items.AddRange(items);
        }

        /// <summary>
        /// Shows at least six rows so the grid keeps its height; with 2 legs it shows 6 rows (4
        /// blank), with 8 legs it shows 8.
        /// </summary>
        private void RefreshTable()
        {
            // Needs _dtOptPayOffDetailsTable bound first.
            var cnt = _dtOptPayOffDetailsTable.Rows.Count >= 6 ? _dtOptPayOffDetailsTable.Rows.Count : 6;
            _tbl.RowCount = cnt;
            _tbl.InvalidateTable();
        }

        /// <summary>
        /// Opens the strategy menu 15 pixels right of the cursor; MousePosition is in screen
        /// coordinates, as Show expects.
        /// </summary>
        private void OnFavClick(object sender, EventArgs e)
        {
            // Shows the menu.
            var p = new Point(MousePosition.X + 15, MousePosition.Y);
            contextMenuStrip1.Show(p);
        }

        /// <summary>
        /// Passes the row's token to the symbol menu's double-click action.
        /// </summary>
        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _dtOptPayOffDetailsTable == null || rowIndex >= _dtOptPayOffDetailsTable.Rows.Count) return;
            var row = _dtOptPayOffDetailsTable.Rows[rowIndex];
            if (row == null) return;
            int sToken;
            int.TryParse(row["dtoken"] + "", out sToken);
            // Padding rows and rows whose dtoken does not parse to a positive number are ignored.
            if (sToken <= 0) return;
            _cMenuSym.DoubleClickEvent(sToken);
        }

        /// <summary>
        /// Supplies each cell's text from the leg table by column ID.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            // Padding rows beyond the data return without setting CellValue.
            if (_dtOptPayOffDetailsTable == null || _dtOptPayOffDetailsTable.Rows.Count <= 0 ||
                _dtOptPayOffDetailsTable.Rows.Count <= e.Row)
                return;
            var dr = _dtOptPayOffDetailsTable.Rows[e.Row];
            var value = "";
            switch (e.ID)
            {
                case "Symbol":
                    value = dr["bstr_OptName"] + "";
                    break;
                case "Exchange":
                    value = dr["bstr_Exchange"] + "";
                    break;
                case "Expiry Date":
                    value = dr["bstr_ExpiryDate"] + "";
                    break;
                case "Opt. Type":
                    value = dr["bstr_OptType"] + "";
                    break;
                case "Strike Price":
                    value = dr["bstr_Strike"] + "";
                    break;
                case "Price":
                    var ltp = 0f;
                    // An unparsable price shows as 0.00.
                    float.TryParse(dr["bstr_Ltp"] + "", out ltp);
                    value = ltp.ToString("N2");
                    break;
                case "Buy/Sell":
                    value = dr["bstr_BuySell"] + "";
                    break;
                case "Lot Size":
                    value = dr["bstr_LotSize"] + "";
                    break;
                case "Lot Qty":
                    value = dr["bstr_LotQty"] + "";
                    break;
            }
            e.CellValue = value;
        }

        /// <summary>
        /// Records the selected leg for Edit Row and shares its token with the row menu, the table
        /// and LoginManager.LastTokenSelected.
        /// </summary>
        private void tbl_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || _dtOptPayOffDetailsTable == null || _dtOptPayOffDetailsTable.Rows.Count <= 0 ||
                _dtOptPayOffDetailsTable.Rows.Count <= rowIndex)
            {
                // -1 makes btnEditRow_Click and the Update path of btnAdd_Click do nothing.
                _selectedRow = -1;
                return;
            }
            _selectedRow = rowIndex;
            var dr = _dtOptPayOffDetailsTable.Rows[rowIndex];
            int sToken;
            int.TryParse(dr["dtoken"] + "", out sToken);
            if (sToken <= 0) return;
            // The row index is kept even when the token is invalid; only the token sharing is
            // skipped.
            _cMenuSym.selectedToken = sToken;
            _tbl.selectedToken = sToken;
            LoginManager.LastTokenSelected = sToken;
        }

        #endregion

        #region Combo's Loading

        /// <summary>
        /// Fills the exchange combo with the broker's market names and sets the fixed option type
        /// and buy/sell choices.
        /// </summary>
        private void ExchangeComboLoad()
        {
            cboXch.Items.Clear();
            for (var i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                var mId = UC.GetBrokerMktID(i);
                // Markets named "MCX" are left out.
                if (UC.GetMarketName(mId) == "MCX") continue;
                cboXch.Items.Add(UC.GetMarketName(mId));
            }
            // SetDefaultExchangeID is used as an index into the filtered list and falls back to 0
            // when it is out of range.
            if (cboXch.Items.Count > LoginManager.SetDefaultExchangeID)
                cboXch.SelectedIndex = LoginManager.SetDefaultExchangeID;
            else cboXch.SelectedIndex = 0;

            cboOptionType.Items.Clear();
            cboOptionType.Items.Add("CE");
            cboOptionType.Items.Add("PE");
            cboOptionType.SelectedIndex = 0;

            cboBuySell.Items.Clear();
            cboBuySell.Items.Add("BUY");
            cboBuySell.Items.Add("SELL");
            cboBuySell.SelectedIndex = 0;
        }

        /// <summary>
        /// Binds the symbols of market _mid; selecting index 0 fires
        /// cboSymbol_SelectedIndexChanged.
        /// </summary>
        private void SymbolComboLoad()
        {
            var symbols = Symbols.Symbols.CashInFoWithIndexTickerLists(_mid);
            cboSymbol.DataSource = symbols;
            cboSymbol.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns the distinct expiries of the ticker on the exchange, cached under the key built
        /// below.
        /// </summary>
        private List<string> PopulateExpiryDates(string inst, string exchange, string ticker)
        {
            var instType = (int)Enum.Parse(typeof(Instrument), inst);
            // The key joins the numeric Instrument value with exchange and ticker, so each
            // exchange and ticker has its own entry.
            var key = string.Format("{0}{1}{2}", instType, exchange, ticker);
            List<string> expiryList;
            if (_expiryDictionary.TryGetValue(key, out expiryList))
                return expiryList;

            // The filter uses "XX" as the Series value and as the excluded OPType value.
            var filterStr = string.Format("Exchange='{0}' AND Ticker='{1}' AND Series='{2}' and OPType<>'{3}'", exchange,
                ticker, "XX", "XX");
            var dr = _dataTableScrip.Select(filterStr);
            expiryList = new List<string>(dr.Length);
            foreach (var row in dr)
            {
                // Column 7 is read as an int and kept as its decimal string.
                var sExpiry = row.Field<int>(7).ToString();
                if (!expiryList.Contains(sExpiry))
                    expiryList.Add(sExpiry);
            }
            // This is a string sort, so it follows numeric order only while every expiry has the
            // same number of digits.
            expiryList.Sort();
            _expiryDictionary[key] = expiryList;
            return expiryList;
        }

        /// <summary>
        /// Returns part of a list sorted ascending: with _underlyingToken at 115 and strikes 100,
        /// 110, 120, 130, below gives 100 and 110 and above gives 120 and 130; a strike equal to
        /// the price falls in neither.
        /// </summary>
        List<float> GetClosestAboveBelowStrikes(List<float> spriceList, bool isAbove)
        {
            var tokprice = GetTokenPrice(_underlyingToken);
            // TakeWhile stops at the first strike not below the price, which is correct only for
            // an ascending list.
            if (!isAbove)
                return spriceList.TakeWhile(p => p < tokprice).ToList();
            return spriceList.SkipWhile(p => p <= tokprice).ToList();
        }

        /// <summary>
        /// Picks strikes near the underlying price into _selectsPrice and returns that shared list.
        /// </summary>
        List<float> GetClosestStrike(List<float> spriceList, int selcnt)
        {
            double tokprice = GetTokenPrice(_underlyingToken);
            _selectsPrice.Clear();
            if (selcnt == 1)
            {
                // Keeps the strike nearest the price; on a tie the later strike wins because the
                // comparison is strict, so at 115 with 110 and 120 it returns 120.
                var strike = spriceList.Aggregate((x, y) => (Math.Abs(x - tokprice) < Math.Abs(y - tokprice)) ? x : y); //closest number  
                _selectsPrice.Add(strike);
            }
            else
            {
                var cnt = 0;
                // Caps the count for short lists: 20 strikes asked for 15 gives 20/2-2 = 8; for
                // lists of three or fewer strikes the cap is zero or negative and no strike is
                // picked.
                if (selcnt > spriceList.Count / 2)
                    selcnt = spriceList.Count / 2 - 2;
                // Takes up to selcnt positive strikes strictly above the price, in list order.
                foreach (var h in spriceList.Where(i => i > 0).Where(i => i > tokprice && cnt < selcnt))
                {
                    _selectsPrice.Add(h);
                    cnt++;
                }
                _selectsPrice.Sort();
                // Strikes below the price are added only when at least two were found above it;
                // with selcnt 2 the result is up to two strikes above and two below.
                if (_selectsPrice.Count > 1)
                { 
                    var tokprice1 = _selectsPrice[0];
                    var idx = spriceList.IndexOf(tokprice1);
                    var x = idx - 1;
                    // Walks down from the first strike above the price for selcnt positions or
                    // until index 0. Example: strikes 100 to 290 step 10, price 155, selcnt 8:
                    // above gives 160 to 230, 160 is at index 6, and x runs 5..0 adding 150 down
                    // to 100.
                    while (x >= idx - selcnt)
                    {
                        if (x < 0) break;
                        if (spriceList.Count >= x)
                        {
                            if (spriceList[x] <= 0)
                                x--;
                            else
                            {
                                _selectsPrice.Add(spriceList[x]);
                                x--;
                            }
                        }
                    }
                    _selectsPrice.Sort();
                }
            }
            return _selectsPrice;
        }

        /// <summary>
        /// Returns the strikes for the current ticker and expiry filtered by _nearestStrikeCnt,
        /// rebuilding _tokenList and the cache when the selection changed.
        /// </summary>
        List<float> GetStrikePrices()
        {
            var key = _ticker + _expiryDateStr;
            List<float> selList;
            // The cache is used only while the subscribed ticker and expiry match the current
            // ones; cboExpiry_SelectedIndexChanged updates those after this call, so a new
            // selection always rebuilds _tokenList here first.
            if (_strikeDictionary.TryGetValue(key, out selList) && _oldSymbol == _ticker && _oldExpiry == _expiryDateStr)
            {
                if (_nearestStrikeCnt == -1)
                    return GetClosestAboveBelowStrikes(selList, _isAbove);
                if (_nearestStrikeCnt > 0)
                    return GetClosestStrike(selList, _nearestStrikeCnt);
                return selList;
            }


            // A month of 0 from FOMonth is treated as month 1.
            var selectMonth = Symbols.Symbols.FOMonth(_selectXch, _ticker, _expiryDateStr);
            // Filters the underlying's options to the selected month.
            selectMonth = selectMonth == 0 ? 1 : selectMonth;
                var optArray = Symbols.Symbols.UnderlyingOptions(_underlyingToken).Where(t => Symbols.Symbols.FOMonth(t) == selectMonth).ToList();
            var strikes = new List<float>();
            foreach (var token in optArray)
            {
                // Strikes come from CE contracts only, de-duplicated and sorted ascending for the
                // position-based pickers.
                if (Symbols.Symbols.OPType(token) != "CE") continue;
                float strike;
                float.TryParse(Symbols.Symbols.StrikePrice(token), out strike);
                if (!strikes.Contains(strike))
                    strikes.Add(strike);
            }
            strikes.Sort();
            // Near-the-money subset of up to 15 strikes, capped by GetClosestStrike for short
            // lists; this is the shared _selectsPrice list.
            var atmstrikes = GetClosestStrike(strikes, 15);

            // Rebuilds the tokens to subscribe; the caller subscribes them and drops the old set.
            _tokenList.Clear();
            foreach (var token in optArray)
            {
                if (Symbols.Symbols.OPType(token) != "CE") continue;

                float strike;
                float.TryParse(Symbols.Symbols.StrikePrice(token), out strike);
                if (atmstrikes.Contains(strike))             
                    _tokenList.Add(token);
            }
            // Adds every option of the month, so the CE tokens on atmstrikes appear twice.
            _tokenList.AddRange(optArray);

            var newstrikes = new List<float>();
            newstrikes.Clear();
            // In mode -2 the cache keeps all strikes, otherwise a copy of the near-the-money
            // subset; a list cached under -2 is later filtered by the other modes.
            if (_nearestStrikeCnt == -2)
                newstrikes.AddRange(strikes);
            else newstrikes.AddRange(atmstrikes);
            // The cache key ignores the mode, so each rebuild replaces the list for this ticker
            // and expiry.
            if (!_strikeDictionary.ContainsKey(key))
                _strikeDictionary.Add(key, newstrikes);
            else _strikeDictionary[key] = newstrikes;
            if (_nearestStrikeCnt == -1)
                return GetClosestAboveBelowStrikes(newstrikes, _isAbove);
            if (_nearestStrikeCnt == -2)
                return strikes;
            if (_nearestStrikeCnt > 0)
                return GetClosestStrike(newstrikes, _nearestStrikeCnt);

            return atmstrikes;
        }

        #endregion

        #region Threading

        /// <summary>
        /// Completes after a 10-second delay.
        /// </summary>
        async Task PutTaskDelay()
        {await Task.Delay(10000); }

        #endregion

        #region Other Controls...

        /// <summary>
        /// Unsubscribes the option tokens and stops the refresh thread before the handle goes away,
        /// so no Invoke targets a destroyed control.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            BList.RemoveViewToken(_tokenList);
            _proceed = false;
            if (_t != null)
                _t.Abort();
            base.OnHandleDestroyed(e);
        }

        #endregion

        #region Calcualtions...

        /// <summary>
        /// Returns a live price for a token, or 0 when the value does not parse.
        /// </summary>
        private float GetTokenPrice(int ulTok)
        {
            // Tokens whose series is not "XX" read SYMBOL_TPRICE; others read SYMBOL_ASK when the
            // current buy/sell text starts with "B" and SYMBOL_BID otherwise. Because this is the
            // combo's current side, LoadProcess prices every leg with that side, not the side
            // stored in the row.
            var key = Symbols.Symbols.Series(ulTok) != "XX" ? "SYMBOL_TPRICE" : _buySellStr.StartsWith("B") ? "SYMBOL_ASK" : "SYMBOL_BID";

            float undPrice;
            // Index tokens read the index current value and CUR assets prefer the RBIRate spot
            // price when one is held.
            if (ExData.IndexTokenList.IsIndexAvailable(ulTok))
            {
                float.TryParse(Data.Index.Value(ExData.IndexTokenList.GetIndexPosition(ulTok), "INDEX_CURRENTVALUE"), out undPrice);
            }
            else if (Symbols.Symbols.AssetClass(ulTok) == "CUR")
            {
                // Falls back to the symbol feed when no spot price is held for the token.
                if (RBIRate.CurSpotPrice.ContainsKey(ulTok))
                    float.TryParse(RBIRate.CurSpotPrice[ulTok], out undPrice);
                else
                    float.TryParse(Data.Symbol.Value(ulTok, key), out undPrice);
            }
            else
                float.TryParse(Data.Symbol.Value(ulTok, key), out undPrice);
            return undPrice;
        }

        #endregion

        #region Load/Clear/Compute etc..

        /// <summary>
        /// Rebinds the field to the dataset's leg table; called after the table is cleared or
        /// changed.
        /// </summary>
        void LoadOptSymbolsDetails()
        {
            _dtOptPayOffDetailsTable = _optionStrategyDset.Tables["OptionPayOffDetails"];
        }

        /// <summary>
        /// Removes every leg and payoff point, refreshes the grid to its six padding rows, clears
        /// the chart and resets the leg count.
        /// </summary>
        void ClearOptionPayOffTable()
        {
            _optionStrategyDset.Tables["OptionPayOffDetails"].Rows.Clear();
            _optionStrategyDset.Tables["OptionPayOffDetails"].AcceptChanges();
            _strikeReturnsValues.Clear();
            LoadOptSymbolsDetails();
            RefreshTable();
            ClearChart();
            _symbolCnt = 0;
        }

        #endregion

        #region Call/Put Calculations...

        /// <summary>
        /// Long call value at price xPrice: max(xPrice − strike, 0) − premium, times lot size times
        /// lots. Price 120, strike 100, premium 5, lot 50, 2 lots gives (20 − 5) × 100 = 1500.
        /// </summary>
        float CallBuyCompute(float xPrice, float strike, float premium, float lotSize, float lotQty)
        {
            var tmpReturns = xPrice - strike;
            tmpReturns = tmpReturns < 0 ? 0 : tmpReturns;
            return (tmpReturns - premium) * (lotSize * lotQty);
        }

        /// <summary>
        /// Short call, the negative of the long call: the same inputs give −1500.
        /// </summary>
        float CallSellCompute(float xPrice, float strike, float premium, float lotSize, float lotQty)
        {
            var tmpReturns = xPrice - strike;
            tmpReturns = tmpReturns < 0 ? 0 : tmpReturns;
            return (tmpReturns - premium) * (lotSize * lotQty) * -1;
        }

        /// <summary>
        /// Long put: max(strike − xPrice, 0) − premium, times lot size times lots. Strike 100,
        /// price 90, premium 4, lot 50, 1 lot gives (10 − 4) × 50 = 300.
        /// </summary>
        float PutBuyCompute(float xPrice, float strike, float premium, float lotSize, float lotQty)
        {
            var tmpReturns = strike - xPrice;
            tmpReturns = tmpReturns < 0 ? 0 : tmpReturns;
            return (tmpReturns - premium) * (lotSize * lotQty);
        }

        /// <summary>
        /// Short put, the negative of the long put: the same inputs give −300.
        /// </summary>
        float PutSellCompute(float xPrice, float strike, float premium, float lotSize, float lotQty)
        {
            var tmpReturns = strike - xPrice;
            tmpReturns = tmpReturns < 0 ? 0 : tmpReturns;
            return (tmpReturns - premium) * (lotSize * lotQty) * -1;
        }

        /// <summary>
        /// Evaluates the total payoff of all legs at each price from startRange to endRange, then
        /// derives the breakeven texts and _profitAbove.
        /// </summary>
        void CalculateLongCallPutReturns(float startRange, float endRange, float addRange, float premiumLtp)
        {
            float diffRange;
            // The step is min(addRange, 1); LoadProcess passes at least 1, so prices advance by 1
            // and a range of 920 to 1180 gives 261 points.
            diffRange = addRange < 1 ? addRange : 1;
            while (startRange <= endRange)
            {
                // Intrinsic value against the average strike, stored as the first field of each
                // ReturnsSummary.
                var finalPayOff = startRange - _avgStrikePrice;
                if (finalPayOff < 0)
                    finalPayOff = 0;
                var optPayOff = 0.0f;

                for (int i = 0; i < _dtOptPayOffDetailsTable.Rows.Count; i++)
                {
                    if (_dtOptPayOffDetailsTable.Rows.Count > i)
                    {
                        var sBuySell = _dtOptPayOffDetailsTable.Rows[i]["bstr_BuySell"] + "";
                        // Only the first letter of the side ("B" or "S") is compared; legs with
                        // any other side or option type add nothing.
                        sBuySell = sBuySell.Substring(0, 1);
                        var sOptType = _dtOptPayOffDetailsTable.Rows[i]["bstr_OptType"] + "";
                        float sLtp;
                        float.TryParse((_dtOptPayOffDetailsTable.Rows[i]["bstr_Ltp"]) + "", out sLtp);
                        float sLotSize;
                        float.TryParse((_dtOptPayOffDetailsTable.Rows[i]["bstr_LotSize"]) + "", out sLotSize);
                        float sLotQty;
                        float.TryParse((_dtOptPayOffDetailsTable.Rows[i]["bstr_LotQty"]) + "", out sLotQty);
                        float sStrike;
                        float.TryParse((_dtOptPayOffDetailsTable.Rows[i]["bstr_Strike"]) + "", out sStrike);

                        if (sBuySell == "B" && sOptType == "CE")
                            optPayOff += CallBuyCompute(startRange, sStrike, sLtp, sLotSize, sLotQty);

                        else if (sBuySell == "B" && sOptType == "PE")
                            optPayOff += PutBuyCompute(startRange, sStrike, sLtp, sLotSize, sLotQty);

                        else if (sBuySell == "S" && sOptType == "CE")
                            optPayOff += CallSellCompute(startRange, sStrike, sLtp, sLotSize, sLotQty);

                        else if (sBuySell == "S" && sOptType == "PE")
                            optPayOff += PutSellCompute(startRange, sStrike, sLtp, sLotSize, sLotQty);
                    }
                }

                // Writes by price key, so a repeated price overwrites its earlier point.
                var returnSummary = new WorkSpaces.ReturnsSummary(finalPayOff, optPayOff);
                _strikeReturnsValues[startRange] = returnSummary;
                startRange += diffRange;
            }

            // Scans the rounded payoffs in price order: any rise sets _profitAbove, any fall sets
            // sProfit; equal neighbours are skipped, and a point is not compared while the
            // previous rounded value is 0.
            var decimalVal = 0d;
            _profitAbove = false;
            var bProfit = false;
            var sProfit = false;
            foreach (var pair in _strikeReturnsValues)
            {
                double value = Math.Round((double) _strikeReturnsValues[pair.Key].PayOff);
                // The first point and any point after a rounded zero only set decimalVal.
                if (decimalVal != 0)
                {
                    if (decimalVal == value) continue;
                    if (decimalVal < value) _profitAbove = true;
                    if (decimalVal > value) sProfit = true;
                }
                decimalVal = value;
            }

            // A payoff that both rises and falls is treated as having two breakevens.
            if (_profitAbove & sProfit)
            {
                bProfit = true; _profitAbove = false;
            }

            // The price whose payoff is closest to zero becomes the first breakeven; with a single
            // breakeven the title uses it with "-" in [1].
            var xprice = _strikeReturnsValues.OrderBy(e => Math.Abs(e.Value.PayOff - 0)).FirstOrDefault();
            _profitRanges[0] = ""; _profitRanges[1] = "";

            _profitRanges[0] = xprice.Key.ToString("N0");
            _profitRanges[1] = "-";
            // With one breakeven the method ends here and DrawChart picks "above" or "below" from
            // _profitAbove.
            if (!bProfit)
                return;

            // The second breakeven is the next price closest to zero after removing the first from
            // a copy.
            var dict1 = new Dictionary<float, WorkSpaces.ReturnsSummary>(_strikeReturnsValues);
            dict1.Remove(xprice.Key);

            var xprice1 = dict1.OrderBy(e => Math.Abs(e.Value.PayOff - 0)).FirstOrDefault();

            var member = _strikeReturnsValues.Keys.ToList();
            
            var tdprice = member.IndexOf(xprice.Key);

            var wdprice = member.IndexOf(xprice1.Key);

            var tdPrev = tdprice - 1;
            var tdNext = tdprice + 1;
            // For each breakeven with neighbours on both sides: payoff falling through it marks an
            // upper bound in [1], rising through it marks a lower bound in [0]. A payoff of −10,
            // 0, 10 around 90 and 10, 0, −10 around 110 gives "above 90 and below 110".
            if (tdPrev >= 0 && _strikeReturnsValues.Count > tdNext)
            {
                var prv = _strikeReturnsValues.ElementAt(tdPrev);
                var nxt = _strikeReturnsValues.ElementAt(tdNext);
                var cond = (prv.Value.PayOff) > xprice.Value.PayOff && (xprice.Value.PayOff) > nxt.Value.PayOff;
                if (cond)
                    _profitRanges[1] = xprice.Key.ToString("N0");
                else
                {
                    var cond1 = (prv.Value.PayOff) < xprice.Value.PayOff && (xprice.Value.PayOff) < nxt.Value.PayOff;
                    if (cond1)
                        _profitRanges[0] = xprice.Key.ToString("N0");
                }
            }

            var wdPrev = wdprice - 1;
            var wdNext = wdprice + 1;
            // A rising second breakeven sets the lower bound and ends the method; a falling one
            // sets the upper bound.
            if (wdPrev >= 0 && _strikeReturnsValues.Count > wdNext)
            {
                var prv = _strikeReturnsValues.ElementAt(wdPrev);
                var nxt = _strikeReturnsValues.ElementAt(wdNext);
                var cond = (prv.Value.PayOff) < xprice1.Value.PayOff && (xprice1.Value.PayOff) < nxt.Value.PayOff;
                if (cond)
                {
                    _profitRanges[0] = xprice1.Key.ToString("N0");
                    return;
                }

                var cond1 = (prv.Value.PayOff) > xprice1.Value.PayOff && (xprice1.Value.PayOff) > nxt.Value.PayOff;
                if (cond1)
                    _profitRanges[1] = xprice1.Key.ToString("N0");
            }
        }

        /// <summary>
        /// Rounds a value to a step that grows with its size and truncates it to int; negative
        /// values are only truncated.
        /// </summary>
        int GetRoundOffValue(double rndPremium)
        {
            // Steps: 1 up to 100, 5 up to 500, 10 up to 1000, 20 up to 5000, 50 below 10000, 100
            // from there. 237.4 gives 235 and 1234 gives 1240; Math.Round rounds halves to even,
            // so 112.5 gives 22 × 5 = 110.
            if (rndPremium >= 0 && rndPremium <= 100)                                
                rndPremium = Math.Round(rndPremium);          
            else if (rndPremium > 100 && rndPremium <= 500)            
                rndPremium = Math.Round(rndPremium / 5) * 5;
            else if (rndPremium > 500 && rndPremium <= 1000)           
                rndPremium = Math.Round(rndPremium / 10) * 10;           
            else if (rndPremium > 1000 && rndPremium <= 5000)            
                rndPremium = Math.Round(rndPremium / 20) * 20;            
            else if (rndPremium > 5000 && rndPremium < 10000)          
                rndPremium = Math.Round(rndPremium / 50) * 50;          
            else if (rndPremium >= 10000)                   
                rndPremium = Math.Round(rndPremium / 100) * 100;            
            return (int)rndPremium;
        }

        /// <summary>
        /// Clears the first title and the plotted points; the second title and axis settings stay.
        /// </summary>
        void ClearChart()
        {
            chart1.Titles[0].Text = "";
            chart1.Series[0].Points.Clear();
        }

        /// <summary>
        /// Plots _strikeReturnsValues in enumeration order with a breakeven title; errors are
        /// logged and not raised.
        /// </summary>
        void DrawChart()
        {
            try
            {
                chart1.ChartAreas[0].AxisX.IsLabelAutoFit = false;
                Series series = chart1.Series[0];
                series.Name = "";
                // With _diffRange 10 the X labels fall every 40 price units.
                chart1.ChartAreas[0].AxisX.Interval = (int)_diffRange * 4;
                series.Points.Clear();
                // Stays "Not Active" when there are no points.
                chart1.Titles[0].Text = "Not Active";
                chart1.Titles[1].Text = "";
                if (_strikeReturnsValues.Count > 0)
                {                 
                    // "-" in [1] means one breakeven; otherwise both bounds are shown.
                    chart1.Titles[0].Text = _profitRanges[1].StartsWith("-")
                                                ? (_profitAbove ? "Profit above " : "Profit below ") +
                                                  _profitRanges[0]
                                                : "Profit above " + _profitRanges[0] + " and below " +
                                                  _profitRanges[1];
                    foreach (KeyValuePair<float, WorkSpaces.ReturnsSummary> pair in _strikeReturnsValues)
                         series.Points.AddXY(pair.Key, pair.Value.PayOff);
                }

                chart1.Refresh();
                // AxisY.Crossing is read from AxisY.Minimum after the first Refresh and applied by
                // the second.
                chart1.ChartAreas[0].AxisY.Crossing = chart1.ChartAreas[0].AxisY.Minimum;
                chart1.Refresh();
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Tooltip for a plotted point: ticker, the point's price and its gain or loss.
        /// </summary>
        void chart1_GetToolTipText(object sender, ToolTipEventArgs e)
        {
            // Check selected chart element and set tooltip text 
            if (e.HitTestResult.ChartElementType == ChartElementType.DataPoint)
            {
                DataPoint dataPoint = (DataPoint)e.HitTestResult.Object;
                // The "#,##" format prints nothing for a price of 0.
                if (dataPoint != null)
                    e.Text = Symbols.Symbols.Ticker(_underlyingToken) +
                        "\r\n\r\n" +
                        "Strike: " +
                        dataPoint.XValue.ToString("#,##") +
                        "\r\n" +
                        "Gain/Loss: " +
                        dataPoint.YValues[0].ToString("#,##0");
                else
                    e.Text = "";
            }
        }

        /// <summary>
        /// Tooltip that follows the mouse, converting pixel position to price and gain or loss
        /// through the axes.
        /// </summary>
        private void chart1_MouseMove(object sender, MouseEventArgs e)
        {
            _tooltip.BackColor = Color.LightYellow;
            if (_strikeReturnsValues.Count <= 0)
            {
                _tooltip.Active = false;
                return;
            }
            Point loc = e.Location;
            if (loc.X < 0 || loc.Y < 0)
                return;
            // Repeated events at the same location return early without rebuilding the tooltip.
            if (_prevPosition.HasValue && loc == _prevPosition.Value)
                return;
            _prevPosition = loc;
            // Built from axis values under the pointer, not from the nearest point.
            var s = "Strike: " +
                     chart1.ChartAreas[0].AxisX.PixelPositionToValue(e.X).ToString("#,##") +
                     "\r\n" +
                     "Gain/Loss: " +
                     chart1.ChartAreas[0].AxisY.PixelPositionToValue(e.Y).ToString("#,##");
            _tooltip.ToolTipTitle = Symbols.Symbols.Ticker(_underlyingToken);
            _tooltip.SetToolTip(chart1, s);
            _tooltip.Active = true;
            _tooltip.IsBalloon = true;
            _tooltip.OwnerDraw = true;
            _tooltip.BackColor = Color.Yellow;
            _tooltip.AutoPopDelay = 10000;
        }

        /// <summary>
        /// Refresh loop run on _t: recomputes at once, then every 60 seconds while _proceed holds.
        /// </summary>
        void Start()
        {
            while (_proceed)
            {
                // LoadProcess touches the grid and the chart, so it is marshalled to the UI
                // thread; Invoke blocks this thread until it finishes.
                if (InvokeRequired)
                    Invoke((MethodInvoker)LoadProcess);
                else
                    LoadProcess();
                // A cleared _proceed is seen only after this sleep, which is why stopping handlers
                // also abort the thread.
                Thread.Sleep(60000);
            }
        }

        private void cboStrategyType_SelectedIndexChanged(object sender, EventArgs e)
        {
            StrategyClick();
        }

        /// <summary>
        /// Resets the form for a Custom strategy: up to 7 legs, both sides and both option types,
        /// one lot, and an empty leg table.
        /// </summary>
        private void StrategyClick()
        {
            cboXch.Enabled = cboExpiry.Enabled = cboSymbol.Enabled = txtLotQty.Enabled = true;
            _symbolCnt = 0;
            btnCompute.Enabled = false;
            if (_selStrategy == "Custom")
            {
                _maxAllowedCnt = 7;
                txtLotQty.Text = "1";
                _selStrategyTypeStr = "";
                cboBuySell.Enabled = true;
                cboBuySell.SelectedIndex = 0;
                cboOptionType.Items.Clear();
                cboOptionType.Items.Add("CE");
                cboOptionType.Items.Add("PE");
                cboOptionType_SelectedIndexChanged(null, null);
                _proceed = false;
                if (_t != null && _t.IsAlive)
                    _t.Abort();
                ClearChart();
                ClearOptionPayOffTable();
                cboXch.SelectedIndex = 0;
                cboSymbol.SelectedIndex = 0;
            }
        }

        private void cboStrategySubType_SelectedIndexChanged(object sender, EventArgs e)
        {
            StrategySubTypeChanged();
        }

        /// <summary>
        /// Applies a preset: stops the refresh, clears the legs, resets the selection combos and
        /// sets the leg cap, strike mode, option type and side for the first leg.
        /// </summary>
        private void StrategySubTypeChanged()
        {
            // The refresh is stopped before the table is cleared, so LoadProcess does not run on
            // an emptied table.
            _proceed = false;
            if (_t != null && _t.IsAlive)
                _t.Abort();
            ClearChart();

            ClearOptionPayOffTable();

            LoadOptSymbolsDetails();

            cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = txtLotQty.Enabled = true;
            cboXch.SelectedIndex = 0;
            cboSymbol.SelectedIndex = 0;
            txtLotQty.Text = "1";
            _symbolCnt = 0;
            btnCompute.Enabled = false;
            cboOptionType.Items.Clear();
            // Presets fix the side per leg, so the combo is disabled and btnAdd_Click changes it
            // between legs.
            cboBuySell.Enabled = false;
            cboBuySell.SelectedIndex = 0;
            // Example: "Bull Call Spread" allows 2 legs, mode 2 lists up to two strikes above and
            // two below the price, and the first leg is BUY CE; btnAdd_Click then switches to mode
            // 0 and SELL.
            switch (_selStrategyTypeStr)
            {
                case "Buy Call":
                    _maxAllowedCnt = 1;
                    _nearestStrikeCnt = 0;
                    cboOptionType.Items.Add("CE");
                    cboBuySell.Enabled = false;
                    cboBuySell.SelectedIndex = 0;
                    break;
                case "Sell Put":
                    _maxAllowedCnt = 1;
                    _nearestStrikeCnt = 0;
                    cboOptionType.Items.Add("PE");
                    cboBuySell.SelectedIndex = 1;
                    break;
                case "Bull Call Spread":
                    _maxAllowedCnt = 2;
                    _nearestStrikeCnt = 2;
                    cboOptionType.Items.Add("CE");
                    cboBuySell.SelectedIndex = 0;
                    break;
                case "Bull Put Spread":
                    _maxAllowedCnt = 2;
                    _nearestStrikeCnt = 2;
                    cboOptionType.Items.Add("PE");
                    cboBuySell.SelectedIndex = 1;
                    break;
                case "Vertical Spread":
                    _maxAllowedCnt = 2;
                    _nearestStrikeCnt = 2;
                    cboOptionType.Items.Add("PE");
                    cboBuySell.SelectedIndex = 1;
                    break;
                case "Buy Put":
                    _maxAllowedCnt = 1;
                    _nearestStrikeCnt = 0;
                    cboOptionType.Items.Add("PE");
                    cboBuySell.SelectedIndex = 0;
                    break;
                case "Sell Call":
                    _maxAllowedCnt = 1;
                    _nearestStrikeCnt = 0;
                    cboOptionType.Items.Add("CE");
                    cboBuySell.SelectedIndex = 1;
                    break;
                case "Bear Put Spread":
                    _maxAllowedCnt = 2;
                    _nearestStrikeCnt = 2;
                    cboOptionType.Items.Add("PE");
                    cboBuySell.SelectedIndex = 0;
                    break;
                case "Bear Call Spread":
                    _maxAllowedCnt = 2;
                    _nearestStrikeCnt = 2;
                    cboOptionType.Items.Add("CE");
                    cboBuySell.SelectedIndex = 1;
                    break;
                case "Sell Straddle":
                    _maxAllowedCnt = 2;
                    _nearestStrikeCnt = 1;
                    cboOptionType.Items.Add("CE");
                    cboBuySell.SelectedIndex = 1;
                    break;
                // Mode -1 with _isAbove true offers only strikes above the price for the first, CE
                // leg.
                case "Sell Strangle":
                    _maxAllowedCnt = 2;
                    _nearestStrikeCnt = -1;
                    _isAbove = true;
                    cboOptionType.Items.Add("CE");
                    cboBuySell.SelectedIndex = 1;
                    break;
                case "Long Butterfly":
                    _maxAllowedCnt = 4;
                    _nearestStrikeCnt = 1;
                    cboOptionType.Items.Add("CE");
                    cboBuySell.SelectedIndex = 1;
                    break;
                case "Covered Call":
                    _maxAllowedCnt = 2;
                    _nearestStrikeCnt = 2;
                    cboOptionType.Items.Add("CE");
                    cboBuySell.SelectedIndex = 1;
                    break;
                case "Buy Straddle":
                    _maxAllowedCnt = 2;
                    _nearestStrikeCnt = 1;
                    cboOptionType.Items.Add("CE");
                    cboBuySell.SelectedIndex = 0;
                    break;
                case "Buy Strangle":
                    _maxAllowedCnt = 2;
                    _nearestStrikeCnt = 0;
                    cboOptionType.Items.Add("CE");
                    cboBuySell.SelectedIndex = 0;
                    break;
                case "Short Butterfly":
                    _maxAllowedCnt = 4;
                    _nearestStrikeCnt = 1;
                    cboOptionType.Items.Add("CE");
                    cboBuySell.SelectedIndex = 0;
                    break;
                case "Covered Put":
                    _maxAllowedCnt = 2;
                    _nearestStrikeCnt = 2;
                    cboOptionType.Items.Add("PE");
                    cboBuySell.SelectedIndex = 1;
                    break;
            }
            // Strike list for the first leg under the preset's mode.
            cboStrike.DataSource = GetStrikePrices();
            cboOptionType.SelectedIndex = 0;
            cboOptionType_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Looks up the underlying for the chosen ticker, reloads its expiries and stops the
        /// refresh.
        /// </summary>
        private void cboSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            _ticker = cboSymbol.SelectedItem.ToString();
            // The underlying is looked up with series "EQ" in market _mid.
            _underlyingToken = Symbols.Symbols.Token(_mid, _ticker, "EQ");
            // Clearing DataSource first makes rebinding raise the change event, which reloads
            // strikes through cboExpiry_SelectedIndexChanged.
            cboExpiry.DataSource = null;
            cboExpiry.DataSource = PopulateExpiryDates("OPTSTK", _selectXch, _ticker);
            if (cboExpiry.Items.Count > 0)
                cboExpiry.SelectedIndex = 0;
            _proceed = false;
            if (_t != null && _t.IsAlive)
                _t.Abort();
            ClearChart();
        }

        /// <summary>
        /// Reloads strikes for the chosen expiry and moves the token subscription when ticker or
        /// expiry changed.
        /// </summary>
        private void cboExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboExpiry.SelectedItem == null) return;
            _expiryDateStr = cboExpiry.SelectedItem.ToString();
            cboStrike.DataSource = null;
            // Must run before the block below: GetStrikePrices rebuilds _tokenList only while
            // _oldSymbol and _oldExpiry still differ from the new selection.
            cboStrike.DataSource = GetStrikePrices();
            if (cboStrike.Items.Count > 0)
                cboStrike.SelectedIndex = 0;
            if (cboOptionType.Items.Count > 0)
                cboOptionType.SelectedIndex = 0;
            _proceed = false;
            if (_t != null && _t.IsAlive)
                _t.Abort();
            ClearChart();
            // Subscribes the new tokens before removing the old ones, then records them and the
            // selection as current.
            if (_oldSymbol != _ticker || _oldExpiry != _expiryDateStr)
            {
                DataParseSnap.BestAddTokens(_tokenList);
                if (_oldTokenList.Count > 0)
                    BList.RemoveViewToken(_oldTokenList);
                _oldTokenList = new List<int>(_tokenList);
                _oldSymbol = _ticker;
                _oldExpiry = _expiryDateStr;
            }
        }

        /// <summary>
        /// Keeps _optType in step with the combo; called directly with nulls after the item list is
        /// replaced.
        /// </summary>
        private void cboOptionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboOptionType.SelectedItem != null)
                _optType = cboOptionType.SelectedItem.ToString();
        }

        /// <summary>
        /// Sets the exchange and market id, stops the refresh and reloads the symbols, which
        /// cascades to expiries and strikes.
        /// </summary>
        void cboXch_SelectedIndexChanged(object sender, EventArgs e)
        {
            _proceed = false;
            if (_t != null && _t.IsAlive)
                _t.Abort();
            ClearChart();
            _selectXch = cboXch.SelectedItem + "";
            // _mid must be set before SymbolComboLoad, which lists symbols for it.
            _mid = UC.GetMarketID(_selectXch);
            SymbolComboLoad();
        }

        private void cboStrike_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboStrike.SelectedItem != null)
                _strike = cboStrike.SelectedItem.ToString();
        }

        /// <summary>
        /// Loads a saved strategy: a header line, then one line per leg with ten comma-separated
        /// fields in btnSave_Click's order; then subscribes the tokens and starts the refresh.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            try
            {
                var fileDialog = new OpenFileDialog
                    {
                        Filter = @"Option Payoff data|*.dat",
                        Multiselect = false,
                        InitialDirectory = Path.Combine(LoginManager.UserPath, "OptionPayOff")
                    };
                if (fileDialog.ShowDialog() != DialogResult.OK) return;
                var fileName = fileDialog.FileName;
                // The refresh is stopped and the legs cleared before reading the file.
                if (!File.Exists(fileName)) return;
                _strikeReturnsValues.Clear();
                if (_t != null && _t.IsAlive)
                    _t.Abort();
                _proceed = false;
                ClearOptionPayOffTable();
                try
                {
                    var readfile = File.ReadAllLines(fileName);
                    for (int l = 0; l < readfile.Length; l++)
                    {
                        var tempArr = readfile[l].Split(new[] { "," }, StringSplitOptions.None);
                        if (l != 0)
                        {
                            // A line with fewer than ten fields ends the load at once, leaving
                            // earlier legs in the table without a grid refresh or compute.
                            if (tempArr.Length < 10) return;
                            int token;
                            int.TryParse(tempArr[9], out token);
                            if (token > 0)
                            {
                                // An expired contract clears the table, informs the user and
                                // deletes the file.
                                if (Symbols.Symbols.FOMonth(token) <= 0)
                                {
                                    ClearOptionPayOffTable();
                                    ConfirmBox.Show("Selected file contracts are expired... Please select another file to load...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Asterik);
                                    File.Delete(fileName);
                                    return;
                                }
                                // Each leg overwrites the selection, so the last valid leg decides
                                // which ticker, expiry and exchange are subscribed below.
                                _ticker = tempArr[1];
                                _expiryDateStr = tempArr[2];
                                _selectXch = tempArr[0];

                                OptionPayOffUpdate(tempArr[0], tempArr[1], tempArr[2], tempArr[3], tempArr[4],
                                                   tempArr[5], tempArr[6], tempArr[7], tempArr[8], token);
                                _symbolCnt++;
                            }
                        }
                    }

                    // Rebuilds the token list with the same steps as GetStrikePrices and moves the
                    // subscription, only when the ticker or expiry changed.
                    if (_oldSymbol != _ticker || _oldExpiry != _expiryDateStr)
                    {
                        var selectMonth = Symbols.Symbols.FOMonth(_selectXch, _ticker, _expiryDateStr);
                        selectMonth = selectMonth == 0 ? 1 : selectMonth;
                        _mid = UC.GetMarketID(_selectXch);
                        _underlyingToken = Symbols.Symbols.Token(_mid, _ticker, "EQ");
                        var optArray = Symbols.Symbols.UnderlyingOptions(_underlyingToken).Where(t => Symbols.Symbols.FOMonth(t) == selectMonth).ToList();
                        var strikes = new List<float>();
                        foreach (var token in optArray)
                        {
                            if (Symbols.Symbols.OPType(token) != "CE") continue;
                            float strike;
                            float.TryParse(Symbols.Symbols.StrikePrice(token), out strike);
                            if (!strikes.Contains(strike))
                                strikes.Add(strike);
                        }
                        strikes.Sort();
                        var atmstrikes = GetClosestStrike(strikes, 15);
                        _tokenList.Clear();
                        foreach (var token in optArray)
                        {
                            if (Symbols.Symbols.OPType(token) != "CE") continue;

                            float strike;
                            float.TryParse(Symbols.Symbols.StrikePrice(token), out strike);
                            if (atmstrikes.Contains(strike))
                                _tokenList.Add(token);
                        }
                        _tokenList.AddRange(optArray);

                        DataParseSnap.BestAddTokens(_tokenList);
                        if (_oldTokenList.Count > 0)
                            BList.RemoveViewToken(_oldTokenList);
                        _oldTokenList = new List<int>(_tokenList);
                        _oldSymbol = _ticker;
                        _oldExpiry = _expiryDateStr;
                    }
                    // btnCompute_Click sets _proceed back to true when it starts the thread.
                    _proceed = false;
                    LoadOptSymbolsDetails();
                    RefreshTable();
                    // Starts the refresh thread; _symbolCnt, counted above, is the divisor for the
                    // average strike.
                    btnCompute_Click(null, null);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Keeps _buySellStr in step with the combo, including when presets set the index.
        /// </summary>
        private void cboBuySell_SelectedIndexChanged(object sender, EventArgs e)
        {
            _buySellStr = cboBuySell.SelectedItem + "";
        }

        /// <summary>
        /// Shared by the four preset submenus: records the preset and its menu group, updates the
        /// window title and label, and applies the preset.
        /// </summary>
        private void toolStripMenuItem2_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            _selStrategyTypeStr = e.ClickedItem.Text;
            // OwnerItem is the top-level menu item holding the submenu.
            _selStrategy = e.ClickedItem.OwnerItem.Text;
            Parent.Text = Strings.Strings.Get("OPTIONPAYOFFCHART") + @" - " + _selStrategyTypeStr;
            _favWatchlistLabel.Text = _selStrategyTypeStr;
            StrategySubTypeChanged();
        }

        /// <summary>
        /// Handles top-level menu items; only "Custom" resets the form, and clicking a group item
        /// just records its name and resets the leg count.
        /// </summary>
        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // A null argument, as from the constructor, keeps the current _selStrategy.
            if (e != null) _selStrategy = e.ClickedItem.Text;
            cboXch.Enabled = cboExpiry.Enabled = cboSymbol.Enabled = txtLotQty.Enabled = true;
            _symbolCnt = 0;
            btnCompute.Enabled = false;
            _favWatchlistLabel.Text = _selStrategy;
            // Custom sets strike mode -2 so every strike is offered, and reloads the strike list.
            if (_selStrategy == "Custom")
            {
                if (Parent != null)
                    Parent.Text = Strings.Strings.Get("OPTIONPAYOFFCHART") + @" - " + _selStrategy;
                _maxAllowedCnt = 7;
                txtLotQty.Text = "1";
                _selStrategyTypeStr = "";
                _nearestStrikeCnt = -2;
                cboBuySell.Enabled = true;
                cboBuySell.SelectedIndex = 0;
                cboOptionType.Items.Clear();
                cboOptionType.Items.Add("CE");
                cboOptionType.Items.Add("PE");
                cboOptionType_SelectedIndexChanged(null, null);
                _proceed = false;
                if (_t != null && _t.IsAlive)
                    _t.Abort();
                ClearChart();
                ClearOptionPayOffTable();
                cboXch.SelectedIndex = 0;
                cboSymbol.SelectedIndex = 0;
                cboStrike.DataSource = GetStrikePrices();
            }
        }

        /// <summary>
        /// Records the selected row from grid row state changes when the row is within the leg
        /// table.
        /// </summary>
        private void dataGridOptPayOff_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            if (e.StateChanged != DataGridViewElementStates.Selected || !e.Row.Selected || _dtOptPayOffDetailsTable == null
            || _dtOptPayOffDetailsTable.Rows.Count <= e.Row.Index) return;
            _selectedRow = e.Row.Index;
        }

        /// <summary>
        /// Adds a leg from the combos or, when the button reads "Update", rewrites the selected
        /// leg.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (txtLotQty.Text == "")
            {
                ConfirmBox.Show("Lot qty should not be empty", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                return;
            }
            // Update mode is entered through btnEditRow_Click; only option type, strike, price,
            // side, lot size, lot quantity and token are rewritten, not exchange, symbol or
            // expiry.
            if (btnAdd.Text == @"Update")
            {
                if (_dtOptPayOffDetailsTable == null || _dtOptPayOffDetailsTable.Rows.Count <= 0 || _selectedRow < 0) return;
                // The token comes from exchange, ticker, "XX", expiry, option type and strike; a
                // non-positive result aborts with a message.
                var sToken = Symbols.Symbols.Token(_selectXch, _ticker, "XX", _expiryDateStr, _optType, _strike);
                if (sToken <= 0) { ConfirmBox.Show("Invalid token", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error); return; }
                var priceLtp = GetTokenPrice(sToken);
                var strLotSize = Symbols.Symbols.MktLot(sToken);
                _dtOptPayOffDetailsTable.Rows[_selectedRow]["bstr_OptType"] = _optType ?? "";
                _dtOptPayOffDetailsTable.Rows[_selectedRow]["bstr_Strike"] = _strike ?? "";
                _dtOptPayOffDetailsTable.Rows[_selectedRow]["bstr_Ltp"] = priceLtp.ToString("N2");
                _dtOptPayOffDetailsTable.Rows[_selectedRow]["bstr_BuySell"] = _buySellStr ?? "";
                _dtOptPayOffDetailsTable.Rows[_selectedRow]["bstr_LotSize"] = strLotSize ?? "";
                _dtOptPayOffDetailsTable.Rows[_selectedRow]["bstr_LotQty"] = txtLotQty.Text ?? "";
                _dtOptPayOffDetailsTable.Rows[_selectedRow]["dtoken"] = sToken + "";
                RefreshTable();
                ClearChart();
                btnCompute.Enabled = true;
                btnAdd.Text = @"Add";
            }
            else
            {
                // The cap counts legs added since the last reset; edits do not change the count.
                if (_symbolCnt >= _maxAllowedCnt)
                {
                    ConfirmBox.Show("User allowed maximum " + _maxAllowedCnt + " option contract(s) to " + _selStrategyTypeStr + " strategy type",
                   ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                    return;
                }
                // Same token lookup as for an update.
                var token = Symbols.Symbols.Token(_selectXch, _ticker, "XX", _expiryDateStr, _optType, _strike);
                if (token <= 0) { ConfirmBox.Show("Invalid token", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error); return; }
                // The price is read with the side currently selected, which is the side this leg
                // is stored with.
                var lotLtp = GetTokenPrice(token);
                var lotSize = Symbols.Symbols.MktLot(token);
                OptionPayOffUpdate(_selectXch, _ticker, _expiryDateStr, _optType, _strike, lotLtp.ToString("N2"), _buySellStr,
                                   lotSize, txtLotQty.Text, token);

                LoadOptSymbolsDetails();
                RefreshTable();
                _symbolCnt++;
                // In Custom, exchange, symbol, expiry and lot quantity lock after the first leg,
                // so every leg shares them and Compute becomes available.
                if (_selStrategy == "Custom")
                {
                    if (_symbolCnt > 0)
                    {
                        cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = txtLotQty.Enabled = false;
                        btnCompute.Enabled = true;
                    }
                }
                else
                {
                    // Presets enable Compute only when all legs are in.
                    if (_symbolCnt == _maxAllowedCnt)
                        btnCompute.Enabled = true;
                }
                // Sets up the next leg of a preset after each add: spreads switch to mode 0 and
                // the opposite side; straddles switch to PE at the locked strike; strangles switch
                // to PE below the price; butterflies step through nearest, nearest, above and
                // below strikes.
                switch (_selStrategyTypeStr)
                {
                    case "Bull Call Spread":
                        if (_symbolCnt == 1)
                        {
                            _nearestStrikeCnt = 0;
                            cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = txtLotQty.Enabled = false;
                            cboStrike.DataSource = GetStrikePrices();
                            cboBuySell.SelectedIndex = 1;
                        }
                        break;
                    case "Bull Put Spread":
                        if (_symbolCnt == 1)
                        {
                            _nearestStrikeCnt = 0;
                            cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = txtLotQty.Enabled = false;
                            cboStrike.DataSource = GetStrikePrices();
                            cboBuySell.SelectedIndex = 0;
                        }
                        break;
                    case "Vertical Spread":
                        {
                            cboBuySell.SelectedIndex = 1;
                        }
                        break;
                    case "Bear Put Spread":
                        if (_symbolCnt == 1)
                        {
                            _nearestStrikeCnt = 0;
                            cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = txtLotQty.Enabled = false;
                            cboStrike.DataSource = GetStrikePrices();
                            cboBuySell.SelectedIndex = 1;
                        }
                        break;
                    case "Bear Call Spread":
                        if (_symbolCnt == 1)
                        {
                            _nearestStrikeCnt = 0;
                            cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = txtLotQty.Enabled = false;
                            cboStrike.DataSource = GetStrikePrices();
                            cboBuySell.SelectedIndex = 0;
                        }
                        break;
                    // The strike combo is disabled so the PE leg reuses the CE leg's strike.
                    case "Sell Straddle":
                    case "Buy Straddle":
                        if (_symbolCnt == 1)
                        {
                            cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = cboOptionType.Enabled = cboStrike.Enabled = txtLotQty.Enabled = false;
                            cboOptionType.Items.Clear();
                            cboOptionType.Items.Add("PE");
                            cboOptionType.SelectedIndex = 0;
                            cboOptionType_SelectedIndexChanged(null, null);
                        }
                        break;
                    // The second leg is a PE from strikes below the price, since _isAbove becomes
                    // false before the list reloads.
                    case "Sell Strangle":
                    case "Buy Strangle":
                        if (_symbolCnt == 1)
                        {
                            cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = txtLotQty.Enabled = false;
                            cboOptionType.Items.Clear();
                            cboOptionType.Items.Add("PE");
                            cboOptionType.SelectedIndex = 0;
                            cboOptionType_SelectedIndexChanged(null, null);
                            _isAbove = false;
                            cboStrike.DataSource = GetStrikePrices();
                        }
                        break;
                    // Long: leg 1 SELL CE and leg 2 SELL PE at the nearest strike, leg 3 BUY CE
                    // above the price, leg 4 BUY PE below it.
                    case "Long Butterfly":
                        switch (_symbolCnt)
                        {
                            case 1:
                                cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = txtLotQty.Enabled = false;
                                cboOptionType.Items.Clear();
                                cboOptionType.Items.Add("PE");
                                break;
                            case 2:
                                cboOptionType.Items.Clear();
                                cboOptionType.Items.Add("CE");
                                _nearestStrikeCnt = -1;
                                _isAbove = true;
                                cboStrike.DataSource = GetStrikePrices();
                                cboBuySell.SelectedIndex = 0;
                                break;
                            case 3:
                                _isAbove = false;
                                cboStrike.DataSource = GetStrikePrices();
                                cboOptionType.Items.Clear();
                                cboOptionType.Items.Add("PE");
                                break;
                        }
                        cboOptionType.SelectedIndex = 0;
                        cboOptionType_SelectedIndexChanged(null, null);
                        break;
                    // Short: the same strikes as the long butterfly with the sides reversed.
                    case "Short Butterfly":
                        switch (_symbolCnt)
                        {
                            case 1:
                                cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = txtLotQty.Enabled = false;
                                cboOptionType.Items.Clear();
                                cboOptionType.Items.Add("PE");
                                break;
                            case 2:
                                cboOptionType.Items.Clear();
                                cboOptionType.Items.Add("CE");
                                _nearestStrikeCnt = -1;
                                _isAbove = true;
                                cboStrike.DataSource = GetStrikePrices();
                                cboBuySell.SelectedIndex = 1;
                                break;
                            case 3:
                                _isAbove = false;
                                cboStrike.DataSource = GetStrikePrices();
                                cboOptionType.Items.Clear();
                                cboOptionType.Items.Add("PE");
                                cboOptionType.SelectedItem = "PE";
                                break;
                        }
                        cboOptionType.SelectedIndex = 0;
                        cboOptionType_SelectedIndexChanged(null, null);
                        break;
                    // Re-applies the cap, mode, CE type and SELL side after each add.
                    case "Covered Call":
                        {
                            _maxAllowedCnt = 2;
                            _nearestStrikeCnt = 2;
                            cboOptionType.Items.Add("CE");
                            cboOptionType.SelectedItem = "CE";
                            cboBuySell.SelectedIndex = 1;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the button to Add mode; with legs present it also clears them and unlocks the
        /// entry controls.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            btnAdd.Text = @"Add";
            // With no legs the controls are left as they are.
            if (_dtOptPayOffDetailsTable == null || _dtOptPayOffDetailsTable.Rows.Count <= 0) return;
            ClearOptionPayOffTable();
            cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = cboOptionType.Enabled = cboBuySell.Enabled = txtLotQty.Enabled = true;
            cboStrike.Enabled = true;
            txtLotQty.Text = "1";
            btnCompute.Enabled = false;
        }

        /// <summary>
        /// Copies the selected leg into the combos and switches the Add button to Update.
        /// </summary>
        private void btnEditRow_Click(object sender, EventArgs e)
        {
            if (_dtOptPayOffDetailsTable == null || _dtOptPayOffDetailsTable.Rows.Count <= 0 || _selectedRow < 0 ||
                _selectedRow >= _dtOptPayOffDetailsTable.Rows.Count) return;
            btnAdd.Text = @"Update";
            var dr = _dtOptPayOffDetailsTable.Rows[_selectedRow];
            // Setting the exchange, symbol and expiry fires their handlers when the value changes,
            // reloading the dependent lists.
            cboXch.SelectedItem = dr["bstr_Exchange"] + "";
            cboSymbol.SelectedItem = dr["bstr_OptName"] + "";
            cboExpiry.SelectedItem = dr["bstr_ExpiryDate"] + "";
            cboOptionType.SelectedItem = dr["bstr_OptType"] + "";
            cboStrike.DataSource = null;
            // Strikes are rebuilt after the selection changes, so the leg's strike can be found in
            // the list.
            cboStrike.DataSource = GetStrikePrices();
            float selStrike;
            float.TryParse(dr["bstr_Strike"] + "", out selStrike);
            // The list holds floats, so the stored strike text is parsed before selecting it.
            cboStrike.SelectedItem = selStrike;
            cboBuySell.SelectedItem = dr["bstr_BuySell"] + "";
            txtLotQty.Text = dr["bstr_LotQty"] + "";
            // Custom lets the type, strike and side change; presets allow only the strike.
            if (_selStrategy == "Custom")
            {
                cboOptionType.Enabled = cboStrike.Enabled = cboBuySell.Enabled = true;
                cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = false;
            }
            else { cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = cboOptionType.Enabled = cboBuySell.Enabled = false; cboStrike.Enabled = true; }
        }

        /// <summary>
        /// Saves the header and one comma-separated line per leg to a .dat file under the user's
        /// OptionPayOff folder.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (_dtOptPayOffDetailsTable == null || _dtOptPayOffDetailsTable.Rows.Count <= 0) return;
            var stringBuilder = new StringBuilder();
            // Header line: strategy group and preset name; btnLoad_Click skips it.
            stringBuilder.AppendLine(_selStrategy + @"," + _selStrategyTypeStr);
            for (var i = 0; i < _dtOptPayOffDetailsTable.Rows.Count; i++)
            {
                var dr = _dtOptPayOffDetailsTable.Rows[i];
                // Field order: exchange, symbol, expiry, option type, strike, price, side, lot
                // size, lot quantity, token; btnLoad_Click reads them by these positions.
                stringBuilder.AppendLine(dr["bstr_Exchange"] + "," +
                                         dr["bstr_OptName"] + "," +
                                         dr["bstr_ExpiryDate"] + "," +
                                         dr["bstr_OptType"] + "," +
                                         dr["bstr_Strike"] + "," +
                                         dr["bstr_Ltp"] + "," +
                                         dr["bstr_BuySell"] + "," +
                                         dr["bstr_LotSize"] + "," +
                                         dr["bstr_LotQty"] + "," +
                                         dr["dtoken"]);
            }
            var sPath = Path.Combine(LoginManager.UserPath, "OptionPayOff");
            if (!Directory.Exists(sPath))
                Directory.CreateDirectory(sPath);
            var fileDialog = new SaveFileDialog { DefaultExt = ".dat", InitialDirectory = sPath, Filter = @"Option Payoff data|*.dat" };
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                using (var asw = new StreamWriter(fileDialog.FileName))
                {
                    asw.Write(stringBuilder.ToString());
                }
            }
        }

        /// <summary>
        /// Restarts the refresh thread for the current legs; nothing happens with no legs.
        /// </summary>
        private void btnCompute_Click(object sender, EventArgs e)
        {
            if (_dtOptPayOffDetailsTable == null || _dtOptPayOffDetailsTable.Rows.Count <= 0) return;
            if (_t != null && _t.IsAlive)
                _t.Abort();
            // Set before starting so the first loop check passes.
            _proceed = true;
            // A background thread does not keep the process alive.
            _t = new Thread(Start)
            {
                IsBackground = true,
                Name = "Option Payoff Strategy"
            };
            _t.Start();
        }

        /// <summary>
        /// Reprices the legs, derives the price range and step, evaluates the payoff and redraws
        /// the chart.
        /// </summary>
        private void LoadProcess()
        {
            _strikeReturnsValues.Clear();
            float strikeSum = 0;
            float ltpSum = 0;
            float maxstrike = 0;
            float minstrike = 0;
            for (var i = 0; i < _dtOptPayOffDetailsTable.Rows.Count; i++)
            {
                float strike;
                float.TryParse((_dtOptPayOffDetailsTable.Rows[i]["bstr_Strike"]) + "", out strike);
                // A zero minimum counts as unset, so the first leg's strike starts it.
                if (minstrike == 0 || minstrike > strike)
                    minstrike = strike;
                if (maxstrike < strike)
                    maxstrike = strike;
                strikeSum += strike;
                int tok;
                int.TryParse((_dtOptPayOffDetailsTable.Rows[i]["dtoken"]) + "", out tok);
                var ltp = GetTokenPrice(tok);
                // Writes the raw float back; the grid formats it with N2.
                _dtOptPayOffDetailsTable.Rows[i]["bstr_Ltp"] = ltp + "";
                RefreshTable();
                ltpSum += ltp;
            }

            // Example: strikes 1000 and 1100 with prices 30 and 10 give 2100 / 2 = 1050, rounded
            // to a step of 20 as 52.5 → 52 (half to even) → 1040.
            _avgStrikePrice = GetRoundOffValue(strikeSum / _symbolCnt);
            // Twice the summed prices, 80 in the example, widens the range on both sides.
            var prem = GetRoundOffValue(ltpSum * 2);

            var mxrg = _avgStrikePrice - prem;
            var mnrg = minstrike - prem;
            // Start is the lower of average − premium and lowest strike − premium, rounded to
            // tens: min(960, 920) = 920; the end below is max(1120, 1180) = 1180.
            var strtRange = mxrg < mnrg ? mxrg : mnrg;
            strtRange = (float)(Math.Round(strtRange / 10f) * 10.0);
            var mxrg1 = _avgStrikePrice + prem;
            var mnrg1 = maxstrike + prem;
            var endRange = mxrg1 > mnrg1 ? mxrg1 : mnrg1;
            endRange = (float)(Math.Round(endRange / 10f) * 10.0);
            // The span over 40 sets the step: 260 / 40 = 6.5, above 5 so rounded to tens,
            // Math.Round(0.65) × 10 = 10; values up to 1 become 1 and values up to 5 are rounded
            // to whole numbers.
            var addRange = endRange - strtRange;
            addRange = addRange / 40;
            if (addRange <= 5 && addRange > 1)
                addRange = (int)Math.Round(addRange);
            else if (addRange > 5)
                addRange = (int)(Math.Round(addRange / 10) * 10);
            else addRange = 1;
            // Used by DrawChart for the label interval; the evaluation step is capped at 1 in
            // CalculateLongCallPutReturns.
            _diffRange = addRange;
            // The premium argument is passed but not read by the calculation.
            CalculateLongCallPutReturns(strtRange, endRange, addRange, prem);
            ClearChart();
            DrawChart();
        }

        /// <summary>
        /// Appends one leg row and accepts it; failures such as a column mismatch are logged and
        /// the leg is not added.
        /// </summary>
        private void OptionPayOffUpdate(string exchange, string symbol, string expDate, string optType, string strikePrice,
                                        string price, string buySell, string lotSize, string lotQty, int token)
        {
            try
            {
                // Values go into columns by position, so this order must match the table and the
                // field order used by save and load.
                _optionStrategyDset.Tables["OptionPayOffDetails"].Rows.Add(exchange, symbol, expDate,
                                                                           optType, strikePrice, price,
                                                                           buySell, lotSize, lotQty, token);
                _optionStrategyDset.Tables["OptionPayOffDetails"].AcceptChanges();
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        #endregion
    }
}
