namespace Core
{
    public interface IMarketSymbol : IEventSource
    {
        int MarketId { get; set; }
        int SymbolId { get; set; }
    }

  
    /// <summary>
    /// A source that can describe itself by a signature string and build a matching instance from
    /// one.
    /// </summary>
    public interface IEventSource
    {
        string EventSignature();

        /// <summary>
        /// Expected to accept strings produced by EventSignature.
        /// </summary>
        IEventSource NewInstance(string sig);
    }

   



    #region Common Structs

    /// <summary>
    /// OMS Vendor list
    /// </summary>
    /// <remarks>This enum contains the list of available OmsVendor</remarks>
    public enum OmsVendor
    {
        /// <summary>
        /// Appending at the end keeps the implicit integer values of existing members, from
        /// RupeeSeed as 0 to UpstoxWrapper as 4.
        /// </summary>
        RupeeSeed, OmnysysTechnology, FinanceTechnology , KambalaOms, UpstoxWrapper
    }

    #endregion

}
