/*
 * Downloads one day's end-of-day history for a market on a background thread and stores it in
 * per-symbol files. ProcessDate records the market, the date strings and four folder paths in
 * static fields, then starts Run. Run calls DownloadHistoryByDate, which fetches and decompresses
 * the file. ProcessHistData groups its lines into _hdata by section and symbol, and WriteDataFile
 * merges each group into an encrypted .dat file. _isdwd is a busy flag shared by these steps, and
 * _isdata records that the last download failed.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Collections.Generic;

using AppLogs;
using Core;
using X.Pack;

namespace Prog
{
    public class DwdHistbyDate
    {
        /// <summary>
        /// These static readonly values are computed once, when the class is first used, so later
        /// changes to LoginManager's server or path are not picked up.
        /// </summary>
        private static readonly string Burl = "https://" + LoginManager.DataServerIP;
        private static readonly string Path = LoginManager.AllUsersPath + @"\Data\Charts\";
        private static string _cmpath, _f1Path, _f2Path, _f3Path, _selecteddate, _displaydate;
        private static int _mid;
        private static bool _isdwd, _isdata;
        private static Dictionary<string, Dictionary<string, StringBuilder>> _hdata;

        public static void ProcessDate(int m, string ddate, string disdate, DateTime dt)
        {
            try
            {
                // Guards against a second download while one is in progress. The flag is cleared
                // when the download thread finishes, whatever the outcome.
                if (_isdwd)
                    return;
                _isdwd = true;

                _mid = m;
                // For example, m = 5 gives Path + "5\DHistory\CM\", and likewise F1, F2 and F3 for
                // the futures sections.
                _cmpath = Path + _mid + @"\DHistory\CM\";
                _f1Path = Path + _mid + @"\DHistory\F1\";
                _f2Path = Path + _mid + @"\DHistory\F2\";
                _f3Path = Path + _mid + @"\DHistory\F3\";

                // Folders are created only for IDs of 1 or more; the paths are still assigned for
                // other IDs.
                if (_mid >= 1)
                {
                    if (!Directory.Exists(_cmpath))
                        Directory.CreateDirectory(_cmpath);

                    if (!Directory.Exists(_f1Path))
                        Directory.CreateDirectory(_f1Path);

                    if (!Directory.Exists(_f2Path))
                        Directory.CreateDirectory(_f2Path);

                    if (!Directory.Exists(_f3Path))
                        Directory.CreateDirectory(_f3Path);

                }
                _selecteddate = ddate;
                _displaydate = disdate;

                // A background thread does not keep the process alive when the application exits.
                // Run reads the static fields set above, so they must be assigned before Start.
                Thread t = new Thread(Run) { Name = "HistoryDataByDate", IsBackground = true };
                t.Start();
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }

        }

        private static void Run()
        {
            Thread.Sleep(1000);

            try
            {
                EventManager.Invoke("ShowStatus", "Downloading historical data for date " + _displaydate);
                DownloadHistoryByDate();
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
            finally
            {
                EventManager.Invoke("HideStatus", null);
                // Clearing the flag in finally lets ProcessDate accept a new request even when the
                // download threw.
                _isdwd = false;
            }

            try
            {
                // When the last download failed, _hdata is left untouched; otherwise the parsed
                // data is dropped and a collection is forced to release the text buffers.
                if (_isdata)
                    return;
                _hdata.Clear();
                _hdata = null;
                GC.Collect();
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        private static void DownloadHistoryByDate()
        {
            string overallData;
            // With _mid = 5 and date string D, this is "/5/EOD/5.EODXc.D.txt" appended to the
            // server base.
            string urlstr = "/" + _mid + "/EOD/" + _mid + ".EODXc." + _selecteddate + ".txt";
            string url = Burl + urlstr;

            CWC client = new CWC();

            try
            {
                overallData = Compression.Decompress(client.DownloadData(url));
            }
            catch (WebException we)
            {
                Logs.Write(we);

                // ProtocolError means the server answered with an error status, so the file for
                // that date is reported as missing; any other status is treated as a connection
                // problem.
                if (we.Status != WebExceptionStatus.ProtocolError)
                    ConfirmBox.Show("There was issue on the connection while downloading the historical data for date " + _displaydate + "...\r\nTry again...");

                else
                    ConfirmBox.Show("Historical data not found for date " + _displaydate + "...\r\n");

                _isdwd = false;
                _isdata = true;
                return;
            }
            finally
            {
                // The client is disposed on both the success and the failure path, including when
                // the catch returns early.
                client.Dispose();
            }

            // An empty decompressed text writes nothing and shows no message.
            if (overallData != "")
            {
                ProcessHistData(overallData);
                WriteDataFile(true);

                ConfirmBox.Show("History updated for date " + _displaydate);
                EventManager.Invoke("HistoryUpdated", null);

                _isdwd = false;


            }

        }

        private static void ProcessHistData(string d)
        {
            try
            {
                // _hdata is recreated on every call, so data from an earlier date is never mixed
                // in. Input of "" or "!" leaves it empty.
                _hdata = new Dictionary<string, Dictionary<string, StringBuilder>>();

                if (d == "" || d == "!")
                    return;

                // The text is a series of blocks separated by "||". The first line of each block
                // is a comma-separated header whose third field names the section, such as CASH or
                // FO1M.
                string[] mrk = d.Trim().Split(new[] { "||" }, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i < mrk.Length; i++)
                {
                    mrk[i] = mrk[i].Trim();

                    if (mrk[i] == "" || mrk[i] == "!")
                        continue;

                    using (StringReader sr = new StringReader(mrk[i]))
                    {
                        string data = sr.ReadLine();

                        // Blocks whose header contains "!" or has fewer than three fields are
                        // skipped whole.
                        if (data == null || data.Contains("!"))
                            continue;

                        string[] ms = data.Split(',');

                        if (ms.Length < 3)
                            continue;

                        Dictionary<string, StringBuilder> pd;

                        // Blocks with the same section name merge into one symbol dictionary.
                        if (_hdata.ContainsKey(ms[2]))
                            pd = _hdata[ms[2]];

                        else
                        {
                            pd = new Dictionary<string, StringBuilder>();
                            _hdata.Add(ms[2], pd);
                        }

                        while ((data = sr.ReadLine()) != null)
                        {
                            if (data.Trim() == "")
                            {
                                continue;
                            }

                            // Empty fields are removed, so s[1] is the second non-empty field,
                            // taken as the symbol. A line with fewer than two fields throws; the
                            // outer catch logs it and ends parsing, keeping what was gathered so
                            // far. For example, under header "x,y,CASH", the line "a,ABC,1" is
                            // appended to _hdata["CASH"]["ABC"].
                            string[] s = data.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                            string sym = s[1];

                            if (sym == "")
                                continue;

                            if (pd.ContainsKey(sym))
                            {
                                pd[sym].AppendLine(data);
                            }

                            else
                            {
                                StringBuilder lst = new StringBuilder();

                                lst.AppendLine(data);
                                pd.Add(sym, lst);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        private static void WriteDataFile(bool isAppend)
        {
            foreach (KeyValuePair<string, Dictionary<string, StringBuilder>> exc in _hdata)
            {
                string exchPath = "";

                // For a section not listed here, exchPath stays empty, so the file name is
                // relative and is checked against the current directory.
                switch (exc.Key)
                {
                    case "CASH": exchPath = _cmpath;
                        break;
                    case "FO1M": exchPath = _f1Path;
                        break;
                    case "FO2M": exchPath = _f2Path;
                        break;
                    case "FO3M": exchPath = _f3Path;
                        break;
                }
              
                foreach (KeyValuePair<string, StringBuilder> p in exc.Value)
                {
                    try
                    {
                        string filename = exchPath + p.Key + ".dat";

                        // A symbol containing ".." or separators, such as "..\x", resolves outside
                        // the section folder and is skipped.
                        if (!IsInsideFolder(exchPath, filename))
                            continue;

                        string content = "";
                        // When appending, the existing file is decrypted, the new lines are added
                        // after a CRLF, and the whole text is encrypted again and rewritten. The
                        // writer opens with append false, so each write replaces the file.
                        if (File.Exists(filename))
                        {
                            if (!isAppend)
                                File.Delete(filename);

                            else
                            {
                                content = File.ReadAllText(filename);
                                content = content.Decrypt();
                            }

                        }
                        content = content + "\r\n" + p.Value.ToString();
                        content = content.Crypt();

                        using (StreamWriter textWriter = new StreamWriter(exchPath + p.Key + ".dat", false))
                        {
                            textWriter.Write(content);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors are caught per symbol, so one failing file is logged and the
                        // remaining symbols are still written.
                        Logs.Write(ex);
                    }
                }
            }

        }

        private static bool IsInsideFolder(string folder, string filename)
        {
            // A trailing separator is added so that a folder such as "CM" does not match the
            // prefix of a sibling such as "CM2". An empty folder means the current directory.
            string baseDir = System.IO.Path.GetFullPath(folder == "" ? "." : folder)
                .TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar)
                + System.IO.Path.DirectorySeparatorChar;
            string full = System.IO.Path.GetFullPath(filename);
            return full.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }
    }
}
