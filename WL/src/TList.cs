/*
 * Keeps two static token sets and writes them out as encoded strings. AList collects tokens from
 * watchlists and single adds, but only while proceed is true, and MkList writes it sorted after a
 * comma or R. The view side files tokens by view type and watchlist name in AllViewList and tracks
 * which watchlists each workspace holds in ViewWS. After every add or remove it rebuilds ViewList
 * as the filtered union, which MakeViewList writes. Changes set lecStart, isFUT or isviewlist for
 * other code to read.
 */
namespace WL
{
    using Core;
    using Symbols;
    using System.Collections.Generic;
    using System;
    using System.Linq;
    using System.Text;

    public class TList
    {
        /// <summary>
        /// AList is guarded by lk in DoAList, DoRList and MkList; ViewWS is not.
        /// </summary>
        private static readonly List<int> AList = new List<int>();
        /// <summary>
        /// Distinct union of the AllViewList tokens whose market is active and whose segment is
        /// subscribed, rebuilt by FilterViewList.
        /// </summary>
        private static readonly List<int> ViewList = new List<int>();
        /// <summary>
        /// Workspace name to the watchlist names recorded for it; for MultiWatch2 and MultiWatch4 a
        /// name may repeat, once per add.
        /// </summary>
        private static readonly Dictionary<string, List<string>> ViewWS = new Dictionary<string, List<string>>();
        /// <summary>
        /// View type to watchlist name to tokens, as filled by AddViewList.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, List<int>>> AllViewList = new Dictionary<string, Dictionary<string, List<int>>>();
        /// <summary>
        /// proceed gates BuildListFromWL, AddToken and RemoveToken; lecStart, isFUT and isviewlist
        /// are set when the lists change.
        /// </summary>
        public static bool proceed = false;
        public static bool lecStart = false;
        public static bool isFUT = false;
        public static bool isviewlist = false;
        private static readonly object lk = new object();

        /// <summary>
        /// Rebuilds AList from every item of every watchlist WList reports, with DoAList dropping
        /// duplicates, non-positive tokens and tokens in inactive markets or unsubscribed segments.
        /// AList is cleared before the watchlist check, so with no watchlists it ends empty and
        /// lecStart is left unchanged.
        /// </summary>
        public static void BuildListFromWL()
        {
            if (!proceed || AList == null)
                return;
            string[] ars = WList.GetWL();
            lock (lk)
            {
                AList.Clear();
            }
            if (ars == null || ars.Length == 0)
                return;
            for (int i=0; i<ars.Length; i++)
            {
                List<int> wlitems = WList.GetWLItems(ars[i]);
                if ((wlitems != null) && (wlitems.Count > 0))
                {
                    for (int j = 0; j < wlitems.Count; j++)
                    {
                        DoAList(wlitems[j]);
                    }
                }
            }
            lecStart = true;
        }

        /// <summary>
        /// The flags are set only when the token was actually added.
        /// </summary>
        public static void AddToken(int tk)
        {
            if (!proceed)
                return;
            if (DoAList(tk))
            {
                lecStart = true;
                isFUT = true;
            }
        }

        /// <summary>
        /// Unlike the single form, the flags are set even when no token was added.
        /// </summary>
        public static void AddToken(List<int> tks)
        {
            if (!proceed || tks == null || tks.Count <= 0)
                return;
            foreach (int t in tks)
            {
                DoAList(t);
            }
            lecStart = true;
            isFUT = true;
        }

        /// <summary>
        /// A token for which WList.Contains is true stays in AList.
        /// </summary>
        public static void RemoveToken(int tk)
        {
            if(!proceed)
                return;
            if (WList.Contains(tk))
                return;
            if (DoRList(tk))
            {
                lecStart = true;
            }
        }

        /// <summary>
        /// Applies the same rule per token; lecStart is set whether or not any token was removed.
        /// </summary>
        public static void RemoveToken(List<int> tks)
        {
            if (!proceed)
                return;
            if (tks == null || tks.Count <= 0)
                return;
            foreach(int t in tks)
            { 
                if (!WList.Contains(t))
                    DoRList(t);
            }
            lecStart = true;
        }

