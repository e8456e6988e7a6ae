/*
 * Downloads end-of-day history for every active market on a background thread and merges it into
 * encrypted per-symbol files under each market's DHistory folder. For each market, Run calls
 * SetPath to fix the static segment folders. DownloadHistory then fetches one file per day from
 * the local last-trade date up to the server's, ProcessHistData sorts the lines into _hdata by
 * segment and symbol, and WriteDataFile appends them to the existing files. After all markets, if
 * DoCorpAction is set, DoCA fetches full history for the listed tokens and overwrites their cash
 * files. All of this state is static, so these steps depend on running in this order on one
 * thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Cache;
using System.Text;
using System.Threading;
using AppLogs;
using Core;
using Symbols;
using X.Pack;

namespace Charting.ChartData
{
    public class HistDataDownload
    {
        #region Variables 
        /// <summary>
        /// Segment folders of the market chosen by the last SetPath call; they stay empty until
        /// then, and HistDataDownloadPath skips empty ones.
        /// </summary>
        private static string _path = "",
            _cmpath = "",
            _f1Path = "",
            _f2Path = "",
            _f3Path = "",
            _f4Path = "",
            _f5Path = "",
            _f6Path = "",
            _f7Path = "",
            _f8Path = "",
            _f9Path = "",
            _f10Path = "",
            _f11Path = "",
            _f12Path = "",
            _f101Path = "",
            _f102Path = "",
            _f103Path = "",
            _f104Path = "",
            _f105Path = "",
            _f106Path = "";
        /// <summary>
        /// Built once when the class is first used, so it holds whatever DataServerIP was at that
        /// moment.
        /// </summary>
        private static readonly string Burl = "https://" + LoginManager.DataServerIP;

        public static bool DoCorpAction;
        /// <summary>
        /// Market id mapped to the tokens whose full history DoCA downloads again; it is filled
        /// outside this class.
        /// </summary>
        public static readonly Dictionary<int, List<int>> CorpActionList = new Dictionary<int, List<int>>();

        private static int _mid;
        private static string _mname = "";
        private static DateTime _localLtd;
        private static DateTime _lastDataDate;

        /// <summary>
        /// Segment code (the third header field, or "CASH" in DoCA) mapped to symbol, mapped to the
        /// accumulated CSV lines for that symbol.
        /// </summary>
        private static Dictionary<string, Dictionary<string, StringBuilder>> _hdata =
            new Dictionary<string, Dictionary<string, StringBuilder>>();

       
        #endregion

        /// <summary>
        /// Creates any missing segment folder of the current market; each check skips a path that
        /// was never set.
        /// </summary>
        private static void HistDataDownloadPath()
        {
            if (!Directory.Exists(_path) && !string.IsNullOrEmpty(_path))
                Directory.CreateDirectory(_path);

            if (!Directory.Exists(_cmpath) && !string.IsNullOrEmpty(_cmpath))
                Directory.CreateDirectory(_cmpath);

            if (!Directory.Exists(_f1Path) && !string.IsNullOrEmpty(_f1Path))
                Directory.CreateDirectory(_f1Path);

            if (!Directory.Exists(_f2Path) && !string.IsNullOrEmpty(_f2Path))
                Directory.CreateDirectory(_f2Path);

            if (!Directory.Exists(_f3Path) && !string.IsNullOrEmpty(_f3Path))
                Directory.CreateDirectory(_f3Path);

            if (!Directory.Exists(_f4Path) && !string.IsNullOrEmpty(_f4Path))
                Directory.CreateDirectory(_f4Path);

            if (!Directory.Exists(_f5Path) && !string.IsNullOrEmpty(_f5Path))
                Directory.CreateDirectory(_f5Path);

            if (!Directory.Exists(_f6Path) && !string.IsNullOrEmpty(_f6Path))
                Directory.CreateDirectory(_f6Path);

            if (!Directory.Exists(_f7Path) && !string.IsNullOrEmpty(_f7Path))
                Directory.CreateDirectory(_f7Path);

            if (!Directory.Exists(_f8Path) && !string.IsNullOrEmpty(_f8Path))
                Directory.CreateDirectory(_f8Path);

            if (!Directory.Exists(_f9Path) && !string.IsNullOrEmpty(_f9Path))
                Directory.CreateDirectory(_f9Path);

            if (!Directory.Exists(_f10Path) && !string.IsNullOrEmpty(_f10Path))
                Directory.CreateDirectory(_f10Path);

            if (!Directory.Exists(_f11Path) && !string.IsNullOrEmpty(_f11Path))
                Directory.CreateDirectory(_f11Path);

            if (!Directory.Exists(_f12Path) && !string.IsNullOrEmpty(_f12Path))
                Directory.CreateDirectory(_f12Path);

            if (!Directory.Exists(_f101Path) && !string.IsNullOrEmpty(_f101Path))
                Directory.CreateDirectory(_f101Path);

            if (!Directory.Exists(_f102Path) && !string.IsNullOrEmpty(_f102Path))
                Directory.CreateDirectory(_f102Path);

            if (!Directory.Exists(_f103Path) && !string.IsNullOrEmpty(_f103Path))
                Directory.CreateDirectory(_f103Path);

            if (!Directory.Exists(_f104Path) && !string.IsNullOrEmpty(_f104Path))
                Directory.CreateDirectory(_f104Path);

            if (!Directory.Exists(_f105Path) && !string.IsNullOrEmpty(_f105Path))
                Directory.CreateDirectory(_f105Path);

            if (!Directory.Exists(_f106Path) && !string.IsNullOrEmpty(_f106Path))
                Directory.CreateDirectory(_f106Path);
        }

        public static void StartProcess()
        {
            // A background thread does not keep the process alive when the application exits.
            Thread th1 = new Thread(Run) {Name = "HistoryDataThread", IsBackground = true};
            th1.Start();
        }

        private static void Run()
        {
            Thread.Sleep(3000);

            // The market count is read again on every pass of the loop.
            for (int i = 0; i < UC.GetActiveMktCount(); i++)
            {
                _mid = UC.GetAciveMktID(i);
                _mname = UC.GetMarketName(_mid);

                try
                {
                    // Cleared first so that rows left over from a market that failed part way are
                    // not written under this market's folders.
                    _hdata.Clear();
                    SetPath(_mid);
                    HistDataDownloadPath();
                    // True also when there was nothing to fetch; then _hdata is empty, nothing is
                    // written, and the local date is still set to _lastDataDate.
                    if (DownloadHistory())
                    {
                        EventManager.Invoke("ShowStatus",
                            "Updating " + _mname + " historical data...");
                        // Append mode only extends files that already exist; a symbol with no file
                        // yet is skipped.
                        WriteDataFile(true);
                        _hdata.Clear();
                        // The local date moves only after writing, so an exception before this
                        // point leaves the old date and those days are fetched again next time.
                        LoginManager.SetLTDateFromLocal(_mid, _lastDataDate);
                    }
                }
                catch (Exception ex)
                {
                    // A failure in one market is logged and the loop goes on with the next.
                    Logs.Write(ex);
                }
            }

            // Stores the per-market dates set in the loop above.
            LoginManager.SaveHistoryDate();

            if (DoCorpAction)
                DoCA();

            EventManager.Invoke("HideStatus", null);
            _hdata.Clear();
            GC.Collect();
            _hdata = null;
        }

        private static void SetPath(int m)
        {
            // _path ends with a backslash and the segment folders don't; for example, market 5
            // gives ...\Data\Charts\5\DHistory\F1.
            _path = LoginManager.AllUsersPath + @"\Data\Charts\" + m + @"\DHistory\";

            _cmpath = _path + "CM";
            _f1Path = _path + "F1";
            _f2Path = _path + "F2";
            _f3Path = _path + "F3";
            _f4Path = _path + "F4";
            _f5Path = _path + "F5";
            _f6Path = _path + "F6";
            _f7Path = _path + "F7";
            _f8Path = _path + "F8";
            _f9Path = _path + "F9";
            _f10Path = _path + "F10";
            _f11Path = _path + "F11";
            _f12Path = _path + "F12";

            _f101Path = _path + @"F101";
            _f102Path = _path + @"F102";
            _f103Path = _path + @"F103";
            _f104Path = _path + @"F104";
            _f105Path = _path + @"F105";
            _f106Path = _path + @"F106";

        }

        /// <summary>
        /// For each market in CorpActionList, downloads each listed token's history from
        /// HstartDtFromFM up to the server's last-trade date and rewrites the token's cash file in
        /// overwrite mode.
        /// </summary>
        private static void DoCA()
        {
            if (CorpActionList == null || CorpActionList.Count == 0) return;

            EventManager.Invoke("ShowStatus", "CA check and update is in progress...");

            foreach (int m in CorpActionList.Keys)
            {
                string edt = (LoginManager.GetLTDateFromServer(m)).ToString("yyyyMMdd");
                // WriteDataFile below resolves folders through these static fields, so they must
                // point at market m before it runs.
                SetPath(m);
                List<int> toDown = CorpActionList[m];
                if (toDown != null && toDown.Count >= 1)
                {
                    // One dictionary per market, shared by all of its tokens and keyed by ticker.
                    Dictionary<string, StringBuilder> dict = new Dictionary<string, StringBuilder>();

                    foreach (int t in toDown)
                    {

                        // The token's Series value picks one of two request commands; both take
                        // the same token, start date and end date.
                        string iurl = Symbols.Symbols.Series(t) == "XX"
                            ? string.Format("https://{0}/IdDataService/diDataservice.aspx?cmd=hdcf&t={1}&sd={2}&ed={3}",
                                LoginManager.DataServerIP, t, LoginManager.HstartDtFromFM, edt)
                            : string.Format("https://{0}/IdDataService/diDataservice.aspx?cmd=hdly&t={1}&sd={2}&ed={3}",
                                LoginManager.DataServerIP, t, LoginManager.HstartDtFromFM, edt);

                        CWC cw = new CWC();
                        try
                        {
                            // Longer timeout than the 20 seconds used for daily files, since each
                            // request covers the whole history range.
                            cw.RequestTimeout = 60000;
                            cw.Headers.Add("X-Comp", "1");

                            byte[] dsize = cw.DownloadData(new Uri(iurl));
                            // An empty body means no data for this token; the loop moves on to the
                            // next one.
                            if (dsize.Length == 0)
                                continue;

                            byte[] data = LZ4Compression.Decompress(dsize);

                            string str = Encoding.ASCII.GetString(data);
                            if (string.IsNullOrEmpty(str) || str == "!")
                                continue;

                            using (StringReader sr = new StringReader(str))
                            {
                                // The first line is a header and is skipped; if it contains "!",
                                // the whole response is ignored.
                                string line = sr.ReadLine();
                                if (line == null || line.Contains("!")) continue;

                                // Lines are stored as received under the token's ticker, unlike
                                // ProcessHistData, which rebuilds each line from selected fields.
                                string symbol = Symbols.Symbols.Ticker(t);
                                while ((line = sr.ReadLine()) != null)
                                {
                                    if (string.IsNullOrEmpty(line) || line.Contains("!")) continue;
                                    if (dict.ContainsKey(symbol))
                                        dict[symbol].AppendLine(line);
                                    else
                                    {
                                        StringBuilder sb = new StringBuilder();
                                        sb.AppendLine(line);
                                        dict.Add(symbol, sb);
                                    }
                                }
                                // The same dictionary is assigned for every token, so after the
                                // loop "CASH" holds every token of this market.
                                _hdata["CASH"] = dict;
                            }


                        }
                        catch (Exception e)
                        {
                            Logs.Write(e);
                        }
                    }

                    // Overwrite mode deletes and recreates each file, which also creates files for
                    // symbols that had none.
                    WriteDataFile(false);
                    _hdata.Clear();
                    // Raised once per market, after its files have been rewritten.
                    EventManager.Invoke("UpdateHDVer", m);
                }
            }
        }

        /// <summary>
        /// Returns true when there is nothing to fetch (no local date recorded, or it equals the
        /// server date) or when at least one day returned data. It returns false when every day was
        /// empty, or when a connection failure stopped the loop; in that case Run writes nothing
        /// for the market.
        /// </summary>
        private static bool DownloadHistory()
        {
            bool retVal = false;

            CWC w = new CWC { RequestTimeout = 20000 };

            _localLtd = LoginManager.GetLTDateFromLocal(_mid);

            _lastDataDate = LoginManager.GetLTDateFromServer(_mid);

            // MinValue means no local date has been recorded; this is treated as up to date and
            // nothing is downloaded.
            if (_localLtd.Equals(DateTime.MinValue) || _localLtd.Equals(_lastDataDate))
            {
                _lastDataDate = LoginManager.GetLTDateFromServer(_mid);
                return true;
            }
            try
            {
                DateTime lDTM = _lastDataDate;
                // Steps one calendar day at a time, weekends included. For example, a local date
                // of the 2nd and a server date of the 5th fetch the files for the 3rd, the 4th and
                // the 5th.
                while (_localLtd < lDTM)
                {
                    // Remote path has the form "/<mid>/EOD/<mid>.EODXc.<yyyyMMdd>.txt", where the
                    // date is the day being fetched.
                    string durl = "/" + _mid + "/EOD/" + _mid + ".EODXc." + (_localLtd.AddDays(1).ToString("yyyyMMdd")) + ".txt";


                    string rurl = Burl + durl;
                    string str;

                    try
                    {
                        EventManager.Invoke("ShowStatus", "Downloading " + _mname + " historical data...");
                        // Caching is turned off so that each day's file is read from the server.
                        w.CachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);
                        str = Compression.Decompress(w.DownloadData(rurl));
                    }
                    catch (WebException wex)
                    {
                        str = "";
                        // An HTTP error response or a timeout only leaves that day empty. Any
                        // other failure shows a message, logs it and stops the loop with false,
                        // even if earlier days returned data.
                        if (wex.Status == WebExceptionStatus.ProtocolError
                            || wex.Status == WebExceptionStatus.Timeout)
                        {
                        }
                        else
                        {
                            ConfirmBox.Show(
                                "There was issue on the connection while downloading the historical data...\r\nThe historical data is not upto date...");
                            Logs.Write(wex, "History " + (_localLtd.AddDays(1)));
                            retVal = false;
                            break;
                        }
                    }

                    if (str != "")
                    {
                        ProcessHistData(str);
                        // Tracks the last day that actually had data; Run stores this date rather
                        // than the server date.
                        _lastDataDate = _localLtd.AddDays(1);
                        retVal = true;
                    }
                    // Advanced even when the day was empty, so the loop always reaches the server
                    // date.
                    _localLtd = _localLtd.AddDays(1);
                }
            }

            catch (WebException exw)
            {
                retVal = false;
                Logs.Write(exw);
            }

            finally
            {
                // Runs on every exit from the loop; the next download shows the status again.
                EventManager.Invoke("HideStatus", null);
                w.Dispose();
            }

            return retVal;
        }

        /// <summary>
        /// Input is a set of blocks separated by "||". Each block begins with a header whose third
        /// comma field names the segment, and each following line needs at least eight fields, with
        /// the symbol in field 1. Returns false for empty or "!" input, or when an exception is
        /// caught.
        /// </summary>
        private static bool ProcessHistData(string data)
        {
            try
            {
                if (string.IsNullOrEmpty(data) || data == "!") return false;
                string[] blocks = data.Trim()
                    .Split(new[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < blocks.Length; j++)
                {
                    blocks[j] = blocks[j].Trim();
                    if (blocks[j] == "" || blocks[j] == "!") continue;
                    using (StringReader sr = new StringReader(blocks[j]))
                    {
                        string line = sr.ReadLine();
                        if (line == null || line.Contains("!")) continue;
                        string[] header = line.Split(new[] { ',' });

                        if (header.Length < 3) continue;

                        Dictionary<string, StringBuilder> dict;
                        // Blocks for the same segment, across all the days, share one dictionary,
                        // so a symbol's lines build up in the order the days were fetched.
                        if (_hdata.ContainsKey(header[2]))
                        {
                            dict = _hdata[header[2]];
                        }
                        else
                        {
                            dict = new Dictionary<string, StringBuilder>();
                            _hdata.Add(header[2], dict);
                        }

                        while ((line = sr.ReadLine()) != null)
                        {
                            if (string.IsNullOrEmpty(line)) continue;
                            string[] fields = line.Split(new[] { "," },
                                StringSplitOptions.RemoveEmptyEntries);

                            // RemoveEmptyEntries shifts the indexes when a field is empty; for
                            // example, "a,,b" gives two fields, not three.
                            if (fields.Length < 8 || string.IsNullOrEmpty(fields[1]))
                                continue;

                            string symbol = fields[1];

                            if (dict.ContainsKey(symbol))
                                dict[symbol].AppendLine(fields[2] + "," + fields[3] + "," + fields[4] + "," + fields[5] + "," + fields[6] + "," + fields[7]);
                            else
                            {
                                StringBuilder sb = new StringBuilder();
                                sb.AppendLine(fields[2] + "," + fields[3] + "," + fields[4] + "," + fields[5] + "," + fields[6] + "," + fields[7]);
                                dict.Add(symbol, sb);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// True only when fileName resolves to a direct child of folder. For example, with folder
        /// C:\x\CM, the file C:\x\CM\A.dat passes, C:\x\CM\s\A.dat fails because of the further
        /// separator, and C:\x\CMX\A.dat fails because baseDir ends with a separator. The prefix
        /// test ignores case.
        /// </summary>
        private static bool IsFileInFolder(string folder, string fileName)
        {
            string baseDir = Path.GetFullPath(folder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(fileName);
            return full.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase)
                   && full.Length > baseDir.Length
                   && full.IndexOfAny(new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }, baseDir.Length) < 0;
        }

        /// <summary>
        /// Writes each segment bucket of _hdata into that segment's folder; isAppend false replaces
        /// each file, and true only extends files that already exist.
        /// </summary>
        private static void WriteDataFile(bool isAppend)
        {
            foreach (KeyValuePair<string, Dictionary<string, StringBuilder>> tp1 in _hdata)
            {
                string path = "";

                // Only these segment codes map to a folder; any other key, including those of the
                // F101 to F106 folders, leaves path empty and the bucket is skipped.
                switch (tp1.Key)
                {
                    case "CASH":
                        path = _cmpath;
                        break;
                    case "FO1M":
                        path = _f1Path;
                        break;
                    case "FO2M":
                        path = _f2Path;
                        break;
                    case "FO3M":
                        path = _f3Path;
                        break;

                    case "FO4M":
                        path = _f4Path;
                        break;

                    case "FO5M":
                        path = _f5Path;
                        break;

                    case "FO6M":
                        path = _f6Path;
                        break;

                    case "FO7M":
                        path = _f7Path;
                        break;

                    case "FO8M":
                        path = _f8Path;
                        break;

                    case "FO9M":
                        path = _f9Path;
                        break;

                    case "FO10M":
                        path = _f10Path;
                        break;

                    case "FO11M":
                        path = _f11Path;
                        break;

                    case "FO12M":
                        path = _f12Path;
                        break;
                }

                if (string.IsNullOrEmpty(path)) continue;
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);


                foreach (KeyValuePair<string, StringBuilder> kv in tp1.Value)
                {
                    try
                    {
                        // Symbols containing "*" are never written.
                        if (kv.Key.Contains("*")) continue;
                        string fileName = path + "\\" + kv.Key + ".dat";
                        // Trim removes invalid characters only at the two ends of the whole path
                        // string.
                        fileName = fileName.Trim(Path.GetInvalidFileNameChars());
                        fileName = fileName.Trim(Path.GetInvalidPathChars());
                        // Skips any symbol whose file name would resolve outside the segment
                        // folder, for example one containing a separator or "..".
                        if (!IsFileInFolder(path, fileName)) continue;
                        string str;
                        if (!isAppend)
                        {
                            if (File.Exists(fileName))
                                File.Delete(fileName);

                            // The leading CRLF is harmless, because LoadData drops empty lines.
                            str = "\r\n" + kv.Value;
                            str = LocalDataCryptoExtension.Crypt(str);

                            using (StreamWriter sw = new StreamWriter(fileName, false))
                            {
                                sw.Write(str);
                            }
                        }
                        else
                        {
                            if (!File.Exists(fileName))
                                continue;
                            str = File.ReadAllText(fileName);

                            str = LocalDataCryptoExtension.Decrypt(str);

                            // The whole file is decrypted, extended, encrypted again and
                            // rewritten, so the cost grows with the file size.
                            str = str + "\r\n" + kv.Value;
                            str = LocalDataCryptoExtension.Crypt(str);
                            using (StreamWriter sw = new StreamWriter(fileName, false))
                            {
                                sw.Write(str);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure for one symbol is logged, and the other symbols are still
                        // written.
                        Logs.Write(ex);
                    }
                }
            }
        }
    }
}
