/*
 * Loads daily history for a symbol and keeps it in a static cache shared by all callers. A cache
 * miss reads a local file of encrypted text or, if the file is absent, downloads the data,
 * decompresses it and saves an encrypted copy. The text is parsed into bars sorted by date. A
 * failed or empty load returns null and is not cached, so the next request tries again. A
 * "HistoryUpdated" event empties the cache.
 */
namespace Charting.ChartData
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using Core;
    using AppLogs;
    using Symbols;


    public static class EodLoader
    {
        /// <summary>
        /// Keyed by mid, symbol and scripType joined with no separator. Every caller receives the
        /// same list objects stored here.
        /// </summary>
        private static readonly Dictionary<string, List<SymbolData>> HistoryData;
        private static readonly string Path;
        private static readonly HistComparer Comparer;
        #region Constructor

        static EodLoader()
        {
            Path = LoginManager.AllUsersPath + "\\Data\\Charts\\";
            Comparer = new HistComparer();
            HistoryData = new Dictionary<string, List<SymbolData>>();
            EventManager.Add("HistoryUpdated", OnHistoryUpdated);
        }

        private static void OnHistoryUpdated(object obj)
        {
            HistoryData.Clear();
        }

        #endregion

        public static List<SymbolData> GetEod(int mid, string symbol, string scripType, int token)
        {
            List<SymbolData> sl;
            string key = mid + symbol + scripType;
            if (HistoryData.TryGetValue(key, out sl))
            {
                return sl;
            }

            // "cm" scrips use the symbol as the file name, and every other type uses the ticker
            // for the token. The comparison ignores case.
            string sym = scripType.ToLower() != "cm" ? global::Symbols.Symbols.Ticker(token) : symbol;
            sl = LoadData(Path + mid + "\\DHistory\\" + scripType + "\\" + sym + ".dat", token, mid, symbol);
            if (sl != null)
            {
                HistoryData[mid + symbol + scripType] = sl;
            }
            return sl;
        }
        /// <summary>
        /// Parses lines of the form date,open,high,low,close,vol, with the date as a yyyyMMdd
        /// integer. Any exception, such as a line with fewer than six fields, makes the whole load
        /// return null.
        /// </summary>
        private static List<SymbolData> LoadData(string fileName, int token, int mid, string symbol)
        {
            try
            {
                string text;
                // Downloaded text is used directly, and only non-empty text is encrypted with
                // Crypt and written to disk. Text read from disk goes through Decrypt before
                // parsing.
                if (!File.Exists(fileName))
                {
                    text = DownloadFromServer(mid, token, symbol);
                    if (text is string secure && !string.IsNullOrEmpty(secure))
                    {
                        var encData = secure.Crypt();

                        using (StreamWriter stream = new StreamWriter(fileName, false))
                        {
                            stream.Write(encData);
                        }
                    }
                }
                else
                {
                    using (StreamReader stream = new StreamReader(fileName))
                    {
                        text = stream.ReadToEnd();
                    }
                    text = text.Decrypt();
                }

                if (string.IsNullOrEmpty(text))
                {
                    return null;
                }

                string[] data = text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);// Split data 
                if (data.Length < 1)
                {
                    return null;
                }
                var lbd = new List<SymbolData>();
                foreach (string sdata in data)
                {
                    // Lines that start with # and lines whose first field is not an integer are
                    // skipped.
                    if (sdata.StartsWith("#"))
                    {
                        continue;
                    }
                    SymbolData bhd = new SymbolData();
                    var fields = sdata.Split(new[] { "," }, StringSplitOptions.None);
                    bhd.Date = fields[0];
                    int date;
                    if (!int.TryParse(fields[0], out date))
                    {
                        continue;
                    }

                    // Example: 20240315 gives year 2024, month 3 and day 15.
                    bhd.DateTime = new DateTime(date / 10000, (date / 100) % 100, date % 100);
                    double.TryParse(fields[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double open);
                    double.TryParse(fields[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double high);
                    double.TryParse(fields[3], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double low);
                    double.TryParse(fields[4], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double close);
                    double.TryParse(fields[5], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double vol);
                    bhd.Vol = vol;
                    // Bars with no positive close are dropped. A missing or zero open, high or low
                    // is replaced by the close, so every kept bar has a range.
                    if (close <= 0)
                        continue;

                    bhd.Open = open <= 0.0 ? close : open;
                    bhd.High = high <= 0.0 ? close : high;
                    bhd.Low = low <= 0.0 ? close : low;
                    bhd.Close = close;
                    // When a date repeats, the first line wins. The check scans the whole list, so
                    // loading takes time that grows with the square of the line count.
                    if (lbd.Exists(cd => bhd.Date == cd.Date))
                    {
                        continue;
                    }
                    lbd.Add(bhd);
                }
                // Sorting by DateTime gives the ascending order that Eod's SkipWhile and last-bar
                // reads depend on.
                lbd.Sort(Comparer);
                return lbd;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Requests daily bars from the data server, from LoginManager.HstartDtFromFM through the
        /// last trade date the server reports. Returns null on an empty response or any request
        /// error.
        /// </summary>
        private static string DownloadFromServer(int mid, int token, string symbol)
        {
            DateTime ltDate = LoginManager.GetLTDateFromServer(mid);
            var lt = ltDate.ToString("yyyyMMdd");
            string url;
            // Without a positive token the symbol name is sent as the identifier with cmd hdly.
            // With one, the token is sent, and the command depends on whether the token's series
            // is "XX".
            if (token <= 0)
            {
                url = string.Format("https://{0}/IdDataService/diDataService.aspx?cmd=hdly&bar=d&t={1}&sd={2}&ed={3}&r=1",
                                                                LoginManager.DataServerIP, symbol, LoginManager.HstartDtFromFM, lt);
                Logs.Debug("Chart Url:" + url);
            }
            else
            {
                url = string.Format("https://{0}/IdDataService/diDataService.aspx?cmd={1}&bar=d&t={2}&sd={3}&ed={4}&r=1?v={5}",
                                        LoginManager.DataServerIP,
                                        global::Symbols.Symbols.Series(token) == "XX" ? "hdcf" : "hdly", token,
                                        LoginManager.HstartDtFromFM, lt, DateTime.Now.ToString("yyyyMMdd"));
                Logs.Debug("Chart Url:" + url);
            }
            try
            {
                // The request timeout is 60000, and the extra header is sent with every download.
                CWC wc = new CWC
                {
                    RequestTimeout = 60000,
                    Headers = { { "X-Comp", "1" } }
                };

                var response = wc.DownloadData(new Uri(url));

                if (response.Length == 0)
                    return null;

                // If LZ4 decompression fails, the error is logged and the buffer stays empty. The
                // method then returns an empty string, which LoadData treats as no data.
                byte[] buff = new byte[0];
                try
                {
                    buff = LZ4Compression.Decompress(response);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex);
                }

                return Encoding.ASCII.GetString(buff);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return null;
            }
        }

        /// <summary>
        /// Orders bars by their parsed DateTime, earliest first.
        /// </summary>
        private class HistComparer : IComparer<SymbolData>
        {
            public int Compare(SymbolData x, SymbolData y)
            {
                return x.DateTime.CompareTo(y.DateTime);
            }
        }
    }

    /// <summary>
    /// Orders bars by their Date string read as an integer. Dates that fail to parse count as 0, so
    /// they sort first.
    /// </summary>
    class HistDataComparer : IComparer<SymbolData>
    {

        public int Compare(SymbolData x, SymbolData y)
        {
            int dx;
            int.TryParse(x.Date, out dx);
            int dy;
            int.TryParse(y.Date, out dy);
            return dx.CompareTo(dy);
        }
    }
}
