/*
 * Decodes binary market-feed buffers into updates on Symbol, Index, Trades and related stores.
 * PutData queues each buffer on a static BlockingCollection. A single background task, started by
 * the static constructor, takes the buffers in order and passes each one to ProcessData.
 * ProcessData walks a buffer message by message: a one-byte type code picks a parser, which reads
 * fixed-width fields at the current offset with BitConverter (in the machine's byte order) and
 * returns the offset just past the message. Symbol, Index and Trades updates for one buffer are
 * bracketed by BeginUpdate and EndUpdate.
 */
using System;
using System.Collections.Concurrent;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AppLogs;
using static Core.LoginManager;

namespace Data
{
    public class DataParse
    {
        /// <summary>
        /// _ltd holds the day number (time / 86400) of the last 'd' message, and _lasttime holds
        /// that raw time. A _ltd of zero means no time message has arrived yet.
        /// </summary>
        static int _ltd, _lasttime;

        /// <summary>
        /// Hands buffers from any PutData caller to the single consumer, which processes them in
        /// the order they were added.
        /// </summary>
        private static readonly BlockingCollection<byte[]> DataCollection;

        static DataParse()
        {
            // The static constructor runs once before the class is first used, so the consumer
            // task exists before the first PutData adds anything.
            DataCollection = new BlockingCollection<byte[]>();
            Task.Factory.StartNew(ProcessRaw);
        }

        private static void ProcessRaw()
        {
            while (true)
            {
                // Take blocks while the queue is empty, so the loop waits rather than spins.
                var d = DataCollection.Take();
                try
                {
                    ProcessData(d);
                }
                catch (Exception e)
                {
                    // A buffer that throws is logged and dropped, and the loop goes on to the next
                    // buffer so the consumer keeps running.
                    Logs.Error(e);
                }
            }
        }

        public static void PutData(byte[] d)
        {
            DataCollection.Add(d);
        }

