/*
 * Wraps a StockChartX ActiveX chart control for one chart window. It loads a base symbol and any
 * compare symbols, changes interval, period, style and mode, and draws user lines, previous-day
 * and level lines, indicators and trading-signal marks. It also feeds hover values to the OHLCV
 * labels and an info panel. Symbols are kept in _symCmp keyed by display name, and the flag passed
 * to each new ChartSymbol is true only while the dictionary is empty. The load, period and
 * interval loops handle bases before the other symbols. Loads run on a background task and finish
 * on the UI thread through BeginInvoke, bracketed by UnsubscribeEvent/SubscribeEvent and the
 * owning Chart's loading animation and toolbar state. Chart layouts and drawn objects survive a
 * reload by being written to two temp files before series are cleared and read back afterwards.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Reflection;
using System.Threading;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using AxSTOCKCHARTXLib;
using Charting.ChartData;
using Core;
using ExData;
using STOCKCHARTXLib;
using Symbols;
using TQData;
using System.Runtime.ExceptionServices;

namespace Charting.Graph
{
    /// <summary>
    /// Holds one chart control and all of its state. Construct it with the Chart-taking constructor
    /// before calling any loading, template or period method, because those methods dereference
    /// _graph.
    /// </summary>
    public class ChartCtrl
    {
        #region Fields

        /// <summary>
        /// True between an indicator dialog opened after an apply click and its hide or cancel;
        /// DoSignal skips its work while this is set.
        /// </summary>
        public bool IsDialogShown { get; set; }

        /// <summary>
        /// The chart control itself, created in the constructor and exposed through Control; every
        /// chart call in this class goes through it.
        /// </summary>
        private readonly AxStockChartX _cchart;
        public bool IsHistory;
        ChartingType _chartType;
        /// <summary>
        /// Value compared against chart readings to skip indicator records that hold no value; the
        /// comparison is an exact match.
        /// </summary>
        private const double DtNullValue = -987654321;
        /// <summary>
        /// Base and compare symbols keyed by ChartSymbol.DisplayName. TryAdd ignores a second
        /// symbol with the same display name, and both removal methods must use that same key.
        /// </summary>
        readonly ConcurrentDictionary<string, ChartSymbol> _symCmp = new ConcurrentDictionary<string, ChartSymbol>();
        readonly List<string> _signalList = new List<string>();
        public readonly Dictionary<string, ISignal> SignalDict;
        /// <summary>
        /// Names of non-price series reported by series enumeration. The mouse-move handler reads
        /// each one to build the info panel text, and DeleteSeries removes names from it.
        /// </summary>
        readonly List<string> _indSeries = new List<string>();
        List<IndItem> _indicators;
        InfoPanel _infoPanel;
        /// <summary>
        /// Panel holding the base symbol's price series, set when the first symbol is added through
        /// SetSymbolCompare. Overlay indicators, level lines and previous-day lines are drawn on
        /// it, and it stays -1 until that first add.
        /// </summary>
        int _mainPanel = -1;
        /// <summary>
        /// Holds the general chart template between SaveTemplate and LoadTemplate;
        /// Path.GetTempFileName creates an empty file here at construction.
        /// </summary>
        readonly string _tempFileName = Path.GetTempFileName();
        /// <summary>
        /// Holds drawn objects, written by SaveStudies and read back by LoadStudies.
        /// </summary>
        readonly string _tempStudyFileName = Path.GetTempFileName();
        /// <summary>
        /// Labels owned by the hosting form. The mouse-move handler writes O, H, L, C and V text
        /// into them, so they must be assigned before the mouse moves over the chart.
        /// </summary>
        public Label LabelOpen;
        public Label LabelHigh;
        public Label LabelLow;
        public Label LabelClose;
        public Label LabelVolume;
        private ArrayList _priceStyle;
        /// <summary>
        /// Minutes past the hour at which intraday aggregation starts. It is computed once, when
        /// the first symbol is added, and passed to every SetTimeFactor call.
        /// </summary>
        private int _intraAggregateMin;
        /// <summary>
        /// Passed to each ChartSymbol and to the background load tasks; Dispose cancels it through
        /// _cancellationTokenSource.
        /// </summary>
        private readonly CancellationToken _cancellationToken;
        private readonly CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Names of lines whose color the mouse-move handler resets; each mouse move pops at most
        /// one name.
        /// </summary>
        private readonly Stack<string> _lines = new Stack<string>();
        /// <summary>
        /// Names of user-drawn horizontal and vertical lines, each recorded once.
        /// </summary>
        public readonly List<string> HorizontalVerticalLines = new List<string>();

        /// <summary>
        /// When set, new buy or sell signals found after the first pass also place orders through
        /// TradeFactory.
        /// </summary>
        public bool IsSignalOrderWinTrigger = false;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the chart control and wires its events; the handlers update the hover, dialog
        /// and drawing fields that the public methods read. TimeFactor is set to the same 300 as
        /// its field initializer.
        /// </summary>
        public ChartCtrl()
        {
            _cancellationTokenSource = new CancellationTokenSource();
            _cancellationToken = _cancellationTokenSource.Token;
            _cchart = new AxStockChartX();
            _cchart.HandleCreated += cchart_HandleCreated;
            _cchart.DeleteSeries += cchart_DeleteSeries;
            _cchart.MouseMoveEvent += cchart_MouseMoveEvent;
            _cchart.EnumIndicator += cchart_EnumIndicator;
            _cchart.EnumPriceStyle += cchart_EnumPriceStyle;
            _cchart.EnumSeriesEvent += cchart_EnumSeriesEvent;
            _cchart.PaintEvent += cchart_PaintEvent;
            _cchart.ShowDialog += cchart_ShowDialog;
            _cchart.DialogCancel += cchart_DialogCancel;
            _cchart.HideDialog += cchart_HideDialog;
            _cchart.UserDrawingComplete += cchart_UserDrawingComplete;
            _cchart.ClickEvent += cchart_ClickEvent;
            _cchart.ItemMouseMove += cchart_ItemMouseMove;
            SignalDict = new Dictionary<string, ISignal>();
            TimeFactor = 300;
        }

        private void cchart_ItemMouseMove(object sender, _DStockChartXEvents_ItemMouseMoveEvent e)
        {
        }

        /// <summary>
        /// The click handler names horizontal lines with an hl prefix. Those lines are removed with
        /// the horizontal-line type even when the caller passes the trend-line type; every other
        /// object is removed with the type given.
        /// </summary>
        internal void DeleteObject(string objectName, STOCKCHARTXLib.ObjectType objectType)
        {
            if (objectType == STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine && objectName.StartsWith("hl"))
            {
                _cchart.RemoveObject(STOCKCHARTXLib.ObjectType.ObjectTypeHorizontalLine, objectName);
            }
            else
            {
                _cchart.RemoveObject(objectType, objectName);
            }
        }

        /// <summary>
        /// Completes one armed draw. DrawHorizontalLine or DrawVerticalLine set the draw pointer,
        /// and this click draws a single line at the position last seen by the mouse-move handler.
        /// The pointer is then reset, so the next click does nothing here.
        /// </summary>
        private void cchart_ClickEvent(object sender, EventArgs e)
        {
            //if user is not using a custom drawing tool, exit the method
            if (_cchart.MousePointer != MousePointer.PointerDraw) return;

            //if drawing mode devolve to default
            _cchart.MousePointer = MousePointer.PointerDefault;
            //if last object drawn is horizontal line
            if (_isHLine)
            {
                // The y value comes from the pixel row of the last mouse move, and the name
                // carries it to five decimals. For example, a y of 1234.5 gives hl1234.50000, so
                // two clicks at the same price share a name.
                double yValue = _cchart.GetYValueByPixel(_currentY);
                string objName = "hl" + yValue.ToString("f5");
                try
                {
                    _cchart.DrawHorizontalLine(_cchart.CurrentPanel, yValue, objName, "");
                    // The color is set through the trend-line object type, using the same name
                    // given to DrawHorizontalLine.
                    _cchart.set_ObjectColor(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, objName, (uint)ColorTranslator.ToOle(Customize.CustomizeInfoInstance.PriceColor));
                    if (!HorizontalVerticalLines.Contains(objName))
                    {
                        HorizontalVerticalLines.Add(objName);
                    }
                }
                catch (Exception ex)
                {
                }
            }
            //else draw a vertical line
            else
            {
                // A vertical line is a trend line from the highest close plus 50 down to a y of 5
                // at the hovered record, named vl plus the record number; for example, record 120
                // gives vl120.
                string objName = "vl" + _currentRecord;
                double maxClose = _cchart.GetMaxValue(_cchart.Symbol + ".close");
                _cchart.DrawTrendLine(_cchart.CurrentPanel, maxClose + 50, _currentRecord, 5, _currentRecord, objName);
                _cchart.set_ObjectWeight(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, objName, 1);
                _cchart.set_ObjectColor(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, objName, (uint)ColorTranslator.ToOle(Customize.CustomizeInfoInstance.PriceColor));
                if (!HorizontalVerticalLines.Contains(objName))
                {
                    HorizontalVerticalLines.Add(objName);
                }
            }
            // Redraws so the new line appears at once.
            UpdateChart();
        }

        /// <summary>
        /// Arms the next chart click to draw a horizontal line; cchart_ClickEvent draws it.
        /// </summary>
        public void DrawHorizontalLine()
        {
            _cchart.MousePointer = MousePointer.PointerDraw;
            _isHLine = true;
        }

        /// <summary>
        /// Arms the next chart click to draw a vertical line at the record under the pointer.
        /// </summary>
        public void DrawVerticalLine()
        {
            _cchart.MousePointer = MousePointer.PointerDraw;
            _isHLine = false;
        }

        /// <summary>
        /// Shows day separators only in intraday mode with the option on; chart errors are
        /// swallowed.
        /// </summary>
        public void ShowDateSeparator()
        {
            try
            {
                if (!IsHistory && IsShowDateSeparator)
                    _cchart.ShowDateSeparator((int)DWM.DateDay, 0, (uint)ColorTranslator.ToOle(Color.DimGray));
            }
            catch (Exception ex)
            {
            }
        }

        public void HideDateSeparator()
        {
            try
            {
                _cchart.HideDateSeparator();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Exposes the underlying control for hosting in a form and for direct calls such as
        /// RemoveObject.
        /// </summary>
        public AxStockChartX Control
        {
            get
            {
                return _cchart;
            }
        }

        internal bool ShowVolumePanel { get; set; }

        /// <summary>
        /// Aggregated data of the first symbol in enumeration order, or null when no symbol is
        /// loaded; a new array is built on each read.
        /// </summary>
        public SymbolData[] ChartData
        {
            get { return _symCmp.Count <= 0 ? null : _symCmp.First().Value.AggregatedDate().ToArray(); }
        }

        /// <summary>
        /// Panel that holds the base volume series, found by the series name: the symbol plus
        /// .volume.
        /// </summary>
        public int VolumePanelId
        {
            get
            {
                return _cchart.GetPanelBySeriesName(_cchart.Symbol + ".volume");
            }
        }

        public ChartingType ChartType
        {
            set { _chartType = value; }
            get { return _chartType; }

        }

        /// <summary>
        /// Number of loaded symbols, base included; returns 0 if reading the count throws.
        /// </summary>
        public int CompareCount
        {
            get
            {
                try
                {
                    return _symCmp == null ? 0 : _symCmp.Count;
                }
                catch
                {
                    return 0;
                }
            }
        }


        /// <summary>
        /// Returns a snapshot list, so changes to it do not affect _symCmp.
        /// </summary>
        public List<ChartSymbol> CompareSymbolList { get { return _symCmp.Values.ToList(); } }

        /// <summary>
        /// Set by the host while a drawing tool is active and cleared when the chart reports the
        /// drawing complete; DoSignal skips its work while it is set.
        /// </summary>
        public bool IsUserDrawing { get; set; }

        public bool IsSelIndicator { get; set; }

        /// <summary>
        /// Set before an indicator dialog opens, so that cchart_ShowDialog marks the dialog as
        /// shown.
        /// </summary>
        public bool IsIndApplyClick { get; set; }

        public bool IsShowDateSeparator { get; set; }

        public bool DataLoading { set; get; }

        #endregion

        #region GLOBAL VARIABLE

        private bool _isHLine;
        /// <summary>
        /// Record and pixel row under the pointer at the last mouse move; the click handler and
        /// GetCurrentRecordClose read them.
        /// </summary>
        private int _currentRecord;
        private int _currentY;
        /// <summary>
        /// Most recently created signal; the same instance is also stored in SignalDict.
        /// </summary>
        private ISignal _sig;
        private readonly Chart _graph;
        /// <summary>
        /// Return value of SaveGeneralTemplate. LoadTemplate loads only when it is nonzero, so no
        /// template is read back before a save has succeeded.
        /// </summary>
        private int _indexSave;

        /// <summary>
        /// Price style for newly added symbols; ChangeStyle and SetSymbolCompare update it.
        /// </summary>
        private ChartingStyle _chartingStyle = ChartingStyle.Candle;

        /// <summary>
        /// HistoryPeriod is in months and IntraHistoryDays in days, both passed to each symbol on
        /// load. SetInterval stores the interval in TimeFactor for intraday charts and in
        /// TimeFactorEod otherwise.
        /// </summary>
        public int HistoryPeriod;
        public int IntraHistoryDays = 5;
        public int TimeFactor = 300;
        public int TimeFactorEod = 1;

        #endregion

        #region Chart Control Methods

        /// <summary>
        /// Sets the license once the control handle exists. The key is read from string resources,
        /// and a built-in literal is used when the resource is missing or empty; series length
        /// errors are set to be ignored at the same time.
        /// </summary>
        private void cchart_HandleCreated(object sender, EventArgs e)
        {
            string key = Core.Res.Strings.Get("CHARTLICENSE");
            _cchart.License = string.IsNullOrEmpty(key) ? "YOUR-CHART-LICENSE-KEY" : key;
            _cchart.IgnoreSeriesLengthErrors = true;
        }

        /// <summary>
        /// Clears IsUserDrawing so DoSignal resumes drawing signals.
        /// </summary>
        private void cchart_UserDrawingComplete(object sender, _DStockChartXEvents_UserDrawingCompleteEvent e)
        {
            IsUserDrawing = false;
        }

        #endregion

        #region INFO WINDOW
        // ReSharper disable once RedundantNameQualifier
        public void ShowInfoWindow(System.Windows.Forms.Form parentForm, string name)
        {
            // Creates the panel once and reuses it; when its handle is destroyed the field is
            // cleared, so the next call builds a new one. The owner of the parent form gets a
            // resize handler that hides the panel on minimize and shows it again on restore.
            if (_infoPanel == null)
            {
                _infoPanel = new InfoPanel(name) { Owner = parentForm };
                _infoPanel.HandleDestroyed += infoPanel_HandleDestroyed;
                if (parentForm.Owner != null)
                {
                    parentForm.Owner.Resize += Owner_Resize;
                }
            }
            // Enumerating series before showing refreshes _indSeries, so the panel lists the
            // current indicators.
            if (!_infoPanel.Visible)
            {
                _cchart.EnumSeries();
                _infoPanel.Show();
            }
        }
        /// <summary>
        /// Hides without destroying, so ShowInfoWindow can show the same panel again.
        /// </summary>
        public void Hideinfowindow()
        {
            if (_infoPanel != null)
                _infoPanel.Hide();
        }
        private void infoPanel_HandleDestroyed(object sender, EventArgs e)
        {
            _infoPanel = null;
        }


        /// <summary>
        /// The panel follows the owner form: hidden while it is minimized and shown on any other
        /// resize, even if Hideinfowindow hid it earlier.
        /// </summary>
        private void Owner_Resize(object sender, EventArgs e)
        {
            var chartParentForm = sender as Form;
            if (chartParentForm == null) return;
            if (chartParentForm.WindowState == FormWindowState.Minimized && _infoPanel != null)
            {
                _infoPanel.Hide();
                return;
            }
            if (chartParentForm.WindowState != FormWindowState.Minimized && _infoPanel != null)
            {
                _infoPanel.Show();
            }
        }
        /// <summary>
        /// Check Updated Indicators and watch it in Info Window
        /// </summary>
        private void cchart_EnumSeriesEvent(object sender, _DStockChartXEvents_EnumSeriesEvent e)
        {
            // Price series are named symbol.field, for example ABC.close, so names with a dot are
            // skipped and only indicator names are recorded, each once.
            if (e.name.Contains(".")) return;
            string indname = e.name;
            if (!_indSeries.Contains(indname))
                _indSeries.Add(indname);
            // Series on panel index 0 or below get no zero line; the rest go to DrawSignal, which
            // redraws the zero line for the listed oscillators.
            int panel = _cchart.GetPanelBySeriesName(indname);
            if (panel <= 0) return;
            DrawSignal(indname, panel);
        }

        /// <summary>
        /// Returns the price at the pixel row of the last mouse move, not the close of a record.
        /// </summary>
        public double GetCurrentRecordClose()
        {
            return _cchart.GetYValueByPixel(_currentY);
        }

        /// <summary>
        /// Runs on every mouse move. It records the hovered record and row and fills the OHLCV
        /// labels. When the info panel is visible, it also fills the panel with those values and
        /// each indicator's value at that record.
        /// </summary>
        private void cchart_MouseMoveEvent(object sender, _DStockChartXEvents_MouseMoveEvent e)
        {
            #region move vertical line
            _currentRecord = e.record;
            int r = _currentRecord;
            _currentY = e.y;
            if (_lines.Count > 0)
                _cchart.set_ObjectColor(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, _lines.Pop(), (uint)ColorTranslator.ToOle(Core.Table.TableDefaults.ItemsColor));
            #endregion

            // When the control's Tag is set and not empty, it is appended to the symbol to form
            // the series prefix, and the readings come from series named that way.
            string sym = _cchart.Symbol;
            if (this.Control.Tag != null && this.Control.Tag.ToString() != "")
                sym += this.Control.Tag.ToString();
            double open = _cchart.GetValue(sym + ".open", r);
            double high = _cchart.GetValue(sym + ".high", r);
            double low = _cchart.GetValue(sym + ".low", r);
            double close = _cchart.GetValue(sym + ".close", r);
            double vol = _cchart.GetValue(sym + ".volume", r);
            // Zero and negative readings are shown as 0; for example, a reading of -5 prints as
            // O:0.
            open = open <= 0 ? 0 : open;
            high = high <= 0 ? 0 : high;
            low = low <= 0 ? 0 : low;
            close = close <= 0 ? 0 : close;
            vol = vol <= 0 ? 0 : vol;
            // The date comes from the close series' Julian date at the hovered record.
            double jdate = _cchart.GetJDate(sym + ".close", r);
            string date = _cchart.FromJulianDate(jdate);
            LabelOpen.Text = @"O:" + open;
            LabelHigh.Text = @"H:" + high;
            LabelLow.Text = @"L:" + low;
            LabelClose.Text = @"C:" + close;
            LabelVolume.Text = @"V:" + vol;
            if (_infoPanel == null || !_infoPanel.Visible)
                return;
            if (Math.Abs(close - DtNullValue) <= 0)
                return;
            _infoPanel.SetInfoText(
                IsHistory,
                date,
                open,
                high,
                low,
                close,
                vol,
                sym);
            // Builds one line per indicator, for example RSI: 54.32, skipping values equal to
            // DtNullValue; N2 formats to two decimals with group separators.
            string info = "";
            _indSeries.ForEach(n =>
            {
                double indValue = _cchart.GetValue(n, r);
                if (Math.Abs(indValue - DtNullValue) <= 0) return;
                info += n + @": " + indValue.ToString(@"N2") + "\r\n";
            });
            if (_infoPanel == null || !_infoPanel.Visible)
                return;
            _infoPanel.SetOtherInfo(info.Trim());
        }

        /// <summary>
        /// Keeps _indSeries in step with the chart and drops the indicator selection so DoSignal
        /// can run.
        /// </summary>
        private void cchart_DeleteSeries(object sender, _DStockChartXEvents_DeleteSeriesEvent e)
        {
            _indSeries.Remove(e.name);
            IsSelIndicator = false;
        }


        /// <summary>
        /// After an indicator dialog closes, series are enumerated again, so new or renamed
        /// indicators are recorded and their zero lines redrawn.
        /// </summary>
        private void cchart_HideDialog(object sender, EventArgs e)
        {
            IsDialogShown = false;
            _cchart.EnumSeries();
        }

        private void cchart_DialogCancel(object sender, EventArgs e)
        {
            IsDialogShown = false;
        }


        /// <summary>
        /// A dialog counts as shown only when an apply click opened it. The flag is consumed here,
        /// so a later dialog opened another way is not marked.
        /// </summary>
        private void cchart_ShowDialog(object sender, EventArgs e)
        {
            if (!IsIndApplyClick)
                return;
            IsDialogShown = true;
            IsIndApplyClick = false;
        }
        #endregion

        #region COMPARE


        private delegate void DelegateAddEditFunction(string sName, double jDate, double dValue);


        /// <summary>
        /// Builds a modal prompt with OK and Cancel. The value argument is always overwritten with
        /// the text box contents, even on Cancel, so callers must check the result.
        /// </summary>
        public DialogResult InputBox(string title, string promptText, ref string value)
        {
            var form = new Form();
            var label = new Label();
            var textBox = new TextBox();
            var buttonOk = new Button();
            var buttonCancel = new Button();
            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;
            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";
            #region locate controls
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;
            label.SetBounds(15, 20, 70, 13);
            textBox.SetBounds(80, 18, 190, 20);
            buttonOk.SetBounds(128, 52, 75, 23);
            buttonCancel.SetBounds(209, 52, 75, 23);
            #endregion
            label.AutoSize = true;
            // Anchoring right lets the text box stretch with the form while keeping its left
            // anchor.
            textBox.Anchor |= AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            form.ClientSize = new Size(296, 90);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // The width becomes the larger of 180 and the label's right edge plus 10, replacing
            // the 296 set above; for example, a label ending at 215 gives 225.
            form.ClientSize = new Size(Math.Max(180, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;
            DialogResult dialogResult = form.ShowDialog();
            value = textBox.Text;
            return dialogResult;
        }


        /// <summary>
        /// Finds the symbol by token, removes its token from Trades, disposes it and removes it by
        /// display name, which is the dictionary key; nothing happens when no symbol has that
        /// token.
        /// </summary>
        public void RemoveSymbolCompare(int tk)
        {
            var symCmp = _symCmp.
             FirstOrDefault(s => s.Value.Token == tk).Value;
            if (symCmp == null) return;

            UnRegisterTQ(symCmp);
            symCmp.Dispose();
            _symCmp.TryRemove(symCmp.DisplayName, out symCmp);
            symCmp = null;
        }

        /// <summary>
        /// Removes by display name; the symbol is unregistered and disposed only if it was in the
        /// dictionary.
        /// </summary>
        public void RemoveSymbolCompare(string tkr)
        {
            ChartSymbol symCmp;
            if (!_symCmp.TryRemove(tkr, out symCmp)) return;
            UnRegisterTQ(symCmp);
            symCmp.Dispose();
            symCmp = null;
        }


        /// <summary>
        /// Sector symbols are known to Trades by name and others by token; this method, LoadTQData
        /// and RegisterTQ make the same choice.
        /// </summary>
        private void UnRegisterTQ(ChartSymbol chartSymbol)
        {
            if (chartSymbol.IsSector)
                Trades.RemoveToken(chartSymbol.Name);
            else
                Trades.RemoveToken(chartSymbol.Token);
        }

        /// <summary>
        /// Called on the background load task before any history is set.
        /// </summary>
        private void LoadTQData(ChartSymbol chartSymbol)
        {
            if (chartSymbol.IsSector)
                Trades.InitTokenForChart(chartSymbol.Name);
            else
                Trades.InitTokenForChart(chartSymbol.Token);
        }

        /// <summary>
        /// Called on the UI thread after a load finishes; here the token is passed as a string.
        /// </summary>
        private void RegisterTQ(ChartSymbol chartSymbol)
        {
            if (chartSymbol.IsSector)
                Trades.AddTqToken(chartSymbol.Name);
            else
                Trades.AddTqToken(chartSymbol.Token + "");
        }


        /// <summary>
        /// False when the display name is not loaded.
        /// </summary>
        public bool IsSymbolBase(string tkr)
        {
            ChartSymbol symCmp;
            return _symCmp.TryGetValue(tkr, out symCmp) && symCmp.IsBase;
        }

        #endregion

        #region Signal

        /// <summary>
        /// Each Mk method creates a fresh signal bound to the chart and stores it under a fixed
        /// key, replacing any earlier instance along with its result counters. LoadSignals reads
        /// all six keys, so all six must be made before it runs with a non-empty dictionary.
        /// </summary>
        public void MkSmaSignal()
        {
            _sig = new SMA(_cchart);
            if (SignalDict != null)
            {
                if (!SignalDict.ContainsKey("SMA"))
                    SignalDict.Add("SMA", _sig);
                else
                {
                    SignalDict["SMA"] = _sig;
                }
            }
        }
        public void MkMacdSignal()
        {
            _sig = new MACD(_cchart);
            if (SignalDict != null)
            {
                if (!SignalDict.ContainsKey("MACD"))
                    SignalDict.Add("MACD", _sig);
                else
                {
                    SignalDict["MACD"] = _sig;
                }
            }
        }
        public void MkRsiSignal()
        {
            _sig = new RSI(_cchart);
            if (SignalDict != null)
            {
                if (!SignalDict.ContainsKey("RSI"))
                    SignalDict.Add("RSI", _sig);
                else
                {
                    SignalDict["RSI"] = _sig;
                }
            }
        }
        public void MkStochasticSignal()
        {
            _sig = new StochasticOscillator(_cchart);
            if (SignalDict != null)
            {
                if (!SignalDict.ContainsKey("STOCHASTIC"))
                    SignalDict.Add("STOCHASTIC", _sig);
                else
                {
                    SignalDict["STOCHASTIC"] = _sig;
                }
            }
        }
        public void MkSuptrdSignal()
        {
            _sig = new SuperTrend(_cchart);
            if (SignalDict != null)
            {
                if (!SignalDict.ContainsKey("SUPTREND"))
                    SignalDict.Add("SUPTREND", _sig);
                else
                {
                    SignalDict["SUPTREND"] = _sig;
                }
            }
        }
        public void MkEmaSignal()
        {
            _sig = new EMA(_cchart);
            if (SignalDict != null)
            {
                if (!SignalDict.ContainsKey("EMA"))
                    SignalDict.Add("EMA", _sig);
                else
                {
                    SignalDict["EMA"] = _sig;
                }
            }
        }

        /// <summary>
        /// Draws the new results of each selected signal as chart symbols. LastResultCount records
        /// how many results were already drawn, so only the tail is processed: with 10 results,
        /// then 12, the second call draws results 10 and 11. The method does nothing while the user
        /// edits, draws, selects an indicator or has a dialog open.
        /// </summary>
        public void DoSignal()
        {
            try
            {
                if (_cchart.UserEditing || IsDialogShown || IsUserDrawing || IsSelIndicator)
                {
                    return;
                }

                // The order token is the first symbol's token in enumeration order, or 0 when
                // nothing is loaded, which blocks orders.
                int token = _symCmp.Count > 0 ? _symCmp.ElementAt(0).Value.Token : 0;
                foreach (var item in SignalDict.Where(s => s.Value.IsSelect))
                {
                    item.Value.Compute();
                    if (!item.Value.IsAvailable) continue;
                    int iStart = item.Value.LastResultCount;
                    List<SignalResult> res = item.Value.GetResults();
                    int lSize = res.Count;
                    for (int j = iStart; j < lSize; j++)
                    {
                        SignalResult sr = res[j];
                        double yval = 0;
                        // Buy marks sit at the bar's low and sell marks at its high; for any other
                        // kind, y stays 0.
                        switch (sr.Siganal)
                        {
                            case TargetSignal.Buy:
                                yval = _cchart.GetValue(_cchart.Symbol + ".low", sr.Record);
                                // Orders need a valid OMS login, the trigger flag, a token above 0
                                // and iStart above 0. So the first pass over existing history only
                                // draws marks.
                                if (Core.LoginManager.IsOMSValid && IsSignalOrderWinTrigger && token > 0 && iStart > 0)
                                {
                                    Core.TradeFactory.BuyOrder(token);
                                }
                                break;
                            case TargetSignal.Sell:
                                yval = _cchart.GetValue(_cchart.Symbol + ".high", sr.Record);
                                if (Core.LoginManager.IsOMSValid && IsSignalOrderWinTrigger && token > 0 && iStart > 0)
                                {
                                    Core.TradeFactory.SellOrder(token);
                                }
                                break;
                        }
                        // The signal enum value is reused as the symbol type, and TagMsg serves as
                        // both the object name and its tip; RemoveSignals finds marks by that
                        // name.
                        _cchart.AddSymbolObject(0, yval, sr.Record, (SymbolType)sr.Siganal, sr.TagMsg, sr.TagMsg);
                    }
                    // Stored after drawing, so the next call starts after the last result drawn;
                    // if an exception occurs mid-loop, the count for that signal stays unchanged.
                    item.Value.LastResultCount = lSize;
                }
            }
            catch (Exception ex)
            {
                // An exception from any signal stops the remaining signals for this call and is
                // logged.
                AppLogs.Logs.Write(ex);
            }
        }

        /// <summary>
        /// Resets both counters of selected signals, so the next DoSignal treats every result as
        /// new and redraws every mark.
        /// </summary>
        private void ClearSignalRecordCount()
        {
            foreach (KeyValuePair<string, ISignal> item in SignalDict)
            {
                if (item.Value.IsSelect)
                {
                    item.Value.EndRecordCount = 0;
                    item.Value.LastResultCount = 0;
                }
            }
        }
        /// <summary>
        /// Removes the drawn marks of one signal in result order, stopping at the first result
        /// whose tag does not start with the key in upper case. LastResultCount is left as is, and
        /// an absent key throws.
        /// </summary>
        public void RemoveSignals(string key)
        {
            List<SignalResult> res = SignalDict[key].GetResults();
            int lSize = res.Count;
            for (int j = 0; j < lSize; j++)
            {
                SignalResult sr = res[j];
                if (!sr.TagMsg.StartsWith(key.ToUpper()))
                    break;
                _cchart.RemoveSymbolObject(sr.TagMsg);
            }
            SignalDict[key].EndRecordCount = 0;
        }

        /// <summary>
        /// Does the same removal as RemoveSignals for every selected signal; the load and interval
        /// methods call it before series are cleared.
        /// </summary>
        public void ClearSignals()
        {
            foreach (KeyValuePair<string, ISignal> item in SignalDict)
            {
                if (item.Value.IsSelect)
                {
                    string key = item.Key;
                    List<SignalResult> res = SignalDict[key].GetResults();
                    int lSize = res.Count;
                    for (int j = 0; j < lSize; j++)
                    {
                        SignalResult sr = res[j];
                        if (!sr.TagMsg.StartsWith(key.ToUpper()))
                            break;
                        _cchart.RemoveSymbolObject(sr.TagMsg);
                    }
                    SignalDict[key].EndRecordCount = 0;
                }
            }
        }
        #endregion

        #region Indicators
        /// <summary>
        /// Overlay indicators go on the main price panel, and any name containing Moving Average
        /// counts as an overlay. All other indicators need the TECHNICALINDICATORS feature and get
        /// a new panel; without that feature nothing is added.
        /// </summary>
        public void AddIndicator(string strIndicator, int indIndex)
        {
            if (strIndicator.Trim().Contains("Moving Average") ||
                strIndicator.Trim() == "Bollinger Bands" ||
                strIndicator.Trim() == "High/Low Bands" ||
                strIndicator.Trim() == "Parabolic SAR" ||
                strIndicator.Trim() == "Fractal Chaos Bands" ||
                strIndicator.Trim() == "Keltner Channel" ||
                strIndicator.Trim() == "Super Trend" ||
                strIndicator.Trim() == "Ichimoku" ||
                strIndicator.Trim() == "Welles Wilder Smoothing" ||
                strIndicator.Trim() == "Weighted Close" ||
                strIndicator.Trim() == "Typical Price" ||
                strIndicator.Trim() == "VWAP" ||
                strIndicator.Trim() == "Donchian Channel")
            {
                AddIndicator(_mainPanel, strIndicator, indIndex);
            }
            else
            {
                if (FeatureMaster.Accepted("TECHNICALINDICATORS"))
                {
                    var currentPanel = _cchart.AddChartPanel();
                    AddIndicator(currentPanel, strIndicator, indIndex);
                }
            }
        }

        /// <summary>
        /// Numbers repeats of a type: when one indicator of that type already exists, cnt is 2 and
        /// the series is named, for example, Relative Strength Index 2. Chart errors are swallowed,
        /// so a failed add leaves no trace.
        /// </summary>
        private void AddIndicator(int panel, string strIndicator, int indIndex)
        {
            int currentPanel = panel;
            int cnt = _cchart.GetIndicatorCountByType((Indicator)indIndex) + 1;
            if (cnt > 1)
                strIndicator += @" " + cnt;
            try
            {
                _cchart.AddIndicatorSeries((Indicator)indIndex, strIndicator, currentPanel, false);
                // Volume indicators are drawn heavier and colored by direction, using the
                // customized colors or two fixed RGB colors.
                if (strIndicator.Contains(@"Volume"))
                {
                    _cchart.set_SeriesWeight(strIndicator, 2);
                    if (Customize.CustomizeInfoInstance.UseVolumeUpDownColor)
                    {
                        _cchart.SetSeriesUpDownColors(strIndicator,
                            (uint)ColorTranslator.ToOle(Customize.CustomizeInfoInstance.UpColor),
                            (uint)ColorTranslator.ToOle(Customize.CustomizeInfoInstance.DownColor));
                    }
                    else
                    {
                        _cchart.SetSeriesUpDownColors(strIndicator,
                            (uint)ColorTranslator.ToOle(Color.FromArgb(50, 205, 50)),
                            (uint)ColorTranslator.ToOle(Color.FromArgb(255, 99, 71)));
                    }
                }

                // Names with these prefixes are also collected in _signalList.
                if (strIndicator.StartsWith(@"Relative") ||
                    strIndicator.StartsWith(@"Detrended Price Oscillator") ||
                    strIndicator.StartsWith(@"Commodity Channel Index") ||
                    strIndicator.StartsWith(@"Coppock Curve") ||
                    strIndicator.StartsWith(@"Chande Forecast Oscillator") ||
                    strIndicator.StartsWith(@"Pretty Good Oscillator") ||
                    strIndicator.StartsWith(@"Random Walk Index") ||
                    strIndicator.StartsWith(@"Twiggs Money Flow"))
                {
                    _signalList.Add(strIndicator);
                }
                UpdateChart();
            }
            catch (Exception indicatorException)
            {
            }
        }

        /// <summary>
        /// Each oscillator listed here gets a blue zero line across its panel, from record 0 to the
        /// last visible record. The old line is removed first so repeated enumerations do not stack
        /// lines. The line is then registered with AddTrendLineWatch against the indicator and made
        /// unselectable.
        /// </summary>
        private void DrawSignal(string strIndicator, int panel)
        {
            if (strIndicator.StartsWith(@"Detrended Price Oscillator") ||
                strIndicator.StartsWith(@"Commodity Channel Index") ||
                strIndicator.StartsWith(@"Coppock Curve") ||
                strIndicator.StartsWith(@"Chande Forecast Oscillator") ||
                strIndicator.StartsWith(@"Pretty Good Oscillator") ||
                strIndicator.StartsWith(@"Random Walk Index") ||
                strIndicator.StartsWith(@"Twiggs Money Flow") ||
                strIndicator.StartsWith(@"MACD"))
            {
                string objName = "zero" + strIndicator;
                Control.RemoveObject(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, objName);
                _cchart.DrawTrendLine(panel, 0, 0, 0, _cchart.LastVisibleRecord, objName);
                _cchart.set_ObjectColor(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, objName, (uint)ColorTranslator.ToOle(Color.Blue));
                _cchart.AddTrendLineWatch(objName, strIndicator);
                _cchart.set_ObjectSelectable(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, objName, false);
                _cchart.set_ObjectWeight(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, objName, 1);
            }
            UpdateChart();
        }

        // ReSharper disable once InconsistentNaming
        public List<IndItem> GetIndicatorsList()
        {
            // cchart_EnumIndicator fills the list as EnumIndicators raises one event per
            // indicator; a new list on each call keeps earlier results out.
            _indicators = new List<IndItem>();
            _cchart.EnumIndicators();
            return _indicators;
        }

        public string[] GetPriceStyleList()
        {
            // cchart_EnumPriceStyle appends the names while EnumPriceStyles runs, then the list is
            // copied to a string array.
            _priceStyle = new ArrayList();
            _cchart.EnumPriceStyles();
            return (string[])_priceStyle.ToArray(typeof(string));
        }

        /// <summary>
        /// Only the panel holding the base close series reacts: it shows the last-tick marker at
        /// the close of the last visible record.
        /// </summary>
        private void cchart_PaintEvent(object sender, _DStockChartXEvents_PaintEvent e)
        {
            string sym = _cchart.Symbol;
            int panel = _cchart.GetPanelBySeriesName(sym + ".close");
            if (panel != e.panel) return;
            double yValue = _cchart.GetValue(sym + ".close", _cchart.LastVisibleRecord);
            _cchart.ShowLastTick(sym + ".close", yValue);

        }
        private void cchart_EnumPriceStyle(object sender, _DStockChartXEvents_EnumPriceStyleEvent e)
        {
            _priceStyle.Add(e.priceStyleName);
        }

        private void cchart_EnumIndicator(object sender, _DStockChartXEvents_EnumIndicatorEvent e)
        {
            var ind = new IndItem { IndIndex = e.indicatorID, IndName = e.indicatorName };
            _indicators.Add(ind);
        }
        #endregion

        #region Graph Methods


        /// <summary>
        /// Saves the general layout to the temp file unless the chart is empty and a new symbol is
        /// being loaded, so an empty chart does not overwrite the layout kept for reload.
        /// </summary>
        public void SaveTemplate(bool isNewSymbol)
        {
            try
            {
                if (_cchart.RecordCount > 0 || !isNewSymbol)
                {
                    _indexSave = _cchart.SaveGeneralTemplate(_tempFileName);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Saves drawn objects so they can be restored after series are cleared; errors are
        /// swallowed.
        /// </summary>
        private void SaveStudies()
        {
            try
            {
                _cchart.SaveObjectTemplate(_tempStudyFileName);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Applies the login's drag setting to both the graph and the control on every call, even
        /// when no template is loaded. The template loads only after a save returned a nonzero
        /// index.
        /// </summary>
        public void LoadTemplate()
        {
            _graph.IsDragandDrop = _cchart.EnableDragChart = LoginManager.ChartDragDrop;
            if (string.IsNullOrEmpty(_tempFileName) || !File.Exists(_tempFileName))
                return;
            try
            {
                if (_indexSave != 0)
                {
                    _cchart.LoadGeneralTemplate(_tempFileName);
                    _cchart.Update();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Restores drawn objects, then enumerates series so indicator names and zero lines are
        /// rebuilt whether or not the load succeeded.
        /// </summary>
        private void LoadStudies()
        {
            if (string.IsNullOrEmpty(_tempStudyFileName) || !File.Exists(_tempStudyFileName))
                return;
            try
            {
                _cchart.LoadObjectTemplate(_tempStudyFileName);
            }
            catch (Exception ex)
            {
            }
            _cchart.EnumSeries();

        }

        /// <summary>
        /// Replays all results of the selected signals after a reload. Each of the six keys must
        /// exist when the dictionary is not empty, or the indexer throws.
        /// </summary>
        public void LoadSignals()
        {
            if (SignalDict != null && SignalDict.Count > 0)
            {
                if (SignalDict["SMA"].IsSelect || SignalDict["MACD"].IsSelect ||
                    SignalDict["RSI"].IsSelect || SignalDict["STOCHASTIC"].IsSelect ||
                    SignalDict["SUPTREND"].IsSelect || SignalDict["EMA"].IsSelect)
                {
                    //reset record count to do signal for all data
                    ClearSignalRecordCount();
                    DoSignal();
                }
            }
        }


        /// <summary>
        /// Draws seven fixed level lines on the main panel after clearing earlier ones; with
        /// checkState false it only clears them. History charts take the levels from the last
        /// record: with high 110, low 90 and close 100, pp is 100, rl1 110, sl1 90, rl2 120, sl2
        /// 80, rl3 130 and sl3 70, each rounded to the chart's scale precision.
        /// </summary>
        public void DrawRSI(int tok, string name, bool isSector, bool checkState)
        {
            ClearRsLevelLines();
            if (!checkState) return;
            string ser = Symbols.Symbols.Series(tok);
            // The ticker key is the symbol name when the series is XX, otherwise the ticker, with
            // the series appended; for example, ticker ABC with series EQ gives ABCEQ.
            string ticker = (ser == "XX" ? Symbols.Symbols.Name(tok) : Symbols.Symbols.Ticker(tok)) + ser;
            double rl3, rl2, rl1, pp, sl1, sl2, sl3;
            // Nothing is drawn on an empty chart, though the old lines were already cleared.
            if (_cchart.RecordCount <= 0) return;
            if (IsHistory)
            {
                int record = _cchart.RecordCount - 1;
                double high = _cchart.GetValue(_cchart.Symbol + ".high", record);
                double low = _cchart.GetValue(_cchart.Symbol + ".low", record);
                double close = _cchart.GetValue(_cchart.Symbol + ".close", record);
                pp = (high + low + close) / 3;
                rl1 = 2 * pp - low;
                sl1 = 2 * pp - high;
                rl2 = pp - sl1 + rl1;
                sl2 = pp - (rl1 - sl1);
                rl3 = high + 2 * (pp - low);
                sl3 = low - 2 * (high - pp);
                int dec = _cchart.ScalePrecision;
                rl3 = Math.Round(rl3, dec);
                rl2 = Math.Round(rl2, dec);
                rl1 = Math.Round(rl1, dec);
                pp = Math.Round(pp, dec);
                sl1 = Math.Round(sl1, dec);
                sl2 = Math.Round(sl2, dec);
                sl3 = Math.Round(sl3, dec);
            }
            else
            {
                // Intraday charts read the levels as strings from EODDatas; a value that fails to
                // parse becomes 0, and its line is drawn at 0.
                int mkt_id = isSector
                    ? SIMap.IndexMarketID(name)
                    : Symbols.Symbols.MarketID(tok);
                string sym = isSector ? name : ticker;
                MRSData mdata = ExData.EODDatas.GetMRSdata(mkt_id, sym);
                double.TryParse(mdata.rl3, out rl3);
                double.TryParse(mdata.rl2, out rl2);
                double.TryParse(mdata.rl1, out rl1);
                double.TryParse(mdata.pp, out pp);
                double.TryParse(mdata.sl1, out sl1);
                double.TryParse(mdata.sl2, out sl2);
                double.TryParse(mdata.sl3, out sl3);
            }
            _cchart.TextAreaFontSize = -25;
            // ReSharper disable once UnusedVariable
            double wsR = _cchart.WorkspaceRight;
            // ReSharper disable once UnusedVariable
            double rsdp = _cchart.RightDrawingSpacePixels;
            // The line names are fixed so ClearRsLevelLines can remove them, and each line is made
            // unselectable so the user cannot move it.
            _cchart.DrawHorizontalLine(_mainPanel, rl3, @"rl3", @"RL3");
            _cchart.set_ObjectColor(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"rl3", (uint)ColorTranslator.ToOle(Color.Green));
            _cchart.set_ObjectStyle(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"rl3", 1);
            _cchart.set_ObjectSelectable(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"rl3", false);
            _cchart.DrawHorizontalLine(_mainPanel, rl2, @"rl2", @"RL2");
            _cchart.set_ObjectColor(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"rl2", (uint)ColorTranslator.ToOle(Color.Green));
            _cchart.set_ObjectStyle(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"rl2", 1);
            _cchart.set_ObjectSelectable(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"rl2", false);
            _cchart.DrawHorizontalLine(_mainPanel, rl1, @"rl1", @"RL1");
            _cchart.set_ObjectColor(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"rl1", (uint)ColorTranslator.ToOle(Color.Green));
            _cchart.set_ObjectStyle(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"rl1", 1);
            _cchart.set_ObjectSelectable(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"rl1", false);
            _cchart.DrawHorizontalLine(_mainPanel, pp, @"ppl", @"PP");//PivotPoint
            _cchart.set_ObjectColor(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"ppl", (uint)ColorTranslator.ToOle(Color.Blue));
            _cchart.set_ObjectStyle(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"ppl", 1);
            _cchart.set_ObjectSelectable(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"ppl", false);
            _cchart.DrawHorizontalLine(_mainPanel, sl1, @"sl1", @"SL1");
            _cchart.set_ObjectColor(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"sl1", (uint)ColorTranslator.ToOle(Color.Red));
            _cchart.set_ObjectStyle(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"sl1", 1);
            _cchart.set_ObjectSelectable(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"sl1", false);

            _cchart.DrawHorizontalLine(_mainPanel, sl2, @"sl2", @"SL2");
            _cchart.set_ObjectColor(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"sl2", (uint)ColorTranslator.ToOle(Color.Red));
            _cchart.set_ObjectStyle(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"sl2", 1);
            _cchart.set_ObjectSelectable(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"sl2", false);
            _cchart.DrawHorizontalLine(_mainPanel, sl3, @"sl3", @"SL3");
            _cchart.set_ObjectColor(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"sl3", (uint)ColorTranslator.ToOle(Color.Red));
            _cchart.set_ObjectStyle(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"sl3", 1);
            _cchart.set_ObjectSelectable(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"sl3", false);
            UpdateChart();
            return;

        }

        /// <summary>
        /// Removes the names drawn by DrawRSI, so the two lists must match.
        /// </summary>
        public void ClearRsLevelLines()
        {
            Control.RemoveObject(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"rl3");
            Control.RemoveObject(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"rl2");
            Control.RemoveObject(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"rl1");
            Control.RemoveObject(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"ppl");
            Control.RemoveObject(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"sl1");
            Control.RemoveObject(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"sl2");
            Control.RemoveObject(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"sl3");
        }

        /// <summary>
        /// Draws previous-day close, high and low lines on the main panel after clearing old ones.
        /// Sectors are looked up by name, XX series by symbol name and all others by token.
        /// </summary>
        public void DrawPreviousClose(int tok, string name, bool isSector, bool checkState)
        {
            ClearPrevCloseLines();
            if (!checkState) return;
            string ser = Symbols.Symbols.Series(tok);
            string ticker = "";
            if (ser == "XX")
            {
                ticker = Symbols.Symbols.Name(tok);
            }
            var mkt_id = Symbols.Symbols.MarketID(tok);
            double phgh = isSector
                ? ExData.EODDatas.GetPDayHigh(name)
                : ser == "XX"
                    ? ExData.EODDatas.GetPDayHigh(ticker) : ExData.EODDatas.GetPDayHigh(tok);
            double pLow = isSector
                ? ExData.EODDatas.GetPDayLow(name)
                : ser == "XX"
                    ? ExData.EODDatas.GetPDayLow(ticker) : ExData.EODDatas.GetPDayLow(tok);
            double pcls = isSector
                ? ExData.EODDatas.GetPDayClose(name)
                : ser == "XX"
                    ? ExData.EODDatas.GetPDayClose(ticker) : ExData.EODDatas.GetPDayClose(tok);
            // The fixed names pcl, phl and pll are the ones ClearPrevCloseLines removes.
            _cchart.DrawHorizontalLine(_mainPanel, pcls, @"pcl", @"PC");
            _cchart.set_ObjectColor(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"pcl", (uint)ColorTranslator.ToOle(Core.Table.TableDefaults.ItemsColor));
            _cchart.set_ObjectSelectable(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"pcl", false);
            _cchart.DrawHorizontalLine(_mainPanel, phgh, @"phl", @"PH");
            _cchart.set_ObjectColor(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"phl", (uint)ColorTranslator.ToOle(Color.LimeGreen));
            _cchart.set_ObjectSelectable(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"phl", false);
            _cchart.DrawHorizontalLine(_mainPanel, pLow, @"pll", @"PL");
            _cchart.set_ObjectColor(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"pll", (uint)ColorTranslator.ToOle(Color.Crimson));
            _cchart.set_ObjectSelectable(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"pll", false);
            UpdateChart();
            return;

        }

        public void ClearPrevCloseLines()
        {
            Control.RemoveObject(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"pcl");
            Control.RemoveObject(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"phl");
            Control.RemoveObject(STOCKCHARTXLib.ObjectType.ObjectTypeTrendLine, @"pll");
        }

        /// <summary>
        /// Adds a symbol without clearing series and without saving or restoring templates or
        /// signals. The first symbol fixes the aggregation minute, but unlike SetSymbolCompare this
        /// method leaves _mainPanel unchanged. History loads on a background task; afterwards the
        /// UI thread resubscribes events, ends the loading state and registers the symbol with
        /// Trades.
        /// </summary>
        public void Loadfromfile(bool isSec, int tk, string tkr, string scripType)
        {
            _graph.AnimationLoading(true);
            _graph.ActivateToolbarMenu(false);
            UnsubscribeEvent();
            ChartSymbol chartSymbol = new ChartSymbol(_cchart, _symCmp.Count == 0, this, _cancellationToken);
            chartSymbol.SetChartSymbol(isSec, tk, tkr, scripType, _chartingStyle, this.ChartType == ChartingType.History);
            if (_symCmp.Count == 0)
            {
                _intraAggregateMin = GetAggregateStartTime(isSec, tk, tkr);
            }

            // A symbol whose display name is already present is not added, but the background task
            // and registration still run for it.
            _symCmp.TryAdd(chartSymbol.DisplayName, chartSymbol);
            try
            {
                // Bases load before the other symbols. Intraday charts use TimeFactor and
                // IntraHistoryDays; others use TimeFactorEod and HistoryPeriod.
                Task.Factory.StartNew(() =>
                {
                    LoadTQData(chartSymbol);
                    foreach (var item in _symCmp.Values)
                    {
                        if (item.IsBase)
                        {
                            if (ChartType == ChartingType.Intra)
                            {
                                item.SetTimeFactor(TimeFactor, false, _intraAggregateMin);
                                item.IntraHistory(IntraHistoryDays);
                            }
                            else
                            {
                                item.SetTimeFactor(this.TimeFactorEod, false, 0);
                                item.SetHistoryPeriod(HistoryPeriod);
                            }

                        }

                    }

                    foreach (var item in _symCmp.Values)
                    {
                        if (!item.IsBase)
                        {
                            if (ChartType == ChartingType.Intra)
                            {
                                item.SetTimeFactor(TimeFactor, false, _intraAggregateMin);
                                item.IntraHistory(IntraHistoryDays);
                            }
                            else
                            {
                                item.SetTimeFactor(this.TimeFactorEod, false, 0);
                                item.SetHistoryPeriod(HistoryPeriod);
                            }

                        }
                    }
                }, _cancellationToken).ContinueWith(t =>
                {
                    // The continuation runs after the load task ends, however it ended, unless the
                    // token is cancelled first. Work on the control is posted to the UI thread
                    // with BeginInvoke, and an ObjectDisposedException from a disposed control is
                    // ignored.
                    if (!_cchart.IsDisposed || !_cancellationToken.IsCancellationRequested)
                    {
                        try
                        {
                            _cchart.BeginInvoke((MethodInvoker)(() =>
                            {
                                SubscribeEvent();
                                _graph.AnimationLoading(false);
                                _graph.ActivateToolbarMenu(true);
                                RegisterTQ(chartSymbol);
                            }));
                        }
                        catch (ObjectDisposedException)
                        {
                        }
                    }
                }, _cancellationToken);
            }
            catch (AggregateException ex)
            {
                AppLogs.Logs.Instance.Error(ex.Flatten());
            }
        }

        /// <summary>
        /// Loads a symbol as base or compare and rebuilds the whole chart around it. The order
        /// matters: events are unsubscribed, signal marks removed and the layout saved before
        /// series are cleared, so LoadTemplate and LoadSignals can restore them once data is back.
        /// </summary>
        public void SetSymbolCompare(bool isSec, int tk, string tkr, string scripType, ChartingStyle chartStyle)
        {
            var symCmp = _symCmp.
              FirstOrDefault(s =>
              {
                  if (isSec) return s.Value.Name == tkr;
                  return s.Value.Token == tk;
              }).Value;

            _graph.AnimationLoading(true);
            _graph.ActivateToolbarMenu(false);
            UnsubscribeEvent();
            ClearSignals();
            HideDateSeparator();
            SaveTemplate(true);
            _chartingStyle = chartStyle;
            ChartSymbol chartSymbol = new ChartSymbol(_cchart, _symCmp.Count == 0, this, _cancellationToken);
            chartSymbol.SetChartSymbol(isSec, tk, tkr, scripType, _chartingStyle, this.ChartType == ChartingType.History);
            // Only the first symbol sets the main panel and the aggregation minute; later compare
            // symbols reuse them.
            if (_symCmp.Count == 0)
            {
                _mainPanel = chartSymbol.MainPanel;
                _intraAggregateMin = GetAggregateStartTime(isSec, tk, tkr);
            }

            _symCmp.TryAdd(chartSymbol.DisplayName, chartSymbol);
            //Close all drawings
            ClearAllSeries();
            try
            {
                Task.Factory.StartNew(() =>
                {
                    LoadTQData(chartSymbol);
                    foreach (var item in _symCmp.Values)
                    {
                        if (item.IsBase)
                        {
                            if (ChartType == ChartingType.Intra)
                            {
                                item.SetTimeFactor(TimeFactor, false, _intraAggregateMin);
                                item.IntraHistory(IntraHistoryDays);
                            }
                            else
                            {
                                item.SetTimeFactor(this.TimeFactorEod, false, 0);
                                item.SetHistoryPeriod(HistoryPeriod);
                            }

                        }

                    }

                    foreach (var item in _symCmp.Values)
                    {
                        if (!item.IsBase)
                        {
                            if (ChartType == ChartingType.Intra)
                            {
                                item.SetTimeFactor(TimeFactor, false, _intraAggregateMin);
                                item.IntraHistory(IntraHistoryDays);
                            }
                            else
                            {
                                item.SetTimeFactor(this.TimeFactorEod, false, 0);
                                item.SetHistoryPeriod(HistoryPeriod);
                            }

                        }
                    }
                }, _cancellationToken).ContinueWith(t =>
                {
                    if (!_cchart.IsDisposed || !_cancellationToken.IsCancellationRequested)
                    {
                        try
                        {
                            _cchart.BeginInvoke((MethodInvoker)(() =>
                            {
                                // Base symbols reapply their line color before the template and
                                // signals are restored.
                                foreach (var item in _symCmp.Values)
                                {
                                    if (item.IsBase)
                                    {
                                        item.SetLineSeriesColor();
                                    }
                                }
                                LoadTemplate();
                                LoadSignals();
                                // Real-time x labels are on only for intraday charts, and
                                // separators come back only when records exist.
                                _cchart.RealTimeXLabels = ChartType == ChartingType.Intra;
                                if (!IsHistory && IsShowDateSeparator && _cchart.RecordCount > 0)
                                    ShowDateSeparator();
                                SubscribeEvent();
                                _graph.AnimationLoading(false);
                                _graph.ActivateToolbarMenu(true);
                                RegisterTQ(chartSymbol);
                            }));
                        }
                        catch (ObjectDisposedException)
                        {
                        }
                    }
                }, _cancellationToken);
            }
            catch (AggregateException ex)
            {
                AppLogs.Logs.Instance.Error(ex.Flatten());
            }
        }

        /// <summary>
        /// Returns the minutes past the hour at which the symbol's segment opens. It returns 0 when
        /// aggregation from start is off, when the segment has no open time, or when anything
        /// throws. For example, an open time of 09:15:00 gives an hour start of 09:00:00 and
        /// returns 15.
        /// </summary>
        private int GetAggregateStartTime(bool isSec, int tk, string tkr)
        {
            try
            {

                if (!_graph.IsAggreagteFromStart) return 0;
                // Sector market IDs 1, 2 and 3 map to segments; any other ID keeps segment 1.
                int segment = 1;
                if (isSec)
                {
                    switch (SIMap.IndexMarketID(tkr))
                    {
                        case 1:
                            segment = (int)Helper.Segment.NSECASH;
                            break;
                        case 2:
                            segment = (int)Helper.Segment.NSEFO;
                            break;
                        case 3:
                            segment = (int)Helper.Segment.NSECUR;
                            break;

                    }
                }
                else
                    segment = Symbols.Symbols.Segment(tk);
                if (!_graph.SegmentOpenTime.ContainsKey(segment))
                    return 0;
                var opntime = DateTime.ParseExact(_graph.SegmentOpenTime[segment], "HH:mm:ss", CultureInfo.InvariantCulture);
                var hourStart = DateTime.ParseExact(opntime.ToString("HH") + ":00:00", "HH:mm:ss", CultureInfo.InvariantCulture);
                var minutes = (opntime - hourStart).Minutes;
                if (minutes >= 60) minutes %= 60;
                return minutes;
            }
            catch (Exception exc)
            {
                AppLogs.Logs.Write(exc);
                return 0;
            }
        }


        /// <summary>
        /// Casts the style to the chart's series type, so the numeric values of ChartingStyle and
        /// SeriesType must line up. Events are paused while each symbol's series type changes.
        /// </summary>
        public void ChangeStyle(ChartingStyle selStyle)
        {
            _chartingStyle = selStyle;
            UnsubscribeEvent();
            foreach (var item in _symCmp.Values)
            {
                item.ChangeSeriesType((SeriesType)selStyle);
            }
            SubscribeEvent();
        }


        /// <summary>
        /// Derives IsHistory from ChartType and updates separators. It then switches each symbol's
        /// mode with events paused and the loading indicator on, all synchronously on the caller's
        /// thread.
        /// </summary>
        public void ChangeMode()
        {
            UnsubscribeEvent();
            IsHistory = this.ChartType == ChartingType.History;
            SetDateSeparator();
            _graph.AnimationLoading(true);
            _graph.ActivateToolbarMenu(false);
            foreach (var item in _symCmp.Values)
            {
                item.ChangeChartMode(IsHistory);
            }
            _graph.AnimationLoading(false);
            _graph.ActivateToolbarMenu(true);
            SubscribeEvent();
        }


        /// <summary>
        /// Intraday with the option on shows separators, and any other case hides them when the
        /// option is on. With the option off, nothing changes.
        /// </summary>
        private void SetDateSeparator()
        {
            if (!IsHistory && IsShowDateSeparator)
                ShowDateSeparator();
            else
            {
                if (IsShowDateSeparator)
                    HideDateSeparator();
            }
        }

        /// <summary>
        /// Cancelling first stops pending load tasks and continuations that share the token; each
        /// symbol then drops its event subscriptions.
        /// </summary>
        public void Dispose()
        {
            _cancellationTokenSource.Cancel();
            foreach (var item in _symCmp.Values)
            {
                item.UnsubscribeEvent();
            }
        }
        #endregion


        /// <summary>
        /// Runs the parameterless constructor to create the control and wire its events, then
        /// initializes colors and stores the owning graph.
        /// </summary>
        public ChartCtrl(Chart graph)
            : this()
        {
            ColorSelector.Init();
            _graph = graph;
        }

        /// <summary>
        /// The attribute lets the catch blocks below receive corrupted-state exceptions, such as
        /// access violations from the ActiveX control, which .NET Framework otherwise does not
        /// deliver to managed catch blocks.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public void SetIntraChartPeriod(int days)
        {
            // History reloads synchronously on the calling thread, bases first; template, studies
            // and signals are restored afterwards on the UI thread.
            IntraHistoryDays = days;
            _graph.AnimationLoading(true);
            _graph.ActivateToolbarMenu(false);
            try
            {
                foreach (var item in _symCmp.Values)
                {
                    if (item.IsBase)
                    {
                        item.IntraHistory(days);
                    }
                }

                foreach (var item in _symCmp.Values)
                {
                    if (!item.IsBase)
                    {
                        item.IntraHistory(days);
                    }
                }

                if (!_cchart.IsDisposed || !_cancellationToken.IsCancellationRequested)
                {
                    _cchart.BeginInvoke((MethodInvoker)(() =>
                    {
                        LoadTemplate();
                        LoadStudies();
                        LoadSignals();
                        _graph.AnimationLoading(false);
                        _graph.ActivateToolbarMenu(true);
                        SubscribeEvent();
                    }));
                }
            }
            catch (AggregateException ex)
            {
                AppLogs.Logs.Instance.Error(ex.Flatten());
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Instance.Error(ex);
            }
        }


        /// <summary>
        /// Follows the same flow as SetIntraChartPeriod for a history length in months, and also
        /// resets the y scale of panel 0 before restoring the template.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public void SetHistoryChartPeriod(int months)
        {
            _graph.ActivateToolbarMenu(false);
            _graph.AnimationLoading(true);
            HistoryPeriod = months;
            try
            {
                foreach (var item in _symCmp.Values)
                {
                    if (item.IsBase)
                    {
                        item.SetHistoryPeriod(months);
                    }
                }

                foreach (var item in _symCmp.Values)
                {
                    if (!item.IsBase)
                    {
                        item.SetHistoryPeriod(months);
                    }
                }

                if (!_cchart.IsDisposed || !_cancellationToken.IsCancellationRequested)
                {
                    _cchart.BeginInvoke((MethodInvoker)(() =>
                    {
                        _cchart.ResetYScale(0);
                        LoadTemplate();
                        LoadStudies();
                        LoadSignals();
                        _graph.AnimationLoading(false);
                        _graph.ActivateToolbarMenu(true);
                        SubscribeEvent();
                    }));
                }
            }
            catch (AggregateException ex)
            {
                AppLogs.Logs.Instance.Error(ex.Flatten());
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Instance.Error(ex);
            }

        }

        /// <summary>
        /// Stores the interval for the current mode, removes signal marks, saves drawn objects and
        /// clears all series. It then re-adds each symbol's series at the new interval, bases
        /// first. It ends with symbol events unsubscribed and does not call SubscribeEvent.
        /// </summary>
        public void SetInterval(int timeFactor, bool isControlChange)
        {
            if (ChartType == ChartingType.Intra)
                TimeFactor = timeFactor;
            else
                TimeFactorEod = timeFactor;
            ClearSignals();
            SaveStudies();
            ClearAllSeries();
            UnsubscribeEvent();
            foreach (var item in _symCmp.Values)
            {
                if (item.IsBase)
                {
                    item.AddSymbolSeries();
                    item.SetTimeFactor(timeFactor, isControlChange, _intraAggregateMin);
                }
            }

            foreach (var item in _symCmp.Values)
            {
                if (!item.IsBase)
                {
                    item.AddSymbolSeries();
                    item.SetTimeFactor(timeFactor, isControlChange, _intraAggregateMin);
                }
            }
        }

        /// <summary>
        /// The load and period methods bracket bulk series changes between this and SubscribeEvent.
        /// </summary>
        public void UnsubscribeEvent()
        {
            foreach (var item in _symCmp.Values)
            {
                item.UnsubscribeEvent();
            }
        }

        public void SubscribeEvent()
        {
            foreach (var item in _symCmp.Values)
            {
                item.SubscribeEvent();
            }
        }
        /// <summary>
        /// Removes the previous-day and level lines only when their graph options are on, then
        /// every drawing and series. It also drops the indicator selection so DoSignal can run
        /// later.
        /// </summary>
        private void ClearAllSeries()
        {
            IsSelIndicator = false;
            if (_graph.IsPCls)
                ClearPrevCloseLines();
            if (_graph.IsRsLevel)
                ClearRsLevelLines();
            _cchart.ClearDrawings();
            _cchart.ClearAllSeries();
        }

        /// <summary>
        /// Redraw errors are swallowed so the event handlers that call this keep running.
        /// </summary>
        internal void UpdateChart()
        {
            try
            {
                _cchart.Update();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Passes the clear to each loaded symbol, base and compare alike.
        /// </summary>
        public void ClearTicksData()
        {
            foreach (var item in _symCmp.Values)
            {
                item.ClearTicksData();
            }
        }

    }
}
