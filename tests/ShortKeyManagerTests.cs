/*
 * Sets a shortcut in the Short Key Manager in one signed-in domain, unloads that domain, and then
 * checks in a second fresh domain that the saved key still maps to the Market Dynamics window once
 * the keys are loaded again.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Core;
using Xunit;

namespace Tests
{
    public class ShortKeyManagerTests
    {
        /// <summary>
        /// A key set for Market Dynamics in the Short Key Manager (Ctrl + D) still opens it after
        /// the program starts again, which reads the saved keys at its start.
        /// </summary>
        [Fact]
        public void AKeySetInTheManagerStaysAfterARestart()
        {
            var first = DataLayerTests.Start();
            first.DoCallBack(() =>
            {
                Core.Table.Themes.LoadTheme(0);
                // Writing an empty ShortcutKey entry before LoadKeys starts the run with no saved
                // shortcuts.
                Store.Insert("ShortcutKey", "");
                Prog.ShortCutKeyInvoke.LoadKeys();
                using (var host = new Form())
                {
                    var manager = new Controls.ShortCutKeyMgr { Dock = DockStyle.Fill };
                    host.Controls.Add(manager);
                    host.Show();
                    // The combo box and the submit button are private fields, so they are reached
                    // by reflection.
                    var flags = BindingFlags.Instance | BindingFlags.NonPublic;
                    ((ComboBox)manager.GetType().GetField("cboMktDynamics", flags).GetValue(manager)).SelectedItem = "Ctrl + D";
                    ((Button)manager.GetType().GetField("btnsubmit", flags).GetValue(manager)).PerformClick();
                }
            });
            // Unloading the first domain drops everything it held in memory, so the second domain
            // can only find the key through what was stored.
            AppDomain.Unload(first);
            var next = DataLayerTests.Start();
            next.DoCallBack(() =>
            {
                Prog.ShortCutKeyInvoke.LoadKeys();
                AppDomain.CurrentDomain.SetData("window", ShortCutKeys.KeyFeature(ShortCutKeys.GetKeyCode("Ctrl + D")));
                Store.Insert("ShortcutKey", "");
            });
            Assert.Equal("FrmMarketDynamics", (string)next.GetData("window"));
            AppDomain.Unload(next);
        }
    }
}
