// Stand-in for the UpstoxClient SDK's ApiResponse<T> (served by no registry): the type that the WithHttpInfo members name.
namespace UpstoxClient.Client
{
    /// <summary>
    /// An answer's status and parsed body.
    /// </summary>
    public class ApiResponse<T>
    {
        public ApiResponse(int statusCode, T data)
        {
            StatusCode = statusCode;
            Data = data;
        }

        public int StatusCode { get; private set; }

        public T Data { get; private set; }
    }
}
