// Stand-in for what the UpstoxClient SDK's Api classes share (served by no registry): their configuration and one call.
using System.Collections.Generic;
using RestSharp;
using UpstoxClient.Client;

namespace UpstoxClient.Api
{
    /// <summary>
    /// An Api class shares Configuration.Default unless it is given its own configuration, and
    /// throws what Configuration.DefaultExceptionFactory makes of an error answer.
    /// </summary>
    public abstract class ApiBase : IApiAccessor
    {
        protected ApiBase(Configuration configuration)
        {
            Configuration = configuration ?? Configuration.Default;
            ExceptionFactory = Configuration.DefaultExceptionFactory;
        }

        public Configuration Configuration { get; set; }

        public ExceptionFactory ExceptionFactory { get; set; }

        public string GetBasePath()
        {
            return Configuration.BasePath;
        }

        protected T Call<T>(string methodName, Method method, string path, string apiVersion, object body = null,
            IDictionary<string, object> query = null, IDictionary<string, object> form = null)
        {
            return Configuration.ApiClient.CallApi<T>(Configuration, ExceptionFactory, methodName, method, path, apiVersion, body, query, form);
        }
    }
}
