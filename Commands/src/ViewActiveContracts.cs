/*
 * When FeatureMaster accepts ACTIVECONTRACTS, opens the FrmMAContrats window with its saved
 * WindowsBound bounds and a null source, ignoring the argument.
 */
using System;
using Core;

namespace Commands.Menus
{
    class ViewActiveContracts : Command
    {
        public override void Action(object obj)
        {
            if(FeatureMaster.Accepted("ACTIVECONTRACTS"))
            WorkSpace.Manager.Create("FrmMAContrats", null, WindowsBound.Get("FrmMAContrats"));
        }

        public override string ID
        {
           get { return "ACTIVECONTRACTS"; }
        }
    }
}
