using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Core;
using ExData;
using Xunit;

namespace Tests
{
    public partial class ServerTests
    {
        // A start at the broker's level 5 under the stand-ins' feature master: the data server's
        // versions, the master up to its last trading day, and the files SDManager fetches when cmv
        // lists SCRIPMAP and IDXTKNS, written into Data\ as it writes them; windows open through
        // the program's MDIWorkSpace. Returns the master's rows.
        private static List<string[]> StartWithSymbolFiles()
        {
            using (var wc = new CWC())
            {
                LoginManager.DataServerIP = FeatureMaster.FMDSIP1;
                LoginManager.Entitlement = 5;
                string ds = "https://" + LoginManager.DataServerIP;
                var rows = Rows(wc.DownloadString(ds + "/dataservice/imservice.aspx?cmd=cmv")).Select(l => l.Split('\t')).ToList();
                Assert.Contains(rows, r => r[0] == "SCRIPMAP");
                Assert.Contains(rows, r => r[0] == "IDXTKNS");
                LoginManager.LTDateFromServer = new Dictionary<int, DateTime> { { 1, LoginManager.GetTime(rows[1][1]) } };
                Symbols.Symbols.DoInit(new string[4], 0);
                ExDataTests.WriteData("Syms\\1.ScripMap.dat", wc.DownloadData(ds + "/1/1.ScripMapXc.txt"));
                ExDataTests.WriteData("1.Idxtknlst.txt", System.Text.Encoding.ASCII.GetBytes(wc.DownloadString(ds + "/1/1.IDXTKNLST.txt")));
                IndexTokenList.Init();
                Core.Table.Themes.LoadTheme(0);
                typeof(WorkSpace.Manager).GetField("_workSpace", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Prog.MDIWorkSpace());
                return Rows(wc.DownloadString(ds + "/IM/1.MasterMx.txt")).Select(l => l.Split('|')).ToList();
            }
        }

        private static void DropSymbolFiles()
        {
            foreach (var file in new[] { "Syms\\1.ScripMap.dat", "1.Idxtknlst.txt" })
                System.IO.File.Delete(LoginManager.AllUsersPath + "\\Data\\" + file);
        }

        internal static IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        /// <summary>
        /// The symbol menu's Symbol Workspace lists the symbol's peers: the scrips that the served
        /// scrip map gives ALPHA's peer group.
        /// </summary>
        [Fact]
        public void SymbolWorkspaceListsThePeersOfTheScripMap()
        {
            var domain = DataLayerTests.Start(new WebClient().DownloadString("https://localhost/IM/NFM.txt"));
            domain.DoCallBack(() =>
            {
                StartWithSymbolFiles();
                var menu = new Controls.SymCMenu { selectedToken = 1000011 };
                menu.MkMenu(true).Items["PEERVIEW"].PerformClick();
                var form = WorkSpace.wsforms.Take(WorkSpace.nforms).Single(f => f is Prog.Frmpeervw);
                var peers = (Controls.RowVector)typeof(Prog.SymbolView).GetField("_rowVector", BindingFlags.Instance | BindingFlags.NonPublic)
                    .GetValue(Descendants(form).OfType<Prog.SymbolView>().Single());
                AppDomain.CurrentDomain.SetData("found", Enumerable.Range(0, peers.Count).Select(peers.Token).OrderBy(t => t).ToArray());
                form.Close();
                DropSymbolFiles();
            });
            string data = System.IO.Path.Combine(Application.StartupPath, "..", "stubs", "data", "dataserver");
            var map = System.IO.File.ReadAllLines(System.IO.Path.Combine(data, "1", "1.ScripMap.txt")).Select(l => l.Split('\t')).ToList();
            var master = System.IO.File.ReadAllLines(System.IO.Path.Combine(data, "IM", "1.MasterMx.txt")).Select(l => l.Split('|')).ToList();
            string group = map.Single(f => f[0] == "ALPHA")[3];
            var expected = map.Where(f => f[3] == group).Select(f => int.Parse(master.Single(m => m[3] == f[0] && m[6] == "C")[1])).OrderBy(t => t).ToArray();
            Assert.True(expected.Length > 1);
            Assert.Equal(expected, (int[])domain.GetData("found"));
        }

