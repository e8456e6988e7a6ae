/*
 * Downloads the update files listed in a server-side Amendment.txt into an Updates folder under
 * the application's startup directory. DownloadFiles fetches that list synchronously, and
 * GetFileNames filters its lines into relative names newer than the current version.
 * GetFilesFromServer starts an asynchronous download of the first name, and each completion
 * handler starts the next one, forming a chain. Meanwhile DownloadFiles pumps messages until the
 * shared proceed flag is set, either by the chain's end or by a failure. IsDownloadComplete
 * records whether any step failed.
 */
namespace Login
{
    using AppLogs;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Net;
    using System.Windows.Forms;
    using Core;

    public class Downloader
    {
        /// <summary>
        /// Single client used for every per-file asynchronous download. Its completion handler
        /// drives the chain, so only one file is in flight at a time.
        /// </summary>
        private UpdateWebClient wc = null;
        public event DownloadProgressChangedEventHandler OnProgressChanged;
        private List<string> lFiles;
        /// <summary>
        /// Starts true and is set false only by a failed step. DownloadFiles returns it combined
        /// with its own result.
        /// </summary>
        private bool IsDownloadComplete = true; 
        /// <summary>
        /// Copied from the DownloadFiles argument before GetFileNames runs, so GetFileNames and the
        /// completion handler can use the mode without a parameter.
        /// </summary>
        private bool IsOrder = true;

        private string filesPathServer = "https://" + Login.AutoupdateIP + "/AutoUpdateIM";
        private string OrderfilesPathServer = LoginManager.HttpProtocal+LoginManager.DADIPs[0]+  "/AUIMOMSOrder";
        private string appPath = Application.StartupPath;
        private string filesPathClient = Application.StartupPath + "\\Updates";
        /// <summary>
        /// Exit flag for the wait loop in DownloadFiles. It is set when the last file finishes,
        /// when a skipped login.dll is the last entry, or on a failure in the chain.
        /// </summary>
        private bool proceed = false;
        private object locker = new object();

        public Downloader(bool IsOrderUpdate)
        {
            wc = new UpdateWebClient();
            if (!IsOrderUpdate)
                wc.BaseAddress = filesPathServer;
            else
                wc.BaseAddress = OrderfilesPathServer;
            // Appended after BaseAddress is set, so the base address lacks the Updates segment
            // while the per-file URIs built later include it.
            filesPathServer += "\\Updates";
            OrderfilesPathServer += "\\Updates";
            wc.UseDefaultCredentials = true;
            wc.DownloadProgressChanged += wc_DownloadProgressChanged;
            wc.DownloadFileCompleted += wc_DownloadFileCompleted;
        }

