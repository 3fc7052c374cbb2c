using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using DalmeDex.Engine.Crypto;
using DalmeDex.Engine.ServerInterop;
using SQLiteDal;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;
using WELSAVO.SrvCalls.Utils;
using Xunit;

namespace GarriRex.Tests
{
    /// <summary>Sign-in and the session registry, registered users and tokens, the action log, install properties.</summary>
    [Collection("engine")]
    public class SessionsTests
    {
        private readonly EngineFixture F;

        public SessionsTests(EngineFixture fixture)
        {
            F = fixture;
        }

        [Fact]
        public void PasswordSignIn_KeepsTheSessionInTheRegistry_AndAWrongPasswordIsReportedAsSuch()
        {
            Sessions sessions = Sessions.Instance;
            sessions.Remove(F.Url, EngineFixture.Alice);
            using (DAL dal = F.Dal())
            {
                ApiSession session;
                Assert.Equal(LoginResult.UserPasswordInvalid, sessions.StartSessionWithPassword(EngineFixture.Alice, F.Url, "wrong", dal, out session));
                Assert.False(sessions.ContainsKey(F.Url, EngineFixture.Alice));

                Assert.Equal(LoginResult.Success, sessions.StartSessionWithPassword(EngineFixture.Alice, F.Url, EngineFixture.AlicePassword, dal, out session));
                ApiSession kept;
                Assert.Equal(LoginResult.Success, sessions.GetSession(EngineFixture.Alice.ToUpper(), F.Url, out kept));
                Assert.Same(session, kept);
                Assert.Equal(EngineFixture.Alice, kept.ActiveEmail);
                // The seed's server is 5.1.0, revision 0.
                Assert.Equal(new Version("5.1.0.0"), kept.SignInManager.ServerVersion);

                ApiSession second;
                Assert.Equal(LoginResult.SessionAlreadyActive, sessions.StartSessionWithPassword(EngineFixture.Alice, F.Url, EngineFixture.AlicePassword, dal, out second));
                Assert.Null(second);
            }

            Assert.True(sessions.Remove(F.Url, EngineFixture.Alice));
            Assert.False(sessions.ContainsKey(F.Url, EngineFixture.Alice));
            Assert.False(sessions.Remove(F.Url, EngineFixture.Alice));
        }

        [Fact]
        public void RegisteredUser_WaitsForVerification_AndItsRefreshTokenIsKeptEncrypted()
        {
            const string carol = "carol@example.com";
            Sessions.RegisterUserAndVerify(F.Url, carol);
            using (DAL dal = F.Dal())
            {
                Assert.True(dal.Registrations.IsEmailRegistered(carol, F.Url));
                Assert.False(dal.Registrations.IsEmailRegistered(carol, F.Url, true));
            }
            Assert.False(Sessions.Instance.IsRegisteringUserForSubdomain);

            Sessions.Instance.SaveAuthenticatedUser(carol, F.Url, "carol-refresh-token", null);

            string stored;
            using (DAL dal = F.Dal())
            {
                Assert.True(dal.Registrations.IsEmailRegistered(carol, F.Url, true));
                stored = (string)dal.Registrations.GetRegisteredUserInfo(carol, F.Url)["refresh_token"];
            }
            byte[] cipher = Convert.FromBase64String(stored);
            Assert.DoesNotContain("carol-refresh-token", Encoding.Unicode.GetString(cipher));
            byte[] plain = null;
            Assert.False(CryptoUtils.DecryptBlock(CryptoUtils.GetEntropyEx("bob@example.com/" + F.Url + Sessions.REFRESH_TOKEN_SUFFIX), cipher, ref plain));
            Assert.Equal("carol-refresh-token", Sessions.Instance.GetRefreshToken(carol, F.Url));
        }

        [Theory]
        [InlineData(EngineFixture.AgreementDoc, true)]
        // Unknown to the server (code 300): true, so the queued report is dropped.
        [InlineData("99999999-9999-9999-9999-999999999999", false)]
        public void LogAction_IsSentToTheServerForTheSignedInUser(string docId, bool recorded)
        {
            SignInAlice();

            Assert.True(Sessions.Instance.LogAction(EngineFixture.Alice, F.Url, docId, LogActionType.PRINT, DateTime.UtcNow));

            bool found = F.State()["actions"].Any(a => (string)a["kind"] == "logAction" && (string)a["guid"] == docId && (string)a["user"] == EngineFixture.Alice);
            Assert.Equal(recorded, found);
        }

        [Theory]
        [InlineData("SIGNINEMAIL=carol@example.com; SIGNINNAME=Carol ;SIGNINSERVER=http://127.0.0.1:8080", "carol@example.com", "Carol", "http://127.0.0.1:8080")]
        [InlineData("SIGNINEMAIL=carol;SIGNINNAME=;SIGNINSERVER=not a server", null, null, "")]
        [InlineData("LOGMODE=verbose", null, null, "")]
        public void InstallProperties_GiveTheSignInSettings(string properties, string email, string name, string server)
        {
            Sessions.Instance.InstallProperties = SysFolders.ParsePropertiesDictionary(properties);

            string gotEmail, gotName, gotServer;
            Sessions.Instance.GetSignInSettings(out gotEmail, out gotName, out gotServer);

            Assert.Equal(email, gotEmail);
            Assert.Equal(name, gotName);
            Assert.Equal(server, gotServer);
        }

