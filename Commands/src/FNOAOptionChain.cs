/*
 * Opens FrmOption with no argument, sized from the "FrmAllMarket" bounds entry rather than one
 * keyed by the form name.
 */
using System;
using System.Windows.Forms;

using Core;


namespace Commands.Menus
{
    sealed class FNOAOptionChain: Command
    {
        public override string ID { get { return "OPCT"; } }
        public override void Action(Object obj)
        {
            WorkSpace.Manager.Create("FrmOption", null, WindowsBound.Get("FrmAllMarket"));
        }
    }
}
