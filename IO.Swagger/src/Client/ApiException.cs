using System;

namespace IO.Swagger.Client
{
    /// <summary>
    /// A refused call: ErrorCode is the HTTP status (0 when no answer came, 400 for a missing
    /// required parameter) and ErrorContent the answer's body.
    /// </summary>
    public class ApiException : Exception
    {
        public ApiException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public ApiException(int errorCode, string message, object errorContent) : this(errorCode, message)
        {
            ErrorContent = errorContent;
        }

        public int ErrorCode { get; private set; }

        public object ErrorContent { get; private set; }
    }
}
