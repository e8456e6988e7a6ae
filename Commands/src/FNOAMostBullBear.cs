/*
 * Opens FrmMostBullBear using the four-argument Create overload with "Prog" as its first argument,
 * a null argument and the form's stored bounds.
 */
using System;
using System.Windows.Forms;

using Core;
using AppLogs;
using Controls;

namespace Commands.Menus
{
    sealed class FNOAMostBullBear: Command
    {
        public override string ID { get { return "MOSTBULLBEAR"; } }
        public override void Action(Object obj)
        {
            WorkSpace.Manager.Create("Prog", "FrmMostBullBear", null, WindowsBound.Get("FrmMostBullBear"));
        }
    }
}
