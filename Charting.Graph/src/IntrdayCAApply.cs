using System;
using System.IO;
using AppLogs;
using Core;

namespace Charting.Graph
{
    /// <summary>
    /// Applies corporate actions to a symbol's intraday history. The server's day files carry
    /// them, so the days cached before the action are dropped; the chart's reload that follows
    /// (Chart.ApplyCa) fetches them again.
    /// </summary>
    public sealed class IntrdayCAApply
    {
        public static readonly IntrdayCAApply Instance = new IntrdayCAApply();

        private IntrdayCAApply()
        {
        }

        public void IntradayDownload(int token)
        {
            // RTD keeps each day of a symbol as <yyyyMMdd><token>.dat in the intraday folder.
            string path = LoginManager.AllUsersPath + @"\Data\Charts\" + (FeatureMaster.Intradayfolder == "TLN" ? @"IntraN\" : @"Intra\");
            if (!Directory.Exists(path))
                return;
            foreach (string file in Directory.GetFiles(path, "????????" + token + ".dat"))
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex);
                }
            }
        }
    }
}
