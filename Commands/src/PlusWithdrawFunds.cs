/*
 * Binds the ID "Withdraw Funds", spaces included, to Core.TradeFactory.WithdrawFunds, ignoring the
 * Action argument.
 */
using System;
using System.Windows.Forms;

using Core;
using Controls;

namespace Commands.Menus
{
    class PlusWithdrawFunds: Command
    {
        public override string ID
        {
            get { return "Withdraw Funds"; }
        }

        public override void Action(Object obj)
        {
            Core.TradeFactory.WithdrawFunds();
        }
    }
}
