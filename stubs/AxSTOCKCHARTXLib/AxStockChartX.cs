// Stand-in for the ActiveX wrapper (AxSTOCKCHARTXLib.AxStockChartX) of the native charting
// control, a renderer that can't be had here. A plain WinForms control with just the members that
// Charting.Graph and Prog call: it keeps the series, values, objects and settings it is given, so
// what the code reads back is what it put in, and draws a plain line of each close series and each
// indicator in its panel. It offers and works out the indicators that the chart adds
// (AxStockChartX.Indicators.cs), and shows no dialog, takes no drawing from the mouse and saves no
// file.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using STOCKCHARTXLib;

namespace AxSTOCKCHARTXLib
{
    public partial class AxStockChartX : Control, ISupportInitialize
    {
        /// <summary>
        /// What the control gives for a point that holds no value.
        /// </summary>
        private const double NullValue = -987654321;

        /// <summary>
        /// Julian day number of 30 Dec 1899, the start of DateTime's OLE dates.
        /// </summary>
        private const double OleDateJulianDay = 2415018.5;

        private class Series
        {
            public STOCKCHARTXLib.SeriesType Type;
            public int Panel;
            public Indicator? Indicator;
            public bool Visible = true;
            // An indicator's line or its second line, drawn like a close.
            public bool IndicatorLine;
            public int Color;
            public int Weight = 1;
            public List<double> Values;
            public readonly Dictionary<string, object> Settings = new Dictionary<string, object>();
        }

        /// <summary>
        /// Sets one setting of a series by its name: ChartSymbol writes SeriesColor[name] = colour.
        /// </summary>
        public class SeriesProperty<T>
        {
            private readonly Action<string, T> _set;

            internal SeriesProperty(Action<string, T> set)
            {
                _set = set;
            }

            public T this[string name]
            {
                set { _set(name, value); }
            }
        }

        // Record r (from 1) is the date _jdates[r - 1]; every series holds one value per record.
        private readonly List<double> _jdates = new List<double>();
        // The chart's code names one line in two cases ("MACD Signal", "MACDSIG SIGNAL").
        private readonly Dictionary<string, Series> _series = new Dictionary<string, Series>(StringComparer.OrdinalIgnoreCase);
        // Objects are kept by key alone: the callers name one line under several object types.
        private readonly Dictionary<string, Dictionary<string, object>> _objects = new Dictionary<string, Dictionary<string, object>>();
        private readonly Dictionary<string, object> _settings = new Dictionary<string, object>();
        private int _panels;
        private int _first = 1;
        private int _last;
        private bool _frozen;

        #region Events

        // Selection, deletion, scrolling and drawing with the mouse happen inside the renderer,
        // which the stand-in lacks, so it raises none of those events.
#pragma warning disable CS0067
        public event EventHandler ClickEvent;
        public event EventHandler DoubleClickEvent;
        public event EventHandler ShowDialog;
        public event EventHandler HideDialog;
        public event EventHandler DialogCancel;
        public event EventHandler Scroll;
        public event EventHandler SeriesMoved;
        public event _DStockChartXEvents_MouseMoveEventHandler MouseMoveEvent;
        public event _DStockChartXEvents_PaintEventHandler PaintEvent;
        public event _DStockChartXEvents_EnumIndicatorEventHandler EnumIndicator;
        public event _DStockChartXEvents_EnumPriceStyleEventHandler EnumPriceStyle;
        public event _DStockChartXEvents_EnumSeriesEventHandler EnumSeriesEvent;
        public event _DStockChartXEvents_DeleteSeriesEventHandler DeleteSeries;
        public event _DStockChartXEvents_UserDrawingCompleteEventHandler UserDrawingComplete;
        public event _DStockChartXEvents_ItemMouseMoveEventHandler ItemMouseMove;
        public event _DStockChartXEvents_ItemLeftClickEventHandler ItemLeftClick;
        public event _DStockChartXEvents_ItemRightClickEventHandler ItemRightClick;
        public event _DStockChartXEvents_SelectSeriesEventHandler SelectSeries;
#pragma warning restore CS0067

        #endregion

        #region Settings

