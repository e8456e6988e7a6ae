namespace Core
{
    /// <summary>
    /// The name Anns uses for UC, the markets of the login (GetActiveMktCount, GetAciveMktID,
    /// GetMarketName ...).
    /// </summary>
    public class MarketInfo : UC
    {
    }
}
