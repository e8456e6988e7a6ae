namespace Symbols
{
    public enum Instrument
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 names no instrument.
        /// </summary>
        EQUITY = 1,
        FUTSTK,
        OPTSTK,
        FUTIDX,
        OPTIDX,
        FUTCUR,
        OPTCUR,
        FUTCOM,
        OPTCOM,
        FUTIRD
    }

    public enum PacketType
    {
        /// <summary>
        /// Values skip 3, 8, 9 and 11; BestV1 is 12 and TradeRefBestV1 follows as 13.
        /// </summary>
        Trade = 1,
        Refs,
        TradeRef = 4,
        TradeRefBest,
        Indices,
        Mbp,
        Best=10,
        BestV1=12,
        TradeRefBestV1
    }
}
