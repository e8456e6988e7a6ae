/*
 * Binds "TRDBOOK" to TradeFactory.ShowTradeBook, passing -1 as its argument.
 */
using System;
using System.Windows.Forms;

using Core;


namespace Commands.Menus
{
    sealed class TradeTradeBook: Command
    {
        public override string ID { get { return "TRDBOOK"; } }
        public override void Action(Object obj)
        {
            TradeFactory.ShowTradeBook(-1);
        }
    }
}
