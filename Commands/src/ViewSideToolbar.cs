/*
 * Toggles the first control in the left tool strip dock. The flipped visibility is stored in
 * AppFrame.IsLeftSideToolbar before PanelDisplay runs.
 */
using System.Windows.Forms;
using Core;

namespace Commands.Menus
{
    class ViewSideToolbar : Command
    {
        public override void Action(object obj)
        {
            // Index 0 is positional, so the first control added to ToolStripPanelDockLeft is the
            // one this command shows or hides.
            var comp = AppFrame.ToolStripPanelDockLeft.Controls[0];
            var val = !AppFrame.ToolStripPanelDockLeft.Controls[0].Visible;
            AppFrame.IsLeftSideToolbar = val;
            comp.Visible = val;
            AppFrame.PanelDisplay();
        }

        public override string ID
        {
            get { return "SIDETOOLBAR"; }
        }
    }
}
