using System.Windows.Forms;
using Core;

namespace Controls
{
    /// <summary>
    /// The portfolio manager's alert window: the PFAlertManager panel. One is open at a time.
    /// </summary>
    public class FrmPFAlertManager : WSForm
    {
        public FrmPFAlertManager()
        {
            var view = new PFAlertManager { Dock = DockStyle.Fill };
            Controls.Add(view);
            Text = Strings.Strings.Get("PFALERTMANAGER");
        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }
    }
}
