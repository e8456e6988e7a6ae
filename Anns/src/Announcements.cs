/*
 * Polls the data server on a background thread for new market announcements and research calls,
 * keeps them in static lists, and notifies the rest of the application through events and UI
 * notices. The static constructor loads the user's headline keywords and, outside safe mode, asks
 * the server for each active market's latest announcement sequence number. StartProcess must then
 * be called to begin polling. Each poll sends the stored sequence number per market, parses the
 * tab-separated lines that come back, appends them, and stores the last line's sequence number so
 * the next request resumes from there. One dictionary holds those numbers and is shared by the
 * startup read, the polling and the save handler.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading;

using AppLogs;

using Symbols;

namespace Anns
{
    /// <summary>
    /// One announcement row parsed from a tab-separated server line; every value stays the string
    /// as received, except MID, which holds the market name rather than the numeric id.
    /// </summary>
    public class Announcement
    {
        public        int              token;
        public string ADate     ="",   ATime     ="", AnnouncementNumber   ="", Category  ="", HeadLine   ="",
                      Lang      ="e",  MID       ="NSE",
                      RSSFlag   ="",   RSSLink   ="", SeqNo   ="0", Ticker   ="";

        /// <summary>
        /// Parameters follow the order of the eleven tab fields read in ProcessAnnData: market,
        /// language, sequence number, announcement number, ticker, date, time, headline, RSS flag,
        /// RSS link and category.
        /// </summary>
        public Announcement(string mid, string lang , string seqno , string annNo    , string ticker    , string aDate  , string aTime , string headLine ,
                   string rssFlag, string rssLink, string category)
        {
            MID       = mid;
            SeqNo     = seqno;
            Lang      = lang;
            AnnouncementNumber = annNo;
            Ticker    = ticker;
            ADate     = aDate;
            ATime     = aTime;
            HeadLine  = headLine;
            RSSFlag   = rssFlag;
            RSSLink   = rssLink;
            Category  = category;
        }
    }

    /// <summary>
    /// One research call row; its constructor takes the seven tab fields of a server line in the
    /// order ResearchCallProcess reads them, with the sequence number second.
    /// </summary>
    public class RCallStrut
    {
        public string Category =  "";
        public string IMlevl   =  "";
        public string Lang     = "e";
        public string Message  =  "";
        public string SeqNo    = "0";
        public string UDate    =  "";
        public string UTime    =  "";

        public RCallStrut(string lang, string seqno, string uDate, string uTime, string message, string imLevl, string category)
        {
            Lang     = lang;
            SeqNo = seqno;
            UDate = uDate;
            UTime = uTime;
            Message = message;
            IMlevl = imLevl;
            Category = category;
        }
    }

    /// <summary>
    /// Announcements & Research call manregement class with required
    /// data structes instances and process routines.
    /// </summary>
    public class Announcements
    {
        private static readonly Announcements instance = new Announcements();
        private static readonly Thread        annThread;
        private static readonly string        aurl;
        private static readonly string        rurl;

        /// <summary>
        /// Polling appends to these lists and nothing in this class removes entries, so positions
        /// handed to AnnsData keep pointing at the same rows.
        /// </summary>
        private static readonly List<Announcement> annData;
        private static readonly List<RCallStrut> rsData; 
        /// <summary>
        /// Symbol tokens of the tickers named in received announcements, looked up by
        /// IsAnnouncement; a ticker seen twice is added twice.
        /// </summary>
        private static readonly List<int>     ImageTok;
        private static bool                   annsvalue;
        /// <summary>
        /// Server replies separate records by CRLF, and each record separates its fields by tabs.
        /// </summary>
        private static readonly string[]      splitop= new[] { "\r\n" };
        /// <summary>
        /// Set after the first failed download, so the connection error box appears at most once
        /// per run; failed research-call requests set it too, which silences later announcement
        /// errors.
        /// </summary>
        private static bool                   errShown;
        /// <summary>
        /// Headline keywords, appended by LoadSearchString at startup and replaced by the keyword
        /// window; matching lowercases both sides.
        /// </summary>
        public static List<string>            searchstrings = new List<string>();

        /// <summary>
        /// Static field initializers run before the static constructor body, so the market count is
        /// ready when ReadSequenceNo and the polling loop use it; it is never refreshed afterwards.
        /// </summary>
        private static int                    amc    = Core.MarketInfo.GetActiveMktCount();

        /// <summary>
        /// Maps a market id to a two-slot array: slot 0 is the announcement sequence number and
        /// slot 1 the research-call sequence number. Research calls always use key 1, so they share
        /// the entry of market id 1 if that market exists.
        /// </summary>
        private static Dictionary<int, int[]> seqNo  ;

        private static readonly string        sqPath;

        static Announcements()
        {
            annData  = new List<Announcement>();
            rsData   = new List<RCallStrut>();
            ImageTok = new List<int>();
            seqNo    = new Dictionary<int, int[]>();

            // The thread is only created here and does not run until StartProcess is called.
            annThread             = new Thread(proc);
            annThread.Name        = "Ann and Research Thread";
            annThread.IsBackground= true;

#pragma warning disable 618
            aurl = @"https://" + Core.LoginManager.DataServerIP;
            rurl = Core.LoginManager.HttpProtocal + Core.LoginManager.DADIPs[0];
#pragma warning restore 618

            sqPath     = Core.LoginManager.UserPath + @"\arsno.dat";

            LoadSearchString();

            // UserData.SaveLUserData hands "arsno.dat" on to this event.
            Core.EventManager.Add("SaveUserData", SaveUserData);

            // In safe mode no server call is made at load, so seqNo stays empty and polling starts
            // every market at sequence number 0.
            if (Core.LoginManager.IsSafeMode) return;

            // Sends one blocking request per active market during type initialization, so the
            // first use of this class waits on the network.
            ReadSequenceNo();
        }

        public static int AnnCount
        {
            get { return annData.Count; }
        }

        public static int ResCount
        {
            get { return rsData.Count; }
        }

        public static List<RCallStrut> RSData
        {
            get { return rsData; }
        }

        private static bool anninfo
        {
            get { return annsvalue; }
        }

        ~Announcements()
        { }

        /// <summary>
        /// This process will repeatedly hitting the data server to get announcements
        /// and research calls with the last sequence number available on the system. 
        /// The interval between two calls is 2 minutes.
        /// </summary>
        static void proc()
        {
            // Waits 30 seconds before the first poll and raises NewFlash once; after that the loop
            // polls every two minutes.
            Thread.Sleep(30000);
            Core.EventManager.Invoke("NewFlash", "");

            while (true)
            {
                if (Core.FeatureMaster.AcceptedSilent("ANN"))
                {
                    // Holds one reply per active market, in market order; a failed request leaves
                    // an empty string, which ProcessAnnData skips.
                    var arr = new string[amc];


                    //let's get data
                    for (int i = 0; i < amc; i++)
                    {
                        var t = Core.MarketInfo.GetAciveMktID(i);
                        // n carries the last stored sequence number, for example n=105 after a
                        // previous reply ended with sequence 105, so each request resumes from the
                        // last row already stored.
                        var x = aurl + "/dataservice/imservice.aspx?cmd=annc&m=" + t + "&l=e&n=" +
                            GetAnnouncementSeqNo(t);

                        arr[i] = Get(x, true);
                    }

                    ProcessAnnData(arr);
                }

                // Research calls go to a separate host built from the configured protocol and the
                // first DADIPs entry, and their sequence number is kept under key 1.
                if (Core.FeatureMaster.AcceptedSilent("RESEARCHCALL")) ResearchCallProcess(Get(rurl + "/dataservice/bmserviceMx.aspx?cmd=nrc&c=EXE&n=" + GetResearchSeqNo(1), false));

                Thread.Sleep(120000);
            }
        }

        /// <summary>
        /// Returns the downloaded text, or an empty string after logging any failure; each request
        /// times out after 40 seconds, and the client is disposed in the finally block on both
        /// paths.
        /// </summary>
        private static string Get(string url, bool isAnn)
        {
            string ret = "";

            var wc = new Core.TimeoutWebClient();
            wc.RequestTimeout = 40 * 1000;

            try
            {
                ret =wc.DownloadString(new Uri(url));
                return ret;
            }
            catch (Exception x)
            {
                AppLogs.Logs.Write(x, url);
                if (errShown) return "";

                // Only announcement requests show the dialog, but errShown is set for both kinds
                // of request.
                if (isAnn) Core.ConfirmBox.Show("Could not connect to the data server, while getting announcement data");

                errShown = true;
                return "";
            }
            finally
            {
                wc.Dispose();
            }
        }

        /// <summary>
        /// Decompresses the keyword file written by the keyword window and appends each
        /// comma-separated, trimmed entry. Unlike the window, it keeps every entry rather than only
        /// the first ten and does not lowercase them. A missing or empty file leaves the list
        /// unchanged.
        /// </summary>
        private static void LoadSearchString()
        {
            try
            {
                var path = Core.LoginManager.UserPath + @"\StringSearch.txt";

                if (!System.IO.File.Exists(path)) return;

                var data = System.IO.File.ReadAllBytes(path);
                if (data == null || data.Length == 0) return;

                var data1 = X.Pack.Compression.Decompress(data);
                if (data1 == null || string.IsNullOrEmpty(data1)) return;

                var restStr = data1.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i < restStr.Length; i++)
                {
                    searchstrings.Add(restStr[i].Trim());
                }
            }
            catch (Exception x)
            {
                AppLogs.Logs.Write(x);
            }
        }

        /// <summary>
        /// A reply of "!" or a blank reply means nothing new. Each CRLF record with at least eleven
        /// tab fields becomes an Announcement, and shorter records are skipped. A non-numeric
        /// market id throws into the catch, which stops processing of the remaining replies.
        /// </summary>
        private static void ProcessAnnData(string[] datas)
        {
            if (datas == null) return;

            try
            {
                // Shared across all markets: once one headline contains a keyword, later headlines
                // are not checked, and DisplayAnn is raised once after every reply has been
                // handled.
                bool hasPromnent = false;

                for (int i = 0; i < datas.Length; i++)
                {
                    var data1 = datas[i].Trim();
                    if (data1 == "!" || data1 == "") continue;
                    var anns = data1.Split(splitop, StringSplitOptions.RemoveEmptyEntries);

                    bool cntsearchStrings = false;

                    for (int j = 0; j < anns.Length; j++)
                    {
                        var annDat = anns[j].Split('\t');
                        if (annDat.Length < 11)
                            continue;

                        var mid    = int.Parse(annDat[0]);
                        var market = Core.MarketInfo.GetMarketName(mid);

                        annData.Add(new Announcement(market, annDat[1], annDat[2], annDat[3], annDat[4],
                                     annDat[5], annDat[6], annDat[7], annDat[8], annDat[9], annDat[10]));
                        // Field 7 is the headline; the match is case-insensitive because both the
                        // headline and each keyword are lowercased.
                        var strg = string.Copy(annDat[7].ToLower());
                        if (!hasPromnent && searchstrings != null)
                        {
                            for (int k = 0; k < searchstrings.Count; k++)
                            {
                                if (strg.Contains(searchstrings[k].ToLower()))
                                {
                                    hasPromnent = true;
                                    break;
                                }
                            }
                        }

                        // Only the last record's sequence number is stored, so rows must arrive in
                        // ascending order: records 101 to 105 store 105. If the last record is
                        // short, it was skipped above and the number stays as it was; a
                        // non-numeric field stores 0.
                        if (j == anns.Length - 1)
                        {
                            int seqNo;

                            int.TryParse(annDat[2], out seqNo);
                            SetAnnouncementSeqNo(mid, seqNo);
                        }

                        // Maps the ticker in field 4 to an EQ-series symbol token for
                        // IsAnnouncement; a token of 0 or below means no match and is dropped.
                        var     tok = Symbols.Symbols.Token(mid, annDat[4], "EQ");
                        if (tok > 0) ImageTok.Add(tok);
                    }


                    // The flag, sound, notice and UpdateAnnouncements event fire once for each
                    // market reply that had text, even if every record in it was skipped.
                    annsvalue = true; //New Annoucement(s) flag.

                    Core.Sound.Play("AN");

                    if (Core.FeatureMaster.AcceptedSilent("TPFNEWS")) Core.UIThreadSync.Invoke("ShowAnnocunement", "You have new announcements or news...");
                    else Core.UIThreadSync.Invoke("ShowAnnocunement", "You have new announcements...");

                    Core.EventManager.Invoke("UpdateAnnouncements", null);
                }

                if (hasPromnent && Core.FeatureMaster.Accepted("ANN")) Core.UIThreadSync.Invoke("DisplayAnn", null);

            }
            catch (Exception x)
            {
                AppLogs.Logs.Write(x);
            }
        }

        /// <summary>
        /// Uses the same record format as announcements but needs only seven fields. The last
        /// record's field 1 becomes the research sequence number under key 1, and the ResearchCall
        /// event fires whenever the reply had text.
        /// </summary>
        private static void ResearchCallProcess(string datas)
        {
            if (datas == null || datas.Trim() == "!" || datas.Trim() == "") return;
            datas = datas.Trim();

            var resCal = datas.Split(splitop, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < resCal.Length; i++)
            {
                var arr1 = resCal[i].Split('\t');
                if (arr1.Length < 7) continue;

                rsData.Add(new RCallStrut(arr1[0], arr1[1], arr1[2], arr1[3], arr1[4], arr1[5], arr1[6]));

                if (i == resCal.Length - 1)
                {
                    int seqNo;
                    int.TryParse(arr1[1], out seqNo);
                    SetResearchSeqNo(1, seqNo);
                }
            }

            Core.EventManager.Invoke("ResearchCall", "");
        }

        /// <summary>
        /// Starts the process.
        /// </summary>
        public static void StartProcess()
        {
            // Call this once; starting a thread that has already been started throws.
            annThread.Start();
        }

        /// <summary>
        /// Gets the anns data.
        /// </summary>
        /// <param name="i">The i.</param>
        /// <returns></returns>
        public static Announcement AnnsData(int i)
        {
            // Returns null for an index at or past the end; a negative index throws from the list
            // indexer.
            return i < annData.Count ? annData[i] : null;
        }

        /// <summary>
        /// Determines whether the specified t is announcement.
        /// </summary>
        /// <param name="t">The t.</param>
        /// <returns>
        ///   <c>true</c> if the specified t is announcement; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsAnnouncement(int t)
        {
            // True when the token appeared in any announcement received so far in this run.
            if (ImageTok != null && ImageTok.Contains(t)) return true;
            return false;
        }

        /// <summary>
        /// Saves the user data.
        /// </summary>
        private static void SaveUserData(object obj)
        {
            // Acts only when the event payload's text is "arsno.dat"; other SaveUserData calls are
            // ignored.
            if (obj == null) return;

            try
            {
                if (obj.ToString() == "arsno.dat") WriteSequenceNo();
            }
            catch (Exception e)
            {
                AppLogs.Logs.Write(e);
            }
        }

        /// <summary>
        /// Reads the sequence no.
        /// </summary>
        private static void ReadSequenceNo()
        {
            try
            {
                // Asks the server for each market's current highest sequence number, so a reply of
                // 500 gives a start of 485. An empty or "!" reply starts that market at 0. A
                // non-numeric reply throws, and the catch ends the loop, so later markets get no
                // entry until polling adds one.
                for (var i = 0; i < amc; i++)
                {
                    int sNo = 0;
                    var mid = Core.MarketInfo.GetAciveMktID(i);

                    var     url = aurl + "/dataservice/imservice.aspx?cmd=anseq&m="+ mid;
                    var     reply = Get(url, true);
                    if (!string.IsNullOrEmpty(reply) && reply != "!")
                    {
                        // we are taking 15 seq no's back, bacause it might get missed due to prablem we facing with oprocess.
                        sNo = int.Parse(reply); sNo -=  15;
                    }

                    // The research slot is reset to 0 for every market entry read here.
                    if (!seqNo.ContainsKey(mid))
                    {
                        seqNo.Add(mid, new[] { sNo, 0 });
                    }
                    else
                    {
                        seqNo[mid][0] = sNo;
                        seqNo[mid][1] = 0;
                    }
                }
            }
            catch (Exception x)
            {
                AppLogs.Logs.Write(x, "Get Max Ann Sequance Number");
            }
        }

        /// <summary>
        /// Writes the sequence no.
        /// </summary>
        private static void WriteSequenceNo()
        {
            // Runs at save time. It lowers every stored number by 15, floored at 0, in the live
            // dictionary and not just in the file: 105 becomes 90 and 10 becomes 0, so later polls
            // send the lowered numbers.
            try
            {
                if (!System.IO.Directory.Exists(Core.LoginManager.UserPath)) System.IO.Directory.CreateDirectory(Core.LoginManager.UserPath);
            }
            catch (Exception e)
            {
                AppLogs.Logs.Write(e);
            }

            if (seqNo == null || seqNo.Count == 0) return;
            foreach (var seq in seqNo.Keys)
            {
                var sNo = seqNo[seq][0] - 15;
                if (sNo < 0) seqNo[seq][0] = 0;
                else seqNo[seq][0] = sNo;

                var sNo1 = seqNo[seq][1] - 15;
                if (sNo1 < 0) seqNo[seq][1] = 0;
                else
                    seqNo[seq][1] = sNo1;
            }

            try
            {

                // File layout is an Int32 entry count, then three Int32 values per entry: market
                // id, announcement number and research number. FileMode.Create replaces any
                // earlier file.
                using (var fs = new System.IO.FileStream(sqPath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                using (var bw = new System.IO.BinaryWriter(fs))
                {
                    bw.Write(seqNo.Count);
                    foreach (var seq in seqNo)
                    {
                        bw.Write(seq.Key);
                        bw.Write(seq.Value[0]);
                        bw.Write(seq.Value[1]);
                    }
                }
            }
            catch (Exception e)
            {
                AppLogs.Logs.Write(e);
            }

        }

        /// <summary>
        /// Returns 0 for a market with no entry, as in safe mode or after a failed startup read.
        /// </summary>
        private static int GetAnnouncementSeqNo(int mid)
        {
            if (seqNo != null && seqNo.ContainsKey(mid)) return seqNo[mid][0];
            return 0;
        }

        /// <summary>
        /// A new entry starts with research slot 0, and an existing entry keeps its research slot.
        /// </summary>
        private static void SetAnnouncementSeqNo(int mid, int sNo)
        {
            if (seqNo == null) return;
            if (!seqNo.ContainsKey(mid)) seqNo.Add(mid, new[] { sNo, 0 });
            else seqNo[mid][0] = sNo;
        }

        private static int GetResearchSeqNo(int mid)
        {
            if (seqNo != null && seqNo.ContainsKey(mid)) return seqNo[mid][1];
            return 0;
        }

        /// <summary>
        /// Works like SetAnnouncementSeqNo but for slot 1; a new entry gets announcement slot 0.
        /// </summary>
        private static void SetResearchSeqNo(int mid, int sNo)
        {
            if (seqNo == null) return;
            if (!seqNo.ContainsKey(mid)) seqNo.Add(mid, new[] { 0, sNo });
            else seqNo[mid][1] = sNo;
        }
    }


    /// <summary>
    /// Runs a background thread that waits one minute after StartProcess, raises the DYK event once
    /// and then ends without looping.
    /// </summary>
    public class Commonthread
    {
        private static readonly Thread  cmnThread;

        static Commonthread()
        {
            cmnThread = new Thread(proc){Name = "cmnThread", IsBackground = true};
        }

        public static void StartProcess()
        {
            cmnThread.Start();
        }

        static void proc()
        {
            Thread.Sleep(60000);
            Core.EventManager.Invoke("DYK", "");
            cmnThread.Abort();
        }
    }
}
