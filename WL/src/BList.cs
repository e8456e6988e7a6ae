/*
 * Counts how many callers use each token, in separate thread-safe maps for best view, on-demand
 * trade and market depth data. Add methods raise a token's count and return only the tokens just
 * taken from zero to one use, leaving the subscription to the caller. Remove methods lower counts
 * through TakeUse and send one DataSubscribe.SubscribeTcp request for the tokens whose last use
 * was taken. Tokens are filtered by segment subscription and, for the on-demand map, also by login
 * settings and symbol attributes. All state is static and shared by every caller.
 */
namespace WL
{
    using Core;
    using Symbols;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System;
    using System.Linq;
    using System.Threading.Tasks;

    public class BList
    {
        /// <summary>
        /// Each map goes from token to its use count; counts start at 1, and TakeUse removes a
        /// token instead of lowering its count below 1.
        /// </summary>
        private static readonly ConcurrentDictionary<int, int> BestTokens = new ConcurrentDictionary<int, int>();
        private static readonly ConcurrentDictionary<int, int> OnDemandTokens = new ConcurrentDictionary<int, int>();
        private static readonly ConcurrentDictionary<int, int> MbpTokens = new ConcurrentDictionary<int, int>();

        /// <summary>
        /// Returns only the tokens this call took from zero to one use, for the caller to
        /// subscribe; tokens in unsubscribed segments are neither counted nor returned. On null or
        /// empty input the input itself is returned, not a new list. Example: adding [5, 5] to an
        /// empty map counts 5 twice but returns [5] once.
        /// </summary>
        public static List<int> AddViewToken(List<int> tokens)
        {
            if ((tokens == null) || (tokens.Count <= 0))
                return tokens;
            var reqTokens = new List<int>();
            foreach (int token in tokens.Where(BList.IsTokenValid))
            {
                // AddOrUpdate adds or increments the count atomically; a result of 1 means the
                // token was not counted before.
                if (BestTokens.AddOrUpdate(token, 1, (key, c) => c + 1) == 1)
                    reqTokens.Add(token);
            }
            return reqTokens;
        }

        /// <summary>
        /// Takes one use off each counted token in a subscribed segment, then sends the tokens
        /// whose count reached removal as one ReqLtp request; nothing is sent when none did.
        /// </summary>
        public async static Task RemoveViewToken(List<int> tokens)
        {
            if ((tokens == null) || (tokens.Count <= 0))
                return;

            var reqTokens = new List<int>();
            foreach (int token in tokens.Where(BList.IsTokenValid).Where(new Func<int, bool>(BestTokens.ContainsKey)))
            {
                if (TakeUse(BestTokens, token, false))
                    reqTokens.Add(token);
            }
            if (reqTokens.Count <= 0)
                return;
            await DataSubscribe.SubscribeTcp(reqTokens, false, PacketType.ReqLtp, true);
        }

        /// <summary>
        /// Single-token form of the list version; the request is made only when this call took the
        /// token's last use.
        /// </summary>
        public async static void RemoveViewToken(int token)
        {
            if (!BestTokens.ContainsKey(token))
                return;
            
            if (TakeUse(BestTokens, token, false))
            {
                var reqTokens = new List<int>();
                reqTokens.Add(token);
                DataSubscribe.SubscribeTcp(reqTokens, false, PacketType.ReqLtp, true);
            }
        }

        /// <summary>
        /// With on-demand subscribe, any token in a subscribed segment or any spread token passes.
        /// Otherwise a non-spread token must also pass the Series and OPType checks, and above the
        /// Entitlement threshold also have FOMonth greater than 1. Passing tokens are counted as in
        /// AddViewToken, and only first uses are returned.
        /// </summary>
        public static List<int> AddOnDemandTokens(List<int> tokens)
        {
            if ((tokens == null) || (tokens.Count <= 0))
                return tokens;

            var reqTokens = new List<int>();
            if (LoginManager.IsOnDemandSubscribe)
            {
                tokens = tokens.Where(t => IsTokenValid(t) || Symbols.IsSpreadToken(t)).ToList();
            }
            else
            {
                if (LoginManager.Entitlement > 8)
                    tokens = tokens.Where(t => (IsTokenValid(t) && Symbols.Series(t)=="XX" &&
                    Symbols.OPType(t) != "XX" && Symbols.FOMonth(t)>1) || Symbols.IsSpreadToken(t)).ToList();
                else
                    tokens = tokens.Where(t => (Symbols.Series(t) == "XX" &&
                    Symbols.OPType(t) != "XX" && IsTokenValid(t)) || Symbols.IsSpreadToken(t)).ToList();
            }
            
            foreach (int token in tokens)
            {
                if (OnDemandTokens.AddOrUpdate(token, 1, (key, c) => c + 1) == 1)
                    reqTokens.Add(token);
            }
            return reqTokens;
        }

