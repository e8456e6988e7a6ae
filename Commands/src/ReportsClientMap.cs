/*
 * Opens the client mapping screen through TradeFactory, passing an empty string, when CLIENTMAP
 * runs.
 */
using System;
using Core;
using System.Windows.Forms;

namespace Commands.Menus
{
    class ReportsClientMap : Command
    {
        public override void Action(object obj)
        {
            TradeFactory.ClientMappingScreen("");
        }

        public override string ID
        {
          get { return "CLIENTMAP"; }   
        }
    }
}
