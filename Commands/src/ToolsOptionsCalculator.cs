/*
 * When FeatureMaster accepts OPTIONSCALC, opens FrmOptionsCalculator with its saved bounds. The
 * argument is ignored and null is passed as the source.
 */
using Core;
using System;

namespace Commands.Menus
{
    class ToolsOptionsCalculator : Command
    {
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("OPTIONSCALC"))
                WorkSpace.Manager.Create("FrmOptionsCalculator", null, WindowsBound.Get("FrmOptionsCalculator"));
        }

        public override string ID
        {
            get { return "OPTIONSCALC"; }
        }
    }
}
