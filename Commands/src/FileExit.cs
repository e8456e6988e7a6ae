/*
 * Closes the main application form through AppFrame when the EXIT command runs.
 */
using Core;

namespace Commands.Menus
{
    public class FileExit : Command
    {
        public override string ID
        {
            get { return "EXIT"; }
        }

        public override void Action(object obj)
        {
            AppFrame.AppForm.Close();
        }
    }

}
