/*
 * Adds a hidden stochastic indicator to the chart, scans its %K series against the main series for
 * crossings and stores each one as a buy or sell signal. Compute runs MakeIndicator, which builds
 * the series, calls Prepare over the records not yet scanned and then removes the series again.
 * The crossing flags, the result list and EndRecordCount persist between runs, so each run only
 * adds signals for newly arrived records. Setting EndRecordCount to zero clears the results and
 * restarts the scan from the first record.
 */
using System;
using System.Collections.Generic;
using AppLogs;
using AxSTOCKCHARTXLib;
using STOCKCHARTXLib;

namespace Charting.Graph
{
    /// <summary>
    /// Records crossings between the stochastic's %K series and the main series the chart adds.
    /// </summary>
    public class StochasticOscillator : ISignal
    {
        #region Constructor

        private readonly AxStockChartX _chart;
        private readonly List<SignalResult> _result;
        /// <summary>
        /// Values equal to this constant count as missing, and Prepare skips those records.
        /// </summary>
        private const double Null = -987654321;
        /// <summary>
        /// _mh means %K was above the main line and a sell is armed; _ml means %K was below and a
        /// buy is armed. Both carry over between Compute calls.
        /// </summary>
        private bool _mh;
        private bool _ml;
        private bool _isAvailable;
        /// <summary>
        /// Index of the first record not yet scanned.
        /// </summary>
        private int _endRecordCount;

        public bool IsSelect { get; set; }
        public bool IsDefaultSel { get; set; }

        /// <summary>
        /// Three lengths passed to the chart as length, length 2 and length 3; boxed ints only.
        /// </summary>
        private object[] _args = new object[] { 9, 3, 9 };
        public StochasticOscillator(AxStockChartX chart)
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
                sigkey = "STOCHASTIC";
                // Stays false unless this run finds at least one new signal.
                _isAvailable = false;
                var totrec = _chart.RecordCount;
                // With the default first length 9, at least 18 records are needed.
                if (totrec < (int)_args[0] * 2) return;
                // No records have arrived since the last run, so there is nothing to scan.
                if (totrec <= EndRecordCount) return;

                var panelno2 = _chart.AddChartPanel();
                _chart.AddIndicatorSeries(Indicator.sccStochastic, "STOCHASTICSIG", panelno2, false);
                // Takes the symbol itself, not its close, since the stochastic uses the high, low
                // and close of each record.
                _chart.set_IndPropStr("STOCHASTICSIG", (short) IndPropertyID.indID_StrINDDATASRCDATAFIELD, _chart.Symbol);
                _chart.set_IndPropInt("STOCHASTICSIG", (short)IndPropertyID.indID_NINDLENGTH, (short)(int)_args[0]);
                _chart.set_IndPropInt("STOCHASTICSIG", (short)IndPropertyID.indID_NINDLENGTH2, (short)(int)_args[1]);
                _chart.set_IndPropInt("STOCHASTICSIG", (short)IndPropertyID.indID_NINDLENGTH3, (short)(int)_args[2]);
                _chart.set_IndPropInt("STOCHASTICSIG", (short) IndPropertyID.indID_NINDMETHOD, 0);
                _chart.set_SeriesVisible("STOCHASTICSIG", false);

                // The chart is updated before Prepare so that GetValue reads values for the new
                // series.
                UpdateChart();
                Prepare("STOCHASTICSIG", totrec);
                // Set only after a run succeeds; if an exception occurs, the same range is scanned
                // again next time.
                EndRecordCount = totrec;
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
            finally
            {
                // The finally block also runs after the early returns above.
                _chart.RemoveSeries("STOCHASTICSIG");
                // The %K series is added by the chart with the indicator and must be removed as
                // well.
                _chart.RemoveSeries("STOCHASTICSIG %K");
                UpdateChart();
            }
        }

        /// <summary>
        /// Any exception from the chart update is dropped.
        /// </summary>
        private void UpdateChart()
        {
            try
            {
                _chart.Update();
            }
            catch
            { }
        }

        private void Prepare(string key, int rec)
        {
            for (var i = EndRecordCount; i < rec; i++)
            {
                var val1 = _chart.GetValue(key, i);
                if (val1 != Null)
                {
                    var val2 = _chart.GetValue(key + " %K", i);
                    if (val2 != Null)
                    {
                        // %K above the main line arms a sell; %K below arms a buy.
                        if (!_ml && val2 > val1)
                            _mh = true;
                        else
                        {
                            // Example: %K 50 over main 40 sets _mh; next %K 30 under 40 adds a
                            // Sell and sets _ml; next %K 45 over 40 adds a Buy and re-arms _mh.
                            if (_mh && val2 < val1)
                            {
                                var siginfo = new SignalResult(i, TargetSignal.Sell, "STOCHASTIC (SELL)");
                                _result.Add(siginfo);
                                _mh = false;
                                _isAvailable = true;
                            }
                            if (val2 < val1)
                                _ml = true;
                            else if (_ml && val2 > val1)
                            {
                                var siginfo = new SignalResult(i, TargetSignal.Buy, "STOCHASTIC (BUY)");
                                _result.Add(siginfo);
                                _ml = false;
                                _mh = true;
                                _isAvailable = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Elements must be boxed ints in length, length 2, length 3 order; otherwise the casts in
        /// MakeIndicator throw, and the exception is logged.
        /// </summary>
        public void SetParams(params object[] args)
        {
            _args = args;
        }

        /// <summary>
        /// The same list accumulates across runs until EndRecordCount is set to zero.
        /// </summary>
        public List<SignalResult> GetResults()
        {
            return _result;
        }

        public bool IsAvailable { get { return _isAvailable; } }

        public int LastResultCount { get; set; }

        public string sigkey { get; set; }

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
