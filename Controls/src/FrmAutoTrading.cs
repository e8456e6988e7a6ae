using System.Windows.Forms;
using Core;

namespace Controls
{
    /// <summary>
    /// The Tools menu's auto trading window: the AutoTrading panel. One is open at a time.
    /// </summary>
    public class FrmAutoTrading : WSForm
    {
        public FrmAutoTrading()
        {
            var view = new AutoTrading { Dock = DockStyle.Fill };
            Controls.Add(view);
            Text = "Auto Trading";
        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }
    }
}
