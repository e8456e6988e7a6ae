/*
 * Downloads one market's history backlog from the data server into a local folder, on a background
 * thread. Init stores the market and its paths, then starts Startprocess on that thread.
 * Startprocess checks the last trade time, DownloadHBData asks the user to confirm, and
 * DownloadData either fetches a compressed list of tab-separated name and size entries or reuses
 * the saved copy. FilesDownload keeps only the entries that are not yet on disk, and
 * DownloadHBfiles fetches each one through Downloaddata. Downloaddata shares a connection-error
 * flag with its callers. The per-market result goes into Isdownloaded, which the finally block of
 * DownloadData reads to decide whether to show the completion message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using AppLogs;
using Core;
using X.Pack;
using DialogResult = System.Windows.Forms.DialogResult;

namespace Prog
{
    public static class DownloadHistoryBacklog
    {
       /// <summary>
       /// Set true when DownloadData starts and false when it ends or when Startprocess stops
       /// early; Init starts no new thread while it is true.
       /// </summary>
       public static bool IsRunning;
        private static string _backlogpath = "";
       /// <summary>
       /// Result per market id. FilesDownload sets true only when DownloadHBfiles ends without a
       /// connection error, and the failure paths set false. A market that was never attempted has
       /// no entry.
       /// </summary>
       public static readonly Dictionary<int, bool> Isdownloaded = new Dictionary<int, bool> ();
        private static string _localPath = "";
        private static string _filelistpath = "";
        private static string _mname = "";
        /// <summary>
        /// Set by Downloaddata when a connection fails and cleared at the start of DownloadHBfiles;
        /// DownloadData and FilesDownload read it after their downloads.
        /// </summary>
        private static bool _isconnectionerror;
        private static Thread _threadHistBacklog;
        private static int _mid;
        /// <summary>
        /// The server URL and the local folder both end in the market id followed by
        /// HistoryBacklog, and the list file sits inside that folder. The thread is a background
        /// thread, so it does not keep the process alive on exit.
        /// </summary>
        public static void Init(int m)
        {
            _mid = m;
            _mname = UC.GetMarketName(_mid);
            if (!IsRunning)
            {
                _backlogpath = "https://" + LoginManager.DataServerIP + "/" + _mid + "/HistoryBacklog";
                _localPath = LoginManager.AllUsersPath + @"\Data\Charts\" + _mid + @"\HistoryBacklog";
                _filelistpath = _localPath + @"\HBFN&SXc.txt";
                _threadHistBacklog = new Thread(Startprocess) { Name = "HistoryBacklogthread", IsBackground = true };
                _threadHistBacklog.Start();
            }
        }
        /// <summary>
        /// Only valid for a market that already has an entry; the Dictionary indexer throws
        /// KeyNotFoundException for an unknown id.
        /// </summary>
        public static bool IsDownloaded(int m)
        {
            return Isdownloaded[m];
        }
        private static void Startprocess()
        {
            // An empty last trade date stops here with IsRunning cleared and nothing downloaded.
            string downloadtime = LoginManager.LastTradeDate;
            if (string.IsNullOrEmpty(downloadtime))
            {
                IsRunning = false;
                return;
            }
            // The trade date is read from fixed positions: four digits of year, then two of month
            // and two of day.
            int tradeYear = Convert.ToInt32(downloadtime.Substring(0, 4));
            int tradeMonth = Convert.ToInt32(downloadtime.Substring(4, 2));
            int tradeDay = Convert.ToInt32(downloadtime.Substring(6, 2));
            DateTime tradedate = new DateTime(tradeYear, tradeMonth, tradeDay);
            // On weekend dates the download is allowed at any time of day.
            if (tradedate.DayOfWeek == DayOfWeek.Saturday || tradedate.DayOfWeek == DayOfWeek.Sunday)
            {
                DownloadHBData();
            }
            else
            {
                // The hour at offset 9 and the minute at offset 12 become minutes since midnight.
                // For example, 10 and 30 give 630, which lies in the blocked range 595 to 957
                // (9:55 to 15:57), while 16 and 05 give 965 and the download proceeds.
                int last = Convert.ToInt32(downloadtime.Substring(9, 2)) * 60 + Convert.ToInt32(downloadtime.Substring(12, 2));
                if (last < 9 * 60 + 55 || last >= 15 * 60 + 58)
                {
                    DownloadHBData();
                }
                else
                {
                    ConfirmBox.Show("Downloading History Backlog permitted only outside market hours...");
                    IsRunning = false;
                }
            }
        }
        private static void DownloadHBData()
        {
            // Only a Yes answer downloads and records the feature use; any other answer returns
            // with IsRunning unchanged.
            if (ConfirmBox.Show("You are about to download " + _mname + " History Backlog from 01-Jan-1991 to 31-Dec-2007...", ConfirmBox.Buttons.YesNo, ConfirmBox.Icons.Question) == DialogResult.Yes)
            {
                DownloadData();
                AppLogs.Logs.WriteFeatureCount ("DWDHISTORYBACKLOG");
            }
        }
        private static void DownloadData()
        {
            EventManager.Invoke("ShowStatus", "Downloading " + _mname + " History Backlog...");
            Thread.Sleep(2000);
            IsRunning = true;
            try
            {
                string hbfnands = "";
                // With no local list, the list is fetched from the server. With a saved list, that
                // copy is reused, so a later run picks up the same entries and ReadFiles skips the
                // files already saved.
                if (!File.Exists(_filelistpath))
                {
                    string url = _backlogpath + "/HBFN&SXc.txt";
                    try
                    {
                        // A null result from a server error, timeout or connection failure, or any
                        // exception, leaves hbfnands empty, which leads to the not-exist message
                        // below.
                        var data = Downloaddata(url);
                        if (data != null)
                        {
                            hbfnands = Compression.Decompress(data);
                            if (_isconnectionerror)
                            {
                                Isdownloaded[_mid] = false;
                            }
                        }
                    }
                    catch
                    {
                        hbfnands = "";
                    }
                    if (hbfnands != "")
                    {
                        if (!Directory.Exists(_localPath))
                        {
                            Directory.CreateDirectory(_localPath);
                        }
                        // The list is saved compressed. The else branch below reads the file back
                        // and decompresses it, as UpdateHistoryBacklog does.
                        Compression.Compress(hbfnands, _filelistpath);
                        FilesDownload(hbfnands);
                    }
                    else
                    {
                        Isdownloaded[_mid] = false;
                        ConfirmBox.Show(_mname +  "History Backlog does not exist. Contact Support...");
                    }
                }
                else
                {
                    // An empty decompressed list does nothing and leaves any earlier entry in
                    // Isdownloaded as it was.
                    hbfnands = Compression.Decompress(File.ReadAllBytes(_filelistpath));
                    if (hbfnands != "")
                    {
                        FilesDownload(hbfnands);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception that escapes, including a file write in DownloadHBfiles or a
                // Compression call, marks the market failed and is logged instead of ending the
                // thread.
                Isdownloaded[_mid] = false;
                Logs.Write(ex);
            }
            finally
            {
                // Runs on every path. It hides the status, clears IsRunning so Init can start
                // again, and shows the completion message only when this market has an entry that
                // is true.
                EventManager.Invoke("HideStatus", null);
                IsRunning = false;
                bool downloaded;
                if (Isdownloaded.TryGetValue(_mid, out downloaded) && downloaded)
                    ConfirmBox.Show(_mname + " History Backlog download is completed...");
            }
        }
        private static void FilesDownload(string hbfnands)
        {
            // ReadFiles drops the entries whose files already exist, so an empty result means
            // there is nothing left to fetch.
            hbfnands = ReadFiles(hbfnands);
            if (hbfnands == "")
            {
                // Isdownloaded is not touched here, so the completion message in DownloadData
                // depends on any earlier result for this market.
                ConfirmBox.Show(_mname + " History backlog files are already downloaded. No need to download again...");
                return;
            }
            // Marked false before the downloads, so a failure partway through leaves the market
            // failed.
            Isdownloaded[_mid] = false;
            DownloadHBfiles(hbfnands);
            if (_isconnectionerror)
            {
                Isdownloaded[_mid] = false;
                return;
            }
            // Files skipped for an HTTP protocol error or a timeout do not set the flag, so those
            // runs still end here with true.
            Isdownloaded[_mid] = true;
            return;
        }
        /// <summary>
        /// Rebuilds the list in the same name, tab, size, CRLF form, keeping only the entries whose
        /// file is missing from the local folder. For example, "a.txt\t120" is kept while no a.txt
        /// exists. Lines with fewer than two fields are dropped, and an exception is logged and
        /// returns what was gathered so far.
        /// </summary>
        private static string ReadFiles(string filelist)
        {
            string downloadfiles = "";
            try
            {
                string[] files = filelist.Split (new []{ "\r\n"}, StringSplitOptions.RemoveEmptyEntries);
                foreach (string fl in files)
                {
                    string[] fnamesize = fl.Split (new []{ "\t"}, StringSplitOptions.RemoveEmptyEntries);
                    if (fnamesize.Length < 2)
                    {
                        continue;
                    }
                    string fname = fnamesize[0].Trim();
                    string fsize = fnamesize[1].Trim();
                    if (!File.Exists(_localPath + @"\" + fname))
                    {
                        downloadfiles += fname + "\t" + fsize + "\r\n";
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
            return downloadfiles;
        }
        private static void DownloadHBfiles(string filelist)
        {
            // Cleared here so the check after each download reflects only this batch.
            _isconnectionerror = false;
            string[] files = filelist.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string fl in files)
            {
                string[] fnamesize = fl.Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                if (fnamesize.Length < 2)
                {
                    continue;
                }
                string fname = fnamesize[0].Trim();
                string fsize = fnamesize[1].Trim();
                string targetpath = _localPath + @"\" + fname;
                // Entries whose resolved path falls outside the local folder, such as names with
                // ..\ parts, are skipped.
                if (!IsInsideFolder(_localPath, targetpath))
                {
                    continue;
                }
                string url = _backlogpath + "/" + fname;
                EventManager.Invoke("ShowStatus", "Downloading " + fname + " in size " + fsize + " ...");
                byte[] data;
                try
                {
                    data = Downloaddata(url);
                    // A connection failure stops the whole loop, and the files written so far stay
                    // on disk.
                    if (_isconnectionerror)
                    {
                        Isdownloaded[_mid] = false;
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // Any other exception is logged and only this file is skipped.
                    data = null;
                    Logs.Write(ex);
                }
                if (data != null)
                {
                    data = data.Crypt();
                    using (FileStream downfile = new FileStream (targetpath, FileMode.OpenOrCreate, FileAccess.Write))
                    {
                        downfile.Write (data, 0, data.Length);
                    }
                }
            }
        }
        /// <summary>
        /// Resolves both paths and requires the file path to start with the folder plus one
        /// backslash, so a sibling folder such as HistoryBacklog2 does not match HistoryBacklog.
        /// Paths that GetFullPath rejects return false.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            try
            {
                string root = Path.GetFullPath(folder).TrimEnd('\\') + @"\";
                return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Returns the response body, or null on any WebException. Only failures other than an HTTP
        /// protocol error or a timeout count as connection errors; these show a message and set
        /// _isconnectionerror. Exception types other than WebException reach the caller.
        /// </summary>
        private static byte[] Downloaddata(string url)
        {
            byte[] data = null;
            using (CWC wc = new CWC())
            {
                try
                {
                    data = wc.DownloadData(url);
                }
                catch (WebException e)
                {
                    if (e.Status != WebExceptionStatus.ProtocolError &&
                        e.Status != WebExceptionStatus.Timeout)
                    {
                        ConfirmBox.Show("There was issue on the connection while downloading " + _mname + "history backlog data...");
                        _isconnectionerror = true;
                    }
                    return null;
                }
            }
            return data;
        }
    }
}
