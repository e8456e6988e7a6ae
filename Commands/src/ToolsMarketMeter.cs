/*
 * When FeatureMaster accepts MKTMETER, opens FrmMarketMeter with its saved WindowsBound bounds and
 * the argument cast to IEventSource, which is null if the cast fails.
 */
using System;
using Core;

namespace Commands.Menus
{
    public class ToolsMarketMeter : Command
    {
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("MKTMETER"))
                WorkSpace.Manager.Create("FrmMarketMeter", obj as IEventSource, WindowsBound.Get("FrmMarketMeter"));
        }

        public override string ID
        {
            get { return "MKTMETER"; }
        }
    }
}
