/*
 * Opens FrmAutoTrading through the "Controls" Create overload with no argument and its stored
 * bounds.
 */
using Core;

namespace Commands.Menus
{
    sealed class ToolsAutoTrading: Command
    {
        public override string ID { get { return "AUTOTRADING"; } }
        public override void Action(object obj)
        {
            WorkSpace.Manager.Create("Controls","FrmAutoTrading", null,WindowsBound.Get("FrmAutoTrading"));
        }
    }
}
