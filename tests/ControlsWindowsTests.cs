using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Controls;
using Core;
using Xunit;

namespace Tests
{
    public class ControlsWindowsTests
    {
        // The data server's DMA crossover reply: a header, the report date and the day before,
        // then ticker, series and the two averages on each day.
        private const string CrossReply =
            "Symbol,Series,DMA1,DMA2,PDMA1,PDMA2\r\n" +
            "20240314,20240313\r\n" +
            "RELIANCE,EQ,2950.10,2900.55,2899.00,2900.10\r\n" +
            "NOSUCH,EQ,10,9,8,9\r\n";

        // The reply from a file instead of the network.
        private class CrossServer : IWebRequestCreate
        {
            public WebRequest Create(Uri uri)
            {
                string file = Path.Combine(Path.GetTempPath(), "ControlsWindowsTests.Cross.txt");
                File.WriteAllText(file, CrossReply);
                return WebRequest.Create(new Uri(file));
            }
        }

        [Fact]
        public void DmaCrossoverKeepsTheIndexSymbolsThatCrossedWithTheirAverages()
        {
            // Its own application domain: the data server's address and DMAReq's lists are static.
            var domain = AppDomain.CreateDomain("ControlsWindowsTests", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(() =>
            {
                TestMaster.Load();
                LoginManager.DataServerIP = "dma.test";
                WebRequest.RegisterPrefix("https://dma.test/dataservice/", new CrossServer());
                DMAReq.LoadSymInfo(1, "NIFTY 50", "50", "200", true);
                DMAReq.Getdata(new List<int> { TestMaster.Reliance }, 1);
                DMACross d = DMAReq.DMACrossdata[TestMaster.Reliance];
                AppDomain.CurrentDomain.SetData("found", new[]
                {
                    DMAReq.getdate, DMAReq.getpdate, string.Join(",", DMAReq.CrossTok),
                    d.Dma1, d.Dma2, d.PDma1, d.PDma2
                });
            });
            // The unknown ticker has no token and is left out.
            Assert.Equal(new[] { "20240314", "20240313", "1002885", "2950.10", "2900.55", "2899.00", "2900.10" },
                (string[])domain.GetData("found"));
        }
    }
}
