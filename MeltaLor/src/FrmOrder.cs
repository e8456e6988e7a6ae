using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Core;

namespace MeltaLor
{
    /// <summary>
    /// The order entry window that OmsApi opens for the buy, sell, cover, bracket, chart and
    /// after-market order calls: it hosts one OrderEntryUC and hands the call's parameters on.
    /// </summary>
    public class FrmOrder : WSForm
    {
        private readonly OrderEntryUC _orderEntry = new OrderEntryUC { Dock = DockStyle.Fill };

        public FrmOrder()
        {
            ClientSize = new Size(340, 200);
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(_orderEntry);
            AcceptButton = _orderEntry.btnSubmit;
            KeyPreview = true;
            KeyUp += (sender, e) => { if (e.KeyCode == Keys.Escape) Close(); };
        }

        public void SetParams(int orderType, int token, int offlineOrder, double closePrice, bool isCoverOrder, bool isBracketOrder)
        {
            _orderEntry.SetParams(orderType, token, offlineOrder, closePrice, isCoverOrder, isBracketOrder);
        }

        public void SetProductSupported(List<string> productSupported)
        {
            _orderEntry.SetProductSupported(productSupported);
        }
    }
}
