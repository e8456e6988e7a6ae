/*
 * Binds "BSTORD" to TradeFactory.BasketOrderBuy, passing -1 as its argument.
 */
using System;
using System.Windows.Forms;

using Core;


namespace Commands.Menus
{
    sealed class TradeBasketOrder: Command
    {
        public override string ID { get { return "BSTORD"; } }
        public override void Action(Object obj)
        {
            TradeFactory.BasketOrderBuy(-1);
        }
    }
}
