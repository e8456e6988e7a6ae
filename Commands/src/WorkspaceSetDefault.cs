using Core;
using Prog.WorkSpaces;

namespace Commands.Menus
{
    public class WorkspaceSetDefault : Command
    {
        public override void Action(object obj)
        {
            // The workspace shown becomes the one the program starts with.
            WorkSpaceManager.SetDefaultWorkspace();
        }

        public override string ID
        {
            get { return "SETDEFAULTWORKSPACE"; }
        }
    }
}
