/*
 * A background thread polls the data server for tab-separated news rows and keeps a running count
 * that is sent back on each request. Each accepted batch is parsed into id-keyed rows, checked
 * against the announcement search strings, ordered by the date and time in each row, and appended
 * to AllTPFNews. All state is static and shared between this thread and any code reading the
 * public lists. StartProcess must be called once to begin polling.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Core;
using ExData;
using AppLogs;
using System.Windows.Forms;
using NLog;
using System.Globalization;
namespace Controls
{
    public class TPFnewsReq
    {
        /// <summary>
        /// Sent as the n parameter of each request; starts at 0 and is replaced by the first field
        /// of a batch's last row.
        /// </summary>
        static int TPFNewsCount = 0;
        static string TPFNewsInfo = "";
        static CWC webClient;
        public static List<string> AllTPFNews = new List<string>();
        public static List<string> Sortnews = new List<string>();
        public static List<int> Newsid = new List<int>();
        public static Dictionary<int, string> TPF = new Dictionary<int, string>();
        static Thread TPFnewsthread;
        public static bool tp = false;
        /// <summary>
        /// The thread is only created here; starting it again after StartProcess would throw
        /// ThreadStateException.
        /// </summary>
        static TPFnewsReq()
        {
            webClient = new CWC();
            TPFnewsthread = new Thread(CheckTPFNews);
            TPFnewsthread.Name = "TPF News Thread";
            TPFnewsthread.IsBackground = true;
        }
        public static void StartProcess()
        {
            TPFnewsthread.Start();
        }
        public static void CheckTPFNews()
        {
            // Waits 30 seconds before the first poll, then 120 seconds between polls.
            Thread.Sleep(30000);
            while (true)
            {
                try
                {
                    bool contains = false;

                    // The per-batch collections are emptied every cycle, while AllTPFNews keeps
                    // growing across cycles.
                    Newsid.Clear();
                    TPF.Clear();
                    Sortnews.Clear();
                    TPFNewsInfo = TPFNewsCheck(TPFNewsCount.ToString());
                    // Responses starting with "<" or "!", equal to "0", or empty are skipped;
                    // empty is also what GetTPFNewsResponse returns when the download fails.
                    if (!TPFNewsInfo.Trim().StartsWith("<")
                     && !TPFNewsInfo.Trim().StartsWith("!") && !TPFNewsInfo.Trim().Equals("0") && !TPFNewsInfo.Trim().Equals(""))
                    {
                        string[] info = TPFNewsInfo.Trim().Split(new string[] { "\r\n" }, StringSplitOptions.None);
                        for (int i = 0; i < info.Length; i++)
                        {
                            string[] newsinfo = info[i].Split('\t');
                            if (newsinfo.Length >= 3)
                            {
                                Newsid.Add(int.Parse(newsinfo[0]));
                                // A repeated id makes Dictionary.Add throw; the catch below logs
                                // it and the rest of that batch is dropped.
                                TPF.Add(int.Parse(newsinfo[0]), info[i]);
                                string newses = newsinfo[2].ToLower();
                                // Once any row matches, later rows are not searched.
                                if (!contains)
                                {
                                    if (Anns.Announcements.searchstrings != null)
                                    {
                                        for (int ss = 0; ss < Anns.Announcements.searchstrings.Count; ss++)
                                        {
                                            if (newses.Contains(Anns.Announcements.searchstrings[ss].ToLower()))
                                            {
                                                contains = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                // True only for the final line; with 4 lines, i must be 3. The
                                // count only moves if that line has at least three fields.
                                if (i > info.Length - 2)
                                {
                                    TPFNewsCount = int.Parse(info[i].Split('\t')[0].Trim());
                                }
                            }
                        }
                        // The display request needs both a search-string match and the TPFNEWS
                        // feature being accepted.
                        if (contains && FeatureMaster.Accepted("TPFNEWS") == true)
                        {
                            UIThreadSync.Invoke("DisplayTPFnews", null);
                        }
                        // Ids are reordered by row date and time, and Sortnews is then filled in
                        // that order from TPF.
                        new Sorter().InsertionSort<int>(Newsid, SortTpfNews);
                        for (int s = 0; s < Newsid.Count; s++)
                        {
                            Sortnews.Add(TPF[Newsid[s]]);
                        }
                        for (int i = 0; i < Sortnews.Count; i++)
                        {
                            AllTPFNews.Add(Sortnews[i]);
                        }
                        tp = true;

                        // These events fire for every accepted batch, whether or not a search
                        // string matched.
                        EventManager.Invoke("ShowAnnocunement", "You have new Announcements or News...");
                        EventManager.Invoke("Tpfnews", null);
                    }
                    Thread.Sleep(120000);
                }
                // The abort that ends the thread at the program's exit is not waited out here.
                catch (Exception e) when (!(e is ThreadAbortException))
                {
                    Logs.Write(e, "TPF Request");
                    // Sleeping here too keeps a repeating failure from polling in a tight loop.
                    Thread.Sleep(120000);
                }
            }
        }
        /// <summary>
        /// Compares two ids by the date in field 4 and the time in field 5 of their rows; an empty
        /// date or any exception yields 0, so such rows count as equal.
        /// </summary>
        static int SortTpfNews(int x, int y)
        {
            // A fixed en-US culture keeps the MM-dd-yyyy text from getdateformat parsing the same
            // on any machine.
            IFormatProvider iFormatProvider = new CultureInfo("en-US", true);
            try
            {
                DateTime dx = new DateTime();
                DateTime dy = new DateTime();

                string xst = Getdate(x);
                if (string.IsNullOrEmpty(xst.Trim()) == true)
                {
                    return 0;
                }
                dx = DateTime.Parse(xst, iFormatProvider);
                string yst = Getdate(y);
                if (string.IsNullOrEmpty(yst.Trim()) == true)
                {
                    return 0;
                }
                dy = DateTime.Parse(yst, iFormatProvider, DateTimeStyles.NoCurrentDateDefault);
                return DateTime.Compare(dx, dy);
            }
            catch (Exception e)
            {
                Logs.Write(e);
                return 0;
            }
        }
        static string Getdate(int x)
        {
            string[] cInfo = TPF[x].Split('\t');
            // Produces the reshaped date, a space, then the raw field 5 text, for DateTime.Parse
            // in SortTpfNews.
            return getdateformat(cInfo[4]) + " " + cInfo[5];

        }
        static string getdateformat(string p)
        {
            DateTime answer = new DateTime();
            if (p != "")
            {
                // A field shorter than 8 characters throws here. Digits that fail to parse leave
                // 0, which makes the DateTime constructor throw; SortTpfNews catches both.
                int year; int.TryParse(p.Substring(0, 4), out year);
                int month; int.TryParse(p.Substring(4, 2), out month);
                int day; int.TryParse(p.Substring(6, 2), out day);
                answer = new DateTime(year, month, day);
                return answer.ToString("MM-dd-yyyy");

            }
            else
            {
                return "";
            }
        }
        public static List<string> TPFAllNews
        {
            get
            {
                return AllTPFNews;
            }
        }
        static bool tpinfo
        {
            get
            {
                return tp;
            }
        }
        static string TPFNewsCheck(string CurCount)
        {
            // The server address comes from LoginManager, and the current count is appended as the
            // query value.
            return GetTPFNewsResponse("https://" + LoginManager.DataServerIP + "/dataservice/imservice.aspx?cmd=tpfc&n=" + CurCount);
        }
        static string GetTPFNewsResponse(string url)
        {
            byte[] buffer = null;
            string response = "";
            try
            {
                // A failed download is logged and leaves buffer null, so the caller receives an
                // empty string.
                buffer = webClient.DownloadData(url);
            }
            catch (Exception x)
            {
                Logs.Write(x);
            }
            if (buffer == null)
            {
                return "";
            }
            // The payload arrives compressed and is decompressed to text before trimming.
            response = X.Pack.Compression.Decompress(buffer);
            return response.Trim();
        }
    }
}
