/*
 * Binds the ID "VIEWHOLD" to TradeFactory.ShowViewHolding, called with no arguments.
 */
using System;
using System.Windows.Forms;

using Core;


namespace Commands.Menus
{
    sealed class LimitViewHolding: Command
    {
        public override string ID { get { return "VIEWHOLD"; } }
        public override void Action(Object obj)
        {
            TradeFactory.ShowViewHolding();
        }
    }
}
