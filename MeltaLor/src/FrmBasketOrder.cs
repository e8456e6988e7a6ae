using Core;

namespace MeltaLor
{
    /// <summary>
    /// The basket order window that OmsApi keeps a place for; its basket calls open nothing yet,
    /// so the window holds no controls.
    /// </summary>
    public class FrmBasketOrder : WSForm
    {
        public FrmBasketOrder()
        {
            Text = "Basket Order";
        }
    }
}