        /// <summary>
        /// The check and the add run under one lock, so two threads cannot both add the same token.
        /// Returns true only when the token was appended.
        /// </summary>
        private static bool DoAList(int t)
        {
            lock (lk)
            {
                if (t <= 0 || AList == null || AList.Contains(t))
                    return false;

                if (!UC.IsActiveMarket(Symbols.MarketID(t)))
                    return false;
                if (!UC.SegmentSubscription(Symbols.Segment(t)))
                    return false;
                AList.Add(t);
                return true;
            }
        }
        /// <summary>
        /// Returns true only when the token was in AList and has been removed.
        /// </summary>
        private static bool DoRList(int t)
        {
            lock (lk)
            {
                if (AList != null && AList.Contains(t))
                {
                    AList.Remove(t);
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Writes a comma and then the encoded list; GetRList writes R before the same list.
        /// </summary>
        public static void GetAList(StringBuilder sb)
        {
            sb.Append(",");
            MkList(sb);
        }

        public static void GetRList(StringBuilder sb)
        {
            sb.Append("R");
            MkList(sb);
        }

        /// <summary>
        /// Sorts AList in place under the lock and appends encode4 of each token in ascending
        /// order. Example: AList [42, 7] becomes [7, 42], and the encoding of 7 is appended before
        /// that of 42.
        /// </summary>
        private static void MkList(StringBuilder sb)
        {
            lock (lk)
            {
                AList.Sort();
                for (int i=0; i<AList.Count; i++)
                {
                    sb.Append(Encode.encode4(AList[i]));
                }
            }
        }

        public static void BuildViewWatchList(string wspace, int mid, string wl, string type, bool isfirst, bool isremove)
        {
            if (string.IsNullOrEmpty(wl) || string.IsNullOrEmpty(type) || ViewList == null ||
                AllViewList == null || ViewWS == null)
                return;
            
            if (isfirst)
            {
                AllViewList.Clear();
                ViewWS.Clear();
            }
            
            List<int> tList = new List<int>();
            if (type == "I")
            {
                if (wl.Length == 1)
                {
                    tList = Groups.BSEGroupList(mid, wl);
                }
                else
                {
                    tList = SIMap.MappedTokensList(mid, wl);
                }
            }
            else if(type == "D")
            {
                tList = Symbols.CashInFO(mid);
                // These tokens are stored and removed under the key FO, whatever wl was passed.
                wl = "FO";
            }
            else if (type == "BR")
            {
                tList = WList.GetBrWLItems(wl);
            }
            else if (type == "F1")
            {
                tList = Symbols.FutMonthToks(mid, 1);
            }
            else if (type == "F2")
            {
                tList = Symbols.FutMonthToks(mid, 2);
            }
            else if (type == "F3")
            {
                tList = Symbols.FutMonthToks(mid, 3);
            }
            if (type == "W")
            {
                tList = WList.GetWLItems(wl);
            }
            if (isremove)
            {
                RemoveViewToken(wspace, type, wl, tList, false);
            }
            else
            {
                AddViewToken(wspace, type, wl, tList, false);
            }
            // Set after the call, so it overrides the false that AddViewToken and RemoveViewToken
            // store from isvalid.
            isviewlist = true;
        }

        /// <summary>
        /// Files each token under type and wl, records wl for the workspace, then rebuilds
        /// ViewList.
        /// </summary>
        public static void AddViewToken(string wspace, string type, string wl, List<int> tks, bool isvalid)
        {
            if (tks == null || tks.Count <= 0 || ViewWS == null)
                return;

            foreach (int tk in tks)
            {
                AddViewList(type, wl, tk);
            }

            if (!string.IsNullOrEmpty(wspace))
            {
                if (!ViewWS.ContainsKey(wspace))
                {
                    List<string> wlist = new List<string>();
                    wlist.Add(wl);
                    ViewWS.Add(wspace, wlist);
                }
                else
                {
                    // For other workspaces the stored list is replaced by wl alone; MultiWatch2
                    // and MultiWatch4 keep every name and add a repeat on each add, which
                    // RemoveViewToken counts.
                    if (wspace != "MultiWatch2" && wspace != "MultiWatch4")
                    {
                        ViewWS[wspace].Clear();
                    }
                    ViewWS[wspace].Add(wl);
                }
            }

            FilterViewList(true);
            isviewlist = isvalid;
            isFUT = true;
        }

        /// <summary>
        /// Rebuilds ViewList from scratch under the lock instead of applying only the change, so
        /// market or segment settings changed since the tokens were filed are applied too. A token
        /// filed under several lists is kept once.
        /// </summary>
        private static void FilterViewList(bool isadd)
        {
            if (AllViewList == null || ViewList == null)
                return;

            lock (lk)
            {
                ViewList.Clear();
                foreach (var dickL in AllViewList.Values)
                {
                    foreach (var LList in dickL.Values)
                    {
                        foreach (var tk in LList)
                        {
                            int mid = Symbols.MarketID(tk);
                            int segid = Symbols.Segment(tk);
                            bool isactivemktset = UC.IsActiveMarket(mid);
                            bool issegsub = UC.SegmentSubscription(segid);
                            if (isactivemktset && issegsub && !ViewList.Contains(tk))
                            {
                                ViewList.Add(tk);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores t under AllViewList[type][wl], creating the inner dictionary and list when
        /// missing and skipping a token already there. Only the market is checked here; the segment
        /// check happens in FilterViewList.
        /// </summary>
        private static void AddViewList(string type, string wl, int t)
        {
            lock (lk)
            {
                if (t <= 0)
                    return;

                if (!UC.IsActiveMarket(Symbols.MarketID(t)))
                {
                    return;
                }
                // These new containers are used only when the type or wl key is not yet present.
                Dictionary<string, List<int>> dickL = new Dictionary<string, List<int>>();
                List<int> L = new List<int>();
                if (AllViewList.ContainsKey(type))
                {
                    dickL = AllViewList[type];
                    if (dickL.ContainsKey(wl))
                    {
                        L = dickL[wl];
                        if (!L.Contains(t))
                        {
                            L.Add(t);
                            return;
                        }
                    }
                    else
                    {
                        if (!L.Contains(t))
                        {
                            L.Add(t);
                        }
                        if (!dickL.ContainsKey(wl))
                        {
                            dickL.Add(wl, L);
                            return;
                        }
                    }
                }
                else
                {
                    if (!L.Contains(t))
                    {
                        L.Add(t);
                    }
                    if (!dickL.ContainsKey(wl))
                    {
                        dickL.Add(wl, L);
                    }
                    if (!AllViewList.ContainsKey(type))
                    {
                        AllViewList.Add(type, dickL);
                    }
                }
            }
        }

        /// <summary>
        /// For MultiWatch2 and MultiWatch4, a wl recorded two or more times loses only one record,
        /// and its tokens stay. Example: ViewWS for MultiWatch2 holds [A, A]; the first removal of
        /// A leaves [A] with its tokens kept, and the second removes the tokens. ViewList is
        /// rebuilt either way.
        /// </summary>
        public static void RemoveViewToken(string wspace, string type, string wl, List<int> tks, bool isvalid)
        {
            if (tks == null || tks.Count <= 0 || AllViewList == null)
                return;

            bool allowRemove = true;

            if (wspace == "MultiWatch2" || wspace == "MultiWatch4")
            {
                if (ViewWS.ContainsKey(wspace))
                {
                    var wslst = ViewWS[wspace];
                    if (wslst != null && ViewWS[wspace].Contains(wl))
                    {
                        if (wslst.Count(mwl => mwl == wl) < 2)
                            allowRemove = true;
                        else
                        {
                            allowRemove = false;
                            ViewWS[wspace].Remove(wl);
                        }
                    }
                }
            }

            if (allowRemove)
            {
                foreach (int tk in tks)
                {
                    RemoveViewList(wspace, type, wl, tk);
                }
            }
            FilterViewList(false);
            isviewlist = isvalid;
            isFUT = true;
        }

        /// <summary>
        /// Removes t only when it is filed under type and wl and the workspace has wl recorded.
        /// When the last token of wl goes, the wl entry and one record of wl for the workspace are
        /// removed.
        /// </summary>
        private static void RemoveViewList(string wspace, string type, string wl, int t)
        {
            lock (lk)
            {
                if (t <= 0)
                    return;

                if (!AllViewList.ContainsKey(type))
                    return;
                if (!AllViewList[type].ContainsKey(wl))
                    return;

                if (!AllViewList[type][wl].Contains(t))
                    return;

                if (!ViewWS.ContainsKey(wspace))
                    return;
                if (!ViewWS[wspace].Contains(wl))
                    return;
                AllViewList[type][wl].Remove(t);
                if (AllViewList[type][wl].Count <= 0)
                {
                    AllViewList[type].Remove(wl);
                    ViewWS[wspace].Remove(wl);
                }
            }
        }

        public static void GetViewList(StringBuilder sb)
        {
            sb.Append(",");
            MakeViewList(sb);
        }

        /// <summary>
        /// Returns the shared list, not a copy; FilterViewList clears and refills it, and
        /// MakeViewList sorts it in place.
        /// </summary>
        public static List<int> GetViewList()
        {
            return ViewList;
        }

        /// <summary>
        /// Uses the same encoding and order as MkList, over ViewList.
        /// </summary>
        private static void MakeViewList(StringBuilder sb)
        {
            lock (lk)
            {
                if (ViewList == null)
                    return;
                ViewList.Sort();
                for (int i = 0; i < ViewList.Count; i++)
                {
                    sb.Append(Encode.encode4(ViewList[i]));
                }
            }
        }
    }
}
