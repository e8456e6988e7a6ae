/*
 * Fetches a compressed rate sheet from the data server, parses it and publishes display strings in
 * two static dictionaries: KeyRt, keyed by the labels in KeyRtVal, and CurSpotPrice, keyed by
 * currency pair tokens. RBIRefRate runs FileDownload, which stores the raw bytes in the static
 * field b and then always calls FileProcess to read them. A failed download is logged and still
 * reaches FileProcess, which then leaves both dictionaries empty.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Windows.Forms;
using AppLogs;
using Core;
using X.Pack;

namespace Controls
{
    public class RBIRate
    {
        string filePath = LoginManager.AllUsersPath + "\\Data\\";

        private static string curl = "https://" + LoginManager.DataServerIP;
        /// <summary>
        /// FileProcess reads these labels by index: 0 to 5 get two-decimal percentages, 6 to 9
        /// four-decimal currency values, 10 and 12 raw text and 11 a percentage with a marker, so
        /// this order must match the Add calls there.
        /// </summary>
        private static string[] KeyRtVal = new string[] { "Bank Rate", "Repo Rate", "Reverse Repo Rate", "Marginal Standing Facility Rate", "CRR", "SLR", "INR / 1 USD", "INR / 1 Euro", "INR / 100 Jap. YEN", "INR / 1 Pound Sterling", "Base Rate", "Savings Deposit Rate", "Term Deposit Rate" };
        public static List<RBIData> RBIRt;
        public static Dictionary<string, string> KeyRt;
        public static Dictionary<int, string> CurSpotPrice;
        private static byte[] b = null;
        public static void RBIRefRate()
        {
            FileDownload();
        }
        static void FileDownload()
        {

            using (var wc = new CWC())
            {
                var url = curl + "/CommonServices/KeyRates/RBIRefRateXc.txt";
                // Cleared first so a failed download leaves null and FileProcess builds empty
                // dictionaries instead of reparsing an earlier payload.
                b = null;
                try
                {
                    b = wc.DownloadData(new Uri(url));
                }
                catch (Exception wcEx)
                {
                    Logs.Write(wcEx, "RBI Ref Rate download");
                }
            }
            FileProcess();
        }
        static void FileProcess()
        {
            try
            {
                // Both dictionaries are replaced before any check, so every early return below
                // leaves them empty rather than holding the previous values.
                CurSpotPrice = new Dictionary<int, string>();
                KeyRt = new Dictionary<string, string>();
                if (b == null)
                    return;

                if (b.Length == 0)
                    return;

                var csvstrip = Compression.Decompress(b);
                if (csvstrip == null)
                    return;

                if (csvstrip.Trim() == "")
                    return;

                // The payload is a series of blocks split on double pipes; each block is then
                // split into CRLF lines and each line into comma fields.
                var stripline = csvstrip.Split(new[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                if (stripline == null)
                    return;

                if (stripline.Length < 1)
                    return;
                // Any value the payload does not supply stays zero or empty and is still written
                // out below.
                var Brt = 0f;
                var Rrt = 0f;
                var RRBrt = 0f;
                var MSFrt = 0f;
                var crr = 0f;
                var slr = 0f;
                var UsD = 0f;
                var euRo = 0f;
                var jYEn = 0f;
                var pndSt = 0f;
                var svgDp = 0f;
                var BRt = "";
                var TDepRt = "";
                for (int i = 0; i < stripline.Length; i++)
                {
                    var line1 = stripline[i].Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    // The name is reset per block, so values are taken only from blocks that have
                    // a single-field line before their data.
                    string name = "";
                    for (int j = 0; j < line1.Length; j++)
                    {
                        var resValue = line1[j].Split(',');
                        // A line without commas names the block; a later single-field line in the
                        // same block replaces that name.
                        if (resValue.Length == 1)
                            name = resValue[0].Trim();

                        if (resValue.Length >= 2 && name != "")
                        {

                            // Only the line at index 2 of a named block is read, e.g. PR, then a
                            // comma line, then 6.5,6.25,3.35,6.75 sets the four PR values; a later
                            // block with the same name overwrites them.
                            if (name == "PR" && j == 2)
                            {
                                if (resValue.Length >= 4)
                                {
                                    // TryParse writes 0 when a field does not parse, so a bad
                                    // field yields 0 rather than keeping an earlier value.
                                    float.TryParse(resValue[0].Trim(), out Brt);
                                    float.TryParse(resValue[1].Trim(), out Rrt);
                                    float.TryParse(resValue[2].Trim(), out RRBrt);
                                    float.TryParse(resValue[3].Trim(), out MSFrt);
                                }
                            }
                            else if (name == "RR" && j == 2)
                            {
                                if (resValue.Length >= 2)
                                {
                                    float.TryParse(resValue[0].Trim(), out crr);
                                    float.TryParse(resValue[1].Trim(), out slr);
                                }

                            }
                            else if (name == "ER" && j == 2)
                            {
                                if (resValue.Length >= 4)
                                {
                                    float.TryParse(resValue[0].Trim(), out UsD);
                                    float.TryParse(resValue[1].Trim(), out euRo);
                                    float.TryParse(resValue[2].Trim(), out jYEn);
                                    float.TryParse(resValue[3].Trim(), out pndSt);
                                }

                            }

                            else if (name == "LDR" && j == 2)
                            {
                                // The first and third fields stay raw text and appear in KeyRt
                                // exactly as sent, with no formatting or percent sign.
                                if (resValue.Length >= 3)
                                {
                                    BRt = resValue[0].Trim();

                                    float.TryParse(resValue[1].Trim(), out svgDp);
                                    TDepRt = resValue[2].Trim();
                                }

                            }
                        }


                    }
                }
                // Spot prices are published only when market 1 is active; otherwise CurSpotPrice
                // stays empty.
                if (UC.IsActiveMarket(1))
                {
                    var token = Symbols.Symbols.Token(1, "USDINR", "EQ");
                    var token1 = Symbols.Symbols.Token(1, "EURINR", "EQ");
                    var token2 = Symbols.Symbols.Token(1, "JPYINR", "EQ");
                    var token3 = Symbols.Symbols.Token(1, "GBPINR", "EQ");

                    // These guards make a repeated token keep its first price instead of throwing
                    // on Add.
                    if (!CurSpotPrice.ContainsKey(token))
                        CurSpotPrice.Add(token, UsD.ToString("N4"));

                    if (!CurSpotPrice.ContainsKey(token1))
                        CurSpotPrice.Add(token1, euRo.ToString("N4"));

                    if (!CurSpotPrice.ContainsKey(token2))
                        CurSpotPrice.Add(token2, jYEn.ToString("N4"));

                    if (!CurSpotPrice.ContainsKey(token3))
                        CurSpotPrice.Add(token3, pndSt.ToString("N4"));
                }

                // Two decimals here, so 6.5 becomes 6.50% in the current culture; the currency
                // entries below use four, so 83.2 becomes 83.2000.
                KeyRt.Add(KeyRtVal[0], Brt.ToString("N2")+"%");
                KeyRt.Add(KeyRtVal[1], Rrt.ToString("N2")+"%");
                KeyRt.Add(KeyRtVal[2], RRBrt.ToString("N2")+"%");
                KeyRt.Add(KeyRtVal[3], MSFrt.ToString("N2")+"%");
                KeyRt.Add(KeyRtVal[4], crr.ToString("N2")+"%");
                KeyRt.Add(KeyRtVal[5], slr.ToString("N2")+"%");
                KeyRt.Add(KeyRtVal[6], UsD.ToString("N4"));
                KeyRt.Add(KeyRtVal[7], euRo.ToString("N4"));
                KeyRt.Add(KeyRtVal[8], jYEn.ToString("N4"));
                KeyRt.Add(KeyRtVal[9], pndSt.ToString("N4"));
                KeyRt.Add(KeyRtVal[10], BRt);
                KeyRt.Add(KeyRtVal[11], svgDp.ToString("N2")+"% *");
                KeyRt.Add(KeyRtVal[12], TDepRt);
                return;



            }
            catch (Exception ex2)
            {
                // Entries added before the exception stay in the dictionaries.
                Logs.Write(ex2, "RBI Rate Dowload");
            }
        }

    }
}
