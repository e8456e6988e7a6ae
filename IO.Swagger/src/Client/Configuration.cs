using System;
using System.Collections.Generic;
using RestSharp;

namespace IO.Swagger.Client
{
    /// <summary>
    /// Turns a response into the exception that the Api call throws, or null to let it through.
    /// </summary>
    public delegate Exception ExceptionFactory(string methodName, IRestResponse response);

    /// <summary>
    /// The settings the Api classes read: the base path that every request goes to, the bearer
    /// token, and the headers every request carries.
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// Throws for an HTTP error status, and for a response that never arrived (status 0).
        /// </summary>
        public static readonly ExceptionFactory DefaultExceptionFactory = (methodName, response) =>
        {
            int status = (int) response.StatusCode;
            if (status >= 400)
                return new ApiException(status, String.Format("Error calling {0}: {1}", methodName, response.Content), response.Content);
            if (status == 0)
                return new ApiException(status, String.Format("Error calling {0}: {1}", methodName, response.ErrorMessage), response.ErrorMessage);
            return null;
        };

        /// <summary>
        /// The configuration that the parameterless Api constructors share.
        /// </summary>
        public static Configuration Default { get; set; } = new Configuration();

        private String _basePath = "http://127.0.0.1:5780";
        private ApiClient _apiClient;

        /// <summary>
        /// The broker API's address; setting it points a new ApiClient at it. It defaults to the
        /// broker stand-in on this machine (stubs/BrokerApi).
        /// </summary>
        public String BasePath
        {
            get { return _basePath; }
            set
            {
                _basePath = value;
                _apiClient = new ApiClient(value);
            }
        }

        public ApiClient ApiClient
        {
            get { return _apiClient ?? (_apiClient = new ApiClient(_basePath)); }
            set { _apiClient = value; }
        }

        /// <summary>
        /// Sent as "Authorization: Bearer ..." by the calls that need a session.
        /// </summary>
        public String AccessToken { get; set; }

        public IDictionary<String, String> DefaultHeader { get; set; } = new Dictionary<String, String>();

        public void AddDefaultHeader(string key, string value)
        {
            DefaultHeader[key] = value;
        }
    }
}
