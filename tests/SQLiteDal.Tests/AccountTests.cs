using System;
using System.Linq;
using Xunit;

namespace SQLiteDal.Tests
{
    [Collection("db")]
    public class AccountTests
    {
        const string Server = "127.0.0.1";

        [Fact]
        public void RegisteredUserWithPlansTokenAndLastCheckedDate()
        {
            using (var db = new TempDb())
            {
                var reg = db.Dal.Registrations;
                reg.InsertRegisteredUser("Ann@X.example", Server, "Ann O'Neil", true, 0);
                reg.SavePermissionsPlans("ann@x.example", Server, true, 2, 0, true, false, true);
                reg.SetRefreshToken("ann@x.example", Server, "token'1");
                var checkedAt = new DateTime(2026, 3, 4, 5, 6, 7);
                reg.SetLastCheckedDate("ann@x.example", Server, checkedAt);

                Assert.True(reg.IsEmailRegistered("ANN@x.example", Server, true));
                Assert.True(reg.IsAnyoneVerifiedOnServer(Server));
                Assert.Equal("ann@x.example", reg.GetDefaultEmail(Server));
                Assert.Equal("Ann O'Neil", reg.GetUserFullName("ann@x.example", Server));
                var row = reg.GetRegisteredUserInfo("ann@x.example", Server);
                Assert.Equal("1", row[CommonDal.RegistrationsTable.Fields.WatermarkDefault.ToString()]);
                Assert.Equal("2", row[CommonDal.RegistrationsTable.Fields.DownloadOriginal.ToString()]);
                Assert.Equal(0L, row["SEND_PROTECTED_ENABLED"]);
                Assert.Equal("token'1", row["refresh_token"]);
                Assert.Equal(checkedAt, reg.GetLastCheckedDate(Server, "ann@x.example"));

                reg.DeleteRegisteredMail("ann@x.example", Server);
                Assert.False(reg.IsAnyoneRegistered());
            }
        }

        [Theory]
        [InlineData(DAL.Verification.Verified, 1)]
        [InlineData(DAL.Verification.NotVerified, 2)]
        [InlineData(DAL.Verification.All, 3)]
        public void VerificationFilterSelectsUsers(DAL.Verification filter, int count)
        {
            using (var db = new TempDb())
            {
                var reg = db.Dal.Registrations;
                reg.InsertRegisteredUser("a@x.example", Server, "a", true);
                reg.InsertRegisteredUser("b@x.example", Server, "b", false);
                reg.InsertRegisteredUser("c@x.example", Server, "c", false);
                reg.InsertRegisteredUser("d@x.example", "other.example", "d", true);
                Assert.Equal(count, reg.GetRegisteredUsersCount(filter, Server));
            }
        }

        [Fact]
        public void ServersKeysAndMachineIds()
        {
            using (var db = new TempDb())
            {
                Assert.Equal(1, db.Dal.Servers.InsertServer("HTTP://127.0.0.1:8080", "Client-A"));
                Assert.Equal(0, db.Dal.Servers.InsertServer("http://127.0.0.1:8080", "client-b"));
                Assert.Equal("client-a", db.Dal.Servers.GetClientId("http://127.0.0.1:8080"));
                Assert.Null(db.Dal.Servers.GetClientId("http://unknown.example"));

                // The three key setters fill one row per user and server.
                db.Dal.Keys.SetSize("Ann@X.example", Server, 2048);
                db.Dal.Keys.SetPVTK("ann@x.example", Server, "private");
                db.Dal.Keys.SetPK("ann@x.example", Server, "public");
                var key = db.Dal.Keys.GetKeySet("ANN@x.example", Server);
                Assert.Equal(2048L, key["ssize"]);
                Assert.Equal("private", key["pvtk"]);
                Assert.Equal("public", key["pk"]);
                db.Dal.Keys.DeleteKey("ann@x.example", Server);
                Assert.Null(db.Dal.Keys.GetKeySet("ann@x.example", Server));

                db.Dal.UniqueIds.InsertMacAddress("00:11:22:33:44:55");
                db.Dal.UniqueIds.InsertMacAddress("66:77:88:99:aa:bb");
                Assert.Equal(new[] { "00:11:22:33:44:55", "66:77:88:99:aa:bb" }, db.Dal.UniqueIds.GetAllMacAddresses().OrderBy(m => m));
                db.Dal.UniqueIds.ClearAllMachineIdentifiers();
                Assert.Empty(db.Dal.UniqueIds.GetAllMacAddresses());
            }
        }
    }
}
