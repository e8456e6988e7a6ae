/*
 * Opens FrmNewUpdatedScrips with its saved WindowsBound bounds and a null source. No FeatureMaster
 * check gates it, and the argument is ignored.
 */
using Core;

namespace Commands.Menus
{
    class ViewNewUpdatedScrips : Command
    {
        public override void Action(object obj)
        {
                WorkSpace.Manager.Create("FrmNewUpdatedScrips", null, WindowsBound.Get("FrmNewUpdatedScrips"));
        }

        public override string ID
        {
           get { return "NEWLYUPDATEDSCRIPS"; }
        }
    }
}
