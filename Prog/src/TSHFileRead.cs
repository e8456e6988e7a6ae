/*
 * Reads a compressed top-stocks history file, decompresses it to text and fills TSHHistory with
 * one TopStockHistory per symbol token resolved for the given market id. FileRead must run before
 * Date or TSHHistory are read. Calling it again replaces entries for tokens already present
 * instead of adding duplicates. Any exception is logged, and rows stored before the failure stay
 * in the dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using Core;
using AppLogs;

namespace Prog
{
    using X.Pack;

    using Symbols;

    public class TSHFileRead
    {
        private string path = LoginManager.AllUsersPath + "\\Data\\";
        public string[] Date = null;


        public Dictionary<int, TopStockHistory> TSHHistory = new Dictionary<int, TopStockHistory>();

        public void FileRead(string topstockfile, int mkid)
        {
            try
            {

            if (!File.Exists(topstockfile))
            {
                return;
            }
            // mid is set before parsing because GetToken uses it to resolve each symbol name.
            mid = mkid;
           
            var history = File.ReadAllBytes(topstockfile);
            var output = Compression.Decompress(history);
            if (output != null && output.Length > 0)
            {
                string[] lines = output.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                // Date comes from the second line split on commas; a file with only one line
                // throws here, and the catch logs it.
                Date = lines[1].Split(new string[] { "," }, StringSplitOptions.None);
                foreach (string line in lines)
                {
                    // Header lines are skipped. Every other line, including the one used for Date,
                    // is treated as a data row if it has at least 12 fields.
                    if (!line.StartsWith("TOP STOCKS HISTORY"))
                    {
                        string[] filelines = line.Split(new string[] { "," }, StringSplitOptions.None);
                        if (filelines.Length >= 12)
                        {
                            // The first field is the symbol name; an empty name or an unresolved
                            // token of 0 skips the row.
                            int token = GetToken(filelines[0]);
                            if (token != 0)
                            {
                                if (!TSHHistory.ContainsKey(token))
                                {
                                       // Invariant culture makes the dot the decimal separator on
                                       // any system locale. A field that fails to parse throws and
                                       // stops the rest of the file.
                                       TSHHistory.Add(token, new TopStockHistory(filelines[0], float.Parse(filelines[1], CultureInfo.InvariantCulture), float.Parse(filelines[2], CultureInfo.InvariantCulture), float.Parse(filelines[3], CultureInfo.InvariantCulture), float.Parse(filelines[4], CultureInfo.InvariantCulture), float.Parse(filelines[5], CultureInfo.InvariantCulture), float.Parse(filelines[6], CultureInfo.InvariantCulture), float.Parse(filelines[7], CultureInfo.InvariantCulture), float.Parse(filelines[8], CultureInfo.InvariantCulture), float.Parse(filelines[9], CultureInfo.InvariantCulture), float.Parse(filelines[10], CultureInfo.InvariantCulture), float.Parse(filelines[11], CultureInfo.InvariantCulture)));
                                }
                                else
                                {
                                    // A later row for the same token replaces the earlier one, so
                                    // the last occurrence wins.
                                    TSHHistory[token] = new TopStockHistory(filelines[0], float.Parse(filelines[1], CultureInfo.InvariantCulture), float.Parse(filelines[2], CultureInfo.InvariantCulture), float.Parse(filelines[3], CultureInfo.InvariantCulture), float.Parse(filelines[4], CultureInfo.InvariantCulture), float.Parse(filelines[5], CultureInfo.InvariantCulture), float.Parse(filelines[6], CultureInfo.InvariantCulture), float.Parse(filelines[7], CultureInfo.InvariantCulture), float.Parse(filelines[8], CultureInfo.InvariantCulture), float.Parse(filelines[9], CultureInfo.InvariantCulture), float.Parse(filelines[10], CultureInfo.InvariantCulture), float.Parse(filelines[11], CultureInfo.InvariantCulture));
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Reached when the file exists but decompression gives null or empty output.
                AppLogs.Logs.Write("File not found\t" + topstockfile);
            }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }

        private int mid;

        private int GetToken(string symName)
        {
            if (symName == "")
            {
                return 0;
            }
            return Symbols.Token(mid, symName, "EQ");
        }
    }
}
