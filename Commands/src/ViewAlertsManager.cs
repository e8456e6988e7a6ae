/*
 * When FeatureMaster accepts ALERTSMANAGER, opens FrmAlertManager with its saved WindowsBound
 * bounds and the argument cast to IEventSource, which is null if the cast fails.
 */
using Core;

namespace Commands.Menus
{
    public class ViewAlertsManager : Command
    {
        public override void Action(object obj)
        {
            if( FeatureMaster.Accepted("ALERTSMANAGER"))
                WorkSpace.Manager.Create("FrmAlertManager", obj as IEventSource, WindowsBound.Get("FrmAlertManager"));
        }

        public override string ID
        {
            get { return "ALERTSMANAGER"; }
        }
    }
}
