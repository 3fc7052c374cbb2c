using System.Collections.Generic;
using System.Net;
using Xunit;
using WELSAVO.Interfaces;

namespace WELSAVOInterfaces.Tests
{
    public class ServerExceptionTests : IClassFixture<ErrorServer>
    {
        private readonly ErrorServer m_Server;

        public ServerExceptionTests(ErrorServer server)
        {
            m_Server = server;
            server.AuthenticateHeader = null;
        }

        private ServerException Answer(int status, string contentType, string body)
        {
            m_Server.Status = status;
            m_Server.ContentType = contentType;
            m_Server.Body = body;
            return new ServerException(m_Server.Call());
        }

        [Fact]
        public void ErrorAnswer_GivesServerCodeStatusAndMessage()
        {
            m_Server.AuthenticateHeader = "Bearer error=\"invalid_token\"";
            ServerException ex = Answer(401, "application/json", "{\"messages\":[{\"code\":120,\"text\":\"Session ended\"}]}");

            Assert.Equal(120, ex.ServerCode);
            Assert.Equal(120, ex.Code);
            Assert.Equal(HttpStatusCode.Unauthorized, ex.WebExInfo.StatusCode);
            Assert.Equal(WebExceptionStatus.ProtocolError, ex.WebExInfo.Status);
            Assert.Equal("Server returned error with code 120: Session ended", ex.Message);
            Assert.Equal("Bearer error=\"invalid_token\"", ex.WebExInfo.Headers["WWW-Authenticate"]);
        }

        /// <summary>The code comes from a JSON body (also with a charset, also sent as a string); any other body gives the HTTP status.</summary>
        [Theory]
        [InlineData(400, "application/json; charset=utf-8", "{\"messages\":[{\"code\":308,\"text\":\"Name exists\"}]}", 308, "Server returned error with code 308: Name exists")]
        [InlineData(404, "application/json", "{\"messages\":[{\"code\":\"354\",\"text\":\"Folder missing\"}]}", 354, "Server returned error with code 354: Folder missing")]
        [InlineData(500, "text/html", "<html>Internal error</html>", 500, null)]
        public void CodeAndMessage_FollowTheBody(int status, string contentType, string body, int code, string message)
        {
            ServerException ex = Answer(status, contentType, body);

            Assert.Equal(code, ex.ServerCode);
            Assert.Equal((HttpStatusCode)status, ex.WebExInfo.StatusCode);
            // Without a server message, Message is the text of the WebException.
            Assert.Equal(message ?? ex.WebExInfo.InnerMessage, ex.Message);
        }

        [Theory]
        [InlineData("not json")]
        [InlineData("{\"error\":\"x\"}")]
        [InlineData("{\"messages\":[]}")]
        public void UnreadableJsonBody_IsReportedNotThrown(string body)
        {
            ServerException ex = Answer(400, "application/json", body);

            Assert.Equal(0, ex.ServerCode);
            Assert.StartsWith("Failed to parse Json:", ex.Message);
            Assert.Equal(HttpStatusCode.BadRequest, ex.WebExInfo.StatusCode);
        }

        [Fact]
        public void NoAnswer_KeepsCodeZeroAndTheNetworkStatus()
        {
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            ServerException ex = new ServerException(m_Server.Call("http://127.0.0.1:" + port + "/api/2.0/users/userdata"));

            Assert.Equal(0, ex.ServerCode);
            Assert.Equal(WebExceptionStatus.ConnectFailure, ex.WebExInfo.Status);
            Assert.Null(ex.WebExInfo.Headers);
            Assert.Equal(ex.WebExInfo.InnerMessage, ex.Message);
        }

        private class ErrorInBody : IServerError
        {
            public int ErrorCode { get; set; }
            public bool IsAggregatedMessage { get; set; }
            public List<string> ErrorArgs { get; set; }
            public string ErrorMessage { get; set; }
        }

        [Fact]
        public void ErrorInsideASuccessBody_GivesItsCodeAndMessage()
        {
            var ex = new ServerException("http://127.0.0.1/api/2.0/documents/submit", new ErrorInBody { ErrorCode = 351, ErrorMessage = "Room missing" });

            Assert.Equal(351, ex.Code);
            Assert.Equal("Room missing", ex.Message);
            Assert.Equal(HttpStatusCode.BadRequest, ex.WebExInfo.StatusCode);
            Assert.Null(ex.WebExInfo.Headers);
        }
    }
}
