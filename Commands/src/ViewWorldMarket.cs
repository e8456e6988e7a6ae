/*
 * When FeatureMaster accepts WORLDMARKET, opens FrmWorldMarket with its saved WindowsBound bounds.
 * The argument is ignored and null is passed as the source.
 */
using System;
using Core;

namespace Commands.Menus
{
    class ViewWorldMarket : Command
    {
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("WORLDMARKET"))
                WorkSpace.Manager.Create("FrmWorldMarket", null, WindowsBound.Get("FrmWorldMarket"));
        }

        public override string ID
        {
            get { return "WORLDMARKET"; }
        }
    }
}
