// Stand-in for Xceed's compression library (Xceed.Compression), which no registry serves: just the
// members X.Pack calls, handing the work on to System.IO.Compression.
using System.IO;
using System.IO.Compression;

namespace Xceed.Compression
{
    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }

    public static class QuickCompression
    {
        public static byte[] Compress(byte[] buffer)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (DeflateStream ds = new DeflateStream(ms, CompressionMode.Compress))
                    ds.Write(buffer, 0, buffer.Length);
                return ms.ToArray();
            }
        }

        public static byte[] Decompress(byte[] buffer)
        {
            using (DeflateStream ds = new DeflateStream(new MemoryStream(buffer), CompressionMode.Decompress))
            using (MemoryStream ms = new MemoryStream())
            {
                ds.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
