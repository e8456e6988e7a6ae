/*
 * Builds intraday OHLC bars for one chart symbol from cached or downloaded history plus the
 * current day's live ticks, and pushes them to the chart base class. IntraHistory loads the last
 * ndays trading dates, decodes each into ticks or finished bars, merges in today's ticks and fills
 * _aggregateData keyed by bar number, then subscribes to TickQuery. OnTickQuery later pulls new
 * ticks, folds them into the same bars and pushes the changed ones. Two feed formats are handled,
 * chosen by the intraday folder setting: binary tick files and text bar files.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using AppLogs;
using Core;
using Symbols;
using TQData;
namespace Charting.ChartData
{
    public class RTD : ChartDataBase, IDisposable
    {

        /// <summary>
        /// Current trading day as a day count, taken from the login time in seconds divided by
        /// 86400. A value of 0 means no trading time is known, and tick loading is skipped.
        /// </summary>
        private int _currDate;
        /// <summary>
        /// Static, so history rebuilds and tick reloads are serialized across every RTD instance,
        /// not only this one.
        /// </summary>
        private static readonly object Locker = new object();
        private static readonly object LockerTick = new object();

        /// <summary>
        /// Today's raw ticks, kept so bars can be rebuilt after an interval change. Its count is
        /// passed to Trades.GetTickData when polling.
        /// </summary>
        private readonly List<TickData> _ticksData;
        private readonly string _tradePath;
        private int _intraHistoryDays;
        /// <summary>
        /// Bar length in seconds; it stays 60 until SetTimeFactor changes it.
        /// </summary>
        private int _timeFactor;
        /// <summary>
        /// Minutes by which bar times are shifted back before bucketing, applied in both Aggregate
        /// and DecodeN.
        /// </summary>
        private int _aggreagteMin;
        private bool _isDisposed;
        private string _symbol = "";

        private int _token;
        /// <summary>
        /// True while a history load runs; OnTickQuery drops tick events while it is set.
        /// </summary>
        private bool _isIntraHisUpdate;
        private readonly object _updatelocker = new object();

        public RTD(CancellationToken cancellationToken)
        {
            Cancellation = cancellationToken;
            _ticksData = new List<TickData>();
            _timeFactor = 60;
            _currDate = LoginManager.JDTime / 86400;
            _tradePath = LoginManager.AllUsersPath + @"\Data\Charts\" + (FeatureMaster.Intradayfolder == "TLN" ? @"IntraN\" : @"Intra\");
            if (!Directory.Exists(_tradePath))
            {
                try
                {
                    Directory.CreateDirectory(_tradePath);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex);
                }
            }
        }

        public override void SetTimeFactor(int timeFactor, bool controlChange, int intraAggMin)
        {
            _aggreagteMin = intraAggMin;
            // _aggreagteMin is stored even when the interval is unchanged. Bars are rebuilt only
            // when the interval changes and the caller asks for it.
            if (_timeFactor == timeFactor) return;
            _timeFactor = timeFactor;
            if (!controlChange) return;
            lock (Locker)
                IntraHistory(_intraHistoryDays);
        }

        public override void ChangeSymbol(int mid, int token, string symbol, string scripType, bool isSector)
        {
            if (symbol != null && _symbol == symbol) return;
            // Sectors are keyed by name and everything else by token text. This key is what tick
            // events, file names and URLs use.
            _symbol = isSector ? symbol : token + "";
            _token = token;
        }

        public override void ClearTicks()
        {
            _ticksData.Clear();
        }
        private void OnTickQuery(object obj)
        {
            if (obj == null) return;
            string sym = obj.ToString();
            // Events carry a symbol key, and events for other symbols are ignored.
            if (_symbol != sym) return;
            if (_isIntraHisUpdate) return;
            lock (LockerTick)
                GetTicks();
        }
        private void GetTicks()
        {
            if (_currDate == 0) return;
            List<TickData> lttd = Trades.GetTickData(_symbol, _ticksData.Count);
            if (lttd != null && lttd.Count > 0)
            {
                // Small batches push each bar as it changes. Batches of 60 or more ticks are
                // folded without pushing and sent once at the end.
                bool updateEachTick = lttd.Count < 60;
                foreach (TickData t in lttd)
                {
                    // Live ticks get today's day count, so Aggregate's date-based key places them
                    // after the history days.
                    t.tdate = _currDate;
                    _ticksData.Add(t);
                    Aggregate(t, updateEachTick);
                }
                if (!updateEachTick)
                    UpdateAggregateData();
            }
        }
        private void UpdateAggregateData(bool sort = false)
        {
            if (Cancellation.IsCancellationRequested || _isDisposed)
            {
                UnsubscribeEvent();
                return;
            }
            // Dictionary order is not guaranteed, so full rebuilds pass sort to order bars by
            // time.
            List<SymbolData> data = _aggregateData.Values.ToList();
            data.RemoveAll(item => item == null);
            if (data.Count <= 0) return;
            if (sort)
                data.Sort((first, second) => first.DateTime.CompareTo(second.DateTime));
            lock (_updatelocker)
                UpdateChartData(data);
        }
        private void Aggregate(TickData t, bool doUpdate)
        {
            int timevalue = 0;
            // Bar times count seconds from 1 January 1980 in both tick formats.
            DateTime newtimes = new DateTime(1980, 1, 1).AddSeconds(timevalue);
            double remainingtime = 0;

            if (FeatureMaster.Intradayfolder == "TLN")
            {
                timevalue = t.time;
                newtimes = new DateTime(1980, 1, 1).AddSeconds(timevalue);
                DateTime dtsmall = newtimes;

                if (_aggreagteMin > 0)
                    dtsmall = newtimes.AddSeconds(-(_aggreagteMin * 60));

                // Bar length in whole minutes. _timeFactor / 60 is integer division, so 90 seconds
                // gives one-minute bars.
                TimeSpan ts = new TimeSpan(0, _timeFactor / 60, 0);
                // Example: with five-minute bars, a shifted time of 09:17:30 (33450 s) gives x =
                // 111 and y = 150 s, so 150 seconds remain in the bar.
                long x = dtsmall.TimeOfDay.Ticks / ts.Ticks;
                long y = dtsmall.TimeOfDay.Ticks % ts.Ticks;
                if (y > 0)
                    remainingtime = TimeSpan.FromTicks(ts.Ticks - y).TotalSeconds;


                Data.RemainingTickSeconds = remainingtime;
                // The key is the day of the month times 10000 plus the bar index; the 15th with x
                // = 111 gives 150111.
                timevalue = dtsmall.Day * 10000 + (int)x;
            }
            else
            {
                // Example: tdate 100, time 3600 and _timeFactor 60 give (8640000 + 25200) / 60 =
                // 144420.
                int secondday = t.time + 21600; //6 Hrs
                timevalue = t.tdate * 86400 + secondday;
                newtimes = new DateTime(1980, 1, 1).AddSeconds(timevalue);
                timevalue /= _timeFactor;
            }

            // Ticks in the same bucket update the existing bar. The first tick in a bucket creates
            // the bar, using that tick's unshifted time. Prices are divided by Divider.
            if (_aggregateData.ContainsKey(timevalue))
                _aggregateData[timevalue].SetPriceTick(t.tprice / Divider, t.qty);
            else
            {
                var sd = new SymbolData { DateTime = newtimes, SymbolName = _symbol };
                sd.SetPriceTick(t.tprice / Divider, t.qty);
                _aggregateData[timevalue] = sd;
            }
            // Batch callers pass false and push everything once afterwards through
            // UpdateAggregateData.
            if (!doUpdate) return;
            if (_isDisposed) return;
            UpdateChartData(_aggregateData[timevalue]);
        }

        public override void IntraHistory(int ndays)
        {
            UnsubscribeEvent();
            // Clamps the request to the configured maximum number of history days.
            if (ndays > FeatureMaster.TotalIntraHistDays)
                ndays = FeatureMaster.TotalIntraHistDays;



            // Set before loading; the zero-days branch clears it on return, while other early
            // returns below leave it true and later live ticks are not aggregated.
            _isIntraHisUpdate = true;
            _intraHistoryDays = ndays;
            _currDate = LoginManager.JDTime / 86400;
            // Zero days means today only. Bars are rebuilt from stored ticks, or from Trades if
            // none are stored yet, and no history files are touched.
            if (ndays == 0)
            {
                if (_currDate == 0) { SubscribeEvent(); _isIntraHisUpdate = false; return; }
                lock (Locker)
                {
                    _aggregateData.Clear();
                    if (_ticksData.Count == 0)
                    {
                        List<TickData> ttd = Trades.GetTickData(_symbol, 0);
                        if (ttd == null || ttd.Count <= 0) { SubscribeEvent(); _isIntraHisUpdate = false; return; }
                        ttd.ForEach(t =>
                        {
                            t.tdate = _currDate;
                            _ticksData.Add(t);
                        });
                    }
                    _ticksData.ForEach(td => Aggregate(td, false));
                    UpdateAggregateData();
                }

                SubscribeEvent();
                _isIntraHisUpdate = false;
                return;
            }
            // Without a token, market 1 is assumed.
            int mkt = _token > 0 ? Symbols.Symbols.MarketID(_token) : 1;
            var alltickdata = new List<TickData>();
            //+ 1 is added to just to ensure it collect extra duration apart fromntested duration, 
            //which may vary when daylight saving is considered 
            int cnt = LoginManager.TradingDates.ContainsKey(mkt) ? LoginManager.TradingDates[mkt].Count : 0;
            // The cached trading-date list is fetched again when it is missing or shorter than the
            // request.
            if (cnt <= 0 || cnt < ndays)
            {
                var wcTradingDates = new CWC { RequestTimeout = 5000 };
                string tradingdatesurl = string.Format("https://{0}/DataService/imservice.aspx?cmd=TDate&m={1}&n={2}",
                    LoginManager.DataServerIP, mkt, FeatureMaster.TotalIntraHistDays + 1);
                Logs.Instance.Debug("Intraday history dates url:" + tradingdatesurl);

                string sdates;
                try
                {
                    sdates = wcTradingDates.DownloadString(new Uri(tradingdatesurl));
                }
                catch (Exception)
                {
                    sdates = "";
                }
                if (!string.IsNullOrWhiteSpace(sdates))
                {
                    var dates = sdates.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                    var lstDates = new List<string>();
                    lstDates.AddRange(dates);
                    LoginManager.TradingDates[mkt] = lstDates;
                    // Today's date is removed from the list, since today's bars come from live
                    // ticks rather than history files.
                    string currdate = LoginManager.LastTradeDateTime.ToString("yyyyMMdd");
                    if (LoginManager.TradingDates[mkt].Contains(currdate))
                        LoginManager.TradingDates[mkt].Remove(currdate);
                    cnt = LoginManager.TradingDates[mkt].Count;
                }
                else
                {
                    cnt = 0;
                }
            }
            // An invalid token skips all history, leaving only today's ticks.
            if (_token > 0)
                if (!IsTokenValid(_token))
                    cnt = 0;

            if (cnt > 0)
            {
                var wc = new CWC { RequestTimeout = 5000 };
                var downloadDates = new List<string>();
                // The text-bar feed writes bars straight into _aggregateData inside the loop, so
                // the dictionary is cleared here instead of after it.
                if (FeatureMaster.Intradayfolder == "TLN")
                {
                    UnsubscribeEvent();
                    _aggregateData.Clear();
                    wc.Headers.Add("X-Comp", "1");
                }
                // Takes the last ndays entries of the date list: with cnt 20 and ndays 5, indexes
                // 15 to 19 are read. If cnt is below ndays, i starts negative and no day is read.
                for (int i = cnt - ndays, j = 0; i >= 0 && j < ndays; j++)
                {
                    if (Cancellation.IsCancellationRequested || _isDisposed)
                    {
                        UnsubscribeEvent();
                        return;
                    }
                    if (LoginManager.TradingDates.Count <= 0) return;
                    string date = LoginManager.TradingDates[mkt][i + j];
                    string file = _tradePath + date.Trim() + _symbol + ".dat";
                    // Cached files are decrypted before decoding, and 15 bytes or fewer count as
                    // empty.
                    if (File.Exists(file))
                    {
                        byte[] d = File.ReadAllBytes(file);
                        d = d.Decrypt();
                        if (d.Length > 15)
                        {
                            if (FeatureMaster.Intradayfolder == "TLN")
                            {
                                DecodeN(d, false, "");
                            }
                            else
                            {
                                Decode(d, int.Parse(date.Trim()), alltickdata);
                            }
                        }
                    }
                    else if (FeatureMaster.Intradayfolder == "TLN")
                    {
                        // For the text-bar feed, missing dates are collected for one bulk request
                        // after the loop.
                        downloadDates.Add(date.Trim());
                    }
                    else
                    {
                        // The binary feed downloads each missing date separately and caches the
                        // response under the same file name.
                        string url = string.Format("https://{0}/MXDS/TL/{1}/{2}.txt", LoginManager.CFSIPs[0], date.Trim(), _symbol);
                        try
                        {
                            byte[] data = wc.DownloadData(new Uri(url));

                            if (data != null && data.Length > 0)
                                File.WriteAllBytes(file, data);
                            Decode(data, int.Parse(date.Trim()), alltickdata);

                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex);
                        }
                    }
                }
                if (FeatureMaster.Intradayfolder == "TLN")
                {
                    // The bulk download runs only for the listed series codes. Other series get no
                    // history for uncached dates.
                    string series = _token > 0 ? Symbols.Symbols.Series(_token) : "EQ";
                    if (series == "EQ" || series == "BE" || series == "XX" || series == "BZ")
                        DownloadIntraHistorybyDates(downloadDates, wc);
                }
            }
            // Loads today's ticks if none are held yet, so today's bars follow the history days
            // when a trading date is known.
            lock (Locker)
            {
                if (_ticksData.Count == 0 && _currDate > 0)
                {
                    List<TickData> ttd = Trades.GetTickData(_symbol, 0);
                    if (ttd != null && ttd.Count > 0)
                        foreach (TickData t in ttd)
                        {
                            t.tdate = _currDate;
                            _ticksData.Add(t);
                        }
                }
            }
            // History ticks come first and today's ticks last. All of them are aggregated again,
            // and the sorted push orders bars by time.
            alltickdata.AddRange(_ticksData);
            // For the text-bar feed, the dictionary already holds DecodeN's bars, and clearing it
            // here would lose them.
            if (FeatureMaster.Intradayfolder != "TLN")
                _aggregateData.Clear();

            alltickdata.ForEach(t =>
            {
                Aggregate(t, false);
            });
            UpdateAggregateData(true);
            SubscribeEvent();
            _isIntraHisUpdate = false;
        }
        private void DownloadIntraHistorybyDates(List<string> dates, CWC webclient)
        {
            if (dates.Count < 1) return;
            string url = string.Format("https://{0}/IdDataService/diIntra.aspx?cmd=hmin&min=1&t={1}&isbulk=1", LoginManager.DataServerIP, _symbol);
            Logs.Instance.Debug("History url:\t" + url);
            try
            {
                webclient.RequestTimeout = 60000;
                // Dates are posted as one comma-separated list. A failed LZ4 decompression leaves
                // an empty string, so nothing is cached or decoded.
                byte[] postData = System.Text.Encoding.ASCII.GetBytes(string.Join(",", dates));
                byte[] data = webclient.UploadData(url, postData);
                if (data.Length == 0) return;
                byte[] djsondata = new byte[0];
                try
                {
                    djsondata = LZ4Compression.Decompress(data);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex);
                }
                string strdata = System.Text.Encoding.ASCII.GetString(djsondata);
                // Each section starts with the date used for its file name: the first 8
                // characters, or 10 when the section begins with CRLF, which is then stripped.
                var arrsplits = strdata.Split(new[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string ssplit in arrsplits)
                {
                    if (ssplit.Length < 10) continue;

                    int appendInt = 8;
                    if (ssplit.StartsWith("\r\n")) appendInt = 10;

                    string ssplitname = ssplit.Substring(0, appendInt);
                    string trdarrpath = _tradePath + (ssplitname.Replace("\r\n", "").Trim() + _symbol + ".dat");

                    byte[] tmpdata = System.Text.Encoding.ASCII.GetBytes(ssplit);
                    // Sections are stored with Crypt, matching the Decrypt that IntraHistory
                    // applies when it reads cached files.
                    tmpdata = tmpdata.Crypt();
                    System.IO.File.WriteAllBytes(trdarrpath, tmpdata);
                }
                // The whole decompressed reply is decoded at once, filling bars for every
                // requested date.
                DecodeN(data, true, strdata);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }

        }


        /// <summary>
        /// Each record is 10 big-endian bytes: a 2-byte time, a 4-byte price and a 4-byte
        /// cumulative volume. The data length is expected to be a multiple of 10.
        /// </summary>
        private void Decode(IList<byte> data, int dt, ICollection<TickData> ticks)
        {
            int i = 0;
            int pv = 0;
            // dt is yyyyMMdd; for example, 20240115 splits into 2024, 1 and 15. The result is days
            // since 1 January 1980.
            double jdate = JTime.ToJulianDate(dt / 10000, (dt / 100) % 100, dt % 100) - JTime.DaysSince1980;
            while (i < data.Count)
            {
                int time = ((data[i++]) << 8) + data[i++];
                int price = ((data[i++]) << 24);
                price += ((data[i++]) << 16);
                price += ((data[i++]) << 8);
                price += (data[i++]);
                int volume = ((data[i++]) << 24);
                volume += ((data[i++]) << 16);
                volume += ((data[i++]) << 8);
                volume += (data[i++]);
                // Per-tick volume is the rise in cumulative volume. A drop or a repeat gives 0 and
                // keeps the old total, so 100, 150, 150, 170 gives 100, 50, 0, 20.
                int vv = volume - pv;
                int v = 0;
                if (vv > 0) { pv = volume; v = vv; }

                var ntd = new TickData(time, price, v, 0, (int)jdate);
                ticks.Add(ntd);
            }
        }
        /// <summary>
        /// Parses text bars given as lines of date-time, open, high, low, close, volume and open
        /// interest, and merges them into _aggregateData buckets.
        /// </summary>
        private void DecodeN(byte[] data, bool decompressed, string strdata)
        {
            // Any parse error ends the loop without notice, keeping the bars already added.
            try
            {
                DateTime dt70W = new DateTime(1980, 1, 1);
                if (data == null || data.Length == 0) return;
                string rsp = decompressed ? strdata : System.Text.Encoding.ASCII.GetString(data);
                // Replies starting with ! carry no bars.
                if (rsp.StartsWith("!")) return;
                string[] arrrsp = rsp.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string s in arrrsp)
                {
                    string[] arrtmp = s.Split(new[] { "," }, StringSplitOptions.None);
                    if (arrtmp.Length >= 7)//ignore incomplete records
                    {
                        DateTime dt = DateTime.ParseExact(arrtmp[0], "yyyyMMdd HH:mm", null);
                        // Bars dated before 1980 are skipped, since keys count seconds from 1980.
                        if (dt < dt70W) continue; //ignoring 2nd Jan 1900 also
                        int diffT = int.Parse((dt - dt70W).TotalSeconds.ToString(CultureInfo.InvariantCulture));
                        if (_aggreagteMin > 0)
                            diffT -= _aggreagteMin * 60;

                        double open, high, low, close;
                        // Fields that fail to parse stay 0.
                        double.TryParse(arrtmp[1], out open);
                        double.TryParse(arrtmp[2], out high);
                        double.TryParse(arrtmp[3], out low);
                        double.TryParse(arrtmp[4], out close);

                        double vol;
                        double.TryParse(arrtmp[5], out vol);
                        int oi = 0;
                        int.TryParse(arrtmp[6], out oi);

                        var barinf = new SymbolData() { DateTime = dt, SymbolName = _symbol, Open = open, High = high, Low = low, Close = close, Vol = vol, OpenInt = oi };

                        // Seconds since 1980 divided by the bar length gives the key. With
                        // 300-second bars, 09:31 and 09:34 share a bucket and 09:35 starts the
                        // next, because each day adds a multiple of 86400.
                        diffT /= _timeFactor;
                        if (_aggregateData.ContainsKey(diffT))
                            _aggregateData[diffT].SetPrice(barinf);
                        else
                        {
                            // A new bar is merged with itself so later bars in the same bucket
                            // accumulate instead of overwriting it.
                            barinf.SetPrice(barinf);
                            _aggregateData[diffT] = barinf;
                        }
                    }
                }
            }
            catch { }
        }

        public override void UnsubscribeEvent()
        {
            EventManager.Remove("TickQuery", OnTickQuery);
        }

        public override void SubscribeEvent()
        {
            EventManager.Add("TickQuery", OnTickQuery);
        }

        /// <summary>
        /// Sets the flag checked by UpdateAggregateData, Aggregate and the history loop, which then
        /// stop pushing bars.
        /// </summary>
        public void Dispose()
        {
            UnsubscribeEvent();
            _isDisposed = true;
        }
    }
}
