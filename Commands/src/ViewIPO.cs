/*
 * When FeatureMaster accepts IPOPERF, opens FrmIpo through the Create overload that also names
 * "Controls", with saved bounds and an IEventSource.
 */
using Core;

namespace Commands.Menus
{
    public class ViewIPO : Command
    {
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("IPOPERF"))
                WorkSpace.Manager.Create("Controls", "FrmIpo", obj as IEventSource, WindowsBound.Get("FrmIpo"));
        }

        public override string ID
        {
            get { return "IPO"; }
        }
    }
}
