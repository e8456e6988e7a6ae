using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Core;
using X.Pack;

namespace ExData
{
    /// <summary>
    /// The previous trading day's figures of each active market, read from the files that
    /// SDManager downloads into Data\ (Xceed-compressed, like the other "Xc" downloads):
    /// - &lt;mid&gt;.EOD.txt and &lt;mid&gt;.EODOptions.txt: blocks split by "||", each a header line
    ///   and then one line a scrip, as in the dated EOD files of the chart history: series,
    ///   symbol, yyyyMMdd, open, high, low, close, volume, then gross delivery, change, change %,
    ///   open interest, change in open interest and the delivery average. Cash scrips are named
    ///   by ticker; futures (series XX), options and indices (no series) by name.
    /// - &lt;mid&gt;.WkRSLevel.txt and &lt;mid&gt;.MnRSLevel.txt: ticker, series, S3, S2, S1, PP, R1, R2, R3.
    /// - MCXSpot.txt: symbol, spot price, date.
    /// </summary>
    public class EODDatas
    {
        static readonly string Path = LoginManager.AllUsersPath + "\\Data\\";
        static readonly Dictionary<int, EODDataStructute> Eod = new Dictionary<int, EODDataStructute>();
        static readonly Dictionary<string, EODDataStructute> EodByName = new Dictionary<string, EODDataStructute>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, EODOptionsDataStructute> EodOptions = new Dictionary<string, EODOptionsDataStructute>(StringComparer.OrdinalIgnoreCase);
        // Keyed by market and "symbol series" (Get) or "symbolseries" (the pivot levels).
        static readonly Dictionary<string, rsdata> Rs = new Dictionary<string, rsdata>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, rsdata> PivotRs = new Dictionary<string, rsdata>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<int, List<int>> MktTokens = new Dictionary<int, List<int>>();
        static readonly Dictionary<int, string> Ltd = new Dictionary<int, string>();
        // Weekly S3..R3 then monthly S3..R3, RslData's order.
        static readonly Dictionary<int, float[]> WkMnLevels = new Dictionary<int, float[]>();
        static readonly Dictionary<string, MCXSpotUpdate> McxSpot = new Dictionary<string, MCXSpotUpdate>(StringComparer.OrdinalIgnoreCase);
        // Each future's and option's open interest, the previous OI of the feed's change in OI.
        static readonly Dictionary<int, uint> PrevOi = new Dictionary<int, uint>();

        /// <summary>
        /// Data.Symbol raises "OnUpdatePrevOI" when it clears its columns; LoadData raises it too.
        /// </summary>
        static EODDatas()
        {
            EventManager.Add("OnUpdatePrevOI", o => { foreach (var p in PrevOi) Data.Symbol.UpdatePrevOI(p.Key, p.Value); });
        }

        /// <summary>
        /// The gross delivery line of the flash panel, one sentence a market.
        /// </summary>
        public static string newflash = "";

        public static void LoadData()
        {
            Eod.Clear(); EodByName.Clear(); EodOptions.Clear(); Rs.Clear(); PivotRs.Clear();
            MktTokens.Clear(); Ltd.Clear(); WkMnLevels.Clear(); McxSpot.Clear(); PrevOi.Clear();
            newflash = "";
            try
            {
                for (int i = 0; i < UC.GetActiveMktCount(); i++)
                {
                    int mid = UC.GetAciveMktID(i);
                    LoadEod(mid, Read(mid + ".EOD.txt"), false);
                    LoadEod(mid, Read(mid + ".EODOptions.txt"), true);
                    LoadLevels(mid, Read(mid + ".WkRSLevel.txt"), 0);
                    LoadLevels(mid, Read(mid + ".MnRSLevel.txt"), 7);
                    AddFlash(mid);
                }
                foreach (var line in Lines(Read("MCXSpot.txt")))
                {
                    var c = line.Split(',');
                    if (c.Length < 3) continue;
                    double spot; double.TryParse(c[1].Trim(), out spot);
                    McxSpot[c[0].Trim()] = new MCXSpotUpdate(c[0].Trim(), spot, c[2].Trim());
                }
            }
            catch (Exception e)
            {
                AppLogs.Logs.Write(e, "EOD data");
            }
            EventManager.Invoke("OnUpdatePrevOI");
        }

        static string Read(string file)
        {
            return File.Exists(Path + file) ? Compression.Decompress(File.ReadAllBytes(Path + file)) : "";
        }

