/*
 * When FeatureMaster accepts TPFNEWS, opens FrmTPFnews through the Create overload naming
 * "Controls", with saved bounds and an IEventSource.
 */
using Core;

namespace Commands.Menus
{
    public class ViewTpfNews : Command
    {
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("TPFNEWS"))
            {
                // HideAnnouncement is raised with an empty argument before the window is created,
                // as in ViewAnnouncements.
                EventManager.Invoke("HideAnnouncement", "");
                WorkSpace.Manager.Create("Controls", "FrmTPFnews", obj as IEventSource, WindowsBound.Get("FrmTPFnews"));
            }
        }

        public override string ID
        {
            get { return "TPFNEWS"; }
        }
    }
}
