/*
 * Opens the FrmMAContrats window through WorkSpace.Manager at its stored WindowsBound size, but
 * only when FeatureMaster.Accepted("ACTIVECONTRACTS") returns true.
 */
using System;
using System.Windows.Forms;

using Core;

namespace Commands.Menus
{
    class FNOAActiveContracts: Command
    {
        public override string ID { get { return "ACTIVECONTRACTS"; } }
        public override void Action(Object obj)
        {
            if (FeatureMaster.Accepted("ACTIVECONTRACTS"))
            {
                WorkSpace.Manager.Create("FrmMAContrats", null, WindowsBound.Get("FrmMAContrats"));
            }
        }
    }
}
