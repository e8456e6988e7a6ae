/*
 * Binds the ID "VIEWPORTFOLIO" to a Command whose Action performs no steps.
 */
using System;
using System.Windows.Forms;

using Core;


namespace Commands.Menus
{
    sealed class LimitViewPortfolio: Command
    {
        public override string ID { get { return "VIEWPORTFOLIO"; } }
        public override void Action(Object obj)
        {
        }
    }
}
