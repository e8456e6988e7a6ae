/*
 * When FeatureMaster accepts UNUSUALVOL, opens FrmUnusualVol with its saved WindowsBound bounds.
 * The argument is ignored and null is passed as the source.
 */
using Core;
using System;

namespace Commands.Menus
{
    class ToolsUnusualVol : Command
    {
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("UNUSUALVOL"))
                WorkSpace.Manager.Create("FrmUnusualVol", null, WindowsBound.Get("FrmUnusualVol"));
        }

        public override string ID
        {
            get { return "UNUSUALVOL"; }
        }
    }
}
