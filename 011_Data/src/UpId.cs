namespace Data
{
    /// <summary>
    /// The message numbers that Core.UpCalls.Post hands to its window; UTForm turns each into the
    /// event of the same number (UpdateIndex, UpdateLow, UpdateHigh, UpdateLTDateTime).
    /// </summary>
    public enum UpId
    {
        UpdateIndex = 2,
        UpdateLow = 6,
        UpdateHigh = 7,
        UpdateLastTradedDate = 10
    }
}
