/*
 * Binds the ID "ORDREP" to an Action that performs no steps.
 */
using Core;


namespace Commands.Menus
{
    sealed class ReportsOrderReport: Command
    {
        public override string ID { get { return "ORDREP"; } }
        public override void Action(object obj)
        {
        }
    }
}
