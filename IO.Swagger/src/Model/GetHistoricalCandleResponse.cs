namespace IO.Swagger.Model
{
    /// <summary>
    /// The candle data answer, returned by implementations of the interface that names it; nothing in
    /// the tree reads its members, so none are declared.
    /// </summary>
    public class GetHistoricalCandleResponse
    {
    }
}
