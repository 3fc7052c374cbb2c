using System.Linq;
using WELSAVO.HTTP.Logic;
using WELSAVO.Interfaces;
using Xunit;

namespace WELSAVOHTTPJSON.Tests
{
    public class NetworkConnectionManagerTests
    {
        [Theory]
        [InlineData(200, ConnectionError.NoError)]
        [InlineData(500, ConnectionError.NoError)]
        [InlineData(407, ConnectionError.ProxyAuthenticationRequired)]
        public void ConnectionTestTakesAnyHttpAnswerButProxyAuthentication(int status, ConnectionError expected)
        {
            using (var server = new TestServer())
            {
                server.SystemPropertiesAnswer = r => new TestServer.Reply { Status = status, ContentType = "text/plain", Body = "x" };
                var connection = new NetworkConnectionManager(server.Url, null);

                Assert.Equal(expected, connection.TestConnectionSettings(ProxyType.None, false, "", "", "", 0));

                Assert.Equal(status == 407, connection.ShouldAskUserForProxyCredentials());
                TestServer.Request sent = server.Requests.Single();
                Assert.Equal("/api/2.0/systemProperties", sent.Path);
                Assert.Null(sent.Headers["Authorization"]);
            }
        }

        [Theory]
        [InlineData("http://127.0.0.1:{0}", ConnectionError.ApplicationServerNotFound)]
        [InlineData("http://bad host:{0}", ConnectionError.InvalidURI)]
        public void ConnectionTestReportsUnreachableAndInvalidServer(string serverUrl, ConnectionError expected)
        {
            var connection = new NetworkConnectionManager("http://127.0.0.1:1", null);

            Assert.Equal(expected, connection.TestConnectionSettings(string.Format(serverUrl, TestServer.FreePort()), ProxyType.None, false, "", "", "", 0));
        }
    }
}
