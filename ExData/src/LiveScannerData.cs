/*
 * Loads per-market scanner statistics from compressed comma-separated files into static tables and
 * serves them through getters. LoadData accepts a market's file only when its first line equals
 * that market's last trading date from the server. It stores index rows by name in LSdataind and
 * symbol rows by token in LSdata, computes circuit limits from the price band and the previous
 * close, and merges EPS figures from a second file. Getters return a fixed placeholder such as
 * "-", "0.0", "0.00" or 0 for a key that was never loaded, so LoadData must run first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using X.Pack;
using System.Linq;
using Core;

namespace ExData
{
    /// <summary>
    /// One row of scanner values. Most are kept as the file's text, while moving averages, volumes,
    /// EPS and circuit limits are numeric. Fields a constructor does not set keep "" or 0.
    /// </summary>
    public class LSDataStructute
    {
        public string fdhigh = "";
        public string fdlow = "";
        public double movAvg14;
        public double movAvg50;
        public double movAvg100;
        public double movAvg200;
        public double epsVal;
        public double upcval;
        public double lpcval;
        public string omhigh = "";
        public string omlow = "";
        public string tmhigh = "";
        public string tmlow = "";
        public string twhigh = "";
        public string twlow = "";
        public string oyhigh = "";
        public string oylow = "";
        public string oyhdate ="";
        public string oyldate = "";
        public string annualret = "";
        public string yeartoret = "";
        public string priceband = "";
        public string weekchange = "";
        public string volatility = "";
        public string peratio = "";
        public string athigh = "";
        public string atlow = "";
        public string athighdate = "";
        public string atlowdate = "";
        public string epsyrQtr = "";
        public int avgdailyvol5;
        public int avgdailyvol21;
        public string day5ret = "";
        public string mon1ret = "";
        public string newlow = "";
        public string newhigh = "";
        /// <summary>
        /// Full row from the scanner file; LoadData passes "" for newlow and newhigh.
        /// </summary>
        public LSDataStructute(string fdh, string fdl, string twh, string twl, string omh, string oml, string tmh, string tml, string oyh, string oyl, string oyhd, string oyld, string annret, string yetoret, string pb, string wc,
            string vol, string per, string ath, string atl, string athdate, string atldate, double ma14, double ma50, double ma100, double ma200, int avg5, int avg30, string d5ret, string m1ret, string nlow, string nhigh)
        {
            fdhigh = fdh;
            fdlow = fdl;
            twhigh = twh;
            twlow = twl;
            omhigh = omh;
            omlow = oml;
            tmhigh = tmh;
            tmlow = tml;
            oyhigh = oyh;
            oylow = oyl;
            oyhdate = oyhd;
            oyldate = oyld;
            annualret = annret;
            yeartoret = yetoret;
            priceband = pb;
            weekchange = wc;
            volatility = vol;
            peratio = per;
            athigh = ath;
            atlow = atl;
            athighdate = athdate;
            atlowdate = atldate;
            movAvg14 = ma14;
            movAvg50 = ma50;
            movAvg100 = ma100;
            movAvg200 = ma200;
            avgdailyvol5 = avg5;
            avgdailyvol21 = avg30;
            day5ret = d5ret;
            mon1ret = m1ret;
            newlow = nlow;
            newhigh = nhigh;
        }
        /// <summary>
        /// Row holding only EPS data, used when a token is in the EPS file but had no scanner row.
        /// </summary>
        public LSDataStructute(double eps, string epsQ)
        {
            epsVal = eps;
            epsyrQtr = epsQ;
        }
        /// <summary>
        /// Row holding only the upper and lower circuit limits.
        /// </summary>
        public LSDataStructute(double upc, double lpc)
        {
            upcval = upc;
            lpcval = lpc;
        }
    }
    public class LiveScannerData
    {
        /// <summary>
        /// Symbol rows keyed by token, filled from both the scanner file and the EPS file.
        /// </summary>
        static readonly Dictionary<int, LSDataStructute> LSdata = new Dictionary<int, LSDataStructute>();
        /// <summary>
        /// Index rows keyed by the index name exactly as it appears in the file's first column.
        /// </summary>
        static readonly Dictionary<string, LSDataStructute> LSdataind = new Dictionary<string, LSDataStructute>();
        /// <summary>
        /// Circuit limits per token, added together with each new LSdata symbol row.
        /// </summary>
        static readonly Dictionary<int, LSDataStructute> ULCircuit = new Dictionary<int, LSDataStructute>();
        static readonly string Path;
        static LiveScannerData()
        {
            Path = LoginManager.AllUsersPath + "\\Data\\";
        }

        public static void LoadData()
        {
            try
            {
                List<string> slist = new List<string>();
                // get the Index list
                string[] indTokens = Symbols.SIMap.Indices();
                // With no index list the method returns at once unless MCXonlySubscribe is set; in
                // that case slist stays empty and every row is treated as a symbol row.
                if (indTokens == null && !(LoginManager.MCXonlySubscribe))
                {
                    return;
                }
                else if (indTokens != null)
                {
                    slist = indTokens.ToList();
                }

                // The try surrounds this loop, so an exception in any market stops loading for all
                // later markets.
                for (int i = 0; i < UC.GetActiveMktCount(); i++) // All MIds
                {
                    int mid = UC.GetAciveMktID(i);
                    string exchange = UC.GetMarketName(mid);
                    var lsFileName = Path + mid + ".LSData.txt";
                    if (File.Exists(lsFileName))
                    {
                        var s = File.ReadAllBytes(lsFileName);
                        // The file is compressed; decompressed text that is null or empty skips
                        // the market, along with its EPS file.
                        var text = Compression.Decompress(s);
  
                        if (!string.IsNullOrEmpty(text))
                        {
                            using (StringReader sr = new StringReader(text))
                            {
                                var dictLTDates = LoginManager.LTDateFromServer;
                                // A market with no last trading date from the server is logged and
                                // skipped, along with its EPS file.
                                if (dictLTDates == null || !dictLTDates.ContainsKey(mid))
                                {
                                    AppLogs.Logs.Write(new Exception(), "Either LTD of Mid(" + mid + ") not in VT file");
                                    continue;
                                }

                                // The date is formatted as eight digits, year then month then day,
                                // so it can be compared with the file's first line as text.
                                var ltdate = dictLTDates[mid].ToString("yyyyMMdd");
                                // The first line is the file's date stamp; reading it here leaves
                                // only data rows for the loop below.
                                var liveScannerDateLine = sr.ReadLine();
                                if (liveScannerDateLine != null)
                                {
                                    var liveScannerDate = liveScannerDateLine.Trim();
                                    // An empty date on either side counts as a mismatch and skips
                                    // the market.
                                    if (string.IsNullOrEmpty(ltdate) || string.IsNullOrEmpty(liveScannerDate))
                                    {
                                        try
                                        {
                                            AppLogs.Logs.Write(exchange + " : Date Mismatch for LTD:" + ltdate + " , Live Scanner Date:" + liveScannerDate);
                                        }
                                        catch
                                        {
                                            AppLogs.Logs.Write("Either LTD not in VT file of LTD not in Live Scanner file");
                                        }
                                        continue;
                                    }
                                    // A file stamped with a different date is logged and skipped,
                                    // and so is that market's EPS file.
                                    if (ltdate != liveScannerDate)
                                    {
                                        AppLogs.Logs.Write(exchange + "  : Date Mismatch for LTD:" + ltdate + " , Live Scanner Date:" + liveScannerDate);
                                        continue;
                                    }
                                }

                                

                                // Lines are split on '\n' alone, so a trailing '\r' stays on the
                                // last field; fields read with Trim lose it.
                                string[] lineData = (sr.ReadToEnd()).Split('\n');
                                foreach (string line in lineData)
                                {
                                    string[] lineParts = line.Split(',');
                                    // Rows with fewer than 31 comma fields, blank lines among
                                    // them, are ignored.
                                    if (lineParts.Length >= 31)
                                    {
                                        var p = lineParts[0].Trim();
                                        // The token comes from the first segment that knows the
                                        // name; a name ending in FUT takes its token from
                                        // scriptoken instead.
                                        int t = GetToken(mid, p);
                                        if(p.EndsWith("FUT"))
                                        {
                                            t = Symbols.Symbols.scriptoken(p);
                                        }

                                        // Columns 21 to 24 fill movAvg14, movAvg50, movAvg100 and
                                        // movAvg200, and columns 25 and 26 fill the volume
                                        // averages; text that does not parse gives 0.
                                        double ma14; double.TryParse(lineParts[21].Trim(), out ma14);
                                        double ma50; double.TryParse(lineParts[22].Trim(), out ma50);
                                        double ma100; double.TryParse(lineParts[23].Trim(), out ma100);
                                        double ma200; double.TryParse(lineParts[24].Trim(), out ma200);
                                        int avg5; int.TryParse(lineParts[25].Trim(), out avg5);
                                        int avg30; int.TryParse(lineParts[26].Trim(), out avg30);
                                        // A name must match the index list exactly to be stored as
                                        // an index row.
                                        if (slist.Contains(p)) // Chekc for Indices
                                        {
                                            // Columns 1 to 6 fill fdhigh, fdlow, twhigh, twlow,
                                            // omhigh and omlow; 29 and 30 fill tmhigh and tmlow; 7
                                            // to 10 fill oyhigh, oylow and their dates; 11 to 20
                                            // fill annualret through atlowdate in field order; 27
                                            // and 28 fill day5ret and mon1ret. The first row per
                                            // name is kept.
                                            if (!LSdataind.ContainsKey(p))
                                                LSdataind.Add(p, new LSDataStructute(lineParts[1].Trim(), lineParts[2].Trim(), lineParts[3].Trim(), lineParts[4].Trim(), lineParts[5].Trim(), lineParts[6].Trim(), lineParts[29].Trim(), lineParts[30].Trim(), lineParts[7].Trim(), lineParts[8].Trim(), lineParts[9].Trim(), lineParts[10].Trim(), lineParts[11].Trim(), lineParts[12].Trim(), lineParts[13].Trim(), lineParts[14].Trim(), lineParts[15].Trim(), lineParts[16].Trim(), lineParts[17].Trim(), lineParts[18].Trim(), lineParts[19].Trim(), lineParts[20].Trim(), ma14, ma50, ma100, ma200, avg5, avg30, lineParts[27].Trim(), lineParts[28].Trim(), "", ""));
                                        }
                                        else if (t > 0 && !LSdata.ContainsKey(t))
                                        {
                                            LSdata.Add(t, new LSDataStructute(lineParts[1].Trim(), lineParts[2].Trim(), lineParts[3].Trim(), lineParts[4].Trim(), lineParts[5].Trim(), lineParts[6].Trim(), lineParts[29].Trim(), lineParts[30].Trim(), lineParts[7].Trim(), lineParts[8].Trim(), lineParts[9].Trim(), lineParts[10].Trim(), lineParts[11], lineParts[12], lineParts[13], lineParts[14], lineParts[15], lineParts[16], lineParts[17], lineParts[18], lineParts[19], lineParts[20], ma14, ma50, ma100, ma200, avg5, avg30, lineParts[27].Trim(), lineParts[28].Trim(), "", ""));
                                            // Both limits come from column 13, the priceband text,
                                            // and the previous day's close for this token.
                                            double upval = UppLowCircuit(t, lineParts[13], true);
                                            double lpval = UppLowCircuit(t, lineParts[13], false);
                                            // The limits are written onto the entry added just
                                            // above; ULCircuit gets a separate instance holding
                                            // the same pair.
                                            if (LSdata.ContainsKey(t))
                                            {
                                                LSdata[t].upcval = upval;
                                                LSdata[t].lpcval = lpval;
                                            }
                                            else
                                                LSdata.Add(t, new LSDataStructute(upval, upval));
                                            ULCircuit.Add(t, new LSDataStructute(upval, lpval));
                                        }

                                    }
                                }

                                // A missing or empty EPS list moves on to the next market.
                                if (!File.Exists(Path + mid + ".EPSList.txt"))
                                    continue;
                                // The EPS file is read only for markets whose scanner file passed
                                // the date check, and it is decompressed with DecompressEx rather
                                // than Decompress.
                                var epsData = Valrivia.Pack.Compression.DecompressEx(File.ReadAllBytes(Path + mid + ".EPSList.txt"));
                                if (epsData.Trim() == "")
                                    continue;
                                using (StringReader sx = new StringReader(epsData))
                                {
                                    string line;
                                    while ((line = sx.ReadLine()) != null)
                                    {
                                        // Each EPS line is tab-separated: name, EPS value, quarter
                                        // label. Lines whose name has no token, or that have fewer
                                        // than three columns, are skipped.
                                        string[] cols = line.Split('\t');
                                        int tok = GetToken(mid, cols[0]);
                                        if (tok == 0 || cols.Length < 3)
                                            continue;
                                        double eps;
                                        double.TryParse(cols[1], out eps);
                                        string thisQrtr = cols[2];
                                        // An existing row gets the EPS fields set; a token with no
                                        // scanner row gets an EPS-only row, so LSdata can hold
                                        // entries whose other values are "" or 0.
                                        if (LSdata.ContainsKey(tok))
                                        {
                                            LSdata[tok].epsVal = eps;
                                            LSdata[tok].epsyrQtr = thisQrtr;
                                        }
                                        else
                                            LSdata.Add(tok, new LSDataStructute(eps, thisQrtr));
                                    }
                                }

                            }

                        }
                    }
                }
            }
            catch (Exception e_x)
            {
                AppLogs.Logs.Write(e_x);
            }
        }

        /// <summary>
        /// Returns 0 when the band does not parse as a whole number or is 0. Otherwise it moves the
        /// previous close by that percentage, truncates to two decimals, then rounds to a step of
        /// 0.05: down for the upper limit and up for the lower, so both stay inside the band.
        /// Example: close 101.23 and band 5 give 106.2915, then 106.29, then about 106.25; the
        /// lower side gives 96.1685, then 96.16, then about 96.20.
        /// </summary>
        private static double UppLowCircuit(int painttok, string priceband, bool isUpperCircuit)
        {
            int tempPriceband;
            int.TryParse(priceband, out tempPriceband);
            double tempUpLowCircuit = 0;
            if (tempPriceband == 0)
            {
                tempUpLowCircuit = 0;
            }
            else {
                double yclose = EODDatas.GetPDayClose(painttok);
                if (isUpperCircuit)
                {
                    tempUpLowCircuit = yclose + ((yclose * tempPriceband) / 100);
                    tempUpLowCircuit = (Math.Truncate(tempUpLowCircuit * 100)) / 100;
                    // A two-decimal text ending in 5 or 0 means the value is already on a 0.05
                    // step. Because 0.05f is a float, the rounded result can differ from the exact
                    // step by a tiny amount.
                    if (!tempUpLowCircuit.ToString("###.00").EndsWith("5") && !tempUpLowCircuit.ToString("###.00").EndsWith("0"))
                    {
                        tempUpLowCircuit = tempUpLowCircuit - (tempUpLowCircuit % 0.05f);
                    }

                }
                else
                {
                    tempUpLowCircuit = yclose - ((yclose * tempPriceband) / 100);
                    tempUpLowCircuit = (Math.Truncate(tempUpLowCircuit * 100)) / 100;

                    if (!tempUpLowCircuit.ToString("###.00").EndsWith("5") && !tempUpLowCircuit.ToString("###.00").EndsWith("0"))
                    {
                        tempUpLowCircuit = 0.05f - (tempUpLowCircuit % 0.05f) + tempUpLowCircuit;
                    }
                }

            }
            return tempUpLowCircuit;
        }


        /// <summary>
        /// Tries each segment in order and stops at the first positive token, while markets 2 and 3
        /// try only EQ. A null or empty name returns 0.
        /// </summary>
        private static int GetToken(int mid, string p)
        {
            string[] segs = new[] { "EQ", "BE", "BZ", "BO", "SM", "ST" };
            if (mid == 2 || mid == 3)
                segs = new[] { "EQ" };
            int t = 0;
            foreach (string seg in segs)
            {
                t = Symbols.Symbols.Token(mid, p, seg);
                if (t > 0) break;
            }
            if (!string.IsNullOrEmpty(p))
                return t;
            return 0;
        }

        /// <summary>
        /// The circuit getters return 0 for a token that was not loaded, and also for a loaded
        /// token whose price band was missing or 0.
        /// </summary>
        public static double GetUpperBand(int t)
        {
            if (LSdata.ContainsKey(t)) return LSdata[t].upcval;
            return 0.00;
        }
        public static double GetLowerBand(int t)
        {
            if (LSdata.ContainsKey(t)) return LSdata[t].lpcval;
            return 0.00;
        }
        public static string GetPriceBand(int t)
        {
            if (LSdata.ContainsKey(t)) return LSdata[t].priceband;
            return "";
        }
        public static string GetVolatility(int t)
        {
            if (LSdata.ContainsKey(t)) return LSdata[t].volatility;
            return "";
        }
        public static string GetVolatility(string t)
        {
            if (LSdataind.ContainsKey(t)) return LSdataind[t].volatility;
            return "";
        }
        /// <summary>
        /// Token overloads read symbol rows and return "-" when the token is absent, while name
        /// overloads read index rows.
        /// </summary>
        public static string Get5DaysHigh(int t)
        {
            if (LSdata.ContainsKey(t)) return LSdata[t].fdhigh;
            return "-";
        }
        public static string Getidx5DaysHigh(string idxname)
        {
            if (LSdataind.ContainsKey(idxname)) return LSdataind[idxname].fdhigh;
            return "-";
        }
        public static string Getidx5DaysLow(string idxname)
        {
            if (LSdataind.ContainsKey(idxname)) return LSdataind[idxname].fdlow;
            return "-";
        }
        public static string Get5DaysLow(int t)
        {
            if (LSdata.ContainsKey(t)) return LSdata[t].fdlow;
            return "-";
        }
        public static string Get1MonthHigh(int t)
        {
            if (LSdata.ContainsKey(t)) return LSdata[t].omhigh;
            return "-";
        }
        public static string Getidx1MonthHigh(string idxname)
        {
            if (LSdataind.ContainsKey(idxname)) return LSdataind[idxname].omhigh;
            return "-";
        }
        public static string Getidx1MonthLow(string idxname)
        {
            if (LSdataind.ContainsKey(idxname)) return LSdataind[idxname].omlow;
            return "-";
        }
        public static string Get1MonthLow(int t)
        {
            if (LSdata.ContainsKey(t)) return LSdata[t].omlow;
            return "-";
        }
        public static string GetW52High(int t)
        {
            if (LSdata.ContainsKey(t)) return LSdata[t].oyhigh;
            return "-";
        }
        /// <summary>
        /// For the 52-week values and the dates, the index overloads return "0.0" for an absent
        /// name, unlike the "-" of the token overloads.
        /// </summary>
        public static string GetW52High(string t)
        {
            if (LSdataind.ContainsKey(t)) return LSdataind[t].oyhigh;
            return "0.0";
        }
        public static string GetW52Low(int t)
        {
            if (LSdata.ContainsKey(t)) return LSdata[t].oylow;
            return "-";
        }
        public static string GetW52Low(string t)
        {
            if (LSdataind.ContainsKey(t)) return LSdataind[t].oylow;
            return "0.0";
        }
        /// <summary>
        /// Returns the stored instance itself, so a caller that changes it changes what every later
        /// getter returns; null means the token was not loaded.
        /// </summary>
        public static LSDataStructute GetLSItems(int t)
        {
            if (LSdata.ContainsKey(t)) return LSdata[t];
            return null;

        }
        public static LSDataStructute GetLSindItems(string idx)
        {
            if (LSdataind.ContainsKey(idx)) return LSdataind[idx];
            return null;

        }
        public static string GetW52HighDate(int t)
        {
            if (LSdata.ContainsKey(t)) return LSdata[t].oyhdate;
            return "-";
        }
        public static string GetW52HighDate(string t)
        {
            if (LSdataind.ContainsKey(t)) return LSdataind[t].oyhdate;
            return "0.0";
        }
        public static string GetW52LowDate(int t)
        {
            if (LSdata.ContainsKey(t)) return LSdata[t].oyldate;
            return "-";
        }
        public static string GetW52LowDate(string t)
        {
            if (LSdataind.ContainsKey(t)) return LSdataind[t].oyldate;
            return "0.0";
        }
        /// <summary>
        /// The return getters use "0.00" as the absent value for both tokens and index names.
        /// </summary>
        public static string GetOYReturn(int t)
        {
            if (LSdata.ContainsKey(t)) return LSdata[t].annualret;
            return "0.00";
        }

        public static string GetD5Return(int t)
        {
            if (LSdata.ContainsKey(t)) return LSdata[t].day5ret;
            return "0.00";
        }
        public static string GetMonth1Return(int t)
        {
            if (LSdata.ContainsKey(t)) return LSdata[t].mon1ret;
            return "0.00";
        }
        public static string GetOYReturn(string t)
        {
            if (LSdataind.ContainsKey(t)) return LSdataind[t].annualret;
            return "0.00";
        }
        public static string GetD5Return(string t)
        {
            if (LSdataind.ContainsKey(t)) return LSdataind[t].day5ret;
            return "0.00";
        }
        public static string GetMonth1Return(string t)
        {
            if (LSdataind.ContainsKey(t)) return LSdataind[t].mon1ret;
            return "0.00";
        }
        public static string GetYTDReturn(int t)
        {
            if (LSdata.ContainsKey(t)) return LSdata[t].yeartoret;
            return "0.00";
        }
        public static string GetYTDReturn(string t)
        {
            if (LSdataind.ContainsKey(t)) return LSdataind[t].yeartoret;
            return "0.00";
        }
        public static string GetAllTimeHigh(int t)
        {
            if (LSdata.ContainsKey(t)) return LSdata[t].athigh;
            return "0.00";
        }
        public static string GetAllTimeHigh(string t)
        {
            if (LSdataind.ContainsKey(t)) return LSdataind[t].athigh;
            return "0.00";
        }
        public static string GetAllTimeLow(int t)
        {
            if (LSdata.ContainsKey(t)) return LSdata[t].atlow;
            return "0.00";
        }
        public static string GetAllTimeLow(string t)
        {
            if (LSdataind.ContainsKey(t)) return LSdataind[t].atlow;
            return "0.00";
        }
        public static string GetAllTimeHighDate(int t)
        {
            if (LSdata.ContainsKey(t)) return LSdata[t].athighdate;
            return "-";
        }
        public static string GetAllTimeHighDate(string t)
        {
            if (LSdataind.ContainsKey(t)) return LSdataind[t].athighdate;
            return "0.0";
        }
        public static string GetAllTimeLowDate(int t)
        {
            if (LSdata.ContainsKey(t)) return LSdata[t].atlowdate;
            return "-";
        }
        public static string GetAllTimeLowDate(string t)
        {
            if (LSdataind.ContainsKey(t)) return LSdataind[t].atlowdate;
            return "0.0";
        }

        /// <summary>
        /// A row loaded without EPS data formats the default 0 with N2.
        /// </summary>
        public static string GetEPSValue(int t)
        {
            if (LSdata.ContainsKey(t))
                return LSdata[t].epsVal.ToString("N2");
            return "-";
        }

        /// <summary>
        /// The ratio is computed live from the SYMBOL_TPRICE value and the stored EPS; the peratio
        /// column is not used. Example: price 250 and EPS 12.5 give "20.00". Zero EPS returns "-",
        /// and a price that does not parse counts as 0.
        /// </summary>
        public static string GetPERatio(int t)
        {
            if (!LSdata.ContainsKey(t))
                return "-";
            double epsvalue = LSdata[t].epsVal;
            if (epsvalue == 0)
                return "-";
            double tp; double.TryParse(Data.Symbol.Value(t, "SYMBOL_TPRICE"), out tp);
            return (tp / epsvalue).ToString("N2");

        }
        public static string GetEPSQtr(int t)
        {
            if (LSdata.ContainsKey(t))
                return LSdata[t].epsyrQtr;
            return "-";
        }

        public static int GetAvgDailyVol5(int t)
        {
            if (LSdata.ContainsKey(t))
                return LSdata[t].avgdailyvol5;
            return 0;
        }
        /// <summary>
        /// Returns avgdailyvol21, which LoadData fills from column 26.
        /// </summary>
        public static int GetAvgDailyVol30(int t)
        {
            if (LSdata.ContainsKey(t))
                return LSdata[t].avgdailyvol21;
            return 0;
        }
        /// <summary>
        /// Also true for a token that has only an EPS row.
        /// </summary>
        public static bool IsTokenAvailable(int tok)
        {
            return (tok > 0 && LSdata.ContainsKey(tok));
        }
        
        /// <summary>
        /// Only 14, 50, 100 and 200 are recognised; any other day count, or a key that was not
        /// loaded, gives 0.
        /// </summary>
        public static double GetMovingAvg(int t, int day)
        {
            if (LSdata.ContainsKey(t))
            {
                switch (day)
                {
                    case 14:
                        return LSdata[t].movAvg14;
                    case 50:
                        return LSdata[t].movAvg50;
                    case 100:
                        return LSdata[t].movAvg100;
                    case 200:
                        return LSdata[t].movAvg200;
                    default:
                        return 0.00;
                }
            }
            return 0.00;
        }
        public static double GetMovingAvg(string t, int day)
        {
            if (LSdataind.ContainsKey(t))
            {
                switch (day)
                {
                    case 14:
                        return LSdataind[t].movAvg14;
                    case 50:
                        return LSdataind[t].movAvg50;
                    case 100:
                        return LSdataind[t].movAvg100;
                    case 200:
                        return LSdataind[t].movAvg200;
                    default:
                        return 0.00;
                }
            }
            return 0.00;
        }
        
        /// <summary>
        /// Looks up a fixed set of symbol values by field name, and field must not be null. A
        /// nonpositive token, a blank or unknown field, or a token that was not loaded all give
        /// "0", while SYM_PERATIO is computed through GetPERatio.
        /// </summary>
        public static string LSData(int t, string field)
        {
            if (t <= 0 || field.Trim()=="")
                return "0";
            if (LSdata == null || !LSdata.ContainsKey(t))
                return "0";
            switch (field)
            {
                case "SYMBOL_52HIGH": return LSdata[t].oyhigh;
                case "SYMBOL_52LOW": return LSdata[t].oylow;
                case "ONE_YER_RET": return LSdata[t].annualret;
                case "YER_TODATE_RET": return LSdata[t].yeartoret;
                case "SYM_PERATIO": return GetPERatio(t);
                case "DAY_FIVE_RET": return LSdata[t].day5ret;
                case "MON_ONE_RET": return LSdata[t].mon1ret;


                default:
                    return "0";
            }
        }
    }
}
