using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Core;
using Symbols;
using WL;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The common watch list CM, which WL keeps on the broker host (the stand-ins that
    /// stubs/start-servers.sh starts) for each user.
    /// </summary>
    public class CommonWatchListTests : IClassFixture<Servers>
    {
        /// <summary>
        /// A start of the program signed in as user, with the broker's feature master (which
        /// grants COMMONWLIST) and the feed's host on this machine.
        /// </summary>
        static AppDomain Start(string user)
        {
            var domain = DataLayerTests.Start(new WebClient().DownloadString("https://localhost/IM/NFM.txt"));
            domain.SetData("user", user);
            domain.DoCallBack(() =>
            {
                LoginManager.UserName = (string)AppDomain.CurrentDomain.GetData("user");
                LoginManager.HttpProtocal = "https://";
                LoginManager.CFSIPs = new[] { "localhost", "localhost" };
                LoginManager.CurrentPubIP = "localhost";
            });
            return domain;
        }

        [Fact]
        public void ASymbolAddedToCMIsThereAfterARestart()
        {
            string user = "CM" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var first = Start(user);
            first.DoCallBack(() =>
            {
                WList.AddWLItems("CM", new List<int> { 1000015 }, 0);
                // the addition is posted in the background
                var end = DateTime.Now.AddSeconds(10);
                while (!(DataSubscribe.GetCommonWatchList() ?? new List<int>()).Contains(1000015) && DateTime.Now < end)
                    System.Threading.Thread.Sleep(100);
            });
            AppDomain.Unload(first);

            var next = Start(user);
            next.DoCallBack(() => AppDomain.CurrentDomain.SetData("found", WList.GetWLItems("CM").ToArray()));
            Assert.Equal(new[] { 1000015 }, (int[])next.GetData("found"));
        }
    }
}
