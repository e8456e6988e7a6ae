/*
 * Binds the ID "ENRICHLIVETIP" to Core.TradeFactory.LiveTip, ignoring the object passed to Action.
 */
using System;
using System.Windows.Forms;

using Core;
using Controls;

namespace Commands.Menus
{
    class PlusLiveTips: Command
    {
        public override string ID
        {
            get { return "ENRICHLIVETIP"; }
        }

        public override void Action(Object obj)
        {
            Core.TradeFactory.LiveTip();
        }
    }
}
