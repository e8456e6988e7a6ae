/*
 * Downloads the trading status of each exchange segment from the data server and caches it in
 * static state for display by row. PostStatus must run first: it clears both collections, parses
 * the JSON "Data" array and rebuilds them. Until then GetData returns empty pairs and Count
 * returns zero. The dictionary keeps one entry per key, and the list is a snapshot of its values
 * that GetData indexes by row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using AppLogs;
using Core;

namespace Symbols
{
    public static class DataExchangeStatus
    {
        /// <summary>
        /// Ordered snapshot of the _statusTuples values, rebuilt after each insert so that row
        /// indices follow the dictionary's value order.
        /// </summary>
        private static List<Tuple<string, string>> _keys = new List<Tuple<string, string>>();
        private static readonly Dictionary<string, Tuple<string, string>> _statusTuples = new Dictionary<string, Tuple<string, string>>();
        public static void PostStatus()
        {
            using (var client = new CWC())
            {
                // Clearing happens before the download, so a failed request leaves the collections
                // empty or partly filled rather than stale, because the catch only logs.
                _keys.Clear();
                _statusTuples.Clear();

                string url = "https://" + LoginManager.DataServerIP + "/APIEXGINFO/api/status";
                try
                {
                    JToken jObject = JToken.Parse(client.DownloadString(new Uri(url))).SelectToken("Data");
                    foreach (var jToken in (JArray)jObject)
                    {
                        // The key joins exchange and segment with a space, so Exchange "A" and
                        // Segment "B" give "A B". A repeated pair overwrites the earlier status
                        // without adding a row.
                        string key = jToken["Exchange"] + @" " + jToken["Segment"];
                        string tradeStatus = jToken["Status"].ToString();
                        var tuple = new Tuple<string, string>(key, tradeStatus);
                        _statusTuples[key] = tuple;
                        _keys = _statusTuples.Values.ToList();
                    }
                }
                catch (Exception ex)
                {
                    Logs.Write(ex);
                }
            }
        }

        public static Tuple<string, string> GetData(int rowId)
        {
            // A row at or past the end yields a pair of empty strings instead of throwing.
            if (rowId >= _keys.Count)
            {
                return new Tuple<string, string>("", "");
            }
            string key = _keys[rowId].Item1;
            string tradeSts = _keys[rowId].Item2;
            // Underscores become spaces and the text is upper-cased, so "ab_cd" becomes "AB CD".
            return new Tuple<string, string>(key.ToString().Replace("_", " ").ToUpper(), tradeSts.ToString().Replace("_", " ").ToUpper());
        }

        public static int Count()
        {
            // Counts the dictionary entries, which matches the length of _keys once PostStatus has
            // finished its loop.
            return _statusTuples.Count;
        }
    }
}
