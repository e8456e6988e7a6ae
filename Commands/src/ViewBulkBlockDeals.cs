/*
 * When FeatureMaster accepts BULKBLOCK, opens FrmBulkBlockDeals with its saved bounds and the
 * argument cast to IEventSource. The command ID is BULKBLOCKDEALS.
 */
using Core;

namespace Commands.Menus
{
    public class ViewBulkBlockDeals : Command
    {
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("BULKBLOCK"))
                WorkSpace.Manager.Create("FrmBulkBlockDeals", obj as IEventSource, WindowsBound.Get("FrmBulkBlockDeals"));
        }

        public override string ID
        {
            get { return "BULKBLOCKDEALS"; }
        }
    }
}
