using Xunit;

namespace SQLiteDal.Tests
{
    [Collection("db")]
    public class SettingsTests
    {
        [Fact]
        public void SettingsAndFlagsRoundTripAndReadAsMissingAfterDelete()
        {
            using (var db = new TempDb())
            {
                var settings = db.Dal.Settings;
                settings.SetSysParam(PublicSysParams.PROXY_USER, "o'brien");
                settings.SetSysParam(PublicSysParams.LAST_RESYNC_TIME, 42);
                Assert.Equal("o'brien", settings.GetStringSysParam(PublicSysParams.PROXY_USER));
                Assert.Equal(42, settings.GetIntSysParam(PublicSysParams.LAST_RESYNC_TIME));
                settings.DeleteSystemParameter(PublicSysParams.PROXY_USER);
                Assert.Null(settings.GetStringSysParam(PublicSysParams.PROXY_USER));

                var flags = db.Dal.UserFlags;
                Assert.Equal(-1, flags.GetIntFlag(UserFlags.WS_DELETION_DO_NOT_DISPLAY));
                flags.SetUserFlag(UserFlags.WS_DELETION_DO_NOT_DISPLAY, 1);
                flags.SetUserFlag(UserFlags.WS_DELETION_DO_NOT_DISPLAY, 2);
                Assert.Equal(2, flags.GetIntFlag(UserFlags.WS_DELETION_DO_NOT_DISPLAY));
                flags.DeleteUserFlag(UserFlags.WS_DELETION_DO_NOT_DISPLAY);
                Assert.Equal(-1, flags.GetIntFlag(UserFlags.WS_DELETION_DO_NOT_DISPLAY));
            }
        }

        [Fact]
        public void OneKeyHoldsItsStringAndItsIntInOneRow()
        {
            using (var db = new TempDb())
            {
                db.Dal.Settings.SetSysParam("ProxyType", "http");
                Assert.Equal(1, db.Dal.Settings.SetSysParam("ProxyType", 2));
                Assert.Equal("http", db.Dal.Settings.GetStringSysParam("ProxyType"));
                Assert.Equal(2, db.Dal.Settings.GetIntSysParam("ProxyType"));
                // A key with only a string reads as absent through the int getter.
                Assert.Equal(-1, db.Dal.Settings.GetIntSysParam(PublicSysParams.PRIMARY_SERVER));
            }
        }

        [Fact]
        public void DuplicateKeysAreReportedAsAmbiguous()
        {
            using (var db = new TempDb())
            {
                db.Dal.RunNonQuery("insert into Settings (name, intvalue) values ('Twice', '1'), ('Twice', '2');");
                Assert.Equal(DalException.ErrorType.UniqueAmbiguity, Assert.Throws<DalException>(() => db.Dal.Settings.GetIntSysParam("Twice")).Type);
                Assert.Equal(DalException.ErrorType.UniqueAmbiguity, Assert.Throws<DalException>(() => db.Dal.Settings.GetStringSysParam("Twice")).Type);
            }
        }
    }
}
