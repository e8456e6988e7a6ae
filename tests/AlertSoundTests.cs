using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Xml.Serialization;
using Core;
using Prog.Alertmanager;
using Xunit;

namespace Tests
{
    public class AlertSoundTests
    {
        /// <summary>
        /// An alert whose condition holds fires on the alert manager's timer: its window is asked
        /// for (SymAlert) and its sound, a file that isn't here, is left out, so nothing fails
        /// on the player's thread afterwards (in its own domain: the alert list is static).
        /// </summary>
        [Fact]
        public void AFiringAlertAsksForItsWindowAndAMissingSoundCostsOnlyTheSound()
        {
            var domain = AppDomain.CreateDomain("AlertSoundTests", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(() =>
            {
                TestMaster.Load();
                var manager = typeof(Alert).Assembly.GetType("Prog.Alertmanager.AlertManager");
                var alerts = (List<Alert>)manager.GetProperty("Alerts").GetValue(null);
                var alert = new Alert(TestMaster.Reliance, AlertType.TargetPrice, AlertCriteria.GreaterThan, 2520, AlertExpiry.EndOfDay, "");
                alerts.Add(alert);
                object shown = null;
                EventManager.Add("SymAlert", obj => shown = obj);
                Data.Symbol.PostTrades(TestMaster.Reliance, 34215, 253000, 10, 5000);

                manager.GetMethod("alertTimer_Elapsed", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { null, null });
                Thread.Sleep(1000);
                AppDomain.CurrentDomain.SetData("found", new object[] { ReferenceEquals(shown, alert), Sound.Play("AL") });
            });
            Assert.Equal(new object[] { true, false }, (object[])domain.GetData("found"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// An alert that fired on an earlier day and was saved pops up again, once its condition
        /// holds, after the next start reloads it from the user's Alerts.dat.
        /// </summary>
        [Fact]
        public void AnAlertThatFiredOnAnEarlierDayFiresAgainAfterARestart()
        {
            var domain = AppDomain.CreateDomain("AlertReloadTests", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(() =>
            {
                LoginManager.UserName = "AlertReloadTests";
                LoginManager.LoadAppData();
                TestMaster.Load();
                var fired = new Alert(TestMaster.Reliance, AlertType.TargetPrice, AlertCriteria.GreaterThan, 2520, AlertExpiry.Never, "")
                    { HasDisplayed = true, LastTriggeredDate = DateTime.Now.AddDays(-1), LastTriggeredValue = 2521 };
                using (var file = File.Create(LoginManager.UserPath + "\\Alerts.dat"))
                    new XmlSerializer(typeof(List<Alert>)).Serialize(file, new List<Alert> { fired });
                object shown = null;
                EventManager.Add("SymAlert", obj => shown = obj);
                Data.Symbol.PostTrades(TestMaster.Reliance, 34215, 253000, 10, 5000);

                var manager = typeof(Alert).Assembly.GetType("Prog.Alertmanager.AlertManager");
                manager.GetMethod("alertTimer_Elapsed", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { null, null });
                AppDomain.CurrentDomain.SetData("found", shown is Alert alert ? alert.Value : 0);
            });
            Assert.Equal(2520.0, (double)domain.GetData("found"));
            AppDomain.Unload(domain);
        }
    }
}
