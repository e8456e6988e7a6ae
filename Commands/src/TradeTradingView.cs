/*
 * Binds "TRADINGVIEW" to TradeFactory.ShowTraderViewWorkSpace, called with no arguments.
 */
using System;
using System.Windows.Forms;

using Core;


namespace Commands.Menus
{
    sealed class TradeTradingView: Command
    {
        public override string ID { get { return "TRADINGVIEW"; } }
        public override void Action(Object obj)
        {
            TradeFactory.ShowTraderViewWorkSpace();
        }
    }
}
