/*
 * Opens a top stocks window without a FeatureMaster gate, choosing the form by entitlement and
 * passing a null source.
 */
using Core;

namespace Commands.Menus
{
    public class ViewTopStocks : Command
    {
        public override void Action(object obj)
        {
            // Only an entitlement strictly above FeatureMaster.UserGold gets FrmTopStocks, and an
            // equal one gets FrmTopStockLowEnd.
            if (LoginManager.Entitlement > FeatureMaster.UserGold)
                WorkSpace.Manager.Create("FrmTopStocks", null, WindowsBound.Get("FrmTopStocks"));
            else
                WorkSpace.Manager.Create("FrmTopStockLowEnd", null, WindowsBound.Get("FrmTopStockLowEnd"));
        }

        public override string ID
        {
            get { return "TOPSTOCKS"; }
        }
    }
}