        private static void ProcessData(byte[] data)
        {
            var p = 0;
            // These Begin calls pair with the End calls after the loop, which run even when the
            // loop breaks early on an error.
            Symbol.BeginUpdate();
            Index.BeginUpdate();
            Trades.BeginUpdate();
            // prev exists only to report the code before an unknown one in the debug log.
            char prev = ' ';
            char dataChar= ' ';
            while (p < data.Length)
            {
                try
                {
                    
                    prev = dataChar;
                    // Each message starts with a one-byte type code, after which p points at its
                    // payload. Each parser returns the offset after its payload, so one parser
                    // that reads the wrong length misaligns every later message in the buffer.
                    dataChar = (char)data[p++];
                    switch (dataChar)
                    {
                        case '1':
                            p = MarketStatusParse(data, p);
                            break;
                        case '2':
                            p = ExchangeMessageParse(data, p);
                            break;
                        case 'z':
                            // The 'z' payload is 50 bytes of ASCII text. Text starting with the
                            // connection-success phrase, in any case, marks the TCP client as
                            // connected. It then runs the watch-list subscribe with snapshot,
                            // followed by Subscribe in a continuation.
                            var cm = Encoding.ASCII.GetString(data, p, 50); p += 50;
                            Logs.Debug($"z: {cm}");
                            if (cm.ToLower().StartsWith("client connection successful"))
                            {
                                IsTcpClientConnect = true;
                                try
                                {
                                    Task.Run(
                                        async () =>
                                        {
                                            // The check runs first so that a cancelled session
                                            // starts no snapshot subscription.
                                            if (CancellationTokenSource.IsCancellationRequested) return;
                                            await DataParseSnap.WatchListItemSubscribeWithSnap(CancellationTokenSource);
                                        }, CancellationTokenSource.Token).ContinueWith(
                                        t => { DataParseSnap.Subscribe(CancellationTokenSource); }, cancellationToken: CancellationTokenSource.Token);

                                }
                                catch (AggregateException)
                                {

                                }
                            }

                            break;
                        case 'd':
                            // The 'd' payload is one 4-byte time value. Dividing by 86400 gives a
                            // day count: 172799 gives day 1 and 172800 gives day 2. A time whose
                            // day is lower than _ltd changes nothing.
                            _lasttime = BitConverter.ToInt32(data, p);
                            p += 4;
                            //3. get timestamp
                            var clock = (_lasttime / 86400);
                            //4. first time init
                            if (_ltd == 0)
                            {
                                _ltd = clock;
                            }
                            else if (clock > _ltd) //on new day, reassing data to 0 for all symbols
                            {
                                Logs.Debug("Resetting Sequence...");
                                _ltd = clock;
                                // Moving to a later day clears trades and trading dates through
                                // InitSeq.
                                InitSeq();
                            }
                            // The latest time is passed on with every 'd' message, not only when
                            // the day changes.
                            DateUpdater.UpdateLTDate(_lasttime);
                            break;
                        case 'T':
                            p = TradeDataParse(data, p);
                            break;
                        case 'B':
                            p = BestDataParse(data, p);
                            break;
                        case 'b':
                            p = BestDataParsewithTotal(data, p);
                            break;
                        case 'x':
                            p = BestDataParsewithTotalV2(data, p);
                            break;
                        case 'V':
                            p = RefDataParse(data, p);
                            break;
                        case 'O':
                            p = OpenValParse(data, p);
                            break;
                        case 'H':
                            p = HighValParse(data, p);
                            break;
                        case 'L':
                            p = LowValParse(data, p);
                            break;
                        case 'C':
                            p = CloseValueParse(data, p);
                            break;
                        case 'W':
                            p = AvgPriceParse(data, p);
                            break;
                        case 'N':
                            p = OpenInterestValParse(data, p);
                            break;
                        case 'J':
                            p = AthighValParse(data, p);
                            break;
                        case 'K':
                            p = AtlowValParse(data, p);
                            break;
                        case 'P':
                            // MBP is bracketed per message, while Symbol, Index and Trades are
                            // bracketed per buffer.
                            MBP.BeginUpdate();
                            p = MBP.UpdateMBP(data, p);
                            MBP.EndUpdate();
                            break;
                        case 'i':
                            p = IndexDataParse(data, p);
                            break;
                        case 'X':
                            // Market breadth: the kind ('C' cash, 'F' F&O, 'B' BSE cash), then the record MB reads.
                            p = MB.UpdateMB(data, p + 1, (char)data[p]);
                            break;
                        // A zero byte consumes only itself, so zero padding is skipped one byte at
                        // a time.
                        case '\0':
                            break;
                        default:
                            // An unknown code consumes only its own byte, so the bytes that follow
                            // it are read as type codes.
                            Logs.Debug($"Unknown: {dataChar}, Prev: {prev}");
                            break;
                    }

                }
                catch (Exception e)
                {
                    // On a failure the rest of the buffer is dropped, since p may be inside a
                    // message.
                    Logs.Write(e, "DataParser Byte Process");
                    // BitConverter and Encoding throw when fewer bytes remain than a field needs,
                    // so a truncated final message ends up here.
                    break;
                }
            }
            // The three EndUpdate calls share one try, so a throw from one of them skips those
            // after it.
            try
            {
                Symbol.EndUpdate();
                Index.EndUpdate();
                Trades.EndUpdate();
            }
            catch (Exception e)
            {
                Logs.Write(e, "DataParser EndUpdate");
            }
        }

