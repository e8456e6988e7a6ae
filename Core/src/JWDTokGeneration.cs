/*
 * Asks the analytics server for a token. It posts an empty body to an authenticate URL built from
 * LoginManager values and returns the response body as text. Any failure returns string.Empty, so
 * callers must treat an empty result as no token.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Core
{
    public class JWDTokGeneration
    {
        HttpClient _httpClient;

        /// <summary>
        /// {0} takes LoginManager.UserName and {1} takes LoginManager.AnalyticsIP. The field is
        /// filled in once, when the object is created, using the current HttpProtocal value.
        /// </summary>
        public string AuthenticateApiUrl = LoginManager.HttpProtocal + "{1}/api/users/authenticate?username={0}"; 

        public JWDTokGeneration()
        {
            _httpClient = new System.Net.Http.HttpClient();
        }

        public async Task<string> JwdToken()
        {
            try
            {
                // Clearing the headers first stops repeated calls from adding more Accept headers
                // to the shared client.
                _httpClient.DefaultRequestHeaders.Clear();
                _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                string url = string.Format(AuthenticateApiUrl, LoginManager.UserName, LoginManager.AnalyticsIP);

                HttpResponseMessage retMessage = await _httpClient.PostAsync(url, null);
                // A non-success status throws here and ends in the catch block, which returns "".
                retMessage.EnsureSuccessStatusCode();

                string json = await retMessage.Content.ReadAsStringAsync();
           
                return json;
            }
            catch (Exception)
            {
                return string.Empty;
            }

        }
    }
}
