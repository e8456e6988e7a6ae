/*
 * Sets LoginManager.IsMenuOrderform to true before calling TradeFactory.BuyOrder(-1), so the flag
 * is already set when that call runs.
 */
using System;
using System.Windows.Forms;

using Core;


namespace Commands.Menus
{
    sealed class TradeBuyOrder: Command
    {
        public override string ID { get { return "BUYORD"; } }
        public override void Action(Object obj)
        {
            LoginManager.IsMenuOrderform = true;
            TradeFactory.BuyOrder(-1);
        }
    }
}
