using System.Collections.Generic;
using System.Windows.Forms;
using Core;

namespace MeltaLor
{
    /// <summary>
    /// The net position window that OmsApi.ShowNetPosition opens, itself or through the
    /// workspace: it hosts one NetPositionUC, which the positions callback and the product list
    /// reach through it.
    /// </summary>
    public class FrmNetPosition : WSForm
    {
        private readonly NetPositionUC _netPosition = new NetPositionUC { Dock = DockStyle.Fill };

        public FrmNetPosition()
        {
            Text = "Net Position";
            Controls.Add(_netPosition);
        }

        internal int CaptionsWidth => _netPosition.CaptionsWidth;

        public void NetPositionCallback(OmsDataSet dataSet)
        {
            _netPosition.NetPositionCallback(dataSet);
        }

        public void SetProductSupported(List<string> productSupported)
        {
            _netPosition.SetProductSupported(productSupported);
        }
    }
}
