/*
 * Turns the per-call collections of path, header, query, form and file parameters, plus an
 * optional body, into one RestSharp request, then runs it on the shared RestClient, either
 * blocking or async. PrepareRequest is the only place requests are built, so CallApi and
 * CallApiAsync send the same request for the same arguments. The other methods are helpers: they
 * choose Content-Type and Accept values, format parameter values without regard to the machine's
 * culture, and parse a response's JSON into a requested type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using RestSharp;

namespace IO.Swagger.Client
{
    /// <summary>
    /// Builds and sends the Api classes' requests with RestSharp, and reads their JSON answers.
    /// </summary>
    public class ApiClient
    {
        /// <summary>
        /// Redirects are not followed, so a 302 answer keeps its Location header for the caller.
        /// </summary>
        public ApiClient(String basePath)
        {
            RestClient = new RestClient(basePath) { FollowRedirects = false };
        }

        /// <summary>
        /// Public and settable: a client assigned here replaces the one the constructor made, along
        /// with that client's FollowRedirects setting.
        /// </summary>
        public RestClient RestClient { get; set; }

        private RestRequest PrepareRequest(String path, Method method, List<KeyValuePair<String, String>> queryParams,
            Object postBody, Dictionary<String, String> headerParams, Dictionary<String, String> formParams,
            Dictionary<String, FileParameter> fileParams, Dictionary<String, String> pathParams, String contentType)
        {
            var request = new RestRequest(path, method);
            // Every collection must be non-null, even when it is empty, because a null one makes
            // its foreach throw. Path parameters fill the {name} placeholders in path.
            foreach (var param in pathParams)
                request.AddParameter(param.Key, param.Value, ParameterType.UrlSegment);
            foreach (var param in headerParams)
                request.AddHeader(param.Key, param.Value);
            foreach (var param in queryParams)
                request.AddQueryParameter(param.Key, param.Value);
            foreach (var param in formParams)
                request.AddParameter(param.Key, param.Value);
            foreach (var param in fileParams)
                request.Files.Add(param.Value);
            // A string body goes out unchanged, and any other object is serialized to JSON first.
            // contentType names the body parameter, which RestSharp sends as the body's content
            // type.
            if (postBody != null)
                request.AddParameter(contentType, postBody as String ?? JsonConvert.SerializeObject(postBody), ParameterType.RequestBody);
            return request;
        }

        public Object CallApi(String path, Method method, List<KeyValuePair<String, String>> queryParams, Object postBody,
            Dictionary<String, String> headerParams, Dictionary<String, String> formParams,
            Dictionary<String, FileParameter> fileParams, Dictionary<String, String> pathParams, String contentType)
        {
            // Returns the IRestResponse typed as Object. An HTTP error status does not throw here,
            // so the caller has to judge the status itself.
            return RestClient.Execute(PrepareRequest(path, method, queryParams, postBody, headerParams, formParams, fileParams, pathParams, contentType));
        }

        public async Task<Object> CallApiAsync(String path, Method method, List<KeyValuePair<String, String>> queryParams, Object postBody,
            Dictionary<String, String> headerParams, Dictionary<String, String> formParams,
            Dictionary<String, FileParameter> fileParams, Dictionary<String, String> pathParams, String contentType)
        {
            return await RestClient.ExecuteAsync(PrepareRequest(path, method, queryParams, postBody, headerParams, formParams, fileParams, pathParams, contentType));
        }

        /// <summary>
        /// JSON is preferred; with no content type given, JSON is assumed.
        /// </summary>
        public String SelectHeaderContentType(String[] contentTypes)
        {
            if (contentTypes.Length == 0)
                return "application/json";
            // Matching ignores case and looks for a substring: ["text/plain", "Application/JSON"]
            // gives "Application/JSON", while ["text/plain", "application/xml"] falls back to
            // "text/plain".
            return contentTypes.FirstOrDefault(c => c.ToLowerInvariant().Contains("json")) ?? contentTypes[0];
        }

        /// <summary>
        /// JSON when it is offered, else every type offered; null sends no Accept header.
        /// </summary>
        public String SelectHeaderAccept(String[] accepts)
        {
            if (accepts.Length == 0)
                return null;
            // Only an exact match counts, though case is ignored: ["application/xml",
            // "text/plain"] gives "application/xml,text/plain".
            if (accepts.Contains("application/json", StringComparer.OrdinalIgnoreCase))
                return "application/json";
            return String.Join(",", accepts);
        }

        public String ParameterToString(Object obj)
        {
            // The invariant culture keeps the decimal 1.5 as "1.5" whatever the machine's locale,
            // and null gives an empty string.
            return Convert.ToString(obj, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// One name=value pair; the Api classes pass single values only.
        /// </summary>
        public IEnumerable<KeyValuePair<String, String>> ParameterToKeyValuePairs(String collectionFormat, String name, Object value)
        {
            return new[] { new KeyValuePair<String, String>(name, ParameterToString(value)) };
        }

        public Object Deserialize(IRestResponse response, Type type)
        {
            try
            {
                return JsonConvert.DeserializeObject(response.Content, type);
            }
            catch (JsonException e)
            {
                // Only JsonException is caught. It becomes code 500 with the parser's message,
                // whatever status the server returned.
                throw new ApiException(500, e.Message);
            }
        }
    }
}
