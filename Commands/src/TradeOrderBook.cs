/*
 * Binds "ORDBOOK" to TradeFactory.ShowOrderBook, passing -1 as its argument.
 */
using System;
using System.Windows.Forms;

using Core;


namespace Commands.Menus
{
    sealed class TradeOrderBook: Command
    {
        public override string ID { get { return "ORDBOOK"; } }
        public override void Action(Object obj)
        {
            TradeFactory.ShowOrderBook(-1);
        }
    }
}
