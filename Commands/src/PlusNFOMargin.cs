/*
 * Binds the ID "NFOMARGIN" to Core.TradeFactory.Nfomargin, ignoring the object passed to Action.
 */
using System;
using System.Windows.Forms;

using Core;
using Controls;

namespace Commands.Menus
{
    class PlusNFOMargin: Command
    {
        public override string ID
        {
            get { return "NFOMARGIN"; }
        }

        public override void Action(Object obj)
        {
            Core.TradeFactory.Nfomargin();
        }
    }
}
