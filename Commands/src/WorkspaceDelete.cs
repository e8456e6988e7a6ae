/*
 * Registers DELETEWORKSPACE, which opens the FrmDeleteWorkspace window at its stored bounds,
 * passing the invoker as event source, or null.
 */
using Core;

namespace Commands.Menus
{
    public class WorkspaceDelete : Command
    {
        public override void Action(object obj)
        {
            WorkSpace.Manager.Create("FrmDeleteWorkspace", obj as IEventSource, WindowsBound.Get("FrmDeleteWorkspace"));
        }

        public override string ID
        {
            get { return "DELETEWORKSPACE"; }
        }
    }
}
