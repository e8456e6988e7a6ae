/*
 * Clears the current user's locally persisted data after a yes/no confirmation, and runs the work
 * as a thread-pool task so the caller is not blocked. The task waits one second and shows a status
 * message. It then deletes the files in the user folder, raises ClearPositionPersistance, clears
 * the trade-side position persistence and resets the application settings. Finally it hides the
 * status and asks the user to log out and log in again.
 */
namespace Controls
{
    using AppLogs;
    using Controls.Properties;
    using Core;
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public class CleanUserPersistance
    {
        public static void CleanUp()
        {
            try
            {
                if (ConfirmBox.Show("Are you sure want to clear the persistence data in local?", ConfirmBox.Buttons.Yes__No, ConfirmBox.Icons.Question) == DialogResult.Yes)
                {
                    Task.Factory.StartNew(Run);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            } 
        }

        public static void CleanupProcess()
        {
            try
            {
                if (Directory.Exists(LoginManager.UserPath))
                    Array.ForEach(Directory.GetFiles(LoginManager.UserPath), File.Delete);
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        public static void ClearLocalPositionPersistence()
        {
            EventManager.Invoke("ClearPositionPersistance", "");
            TradeFactory.ClearLocalPositionPersistence();
            Settings.Default.Reset();
        }

        private static void Run()
        {
            Thread.Sleep(1000);
            try
            {
                EventManager.Invoke("ShowStatus", "Clean up the locally persistence data...");
                CleanupProcess();
                // This runs after the file deletion. If it throws, the finally block still hides
                // the status and shows the completion box, and the exception stays with the task.
                ClearLocalPositionPersistence();
            }
            finally
            {
                EventManager.Invoke("HideStatus", null);
                ConfirmBox.Show("Local persistence data clean up is completed...\r\nPlease logout and login again", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Information);
            }
        }
    }
}
