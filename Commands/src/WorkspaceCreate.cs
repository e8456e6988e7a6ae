using Core;
using Prog.WorkSpaces;

namespace Commands.Menus
{
    public class WorkspaceCreate : Command
    {
        public override void Action(object obj)
        {
            // The creator is loaded as a workspace, afresh each time; its Save lists the layout
            // under Custom Workspace.
            WorkSpaceManager.LoadSystemWS("WorkSpaceCreator");
        }

        public override string ID
        {
            get { return "CREATEWORKSPACE"; }
        }
    }
}
