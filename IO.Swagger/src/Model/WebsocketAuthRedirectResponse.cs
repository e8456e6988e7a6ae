using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// A feed's authorize answer: the address the stream is opened on.
    /// </summary>
    public class WebsocketAuthRedirectResponse
    {
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("data")]
        public WebsocketAuthRedirectResponseData Data { get; set; }
    }

    public class WebsocketAuthRedirectResponseData
    {
        [JsonProperty("authorized_redirect_uri")]
        public string AuthorizedRedirectUri { get; set; }
    }
}
