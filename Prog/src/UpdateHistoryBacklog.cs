/*
 * Moves the downloaded history backlog of a chosen market into per-segment history files. MakeMenu
 * builds a menu with one item per broker market. A click passes through process, which checks the
 * feature, the running flag, whether the market is active and isupdated, asks the user, and then
 * calls Init. Init writes the market's paths into shared static fields and starts Startprocess on
 * a background thread. That thread reads the saved file list, decompresses each listed file, hands
 * its segments to UpdateHistory, deletes each source file and finally deletes the list; isupdating
 * and isupdated carry the state between these steps and the menu.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using AppLogs;
using Core;
using X.Pack;

namespace Prog
{
    public static class UpdateHistoryBacklog
    {
        /// <summary>
        /// Built once, when the class is first used, from the value of AllUsersPath at that moment.
        /// </summary>
        private static readonly string cpath = LoginManager.AllUsersPath + @"\Data\Charts\";
        private static string LocalPath = "";
        private static string LocalHistoryCM = "";
        private static string LocalHistoryF1 = "";
        private static string LocalHistoryF2 = "";
        private static string LocalHistoryF3 = "";
        private static string hbfns = "";
        /// <summary>
        /// Market name used in the messages; it is set by process, not by Init.
        /// </summary>
        private static string str = "";
        public static bool isupdating;
        public static System.Collections.Generic.Dictionary<int, bool> isupdated =
            new System.Collections.Generic.Dictionary<int, bool>();
        private static CMenu menu;
        private static ToolStripMenuItem mit;
        /// <summary>
        /// Number of broker markets found at the last menu opening.
        /// </summary>
        private static int mcount;
        /// <summary>
        /// Market the update thread works on, set by Init.
        /// </summary>
        private static int mid;
        /// <summary>
        /// Market recorded by process and named in the please-wait message while an update runs.
        /// </summary>
        private static int m;

        /// <summary>
        /// Subscribes to DropDownOpening so the items are rebuilt each time the menu opens, and
        /// calls the handler once so the menu has items before it first opens.
        /// </summary>
        public static CMenu MakeMenu(string menuname)
        {
            menu = new CMenu(menuname);
            menu.DropDownOpening += (menu_DropDownOpening);
            menu_DropDownOpening(menu, EventArgs.Empty);
            return menu;
        }
        private static void menu_DropDownOpening(object sender, EventArgs e)
        {
            mcount = UC.GetBrokerMktCount();
            menu.DropDownItems.Clear();
            for (int i = 0; i < mcount; i++)
            {
                // The Tag holds the broker market index i, not the market id; process maps it back
                // through GetBrokerMktID.
                mit = new ToolStripMenuItem(UC.GetMarketName(UC.GetBrokerMktID(i))) { CheckOnClick = true, Tag = i };
                mit.Click += fire;
                menu.DropDownItems.Add(mit);
            }
        }
        private static void fire(Object src, EventArgs e)
        {
            var item = src as ToolStripMenuItem;
            if (item == null)
                return;
            // The Tag is turned back into the index through its string form.
            process(int.Parse(item.Tag.ToString()));
        }
        private static void process(int HistId)
        {
           // Without the accepted feature, the click does nothing and shows no message.
           if (! FeatureMaster.Accepted ("HISTORYBACKLOG"))
               return;
            int marketid = UC.GetBrokerMktID(HistId);
            str = UC.GetMarketName(marketid);
            if (!isupdating)
            {
                if (UC.IsActiveMarket(marketid))
                {
                    m = marketid;
                    // A new market gets a false entry so that the lookup below cannot throw.
                    if (!isupdated.ContainsKey(marketid))
                        isupdated.Add(marketid, false);
                    if (!isupdated[marketid])
                    {
                        if (ConfirmBox.Show("You are about to Update " + str + " History Backlog from 01-Jan-1991 to 31-Dec-2007...", ConfirmBox.Buttons.YesNo, ConfirmBox.Icons.Question) == DialogResult.Yes)
                        {
                            Init(marketid);
                            AppLogs.Logs.WriteFeatureCount ("UPDATEHISTORYBACKLOG");
                        }
                    }
                    else
                    {
                        ConfirmBox.Show(str + " History backlog files are already updated. No need to update again...");
                    }
                }
                else
                {
                    ConfirmBox.Show((Strings.Strings.Get("XCHNOSUBSC")) + " " + str + " " + Strings.Strings.Get("XCH") );
                }
            }
            else
            {
                // Names the market already being updated, not the one just clicked.
                ConfirmBox.Show("Please wait." + UC.GetMarketName(m) + " History backlog files are updating...");
            }
        }
        /// <summary>
        /// mid is set on every call, while the paths and the thread are set up only when no update
        /// is running. For market 7, the paths are cpath followed by 7\HistoryBacklog and by
        /// 7\DHistory\CM, F1, F2 and F3.
        /// </summary>
        public static void Init(int m)
        {
            mid = m;
            if (!isupdating)
            {
                LocalPath = cpath + mid + @"\HistoryBacklog";
                LocalHistoryCM = cpath + mid + @"\DHistory\CM";
                LocalHistoryF1 = cpath + mid + @"\DHistory\F1";
                LocalHistoryF2 = cpath + mid + @"\DHistory\F2";
                LocalHistoryF3 = cpath + mid + @"\DHistory\F3";
                hbfns = LocalPath + @"\HBFN&SXc.txt";
                Thread th = new Thread(Startprocess) { Name = "UpdateHistoryBacklogthread", IsBackground = true };
                th.Start();
            }
        }
        private static void Startprocess()
        {
            try
            {
                if (File.Exists(hbfns))
                {
                    // The running flag is set only when the list exists; the else branch never
                    // sets it.
                    isupdating = true;
                    EventManager.Invoke("ShowStatus", "Updating " + str + " History Backlog...");
                    Thread.Sleep(2000);
                    // The list is stored compressed, in the form DownloadHistoryBacklog saves it,
                    // with one name-tab-size entry per CRLF line.
                    string[] filelst = Compression.Decompress(File.ReadAllBytes(hbfns)).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string fl in filelst)
                    {
                        string[] fnamesize = fl.Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                        if (fnamesize.Length < 2)
                        {
                            continue;
                        }
                        // Drops the last four characters of the listed name, and ".txt" is added
                        // back for the path. A listed "ABC.txt" therefore maps to ABC.txt, and a
                        // name shorter than four characters throws, which ends the whole update in
                        // the catch below.
                        string fname = fnamesize[0].Substring(0, fnamesize[0].Length - 4);
                        string filepath = LocalPath + @"\" + fname + ".txt";
                        if (!IsInsideFolder(LocalPath, filepath))
                        {
                            continue;
                        }
                        // Every name listed in the switch gets 'I' and any other name keeps 'S';
                        // UpdateHistory writes this as the first field of each row.
                        char tic = 'S';
                        switch (fname)
                        {
                            case "NIFTY BANKXc":
                                tic = 'I';
                                break;
                            case  "NIFTY 100Xc":
                                tic = 'I';
                                break;
                            case "NIFTY ITXc":
                                tic = 'I';
                                break;
                            case "NIFTY MIDCAP 100Xc":
                                tic = 'I';
                                break;
                            case "NIFTY NEXT 50Xc":
                                tic = 'I';
                                break;
                            case "NIFTY MIDCAP 50Xc":
                                tic = 'I';
                                break;
                            case "NIFTY 500Xc":
                                tic = 'I';
                                break;
                            case "NIFTY 50Xc":
                                tic = 'I';
                                break;
                            case "SENSEXXc":
                                tic = 'I';
                                break;
                            case "MIDCAPXc":
                                tic = 'I';
                                break;
                            case "SMLCAPXc":
                                tic = 'I';
                                break;
                            case "BSE-100Xc":
                                tic = 'I';
                                break;
                            case "BSE-200Xc":
                                tic = 'I';
                                break;
                            case "BSE-500Xc":
                                tic = 'I';
                                break;
                            case "REALTYXc":
                                tic = 'I';
                                break;
                            case "AUTOXc":
                                tic = 'I';
                                break;
                            case "TECkXc":
                                tic = 'I';
                                break;
                            case "ITXc":
                                tic = 'I';
                                break;
                            case "BANKEXXc":
                                tic = 'I';
                                break;
                            case "OIL&GASXc":
                                tic = 'I';
                                break;
                            case "FMCGXc":
                                tic = 'I';
                                break;
                            case "POWERXc":
                                tic = 'I';
                                break;
                            case "CGXc":
                                tic = 'I';
                                break;
                            case "METALXc":
                                tic = 'I';
                                break;
                            case "PSUXc":
                                tic = 'I';
                                break;
                            case "HCXc":
                                tic = 'I';
                                break;
                            case "CDXc":
                                tic = 'I';
                                break;
                            case "DOLLEX-30Xc":
                                tic = 'I';
                                break;
                            case "DOLLEX-100Xc":
                                tic = 'I';
                                break;
                            case "DOLLEX-200Xc":
                                tic = 'I';
                                break;
                        }
                        // A listed file that is not on disk is skipped without a message.
                        if (File.Exists(filepath))
                        {
                            // Splitting with StringSplitOptions.None keeps empty segments, so
                            // index i stays equal to the segment's position; UpdateHistory ignores
                            // the empty ones.
                            string[] ticdata = Compression.Decompress(File.ReadAllBytes(filepath)).Split(new[] { "||" }, StringSplitOptions.None);
                            for (int i = 0; i < ticdata.Length; i++)
                            {
                                UpdateHistory(ticdata[i].Trim(), i, fname, tic);
                            }
                            // UpdateHistory appends, so deleting the source file after use stops a
                            // later run from adding the same rows again.
                            File.Delete(filepath);
                        }
                    }
                    // After the loop the list is deleted too, so another update needs a fresh
                    // download.
                    File.Delete(hbfns);
                    isupdated[mid] = true;
                }
                else
                {
                    isupdated[mid] = false;
                    ConfirmBox.Show(str + " History Backlog files not Found,\r\nDownload History Backlog files and Run update again...");
                }
            }
            catch (Exception ex)
            {
                isupdated[mid] = false;
                Logs.Write(ex);
            }
            finally
            {
                isupdating = false;
                // The entry always exists here, because each path of the try or catch has just set
                // it.
                if (isupdated[mid])
                {
                    ConfirmBox.Show (str + " History Backlog Files Updated Successfully...");
                    EventManager.Invoke ("HistoryUpdated", null);
                }
                // The status is hidden on every path, after the success message and the
                // HistoryUpdated event, which appear only on success.
                EventManager.Invoke("HideStatus", null);
            }
        }
        /// <summary>
        /// Appends one segment to the ticker's .dat file. Segment index 0 goes to the CM folder and
        /// 1 to 3 go to F1 to F3, each folder created on first use.
        /// </summary>
        private static void UpdateHistory(string ticdata, int mar, string ticker, char tic)
        {
            if (ticdata == "")
                return;
            string filepath = "";
            switch (mar)
            {
                case 0:
                {
                    if (!Directory.Exists(LocalHistoryCM))
                    {
                        Directory.CreateDirectory(LocalHistoryCM);
                    }
                    filepath = LocalHistoryCM;
                    break;
                }
                case 1:
                {
                    if (!Directory.Exists(LocalHistoryF1))
                    {
                        Directory.CreateDirectory(LocalHistoryF1);
                    }
                    filepath = LocalHistoryF1;
                    break;
                }
                case 2:
                {
                    if (!Directory.Exists(LocalHistoryF2))
                    {
                        Directory.CreateDirectory(LocalHistoryF2);
                    }
                    filepath = LocalHistoryF2;
                    break;
                }
                case 3:
                {
                    if (!Directory.Exists(LocalHistoryF3))
                    {
                        Directory.CreateDirectory(LocalHistoryF3);
                    }
                    filepath = LocalHistoryF3;
                    break;
                }
            }
            // Drops the last two characters of the name; for example, "ABCDE" becomes "ABC". A
            // name shorter than two characters throws.
            ticker = ticker.Substring (0, ticker.Length - 2);
            string localpath = filepath + @"\" + ticker + ".dat";
            // The folder check runs only when the index chose one of the four folders.
            if (filepath != "" && !IsInsideFolder(filepath, localpath))
                return;
            var lines = ticdata.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < lines.Length; i++)
            {
                // Each line is prefixed with the type letter and the ticker, so tic 'I', ticker
                // "ABC" and the line "x,y" give "I,ABC,x,y".
                sb.Append(tic + "," + ticker + "," + lines[i] + "\r\n");
            }
            // Opened in append mode, so existing rows are kept and the file is created if it is
            // missing.
            using (StreamWriter file = new StreamWriter (localpath, true))
                file.Write (sb.ToString ());
        }
        /// <summary>
        /// The same containment check as in DownloadHistoryBacklog. The folder gets exactly one
        /// trailing backslash before the prefix test, and any path that GetFullPath rejects returns
        /// false.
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
    }
}