        /// <summary>
        /// Layout: 2-byte code, 4-byte time, 2-byte text length, then that many ASCII bytes. A
        /// 12-byte text makes the message 20 bytes.
        /// </summary>
        private static int ExchangeMessageParse(byte[] data, int p)
        {
            // t is kept only for the debug log line.
            int t = p;
            //1. Get code : 2 bytes
            var code = BitConverter.ToInt16(data, p);
            p += 2;

            //2. Get time : 4 bytes
            var time = BitConverter.ToInt32(data, p);
            p += 4;

            //3. Get the filter length
            var tlen = BitConverter.ToInt16(data, p);
            p += 2;

            //4. Get the filter reason : tlen
            var reason = Encoding.ASCII.GetString(data, p, tlen); p += tlen;

            ExchangeMessages.PostMessage(code, time, reason);
            Logs.Debug($"Msg: {tlen}, {reason.Length}, {reason}, p1: {t}, p2: {p}");
            return p;
        }
        
        /// <summary>
        /// Fixed 8 bytes: 2-byte code, 4-byte time, 2-byte status.
        /// </summary>
        private static int MarketStatusParse(byte[] data, int p)
        {

            //1. Get code : 2 bytes
            var code = BitConverter.ToInt16(data, p);
            p += 2;

            //2. Get time : 4 bytes
            var time = BitConverter.ToInt32(data, p);
            p += 4;

            //3. Get the status
            var status = BitConverter.ToInt16(data, p);
            p += 2;

            MarketOperationalStatus.PostStatus(code, time, status);
            return p;
        }

        /// <summary>
        /// Layout: 4-byte token, then 4-byte value. The value is cast to uint, so a negative bit
        /// pattern becomes large: -1 becomes 4294967295.
        /// </summary>
        private static int OpenInterestValParse(byte[] data, int p)
        {
            //2. Get Symbol: 4 bytes
            var token = BitConverter.ToInt32(data, p);
            p += 4;

            //1. Get Value 
            var value = BitConverter.ToInt32(data, p);
            p += 4;

            Symbol.SymbolOI(token, (uint)value);
            return p;
        }

        /// <summary>
        /// The same 8-byte token-then-value layout as open interest, but the signed value is passed
        /// unchanged. Close, low, high, open and the all-time high and low use this layout too.
        /// </summary>
        private static int AvgPriceParse(byte[] data, int p)
        {
            //2. Get Symbol: 4 bytes
            var token = BitConverter.ToInt32(data, p);
            p += 4;

            //1. Get AVERAGE 
            var avg = BitConverter.ToInt32(data, p);
            p += 4;

            Symbol.SymbolAvg(token, avg);
            return p;
        }

        private static int CloseValueParse(byte[] data, int p)
        {
            //2. Get Symbol: 4 bytes
            var token = BitConverter.ToInt32(data, p);
            p += 4;

            //1. Get Value 
            var value = BitConverter.ToInt32(data, p);
            p += 4;

            Symbol.SymbolClose(token, value);
            return p;
        }

        private static int LowValParse(byte[] data, int p)
        {
            //2. Get Symbol: 4 bytes
            var token = BitConverter.ToInt32(data, p);
            p += 4;

            //1. Get Value 
            var value = BitConverter.ToInt32(data, p);
            p += 4;
            Symbol.SymbolLow(token, value);
            return p;
        }

        private static int HighValParse(byte[] data, int p)
        {
            //2. Get Symbol: 4 bytes
            var token = BitConverter.ToInt32(data, p);
            p += 4;

            //1. Get Value 
            var value = BitConverter.ToInt32(data, p);
            p += 4;

            Symbol.SymbolHigh(token, value);
            return p;
        }

        private static int OpenValParse(byte[] data, int p)
        {
            //2. Get Symbol: 4 bytes
            var token = BitConverter.ToInt32(data, p);
            p += 4;

            //1. Get Value 
            var value = BitConverter.ToInt32(data, p);
            p += 4;

            Symbol.SymbolOpen(token, value);
            return p;
        }

        /// <summary>
        /// All-time high uses the same 8-byte layout and goes to a separate setter from the daily
        /// high.
        /// </summary>
        private static int AthighValParse(byte[] data, int p)
        {
            //2. Get Symbol: 4 bytes
            var token = BitConverter.ToInt32(data, p);
            p += 4;
            //1. Get Value 
            var value = BitConverter.ToInt32(data, p);
            p += 4;
            Symbol.AllTimeSymbolHigh(token, value);
            return p;
        }

