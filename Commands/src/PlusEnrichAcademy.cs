/*
 * Binds the ID "ACADEMY" to Core.TradeFactory.EnrichAcademy, ignoring the object passed to Action.
 */
using System;
using System.Windows.Forms;

using Core;
using Controls;

namespace Commands.Menus
{
    class PlusEnrichAcademy: Command
    {
        public override string ID
        {
            get { return "ACADEMY"; }
        }

        public override void Action(Object obj)
        {
            Core.TradeFactory.EnrichAcademy();
        }
    }
}
