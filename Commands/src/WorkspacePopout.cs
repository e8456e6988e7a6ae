/*
 * Shows the workspace popout through Prog.WorkSpaces.WorkspacePopout.ShowPopout, fully qualified
 * because this command class has the same name.
 */
using Core;
using Prog.WorkSpaces;

namespace Commands.Menus
{
    class WorkspacePopout : Command
    {
        public override void Action(object obj)
        {
            Prog.WorkSpaces.WorkspacePopout.ShowPopout();
        }

        public override string ID
        {
          get { return "POPOUTWORKSPACE"; }
        }
    }
}
