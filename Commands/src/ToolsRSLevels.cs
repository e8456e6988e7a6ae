/*
 * When FeatureMaster accepts RSLEVELS, opens FrmRSLevels with its saved bounds and the argument
 * uncast. The command ID is TBRSLEVELS, not the feature key.
 */
using System;
using Core;

namespace Commands.Menus
{
    public class ToolsRSLevels : Command
    {
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("RSLEVELS"))
                WorkSpace.Manager.Create("FrmRSLevels", obj, WindowsBound.Get("FrmRSLevels"));
        }

        public override string ID
        {
            get { return "TBRSLEVELS"; }
        }
    }
}