        /// <summary>
        /// An assigned state is only kept here, unlike an AxHost wrapper, which loads OcxState into
        /// the ActiveX control when it creates it.
        /// </summary>
        public AxHost.State OcxState { get; set; }
        public string License { get; set; }
        public string Symbol { get; set; }
        public int ScalePrecision { get; set; }
        public int MaxDisplayRecords { get; set; }
        public int RightDrawingSpacePixels { get; set; }
        public int TextAreaFontSize { get; set; }
        public int Alignment { get; set; }
        public PriceStyle PriceStyle { get; set; }
        public ScaleType ScaleType { get; set; }
        public MousePointer MousePointer { get; set; }
        public Color ChartBackColor { get; set; } = Color.White;
        public Color ChartForeColor { get; set; } = Color.Black;
        public Color UpColor { get; set; }
        public Color DownColor { get; set; }
        public Color CandleUpOutlineColor { get; set; }
        public Color CandleDownOutlineColor { get; set; }
        public Color Gridcolor { get; set; }
        public Color HorizontalSeparatorColor { get; set; }
        public Color ValuePanelColor { get; set; }
        public Color BackGradientTop { get; set; }
        public Color BackGradientBottom { get; set; }
        public Color CrossHairsScaleBackColor { get; set; }
        public Color LineColor { get; set; }
        public bool ThreeDStyle { get; set; }
        public bool DisplayTitles { get; set; }
        public bool DisplayTitleBorder { get; set; }
        public bool DisplayInfoText { get; set; }
        public bool HorizontalSeparators { get; set; }
        public bool XGrid { get; set; }
        public bool YGrid { get; set; }
        public bool CrossHairs { get; set; }
        public bool DarvasBoxes { get; set; }
        public bool UseVolumeUpDownColors { get; set; }
        public bool UseLineSeriesUpDownColors { get; set; }
        public bool RealTimeXLabels { get; set; }
        public bool IgnoreSeriesLengthErrors { get; set; }
        public bool EnableDragChart { get; set; }

        /// <summary>
        /// The stand-in edits nothing in place and selects nothing.
        /// </summary>
        public bool UserEditing => false;
        public string SelectedKey => "";
        public ObjectType SelectedType => default(ObjectType);

        /// <summary>
        /// The mouse is read on the price panel here, panel 0.
        /// </summary>
        public short CurrentPanel => 0;

        public int WorkspaceRight => ClientSize.Width - RightDrawingSpacePixels;

        public double get_PriceStyleParam(int index)
        {
            return _settings.TryGetValue("PriceStyleParam" + index, out object value) ? (double)value : 0;
        }

        public void set_PriceStyleParam(int index, double value)
        {
            _settings["PriceStyleParam" + index] = value;
        }

        public void set_PanelY1(int panel, int value)
        {
            _settings["PanelY1" + panel] = value;
        }

        public void PanelMargin(short panel, double value)
        {
            _settings["PanelMargin" + panel] = value;
        }

        #endregion

        #region Records and view

        public int RecordCount
        {
            get { return _jdates.Count; }
            set
            {
                if (value < 0 || value >= _jdates.Count) return;
                _jdates.RemoveRange(value, _jdates.Count - value);
                foreach (Series s in _series.Values)
                    s.Values.RemoveRange(value, s.Values.Count - value);
                _last = Math.Min(_last, value);
            }
        }

        public int FirstVisibleRecord
        {
            get { return _first; }
            set { _first = value; }
        }

        public int LastVisibleRecord
        {
            get { return _last; }
            set { _last = value; }
        }

        public int VisibleRecordCount
        {
            get { return Math.Max(0, _last - _first + 1); }
            set { _last = _first + value - 1; }
        }

        public void ScrollRight(int records)
        {
            int n = Math.Max(Math.Min(records, _jdates.Count - _last), 1 - _first);
            _first += n;
            _last += n;
        }

        public void ScrollLeft(int records)
        {
            ScrollRight(-records);
        }

        public void ZoomIn(int records)
        {
            _first = Math.Min(_first + records, _last);
        }

        public void ZoomOut(int records)
        {
            _first = Math.Max(1, _first - records);
        }

