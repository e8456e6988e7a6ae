using System;
using System.Linq;
using System.Net;
using System.Reflection;
using Core;
using Prog;
using Xunit;

namespace Tests
{
    public partial class ServerTests
    {
        // A domain signed in to market 1 against the stand-ins, as the start leaves it, running job;
        // what job returns comes back to the test.
        private static object RunSignedIn(Func<object> job)
        {
            var domain = DataLayerTests.Start(new WebClient().DownloadString("https://localhost/IM/NFM.txt"));
            domain.SetData("job", job);
            domain.DoCallBack(() =>
            {
                LoginManager.DataServerIP = FeatureMaster.FMDSIP1;
                LoginManager.DADIPs = new[] { "localhost" };
                string ltd = new CWC().DownloadString("https://" + LoginManager.DataServerIP + "/dataservice/imservice.aspx?m=1&cmd=LTD");
                LoginManager.LTDateFromServer = new System.Collections.Generic.Dictionary<int, DateTime> { { 1, LoginManager.GetTime(ltd) } };
                AppDomain.CurrentDomain.SetData("found", ((Func<object>)AppDomain.CurrentDomain.GetData("job"))());
            });
            object found = domain.GetData("found");
            AppDomain.Unload(domain);
            return found;
        }

        [Fact]
        public void PotentialUnusualVolumeReadsEachScripsAverageVolumeByTheHour()
        {
            var found = (object[])RunSignedIn(() =>
            {
                Symbols.Symbols.DoInit(new string[4], 0);
                bool got;
                ExDataTests.WriteData("1.Averagepotentialvolume.txt",
                    SDManager.GetCompressData("https://" + LoginManager.DataServerIP + "/1/1.Averagepotentialvolume.txt", out got));
                var reader = new GetPotentialvolume();
                reader.ReadFile(1, "NSE");
                var charlie = reader.AveragevolumeDictionary[Symbols.Symbols.Token("CHARLIEEQNSE")];
                return new object[] { got, reader.CheckFileread(1), string.Join(",", reader.GetTimeinterval("1")), charlie.Last().Volume };
            });
            // the session's hours, and CHARLIE's average day (7450 traded over the five days before the last)
            Assert.Equal(new object[] { true, true, "10,11,12,13,14,15,16", 1490.0 }, found);
        }

        [Fact]
        public void NewsFlashTellsTheNewestDaysFiiFigures()
        {
            string flash = (string)RunSignedIn(() =>
            {
                typeof(SDManager).GetMethod("DownloadFii", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                return typeof(SDManager).GetField("_flashFii", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            });
            Assert.Equal("FII's pump in 1086.85 Cr on 05-Jan-2024 in Equity market\r\nFII's withdraw 226.25 Cr on 05-Jan-2024 in Debt market\r\n", flash);
        }

        [Fact]
        public void TurnoverHistoryComesNewestDayFirst()
        {
            string first = (string)RunSignedIn(() =>
            {
                MktTurnoverHistoryReq.MktTurnOverHistoryUC(1, "20230105", "20240105");
                return MktTurnoverHistoryReq.GetData(1)[0].Date;
            });
            Assert.Equal("05-01-2024", first);
        }
    }
}
