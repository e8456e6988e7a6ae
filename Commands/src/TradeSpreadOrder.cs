/*
 * Binds "SPREADORD" to TradeFactory.SpreadOrder, passing -1 as its argument.
 */
using System;
using System.Windows.Forms;

using Core;


namespace Commands.Menus
{
    sealed class TradeSpreadOrder: Command
    {
        public override string ID { get { return "SPREADORD"; } }
        public override void Action(Object obj)
        {
            TradeFactory.SpreadOrder(-1);
        }
    }
}
