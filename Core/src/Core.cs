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

    /// <summary>
    /// The source of a window or button that is about no symbol or market.
    /// </summary>
    public sealed class NullEventSource : IEventSource
    {
        public static readonly IEventSource Source = new NullEventSource();

        public string EventSignature()
        {
            return "NullEventSource";
        }

        public IEventSource NewInstance(string sig)
        {
            return Source;
        }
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
        RupeeSeed, OmnysysTechnology, FinanceTechnology , KambalaOms, UpstoxWrapper,
        None, Selnetra, TranAct, Omne, IWell, Opt3, Flattrade, Omnesys, GalvetroOms, GalvetroNeo,
        Scripwise, IntegratedTrading, BELDAVEX, CLIQUE, Nortavio,
        /// <summary>
        /// SDManager's name for the vendor that Login starts, whose plug-in (MeltaLor) fills the
        /// holdings symbol list.
        /// </summary>
        Nest = Selnetra
    }

    #endregion

}
