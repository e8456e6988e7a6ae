/*
 * When FeatureMaster accepts TOPSTOCKSHISTORY, opens FrmTopStockHistory with its saved bounds and
 * a null source. The command ID is TOPSTOCKHISTORY.
 */
using System;
using Core;

namespace Commands.Menus
{
    class ViewTopStockHistory : Command
    {
        public override void Action(object obj)
        {
            if(FeatureMaster.Accepted("TOPSTOCKSHISTORY"))
            WorkSpace.Manager.Create("FrmTopStockHistory", null, WindowsBound.Get("FrmTopStockHistory"));
        }

        public override string ID
        {
            get { return "TOPSTOCKHISTORY"; }
        }
    }
}
