using Core;
using Prog.WorkSpaces;

namespace Commands.Menus
{
    public class WorkspaceEdit : Command
    {
        public override void Action(object obj)
        {
            // The custom workspace shown is the one edited.
            WorkSpaceEditor.EditCustomWorkSpace(WorkSpaceManager.ActiveWorkSpace);
        }

        public override string ID
        {
            get { return "EDITWORKSPACE"; }
        }
    }
}
