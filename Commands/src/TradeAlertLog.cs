/*
 * Shows the alert log through TradeFactory.ShowAlertLog. Any exception it throws is logged under
 * "ShowAlertLog Screen" instead of escaping the command.
 */
using System;
using AppLogs;
using Core;

namespace Commands.Menus
{
    public class TradeAlertLog : Command
    {
        public override string ID { get { return "AlertLog"; } }
        public override void Action(object obj)
        {
            try
            {
                TradeFactory.ShowAlertLog();
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "ShowAlertLog Screen");
            }
        }
    }
}
