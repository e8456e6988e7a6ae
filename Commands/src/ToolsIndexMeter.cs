/*
 * When FeatureMaster accepts INDEXMETER, opens FrmSectorMeter with its saved bounds, passing the
 * argument uncast. The window name differs from the command ID.
 */
using System;
using Core;

namespace Commands.Menus
{
    class ToolsIndexMeter : Command
    {
        public override void Action(object obj)
        {
            if(FeatureMaster.Accepted("INDEXMETER"))
            WorkSpace.Manager.Create("FrmSectorMeter", obj, WindowsBound.Get("FrmSectorMeter"));
        }

        public override string ID
        {
            get { return "INDEXMETER"; }
        }
    }
}
