/*
 * When FeatureMaster accepts RESEARCHCALL, opens FrmResearchCall with its saved WindowsBound
 * bounds and the argument cast to IEventSource, which is null if the cast fails.
 */
using System;
using Core;

namespace Commands.Menus
{
    class ViewResearchCall : Command
    {
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("RESEARCHCALL"))
                WorkSpace.Manager.Create("FrmResearchCall", obj as IEventSource, WindowsBound.Get("FrmResearchCall"));
        }

        public override string ID
        {
            get { return "RESEARCHCALL"; }
        }
    }
}
