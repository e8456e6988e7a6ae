/*
 * Binds the ID "SPMARGIN" to Core.TradeFactory.SpanMargin, ignoring the object passed to Action.
 */
using System;
using System.Windows.Forms;

using Core;
using Controls;

namespace Commands.Menus
{
    class PlusSpanMargin: Command
    {
        public override string ID
        {
            get { return "SPMARGIN"; }
        }

        public override void Action(Object obj)
        {
            Core.TradeFactory.SpanMargin();
        }
    }
}
