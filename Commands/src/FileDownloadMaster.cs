/*
 * Asks the user to confirm with a Yes/No box. Only on Yes does it call
 * SDManager.ResetScripMasterVersion and tell the user to restart; any other answer changes
 * nothing.
 */
using System;
using System.Windows.Forms;

using Core;
using Net;
using Prog;

namespace Commands.Menus
{
    public class FileDownloadMaster : Command
    {
        public override string ID { get { return "DOWNLOADMASTER"; } }
        public override void Action(Object obj)
        {
            if (ConfirmBox.Show("Are you sure want to download the scrip master...", ConfirmBox.Buttons.YesNo, ConfirmBox.Icons.OnlyIcon) == DialogResult.Yes)
            {
                SDManager.ResetScripMasterVersion();
                ConfirmBox.Show("Please re-start the application to get new master data...");
            }

        }

    }
}
