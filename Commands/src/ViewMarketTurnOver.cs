/*
 * When FeatureMaster accepts MARKETTURNOVER, opens FrmMarketTurnOver with its saved WindowsBound
 * bounds. The argument is ignored and null is passed as the source.
 */
using System;
using Core;

namespace Commands.Menus
{
    class ViewMarketTurnOver : Command
    {
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("MARKETTURNOVER"))
                WorkSpace.Manager.Create("FrmMarketTurnOver", null, WindowsBound.Get("FrmMarketTurnOver"));
        }

        public override string ID
        {
            get { return "MARKETTURNOVER"; }
        }
    }

}
