/*
 * Binds the ID "WebLinks" to a Command whose Action performs no steps when invoked.
 */
using System;
using System.Windows.Forms;

using Core;
using Controls;

namespace Commands.Menus
{
    class PlusgWebLinks : Command
    {
        public override string ID
        {
            get { return "WebLinks"; }
        }

        public override void Action(Object obj)
        {
        }
    }
}
