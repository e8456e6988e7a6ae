/*
 * Runs market-data start-up for a session: it subscribes index tokens, requests reference and
 * trade snapshots for cash, futures, option and on-demand tokens, and then opens live
 * subscriptions. Subscribe is the main path. It gathers token lists and sends snapshot requests in
 * 400-token batches, pausing 500 ms after each, before it subscribes for live detail, MBP and
 * best-price packets. SnapshotRefsTrades instead pulls text snapshots per key and parses them into
 * Symbol and Trades through ParseData. Both paths share _snapTime, which SetDisconnectedTime
 * stamps; a snapshot is skipped when that stamp is at most 40 seconds old and no reset is pending.
 * _curWlItems, set by WatchListItemSubscribeWithSnap, keeps the open watch list's tokens out of
 * later bulk requests, and _exchangeSeriesGroup must be loaded before CashTokens runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Symbols;
using WL;
using AppLogs;
using Core;

namespace Data
{
    public class DataParseSnap
    {
        /// <summary>
        /// Seconds after a recorded disconnect during which a new Refs/Trades snapshot is skipped;
        /// the cancellation branches move _snapTime back 45 seconds, five more than this, so the
        /// next run falls outside the window.
        /// </summary>
        private const int SnapThresholdTime = 40;
        /// <summary>
        /// Used as the pause in milliseconds after each snapshot batch and, in SnapshotRefsTrades,
        /// as the size of each GetSnapData request (500 tokens).
        /// </summary>
        private const int SnapSleepTime = 500;
        /// <summary>
        /// Snapshot kinds requested by SnapshotRefsTrades; every token group is fetched once per
        /// key, so each added key adds a full round of requests.
        /// </summary>
        private static readonly string[] Keys = { "Refs", "Trades" };
        /// <summary>
        /// Captured once when the type is initialised; while _snapTime still equals it, no
        /// disconnect has been recorded and the 40-second skip cannot apply.
        /// </summary>
        private static readonly DateTime InitialTime = DateTime.Today;
        /// <summary>
        /// Time of the last recorded disconnect; within this class only SetDisconnectedTime and the
        /// cancellation branches change it.
        /// </summary>
        private static DateTime _snapTime = DateTime.Today;
        /// <summary>
        /// Exchange series allowed for cash tokens; both snapshot paths reload it from
        /// FeatureMaster before calling CashTokens, which filters against it.
        /// </summary>
        private static List<string> _exchangeSeriesGroup = new List<string>();
        /// <summary>
        /// Tokens of the open watch list, taken from WList by WatchListItemSubscribeWithSnap and
        /// removed from the on-demand and option requests.
        /// </summary>
        private static List<int> _curWlItems = new List<int>();
        /// <summary>
        /// Set once the allowed on-demand set has been added, so later Subscribe runs use only
        /// BList.OnDemandTokensList().
        /// </summary>
        private static bool _isFirstTimeLoaded;

        /// <summary>
        /// Pulls Refs and Trades snapshots as text through DataSubscribe.GetSnapData and parses
        /// each reply as soon as it arrives, awaiting every request in turn.
        /// </summary>
        public static async Task SnapshotRefsTrades()
        {            
            var indices = SIMap.Indices();

            // Index tokens are subscribed before the recent-snapshot check, so they are sent even
            // when the snapshot itself is skipped.
            if (indices != null && indices.Length > 0)
            {
                var list = new List<string>();
                list.AddRange(indices);
                await DataSubscribe.IndexSubscribe(list, true);
            }

            // The snapshot is skipped only when no reset is pending, a disconnect time has been
            // recorded and it is at most 40 seconds old; a disconnect 25 seconds ago skips, while
            // one 41 seconds ago does not.
            if (!LoginManager.IsResetRequested)
                if (_snapTime != InitialTime)
                    if ((DateTime.Now - _snapTime).TotalSeconds <= SnapThresholdTime)
                    {
                        Logs.Info("No Snapshot(Refs, trades), since the last snapshot happen within " + SnapThresholdTime +
                                  " secs...");
                        return;
                    }

            // The reset request is consumed here, so it forces just this one snapshot.
            LoginManager.IsResetRequested = false;

            _exchangeSeriesGroup = FeatureMaster.ExchgSeriesGroups();
            var cashtokens = CashTokens();
            var futtokens = FutureTokens();
            var opttokens = OptionTokens();

            var onDemandTokens = BList.OnDemandTokensList();

            // Within this class _curWlItems becomes null only if WList.GetCurrentWLItems returns
            // null; removing its tokens keeps the watch list out of the on-demand request.
            if (_curWlItems != null)
                onDemandTokens = onDemandTokens.Except(_curWlItems).ToList();

            foreach (var key in Keys)
            {
                // Each group is sent in slices of 500: 1,234 cash tokens give requests for
                // positions 0–499, 500–999 and 1000–1233, three per key and six in all.
                for(var i=0;i<cashtokens.Count;i+=SnapSleepTime)
                {
                    var data = await DataSubscribe.GetSnapData(cashtokens.Skip(i).Take(SnapSleepTime).ToList(), key);
                    ParseData(data);
                }
                
                for (var i = 0; i < futtokens.Count; i += SnapSleepTime)
                {
                    var data = await DataSubscribe.GetSnapData(futtokens.Skip(i).Take(SnapSleepTime).ToList(), key);
                    ParseData(data);
                }

                // Options are requested only at entitlement levels above 8.
                if (LoginManager.Entitlement > 8 && opttokens.Count > 0)
                    for (var i = 0; i < opttokens.Count; i += SnapSleepTime)
                    {
                        var data = await DataSubscribe.GetSnapData(opttokens.Skip(i).Take(SnapSleepTime).ToList(), key);
                        ParseData(data);
                    }

                // On-demand tokens go in one request of any size, not in slices.
                if(onDemandTokens.Count>0)
                {
                    var data = await DataSubscribe.GetSnapData(onDemandTokens, key);
                    ParseData(data);
                }

            }
        }

        /// <summary>
        /// The open watch list goes first, with its snapshot; the bulk snapshots that follow leave
        /// its tokens out.
        /// </summary>
        public static async Task WatchListItemSubscribeWithSnap(CancellationTokenSource cancelTokenSource)
        {
            // _curWlItems is replaced before the cancellation and empty checks, so even a run that
            // sends nothing updates the exclusion list used by OptionTokens and
            // SnapshotRefsTrades.
            _curWlItems = WList.GetCurrentWLItems();
            if (_curWlItems == null || _curWlItems.Count <= 0 || cancelTokenSource.IsCancellationRequested) return;
            await DataSubscribe.SubscribeTcp(_curWlItems, true, PacketType.Detail, true);
        }

        public static async void BestSnapshot()
        {
            // Tokens come from BList.BestSubscribe, and an empty list sends nothing; Subscribe
            // calls this at its end without awaiting it.
            var totTokens = BList.BestSubscribe();

            if (totTokens.Count > 0)
            {
                await DataSubscribe.SubscribeTcp(totTokens, true, PacketType.DetailAll, true);
            }
        }

        /// <summary>
        /// Blocks the calling thread for ms milliseconds, or for less if the token is cancelled.
        /// Cancellation makes Wait throw an AggregateException, which is swallowed so the caller
        /// can check IsCancellationRequested itself.
        /// </summary>
        private static void SnapSleep(int ms, CancellationTokenSource cancelTokenSource)
        {
            var t = Task.Delay(TimeSpan.FromMilliseconds(ms), cancelTokenSource.Token);
            try
            {
                t.Wait();
            }
            catch (AggregateException)
            {
                //ignore cancellation
            }

        }
        /// <summary>
        /// Full start-up path: index subscription, batched snapshots, then live subscriptions.
        /// Cancellation seen before any snapshot batch returns before the live detail subscriptions
        /// are sent.
        /// </summary>
        public static async void Subscribe(CancellationTokenSource cancelTokenSource)
        {
            Logs.Info("Snap and Subscribe started......................");

            // A run that is already cancelled moves _snapTime back 45 seconds so the next run
            // takes a fresh snapshot: a disconnect stamped 10 seconds ago then looks 55 seconds
            // old, past the 40-second window.
            if (cancelTokenSource.IsCancellationRequested)
            {
                try
                {
                    _snapTime = _snapTime.AddSeconds(-(SnapThresholdTime+5));
                    return;
                }
                catch
                {
                }
            }
            var totTokens = new List<int>();
            var cashTokens = new List<int>();
            var futTokens = new List<int>();
            var optTokens = new List<int>();
            _exchangeSeriesGroup = FeatureMaster.ExchgSeriesGroups();

            // In on-demand mode the bulk cash, futures and option lists stay empty, and only
            // on-demand tokens are snapped and subscribed.
            if(!LoginManager.IsOnDemandSubscribe)
            {
                cashTokens = CashTokens();
                futTokens = FutureTokens();
                optTokens = OptionTokens();

                // totTokens is only for the live subscription; the snapshot helpers take the
                // separate lists.
                totTokens.AddRange(futTokens);
                totTokens.AddRange(cashTokens);

                // Options join the live set only above entitlement level 8, the same gate
                // GetOptionsSnap applies.
                if (LoginManager.Entitlement > 8)
                    totTokens.AddRange(optTokens);

            }

            var onDemandTokens = BList.OnDemandTokensList();

            // The allowed on-demand set is added only on the first on-demand run; a null result
            // ends the run before any snapshot or subscription.
            if (LoginManager.IsOnDemandSubscribe && !_isFirstTimeLoaded)
            {            
                var odTokens = OnDemandAllowedTokens();
                if (odTokens == null) return;
                onDemandTokens.AddRange(odTokens);
                _isFirstTimeLoaded = true;

            }

            var indices = SIMap.Indices();

            if (indices != null)
                Logs.Info("Index Tokens: " + indices.Length);


            if (indices != null && indices.Length > 0)
            {
                var list = new List<string>();
                list.AddRange(indices);
                // After the indices are subscribed the thread pauses 500 ms, cut short on
                // cancellation, before the snapshots begin.
                await DataSubscribe.IndexSubscribeTcp(list, true, PacketType.AddRT, true);

                SnapSleep(SnapSleepTime, cancelTokenSource);
            }

            // Same test as in SnapshotRefsTrades, but here a recent snapshot skips only the
            // snapshot batches; the live subscriptions below still run.
            var isRecentSnap = !LoginManager.IsResetRequested && _snapTime != InitialTime &&
                               (DateTime.Now - _snapTime).TotalSeconds <= SnapThresholdTime;

            if (isRecentSnap)
            {
                Logs.Info("No Snapshot(Refs, trades), since the last snapshot happen within " + SnapThresholdTime +
                          " secs...");
            }
            else
            {
                LoginManager.IsResetRequested = false;

                // Each helper returns false on cancellation, which ends the whole run without the
                // live subscriptions; the snapshot order is on-demand, futures, cash, then
                // options.
                if (!GetOnDemandTokensSnap(cancelTokenSource, onDemandTokens)) return;

                if (!LoginManager.IsOnDemandSubscribe)
                {
                    if (!GetFuturesSnap(cancelTokenSource, futTokens)) return;
                    if (!GetCashTokensSnap(cancelTokenSource, cashTokens)) return;
                    if (!GetOptionsSnap(cancelTokenSource, optTokens)) return;
                }

                Logs.Info("Snapshot(Refs, trades), since the last snapshot happen above " + SnapThresholdTime + " secs...");
            }

            // Live subscriptions follow the snapshots: on-demand tokens first, then the bulk set
            // unless in on-demand mode, then market-by-price tokens from MBP, then best-price
            // tokens.
            if (onDemandTokens.Count > 0)
                await DataSubscribe.SubscribeTcp(onDemandTokens, true, PacketType.Detail, false);

            if (totTokens.Count>0 && ! LoginManager.IsOnDemandSubscribe)
            {
                await DataSubscribe.SubscribeTcp(totTokens, true, PacketType.Detail, false);
            }
            var mbpTokens = MBP.GetMBPTokens();

            if (mbpTokens.Count > 0)
            {
                await DataSubscribe.SubscribeTcp(mbpTokens, true, PacketType.MBP, true);
            }

            BestSnapshot();

            Logs.Info("Snap and Subscribe Completed......................");

        }

        /// <summary>
        /// Sends cash-token snapshot requests 400 at a time with a 500 ms pause after each; 1,000
        /// tokens take three batches (400, 400, 200) and about 1.5 seconds. If cancellation is seen
        /// before a batch, it moves _snapTime back 45 seconds and returns false.
        /// </summary>
        private static bool GetCashTokensSnap(CancellationTokenSource cancelTokenSource, List<int> cashTokens)
        {
            for (int i = 0; i < cashTokens.Count; i += 400)
            {
                if (cancelTokenSource.IsCancellationRequested)
                {
                    try
                    {
                        _snapTime = _snapTime.AddSeconds(-45);
                        return false;
                    }
                    catch
                    {
                    }
                }
                DataSubscribe.SubscribeOnlySnapTcp(cashTokens.Skip(i).Take(400).ToList(), false, PacketType.Detail, true);
                SnapSleep(SnapSleepTime, cancelTokenSource);

            }

            return true;
        }

        /// <summary>
        /// Works like the cash helper, but when LoginManager.MCXonlySubscribe is set, only futures
        /// whose segment is 5 are snapped.
        /// </summary>
        private static bool GetFuturesSnap(CancellationTokenSource cancelTokenSource, List<int> futTokens)
        {
            var futToks = new List<int>();

            if (LoginManager.MCXonlySubscribe)
                futToks.AddRange(futTokens.Where(toks => Symbols.Symbols.Segment(toks) == 5));
            else
            {
                // futToks refers to the caller's list here; this method only reads it.
                futToks = futTokens;
            }
              
            for (int i = 0; i < futToks.Count; i += 400)
            {
                if (cancelTokenSource.IsCancellationRequested)
                {
                    try
                    {
                        _snapTime = _snapTime.AddSeconds(-45);
                        return false;
                    }
                    catch
                    {
                    }
                }
                DataSubscribe.SubscribeOnlySnapTcp(futToks.Skip(i).Take(400).ToList(), false, PacketType.Detail, true);
                SnapSleep(SnapSleepTime, cancelTokenSource);
            }

            return true;
        }

        /// <summary>
        /// With entitlement 8 or below nothing is sent and the method still returns true, so
        /// Subscribe carries on.
        /// </summary>
        private static bool GetOptionsSnap(CancellationTokenSource cancelTokenSource, List<int> optTokens)
        {
            if (LoginManager.Entitlement > 8)
                for (int i = 0; i < optTokens.Count; i += 400)
                {
                    if (cancelTokenSource.IsCancellationRequested)
                    {
                        try
                        {
                            _snapTime = _snapTime.AddSeconds(-45);
                            return false;
                        }
                        catch
                        {
                        }
                    }
                    DataSubscribe.SubscribeOnlySnapTcp(optTokens.Skip(i).Take(400).ToList(), false, PacketType.Detail, true);
                    SnapSleep(SnapSleepTime, cancelTokenSource);
                }

            return true;
        }

        /// <summary>
        /// Same batching and cancellation rule as the other helpers; Subscribe runs it first, so
        /// on-demand tokens are snapped before the bulk groups.
        /// </summary>
        private static bool GetOnDemandTokensSnap(CancellationTokenSource cancelTokenSource, List<int> onDemandTokens)
        {
            for (int i = 0; i < onDemandTokens.Count; i += 400)
            {
                if (cancelTokenSource.IsCancellationRequested)
                {
                    try
                    {
                        _snapTime = _snapTime.AddSeconds(-45);
                        return false;
                    }
                    catch
                    {
                    }
                }
                DataSubscribe.SubscribeOnlySnapTcp(onDemandTokens.Skip(i).Take(400).ToList(), false, PacketType.Detail, true);
                SnapSleep(SnapSleepTime, cancelTokenSource);
            }

            return true;
        }

        /// <summary>
        /// Returns the futures list filtered through BList.IsTokenValid. The per-exchange counts,
        /// grouped by the token's first decimal digit, only feed the log; token 35001 prints as
        /// "35001" and counts under NSE.
        /// </summary>
        private static List<int> FutureTokens()
        {
            var futTokens = Symbols.Symbols.FutureTokens();

            futTokens = futTokens.Where(BList.IsTokenValid).ToList();

            Logs.Info($"All futures count:{futTokens.Count}");
            var nse = futTokens.Where(t => t.ToString().StartsWith("2") || t.ToString().StartsWith("3")).ToList();
            Logs.Info($"NSE Futures count:{nse.Count}");
            var bse = futTokens.Where(t => t.ToString().StartsWith("7")).ToList();
            Logs.Info($"BSE Futures count:{bse.Count}");
            var mcx = futTokens.Where(t => t.ToString().StartsWith("5")).ToList();
            Logs.Info($"MCX Futures count:{mcx.Count}");

            return futTokens;
        }
        /// <summary>
        /// Builds the on-demand set from LoginManager.SubscriptionValue, compared
        /// case-insensitively through ToUpper. Each recognised plan merges extra tokens into the
        /// futures list and returns what BList.AddOnDemandTokens gives back; any other value
        /// returns an empty list.
        /// </summary>
        private static List<int> OnDemandAllowedTokens()
        {
            var odTokens = new List<int>();
            if (LoginManager.SubscriptionValue.ToUpper() == "ONDEMAND")
            {
                odTokens = new List<int>();
                var futTokens = Symbols.Symbols.FutureTokens();
                Logs.Info($"ONDEMAND allfuture Tokens:{futTokens.Count}");

                var nse = futTokens.Where(t => t.ToString().StartsWith("2") || t.ToString().StartsWith("3")).ToList();
                Logs.Info($"ONDEMAND NSE Futures count:{nse.Count}");
                var bse = futTokens.Where(t => t.ToString().StartsWith("7")).ToList();
                Logs.Info($"ONDEMAND BSE Futures count:{bse.Count}");
                var mcx = futTokens.Where(t => t.ToString().StartsWith("5")).ToList();
                Logs.Info($"ONDEMAND MCX Futures count:{mcx.Count}");

                // ONDEMAND plan: market 2 adds the tokens mapped under SENSEX, market 1 adds its
                // cash-in-F&O tokens, and other markets add nothing.
                foreach (var marketId in UC.ActiveMarket)
                {
                    Symbols.Symbols.CashInFO(marketId);
                    if (marketId == 2)
                    {
                        futTokens.AddRange(SIMap.MappedTokensList(marketId, "SENSEX"));
                        Logs.Info("ONDEMAND SENSEX Tokens:" + SIMap.MappedTokensList(2, "SENSEX").Count);
                    }
                    else if (marketId == 1)
                    {
                        futTokens.AddRange(Symbols.Symbols.CashInFO(marketId));
                        Logs.Info("ONDEMAND " + UC.GetMarketName(marketId) + " cashin fo Tokens:" + Symbols.Symbols.CashInFO(marketId).Count);
                    }
                    
                }

                odTokens = BList.AddOnDemandTokens(futTokens);
                Logs.Info("ONDEMAND all Tokens:" + odTokens.Count);

            }
            else if (LoginManager.SubscriptionValue.ToUpper() == "N500B500ALLFUT")
            {
                odTokens = new List<int>();
                var futTokens = Symbols.Symbols.FutureTokens();

                // A null futures list ends this plan with the empty list.
                if (futTokens == null)
                {
                    Logs.Info("N500B500ALLFUT on demand token was null");
                    return odTokens;
                }
                Logs.Info($"N500B500ALLFUT allfuture Tokens:{futTokens.Count}");

                var nse = futTokens.Where(t => t.ToString().StartsWith("2") || t.ToString().StartsWith("3")).ToList();
                Logs.Info($"N500B500ALLFUT NSE Futures count:{nse.Count}");
                var bse = futTokens.Where(t => t.ToString().StartsWith("7")).ToList();
                Logs.Info($"N500B500ALLFUT BSE Futures count:{bse.Count}");
                var mcx = futTokens.Where(t => t.ToString().StartsWith("5")).ToList();
                Logs.Info($"N500B500ALLFUT MCX Futures count:{mcx.Count}");

                // N500B500ALLFUT plan: market 1 adds NIFTY 500 members and market 2 adds BSE500
                // members, both looked up through SIMap.
                foreach (var marketId in UC.ActiveMarket)
                {
                    if (marketId == 1)
                    {
                        futTokens.AddRange(SIMap.MappedTokensList(marketId, "NIFTY 500"));
                        Logs.Info("N500B500ALLFUT NIFTY500 Tokens:" + SIMap.MappedTokensList(1, "NIFTY 500").Count);

                    }

                    if (marketId == 2)
                    {
                        futTokens.AddRange(SIMap.MappedTokensList(marketId, "BSE500"));
                        Logs.Info("N500B500ALLFUT BSE500 Tokens:" + SIMap.MappedTokensList(2, "BSE500").Count);
                    }

                }

                odTokens = BList.AddOnDemandTokens(futTokens);
                Logs.Info("N500B500ALLFUT all Tokens:" + odTokens.Count);

            }
            else if (LoginManager.SubscriptionValue.ToUpper() == "UNDERLYINGNFUT")
            {
                odTokens = new List<int>();
                var futTokens = Symbols.Symbols.FutureTokens();
                // UNDERLYINGNFUT plan keeps futures with FOMonth below 2 whose segment is
                // subscribed, then adds the cash-in-F&O tokens of every active market.
                futTokens = futTokens.Where(t => Symbols.Symbols.FOMonth(t) < 2 && IsTokenValid(t)).ToList();
                Logs.Info($"UNDERLYINGNFUT allfuture Tokens:{futTokens.Count}");

                var nse = futTokens.Where(t => t.ToString().StartsWith("2") || t.ToString().StartsWith("3")).ToList();
                Logs.Info($" UNDERLYINGNFUT NSE Futures count:{nse.Count}");
                var bse = futTokens.Where(t => t.ToString().StartsWith("4")).ToList();
                Logs.Info($"UNDERLYINGNFUT BSE Futures count:{bse.Count}");
                var mcx = futTokens.Where(t => t.ToString().StartsWith("5")).ToList();
                Logs.Info($"UNDERLYINGNFUT MCX Futures count:{mcx.Count}");
                foreach (var marketId in UC.ActiveMarket)
                {
                    Symbols.Symbols.CashInFO(marketId);
                    futTokens.AddRange(Symbols.Symbols.CashInFO(marketId));
                    Logs.Info("UNDERLYINGNFUT cashin fo Tokens:" + Symbols.Symbols.CashInFO(marketId).Count);

                }

                odTokens = BList.AddOnDemandTokens(futTokens);
                Logs.Info("UNDERLYINGNFUT all Tokens:" + odTokens.Count);

            }
            return odTokens;
        }
        /// <summary>
        /// Returns near-month option tokens whose segment is subscribed, minus the open watch
        /// list's tokens.
        /// </summary>
        private static List<int> OptionTokens()
        {
            var optTokens = Symbols.Symbols.OptionTokens();


            // && binds tighter than ||, so BList.IsTokenValid is applied only to FOMonth 101;
            // month-1 options pass this step and face only the segment check below.
            optTokens = optTokens.Where(t => Symbols.Symbols.FOMonth(t) == 1 || Symbols.Symbols.FOMonth(t) == 101 && BList.IsTokenValid(t)).ToList();




            var tokens = new List<int>();
            tokens.AddRange(optTokens.Where(IsTokenValid).Select(tok => tok));

            // Excluding the watch list here keeps those options out of both the snapshot and the
            // live bulk subscription.
            if (_curWlItems != null)
                return tokens.Except(_curWlItems).ToList();

            return tokens;
        }

        /// <summary>
        /// Returns cash tokens whose exchange series is in _exchangeSeriesGroup and whose segment
        /// is subscribed. With an empty _exchangeSeriesGroup every token is filtered out, which is
        /// why callers load it first.
        /// </summary>
        private static List<int> CashTokens()
        {

            var cashTokens = Symbols.Symbols.CashTokens();

            // The per-market lists in this loop feed only the log line; the returned list comes
            // from Symbols.CashTokens() across all markets.
            foreach (var marketId in UC.ActiveMarket)
            {
                var markTokens = new List<int>();
                // Markets 1 and 3 count series-filtered cash tokens; market 2 counts BSE500
                // members instead.
                if (marketId == 1 || marketId == 3)
                {
                    markTokens = Symbols.Symbols.CashTokens(marketId);
                    markTokens = markTokens.Where(t => _exchangeSeriesGroup.Any(y => y == Symbols.Symbols.ExchSeries(t))).ToList();

                }
                if (marketId == 2)
                {
                    var bse500List = SIMap.MappedTokensList(marketId, "BSE500");
                    markTokens.AddRange(bse500List);
                }
                var cashTokensList = new List<int>();

                cashTokensList.AddRange(markTokens.Where(IsTokenValid).Select(tok => tok));
                Logs.Info($"Market Id:{marketId}\tCash Tokens Count:{cashTokensList.Count}");

            }

            List<int> tokens = new List<int>();
            if (cashTokens != null)
            {
                cashTokens = cashTokens.Where(t => _exchangeSeriesGroup.Any(y => y == Symbols.Symbols.ExchSeries(t))).ToList();
                tokens.AddRange(cashTokens.Where(IsTokenValid).Select(tok => tok));
            }


            Logs.Info($"All Cash Tokens Count:{tokens.Count}");

            return tokens;

        }
        /// <summary>
        /// Segment-level check against UC.SegmentSubscription; it is separate from
        /// BList.IsTokenValid, which is used elsewhere in this class.
        /// </summary>
        private static bool IsTokenValid(int tok)
        {
           return UC.SegmentSubscription(Symbols.Symbols.Segment(tok));
        }

        /// <summary>
        /// Subscribes only the tokens that BList.AddViewToken returns, and only while the TCP
        /// client is connected; otherwise nothing is sent.
        /// </summary>
        public static async Task BestAddTokens(List<int> tokens)
        {
            if (tokens == null || tokens.Count <= 0)
                return;
            var lstTokenToAdd=BList.AddViewToken(tokens);

            if (lstTokenToAdd.Count > 0 && LoginManager.IsTcpClientConnect)
            {
                await DataSubscribe.SubscribeTcp(lstTokenToAdd, true, PacketType.DetailAll, true);
            }
        }

        /// <summary>
        /// Sends snapshot requests, in slices of 200 without pausing, for the tokens that
        /// BList.AddOnDemandTokens returns, then one live subscription for all of them. If none are
        /// returned or the TCP client is down, it only logs the requested tokens.
        /// </summary>
        public static async Task AddOnDemandFnOTokens(List<int> tokens)
        {
            if (tokens == null || tokens.Count <= 0)
                return;

            var tokenToAdd = BList.AddOnDemandTokens(tokens);

            if (tokenToAdd.Count > 0 && LoginManager.IsTcpClientConnect)
            {
                for(var i=0;i<tokenToAdd.Count;i+=200)
                    DataSubscribe.SubscribeOnlySnapTcp(tokenToAdd.Skip(i).Take(200).ToList(), false, PacketType.Detail, true);

                Logs.Info($"Tokens sent for subscrption {tokenToAdd.Count} ({tokens.Count})");
                await DataSubscribe.SubscribeTcp(tokenToAdd, true, PacketType.Detail, false);            
            }
            else
            {
                
                Logs.Info("Selected list of tokens already subscribed....." + string.Join(",", tokens.ToArray()));
            }

        }

        /// <summary>
        /// Same pattern for market-by-price tokens: only those that BList.AddMbpTokens returns are
        /// subscribed, with PacketType.MBP.
        /// </summary>
        public static async Task AddMbpTokens(List<int> tokens)
        {
            if (tokens == null || tokens.Count <= 0)
                return;
            var lstTokenToAdd = BList.AddMbpTokens(tokens);
            if (lstTokenToAdd.Count > 0 && LoginManager.IsTcpClientConnect)
            {
                await DataSubscribe.SubscribeTcp(lstTokenToAdd, true, PacketType.MBP, true);
            }
 
        }
        
        /// <summary>
        /// Parses a reply of CRLF-separated lines, each a comma-separated record whose first field
        /// picks the kind: T for a trade, V for day values, B or b for best bid and ask. Updates
        /// are bracketed by BeginUpdate and EndUpdate, and any exception is logged, not rethrown.
        /// </summary>
        private static void ParseData(string downloadData)
        {
            try
            {
                if (string.IsNullOrEmpty(downloadData))
                    return;

                Symbol.BeginUpdate();
                Trades.BeginUpdate();
                Logs.Info($"Received snapshot length:{downloadData.Length}");

                // RemoveEmptyEntries drops blank lines, including the empty piece after a trailing
                // CRLF.
                var arrData = downloadData.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                foreach (var lstData in arrData)
                {
                    // Fields are positional. A field that fails to parse leaves its value at 0,
                    // and a line with fewer fields than its kind reads throws
                    // IndexOutOfRangeException, which the outer handler catches.
                    var arrDetail = lstData.Split(new[] { "," }, StringSplitOptions.None);
                    var resType = arrDetail[0].Trim();


                    // Record kinds not listed are ignored.
                    switch (resType)
                    {
                        case "T":
                            {
                                int.TryParse(arrDetail[1], out var token);
                                // The time field becomes whole seconds since a fixed epoch through
                                // GetJulianTime.
                                var jTime = GetJulianTime(arrDetail[2]);
                                int.TryParse(arrDetail[3], out var tPrice);
                                int.TryParse(arrDetail[4], out var tQty);
                                int.TryParse(arrDetail[5], out var tOpenInterest);

                                Trades.UpdateTrades(token, jTime, tPrice, tQty, tOpenInterest);

                                break;
                            }

                        case "V":
                            {
                                int.TryParse(arrDetail[1], out var token);
                                int.TryParse(arrDetail[2], out var open);
                                int.TryParse(arrDetail[3], out var high);
                                int.TryParse(arrDetail[4], out var low);
                                int.TryParse(arrDetail[5], out var close);
                                int.TryParse(arrDetail[6], out var avg);
                                // Open interest is parsed as unsigned, unlike the other fields.
                                uint.TryParse(arrDetail[7], out var openInt);
                                int.TryParse(arrDetail[8], out var upper);
                                int.TryParse(arrDetail[9], out var lower);
                                Symbol.SymbolOpen(token, open);
                                Symbol.SymbolHigh(token, high);
                                Symbol.SymbolLow(token, low);
                                Symbol.SymbolClose(token, close);
                                Symbol.SymbolAvg(token, avg);
                                Symbol.SymbolOI(token, openInt);
                                break;
                            }
                        case "B":
                            {
                                int.TryParse(arrDetail[1], out var token);
                                int.TryParse(arrDetail[2], out var bidQty);
                                int.TryParse(arrDetail[3], out var bidPrice);
                                int.TryParse(arrDetail[4], out var askQty);
                                int.TryParse(arrDetail[5], out var askPrice);

                                Symbol.SymbolBest(token, bidQty, bidPrice, askQty, askPrice);
                                break;
                            }
                        // Lower-case b is handled exactly like B.
                        case "b":
                            {
                                int.TryParse(arrDetail[1], out var token);
                                int.TryParse(arrDetail[2], out var bidQty);
                                int.TryParse(arrDetail[3], out var bidPrice);
                                int.TryParse(arrDetail[4], out var askQty);
                                int.TryParse(arrDetail[5], out var askPrice);
                                Symbol.SymbolBest(token, bidQty, bidPrice, askQty, askPrice);
                                break;
                            }
                    }
                }
                // EndUpdate failures are logged under their own label, so they can be told apart
                // from parse failures.
                try
                {
                    Symbol.EndUpdate();
                    Trades.EndUpdate();
                }
                catch (Exception ex)
                {

                    Logs.Write(ex, "DataParser EndUpdate");
                }

            }
            catch (Exception ex)
            {
                Logs.Write(ex, "DataParser Snap Process");
            }
        }
        /// <summary>
        /// Parses the text as yyyyMMdd HHmmss in the invariant culture and returns the seconds
        /// elapsed since the epoch built below; a time one day and 30 seconds after that epoch
        /// gives 86,430.
        /// </summary>
        private static int GetJulianTime(string dt)
        {
            DateTime.TryParseExact(dt, "yyyyMMdd HHmmss", System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.None, out var result);

            return (int)(result - new DateTime(1980, 1, 1)).TotalSeconds;
        }
        /// <summary>
        /// Stamps the disconnect time that the 40-second skip in both snapshot paths measures from.
        /// </summary>
        public static void SetDisconnectedTime()
        {
            _snapTime = DateTime.Now;
        }
    }
}
