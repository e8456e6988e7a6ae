/*
 * Loads average potential volume files for each mid from the Data folder under
 * LoginManager.AllUsersPath and indexes their entries by symbol token. ReadFile decompresses a
 * file and splits it into "||" sections. It rejects the file unless the first line equals the date
 * LoginManager.GetLTDateFromServer gives for that mid. Otherwise it keeps the third section as the
 * mid's time list and appends one entry per time|volume pair to AveragevolumeDictionary.
 * CheckFileread, GetTimeinterval and TokenList only query what ReadFile stored, and nothing is
 * ever removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Globalization;
using Core;
using Valrivia.Pack;
using Symbols;
using AppLogs;

namespace Prog
{
    public class GetPotentialvolume
    {
        public Dictionary<int, List<Averagepotentialvolumestructure>> AveragevolumeDictionary;
        /// <summary>
        /// A mid is added only after its file is parsed to the end, so a missing, wrongly dated or
        /// failing file leaves the mid unlisted.
        /// </summary>
        private readonly List<int> _marketidList;
        private readonly Dictionary<string, List<string>> _timeintervalDictionary;

        public GetPotentialvolume()
        {
            AveragevolumeDictionary = new Dictionary<int, List<Averagepotentialvolumestructure>>();
            _marketidList = new List<int>();
            _timeintervalDictionary = new Dictionary<string, List<string>>();
        }
        public bool CheckFileread(int mid)
        {
            return _marketidList.Contains(mid);
        }

        /// <summary>
        /// Keys are the mid as a string, matching mid + "" in ReadFile; null is returned both when
        /// nothing is loaded and when this mid is absent.
        /// </summary>
        public List<string> GetTimeinterval(string mid)
        {
            if (_timeintervalDictionary != null && _timeintervalDictionary.Keys.Count > 0)
            {
                if (_timeintervalDictionary.ContainsKey(mid))
                {
                    return _timeintervalDictionary[mid];
                }
                else
                {
                    return null;
                }
            }
            return null;
        }

        public void ReadFile(int mid, string exchname)
        {
            try
            {
                var path = LoginManager.AllUsersPath + @"\Data\" + mid + ".Averagepotentialvolume.txt";
                if (!File.Exists(path))
                    return;                
                byte[] data = File.ReadAllBytes(path);
                if (data.Length < 0) return;
                var str = Compression.DecompressEx(data);
                // Section 0 holds lines whose first is a yyyyMMdd date, section 1 the data rows,
                // section 2 the time list; fewer than three sections ends the read.
                var strings = str.Split(new[] { "||" }, StringSplitOptions.None);
                if (strings.Length < 3) return;
                string[] tString = strings[0].Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                var ltDate = LoginManager.GetLTDateFromServer(mid).ToString("yyyyMMdd");
                // Times may be separated by line breaks or commas, so "a,b\r\nc" gives three
                // entries.
                var timelisttime = strings[2].Split(new[] { "\r\n", "," }, StringSplitOptions.RemoveEmptyEntries);
                // An empty first section makes tString[0] throw, which the catch below logs.
                if (tString[0] != ltDate) return;
                var timelist = timelisttime.ToList();
                // The guard stops Add from throwing when the same mid is read again; the first
                // time list is kept.
                if (!_timeintervalDictionary.ContainsKey(mid + ""))
                    _timeintervalDictionary.Add(mid + "", timelist);
                var rows = strings[1].Split(new[] { "\r\n" }, StringSplitOptions.None);
                foreach (var row in rows)
                {
                    // Each row is a symbol followed by time|volume pairs, so "ABC,t1|100,t2|250"
                    // adds two entries under the token for "ABC" plus exchname.
                    var columns = row.Split(new[] {","}, StringSplitOptions.RemoveEmptyEntries);
                    if (columns.Length == 0) continue;
                    var token = Symbols.Symbols.Token(columns[0] + exchname);
                    if (token <= 0) continue;
                    for (int i = 1; i < columns.Length;i++)
                    {
                        var keyvalue = columns[i].Split(new[] { "|" }, StringSplitOptions.None);
                        if (keyvalue.Length < 2) continue;
                        var time = keyvalue[0];
                        double vol;
                        // A volume that fails to parse leaves vol at 0, and the entry is still
                        // added.
                        double.TryParse(keyvalue[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out vol);
                        if (AveragevolumeDictionary.ContainsKey(token))
                        {
                            AveragevolumeDictionary[token].Add(new Averagepotentialvolumestructure(mid, time, vol));
                        }
                        else
                        {
                            List<Averagepotentialvolumestructure> asset = new List<Averagepotentialvolumestructure> {new Averagepotentialvolumestructure(mid, time, vol)};
                            AveragevolumeDictionary.Add(token, asset);                            
                        }
                    }
                }
                _marketidList.Add(mid);
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the caller sees a normal return.
                AppLogs.Logs.Write(ex, "Average potential volume");
            }
        }

        /// <summary>
        /// Returns the loaded tokens that also appear in toks, in the dictionary's key order.
        /// </summary>
        public List<int> TokenList(List<int> toks)
        {
            var tok = AveragevolumeDictionary.Keys.ToList();
            if (tok.Count < 0) return null;
            var tk = new List<int>();
            tok.ForEach(t =>
            {
                if (toks.Contains(t))
                {
                    tk.Add(t);
                }
            });
            return tk;           
        }
    }

    /// <summary>
    /// One time and volume pair, tagged with the mid whose file it came from.
    /// </summary>
    public  class Averagepotentialvolumestructure
    {
        public int Mid;
        public string Time;
        public double Volume;

        public Averagepotentialvolumestructure(int m, string time, double vol)
        {
            Mid = m;
            Time = time;
            Volume = vol;
        }
    }
}
