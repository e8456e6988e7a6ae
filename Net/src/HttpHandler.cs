/*
 * Runs an HTTP data client: Start stores the host list and level, sets LoginManager.CurrentPubIP
 * to the first host, builds the base URL and launches run on a background thread. run reads
 * LoginManager.Exchanges, keeps the active entries and turns their flags into Segment values
 * through SetSegmentCommands, then publishes the list to UC.SegmentSubscriptionList. ProcessData
 * builds a request with DataReq.MkReq, fetches it through GetData and passes the reply to
 * DataReq.ProcessData. GetData downloads without caching, counts consecutive failures and, after
 * enough of them, switches baseUrl between the first two hosts.
 */
using AppLogs;
using System;
using System.Net.Cache;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Threading;

using Core;
using static Core.Helper;
using Data;

namespace Net
{
    public class HttpHandler : NetHandler
    {
        CWC wc = new CWC();
        private byte[] d = new byte[8192];
        Thread udpThread = null;
        /// <summary>
        /// Host list from Start; GetData reads entries 0 and 1 when it switches hosts, so at least
        /// two entries are needed once failures build up.
        /// </summary>
        string[] ip;
        int userLevel;


        string[] mk = new string[3] { "", "b", "n" };

        /// <summary>
        /// {0} is the host and {1} the page name, which Start and GetData both fill with "ds"; the
        /// command text is appended after "cmd=".
        /// </summary>
        const string urlStr = "http://{0}/MXDS/{1}.aspx?cmd=";
        string baseUrl = "";
        /// <summary>
        /// CurrentPubIP is set before baseUrl is built because GetData compares against it to pick
        /// the next host. The worker is a background thread, so it does not keep the process alive.
        /// </summary>
        public override void Start(string[] host,int port,int level)
        {
            ip = host;
            userLevel = level;
            LoginManager.CurrentPubIP = ip[0];
            baseUrl = string.Format(urlStr,ip[0], "ds");
            udpThread = new Thread(run) { Name = "DataReq Thread", IsBackground = true };
            udpThread.Start();
        }
        /// <summary>
        /// Created and filled by run on the worker thread.
        /// </summary>
        List<int>  SegmentSubscription;
        void run()
        { 
            Dictionary<int, string> cmdReq = new Dictionary<int, string>();
            SegmentSubscription = new List<int>();
            if (LoginManager.Exchanges != null)
            {
                for (int i = 0; i < LoginManager.Exchanges.Length; i++)
                {
                    // An entry is used only with at least six comma-separated fields and "A" in
                    // the fourth. Example: "1,x,x,A,1,0,1" gives exchange 1 with flags "1,0,1";
                    // with only six fields the third flag becomes "0".
                    string[] tmp = LoginManager.Exchanges[i].Split(',');
                    if (tmp.Length >= 6)
                    {
                        if (tmp[3].Trim() != "A") continue;
                        // A non-numeric id leaves exId at 0, which no case in SetSegmentCommands
                        // matches, so that entry adds nothing.
                        int exId; int.TryParse(tmp[0].Trim(), out exId);
                        string cmdV = "";
                        if(tmp.Length > 6)
                        {
                            cmdV = tmp[4].Trim() + "," + tmp[5].Trim() + "," + tmp[6].Trim();
                        }
                        else
                        {
                            cmdV = tmp[4].Trim() + "," + tmp[5].Trim() + ",0";
                        }                        
                        // When an exchange id repeats, the first entry is kept.
                        if (!cmdReq.ContainsKey(exId))
                        {
                            cmdReq.Add(exId, cmdV);
                        }
                    }
                }
            }
            SetSegmentCommands(cmdReq);
            // With no subscribed segments, UC.SegmentSubscriptionList is left unchanged.
            if (SegmentSubscription == null || SegmentSubscription.Count == 0) return;
            UC.SegmentSubscriptionList = SegmentSubscription;
            string segment = "";
            foreach (int i in SegmentSubscription)
            {
                segment += i.ToString() + "|";
            }
        }

