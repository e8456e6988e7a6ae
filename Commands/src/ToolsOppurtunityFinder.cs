/*
 * Opens FrmOppurtunityFinder with its saved bounds and the argument as an IEventSource. The gate
 * checks the OPPORTUNITY feature key, while the command ID is OPPURTUNITYFINDER.
 */
using System;
using Core;

namespace Commands.Menus
{
    public class ToolsOppurtunityFinder : Command
    {
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("OPPORTUNITY"))
                WorkSpace.Manager.Create("FrmOppurtunityFinder", obj as IEventSource, WindowsBound.Get("FrmOppurtunityFinder"));
        }

        public override string ID
        {
            get { return "OPPURTUNITYFINDER"; }
        }
    }
}
