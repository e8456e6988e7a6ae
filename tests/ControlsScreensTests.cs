using Controls;
using Core;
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
