/*
 * Compresses and decompresses byte arrays and ASCII strings in memory with GZip. The whole-array
 * and string overloads all pass through the offset/length versions. Those return null for empty
 * input or on failure and send any caught exception to Logs.Write.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace Valrivia.Pack {
	public static class Compression {
		public static byte[] Compress(byte[] data) {
			return Compress(data, 0, data.Length);
		}

		public static byte[] Compress(string data) {
			if (data == null || data == "")
				return null;
			byte[] b = System.Text.Encoding.ASCII.GetBytes(data);
			return Compress(b, 0, b.Length);
		}

		/// <summary>
		/// Only data[offset..offset+len) is compressed.
		/// </summary>
		public static byte[] Compress(byte[] data, int offset, int len) {
			if (len <= 0 || data.Length == 0)
				return null;
			byte[] _data = null;
			try {
                using (MemoryStream ms = new MemoryStream()) {
                    // The GZip stream must be disposed before ToArray so its remaining output and
                    // trailer reach ms.
                    using (GZipStream zip = new GZipStream(ms, CompressionMode.Compress)) {
                        zip.Write(data, offset, len);
                    }
                    // Runs after the inner using ends, so the array holds the complete GZip
                    // output.
                    _data = ms.ToArray();
                }
			}
			catch (Exception ex) {
				Logs.Write(ex, "Compress");
				return null;
			}
			return _data;
		}

		/// <summary>
		/// Starting output buffer size for Decompress; it doubles whenever fewer than BUF_SIZE
		/// bytes remain free.
		/// </summary>
		static int D_BUF_SIZE = 524288;
		const int BUF_SIZE = 1024;

		public static byte[] Decompress(byte[] data, int offset, int len) {
			if (len <= 0 || data.Length == 0)
				return null;
			byte[] _data = null;
			try {
                byte[] data2 = null;
                int idx = 0;
                int r = 0;
                using (GZipStream zip = new GZipStream(new MemoryStream(data, offset, len), CompressionMode.Decompress)) {
                    _data = new byte[D_BUF_SIZE];
                    while (true) {
                        // Example: with idx at 523265, the next 1024-byte read would need 524289
                        // bytes, so the buffer grows to 1048576.
                        if (_data.Length < idx + BUF_SIZE) {
                            data2 = new byte[_data.Length * 2];
                            Array.Copy(_data, data2, _data.Length);
                            _data = data2;
                        }
                        // r and idx advance together, so each read appends directly after the
                        // bytes already read.
                        int l = zip.Read(_data, r, BUF_SIZE);
                        if (l <= 0)
                            break;
                        else {
                            r += l;
                            idx += l;
                        }
                    }
                    // A stream that decompresses to zero bytes gives null, which DecompressEx
                    // turns into an empty string.
                    if (idx <= 0)
                        return null;
                    Array.Resize<byte>(ref _data, idx);
                }
			}
			catch (Exception ex) {
				Logs.Write(ex, "Decompress");
				return null;
			}
			return _data;
		}

		public static byte[] Decompress(byte[] data) {
			return Decompress(data, 0, data.Length);
		}

		public static string DecompressEx(byte[] data, int offset, int len) {
			byte[] b = Decompress(data, offset, len);
			if (b == null)
				return "";
			return System.Text.Encoding.ASCII.GetString(b);
		}

		public static string DecompressEx(byte[] data) {
			return DecompressEx(data, 0, data.Length);
		}
	}
}
