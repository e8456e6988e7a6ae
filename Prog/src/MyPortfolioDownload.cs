/*
 * Fetches text from a given location with CWC and, when any text came back, overwrites a per-user
 * file under the shared Data folder with it; download errors are logged and treated as empty text.
 */
using AppLogs;
using Core;
using Strings;
using Symbols;
using System;
using System.IO;

namespace Prog
{
    public class MyPortfolioDownload
    {
        public static void MyPortfolioDwd()
        {
        }

        private static void Process(string profilepath)
        {
            string ret = "";
            ret = Downloadurl(profilepath);
            // Empty text comes from a failed or empty download, and it leaves any existing file
            // untouched.
            if(ret == "")
            {
                return;
            }            
            // The false argument overwrites the file, so it holds only the latest download.
            using (StreamWriter sw = new StreamWriter(Core.LoginManager.AllUsersPath + @"\Data\" + Core.LoginManager.UserName + ".txt", false))
            {
                sw.WriteLine(ret);
            }
        }

        private int GetToken(string p)
        {
            // Null or empty input returns 0 without calling Symbols.
            if(p == null || p == "")
            {
                return 0;
            }
            return Symbols.Symbols.Token(1, p, "EQ");
        }

        private static string Downloadurl(string profilepath)
        {
            CWC wc = new CWC();
            string hd="";
            try
            {
                hd = wc.DownloadString(profilepath);
            }
            catch (Exception ex)
            {
                hd = "";
                Logs.Write(ex);
            }
            return hd;
        }
    }
}
