/*
 * Serves end-of-day bars for one symbol or sector. ChangeSymbol stores the identity, and
 * SetHistoryPeriod then loads history from EodLoader and trims it to the requested months.
 * Aggregate builds daily, seven-day or monthly bars in _aggregateData and sends them to listeners.
 * LoadIntraDay turns the live quote into today's bar and merges it into the newest bucket.
 * SubscribeEvent hooks "TickQuery" so that each tick for the current symbol repeats that step, and
 * Dispose or a cancelled update removes the hook. The symbol must be set before the period,
 * because loading reads the stored fields.
 */
namespace Charting.ChartData
{
    using System;
    using System.Threading;
    using System.Collections.Generic;
    using System.Linq;
    using Core;
    using Symbols;

    public class Eod : ChartDataBase, IDisposable
    {
        private readonly List<SymbolData> _hdata;
        private bool _isSector;
        private int _mid;
        private int _period;
        private string _scripType;
        private string _symbol;
        private int _token;

        private int _timeFactor = 1;


        #region -- Proxy Methods --

        public Eod(CancellationToken cancellationToken)
        {
            Cancellation = cancellationToken;
            _hdata = new List<SymbolData>();
            _timeFactor = 1;
        }

        /// <summary>
        /// A repeated factor does nothing. A new factor is always stored, but the data is rebuilt
        /// only when controlChange is true; otherwise the new factor takes effect on the next
        /// period change.
        /// </summary>
        public override void SetTimeFactor(int timeFactor, bool controlChange, int aggregateMin)
        {
            if (_timeFactor == timeFactor)
            {
                return;
            }

            _timeFactor = timeFactor;

            if (!controlChange)
            {
                return;
            }

            // Volume tracking restarts so the first live quote after rebuilding is not compared
            // with a total seen under the old grouping.
            _todayVolPrev = 0;
            Aggregate();
            LoadIntraDay();
        }

        public override void SetHistoryPeriod(int months)
        {
            _period = months;
            ChangePeriod();
        }

        public override void ChangeSymbol(int mid, int token, string symbol, string scripType, bool isSector)
        {
            _mid = mid;
            _scripType = scripType;
            _symbol = symbol;
            _token = token;
            _isSector = isSector;
            _todayVolPrev = 0;
        }
        #endregion

        /// <summary>
        /// Does nothing when no history is available, and in that case the previous bars in _hdata
        /// stay as they were. A positive token whose segment is not subscribed is also ignored.
        /// </summary>
        void ChangePeriod()
        {
            if (_token > 0 && !IsTokenValid(_token))
            {
                return;
            }
            if (_token > 0)
            {
                global::Symbols.Symbols.Series(_token);
            }

            List<SymbolData> data = EodLoader.GetEod(_mid, _symbol, _scripType, _token);
            if (data == null || data.Count < 1)
            {
                return;
            }

            _hdata.Clear();

            // Period 0 keeps the full history. Otherwise bars are kept from _period months before
            // the last bar onward.
            if (_period == 0)
            {
                _hdata.AddRange(data);
            }
            else
            {
                DateTime ldt = data[data.Count - 1].DateTime;
                DateTime sdt = ldt.AddMonths(-_period);

                // SkipWhile relies on EodLoader returning bars sorted by DateTime, so everything
                // after the first bar inside the window is kept.
                _hdata.AddRange(data.SkipWhile(bar => bar.DateTime < sdt));
            }

            if (_hdata == null || _hdata.Count <= 0)
            {
                return;
            }
            _todayVolPrev = 0;
            Aggregate();
            LoadIntraDay();
        }

        private void OnTickQuery(object obj)
        {
            if (obj == null)
            {
                return;
            }
            var changedToken = obj.ToString();

            // Sectors are matched by symbol name and other charts by token text, because the event
            // carries whichever of the two changed.
            var tk = (_isSector ? _symbol : _token + "");
            if (tk != changedToken)
            {
                return;
            }
            LoadIntraDay();
        }

