namespace MeltaLor
{
    /// <summary>
    /// The spread order window that OmsApi.SpreadOrder opens for a spread contract (series XX):
    /// FrmOrder's ticket for that contract, a buy to start with.
    /// </summary>
    public class FrmSpreadOrderEntry : FrmOrder
    {
        public void SetParams(int token)
        {
            SetParams(1, token, 1, 0, false, false);
            SetProductSupported(LoginAPiBridge.Instance.ProductSupported);
            Text = "Spread " + Text;
        }
    }
}
