/*
 * Binds "NETPOS" to TradeFactory.ShowNetPosition, passing -1 as its argument.
 */
using System;
using System.Windows.Forms;

using Core;


namespace Commands.Menus
{
    sealed class TradeNetPosition: Command
    {
        public override string ID { get { return "NETPOS"; } }
        public override void Action(Object obj)
        {
            TradeFactory.ShowNetPosition(-1);
        }
    }
}
