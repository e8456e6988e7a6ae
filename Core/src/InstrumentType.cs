namespace Core
{
    /// <summary>
    /// Instrument kinds, numbered as the scrip master's InstType column (1 = EQUITY, 2 = FUTSTK ...).
    /// </summary>
    public enum InstrumentType
    {
        Equity = 1,
        EQ_FUT = 2,
        EQ_OPT = 3,
        INDEX_FUT = 4,
        INDEX_OPT = 5,
        CURR_FUT = 6,
        CURR_OPT = 7,
        COMM_FUT = 8
    }
}
