/*
 * Binds the ID "VIEWLIMIT" to TradeFactory.ShowViewLimits, called with no arguments.
 */
using System;
using System.Windows.Forms;

using Core;


namespace Commands.Menus
{
    sealed class LimitViewLimit: Command
    {
        public override string ID { get { return "VIEWLIMIT"; } }
        public override void Action(Object obj)
        {
            TradeFactory.ShowViewLimits();
        }
    }
}
