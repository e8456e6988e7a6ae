using Core;
using Prog.WorkSpaces;
using Prog.Win32.Win32WorkSpaceManager;

namespace Commands.Menus
{
    class WorkspacePopout : Command
    {
        public override void Action(object obj)
        {
            // This shows the workspace popout, and the command argument is ignored.
            Prog.WorkSpaces.WorkspacePopout.ShowPopout();
        }

        public override string ID
        {
          get { return "POPOUTWORKSPACE"; }
        }
    }
}
