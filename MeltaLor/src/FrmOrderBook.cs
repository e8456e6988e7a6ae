using System.Collections.Generic;
using System.Windows.Forms;
using Core;

namespace MeltaLor
{
    /// <summary>
    /// The order book window that OmsApi.ShowOrderBook opens: it hosts one OrderBookUC, which the
    /// order book callback and the product list reach through it.
    /// </summary>
    public class FrmOrderBook : WSForm
    {
        private readonly OrderBookUC _orderBook = new OrderBookUC { Dock = DockStyle.Fill };

        public FrmOrderBook()
        {
            Text = "Order Book";
            Controls.Add(_orderBook);
        }

        public void OrderUpdateCallback(OmsDataSet dataSet)
        {
            _orderBook.OrderUpdateCallback(dataSet);
        }

        public void SetProductSupported(List<string> productSupported)
        {
            _orderBook.SetProductSupported(productSupported);
        }
    }
}