        /// <summary>
        /// All-time low mirrors the all-time high above.
        /// </summary>
        private static int AtlowValParse(byte[] data, int p)
        {
            //2. Get Symbol: 4 bytes
            var token = BitConverter.ToInt32(data, p);
            p += 4;
            //1. Get Value 
            var value = BitConverter.ToInt32(data, p);
            p += 4;
            Symbol.AllTimeSymbolLow(token, value);
            return p;
        }

        /// <summary>
        /// Layout: a 22-byte ASCII name, then six 4-byte ints, for 46 bytes in all. IndexVal
        /// receives the second int (per) before the first (value).
        /// </summary>
        private static int IndexDataParse(byte[] data, int p)
        {
            //get name
            var name = Encoding.ASCII.GetString(data, p, 22);
            p += 22;
            //2. Get token: 4 bytes
            var value = BitConverter.ToInt32(data, p);
            p += 4;

            //2. Get level: 4 bytes
            var per = BitConverter.ToInt32(data, p);
            p += 4;

            //2. Get open: 4 bytes
            var open = BitConverter.ToInt32(data, p);
            p += 4;

            //2. Get high: 4 bytes
            var high = BitConverter.ToInt32(data, p);
            p += 4;

            //2. Get low: 4 bytes
            var low = BitConverter.ToInt32(data, p);
            p += 4;

            //2. Get close: 4 bytes
            var close = BitConverter.ToInt32(data, p);
            p += 4;

            // Each setter gets the name with surrounding whitespace removed, so a padded name
            // matches its trimmed key.
            Index.IndexVal(name.Trim(), per, value);
            Index.IndexOpen(name.Trim(), open);
            Index.IndexHigh(name.Trim(), high);
            Index.IndexLow(name.Trim(), low);
            Index.IndexClose(name.Trim(), close);
            return p;
        }

        /// <summary>
        /// The 'V' record is a token followed by six ints, 28 bytes in all. It sets the same fields
        /// as the single-value messages, in the same order, with OI cast to uint.
        /// </summary>
        private static int RefDataParse(byte[] data, int p)
        {
            //2. Get Symbol: 4 bytes
            var token = BitConverter.ToInt32(data, p);
            p += 4;

            //2. Get open: 4 bytes
            var open = BitConverter.ToInt32(data, p);
            p += 4;

            //2. Get high: 4 bytes
            var high = BitConverter.ToInt32(data, p);
            p += 4;

            //2. Get low: 4 bytes
            var low = BitConverter.ToInt32(data, p);
            p += 4;

            //2. Get close: 4 bytes
            var close = BitConverter.ToInt32(data, p);
            p += 4;

            //2. Get avg: 4 bytes
            var avg = BitConverter.ToInt32(data, p);
            p += 4;

            //2. Get oi: 4 bytes
            var oi = BitConverter.ToInt32(data, p);
            p += 4;

            Symbol.SymbolOpen(token, open);
            Symbol.SymbolHigh(token, high);
            Symbol.SymbolLow(token, low);
            Symbol.SymbolClose(token, close);
            Symbol.SymbolAvg(token, avg);
            Symbol.SymbolOI(token, (uint)oi);
            return p;
        }

        /// <summary>
        /// The 'B' record is five 4-byte ints, 20 bytes: token, bid price, bid quantity, ask price,
        /// ask quantity.
        /// </summary>
        private static int BestDataParse(byte[] data, int p)
        {
            //2. Get Symbol: 32 bits=4 bytes
            var token = BitConverter.ToInt32(data, p);
            p += 4;

            //3. Get Bid : 4 bytes
            var bp = BitConverter.ToInt32(data, p);
            p += 4;

            //5. Get Bid quantity: 4 bytes
            var bq = BitConverter.ToInt32(data, p);
            p += 4;

            //the ask's fields
            //9. Get Ask: 4 bytes
            var sp = BitConverter.ToInt32(data, p);
            p += 4;

            //11. Get ask quantity 4 bytes
            var sq = BitConverter.ToInt32(data, p);
            p += 4;

            Symbol.SymbolBest(token, bp, bq, sp, sq);
            return p;
        }

