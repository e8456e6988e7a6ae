/*
 * Flips the visibility of the first control in AppFrame.ControlPanel and records the new state in
 * AppFrame.IsCtrlPnlFUT.
 */
using System;
using System.Windows.Forms;

using Core;

namespace Commands.Menus
{
    sealed class ViewIndexFUT: Command
    {
        public override string ID { get { return "INDEXFUT"; } }
        public override void Action(Object obj)
        {
            Control bt = AppFrame.ControlPanel.Controls[0];
            // The new state is the inverse of the current one: a visible control gives false and
            // is hidden. AppFrame.PanelDisplay then runs with the flag already updated.
            bool istat = (AppFrame.ControlPanel.Controls[0].Visible == true) ? false : true;
            AppFrame.IsCtrlPnlFUT = istat;
            bt.Visible = istat;
            AppFrame.PanelDisplay();
        }
    }
}
