/*
 * Flips the visibility of the second control in AppFrame.ControlPanel, stores the new state in
 * AppFrame.IsCtrlPnl, then calls AppFrame.PanelDisplay.
 */
using System;
using System.Windows.Forms;

using Core;

namespace Commands.Menus
{
    sealed class ViewIndices: Command
    {
        public override string ID { get { return "INDICESPANEL"; } }
        public override void Action(Object obj)
        {
            // With fewer than two controls, for example only the first panel, nothing is toggled
            // and PanelDisplay is not called.
            if (AppFrame.ControlPanel.Controls.Count >= 2)
            {
                Control bt = AppFrame.ControlPanel.Controls[1];
                bool istat = (AppFrame.ControlPanel.Controls[1].Visible == true) ? false : true;
                AppFrame.IsCtrlPnl = istat;
                bt.Visible = istat;
                AppFrame.PanelDisplay();
            }
        }
    }
}
