using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// The token exchange's answer: the session's bearer token.
    /// </summary>
    public class TokenResponse
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }
    }
}
