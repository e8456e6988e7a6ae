namespace MeltaLor
{
    /// <summary>
    /// The market ids of UC.BrokerMarket: the first field of LoginManager.Exchanges' entries
    /// (1 NSE, 2 BSE, 3 MCX), which UC.GetMarketName names.
    /// </summary>
    public enum MarketType
    {
        NSE = 1,
        BSE = 2,
        COMM = 3,
        FOREX = 4
    }
}
