/*
 * Keeps the latest top-stocks list as parallel token, price and volume arrays indexed 0 to n-1.
 * MakeTopStocksReq adds a request for it to an outgoing string when both feature flags are 'R' and
 * tsChar is set; UpdateTS replaces the whole list from a byte message and then posts code 11.
 */
using System;
using System.Text;
using AppLogs;
using Core;

namespace Data
{
    public class TS
    {
        public static char tsChar;
        public static int n;
        public static int[] tk;
        public static int[] tp;
        public static int[] tv;
        
        /// <summary>
        /// With tsChar 'A' the appended text is XT,NC,XA; a zero tsChar adds nothing.
        /// </summary>
        internal static void MakeTopStocksReq(StringBuilder sb)
        {
            if (FeatureMaster.PECASH == 'R' && FeatureMaster.PEFO == 'R' && tsChar != 0)
            {
                sb.Append("XT,NC,X");
                sb.Append(tsChar);
                sb.Append(";");
            }
        }

        public static int UpdateTS(byte[] d, int p)
        {
            int nx = 0;
            p = Utils.DecQty(d, p, ref nx);
            // each entry takes at least six bytes: two skipped, token, price and volume
            if (nx < 0 || nx > (d.Length - p) / 6)
                throw new IndexOutOfRangeException("Top stocks count " + nx + " does not fit the message");
            // Fresh arrays are allocated on each call, so any reference to the old arrays still
            // sees the previous list.
            n = nx;
            tk = new int[n];
            tp = new int[n];
            tv = new int[n];

            for (int i = 0; i < n; i++)
            {
                p += 2;
                p = Utils.DecQty(d, p, tk, i);
                p = Utils.DecPrice(d, p, tp, i);
                p = Utils.DecQty(d, p, tv, i);
            }

            try
            {
                UpCalls.Post(11, 0);
            }
            catch (Exception oEx)
            {
                Logs.Write(oEx);
            }
            return p;
        }

        public static void BeginUpdate()
        {
        }

        public static void EndUpdate()
        {
        }
    }
}
