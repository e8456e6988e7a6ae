using System.Collections.Generic;
using System.Windows.Forms;
using Core;

namespace MeltaLor
{
    /// <summary>
    /// The trade book window that OmsApi.ShowTradeBook opens: it hosts one TradeBookUC, which the
    /// trade book callback and the product list reach through it.
    /// </summary>
    public class FrmTradeBook : WSForm
    {
        private readonly TradeBookUC _tradeBook = new TradeBookUC { Dock = DockStyle.Fill };

        public FrmTradeBook()
        {
            Text = "Trade Book";
            Controls.Add(_tradeBook);
        }

        internal int CaptionsWidth => _tradeBook.CaptionsWidth;

        public void TradeUpdateCallback(OmsDataSet dataSet)
        {
            _tradeBook.TradeUpdateCallback(dataSet);
        }

        public void SetProductSupported(List<string> productSupported)
        {
            _tradeBook.SetProductSupported(productSupported);
        }
    }
}
