/*
 * Opens the profile screen through TradeFactory.MyProfile with an empty string. The command ID
 * contains a space: "My Profile".
 */
using System;
using Core;
using System.Windows.Forms;

namespace Commands.Menus
{
    class TradeMyProfile : Command
    {
        public override void Action(object obj)
        {
            TradeFactory.MyProfile("");
        }

        public override string ID
        {
            get { return "My Profile"; }
        }
    }
}
