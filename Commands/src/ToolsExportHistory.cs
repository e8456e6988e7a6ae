/*
 * Running EXPORTHISTORY shows a message box with the fixed text "Export History", and the argument
 * is ignored.
 */
using System;
using Core;
using System.Windows.Forms;

namespace Commands.Menus
{
    public class ToolsExportHistory : Command
    {
        public override void Action(object obj)
        {
            MessageBox.Show("Export History");
        }

        public override string ID
        {
            get { return "EXPORTHISTORY"; }
        }
    }
}