        /// <summary>
        /// Appends Segment values to SegmentSubscription, which must already exist. A flag counts
        /// only when it equals 1. Exchange 1 uses all three flags (NSECASH, NSEFO, NSECUR),
        /// exchange 2 only cash (BSECASH) and exchange 3 only fo (MCX); other ids are skipped.
        /// Enum.Parse looks segments up by name and throws if Segment lacks one.
        /// </summary>
        private void SetSegmentCommands(Dictionary<int, string> cmdReq)
        {
            foreach (KeyValuePair<int, string> kvp in cmdReq)
            {
                string[] Cmds = kvp.Value.Split(',');
                if (Cmds.Length >= 2)
                {
                    int cash; int fo; int cur;
                    // Values with exactly two parts get cur = 0; values with fewer than two parts
                    // are skipped.
                    if (Cmds.Length > 2)
                    {
                         int.TryParse(Cmds[0].Trim(), out cash);
                         int.TryParse(Cmds[1].Trim(), out fo);
                         int.TryParse(Cmds[2].Trim(), out cur);
                    }
                    else
                    {
                         int.TryParse(Cmds[0].Trim(), out cash);
                         int.TryParse(Cmds[1].Trim(), out fo);
                         cur = 0;
                    }
                   
                    int key = kvp.Key;
                    switch (key)
                    {
                        case 1:
                          
                            if (cash == 1)
                            {
                                int cashSeg = (int)Enum.Parse(typeof(Segment), "NSECASH");
                                SegmentSubscription.Add(cashSeg);
                            }
                            if (fo == 1)
                            {
                                int foSeg = (int)Enum.Parse(typeof(Segment), "NSEFO");
                                SegmentSubscription.Add(foSeg);
                            }
                            if(cur == 1)
                            {
                                int curSeg = (int)Enum.Parse(typeof(Segment), "NSECUR");
                                SegmentSubscription.Add(curSeg);
                            }
                            break;
                        case 2:
                            if (cash == 1)
                            {
                                int cashSeg = (int)Enum.Parse(typeof(Segment), "BSECASH");
                                SegmentSubscription.Add(cashSeg);
                            }
                            break;
                        case 3:
                            if (fo == 1)
                            {
                                int commSeg = (int)Enum.Parse(typeof(Segment), "MCX");
                                SegmentSubscription.Add(commSeg);
                            }
                            break;
                    }
                }                
            }            
        }
        /// <summary>
        /// An empty command returns at once. A null reply, or one shorter than two bytes, waits one
        /// second before returning.
        /// </summary>
        private void ProcessData(string segment)
        {
            string cmd = DataReq.MkReq(segment); 
            if (string.IsNullOrEmpty(cmd)) return;
            byte[] data = GetData(cmd);
            if (data == null || data.Length < 2)
            {
                Thread.Sleep(1000);
                return;
            }
            DataReq.ProcessData(data);
        }
        /// <summary>
        /// Count of consecutive failed downloads, reset to 0 on any success.
        /// </summary>
        int rep = 0;
        private byte[] GetData(string cmd)
        {
            string s = baseUrl + cmd;
            byte[] res;
            try
            {
                // NoCacheNoStore makes each call reach the server rather than return a cached
                // copy.
                wc.CachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);
                res = wc.DownloadData(new Uri(s));
                rep = 0;
            }
            catch
            {
                rep++;
                // On the 11th consecutive failure the host flips: from ip[0] to ip[1], or from
                // anything else back to ip[0]. Both baseUrl and CurrentPubIP are updated, and the
                // counter restarts at 0.
                if (rep > 10)
                {
                    rep = 0;
                    String HttpServer;
                    if (LoginManager.CurrentPubIP == ip[0])
                        HttpServer = ip[1];
                    else
                        HttpServer = ip[0];
                    baseUrl = string.Format(urlStr, HttpServer, "ds");
                    LoginManager.CurrentPubIP = HttpServer;
                }
                // A failure returns null, which ProcessData handles the same way as an empty
                // reply.
                return null;
            }
            return res;
        }
 
    }
}
