using System;
using System.IO;
using System.Threading;
using AppLogs;
using Charting.ChartData;
using Core;

// In Controls, the namespace both callers import: the chart's Download History and Prog's
// history download window (DwdHistbyDateandsym).
namespace Controls
{
    /// <summary>
    /// Downloads the full daily history of one symbol or index again, over the file that
    /// EodLoader caches it in, on a background thread. One download runs at a time.
    /// </summary>
    public static class DwdHistbySymbol
    {
        private static bool _isdwd;

        public static void ProcessSymbol(int mid, int token)
        {
            // The folder the chart reads the symbol from: options OP, cash CM, futures F and
            // their month, F12 at most.
            string scripType;
            if (Symbols.Symbols.OPType(token) != "XX")
                scripType = "OP";
            else if (Symbols.Symbols.ExType(token) == "C")
                scripType = "CM";
            else
                scripType = "F" + Math.Min(Symbols.Symbols.FOMonth(token), 12);
            Start(mid, token, Symbols.Symbols.Ticker(token), scripType);
        }

        /// <summary>
        /// Indices are cash files named by the index, and are asked for by name.
        /// </summary>
        public static void ProcessSymbol(int mid, string name)
        {
            Start(mid, 0, name, "CM");
        }

        private static void Start(int mid, int token, string symbol, string scripType)
        {
            if (_isdwd)
                return;
            _isdwd = true;
            new Thread(() => Run(mid, token, symbol, scripType)) { Name = "HistoryDataBySymbol", IsBackground = true }.Start();
        }

        private static void Run(int mid, int token, string symbol, string scripType)
        {
            try
            {
                EventManager.Invoke("ShowStatus", "Downloading historical data for " + symbol);
                string path = LoginManager.AllUsersPath + @"\Data\Charts\" + mid + @"\DHistory\" + scripType + @"\";
                Directory.CreateDirectory(path);
                // EodLoader downloads and saves a file that is missing, so the old one goes and
                // the copies already loaded are dropped first.
                File.Delete(path + symbol + ".dat");
                EventManager.Invoke("HistoryUpdated", null);
                if (EodLoader.GetEod(mid, symbol, scripType, token) == null)
                    ConfirmBox.Show("Historical data not found for " + symbol + "...");
                else
                    ConfirmBox.Show("History updated for " + symbol);
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
            finally
            {
                _isdwd = false;
                EventManager.Invoke("HideStatus", null);
            }
        }
    }
}
