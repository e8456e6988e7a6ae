/*
 * Finds crossovers between a shorter and a longer simple moving average of the close prices.
 * MakeIndicator adds two hidden SMA series to one new panel, Prepare walks the new records
 * comparing them, and the finally block removes both series. Results and the crossing flags carry
 * over between calls as in MACD and RSI. Each message includes both lengths, for example "SMA (BUY
 * 14,26)".
 */
using System;
using System.Collections.Generic;
using AppLogs;
using AxSTOCKCHARTXLib;
using STOCKCHARTXLib;

namespace Charting.Graph
{
    public class SMA : ISignal
    {
        #region Constructor

        private readonly AxStockChartX _chart;
        private readonly List<SignalResult> _result;
        private const double NULL = -987654321;
        private bool _mh;
        private bool _ml;
        private bool _isAvailable;
        private int _endRecordCount;

        /// <summary>
        /// The first element is the length of SMA1SIG and the second that of SMA2SIG. The
        /// minimum-record check uses the second, so with 26 at least 52 records are needed.
        /// </summary>
        private object[] _args = new object[] { 14, 26 };
        public SMA(AxStockChartX chart)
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
                sigkey = "SMA";
                _isAvailable = false;
                var totrec = _chart.RecordCount;
                if (totrec < (int)_args[1] * 2) return;
                if (totrec <= EndRecordCount) return;

                var panelno2 = _chart.AddChartPanel();
                _chart.AddIndicatorSeries(Indicator.sccSMA, "SMA1SIG", panelno2, false);
                _chart.set_IndPropStr("SMA1SIG", (short)IndPropertyID.indID_StrINDDATASRCDATAFIELD, _chart.Symbol + ".close");
                _chart.set_IndPropInt("SMA1SIG", (short)IndPropertyID.indID_NINDLENGTH, (short)(int)_args[0]);
                _chart.set_SeriesVisible("SMA1SIG", false);

                // An update follows each series setup, so both averages are computed before
                // Prepare reads them.
                UpdateChart();

                _chart.AddIndicatorSeries(Indicator.sccSMA, "SMA2SIG", panelno2, false);
                _chart.set_IndPropStr("SMA2SIG", (short)IndPropertyID.indID_StrINDDATASRCDATAFIELD, _chart.Symbol + ".close");
                _chart.set_IndPropInt("SMA2SIG", (short)IndPropertyID.indID_NINDLENGTH, (short)(int)_args[1]);
                _chart.set_SeriesVisible("SMA2SIG", false);

                UpdateChart();
                // SMA1SIG is read as val1 and SMA2SIG as val2.
                Prepare("SMA1SIG", "SMA2SIG", totrec);
                EndRecordCount = totrec;
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
            finally
            {
                // Both temporary series are removed whether the scan finished, returned early or
                // threw.
                _chart.RemoveSeries("SMA1SIG");
                _chart.RemoveSeries("SMA2SIG");
                UpdateChart();
            }
        }

        private void Prepare(string k, string k1, int rec)
        {
            for (var i = EndRecordCount; i < rec; i++)
            {
                var val1 = _chart.GetValue(k, i);
                if (val1 != NULL)
                {
                    var val2 = _chart.GetValue(k1, i);
                    if (val2 != NULL)
                    {
                        // With the defaults, SMA1 above SMA2 sets _mh. When SMA1 drops below, a
                        // Sell is added and _ml is set. When it rises back above, a Buy is added.
                        // A record missing either average is skipped and leaves the flags
                        // unchanged.
                        if (!_ml && val1 > val2)
                            _mh = true;
                        else
                        {
                            if (_mh && val1 < val2)
                            {
                                // The parameters are joined through ToString, so the message shows
                                // the values held at the time of the scan.
                                var siginfo = new SignalResult(i, TargetSignal.Sell, "SMA (SELL " + _args[0] + "," + _args[1] + ")");
                                _result.Add(siginfo);
                                _mh = false;
                                _isAvailable = true;
                            }
                            if (val1 < val2)
                                _ml = true;
                            else if (_ml && val1 > val2)
                            {
                                var siginfo = new SignalResult(i, TargetSignal.Buy, "SMA (BUY " + _args[0] + "," + _args[1] + ")");
                                _result.Add(siginfo);
                                _ml = false;
                                _isAvailable = true;
                            }
                        }
                    }
                }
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

        public void SetParams(params object[] args)
        {
            _args = args;
        }

        /// <summary>
        /// Returns the live list, so callers see later appends and the clear on EndRecordCount = 0.
        /// </summary>
        public List<SignalResult> GetResults()
        {
            return _result;
        }

        public string sigkey { get; set; }
        public bool IsSelect { get; set; }
        public bool IsDefaultSel { get; set; }
        public bool IsAvailable { get { return _isAvailable; } }

        public int LastResultCount { get; set; }
        public int EndRecordCount
        {
            get { return _endRecordCount; }
            set
            {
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