        /// <summary>
        /// Builds today's bar from live values and stamps it with the last trade date at midnight.
        /// It sends the bar straight to listeners, or merges it into the current bucket when a
        /// weekly or monthly grouping is active.
        /// </summary>
        private void LoadIntraDay()
        {
            if (_hdata == null || _hdata.Count == 0)
            {
                return;
            }
            double open, high, low, close;
            double vol = 0;

            if (_isSector)
            {
                int index = global::Data.Index.IndexPosition(_symbol);
                double.TryParse(global::Data.Index.Value(index, "INDEX_INITIALVALUE"), out open);
                double.TryParse(global::Data.Index.Value(index, "INDEX_HIGH"), out high);
                double.TryParse(global::Data.Index.Value(index, "INDEX_LOW"), out low);
                double.TryParse(global::Data.Index.Value(index, "INDEX_CURRENTVALUE"), out close);
                if(close <= 0)
                {
                    return;
                }
                // If any of open, high, low or close is zero or negative, the bar is drawn flat at
                // the close, because a partial index quote gives no usable range.
                if (open * high * low * close <= 0)
                {
                    open = close;
                    high = close;
                    low = close;
                }
            }
            else
            {
                double.TryParse(global::Data.Symbol.Value(_token, "SYMBOL_OPEN"), out open);
                double.TryParse(global::Data.Symbol.Value(_token, "SYMBOL_HIGH"), out high);
                double.TryParse(global::Data.Symbol.Value(_token, "SYMBOL_LOW"), out low);
                double.TryParse(global::Data.Symbol.Value(_token, "SYMBOL_TPRICE"), out close);
                double.TryParse(global::Data.Symbol.Value(_token, "SYMBOL_TOTVOL"), out vol);
            }

            DateTime lt = LoginManager.LastTradeDateTime;
            var data = new SymbolData()
            {
                Open = open,
                High = high,
                Low = low,
                Close = close,
                Vol = vol,
                DateTime = new DateTime(lt.Year, lt.Month, lt.Day)
            };
            data.Date = data.DateTime.ToString("yyyyMMdd");
            var lastHistData = _hdata[_hdata.Count - 1];
            // No bar is added when history already ends on today or when there is no close yet.
            if (lastHistData.Date.Equals(data.Date) || close.Equals(0))
            {
                return;
            }

            // A quote with the same open, high and low as the last stored bar is treated as that
            // bar repeated and is skipped.
            if (lastHistData.Open.Equals(data.Open) && lastHistData.High.Equals(data.High) && lastHistData.Low.Equals(data.Low))
            {
                return;
            }

            if (_timeFactor > 1 && _aggregateData.Count > 0)
            {
                switch (_timeFactor)
                {
                    case 7:
                        {
                            // Same bucket rule as Aggregate: the integer day number from
                            // JTime.ToJulianDate divided by 7. Today's bar therefore lands in the
                            // key that matching history days produce.
                            var key = (int)JTime.ToJulianDate(data.DateTime);
                            key /= _timeFactor;
                            _lastKey = key;
                            break;
                        }
                    case 30:
                        {
                            // Dividing yyyyMMdd by 100 drops the day, so every day of a month
                            // shares the yyyyMM key.
                            if (!int.TryParse(data.Date, out var y)) return;
                            var key = y / 100;
                            _lastKey = key;
                            break;
                        }
                }
                // The feed gives a running daily total. The first quote is passed in full, and
                // later ones pass only the increase since the previous quote: totals of 1000 and
                // then 1300 pass 1000 and then 300.
                if (_todayVolPrev.Equals(0))
                {
                    _todayVolPrev = data.Vol;
                }
                else
                {
                    double nVol = data.Vol - _todayVolPrev;
                    _todayVolPrev = data.Vol;
                    data.Vol = nVol;
                }
                if (_aggregateData.ContainsKey(_lastKey))
                {
                    _aggregateData[_lastKey].SetPrice(data);
                }
                else
                {
                    _aggregateData[_lastKey] = data;
                    _aggregateData[_lastKey].SetPrice(data);
                }

                // Sent with isEod true, so listeners treat it as part of the end-of-day series.
                UpdateChartData(_aggregateData[_lastKey], true);
                return;
            }

            UpdateChartData(data, true);
        }

        /// <summary>
        /// Clears and rebuilds _aggregateData from _hdata. Factor 1 sends the history as it is and
        /// stores it keyed by day number. Factors 7 and 30 group bars and send the grouped values.
        /// Other factors leave the dictionary empty and send nothing.
        /// </summary>
        private void Aggregate()
        {
            _aggregateData.Clear();
            switch (_timeFactor)
            {
                case 1:

                    UpdateChartData(_hdata, true);
                    _hdata.ForEach(d => { _aggregateData[(int)JTime.ToJulianDate(d.DateTime)] = d; });
                    break;
                case 7:
                    {
                        _hdata.ForEach(hd =>
                        {
                            int key = (int)JTime.ToJulianDate(hd.DateTime);
                            key /= _timeFactor;
                            _lastKey = key;
                            if (_aggregateData.ContainsKey(key))
                            {
                                _aggregateData[key].SetPrice(hd);
                            }
                            else
                            {
                                // The first bar of a bucket is copied into a new SymbolData, so
                                // merging later bars through SetPrice changes the copy and not the
                                // history bar.
                                SymbolData data = new SymbolData(hd);
                                _aggregateData[key] = data;
                                _aggregateData[key].SetPrice(data);
                            }
                        });
                        UpdateAggregadedData();
                    }
                    break;
                case 30:
                    {
                        _hdata.ForEach(hd =>
                        {
                            // Bars whose Date is not an integer are left out of the monthly
                            // grouping.
                            if (!int.TryParse(hd.Date, out int i)) return;
                            int key = i / 100;
                            
                            // After the loop, _lastKey holds the newest bar's bucket. LoadIntraDay
                            // merges into that bucket.
                            _lastKey = key;
                            if (_aggregateData.ContainsKey(key))
                            {
                                _aggregateData[key].SetPrice(hd);
                            }
                            else
                            {
                                SymbolData data = new SymbolData(hd);
                                _aggregateData[key] = data;
                                _aggregateData[key].SetPrice(data);
                            }
                        });
                        UpdateAggregadedData();
                    }
                    break;
            }
        }

        /// <summary>
        /// On cancellation it also removes the tick subscription, so a cancelled chart stops
        /// reacting to later ticks.
        /// </summary>
        private void UpdateAggregadedData()
        {

            if (Cancellation.IsCancellationRequested)
            {
                UnsubscribeEvent();
                return;
            }

            UpdateChartData(_aggregateData.Values.AsEnumerable(), true);
        }

        public override void UnsubscribeEvent()
        {
            Core.EventManager.Remove("TickQuery", OnTickQuery);
        }

        public override void SubscribeEvent()
        {
            Core.EventManager.Add("TickQuery", OnTickQuery);
        }

        #region Members
        private int _lastKey;
        /// <summary>
        /// Last running volume total seen from the live feed. Zero means the next quote is taken as
        /// the starting total.
        /// </summary>
        private double _todayVolPrev;
        #endregion

        public void Dispose()
        {
            UnsubscribeEvent();
        }
    }
}
