using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using WELSAVO.HTTP.JSON;
using WELSAVO.HTTP.Logic;
using WELSAVO.Interfaces;
using Xunit;

namespace WELSAVOHTTPJSON.Tests
{
    public class DalmeDexRequestTests : IDisposable
    {
        private const string TOKEN = "user=alice%40example.com&sid=first";

        private readonly TestServer m_Server = new TestServer();
        private readonly FakeSessionCallbacks m_Callbacks = new FakeSessionCallbacks(TOKEN);
        private readonly NetworkConnectionManager m_Connection;

        public DalmeDexRequestTests()
        {
            m_Connection = new NetworkConnectionManager(m_Server.Url + "/", "Acme");
        }

        public void Dispose()
        {
            m_Server.Dispose();
        }

        private DalmeDexRequest NewRequest()
        {
            return new DalmeDexRequest(m_Connection, TOKEN, m_Callbacks);
        }

        private static TestServer.Reply Reply(int status, string contentType, string body, string wwwAuthenticate = null)
        {
            var reply = new TestServer.Reply { Status = status, ContentType = contentType, Body = body };
            if (wwwAuthenticate != null)
                reply.Headers["WWW-Authenticate"] = wwwAuthenticate;
            return reply;
        }

        [Fact]
        public void JsonApiCallSendsVersionedUrlHeadersAndBodyAndReturnsContent()
        {
            m_Server.Answer = r => Reply(200, "application/json", "{\"ssid\":\"abc\"}");
            string json = new CacheLoadRequest(7, "doc-1").ToString();

            string content = NewRequest().HttpWebRequestGetResponseContent(m_Connection.ServerApiUrl + "/rooms/cache/load", RequestMethod.Post, json, "application/json", 60, APIVersion.VER200);

            Assert.Equal("abc", CreateSessionResponse.CreateFromJson(content).ssid);
            TestServer.Request sent = m_Server.ApiRequests.Single();
            Assert.Equal("POST", sent.Method);
            Assert.Equal("/api/2.0/rooms/cache/load", sent.Path);
            Assert.Equal(json, sent.Text);
            Assert.Equal("Bearer " + TOKEN, sent.Headers["Authorization"]);
            Assert.Equal("acme", sent.Headers["wd_subdomain"]);
            Assert.Equal("type:WINDOWS,name:" + Environment.MachineName, sent.Headers["x-device"]);
            Assert.StartsWith("WELSAVO_WINDOWS_1.0.0", sent.Headers["User-Agent"]);
            Assert.NotNull(m_Callbacks.ServerTime);
            Assert.Contains("Established", m_Callbacks.Calls);
        }

        [Theory]
        [InlineData(RequestMethod.Post, "POST", "{}")]
        [InlineData(RequestMethod.Get, "GET", "")]
        [InlineData(RequestMethod.Delete, "DELETE", "")]
        public void VerbGoesOutUpperCaseAndEmptyPostSendsEmptyObject(RequestMethod verb, string method, string body)
        {
            NewRequest().HttpWebRequestGetResponseContent(m_Connection.ServerApiUrl + "/x", verb, APIVersion.VER100);

            TestServer.Request sent = m_Server.ApiRequests.Single();
            Assert.Equal(method, sent.Method);
            Assert.Equal("/api/1.0/x", sent.Path);
            Assert.Equal(body, sent.Text);
            // API 1.0 takes the session in its own header.
            Assert.Equal(TOKEN, sent.Headers["x-wdox-ssid"]);
            Assert.Null(sent.Headers["Authorization"]);
        }

        [Theory]
        [InlineData(400, "application/json", "{\"messages\":[{\"code\":308,\"text\":\"name exists\"}]}", 308)]
        [InlineData(500, "text/plain", "failure", 500)]
        [InlineData(407, "text/plain", "proxy", 407)]
        public void ErrorAnswerBecomesServerExceptionWithServerCode(int status, string contentType, string body, int expectedCode)
        {
            m_Server.Answer = r => Reply(status, contentType, body);

            var ex = Assert.Throws<ServerException>(() => NewRequest().HttpWebRequestGetResponseContent(m_Connection.ServerApiUrl + "/rooms", RequestMethod.Get, APIVersion.VER200));

            Assert.Equal(expectedCode, ex.Code);
            Assert.DoesNotContain(m_Callbacks.Calls, c => c.StartsWith("SessionIdExpired"));
            // The connection test reaches the server, so no lost connection is reported.
            Assert.DoesNotContain("LostConnection", m_Callbacks.Calls);
            Assert.Equal(status == 407, m_Callbacks.Calls.Contains("ProxyAuthenticationRequired"));
        }

