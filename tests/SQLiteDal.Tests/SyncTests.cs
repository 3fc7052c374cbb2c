using System;
using System.IO;
using System.Linq;
using Xunit;

namespace SQLiteDal.Tests
{
    [Collection("db")]
    public class SyncTests
    {
        const string Server = "127.0.0.1";
        static readonly DateTime When = new DateTime(2026, 1, 2, 3, 4, 5);

        static string P(params string[] parts)
        {
            return Path.Combine(new[] { Path.DirectorySeparatorChar + "Sync" }.Concat(parts).ToArray());
        }

        [Fact]
        public void RoomsAreFoundByIdFsidAndNameAndTrackTheirLastUpdate()
        {
            using (var db = new TempDb())
            {
                var rooms = db.Dal.Rooms;
                rooms.InsertRoom(Server, 7, "Team's Room", 12345UL, "{\"caps\":1}");
                Assert.True(rooms.RoomExists(Server, 7));
                Assert.Equal(7, rooms.GetRoomId(Server, "TEAM'S ROOM"));
                Assert.Equal("Team's Room", rooms.GetRoomByFSID(Server, 12345UL)["ROOM_NAME"]);
                Assert.Single(rooms.GetNewWorkspaces().Rows);

                rooms.SetLastUpdateTime(Server, 7, When);
                Assert.Equal(When, rooms.GetLastUpdateTime(Server, 7));
                Assert.Single(rooms.GetAlreadySyncedWorkspaces().Rows);
                rooms.ResetUpdateTimes(Server);
                Assert.Null(rooms.GetLastUpdateTime(Server, 7));

                rooms.UpdateRoomName(Server, 7, "Renamed");
                Assert.Equal(0, rooms.DeleteRoom(Server, 7, "Team's Room"));
            }
        }

        [Fact]
        public void SyncedDocumentIsInsertedThenUpdatedByItsId()
        {
            using (var db = new TempDb())
            {
                var docs = db.Dal.SyncDocs;
                string path = P("WS", "Report.DOCX");
                docs.InsertOrUpdateDocument(path, 7, "DOC-1", 1, When, "V1", 0, "hash", "L1", "http://127.0.0.1/d", 4, 100);
                Assert.Equal("doc-1", docs.GetDocumentByPath(path.ToUpper())["DOC_ID"]);
                Assert.Equal(4L, docs.GetDocumentById("doc-1")["PERMISSIONS"]);

                string moved = P("WS", "Old", "Report.docx");
                docs.InsertOrUpdateDocument(moved, 7, "doc-1", 2, When, "v2", 0, "hash2", "L1", "http://127.0.0.1/d", null);
                var row = docs.GetDocumentById("DOC-1");
                Assert.Equal(moved.ToLower(), row["FULL_PATH"]);
                Assert.Equal("v2", row["VERSION_ID"]);
                Assert.Equal(DBNull.Value, row["PERMISSIONS"]);
                Assert.Equal("doc-1", docs.GetDocByLocalId("l1")["DOC_ID"]);

                docs.SetSyncStateByPath(moved, 5);
                Assert.Equal(5L, docs.GetDocumentById("doc-1")["SYNC_STATE"]);
                Assert.Single(docs.GetDocsInFolder(P("WS")).Rows);
                Assert.Equal(1, docs.DeleteDocumentsByRoom(7));
                Assert.False(docs.DocumentExists("doc-1"));
            }
        }

        [Fact]
        public void DocumentPathAndIdAreUnique()
        {
            using (var db = new TempDb())
            {
                var docs = db.Dal.SyncDocs;
                docs.SaveDocument(P("a.txt"), 7, "d1", 0, When, "v", 0, null, "l1", null, null, null);
                Assert.Throws<DalException>(() => docs.SaveDocument(P("A.TXT"), 7, "d2", 0, When, "v", 0, null, "l2", null, null, null));
                Assert.Throws<DalException>(() => docs.SaveDocument(P("b.txt"), 7, "D1", 0, When, "v", 0, null, "l3", null, null, null));
                Assert.Single(docs.GetAllDocuments().Rows);
            }
        }