        public void ResetZoom()
        {
            _first = 1;
            _last = _jdates.Count;
        }

        public double ToJulianDate(int year, int month, int day, int hour, int minute, int second)
        {
            return new DateTime(year, month, day, hour, minute, second).ToOADate() + OleDateJulianDay;
        }

        /// <summary>The date of a Julian date; empty for one that names no date (a record with none, NullValue).</summary>
        public string FromJulianDate(double jdate)
        {
            double oa = jdate - OleDateJulianDay;
            if (oa <= -657435.0 || oa >= 2958466.0) return "";
            return DateTime.FromOADate(oa).ToString("yyyy-MM-dd HH:mm:ss");
        }

        #endregion

        #region Series and values

        public SeriesProperty<int> SeriesColor => new SeriesProperty<int>(set_SeriesColor);
        public SeriesProperty<bool> SeriesVisible => new SeriesProperty<bool>(set_SeriesVisible);
        public SeriesProperty<STOCKCHARTXLib.SeriesType> SeriesType =>
            new SeriesProperty<STOCKCHARTXLib.SeriesType>((name, type) => Edit(name, s => s.Type = type));

        public int AddChartPanel()
        {
            return _panels++;
        }

        public void AddSeries(string name, STOCKCHARTXLib.SeriesType type, int panel)
        {
            _series[name] = new Series { Type = type, Panel = panel, Values = Enumerable.Repeat(NullValue, _jdates.Count).ToList() };
        }

        /// <summary>
        /// The indicator's series is kept under its key, with the second line of the indicators
        /// that have one, and worked out on each Update. Its parameter dialog, which the
        /// stand-in lacks, opens and closes at once.
        /// </summary>
        public void AddIndicatorSeries(Indicator type, string key, int panel, bool userParams)
        {
            AddSeries(key, STOCKCHARTXLib.SeriesType.stochcstTypeLine, panel);
            _series[key].Indicator = type;
            _series[key].IndicatorLine = true;
            _series[key].Color = ColorTranslator.ToOle(Color.DodgerBlue);
            DefaultSettings(type, key);
            string second = SecondLine(type, key);
            if (second != null)
            {
                AddSeries(second, STOCKCHARTXLib.SeriesType.stochcstTypeLine, panel);
                _series[second].IndicatorLine = true;
                _series[second].Color = ColorTranslator.ToOle(Color.Orange);
            }
            ParameterDialog();
        }

        public void ShowIndicatorDialog(string key)
        {
            ParameterDialog();
        }

        private void ParameterDialog()
        {
            ShowDialog?.Invoke(this, EventArgs.Empty);
            HideDialog?.Invoke(this, EventArgs.Empty);
        }

        public int GetIndicatorCountByType(Indicator type)
        {
            return _series.Values.Count(s => s.Indicator == type);
        }

        public void RemoveSeries(string name)
        {
            _series.Remove(name);
        }

        public void RemoveAllSeries()
        {
            _series.Clear();
            _panels = 0;
            ClearAllSeries();
        }

        public void ClearAllSeries()
        {
            foreach (Series s in _series.Values)
                s.Values.Clear();
            _jdates.Clear();
            _first = 1;
            _last = 0;
        }

        /// <summary>
        /// Once no series holds a value, the records go too.
        /// </summary>
        public void ClearValues(string name)
        {
            Edit(name, s => s.Values = Enumerable.Repeat(NullValue, _jdates.Count).ToList());
            if (_series.Values.All(s => s.Values.All(v => v == NullValue)))
                ClearAllSeries();
        }

        /// <summary>
        /// Sets the series' value at the record of that date, making the record if none has it.
        /// A view that ends at the last record moves on with a new one.
        /// </summary>
        public void AppendValue(string name, double jdate, double value)
        {
            if (!_series.TryGetValue(name, out Series series)) return;
            int i = _jdates.BinarySearch(jdate);
            if (i < 0)
            {
                i = ~i;
                _jdates.Insert(i, jdate);
                foreach (Series s in _series.Values)
                    s.Values.Insert(i, NullValue);
                if (_last >= i) _last++;
                if (MaxDisplayRecords > 0 && VisibleRecordCount > MaxDisplayRecords)
                    _first = _last - MaxDisplayRecords + 1;
            }
            series.Values[i] = value;
        }

