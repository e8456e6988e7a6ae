/*
 * Opens FrmOptPremium through the four-argument Create overload with "Prog" first, no argument and
 * its stored bounds.
 */
using System;
using System.Windows.Forms;

using Core;
using AppLogs;

namespace Commands.Menus
{
    class FNOOptPremium: Command
    {
        public override string ID { get { return "OPTPREMIUM"; } }
        public override void Action(Object obj)
        {
            WorkSpace.Manager.Create("Prog", "FrmOptPremium", null, WindowsBound.Get("FrmOptPremium"));
        }
    }
}
