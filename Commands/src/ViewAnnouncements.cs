/*
 * When FeatureMaster accepts ANN, opens FrmAnnouncements with its saved bounds and the argument as
 * an IEventSource.
 */
using Core;

namespace Commands.Menus
{
    public class ViewAnnouncements : Command
    {
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("ANN"))
            {
                // The HideAnnouncement event is raised with an empty argument before the window
                // opens, and both steps are skipped when the feature is refused.
                EventManager.Invoke("HideAnnouncement", "");
                WorkSpace.Manager.Create("FrmAnnouncements", obj as IEventSource, WindowsBound.Get("FrmAnnouncements"));
            }
        }

        public override string ID
        {
            get { return "ANNOUNCEMENTS"; }
        }
    }
}
