using Core;

namespace MeltaLor
{
    /// <summary>
    /// The multi-leg order details window that OmsApi keeps a place for; ShowMultiLegDetails opens
    /// nothing yet, so the window holds no controls.
    /// </summary>
    public class FrmMultiLegDetails : WSForm
    {
        public FrmMultiLegDetails()
        {
            Text = "Multi Leg Details";
        }
    }
}
