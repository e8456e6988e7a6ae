/*
 * Binds the ID "ENRICHLIVE" to Core.TradeFactory.LiveLevel, ignoring the object passed to Action.
 */
using System;
using System.Windows.Forms;

using Core;
using Controls;

namespace Commands.Menus
{
    class PlusLiveLevel: Command
    {
        public override string ID
        {
            get { return "ENRICHLIVE"; }
        }

        public override void Action(Object obj)
        {
            Core.TradeFactory.LiveLevel();
        }
    }
}
