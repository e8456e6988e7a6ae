/*
 * Opens FrmOptionsCalculator at its stored bounds through WorkSpace.Manager, and does nothing when
 * FeatureMaster does not accept "OPTIONSCALC".
 */
using System;
using System.Windows.Forms;

using Core;

namespace Commands.Menus
{
    class FNOAOptionCalc : Command
    {
        public override string ID { get { return "OPTIONSCALC"; } }
        public override void Action(Object obj)
        {
            if (FeatureMaster.Accepted("OPTIONSCALC"))
            {
                WorkSpace.Manager.Create("FrmOptionsCalculator", null, WindowsBound.Get("FrmOptionsCalculator"));
            }
        }
    }
}
