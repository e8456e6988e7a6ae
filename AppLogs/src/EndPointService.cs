/*
 * Sends GET and POST requests to a REST API and turns a successful JSON response body into an
 * object of the caller's chosen type. Any other outcome gives back the type's default value
 * instead of throwing. Both methods create a new HttpClient for each call and add a bearer token
 * from LoginManager unless its RestApiAuth value is "NAUTH". They log the URL and the raw response
 * at debug level.
 */
using Core;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Prog
{
    public class EndPointService
    {
       
        #region G E T

        public static async Task<T> GetApiDataAsync<T>(string url)
        {
            using (HttpClient client = new HttpClient())
            {
                try
                {
                    // The header is skipped only when RestApiAuth is exactly "NAUTH"; any other
                    // value, null included, sends the token as it stands.
                    if (LoginManager.RestApiAuth != "NAUTH")
                    {
                        client.DefaultRequestHeaders.Add("Authorization", "Bearer " + LoginManager.DartsToken);
                    }

                    HttpResponseMessage response = await client.GetAsync(url);
                    if (response.IsSuccessStatusCode)
                    {
                        string stringData = await response.Content.ReadAsStringAsync();
                        // A body that is not valid JSON for T throws here and ends in the catch
                        // block below, so it also yields default(T).
                        T cdata = JsonConvert.DeserializeObject<T>(stringData);
                        AppLogs.Logs.Debug($"API Request: {url}");
                        AppLogs.Logs.Debug($"Response: {stringData}");
                        return cdata;
                    }
                    else
                    {
                        AppLogs.Logs.Trace($"API {url} failed with status code {response.StatusCode}");
                        // default(T) is null for reference types and 0 for numeric types, so a
                        // caller cannot tell a failed call from a response that deserializes to
                        // that same value.
                        return default(T);
                    }
                }
                catch (Exception ex)
                {
                    
                    AppLogs.Logs.Error(ex);
                    AppLogs.Logs.Trace($"API {url} error occurred: {ex.Message}");
                    return default(T);
                }
            }
        }

        #endregion

        #region P O S T

        public static async Task<T> PostApiDataAsync<T>(string url, string content)
        {
            using (HttpClient client = new HttpClient())
            {
                try
                {
                    if (LoginManager.RestApiAuth != "NAUTH")
                    {
                        client.DefaultRequestHeaders.Add("Authorization", "Bearer " + LoginManager.DartsToken);
                    }

                    // The content string is sent unchanged as the UTF-8 JSON body, so the caller
                    // must pass JSON that is already serialized.
                    HttpResponseMessage response = await client.PostAsync(url, new StringContent(content, System.Text.Encoding.UTF8, "application/json"));
                    if (response.IsSuccessStatusCode)
                    {
                        string stringData = await response.Content.ReadAsStringAsync();
                        T cdata = JsonConvert.DeserializeObject<T>(stringData);
                        AppLogs.Logs.Debug($"API Request: {url}");
                        AppLogs.Logs.Debug($"Response: {stringData}");
                        return cdata;
                    }
                    else
                    {
                        AppLogs.Logs.Trace($"API {url} failed with status code {response.StatusCode}");
                        return default(T);
                    }
                }
                catch (Exception ex)
                {

                    AppLogs.Logs.Error(ex);
                    AppLogs.Logs.Trace($"API {url} error occurred: {ex.Message}");
                    return default(T);
                }
            }
        }
        #endregion
    }
}
