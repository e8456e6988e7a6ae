/*
 * Opens FrmDeleteWatchList through the Create overload naming "Controls", with its saved bounds
 * and the argument as an IEventSource, without a feature check.
 */
using Core;

namespace Commands.Menus
{
    public class WatchListDelete : Command
    {
        public override void Action(object obj)
        {
            WorkSpace.Manager.Create("Controls", "FrmDeleteWatchList", obj as IEventSource, WindowsBound.Get("FrmDeleteWatchList"));
        }
        public override string ID
        {
            get { return "DELETE"; } 
        }
    }
}
