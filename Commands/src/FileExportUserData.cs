/*
 * Asks the user for a .usf file path, with the logged-in user name as the default file name, then
 * saves the user settings there through ExportImportUserSettings.
 */
using Core;
using System.Windows.Forms;

namespace Commands.Menus
{
    public class FileExportUserData : Command
    {
        public override void Action(object obj)
        {
            var Dialog = new SaveFileDialog();
            Dialog.Filter = "User Settings File|*.usf";
            Dialog.FileName = LoginManager.UserName;
            Dialog.FilterIndex = 1;

            // A cancelled dialog skips the save, and errors from saving are not caught here.
            if (Dialog.ShowDialog() == DialogResult.OK)
            {
                ExportImportUserSettings.SaveUserSettings(Dialog.FileName);
            }
        }

        public override string ID
        {
            get { return "EXPORTUD"; }
        }
    }
}
