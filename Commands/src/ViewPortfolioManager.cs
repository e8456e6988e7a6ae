/*
 * When FeatureMaster accepts PORTFOLIOMANAGER, opens FrmPortfolioManager through the Create
 * overload that also names "Controls", with saved bounds and an IEventSource.
 */
using Core;

namespace Commands.Menus
{
    public class ViewPortfolioManager : Command
    {
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("PORTFOLIOMANAGER"))
                WorkSpace.Manager.Create("Controls", "FrmPortfolioManager", obj as IEventSource, WindowsBound.Get("FrmPortfolioManager"));
        }

        public override string ID
        {
            get { return "PORTFOLIOMANAGER"; }
        }
    }
}
