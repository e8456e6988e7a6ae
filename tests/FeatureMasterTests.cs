/*
 * Collects every feature key passed as a literal to FeatureMaster.Accepted or AcceptedSilent in
 * the program's sources. It then loads the feature master served by the local Servers fixture into
 * a fresh domain through DataLayerTests.Start and checks that every key is defined and that the
 * hosts and links point at this machine.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Core;
using Xunit;

namespace Tests
{
    public class FeatureMasterTests : IClassFixture<Servers>
    {
        [Fact]
        public void ServedFeatureMasterHoldsEveryKeyThePartsCheckAndTheLinksTheyOpen()
        {
            // Every key that a FeatureMaster.Accepted or AcceptedSilent call of the parts names.
            string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..");
            string tests = Path.DirectorySeparatorChar + "tests" + Path.DirectorySeparatorChar;
            // Sources under the tests folder are skipped. Only a literal first argument is
            // captured, so a key built at run time is not checked.
            string[] keys = Directory.EnumerateFiles(root, "*.cs", SearchOption.AllDirectories).Where(f => !f.Contains(tests))
                .SelectMany(f => Regex.Matches(File.ReadAllText(f), @"FeatureMaster\.Accepted(?:Silent)?\(\s*""([^""]+)""").Cast<Match>())
                .Select(m => m.Groups[1].Value).Distinct().ToArray();
            // Without this guard, a wrong root path or pattern would find no keys and the test
            // would pass with nothing checked.
            Assert.True(keys.Length > 100);

            var domain = DataLayerTests.Start(new WebClient().DownloadString("https://localhost/IM/NFM.txt"));
            // The callback runs in the other domain, so the keys go in through SetData and the
            // results come back through GetData.
            domain.SetData("keys", keys);
            domain.DoCallBack(() => AppDomain.CurrentDomain.SetData("found", new[]
            {
                string.Join(",", ((string[])AppDomain.CurrentDomain.GetData("keys")).Where(k => !FeatureMaster.IsKey(k))),
                LoginManager.AnalyticsIP, FeatureMaster.PlusMenus["MF"].link, FeatureMaster.Fundtransfer["WF"].link,
                FeatureMaster.WebLinks["NSE"]
            }));
            // No key is missing; the analytics host, the Plus menu's and Withdraw Funds' pages and
            // the web links are on this machine.
            Assert.Equal(new[] { "", "localhost:8445", "https://localhost/Plus/MutualFunds?client={0}", "https://localhost/Funds/Withdraw",
                "https://localhost/WebLinks/NSE" }, (string[])domain.GetData("found"));
        }
    }
}
