/*
 * Downloads missing per-symbol, per-date intraday history files on a background thread and saves
 * them to the local chart folder. Start drops rows for blocked symbols and starts the worker.
 * DoWork skips files already on disk, fetches the rest through DownIntraHistory, and raises status
 * and update events. A symbol whose request fails stays blocked for the rest of the instance's
 * life.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using AppLogs;
using Core;

namespace Charting.ChartData
{
    class IntraHistoryDownloader
    {
        private readonly BackgroundWorker _bw;
        private readonly CWC _wc;
        private List<string[]> Ftd { get; set; }
        private readonly List<string> _blockedDates = new List<string>();
        public IntraHistoryDownloader()
        {
            _wc = new CWC();
            _bw = new BackgroundWorker();
            _bw.DoWork += bw_DoWork;
            _bw.RunWorkerCompleted += bw_RunWorkerCompleted;
        }
        private static void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EventManager.Invoke("HideStatus");
        }
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            if (Ftd.Count == 0)
                return;

            EventManager.Invoke("ShowStatus", "Downloading intraday history data...");
            string dt = "";
            // This is the same IntraN or Intra subfolder that RTD reads, chosen by the same
            // setting.
            string path = LoginManager.AllUsersPath + @"\Data\Charts\" +
                (FeatureMaster.Intradayfolder == "TLN" ? @"IntraN\" : @"Intra\");
            bool isdown = false;
            foreach (string[] cols in Ftd)
            {

                string sym = cols[0];
                dt = cols[1];
                if (!File.Exists(path + sym + dt + ".dat"))
                {
                    byte[] data = DownIntraHistory(sym, dt);
                    // Null means the request threw. Replies of one byte or less are skipped
                    // without blocking and are retried on a later Start.
                    if (data == null)
                    {
                        if (!_blockedDates.Contains(sym))
                            _blockedDates.Add(sym);
                    }
                    else if (data.Length > 1)
                    {
                        File.WriteAllBytes(path + sym + dt + ".dat", data);
                        isdown = true;
                    }

                }
            }
            EventManager.Invoke("HideStatus");

            // Sends only the last row's date, and only if at least one file was written.
            if (isdown)
            {
                EventManager.Invoke("UpdateIntraHistory", dt);
            }
        }

        private byte[] DownIntraHistory(string dt, string sym)
        {
            string url = string.Format("http://{0}/MXDS/" + FeatureMaster.Intradayfolder + "/{1}/{2}.txt", LoginManager.CFSIPs[0], dt, sym);
            byte[] data = null;
            try
            {
                data = _wc.DownloadData(new Uri(url));

            }
            catch (WebException) { }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }

            return data;
        }
        /// <summary>
        /// Removes blocked rows from the caller's list in place. Call only when IsBusy is false,
        /// since BackgroundWorker throws if it is started twice.
        /// </summary>
        public void Start(List<string[]> dtToks)
        {         
            dtToks.RemoveAll(b => _blockedDates.Contains(b[0]));
            Ftd = dtToks;
            _bw.RunWorkerAsync();
        }


        public bool IsBusy
        {
            get { return _bw.IsBusy; }
        }
    }
}
