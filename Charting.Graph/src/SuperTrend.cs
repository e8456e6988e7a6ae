/*
 * Finds SuperTrend crossings of the close price by adding a hidden SuperTrend indicator, reading
 * it alongside the close series, and removing it afterwards. At a given record the indicator's
 * value may be in either SUPTRENDSIG or SUPTRENDSIGLOW, so Prepare reads the first and falls back
 * to the second. Each record is compared with the one before it. The crossing flags, result list
 * and EndRecordCount carry over between Compute calls as in the other signals. The first upward
 * crossing only arms the detector; signals begin with the next downward crossing.
 */
using System;
using System.Collections.Generic;
using AppLogs;
using AxSTOCKCHARTXLib;
using STOCKCHARTXLib;

namespace Charting.Graph
{
    public class SuperTrend : ISignal
    {
        #region Constructor

        private readonly AxStockChartX _chart;
        private readonly List<SignalResult> _result;
        private const double NULL = -987654321;
        private bool _mh;
        private bool _ml;
        private bool _isAvailable;
        private int _endRecordCount;
        public bool IsSelect { get; set; }
        public bool IsDefaultSel { get; set; }

        /// <summary>
        /// Period and multiplier. The period is unboxed with (int), while the multiplier is read
        /// through its string form, so either an int or a double works there.
        /// </summary>
        private object[] _args = new object[] { 14, 1.7 };
        public SuperTrend(AxStockChartX chart)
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
                sigkey = "SUPTREND";
                _isAvailable = false;
                var totrec = _chart.RecordCount;
                var period = (int)_args[0];
                // With period 14, at least 28 records are required.
                if (totrec < period * 2)
                    return;
                if (totrec <= EndRecordCount)
                    return;

                var panelno2 = _chart.AddChartPanel();
                float multifactor;
                // If the text does not parse, TryParse sets multifactor to 0 and the indicator is
                // configured with 0.
                float.TryParse(_args[1].ToString().Trim(), out multifactor);
                _chart.AddIndicatorSeries(Indicator.sccST, "SUPTRENDSIG", panelno2, false);
                // Unlike the other signals, the data source is the bare symbol rather than its
                // .close field.
                _chart.set_IndPropStr("SUPTRENDSIG", (short)IndPropertyID.indID_StrINDDATASRCDATAFIELD, _chart.Symbol);
                _chart.set_IndPropInt("SUPTRENDSIG", (short)IndPropertyID.indID_NINDPERIODS, (short)period);
                _chart.set_IndPropDbl("SUPTRENDSIG", (short)IndPropertyID.indID_DINDMULTIFACTOR, multifactor);                
                _chart.set_SeriesVisible("SUPTRENDSIG", false);
                _chart.set_SeriesVisible("SUPTRENDSIGLOW", false);

                UpdateChart();
                Prepare("SUPTRENDSIG", totrec);
                EndRecordCount = totrec;
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
            finally
            {
                _chart.RemoveSeries("SUPTRENDSIG");
                _chart.RemoveSeries("SUPTRENDSIGLOW");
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
            for (var i = EndRecordCount; i < rec; i++)
            {
                // v2 and val1 are the previous and current close; vl2 and val2 are the indicator
                // line at those same two records.
                var v2 = _chart.GetValue(_chart.Symbol + ".close", i-1);
                if (v2 != NULL)
                {
                    var val1 = _chart.GetValue(_chart.Symbol + ".close", i);
                    if (val1 != NULL)
                    {
                        var val2 = _chart.GetValue(k, i);
                        if (val2 == NULL) val2 = _chart.GetValue(k + "LOW", i);
                        if (val2 != NULL)
                        {
                            var vl2 = _chart.GetValue(k, i - 1);
                            if (vl2 == NULL) vl2 = _chart.GetValue(k + "LOW", i - 1);
                            if (vl2 != NULL)
                            {
                                // An up-cross means the previous close was below the line and the
                                // current line is below the close; a down-cross is the reverse.
                                // From a fresh state, an up-cross only sets _mh. The next
                                // down-cross adds Sell and sets _ml, and the next up-cross adds
                                // Buy and sets _mh. A down-cross before any up-cross changes
                                // nothing.
                                if (!_ml && (v2 < vl2) && (val2 < val1))
                                    _mh = true;
                                else if (_mh && (v2 > vl2) && (val2 > val1))
                                {
                                    var siginfo = new SignalResult(i, TargetSignal.Sell, "SUPTREND (SELL)");
                                    _result.Add(siginfo);
                                    _mh = false;
                                    _ml = true;
                                    _isAvailable = true;
                                }
                                else if (_ml && (v2 < vl2) && (val2 < val1))
                                {
                                    var siginfo = new SignalResult(i, TargetSignal.Buy, "SUPTREND (BUY)");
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
        }

        public void SetParams(params object[] args)
        {
            _args = args;
        }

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
                // Zero clears the results and LastResultCount but leaves _mh and _ml as they were.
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
