/*
 * Runs the generated Api client classes against a broker server started in-process. Each test gets
 * a fresh server on a free port, with one Configuration pointed at it, and Dispose stops the
 * server.
 */
using System;
using IO.Swagger.Api;
using IO.Swagger.Client;
using Xunit;

namespace Tests
{
    /// <summary>
    /// IO.Swagger's Api classes against the broker stand-in (stubs/BrokerApi), started in-process
    /// on a free port of this machine.
    /// </summary>
    public class SwaggerTests : IDisposable
    {
        private readonly BrokerApi.Server _broker;
        private readonly Configuration _configuration;

        public SwaggerTests()
        {
            _broker = new BrokerApi.Server(DataLayerTests.FreePort(), 100000m);
            _broker.Start();
            _configuration = new Configuration { BasePath = _broker.BaseUrl };
        }

        public void Dispose()
        {
            _broker.Dispose();
        }

        [Fact]
        public void LoginApiGetsATokenFromTheBroker()
        {
            var token = new LoginApi(_configuration).Token("2.0", "code1", "AB1234", "secret", "http://127.0.0.1/", "authorization_code");
            Assert.False(string.IsNullOrEmpty(token.AccessToken));
        }

        [Fact]
        public void FeedIsAuthorizedForTheSessionUntilLogout()
        {
            var login = new LoginApi(_configuration);
            var feeds = new WebsocketApi(_configuration);
            // With no access token set yet, feed authorization is refused with 401.
            Assert.Equal(401, Assert.Throws<ApiException>(() => feeds.GetPortfolioStreamFeedAuthorize("2.0")).ErrorCode);

            // The feeds client was built before this line and is then expected to be authorized,
            // so the token reaches it through the shared Configuration.
            _configuration.AccessToken = login.Token("2.0", clientId: "AB1234").AccessToken;
            Assert.StartsWith("ws://", feeds.GetPortfolioStreamFeedAuthorize("2.0").Data.AuthorizedRedirectUri);
            var redirect = feeds.GetMarketDataFeedWithHttpInfo("2.0");
            Assert.Equal(302, redirect.StatusCode);
            Assert.StartsWith("ws://", redirect.Headers["Location"]);

            Assert.Equal(true, login.Logout("2.0").Data);
            // After Logout the same token no longer authorizes, so the call gets 401 again.
            Assert.Equal(401, Assert.Throws<ApiException>(() => feeds.GetPortfolioStreamFeedAuthorize("2.0")).ErrorCode);
        }
    }
}
