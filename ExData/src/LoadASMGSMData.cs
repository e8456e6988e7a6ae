/*
 * Reads each active market's compressed sm.txt file into a static table keyed by token and returns
 * single records by token. Each line that is not a comment holds a token and five text fields,
 * kept as one LoadASMGSMDataStructute. The first record per token is kept, across all markets.
 * LoadData must run before GetSMData can return anything but null.
 */
using System;
using System.IO;
using System.Collections.Generic;
using ExData;
using X.Pack;
using AppLogs;
using Core;
using System.Diagnostics.CodeAnalysis;
namespace ExData
{
    /// <summary>
    /// Holds the five text columns of one line, in file order after the token.
    /// </summary>
    public class LoadASMGSMDataStructute
    {
        public string Symbol = "";
        public string ISIN = "";
        public string SMStage = "";
        public string SMType = "";
        public string MSMStage = "";
        public LoadASMGSMDataStructute(string symbol, string ISINnum, string smStage, string smType, string stageSM)
        {
            Symbol = symbol;
            ISIN = ISINnum;
            SMStage = smStage;
            SMType = smType;
            MSMStage = stageSM;
        }
    }
    public class LoadASMGSMData
    {
        /// <summary>
        /// Filled only by LoadData; entries are never removed or replaced.
        /// </summary>
        static readonly Dictionary<int, LoadASMGSMDataStructute> ASMGSMData = new Dictionary<int, LoadASMGSMDataStructute>();
        static readonly string Path;
        static LoadASMGSMData()
        {
            Path = LoginManager.AllUsersPath + "\\Data\\";
        }

        public static void LoadData()
        {
            try
            {
                // Same folder as the static Path field.
                string path = LoginManager.AllUsersPath + "\\Data\\";
                for (int i = 0; i < UC.GetActiveMktCount(); i++)
                {
                    int mid = UC.GetAciveMktID(i);
                    string exchange = UC.GetMarketName(mid);
                    string fileName = path + mid + ".sm.txt";
                    if (File.Exists(fileName))
                    {
                        var s = File.ReadAllBytes(fileName);
                        var text = Compression.Decompress(s);
                        if (!string.IsNullOrEmpty(text))
                        {
                            // Lines are split on CRLF with blank lines dropped, and lines starting
                            // with # are skipped as comments.
                            var lines = text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (var line in lines)
                            {
                                var lineDetails = line.ToString();
                                if (!(lineDetails.ToString().StartsWith("#")))
                                {
                                    // Empty fields are kept by the split, so every column stays in
                                    // place. A line with fewer than six parts, or a non-numeric
                                    // first part, is logged and skipped, and loading continues.
                                    try
                                    {
                                    string[] lineParts = lineDetails.Split(new string[] { "," }, StringSplitOptions.None);
                                    int tok = int.Parse(lineParts[0].ToString());

                                    string symbol = lineParts[1].ToString();
                                    string ISINnum = lineParts[2].ToString();
                                    string smStage = lineParts[3].ToString();
                                    string smTYpe = lineParts[4].ToString();
                                    string stageSM = lineParts[5].ToString();
                                    // A duplicate token keeps the first line read, even when it
                                    // comes from another market.
                                    if (!ASMGSMData.ContainsKey(tok))
                                    {
                                        ASMGSMData.Add(tok, new LoadASMGSMDataStructute(symbol, ISINnum, smStage, smTYpe, stageSM));
                                    }
                                    }
                                    catch (Exception lineEx)
                                    {
                                        Logs.Write("Exception in ASMGSM File processing:\t" + lineEx.ToString());
                                    }

                                }
                            }

                        }
                    }
                }
            }
            catch (Exception ecx)
            {
                // Errors outside a single line, such as a failed read or decompression, end
                // loading for all remaining markets.
                Logs.Write("Exception in ASMGSM File processing:\t" + ecx.ToString());
            }
        }
        /// <summary>
        /// Returns the stored record for the token, or null when it was not loaded, so callers must
        /// check for null.
        /// </summary>
        public static LoadASMGSMDataStructute GetSMData(int t)
        {
            LoadASMGSMDataStructute emptystruct = null;
            if (LoadASMGSMData.ASMGSMData != null)
            {
                if (LoadASMGSMData.ASMGSMData.ContainsKey(t))
                {
                    return LoadASMGSMData.ASMGSMData[t];
                }
                else
                {
                    return emptystruct;
                }
            }
            else
            {
                return emptystruct;
            }
        }

    }
}
