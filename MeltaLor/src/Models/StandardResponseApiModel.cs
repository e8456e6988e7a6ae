namespace MeltaLor.Models
{
    /// <summary>
    /// How an order request went, as OrdersApiBridge hands it back: Success, or the broker's
    /// error in Errors.
    /// </summary>
    public class StandardResponseApiModel
    {
        public bool Success { get; set; }

        public ApiErrorModel Errors { get; set; }
    }

    /// <summary>
    /// The broker's refusal: the HTTP status and the message it gave.
    /// </summary>
    public class ApiErrorModel
    {
        public int ErrorCode { get; set; }

        public string ErrorContent { get; set; }
    }
}
