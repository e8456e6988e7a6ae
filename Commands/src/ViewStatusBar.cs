/*
 * Toggles the status bar: the inverse of its current visibility is recorded in AppFrame.IsStatPnl,
 * applied to the bar, and then AppFrame.PanelDisplay is called.
 */
using System.Windows.Forms;
using Core;

namespace Commands.Menus
{
    public class ViewStatusBar : Command
    {
        #region implementation
        
        public override void Action(object obj)
        {
            var comp = AppFrame.StatusBar;
            var val = !AppFrame.StatusBar.Visible;
            AppFrame.IsStatPnl = val;
            comp.Visible = val;
            AppFrame.PanelDisplay();
        }

        public override string ID
        {
            get { return "STATUSBAR"; }
        }

        #endregion
    }
}