        [Theory]
        [InlineData("Bearer error=\"invalid_token\"", "text/plain", "expired", true)]
        [InlineData(null, "application/json", "{\"messages\":[{\"code\":120,\"text\":\"session ended\"}]}", true)]
        [InlineData(null, "text/plain", "unknown user", false)]
        [InlineData("Bearer realm=\"api\"", "text/plain", "unknown user", false)]
        public void UnauthorizedWithInvalidTokenSignsInAgainAndNextCallTakesNewToken(string wwwAuthenticate, string contentType, string body, bool expired)
        {
            m_Server.Answer = r => Reply(401, contentType, body, wwwAuthenticate);
            DalmeDexRequest request = NewRequest();

            var ex = Assert.Throws<ServerException>(() => request.HttpWebRequestGetResponseContent(m_Connection.ServerApiUrl + "/rooms", RequestMethod.Get, APIVersion.VER200));

            Assert.Equal(expired ? 120 : 401, ex.Code);
            Assert.Equal(expired, m_Callbacks.Calls.Contains("SessionIdExpired:" + TOKEN));

            m_Server.Answer = r => Reply(200, "application/json", "{}");
            request.HttpWebRequestGetResponseContent(m_Connection.ServerApiUrl + "/rooms", RequestMethod.Get, APIVersion.VER200);
            Assert.Equal("Bearer " + (expired ? m_Callbacks.NewToken : TOKEN), m_Server.ApiRequests.Last().Headers["Authorization"]);
        }

        [Fact]
        public void FailedSessionRestartIsReportedAsLostConnection()
        {
            m_Callbacks.RestartAnswer = RestartStatus.Failed;
            m_Server.Answer = r => Reply(401, "text/plain", "expired", "Bearer error=\"invalid_token\"");

            var ex = Assert.Throws<ServerException>(() => NewRequest().HttpWebRequestGetResponseContent(m_Connection.ServerApiUrl + "/rooms", RequestMethod.Get, APIVersion.VER200));

            Assert.Equal(RestartStatus.Failed, ex.Restarted);
            Assert.Contains("LostConnection", m_Callbacks.Calls);
        }

        [Fact]
        public void UnknownApiVersionBecomesBaseException()
        {
            var ex = Assert.Throws<BaseException>(() => NewRequest().HttpWebRequestGetResponseContent(m_Connection.ServerApiUrl + "/rooms", RequestMethod.Get, (APIVersion)99));

            Assert.IsType<NotSupportedException>(ex.InternalException);
            Assert.Empty(m_Server.Requests);
        }

        [Fact]
        public void FileUploadSendsFormFieldsAndFileBytesAndHashesTheFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), "WELSAVOHTTPJSON.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                byte[] bytes = new byte[300000];
                new Random(5).NextBytes(bytes);
                string localPath = Path.Combine(folder, "local.bin");
                File.WriteAllBytes(localPath, bytes);
                m_Server.Answer = r => Reply(200, "application/json", "{\"total\":1}");
                var progress = new FakeProgress();
                var fileData = new FileRequestData(localPath, null, "Report.docx", DeviceType.SYNC, "/Sales/2024", true);

                string content = NewRequest().HttpWebRequestGetResponseContent(m_Connection.ServerApiUrl + "/rooms/7/documents/upload", RequestMethod.Post, 60, APIVersion.VER300, progress, fileData);

                Assert.Equal("{\"total\":1}", content);
                TestServer.Request sent = m_Server.ApiRequests.Single();
                Assert.Equal("/api/3.0/rooms/7/documents/upload", sent.Path);
                Assert.Equal("Bearer " + TOKEN, sent.Headers["Authorization"]);
                var parts = TestServer.MultipartParts(sent);
                Assert.Equal("SYNC", Encoding.UTF8.GetString(parts["deviceType"].Value));
                Assert.Equal("/Sales/2024", Encoding.UTF8.GetString(parts["path"].Value));
                Assert.Contains("filename=\"Report.docx\"", parts["data"].Key);
                Assert.Equal(bytes, parts["data"].Value);
                Assert.Equal(Convert.ToBase64String(SHA256.Create().ComputeHash(bytes)), progress.Hash);
                Assert.Equal(sent.Body.Length, progress.Reported);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ChunkedBufferUploadSendsDeviceTypeStartAndTheGivenBytes()
        {
            byte[] bytes = Encoding.UTF8.GetBytes("sealed content of the document, then unused buffer space");
            int size = bytes.Length - 22;

            using (var response = NewRequest().HttpGetWebResponse(m_Connection.ServerApiUrl + "/documents/seal", RequestMethod.Post, "doc.pdf", bytes, size, -1L, 0L, DeviceType.SYNC, 60, null))
            {
                Assert.Equal(200, (int)response.StatusCode);
            }

            TestServer.Request sent = m_Server.ApiRequests.Single();
            Assert.Equal("/api/3.0/documents/seal", sent.Path);
            var parts = TestServer.MultipartParts(sent);
            Assert.Equal("SYNC", Encoding.UTF8.GetString(parts["deviceType"].Value));
            Assert.Equal("0", Encoding.UTF8.GetString(parts["start"].Value));
            Assert.Contains("filename=\"doc.pdf\"", parts["data"].Key);
            Assert.Equal(bytes.Take(size), parts["data"].Value);
        }
    }
}
