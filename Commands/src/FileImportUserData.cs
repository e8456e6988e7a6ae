/*
 * Lets the user pick a .usf file and loads the user settings from it through
 * ExportImportUserSettings.ReadUserSettings.
 */
using AppLogs;
using Core;
using System;
using System.Windows.Forms;

namespace Commands.Menus
{
    public class FileImportUserData : Command
    {
        public override void Action(object obj)
        {
            var Dialog = new OpenFileDialog();
            Dialog.Filter = "User Settings File|*.usf";
            Dialog.FilterIndex = 1;
            // Nothing is read when the dialog is cancelled.
            if (Dialog.ShowDialog() == DialogResult.OK)
            {
                // Any exception from reading the settings is logged and swallowed, so a bad file
                // still lets the command return normally.
                try
                {
                    ExportImportUserSettings.ReadUserSettings(Dialog.FileName);
                }
                catch (Exception x)
                {
                    Logs.Write(x);
                }
            }
        }

        public override string ID
        {
            get { return "IMPORTUD"; }
        }
    }
}