        public void EditValue(string name, double jdate, double value)
        {
            int i = _jdates.BinarySearch(jdate);
            if (i >= 0) Edit(name, s => s.Values[i] = value);
        }

        public double GetValue(string name, int record)
        {
            return _series.TryGetValue(name, out Series s) && record >= 1 && record <= s.Values.Count ? s.Values[record - 1] : NullValue;
        }

        public double GetJDate(string name, int record)
        {
            return _series.ContainsKey(name) && record >= 1 && record <= _jdates.Count ? _jdates[record - 1] : NullValue;
        }

        public double GetMaxValue(string name)
        {
            return _series.TryGetValue(name, out Series s) && s.Values.Any(v => v != NullValue) ? s.Values.Where(v => v != NullValue).Max() : NullValue;
        }

        public int GetPanelBySeriesName(string name)
        {
            return _series.TryGetValue(name, out Series s) ? s.Panel : -1;
        }

        public int get_SeriesColor(string name)
        {
            return _series.TryGetValue(name, out Series s) ? s.Color : 0;
        }

        public void set_SeriesColor(string name, int color)
        {
            Edit(name, s => s.Color = color);
        }

        public void set_SeriesVisible(string name, bool visible)
        {
            Edit(name, s => s.Visible = visible);
        }

        public int get_SeriesWeight(string name)
        {
            return _series.TryGetValue(name, out Series s) ? s.Weight : 0;
        }

        public void set_SeriesWeight(string name, int weight)
        {
            Edit(name, s => s.Weight = weight);
        }

        public void SetSeriesUpDownColors(string name, uint upColor, uint downColor)
        {
            Edit(name, s => s.Settings["UpDownColors"] = new[] { upColor, downColor });
        }

        public void set_IndPropStr(string key, short param, string value)
        {
            Edit(key, s => s.Settings["IndProp" + param] = value);
        }

        public void set_IndPropInt(string key, short param, short value)
        {
            Edit(key, s => s.Settings["IndProp" + param] = value);
        }

        public void set_IndPropDbl(string key, short param, double value)
        {
            Edit(key, s => s.Settings["IndProp" + param] = value);
        }

        public void EnumSeries()
        {
            foreach (string name in _series.Keys.ToList())
                EnumSeriesEvent?.Invoke(this, new _DStockChartXEvents_EnumSeriesEvent(name));
        }

        public void EnumIndicators()
        {
            foreach (KeyValuePair<Indicator, string> i in IndicatorNames)
                EnumIndicator?.Invoke(this, new _DStockChartXEvents_EnumIndicatorEvent((int)i.Key, i.Value));
        }

        public void EnumPriceStyles()
        {
            foreach (string name in Enum.GetNames(typeof(PriceStyle)))
                EnumPriceStyle?.Invoke(this, new _DStockChartXEvents_EnumPriceStyleEvent(name));
        }

        private void Edit(string name, Action<Series> edit)
        {
            if (_series.TryGetValue(name, out Series s)) edit(s);
        }

        #endregion

        #region Objects

        public void DrawHorizontalLine(int panel, double price, string key, string lineCaption)
        {
            SetObject(key, "Panel", panel);
            SetObject(key, "Text", lineCaption);
            SetObjectPosition(default(ObjectType), key, 0, price, 0, price);
        }

        public void DrawTrendLine(int panel, double leftValue, int leftRecord, double rightValue, int rightRecord, string key)
        {
            SetObject(key, "Panel", panel);
            SetObjectPosition(default(ObjectType), key, leftRecord, leftValue, rightRecord, rightValue);
        }

        public void AddSymbolObject(int panel, double value, int record, SymbolType type, string key, string text)
        {
            SetObject(key, "Panel", panel);
            SetObject(key, "Symbol", type);
            SetObject(key, "Text", text);
            SetObjectPosition(default(ObjectType), key, record, value, record, value);
        }

