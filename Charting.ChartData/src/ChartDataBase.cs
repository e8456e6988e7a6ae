/*
 * Base for chart data sources. Subclasses load bars into a shared dictionary keyed by an integer
 * bucket and push them to listeners through two events: one carries a single bar and one carries a
 * batch. Both raise paths drop the update once the Cancellation token is signalled. The history,
 * period and tick hooks do nothing by default, so a subclass overrides only the ones it uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Core;

namespace Charting.ChartData
{
    public abstract class ChartDataBase
    {
        /// <summary>
        /// isEod is passed through unchanged to listeners: true from the end-of-day feed, false
        /// (the one-argument calls) from the intraday one.
        /// </summary>
        public delegate void OnChartDataUpdate<in T>(T data, bool isEod);

        /// <summary>
        /// Filled by subclasses. What the integer key means depends on the subclass, for example a
        /// day number or a month bucket in Eod.
        /// </summary>
        protected Dictionary<int, SymbolData> _aggregateData;
        /// <summary>
        /// Marked volatile so that a value written on one thread is seen by reads on another
        /// without a lock.
        /// </summary>
        private volatile bool _canUpdate;

        protected ChartDataBase()
        {
            _aggregateData = new Dictionary<int, SymbolData>();
        }
        public abstract void UnsubscribeEvent();
        public abstract void SetTimeFactor(int timeFactor, bool controlChange, int intraAggregateMin);
        public abstract void ChangeSymbol(int mid, int token, string symbol, string scripType, bool isSector);
        public abstract void SubscribeEvent();
        public CancellationToken Cancellation { get; set; }

        /// <summary>
        /// divide symbol price by division
        /// set number to 1 for no impact
        /// </summary>
        public double Divider { get; set; }

        public bool CanUpdate
        {
            get { return _canUpdate; }
            set { _canUpdate = value; }
        }

        /// <summary>
        /// Returns a new list holding the current values, so callers can iterate it while the
        /// dictionary keeps changing. If the copy throws, for instance because the dictionary is
        /// modified during enumeration, the method returns null.
        /// </summary>
        public List<SymbolData> AggregatedData()
        {
            try
            {
                return _aggregateData.Values.ToList();
            }
            catch (Exception )
            {
            }
            return null;
        }
        /// <summary>
        /// A token counts as usable only if the user subscribes to the segment that Symbols.Segment
        /// reports for it.
        /// </summary>
        protected bool IsTokenValid(int tok)
        {
            return UC.SegmentSubscription(Symbols.Symbols.Segment(tok));
        }

        public event OnChartDataUpdate<SymbolData> ChartDataUpdate;
        public event OnChartDataUpdate<IEnumerable<SymbolData>> ChartDataUpdateList;

        /// <summary>
        /// The handler is copied to a local first, so a listener that detaches after the null check
        /// cannot cause a call through null.
        /// </summary>
        protected virtual void UpdateChartData(SymbolData data, bool isEod = false)
        {
            if (Cancellation.IsCancellationRequested)
            {
                return;
            }
            OnChartDataUpdate<SymbolData> handler = ChartDataUpdate;
            if (handler != null) handler(data, isEod);
        }

        protected virtual void UpdateChartData(IEnumerable<SymbolData> data, bool isEod = false)
        {
            if (Cancellation.IsCancellationRequested)
            {
                return;
            }
            OnChartDataUpdate<IEnumerable<SymbolData>> handler = ChartDataUpdateList;
            if (handler != null) handler(data, isEod);
        }

        public virtual void IntraHistory(int ndays)
        {
        }

        public virtual void SetHistoryPeriod(int months)
        {
        }



        public virtual void ClearTicks()
        {
        }
    }

}
