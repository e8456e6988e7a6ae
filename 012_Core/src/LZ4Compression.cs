using K4os.Compression.LZ4;

namespace Core
{
    /// <summary>
    /// The LZ4 data of the stream frames and of the snapshot and history replies, from the given
    /// offset to the end: a self-describing K4os.Compression.LZ4 pickle (LZ4Pickler.Pickle on the
    /// sender's side), which carries the uncompressed length the caller doesn't know.
    /// </summary>
    public static class LZ4Compression
    {
        public static byte[] Decompress(byte[] data, int offset = 0)
        {
            return LZ4Pickler.Unpickle(data, offset, data.Length - offset);
        }
    }
}