        [Fact]
        public void InstallProperties_AreAppliedToTheOutlookSettingsAndTheConfigFile()
        {
            Sessions.Instance.InstallProperties = SysFolders.ParsePropertiesDictionary("ABOVESIZE=25;ASKBEFORESEND=0");
            Sessions.Instance.ApplyOLSettingsInstallProperty();
            Assert.Equal(25, UserSettings.AboveSizeInMB);
            Assert.False(UserSettings.AlwaysAskBeforeSending);

            // The engine's .config is its AppDomain's configuration file.
            string config = Path.Combine(F.Folder, "engine.exe.config");
            File.WriteAllText(config,
                "<configuration><configSections><sectionGroup name=\"userSettings\" type=\"System.Configuration.UserSettingsGroup, System\">" +
                "<section name=\"GarriRex.Settings\" type=\"System.Configuration.ClientSettingsSection, System\" /></sectionGroup></configSections><userSettings><GarriRex.Settings>" +
                "<setting name=\"EnableRMSCreation\" serializeAs=\"String\"><value>1</value></setting>" +
                "</GarriRex.Settings></userSettings></configuration>");
            var setup = new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(typeof(SessionsTests).Assembly.Location), ConfigurationFile = config };
            AppDomain engine = AppDomain.CreateDomain("engine", null, setup);
            try
            {
                engine.DoCallBack(ApplyEnableRMSCreationZero);
            }
            finally
            {
                AppDomain.Unload(engine);
            }

            var doc = new XmlDocument();
            doc.Load(config);
            Assert.Equal("0", doc.SelectSingleNode("//userSettings/GarriRex.Settings/setting[@name='EnableRMSCreation']/value").InnerText);
        }

        [Fact]
        public void UpdateAllUsers_SkipsAServerThatFailsToListItsUsers()
        {
            // The stub answers an unknown device with its code 404, not with device-not-found.
            string other = F.Url.Replace("127.0.0.1", "localhost");
            string shared = AuthenticationCookie.GetFlashCookiesPath()
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Macromedia", "Flash Player", "#SharedObjects", "site");
            string cookie = Path.Combine(shared, other.Replace("http://", ""), "assets", "swf", "login.swf", "userData.sol");
            Directory.CreateDirectory(Path.GetDirectoryName(cookie));
            File.WriteAllBytes(cookie, Encoding.ASCII.GetBytes("\0deviceUUID\u0006Ino-such-device\0"));
            using (DAL dal = F.Dal())
            {
                dal.Servers.InsertServer(other, "no-such-device");
                try
                {
                    Sessions.Instance.UpdateAllUsers(false, false, dal, true);
                    Assert.True(dal.Servers.ServerExists(other));
                }
                finally
                {
                    dal.Servers.RemoveServer(other);
                    new AuthenticationCookie(other).DeleteCookie();
                }
            }
        }

        [Theory]
        [InlineData("GarriRex.Tests", true)]
        [InlineData("OfficeAddin", false)]
        public void AddinRegistration_FailsWhenTheAddinTypeIsNotFound(string addInNamespace, bool found)
        {
            string dll = typeof(SessionsTests).Assembly.Location;
            Assert.Equal(found, Sessions.Instance.RegisterAssembly(dll, addInNamespace, "Addin"));
            Assert.Equal(found, Sessions.Instance.UnRegisterAssembly(dll, addInNamespace, "Addin"));
            Assert.Equal(found ? new[] { "Register", "UnRegister" } : new string[0], Addin.Calls.ToArray());
            Addin.Calls.Clear();
            // No add-in next to the engine here.
            Assert.False(Sessions.Instance.UnRegisterOfficeAddin());
        }

        private static void ApplyEnableRMSCreationZero()
        {
            Sessions.Instance.InstallProperties = SysFolders.ParsePropertiesDictionary("ENABLERMSCREATION=0");
            Sessions.Instance.ApplyEnableRMSCreationInstallProperty();
            Assert.Equal("0", Settings.Default.EnableRMSCreation);
        }

        private void SignInAlice()
        {
            if (Sessions.Instance.ContainsKey(F.Url, EngineFixture.Alice))
            {
                return;
            }
            using (DAL dal = F.Dal())
            {
                ApiSession session;
                Assert.Equal(LoginResult.Success, Sessions.Instance.StartSessionWithPassword(EngineFixture.Alice, F.Url, EngineFixture.AlicePassword, dal, out session));
            }
        }
    }

    /// <summary>An add-in type as the engine registers it: Register and UnRegister take its Type.</summary>
    public class Addin
    {
        public static readonly List<string> Calls = new List<string>();

        public void Register(Type type) { Calls.Add("Register"); }

        public void UnRegister(Type type) { Calls.Add("UnRegister"); }
    }
}
