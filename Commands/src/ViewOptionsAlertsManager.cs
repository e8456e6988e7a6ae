/*
 * When FeatureMaster accepts ALERTSMANAGER, the same key ViewAlertsManager checks, opens
 * FrmOptionsAlertManager with its saved bounds and the argument as an IEventSource.
 */
using System;
using Core;

namespace Commands.Menus
{
    class ViewOptionsAlertsManager : Command
    {
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("ALERTSMANAGER"))
                WorkSpace.Manager.Create("FrmOptionsAlertManager", obj as IEventSource, WindowsBound.Get("FrmOptionsAlertManager"));
        }

        public override string ID
        {
            get { return "OPTIONSALERTSMANAGER"; }
        }
    }
}
