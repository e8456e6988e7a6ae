/*
 * Holds one finished call's status code, headers and typed body. The constructor sets all three,
 * and the private setters keep them fixed afterwards.
 */
using System.Collections.Generic;

namespace IO.Swagger.Client
{
    /// <summary>
    /// An answer's status, headers and parsed body.
    /// </summary>
    public class ApiResponse<T>
    {
        public ApiResponse(int statusCode, IDictionary<string, string> headers, T data)
        {
            StatusCode = statusCode;
            Headers = headers;
            Data = data;
        }

        public int StatusCode { get; private set; }

        public IDictionary<string, string> Headers { get; private set; }

        public T Data { get; private set; }
    }
}
