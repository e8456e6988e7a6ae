/*
 * Keeps per-market cash and futures turnover figures in static dictionaries that other code reads
 * by market id, plus a cached turnover history per market. The static constructor starts a
 * background thread that calls GetTurnOver once a minute while Core.AppFrame.IsNavPnl is true.
 * GetTurnOver asks the market-stats endpoint about each active broker market, stores the sums,
 * then raises "MktTurnOverUpdate". Process, DOEQProcess, DoFOProcess and AddIndTO build the same
 * dictionaries from per-symbol values instead. MktTurnoverHistoryReq downloads history once per
 * market and parses it into crore amounts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Data;
using AppLogs;
using Symbols;


namespace Prog
{
    // Calculate toal value done in Market
    // Both in Cash & FO
    public class MktTurnOverCalc
    {
        static readonly Thread t;
        static MktTurnOverCalc mtobj;
        /// <summary>
        /// Scratch totals shared by all markets; each is reset to 0 before a market is summed.
        /// </summary>
        static double cashtot, fotot;
        /// <summary>
        /// Keyed by market id; each refresh overwrites a market's value in place, so markets
        /// missing from a later pass keep their old figure.
        /// </summary>
        static readonly Dictionary<int, double> TurnOverCash;
        static readonly Dictionary<int, double> TurnOverFO;
        /// <summary>
        /// Per-market index turnover lists; GetTurnOver and Process both replace this with a new,
        /// empty dictionary.
        /// </summary>
        static Dictionary<int, List<TurnOver>> mktto;
        /// <summary>
        /// Loop flag for Start; once cleared, the loop ends after its current sleep.
        /// </summary>
        static bool proceed = true;

        /// <summary>
        /// Built once during static initialization; a market name is appended for each request.
        /// </summary>
        static string mktBreadthStaticUrl = Core.LoginManager.HttpProtocal + Core.LoginManager.AnalyticsIP + "/api/MarketStats/";


        /// <summary>
        /// Runs once, before the first use of any static member, so the first call such as
        /// CashTurnOver also starts the polling thread. IsBackground means the thread does not keep
        /// the process alive.
        /// </summary>
        static MktTurnOverCalc()
        {
            TurnOverCash = new Dictionary<int, double>();
            TurnOverFO = new Dictionary<int, double>();

            t = new Thread(Start) { IsBackground = true, Name = "Market Turn Over thread" };
            t.Start();
        }

        /// <summary>
        /// Clearing the shared flag from any instance's finalizer stops the single static polling
        /// loop.
        /// </summary>
        ~MktTurnOverCalc()
        {
            proceed = false;
        }

        /// <summary>
        /// Creating an instance makes the static constructor run first, which starts the thread if
        /// it is not already running.
        /// </summary>
        public static void MktTurnOver()
        {
            mtobj = new MktTurnOverCalc();
        }
        
        /// <summary>
        /// Sleeps 60,000 ms after every check, whether or not a fetch happened, so the first fetch
        /// can start as soon as the thread runs.
        /// </summary>
        static void Start()
        {
            while (proceed)
            {
                if (Core.AppFrame.IsNavPnl)
                    GetTurnOver();

                Thread.Sleep((int)(60 * 1000));
            }
        }
        
        
        /// <summary>
        /// async void: callers such as Start and CashTurnOver continue at the first await and never
        /// see its result or exceptions, which is why the catch swallows everything.
        /// </summary>
        static async void GetTurnOver()
        {
            try
            {
                // Nothing is added to mktto here, so after this pass IndicesTurnOver returns null
                // for every market until Process runs.
                mktto = new Dictionary<int, List<TurnOver>>();
                for (int i = 0; i < Core.UC.GetBrokerMktCount(); i++)
                {
                    int mid = Core.UC.GetBrokerMktID(i);
                    if(Core.UC.IsActiveMarket(mid))
                    {
                        string mname = Core.UC.GetMarketName(mid);
                        double eqTOvalue = await GetMarketTurnOver(mktBreadthStaticUrl + mname);
                        double newtunover = double.Parse(eqTOvalue.ToString());
                        if (TurnOverCash.ContainsKey(mid))
                            TurnOverCash[mid] = newtunover;
                        else
                            TurnOverCash.Add(mid, newtunover);

                        // Futures turnover is fetched only when the FUTMKTTURNOVER feature is
                        // accepted and PEFO is 'A'; otherwise TurnOverFO keeps its earlier values.
                        if (Core.FeatureMaster.AcceptedSilent("FUTMKTTURNOVER") && Core.FeatureMaster.PEFO == 'A')
                        {
                            double foTOvalue = await GetMarketTurnOver(mktBreadthStaticUrl + mname + "/ALL FUTURES");
                            double foturnover = double.Parse(foTOvalue.ToString());
                            if (TurnOverFO.ContainsKey(mid))
                                TurnOverFO[mid] = foturnover;
                            else
                                TurnOverFO.Add(mid, foturnover);

                        }
                    }
                }
                // Raise updated event
                Core.EventManager.Invoke("MktTurnOverUpdate", null);
            }
            catch (Exception)
            { /* Ignore */ }
        }


        /// <summary>
        /// Returns 0 without a request for URLs ending in MCX (any case), on a null response, or on
        /// an exception, which is logged. Otherwise it returns the sum of the three value fields:
        /// unchanged 10 + advances 200 + declines 150 gives 360. A ".../MCX/ALL FUTURES" URL does
        /// not end in MCX, so that request is still made.
        /// </summary>
        static async Task<double> GetMarketTurnOver(string url)
        {
            double turnOver = 0;
            if (url.ToUpper().EndsWith("MCX"))
                return turnOver;

            try
            {
                string dartsToken = Core.LoginManager.DartsToken;
                
                // make api call
                MarketBreadthData apiData = await EndPointService.GetApiDataAsync<MarketBreadthData>(url);
                if (apiData != null)
                {
                    turnOver = apiData.UnchangedValue + apiData.AdvancesValue + apiData.DeclinesValue;
                    return turnOver;
                }
                return turnOver;
            }
            catch (Exception e)
            {
                Logs.Write(e);
                return 0;
            }
        }
        /// <summary>
        /// Rebuilds mktto from scratch, then for each broker market stores the cash total and
        /// appends index turnovers. The update event is raised once per market, not once at the
        /// end.
        /// </summary>
        static void Process()
        {
            try
            {
                // add all market (using unique market id) in processing list
                mktto = new Dictionary<int, List<TurnOver>>();

                for(int i=0; i<Core.UC.GetBrokerMktCount(); i++)
                {
                    int m = Core.UC.GetBrokerMktID(i);
                    DOEQProcess(m);

                    // market indexes
                    string[] indices = SIMap.Indices(m, "M");
                    if (indices != null)
                        AddIndTO(indices, m);

                    // Raise updated event
                    Core.EventManager.Invoke("MktTurnOverUpdate", null);
                }
            }
            catch (Exception e)
            {
                Logs.Write(e, "Market TurnOver EQ Process");
            }
        }


        /// <summary>
        /// If the market has no cash token list, the method returns early and leaves any earlier
        /// TurnOverCash entry unchanged.
        /// </summary>
        static void DOEQProcess(int m)
        {
            cashtot = 0;

            // get all cash token
            List<int> cashTokens = Symbols.Symbols.CashTokens(m);
            if (cashTokens == null)
                return;

            cashtot = AddMktTO(cashTokens);

            if (TurnOverCash.ContainsKey(m))
                TurnOverCash[m] = cashtot;
            else
                TurnOverCash.Add(m, cashtot);
        }


        /// <summary>
        /// Only markets whose FO token list is not null are updated, and the event is raised for
        /// each of them.
        /// </summary>
        static void DoFOProcess()
        {
            try
            {
                for(int i=0; i<Core.UC.GetBrokerMktCount(); i++)
                {
                    int m = Core.UC.GetBrokerMktID(i);

                    fotot = 0;

                    // get all FO tokens
                    List<int> foTokens = Symbols.Symbols.FODerivative(m);
                    if(foTokens != null)
                    {
                        fotot = AddMktTO(foTokens);

                        if (TurnOverFO.ContainsKey(m))
                            TurnOverFO[m] = fotot;
                        else
                            TurnOverFO.Add(m, fotot);

                        // Raise updated event
                        Core.EventManager.Invoke("MktTurnOverUpdate", null);
                    }
                }
            }
            catch (Exception e)
            {
                Logs.Write(e, "Market TurnOver FO Process");
            }
        }


        /// <summary>
        /// Currency (CUR) tokens are skipped. Option types CA/CE/PA/PE are valued as (average price
        /// + strike) × total volume: avg 12.5, strike 100, vol 40 gives 4500. Other tokens use
        /// their total value. A field that fails to parse counts as 0.
        /// </summary>
        static double AddMktTO(List<int> tokens)
        {
            double totVal = 0;

            for (int j = 0; j < tokens.Count; j++)
            {
                if (Symbols.Symbols.AssetClass(tokens[j]) == "CUR")
                    continue;

                // total turnover = (avgprice + strke price) * totVol for options
                // for other securities totval shoudl be considered
                double totvalue = 0;
                string opType = Symbols.Symbols.OPType(tokens[j]);

                if (opType == "CA" || opType == "CE" || opType == "PA" || opType == "PE")
                {
                    double avgprc = 0;
                    int strprice = 0;
                    int vol = 0;
                    double.TryParse(Symbol.Value(tokens[j], "SYMBOL_AVG"), out avgprc);

                    int.TryParse(Symbol.Value(tokens[j], "SYMBOL_TOTVOL"), out vol);
                    // Strike is parsed as an int, so a text like "101.5" fails to parse and leaves
                    // strprice at 0.
                    int.TryParse(Symbols.Symbols.StrikePrice(tokens[j]), out strprice);
                    totvalue = (avgprc + strprice) * vol;
                }
                else
                    double.TryParse(Symbol.Value(tokens[j], "SYMBOL_TOTVAL"), out totvalue);

                totVal += totvalue;

            }

            // total value done for market
            return totVal;
        }


        /// <summary>
        /// Builds one TurnOver entry for each index name, even when the index has no mapped tokens;
        /// such an entry has value 0. The list is then appended to the market's existing list or
        /// added as a new one.
        /// </summary>
        static void AddIndTO(string[] ind, int m)
        {
            List<TurnOver> li = new List<TurnOver>();
            for (int i = 0; i < ind.Length; i++)
            {
                double indval = 0;
                List<int> tokens = SIMap.MappedTokensList(m, ind[i]);
                if(tokens != null)
                {
                    // The lambda adds into the captured indval, so each index's total includes
                    // only its own tokens.
                    tokens.ForEach(t =>
                    {
                        double totVal = 0;
                        double.TryParse(Symbol.Value(t, "SYMBOL_TOTVAL"), out totVal);
                        indval += totVal;
                    });
                }

                li.Add(new TurnOver(ind[i], indval));
            }

            if (mktto.ContainsKey(m))
                mktto[m].AddRange(li.ToArray());
            else
                mktto.Add(m, li);
        }


        /// <summary>
        /// An empty dictionary starts a fetch, but the call returns before the fetch finishes, so
        /// an early call usually yields 0. Unknown market ids also yield 0.
        /// </summary>
        public static double CashTurnOver(int m)
        {
            if (TurnOverCash == null)
                return 0;

            if (TurnOverCash.Count == 0)
                GetTurnOver();

            if (!TurnOverCash.ContainsKey(m))
                return 0;

            return TurnOverCash[m];
        }


        /// <summary>
        /// Unlike CashTurnOver, this never starts a fetch; it returns 0 until a market's futures
        /// figure has been stored.
        /// </summary>
        public static double FOTurnOver(int m)
        {
            if (TurnOverFO == null)
                return 0;

            if (!TurnOverFO.ContainsKey(m))
                return 0;

            return TurnOverFO[m];
        }


        /// <summary>
        /// Returns the stored list itself, not a copy, or null when the market has no entry.
        /// </summary>
        public static List<TurnOver> IndicesTurnOver(int m)
        {
            if (mktto == null)
                return null;

            if (!mktto.ContainsKey(m))
                return null;

            return mktto[m];
        }
    }



    // Model to store turn over
    public class TurnOver
    {
        public string index;
        public double mktturnover;

        public TurnOver(string ind, double mktto)
        {
            index = ind;
            mktturnover = mktto;
        }
    }

    /// <summary>
    /// Caches downloaded daily turnover history per market id; entries are kept for the life of the
    /// process and are never refreshed.
    /// </summary>
    public class MktTurnoverHistoryReq
    {
        static readonly Dictionary<int, List<MarketTOhistory>> CashTurnoverhistory;
        static readonly string Hurl; 

        static MktTurnoverHistoryReq()
        {
            Hurl = "https://" + Core.LoginManager.DataServerIP;
            CashTurnoverhistory = new Dictionary<int, List<MarketTOhistory>>();
        }

        /// <summary>
        /// Returns null until a download for that market has stored at least one row.
        /// </summary>
        public static List<MarketTOhistory> GetData(int mid)
        {
            if (!CashTurnoverhistory.ContainsKey(mid))
                return null;

            return CashTurnoverhistory[mid];
        }


        /// <summary>
        /// A market already in the cache is never downloaded again, even for a different date
        /// range. A failed download leaves data empty, so nothing is cached and the next call tries
        /// again.
        /// </summary>
        public static void MktTurnOverHistoryUC(int m, string sdt, string edt)
        {
            if (CashTurnoverhistory.ContainsKey(m))
                return;

            // sdt and edt are placed into the query string exactly as given.
            string url = Hurl + "/dataservice/imservice.aspx?cmd=MktTo&m=" + m + "&sdt=" + sdt + "&edt=" + edt;

            Core.CWC wc = new Core.CWC();
            string data = "";
            try
            {
                data = wc.DownloadString(url);
            }
            catch (Exception e)
            {
                Logs.Write(e, "Market turnover history download");
            }
            finally
            {
                wc?.Dispose();
            }

            // process data
            ProcessData(data);
        }


        /// <summary>
        /// Each CRLF-separated line is expected as market name, yyyyMMdd date, cash value, futures
        /// value. Lines with fewer than four fields are skipped. The key is the market id looked up
        /// from the first field, not the id that was requested.
        /// </summary>
        static void ProcessData(string marketdata)
        {
            if (string.IsNullOrEmpty(marketdata))
                return;

            CultureInfo culture = CultureInfo.CreateSpecificCulture("en-GB");
            string[] linedata = marketdata.Split(new[] { "\r\n" }, StringSplitOptions.None);
            if (linedata.Length == 0)
                return;

            foreach (string l in linedata)
            {
                string[] arrdata = l.Split(new[] { "," }, StringSplitOptions.None);
                if (arrdata.Length < 4)
                    continue;

                // get mkt id
                int m = Core.UC.GetMarketID(arrdata[0].Trim());
                string date = arrdata[1];
                // A date that does not match yyyyMMdd makes ParseExact throw; nothing here catches
                // it, so it reaches the caller. Dates are stored as dd-MM-yyyy text.
                DateTime dt = DateTime.ParseExact(date, "yyyyMMdd", culture);
                date = dt.ToString("dd-MM-yyyy");

                // An unparsable amount becomes 0.
                double.TryParse(arrdata[2].Trim(), out double cTo);
                double.TryParse(arrdata[3].Trim(), out double foTo);

                // Convert to CR
                cTo /= 10000000;
                foTo /= 10000000;

                // Cash
                if (CashTurnoverhistory.ContainsKey(m))
                    CashTurnoverhistory[m].Add(new MarketTOhistory(m, date, cTo, foTo));
                else
                {
                    List<MarketTOhistory> l1 = new List<MarketTOhistory>()
                        { new MarketTOhistory(m, date, cTo, foTo) };

                    CashTurnoverhistory.Add(m, l1);
                }
            }
        }
    }

    /// <summary>
    /// One day of history for a market: both turnover amounts are in crore, and Date is dd-MM-yyyy
    /// text.
    /// </summary>
    public class MarketTOhistory
    {
        public int Mid;
        public string Date;
        public double Cashturnover;
        public double FOturnover;

        public MarketTOhistory(int m, string date, double cash, double fo)
        {
            Mid = m;
            Date = date;
            Cashturnover = cash;
            FOturnover = fo;
        }
    }
}
