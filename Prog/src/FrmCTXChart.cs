/*
 * Shows one instrument, picked by integer token, or one index or sector, picked by name, in a
 * StockChartX ActiveX control hosted in the frame. The chart shows either live intraday bars or a
 * historical period. A symbol reaches SymbolChgLoad from a constructor, the picker, drag-drop or
 * an EventManager broadcast. InitChart then rebuilds the price and volume series and fills them
 * through SetChartData for intraday, which update events also re-run under a lock, or through
 * GetHistoryData for a period. _period and _plotinter are the shared state set by the toolbar
 * through GetPeriod, AddCombo, SelectChart and LoadChart, and that chain ends in a full reload.
 * Init must run first: it builds the control, the data source and the toolbar, and it registers
 * the handlers that OnHandleDestroyed removes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Prog
{
    public class FrmCTXChart : Core.WndFrame
    {
        #region FIELD VARIABLES

        /// <summary>
        /// Set only by the symbol-view constructor, before Init, so that Init subscribes to the two
        /// symbol-view events instead of the workspace event.
        /// </summary>
        private readonly bool ISSYMBOLVIEW;
        /// <summary>
        /// True while the chart shows an index name (_indexName) rather than a token. It decides
        /// series names, whether volume is drawn and which data call is made.
        /// </summary>
        private bool _isSectorChart;
        /// <summary>
        /// When true the toolbar has no symbol picker, which shifts BackfillButton to index 1.
        /// </summary>
        private readonly bool _disableItems;
        private AxSTOCKCHARTXLib.AxStockChartX LChart;
        private Charting.ChartData.Data _chartData;
        private List<ToolStripItem> _items;
        /// <summary>
        /// The backfill button: index 2 of the toolbar when the symbol picker is present, and
        /// index 1 without it.
        /// </summary>
        private ToolStripItem BackfillButton => _items[_disableItems ? 1 : 2];
        /// <summary>
        /// Bar interval. For intraday it holds an index in the ChartPlotIntervalIntraDay value
        /// list, arrived at through SelectChart and LoadChart. For history it holds the
        /// ChartPlotInterval value itself.
        /// </summary>
        private int _plotinter;
        private STOCKCHARTXLib.SeriesType _stype;
        private Core.CToolButton _tb;
        private ToolStripDropDownButton _tc;
        private ToolStripDropDownButton _tcp;
        private ToolStripButton _togglestyle;
        /// <summary>
        /// Set by a backfill request. The next SetChartData fetches the full intraday history and
        /// then clears it, and live updates are skipped while it is set.
        /// </summary>
        private bool _dwldAlldata;
        public int Token;
        /// <summary>
        /// Token and index name of the last load, so a repeat of the same symbol returns early in
        /// SymbolChgLoad without rebuilding the chart.
        /// </summary>
        private int _oldToken;
        private string _oldIdxname;
        /// <summary>
        /// Panel index of the price series, returned by AddChartPanel in InitChart. AddIndicator
        /// draws new indicators on this panel.
        /// </summary>
        private int _mainPanel;
        private ContextMenuStrip _ctxMenuStrip;
        /// <summary>
        /// Filled by lchart_EnumIndicator while GetIndicatorsList runs.
        /// </summary>
        private List<IndItem> _indicators;
        /// <summary>
        /// True from the moment AddIndicator starts until the chart's dialog is hidden. While it is
        /// set, live data refreshes are skipped.
        /// </summary>
        private bool _isIndApplyClick;
        private string _objectName;
        private readonly string _workspace = "";
        private string _indexName = "";
        /// <summary>
        /// -1 means live intraday data; 0 or more is a history period code passed to the data
        /// source.
        /// </summary>
        private int _period = -1;
        /// <summary>
        /// Prefix of every series name (ticker or index name), as in "&lt;prefix&gt;.close". It
        /// stays empty until a symbol is loaded.
        /// </summary>
        private string _sname = "";
        private readonly LChartCMenu _chartCMenu = new LChartCMenu();
        /// <summary>
        /// Serialises SetChartData, which can be reached from UpdateSTS without marshalling to the
        /// UI thread.
        /// </summary>
        private readonly object _locker = new object();
        #endregion FIELD VARIABLES

        /// <summary>
        /// Default chart: candlestick, intraday. Init already loads once through MkToolBar's
        /// GetPeriod call. The later LoadChart runs with _plotinter 1, which SetTextInterval reads
        /// as the "5 Minutes" entry, and LoadChart then moves it to the value-list position.
        /// </summary>
        public FrmCTXChart()
        {
            _isSectorChart = false;
            _stype = STOCKCHARTXLib.SeriesType.stochcstTypeCandleStick;

            Init();
            GetPeriod(0);
            _plotinter = 1;
            LoadChart();
        }

        /// <summary>
        /// Sector chart. Both flags are set before Init so that Init subscribes to "UpdateIndex"
        /// and builds the toolbar without the picker. GetPeriod treats per as a period drop-down
        /// index (0 to 6) and selects a default interval, which overwrites _plotinter.
        /// </summary>
        public FrmCTXChart(bool isSector, int per, int inter, Charting.Graph.ChartingStyle cs)
        {
            if (isSector)
            {
                _isSectorChart = true;
                _disableItems = true;
            }
            _stype = (STOCKCHARTXLib.SeriesType)cs;
            Init();
            _period = per;
            _plotinter = inter;
            GetPeriod(per);
            LoadChart();
            AllowDrop = true;
        }

        /// <summary>
        /// Standalone chart that opens directly on the given token through SymbolChanged.
        /// </summary>
        public FrmCTXChart(int token)
        {
            _stype = STOCKCHARTXLib.SeriesType.stochcstTypeCandleStick;
            Init();
            GetPeriod(0);
            _plotinter = 1;
            LoadChart();
            SymbolChanged(token);
        }

        /// <summary>
        /// Workspace-bound chart. It loads nothing here and waits for a broadcast on the event
        /// named after the workspace.
        /// </summary>
        public FrmCTXChart(string wSpace)
        {
            _isSectorChart = false;
            _workspace = wSpace;
            Init();
        }

        public FrmCTXChart(string wSpace, int per, int inter, Charting.Graph.ChartingStyle cs)
        {
            _workspace = wSpace;
            _stype = (STOCKCHARTXLib.SeriesType)cs;
            Init();
            GetPeriod(per);
        }

        /// <summary>
        /// Like the workspace constructor, but it loads tok at once when tok is positive. Zero or a
        /// negative token leaves the chart empty.
        /// </summary>
        public FrmCTXChart(string wSpace, int tok, int per, int inter, Charting.Graph.ChartingStyle cs)
        {
            _workspace = wSpace;
            _stype = (STOCKCHARTXLib.SeriesType)cs;
            Init();
            GetPeriod(per);
            if (tok > 0)
                SymbolChgLoad(tok);
        }

        /// <summary>
        /// Symbol-view chart without a picker. Token is stored first, but _oldToken is still 0, so
        /// SymbolChgLoad loads tok unless tok is 0.
        /// </summary>
        public FrmCTXChart(bool isSymView, int tok, int per, int inter, Charting.Graph.ChartingStyle cs)
        {
            ISSYMBOLVIEW = isSymView;
            _disableItems = true;
            Token = tok;
            _stype = (STOCKCHARTXLib.SeriesType)cs;
            Init();
            GetPeriod(per);
            SymbolChanged(tok);
        }

        private void LChart_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        /// <summary>
        /// The dropped data is not read. The symbol comes from the token last selected in the login
        /// manager.
        /// </summary>
        private void LChart_DragDrop(object sender, DragEventArgs e)
        {
            var token = Core.LoginManager.LastTokenSelected;
            SymbolChgLoad(token);
        }

        /// <summary>
        /// Removes every subscription Init may have made, including ones this instance never added,
        /// releases the token's trade feed and disposes the control before the base class runs.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            Core.EventManager.Remove("UpdateIndex", OnUpdateIChart);
            Core.EventManager.Remove("UpdateSTS", UpdateSTS);
            Core.EventManager.Remove("SymbolViewChanged", SymbolViewChanged);
            Core.EventManager.Remove("DetWspaceSymbolViewChanged", SymbolViewChanged);
            Core.EventManager.Remove("ThemeChanged", ThemeChanged);
            Core.EventManager.Remove(_workspace, SymbolChanged);
            TQData.Trades.RemoveToken(Token);
            LChart.Dispose();
            base.OnHandleDestroyed(e);
        }

        private void SymbolViewChanged(object obj)
        {
            SymbolChanged(obj);
        }

        /// <summary>
        /// The license key comes from resource strings, with a fixed fallback when it is missing.
        /// It is applied before the base handle logic runs.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            string key = Core.Res.Strings.Get("CHARTLICENSE");
            LChart.License = string.IsNullOrEmpty(key) ? "YOUR-CHART-LICENSE-KEY" :
                key; 
            LChart.IgnoreSeriesLengthErrors = true;
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// Order matters. InitializeComponent creates LChart before any handler is attached.
        /// _chartData must exist before MkToolBar, because MkToolBar calls GetPeriod, which ends in
        /// InitChart and SetChartData.
        /// </summary>
        private void Init()
        {
            InitializeComponent();

            LChart.EnumIndicator += new AxSTOCKCHARTXLib._DStockChartXEvents_EnumIndicatorEventHandler(lchart_EnumIndicator);

            _ctxMenuStrip = _chartCMenu.MkMenu(this);
            LChart.PaintEvent += LChart_PaintEvent;
            LChart.PreviewKeyDown += FrmCTXChart_PreviewKeyDown;
            AllowDrop = true;

            LChart.ClickEvent += LControl_ClickEvent;
            LChart.PreviewKeyDown += Control_PreviewKeyDown;
            LChart.ShowDialog += cchart_ShowDialog;
            LChart.DialogCancel += cchart_DialogCancel;
            LChart.HideDialog += cchart_HideDialog;
            DragEnter += LChart_DragEnter;
            DragDrop += LChart_DragDrop;

            _chartData = new Charting.ChartData.Data();
            InitDate();

            CaptionText = Strings.Strings.Get("CHART");
            AddToolBarItems(MkToolBar());

            // Subscriptions follow the mode flags set by the constructor before Init: sector
            // charts get index updates only, and other charts get symbol, status and theme events.
            if (_isSectorChart)
                Core.EventManager.Add("UpdateIndex", OnUpdateIChart);
            else
            {
                if (ISSYMBOLVIEW)
                {
                    Core.EventManager.Add("SymbolViewChanged", SymbolViewChanged);
                    Core.EventManager.Add("DetWspaceSymbolViewChanged", SymbolViewChanged);
                }
                else
                    Core.EventManager.Add(_workspace, SymbolChanged);
                Core.EventManager.Add("UpdateSTS", UpdateSTS);
                Core.EventManager.Add("ThemeChanged", ThemeChanged);
            }

            InitChartDefault();
            AppLogs.Logs.WriteFeatureCount("MINICHARTS");
        }

        /// <summary>
        /// Fires when the chart's dialog closes. It resumes live updates paused by AddIndicator and
        /// asks the control to enumerate its series.
        /// </summary>
        void cchart_HideDialog(object sender, EventArgs e)
        {
            _isIndApplyClick = false;
            LChart.EnumSeries();
        }
        private void cchart_DialogCancel(object sender, EventArgs e)
        {
        }

        void cchart_ShowDialog(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The selected object's key is captured on every key press. Only a plain Delete, with no
        /// modifiers, removes it.
        /// </summary>
        private void Control_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            _objectName = LChart.SelectedKey;
            if (e.KeyCode == Keys.Delete && !e.Control && !e.Shift && !e.Alt)
                DeleteSeries();
        }

        /// <summary>
        /// The key before the first dot is compared with _sname, ignoring case, so the base price
        /// and volume series ("&lt;sname&gt;.close" and similar) cannot be deleted. Indicators made
        /// of several series also lose their companion series by fixed names. The selected name
        /// itself is always removed last.
        /// </summary>
        private void DeleteSeries()
        {
            var key = _objectName.Split('.')[0];
            if (string.IsNullOrEmpty(key) || string.IsNullOrWhiteSpace(key))
                return;
            if (key.ToLower() == _sname.ToLower())
            {
                Core.ConfirmBox.Show("Base symbol cannot be removed...", Core.ConfirmBox.Buttons.OK, Core.ConfirmBox.Icons.Information);
                return;
            }
            if (_objectName.StartsWith("Bollinger Bands"))
            {
                LChart.RemoveSeries("Bollinger Bands Top");
                LChart.RemoveSeries("Bollinger Bands");
                LChart.RemoveSeries("Bollinger Bands Bottom");
            }
            else if (_objectName.StartsWith("Aroon"))
            {
                LChart.RemoveSeries("Aroon");
                LChart.RemoveSeries("Aroon Down");
            }
            else if (_objectName.StartsWith("Directional Movement System"))
            {
                LChart.RemoveSeries("Directional Movement System DI+");
                LChart.RemoveSeries("Directional Movement System");
                LChart.RemoveSeries("Directional Movement System DI-");
            }
            else if (_objectName.StartsWith("Fractal Chaos Bands"))
            {
                LChart.RemoveSeries("Fractal Chaos Bands High");
                LChart.RemoveSeries("Fractal Chaos Bands");
            }
            else if (_objectName.StartsWith("High/Low Bands"))
            {
                LChart.RemoveSeries("High/Low Bands");
                LChart.RemoveSeries("High/Low Bands Top");
                LChart.RemoveSeries("High/Low Bands Bottom");
            }
            else if (_objectName.StartsWith("Moving Average Envelope"))
            {
                LChart.RemoveSeries("Moving Average Envelope Top");
                LChart.RemoveSeries("Moving Average Envelope");
            }
            else if (_objectName.StartsWith("Ichimoku"))
            {
                LChart.RemoveSeries("Ichimoku Kijun");
                LChart.RemoveSeries("Ichimoku LeadingSpan_A");
                LChart.RemoveSeries("Ichimoku LeadingSpan_B");
                LChart.RemoveSeries("Ichimoku ChinkouSpan");
                LChart.RemoveSeries("Ichimoku");
            }
            else if (_objectName.StartsWith("Super Trend"))
            {
                LChart.RemoveSeries("Super Trend");
                LChart.RemoveSeries("Super TrendLow");
            }
            else if (_objectName.StartsWith("MACD"))
            {
                LChart.RemoveSeries("MACD Signal");
                LChart.RemoveSeries("MACD");
            }
            else if (_objectName.StartsWith("Keltner Channel"))
            {
                LChart.RemoveSeries("Keltner Channel Bottom");
                LChart.RemoveSeries("Keltner Channel");
            }
            LChart.RemoveSeries(_objectName);
            LChart.Update();
        }

        private void LControl_ClickEvent(object sender, EventArgs e)
        {
            // Only a right-button click opens the context menu, and it opens at the cursor.
            if (Control.MouseButtons == MouseButtons.Right)
                _ctxMenuStrip.Show(Control.MousePosition);
        }

        /// <summary>
        /// Called by the control once per indicator during EnumIndicators. It appends to the list
        /// that GetIndicatorsList has just created.
        /// </summary>
        private void lchart_EnumIndicator(object sender, AxSTOCKCHARTXLib._DStockChartXEvents_EnumIndicatorEvent e)
        {
            var ind = new IndItem
            {
                IndIndex = e.indicatorID,
                IndName = e.indicatorName
            };
            _indicators.Add(ind);
        }

        private void FrmCTXChart_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Ctrl+P with no other modifier opens the same advanced chart as the toolbar button.
            if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.P)
                LoadAdvanceChart();
        }

        /// <summary>
        /// Ignores null and the "MultiCharts" workspace, so broadcasts never switch a chart in that
        /// workspace.
        /// </summary>
        private void SymbolChanged(object obj)
        {
            if (obj == null || _workspace == "MultiCharts")
                return;
            SymbolChgLoad(obj);
        }

        /// <summary>
        /// obj must be a string (an index name) or a boxed int (a token); anything else fails the
        /// int cast. BackfillButton is re-enabled even when the same symbol is sent again and the
        /// method returns early.
        /// </summary>
        private void SymbolChgLoad(object obj)
        {
            var idxName = obj as string;
            BackfillButton.Enabled = true;
            if (idxName != null)
            {
                _indexName = idxName;
                if (_oldIdxname == _indexName)
                    return;
                else
                    _oldIdxname = _indexName;

                CaptionText = "Chart - " + _indexName;
                _isSectorChart = true;
            }
            else
            {
                Token = (int)obj;
                if (_oldToken == Token)
                    return;

                // Moves the trade feed from the previous token to the new one before the chart is
                // rebuilt.
                TQData.Trades.RemoveToken(_oldToken);
                _oldToken = Token;
                _isSectorChart = false;

                TQData.Trades.InitToken(Token);
                TQData.Trades.AddTqToken(Token.ToString());
                // Price precision is 4 decimals for segment 3 and 2 for every other segment.
                LChart.ScalePrecision = Symbols.Symbols.Segment(Token) == 3 ? 4 : 2;
                CaptionText = "Chart - " + Symbols.Symbols.MarketName(Token) + "." +
                    (Symbols.Symbols.Series(Token) == "XX" ? Symbols.Symbols.Name(Token) : Symbols.Symbols.Ticker(Token));
            }
            InitChart();
        }

        /// <summary>
        /// Status updates carry a token. Only live intraday charts for that same token refresh, and
        /// not while an indicator is being applied or a backfill is pending.
        /// </summary>
        private void UpdateSTS(object obj)
        {
            if (obj == null || _period > -1)
                return;
            if (Token != (int)obj)
                return;
            if (_period > -1)
                return;
            if (_isIndApplyClick || _dwldAlldata)
                return;
            SetChartData();
        }

        private void OnUpdateIChart(object obj)
        {
            if (_period > -1)
                return;
            if (_isIndApplyClick || _dwldAlldata)
                return;
            // Index updates are marshalled to the UI thread with Invoke before the chart is
            // touched.
            Invoke(new MethodInvoker(SetChartData));
        }

        private void SelectSymbol(object sender, EventArgs e)
        {
            var SSV = SDlg.SymbolsSelectionDialog.Instance(true);
            if (SSV.ShowDialog() != DialogResult.OK)
                return;
            SymbolChgLoad(SSV.Token);
        }

        /// <summary>
        /// A new list is created on each call, so results from earlier calls are not mixed in. It
        /// holds whatever lchart_EnumIndicator appended by the time EnumIndicators returns.
        /// </summary>
        internal List<IndItem> GetIndicatorsList()
        {
            _indicators = new List<IndItem>();
            LChart.EnumIndicators();
            return _indicators;
        }
        
        private void AdvancedChart(object sender, EventArgs e)
        {
            LoadAdvanceChart();
        }

        /// <summary>
        /// Raises "MAINCHART" with the index name for sector charts and the token otherwise.
        /// </summary>
        private void LoadAdvanceChart()
        {
            Core.EventManager.Invoke("MAINCHART", _isSectorChart ? new Controls.ChartSelection(_indexName) :
                new Controls.ChartSelection(Token));
        }
        
        /// <summary>
        /// Disables backfill until the next symbol load and clears the series. It then refetches
        /// the token's full intraday data, but only when the chart is in intraday mode.
        /// </summary>
        private void DownloadAllData(object sender, EventArgs e)
        {
            _dwldAlldata = true;
            BackfillButton.Enabled = false;
            LChart.ClearAllSeries();
            TQData.Trades.InitTokenForChart(Token);
            TQData.Trades.AddTqToken(Token.ToString());
            if (_period < 0)
                SetChartData();
        }

        /// <summary>
        /// The volume colour is a lighter blue when ThemeId is 2. Default colours are reapplied
        /// before the two base series are recoloured.
        /// </summary>
        private void ThemeChanged(object obj)
        {
            var evncol = Color.FromArgb(0, 0, 255);
            if (Core.LoginManager.ThemeId == 2)
                evncol = Color.FromArgb(132, 132, 255);

            InitChartDefault();
            LChart.set_SeriesColor(_sname + ".close", System.Drawing.ColorTranslator.ToOle(Core.Table.TableDefaults.ItemsColor));
            LChart.set_SeriesColor(_sname + ".volume", System.Drawing.ColorTranslator.ToOle(evncol));
        }

        private void InitChartDefault()
        {
            LChart.DisplayTitles = false;
            LChart.DisplayTitleBorder = false;
            LChart.DisplayInfoText = true;
            LChart.ChartBackColor = Core.Table.Themes.Color1;
            LChart.ChartForeColor = Core.Table.TableDefaults.ItemsColor;
            LChart.CandleUpOutlineColor = Color.Blue;
            LChart.CandleDownOutlineColor = Color.Red;
            LChart.UpColor = Color.Blue;
            LChart.DownColor = Color.Red;
            LChart.XGrid = true;
            LChart.YGrid = false;
            LChart.RightDrawingSpacePixels = 10;
            LChart.HorizontalSeparators = true;
            LChart.UseLineSeriesUpDownColors = true;
            LChart.HorizontalSeparatorColor = Core.LoginManager.ThemeId == ThemeId.Light ? Color.Black : Color.FromArgb(64, 64, 64);
        }

        /// <summary>
        /// Acts only on the paint of the panel that holds the close series. It marks the close
        /// value at the last visible record as the last tick.
        /// </summary>
        private void LChart_PaintEvent(object sender, AxSTOCKCHARTXLib._DStockChartXEvents_PaintEvent e)
        {
            if (LChart.GetPanelBySeriesName(LChart.Symbol + ".close") != e.panel)
                return;
            var price = LChart.GetValue(LChart.Symbol + ".close", LChart.LastVisibleRecord);
            LChart.ShowLastTick(LChart.Symbol + ".close", price);
        }

        /// <summary>
        /// Rebuilds from scratch: every series is removed, a price panel is added, and open, high
        /// and low series are added unless the style is Line. Token charts also get a volume
        /// histogram panel. Any exception is logged and the chart may be left partly built.
        /// </summary>
        private void InitChart()
        {
            try
            {
                LChart.RemoveAllSeries();
                _mainPanel = LChart.AddChartPanel();
                _sname = _isSectorChart ? _indexName : Symbols.Symbols.Ticker(Token);
                LChart.Symbol = _sname;
                LChart.AddSeries(_sname + ".close", _stype, _mainPanel);
                LChart.set_SeriesColor(_sname + ".close", System.Drawing.ColorTranslator.ToOle(Core.Table.TableDefaults.ItemsColor));
                if (_stype != STOCKCHARTXLib.SeriesType.stochcstTypeLine)
                {
                    LChart.AddSeries(_sname + ".open", _stype, _mainPanel);
                    LChart.AddSeries(_sname + ".high", _stype, _mainPanel);
                    LChart.AddSeries(_sname + ".low", _stype, _mainPanel);
                }
                if (!_isSectorChart)
                {
                    var panelIndex = LChart.AddChartPanel();
                    LChart.AddSeries(_sname + ".volume", STOCKCHARTXLib.SeriesType.stochcstTypeHistogram, panelIndex);
                    // The volume panel starts at 68% of the frame height, truncated: at the
                    // designer height of 407 that is 276 pixels.
                    LChart.set_PanelY1(panelIndex, (int)(Height * 0.68));
                    LChart.set_SeriesColor(_sname + ".volume", System.Drawing.ColorTranslator.ToOle(Color.Blue));
                    LChart.set_SeriesWeight(_sname + ".volume", 1);
                }
                // Intraday charts use real-time X labels and the live data path. Period charts
                // load history once.
                if (_period < 0)
                {
                    LChart.RealTimeXLabels = true;
                    SetChartData();
                }
                else
                {
                    LChart.RealTimeXLabels = false;
                    GetHistoryData();
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "InitChart Method");
            }
        }

        /// <summary>
        /// Requires a loaded symbol. The name gets a suffix from the count of indicators of that
        /// type, so a second MACD becomes "MACD 2" and keeps series names unique. Live refreshes
        /// stay paused until the dialog hides, or until a failure resets the flag.
        /// </summary>
        internal void AddIndicator(string strIndicator, int indIndex)
        {
            if (string.IsNullOrEmpty(_sname))
            {
                Core.ConfirmBox.Show("Please load the symbol to apply the indicators...", Core.ConfirmBox.Buttons.OK, Core.ConfirmBox.Icons.Information);
                return;
            }
            _isIndApplyClick = true;
            var cntInd = LChart.GetIndicatorCountByType((STOCKCHARTXLib.Indicator)indIndex) + 1;
            if (cntInd > 1)
                strIndicator += " " + cntInd;
            try
            {
                LChart.AddIndicatorSeries((STOCKCHARTXLib.Indicator)indIndex, strIndicator, _mainPanel, false);
                LChart.Update();
            }
            catch (Exception ex)
            {
                _isIndApplyClick = false;
                AppLogs.Logs.Write(ex, "AddIndicator Method");
                Core.ConfirmBox.Show("Unable to apply the indicator...", Core.ConfirmBox.Buttons.OK, Core.ConfirmBox.Icons.Information);
            }
        }

        /// <summary>
        /// Relies on ChartingStyle and SeriesType sharing numeric values. The chart is rebuilt in
        /// the new style.
        /// </summary>
        private void ChartType(Charting.Graph.ChartingStyle style)
        {
            _stype = (STOCKCHARTXLib.SeriesType)style;
            InitChart();
        }
        
        /// <summary>
        /// Same gating as the event handlers: only live intraday charts refresh, and not during
        /// indicator application or a pending backfill.
        /// </summary>
        protected void UpdateChart(object obj)
        {
            if (_period > -1)
                return;
            if (_isIndApplyClick || _dwldAlldata)
                return;
            SetChartData();
        }
        
        /// <summary>
        /// The record count is read once and passed to the data source, which decides which bars to
        /// return. Each bar whose date is later than the close date at that record is appended; any
        /// other bar edits the existing point. Line charts have only a close series, so open, high
        /// and low are skipped for them.
        /// </summary>
        private void SetChartData()
        {
            lock (_locker)
            {
                try
                {
                    int rCount = LChart.RecordCount;
                    List<Charting.ChartData.SymbolData> data;
                    // Backfill fetches all intraday data for a token and clears the flag, so only
                    // the next call does a full fetch. Index charts use the same call in both
                    // branches.
                    if (_dwldAlldata)
                    {
                        data = _isSectorChart ? _chartData.GetIMiniChart(_indexName, rCount, _plotinter) :
                            _chartData.GetAllSMiniChart(Token, rCount, _plotinter);
                        _dwldAlldata = false;
                    }
                    else
                    {
                        data = _isSectorChart ? _chartData.GetIMiniChart(_indexName, rCount, _plotinter) :
                            _chartData.GetSMiniChart(Token, rCount, _plotinter, _dwldAlldata);
                    }
                    if (data == null)
                        return;

                    foreach (var pdata in data)
                    {
                        Double close = pdata.Close;
                        Double volume = pdata.Vol;
                        Double jdate = GetJulianDate(pdata.Date);
                        bool newDate = jdate > LChart.GetJDate(_sname + ".close", rCount);

                        if (newDate)
                        {
                            LChart.AppendValue(_sname + ".close", jdate, close);
                            if (_stype != STOCKCHARTXLib.SeriesType.stochcstTypeLine)
                            {
                                LChart.AppendValue(_sname + ".open", jdate, pdata.Open);
                                LChart.AppendValue(_sname + ".high", jdate, pdata.High);
                                LChart.AppendValue(_sname + ".low", jdate, pdata.Low);
                            }
                        }
                        else
                        {
                            LChart.EditValue(_sname + ".close", jdate, close);
                            if (_stype != STOCKCHARTXLib.SeriesType.stochcstTypeLine)
                            {
                                LChart.EditValue(_sname + ".open", jdate, pdata.Open);
                                LChart.EditValue(_sname + ".high", jdate, pdata.High);
                                LChart.EditValue(_sname + ".low", jdate, pdata.Low);
                            }
                        }

                        // Volume exists only for token charts, so index charts never touch it.
                        if (!_isSectorChart & newDate)
                            LChart.AppendValue(_sname + ".volume", jdate, volume);
                        else if (!_isSectorChart & !newDate)
                            LChart.EditValue(_sname + ".volume", jdate, volume);
                    }
                    LChart.Update();
                }
                catch (Exception ex)
                {
                    AppLogs.Logs.Write(ex, "SetChartData Method");
                }
            }
        }

        /// <summary>
        /// Expects "yyyyMMdd", optionally followed by a space and "HH:mm:ss". Characters 0-3, 4-5
        /// and 6-7 give year, month and day. In the time part, positions 2 and 5 are skipped as
        /// separators. A date with no time gives midnight. A malformed string throws from
        /// int.Parse, which the callers' try blocks catch and log.
        /// </summary>
        private double GetJulianDate(string sdate)
        {
            int year = int.Parse(sdate.Substring(0, 4));
            int month = int.Parse(sdate.Substring(4, 2));
            int day = int.Parse(sdate.Substring(6, 2));
            int hour = 0, min = 0, sec = 0;
            var dateAndTime = sdate.Split(' ');
            if (dateAndTime.Length == 2)
            {
                hour = int.Parse(dateAndTime[1].Substring(0, 2));
                min = int.Parse(dateAndTime[1].Substring(3, 2));
                sec = int.Parse(dateAndTime[1].Substring(6, 2));
            }
            return LChart.ToJulianDate(year, month, day, hour, min, sec);
        }

        private void InitDate()
        {
            try
            {
                string ctoday = DateTime.Today.ToString("yyyyMMdd");
                if (ctoday == "")
                { }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "InitData Method");
            }
        }

        /// <summary>
        /// Docks the chart inside the TableContainer supplied by Core.WndFrame and restores the
        /// control's saved state from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCTXChart));
            this.LChart = new AxSTOCKCHARTXLib.AxStockChartX();
            TableContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LChart)).BeginInit();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ToolBarContainer.Margin = new System.Windows.Forms.Padding(0);
            this.ToolBarContainer.Size = new System.Drawing.Size(560, 25);
            // 
            // TableContainer
            // 
            this.TableContainer.Controls.Add(this.LChart);
            this.TableContainer.Location = new System.Drawing.Point(0, 25);
            this.TableContainer.Size = new System.Drawing.Size(560, 382);
            this.TableContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LChart
            // 
            this.LChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LChart.Enabled = true;
            this.LChart.Location = new System.Drawing.Point(2, 2);
            this.LChart.Name = "LChart";
            this.LChart.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("LChart.OcxState")));
            this.LChart.Size = new System.Drawing.Size(556, 378);
            this.LChart.TabIndex = 0;
            // 
            // FrmCTXChart
            // 
            this.Name = "FrmCTXChart";
            this.Size = new System.Drawing.Size(560, 407);
            TableContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LChart)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// History mode only. Index charts query market "CM" with the index's market id. Token
        /// charts use the script type obtained from a FrmMainChart instance and the token's market
        /// id. Unlike SetChartData, the record count is re-read for every bar, so each append moves
        /// the comparison point forward.
        /// </summary>
        private void GetHistoryData()
        {
            try
            {
                if (_period < 0)
                    return;

                List<Charting.ChartData.SymbolData> data;
                var tkn = Symbols.Symbols.Ticker(Token);
                var mForm = new Prog.FrmMainChart();
                mForm.UpdateScripType(Token);
                var scrType = mForm.scripType;
                int mktId;
                if (_isSectorChart)
                {
                    mktId = Symbols.SIMap.IndexMarketID(_indexName);
                    data = _chartData.Get("CM", mktId, _indexName, _period, _plotinter, _isSectorChart, Token);
                }
                else
                {
                    mktId = Symbols.Symbols.MarketID(Token);
                    data = _chartData.Get(scrType, mktId, tkn, _period, _plotinter, _isSectorChart, Token);
                }
                if (data == null)
                    return;

                foreach (var pdata in data)
                {
                    Double close = pdata.Close;
                    Double volume = pdata.Vol;
                    Double jdate = GetJulianDate(pdata.Date);
                    int rCount = LChart.RecordCount;
                    bool newDate = jdate > LChart.GetJDate(_sname + ".close", rCount);

                    if (newDate)
                    {
                        LChart.AppendValue(_sname + ".close", jdate, close);
                        if (_stype != STOCKCHARTXLib.SeriesType.stochcstTypeLine)
                        {
                            LChart.AppendValue(_sname + ".open", jdate, pdata.Open);
                            LChart.AppendValue(_sname + ".high", jdate, pdata.High);
                            LChart.AppendValue(_sname + ".low", jdate, pdata.Low);
                        }
                    }
                    else
                    {
                        LChart.EditValue(_sname + ".close", jdate, close);
                        if (_stype != STOCKCHARTXLib.SeriesType.stochcstTypeLine)
                        {
                            LChart.EditValue(_sname + ".open", jdate, pdata.Open);
                            LChart.EditValue(_sname + ".high", jdate, pdata.High);
                            LChart.EditValue(_sname + ".low", jdate, pdata.Low);
                        }
                    }

                    if (!_isSectorChart & newDate)
                        LChart.AppendValue(_sname + ".volume", jdate, volume);
                    else if (!_isSectorChart & !newDate)
                        LChart.EditValue(_sname + ".volume", jdate, volume);
                }
                LChart.Update();
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "GetHistoryData Method");
            }
        }

        /// <summary>
        /// These handlers set _period codes directly (-1, 0, 2, 3, 4, 5, 7, 8), mark only the
        /// clicked button as checked, and rebuild the chart.
        /// </summary>
        private void Click1D(object sender, EventArgs e)
        {
            _period = -1;
            RemoveChecked(sender);
            InitChart();
        }
        private void Click1W(object sender, EventArgs e)
        {
            _period = 0;
            RemoveChecked(sender);
            InitChart();
        }
        private void Click1M(object sender, EventArgs e)
        {
            _period = 2;
            RemoveChecked(sender);
            InitChart();
        }

        private void Click3M(object sender, EventArgs e)
        {
            _period = 3;
            RemoveChecked(sender);
            InitChart();
        }
        private void Click6M(object sender, EventArgs e)
        {
            _period = 4;
            RemoveChecked(sender);
            InitChart();
        }
        private void Click1Y(object sender, EventArgs e)
        {
            _period = 5;
            RemoveChecked(sender);
            InitChart();
        }
        private void Click3Y(object sender, EventArgs e)
        {
            _period = 7;
            RemoveChecked(sender);
            InitChart();
        }
        private void Click5Y(object sender, EventArgs e)
        {
            _period = 8;
            RemoveChecked(sender);
            InitChart();
        }

        /// <summary>
        /// Toolbar order matters because BackfillButton finds the backfill button by position. The
        /// picker comes first unless _disableItems is set, followed by advanced chart, backfill,
        /// interval, period and style.
        /// </summary>
        private ToolStripItem[] MkToolBar()
        {
            _items = new List<ToolStripItem>();
            if (!_disableItems)
            {
                _tb = new Core.CToolButton("PICKER", "SYMBOLSELECTOR", Core.NullEventSource.Source);
                _tb.Click += SelectSymbol;
                _items.Add(_tb);
            }
            _tb = new Core.CToolButton("ADVANCEDCHART", "CHART", Core.NullEventSource.Source);
            _tb.Click += AdvancedChart;
            _items.Add(_tb);

            _tb = new Core.CToolButton("BACKFILLINTRA", "SYMBOLMOVEMENT", Core.NullEventSource.Source);
            _tb.Click += DownloadAllData;
            _items.Add(_tb);

            _tc = new ToolStripDropDownButton
            {
                Text = "I",
                ToolTipText = "Intervals",
                TextImageRelation = TextImageRelation.TextAboveImage,
                ImageScaling = ToolStripItemImageScaling.None,
                Size = new System.Drawing.Size(16, 16)
            };
            _tc.DropDownItemClicked += tc_SelectedIndexChanged;
            _items.Add(_tc);

            _tcp = new ToolStripDropDownButton
            {
                Text = "P",
                ToolTipText = "Period",
                TextImageRelation = TextImageRelation.TextAboveImage,
                ImageScaling = ToolStripItemImageScaling.None,
                Size = new System.Drawing.Size(16, 16)
            };
            _tcp.DropDownItems.Add("1D");
            _tcp.DropDownItems.Add("1W");
            _tcp.DropDownItems.Add("1M");
            _tcp.DropDownItems.Add("3M");
            _tcp.DropDownItems.Add("1Y");
            _tcp.DropDownItems.Add("3Y");
            _tcp.DropDownItems.Add("5Y");
            _tcp.DropDownItemClicked += tcp_SelectedIndexChanged;
            GetPeriod(0);
            _items.Add(_tcp);

            _togglestyle = new ToolStripButton();
            ToogleImage();
            _togglestyle.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _togglestyle.ImageTransparentColor = Color.Magenta;
            _togglestyle.Width = 23;
            _togglestyle.Height = 22;
            _togglestyle.Click += togglestyle_Click;
            _items.Add(_togglestyle);
            
            return _items.ToArray();
        }

        /// <summary>
        /// Cycles Line to Candlestick to OHLC and back to Line. After rebuilding, the button shows
        /// the style now in use; other styles leave it unchanged.
        /// </summary>
        private void togglestyle_Click(object sender, EventArgs e)
        {
            switch (_stype)
            {
                case STOCKCHARTXLib.SeriesType.stochcstTypeLine:
                    ChartType(Charting.Graph.ChartingStyle.Candlestick);
                    _togglestyle.Image = Charting.Images.ChartImages.Get("CANDLE");
                    _togglestyle.Text = Strings.Strings.Get("er_candlestickcharts");
                    break;
                case STOCKCHARTXLib.SeriesType.stochcstTypeCandleStick:
                    ChartType(Charting.Graph.ChartingStyle.OHLC);
                    _togglestyle.Image = Charting.Images.ChartImages.Get("OHLC");
                    _togglestyle.Text = Strings.Strings.Get("er_ohlcchart");
                    break;
                case STOCKCHARTXLib.SeriesType.stochcstTypeOHLC:
                    ChartType(Charting.Graph.ChartingStyle.Line);
                    _togglestyle.Image = Charting.Images.ChartImages.Get("LINE");
                    _togglestyle.Text = Strings.Strings.Get("er_linechart");
                    break;
            }
        }

        /// <summary>
        /// Sets the button to match the style chosen before the toolbar was built.
        /// </summary>
        private void ToogleImage()
        {
            switch (_stype)
            {
                case STOCKCHARTXLib.SeriesType.stochcstTypeLine:
                    _togglestyle.Image = Charting.Images.ChartImages.Get("LINE");
                    _togglestyle.Text = Strings.Strings.Get("er_linechart");
                    break;
                case STOCKCHARTXLib.SeriesType.stochcstTypeCandleStick:
                    _togglestyle.Image = Charting.Images.ChartImages.Get("CANDLE");
                    _togglestyle.Text = Strings.Strings.Get("er_candlestickcharts");
                    break;
                case STOCKCHARTXLib.SeriesType.stochcstTypeOHLC:
                    _togglestyle.Image = Charting.Images.ChartImages.Get("OHLC");
                    _togglestyle.Text = Strings.Strings.Get("er_ohlcchart");
                    break;
            }
        }

        /// <summary>
        /// If backfill has been used (the button is disabled), the next SetChartData after the
        /// interval change fetches the full history again.
        /// </summary>
        private void tc_SelectedIndexChanged(object sender, ToolStripItemClickedEventArgs e)
        {
            _dwldAlldata = !BackfillButton.Enabled;
            var item = e.ClickedItem.Text;
            SelectChart(item);
        }

        /// <summary>
        /// Unknown text leaves _plotinter unchanged. The intraday remapping below runs whatever
        /// text arrives, and LoadChart always follows.
        /// </summary>
        private void SelectChart(string selectItem)
        {
            switch (selectItem)
            {
                case "1 Minute":
                    _plotinter = (int)Charting.ChartData.ChartPlotIntervalIntraDay.OneMinute;
                    break;
                case "5 Minutes":
                    _plotinter = (int)Charting.ChartData.ChartPlotIntervalIntraDay.FiveMinutes;
                    break;
                case "10 Minutes":
                    _plotinter = (int)Charting.ChartData.ChartPlotIntervalIntraDay.TenMinutes;
                    break;
                case "15 Minutes":
                    _plotinter = (int)Charting.ChartData.ChartPlotIntervalIntraDay.FifteenMinutes;
                    break;
                case "30 Minutes":
                    _plotinter = (int)Charting.ChartData.ChartPlotIntervalIntraDay.ThirtyMinutes;
                    break;
                case "60 Minutes":
                    _plotinter = (int)Charting.ChartData.ChartPlotIntervalIntraDay.SixtyMinuties;
                    break;
                case "Daily":
                    _plotinter = (int)Charting.ChartData.ChartPlotInterval.Daily;
                    break;
                case "Weekly":
                    _plotinter = (int)Charting.ChartData.ChartPlotInterval.Weekly;
                    break;
                case "Monthly":
                    _plotinter = (int)Charting.ChartData.ChartPlotInterval.Monthly;
                    break;
                case "Quaterly":
                    _plotinter = (int)Charting.ChartData.ChartPlotInterval.Quarterly;
                    break;
            }
            // An intraday interval's minutes become its position in the list, which leaves out Tick.
            if (_period < 0) _plotinter = Array.IndexOf(Enum.GetValues(typeof(Charting.ChartData.ChartPlotIntervalIntraDay)), (Charting.ChartData.ChartPlotIntervalIntraDay)_plotinter) - 1;
            LoadChart();
        }

        /// <summary>
        /// For intraday, SetTextInterval reads _plotinter as a drop-down index before the increment
        /// turns it into a position in the ChartPlotIntervalIntraDay value list. If the chosen
        /// value sits at position k, SelectChart stores k-1 and this restores k.
        /// </summary>
        private void LoadChart()
        {
            SetTextInterval();
            if (_period < 0)
            {
                // intraday
                _plotinter++;
                var i = (Charting.ChartData.ChartPlotIntervalIntraDay)Enum.GetValues(typeof(Charting.ChartData.ChartPlotIntervalIntraDay)).
                    GetValue(_plotinter);
            }
            InitChart();
        }

        /// <summary>
        /// Maps drop-down text to its index 0-6, which GetPeriod turns into a period code. There is
        /// no 6M entry, so "1Y" is index 4 and becomes code 5.
        /// </summary>
        private void tcp_SelectedIndexChanged(object sender, ToolStripItemClickedEventArgs e)
        {
            int p = 0;
            switch (e.ClickedItem.Text)
            {
                case "1D":
                    p = 0;
                    break;
                case "1W":
                    p = 1;
                    break;
                case "1M":
                    p = 2;
                    break;
                case "3M":
                    p = 3;
                    break;
                case "1Y":
                    p = 4;
                    break;
                case "3Y":
                    p = 5;
                    break;
                case "5Y":
                    p = 6;
                    break;
            }
            GetPeriod(p);
        }

        /// <summary>
        /// p must be 0-6. Any other value leaves _period unchanged and fails when the drop-down
        /// item is read. Index 0 selects intraday (-1), and the rest map to codes 0, 2, 3, 5, 7 and
        /// 8.
        /// </summary>
        private void GetPeriod(int p)
        {
            switch (p)
            {
                case 0:
                    _period = -1;
                    break;
                case 1:
                    _period = 0;
                    break;
                case 2:
                    _period = 2;
                    break;
                case 3:
                    _period = 3;
                    break;
                case 4:
                    _period = 5;
                    break;
                case 5:
                    _period = 7;
                    break;
                case 6:
                    _period = 8;
                    break;
            }
            _tcp.Text = _tcp.DropDownItems[p].Text;
            AddCombo();
        }

        /// <summary>
        /// Rebuilds the interval list to suit the mode and selects a default, which reloads the
        /// chart. Intraday defaults to "5 Minutes" and history defaults to "Daily".
        /// </summary>
        private void AddCombo()
        {
            _tc.DropDownItems.Clear();
            if (_period < 0)
            {
                _tc.DropDownItems.Add("1 Minute");
                _tc.DropDownItems.Add("5 Minutes");
                _tc.DropDownItems.Add("10 Minutes");
                _tc.DropDownItems.Add("15 Minutes");
                _tc.DropDownItems.Add("30 Minutes");
                _tc.DropDownItems.Add("60 Minutes");
                SelectChart(_tc.DropDownItems[1].Text);
            }
            else
            {
                _tc.DropDownItems.Add("Daily");
                _tc.DropDownItems.Add("Weekly");
                _tc.DropDownItems.Add("Monthly");
                _tc.DropDownItems.Add("Quaterly");
                SelectChart(_tc.DropDownItems[0].Text);
            }
        }

        /// <summary>
        /// The button label is the first two characters for intraday and the first one for history,
        /// so "5 Minutes" shows "5 ", "60 Minutes" shows "60" and "Daily" shows "D".
        /// </summary>
        private void SetTextInterval()
        {
            _tc.Text = _tc.DropDownItems[_plotinter].Text.Substring(0, (_period < 0) ? 2 : 1);
        }

        /// <summary>
        /// Only a ToolStripButton sender is handled. Every toolbar button is checked or unchecked
        /// by comparing its Name with the sender's.
        /// </summary>
        private void RemoveChecked(object sender)
        {
            if (_items == null || _items.Count <= 0 || sender == null)
                return;
            var mi = sender as ToolStripButton;
            if (mi == null)
                return;
            var name = mi.Name;

            foreach (var tsBtn in _items.Select(t => t as ToolStripButton))
                tsBtn.Checked = name == tsBtn.Name;
        }
    }
}
