/*
 * Keeps a process-wide list of portfolio alerts, stores it as XML in a "Portfolio" folder next to
 * the user path, and checks it once a minute to fire alerts that have triggered. The static
 * constructor works out the folder, loads the saved list and starts the timer, and a failure there
 * is logged. The static list is shared state guarded by one lock object: the timer, add, remove
 * and save each copy or change it under that lock. Each newly triggered alert is marked displayed,
 * plays a sound, is published through EventManager and is saved at once.
 */
using AppLogs;
using Controls;
using Core;
using SDlg;
using System;
using System.Collections.Generic;
using System.IO;
using System.Timers;
using System.Xml.Serialization;

namespace Controls
{
    /// <summary>
    /// This class conatins methods for alerts management.
    /// </summary>
    public class PFAlertManagement
    {
        #region DataMembers
        private static string path = Core.LoginManager.UserPath;
        private static List<Alert> alerts = new List<Alert>();

        private static System.Timers.Timer PFAlertTimer;
        public static event AlertRaisedHandler OnAlertsRaised;
        public static event AlertRaisedHandler AlertModified;

        public delegate void AlertRaisedHandler();

        private static object locker = new object();
        private static PFAlertManagement instance = null;
        #endregion
        #region Constructor

        static PFAlertManagement()
        {
            try
            {
                // Drops the last path segment and appends Portfolio, so "X\Y" becomes
                // "X\Portfolio". A path with no backslash makes Substring throw, which the catch
                // below logs, and the timer never starts.
                path = path.Substring(0, path.LastIndexOf("\\"));
                path = path + "\\Portfolio";

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                LoadAlerts();

                // Create Timer
                PFAlertTimer = new System.Timers.Timer(60000);
                PFAlertTimer.Elapsed += new ElapsedEventHandler(PFAlertTimer_Elapsed);
                PFAlertTimer.Start();

            }
            catch (Exception exp)
            {
                Logs.Write(exp);
            }
        }

        /// <summary>
        /// Saves the list when an instance is collected. CreateInstance is the only code shown that
        /// creates an instance.
        /// </summary>
        ~PFAlertManagement()
        {
            SaveAlerts();
        }

        #endregion
        #region Methods

        public static void CreateInstance()
        {
            // Holding the instance in a static field keeps it reachable, so its finalizer does not
            // run while the field holds it.
            instance = new PFAlertManagement();
        }

        /// <summary>
        /// Load alert details.
        /// </summary>
        private static void LoadAlerts()
        {
            // OpenOrCreate makes an empty file when none exists. Zero length means nothing was
            // saved, so the list stays empty.
            FileStream stream = new FileStream(path + "\\PFAlerts.dat", FileMode.OpenOrCreate);

            if (stream.Length == 0)
            {
                stream.Close();
                return;
            }

            XmlSerializer ser = new XmlSerializer(typeof(List<Alert>));
            try
            {
                // A file that fails to deserialize is logged, and the list keeps its previous
                // contents.
                Alerts = (List<Alert>)ser.Deserialize(stream);
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
            stream.Close();
        }

        /// <summary>
        /// Save alert details.
        /// </summary>
        public static void SaveAlerts()
        {
            try
            {
                List<Alert> copy;
                // Copies under the lock so that writing the file happens outside it and concurrent
                // add or remove cannot change the list mid-write. The null check covers a null
                // assigned through the setter.
                lock (locker)
                {
                    if (Alerts == null)
                        return;
                    copy = new List<Alert>(Alerts);
                }

                // An empty list is not written; the old file is removed so no alert reloads next
                // start.
                if (copy.Count == 0)
                {
                    File.Delete(path + "\\PFAlerts.dat");
                    return;
                }

                // FileMode.Create truncates any existing file before the new XML is written.
                FileStream stream = new FileStream(path + "\\PFAlerts.dat", FileMode.Create);
                XmlSerializer ser = new XmlSerializer(typeof(List<Alert>));
                ser.Serialize(stream, copy);
                stream.Close();
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        private static void PFAlertTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
           {

            List<Alert> list;
            lock (locker)
            {
                // The copy shares the same alert objects, so setting HasDisplayed here changes the
                // stored alerts and is what SaveAlerts writes.
                list = new List<Alert>(Alerts);
            }

            for (int i = 0; i < list.Count; i++)
            {
                if (!list[i].HasDisplayed)
                {
                    if (list[i].CheckOccurance(list[i].PortfolioName, list[i].Token))
                    {
                        if (OnAlertsRaised != null)
                        {
                            OnAlertsRaised();
                        }


                        // Checked again because an OnAlertsRaised handler may already have marked
                        // the alert displayed, which skips the sound, event and save.
                        if (!list[i].HasDisplayed)
                        {
                            list[i].HasDisplayed = true;
                            Sound.Play("AL");
                            EventManager.Invoke("Alert", list[i]);
                            // Saving right away keeps the displayed flag, so the alert does not
                            // fire again after a restart.
                            SaveAlerts();
                        }
                    }
                }
            }
        }
            catch (Exception exp)
            {
                Logs.Write(exp);
            }
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets alert details.
        /// </summary>
        public static List<Alert> Alerts
        {
            get
            {
                // The lock covers only reading the reference. Callers get the live list, and the
                // setter assigns without locking.
                lock (locker)
                {
                    return alerts;
                }
            }
            set
            {
                alerts = value;
                if (AlertModified != null)
                {
                    AlertModified();
                }
            }
        }

        #endregion
        /// <summary>
        /// Add and remove alerts
        /// </summary>
        /// <param name="newAlert"></param>
        public static void addAlerts(Alert newAlert)
        {
            try
            {
                lock (locker)
                {
                    // Adding under the lock keeps the timer's and SaveAlerts' snapshots from
                    // seeing a list that is changing.
                    Alerts.Add(newAlert);
                }
                if (AlertModified != null)
                {
                    AlertModified();
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }
        public static void removeAlerts(Alert alert)
        {
            try
            {
            lock (locker)
            {
                // If the alert is not in the list, nothing is removed, but AlertModified is still
                // raised.
                Alerts.Remove(alert);
            }
                if (AlertModified != null)
                {
                    AlertModified();
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }


        
    }
   
}
