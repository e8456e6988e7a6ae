using System;
using K4os.Compression.LZ4;

namespace Core
{
    /// <summary>
    /// The LZ4 data of the stream frames and of the snapshot and history replies, from the given
    /// offset to the end: one raw LZ4 block. The callers don't know the uncompressed length, so the
    /// target grows until the block fits.
    /// </summary>
    public static class LZ4Compression
    {
        public static byte[] Decompress(byte[] data, int offset = 0)
        {
            int length = data.Length - offset;
            for (int size = Math.Max(length * 4, 1024); ; size *= 2)
            {
                byte[] target = new byte[size];
                int n = LZ4Codec.Decode(data, offset, length, target, 0, size);
                if (n >= 0)
                {
                    Array.Resize(ref target, n);
                    return target;
                }
                if (size > 255 * length + 1024)
                    throw new InvalidOperationException("Not an LZ4 block");
            }
        }
    }
}
