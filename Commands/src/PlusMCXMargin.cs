/*
 * Binds the ID "MCXMARGIN" to Core.TradeFactory.Mcxmargin, ignoring the object passed to Action.
 */
using System;
using System.Windows.Forms;

using Core;
using Controls;

namespace Commands.Menus
{
    class PlusMCXMargin: Command
    {
        public override string ID
        {
            get { return "MCXMARGIN"; }
        }

        public override void Action(Object obj)
        {
            Core.TradeFactory.Mcxmargin();
        }
    }
}
