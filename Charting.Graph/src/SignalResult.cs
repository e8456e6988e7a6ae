/*
 * Holds one detected signal: the record index, buy or sell, and a display message. A static
 * routine also writes the parameters of six signal types to SigSet.dat. The routine reads each
 * SignalDict entry by key, and any missing key or short parameter array throws; the exception is
 * caught and logged. The line order it writes is the file's format.
 */
using System;
using System.IO;
using AppLogs;
using Core;

namespace Charting.Graph
{
    public class SignalResult
    {
        /// <summary>
        /// Index of the chart record at which the crossing was found.
        /// </summary>
        public readonly int Record;
        public readonly TargetSignal Siganal;
        public readonly string TagMsg;

        public SignalResult(int record, TargetSignal signal,  string tagMsg)
        {
            Record = record;
            Siganal = signal;
            TagMsg = tagMsg;
        }

        /// <summary>
        /// Built once from LoginManager.AllUsersPath; the directory must already exist for the
        /// StreamWriter to open the file.
        /// </summary>
        private static readonly string Path = LoginManager.AllUsersPath + "\\Data\\Charts\\";

        public static void SaveCustomizeSettings(ChartCtrl chartCtrl)
        {
            try
            {
                var smaparam = chartCtrl.SignalDict["SMA"].ArgsVal;
                var macdparam = chartCtrl.SignalDict["MACD"].ArgsVal;
                var rsiparam = chartCtrl.SignalDict["RSI"].ArgsVal;
                var stoparam = chartCtrl.SignalDict["STOCHASTIC"].ArgsVal;
                var suparam = chartCtrl.SignalDict["SUPTREND"].ArgsVal;
                var emaparam = chartCtrl.SignalDict["EMA"].ArgsVal;

                // This constructor creates or overwrites the file, so each save replaces the
                // previous settings.
                using (var sw = new StreamWriter(Path + "SigSet.dat"))
                {
                    // One value per line: SMA's 2 params and default flag, then 3 params and a
                    // flag each for MACD, RSI and STOCHASTIC. SUPTREND and EMA follow with 2
                    // params and a flag each, then the order-window trigger flag: 22 lines in all,
                    // with flags written as 1 or 0.
                    var content = smaparam[0].ToString();
                    content += "\r\n";
                    content += smaparam[1].ToString();
                    content += "\r\n";
                    content += (chartCtrl.SignalDict["SMA"].IsDefaultSel) ? "1" : "0";

                    content += "\r\n";
                    content += macdparam[0].ToString();
                    content += "\r\n";
                    content += macdparam[1].ToString();
                    content += "\r\n";
                    content += macdparam[2].ToString();
                    content += "\r\n";
                    content += (chartCtrl.SignalDict["MACD"].IsDefaultSel) ? "1" : "0";

                    content += "\r\n";
                    content += rsiparam[0].ToString();
                    content += "\r\n";
                    content += rsiparam[1].ToString();
                    content += "\r\n";
                    content += rsiparam[2].ToString();
                    content += "\r\n";
                    content += (chartCtrl.SignalDict["RSI"].IsDefaultSel) ? "1" : "0";

                    content += "\r\n";
                    content += stoparam[0].ToString();
                    content += "\r\n";
                    content += stoparam[1].ToString();
                    content += "\r\n";
                    content += stoparam[2].ToString();
                    content += "\r\n";
                    content += (chartCtrl.SignalDict["STOCHASTIC"].IsDefaultSel) ? "1" : "0";

                    content += "\r\n";
                    content += suparam[0].ToString();
                    content += "\r\n";
                    content += suparam[1].ToString();
                    content += "\r\n";
                    content += (chartCtrl.SignalDict["SUPTREND"].IsDefaultSel) ? "1" : "0";

                    content += "\r\n";
                    content += emaparam[0].ToString();
                    content += "\r\n";
                    content += emaparam[1].ToString();
                    content += "\r\n";
                    content += (chartCtrl.SignalDict["EMA"].IsDefaultSel) ? "1" : "0";

                    content += "\r\n";
                    content += (chartCtrl.IsSignalOrderWinTrigger) ? "1" : "0";

                    // The whole text is written in one call; WriteLine appends a final line break
                    // after the last value.
                    sw.WriteLine(content);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }
    }
}
