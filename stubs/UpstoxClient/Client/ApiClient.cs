// Stand-in for the UpstoxClient SDK's HTTP layer (served by no registry): sends the Api classes' calls with RestSharp 106.
using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using RestSharp;

namespace UpstoxClient.Client
{
    /// <summary>
    /// Sends one call to the configuration's base path and reads its JSON answer.
    /// </summary>
    public class ApiClient
    {
        /// <summary>
        /// Redirects are not followed, so a 302 answer keeps its Location header for the caller.
        /// </summary>
        public ApiClient(string basePath)
        {
            RestClient = new RestClient(basePath) { FollowRedirects = false };
        }

        public RestClient RestClient { get; set; }

        /// <summary>
        /// Every call carries the configuration's default headers (the bearer token that the
        /// sign-in adds), "Authorization: Bearer AccessToken" when that is set, and the
        /// "Api-Version" header. Null query and form values are left out; a body goes as JSON.
        /// The exception factory turns an error answer into the exception thrown.
        /// </summary>
        public T CallApi<T>(Configuration configuration, ExceptionFactory exceptionFactory, string methodName, Method method,
            string path, string apiVersion, object body = null, IDictionary<string, object> query = null, IDictionary<string, object> form = null)
        {
            if (apiVersion == null)
                throw new ApiException(400, "Missing required parameter 'apiVersion' when calling " + methodName);
            var request = new RestRequest(path, method);
            foreach (var header in configuration.DefaultHeader)
                request.AddHeader(header.Key, header.Value);
            if (!string.IsNullOrEmpty(configuration.AccessToken))
                request.AddHeader("Authorization", "Bearer " + configuration.AccessToken);
            request.AddHeader("Accept", "application/json");
            request.AddHeader("Api-Version", apiVersion);
            foreach (var param in query ?? new Dictionary<string, object>())
                if (param.Value != null)
                    request.AddQueryParameter(param.Key, ParameterToString(param.Value));
            foreach (var param in form ?? new Dictionary<string, object>())
                if (param.Value != null)
                    request.AddParameter(param.Key, ParameterToString(param.Value), ParameterType.GetOrPost);
            if (body != null)
                request.AddParameter("application/json", JsonConvert.SerializeObject(body), ParameterType.RequestBody);

            IRestResponse response = RestClient.Execute(request);
            var exception = exceptionFactory == null ? null : exceptionFactory(methodName, response);
            if (exception != null)
                throw exception;
            try
            {
                return JsonConvert.DeserializeObject<T>(response.Content);
            }
            catch (JsonException e)
            {
                throw new ApiException(500, "Error reading " + methodName + ": " + e.Message, response.Content);
            }
        }

        public string ParameterToString(object obj)
        {
            return Convert.ToString(obj, CultureInfo.InvariantCulture);
        }
    }
}