        /// <summary>
        /// Runs after each asynchronous file. With three files, finishing index 1 gives t = 2 and
        /// starts file 2; finishing index 2 gives t = 3, which ends the wait as successful. On
        /// error it removes the whole Updates folder and ends the wait as failed.
        /// </summary>
        void wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ConfirmBox.Show("There was problem while downloading the updates...\r\n" + e.Error.ToString());
                try
                {
                    if (Directory.Exists(filesPathClient))
                        Directory.Delete(filesPathClient,true);
                }
                catch { }
                lock (locker)
                {
                    IsDownloadComplete = false;
                    proceed = true;
                }
            }
            else
            {
                // UserState is the array built in GetFilesFromServer: relative name, index as
                // text, and list count.
                string[] userToken = (string[])e.UserState;
                int t = Convert.ToInt32(userToken[1]);
                t++;
                if (t < lFiles.Count)
                {
                    if (!GetFilesFromServer(t, IsOrder))
                    {
                        lock (locker)
                        {
                            IsDownloadComplete = false;
                            proceed = true;
                        }
                    }
                }
                else
                    proceed = true;
            }
        }

        void wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            OnProgressChanged(sender, e);
            // TotalBytesToReceive is -1 when the response gives no length, so such a transfer is
            // cancelled rather than left running.
            if (e.TotalBytesToReceive <= 0)
                wc.CancelAsync();
            return;
        }

        /// <summary>
        /// Returns true only when Amendment.txt was fetched and no queued download reported a
        /// failure; an empty list counts as success. currVers must parse as an integer.
        /// </summary>
        public bool DownloadFiles(string currVers, string newVers, bool IsOrderUpdate)
        {
            bool res = true;
            IsOrder = IsOrderUpdate;
            try
            {
                // A normal update starts from an empty Updates folder; an order update keeps
                // whatever the folder already holds.
                if (Directory.Exists(filesPathClient) && !IsOrderUpdate)
                    Directory.Delete(filesPathClient, true);
                Directory.CreateDirectory(filesPathClient);
                UpdateWebClient cwc = new UpdateWebClient();
                if (!IsOrderUpdate)
                    cwc.DownloadFile(new Uri(filesPathServer + "//" + "Amendment.txt"), filesPathClient + "\\" + "Amendment.txt");
                else
                    cwc.DownloadFile(new Uri(OrderfilesPathServer + "//" + "Amendment.txt"), filesPathClient + "\\" + "Amendment.txt");
                cwc.Dispose();
                if (File.Exists(filesPathClient + "\\" + "Amendment.txt"))
                {
                    // A non-numeric currVers or version field throws here and lands in the catch
                    // below as failure.
                    lFiles = GetFileNames(currVers, filesPathClient + "\\" + "Amendment.txt");
                    if (lFiles.Count > 0)
                        res = GetFilesFromServer(0, IsOrderUpdate);
                    // WebClient raises its completion events through the caller's synchronization
                    // context, so on a UI thread they run only while messages are pumped. DoEvents
                    // lets them run while this loop waits for proceed.
                    while (res && lFiles.Count > 0 && !proceed)
                        Application.DoEvents();
                }
                else res = false;
            }
            catch (Exception ex)
            {
                res = false;
                Logs.Write(ex);
            }

            return res && IsDownloadComplete;
        }

        /// <summary>
        /// Starts the download of entry c and returns at once. False means only that starting it
        /// threw; later failures arrive in the completion handler.
        /// </summary>
        private bool GetFilesFromServer(int c, bool IsorderUpdate)
        {
            
            bool res = true;
            try
            {                
                string path = "";
                // The server path drops the folder prefix while the local target keeps it:
                // "bin\a.dll" is requested as .../Updates//a.dll and saved as Updates\bin\a.dll.
                if (lFiles[c].Contains("\\"))
                    path = lFiles[c].Split('\\')[1];
                else path = lFiles[c];
                if (!IsorderUpdate)
                {
                    // GetFileNames drops only a bare login.dll; this check also catches one under
                    // a folder prefix. It moves straight to the next entry, or ends the wait if
                    // that entry was last.
                    if (path.ToLower().Equals("login.dll"))
                    {
                        if (c + 1 < lFiles.Count)
                            return GetFilesFromServer(c + 1, IsorderUpdate);
                        proceed = true;
                        return true;
                    }
                    // The state array lets the completion handler know which index just finished.
                    wc.DownloadFileAsync(new Uri(filesPathServer + "//" + path),
                filesPathClient + "\\" + lFiles[c], new string[] { lFiles[c], c.ToString(), lFiles.Count.ToString() });
                }
                else wc.DownloadFileAsync(new Uri(OrderfilesPathServer + "//" + path),
                filesPathClient + "\\" + lFiles[c], new string[] { lFiles[c], c.ToString(), lFiles.Count.ToString() });
            }
            catch (Exception ex)
            {
                res = false;
                Logs.Write(ex);
            }
            return res;
        }

        /// <summary>
        /// Each usable line has exactly four tab-separated fields: a version number first and the
        /// relative file name third. With cv "5", a line starting 6 is kept and one starting 5 is
        /// skipped. A repeated name is kept once, in first-seen order.
        /// </summary>
        private List<string> GetFileNames(string cv, string fpath)
        {            
            int cvers = Convert.ToInt32(cv);
            List<string> files = new List<string>();
            using (StreamReader sr = new StreamReader(fpath))
            {
                string read = "";
                while ((read = sr.ReadLine()) != null)
                {
                    string[] spl = read.Split('\t');
                    if (spl.Length != 4)
                        continue;
                    int NewV = Convert.ToInt32(spl[0]);
                    if (NewV <= cvers)
                        continue;
                    if (spl[2].ToLower() == "login.dll" && !IsOrder)
                        continue;
                    if (!IsWithinUpdatesFolder(spl[2]))
                        continue;
                    if (!files.Contains(spl[2]))
                        files.Add(spl[2]);
                }
            }
            return files;
        }

        /// <summary>
        /// Resolves name against the Updates folder and rejects anything outside it; for example,
        /// "..\x.dll" resolves to the startup folder and fails the prefix check. A rooted name
        /// replaces the root in Path.Combine and also fails. Invalid path characters throw, which
        /// also gives false.
        /// </summary>
        private bool IsWithinUpdatesFolder(string name)
        {
            try
            {
                // The trailing separator keeps a sibling folder such as UpdatesOld from passing
                // the prefix test.
                string root = Path.GetFullPath(filesPathClient).TrimEnd('\\', '/') + "\\";
                string full = Path.GetFullPath(Path.Combine(root, name));
                return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
