/*
 * Tracks the markets and trading segments the user is subscribed to, built from the
 * comma-separated lines in LoginManager.Exchanges. The static constructor records each line's
 * first field as a numeric market id and its second field as the market name. DoMarketCheck picks
 * out the lines marked active and fills the active market list. It also turns each line's flag
 * fields into segment ids in the subscription list, and the segment queries need it to have run.
 * The remaining members answer lookups against these static collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Core
{
    public class UC
    {
        static List<int> _brokerMarket = new List<int>();
        static List<int> _activeMarket = new List<int>();

        static readonly Dictionary<int, bool> AllMarketStatus = new Dictionary<int, bool>();
        static readonly Dictionary<int, MarketStructure> AllMarketInfo = new Dictionary<int, MarketStructure>();
        static List<int> _segmentSubscriptionlist;


        /// <summary>
        /// LoadAppData is called before LoadAllMarketInfo reads LoginManager.Exchanges. A first
        /// field that isn't an integer, or a market id that appears twice, makes int.Parse or
        /// Dictionary.Add throw inside this constructor. The runtime then raises
        /// TypeInitializationException on any use of UC.
        /// </summary>
        static UC()
        {
          LoginManager.LoadAppData();
            LoadAllMarketInfo();
        }

        static void LoadAllMarketInfo()
        {
            //71,S,CDS,A,55,17st,1800
            foreach (string ex in LoginManager.Exchanges)
            {
                var mktparams = ex.Split(',');
                int mktKey = int.Parse(mktparams[0]);
                AllMarketInfo.Add(mktKey, new MarketStructure(mktparams[1]));
               
            }
        }

        static void LoadAllMarketStatus()
        {
            if (AllMarketInfo == null || AllMarketInfo.Count <= 0)
                return;

            foreach (var mktKey in AllMarketInfo.Keys)
            {
                AllMarketStatus.Add(mktKey, _activeMarket.Contains(mktKey));
            }
        }

        /// <summary>
        /// Rebuilds the active list and the subscription list from scratch on each call. A line
        /// counts only if it has at least six fields, its fourth field is A and its first field
        /// parses to a positive id; an unparsable id reads as 0 and is skipped. For a repeated id
        /// only the first line's flags are kept. The id is still added to the active list each time
        /// it appears, as long as AllMarketInfo has it.
        /// </summary>
        public static bool DoMarketCheck()
        {
            Dictionary<int, string> cmdReq = new Dictionary<int, string>();
            _segmentSubscriptionlist = new List<int>();

            _activeMarket.Clear();

            string[] exchanges = LoginManager.Exchanges;
            if (LoginManager.Exchanges != null)
            {
                foreach(var exch in exchanges)
                {
                    var ex = exch.Split(',');

                    if (ex.Length < 6)
                        continue;

                       //now active field A, D
                    if(ex[3].Trim() != "A")
                        continue;
                       
                    int mktid;
                    int.TryParse(ex[0].Trim(), out mktid);
                    if (mktid <= 0)
                        continue;

                    string mktfield;
                    // The fifth to seventh fields become the cash, derivative and currency flags,
                    // with currency set to 0 when there is no seventh field. For example,
                    // 1,X,Y,A,1,0 has six fields, so mktfield becomes 1,0,0.
                    if (ex.Length > 6)
                        mktfield = ex[4].Trim() + "," + ex[5].Trim() + "," + ex[6].Trim();
                    else
                        mktfield = ex[4].Trim() + "," + ex[5].Trim() + "," + 0;

                    if (!cmdReq.ContainsKey(mktid))
                        cmdReq.Add(mktid, mktfield);

                    if(AllMarketInfo.ContainsKey(mktid))
                        _activeMarket.Add(mktid);

                    

                }
            }

            // When no market is active the user is told and false is returned before
            // SetSegmentCommands runs, which leaves the subscription list empty.
            if (_activeMarket == null || _activeMarket.Count <= 0)
            {
                ConfirmBox.Show("Your Subscription has expired...");
                return false;
            }

            SetSegmentCommands(cmdReq);

            return true;
        }

        /// <summary>
        /// A flag that fails to parse counts as 0, and only the value 1 turns a segment on. Market
        /// 1 maps its cash, derivative and currency flags to NSECASH, NSEFO and NSECUR. Market 2
        /// maps cash and derivative to BSECASH and BSEFO, market 3 maps only the derivative flag to
        /// MCX, and other ids add nothing. Segment ids are Helper.Segment values looked up by name.
        /// </summary>
        static void SetSegmentCommands(Dictionary<int,string> cmdReq)
        {
            foreach (var exch in cmdReq)
            {
                var data = exch.Value.Split(',');

                if (data.Length < 2)
                    continue;

                int cash;
                int deriv;
                int curr;

               
                if (data.Length > 2)
                {
                    int.TryParse(data[0].Trim(), out cash);
                    int.TryParse(data[1].Trim(), out deriv);
                    int.TryParse(data[2].Trim(), out curr);
                }
                else
                {
                    int.TryParse(data[0].Trim(), out cash);
                    int.TryParse(data[1].Trim(), out deriv);
                    curr = 0;
                }


                switch (exch.Key)
                {
                    case 1:

                        //NSE 
                        if (cash == 1)
                        {
                            int nsecashkey = (int)Enum.Parse(typeof(Helper.Segment), "NSECASH");
                            _segmentSubscriptionlist.Add(nsecashkey);
                        }

                        // A derivative flag on market 1 always adds NSEFO, and adds NSECASH too
                        // when cash is 0, so NSECASH appears once either way. For example, flags
                        // 0,1,0 give NSECASH and NSEFO, and flags 1,1,1 give NSECASH, NSEFO and
                        // NSECUR.
                        if (deriv == 1)
                        {
                            if (cash == 0)
                            {
                                int nsecashkey = (int) Enum.Parse(typeof (Helper.Segment), "NSECASH");
                                _segmentSubscriptionlist.Add(nsecashkey); 

                                int nsefokey = (int)Enum.Parse(typeof(Helper.Segment), "NSEFO");
                                _segmentSubscriptionlist.Add(nsefokey); 
                            }
                            else
                            {
                                int nsefokey = (int)Enum.Parse(typeof(Helper.Segment), "NSEFO");
                                _segmentSubscriptionlist.Add(nsefokey); 
                            }
                        }

                        if (curr == 1)
                        {
                            int key = (int)Enum.Parse(typeof(Helper.Segment), "NSECUR");
                            _segmentSubscriptionlist.Add(key);
                        }
                        break;

                    case 2:
                        //BSE
                        if (cash == 1)
                        {
                            int BSECASHKey = (int) Enum.Parse(typeof (Helper.Segment), "BSECASH");
                            _segmentSubscriptionlist.Add(BSECASHKey);
                        }

                        if (deriv == 1)
                        {
                            int BSEFOKey = (int) Enum.Parse(typeof (Helper.Segment), "BSEFO");
                            _segmentSubscriptionlist.Add(BSEFOKey);
                        }
                        break;
                    case 3:
                        if (deriv == 1)
                        {
                            int MCXKey =  (int)Enum.Parse(typeof(Helper.Segment), "MCX");
                            _segmentSubscriptionlist.Add(MCXKey);
                        }
                        break;
                }
            }

        }

        /// <summary>
        /// Throws if called before DoMarketCheck, because the list is null until then;
        /// SegmentSubscription below behaves the same way.
        /// </summary>
        public static bool IsActiveSegment(int seg)
        {
            return _segmentSubscriptionlist.Contains(seg);
        }

        public static List<int> BrokerMarket
        {
            get { return _brokerMarket; }
            set { _brokerMarket = value; }
        }

        public static List<int> ActiveMarket
        {
            get { return _activeMarket; }
            set { _activeMarket = value; }
        }

        public static bool IsGlobalMarket(int mid)
        {
            return AllMarketInfo.ContainsKey(mid);
        }

        static public string GetMarketName(int mid)
        {
            if (!AllMarketInfo.ContainsKey(mid))
                return "";

            return AllMarketInfo[mid].mktName;
        }

        public static bool IsActiveMarket(int mid)
        {
            return _activeMarket.Contains(mid);
        }

        public static int GetActiveMktCount()
        {
            return _activeMarket.Count;
        }

        /// <summary>
        /// An index outside the list is caught and returns -1, whereas GetBrokerMktID returns 0 for
        /// the same case.
        /// </summary>
        public static int GetAciveMktID(int index)
        {
            try
            {
                return _activeMarket[index];
            }
            catch
            {
                return -1;
            }
        }

        public static int GetBrokerMktCount()
        {
            return _brokerMarket.Count;
        }

        public static int GetBrokerMktID(int index)
        {
            if (index >= _brokerMarket.Count || index < 0)
                return 0;
            return _brokerMarket[index];
        }

        /// <summary>
        /// Returns 0 when no market has that name, because FirstOrDefault yields the default int.
        /// With duplicate names it returns whichever matching key the dictionary enumerates first.
        /// </summary>
        public static int GetMarketID(string marketname)
        {
            int mktid = AllMarketInfo.Keys.FirstOrDefault(mid => AllMarketInfo[mid].mktName == marketname);
            return mktid;
        }

        public static List<int> SegmentSubscriptionList
        {
            get { return _segmentSubscriptionlist; }
            set { _segmentSubscriptionlist = value; }
        }

        public static bool SegmentSubscription(int segment)
        {
            return _segmentSubscriptionlist.Contains(segment);            
        }
    }
}
