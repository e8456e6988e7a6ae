/*
 * Converts text to compressed bytes and back with Xceed QuickCompression, using UTF-8 both ways.
 * Each method sets the license key itself before any library call, so no setup or call order is
 * needed. Decompress reverses Compress(string).
 */
using System;
using System.IO;
using System.Text;
using Xceed.Compression;

namespace X.Pack
{
    public static class Compression
    {
        public static void Compress(string s, string f)
        {
            try
            {
                 Licenser.LicenseKey = "YOUR-XCEED-LICENSE-KEY";
                 byte[] byte_string = System.Text.Encoding.UTF8.GetBytes(s);
                 byte[] c_string = QuickCompression.Compress(byte_string);
                 // FileMode.Create truncates an existing file, so it holds only this output.
                 using (FileStream _FileStream = new FileStream(f, FileMode.Create, FileAccess.Write))
                 {
                     // Writes the whole compressed array in one call; disposing the stream at the
                     // end of the using block flushes it to disk.
                     _FileStream.Write(c_string, 0, c_string.Length);
                 }
            }
            catch (Exception ex)
            {
                // StreamWriter overwrites the log, so only the latest error is kept; the exception
                // is then rethrown.
                using (StreamWriter w = new StreamWriter(Path.Combine(Path.GetTempPath(), "XcLog.txt")))
                {
                    w.WriteLine("Error in Xceed Compression:" + ex.ToString() );
                }
                throw;
                
            }
            finally
            {
                s = null;
            }
        }
        public static byte[] Compress(string s)
        {
            try
            {
                Licenser.LicenseKey = "YOUR-XCEED-LICENSE-KEY";
                byte[] byte_string = System.Text.Encoding.UTF8.GetBytes(s);
                byte[] c_string = QuickCompression.Compress(byte_string);
                return c_string;
            }
            catch (Exception)
            {
                // Failures return null rather than throwing.
                return null;
            }
            finally
            {
                s = null;
            }
            
        }
        public static string Decompress(byte[] b)
        {
            try
            {
                Licenser.LicenseKey = "YOUR-XCEED-LICENSE-KEY";
                UTF8Encoding utf8 = new UTF8Encoding();
                byte[] d_byte = QuickCompression.Decompress(b);
                string d_string = utf8.GetString(d_byte);
                return d_string;

            }
            catch (Exception)
            {
                // Any failure yields an empty string, indistinguishable from decompressed empty
                // text.
                return "";
            }
            finally
            {
                b = null;
            }
            
        }
    }
}
