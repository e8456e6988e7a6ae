// Stand-in for the UpstoxClient SDK's UserApi (served by no registry): the profile and the funds and margin.
using System.Collections.Generic;
using RestSharp;
using UpstoxClient.Client;
using UpstoxClient.Model;

namespace UpstoxClient.Api
{
    public class UserApi : ApiBase
    {
        public UserApi(Configuration configuration = null) : base(configuration)
        {
        }

        /// <summary>
        /// GET /user/profile; a 401 says the session's token is no longer good.
        /// </summary>
        public GetProfileResponse GetProfile(string apiVersion)
        {
            return Call<GetProfileResponse>("GetProfile", Method.GET, "/user/profile", apiVersion);
        }

        /// <summary>
        /// GET /user/get-funds-and-margin?segment=SEC (equity) or COM (commodity); null for both.
        /// </summary>
        public GetUserFundMarginResponse GetUserFundMargin(string apiVersion, string segment = null)
        {
            return Call<GetUserFundMarginResponse>("GetUserFundMargin", Method.GET, "/user/get-funds-and-margin", apiVersion,
                query: new Dictionary<string, object> { ["segment"] = segment });
        }
    }
}
