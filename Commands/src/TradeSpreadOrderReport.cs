/*
 * Binds "SPREADORDRPT" to TradeFactory.ShowSpreadOrder, passing -1 as its only argument.
 */
using System;
using System.Windows.Forms;

using Core;


namespace Commands.Menus
{
    sealed class TradeSpreadOrderReport: Command
    {
        public override string ID { get { return "SPREADORDRPT"; } }
        public override void Action(Object obj)
        {
            TradeFactory.ShowSpreadOrder(-1);
        }
    }
}
