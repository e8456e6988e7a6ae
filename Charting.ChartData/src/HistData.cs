/*
 * Reads a symbol's locally stored daily history file, decrypts it and turns it into a list of bars
 * with one per date, sorted by the comparer. Get builds the file path from the market id, the
 * segment folder and the symbol, and LoadData does the parsing. Both return null instead of
 * throwing when the symbol is null, the file is absent, or the content can't be read or split.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Core;

namespace Charting.ChartData
{
    public class HistData
    {
        private readonly string _path;
        private readonly HistDataComparer _comparer;
        public HistData()
        {
            _comparer = new HistDataComparer();
            // Same chart root the downloader writes under; Get appends
            // "<mid>\DHistory\<scType>\<sym>.dat" to it.
            _path = LoginManager.AllUsersPath + @"\Data\Charts\";
        }

        private List<SymbolData> LoadData(string fileName)
        {
            try
            {
                string s;
                using (StreamReader sr = new StreamReader(fileName))
                    s = sr.ReadToEnd();
                s = LocalDataCryptoExtension.Decrypt(s);
                // Blank lines, such as the leading CRLF the writer adds, are dropped here by
                // RemoveEmptyEntries.
                string[] dt = s.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                if (dt.Length < 1) return null;
                List<SymbolData> lst = new List<SymbolData>();
                foreach (string st in dt)
                {
                    if (st.StartsWith("#")) continue;
                    SymbolData sd = new SymbolData();
                    string[] data = st.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    // Bars are read from fields 2 to 7, so a line with fewer than eight non-empty
                    // comma fields throws; the catch then turns the whole file into null. A number
                    // that fails to parse leaves that field at zero.
                    sd.Date = data[2];
                    double.TryParse(data[3], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out sd.Open);
                    double.TryParse(data[4], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out sd.High);
                    double.TryParse(data[5], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out sd.Low);
                    double.TryParse(data[6], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out sd.Close);
                    double.TryParse(data[7], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out sd.Vol);
                    // The first row for a date is kept and later rows with the same date are
                    // dropped; the search is linear, so this loop is quadratic in the row count.
                    if (lst.FindIndex(cd => sd.Date == cd.Date) < 0)
                        lst.Add(sd);
                }
                lst.Sort(_comparer);
                return lst;
            }
            catch { return null; }
        }


        public List<SymbolData> Get(string scType, int mid, string sym)
        {
            if (sym == null) return null;
            string fileName = _path + mid + @"\DHistory\" + scType + @"\" + sym + ".dat";
            if (!File.Exists(fileName)) return null;
            return LoadData(fileName);
        }


    }
}
