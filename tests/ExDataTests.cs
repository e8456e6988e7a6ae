using System.IO;
using Core;
using ExData;
using Xunit;

namespace Tests
{
    public class ExDataTests
    {
        [Fact]
        public void TheEndOfDayFileGivesThePreviousDaysFiguresAndPivots()
        {
            TestMaster.Load();
            // As SDManager writes it: the server's Xceed-compressed bytes, a header line, then
            // series, symbol, date, open, high, low, close, volume, delivery, change, change %,
            // OI, change in OI, delivery average.
            string eod = "EOD,1,CASH\r\n" +
                         "EQ,RELIANCE,20240314,2480,2520,2460,2500.5,1000000,450000,20.5,0.83,0,0,40.1\r\n" +
                         ",NIFTY 50,20240314,22100,22200,22000,22150,0,0,50,0.23,0,0,0\r\n||";
            Directory.CreateDirectory(Path.GetDirectoryName(LoginManager.AllUsersPath + "\\Data\\1.EOD.txt"));
            File.WriteAllBytes(LoginManager.AllUsersPath + "\\Data\\1.EOD.txt", X.Pack.Compression.Compress(eod));

            EODDatas.LoadData();

            Assert.Equal(2500.5, EODDatas.GetPDayClose(TestMaster.Reliance));
            Assert.Equal(450000, EODDatas.GetPDayGDD(TestMaster.Reliance));
            Assert.Equal(22150, EODDatas.GetPDayClose("NIFTY 50"));
            Assert.Equal(2460f, EODDatas.Get(1, "RELIANCE EQ").low);
            Assert.Equal("20240314", EODDatas.GetLTDfromEODfile(1));
            Assert.Equal(new[] { TestMaster.Reliance }, EODDatas.GetEODMktData(1));
            // Pivot (2520 + 2460 + 2500.5) / 3 = 2493.5; R1 = 2 x 2493.5 - 2460 = 2527.
            Assert.Equal("2493.5", EODDatas.GetMRSdata(1, "RELIANCEEQ").pp);
            Assert.Equal(2527f, EODDatas.GetRSValues(1, "RELIANCEEQ", "RL1", 'D', TestMaster.Reliance));
            Assert.Equal(0, EODDatas.GetPDayClose(1001594));
        }
    }
}
