/*
 * Binds the ID "VIEWALERT" to a Command whose Action performs no steps.
 */
using System;
using System.Windows.Forms;

using Core;


namespace Commands.Menus
{
    sealed class LimitViewAlert: Command
    {
        public override string ID { get { return "VIEWALERT"; } }
        public override void Action(Object obj)
        {
        }
    }
}