        public void SetObjectPosition(ObjectType type, string key, int startRecord, double startValue, int endRecord, double endValue)
        {
            SetObject(key, "StartRecord", startRecord);
            SetObject(key, "StartValue", startValue);
            SetObject(key, "EndRecord", endRecord);
            SetObject(key, "EndValue", endValue);
        }

        public double GetObjectEndValue(ObjectType type, string key)
        {
            return GetObject(key, "EndValue", NullValue);
        }

        public void RemoveObject(ObjectType type, string key)
        {
            _objects.Remove(key);
        }

        public void RemoveSymbolObject(string key)
        {
            _objects.Remove(key);
        }

        public void ClearDrawings()
        {
            _objects.Clear();
        }

        public void set_ObjectColor(ObjectType type, string key, uint color) { SetObject(key, "Color", color); }
        public void set_ObjectSelectable(ObjectType type, string key, bool selectable) { SetObject(key, "Selectable", selectable); }
        public void set_ObjectText(ObjectType type, string key, string text) { SetObject(key, "Text", text); }
        public void set_ObjectStyle(ObjectType type, string key, int style) { SetObject(key, "Style", style); }
        public int get_ObjectStyle(ObjectType type, string key) { return GetObject(key, "Style", 0); }
        public void set_ObjectWeight(ObjectType type, string key, int weight) { SetObject(key, "Weight", weight); }
        public int get_ObjectWeight(ObjectType type, string key) { return GetObject(key, "Weight", 1); }
        public void set_ObjectFillStyle(string key, ObjectType type, FillStyle style) { SetObject(key, "FillStyle", style); }
        public FillStyle get_ObjectFillStyle(string key, ObjectType type) { return GetObject(key, "FillStyle", FillStyle.scFillStyleTransparent); }
        public void set_ObjectZOrder(string key, ObjectType type, ZOrder order) { SetObject(key, "ZOrder", order); }
        public void set_ExtendTrendLineLeft(string key, bool extend) { SetObject(key, "ExtendLeft", extend); }
        public void set_ExtendTrendLineRight(string key, bool extend) { SetObject(key, "ExtendRight", extend); }
        public void set_FiboRetracementLevelCount(string key, short count) { SetObject(key, "FiboLevelCount", count); }
        public void set_FiboRetracementLevelValue(string key, short level, double value) { SetObject(key, "FiboLevelValue" + level, value); }
        public void set_FiboRetracementLevelColor(string key, short level, uint color) { SetObject(key, "FiboLevelColor" + level, color); }

        private void SetObject(string key, string setting, object value)
        {
            if (!_objects.TryGetValue(key, out Dictionary<string, object> settings))
                _objects[key] = settings = new Dictionary<string, object>();
            settings[setting] = value;
        }

        private T GetObject<T>(string key, string setting, T otherwise)
        {
            return _objects.TryGetValue(key, out Dictionary<string, object> settings) && settings.TryGetValue(setting, out object value) ? (T)value : otherwise;
        }

        #endregion

        #region What the renderer draws, prints and saves: none of it here

        public void ShowLastTick(string name, double value) { }
        public void ShowDateSeparator(int style, int weight, uint color) { }
        public void HideDateSeparator() { }
        public void ResetYScale(int panel) { }
        public void ZoomUserDefined() { }
        public void AddUserTrendLine(string key) { }
        public void AddUserDefinedText(string key) { }
        public void DrawLineStudy(StudyType type, string key) { }
        public void AddTrendLineWatch(string trendLineName, string seriesName) { }
        public void PrintChart() { }
        public void SaveFile(string fileName) { }
        public void LoadFile(string fileName) { }
        public void SaveObjectTemplate(string fileName) { }
        public void LoadObjectTemplate(string fileName) { }
        public void LoadGeneralTemplate(string fileName) { }

        /// <summary>
        /// Saves nothing, and 0 tells the caller so.
        /// </summary>
        public int SaveGeneralTemplate(string fileName)
        {
            return 0;
        }

