namespace MeltaLor
{
    /// <summary>
    /// The order entry window of the "Enable New Order Form" preference, opened by OmsApi in
    /// FrmOrder's place; it takes the same calls.
    /// </summary>
    public class FrmNewOrder : FrmOrder
    {
    }
}
