namespace Core
{
    /// <summary>
    /// The authorisation service's JSON answer that FeatureMaster reads the public IP from.
    /// </summary>
    public class AuthorizeModel
    {
        public string PubIp { get; set; }
    }
}
