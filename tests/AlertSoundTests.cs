using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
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
    }
}
