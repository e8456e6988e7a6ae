/*
 * Binds the ID "TRADEREP" to an Action that performs no steps.
 */
using Core;


namespace Commands.Menus
{
    sealed class ReportsTradeReport: Command
    {
        public override string ID { get { return "TRADEREP"; } }
        public override void Action(object obj)
        {
        }
    }
}
