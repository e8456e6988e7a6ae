/*
 * Opens FrmHeatMap through the "Controls" Create overload with no argument and the form's stored
 * bounds.
 */
using Core;

namespace Commands.Menus
{
    sealed class ToolsHeatMap: Command
    {
        public override string ID { get { return "HEATMAP"; } }
        public override void Action(object obj)
        {
            WorkSpace.Manager.Create("Controls","FrmHeatMap", null, WindowsBound.Get("FrmHeatMap"));
        }
    }
}
