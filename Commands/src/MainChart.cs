/*
 * Opens FrmMainChart with its saved WindowsBound bounds only when FeatureMaster accepts MAINCHART,
 * passing the argument through uncast.
 */
using Core;

namespace Commands.Menus
{
    public class MainChart : Command
    {
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("MAINCHART"))
                WorkSpace.Manager.Create("FrmMainChart", obj, WindowsBound.Get("FrmMainChart"));
        }

        public override string ID
        {
            get { return "MAINCHART"; }
        }
    }
}
