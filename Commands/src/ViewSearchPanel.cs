/*
 * Toggles a child of AppFrame.ControlPanel. The flipped visibility is stored in
 * AppFrame.IsCtrlPnlRRSearchPanel and applied before PanelDisplay runs.
 */
using System;
using Core;
using System.Windows.Forms;

namespace Commands.Menus
{
    class ViewSearchPanel : Command
    {
        public override void Action(object obj)
        {
            // The control is picked by position 2, so reordering ControlPanel's children changes
            // which control this command toggles.
            var comp = AppFrame.ControlPanel.Controls[2];
            var val = !AppFrame.ControlPanel.Controls[2].Visible;
            AppFrame.IsCtrlPnlRRSearchPanel = val;
            comp.Visible = val;
            AppFrame.PanelDisplay();
        }

        public override string ID
        {
            get { return "SEARCHPANEL"; }
        }
    }
}
