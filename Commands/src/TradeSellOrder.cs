/*
 * Sets LoginManager.IsMenuOrderform to true before calling TradeFactory.SellOrder(-1), so the flag
 * is already set when that call runs.
 */
using System;
using System.Windows.Forms;

using Core;


namespace Commands.Menus
{
    sealed class TradeSellOrder: Command
    {
        public override string ID { get { return "SELLORD"; } }
        public override void Action(Object obj)
        {
            LoginManager.IsMenuOrderform = true;
            TradeFactory.SellOrder(-1);
        }
    }
}
