/*
 * When FeatureMaster accepts FIIACTIVITY, opens FrmFIIActivities with its saved bounds and the
 * argument as an IEventSource. The command ID is FIIACTIVITIES.
 */
using System;
using Core;

namespace Commands.Menus
{
    class ViewFIIActivities : Command
    {
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("FIIACTIVITY"))
                WorkSpace.Manager.Create("FrmFIIActivities", obj as IEventSource, WindowsBound.Get("FrmFIIActivities"));
        }

        public override string ID
        {
          get  { return "FIIACTIVITIES"; }
        }
    }
}
