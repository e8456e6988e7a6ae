namespace MeltaLor
{
    /// <summary>
    /// Names of the program's events raised through Core.EventManager, by their ToString().
    /// </summary>
    public enum ApplicationEvents
    {
        UpdateOrderBook
    }
}
