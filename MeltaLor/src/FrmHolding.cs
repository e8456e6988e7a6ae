using System.Collections.Generic;
using System.Windows.Forms;
using Core;

namespace MeltaLor
{
    /// <summary>
    /// The holdings window that OmsApi.ShowViewHolding opens: it hosts one ViewHoldingUC, which
    /// the holdings callback reaches through it.
    /// </summary>
    public class FrmHolding : WSForm
    {
        private readonly ViewHoldingUC _viewHolding = new ViewHoldingUC { Dock = DockStyle.Fill };

        public FrmHolding()
        {
            Text = "Holdings";
            Controls.Add(_viewHolding);
        }

        public void HoldingsUpdateCallback(OmsDataSet dataSet)
        {
            _viewHolding.ViewHoldingsCallback(dataSet);
        }

        /// <summary>
        /// The holdings panel has no product filter, so the list changes nothing here.
        /// </summary>
        public void SetProductSupported(List<string> productSupported)
        {
        }
    }
}
