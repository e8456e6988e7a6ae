/*
 * Each test writes a data file under the Data folder of LoginManager.AllUsersPath with WriteData,
 * has one loader read it, and checks the figures the loader hands back. The loaders are EODDatas,
 * Stockperfrce, Prog.TSHFileRead, LoadASMGSMData and IndexTokenList. TestMaster.Load runs first in
 * every test so that the loaders can resolve file symbols to master tokens. The write must come
 * before the loader's LoadData, Init or FileRead call, because that call reads the file from disk.
 */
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
            // The weekly levels file goes beside the daily one so that the 'W' lookup further down
            // has values to read.
            WriteData("1.EOD.txt", X.Pack.Compression.Compress(eod));
            WriteData("1.WkRSLevel.txt", X.Pack.Compression.Compress("RELIANCE,EQ,2300,2350,2400,2450,2500,2550,2600\r\n"));

            EODDatas.LoadData();

            // The close is the seventh field of the stock's line, so the eighth and ninth fields
            // are volume and delivery quantity.
            Assert.Equal(2500.5, EODDatas.GetPDayClose(TestMaster.Reliance));
            Assert.Equal(450000, EODDatas.GetPDayGDD(TestMaster.Reliance));
            // The index line has an empty series, so it is looked up by its name alone.
            Assert.Equal(22150, EODDatas.GetPDayClose("NIFTY 50"));
            // Get keys a record by symbol and series joined with a space, while the pivot lookups
            // below join them with nothing between.
            Assert.Equal(2460f, EODDatas.Get(1, "RELIANCE EQ").low);
            Assert.Equal("20240314", EODDatas.GetLTDfromEODfile(1));
            // Only the stock line's token comes back for market 1; the index line adds none.
            Assert.Equal(new[] { TestMaster.Reliance }, EODDatas.GetEODMktData(1));
            // Pivot (2520 + 2460 + 2500.5) / 3 = 2493.5; R1 = 2 x 2493.5 - 2460 = 2527.
            Assert.Equal("2493.5", EODDatas.GetMRSdata(1, "RELIANCEEQ").pp);
            // With 'D', RL1 is the R1 worked out from the daily file's high, low and close.
            Assert.Equal(2527f, EODDatas.GetRSValues(1, "RELIANCEEQ", "RL1", 'D', TestMaster.Reliance));
            // With 'W', RL1 is read from the weekly file instead: it is the fifth of that line's
            // seven levels.
            Assert.Equal(2500f, EODDatas.GetRSValues(1, "RELIANCEEQ", "RL1", 'W', TestMaster.Reliance));
            // The percentage is 450000 delivered out of 1000000 traded, formatted to two decimals.
            Assert.Contains("45.00% of traded quantity on 14-Mar-2024 in NSE market", EODDatas.newflash);
            // A token that has no line in the file gives 0 rather than an error.
            Assert.Equal(0, EODDatas.GetPDayClose(1001594));
        }

        /// <summary>
        /// The folder is created first because File.WriteAllBytes does not create one. An existing
        /// file is overwritten, so each test sets its own contents.
        /// </summary>
        internal static void WriteData(string file, byte[] bytes)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(LoginManager.AllUsersPath + "\\Data\\" + file));
            File.WriteAllBytes(LoginManager.AllUsersPath + "\\Data\\" + file, bytes);
        }

        [Fact]
        public void StockPerformanceGivesThePastClosesOfAStock()
        {
            TestMaster.Load();
            WriteData("1.StkPerf.txt", X.Pack.Compression.Compress(
                "20240314,1W,1M,3M,6M,1Y\r\nS,RELIANCE,2500.5,2450,2400,2300,2200,2000\r\nS,UNKNOWN,1,2,3,4,5,6\r\n"));
            Stockperfrce.LoadData();
            // Getclose returns the first figure of the line, Getwkclose the second and Get1yrclose
            // the last.
            Assert.Equal(2500.5f, Stockperfrce.Getclose(TestMaster.Reliance));
            Assert.Equal(2450f, Stockperfrce.Getwkclose(TestMaster.Reliance));
            Assert.Equal(2000f, Stockperfrce.Get1yrclose(TestMaster.Reliance));
        }

        /// <summary>
        /// Top Stocks History reads the file's dot decimals under a comma-decimal locale too (they
        /// lost their point there).
        /// </summary>
        [Fact]
        public void TopStocksHistoryReadsDotDecimalsUnderACommaLocale()
        {
            TestMaster.Load();
            WriteData("1.TSH.txt", X.Pack.Compression.Compress(
                "TOP STOCKS HISTORY\r\nName,Close,1W,1M,3M,6M,1Y,W,M,Q,Y,L\r\nRELIANCE,2500.5,1.5,2,3,4,5,6,7,8,9,10\r\n"));
            var reader = new Prog.TSHFileRead();
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Under de-DE the comma is the decimal mark, so a culture-bound parse of "2500.5"
            // would not give 2500.5.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                reader.FileRead(LoginManager.AllUsersPath + "\\Data\\1.TSH.txt", 1);
            }
            finally
            {
                // The culture is restored in finally so that later tests on this thread keep the
                // original one.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.Equal(2500.5f, reader.TSHHistory[TestMaster.Reliance].LClose);
            // WkChgp comes from the 1W column.
            Assert.Equal(1.5f, reader.TSHHistory[TestMaster.Reliance].WkChgp);
        }

        [Fact]
        public void TheSurveillanceFileGivesAStocksStage()
        {
            TestMaster.Load();
            // The header line starts with '#'. ALPHA's ISIN field is empty.
            WriteData("1.sm.txt", X.Pack.Compression.Compress(
                "#token,symbol,isin,stage,type,msm stage\r\n1000011,ALPHA,,Stage II,GSM,ST\r\n1002885,RELIANCE,INE002A01018,Stage I,ASM,LT\r\n"));
            LoadASMGSMData.LoadData();
            Assert.Equal("Stage I", LoadASMGSMData.GetSMData(TestMaster.Reliance).SMStage);
            // A record without its ISIN keeps every later column in place.
            Assert.Equal("Stage II", LoadASMGSMData.GetSMData(1000011).SMStage);
            // A token with no record gives null.
            Assert.Null(LoadASMGSMData.GetSMData(1001594));
        }

        [Fact]
        public void TheIndexTokenListKeepsEachMarketsTokensApart()
        {
            TestMaster.Load();
            // This list is Base64 text of tab-separated tokens and names, not compressed bytes
            // like the other files.
            WriteData("1.Idxtknlst.txt", System.Text.Encoding.ASCII.GetBytes(
                System.Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("26000\tNIFTY 50\r\n26009\tNIFTY BANK\r\n"))));
            IndexTokenList.Init();
            // The name is matched after trimming and ignoring case. The file's 26009 comes back
            // offset to 1026009.
            Assert.Equal(1026009, IndexTokenList.GetIdxToken(" nifty bank"));
            Assert.True(IndexTokenList.IsIndexAvailable(1026000));
            // The raw file token is not known; only the offset form is.
            Assert.False(IndexTokenList.IsIndexAvailable(26000));
        }
    }
}
