/*
 * Decodes binary market-data packets by sending each one-byte command tag to the matching Symbol,
 * Index, Trades, MBP, MB or TS decoder. Each decoder returns the position just past its record.
 * Static counters taken from 'S', 'V', 'I' and 'd' records are kept here, and the request helpers
 * write them back into outgoing request strings. ProcessData wraps every packet in
 * BeginUpdate/EndUpdate on Symbol, Index and Trades, so change notices are raised once per packet
 * rather than once per record. A snapshot start that reports a later day than the stored one
 * resets the counters and stores through InitSeq.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AppLogs;
using Core;
using Symbols;

namespace Data
{
    public class DataReq
    {
        /// <summary>
        /// nsym and nseq come from 'S' records, nval from 'V', nind from 'I' and lasttime from 'd'.
        /// ltd holds lasttime divided by 86400. ptrades and pbest count the 'T' and 'B' records
        /// processed and are read through PTRADES and PBEST.
        /// </summary>
        private static int nseq, nsym, nind, nval, lasttime, ltd, ptrades, pbest;
        public static string FLtoks = "", OLtoks = "";
        /// <summary>
        /// While set, ProcessData drops any packet whose first byte is 0x21 before it touches any
        /// store; MkReq clears it.
        /// </summary>
        private static bool isLEC = false;
        public static bool FL = false, OL = false;
        private static bool proceed = true;

        public static bool Proceed
        {
            get { return proceed; }
            set { proceed = value; }
        }

        public static int pbfo;
        public static bool isMB;

        /// <summary>
        /// Maps a futures token to whether its first request has already gone out. Unlike
        /// BestOptionDic, it is public and has no lock around it.
        /// </summary>
        public static Dictionary<int, bool> BestFutDic = new Dictionary<int, bool>();
        private static readonly Dictionary<int, bool> BestOptionDic = new Dictionary<int, bool>();

        private static readonly object bodObj = new object();
        public static char tsChar;

        public static int PBESTFO { get { return pbfo; } }
        public static int PTRADES { get { return ptrades; } }
        public static int PBEST { get { return pbest; } }

        /// <summary>
        /// Returns whatever UC.SegmentSubscription gives for the segment that
        /// Symbols.Symbols.Segment reports for the token.
        /// </summary>
        public static bool CheckValidTradeToken(int t)
        {
            var segment = Symbols.Symbols.Segment(t);
            if (!UC.SegmentSubscription(segment))
                return false;

            return true;
        }

        /// <summary>
        /// A null or empty segment gives ""; any other value clears isLEC and yields the single
        /// command "d", with the segment text not written into it.
        /// </summary>
        public static string MkReq(string Segment)
        {
            if (string.IsNullOrEmpty(Segment))
                return "";

            isLEC = false;
            var sb = new StringBuilder();
            sb.Append("d");

            return sb.ToString();
        }

        /// <summary>
        /// Appends "V,&lt;segment&gt;,&lt;nval&gt;;", for example "V,SEG,42;" when the last 'V'
        /// record carried 42.
        /// </summary>
        private static void BuildValueURL(string Segment, StringBuilder sb)
        {
            sb.Append("V");
            sb.Append(",");
            sb.Append(Segment);
            sb.Append("," + nval);
            sb.Append(";");
        }

        /// <summary>
        /// Appends "S,&lt;segment&gt;,&lt;nsym&gt;,&lt;nseq&gt;;" using the pair of counters last
        /// decoded from an 'S' record in ProcessData.
        /// </summary>
        private static void BuildTradeURL(string Segment, StringBuilder sb)
        {
            sb.Append("S");
            sb.Append(",");
            sb.Append(Segment);
            sb.Append("," + nsym);
            sb.Append("," + nseq);
            sb.Append(";");
        }

        /// <summary>
        /// Writes "BFL," once, then one "&lt;token&gt;,&lt;nsym&gt;,&lt;nseq&gt;;" entry per token
        /// in dictionary order. A token whose flag is false is sent as ",0,0" and flagged true, so
        /// later calls send the counters. With {101:false, 202:true}, nsym 5 and nseq 9, the result
        /// is "BFL,101,0,0;202,5,9;". The keys are copied to an array first so the loop can update
        /// flags while it walks them.
        /// </summary>
        private static void MakeFUTBestReq(StringBuilder sb)
        {
            if (BestFutDic == null || BestFutDic.Count <= 0) return;
            var bfAr = new int[BestFutDic.Keys.Count];
            BestFutDic.Keys.CopyTo(bfAr, 0);
            sb.Append("BFL,");
            foreach (var bf in bfAr)
            {
                if (BestFutDic[bf])
                {
                    sb.Append(bf);
                    sb.Append("," + nsym);
                    sb.Append("," + nseq);
                    sb.Append(";");
                    continue;
                }

                sb.Append(bf);
                sb.Append(",0");
                sb.Append(",0");
                sb.Append(";");

                BestFutDic[bf] = true;
            }
        }
        /// <summary>
        /// Sets or overwrites the token's flag under bodObj. Passing false makes the next option
        /// request send that token with zero counters.
        /// </summary>
        public static void AddBestoptiontoken(int tok, bool opt)
        {
            lock (bodObj)
            {
                if (BestOptionDic == null)
                    return;
                BestOptionDic[tok] = opt;
            }
        }
        /// <summary>
        /// Removing a token that is not present does nothing.
        /// </summary>
        public static void RemoveBestoptiontoken(int otok)
        {
            lock (bodObj)
            {

                if (BestOptionDic == null || !BestOptionDic.ContainsKey(otok))
                    return;

                BestOptionDic.Remove(otok);
            }
        }
        /// <summary>
        /// Copies the entries under the lock so MakeOptionBestReq can loop over a fixed list while
        /// AddBestoptiontoken takes the same lock and changes the dictionary.
        /// </summary>
        private static IEnumerable<KeyValuePair<int, bool>> GetBestOptionsValue()
        {
            var opttok = new List<KeyValuePair<int, bool>>();
            lock (bodObj)
                opttok.AddRange(BestOptionDic.Select(res => new KeyValuePair<int, bool>(res.Key, res.Value)));

            return opttok;
        }

        /// <summary>
        /// Unlike the futures form, "BOL," is repeated before every token. {7:false} gives
        /// "BOL,7,0,0;" and leaves token 7 flagged true.
        /// </summary>
        private static void MakeOptionBestReq(StringBuilder sb)
        {
            var optTok = GetBestOptionsValue();

            foreach (var tokVal in optTok)
            {
                sb.Append("BOL,");
                var tok = tokVal.Key;
                if (tokVal.Value)
                {
                    sb.Append(tok);
                    sb.Append("," + nsym);
                    sb.Append("," + nseq);
                    sb.Append(";");
                    continue;
                }

                sb.Append(tok);
                sb.Append(",0");
                sb.Append(",0");
                sb.Append(";");
                AddBestoptiontoken(tok, true);

            }
        }

        /// <summary>
        /// The entry "XT,NC,X&lt;tsChar&gt;;" is added only when FeatureMaster.PECASH and PEFO are
        /// both 'R' and tsChar is not the NUL character.
        /// </summary>
        private static void MakeTopStocksReq(StringBuilder sb)
        {
            if (FeatureMaster.PECASH == 'R' && FeatureMaster.PEFO == 'R' && tsChar != '\0')
            {
                sb.Append("XT,NC,X");
                sb.Append(tsChar);
                sb.Append(";");
            }
        }

        private static void MakeMktBreadthReq(StringBuilder sb)
        {
        }

        /// <summary>
        /// A record is a command byte followed by a payload. Unknown command bytes consume only the
        /// tag byte, and the walk goes on with the next byte. EndUpdate failures are caught and
        /// logged apart from record failures, so they do not reach the caller.
        /// </summary>
        public static void ProcessData(byte[] d)
        {

            if (isLEC && d[0] == 0x21) return;

            Symbol.BeginUpdate();
            Index.BeginUpdate();
            Trades.BeginUpdate();


            var posn = 0;
            while (posn < d.Length)
            {
                // A failing record is logged and the rest of the packet is dropped, since posn may
                // be inside that record.
                try
                {
                    var cmd = d[posn++];

                    switch ((char)cmd)
                    {

                        case 'd': //SnapshotStartMessage
                            // lasttime is a count of seconds, and dividing by 86400 gives a day
                            // number: for example, 1,000,000 gives day 11. The first snapshot only
                            // records that day. A later day resets everything through InitSeq.
                            posn = Utils.DecQty(d, posn, ref lasttime);
                            var dt = lasttime / 86400;
                            if (ltd == 0)
                                ltd = dt;
                            else if (dt > ltd)
                            {
                                ltd = dt;
                                InitSeq();
                                // Returning here leaves the rest of the packet unread and skips
                                // the EndUpdate calls below.
                                return;
                            }
                            // Runs for the first snapshot and for same-day or earlier snapshots,
                            // and passes the raw seconds value on as the last trade date.
                            DateUpdater.UpdateLTDate(lasttime);
                            break;

                        case 'I': //IndexMessage
                            // The payload is a number followed by name text ending in a newline
                            // byte.
                            posn = Utils.DecQty(d, posn, ref nind);
                            var index = GetIndexName(d, ref posn);
                            Index.IndexName(nind, index.Trim());
                            break;

                        case 'S': //SymbolIndexMapping
                            // This pair is what BuildTradeURL and the best-price requests echo
                            // back.
                            posn = Utils.DecQty(d, posn, ref nsym);
                            posn = Utils.DecQty(d, posn, ref nseq);
                            break;

                        case 'T': //Trade or TopTradeRecord or BestFivePlusRecord
                            posn = Trades.UpdateTrades(d, posn, 0);
                            ptrades++;
                            break;

                        case 'B': //Best or BestRecord (A record of best bid and best offer)
                            posn = Symbol.SymbolBest(d, posn, 0);
                            pbest++;
                            break;

                        case 'P': // MBP or MBP Normal:
                            MBP.BeginUpdate();
                            // FeatureMaster.MBPCmd "PN" picks UpdateMBPN; any other value uses
                            // UpdateMBP. Here the MBP notice bracket wraps each record, not the
                            // whole packet.
                            posn = FeatureMaster.MBPCmd == "PN" ? MBP.UpdateMBPN(d, posn) : MBP.UpdateMBP(d, posn);
                            MBP.EndUpdate();
                            break;

                        case 'V': //SymbolIndexMappingRequest
                            posn = Utils.DecQty(d, posn, ref nval);
                            break;

                        case 'O': //OpenPrice
                            posn = Symbol.SymbolOpen(d, posn, 0);
                            break;

                        case 'H': //HighPrice
                            posn = Symbol.SymbolHigh(d, posn, 0);
                            break;

                        case 'L': //Low price
                            posn = Symbol.SymbolLow(d, posn, 0);
                            break;

                        case 'C': // Close Price
                            posn = Symbol.SymbolClose(d, posn, 0);
                            break;

                        case 'N': //Open Interest
                            posn = Symbol.SymbolOI(d, posn, 0);
                            break;

                        case 'o': //Index Open
                            posn = Index.IndexOpen(d, posn, 0);
                            break;

                        case 'h': //Index High
                            posn = Index.IndexHigh(d, posn, 0);
                            break;

                        case 'l': //Index Low
                            posn = Index.IndexLow(d, posn, 0);
                            break;

                        case 'c': //Index Close
                            posn = Index.IndexClose(d, posn, 0);
                            break;

                        case 'i': //Index Value
                            // Index values are stamped with lasttime from the latest 'd' record,
                            // which feeds Index's intraday time series.
                            posn = Index.IndexVal(d, posn, lasttime);
                            break;

                        case 'W': //AverageTradePriceMessage
                            posn = Symbol.SymbolAvg(d, posn, 0);
                            break;

                        case 'J': //AllTimeHighRecord
                            posn = Symbol.AllTimeSymbolHigh(d, posn, 0);
                            break;

                        case 'K': //AllTimeLowRecord
                            posn = Symbol.AllTimeSymbolLow(d, posn, 0);
                            break;

                        case 'X':
                            // 'X' records carry a second type byte. 'C', 'F' and 'B' go to
                            // MB.UpdateMB with that byte, and any other value goes to TS.UpdateTS.
                            var extype = (char)d[posn++];
                            switch (extype)
                            {
                                case 'C':  // Market Breadth for Cash
                                case 'F':
                                case 'B':
                                    posn = MB.UpdateMB(d, posn, extype);
                                    break;
                                default:
                                    posn = TS.UpdateTS(d, posn);
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception x)
                {
                    Logs.Write(x, "DataReq Byte Process");
                    break;
                }
            }

            try
            {
                Symbol.EndUpdate();
                Index.EndUpdate();
                Trades.EndUpdate();
            }
            catch (Exception x)
            {
                Logs.Write(x, "DataReq EndUpdate");
            }
        }


        /// <summary>
        /// Zeroes nseq, nsym, nval and nind; lasttime, ltd, ptrades and pbest are left as they are.
        /// It then rebuilds the Symbol, Trades and Index stores and empties
        /// LoginManager.TradingDates.
        /// </summary>
        public static void InitSeq()
        {
            nseq = nsym = nval = nind = 0;
            Symbol.Init();
            Trades.Init();
            Index.Init();
            LoginManager.TradingDates.Clear();
        }

        /// <summary>
        /// Reads bytes from p up to a newline byte and leaves p just past it; the newline is not
        /// kept. If no newline is found, reading runs off the array and throws, and ProcessData's
        /// catch logs that and ends the packet.
        /// </summary>
        private static string GetIndexName(byte[] d, ref int p)
        {
            var s = "";
            char c;
            while (true)
            {
                var x = d[p++];
                c = (char)x;
                if (x == '\n') break;
                s += c;
            }

            return s.Trim();
        }
    }
}
