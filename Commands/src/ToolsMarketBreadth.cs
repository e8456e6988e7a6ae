/*
 * When FeatureMaster accepts MARKETBREADTH, opens one of two market breadth windows, choosing it
 * by the user's entitlement.
 */
using System;
using Core;

namespace Commands.Menus
{
    class ToolsMarketBreadth : Command
    {
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("MARKETBREADTH"))
            {
                // The comparison is strict, so an entitlement equal to FeatureMaster.UserGold gets
                // FrmMBLowEnd, and only higher ones get FrmMktBreadth.
                if (LoginManager.Entitlement > FeatureMaster.UserGold)
                    WorkSpace.Manager.Create("FrmMktBreadth", obj as IEventSource, WindowsBound.Get("FrmMktBreadth"));
                else
                    WorkSpace.Manager.Create("FrmMBLowEnd", obj as IEventSource, WindowsBound.Get("FrmMBLowEnd"));
            }
        }

        public override string ID
        {
            get { return "MARKETBREADTH"; }
        }
    }
}
