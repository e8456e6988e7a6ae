namespace Prog
{
    /// <summary>
    /// Market ids as Symbols.MarketID gives them (the sign-in's exchange list: NSE 1, BSE 2).
    /// </summary>
    public enum MktIdType
    {
        NSECM = 1,
        BSECM = 2
    }
}