        /// <summary>
        /// The 'b' record is the 'B' layout plus two 8-byte totals, 36 bytes in all.
        /// </summary>
        private static int BestDataParsewithTotal(byte[] data, int p)
        {
            //2. Get Symbol: 32 bits=4 bytes
            var token = BitConverter.ToInt32(data, p);
            p += 4;

            //3. Get Bid : 4 bytes
            var bp = BitConverter.ToInt32(data, p);
            p += 4;

            //5. Get Bid quantity: 4 bytes
            var bq = BitConverter.ToInt32(data, p);
            p += 4;

            //the ask's fields
            //9. Get Ask: 4 bytes
            var sp = BitConverter.ToInt32(data, p);
            p += 4;

            //11. Get ask quantity 4 bytes
            var sq = BitConverter.ToInt32(data, p);
            p += 4;

            var Ttq = BitConverter.ToInt64(data, p);
            p += 8;
            var Tsq = BitConverter.ToInt64(data, p);
            p += 8;

            Symbol.SymbolBestwithTotal(token, bp, bq, sp, sq, Ttq, Tsq);
            return p;
        }

        /// <summary>
        /// The 'x' record is the 'B' layout plus two 4-byte totals widened to long, 28 bytes in
        /// all. Both 'b' and 'x' then reach the same Symbol method.
        /// </summary>
        private static int BestDataParsewithTotalV2(byte[] data, int p)
        {
            //2. Get Symbol: 32 bits=4 bytes
            var token = BitConverter.ToInt32(data, p);
            p += 4;

            //3. Get Bid : 4 bytes
            var bp = BitConverter.ToInt32(data, p);
            p += 4;

            //5. Get Bid quantity: 4 bytes
            var bq = BitConverter.ToInt32(data, p);
            p += 4;

            //the ask's fields
            //9. Get Ask: 4 bytes
            var sp = BitConverter.ToInt32(data, p);
            p += 4;

            //11. Get ask quantity 4 bytes
            var sq = BitConverter.ToInt32(data, p);
            p += 4;

            long Ttq = BitConverter.ToInt32(data, p);
            p += 4;
            long Tsq = BitConverter.ToInt32(data, p);
            p += 4;

            Symbol.SymbolBestwithTotal(token, bp, bq, sp, sq, Ttq, Tsq);
            return p;
        }

        /// <summary>
        /// The 'T' record is five 4-byte ints, 20 bytes: token, buy/sell, price, quantity, time.
        /// </summary>
        private static int TradeDataParse(byte[] data, int p)
        {
            //token
            var token = BitConverter.ToInt32(data, p);
            p += 4;

            //buy seller
            var buySel = BitConverter.ToInt32(data, p);
            p += 4;

            //price
            var ltp = BitConverter.ToInt32(data, p);
            p += 4;

            //qty
            var ltq = BitConverter.ToInt32(data, p);
            p += 4;

            //ltt
            var ltt = BitConverter.ToInt32(data, p);
            p += 4;

            Trades.UpdateTrades(token, buySel, ltp, ltq, ltt);
            return p;
        }

        /// <summary>
        /// Also called on a day change from the 'd' handler, and it runs on the consumer thread in
        /// that case.
        /// </summary>
        public static void InitSeq()
        {
            Trades.Init();
            TradingDates.Clear();
        }
        /// <summary>
        /// Read when the connection-success message arrives, both to check for cancellation and to
        /// pass to the subscribe calls, so it has to be set before that message.
        /// </summary>
        public static CancellationTokenSource CancellationTokenSource { get; set; }
    }

}
