using System;
using System.IO;
using Xunit;

namespace SQLiteDal.Tests
{
    [Collection("db")]
    public class TransactionTests
    {
        static readonly DateTime When = new DateTime(2026, 1, 2, 3, 4, 5);

        [Fact]
        public void WritesInATransactionAreSeenByOtherConnectionsOnlyAfterCommit()
        {
            using (var db = new TempDb())
            using (var other = new DAL(db.Path))
            {
                Assert.True(db.Dal.StartTransaction());
                Assert.False(db.Dal.StartTransaction());
                db.Dal.Settings.SetSysParam("InTransaction", 1);
                Assert.Equal(-1, other.Settings.GetIntSysParam("InTransaction"));
                db.Dal.CommitTransaction();
                Assert.Equal(1, other.Settings.GetIntSysParam("InTransaction"));
                Assert.True(db.Dal.StartTransaction());
                db.Dal.CommitTransaction();
            }
        }

        [Fact]
        public void BatchOfPreparedInsertsRunsInOneTransaction()
        {
            using (var db = new TempDb())
            {
                string folder = Path.Combine(Path.GetTempPath(), "Ann's WS");
                string doc = Path.Combine(folder, "It's.docx");
                int rows = db.Dal.RunBatchNonQuery(new[]
                {
                    db.Dal.SyncDirs.GetCreateFolderQuery(folder, 7, 1, 0, When, "L1"),
                    db.Dal.SyncDocs.GetCreateDocQuery(doc, 7, "D1", 0, When, "V1", 0, "h", "L2", null, 10),
                });
                Assert.Equal(2, rows);
                Assert.Equal(1L, db.Dal.SyncDirs.GetFolderByPath(folder)["FOLDER_ID"]);
                Assert.Equal(10L, db.Dal.SyncDocs.GetDocumentByPath(doc)["SIZE_IN_BYTES"]);
                Assert.Equal(1, db.Dal.ClearTable(Tables.SYNC_DOCUMENT));
                Assert.True(db.Dal.StartTransaction());
                db.Dal.CommitTransaction();
            }
        }

        [Fact]
        public void FailingRawSqlAndVacuumInATransactionThrowDalException()
        {
            using (var db = new TempDb())
            {
                Assert.Throws<DalException>(() => db.Dal.RunNonQuery("insert into NoSuchTable values (1);"));
                db.Dal.StartTransaction();
                Assert.Throws<DalException>(() => db.Dal.Vacuum());
                db.Dal.CommitTransaction();
                db.Dal.Vacuum();
            }
        }
    }
}
