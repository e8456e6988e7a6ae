using System;
using System.Collections.Generic;
using Core;
using ExData;
using Xunit;

namespace Tests
{
    public class OpenInterestChangeTests
    {
        /// <summary>
        /// A market with one future, which ended the previous day at OI 100,000 on a volume of
        /// 80,000 and now stands at 112,000 in the feed; in its own domain, as Symbols keeps its
        /// master in static state.
        /// </summary>
        static AppDomain AFutureAtOi112000()
        {
            var domain = AppDomain.CreateDomain("OpenInterestChangeTests", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(() =>
            {
                LoginManager.UserProduct = LoginManager.SystemProduct;
                LoginManager.Exchanges = new[] { "1,NSE,20240315,A,c,f,d" };
                UC.ActiveMarket = new List<int> { 1 };
                UC.SegmentSubscriptionList = new List<int> { 1, 2 };
                Symbols.Symbols.DoInit(new[] { "", TestMaster.Master +
                    "2|1035001|1002885|RELIANCE|RELIANCE24MARFUT|NSE|D|XX|0|250|XX|20991230|N|F|2|35001|EQT|2|1|0.10||XX|RELIANCE24MARFUT\r\n", "", "" }, 1);
                ExDataTests.WriteData("1.EOD.txt", X.Pack.Compression.Compress(
                    "EOD,1,FO\r\nXX,RELIANCE24MARFUT,20240314,2490,2530,2470,2510,80000,0,20,0.8,100000,5000,0\r\n||"));
                EODDatas.LoadData();
                Data.Symbol.SymbolOI(1035001, 112000);
            });
            return domain;
        }

        /// <summary>
        /// The OI % change of F&amp;O's reports (Trend Scanner, Rollover, Worksheet) is worked out
        /// against the end-of-day open interest, not the volume.
        /// </summary>
        [Fact]
        public void TheOiPercentChangeIsAgainstTheEndOfDayOpenInterest()
        {
            var domain = AFutureAtOi112000();
            domain.DoCallBack(() => AppDomain.CurrentDomain.SetData("found", new Prog.CalOpenInterest().GetOIChgPer(1035001)));
            Assert.Equal(12, (double)domain.GetData("found"), 3);
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// A contract's change in OI, as the option chain, Active Contracts and the watch list show
        /// it, is its OI in the feed less its OI in the end-of-day file.
        /// </summary>
        [Fact]
        public void AContractsChangeInOiIsAgainstItsEndOfDayOi()
        {
            var domain = AFutureAtOi112000();
            domain.DoCallBack(() => AppDomain.CurrentDomain.SetData("found", new[]
                { Data.Symbol.Value(1035001, "SYMBOL_CHANGEOI"), Data.Symbol.Value(1035001, "SYMBOL_CHANGEPCOI") }));
            Assert.Equal(new[] { "12000", "12.00" }, (string[])domain.GetData("found"));
            AppDomain.Unload(domain);
        }
    }
}