        public void SaveChartBitmap(string fileName)
        {
            using (var bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
            {
                DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                bitmap.Save(fileName);
            }
        }

        #endregion

        #region Drawing and mouse

        public void Freeze(bool freeze)
        {
            _frozen = freeze;
        }

        public new void Update()
        {
            CalculateIndicators();
            if (_frozen) return;
            Invalidate();
            base.Update();
        }

        /// <summary>
        /// One line for each visible close series and indicator line over the visible records, in
        /// its panel on that panel's scale; then PaintEvent for each panel.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(ChartBackColor);
            int first = Math.Max(1, _first), last = Math.Min(_last, _jdates.Count);
            if (last > first)
            {
                foreach (PanelArea panel in Panels(first, last))
                    foreach (Series s in panel.Lines)
                        using (var pen = new Pen(ColorTranslator.FromOle(s.Color), s.Weight))
                        {
                            // A close's line passes over the records of other symbols; a record with
                            // no value breaks an indicator's line (the super-trend's two parts).
                            var points = new List<PointF>();
                            for (int r = first; r <= last + 1; r++)
                            {
                                if (r <= last && s.Values[r - 1] != NullValue)
                                {
                                    points.Add(new PointF((r - first) * (ClientSize.Width - 1f) / (last - first), panel.Y(s.Values[r - 1])));
                                    continue;
                                }
                                if (r <= last && !s.IndicatorLine) continue;
                                if (points.Count > 1)
                                    e.Graphics.DrawLines(pen, points.ToArray());
                                points.Clear();
                            }
                        }
            }
            base.OnPaint(e);
            for (int panel = 0; panel < _panels; panel++)
                PaintEvent?.Invoke(this, new _DStockChartXEvents_PaintEvent(panel));
        }

        /// <summary>
        /// The value at a height of the drawing, on the price panel's scale.
        /// </summary>
        public double GetYValueByPixel(int pixel)
        {
            int first = Math.Max(1, _first), last = Math.Min(_last, _jdates.Count);
            PanelArea price = Panels(first, last).FirstOrDefault();
            if (price == null || price.Min > price.Max) return NullValue;
            return price.Max - (pixel - price.Top) * (price.Max - price.Min) / Math.Max(1, price.Height - 1);
        }

        private class PanelArea
        {
            public List<Series> Lines;
            public int Top, Height;
            public double Min, Max;

            public float Y(double value)
            {
                return (float)(Top + (Max - value) * (Height - 1) / (Max - Min));
            }
        }

        /// <summary>
        /// The panels that hold a visible line, top down by number; the first, the price panel, is
        /// twice as high as each other. A panel's scale spans its lines' values over the records
        /// from first to last (Min over Max when it has none).
        /// </summary>
        private List<PanelArea> Panels(int first, int last)
        {
            var panels = _series.Where(kv => kv.Value.Visible && (kv.Key.EndsWith(".close") || kv.Value.IndicatorLine))
                .GroupBy(kv => kv.Value.Panel).OrderBy(g => g.Key)
                .Select(g => new PanelArea { Lines = g.Select(kv => kv.Value).ToList() }).ToList();
            int top = 0;
            for (int i = 0; i < panels.Count; i++)
            {
                PanelArea panel = panels[i];
                var values = panel.Lines.SelectMany(s => s.Values.Skip(first - 1).Take(last - first + 1)).Where(v => v != NullValue).ToList();
                panel.Min = values.Count > 0 ? values.Min() : 1;
                panel.Max = values.Count > 0 ? values.Max() : 0;
                if (panel.Max == panel.Min) panel.Max = panel.Min + 1;
                panel.Top = top;
                panel.Height = ClientSize.Height * (i == 0 ? 2 : 1) / (panels.Count + 1);
                top += panel.Height;
            }
            return panels;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int first = Math.Max(1, _first), last = Math.Min(_last, _jdates.Count);
            int record = last < first ? 0 : first + (int)Math.Round((double)e.X * (last - first) / Math.Max(1, ClientSize.Width - 1));
            MouseMoveEvent?.Invoke(this, new _DStockChartXEvents_MouseMoveEvent(record, e.Y));
        }

        /// <summary>
        /// Raised as a button goes down, while the parts still read it in Control.MouseButtons
        /// (the right one opens their context menu).
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            ClickEvent?.Invoke(this, e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            DoubleClickEvent?.Invoke(this, e);
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }

        #endregion
    }
}
