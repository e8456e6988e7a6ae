/*
 * Decodes integers from a byte buffer. Each method reads at position p and returns the position
 * just past what it consumed, so calls chain through a message. Quantities use a big-endian 7-bit
 * varint that ends at the first byte with the top bit set. Prices are that varint followed by one
 * raw low byte. Dec2, Dec3, Dec4 and Dec8 read fixed-width big-endian values into a ref variable
 * or an array slot.
 */
using System;
using AppLogs;

namespace Data
{
    public class Utils
    {
        /// <summary>
        /// Bytes 0x01, 0x85, 0x20 decode as the varint 1 &lt;&lt; 7 | 5 = 133, then 133 &lt;&lt; 8
        /// | 0x20 = 34080, and the returned position is p + 3. Overflowing values wrap silently.
        /// </summary>
        public static int DecPrice(byte[] d, int p, ref int f)
        {
            int i = 0;
            byte b;
            while (true)
            {
                b = d[p++];
                if ((b & 0x80) != 0) break;
                i <<= 7;
                i += b;
            }
            i <<= 7;
            i += (b & 0x7F);
            i <<= 8;
            i += d[p++];
            f = i;
            return p;
        }

        /// <summary>
        /// Unlike the ref overload, a failure here is logged rather than thrown. The slot keeps its
        /// old value, and the returned position is wherever decoding stopped.
        /// </summary>
        public static int DecPrice(byte[] d, int p, int[] a, int inx)
        {
            int i = 0;
            try
            {
                byte b;
                while (true)
                {
                    b = d[p++];
                    if ((b & 0x80) != 0) break;
                    i <<= 7;
                    i += b;
                }
                i <<= 7;
                i += (b & 0x7F);
                i <<= 8;
                i += d[p++];
                a[inx] = i;
            }
            catch (Exception oEx)
            {
                Logs.Write(oEx, "Param: d[]len=" + d.Length + " p=" + p + " a[]len=" + a.Length + " inx=" + inx);
            }
            return p;
        }

        public static int DecPrice(byte[] d, int p, long[] a, int inx)
        {
            int i = 0;
            try
            {
                byte b;
                while (true)
                {
                    b = d[p++];
                    if ((b & 0x80) != 0) break;
                    i <<= 7;
                    i += b;
                }
                i <<= 7;
                i += (b & 0x7F);
                i <<= 8;
                i += d[p++];
                // The cast to uint stores a wrapped negative result as a large positive long: -1
                // becomes 4294967295.
                a[inx] = (uint)i;
            }
            catch (Exception oEx)
            {
                Logs.Write(oEx, "Param: d[]len=" + d.Length + " p=" + p + " a[]len=" + a.Length + " inx=" + inx);
            }
            return p;
        }

        /// <summary>
        /// Each byte without the top bit adds 7 bits. The terminating byte adds its low 7 bits and
        /// ends the value. Bytes 0x01, 0x85 give (1 &lt;&lt; 7) + 5 = 133; a single 0x85 gives 5.
        /// </summary>
        public static int DecQty(byte[] d, int p, ref int f)
        {
            int i = 0;
            byte b;
            while (true)
            {
                b = d[p++];
                if ((b & 0x80) != 0) break;
                i <<= 7;
                i += b;
            }
            i <<= 7;
            i += (b & 0x7F);
            f = i;
            return p;
        }

        public static int DecQty(byte[] d, int p, ref long f)
        {
            long i = 0;
            byte b;
            while (true)
            {
                b = d[p++];
                if ((b & 0x80) != 0) break;
                i <<= 7;
                i += b;
            }
            i <<= 7;
            i += (b & 0x7F);
            f = i;
            return p;
        }

        public static int DecQty(byte[] d, int p, int[] a, int inx)
        {
            int i = 0;
            byte b;
            while (true)
            {
                b = d[p++];
                if ((b & 0x80) != 0) break;
                i <<= 7;
                i += b;
            }
            i <<= 7;
            i += (b & 0x7F);
            a[inx] = i;
            return p;
        }

        public static int DecQty(byte[] d, int p, long[] a, int inx)
        {
            long i = 0;
            byte b;
            while (true)
            {
                b = d[p++];
                if ((b & 0x80) != 0) break;
                i <<= 7;
                i += b;
            }
            i <<= 7;
            i += (b & 0x7F);
            a[inx] = i;
            return p;
        }

        /// <summary>
        /// Bytes 00 00 01 2C give 300. A first byte of 0x80 or more makes the result negative.
        /// </summary>
        public static int Dec4(byte[] d, int p, ref int f)
        {
            int i = 0;
            i += (d[p++] << 24);
            i += (d[p++] << 16);
            i += (d[p++] << 8);
            i += d[p++];
            f = i;
            return p;
        }

        public static int Dec3(byte[] d, int p, ref int f)
        {
            int i = 0;
            i += (d[p++] << 16);
            i += (d[p++] << 8);
            i += d[p++];
            f = i;
            return p;
        }

        public static int Dec2(byte[] d, int p, int[] a, int inx)
        {
            int i = 0;
            i += (d[p++] << 8);
            i += d[p++];
            a[inx] = i;
            return p;
        }

        public static int Dec2(byte[] d, int p, ref int v)
        {
            int i = 0;
            i += (d[p++] << 8);
            i += d[p++];
            v = i;
            return p;
        }

        public static int Dec4(byte[] d, int p, int[] a, int inx)
        {
            int i = 0;
            i += (d[p++] << 24);
            i += (d[p++] << 16);
            i += (d[p++] << 8);
            i += d[p++];
            a[inx] = i;
            return p;
        }

        /// <summary>
        /// The top five bytes are shifted as long, and the lower shifts stay within positive int
        /// range, so all eight bytes combine without sign spill. A first byte of 0x80 or more gives
        /// a negative long.
        /// </summary>
        public static int Dec8(byte[] d, int p, ref long f)
        {
            long i = 0;
            i += ((long)d[p++] << 56);
            i += (long)d[p++] << 48;
            i += (long)d[p++] << 40;
            i += (long)d[p++] << 32;
            i += ((long)d[p++] << 24);
            i += d[p++] << 16;
            i += d[p++] << 8;
            i += (int)d[p++];

            f = i;
            return p;
        }

        public static int Dec8(byte[] d, int p, long[] a, int inx)
        {
            long i = 0;
            i += ((long)d[p++] << 56);
            i += (long)d[p++] << 48;
            i += (long)d[p++] << 40;
            i += (long)d[p++] << 32;
            i += ((long)d[p++] << 24);
            i += d[p++] << 16;
            i += d[p++] << 8;
            i += (int)d[p++];

            a[inx] = i;
            return p;
        }
    }

    /// <summary>
    /// The explicit values fix each member's number, whatever the declaration order.
    /// </summary>
    enum MarketId : int
    {
        Nse_Equity = 1,
        Nse_Fo = 2,
        Nse_Cd = 3,
        Bse_Equity = 4,
        Mcx_Fo = 5,
    }

    enum MarketStatusCode : int
    {
        PreOpen_Started = 0,
        PreOpen_Ended = 1,
        Open = 2,
        Close = 3,
        Close_Started = 4,
        Closed = 5,
    }
}
