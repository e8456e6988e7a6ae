/*
 * Opens the FrmAbout window through WorkSpace.Manager with a null source when the ABOUT command
 * runs.
 */
using Core;

namespace Commands.Menus
{
    public class HelpAbout : Command
    {
        public override void Action(object obj)
        {
            WorkSpace.Manager.Create("FrmAbout", null);
        }

        public override string ID
        {
            get { return "ABOUT"; }
        }
    }
}
