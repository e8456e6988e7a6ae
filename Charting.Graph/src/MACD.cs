/*
 * Finds MACD crossover buy and sell points on the chart's close prices. It adds a hidden MACD
 * indicator series, reads its line and signal values record by record, then removes the series.
 * Compute works incrementally: each call scans only records from EndRecordCount up to the current
 * RecordCount and appends new SignalResult entries to a list that persists across calls. The
 * crossing flags _mh and _ml also carry over, so a cross spanning two updates is still caught.
 * Setting EndRecordCount to 0 clears the list so the next Compute rescans from the first record.
 */
using System;
using System.Collections.Generic;
using AppLogs;
using AxSTOCKCHARTXLib;
using STOCKCHARTXLib;

namespace Charting.Graph
{
    public class MACD : ISignal
    {
        private readonly AxStockChartX _chart;
        private readonly List<SignalResult> _result;
        /// <summary>
        /// Readings equal to this value are treated as empty. A record where either the MACD line
        /// or its signal has this value is skipped.
        /// </summary>
        private const double NULL = -987654321;
        /// <summary>
        /// _mh is set once the line has been above its signal, arming a Sell; _ml is set once it
        /// has been below, arming a Buy.
        /// </summary>
        private bool _mh;
        private bool _ml;
        private bool _isAvailable;
        private int _endRecordCount;
        public bool IsSelect { get; set; }
        public bool IsDefaultSel { get; set; }

        /// <summary>
        /// Parameters in order: indicator length, long moving-average length and signal length.
        /// Each is unboxed with (int), so every element must be a boxed int.
        /// </summary>
        private object[] _args = new object[] {26, 13, 9};

        public MACD(AxStockChartX chart)
        {
            LastResultCount = 0;
            _chart = chart;
            _result = new List<SignalResult>();
        }

        public object[] ArgsVal { get { return _args; } set { _args = value; } }

        public void Compute()
        {
            MakeIndicator();
        }

        private void MakeIndicator()
        {
            try
            {
                sigkey = "MACD";
                _isAvailable = false;
                var totrec = _chart.RecordCount;
                // Needs at least twice the first parameter (52 records with the default 26) and
                // some records not yet scanned. These returns still run the finally block.
                if (totrec < (int)_args[0] * 2) return;
                if (totrec <= EndRecordCount) return;

                var panelno2 = _chart.AddChartPanel();
                _chart.AddIndicatorSeries(Indicator.sccMACD, "MACDSIG", panelno2, false);
                _chart.set_IndPropStr("MACDSIG", (short) IndPropertyID.indID_StrINDDATASRCDATAFIELD, _chart.Symbol + ".close");
                _chart.set_IndPropInt("MACDSIG", (short)IndPropertyID.indID_NINDLENGTH, (short)(int)_args[0]);
                _chart.set_IndPropInt("MACDSIG", (short)IndPropertyID.indID_NINDLONGMALEN, (short)(int)_args[1]);
                _chart.set_IndPropInt("MACDSIG", (short)IndPropertyID.indID_NINDSIGNALLEN, (short)(int)_args[2]);
                _chart.set_IndPropInt("MACDSIG", (short)IndPropertyID.indID_NINDUSECLOSE, 1);
                _chart.set_SeriesVisible("MACDSIG", false);
                _chart.set_SeriesVisible("MACDSIG SIGNAL", false);                

                UpdateChart();
                // Update runs before Prepare so the indicator values are calculated by the time
                // GetValue reads them.
                Prepare("MACDSIG", totrec);
                EndRecordCount = totrec;

            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
            finally
            {
                // Runs after success, exception and early return alike, so the temporary series
                // are removed after every Compute.
                _chart.RemoveSeries("MACDSIG");
                _chart.RemoveSeries("MACDSIG SIGNAL");
                UpdateChart();
            }
        }

        private void UpdateChart()
        {
            try
            {
                _chart.Update();
            }
            catch { }
        }

        private void Prepare(string k, int rec)
        {
            for (var i = EndRecordCount; i < rec; i++)
            {
                var val = _chart.GetValue(k, i);
                if (val != NULL)
                {
                    var signal = _chart.GetValue(k + " SIGNAL", i);
                    if (signal != NULL)
                    {
                        // Example: a line above its signal sets _mh. A later bar below it adds
                        // Sell, clears _mh and sets _ml. A later bar above adds Buy and clears
                        // _ml, and the next bar above sets _mh again. Bars where line equals
                        // signal change nothing.
                        if (!_ml && val > signal)
                            _mh = true;
                        else
                        {
                            if (_mh && val < signal)
                            {
                                var siginfo = new SignalResult(i, TargetSignal.Sell, "MACD (SELL)");
                                _result.Add(siginfo);
                                _mh = false;
                                _isAvailable = true;
                            }

                            if (val < signal)
                                _ml = true;
                            else if (_ml && val > signal)
                            {
                                var siginfo = new SignalResult(i, TargetSignal.Buy, "MACD (BUY)");
                                _result.Add(siginfo);
                                _ml = false;
                                _isAvailable = true;
                            }
                        }
                    }
                }
            }
        }

        public void SetParams(params object[] args)
        {
            _args = args;
        }

        /// <summary>
        /// Returns the list instance itself, so callers see later appends and the clear done by
        /// setting EndRecordCount to 0.
        /// </summary>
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
