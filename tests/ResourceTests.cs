/*
 * Checks that resource lookups give the expected text and images: Strings.Strings and Res.Strings
 * return fixed texts for known keys, the same text when passed true, and an empty string for an
 * unknown key, while Res.Images and Images.Images return images of known sizes, null for an
 * unknown key, and a separate image object from GetTransparent.
 */
using System.Drawing;
using Xunit;

namespace Tests
{
    public class ResourceTests
    {
        [Fact]
        public void StringsTableGivesEnglishAndTheDecodedSecondColumn()
        {
            Assert.Equal("Do you want to exit?", global::Strings.Strings.Get("MSG_EXITAPP"));
            Assert.Equal("Do you want to exit?", global::Strings.Strings.Get("MSG_EXITAPP", true));
            Assert.Equal("Set {0} as the default workspace?", global::Strings.Strings.Get("SETDEFAULTWSMSG"));
            // An unknown key gives an empty string, not an exception or null.
            Assert.Equal("", global::Strings.Strings.Get("NO SUCH KEY"));
        }

        [Fact]
        public void ResStringsGiveTheStartKeysAndHostsPointAtThisMachine()
        {
            Assert.Equal("Market Terminal", global::Res.Strings.Get("APPTITLE"));
            Assert.Equal("Market Terminal", global::Res.Strings.Get("APPTITLE", true));
            Assert.NotEqual("", global::Res.Strings.Get("BROKERMSG"));
            Assert.Equal("localhost", global::Res.Strings.Get("AUTHENTICATIONIP"));
            Assert.StartsWith("https://localhost/", global::Res.Strings.Get("DISCLOSUREURL"));
            // No licence key is made: the chart keeps its own placeholder.
            Assert.Equal("", global::Res.Strings.Get("CHARTLICENSE"));
        }

        [Fact]
        public void ImageKeysComeBackAsImages()
        {
            Image login = global::Res.Images.Get("LOGIN");
            Assert.Equal(new Size(145, 226), login.Size);
            Assert.NotNull(global::Res.Images.Get("LOGINTITLE"));
            Assert.NotNull(global::Res.Images.AppIcon);
            // Unlike the string tables, an unknown image key gives null.
            Assert.Null(global::Res.Images.Get("NO SUCH KEY"));

            Image excel = global::Images.Images.Get("COPYTOEXCEL");
            Assert.Equal(new Size(16, 16), excel.Size);
            // NotSame shows that GetTransparent hands back a different Image object than Get for
            // the same key.
            Assert.NotSame(excel, global::Images.Images.GetTransparent("COPYTOEXCEL"));
            Assert.NotNull(Charting.Images.ChartImages.Get("ZOOMIN"));
            Assert.NotNull(Charting.Images.ChartImages.GetTransparent("CROSSHAIR"));
        }
    }
}
