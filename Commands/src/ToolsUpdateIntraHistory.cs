/*
 * Running UPDATEINTRAHISTORY shows a message box with the fixed text "Update intra History", and
 * the argument is ignored.
 */
using System;
using Core;
using System.Windows.Forms;

namespace Commands.Menus
{
    public class ToolsUpdateIntraHistory : Command
    {
        public override void Action(object obj)
        {
            MessageBox.Show("Update intra History");
        }

        public override string ID
        {
            get { return "UPDATEINTRAHISTORY"; }
        }
    }
}