        static string[] Lines(string text)
        {
            return text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// An index (no series) has no token; a future is found by name, a cash scrip by ticker.
        /// </summary>
        static int TokenOf(int mid, string symbol, string series)
        {
            if (series == "") return 0;
            return series == "XX" ? Symbols.Symbols.scriptoken(symbol) : Symbols.Symbols.Token(mid, symbol, series);
        }

        static void LoadEod(int mid, string text, bool options)
        {
            foreach (var block in text.Split(new[] { "||" }, StringSplitOptions.RemoveEmptyEntries))
            {
                var lines = Lines(block.Trim());
                // The first line of a block is its header.
                for (int l = 1; l < lines.Length; l++)
                {
                    var c = lines[l].Split(',');
                    if (c.Length < 8) continue;
                    var series = c[0].Trim();
                    var symbol = c[1].Trim();
                    var v = new double[11];
                    for (int k = 3; k < c.Length && k < 14; k++)
                        double.TryParse(c[k].Trim(), out v[k - 3]);
                    if (!Ltd.ContainsKey(mid)) Ltd[mid] = c[2].Trim();
                    var rs = new rsdata { high = (float)v[1], low = (float)v[2], close = (float)v[3], volume = (float)v[4], openInterest = (float)v[8] };
                    Rs[mid + "|" + (symbol + " " + series).Trim()] = rs;
                    PivotRs[mid + "|" + symbol + series] = rs;
                    int contract = options || series == "XX" ? Symbols.Symbols.scriptoken(symbol) : 0;
                    if (contract > 0) PrevOi[contract] = (uint)v[8];
                    if (options)
                    {
                        EodOptions[symbol] = new EODOptionsDataStructute(v[0], v[1], v[2], v[3], v[8], v[9]);
                        continue;
                    }
                    var d = new EODDataStructute(v[0], v[1], v[2], v[3], v[4], v[5], v[6], v[7], v[8], v[9], v[10]);
                    if (series == "" || series == "XX") EodByName[symbol] = d;
                    int tok = TokenOf(mid, symbol, series);
                    if (tok <= 0 || Eod.ContainsKey(tok)) continue;
                    Eod.Add(tok, d);
                    if (!MktTokens.ContainsKey(mid)) MktTokens.Add(mid, new List<int>());
                    MktTokens[mid].Add(tok);
                }
            }
        }

        static void LoadLevels(int mid, string text, int offset)
        {
            foreach (var line in Lines(text))
            {
                var c = line.Split(',');
                if (c.Length < 9) continue;
                int tok = TokenOf(mid, c[0].Trim(), c[1].Trim());
                if (tok <= 0) continue;
                if (!WkMnLevels.ContainsKey(tok)) WkMnLevels.Add(tok, new float[14]);
                for (int k = 0; k < 7; k++)
                    float.TryParse(c[k + 2].Trim(), out WkMnLevels[tok][offset + k]);
            }
        }

        static void AddFlash(int mid)
        {
            List<int> toks;
            if (!MktTokens.TryGetValue(mid, out toks)) return;
            double vol = toks.Sum(t => Eod[t].volume), gdd = toks.Sum(t => Eod[t].GrsDeliData);
            if (vol <= 0) return;
            newflash += "Gross Delivery was " + (gdd / vol * 100).ToString("F2") + "% of traded quantity on " +
                        LoginManager.GetTime(Ltd[mid]).ToString("dd-MMM-yyyy") + " in " + UC.GetMarketName(mid) + " market\r\n";
        }

        static EODDataStructute Of(int tok)
        {
            EODDataStructute d;
            return Eod.TryGetValue(tok, out d) ? d : null;
        }

        static EODDataStructute Of(string name)
        {
            EODDataStructute d;
            return name != null && EodByName.TryGetValue(name, out d) ? d : null;
        }

        static EODOptionsDataStructute Opt(string name)
        {
            EODOptionsDataStructute d;
            return name != null && EodOptions.TryGetValue(name, out d) ? d : null;
        }

        public static double GetPDayOpen(int tok) { return Of(tok)?.open ?? 0; }
        public static double GetPDayHigh(int tok) { return Of(tok)?.high ?? 0; }
        public static double GetPDayLow(int tok) { return Of(tok)?.low ?? 0; }
        public static double GetPDayClose(int tok) { return Of(tok)?.close ?? 0; }
        public static double GetPDayVol(int tok) { return Of(tok)?.volume ?? 0; }
        public static double GetPDayGDD(int tok) { return Of(tok)?.GrsDeliData ?? 0; }
        public static double GetPDayChg(int tok) { return Of(tok)?.Change ?? 0; }
        public static double GetPDayChgper(int tok) { return Of(tok)?.ChangePer ?? 0; }
        public static double GetOpenint(int tok) { return Of(tok)?.Openint ?? 0; }
        public static double Getchginopenint(int tok) { return Of(tok)?.chgopenint ?? 0; }
        public static double GetGddAvg(int tok) { return Of(tok)?.gddavg ?? 0; }

        public static double GetPDayOpen(string name) { return Of(name)?.open ?? 0; }
        public static double GetPDayHigh(string name) { return Of(name)?.high ?? 0; }
        public static double GetPDayLow(string name) { return Of(name)?.low ?? 0; }
        public static double GetPDayClose(string name) { return Of(name)?.close ?? 0; }

        public static double GetOptPDayOpen(string name) { return Opt(name)?.open ?? 0; }
        public static double GetOptPDayHigh(string name) { return Opt(name)?.high ?? 0; }
        public static double GetOptPDayLow(string name) { return Opt(name)?.low ?? 0; }

        /// <summary>
        /// The record of "symbol series" (an index: its name) in a market, or null.
        /// </summary>
        public static rsdata Get(int mid, string key)
        {
            rsdata r;
            return key != null && Rs.TryGetValue(mid + "|" + key.Trim(), out r) ? r : null;
        }

        /// <summary>
        /// Floor pivot levels of "symbolseries" from the previous day's high, low and close, the
        /// formulas the chart draws from its last bar; an unknown symbol keeps every level "0.0".
        /// </summary>
        public static MRSData GetMRSdata(int mid, string key)
        {
            var m = new MRSData();
            rsdata r;
            if (key == null || !PivotRs.TryGetValue(mid + "|" + key, out r)) return m;
            double h = r.high, l = r.low, pp = (r.high + r.low + r.close) / 3.0;
            m.pp = pp.ToString("0.####");
            m.rl1 = (2 * pp - l).ToString("0.####");
            m.sl1 = (2 * pp - h).ToString("0.####");
            m.rl2 = (pp + h - l).ToString("0.####");
            m.sl2 = (pp - h + l).ToString("0.####");
            m.rl3 = (h + 2 * (pp - l)).ToString("0.####");
            m.sl3 = (l - 2 * (h - pp)).ToString("0.####");
            return m;
        }

        public static float GetPPValue(int mid, string key)
        {
            float pp;
            float.TryParse(GetMRSdata(mid, key).pp, out pp);
            return pp;
        }

        /// <summary>
        /// One level ("SL3".."SL1", "PP", "RL1".."RL3") of a period: 'W' weekly and 'M' monthly
        /// from the level files by token, otherwise the daily pivots of key.
        /// </summary>
        public static float GetRSValues(int mid, string key, string level, char period, int tok)
        {
            int k = Array.IndexOf(new[] { "SL3", "SL2", "SL1", "PP", "RL1", "RL2", "RL3" }, level);
            if (k < 0) return 0;
            if (period == 'W' || period == 'M')
            {
                float[] l;
                return WkMnLevels.TryGetValue(tok, out l) ? l[(period == 'M' ? 7 : 0) + k] : 0;
            }
            var m = GetMRSdata(mid, key);
            float v;
            float.TryParse(new[] { m.sl3, m.sl2, m.sl1, m.pp, m.rl1, m.rl2, m.rl3 }[k], out v);
            return v;
        }

        public static RslData GetWkMnRslData(int tok)
        {
            float[] l;
            if (!WkMnLevels.TryGetValue(tok, out l)) return null;
            return new RslData(l[0], l[1], l[2], l[3], l[4], l[5], l[6], l[7], l[8], l[9], l[10], l[11], l[12], l[13]);
        }

        /// <summary>
        /// The spot price of a commodity's underlying, by its ticker; 0 when not listed.
        /// </summary>
        public static double getMcxSpotPrice(int tok)
        {
            MCXSpotUpdate s;
            return McxSpot.TryGetValue(Symbols.Symbols.Ticker(tok), out s) ? s.Spotprice : 0;
        }

        public static List<int> GetEODTokens()
        {
            return Eod.Keys.ToList();
        }

        public static List<int> GetEODMktData(int mid)
        {
            List<int> toks;
            return MktTokens.TryGetValue(mid, out toks) ? new List<int>(toks) : null;
        }

        /// <summary>
        /// The date (yyyyMMdd) of a market's end-of-day records, "" when none are loaded.
        /// </summary>
        public static string GetLTDfromEODfile(int mid)
        {
            string d;
            return Ltd.TryGetValue(mid, out d) ? d : "";
        }
    }
}
