using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// The logout answer: "success" and true once the session's token is revoked.
    /// </summary>
    public class LogoutResponse
    {
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("data")]
        public bool? Data { get; set; }
    }
}
