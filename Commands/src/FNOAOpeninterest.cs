/*
 * Opens FrmOpeninterest through the four-argument Create overload, passing "Prog" first, no
 * argument, and the bounds stored under the form name.
 */
using System;
using System.Windows.Forms;

using Core;
using AppLogs;

namespace Commands.Menus
{
    sealed class FNOAOpeninterest: Command
    {
        public override string ID { get { return "OPENINTEREST"; } }
        public override void Action(Object obj)
        {
            WorkSpace.Manager.Create("Prog", "FrmOpeninterest", null, WindowsBound.Get("FrmOpeninterest"));
        }
    }
}
