/*
 * When FeatureMaster accepts SRSLEVELS, opens FrmSRSLevels with its saved bounds and the argument
 * uncast. The command ID is TBSRSLEVELS, not the feature key.
 */
using System;
using Core;


namespace Commands.Menus
{
    public class ToolsSRSLevels : Command
    {
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("SRSLEVELS"))
                WorkSpace.Manager.Create("FrmSRSLevels", obj, WindowsBound.Get("FrmSRSLevels"));
        }

        public override string ID
        {
            get { return "TBSRSLEVELS"; }
        }
    }
}
