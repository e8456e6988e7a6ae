/*
 * Opens FrmPutcallRatios through the four-argument Create overload with "Prog" first, a null
 * argument and the form's stored bounds.
 */
using System;
using System.Windows.Forms;

using Core;
using AppLogs;

namespace Commands.Menus
{
    sealed class FNOAPutcallRatios: Command
    {
        public override string ID { get { return "PUTCALLRATIO"; } }
        public override void Action(Object obj)
        {
            WorkSpace.Manager.Create("Prog", "FrmPutcallRatios", null, WindowsBound.Get("FrmPutcallRatios"));
        }
    }
}
