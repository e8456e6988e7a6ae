/*
 * Each test starts the program in a separate application domain, runs its steps there through
 * DoCallBack, and passes the results back with SetData and GetData, since the lambdas run in the
 * other domain. The test domain then asserts on them. Start sets the static sign-in state and
 * feature master before Commands.Init, so each test gets its own copy of that static state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Commands.Menus;
using Core;
using Net;
using Xunit;

namespace Tests
{
    public class CommandsTests
    {
        // A fresh start of the program in its own application domain, signed in at level 3 under
        // a feature master that lists CONFIGURE at 3 and WORLDMARKET at 5; Commands.Init has run.
        static AppDomain Start()
        {
            // Reuses the test domain's setup information, so the new domain loads the same
            // assemblies.
            var domain = AppDomain.CreateDomain("CommandsTests", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(() =>
            {
                LoginManager.UserName = "CommandsTests";
                LoginManager.Entitlement = 3;
                LoginManager.UserProduct = LoginManager.SystemProduct;
                LoginManager.LoadAppData();
                string fm = "FE\r\n#File Menu:\r\nCONFIGURE\t3\tConfigure\r\n#View Menu:\r\nWORLDMARKET\t5\tWorld Markets\r\n";
                // Populate takes the feature master as Base64 text. At entitlement 3, CONFIGURE
                // (level 3) is granted and WORLDMARKET (level 5) is not, which the menu test
                // checks.
                FeatureMaster.Populate(Convert.ToBase64String(Encoding.ASCII.GetBytes(fm)));
                global::Commands.Commands.Init();
            });
            return domain;
        }

        [Fact]
        public void InitRegistersEveryCommandUnderItsIdAndAnInvokeRunsIt()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                // Reads EventManager's private static Events map by reflection.
                var events = (IDictionary)typeof(EventManager).GetField("Events", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                // Builds each concrete Command subclass through its possibly non-public
                // constructor. It keeps an ID only if no handler under that ID targets a Command
                // with the same ID, so an empty join means every command is registered.
                var unregistered = typeof(global::Commands.Commands).Assembly.GetTypes()
                    .Where(t => t.IsSubclassOf(typeof(Command)) && !t.IsAbstract)
                    .Select(t => ((Command)Activator.CreateInstance(t, true)).ID)
                    .Where(id => !events.Contains(id) || !((Delegate)events[id]).GetInvocationList().Any(d => d.Target is Command && ((Command)d.Target).ID == id))
                    .ToArray();
                // The assert expects this invoke to turn Strings to Arabic and the main form to
                // right-to-left.
                EventManager.Invoke("LANGUAGE", "A");
                AppDomain.CurrentDomain.SetData("found", new object[]
                {
                    string.Join(",", unregistered), global::Strings.Strings.IsArabic, AppFrame.AppForm.RightToLeft
                });
            });
            Assert.Equal(new object[] { "", true, RightToLeft.Yes }, (object[])domain.GetData("found"));
        }

        [Fact]
        public void MainMenuShowsWhatTheFeatureMasterAllowsAndAnItemRunsItsCommand()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                var bar = AppFrame.AppForm.MainMenuStrip;
                // Takes a top-level menu by position, then a drop-down entry by its item name.
                Func<int, string, ToolStripItem> item = (family, id) => ((ToolStripMenuItem)bar.Items[family]).DropDownItems[id];
                UIThreadSync.Init();
                // The assert expects the click to set LoginManager.DisConnect and leave
                // NetStatus.FeedConnect false.
                item(0, "DISCONNECT").PerformClick();
                AppDomain.CurrentDomain.SetData("found", new object[]
                {
                    string.Join(",", bar.Items.Cast<ToolStripItem>().Select(i => i.Text)),
                    item(0, "CONFIGURE").Available, item(1, "WORLDMARKET").Available, item(0, "EXIT").Available,
                    item(1, "LANGUAGE") == ViewChangeRTL.LanguageMenu, LoginManager.DisConnect, NetStatus.FeedConnect
                });
            });
            // "F&&O" is how a menu's text holds a literal ampersand.
            Assert.Equal(new object[]
            {
                "File,View,Watch List,Tools,F&&O,Trade,Limits,Reports,Plus,Windows,Workspace,Help",
                true, false, true, true, true, false
            }, (object[])domain.GetData("found"));
        }

        [Fact]
        public void ExportedUserDataImportedBackIsNotWrittenOverAtExit()
        {
            var session = Start();
            session.DoCallBack(() =>
            {
                LoginManager.Exchanges = new[] { "1,NSE,CM,A,1,1,0" };
                UC.BrokerMarket = new List<int> { 1 };
                UC.DoMarketCheck();
                string usf = Path.GetTempFileName();
                // Adds a watch list, so the export carries user data.
                WL.WList.AddWL("OMEGA");
                ExportImportUserSettings.SaveUserSettings(usf);

                // Imports the exported file back before the temp file is deleted.
                ExportImportUserSettings.ReadUserSettings(usf);
                File.Delete(usf);
                // Without MONO_IOMAP the archive's entries and the files that the program names
                // with a backslash are two files: the latter go, so that a write at exit shows.
                var files = new[] { LoginManager.UserPath + "\\uslist.dat", LoginManager.UserPath + "\\pwsl.dat" };
                Array.ForEach(files, File.Delete);
                // The Smart workspace keeps its list in the store as it closes.
                Store.Insert("Smart", "W0OMEGA4");
                AppDomain.CurrentDomain.SetData("files", files);
            });
            // The file paths are read before Unload, since the domain's data is gone afterwards.
            var written = (string[])session.GetData("files");
            // Exit: the session's finalizers run as it ends.
            AppDomain.Unload(session);
            // Neither file may reappear after the session ends.
            Assert.Equal(new[] { false, false }, written.Select(File.Exists));
        }
    }
}
