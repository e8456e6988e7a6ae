/*
 * Keeps the user's single-token alerts and named multi-token options alerts in static collections
 * and polls them. The first use of the type, such as InitAlerts, runs the static constructor. That
 * constructor loads both alert sets from files under LoginManager.UserPath, subscribes their
 * tokens for on-demand data and starts two 5-second timers. Each tick checks the active alerts,
 * raises OnAlertsRaised, and shows new hits through EventManager, a sound or a ConfirmBox. Add and
 * remove calls do not write the files themselves. Both files are written when the instance made by
 * InitAlerts is finalized, unless LoginManager.IsClearPersistance is set.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Timers;
using System.Xml.Serialization;
using AppLogs;
using Core;
using Data;
using ExData;
using Strings;
using Symbols;
using Timer = System.Timers.Timer;

#endregion

namespace Prog.Alertmanager
{
    internal class AlertManager
    {
        public delegate void AlertRaisedHandler();

        private static List<Alert> _alerts = new List<Alert>();
        /// <summary>
        /// Holds the instance made by InitAlerts, whose finalizer saves both files.
        /// </summary>
        private static AlertManager toCallDistructor;
        private static readonly object Locker = new object(); // synchronization lock
        /// <summary>
        /// Options alerts keyed by a user-given name; AddOptionsAlerts caps the count at 10.
        /// </summary>
        private static Dictionary<string, OptionsAlert> _alertCollectionDictionary = new Dictionary<string, OptionsAlert>();
        /// <summary>
        /// Deduplicated tokens of unexpired single-token alerts, passed to DataParseSnap on load.
        /// </summary>
        private static readonly List<int> _subscribeList = new List<int>();
        /// <summary>
        /// Tokens of the options alerts kept on load; unlike the single-token list, duplicates are
        /// not removed.
        /// </summary>
        private static readonly List<int> _optionsSubscribeList = new List<int>();

        /// <summary>
        /// An exception in either load is logged and leaves both timers unstarted, since they are
        /// created after the loads.
        /// </summary>
        static AlertManager()
        {
            try
            {
                LoadAlerts();
                LoadOptionsAlerts();

                // System.Timers.Timer raises Elapsed on a thread-pool thread, so the handlers run
                // apart from the thread that set up the alerts.
                var myalert = new Timer(5000);
                myalert.Elapsed += alertTimer_Elapsed;
                myalert.Enabled = true;

                var myOptionsalert = new Timer(5000);
                myOptionsalert.Elapsed += optionAlertTimer_Elapsed;
                myOptionsalert.Enabled = true;
            }
            catch (Exception e)
            {
                Logs.Write(e);
            }
        }
        public static event AlertRaisedHandler OnAlertsRaised;
        public static event AlertRaisedHandler AlertModified;

        public static List<Alert> Alerts
        {
            get { lock (Locker) { return _alerts; } }
            // Replacing the list raises AlertModified; LoadAlerts assigns through this setter, so
            // the event fires during static construction when a file is read.
            set
            {
                _alerts = value;
                if (AlertModified != null)
                    AlertModified();
            }
        }

        public static Dictionary<string, OptionsAlert> AlertCollectionDictionary
        {
            get { return _alertCollectionDictionary; }
            set { _alertCollectionDictionary = value; }
        }

        /// <summary>
        /// Creating the instance forces the static constructor first, so this call also loads both
        /// files and starts the timers.
        /// </summary>
        public static void InitAlerts()
        {
            toCallDistructor = new AlertManager();
        }

        /// <summary>
        /// Writes both files when the garbage collector finalizes the instance; skipped when
        /// LoginManager.IsClearPersistance is true.
        /// </summary>
        ~AlertManager()
        {
            if (LoginManager.IsClearPersistance) return;
            SaveAlerts();
            SaveOptionsAlerts();
        }

        /// <summary>
        /// Alerts are filtered lazily during enumeration, so each active alert's CheckOccurance
        /// runs once per tick.
        /// </summary>
        private static void alertTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                foreach (var alert in Alerts.Where(t => t.Status).Where(t => t.CheckOccurance()))
                {
                    // Fires for every alert whose condition holds on this tick, including alerts
                    // already shown.
                    if (OnAlertsRaised != null)
                        OnAlertsRaised();
                    // A first hit sets both flags and raises SymAlert with a sound. Later ticks
                    // skip the alert until LoadAlerts clears HasDisplayedToday on a later day.
                    if (alert.HasDisplayed && alert.HasDisplayedToday) continue;
                    alert.HasDisplayed = true;
                    alert.HasDisplayedToday = true;
                    EventManager.Invoke("SymAlert", alert);
                    Sound.Play("AL");
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Checks only options alerts that have not triggered yet. A hit is marked Triggered and
        /// shown once in a ConfirmBox. It stays triggered, across reloads too while TriggeredValue
        /// is above 0, until AddOptionsAlerts replaces it under the same name.
        /// </summary>
        private static void optionAlertTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                int c = 0;
                foreach (
                    OptionsAlert alert in
                        AlertCollectionDictionary.Values.Where(t => t.HasTriggeredToday == false)
                            .Where(t => t.CheckOptionsPremiumOccurance(t.Tokens, t.AlertValue)))
                {
                    // The loop only has values, so the name is found by searching for the entry
                    // whose value is this same object.
                    string name = AlertCollectionDictionary.FirstOrDefault(x => x.Value == alert).Key;
                    if (OnAlertsRaised != null)
                        OnAlertsRaised();
                    if (!alert.HasTriggeredToday)
                    {
                        Double val = alert.TriggeredValue;
                        // Setting this makes later ticks skip the alert through the Where filter.
                        alert.HasTriggeredToday = true;
                        alert.AlertTrigeredTime = DateTime.Now;
                        alert.Status = "Triggered";
                        if (_alertCollectionDictionary.ContainsKey(name))
                            _alertCollectionDictionary[name].TriggeredValue = val;
                        Sound.Play("AL");
                        ConfirmBox.Show("Alerts name: " + name + "\t Triggered Time: " + DateTime.Now + "\r\nAlert Value:" + alert.AlertValue + "\r\nTriggered Value: " + alert.TriggeredValue);
                        c++;
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// OpenOrCreate leaves an empty file on first run, and an empty file is skipped. If the
        /// file fails to deserialize, the error is logged and the pass below runs over the
        /// existing, empty list.
        /// </summary>
        private static void LoadAlerts()
        {
            var file = new FileStream(LoginManager.UserPath + "\\Alerts.dat", FileMode.OpenOrCreate);
            if (file.Length == 0)
                file.Close();
            else
            {
                var ser = new XmlSerializer(typeof (List<Alert>));
                try
                {
                    Alerts = (List<Alert>) ser.Deserialize(file);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex);
                }
                file.Close();

                foreach (var x in _alerts)
                {
                    // Clears the daily flag when the last trigger was on another day of the same
                    // year. A trigger on 3 March checked on 5 March resets it, while a trigger
                    // last year leaves the flag as loaded.
                    if (x.LastTriggeredDate.DayOfYear != DateTime.Today.DayOfYear)
                    {
                        if (x.LastTriggeredDate.Year == DateTime.Today.Year)
                        {
                            x.HasDisplayedToday = false;
                        }
                    }
                    // Expiry is date-only, so an EndOfDay alert set on the 10th stays active until
                    // the 11th begins. Expired alerts stay in the list but are disabled and not
                    // subscribed.
                    if (x.Expiry < DateTime.Now)
                    {
                        x.Status = false;
                    }
                    else
                    {
                        // An alert that fired today stays silent after reload; one that fired on
                        // an earlier day keeps the day-change reset above.
                        if (x.LastTriggeredValue > 0)
                        {
                            x.HasDisplayed = true;
                            if (x.LastTriggeredDate.Date == DateTime.Today)
                                x.HasDisplayedToday = true;
                        }

                        if (!_subscribeList.Contains(x.Token))
                            _subscribeList.Add(x.Token);
                    }
                }

                if (_subscribeList.Count > 0)
                    DataParseSnap.AddOnDemandFnOTokens(_subscribeList);
            }
        }

        /// <summary>
        /// Reads the name-value pairs written by SaveOptionsAlerts and drops every alert holding a
        /// token that Symbols.ExpDate no longer resolves. It restores each kept alert's state from
        /// TriggeredValue and subscribes its tokens.
        /// </summary>
        private static void LoadOptionsAlerts()
        {
            var file = new FileStream(LoginManager.UserPath + "\\OptionsAlerts.dat", FileMode.OpenOrCreate);
            if (file.Length == 0)
            {
                file.Close();
            }
            else
            {
                // Stored as an AlertItems array under an items root because XmlSerializer cannot
                // write a Dictionary.
                var ser = new XmlSerializer(typeof(AlertItems[]), new XmlRootAttribute { ElementName = "items" });
                try
                {
                    var items = (AlertItems[]) ser.Deserialize(file);
                    // Duplicate names make ToDictionary throw; the exception is logged and the
                    // dictionary keeps its prior, empty content.
                    _alertCollectionDictionary = items.ToDictionary(i => i.name, i => i.value);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex);
                }
                file.Close();

                var deletekeylist = new List<string>();
                foreach(KeyValuePair<string, OptionsAlert> kv in _alertCollectionDictionary)
                {
                    bool deleteflag = false;
                    OptionsAlert alert = kv.Value;
                    
                    foreach (int tokenid in alert.Tokens)
                    {
                        // One token with a null or empty expiry date marks the whole alert for
                        // deletion; deleteflag keeps the key from being added twice.
                        if (!deleteflag && string.IsNullOrEmpty(Symbols.Symbols.ExpDate(tokenid)))
                        {
                            deleteflag = true;
                            deletekeylist.Add(kv.Key);
                        }
                    }

                    if (deleteflag == false)
                    {
                        // TriggeredValue is only set on a hit, so a value above 0 means the alert
                        // fired before it was saved.
                        if (alert.TriggeredValue > 0)
                        {
                            alert.Status = "Triggered";
                            alert.HasTriggeredToday = true;
                        }
                        else
                        {
                            alert.Status = "open";
                            alert.HasTriggeredToday = false;
                        }

                        foreach (int tokenid in alert.Tokens)
                        {
                            _optionsSubscribeList.Add(tokenid);
                        }
                    }
                }

                if (_optionsSubscribeList.Count > 0)
                    DataParseSnap.AddOnDemandFnOTokens(_optionsSubscribeList);

                // Keys are removed after the loop because changing a Dictionary while enumerating
                // it throws. The file is then rewritten without those keys.
                if(deletekeylist.Count > 0)
                {
                    foreach (string keyname in deletekeylist)
                    {
                        if(_alertCollectionDictionary.ContainsKey(keyname))
                        {
                            _alertCollectionDictionary.Remove(keyname);
                        }
                    }
                    SaveOptionsAlerts();
                }

                AppLogs.Logs.Instance.Trace("Option Combo Alert Subscription: " + "," + string.Join(",", _optionsSubscribeList));
            }
        }
        
        /// <summary>
        /// FileMode.Create truncates the old file, so the file holds exactly the current list;
        /// errors are logged, not thrown.
        /// </summary>
        public static void SaveAlerts()
        {
            try
            {
                var file = new FileStream(LoginManager.UserPath + "\\Alerts.dat", FileMode.Create);
                var ser = new XmlSerializer(typeof (List<Alert>));
                ser.Serialize(file, Alerts);
                file.Close();
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        public static void SaveOptionsAlerts()
        {
            try
            {
                var file = new FileStream(LoginManager.UserPath + "\\OptionsAlerts.dat", FileMode.Create);
                // Flattened to AlertItems so the root and element layout that LoadOptionsAlerts
                // expects is written.
                new XmlSerializer(typeof(AlertItems[]), new XmlRootAttribute { ElementName = "items" })
                    .Serialize(file, AlertCollectionDictionary.Select(kv => new AlertItems { name = kv.Key, value = kv.Value }).ToArray());
                file.Close();
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Adds to the shared list, raises AlertModified and subscribes the alert's token; nothing
        /// is written to disk here.
        /// </summary>
        public static void AddAlerts(Alert newAlert)
        {
            try
            {
                Alerts.Add(newAlert);
                if (AlertModified != null)
                    AlertModified();
                DataParseSnap.AddOnDemandFnOTokens(new List<int>{newAlert.Token});
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        public static void AddOptionsAlerts(string name, double value, List<int> tokens)
        {
            try
            {
                // The limit is checked before the name lookup, so at 10 alerts even replacing an
                // existing name is refused.
                if (_alertCollectionDictionary.Count == 10)
                {
                    ConfirmBox.Show("You have exceeded maximum number of Options Combo Alerts...",ConfirmBox.Buttons.OK,ConfirmBox.Icons.Warning);
                    return;
                }

                OptionsAlert alert = new OptionsAlert
                {
                    AlertValue = value, Tokens = tokens, 
                    HasTriggeredToday = false,
                    AlertSetTime = DateTime.Now,
                    Status = "open"
                };

                // Reusing a name replaces the alert and discards its triggered state; the tokens
                // are not subscribed here.
                if (_alertCollectionDictionary.ContainsKey(name))
                    _alertCollectionDictionary[name] = alert;

                else
                    _alertCollectionDictionary.Add(name, alert);

                EventManager.Invoke("OptionsAlerts", null);
                ConfirmBox.Show(name + " options combo alert successfully activated...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Information);
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Alert does not override Equals, so removal matches the same object reference. A missing
        /// alert is a no-op, and AlertModified still fires.
        /// </summary>
        public static void RemoveAlerts(Alert alert)
        {
            try
            {
                Alerts.Remove(alert);
                if (AlertModified != null)
                    AlertModified();
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }
    }

    /// <summary>
    /// Name-value pair that stands in for a dictionary entry in the options alerts XML file.
    /// </summary>
    public class AlertItems
    {
        public string name;
        public OptionsAlert value;
    }
}
