/*
 * Finds RSI buy and sell points by adding a hidden RSI series over the chart's close prices,
 * reading it record by record against a low and a high threshold, and removing the series
 * afterwards. Like MACD, it scans only records from EndRecordCount onward. It keeps its crossing
 * state in _mh and _ml across calls and builds up SignalResult entries until EndRecordCount is set
 * to 0.
 */
using System;
using System.Collections.Generic;
using AppLogs;
using AxSTOCKCHARTXLib;
using STOCKCHARTXLib;

namespace Charting.Graph
{
    public class RSI : ISignal
    {
        #region Constructor

        private readonly AxStockChartX _chart;
        private readonly List<SignalResult> _result;
        private const double Null = -987654321;
        private bool _mh;
        private bool _ml;
        private bool _isAvailable;
        private int _endRecordCount;
        public bool IsSelect { get; set; }
        public bool IsDefaultSel { get; set; }

        /// <summary>
        /// Order: RSI length, low threshold, high threshold; all three are unboxed with (int).
        /// </summary>
        private object[] _args = new object[] { 14, 30, 70 };
        public RSI(AxStockChartX chart)
        {
            LastResultCount = 0;
            _chart = chart;
            _result = new List<SignalResult>();
        }

        #endregion 

        public object[] ArgsVal { get { return _args; } set { _args = value; } }

        public void Compute()
        {
            MakeIndicator();
        }

        private void MakeIndicator()
        {
            try
            {
                sigkey = "RSI";
                _isAvailable = false;
                var totrec = _chart.RecordCount;
                // With the default length 14, at least 28 records are required before anything is
                // computed.
                if (totrec < (int)_args[0] * 2) return;
                if (totrec <= EndRecordCount) return;

                var panelno2 = _chart.AddChartPanel();
                _chart.AddIndicatorSeries(Indicator.sccRSI, "RSISIG", panelno2, false);
                _chart.set_IndPropStr("RSISIG", (short) IndPropertyID.indID_StrINDDATASRCDATAFIELD, _chart.Symbol + ".close");
                _chart.set_IndPropInt("RSISIG", (short)IndPropertyID.indID_NINDLENGTH, (short)(int)_args[0]);
                _chart.set_SeriesVisible("RSISIG", false);

                UpdateChart();
                // The chart is updated before Prepare so the RSI values exist when they are read.
                Prepare("RSISIG", totrec);
                EndRecordCount = totrec;
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
            finally
            {
                _chart.RemoveSeries("RSISIG");
                UpdateChart();
            }
        }

        private void UpdateChart()
        {
            try
            {
                _chart.Update();
            }
            catch
            { }
        }

        private void Prepare(string k, int rec)
        {
            var @low = (int)_args[1];
            var high = (int)_args[2];
            for (var i = EndRecordCount; i < rec; i++)
            {
                var val = _chart.GetValue(k, i);
                if (val != Null)
                {
                    // With 30/70: a reading of 25 sets _mh, and the next reading above 30 adds
                    // Buy. A reading of 75 sets _ml, and the next reading below 70 adds Sell.
                    // While _ml is set, even a reading of 25 takes the else path, adds that Sell
                    // and does not set _mh.
                    if (!_ml && val < @low)
                        _mh = true;
                    else
                    {
                        if (_mh && val > low)
                        {
                            var siginfo = new SignalResult(i, TargetSignal.Buy, "RSI (BUY)");
                            _result.Add(siginfo);
                            _mh = false;
                            _isAvailable = true;
                        }
                        if (val > high)
                            _ml = true;
                        else if (_ml && val < high)
                        {
                            var siginfo = new SignalResult(i, TargetSignal.Sell, "RSI (SELL)");
                            _result.Add(siginfo);
                            _ml = false;
                            _isAvailable = true;
                        }
                    }
                }
            }
        }

        public void SetParams(params object[] args)
        {
            _args = args;
        }

        public List<SignalResult> GetResults()
        {
            return _result;
        }

        public string sigkey { get; set; }
        public bool IsAvailable { get { return _isAvailable; } }

        public int LastResultCount { get; set; }
        public int EndRecordCount
        {
            get { return _endRecordCount; }
            set
            {
                // Zero is the reset value: it also discards the results, so the next Compute
                // rescans from record 0.
                if (value == 0)
                {
                    _result.Clear();
                    LastResultCount = 0;
                }
                _endRecordCount = value;
            }
        }
    }
}
