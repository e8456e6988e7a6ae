/*
 * Binds one instrument to a StockChartX chart control and feeds it prices from a ChartDataBase
 * source: an Eod source in history mode, an RTD source in real-time mode. A base symbol owns the
 * main panel with close, open, high, low and hidden volume series. A compared symbol adds only a
 * close line. SetChartSymbol records the instrument and calls AddSymbolSeries, which builds the
 * series and then SetChartMode, where the old source is disposed and a new one is created,
 * subscribed and pointed at the symbol. Data events from other threads are posted to the control's
 * thread and appended only while the user is not editing, drawing, choosing an indicator or
 * viewing a dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using AxSTOCKCHARTXLib;
using Charting.ChartData;
using static Charting.Graph.Customize;
using NLog;
using STOCKCHARTXLib;
using Symbols;

namespace Charting.Graph
{
    public partial class ChartSymbol : IDisposable
    {
        private delegate void DelegateAddEditFunction(string sName, double jDate, double dValue);

        private const double Null = -987654321;
        private readonly CancellationToken _cancellationToken;

        private readonly AxStockChartX _chartX;
        private readonly ChartCtrl _baseCtrl;
        private DelegateAddEditFunction _addEditValue;
        /// <summary>
        /// Static, so one lock serialises mode switches and history reloads across every
        /// ChartSymbol instance.
        /// </summary>
        private static readonly object Locker = new object();

        public String DisplayName;
        public Boolean IsSector;
        public String Name;
        public Int32 Token;
        private ChartDataBase _chartData;
        private double _compareFactor;

        private bool _isCompareFirstPoint = true;
        private String _scripType = "CM";
        private bool _isHistory;
        private int _mid;
        

        private SeriesType _seriesType = SeriesType.Candlestick;

        /// <summary>
        /// Sets no instrument, so _mid, Token and Name keep their defaults until SetChartSymbol
        /// runs. A non-base symbol starts as a line series.
        /// </summary>
        public ChartSymbol(AxStockChartX chart, bool isBase, ChartCtrl bChartCtrl, CancellationToken cancellationToken)
        {
            _cancellationToken = cancellationToken;
            _chartX = chart;
            _baseCtrl = bChartCtrl;
            IsBase = isBase;
            _isHistory = false;
            if (!isBase) _seriesType = SeriesType.Line;
        }

        public ChartSymbol(Boolean isSector, Int32 token, String name, String scriptype, AxStockChartX chart, bool isBase)
        {
            _chartX = chart;
            IsBase = isBase;
            IsSector = isSector;
            Token = token;
            Name = name;
            _scripType = scriptype;

            // Joins the market name, a space, and then the raw name for "CM" scrip types or the
            // symbol's display name otherwise.
            DisplayName = Symbols.Symbols.MarketName(token) + " " + (scriptype == "CM" ? name : Symbols.Symbols.DisplayName(token));
			if(IsBase)
            	_chartX.Symbol = DisplayName;
        }

        public int MainPanel { get; set; }

        public Boolean IsBase { get; set; }
		
        public void SetChartSymbol(Boolean isSector, Int32 token, String name, String scriptype, ChartingStyle seriesType, Boolean isHistory)
        {
            // Repeating the same token and name is a no-op, even when the series type or history
            // flag passed in differs.
            if (token == Token && name == Name)
                return;

            // Converts by numeric value, so ChartingStyle members map to SeriesType members with
            // the same number.
            _seriesType = (SeriesType)seriesType;

            _isHistory = isHistory;
			// Sector symbols take their market ID from SIMap by name; others take it from Symbols
			// by token.
			_mid = isSector ? SIMap.IndexMarketID( name) : Symbols.Symbols.MarketID(token);
            IsSector = isSector;
            Token = token;
            Name = name;
            _scripType = scriptype;
            DisplayName = Symbols.Symbols.MarketName(token) + (scriptype == "CM" ? name : Symbols.Symbols.DisplayName(token));
            DisplayName = DisplayName.Replace(".", ","); // series не любят точки в названии
			if (IsBase)
				_chartX.Symbol = DisplayName;
            // Must be set before AddSymbolSeries, because SetChartMode derives the RTD divider
            // from it: 4 decimals for NSECUR gives 10000, otherwise 100.
            _chartX.ScalePrecision = Symbols.Symbols.Segment(token) == (int)Core.Helper.Segment.NSECUR ? 4 : 2;
            AddSymbolSeries();
        }

        public Boolean ChangeSeriesType(SeriesType seriesType)
        {
            // Only the base symbol owns the open, high and low series, so a compared symbol
            // changes nothing here.
            if (!IsBase)
                return false;

            _seriesType = seriesType;

            // Line mode hides open, high and low so that only the close series draws. Any other
            // type shows all four.
            if (_seriesType == SeriesType.Line)
            {
                _chartX.SeriesVisible[DisplayName + ".open"] = false;
                _chartX.SeriesVisible[DisplayName + ".high"] = false;
                _chartX.SeriesVisible[DisplayName + ".low"] = false;
            }
            else
            {
                _chartX.SeriesVisible[DisplayName + ".open"] = true;
                _chartX.SeriesVisible[DisplayName + ".high"] = true;
                _chartX.SeriesVisible[DisplayName + ".low"] = true;
            }

            _chartX.SeriesType[DisplayName + ".close"] = seriesType;
            _chartX.SeriesType[DisplayName + ".open"] = seriesType;
            _chartX.SeriesType[DisplayName + ".high"] = seriesType;
            _chartX.SeriesType[DisplayName + ".low"] = seriesType;

            UpdateChart();
            return false;
        }

        public void UnsubscribeEvent()
        {
            if (_chartData != null)
            {
                _chartData.UnsubscribeEvent();
            }
        }

        public void SubscribeEvent()
        {
            if (_chartData == null)
                return;
            _chartData.SubscribeEvent();
        }

        public List<SymbolData> AggregatedDate()
        {
            return _chartData.AggregatedData();
        }

        public void AddSymbolSeries()
        {
            if (IsBase)
            {
                // Removes every series on the chart, including those of compared symbols, then
                // stores the new panel's index in MainPanel.
                _chartX.RemoveAllSeries();
                MainPanel = _chartX.AddChartPanel();
                
                _chartX.PanelMargin(1, 20);
                _chartX.AddSeries(DisplayName + ".close", SeriesType.Candlestick, MainPanel);
                _chartX.AddSeries(DisplayName + ".open", SeriesType.Candlestick, MainPanel);
                _chartX.AddSeries(DisplayName + ".high", SeriesType.Candlestick, MainPanel);
                _chartX.AddSeries(DisplayName + ".low", SeriesType.Candlestick, MainPanel);

                _chartX.AddSeries(DisplayName + ".volume", SeriesType.Bar, MainPanel);

                _chartX.SeriesVisible[DisplayName + ".volume"] = false;
                _chartX.SeriesColor[DisplayName + ".close"] = System.Drawing.ColorTranslator.ToOle(CustomizeInfoInstance.PriceColor);
            }
            else
            {
                // A compared symbol draws on this instance's MainPanel value and takes the next
                // colour from ColorSelector.
                _chartX.AddSeries(DisplayName + ".close", SeriesType.Line, MainPanel);
                _chartX.SeriesColor[DisplayName + ".close"] = ColorSelector.NextColor();
            }
            // The series must exist before SetChartMode starts a data source that will append to
            // them.
            ChangeSeriesType(_seriesType);
            SetChartMode();
        }

        public void IntraHistory(Int32 ndays)
        {
            // Does nothing in history mode. Otherwise it freezes the chart around the reload, and
            // unfreezing redraws it.
            if (_isHistory)
                return;
            FreezeChart(true);
            _compareFactor = 0;
            _chartData.IntraHistory(ndays);
            FreezeChart(false);
        }

        public void SetTimeFactor(Int32 timeFactor, bool isControlChange, int intraAggregateMin)
        {
            if (_chartData == null) return;
            // The compare factor is reset to 0 whenever the loaded data changes.
            _compareFactor = 0;
            _chartData.SetTimeFactor(timeFactor, isControlChange, intraAggregateMin);
        }

        public void SetHistoryPeriod(Int32 months)
        {
            FreezeChart(true);
            _compareFactor = 0;
            lock (Locker)
            {
                _chartData.SetHistoryPeriod(months);
            }
            FreezeChart(false);
        }

        private void FreezeChart(Boolean freeze)
        {
            if (_chartX.InvokeRequired)
            {
                try
                {
                    // Off the UI thread the freeze is posted asynchronously. An
                    // ObjectDisposedException from a closed control is ignored.
                    _chartX.BeginInvoke(new MethodInvoker(() =>
                    {
                        _chartX.Freeze(freeze);
                        if (!freeze)
                        {
                            UpdateChart();
                        }
                    }
                        ));
                }
                catch (ObjectDisposedException)
                {
                }
            }
            else
            {
                if (!_chartX.IsDisposed)
                {
                    _chartX.Freeze(freeze);
                    if (!freeze)
                    {
                        try
                        {
                            UpdateChart();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        public void SetLineSeriesColor()
        {
            _chartX.SeriesColor[DisplayName + ".close"] = System.Drawing.ColorTranslator.ToOle(CustomizeInfoInstance.PriceColor);
        }

        public void ChangeChartMode(Boolean isHistory)
        {
            lock (Locker)
            {
                // Setting the flag and rebuilding the source happen under the shared lock, so a
                // history reload cannot interleave with the switch.
                _isHistory = isHistory;
                SetChartMode();
            }
        }

        private void ClearSeries()
        {
            if (IsBase)
            {
                // The base symbol clears by the chart's Symbol, which SetChartSymbol sets to
                // DisplayName.
                _chartX.ClearValues(_chartX.Symbol + ".close");
                _chartX.ClearValues(_chartX.Symbol + ".open");
                _chartX.ClearValues(_chartX.Symbol + ".high");
                _chartX.ClearValues(_chartX.Symbol + ".low");
                _chartX.ClearValues(_chartX.Symbol + ".volume");
            }
            else
            {
                _chartX.ClearValues(DisplayName + ".close");
            }
            UpdateChart();
        }

        public void ClearTicksData()
        {
            _chartData.ClearTicks();
        }

        private void SetChartMode()
        {
            // Dispose here only detaches and releases the previous data source; the chart and its
            // series stay.
            if (_chartData != null)
                Dispose();

            if (_isHistory)
            {
                _chartData = new Eod(_cancellationToken);
            }
            else
            {
                _chartData =
                    new RTD(_cancellationToken)
                    {
                        Divider =
                            (_chartX.ScalePrecision == 4 ? 10000 : 100)
                    };
            }

            _chartData.ChartDataUpdate += ChartDataUpdate;
            _chartData.ChartDataUpdateList += ChartDataUpdateList;
            _compareFactor = 0;
            // The source is created and subscribed first, so data it raises while changing symbol
            // reaches the handlers above.
            _chartData.ChangeSymbol(_mid, Token, Name, _scripType, IsSector);
            _chartX.RealTimeXLabels = !_isHistory; //This property specifies whether time series data will be treated as real-time data [where the graph continually scrolls to display the latest values.]
        }

        public void UpdateChart()
        {
            // Redraws are skipped while the user is interacting with the chart, and exceptions
            // from Update are swallowed.
            if (_chartX.UserEditing || _baseCtrl.IsDialogShown || _baseCtrl.IsUserDrawing || _baseCtrl.IsSelIndicator)
            {
                return;
            }
            try
            {
                _chartX.Update();
            }
            catch
            {
            }
        }

        private void ChartDataUpdate(SymbolData data, bool isEod)
        {
            // Drops events from the other mode, e.g. an EOD event that arrives after switching to
            // real time.
            if (_isHistory != isEod)
                return;

            if (_chartX.InvokeRequired)
            {
                try
                {
                    _chartX.BeginInvoke(new MethodInvoker(() =>
                                                           {
                                                               UpdateData(data);
                                                           }
                                    ));
                }
                catch (ObjectDisposedException)
                {
                }
            }
            else
            {
                if (!_chartX.IsDisposed)
                    UpdateData(data);
            }
        }

        private void UpdateData(SymbolData data)
        {
            // DataLoading stays true while the point is appended and the chart redrawn.
            _baseCtrl.DataLoading = true;
            AppendData(data);
            UpdateChart();
            _baseCtrl.DataLoading = false;
        }

        private void ChartDataUpdateList(IEnumerable<SymbolData> data, Boolean isEod)
        {
            if (_isHistory != isEod)
                return;

            if (_chartX.InvokeRequired)
            {
                try
                {
                    _chartX.BeginInvoke(new MethodInvoker(() =>
                    {
                        UpdateDataList(data);
                    }
                                    ));
                }
                catch (ObjectDisposedException)
                {
                }
            }
            else
            {
                if (!_chartX.IsDisposed)
                    UpdateDataList(data);
            }
            
        }

        private void UpdateDataList(IEnumerable<SymbolData> datas)
        {
            // The whole batch is dropped, not queued, if the user is interacting when it arrives.
            if (_chartX.UserEditing || _baseCtrl.IsDialogShown || _baseCtrl.IsUserDrawing || _baseCtrl.IsSelIndicator)
            {
                return;
            }
            _baseCtrl.DataLoading = true;
            foreach (SymbolData data in datas)
            {
                AppendData(data);
            }
            _baseCtrl.DataLoading = false;
            UpdateChart();
        }

        private void AppendData(SymbolData data)
        {
            if (_chartX.UserEditing || _baseCtrl.IsDialogShown || _baseCtrl.IsUserDrawing || _baseCtrl.IsSelIndicator)
            {
                return;
            }
            if (IsBase)
            {
                // Base and compared symbols store data differently, so each goes to its own update
                // method.
                BaseSymbolDataUpdate(data);
            }
            else
            {
                ComparedSymbolDataUpdate(data);
            }
        }

        private double ToJDate(DateTime dt)
        {
            // History dates drop the time of day; real-time dates keep hour and minute but drop
            // seconds, so 14:37:52 plots at 14:37.
            return _isHistory
                       ? _chartX.ToJulianDate(dt.Year, dt.Month, dt.Day, 0, 0, 0)
                       : _chartX.ToJulianDate(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, 0);
        }


        public void Dispose()
        {
            // Without a source this is a no-op. Handlers are removed before disposing, so the old
            // source can no longer raise events into this chart.
            if (_chartData == null)
                return;

            _chartData.ChartDataUpdate -= ChartDataUpdate;
            _chartData.ChartDataUpdateList -= ChartDataUpdateList;
            _chartData.UnsubscribeEvent();
            ((IDisposable)_chartData).Dispose();
            _chartData = null;
        }
    }
}
