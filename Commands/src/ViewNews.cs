/*
 * When FeatureMaster accepts DJNEWS, opens FrmNews through the Create overload that also names
 * "DJNews", with saved bounds and an IEventSource.
 */
using Core;

namespace Commands.Menus
{
    public class ViewNews : Command
    {
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("DJNEWS"))
                WorkSpace.Manager.Create("DJNews", "FrmNews", obj as IEventSource, WindowsBound.Get("FrmNews"));
        }

        public override string ID
        {
            get { return "NEWS"; }
        }
    }
}
