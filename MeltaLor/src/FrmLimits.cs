using System.Windows.Forms;
using Core;

namespace MeltaLor
{
    /// <summary>
    /// The funds and margin window that OmsApi.ShowViewLimits opens: it hosts one ViewLimitsUC,
    /// which asks for the limits itself.
    /// </summary>
    public class FrmLimits : WSForm
    {
        public FrmLimits()
        {
            Text = "Limits";
            Controls.Add(new ViewLimitsUC { Dock = DockStyle.Fill });
        }
    }
}
