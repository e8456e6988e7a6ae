/*
 * Loads the system workspace named "Spreadwatch" through WorkSpaceManager.LoadSystemWS when
 * SPREADWATCH runs, ignoring the argument.
 */
using Prog.WorkSpaces;

namespace Commands.Menus
{
    public class WatchListSpreadwatch : Core.Command
    {
        public override void Action(object obj)
        {
            WorkSpaceManager.LoadSystemWS("Spreadwatch");
        }

        public override string ID
        {
            get { return "SPREADWATCH"; }
        }
    }
}
