namespace Evviro
{
    /// <summary>
    /// Column ids of the commodity scanner's grid, in the order its columns stand.
    /// </summary>
    public enum Ids
    {
        APPTIME = 0,
        Exchange,
        Symbolname,
        LTPrice,
        Changepc,
        TOTALVolume,
        Scancondition,
        High,
        Low
    }
}
