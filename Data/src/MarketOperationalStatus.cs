using System;
using System.Collections.Generic;
using System.Linq;
using AppLogs;
using Core;

namespace Data
{
    /// <summary>
    /// This is the class that receives market operational status messages and caches them in a dictionary
    /// Call this class for all current Status related queries
    /// </summary>
    public static class MarketOperationalStatus
    {
        /// <summary>
        /// Latest status per segment; _keys is a snapshot list so rows can be read by ordinal under
        /// the lock.
        /// </summary>
        private static readonly Dictionary<int, Tuple<int, int>> _statusTuples = new Dictionary<int, Tuple<int, int>>();
        private static List<Tuple<int, int>> _keys = new List<Tuple<int, int>>();
        private static object _locker = new object();

        internal static void PostStatus(int segId, int time, int statusCode)
        {
            Logs.Trace(string.Format("Exchange status: {0},{1}", (MarketId)segId, (MarketStatusCode)statusCode));
            var t1 = new Tuple<int, int>(segId, statusCode);
            // Written and snapshotted under the lock.
            lock (_locker)
            {
                _statusTuples[segId] = t1;
                _keys = _statusTuples.Values.ToList();
            }
        }


        /// <summary>
        /// Rows outside the snapshot give a pair of empty strings.
        /// </summary>
        public static Tuple<string, string> GetStatus(int rowId)
        {
            lock (_locker)
            {
                if (rowId >= _keys.Count)
                    return new Tuple<string, string>("", "");
                var seg = (MarketId)_keys[rowId].Item1;
                var sts = (MarketStatusCode)_keys[rowId].Item2;
                return new Tuple<string, string>(seg.ToString().Replace("_", " ").ToUpper(), sts.ToString().Replace("_", " ").ToUpper());
            }

        }

        public static int Count()
        {
            // Reads the live dictionary, which can briefly differ from the snapshot GetStatus
            // uses.
            return _statusTuples.Count;
        }
    }
}
