using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Controls;
using Core;
using Newtonsoft.Json;
using Xunit;

namespace Tests
{
    public class ControlsScreensTests
    {
        /// <summary>
        /// As the program starts them: the master, and the theme the tables take their colours from.
        /// </summary>
        static void Start()
        {
            TestMaster.Load();
            Core.Table.Themes.LoadTheme(0);
        }

        /// <summary>
        /// The analytics service's sector reply, as EndPointService hands it on, becomes one
        /// rectangle a sector, green for a rise and red for a fall, darker the larger the change,
        /// and black at 10% or more.
        /// </summary>
        [Fact]
        public void TheHeatMapColoursEachSectorByItsChange()
        {
            Start();
            var brokers = UC.BrokerMarket;
            UC.BrokerMarket = new List<int> { 1 };
            try
            {
                Symbols.SIMap.IdxInit(1, "SR\r\nENERGY\r\nBANKS\r\nMETALS\r\n||");
                var reply = JsonConvert.DeserializeObject<HeatMapResponse>(
                    "{\"data\":[{\"sectorName\":\"ENERGY\",\"numberOfScripts\":3,\"advances\":2,\"declines\":1,\"unchanged\":0,\"avgChange\":4,\"marketCapital\":3e12}," +
                    "{\"sectorName\":\"BANKS\",\"numberOfScripts\":2,\"advances\":0,\"declines\":2,\"unchanged\":0,\"avgChange\":-4,\"marketCapital\":2e12}," +
                    "{\"sectorName\":\"METALS\",\"numberOfScripts\":1,\"advances\":1,\"declines\":0,\"unchanged\":0,\"avgChange\":12.5,\"marketCapital\":1e12}]}");
                using (var map = new HeatMap())
                {
                    // The reply's handling, as GetHeatMapDatafromServer hands it on.
                    const BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
                    typeof(HeatMap).GetMethod("LoadSectorData", own).Invoke(map, new object[] { reply.data });
                    var rects = (List<TreeMap>)typeof(HeatMap).GetField("HMList", own).GetValue(map);
                    var energy = rects.Single(r => r.Name == "ENERGY");
                    var banks = rects.Single(r => r.Name == "BANKS");
                    var metals = rects.Single(r => r.Name == "METALS");
                    // 4% x 25.5 = 102 off full strength: green 153 for the rise, red 153 for the fall.
                    Assert.Equal(new[] { 0, 153, 0 }, new[] { energy.r, energy.g, energy.b });
                    Assert.Equal(new[] { 153, 0, 0 }, new[] { banks.r, banks.g, banks.b });
                    Assert.Equal(new[] { 0, 0, 0 }, new[] { metals.r, metals.g, metals.b });
                    Assert.Equal(new[] { 2, 1, 0 }, new[] { energy.adv, energy.dec, energy.unchg });
                    // Largest market capital first.
                    Assert.Equal(new[] { "ENERGY", "BANKS", "METALS" }, rects.Select(r => r.Name));
                }
            }
            finally
            {
                UC.BrokerMarket = brokers;
            }
        }

        /// <summary>
        /// OHL watch: a scrip whose open is still its day's high goes in the first table, one whose
        /// open is still its low in the second, and one that has moved on both sides in neither.
        /// </summary>
        [Fact]
        public void TheOhlWatchSplitsScripsByWhereTheyOpened()
        {
            Start();
            int openHigh = 2000101, openLow = 2000102, between = 2000103;
            Prices(openHigh, 25000, 25000, 24500);
            Prices(openLow, 10000, 10400, 10000);
            Prices(between, 5000, 5100, 4900);
            using (var watch = new OhlWatch())
            {
                Assert.Equal(0, watch.TableOf(openHigh));
                Assert.Equal(1, watch.TableOf(openLow));
                Assert.Equal(-1, watch.TableOf(between));
            }
        }

        static void Prices(int token, int open, int high, int low)
        {
            Data.Symbol.SymbolOpen(token, open);
            Data.Symbol.SymbolHigh(token, high);
            Data.Symbol.SymbolLow(token, low);
        }
    }
}
