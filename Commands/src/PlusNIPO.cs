/*
 * Binds the ID "NIPO" to Core.TradeFactory.IPO, ignoring the object passed to Action.
 */
using System;
using System.Windows.Forms;

using Core;
using Controls;

namespace Commands.Menus
{
    class PlusNIPO: Command
    {
        public override string ID
        {
            get { return "NIPO"; }
        }

        public override void Action(Object obj)
        {
            Core.TradeFactory.IPO();
        }
    }
}
