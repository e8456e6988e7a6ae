/*
 * Caches exchange messages per market segment as (seconds, text) pairs in posting order and builds
 * display lines from them. The seconds are counted from the fixed epoch in the code and shown as
 * "dd-MM-yyyy HH:mm:ss". The segment is shown by its MarketId name with underscores turned into
 * spaces. PostMessage stores a message and raises the "ExchangeMessages" event with one formatted
 * line; GetMessages rebuilds lines from the cache on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core;

namespace Data
{
    /// <summary>
    /// This is the class that receives exchange messages and caches them in a dictionary
    /// Call this class for all exchange related queries
    /// </summary>
    public static class ExchangeMessages
    {
        /// <summary>
        /// Maps a segment id to its messages; it has no lock around it.
        /// </summary>
        private static readonly Dictionary<int, List<Tuple<int, string>>> _messages = new Dictionary<int, List<Tuple<int, string>>>();
        /// <summary>
        /// The first message for a segment creates its list. A time of 90 seconds shows its time
        /// part as "00:01:30".
        /// </summary>
        internal static void PostMessage(int segId, int time, string message)
        {
            if (_messages.ContainsKey(segId))
                _messages[segId].Add(new Tuple<int, string>(time, message));
            else
            {
                _messages[segId] = new List<Tuple<int, string>>();
                _messages[segId].Add(new Tuple<int, string>(time, message));
            }

            var timestr = new DateTime(1980, 01, 01).AddSeconds(time).ToString("dd-MM-yyyy HH:mm:ss");
            var newMessage = string.Format("{0} :[{1}]: {2}", timestr, ((MarketId)segId).ToString().Replace("_", " "), message);
            EventManager.Invoke("ExchangeMessages", newMessage);
        }


        /// <summary>
        /// Gets exchange messages for the specified market segment. A segment id of 0 (default) gets consolidated messages.
        /// </summary>
        public static List<string> GetMessages(int segId = 0)
        {
            var fmsg = new List<string>();

            // Segment 0 joins every segment's list in dictionary key order, each list in posting
            // order. A nonzero id with no messages gives an empty list.
            if (segId == 0)
                _messages.Keys.ToList().ForEach(sId => _messages[sId].ForEach(i =>
                {
                    var msg = string.Format("{0}: [{1}]: {2}", new DateTime(1980, 01, 01).AddSeconds(i.Item1).ToString("dd-MM-yyyy HH:mm:ss"),
                        ((MarketId)sId).ToString().Replace("_", " "), i.Item2);
                    fmsg.Add(msg);
                }));
            else
            {
                List<Tuple<int, string>> msglist;
                if (_messages.TryGetValue(segId, out msglist))
                {
                    msglist.ForEach(i =>
                    {
                        var msg = string.Format("{0}: [{1}]: {2}", new DateTime(1980, 01, 01).AddSeconds(i.Item1).ToString("dd-MM-yyyy HH:mm:ss"),
                            ((MarketId)segId).ToString().Replace("_", " "), i.Item2);
                        fmsg.Add(msg);
                    });
                }

            }

            return fmsg;
        }
    }
}
