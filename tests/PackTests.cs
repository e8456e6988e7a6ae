/*
 * Round-trips text through two compression helpers. X.Pack must give back text with a non-ASCII
 * rupee sign and shrink a repetitive string below its UTF-8 size. Valrivia.Pack must give text
 * back through DecompressEx.
 */
using System.Text;
using Xunit;

namespace Tests
{
    public class PackTests
    {
        [Fact]
        public void XPackCompressionGivesBackTheText()
        {
            string text = "NIFTY 24500.55 ₹ " + new string('x', 500);
            byte[] packed = X.Pack.Compression.Compress(text);
            Assert.NotNull(packed);
            Assert.True(packed.Length < Encoding.UTF8.GetByteCount(text));
            Assert.Equal(text, X.Pack.Compression.Decompress(packed));
        }

        [Fact]
        public void ValriviaPackCompressionGivesBackTheBytes()
        {
            string text = "1|RELIANCE|EQ|2500.50\r\n" + new string('7', 3000);
            byte[] packed = Valrivia.Pack.Compression.Compress(text);
            Assert.Equal(text, Valrivia.Pack.Compression.DecompressEx(packed));
        }
    }
}
