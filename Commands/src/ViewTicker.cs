/*
 * Toggles the ticker panel's first child control, but only when FeatureMaster accepts TICKER.
 */
using System.Windows.Forms;
using Core;

namespace Commands.Menus
{
    public class ViewTicker : Command
    {
        
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("TICKER"))
            {
                // The flipped visibility of Controls[0] is stored in AppFrame.IsTicPnl and
                // applied, and then PanelDisplay runs. A refused feature leaves everything
                // unchanged.
                var comp = AppFrame.TickerPanel.Controls[0];
                var val = !AppFrame.TickerPanel.Controls[0].Visible;
                AppFrame.IsTicPnl = val;
                comp.Visible = val;
                AppFrame.PanelDisplay();
            }
        }

        public override string ID
        {
            get { return "TICKER"; }
        }
    }
}
