using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Tests
{
    public class MarketGalaxyTests
    {
        /// <summary>
        /// Market Galaxy takes its week's top gainers from the top stock history that the start
        /// downloads into &lt;mid&gt;.StkPerf.txt: the "||" sections, the week's gainers third.
        /// </summary>
        [Fact]
        public void MarketGalaxyReadsTheWeeksGainersFromTheDownloadedTopStockHistory()
        {
            TestMaster.Load();
            var gainers = "WEEK GAINERS\r\n" + string.Join("\r\n", Enumerable.Range(1, 20).Select(i => "S,STOCK" + i + ",100," + i));
            var sections = Enumerable.Range(0, 21).Select(i => i == 2 ? gainers : "SECTION " + i);
            ExDataTests.WriteData("1.StkPerf.txt", X.Pack.Compression.Compress(string.Join("||", sections)));
            var galaxy = new Controls.MktGalaxy();
            var flags = BindingFlags.Instance | BindingFlags.NonPublic;
            typeof(Controls.MktGalaxy).GetField("_mid", flags).SetValue(galaxy, 1);
            typeof(Controls.MktGalaxy).GetMethod("GetTopStockHistValue", flags).Invoke(galaxy, null);
            var weekGainers = (List<string>)typeof(Controls.MktGalaxy).GetField("_wg", flags).GetValue(galaxy);
            Assert.Equal(20, weekGainers.Count);
            Assert.Equal("STOCK1", weekGainers[0]);
        }
    }
}