        /// <summary>
        /// A scrip map record whose face value is not a number (ALPHA's, the first) gets none, and
        /// the records after it still load: BRAVO's face value and ISIN. The map held for a
        /// market other than 1, with market 1 not loaded, gives BRAVO's ticker for its ISIN.
        /// </summary>
        [Fact]
        public void ScripMapRecordsAfterOneWithoutANumericFaceValueStillLoad()
        {
            var domain = DataLayerTests.Start(new WebClient().DownloadString("https://localhost/IM/NFM.txt"));
            domain.DoCallBack(() =>
            {
                StartWithSymbolFiles();
                string file = LoginManager.AllUsersPath + "\\Data\\Syms\\1.ScripMap.dat";
                string map = X.Pack.Compression.Decompress(System.IO.File.ReadAllBytes(file));
                System.IO.File.WriteAllBytes(file, X.Pack.Compression.Compress(map.Replace("ALPHA.NS\t10", "ALPHA.NS\tNA")));
                var found = new[] { Symbols.Groups.GetFaceValue(1, "ALPHA"), Symbols.Groups.GetFaceValue(1, "BRAVO"), Symbols.Groups.GetIsinNumber(1, "BRAVO"), null };
                var gd = (Array)typeof(Symbols.Groups).GetField("gd", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                gd.SetValue(gd.GetValue(1), 3);
                gd.SetValue(null, 1);
                found[3] = Symbols.Groups.getisinticker(3, "ZZ0000000012");
                AppDomain.CurrentDomain.SetData("found", found);
                DropSymbolFiles();
            });
            Assert.Equal(new[] { "", "10.00", "ZZ0000000012", "BRAVO" }, (string[])domain.GetData("found"));
        }

        /// <summary>
        /// The index menu's Underlying Futures and Underlying Options list the index's contracts:
        /// the master's futures, and the options of the nearest expiry, whose underlying is the
        /// token the served index token list gives NIFTY 50.
        /// </summary>
        [Fact]
        public void IndexMenuListsTheIndexsFuturesAndOptions()
        {
            var domain = DataLayerTests.Start(new WebClient().DownloadString("https://localhost/IM/NFM.txt"));
            domain.DoCallBack(() =>
            {
                var master = StartWithSymbolFiles();
                var menu = new Controls.SecCmenu { idxname = "NIFTY 50" };
                var items = menu.MkMenu().Items;
                items["FUT"].PerformClick();
                items["OPT"].PerformClick();
                var forms = WorkSpace.wsforms.Take(WorkSpace.nforms).ToList();
                var futures = Descendants(forms.OfType<Prog.FrmFuture>().Single()).OfType<Prog.FrmAllMarket>().Single().RowVectorTokens;
                var options = Descendants(forms.OfType<Prog.FrmOption>().Single()).OfType<Prog.Option>().Single();
                string index = IndexTokenList.GetIdxToken("NIFTY 50").ToString();
                var contracts = master.Where(r => r[2] == index).ToList();
                string near = contracts.Where(r => r[10] != "XX").Min(r => r[11]);
                AppDomain.CurrentDomain.SetData("found", new object[]
                {
                    string.Join(",", futures.OrderBy(t => t)), string.Join(",", contracts.Where(r => r[10] == "XX").Select(r => r[1]).OrderBy(t => t)),
                    string.Join(",", WL.BList.OnDemandTokensList().OrderBy(t => t)), string.Join(",", contracts.Where(r => r[10] != "XX" && r[11] == near).Select(r => r[1]).OrderBy(t => t)),
                    options.CaptionText
                });
                foreach (var f in forms) f.Close();
                DropSymbolFiles();
            });
            var found = (object[])domain.GetData("found");
            Assert.NotEqual("", found[1]);
            Assert.Equal(found[1], found[0]);
            Assert.NotEqual("", found[3]);
            Assert.Equal(found[3], found[2]);
            Assert.Equal("Options for NIFTY 50", found[4]);
        }

        /// <summary>
        /// NIFTY's options name their underlying, the index NIFTY 50 (the master's row of their
        /// underlying token, no cash scrip): the option chain shown from one of them is NIFTY's, the
        /// options alerts' Set Alert offers NIFTY and its strikes, and Option Premium works their
        /// premiums out against NIFTY 50.
        /// </summary>
        [Fact]
        public void NiftysOptionsAreNamedAndPricedByTheirIndex()
        {
            var domain = DataLayerTests.Start(new WebClient().DownloadString("https://localhost/IM/NFM.txt"));
            domain.DoCallBack(() =>
            {
                // read before a control sets the thread's synchronization context, which the wait would block
                LoginManager.HttpProtocal = "https://";
                var premium = Prog.EndPointService.GetApiDataAsync<Prog.Premium>(LoginManager.HttpProtocal + LoginManager.AnalyticsIP + "//api/optionpremium/NSE/Index?top=100&perunderperoptype=1").Result.data;
                StartWithSymbolFiles();
                int index = IndexTokenList.GetIdxToken("NIFTY 50");
                var chain = new Prog.Option();
                chain.SymbolChanged(Symbols.Symbols.UnderlyingOptions(index)[0]);
                var host = new Form();
                var alert = new Prog.Alertmanager.OptionComboAlert();
                host.Controls.Add(alert);
                host.Show();
                ((ComboBox)alert.Controls.Find("cboSymbolName", true)[0]).SelectedItem = "NIFTY";
                AppDomain.CurrentDomain.SetData("found", new object[]
                {
                    chain.CaptionText, Symbols.Symbols.CashTokens(1).Contains(index),
                    string.Join(",", ((ComboBox)alert.Controls.Find("cboStrike", true)[0]).Items.Cast<float>()),
                    string.Join(" ", premium.Select(p => p.optionType + " " + p.spotPrice + " " + p.OptionPremium))
                });
                host.Close();
                DropSymbolFiles();
            });
            // the premiums of the 9900 put and call against NIFTY 50's last, 9973.85
            Assert.Equal(new object[] { "Options for NIFTY", false, "9900,10000,10100", "PE 9973.85 1.64 CE 9973.85 1.28" }, (object[])domain.GetData("found"));
        }
    }
}
