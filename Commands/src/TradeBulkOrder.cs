/*
 * Binds the ID "BULKORD" to a Command whose Action performs no steps.
 */
using System;
using System.Windows.Forms;

using Core;


namespace Commands.Menus
{
    sealed class TradeBulkOrder: Command
    {
        public override string ID { get { return "BULKORD"; } }
        public override void Action(Object obj)
        {
        }
    }
}
