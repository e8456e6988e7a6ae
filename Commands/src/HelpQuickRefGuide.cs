/*
 * Opens the quick reference guide link with Process.Start, logging any failure under "Quick Ref
 * Guide" instead of letting it propagate.
 */
using System;
using System.Diagnostics;

using Core;
using AppLogs;

namespace Commands.Menus
{
    sealed class HelpQuickRefGuide: Command
    {
        public override string ID { get { return "QUICKREFGUIDE"; } }
        public override void Action(Object obj)
        {
            try
            {
                // The default link joins LoginManager.HttpProtocal, the first DADIPs entry and a
                // fixed help path. A "QRF" entry in FeatureMaster.HelpLinks replaces it entirely.
                string quickrefguide = LoginManager.HttpProtocal + LoginManager.DADIPs[0] + "/help/QuickrefGuide.pdf";

                if (FeatureMaster.HelpLinks.ContainsKey("QRF"))
                {
                    quickrefguide = FeatureMaster.HelpLinks["QRF"];
               }
                Process.Start(quickrefguide);
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Quick Ref Guide");
            }
        }
    }
}
