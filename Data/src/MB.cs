using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Data
{
    /// <summary>
    /// Holds market breadth rows keyed first by the exchange char passed to UpdateMB, then by the
    /// level char read from the message.
    /// </summary>
    public class MB
    {

        /// <summary>
        /// Parses a byte array `d` to extract and update market depth metadata in the `MBValues` dictionary.
        /// </summary>
        /// <param name="d">Byte array containing market depth metadata to parse.</param>
        /// <param name="p">Index in `d` to start parsing from.</param>
        /// <param name="m">Exchange identifier for the market depth metadata.</param>
        /// <returns>Index in `d` after parsing the market depth metadata.</returns>
        public static int UpdateMB(byte[] d, int p, char m)
        {
            // Record layout: one level byte, a two-byte point field, then volume and value as
            // ASCII text each ended by ';'.
            char Level = (char)d[p++];
            int point = 0;
            // DecQty's return value is ignored here, so the cursor is moved by a fixed two bytes
            // on the next line.
            Utils.DecQty(d, p, ref point);
            p += 2;
            long vol = 0;
            long val = 0;
            char c;
            string vstr = "";
            // Reads up to the ';' and consumes it. If the terminator never comes, this runs off
            // the end of d and throws outside the try below.
            while (';' != (c = (char)d[p++]))
                vstr += Convert.ToString(c);

            // An empty or non-numeric field leaves vol at 0, because TryParse sets its out value
            // to 0 on failure.
            if (vstr.Length > 0)
                long.TryParse(vstr, out vol);

            vstr = "";
            while (';' != (c = (char)d[p++]))
                vstr += Convert.ToString(c);

            if (vstr.Length > 0)
                long.TryParse(vstr, out val);

            try
            {
                Dictionary<char, MBData> dd = new Dictionary<char, MBData>();
                MBData s = new MBData(Level, point, vol, val);
                // A repeated level for the same exchange overwrites the earlier row, so each
                // exchange keeps at most one row per level.
                if (MBValues.ContainsKey(m))
                {
                    dd = MBValues[m];
                    if (!dd.ContainsKey(Level))
                    {
                        dd.Add(Level, s);
                    }
                    else
                    {
                        dd[Level] = s;

                    }
                }
                else
                {
                    if (!dd.ContainsKey(Level))
                        dd.Add(Level, s);

                    if (!MBValues.ContainsKey(m))
                        MBValues.Add(m, dd);
                }

                // Posted once per record, even when the row is unchanged.
                Core.UpCalls.Post(12, 0);
            }
            catch (Exception ex)
            {

                AppLogs.Logs.Write(ex);
            }
            return p;

        }

        /// <summary>
        /// Returns a dictionary containing market depth metadata.
        /// </summary>
        /// <returns>Dictionary containing market depth metadata.</returns>
        public static Dictionary<char, Dictionary<char, MBData>> GetMBValues
        {
            get
            {
                return MBValues;
            }
        }

        /// <summary>
        /// Builds a market breadth request by appending a command to a StringBuilder.
        /// </summary>
        /// <param name="sb">StringBuilder to append the command to.</param>
        /// <remarks>
        /// This method adds a command to the StringBuilder for market breadth if the `PECASH` and `PEFO` features are enabled, and
        /// the market breadth flag is set.
        /// </remarks>
        internal static void MakeMktBreadthReq(StringBuilder sb)
        {
            // Both feature flags must be 'R' and isMB must be set. Otherwise nothing is appended
            // and no breadth request goes out.
            if ((Core.FeatureMaster.PECASH == 'R' && Core.FeatureMaster.PEFO == 'R') && isMB)
            {
                sb.Append("XAD");
                sb.Append(";");
            }
        }

        public static bool isMB = false;
        private static Dictionary<char, Dictionary<char, MBData>> MBValues = new Dictionary<char, Dictionary<char, MBData>>();

        public class MBData
        {
            public char Level;
            public int point;
            public double vol;
            public double val;

            public MBData(char l, int p, double vo, double va)
            {
                Level = l;
                point = p;
                vol = vo;
                val = va;
            }

        }
    }
}
