/*
 * Hosts an interactive chart inside a Windows Forms user control, with toolbars, menus, a symbol
 * and index picker and price labels arranged around it. The constructor builds the designer UI,
 * wraps the drawing surface in a ChartCtrl, hooks that control's mouse, keyboard and drawing
 * events back into this class, and registers handlers for application-wide named events.
 * AdvChartLoading switches the base symbol to a new token, unless the token is already loaded or
 * comparison mode is active. Double-clicking a selected indicator opens its settings dialog under
 * a normalized name, and a right click with nothing selected rebuilds the context menu. Closing
 * the parent form can save the default template automatically.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using STOCKCHARTXLib;

using Core;

using Symbols;

using Strings;

using AppLogs;
using Charting.Graph.Properties;

namespace Charting.Graph
{
    public partial class Chart : UserControl
    {
        private ObjectType _objectType;
        private int _selPlotInterval;
        private string _objectName;
        /// <summary>
        /// Static, so one value is shared by every Chart in the process rather than held per
        /// instance.
        /// </summary>
        private static bool _isHide;
        /// <summary>
        /// Static and shared across all Chart instances; the constructor sets it to true, so
        /// creating any new chart resets it for every open chart.
        /// </summary>
        private static bool _isleftpnl;
        public bool IsPCls;
        public bool IsRsLevel;
        private bool _isVolPanel;
        private bool _isVerticalGrid;
        private bool _isHorizontalGrid;
        private bool _isDefaultTemplateLoaded;
        /// <summary>
        /// Marked volatile so a read on one thread sees the latest value written on another,
        /// without taking a lock.
        /// </summary>
        private volatile bool _chartLoading;
        private FrmChartDataView _cdv;
        private ChartCtrl _chart;
        private ChartingType _oldtype;
        private ChartingType _newtype;
        /// <summary>
        /// Per-series integer widths, keyed by series name; created in the constructor rather than
        /// at the declaration.
        /// </summary>
        private Dictionary<string, int> _seriesWidth;
        private bool _initialLoad;
        public bool IsAggreagteFromStart;
        private int _tick;
        private List<int> _idxToken;
        private int _mid;
        public string _name;
        public bool IsSector;
        public int Token;
        private int _idxNo;
        private bool _isUserTextAdd;
        public bool IsDragandDrop;
        private ContextMenuStrip _ctxMenuStrip;
        private List<IndItem> _indicatorList;
        public FrmSigMenuItems _frmSigMenuForm;
        private ContextMenuStrip _ctxRightClickMenuStrip;
        private IContainer components;
        private CToolStripPanel tspnlBottom;
        private CToolStripPanel tspnlRight;
        private CToolStripPanel tspnlLeft;
        private MenuStrip menuStrip;
        private ToolStripMenuItem tsmiFile;
        private ToolStripMenuItem tsmiOpen;
        private ToolStripMenuItem tsmiSave;
        private ToolStripMenuItem tsmiDownload;
        private ToolStripMenuItem tsmiSaveAs;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem tsmiPrint;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem tsmiExit;
        private ToolStripMenuItem tsmiChartType;
        private ToolStripMenuItem tsmiBarMain;
        private ToolStripMenuItem tsmiCandleMain;
        private ToolStripMenuItem tsmiLineChartMain;
        private ToolStripMenuItem tsmiHLCMain;
        private ToolStripMenuItem tsmiOHLCChartMain;
        private ToolStripMenuItem tsmiStudiesMain;
        private ToolStripMenuItem tsmiTrendLineMain;
        private ToolStripMenuItem tsmiEllipseMain;
        private ToolStripMenuItem tsmiRectangleMain;
        private ToolStripMenuItem tsmiSpeedLineMain;
        private ToolStripMenuItem tsmiGannFan;
        private ToolStripMenuItem tsmiFibArcs;
        private ToolStripMenuItem tsmiFibRetr;
        private ToolStripMenuItem tsmiFibTimeZones;
        private ToolStripMenuItem tsmiTironeLevelsMain;
        private ToolStripMenuItem tsmiRaffRegr;
        private ToolStripMenuItem tsmiQuadLinesMain;
        private ToolStripMenuItem tsmiErrorChanelMain;
        private ToolStripMenuItem tsmiToolsMain;
        private ToolStripMenuItem tsmiIncSeriesWeightMain;
        private ToolStripMenuItem tsmiDecSeriesWeightMain;
        private ToolStripMenuItem tsmiZoomOutMain;
        private ToolStripMenuItem tsmiZoomInMain;
        private ToolStripMenuItem tsmiSelectiveZoomMain;
        private ToolStripMenuItem tsmidragandzoomyaxis;
        private ToolStripMenuItem tsmiResetZoomMain;
        private ToolStripMenuItem tsmiCrossHairMain;
        private ToolStripMenuItem tsmiAddAnnotionMain;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem blackWhiteToolStripMenuItem;
        private ToolStripMenuItem colorChartToolStripMenuItem;
        private CToolStrip tsDataTools;
        private ToolStripTextBox txtBaseSymbol;
        private ToolStripButton tsbtnBaseSymbol;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripTextBox txtCompareSymbol;
        private ToolStripButton tsbtnCompareSymbol;
        private ToolStripSeparator toolStripSeparator8;
        private CToolStripButton tsbtn1Min;
        private CToolStripButton tsbtn5Min;
        private ToolStripComboBox tscbChartPeriod;
        private ToolStripComboBox tscbPlotInterval;
        private ToolStripSeparator toolStripSeparator9;
        private ContextMenuStrip ctxObjects;
        private ToolStripMenuItem tsmiObjectLineStyle;
        private ToolStripMenuItem tsmiObjectLineStyleSolid;
        private ToolStripMenuItem tsmiObjectLineStyleDot;
        private ToolStripMenuItem tsmiObjectLineStyleDashDot;
        private ToolStripMenuItem tsmiObjectWeight;
        private ToolStripMenuItem tsmiObjectWeightThin;
        private ToolStripMenuItem tsmiObjectWeightMedium;
        private ToolStripMenuItem tsmiObjectWeightThick;
        private ToolStripMenuItem tsmiObjectWeightVeryThick;
        private ToolStripMenuItem tsmiObjectColor;
        private ToolStripMenuItem tsmiObjectFillStyle;
        private ToolStripMenuItem tsmiObjectFillStyleTransparent;
        private ToolStripMenuItem tsmiObjectFillStyleOpaque;
        private ToolStripSeparator toolStripMenuItem7;
        private ToolStripMenuItem tsmiObjectText;
        private ToolStripSeparator toolStripMenuItem8;
        private ToolStripMenuItem tsmiObjectOrder;
        private ToolStripMenuItem tsmiObjectSentToBack;
        private ToolStripMenuItem tsmiObjectBringToFront;
        private ToolStripSeparator toolStripMenuItem9;
        private ToolStripMenuItem tsmiObjectDelete;
        private ToolStripButton tsbtnReloadData;
        private HScrollBar scrollBar;
        private ToolStripMenuItem tsmiView;
        private ToolStripMenuItem tsmiDisplayTitleMain;
        private ToolStripMenuItem tsmiColors;
        private ToolStripMenuItem tsmiForeColor;
        private ToolStripMenuItem tsmiBackColor;
        private ToolStripSeparator toolStripMenuItem14;
        private ToolStripMenuItem tsmiUpTickColor;
        private ToolStripMenuItem tsmiDownTickColor;
        private ToolStripSeparator toolStripMenuItem16;
        private ToolStripMenuItem tsmiBackGradientTopColor;
        private ToolStripMenuItem tsmiBackGradientBottomColor;
        private ToolStripSeparator toolStripMenuItem17;
        private ToolStripMenuItem tsmiPanelSeparatorsColor;
        private ToolStripMenuItem btnToolTipColor;
        private ToolStripMenuItem tsmiVolumeColor;
        private ToolStripMenuItem tsmiTitleBorders;
        private ToolStripMenuItem tsmiPanelSeparators;
        private ToolStripSeparator toolStripMenuItem11;
        private ToolStripMenuItem tsmiDarvaBoxes;
        private ToolStripSeparator toolStripMenuItem18;
        private ToolStripMenuItem tsmiVolumePanel;
        private ToolStripMenuItem tsmiPriceStyle;
        private ToolStripMenuItem tsmiPriceStyleStandard;
        private ToolStripMenuItem tsmiPriceStylePointAndFigure;
        private ToolStripMenuItem tsmiPriceStyleRenko;
        private ToolStripMenuItem tsmiPriceStyleKagi;
        private ToolStripMenuItem tsmiPriceStyleThreeLineBreak;
        private ToolStripMenuItem tsmiPriceStyleEquiVolume;
        private ToolStripMenuItem tsmiPriceStyleEquiVolumeShadow;
        private ToolStripMenuItem tsmiPriceStyleCandleVolume;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem tsmiGrid;
        private ToolStripMenuItem tsmiGridVertical;
        private ToolStripMenuItem tsmiGridHorizontal;
        private ToolStripMenuItem tsmiScale;
        private ToolStripMenuItem tsmiScaleType;
        private ToolStripMenuItem tsmiLinearScale;
        private ToolStripMenuItem tsmiSemilogScale;
        private ToolStripMenuItem tsmiScaleAlign;
        private ToolStripMenuItem tsmiScaleLeftAlign;
        private ToolStripMenuItem tsmiScaleRightAlign;
        private ToolStripMenuItem tsmiScalePrecision;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripMenuItem tsmiGridColor;
        private ToolStripMenuItem tsmiCustomizeColors;
        private ToolStripMenuItem tsmiindicators;
        private CToolStripPanel tspnlTop;
        private CToolStrip tsPriceStyle;
        private ToolStripButton tsbtnPriceStyleStandard;
        private ToolStripButton tsbtnPriceStylePointAndFigure;
        private ToolStripButton tsbtnPriceStyleRenko;
        private ToolStripButton tsbtnPriceStyleKagi;
        private ToolStripButton tsbtnPriceStyleThreeLineBreak;
        private ToolStripButton tsbtnPriceStyleEquiVolume;
        private ToolStripButton tsbtnPriceStyleEquiVolumeShadow;
        private ToolStripButton tsbtnPriceStyleCandleVolume;
        private CToolStrip tsStudy;
        private ToolStripButton tsbtnTrendLine;
        private ToolStripButton tsbtnDrawEllipse;
        private ToolStripButton tsbtnDrawRectangle;
        private ToolStripButton tsbtnSpeedLine;
        private ToolStripButton tsbtnGannFan;
        private ToolStripButton tsbtnFibArcs;
        private ToolStripButton tsbtnFibRetr;
        private ToolStripButton tsbtnFibTimeZones;
        private ToolStripButton tsbtnTironeLevels;
        private ToolStripButton tsbtnRaffRegr;
        private ToolStripButton tsbtnQuadLines;
        private ToolStripButton tsbtnErrorChanel;
        private CToolStrip tsViews;
        private ToolStripButton tsbtnVolPanel;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripButton tsbtnDarvaBoxes;
        private ToolStripButton tsbtnDisplayTitles;
        private ToolStripButton tsbtnTitleBorders;
        private ToolStripButton tsbtnPanelSeparator;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripButton tsbtnVGrid;
        private ToolStripButton tsbtnHGrid;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripButton tsbtnScaleLeftAlign;
        private ToolStripButton tsbtnScaleRightAlign;
        private ToolStripButton tsbtnLinearScale;
        private ToolStripButton tsbtnSemilogScale;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripButton tsbtnCustomizeColors;
        private ToolStripMenuItem tsmiToolbar;
        private ToolStripSeparator toolStripSeparator20;
        private ToolStripButton tsbtnDataView;
        private ToolStripMenuItem dataViewToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator21;
        private ToolStripComboBox tscIndicators;
        private CToolStripButton tsbtnInd;
        private ToolStripMenuItem tsmiSetAsDefaultTemplateToolStripMenuItem;
        private ToolStripMenuItem tsmiRemoveDefaultTemplateToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripSeparator toolStripSeparator22;
        private ToolStripMenuItem saveasFileToolStripMenuItem;
        private ToolStripMenuItem loadFromFileToolStripMenuItem;
        private ToolStripButton tsbBar;
        private ToolStripButton tsbLine;
        private ToolStripButton tsbHLC;
        private ToolStripButton tsbOHLC;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbIncSeriesWeight;
        private ToolStripButton tsbDecSeriesWeight;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsbtnAddText;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton tsbtnLastClose;
        private ToolStripButton tsbtnDelete;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbtnShowRSILevels;
        private ToolStripSeparator toolStripSeparator23;
        private CToolStripDropDownButton tsbtnCompare;
        private ToolStripMenuItem tsmnuCompareIndices;
        private ToolStripMenuItem tsmnuCompareSymbol;
        private ToolStripMenuItem tsmnuShowInfoWindow;
        private ToolStripSeparator toolStripSeparator24;
        private ToolStripButton tsbtnGet;
        private TreeView tvIndices;
        private ListBox clbSymbols;
        private SplitContainer splitContainer1;
        private ToolStripSeparator toolStripSeparator25;
        private ToolStripButton tsbtnHideShow;
        private ToolStripButton tsbtnShowPreClose;
        private Timer timer1;
        private PictureBox picLoad;
        private ToolStripButton tsbCandle;
        private ToolStripSeparator toolStripSeparator26;
        private ToolStripButton tsbZoomOut;
        private ToolStripButton tsbZoomIn;
        private ToolStripButton tsbtnSelectiveZoom;
        private ToolStripButton tsbtndragandzoomyaxis;
        private ToolStripButton tsbtnResetZoom;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tsbtnInfo;
        private CToolStripButton tsbtn10Min;
        private CToolStripButton tsbtn15Min;
        private CToolStripButton tsbtn30Min;
        private CToolStripButton tsbtn60Min;
        private ToolStripSeparator toolStripSeparator27;
        private CToolStripButton tsbtnDayChart;
        private CToolStripButton tsbtnWeekChart;
        private CToolStripButton tsbtnMonthChart;
        private ToolStripButton tsbtnHL;
        private ToolStripButton tsbtnVL;
        private ToolStripButton tsbtnDwldHis;
        private ToolStripButton tsbtnClearAll;
        private ToolStripButton tsbtnApplyCA;
        private ToolStripMenuItem tsmiPriceStyleHeikenAshi;
        private ToolStripTextBox txtEditInterval;
        private CToolStripButton tsbtnHideLeftBar;
        private ToolStripMenuItem tsmiObjectExtTrendLine;
        private ToolStripMenuItem tsmiObjectExtFwd;
        private ToolStripMenuItem tsmiObjectExtBackwd;
        private ToolStripButton tsbtnAlerts;
        private ToolStripButton tsbtnSignals;
        private CTableLayoutPanel tblSymbol;
        private ToolStripSeparator toolStripSeparator28;
        private ToolStripButton tsbtnSnapQuote;
        private CPanel pnlHost;
        private ToolStripButton tsbtnSaveImg;
        private ToolStripButton tsbtnCrossHair;
        private ToolStripButton tsbrenko;
        private ToolStripButton tsbpp;
        private ToolStripSeparator toolStripSeparator29;
        private ToolStripButton tsbStandard;
        private ToolStripButton tsbtnBuyOrder;
        private ToolStripButton tsbtnSellOrder;
        private CPanel FPnlValues;
        private CLabel lblOpen;
        private CLabel lblHigh;
        private TableLayoutPanel tableLayoutPanel1;
        private CLabel lblLow;
        private CLabel lblClose;
        private ToolStripMenuItem tsmiHLinePosition;
        private ToolStripButton tsbtnFiboExpansion;
        private ToolStripButton tsbtnRightClickMenu;
        private CLabel lblVolume;
        private CFlowLayoutPanel fpnlRightSideValues;
        private CLabel lblRemainSecs;
        private CLabel lblPriceStyle;
        private CLabel lblTemplate;
        private CFlowLayoutPanel fPanelohlcValues;
        private PictureBox picHourglassIcon;
        /// <summary>
        /// Computed once per instance from LoginManager.AllUsersPath; it ends with a backslash so a
        /// file name can be appended directly.
        /// </summary>
        private readonly string _path = LoginManager.AllUsersPath + "\\Data\\Charts\\";
        private ChartingStyle _selStyle = ChartingStyle.Candle;
        private int _cstyle = 501;
        private readonly ChartCMenu _chartCMenu = new ChartCMenu();
        private List<FibonacciRetacementData> _fibonaccilines = new List<FibonacciRetacementData>();
        private List<FibonacciRetacementData> _fibonacciexpansionlines = new List<FibonacciRetacementData>();
        /// <summary>
        /// Readonly fixes only the reference; entries can still be added and removed.
        /// </summary>
        private readonly Dictionary<string, int> _allSymList = new Dictionary<string, int>();
        private bool _isShowCrosshair = true;
        private string _selInterval = "5";
        public Dictionary<int, string> SegmentOpenTime = new Dictionary<int, string>();
        private string _ind = "";
        private readonly Dictionary<string, int> _tokVal = new Dictionary<string, int>();
        private string _scripType = "1";
        /// <summary>
        /// Parallel arrays read by the same index. The two intraday arrays have seven entries each;
        /// the history arrays have six.
        /// </summary>
        private readonly int[] _periodIntra = { 0, 5, 5, 10, 10, 20, 20 };
        private readonly int[] _intervalIntra = { 60, 300, 600, 900, 1800, 3600, 3600 };
        private readonly int[] _periodHistory = { 3, 6, 12, 24, 60, 0 };
        private readonly int[] _intervalHistory = { 1, 1, 1, 7, 30, 30 };
        /// <summary>
        /// Each entry is an index into _intervalHistoryCtrl, and the pairs agree. For example,
        /// position 3 gives _intervalHistory[3] = 7 and _selintervalHistoryIndex[3] = 1, and
        /// _intervalHistoryCtrl[1] is also 7. Position 4 gives 30, index 2, and
        /// _intervalHistoryCtrl[2] = 30.
        /// </summary>
        private readonly int[] _selintervalHistoryIndex = { 0, 0, 0, 1, 2, 2 };
        private readonly int[] _intervalHistoryCtrl = { 1, 7, 30 };
        private int _intraperiods = 2;
        /// <summary>
        /// Starts at 300, the same value as _intervalIntra[1], the entry at the position where
        /// _periodIntra also holds 5.
        /// </summary>
        private int _timefact = 300;
        private string _defaultTemplate = "";
        /// <summary>
        /// Readonly, so every lock taken on it uses the same object instance for the lifetime of
        /// the chart.
        /// </summary>
        private readonly object Locker = new object();

        public Chart()
        {
            // Must run first, because every later line reads designer-created fields such as
            // picLoad, tsbtnSignals and pnlHost, which are null until this call.
            InitializeComponent();

            // The wrapper receives this control as its owner. It has to exist before the
            // subscriptions below, since they attach to its Control property.
            _chart = new ChartCtrl(this);

            picLoad.Image = Resources.Loader_128;
            _seriesWidth = new Dictionary<string, int>();
            // Hooked to the window handle's destruction rather than to Dispose, so the handler
            // runs when the native window goes away.
            HandleDestroyed += Chart_HandleDestroyed;

            // Clicks, series selection, keys and finished user drawings on the inner chart are
            // routed to handlers in this class. Most of the state they set, such as _objectName
            // and _objectType, is read later by the click handlers.
            _chart.Control.ItemLeftClick +=Control_ItemLeftClick;
            _chart.Control.ItemRightClick += Control_ItemRightClick;
            _chart.Control.SelectSeries += Control_SelectSeries;
            _chart.Control.PreviewKeyDown +=Control_PreviewKeyDown;
            _chart.Control.UserDrawingComplete +=Control_UserDrawingComplete;
            _chart.Control.ClickEvent += Control_ClickEvent;
            _chart.Control.DoubleClickEvent +=Control_DoubleClickEvent;
            // Attached to the user control itself, not to the inner chart control.
            MouseWheel += Chart_MouseWheel;
            // WinForms raises DragEnter and DragDrop only while AllowDrop is true, so this has to
            // be set for the two subscriptions below to have any effect.
            AllowDrop = true;
            DragEnter += Chart_DragEnter;
            DragDrop += Chart_DragDrop;
            // The Click event is routed to a handler named for focus, so it runs on each click in
            // the box, not when focus arrives by keyboard.
            txtBaseSymbol.Click += txtBaseSymbol_GotFocus;
            tscIndicators.KeyDown += tscIndicators_KeyDown;
            // Docking is set before the control is added to pnlHost, so it fills the host panel
            // from its first layout.
            _chart.Control.Dock = DockStyle.Fill;
            FillIndices();
            pnlHost.Controls.Add(_chart.Control);
            _oldtype = ChartingType.Intra;
            tsbtnSignals.Visible = FeatureMaster.AcceptedSilent("BUYSELLSIGNALS");
            // A chained assignment: both flags become true, then that true value is used to show
            // the left tool panel. Because _isleftpnl is static, this also changes the value seen
            // by other Chart instances.
            tspnlLeft.Visible = _isleftpnl = _isVolPanel = true;
            // Both the view toolbar and the main menu strip start hidden, so their commands are
            // reached through the other toolbars and the context menus.
            tsViews.Visible = menuStrip.Visible = false;
            // Marks the chart as not yet having completed its first load.
            _initialLoad = true;
            _chart.IsShowDateSeparator = true;
            tsbtnCrossHair.Checked = true;

            // A single ToolStripOverride instance is created and assigned to all four tool strips,
            // so they share one renderer.
            tsDataTools.Renderer = tsStudy.Renderer = tsPriceStyle.Renderer = tsViews.Renderer = new ToolStripOverride();
            // Registers handlers by event name with the application's EventManager; "ResetCharts"
            // is routed to MarketOpen.
            EventManager.Add("TickQuery", OnTickQuery);
            EventManager.Add("ThemeChanged", ThemeChanged);
            EventManager.Add("ResetCharts", MarketOpen);
            // The wrapper keeps references to these labels so it can write open, high, low, close
            // and volume values into them itself.
            _chart.LabelOpen = lblOpen;
            _chart.LabelHigh = lblHigh;
            _chart.LabelLow = lblLow;
            _chart.LabelClose = lblClose;
            _chart.LabelVolume = lblVolume;
          }

        private void ParentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs the template save only when the flag is set; the closing is never cancelled
            // here.
            if (IsAutoDefaultTemplateSave)
                AutoDefaultTemplateSave();
        }

        /// <summary>
        /// Internal auto-property that defaults to false, so automatic template saving stays off
        /// until another class in the assembly sets it.
        /// </summary>
        internal bool IsAutoDefaultTemplateSave { get; set; }


        public void AdvChartLoading(int token)
        {
            // Requesting the token already shown returns at once, with no reload and no change to
            // _isDefaultTemplateLoaded. For example, with Token = 100, a call with 100 does
            // nothing.
            if (Token == token)
                return;
            // Cleared before the compare-mode check, so a request that is refused below still
            // leaves the flag false.
            _isDefaultTemplateLoaded = false;
            // With more than one compared series, the base symbol is kept and only a warning box
            // is shown. For example, CompareCount 2 blocks the change, while 1 lets it through.
            if (_chart.CompareCount > 1)
            {
                ConfirmBox.Show("Cannot change the base symbol while in compare mode...",
                                ConfirmBox.Buttons.OKOnly, ConfirmBox.Icons.Warning);
                return;
            }
            // Reloads the chart for the new token as an intraday chart, passing the ticker and
            // name looked up from the symbol master for that same token.
            DoInitIntra(token, Symbols.Symbols.Ticker(token), Symbols.Symbols.Name(token));
        }

        private void Control_DoubleClickEvent(object sender, EventArgs e)
        {
            // Acts only when the wrapper reports an indicator selected and the last selected
            // object is an indicator. _objectName must be non-null here, because StartsWith on
            // null throws.
            if (_chart.IsSelIndicator && _objectType == ObjectType.objIndicator)
            {
                // Defaults to the full selected name; the prefix checks below replace it only for
                // the listed indicator families.
                var objName = _objectName;

                // Names with extra text after a known base name are reduced to that base name
                // before the dialog is opened. For example, "MACD 12" becomes "MACD". The checks
                // run in order and the first matching prefix wins; names with no match pass
                // through unchanged.
                if (_objectName.StartsWith("Ichimoku"))
                    objName = "Ichimoku";
                else if (_objectName.StartsWith("Directional Movement System"))
                    objName = "Directional Movement System";
                else if (_objectName.StartsWith("Fractal Chaos Bands"))
                    objName = "Fractal Chaos Bands";
                else if (_objectName.StartsWith("High/Low Bands"))
                    objName = "High/Low Bands";
                else if (_objectName.StartsWith("MACD"))
                    objName = "MACD";

                // Skipped while a dialog is already open, so repeated double-clicks do not stack a
                // second indicator dialog.
                if (!_chart.IsDialogShown)
                    _chart.Control.ShowIndicatorDialog(objName);
            }
            else if (_chart.IsSelIndicator && _objectType == ObjectType.objFibRetr)
            {
                // Only the object names "7" and "15" open the Fibonacci settings; any other
                // selected object of this type is ignored.
                if (_objectName == "7" || _objectName == "15")
                    FibonacciRetSettings();
            }
        }
        private void Control_ClickEvent(object sender, EventArgs e)
        {
            // Every click on the chart ends text-adding mode, whichever mouse button was used.
            _isUserTextAdd = false;
            // MouseButtons is the static Control property that reads the buttons held at this
            // moment. A right click with no indicator selected rebuilds the general context menu,
            // while a right click on a selected indicator is left to the other handlers.
            if (MouseButtons == MouseButtons.Right && !_chart.IsSelIndicator)
                SetContextMenu(false);
        }
    }
}
