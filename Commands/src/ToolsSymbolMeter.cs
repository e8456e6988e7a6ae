/*
 * When FeatureMaster accepts SYMBOLMETER, opens FrmSymbolMeter with its saved WindowsBound bounds
 * and the argument cast to IEventSource, which is null if the cast fails.
 */
using System;
using Core;

namespace Commands.Menus
{
    public class ToolsSymbolMeter : Command
    {
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("SYMBOLMETER"))
                WorkSpace.Manager.Create("FrmSymbolMeter", obj as IEventSource, WindowsBound.Get("FrmSymbolMeter"));
        }

        public override string ID
        {
            get { return "SYMBOLMETER"; }
        }
    }
}
