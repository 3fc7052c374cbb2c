using System;
using System.Linq;
using CommonDal;
using SQLiteDal.Sqlite.Handlers;
using Xunit;

namespace SQLiteDal.Tests
{
    [Collection("db")]
    public class SendQueueTests
    {
        const string Server = "127.0.0.1";

        static string State(DAL dal, string docId)
        {
            return (string)dal.Uploads.GetUploadByDocId(docId)["state"];
        }

        [Fact]
        public void QueuedSendGoesThroughUploadAndIsReportedOnceEveryDocumentOfTheMailIsUploaded()
        {
            using (var db = new TempDb())
            {
                var dal = db.Dal;
                foreach (string id in new[] { "d1", "d2" })
                {
                    dal.Documents.InsertFullDocument(id, id + ".docx", (int)ExchangeAppID.Sync, 0, "/tmp/" + id, "b@x.example", "mail-1", Server, "subject", "body");
                    dal.Permissions.InsertPermission(id, "a@x.example", (int)PermType.ptOwn);
                    dal.Uploads.InsertUpload(id, (int)ExchangeUploadState.Pending, 0, string.Empty, string.Empty);
                }
                Assert.Equal(2, dal.Uploads.GetUploadsByState((int)ExchangeUploadState.Pending).Rows.Count);
                Assert.Equal(2, dal.Documents.UserPendingUploads("a@x.example", Server).Rows.Count);
                Assert.Empty(dal.Documents.UserPendingUploads("b@x.example", Server).Rows);

                dal.Uploads.UpdateUploadStatus("d1", (int)ExchangeUploadState.Uploading);
                Assert.Equal(1, dal.Uploads.SetAllUploadingToPending());
                Assert.Equal("0", State(dal, "d1"));
                Assert.Equal(1, dal.Uploads.IncreaseUploadFailedAttempts("d1"));
                Assert.Equal(1, dal.Uploads.GetUploadFailedAttempts("d1"));

                dal.Uploads.UpdateUpload("d1", (int)ExchangeUploadState.Completed, 0, "http://127.0.0.1/d1");
                dal.Documents.SetDocumentURLByDocId("d1", "http://127.0.0.1/d1");
                Assert.False(dal.Documents.AreAllOtherDocumentsInMailUploaded("d1"));
                dal.Documents.SetDocumentURLByDocId("d2", "http://127.0.0.1/d2");
                Assert.True(dal.Documents.AreAllOtherDocumentsInMailUploaded("d1"));

                Assert.False(dal.Documents.IsDocumentReported("d2"));
                Assert.Equal(2, dal.Documents.SetAllDocumentsReportedByDocId("d1"));
                Assert.True(dal.Documents.IsDocumentReported("d2"));
                Assert.Equal(2, dal.Uploads.DeleteUploadsByMailId("mail-1"));
                Assert.Empty(dal.Uploads.GetAllUploads().Rows);
            }
        }

        [Fact]
        public void DocumentCreatedForOutlookReadsAsOutlookPendingAndItsFieldsByColumnName()
        {
            using (var db = new TempDb())
            {
                var dal = db.Dal;
                dal.Documents.InsertDocumentIfDoesNotExist("d1", Server);
                Assert.Equal(0, dal.Documents.InsertDocumentIfDoesNotExist("d1", Server));
                dal.Documents.UpdateDocumentState("d1", Server, 1234UL, "O'Brien.docx", "/tmp/o", "b@x.example", 1);
                dal.Documents.SetDocumentHResultByDocId("d1", -5);

                var row = dal.Documents.GetDocumentById("d1");
                Assert.Equal(ExchangeAppID.Outlook, (ExchangeAppID)int.Parse((string)row["app"]));
                Assert.Equal("O'Brien.docx", row[DocumentsTable.Fields.name.ToString()]);
                Assert.Equal("1234", row[DocumentsTable.Fields.expiry.ToString()]);
                Assert.Equal("127.0.0.1", row[DocumentsTable.Fields.SERVER.ToString()]);
                Assert.Equal("-5", System.Text.Encoding.ASCII.GetString((byte[])row[DocumentsTable.Fields.hr.ToString()]));

                Assert.Equal(-1, dal.Permissions.GetDocumentPermissionsForUser("d1", "b@x.example"));
                dal.Permissions.SetDocumentPermissionsForUser("d1", "b@x.example", 6);
                dal.Permissions.SetDocumentPermissionsForUser("d1", "b@x.example", 14);
                Assert.Equal(14, dal.Permissions.GetDocumentPermissionsForUser("d1", "b@x.example"));
            }
        }

        [Fact]
        public void ExchangePermissionsAreUpsertedAndEveryColumnNameEnumNamesAColumnOfItsTable()
        {
            using (var db = new TempDb())
            {
                var dal = db.Dal;
                dal.Documents.InsertDocumentIfDoesNotExist("d1", Server);
                dal.Registrations.InsertRegisteredUser("a@x.example", Server, "a", true);
                dal.ExchangePermissions.InsertOrUpdateUserPermissions("A@X.example", Server, true, false, true, false, true, false, true, false, 7, true, false, 1, true, false, true, false);
                dal.ExchangePermissions.InsertOrUpdateUserPermissions("a@x.example", Server, false, true, false, false, false, false, false, false, 30, false, false, 2, false, false, false, true);
                var perms = dal.ExchangePermissions.GetUserPermissions("a@x.example", Server);
                Assert.Equal(new object[] { 0L, 1L, 30L, 1L }, new[] { ExchangePermissionsTable.Fields.CAN_COPY, ExchangePermissionsTable.Fields.CAN_EDIT,
                    ExchangePermissionsTable.Fields.DEFAULT_EXPIRATION_DAYS, ExchangePermissionsTable.Fields.SIMPLE_SHARE_DEFAULT }.Select(f => perms[f.ToString()]));

                var checks = new[]
                {
                    Tuple.Create(typeof(DocumentsTable.Fields), dal.Documents.GetDocumentById("d1").Table),
                    Tuple.Create(typeof(RegistrationsTable.Fields), dal.Registrations.GetRegisteredUserInfo("a@x.example", Server).Table),
                    Tuple.Create(typeof(ExchangePermissionsTable.Fields), perms.Table),
                };
                foreach (var check in checks)
                {
                    foreach (string name in Enum.GetNames(check.Item1))
                    {
                        Assert.True(check.Item2.Columns.Contains(name), check.Item1.DeclaringType.Name + "." + name);
                    }
                }
            }
        }

        [Fact]
        public void TrackingReportsAndBlockedPrintDrivers()
        {
            using (var db = new TempDb())
            {
                var reports = db.Dal.DocumentTrackingReports;
                reports.InsertReport("doc", "a@x.example", Server, 3, new DateTime(2026, 5, 6, 7, 8, 9), "ws", "/a/b");
                var report = reports.GetAllTrackingReports().Rows[0];
                Assert.Equal(new DateTime(2026, 5, 6, 7, 8, 9), report["actiondate"]);
                Assert.Equal(1, reports.DeleteReportByRowID((long)report["ID"]));

                var drivers = db.Dal.BlockedPrintDrivers;
                Assert.Equal(1, drivers.SetBlockedPrintDrivers(new System.Collections.Generic.List<string> { "virtual" }));
                Assert.Equal(new[] { "virtual" }, drivers.GetBlockedPrintDrivers());
            }
        }
    }
}
