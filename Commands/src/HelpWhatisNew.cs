/*
 * Opens the "What's New" link with Process.Start. It starts from a default built from the protocol
 * and the first DADIPs entry, and may override that from a local tab-separated HelpLinks.txt. Any
 * exception is logged under "What's New".
 */
using System;
using System.Diagnostics;
using System.IO;

using Core;
using AppLogs;

namespace Commands.Menus
{
    sealed class HelpWhatisNew: Command
    {
        public override string ID { get { return "WHATISNEW"; } }
        public override void Action(Object obj)
        {
            try
            {
                string helplinksPath = LoginManager.AllUsersPath + "\\Data\\HelpLinks.txt";
                string whatisnew = LoginManager.HttpProtocal + LoginManager.DADIPs[0] + "/help/What'sNew.pdf";

                if (File.Exists(helplinksPath))
                {
                    string[] contents = File.ReadAllLines(helplinksPath);
                    if (contents != null && contents.Length > 0)
                    {
                        foreach (var cont in contents)
                        {
                            // Empty tab fields are dropped, so "What's New\t\tX" splits into two
                            // fields, and X becomes the link. The loop has no break, so the last
                            // matching line wins.
                            var vals = cont.Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                            if (vals.Length > 1 && vals[0].ToString().StartsWith("What's New"))
                            {
                                whatisnew = vals[1].ToString();
                            }
                        }
                    }
                }

                Process.Start(whatisnew);
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "What's New");
            }
        }
    }
}
