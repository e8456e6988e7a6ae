/*
 * Binds the ID "SETALRT" to a Command whose Action performs no steps.
 */
using System;
using System.Windows.Forms;

using Core;


namespace Commands.Menus
{
    sealed class LimitSetAlert: Command
    {
        public override string ID { get { return "SETALRT"; } }
        public override void Action(Object obj)
        {
        }
    }
}
