/*
 * Opens the user-management page by handing Process.Start an address built from
 * LoginManager.HttpProtocal, the first DADIPs entry and a fixed page path.
 */
using Core;
using System;
using AppLogs;
using System.Diagnostics;

namespace Commands.Menus
{
    public class FileChangePwd : Command
    {
        public override void Action(object obj)
        {
            try
            {
                System.Diagnostics.Process.Start(LoginManager.HttpProtocal + LoginManager.DADIPs[0].ToString() + "/NUPMS/UserManagement/Index.aspx");
            }
            catch (Exception Ex)
            {
                // Any exception from building the address or starting the process is logged under
                // the "Change Pwd" tag, so the command returns normally.
                Logs.Write(Ex, "Change Pwd");
            }
        }

        public override string ID
        {
            get { return "CHANGEPWD"; }
        }
    }

}
