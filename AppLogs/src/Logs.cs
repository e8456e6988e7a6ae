/*
 * Keeps three kinds of diagnostics: daily plain-text trace files under the all-users path,
 * per-feature usage counters, and thin wrappers over an NLog logger. The counters live in memory,
 * are mirrored to a tab-separated file in the user path, and are copied to a data server.
 * ReadFeatureCount seeds the counters from the server copy or the local file, WriteFeatureCount
 * bumps one counter and rewrites the whole local file, and UploadFile posts that file back.
 * Failures in the counter methods are routed to Write, which swallows its own errors.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using Core;
using Core.Res;
using NLog;
using X.Pack;

#endregion

namespace AppLogs
{
    public static class Logs
    {
        /// <summary>
        /// Once set, every later Write call returns at once for the rest of the process, even after
        /// the date changes and a new trace file name would apply.
        /// </summary>
        private static bool _checkTraceFileSize;
        /// <summary>
        /// This is 5 × 1024 × 1024 bytes, compared with the trace file's current length before each
        /// append.
        /// </summary>
        private const int RestrictedFileSize = 5242880;
        /// <summary>
        /// Keyed by the trimmed feature id; filled by ReadFeatureCount and updated by
        /// WriteFeatureCount.
        /// </summary>
        private static readonly Dictionary<string, FeatureUtil> FeatureCount;
        private static readonly string Filename;
        private static readonly string Filepath;
        private static readonly CWC WebClient;
        /// <summary>
        /// Built on each access, so it follows the current LoginManager.DataServerIP value.
        /// </summary>
        private static string Url => "https://" + LoginManager.DataServerIP + "/Instrument/";

        #region NLog

        public static Logger Instance { get; private set; }

        /// <summary>
        /// Runs once before first use of any member, so the file names depend on the login values
        /// present at that moment.
        /// </summary>
        static Logs()
        {
            FeatureCount = new Dictionary<string, FeatureUtil>();
            Filename = Core.Res.Strings.Get("APPTITLE") + LoginManager.UserName;
            Filepath = LoginManager.UserPathOnly + "\\" + Filename + ".txt";
            WebClient = new CWC();

            LogManager.ReconfigExistingLoggers();
            // The logger is named after this class; ReconfigExistingLoggers first reapplies the
            // active NLog configuration.
            Instance = LogManager.GetCurrentClassLogger();
        }

        #endregion

        #region Comment

        public static void Write(Exception e)
        {
            Write(e, "");
        }

        public static void Write(Exception e, string source)
        {
            if (_checkTraceFileSize) return;
            var str = "";
            // One trace file per calendar day, named Trace-day-month-year.txt and shared with the
            // string overload.
            var filePath = LoginManager.AllUsersPath + "\\Trace-" + DateTime.Now.ToString("dd") + "-" +
                           DateTime.Now.ToString("MM") + "-" + DateTime.Now.ToString("yyyy") + ".txt";
            StreamWriter writer = null;

            try
            {
                writer = new StreamWriter(filePath, true); //file,append
                // The limit is checked after opening, so the call that finds the file at or over
                // the limit writes nothing and sets the flag that stops all later writes.
                if (writer.BaseStream.Length >= RestrictedFileSize) _checkTraceFileSize = true;
                else
                {
                    str += DateTime.Now.ToString(CultureInfo.InvariantCulture) + " : " + source + Environment.NewLine;
                    str += e + "\r\n";
                    if (e.InnerException != null)
                        str += "Inner Exception : \r\n" + e.InnerException + "\r\n";
                    writer.WriteLine(str);
                }
            }
            catch
            {
                // ignored
            }
            finally
            {
                // Close runs even when writing threw, so the file handle is released.
                if (writer != null) writer.Close();
            }
        }

        public static void Write(string source)
        {
            if (_checkTraceFileSize) return;
            var str = "";
            var filePath = LoginManager.AllUsersPath + "\\Trace-" + DateTime.Now.ToString("dd") + "-" +
                           DateTime.Now.ToString("MM") + "-" + DateTime.Now.ToString("yyyy") + ".txt";
            StreamWriter writer = null;

            try
            {
                writer = new StreamWriter(filePath, true); //file,append
                if (writer.BaseStream.Length >= RestrictedFileSize) _checkTraceFileSize = true;
                else
                {
                    // The timestamp here uses the current culture, unlike the invariant culture in
                    // the exception overload.
                    str += DateTime.Now + " : " + Environment.NewLine;
                    str += source + "\r\n";
                    writer.WriteLine(str);
                }
            }
            catch
            {
                // ignored
            }
            finally
            {
                if (writer != null) writer.Close();
            }
        }

        //Count Features
        public static void WriteFeatureCount(string id)
        {
            if (FeatureCount == null) return;
            if (!LoginManager.IsSafeMode)
                try
                {
                    var date = LoginManager.LastTradeDate;
                    // An empty LastTradeDate falls back to today as yyyyMMdd; otherwise only the
                    // part before the first space is kept, so "a b" becomes "a".
                    date = date == "" ? DateTime.Now.ToString("yyyyMMdd") : date.Split(' ')[0];
                    // A known id keeps its first date and gets the new last date and one more
                    // count; a new id starts with both dates equal and a count of 1.
                    if (FeatureCount.ContainsKey(id.Trim()))
                    {
                        FeatureCount[id.Trim()].Udate = date;
                        FeatureCount[id.Trim()].Count++;
                    }
                    else
                    {
                        FeatureCount.Add(id.Trim(), new FeatureUtil(date, date, id.Trim(), 1));
                    }

                    string str = "";
                    foreach (var f in FeatureCount.Values)
                    {
                        // Each row holds first date, last date, id and count separated by tabs,
                        // the layout ReadFeatureCount parses.
                        str += f.Fdate + "\t" + f.Udate + "\t" + f.Id + "\t" + f.Count + "\r\n";
                    }
                    // Passing false overwrites the file, so it holds the full current dictionary
                    // after each call.
                    using (var writer = new StreamWriter(Filepath, false))
                    {
                        writer.Write(str);
                    }
                }
                catch (Exception e)
                {
                    Write(e);
                }
        }

        /// <summary>
        /// Should run before any WriteFeatureCount: an id already in the dictionary makes Add
        /// throw, which ends the load at that row.
        /// </summary>
        public static void ReadFeatureCount()
        {
            if (FeatureCount == null) return;
            if (!LoginManager.IsSafeMode)
            {
                byte[] data = null;
                var uri = Url + Filename + "Xc.txt";
                var readText = "";

                try
                {
                    // A download failure is only traced, and the local file is used instead.
                    data = WebClient.DownloadData(uri);
                }
                catch (Exception e)
                {
                    Write(e);
                }

                if (data != null)
                    readText = Compression.Decompress(data);

                // Falls back to the local copy when the server gave nothing or decompressed to
                // empty text; with neither, the dictionary stays as it was.
                if (data == null || readText == "")
                {
                    if (File.Exists(Filepath))
                    {
                        using (var reader = new StreamReader(Filepath))
                        {
                            readText = reader.ReadToEnd();
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                try
                {
                    foreach (var row in readText.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        var column = row.Split(new[] { "\t" }, StringSplitOptions.None);
                        // Lines with fewer than four fields are skipped; a non-numeric count or a
                        // duplicate id throws and stops the loop, keeping the rows added before
                        // it.
                        if (column.Length >= 4)
                            FeatureCount.Add(column[2].Trim(),
                                new FeatureUtil(column[0].Trim(), column[1].Trim(), column[2].Trim(),
                                    int.Parse(column[3].Trim())));
                    }
                }
                catch (Exception e)
                {
                    Write(e);
                }
            }
        }

        public static void UploadFile()
        {
            if (LoginManager.IsSafeMode) return;
            try
            {
                var data = File.ReadAllText(Filepath);
                // The file name goes in the query string and the body carries the raw text.
                var request = (HttpWebRequest)WebRequest.Create(Url + "FU.aspx?fn=" + Filename);
                request.Method = "POST";
                // ASCII encoding turns any non-ASCII character into '?'.
                byte[] byteArray = Encoding.ASCII.GetBytes(data);
                request.ContentLength = byteArray.Length;
                request.GetRequestStream().Write(byteArray, 0, byteArray.Length);
                // Only completion of the request matters; the response content is not read.
                request.GetResponse();
            }
            catch (Exception e)
            {
                Write(e);
            }
        }

        /// <summary>
        /// Fdate is fixed when an id is first seen; Udate and Count change on each
        /// WriteFeatureCount call.
        /// </summary>
        private class FeatureUtil
        {
            public readonly string Fdate;
            public string Udate;
            public readonly string Id;
            public int Count;

            public FeatureUtil(string fdate, string udate, string id, int count)
            {
                Fdate = fdate;
                Udate = udate;
                Id = id;
                Count = count;
            }
        }

        #endregion

        #region NLog

        public static void Trace(string message) { Instance.Trace(message); }
        public static void Error(string message) { Instance.Error(message); }
        /// <summary>
        /// These wrappers pass straight to Instance, so level filtering and targets come from the
        /// NLog configuration.
        /// </summary>
        public static void Error(Exception message) { Instance.Error<Exception>(message); }
        public static void Debug(string message) { Instance.Debug(message); }
        public static void Info(string message) { Instance.Info(message); }

        #endregion NLog
    }
}
