/*
 * When FeatureMaster accepts SECTORS, shows FrmSectors through Prog.Views.Show rather than
 * WorkSpace.Manager, titled with the localized "SECTORS" string and using its saved bounds.
 */
using Core;
using Strings;

namespace Commands.Menus
{
    public class ViewSectors : Command
    {
        #region implementation
        
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("SECTORS"))
                Prog.Views.Show("FrmSectors", Strings.Strings.Get("SECTORS"), WindowsBound.Get("FrmSectors"), null);
        }

        public override string ID
        {
            get { return "SECTORS"; }
        }

        #endregion
    }
}