        [Fact]
        public void FolderUpdateKeepsItsLocalIdAndTheTreeListsChildrenBeforeParents()
        {
            using (var db = new TempDb())
            {
                var dirs = db.Dal.SyncDirs;
                dirs.InsertOrUpdateFolder(P("WS"), 7, 1, 0, When, "LOCAL-1", null);
                dirs.InsertOrUpdateFolder(P("WS", "A"), 7, 2, 0, When, "local-2", null);
                dirs.InsertOrUpdateFolder(P("WS", "A", "B"), 7, 3, 0, When, "local-3", null);
                dirs.InsertOrUpdateFolder(P("WS", "Renamed"), 7, 2, 1, When, "ignored", "caps");

                var folder = dirs.GetFolderByIds(2, 7);
                Assert.Equal(P("ws", "renamed").ToLower(), folder["FULL_PATH"]);
                Assert.Equal("local-2", folder["LOCAL_ID"]);
                Assert.Equal("caps", folder["CAPABILITIES"]);
                Assert.Equal(1L, dirs.GetFolderByLocalId("Local-1")["FOLDER_ID"]);

                var tree = dirs.GetFolderTree(P("WS"));
                Assert.Equal(new[] { P("ws", "renamed"), P("ws", "a", "b"), P("ws") }.Select(p => p.ToLower()), tree.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["FULL_PATH"]));
                Assert.Null(dirs.GetFolderTree(P("Missing")));
                Assert.Throws<DalException>(() => dirs.SaveFolder(P("WS"), 7, 9, 0, When, "x", null));
            }
        }

        [Fact]
        public void ManualUploadBatchGoesFromPendingToCompletedAndIsCleared()
        {
            using (var db = new TempDb())
            {
                var uploads = db.Dal.ManualUploads;
                uploads.InsertUploadsBatch(new[] { P("a.txt"), P("b's.txt") }, 7, null, true);
                string batch = (string)uploads.GetUploads().Rows[0]["BATCH_GUID"];
                Assert.Equal(2, uploads.GetUploadsByBatch(batch).Rows.Count);

                uploads.SetUploadingState(P("a.txt"), batch);
                uploads.SetUploadingState(P("b's.txt"), batch);
                Assert.Empty(uploads.GetPendingUploads().Rows);
                // A restart puts interrupted uploads back in the queue.
                Assert.Equal(2, uploads.ResetUploadingState());
                Assert.Equal(2, uploads.GetPendingUploads().Rows.Count);

                uploads.SetCompletedState(P("b's.txt"), batch, "doc-9");
                Assert.Equal("doc-9", uploads.GetCompletedUploadsPendingNotification().Rows[0]["DOC_ID"]);
                Assert.Equal(0, uploads.ResetUploadingState(P("b's.txt"), batch));
                Assert.Equal(1, uploads.DeleteCompletedBatch(batch));
                Assert.Single(uploads.GetUploads().Rows);
            }
        }

        [Fact]
        public void TempUploadsSyncRootsAndInitialStates()
        {
            using (var db = new TempDb())
            {
                db.Dal.TempUploads.InsertTempUpload(P("o'file.docx"), P("tmp", "x"), 7, "content", "doc", "ver");
                Assert.Equal("content", db.Dal.TempUploads.GetRowByOriginalPath(P("o'file.docx"))["CONTENT_GUID"]);
                db.Dal.TempUploads.DeleteByOriginalPath(P("o'file.docx"));
                Assert.Empty(db.Dal.TempUploads.GetAll().Rows);

                Assert.False(db.Dal.SyncRoots.SyncInitialized());
                db.Dal.SyncRoots.AddSyncRoot(Server, "ann@x.example", P("Ann"));
                Assert.Equal("ann@x.example", db.Dal.SyncRoots.GetSyncUserEmailByServer());
                Assert.Equal(P("Ann"), db.Dal.SyncRoots.GetSyncRootFolderByServer(Server));
                db.Dal.SyncRoots.AddSyncRoot("other.example", "bob@x.example", P("Bob"));
                Assert.Throws<DalException>(() => db.Dal.SyncRoots.GetSyncUserServer());

                // No schema step creates ROOM_INITIAL_STATE, so clearing it is a no-op.
                Assert.Equal(0, db.Dal.RoomsInitialState.Clear());
            }
        }
    }
}
