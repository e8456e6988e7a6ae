/*
 * Binds the ID "MSGS" to TradeFactory.ShowSystemMessages, called with no arguments.
 */
using System;
using System.Windows.Forms;

using Core;


namespace Commands.Menus
{
    sealed class ReportsMessages: Command
    {
        public override string ID { get { return "MSGS"; } }
        public override void Action(Object obj)
        {
            TradeFactory.ShowSystemMessages();
        }
    }
}
