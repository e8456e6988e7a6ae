/*
 * Binds the ID "Mutual Funds", spaces included, to Core.TradeFactory.MutualFunds, ignoring the
 * Action argument.
 */
using System;
using System.Windows.Forms;

using Core;
using Controls;

namespace Commands.Menus
{
    class PlusMutualFunds : Command
    {
        public override string ID
        {
            get { return "Mutual Funds"; }
        }

        public override void Action(Object obj)
        {
            Core.TradeFactory.MutualFunds();
        }
    }
}
