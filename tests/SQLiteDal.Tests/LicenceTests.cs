using System;
using System.IO;
using System.Linq;
using Xunit;

namespace SQLiteDal.Tests
{
    [Collection("db")]
    public class LicenceTests
    {
        const string Server = "127.0.0.1";
        const string Version1 = "version-0001-aaaaaaaaaaaaaaaaaaaaaaaa";
        const string Version2 = "version-0002-bbbbbbbbbbbbbbbbbbbbbbbb";

        static string[] Files(TempDb db)
        {
            string folder = Path.Combine(db.Folder, "Licenses");
            return Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
        }

        [Fact]
        public void LicenceIsKeptInAFileAndSavedUpdatedLoadedAndDeleted()
        {
            using (var db = new TempDb())
            {
                var eul = db.Dal.Licenses;
                Assert.Equal(1, eul.LicenseSave("ann@x.example", "doc", "<eul>1</eul>", "http://127.0.0.1/doc", Version1, Server));
                Assert.Equal(0, eul.LicenseSave("ann@x.example", "doc", "<eul>again</eul>", "http://127.0.0.1/doc", Version1, Server));
                string file = Files(db).Single();
                string text;
                var row = eul.LicenseLoad("ann@x.example", "doc", Version1, out text);
                Assert.Equal("<eul>1</eul>", text);
                Assert.Equal(Path.GetFileName(file), row["userlicense"]);

                eul.LicenseUpdate("ann@x.example", "doc", Version2, "<eul>2</eul>", "http://127.0.0.1/doc", Server);
                Assert.False(eul.LicenseExists("ann@x.example", "doc", Version1));
                Assert.Null(eul.LicenseLoad("ann@x.example", "doc", Version1, out text));
                eul.LicenseLoad("ann@x.example", "doc", "", out text);
                Assert.Equal("<eul>2</eul>", text);
                Assert.DoesNotContain(file, Files(db));

                Assert.Equal(1, eul.LicenseDelete("ann@x.example", "doc", Version2));
                Assert.Empty(Files(db));
                Assert.Equal(0, eul.LicenseDelete("ann@x.example", "doc", Version2));
            }
        }

        [Fact]
        public void LicenceOfAnAddressWithAnApostropheCanBeReplacedAndDeleted()
        {
            using (var db = new TempDb())
            {
                var eul = db.Dal.Licenses;
                eul.LicenseSave("o'brien@x.example", "doc", "<eul>1</eul>", "u", Version1, Server);
                eul.LicenseUpdate("o'brien@x.example", "doc", Version2, "<eul>2</eul>", "u", Server);
                Assert.Single(Files(db));
                Assert.Equal(1, eul.LicenseDelete("o'brien@x.example", "doc"));
                Assert.Empty(Files(db));
            }
        }

        [Theory]
        [InlineData("ann@x.example", "ann@x.example")]
        [InlineData("x.example", "x.example")]
        [InlineData("everyone", "everyone")]
        [InlineData(null, "")]
        public void LicenceIsLookedUpForTheUserThenTheDomainThenEveryone(string holder, string expected)
        {
            using (var db = new TempDb())
            {
                if (holder != null)
                {
                    db.Dal.Licenses.LicenseSave(holder, "doc", "<eul/>", "u", Version1, Server);
                }
                db.Dal.Licenses.LicenseSave("bob@y.example", "doc", "<eul/>", "u", Version1, Server);
                Assert.Equal(expected, db.Dal.Licenses.LicenseExistsUserOrDomainOrEveryone("ann@x.example", "doc", Version1));
            }
        }

        [Fact]
        public void UserServerAndAllLicencesAreDeletedWithTheirFiles()
        {
            using (var db = new TempDb())
            {
                var eul = db.Dal.Licenses;
                eul.LicenseSave("ann@x.example", "d1", "<eul/>", "u", Version1, Server);
                eul.LicenseSave("ann@x.example", "d2", "<eul/>", "u", Version1, "other.example");
                eul.LicenseSave("bob@x.example", "d1", "<eul/>", "u", Version1, Server);
                eul.LicenseSave("cat@x.example", "d1", "<eul/>", "u", Version1, "other.example");

                Assert.Equal(1, eul.DeleteUserLicenses("ann@x.example", Server));
                Assert.Equal(3, Files(db).Length);
                Assert.Equal(1, eul.DeleteUserLicenses("ann@x.example"));
                Assert.Equal(1, eul.DeleteUserLicensesByServer("other.example"));
                Assert.Single(Files(db));
                File.WriteAllText(Path.Combine(db.Folder, "Licenses", "stray"), "x");
                Assert.Equal(1, eul.DeleteUserLicenses());
                Assert.Empty(Files(db));

                eul.RemoveLicensesFolderOnUninstall();
                Assert.False(Directory.Exists(Path.Combine(db.Folder, "Licenses")));
            }
        }

        [Theory]
        [InlineData(1, -1, 2)]
        [InlineData(1, 1, 1)]
        [InlineData(-1, -1, 0)]
        public void LicencesLastUpdatedBeforeTheCutoffAreDueForUpdate(int cutoffHours, int limit, int due)
        {
            using (var db = new TempDb())
            {
                db.Dal.Licenses.LicenseSave("ann@x.example", "d1", "<eul/>", "u", Version1, Server);
                db.Dal.Licenses.LicenseSave("ann@x.example", "d2", "<eul/>", "u", Version1, Server);
                Assert.Equal(due, db.Dal.Licenses.GetLicensesToUpdate(DateTime.Now.AddHours(cutoffHours), limit).Rows.Count);
            }
        }

        [Fact]
        public void ShortVersionsAreBlankedAtStartSoAnyVersionMatches()
        {
            using (var db = new TempDb())
            {
                db.Dal.Licenses.LicenseSave("ann@x.example", "doc", "<eul/>", "u", "7", Server);
                db.Reopen().RunInitScripts(Server, "");
                Assert.True(db.Dal.Licenses.LicenseExists("ann@x.example", "doc", null));
                Assert.False(db.Dal.Licenses.LicenseExists("ann@x.example", "doc", "7"));
                string text;
                Assert.NotNull(db.Dal.Licenses.LicenseLoad("ann@x.example", "doc", "", out text));
            }
        }
    }
}