        /// <summary>
        /// Same counting as AddViewToken on the depth map; only first-use tokens are returned.
        /// </summary>
        public static List<int> AddMbpTokens(List<int> tokens)
        {
            if ((tokens == null) || (tokens.Count <= 0))
                return tokens;
            var reqTokens = new List<int>();
            foreach (int token in tokens.Where(BList.IsTokenValid))
            {
                if (MbpTokens.AddOrUpdate(token, 1, (key, c) => c + 1) == 1)
                    reqTokens.Add(token);
            }
            return reqTokens;
        }

        /// <summary>
        /// With on-demand subscribe off, applies the same Series, OPType and FOMonth filter as
        /// AddOnDemandTokens but without the segment check. It then takes one use off each token
        /// still in OnDemandTokens and sends those whose count reached removal as a ReqTrdtls
        /// request.
        /// </summary>
        public async static Task RemoveTradeFnOToken(List<int> tokens)
        {
            if ((tokens == null) || (tokens.Count <= 0))
                return;

            var reqTokens = new List<int>();
            if (!LoginManager.IsOnDemandSubscribe)
            {
                if (LoginManager.Entitlement > 8)
                    tokens = tokens.Where(t => (Symbols.Series(t) == "XX" &&
                    Symbols.OPType(t) != "XX" && Symbols.FOMonth(t) > 1) || Symbols.IsSpreadToken(t)).ToList();
                else
                    tokens = tokens.Where(t => (Symbols.Series(t) == "XX" &&
                    Symbols.OPType(t) != "XX") || Symbols.IsSpreadToken(t)).ToList();
            }
            reqTokens.Clear();
            foreach (int token in tokens.Where(new Func<int, bool>(BList.OnDemandTokens.ContainsKey)))
            {
                if (TakeUse(BList.OnDemandTokens, token, true))
                    reqTokens.Add(token);
            }
            if (reqTokens.Count <= 0)
                return;

            DataSubscribe.SubscribeTcp(reqTokens, false, PacketType.ReqTrdtls, true);
        }

        /// <summary>
        /// Takes one use off each token present in MbpTokens, with no segment filter, and sends the
        /// removed ones as one ReqDpth request.
        /// </summary>
        public async static Task RemoveMbpToken(List<int> tokens)
        {
            if ((tokens == null) || (tokens.Count <= 0))
                return;

            var reqTokens = new List<int>();

            foreach (int token in tokens.Where(new Func<int, bool>(BList.MbpTokens.ContainsKey)))
            {
                if (TakeUse(BList.MbpTokens, token, true))
                    reqTokens.Add(token);
            }
            if (reqTokens.Count <= 0)
                return;

            DataSubscribe.SubscribeTcp(reqTokens, false, PacketType.ReqDpth, true);
        }

        /// <summary>
        /// Takes one use off a token's count atomically: a count above 1 goes down by one, and a
        /// count of 1 (or less, unless keepBelowOne) removes the token. True when the token was
        /// removed, so its unsubscribe is due.
        /// </summary>
        private static bool TakeUse(ConcurrentDictionary<int, int> counts, int token, bool keepBelowOne)
        {
            // TryUpdate and the key-and-value Remove each succeed only if the count is still the
            // value read, so a change by another thread fails the step and the loop reads again.
            // Example: a count of 3 becomes 2 and returns false; a count of 1 is removed and
            // returns true. With keepBelowOne, a count below 1 ends the loop and stays; a missing
            // token returns false.
            int count;
            while (counts.TryGetValue(token, out count) && (count >= 1 || !keepBelowOne))
            {
                if (count > 1)
                {
                    if (counts.TryUpdate(token, count - 1, count))
                        return false;
                }
                else if (((ICollection<KeyValuePair<int, int>>)counts).Remove(new KeyValuePair<int, int>(token, count)))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A token is valid when UC reports its segment, taken from Symbols.Segment, as subscribed.
        /// </summary>
        public static bool IsTokenValid(int tok)
        {
            return UC.SegmentSubscription(Symbols.Segment(tok));
        }
        
        /// <summary>
        /// Returns a new list of the keys at call time, so later count changes do not alter it.
        /// </summary>
        private static List<int> GetBestViewList()
        {
            return BestTokens.Select(kv => kv.Key).ToList();
        }

        public static List<int> OnDemandTokensList()
        {
            return OnDemandTokens.Select(kv => kv.Key).ToList();
        }

        public static List<int> BestSubscribe()
        {
            return GetBestViewList();
        }
    }
}
