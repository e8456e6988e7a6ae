namespace Data
{
    /// <summary>
    /// The message numbers that Core.UpCalls.Post hands to its window; UTForm turns each into the
    /// event of the same number (UpdateIndex, UpdateIdxHigh, UpdateIdxLow, UpdateLTDateTime).
    /// </summary>
    public enum UpId
    {
        UpdateIndex = 2,
        UpdateHigh = 13,
        UpdateLow = 14,
        UpdateLastTradedDate = 10
    }
}
