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
        FUTIRD,
        FUTIRT,
        OPTIRC,
        /// <summary>
        /// Equities and indices, the InstType of the cash rows: the same value as EQUITY.
        /// </summary>
        EQIDF = EQUITY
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
        TradeRefBestV1,
        // The wire values of the requests below are not known: these only clash with none of
        // the values above and stay under 0x40, whose bits carry the unsubscribe and no-snapshot
        // flags of the request byte.
        Detail,
        DetailAll,
        MBP,
        AddRT,
        ReqLtp,
        ReqTrdtls,
        ReqDpth
    }

    /// <summary>
    /// The OPType of a scrip: XX for anything that is not an option.
    /// </summary>
    public enum ScripOptiontype
    {
        XX,
        CE,
        PE
    }

    public enum ScripSeriestype
    {
        EQ
    }

    /// <summary>
    /// The Series of a scrip: XX for derivatives.
    /// </summary>
    public enum ScripInstruments
    {
        XX
    }

    /// <summary>
    /// FOMonth values: 1 to 3 are the near, next and far futures; FutMonthToks takes every month
    /// up to Next as futures and Options as the options.
    /// </summary>
    public enum FOMonths
    {
        Next = 3,
        Options
    }
}
