/*
 * Registers the ARABICNUMBER command ID, and its Action body is empty, so running it changes
 * nothing.
 */
using System;
using Core;
using System.Windows.Forms;

namespace Commands.Menus
{
    public class ToolsArabicNumbers : Command
    {
        public override void Action(object obj)
        {
           
        }

        public override string ID
        {
            get { return "ARABICNUMBER"; }
        }
    }
}
