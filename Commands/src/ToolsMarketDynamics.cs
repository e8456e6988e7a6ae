/*
 * When FeatureMaster accepts MKTDYNAMICS, opens FrmMarketDynamics with its saved WindowsBound
 * bounds and the argument cast to IEventSource, which is null if the cast fails.
 */
using Core;

namespace Commands.Menus
{
    public class ToolsMarketDynamics : Command
    {
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("MKTDYNAMICS"))
                WorkSpace.Manager.Create("FrmMarketDynamics",obj as IEventSource, WindowsBound.Get("FrmMarketDynamics"));
        }

        public override string ID
        {
            get { return "MKTDYNAMICS"; }
        }
    }
}
