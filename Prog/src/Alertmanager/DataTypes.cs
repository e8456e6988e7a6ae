/*
 * Enumerations for price alerts: how to compare a value, which market quantity to watch, and when
 * the alert lapses.
 */
namespace Prog.Alertmanager
{
    public enum AlertCriteria
    {
        /// <summary>
        /// GreaterThan is fixed at 0, so the others take 1 to 4 in the order listed.
        /// </summary>
        GreaterThan = 0,
        GreaterThanOrEqual,
        Equal,
        LessThan,
        LessThanOrEqual
    }

    public enum AlertType
    {
        TargetPrice = 0,
        TargetVolumn,
        PriceGainPc,
        PriceLossPc,
        BidPrice,
        AskPrice,
        New52WeekHighLow,
        TotalValue
    }

    public enum AlertExpiry
    {        
        EndOfDay = 0,
        EndOfWeek,
        EndOfMonth,
        Never
    }
}
