using System.Windows.Forms;
using Core;

namespace MeltaLor
{
    /// <summary>
    /// The spread order report that OmsApi.ShowSpreadOrderReport opens: the day's orders, spread
    /// orders among them, in an OrderBookUC that asks the broker for them when the window opens.
    /// </summary>
    public class FrmSpreadOrderReport : WSForm
    {
        public FrmSpreadOrderReport()
        {
            Text = "Spread Order Report";
            var orderBook = new OrderBookUC { Dock = DockStyle.Fill };
            Controls.Add(orderBook);
            // The Order Book window's size (OmsApi.ShowOrderBook), which hosts the same control.
            Size = new System.Drawing.Size(1077, 325);
            orderBook.SetProductSupported(LoginAPiBridge.Instance.ProductSupported);
            orderBook.refreshOrderBook();
        }
    }
}
