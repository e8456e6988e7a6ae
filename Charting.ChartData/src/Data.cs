/*
 * Builds daily and intraday bar series for charts. For daily data, Get loads the stored end-of-day
 * history through EodLoader and caches it per symbol. It then appends today's live quote and cuts
 * the series to a look-back window ending at the last bar date. Optionally it merges days into
 * week, month, quarter or half-year bars. The intraday paths fetch ticks from IntraData and group
 * them into fixed-minute buckets by time of day. A "HistoryUpdated" event clears both the history
 * cache and the remembered end dates, so the next Get reloads from EodLoader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppLogs;
using Core;
using Symbols;
using Charting;

namespace Charting.ChartData
{
    /// <summary>
    /// Holds a date, a price and a quantity as plain public fields.
    /// </summary>
    public class TData
    {
        public string Date;
        public float Price;
        public float Qty;
    }

    /// <summary>
    /// Subscribes to "HistoryUpdated" in its constructor, so every instance keeps its caches in
    /// step with history reloads.
    /// </summary>
    public class Data
    {
        #region -- Constructor --

        public Data()
        {
            _historyData = new Dictionary<string, List<SymbolData>>();
            hd = new HistData();
            id = new IntraData();
            EventManager.Add("HistoryUpdated", OnHistoryUpdated);
        }

        /// <summary>
        /// Clears the remembered end dates as well as the history. Otherwise later calls would keep
        /// using an end date from the old data.
        /// </summary>
        private void OnHistoryUpdated(object obj)
        {
            _historyData.Clear();
            htLastDate.Clear();
        }
        #endregion

        #region -- Properties --
        public static double RemainingTickSeconds { get; set; }
        /// <summary>
        /// Returns null when mid is 0 or when no history can be loaded. A periodIndex of -1 returns
        /// the whole series with today's quote added. Otherwise the series is cut by GetStartDate
        /// and then grouped by GetPlotIntervalData.
        /// </summary>
        public List<SymbolData> Get(
            string scType,
            int mid,
            string sName,
            int periodIndex,
            int plotInterval,
            bool isSector,
            int token)
        {
            if (mid == 0)
            {
                return null;
            }

            List<SymbolData> data;

            // The key joins the strings with no separator, so it tells entries apart only when the
            // parts themselves keep them distinct.
            string key = scType + mid + sName;

            // A cached null is also retried below, so a failed load is attempted again on the next
            // call instead of staying null.
            if( !_historyData.TryGetValue(key, out data))
            {
                data = EodLoader.GetEod(mid, sName, scType, token);
                _historyData[key] = data;
            }

            if (data == null)
            {
                data = EodLoader.GetEod(mid, sName, scType, token);
                _historyData[key] = data;
            }
            if (data == null)
            {
                return null;
            }
            double open = 0.0;
            double high = 0.0;
            double low = 0.0;
            double close = 0.0;
            double vol = 0.0;

            // Sector charts read the live values from the index table by name. Other charts read
            // them from the symbol table by token, and only symbols get a volume; sectors keep 0.
            // Values that fail to parse stay 0.
            if (isSector)
            {
                int index = global::Data.Index.IndexPosition(sName);
                double.TryParse(global::Data.Index.Value(index, "INDEX_INITIALVALUE"), out open);
                double.TryParse(global::Data.Index.Value(index, "INDEX_HIGH"), out high);
                double.TryParse(global::Data.Index.Value(index, "INDEX_LOW"), out low);
                double.TryParse(global::Data.Index.Value(index, "INDEX_CURRENTVALUE"), out close);
            }
            else
            {
                double.TryParse(global::Data.Symbol.Value(token, "SYMBOL_OPEN"), out open);
                double.TryParse(global::Data.Symbol.Value(token, "SYMBOL_HIGH"), out high);
                double.TryParse(global::Data.Symbol.Value(token, "SYMBOL_LOW"), out low);
                double.TryParse(global::Data.Symbol.Value(token, "SYMBOL_TPRICE"), out close);
                double.TryParse(global::Data.Symbol.Value(token, "SYMBOL_TOTVOL"), out vol);
            }

            // Date is taken from LoginManager.LTDatePart and compared with the last bar's Date
            // string below, so both must use the same text format.
            var newData = new SymbolData()
            {
                Open = open,
                High = high,
                Low = low,
                Close = close,
                Vol = vol,
                Date = LoginManager.LTDatePart
            };

            // Today's live quote is appended once, only when its date differs from the last bar
            // and it has a real close. An empty loaded list also takes the quote.
            if ((data.Count == 0 || data.Last().Date != newData.Date) && close > 0)
            {
                // The list changed here is the one held in _historyData, and it is the same object
                // EodLoader caches. The added bar therefore stays in the cached list; a later call
                // whose date matches the last bar skips the add.
                data.Add(newData);                
            }

            if( periodIndex == -1)
            {
                return data;
            }

            DateTime ldt = DateTime.Today;
            // The end date is remembered per symbol name only, so later calls reuse the first one
            // computed until "HistoryUpdated" clears it.
            if(htLastDate.ContainsKey(sName))
            {
                ldt = Convert.ToDateTime(htLastDate[sName]);
            }
            else
            {
                ldt = GetEndDate(data);
            }
            htLastDate[sName] = ldt;
            // Example: periodIndex 5 gives a start one year before the end date, and the window
            // keeps bars from that start through the end date inclusive.
            var sdt = GetStartDate(ldt, periodIndex);
            List<SymbolData> pdata = GetPeriodData(data, sdt, ldt);
            var rdata = GetPlotIntervalData(pdata, sdt, ldt, plotInterval);

            return rdata;
        }

        /// <summary>
        /// Converts each bar's Date with ToDate and keeps those inside the inclusive range. A null
        /// list gives null.
        /// </summary>
        private static List<SymbolData> GetPeriodData(List<SymbolData> data, DateTime sdate, DateTime edate)
        {
            return data?.Select(t => new { t, d = ToDate(t.Date) })
                        .Where(b => b.d >= sdate && b.d <= edate)
                        .Select(b => b.t).ToList();
        }

        /// <summary>
        /// Interval 0 returns the period data as it is. Values 1 to 4 group it into week, month,
        /// three-month and six-month bars, and any other value returns null.
        /// </summary>
        private static List<SymbolData> GetPlotIntervalData(List<SymbolData> selData, DateTime sdate, DateTime edate, int plotInterval)
        {
            if (plotInterval == 0)
            {
                return selData;
            }
            DateTime pd = sdate;
            List<SymbolData> rd = new List<SymbolData>();
            // Each pass computes a bucket end from the current start, merges the bars in that
            // bucket, and then moves the start to the day after the end. The loop runs at least
            // once and stops once a bucket end reaches the overall end date.
            do
            {
                switch (plotInterval)
                {
                    case 1:
                        pd = FindlastdateofWeek(sdate);
                        break;
                    case 2:
                        pd = FindlastdateofMonth(sdate);
                        break;
                    case 3:
                        // Example: a start of 15 Feb moves two months to 15 Apr, so the bucket
                        // ends on 30 Apr and the next one starts on 1 May.
                        pd = Findlastdateof3Months(sdate);
                        break;
                    case 4:
                        pd = Findlastdateof6Months(sdate);
                        break;
                    default:
                        return null;
                }
                List<SymbolData> pdata = GetPeriodData(selData, sdate, pd);
                if (pdata != null && pdata.Count > 0)
                {
                    SymbolData intData;
                    // A bucket with no bars adds nothing, so gaps in trading produce no empty
                    // bars.
                    if (CalculateData(pdata, out intData))
                    {
                        rd.Add(intData);
                    }
                }
                sdate = pd.AddDays(1);
            } while (pd < edate);

            return rd;
        }

        /// <summary>
        /// Open comes from the first bar; Close and Date come from the last bar. High and Low are
        /// the extremes over all bars, and Vol is the sum. Returns false only for an empty list.
        /// </summary>
        private static bool CalculateData(List<SymbolData> pd, out SymbolData rd)
        {
            rd = new SymbolData();
            if (pd.Count < 1) return false;
            rd.Open = pd[0].Open;
            rd.High = pd[0].High;
            rd.Low = pd[0].Low;
            rd.Close = pd[pd.Count - 1].Close;
            rd.Date = pd[pd.Count - 1].Date;
            foreach (SymbolData symbolData in pd)
            {
                if (rd.High < symbolData.High) rd.High = symbolData.High;
                if (rd.Low > symbolData.Low) rd.Low = symbolData.Low;
                rd.Vol += symbolData.Vol;
            }

            return true;
        }

        /// <summary>
        /// Walks forward day by day until it reaches a Sunday. A Sunday input is returned
        /// unchanged, so weekly buckets run through Sunday.
        /// </summary>
        private static DateTime FindlastdateofWeek(DateTime sd)
        {
            var day = sd.DayOfWeek;

            while (day != DayOfWeek.Sunday)
            {
                sd = sd.AddDays(1);
                day = sd.DayOfWeek;
            }
            return sd;
        }

        /// <summary>
        /// Returns the last calendar day of the start date's month, taking the month's real length
        /// into account.
        /// </summary>
        private static DateTime FindlastdateofMonth(DateTime sd)
        {
            var day = DateTime.DaysInMonth(sd.Year, sd.Month);
            return new DateTime(sd.Year, sd.Month, day);
        }

        private static DateTime Findlastdateof3Months(DateTime sd)
        {
            sd = sd.AddMonths(2);
            var day = DateTime.DaysInMonth(sd.Year, sd.Month);
            return new DateTime(sd.Year, sd.Month, day);
        }

        private static DateTime Findlastdateof6Months(DateTime sd)
        {
            sd = sd.AddMonths(5);
            var day = DateTime.DaysInMonth(sd.Year, sd.Month);
            return new DateTime(sd.Year, sd.Month, day);
        }

        /// <summary>
        /// Expects Date in the form yyyyMMdd. Substring(6) takes everything after the month, so any
        /// extra text after the day makes int.Parse throw.
        /// </summary>
        private static DateTime ToDate(string p)
        {
            int year = int.Parse(p.Substring(0, 4));
            int month = int.Parse(p.Substring(4, 2));
            int day = int.Parse(p.Substring(6));
            return new DateTime(year, month, day, 0, 0, 0);
        }

        /// <summary>
        /// Returns the latest bar date. For an empty list it returns DateTime.MinValue, because
        /// that is the default the loop starts from.
        /// </summary>
        private static DateTime GetEndDate(List<SymbolData> data)
        {
            DateTime ld = new DateTime();
            foreach (var fd in data.Select(t => ToDate(t.Date)).Where(fd => fd > ld))
            {
                ld = fd;
            }
            return ld;
        }

        /// <summary>
        /// Maps a period index to a look-back span: 0 and 1 are one and two weeks; 2, 3 and 4 are
        /// one, three and six months; 5 to 11 are 1, 2, 3, 5, 7, 9 and 10 years. Any other index
        /// gives 20 years.
        /// </summary>
        private static DateTime GetStartDate(DateTime edate, int pi)
        {
            switch (pi)
            {
                case 8:
                    return edate.AddYears(-5);
                case 10:
                    return edate.AddYears(-9);
                case 2:
                    return edate.AddMonths(-1);
                case 0:
                    return edate.AddDays(-7);
                case 5:
                    return edate.AddYears(-1);
                case 9:
                    return edate.AddYears(-7);
                case 4:
                    return edate.AddMonths(-6);
                case 11:
                    return edate.AddYears(-10);
                case 3:
                    return edate.AddMonths(-3);
                case 7:
                    return edate.AddYears(-3);
                case 1:
                    return edate.AddDays(-14);
                case 6:
                    return edate.AddYears(-2);
                default:
                    return edate.AddYears(-20);

            }
        }

        #endregion

        #region -- Intra  Data --
        /// <summary>
        /// Intraday history is fetched only for a positive period index. The index first passes
        /// through GetPeriod to become a ChartPeriodIntraDay value.
        /// </summary>
        List<SymbolData> GetSH(int token, int periodIndex, int plotInterval)
        {
            if (periodIndex > 0)
            {
                List<SymbolData> idata = id.GetIntraHistory(GetPeriod(periodIndex), token + "");
                return GetIntraAgr(periodIndex, plotInterval, idata);
            }
            return null;
        }

        /// <summary>
        /// Returns the raw ticks when there is nothing or when plotInterval is 0. Otherwise it
        /// groups them through GetIntraAgr, which returns null for an empty list.
        /// </summary>
        public List<SymbolData> GetSMiniChart(int token, int periodIndex, int plotInterval, bool isbackfill)
        {
            List<SymbolData> idata = null;
            idata = id.GetSLData(token, periodIndex, isbackfill);

            if (idata == null || plotInterval == 0)
            {
                return idata;
            }

            return GetIntraAgr(periodIndex, plotInterval, idata);
        }
        public List<SymbolData> GetAllSMiniChart(int token, int periodIndex, int plotInterval)
        {
            List<SymbolData> idata = id.GetAllSLData(token, periodIndex);

            if (idata == null || plotInterval == 0)
            {
                return idata;
            }

            return GetIntraAgr(periodIndex, plotInterval, idata);
        }

        List<SymbolData> GetIH(string indexName, int periodIndex, int plotInterval)
        {
            if (periodIndex > 0)
            {
                List<SymbolData> idata = id.GetIntraHistory(GetPeriod(periodIndex), indexName);
                return GetIntraAgr(periodIndex, plotInterval, idata);
            }
            return null;
        }

        List<SymbolData> GetI(string indexName, int periodIndex, int plotInterval)
        {
            // Users whose entitlement ranks above FeatureMaster.UserGold get GetIData and all
            // others get GetILData. Both use RecordCount as the amount to fetch.
            List<SymbolData> idata = Core.LoginManager.Entitlement > Core.FeatureMaster.UserGold ? id.GetIData(indexName, RecordCount) : id.GetILData(indexName, RecordCount);

            // Raw data is returned only when it is non-empty. An empty or null result falls
            // through to GetIntraAgr, which turns it into null.
            if (idata != null && idata.Count > 0 && plotInterval == 0)
            {
                return idata;
            }

            return GetIntraAgr(periodIndex, plotInterval, idata);

        }

        public List<SymbolData> GetIMiniChart(string indexName, int periodIndex, int plotInterval)
        {
            List<SymbolData> idata = id.GetILData(indexName, periodIndex);

            if (idata != null && idata.Count > 0 && plotInterval == 0)
            {
                return idata;
            }

            return GetIntraAgr(periodIndex, plotInterval, idata);

        }

        private List<SymbolData> GetIntraAgr(int periodIndex, int plotInterval, List<SymbolData> sd)
        {
            if (sd == null || sd.Count == 0)
            {
                return null;
            }

            return AggregateIntra(sd, plotInterval);
        }

        /// <summary>
        /// Groups ticks by TimeRange key, then builds one bar per group from the ticks' Close
        /// values only. Open, High and Low all start at the first tick's close, and only positive
        /// volumes are added.
        /// </summary>
        private List<SymbolData> AggregateIntra(List<SymbolData> data, int plotInterval)
        {
            Dictionary<string, List<SymbolData>> cisdata = new Dictionary<string, List<SymbolData>>();
            int intraInterval = GetPlotInterval(plotInterval);
            data.ForEach(d =>
            {
                // Ticks whose Date is too short get the key "" and land in one shared group. That
                // group is then skipped when its first date has fewer than 15 characters.
                string key = TimeRange(d.Date, intraInterval);
                if (cisdata.ContainsKey(key))
                {
                    cisdata[key].Add(d);
                }
                else
                {
                    cisdata.Add(key, new List<SymbolData> { d });
                }
            });

            var rd = new List<SymbolData>();
            foreach (var group in cisdata)
            {
                SymbolData cSymbolData = new SymbolData();
                if (group.Value.Count == 0)
                    continue;
                var date = group.Value[0].Date;
                if (date.Length < 15)
                    continue;
                // Keeps the first 15 characters, which for a date of the form yyyyMMdd HH:mm:ss is
                // through the minute and its colon, and sets the seconds to "00". The bar is
                // stamped with the first tick's minute.
                date = date.Substring(0, 15);
                date += "00";
                cSymbolData.Date = date;
                cSymbolData.Open = cSymbolData.High = cSymbolData.Low = group.Value[0].Close;
                cSymbolData.Close = group.Value[group.Value.Count - 1].Close;

                foreach (var h in group.Value)
                {
                    if (h.Close > cSymbolData.High) cSymbolData.High = h.Close;
                    if (h.Close < cSymbolData.Low) cSymbolData.Low = h.Close;
                    if (h.Vol > 0) cSymbolData.Vol += h.Vol;
                }
                rd.Add(cSymbolData);
            }
            return rd;
        }

        /// <summary>
        /// Returns an empty key for a date shorter than 17 characters. Otherwise it reads the hour
        /// and minute from the part after the space.
        /// </summary>
        private string TimeRange(string sdate, int plotInterval)
        {
            if (string.IsNullOrEmpty(sdate) || sdate.Length < 17) return "";
            var year = int.Parse(sdate.Substring(0, 4));
            var month = int.Parse(sdate.Substring(4, 2));
            int day = int.Parse(sdate.Substring(6, 2));
            var hr = 0;
            var min = 0;
            string[] sd = sdate.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if( sd.Length == 2)
            {
                hr = int.Parse(sd[1].Substring(0, 2));
                min = int.Parse(sd[1].Substring(3, 2));
            }
            // Example: 09:47 with a 15-minute interval is 587 minutes, and 587 / 15 gives bucket
            // 39. Every tick from 09:45 through 09:59 shares that bucket.
            var tmin = (hr * 60) + min;
            var itm = tmin / plotInterval;
            return year.ToString() + month.ToString() + day.ToString() + itm.ToString();
        }
        /// <summary>
        /// The index selects an entry by position in ChartPlotIntervalIntraDay, and that entry's
        /// numeric value is used as the bucket width in minutes. An index beyond the enum's length
        /// throws.
        /// </summary>
        private static int GetPlotInterval(int plotInterval)
        {
            return (int)Enum.GetValues(typeof(ChartPlotIntervalIntraDay)).GetValue(plotInterval);
        }
        private static int GetPeriod(int p)
        {
            return (int)Enum.GetValues(typeof(ChartPeriodIntraDay)).GetValue(p);
        }
        #endregion
        #region Members

        private readonly HistData hd;
        private readonly IntraData id;
        /// <summary>
        /// Sets how many records GetI requests from IntraData.
        /// </summary>
        public int RecordCount;
        /// <summary>
        /// Keyed by symbol name. It is cleared only on "HistoryUpdated".
        /// </summary>
        readonly Dictionary<string, DateTime> htLastDate = new Dictionary<string, DateTime>();

        private readonly Dictionary<string, List<SymbolData>> _historyData;
        #endregion
    }
}
