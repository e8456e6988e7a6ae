/*
 * Deletes locally cached chart data after the user confirms, and does the file work on a
 * background thread so the calling UI thread returns at once. CleanUp fills the shared static
 * CleanPath array before it starts the intraday worker, which reads the array after a one-second
 * pause. CleanUpEodData's worker builds its own folder list for each active market. Both workers
 * show a status message through EventManager, then hide it in a finally block and show a
 * completion box.
 */
namespace Controls
{
    using AppLogs;
    using Core;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;

    public static class CleanChartIntraData
    {
        /// <summary>
        /// Shared state between CleanUp and Run: index 0 holds the TQ data folder and index 1 the
        /// intraday chart folder. It is written on the calling thread and read by the worker thread
        /// started afterwards.
        /// </summary>
        private static readonly string[] CleanPath = new string[2];

        public static void CleanUp()
        {
            try
            {
                if (ConfirmBox.Show("Are you sure want to clear the intra day chart data in local?", ConfirmBox.Buttons.Yes__No, ConfirmBox.Icons.Question) == DialogResult.Yes)
                {
                    CleanPath[0] = LoginManager.AllUsersPath + @"\Data\TQ";
                    // When FeatureMaster.Intradayfolder is "TLN" the IntraN folder is used, and
                    // any other value selects Intra.
                    CleanPath[1] = LoginManager.AllUsersPath + @"\Data\Charts\" + (FeatureMaster.Intradayfolder == "TLN" ? @"IntraN\" : @"Intra\");
                    new Thread(new ThreadStart(Run)) { Name = "CleanupIntradayData", IsBackground = true }.Start();
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        private static void CleanupProcess(string[] cleanPath)
        {
            // Each path is deleted recursively inside its own try, so a failure on one is logged
            // and the next path is still tried. Missing folders are skipped.
            foreach (string path in cleanPath)
            {
                try
                {
                    if (Directory.Exists(path))
                        Directory.Delete(path, true);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex);
                }
            }
        }

        static void Run()
        {
            Thread.Sleep(1000);
            try
            {
                EventManager.Invoke("ShowStatus", "Clean up the Intra day chart data...");
                CleanupProcess(CleanPath);
            }
            finally
            {
                EventManager.Invoke("HideStatus", null);
                // Because this sits in the finally block, the completion box appears even if the
                // status event or the cleanup throws.
                ConfirmBox.Show("Intra day chart data clean up is completed...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Information);
            }
        }

        public static void CleanUpEodData()
        {
            try
            {
                if (ConfirmBox.Show("Are you sure want to clear the daily chart data in local?", ConfirmBox.Buttons.Yes__No, ConfirmBox.Icons.Question) == DialogResult.Yes)
                {
                    new Thread(new ThreadStart(RunDailyDataClean)) { Name = "CleanupDailyData", IsBackground = true }.Start();
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        private static void RunDailyDataClean()
        {
            Thread.Sleep(1000);
            try
            {
                EventManager.Invoke("ShowStatus", "Clean up the daily chart data in progress...");
                List<string> folderToClear = new List<string>();
                // The market count is read again on every pass. For index i, the id returned by
                // UC.GetAciveMktID(i) picks the folder: id 3 gives ...\Data\Charts\3\DHistory\
                // with the seven subfolders CM and F1 through F6.
                for (int i = 0; i < UC.GetActiveMktCount(); i++)
                {
                    int mktId = UC.GetAciveMktID(i);
                    string path = LoginManager.AllUsersPath + "\\Data\\Charts\\" + mktId + "\\DHistory\\";
                    folderToClear.Add(path + "CM");
                    folderToClear.Add(path + "F1");
                    folderToClear.Add(path + "F2");
                    folderToClear.Add(path + "F3");
                    folderToClear.Add(path + "F4");
                    folderToClear.Add(path + "F5");
                    folderToClear.Add(path + "F6");
                }

                foreach (string dir in folderToClear)
                {
                    try
                    {
                        if (!Directory.Exists(dir))
                            continue;
                        // Only files directly inside the folder are deleted, so subfolders and the
                        // folder itself remain, unlike the intraday cleanup, which removes whole
                        // trees. An error stops the rest of that folder, but the other folders are
                        // still processed.
                        string[] files = Directory.GetFiles(dir);
                        foreach (var file in files)
                            File.Delete(file);
                    }
                    catch (Exception ex)
                    {
                        Logs.Write(ex);
                    }
                }
            }
            finally
            {
                EventManager.Invoke("HideStatus", null);
                ConfirmBox.Show("Daily chart data clean up is completed...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Information);
            }
        }
    }
}
