/*
 * Builds chart bars for the current trading day and for recent past days of a token or an index.
 * The public Get methods store their arguments in instance fields and then call GetData (TQData
 * store) or GetDataLocal (Data store), which copy trades from index _rc onward. GetTickData
 * converts tick records. GetIntraHistory reads per-day binary files, downloads the empty ones, and
 * queues the missing ones for the background downloader. Because arguments pass through fields, an
 * instance can't serve two callers at once. Values also carry over between calls; for example,
 * _isbackfill set by GetSLData still applies to GetILData.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using TQData;
using Symbols;
using Core;
using AppLogs;

namespace Charting.ChartData
{
    public class IntraData
    {
        private readonly string _path;
        private bool _isSectorChart;
        /// <summary>
        /// Starts out null rather than empty, and the guards compare it with "".
        /// </summary>
        private string _indName;
        private int _token;
        private int _rc;
        private bool _isbackfill;
        /// <summary>
        /// One downloader per instance; GetIntraHistory starts it only when it is not already busy.
        /// </summary>
        private readonly IntraHistoryDownloader _ihd = new IntraHistoryDownloader();

        public IntraData()
        {
            _path = LoginManager.AllUsersPath + @"\Data\Charts\" +
                    (FeatureMaster.Intradayfolder == "TLN" ? "IntraN" : @"Intra\");

            if (!Directory.Exists(_path))
                Directory.CreateDirectory(_path);
        }

        /// <summary>
        /// recCount is the number of trades the caller already holds; only later trades are
        /// returned.
        /// </summary>
        public List<SymbolData> GetSData(int tk, int recCount)
        {
            _isSectorChart = false;
            _token = tk;
            _rc = recCount;
            return GetData();
        }

        public List<SymbolData> GetIData(string indexName, int recCount)
        {
            _isSectorChart = true;
            _indName = indexName;
            _rc = recCount;
            return GetData();
        }

        private List<SymbolData> GetData()
        {
            if (_token == 0 && _indName == "")
                return null;

            int count;
            SymbolData[] cd;

            if (_isSectorChart)
            {
                count = TQData.Trades.Count(_indName);
                // Returns null when no trades exist beyond those already held.
                if (count == 0 || count <= _rc) return null;

                // For example, count 120 and _rc 100 give 20 bars, taken from trades 100 to 119.
                cd = new SymbolData[count - _rc];
                int j = _rc;
                for (int i = 0; i < cd.Length; j++, i++)
                {
                    SymbolData sd = new SymbolData();
                   // The date is the trading-day part plus the trade time; only Close (and Vol for
                   // tokens) is filled, and the other prices are set to zero.
                   sd.Date = LoginManager.LTDatePart + @" " + TQData.Trades.Value(_indName, j, "SYMBOL_TIME");
                    double.TryParse(TQData.Trades.Value(_indName, j, "SYMBOL_TPRICE"), out sd.Close);
                    sd.Open = 0;
                    sd.High = 0;
                    sd.Low = 0;
                    sd.Vol = 0;

                    cd[i] = sd;
                }
            }
            else
            {
                count = TQData.Trades.Count(_token);
                if (count == 0 || count <= _rc) return null;

                cd = new SymbolData[count - _rc];
                int j = _rc;
                for (int i = 0; i < cd.Length && j < count; j++, i++)
                {
                    SymbolData sd = new SymbolData();
                 sd.Date = LoginManager.LTDatePart + @" " + TQData.Trades.Value(_token, j, "SYMBOL_TIME");
                    double.TryParse(TQData.Trades.Value(_token, j, "SYMBOL_TPRICE"), out sd.Close);
                    double.TryParse(TQData.Trades.Value(_token, j, "SYMBOL_VOLUME"), out sd.Vol);
                    sd.Open = 0;
                    sd.High = 0;
                    sd.Low = 0;
                    cd[i] = sd;
                }
            }

            return new List<SymbolData>(cd);
        }

        public List<SymbolData> GetSLData(int tk, int recCount, bool isbackfill)
        {
            _isSectorChart = false;
            _token = tk;
            _rc = recCount;
            _isbackfill = isbackfill;
            return GetDataLocal();
        }

        /// <summary>
        /// Returns the token's full tick history. recCount 0 first clears _ticksData, which
        /// otherwise keeps growing with each call.
        /// </summary>
        public List<SymbolData> GetAllSLData(int tk, int recCount)
        {
            _isSectorChart = false;
            _token = tk;

            if (_token == 0 && _indName == "")
                return null;

            if (recCount == 0)
                _ticksData.Clear();

            return GetTickData(_token);
        }

        public List<SymbolData> GetILData(string indexName, int recCount)
        {
            _isSectorChart = true;
            _indName = indexName;
            _rc = recCount;
            return GetDataLocal();
        }

        private List<SymbolData> GetDataLocal()
        {
            if (_token == 0 && _indName == "")
                return null;

            int count;
            SymbolData[] cd;

            if (_isSectorChart)
            {
                count = global::Data.Index.ICount(_indName);

                if (count == 0) return null;
                // Unlike GetData, a count equal to _rc passes this check and yields an empty list
                // rather than null.
                if (count < _rc) return null;

                cd = new SymbolData[count - _rc];

                int j = _rc;
                for (int i = 0; i < cd.Length; j++, i++)
                {
                    SymbolData sd = new SymbolData();
                    sd.Date = LoginManager.LTDatePart + @" " + global::Data.Index.ITime(j, _indName);
                    double.TryParse(global::Data.Index.IPrice(j, _indName), out sd.Close);
                    cd[i] = sd;
                }
            }
            else
            {
                count = global::Data.Trades.Count(_token);

                if (count == 0) return null;
                if (count < _rc) return null;

                cd = new SymbolData[count - _rc];
                int j = _rc;
                for (int i = 0; i < cd.Length && j < count; j++, i++)
                {
                    SymbolData sd = new SymbolData();
                    // Token trades are read from j + 1, one row later than the index branch; for
                    // example, _rc 10 reads rows 11 onward.
                    sd.Date = LoginManager.LTDatePart + @" " + global::Data.Trades.Value(_token, j + 1, "SYMBOL_TIME");
                    double.TryParse(global::Data.Trades.Value(_token, j + 1, "SYMBOL_TPRICE"), out sd.Close);
                    double.TryParse(global::Data.Trades.Value(_token, j + 1, "SYMBOL_VOLUME"), out sd.Vol);
                    cd[i] = sd;
                }
            }

            // With backfill, the tick history comes first and the new trades are appended after
            // it.
            if (_isbackfill)
            {
                var ld = GetTickData(_token);
                if (ld == null) return new List<SymbolData>(cd);
                ld.AddRange(cd);
                return ld;
            }

            return new List<SymbolData>(cd);
        }

        private readonly List<TickData> _ticksData = new List<TickData>();
        private List<SymbolData> GetTickData(int tk)
        {
            var lstTick = TQData.Trades.GetTickData((tk.ToString()), 0);

            if (lstTick == null || lstTick.Count <= 0) return null;

            int i = 0;
            // Price divisor: 10000 for the NSECUR segment, otherwise 100; for example, tprice
            // 12345 becomes 1.2345 or 123.45.
            int devper = Symbols.Symbols.Segment(tk) == (int)Core.Helper.Segment.NSECUR ? 10000 : 100;
            SymbolData[] cd = new SymbolData[lstTick.Count];
            foreach (var t in lstTick)
            {
                var dt = t.time;
                // Tick time is a count of seconds since 1 January 1980.
                DateTime ltd = new DateTime(1980, 1, 1).AddSeconds(dt);

                SymbolData sd = new SymbolData
                {

                    Date = ltd.ToString(@"yyyyMMdd HH:mm:ss"),
                    Close = ((double)t.tprice) / devper,
                    Vol = t.qty
                };

                cd[i] = sd;
                i++;
                _ticksData.Add(t);
            }

            return new List<SymbolData>(cd);
        }

        /// <summary>
        /// periodIndex is the number of weekdays to go back from the last trading date; 0 returns
        /// null.
        /// </summary>
        public List<SymbolData> GetIntraHistory(int periodIndex, string sym)
        {
            try
            {
                if (periodIndex == 0)
                    return null;

                int year;
                // LTDatePart is read as yyyyMMdd; a part that fails to parse gives 0, the DateTime
                // constructor then throws, and the catch returns null.
                int.TryParse(LoginManager.LTDatePart.Substring(0, 4), out year);
                int month;
                int.TryParse(LoginManager.LTDatePart.Substring(4, 2), out month);
                int day;
                int.TryParse(LoginManager.LTDatePart.Substring(6, 2), out day);

                DateTime ltd = new DateTime(year, month, day);

                List<SymbolData> lsd = new List<SymbolData>();

                List<string[]> lstData = new List<string[]>();

                for (int i = 1; i <= periodIndex; i++)
                {
                    DateTime dt = ltd.AddDays(-i);
                    // Weekend days don't count toward periodIndex. For example, with a Monday
                    // trading date and periodIndex 1, Sunday raises the limit to 2, Saturday
                    // raises it to 3, and Friday is read.
                    if (dt.DayOfWeek == DayOfWeek.Saturday || dt.DayOfWeek == DayOfWeek.Sunday)
                    {
                        periodIndex += 1;
                        continue;
                    }
                    string ltDate = dt.ToString("yyyyMMdd");
                    string fileName = _path + ltDate + sym + ".dat";

                    if (File.Exists(fileName))
                    {
                        byte[] mdata = File.ReadAllBytes(fileName);
                        // An existing but empty file is downloaded again now; if that download
                        // fails, the day is skipped.
                        if (mdata.Length == 0)
                        {
                            mdata = DownIntraHistory(ltDate, sym);
                            if (mdata == null)
                                continue;

                            File.WriteAllBytes(_path + ltDate + sym + ".dat", mdata);
                        }
                        int t;
                        int.TryParse(sym, out t);

                        // The day file's format follows the folder setting: 16-byte records for
                        // "TLN", 10-byte records otherwise.
                        var data = FeatureMaster.Intradayfolder == "TLN" ? DecodeN(mdata, t) : Decode(mdata, ltDate, t);
                        if (data.Count > 0)
                            lsd.InsertRange(0, data);
                    }
                    else
                        lstData.Add(new[] { ltDate, sym });

                }

                // Days with no file are passed to the background downloader in one batch; their
                // data is available on a later call.
                if (lstData.Count > 0 && !_ihd.IsBusy)
                    _ihd.Start(lstData);

                if (lsd.Count > 0) return lsd;

                return null;
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
            return null;
        }

        private byte[] DownIntraHistory(string dt, string sym)
        {
            string url = string.Format("http://{0}/MXDS/" + FeatureMaster.Intradayfolder + @"/{1}/{2}.txt", LoginManager.CFSIPs[0], dt, sym);

            byte[] dsize = null;
            try
            {

                CWC w = new CWC();

                dsize = w.DownloadData(new Uri(url));

            }
            catch (WebException)
            {
                // A web error returns null; any other exception is logged, and null is returned as
                // well, because dsize was never set.
                return null;
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }

            return dsize;
        }

        /// <summary>
        /// Each record is 10 bytes: a 2-byte big-endian time, a 4-byte big-endian price and a
        /// 4-byte big-endian cumulative quantity. A partial record at the end throws.
        /// </summary>
        private static List<SymbolData> Decode(byte[] data, string dt, int tok)
        {
            int i = 0;
            int lqty = 0;
            List<SymbolData> lsd = new List<SymbolData>();
            while (i < data.Length)
            {
                SymbolData sd = new SymbolData();
                var time = data[i++] << 8;
                time += data[i++] << 0;
                sd.Date = dt + " " + Core.DTConverter.TradeTime(time);

                var tp = data[i++] << 24;
                tp += data[i++] << 16;
                tp += data[i++] << 8;
                tp += data[i++] << 0;

                var qty = data[i++] << 24;
                qty += data[i++] << 16;
                qty += data[i++] << 8;
                qty += data[i++] << 0;

                if (Symbols.Symbols.Segment(tok) == (int)Core.Helper.Segment.NSECUR)
                    sd.Close = ((float)tp) / 10000;
                else
                    sd.Close = ((float)tp) / 100;

                // Quantity is cumulative, so each bar's volume is the rise since the last rise.
                // For example, totals 100, 150, 150 give volumes 100, 50 and 0; a fall leaves Vol
                // at 0 and keeps the previous total.
                int q = qty - lqty;
                if (q > 0)
                {
                    lqty = qty;
                    sd.Vol = q;
                }

                lsd.Add(sd);
            }

            return lsd;
        }

        /// <summary>
        /// Each record is 16 bytes: four ints read by BitConverter in machine byte order, holding
        /// seconds since 1980, price, volume and open interest.
        /// </summary>
        private static List<SymbolData> DecodeN(byte[] data, int tok)
        {
            int i = 0;
            List<SymbolData> lsd = new List<SymbolData>();
            while (i < data.Length)
            {
                int time = BitConverter.ToInt32(data, i);
                i += 4;
                int tpr = BitConverter.ToInt32(data, i);
                i += 4;
                int vol = BitConverter.ToInt32(data, i);
                i += 4;
                int opi = BitConverter.ToInt32(data, i);
                i += 4;

                SymbolData sd = new SymbolData();
                DateTime ltdate = new DateTime(1980, 1, 1).AddSeconds(time);

                sd.Date = ltdate.ToString(@"yyyyMMdd HH:mm:ss");
                if (Symbols.Symbols.Segment(tok) == (int)Core.Helper.Segment.NSECUR)
                    sd.Close = ((float)tpr) / 10000;
                else
                    sd.Close = ((float)tpr) / 100;
                sd.Vol = vol;
                sd.OpenInt = opi;
                lsd.Add(sd);
            }

            return lsd;
        }
    }
}
