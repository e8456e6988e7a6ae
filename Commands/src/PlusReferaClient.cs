/*
 * Binds the ID "Refer a Client", spaces included, to Core.TradeFactory.ReferClient, ignoring the
 * Action argument.
 */
using System;
using System.Windows.Forms;

using Core;
using Controls;

namespace Commands.Menus
{
    class PlusReferaClient: Command
    {
        public override string ID
        {
            get { return "Refer a Client"; }
        }

        public override void Action(Object obj)
        {
            Core.TradeFactory.ReferClient();
        }
    }
}
