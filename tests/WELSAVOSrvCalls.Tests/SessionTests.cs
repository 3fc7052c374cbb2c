using System;
using System.IO;
using System.Linq;
using System.Text;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;
using Xunit;

namespace WELSAVOSrvCalls.Tests
{
    [Collection("server")]
    public class SessionTests
    {
        private readonly StubServer m_Server;
        public SessionTests(StubServer server) { m_Server = server; }

        [Fact]
        public void PasswordSignInLoadsUserPlanAndRooms()
        {
            var session = m_Server.SignIn();

            Assert.Equal(StubServer.Alice, session.ActiveEmail);
            Assert.Equal("Alice Example", session.UserPlan.FullName);
            Assert.Contains(session.SignInManager.UserRooms, r => r.Name == "Projects");
            // The session keeps "connected" only while someone listens to ConnectionEstablished.
            session.ConnectionEstablished += s => { };
            Assert.True(session.TestConnection());
        }

        [Fact]
        public void PlanReloadsForAnActiveEmailWithoutAnAtSign()
        {
            var session = m_Server.SignIn();
            session.ActiveEmail = "alice";

            Assert.True(session.RefreshLoggedUserPlan());
        }

        [Fact]
        public void WrongPasswordIsReportedAndStartsNoSession()
        {
            var session = new ApiSession(m_Server.Url);

            Assert.Equal(LoginResult.UserPasswordInvalid, session.StartSessionWithPassword(StubServer.Alice, "wrong"));
            Assert.Equal(string.Empty, session.SID);
            Assert.False(session.Connected);
        }

        [Fact]
        public void DeviceIdSignInFromTheDeviceFileThenLogOff()
        {
            string home = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            try
            {
                // The Flash shared object of the sign-in page: deviceUUID = the stub's device of Alice.
                string dir = Path.Combine(home, "Macromedia", "Flash Player", "#SharedObjects", "ABCD1234",
                    m_Server.Url.Substring("http://".Length), "assets", "swf", "login.swf");
                Directory.CreateDirectory(dir);
                string sol = "\0\u00bf\0\0\0\u004aTCSO\0\u0004\0\0\0\0\0\buserData\0\0\0\u0003\u0015deviceUUID\u0006I" + StubServer.AliceDevice + "\0";
                File.WriteAllBytes(Path.Combine(dir, "userData.sol"), Encoding.GetEncoding(28591).GetBytes(sol));
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);

                var session = new ApiSession(m_Server.Url);
                Assert.Equal(LoginResult.OK, session.StartSessionWithDeviceId(StubServer.Alice));
                Assert.Equal(StubServer.AliceDevice, session.UserPlan.DeviceID);
                Assert.Contains(session.SignInManager.GetVerifiedUsers(), u => u.email == StubServer.Alice);

                string sid = session.SID;
                Assert.True(session.LogOff());
                Assert.Equal(401, m_Server.StatusWithToken("/api/2.0/users/userdata", sid));
                Assert.NotEqual(LoginResult.OK, new ApiSession(m_Server.Url).StartSessionWithDeviceId(StubServer.Alice));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
                Directory.Delete(home, true);
            }
        }

        [Fact]
        public void ExpiredTokenIsRenewedOnTheNextCall()
        {
            var session = m_Server.SignIn();
            string oldSid = session.SID;

            m_Server.Post("/_stub/tokens/expire?email=" + Uri.EscapeDataString(StubServer.Alice));

            // The call that meets the 401 signs in again with the kept password and reports the
            // ended session; the next call goes out with the new token.
            var ex = Assert.Throws<ServerException>(() => session.ListAvailableVDRs());
            Assert.Equal(ServerCodes.STATUS_UNAUTHORIZED, ex.ServerCode);
            Assert.Equal(RestartStatus.RestartSucceeded, ex.Restarted);
            Assert.NotEqual(oldSid, session.SID);
            Assert.Contains(session.ListAvailableVDRs(), r => r.Name == "Projects");
        }

        [Fact]
        public void ServerTimeComesFromTheDateHeader()
        {
            var session = m_Server.SignIn();
            session.GetServerTime(out DateTime server, out DateTime local);
            Assert.True(Math.Abs((server.ToUniversalTime() - DateTime.UtcNow).TotalMinutes) < 5);
        }

        [Fact]
        public void AutoSignInEmailIsSavedAsWritten()
        {
            new ApiSession(m_Server.Url).SignInManager.SaveOption_AutoSignIn("o'brien&co@example.com");

            // Read back from the saved file, as the next start does.
            Assert.Equal("o'brien&co@example.com", new PortableSettings("WELSAVO.SrvCalls.Settings").GetStringSafe("AutoSignInEmail", null));
        }

        [Fact]
        public void ShouldWipeAsksTheServer()
        {
            var session = new ApiSession(m_Server.Url);
            session.UserPlan.DeviceID = StubServer.AliceDevice;
            Assert.False(session.ShouldWipe(StubServer.Alice));

            m_Server.Post("/_stub/devices/" + StubServer.AliceDevice + "/wipe?email=" + Uri.EscapeDataString("carol@example.com"));
            Assert.False(session.ShouldWipe(StubServer.Alice));
            m_Server.Post("/_stub/devices/" + StubServer.AliceDevice + "/wipe?email=" + Uri.EscapeDataString(StubServer.Alice));
            Assert.True(session.ShouldWipe(StubServer.Alice));
        }
    }
}
