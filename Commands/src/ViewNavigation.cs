/*
 * Toggles the navigation panel: the new visibility is the inverse of its current state, recorded
 * in AppFrame.IsNavPnl and applied to the panel before AppFrame.PanelDisplay runs.
 */
using System.Windows.Forms;
using Core;

namespace Commands.Menus
{
    public class ViewNavigation : Command
    {
        #region implementation
        
        public override void Action(object obj)
        {
            var comp = AppFrame.NavigationPanel;
            var val = !AppFrame.NavigationPanel.Visible;
            AppFrame.IsNavPnl = val;
            comp.Visible = val;
            AppFrame.PanelDisplay();
        }

        public override string ID
        {
            get { return "NAVIGATION"; }
        }

        #endregion
    }
}
