/*
 * Finds crossovers between a short and a long exponential moving average of the chart symbol's
 * close price, and records each one as a buy or sell signal. Compute adds two hidden indicator
 * series to the chart, redraws it so their values exist, and scans the records from EndRecordCount
 * up to the current count. It then removes both series. The crossover flags and the result list
 * persist between calls, so each run only adds signals for new records. Setting EndRecordCount to
 * zero clears the results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppLogs;
using STOCKCHARTXLib;
using AxSTOCKCHARTXLib;

namespace Charting.Graph
{
    public class EMA : ISignal
    {
        #region Constant, Veriables
        private readonly AxStockChartX _chart;
        private readonly List<SignalResult> _result;
        private const double NULL = -987654321; // not exist

        /// <summary>
        /// _mh and _ml mark that the short EMA was last above or below the long one; they are not
        /// reset with the results, so a crossover spanning two runs is still caught.
        /// </summary>
        private bool _mh, _ml, _isAvailable;
        private int _endRecordCount;
        #endregion

        #region Constructor

        public EMA(AxStockChartX chart)
        {
            LastResultCount = 0;

            this._chart = chart;
            _result = new List<SignalResult>();
        }

        #endregion

        #region interface

        private object[] _argsVal = new object[] { 14, 26 };

        public object[] ArgsVal
        {
            get { return _argsVal; }
            set { _argsVal = value; }
        }

        public void Compute()
        {
            MakeIndicator();
        }
        
        private void MakeIndicator()
        {
            try
            {
                sigkey = "EMA";

                _isAvailable = false;
                var rec = _chart.RecordCount;
                // With the default long length of 26, at least 52 records are needed before
                // anything is computed.
                if (rec < (int)_argsVal[1] * 2)
                    return;

                // Returns when no records were added since the last run; the finally block still
                // removes the series.
                if (rec <= EndRecordCount)
                    return;
                
                //indicator chart add
                int indPanel = _chart.AddChartPanel();

                //EMA 1
                _chart.AddIndicatorSeries(Indicator.indExponentialMovingAverage, "EMA1SIG", indPanel, false);
                _chart.set_IndPropStr("EMA1SIG", (short)IndPropertyID.indID_StrINDDATASRCDATAFIELD, _chart.Symbol + ".close");
                // The boxed argument must be an int; any other type throws here, and the exception
                // is logged.
                _chart.set_IndPropInt("EMA1SIG", (short)IndPropertyID.indID_NINDLENGTH, (short)(int)_argsVal[0]);
                _chart.set_SeriesVisible("EMA1SIG", false);
                UpdateChart();
                
                //EMA 2
                _chart.AddIndicatorSeries(Indicator.indExponentialMovingAverage, "EMA2SIG", indPanel, false);
                _chart.set_IndPropStr("EMA2SIG", (short)IndPropertyID.indID_StrINDDATASRCDATAFIELD, _chart.Symbol + ".close");
                _chart.set_IndPropInt("EMA2SIG", (short)IndPropertyID.indID_NINDLENGTH, (short)(int)_argsVal[1]);
                _chart.set_SeriesVisible("EMA2SIG", false);
                UpdateChart();

                //Signal Compute
                Prepare("EMA1SIG", "EMA2SIG", rec);
                // Stored only after the scan succeeds, so a failed run rescans the same range next
                // time.
                EndRecordCount = rec;
            }
            catch (Exception e)
            {
                Logs.Write(e);
            }
            finally
            {
                // Runs on every exit path, so the temporary series never stay on the chart.
                _chart.RemoveSeries("EMA1SIG");
                _chart.RemoveSeries("EMA2SIG");
                UpdateChart();
            }
        }

        //calcuated signal
        private void Prepare(string sig1, string sig2, int rec)
        {
            // Records where either series equals the NULL marker are skipped without changing the
            // flags.
            for (var i = EndRecordCount; i < rec; ++i)
            {
                var val1 = _chart.GetValue(sig1, i);
                if (val1 == NULL) continue;

                var val2 = _chart.GetValue(sig2, i);
                if (val2 == NULL) continue;

                // Trace: above sets _mh; then below emits Sell, clears _mh and sets _ml; then
                // above again emits Buy and clears _ml. Equal values change nothing.
                if (!_ml && val1 > val2) _mh = true;
                else
                {
                    if (_mh && val1 < val2)
                    {
                        var ret = new SignalResult(i, TargetSignal.Sell, string.Concat("EMA (SELL ", _argsVal[0], ",", _argsVal[1], ")"));
                        _result.Add(ret);
                        _mh = false;
                        _isAvailable = true;
                    }

                    if (val1 < val2) _ml = true;
                    else if (_ml && val1 > val2)
                    {
                        var ret = new SignalResult(i, TargetSignal.Buy, string.Concat("EMA (BUY ", _argsVal[0], ",", _argsVal[1], ")"));
                        _result.Add(ret);
                        _ml = false;
                        _isAvailable = true;
                    }
                }
            }
        }

        private void UpdateChart()
        {
            // Redraw errors are swallowed so that a failed redraw never aborts signal computation
            // or cleanup.
            try
            {
                _chart.Update();
            }
            catch {}
        }

        public void SetParams(params object[] args)
        {
            // Replaces the whole array: index 0 is the short length and index 1 the long length,
            // both boxed ints.
            this._argsVal = args;
        }

        public List<SignalResult> GetResults()
        {
            // Returns the live list, which later runs keep appending to.
            return _result;
        }

        #endregion

        #region Properties

        public string sigkey { get; set; }
        public bool IsSelect { get; set; }
        public bool IsDefaultSel { get; set; }
        public bool IsAvailable
        {
            get { return _isAvailable; }
        }
        public int LastResultCount { get; set; }
        public int EndRecordCount
        {
            get { return _endRecordCount; }
            set
            {
                // Zero restarts the scan from the first record, so old signals are dropped to
                // avoid duplicates.
                if (value == 0)
                {
                    _result.Clear();
                    LastResultCount = 0;
                }
                _endRecordCount = value;
            }
        }

        #endregion
    }
}
