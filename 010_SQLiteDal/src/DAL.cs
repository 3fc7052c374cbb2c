/*
 * Wraps one SQLite database file in a data-access object: DAL owns the connection, an optional
 * open transaction and two locks, and builds select, count, insert, update and delete statements
 * from parallel arrays of column names and values. Each nested table class holds only a reference
 * back to its DAL and turns domain calls into those generic calls; the DAL hands out one lazily
 * created instance of each. Strings are usually quote-doubled with EscString before they reach the
 * builders, which undo the doubling and bind them as parameters, while numbers are written
 * straight into the SQL text. RunInitScripts creates and seeds a new database. Licenses are kept
 * as files beside the database, with only their file names in the table, and BackUp dumps tables
 * through an external sqlite3 executable.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;

namespace SQLiteDal
{
    /// <summary>
    /// Signature of the LocalIdAdded event. The DAL passes itself as sender when ReportLocalIdAdded
    /// runs, so handlers can reach the same connection and table wrappers.
    /// </summary>
    public delegate void LocalIdAddedHandler(DAL sender);
    /// <summary>
    /// Signature of DatabaseUpgraded. The version argument is whatever string was given to
    /// ReportDatabaseUpgraded, passed through unchanged.
    /// </summary>
    public delegate void DatabaseUpgradedHandler(DAL sender, string version);

    /// <summary>
    /// Owns a single SQLiteConnection for its whole life and may be used from several threads.
    /// Write statements are serialised process-wide by s_WriteLockObject. Read-then-write sequences
    /// hold the per-instance dbLock, and a transaction opened with StartTransaction is shared by
    /// every command created until CommitTransaction clears it.
    /// </summary>
    public class DAL : IDisposable
    {
        /// <summary>
        /// Reference instant for the Registration inserttime column: the value written is the whole
        /// number of seconds since this UTC Unix epoch, truncated by the long cast, so a moment
        /// 90.7 seconds after it is stored as the text "90". It is an instance field, read by
        /// RegistrationTable through m_Dal.
        /// </summary>
        private readonly DateTime EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        #region Table Accessors

        /// <summary>
        /// Keeps the BlockedPrintDrivers table as a flat list of driver names. The list is replaced
        /// as a whole rather than edited row by row, and no other columns exist.
        /// </summary>
        public sealed class BlockedPrintDriversTable
        {
            private DAL m_Dal;
            /// <summary>
            /// Names written when SetBlockedPrintDrivers receives null, which RunInitScripts does
            /// right after it creates a new database. The list object is used directly, not copied.
            /// </summary>
            private List<string> m_DefaultBlockedPrintDrivers = new List<string>()
                                                                {
                                                                    "pdf",
                                                                    "fax",
                                                                    "facs",
                                                                    "adobe",
                                                                    "xps",
                                                                    "onenote",
                                                                    "snagit",
                                                                    "image"
                                                                };

            /// <summary>
            /// Selects every row and reads the drivername column. A NULL value becomes a null entry
            /// because of the as cast, and the order is whatever SQLite returns, since no sort is
            /// requested.
            /// </summary>
            public List<string> GetBlockedPrintDrivers()
            {
                return
                      m_Dal.QueryTable(ReturnColumns.All, "BlockedPrintDrivers", null, null)
                           .AsEnumerable()
                           .Select(row => row["drivername"] as string)
                           .ToList();
            }

            /// <summary>
            /// Replaces the table's contents: all rows are deleted, then one row is inserted per
            /// name. Only the inserts are counted, so three names return 3 however many rows were
            /// removed. An empty list clears the table and returns 0.
            /// </summary>
            public int SetBlockedPrintDrivers(List<string> driverNames)
            {
                if (driverNames == null)
                {
                    driverNames = m_DefaultBlockedPrintDrivers;
                }

                int rowsTouched = 0;
                // Holding dbLock keeps other holders of the lock from running between the delete
                // and the inserts. No transaction is begun here, so an exception partway through
                // leaves only the rows inserted before it.
                lock (m_Dal.dbLock)
                {
                    // Null column and value arrays produce a delete with no where clause, which
                    // empties the table.
                    m_Dal.DeleteRecordsFromTable("BlockedPrintDrivers", null, null);
                    
                    foreach (string driver in driverNames)
                    {
                        rowsTouched += m_Dal.InsertRecordToTable("BlockedPrintDrivers",
                                                     new string[] { "drivername" },
                                                     new string[] { driver });
                    }
                }
                return rowsTouched;
            }

            public BlockedPrintDriversTable(DAL dal)
            {
                m_Dal = dal;
            }
        }

        /// <summary>
        /// Append-and-drain store of document tracking reports: rows get an auto-increment ID from
        /// the schema and are later removed one at a time by that ID.
        /// </summary>
        public sealed class DocumentTrackingReportsTable
        {
            public DocumentTrackingReportsTable(DAL dal)
            {
                m_Dal = dal;
            }

            public DataTable GetAllTrackingReports()
            {
                // All reports, in the order SQLite returns them. Each row carries the ID column
                // that DeleteReportByRowID needs.
                return m_Dal.QueryTable(ReturnColumns.All, "DocumentTrackingReports", null, null);
            }

            /// <summary>
            /// useremail and server are quote-doubled, the other strings are not. Since the insert
            /// builder collapses doubled quotes before binding, both forms store the same text.
            /// actionDate is written as DATE_FORMAT text with the culture-free DATE_PROVIDER, so
            /// whole seconds survive but fractions and DateTimeKind do not.
            /// </summary>
            public int InsertReport(String guid, String useremail, String server, int actionType, DateTime actionDate, string workspaceId, string documentPath)
            {
                return m_Dal.InsertRecordToTable("DocumentTrackingReports",
                                               new String[] { "docid", "useremail", "SERVER", "actiontype", "actiondate", "CMIS_WORKSPACE_ID", "CMIS_DOCUMENT_PATH" },
                                               new object[] { guid, EscString(useremail), EscString(server), actionType, actionDate.ToString(DATE_FORMAT, DATE_PROVIDER), workspaceId, documentPath });
            }

            /// <summary>
            /// rowId is a long, so it goes into the where clause as a number rather than a bound
            /// parameter. The name "id" matches the schema's ID column because SQLite column names
            /// ignore case.
            /// </summary>
            public int DeleteReportByRowID(long rowId)
            {
                return m_Dal.DeleteRecordsFromTable("DocumentTrackingReports",
                                                   new String[] { "id" },
                                                   new object[] { rowId });
            }

            DAL m_Dal;
        }

        /// <summary>
        /// Holds one row of policy flags per lowercased email and server pair, matching the table's
        /// primary key on (EMAIL, SERVER). Every boolean is stored as the integer 1 or 0 through
        /// BoolToInt.
        /// </summary>
        public sealed class ExchangePermissionsTable
        {
            public ExchangePermissionsTable(DAL dal)
            {
                m_Dal = dal;
            }

            /// <summary>
            /// Private, reached only through InsertOrUpdateUserPermissions, which looks the pair up
            /// first, because a second row for the same email and server would break the primary
            /// key. Integer values are written into the SQL text as numbers; only the two key
            /// strings are bound.
            /// </summary>
            private int InsertUserPermissions(string email, string server, bool canCopy, bool canEdit, bool canPrint, bool spotlight, bool canDownloadOriginal, bool canDownloadProtected, bool watermark, 
                bool programmaticAccess, int defaultExpirationDays, bool curtain, bool pdfPrint, int whoCanView, bool canUseAutoCompleteExchange, bool canUseAutoCompleteWorkspace, bool simpleShareEnabled,
                bool simpleShareDefault)
            {
                return m_Dal.InsertRecordToTable("EXCHANGE_PERMISSIONS",
                                               new String[] { "email", "SERVER", "CAN_COPY", "CAN_EDIT", "CAN_PRINT", "SPOTLIGHT", "CAN_DOWNLOAD_ORIGINAL", "CAN_DOWNLOAD_PROTECTED", 
                                               "WATERMARK", "PROGRAMMATIC_ACCESS", "DEFAULT_EXPIRATION_DAYS", "CURTAIN", "PDF_PRINT", "WHO_CAN_VIEW", "CAN_AUTO_COMPLETE_EXCHANGE", 
                                               "CAN_AUTO_COMPLETE_WORKSPACE", "SIMPLE_SHARE_ENABLED", "SIMPLE_SHARE_DEFAULT" },
                                               new object[] { EscString(email).ToLower(), server.ToLower(), BoolToInt(canCopy), BoolToInt(canEdit), BoolToInt(canPrint), BoolToInt(spotlight), 
                                               BoolToInt(canDownloadOriginal), BoolToInt(canDownloadProtected), BoolToInt(watermark), BoolToInt(programmaticAccess), defaultExpirationDays, BoolToInt(curtain), 
                                               BoolToInt(pdfPrint), whoCanView, BoolToInt(canUseAutoCompleteExchange), BoolToInt(canUseAutoCompleteWorkspace), BoolToInt(simpleShareEnabled), 
                                               BoolToInt(simpleShareDefault) });
            }

            /// <summary>
            /// The key values are normalised exactly as on insert, with the email quote-doubled and
            /// lowercased and the server lowercased, so the same pair is found. A null email or
            /// server throws on ToLower before any SQL runs.
            /// </summary>
            public int DeleteUserPermissions(string email, string server)
            {
                return m_Dal.DeleteRecordsFromTable("EXCHANGE_PERMISSIONS",
                                                   new String[] { "email", "SERVER" },
                                                   new object[] { EscString(email).ToLower(), server.ToLower() });
            }

            /// <summary>
            /// Rewrites every flag column of the existing row; email and server only select it.
            /// Returns 0 when no row matches, 1 when the pair exists.
            /// </summary>
            private int UpdateUserPermissions(string email, string server, bool canCopy, bool canEdit, bool canPrint, bool spotlight, bool canDownloadOriginal, bool canDownloadProtected, bool watermark,
                bool programmaticAccess, int defaultExpirationDays, bool curtain, bool pdfPrint, int whoCanView, bool canUseAutoCompleteExchange, bool canUseAutoCompleteWorkspace, bool simpleShareEnabled,
                bool simpleShareDefault)
            {
                return m_Dal.UpdateTableData("EXCHANGE_PERMISSIONS",
                                             new String[] { "email", "SERVER" },
                                             new object[] { EscString(email).ToLower(), server.ToLower() },
                                             new String[] { "CAN_COPY", "CAN_EDIT", "CAN_PRINT", "SPOTLIGHT", "CAN_DOWNLOAD_ORIGINAL", "CAN_DOWNLOAD_PROTECTED", "WATERMARK", "PROGRAMMATIC_ACCESS", 
                                             "DEFAULT_EXPIRATION_DAYS", "CURTAIN", "PDF_PRINT", "WHO_CAN_VIEW", "CAN_AUTO_COMPLETE_EXCHANGE", "CAN_AUTO_COMPLETE_WORKSPACE", "SIMPLE_SHARE_ENABLED", "SIMPLE_SHARE_DEFAULT" },
                                              new object[] { BoolToInt(canCopy), BoolToInt(canEdit), BoolToInt(canPrint), BoolToInt(spotlight), BoolToInt(canDownloadOriginal),
                                              BoolToInt(canDownloadProtected), BoolToInt(watermark), BoolToInt(programmaticAccess), defaultExpirationDays, BoolToInt(curtain), BoolToInt(pdfPrint),
                                              whoCanView, BoolToInt(canUseAutoCompleteExchange), BoolToInt(canUseAutoCompleteWorkspace), BoolToInt(simpleShareEnabled), BoolToInt(simpleShareDefault) });
            }

            /// <summary>
            /// Returns the first matching row, or null when none exists. Unlike most lookups in
            /// this file it does not check for a second row, since the table's primary key rules
            /// one out.
            /// </summary>
            public DataRow GetUserPermissions(string email, string server)
            {
                DataTable table = m_Dal.QueryTable(DAL.ReturnColumns.All, "EXCHANGE_PERMISSIONS",
                                                       new string[] { "email", "SERVER" },
                                                       new object[] { EscString(email).ToLower(), server.ToLower() });
                if (table.Rows.Count == 0)
                {
                    return null;
                }
                return table.Rows[0];

            }

            /// <summary>
            /// Upsert by lookup: the result of GetUserPermissions decides between the insert and
            /// the update paths. Either path returns 1 when one row is written.
            /// </summary>
            public int InsertOrUpdateUserPermissions(string email, string server, bool canCopy, bool canEdit, bool canPrint, bool spotlight, bool canDownloadOriginal, bool canDownloadProtected, bool watermark, 
                bool programmaticAccess, int defaultExpirationDays, bool curtain, bool pdfPrint, int whoCanView, bool canUseAutoCompleteExchange, bool canUseAutoCompleteWorkspace, bool simpleShareEnabled, 
                bool simpleSahreDefault)
            {
                int rows = 0;

                if (GetUserPermissions(email, server) == null)
                {
                    rows = InsertUserPermissions(email, server, canCopy, canEdit, canPrint, spotlight, canDownloadOriginal, canDownloadProtected, watermark, programmaticAccess, defaultExpirationDays, 
                        curtain, pdfPrint, whoCanView, canUseAutoCompleteExchange, canUseAutoCompleteWorkspace, simpleShareEnabled, simpleSahreDefault);
                }
                else
                {
                    rows = UpdateUserPermissions(email, server, canCopy, canEdit, canPrint, spotlight, canDownloadOriginal, canDownloadProtected, watermark, programmaticAccess, 
                        defaultExpirationDays, curtain, pdfPrint, whoCanView, canUseAutoCompleteExchange, canUseAutoCompleteWorkspace, simpleShareEnabled, simpleSahreDefault);
                }

                return rows;
            }

            DAL m_Dal;
        }

        /// <summary>
        /// Queue of files uploaded by hand. Each row carries a batch GUID and a STATE that moves
        /// Pending, Uploading, Completed. Updates find a row by path plus batch, so the same path
        /// can sit in several batches at once.
        /// </summary>
        public sealed class ManualUploadsTable
        {
            /// <summary>
            /// Stored in the STATE column as its integer value, and every query here compares STATE
            /// for equality against these casts, so the numbers must stay fixed while rows exist.
            /// </summary>
            public enum UploadState
            {
                Pending = 0,
                Uploading = 1,
                Completed = 2,
            }

            public ManualUploadsTable(DAL dal)
            {
                m_Dal = dal;
            }

            public DataTable GetUploads()
            {
                return m_Dal.QueryTable(ReturnColumns.All, "MANUAL_UPLOADS", null, null);
            }

            /// <summary>
            /// Rows flagged for notification, in any state; GetCompletedUploadsPendingNotification
            /// narrows the same filter to Completed rows.
            /// </summary>
            public DataTable GetUploadsPendingNotification()
            {
                return m_Dal.QueryTable(ReturnColumns.All, "MANUAL_UPLOADS",
                                             new string[] { "SEND_NOTIFICATION" },
                                             new object[] { 1 });
            }

            public DataTable GetCompletedUploadsPendingNotification()
            {
                return m_Dal.QueryTable(ReturnColumns.All, "MANUAL_UPLOADS",
                                             new string[] { "SEND_NOTIFICATION", "state" },
                                             new object[] { 1, (int)UploadState.Completed });
            }

            /// <summary>
            /// Rows still waiting, whatever their batch; the integer value of Pending is written
            /// into the SQL as a number.
            /// </summary>
            public DataTable GetPendingUploads()
            {
                return m_Dal.QueryTable(ReturnColumns.All, "MANUAL_UPLOADS",
                                             new string[] { "state" },
                                             new object[] { (int)ManualUploadsTable.UploadState.Pending });
            }

            /// <summary>
            /// Every row sharing the batch GUID that InsertUploadsBatch handed out, in any state.
            /// </summary>
            public DataTable GetUploadsByBatch(string batchguid)
            {
                return m_Dal.QueryTable(ReturnColumns.All, "MANUAL_UPLOADS",
                                             new string[] { "BATCH_GUID" },
                                             new object[] { batchguid });
            }

            /// <summary>
            /// New rows always start Pending. A null folderId or guid is removed from the column
            /// list by the insert builder, so that column keeps its default (NULL here).
            /// sendNotification is stored as 1 or 0, and path is quote-doubled.
            /// </summary>
            public int InsertUpload(String path, int roomId, Nullable<Int64> folderId, bool sendNotification, string guid)
            {
                return m_Dal.InsertRecordToTable("MANUAL_UPLOADS",
                                                new String[] {"FULL_PATH", "ROOM_ID", "FOLDER_ID", "SEND_NOTIFICATION", "state", "BATCH_GUID"},
                                                new object[] {EscString(path), roomId, folderId, sendNotification ? 1 : 0, (int)UploadState.Pending, guid });
            }

            /// <summary>
            /// Gives every file of one call the same fresh GUID and inserts them one by one,
            /// returning the sum, so three paths give 3. An empty array inserts nothing and the
            /// GUID is discarded. The inserts are separate statements unless the caller already has
            /// a transaction open.
            /// </summary>
            public int InsertUploadsBatch(String[] files, int roomId, Nullable<Int64> folderId, bool sendNotification)
            {
                int rows = 0;
                string batchGuid = Guid.NewGuid().ToString();

                foreach (string path in files)
                {
                    rows += InsertUpload(path, roomId, folderId, sendNotification, batchGuid);
                }

                return rows;
            }

            /// <summary>
            /// Removes the row for one path in one batch, whatever its state.
            /// </summary>
            public int DeleteUpload(String path, string batchGuid)
            {
                return m_Dal.DeleteRecordsFromTable("MANUAL_UPLOADS",
                                                   new String[] { "FULL_PATH", "BATCH_GUID" },
                                                   new object[] { EscString(path), batchGuid });
            }
            /// <summary>
            /// Marks the row Uploading without looking at its current state, so a Completed row
            /// would also move; ResetUploadingState below is the one that filters on state.
            /// </summary>
            public int SetUploadingState(String path, string batchGuid)
            {
                return m_Dal.UpdateTableData("MANUAL_UPLOADS", new string[] { "FULL_PATH", "BATCH_GUID" },
                                           new object[] { EscString(path), batchGuid },
                                           new string[] { "state" },
                                           new object[] { (int)UploadState.Uploading });
            }
            /// <summary>
            /// Puts one row back to Pending only if it is still Uploading, because state is part of
            /// the where clause; Completed and Pending rows are left as they are and count as 0.
            /// </summary>
            public int ResetUploadingState(String filepath, string batchGuid)
            {
                return m_Dal.UpdateTableData("MANUAL_UPLOADS", new string[] { "state", "FULL_PATH", "BATCH_GUID" },
                                           new object[] { (int)UploadState.Uploading, EscString(filepath), batchGuid },
                                           new string[] { "state" },
                                           new object[] { (int)UploadState.Pending });
            }

            /// <summary>
            /// Returns every Uploading row in every batch to Pending and reports how many rows
            /// moved.
            /// </summary>
            public int ResetUploadingState()
            {
                return m_Dal.UpdateTableData("MANUAL_UPLOADS", new string[] { "state" },
                                           new object[] { (int)UploadState.Uploading },
                                           new string[] { "state" },
                                           new object[] { (int)UploadState.Pending });
            }

            /// <summary>
            /// Records the server document GUID in DOC_ID and the Completed state in the same
            /// update, so no row is Completed without its DOC_ID.
            /// </summary>
            public int SetCompletedState(String filepath, string batchGuid, string documentGuid)
            {
                return m_Dal.UpdateTableData("MANUAL_UPLOADS", new string[] { "FULL_PATH", "BATCH_GUID" },
                                           new object[] { EscString(filepath), batchGuid },
                                           new string[] { "state", "DOC_ID" },
                                           new object[] { (int)UploadState.Completed, documentGuid });
            }

            /// <summary>
            /// Deletes only the Completed rows of the batch; Pending and Uploading rows of the same
            /// batch stay queued.
            /// </summary>
            public int DeleteCompletedBatch(String batchGuid)
            {
                return m_Dal.DeleteRecordsFromTable("MANUAL_UPLOADS",
                                                   new String[] { "state", "BATCH_GUID" },
                                                   new object[] { (int)UploadState.Completed, batchGuid });
            }

            /// <summary>
            /// Completed rows that never asked for notification are removed here. Rows with
            /// SEND_NOTIFICATION set to 1 remain for the notification queries above.
            /// </summary>
            public int ClearCompletedUploadsWithoutNotification()
            {
                return m_Dal.DeleteRecordsFromTable("MANUAL_UPLOADS",
                                                   new string[] { "state", "SEND_NOTIFICATION" },
                                                   new object[] { (int)UploadState.Completed, 0 });
            }

            DAL m_Dal;
        }

        /// <summary>
        /// Per-room record of the initial sync state and its last error text, kept at one row per
        /// ROOM_ID by the checks in SetInitialState and GetInitialState.
        /// </summary>
        public sealed class RoomsInitialStateTable
        {
            public RoomsInitialStateTable(DAL dal)
            {
                m_Dal = dal;
            }

            /// <summary>
            /// Upsert by count: both columns are updated when the room already has a row, otherwise
            /// a row is inserted. A null error becomes NULL in ERROR_TEXT on update and is left out
            /// of the insert's column list, which also gives NULL.
            /// </summary>
            public int SetInitialState(int roomId, int state, string error)
            {
                if (m_Dal.CountTable("ROOM_INITIAL_STATE", new string[] { "ROOM_ID" }, new object[] { roomId }) > 0)
                {
                    return m_Dal.UpdateTableData("ROOM_INITIAL_STATE", new string[] { "ROOM_ID" },
                                           new object[] { roomId },
                                           new string[] { "INITIAL_SYNC_STATE", "ERROR_TEXT" },
                                           new object[] { state, EscString(error) });
                }
                else
                {
                    return m_Dal.InsertRecordToTable("ROOM_INITIAL_STATE",
                                                new String[] { "ROOM_ID", "INITIAL_SYNC_STATE", "ERROR_TEXT" },
                                                new object[] { roomId, state, EscString(error) });
                }
            }

            /// <summary>
            /// Returns SyncRoomState.eNoneExisting with an empty error when the room has no row,
            /// and throws UniqueAmbiguity when it has more than one.
            /// </summary>
            public int GetInitialState(int roomId, out string error)
            {
                DataTable dt = null;
                dt = m_Dal.QueryTable(ReturnColumns.All, "ROOM_INITIAL_STATE",
                                           new string[] { "ROOM_ID" },
                                           new object[] { roomId });

                if (dt == null || dt.Rows.Count == 0)
                {
                    error = string.Empty;
                    return (int)SyncRoomState.eNoneExisting;
                }
                else if (dt.Rows.Count > 1)
                {
                    throw new DalException(string.Format("duplicate workspaces found with room_id:{0}", roomId), DalException.ErrorType.UniqueAmbiguity);
                }

                // SQLite integers come back as boxed Int64, so the value is unboxed as Int64
                // before being narrowed to int; a NULL in this column would throw on the unbox.
                int state = (int)(Int64)dt.Rows[0]["INITIAL_SYNC_STATE"];
                // ToString turns a NULL (DBNull) into an empty string, so the out value is never
                // null on this path.
                error = (string)dt.Rows[0]["ERROR_TEXT"].ToString();

                return state;
            }

            public int RemoveInitialState(int roomId)
            {
                return m_Dal.DeleteRecordsFromTable("ROOM_INITIAL_STATE", new string[] { "ROOM_ID" }, new object[] { roomId });
            }


            /// <summary>
            /// Checks for the table first, so on a database without ROOM_INITIAL_STATE this returns
            /// 0 instead of throwing.
            /// </summary>
            public int Clear()
            {
                if (m_Dal.TableExist("ROOM_INITIAL_STATE"))
                {
                   return m_Dal.ClearTable("ROOM_INITIAL_STATE");
                }
                return 0;
            }

            /// <summary>
            /// Rooms whose INITIAL_SYNC_STATE is numerically below eGetFolderStates, so the result
            /// depends on the numeric order of the SyncRoomState values. An empty result is the
            /// empty list created first.
            /// </summary>
            public List<Int64> GetSyncingRooms()
            {
                List<long> roomsId = new List<long>();
                // Built as plain SQL text; the enum value is written as its integer, so nothing
                // needs binding.
                string query = String.Format("SELECT {0} from {1} where {2} < {3};", "ROOM_ID", "ROOM_INITIAL_STATE", "INITIAL_SYNC_STATE", (int)SyncRoomState.eGetFolderStates );

                var table = m_Dal.QueryTable(query);
                if (table.Rows.Count > 0)
                {
                    // Column 0 is ROOM_ID, unboxed as Int64 because that is how SQLite returns
                    // integers.
                    roomsId = table.AsEnumerable().Select(r => (Int64)(r[0])).ToList(); 
                }

                return roomsId; 
            }

            DAL m_Dal;
        }

        /// <summary>
        /// Mirror of server folders under the sync root. A folder is found either by its lowercased
        /// FULL_PATH or by the (ROOM_ID, FOLDER_ID) pair, both backed by unique indexes in the
        /// schema. LOCAL_ID is stored lowercased too.
        /// </summary>
        public sealed class SyncFolders
        {
            public SyncFolders(DAL dal)
            {
                m_Dal = dal;
            }

            /// <summary>
            /// The path is lowercased and quote-doubled the same way SaveFolder stores it. The
            /// builder undoes the doubling when it binds, so equality is on the plain lowercase
            /// text. A second match throws UniqueAmbiguity.
            /// </summary>
            public DataRow GetFolderByPath(string path)
            {
                DataTable dt = m_Dal.QueryTable(ReturnColumns.All, "SYNC_FOLDER",
                                             new string[] { "FULL_PATH" },
                                             new string[] { EscString(path.ToLower()) });

                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }

                if (dt.Rows.Count > 1)
                {
                    throw new DalException(string.Format("Two folders found for path = {0}", path), DalException.ErrorType.UniqueAmbiguity);
                }
                return dt.Rows[0];
            }

            /// <summary>
            /// Returns null when the pair is unknown. Both ids are integers and go into the SQL as
            /// numbers.
            /// </summary>
            public DataRow GetFolderByIds(int folderId, int roomId)
            {
                DataTable dt = m_Dal.QueryTable(ReturnColumns.All, "SYNC_FOLDER",
                                           new string[] { "FOLDER_ID", "ROOM_ID" },
                                           new object[] { folderId, roomId });

                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }

                if (dt.Rows.Count > 1)
                {
                    throw new DalException(string.Format("Two folders found for id = {0} in room {1}", folderId, roomId), DalException.ErrorType.UniqueAmbiguity);
                }
                return dt.Rows[0];
            }

            /// <summary>
            /// localId is quote-doubled and lowercased, matching SaveFolder and SetLocalId, so the
            /// lookup ignores the case the caller uses.
            /// </summary>
            public DataRow GetFolderByLocalId(string localId)
            {
                DataTable dt = m_Dal.QueryTable(ReturnColumns.All, "SYNC_FOLDER",
                                           new string[] { "LOCAL_ID" },
                                           new object[] { EscString(localId).ToLower() });

                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }

                if (dt.Rows.Count > 1)
                {
                    throw new DalException(string.Format("Two folders found for local id " + localId), DalException.ErrorType.UniqueAmbiguity);
                }
                return dt.Rows[0];
            }

            /// <summary>
            /// Every folder row of one room, with no order requested.
            /// </summary>
            public DataTable GetFoldersByRoomId(int roomId)
            {
                return m_Dal.QueryTable(ReturnColumns.All, "SYNC_FOLDER",
                                        new string[] { "ROOM_ID" },
                                        new object[] { roomId });
            }

            /// <summary>
            /// Plain insert. The unique indexes on FULL_PATH and on (ROOM_ID, FOLDER_ID) make a
            /// repeat fail, so InsertOrUpdateFolder is the entry point when the row may already
            /// exist. A null capabilities drops that column from the insert.
            /// </summary>
            public int SaveFolder(string path, int roomId, int folderId, int syncState, DateTime lastUpdateTime, string localId, string capabilities)
            {
                return m_Dal.InsertRecordToTable("SYNC_FOLDER",
                                               new string[] { "FULL_PATH", "ROOM_ID", "FOLDER_ID", "SYNC_STATE", "LAST_UPDATE_TIME_UTC", "LOCAL_ID", "CAPABILITIES" },
                                               new object[] { EscString(path.ToLower()), roomId, folderId, syncState, lastUpdateTime.ToString(DATE_FORMAT, DAL.DATE_PROVIDER), 
                                                              EscString(localId).ToLower(), capabilities });
            }

            /// <summary>
            /// Builds the same insert as text instead of running it, with every string rendered as
            /// a quoted literal by ToLiteral, so the text can be run later on any command, for
            /// instance through RunBatchNonQuery in one transaction. It has no CAPABILITIES column.
            /// </summary>
            public string GetCreateFolderQuery(string path, int roomId, int folderId, int syncState, DateTime lastUpdateTime, string localId)
            {
                return m_Dal.CreateInsertQuery("SYNC_FOLDER",
                                               new string[] { "FULL_PATH", "ROOM_ID", "FOLDER_ID", "SYNC_STATE", "LAST_UPDATE_TIME_UTC", "LOCAL_ID" },
                                               new object[] { EscString(path.ToLower()), roomId, folderId, syncState, lastUpdateTime.ToString(DATE_FORMAT, DAL.DATE_PROVIDER), 
                                                              EscString(localId).ToLower() });
            }


            /// <summary>
            /// Rewrites path, state, time and capabilities of the row found by room and folder id.
            /// LOCAL_ID is not touched, so the local identity survives the update.
            /// </summary>
            public int UpdateFolderByIds(string path, int roomId, int folderId, int syncState, DateTime lastUpdateTime, string capabilities)
            {
                return m_Dal.UpdateTableData("SYNC_FOLDER",
                                           new string[] { "ROOM_ID", "FOLDER_ID" },
                                           new object[] { roomId, folderId },
                                           new string[] { "FULL_PATH", "SYNC_STATE", "LAST_UPDATE_TIME_UTC", "CAPABILITIES" },
                                           new object[] { EscString(path.ToLower()), syncState, lastUpdateTime.ToString(DATE_FORMAT, DAL.DATE_PROVIDER), capabilities});
            }

            /// <summary>
            /// Changes only CAPABILITIES; returns 0 when the folder pair is unknown.
            /// </summary>
            public int UpdateFolderCapabilities(int roomId, int folderId, string capabilities)
            {
                return m_Dal.UpdateTableData("SYNC_FOLDER", 
                                            new string[] { "ROOM_ID", "FOLDER_ID" },
                                            new object[] { roomId, folderId },
                                            new string[] { "CAPABILITIES" },
                                            new object[] { capabilities });
            }

            /// <summary>
            /// Existence is decided by the id pair, not by path. On the update path localId is
            /// ignored. On the insert path a path already held by another folder id fails on the
            /// FULL_PATH unique index.
            /// </summary>
            public int InsertOrUpdateFolder(string path, int roomId, int folderId, int syncState, DateTime lastUpdateTime, string localId, string capabilities)
            {
                if (FolderExists(folderId, roomId))
                {
                    return UpdateFolderByIds(path, roomId, folderId, syncState, lastUpdateTime, capabilities);
                }
                else
                {
                    return SaveFolder(path, roomId, folderId, syncState, lastUpdateTime, localId, capabilities);
                }
            }

            /// <summary>
            /// Matches on the lowercased, quote-doubled path, so callers may pass any case.
            /// </summary>
            public int SetSyncStateByPath(string path, int state)
            {
                return m_Dal.UpdateTableData("SYNC_FOLDER",
                                           new String[] { "FULL_PATH" },
                                           new String[] { EscString(path.ToLower()) },
                                           new String[] { "SYNC_STATE" },
                                           new object[] { state });
            }

            /// <summary>
            /// Same update keyed by the integer ids instead of the path.
            /// </summary>
            public int SetSyncStateByIds(int roomId, int folderId, int state)
            {
                return m_Dal.UpdateTableData("SYNC_FOLDER",
                                          new String[] { "ROOM_ID", "FOLDER_ID" },
                                          new object[] { roomId, folderId },
                                          new String[] { "SYNC_STATE" },
                                          new object[] { state });
            }

            /// <summary>
            /// Deletes by lowercased path; returns 0 when no folder has that path.
            /// </summary>
            public int DeleteFolderByPath(string path)
            {
                return m_Dal.DeleteRecordsFromTable("SYNC_FOLDER",
                                               new String[] { "FULL_PATH" },
                                               new String[] { EscString(path.ToLower()) });
            }

            public int DeleteFolderByIds(int folderId, int roomId)
            {
                return m_Dal.DeleteRecordsFromTable("SYNC_FOLDER",
                                               new String[] { "FOLDER_ID", "ROOM_ID" },
                                               new object[] { folderId, roomId });
            }

            /// <summary>
            /// Count of rows with the id pair, turned into a bool.
            /// </summary>
            public bool FolderExists(int folderId, int roomId)
            {
                return m_Dal.CountTable("SYNC_FOLDER",
                                   new String[] { "FOLDER_ID", "ROOM_ID" },
                                   new object[] { folderId, roomId }) > 0;
            }

            /// <summary>
            /// Path form of the check, lowercased as stored.
            /// </summary>
            public bool FolderExists(string fullPath)
            {
                return m_Dal.CountTable("SYNC_FOLDER",
                                   new String[] { "FULL_PATH"},
                                   new object[] { EscString(fullPath.ToLower())}) > 0;
            }

            /// <summary>
            /// Changes only this folder's FULL_PATH. Rows of its subfolders and documents keep
            /// their old paths, since nothing in this method touches them.
            /// </summary>
            public int RenameFolder(int folderId, int roomId, string newPath)
            {
                return m_Dal.UpdateTableData("SYNC_FOLDER",
                                          new String[] { "FOLDER_ID", "ROOM_ID" },
                                          new object[] { folderId, roomId },
                                          new String[] { "FULL_PATH" },
                                          new String[] { EscString(newPath).ToLower() });
            }

            /// <summary>
            /// Returns the folder and everything below it. With a trailing separator it returns
            /// every row whose path starts with the prefix and never looks up the root row itself.
            /// Otherwise it requires the root row, returns null without one, and appends that row
            /// after its descendants.
            /// </summary>
            public DataTable GetFolderTree(string rootPath)
            {
                if (rootPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    // SQLite's LIKE ignores case for ASCII letters by default, which is how this
                    // branch can pass rootPath without lowercasing it. The prefix is written into
                    // the SQL as a quote-doubled literal.
                    return m_Dal.QueryTable(String.Format("Select * from {0} where {1} like '{2}%'", "SYNC_FOLDER", "FULL_PATH", EscString(rootPath)));
                }
                else
                {
                    DataTable currFolder = m_Dal.QueryTable(ReturnColumns.All, "SYNC_FOLDER",
                                              new String[] { "FULL_PATH" },
                                              new String[] { EscString(rootPath.ToLower()) });

                    if (currFolder == null || currFolder.Rows.Count == 0)
                    {
                        return null;
                    }

                    // Adding the separator keeps a sibling such as "docs2" out of the results for
                    // the root "docs".
                    rootPath = rootPath + Path.DirectorySeparatorChar;
                    // Order by length desc assumes all child paths are longer than the root path. if there's any exception
                    // make sure to always have the root folder return with this order in mind.
                    DataTable query = m_Dal.QueryTable(String.Format("Select * from {0} where {1} like '{2}%' order by {1} desc", "SYNC_FOLDER", "FULL_PATH", EscString(rootPath)));

                    if (query == null)
                    {
                        return currFolder;
                    }

                    // The sort above is on FULL_PATH text, descending, so every descendant comes
                    // before its own ancestors: for root "r" the rows "r\a", "r\a\x", "r\b" return
                    // as "r\b", "r\a\x", "r\a". ImportRow then copies the root row to the end.
                    query.ImportRow(currFolder.Rows[0]);
                    return query;
                }
            }

            /// <summary>
            /// No filter: removes every folder of every room.
            /// </summary>
            public int DeleteAll()
            {
                return m_Dal.DeleteRecordsFromTable("SYNC_FOLDER", null, null);
            }

            /// <summary>
            /// Direct children only. The first LIKE keeps paths under rootPath, and the second
            /// drops those with another backslash after the prefix, so for root "c:\r\" the row
            /// "c:\r\a" stays and "c:\r\a\b" goes. The second pattern uses a literal backslash, not
            /// DirectorySeparatorChar.
            /// </summary>
            public DataTable GetSubFoldersById(string rootPath)
            {
                if (!rootPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    rootPath = rootPath + Path.DirectorySeparatorChar;
                }

                return m_Dal.QueryTable(String.Format("Select * from {0} where {1} like '{2}%' and not {1} like '{2}%\\%'", "SYNC_FOLDER", "FULL_PATH", EscString(rootPath)));
            }

            /// <summary>
            /// Removes every folder row of the room; its documents live in SYNC_DOCUMENT and are
            /// removed by SyncDocuments.DeleteDocumentsByRoom.
            /// </summary>
            public int DeleteFoldersByRoom(int roomId)
            {
                return m_Dal.DeleteRecordsFromTable("SYNC_FOLDER", new string[] { "ROOM_ID" }, new object[] { roomId });
            }

            public DataTable GetAllFolders()
            {
                return m_Dal.QueryTable(ReturnColumns.All, "SYNC_FOLDER", null, null);
            }

            /// <summary>
            /// Lowercases before quote-doubling, the reverse of the order in SaveFolder; the stored
            /// text is the same because quotes have no case.
            /// </summary>
            public int SetLocalId(int roomId, int folderId, string localId)
            {
                return m_Dal.UpdateTableData("SYNC_FOLDER",
                                          new String[] { "ROOM_ID", "FOLDER_ID" },
                                          new object[] { roomId, folderId },
                                          new String[] { "LOCAL_ID" },
                                          new String[] { EscString(localId.ToLower()) });
            }

            DAL m_Dal;
        }

        /// <summary>
        /// Registry of server URLs with their client id. url is the primary key, so each lowercased
        /// url has at most one row.
        /// </summary>
        public sealed class ServerTable
        {
            public ServerTable(DAL dal)
            {
                m_Dal = dal;
            }

            /// <summary>
            /// Compares the lowercased url, the form InsertServer stores.
            /// </summary>
            public bool ServerExists(string url)
            {
                return m_Dal.CountTable("SERVER",
                                        new String[] { "url" },
                                        new object[] { url.ToLower() }) > 0;
            }

            /// <summary>
            /// Returns 0 without writing when the url is already there, leaving its stored client
            /// id untouched. Both url and clientId are lowercased, so a null clientId throws before
            /// the insert.
            /// </summary>
            public int InsertServer(string server, string clientId)
            {
                if (ServerExists(server))
                {
                    return 0;   //already registered, assume same client_id
                }

                return m_Dal.InsertRecordToTable("SERVER",
                                                new String[] { "url", "client_id" },
                                                new String[] { server.ToLower(),clientId.ToLower()});
            }

            /// <summary>
            /// Returns null for an unknown server and the stored client id otherwise. A NULL
            /// client_id also gives null through the as cast.
            /// </summary>
            public string GetClientId(string server)
            {
                DataTable dt = null;
                dt = m_Dal.QueryTable(ReturnColumns.All, "SERVER",
                                           new string[] { "url" },
                                           new string[] { server.ToLower() });


                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                else if (dt.Rows.Count > 1)
                {
                    throw new DalException("duplicate servers found for url: " + server, DalException.ErrorType.UniqueAmbiguity);
                }

                return (dt.Rows[0]["client_id"] as string);
            }

            /// <summary>
            /// Every registered server row, unordered.
            /// </summary>
            public DataTable GetAllServers()
            {
                return m_Dal.QueryTable(ReturnColumns.All, "SERVER",
                                        null, null);
            }

            /// <summary>
            /// Unlike the other methods here the url is not lowercased, and = compares text
            /// case-sensitively in SQLite, so only a lowercase argument matches the rows
            /// InsertServer wrote.
            /// </summary>
            public int RemoveServer(string server)
            {
                return m_Dal.DeleteRecordsFromTable("SERVER", new string[] { "url" }, new object[] { DAL.EscString( server) });
            }


            DAL m_Dal;
        }

        /// <summary>
        /// Key material per (email, server), one row per pair by the table's primary key. Each
        /// setter writes a single column and creates the row if needed, so a row can exist with
        /// only some of ssize, pvtk and pk filled.
        /// </summary>
        public sealed class KeysTable
        {
            public KeysTable(DAL dal)
            {
                m_Dal = dal;
            }

            /// <summary>
            /// Takes server before email, the reverse of every other method in this class. Email is
            /// quote-doubled and lowercased, server lowercased.
            /// </summary>
            public bool KeyExists(string server, string email)
            {
                return m_Dal.CountTable("KEY",
                                        new String[] { "email", "SERVER" },
                                        new object[] { EscString(email).ToLower(), server.ToLower() }) > 0;
            }

            /// <summary>
            /// Returns the whole row with all three key columns, or null when the pair has none.
            /// </summary>
            public DataRow GetKeySet(string email, string server)
            {
                DataTable dt = null;
                dt = m_Dal.QueryTable(ReturnColumns.All, "KEY",
                                           new string[] { "email", "SERVER" },
                                           new string[] { EscString(email).ToLower(), server.ToLower() });


                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                else if (dt.Rows.Count > 1)
                {
                    throw new DalException("duplicate keys found for server: " + server + " and email: " + email, DalException.ErrorType.UniqueAmbiguity);
                }

                return dt.Rows[0];
            }

            /// <summary>
            /// Existence check, then an update of ssize alone or an insert of a row holding only
            /// the size; on insert pvtk and pk stay NULL until their setters run.
            /// </summary>
            public int SetSize(string email, string server, int size)
            {
                if (KeyExists(server, email))
                {
                    return m_Dal.UpdateTableData("KEY",
                                                new String[] { "email", "SERVER"},
                                                new object[] { EscString(email).ToLower(), server.ToLower()},
                                                new String[] { "ssize" },
                                                new object[] { size });
                }
                else
                {
                    return m_Dal.InsertRecordToTable("KEY",
                                                new String[] { "SERVER", "email", "ssize"},
                                                new object[] { server.ToLower(), EscString(email).ToLower(), size});
                }
            }

            /// <summary>
            /// Same pattern for pvtk. The value is quote-doubled before binding, and the builder
            /// collapses the doubling again, so the stored text equals the argument.
            /// </summary>
            public int SetPVTK(string email, string server, string pvtk)
            {
                if (KeyExists(server, email))
                {
                    return m_Dal.UpdateTableData("KEY",
                                                new String[] { "email","SERVER" },
                                                new object[] { EscString(email).ToLower(),server.ToLower() },
                                                new String[] { "pvtk" },
                                                new String[] { EscString(pvtk) });
                }
                else
                {
                    return m_Dal.InsertRecordToTable("KEY",
                                                new String[] { "SERVER", "email", "pvtk"},
                                                new String[] { server.ToLower(), EscString(email).ToLower(), EscString(pvtk)});
                }
            }

            /// <summary>
            /// Same pattern for pk.
            /// </summary>
            public int SetPK(string email, string server, string pk)
            {
                if (KeyExists(server, email))
                {
                    return m_Dal.UpdateTableData("KEY",
                                                new String[] { "email", "SERVER" },
                                                new object[] { EscString(email).ToLower(), server.ToLower() },
                                                new String[] { "pk" },
                                                new String[] { EscString(pk) });
                }
                else
                {
                    return m_Dal.InsertRecordToTable("KEY",
                                                new String[] { "SERVER", "email", "pk" },
                                                new String[] { server.ToLower(), EscString(email).ToLower(), EscString(pk) });
                }
            }

            /// <summary>
            /// Removes the whole row, so all three stored values go together.
            /// </summary>
            public int DeleteKey(string email, string server)
            {
                return m_Dal.DeleteRecordsFromTable("KEY",
                                               new String[] { "email", "SERVER" },
                                               new String[] { EscString(email).ToLower(), server.ToLower()});
            }

            /// <summary>
            /// No filter: removes the keys of every user on every server.
            /// </summary>
            public int DeleteAllKeys()
            {
                return m_Dal.DeleteRecordsFromTable("KEY",
                                                    null, 
                                                    null);
            }

            DAL m_Dal;
        }

        /// <summary>
        /// Mirror of synced documents. DOC_ID, stored lowercased, is the identity used for updates,
        /// while the lowercased FULL_PATH is the primary key; both have unique indexes, and
        /// LOCAL_ID and ROOM_ID have plain ones.
        /// </summary>
        public sealed class SyncDocuments
        {
            public SyncDocuments(DAL dal)
            {
                m_Dal = dal;
            }

            /// <summary>
            /// Path is lowercased and quote-doubled to match the stored form; a second match throws
            /// UniqueAmbiguity.
            /// </summary>
            public DataRow GetDocumentByPath(string path)
            {
                DataTable dt = m_Dal.QueryTable(ReturnColumns.All, "SYNC_DOCUMENT",
                                             new string[] { "FULL_PATH" },
                                             new string[] { EscString(path.ToLower()) });

                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }

                if (dt.Rows.Count > 1)
                {
                    throw new DalException(string.Format("Two documents found for path = {0}", path), DalException.ErrorType.UniqueAmbiguity);
                }
                return dt.Rows[0];
            }

            /// <summary>
            /// docId is lowercased but not quote-doubled. It is bound as text, so quotes in it need
            /// no doubling.
            /// </summary>
            public DataRow GetDocumentById(string docId)
            {
                DataTable dt = m_Dal.QueryTable(ReturnColumns.All, "SYNC_DOCUMENT",
                                           new string[] { "DOC_ID"},
                                           new string[] { docId.ToLower()});

                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }

                if (dt.Rows.Count > 1)
                {
                    throw new DalException(string.Format("Two documents found for id = {0}", docId), DalException.ErrorType.UniqueAmbiguity);
                }
                return dt.Rows[0];
            }

            /// <summary>
            /// Every document row of one room, with no order requested.
            /// </summary>
            public DataTable GetDocumentsByRoomId(int roomId)
            {
                return m_Dal.QueryTable(ReturnColumns.All, "SYNC_DOCUMENT",
                                        new string[] {"ROOM_ID"},
                                        new object[] {roomId});
            }

            /// <summary>
            /// Insert of a new document. docId and version are lowercased, hash and url only
            /// quote-doubled, and the time is DATE_FORMAT text. Null permissions or size are left
            /// out so those columns stay NULL.
            /// </summary>
            public int SaveDocument(string path, int roomId, string docId, int syncState, DateTime lastUpdateTime,
                                    string version, int downloadType, string hash, string localId, string docurl,
                                    long? permissions, long? size)
            {
                return m_Dal.InsertRecordToTable("SYNC_DOCUMENT",
                                               new string[] {"FULL_PATH","ROOM_ID", "DOC_ID", 
                                               "SYNC_STATE", "LAST_VERSION_TIME_UTC", "VERSION_ID", "DOWNLOAD_TYPE", 
                                               "LOCAL_HASH", "LOCAL_ID", "url", "PERMISSIONS", "SIZE_IN_BYTES"},
                                               new object[] { EscString(path.ToLower()), roomId, docId.ToLower(), syncState,
                                               lastUpdateTime.ToString(DATE_FORMAT, DAL.DATE_PROVIDER), version.ToLower(), downloadType, EscString(hash), EscString(localId).ToLower(),
                                               EscString(docurl), permissions, size});
            }

            /// <summary>
            /// Text form of the insert for later batch execution, built with ToLiteral. It has no
            /// PERMISSIONS column, and a null size is left out.
            /// </summary>
            public string GetCreateDocQuery(string path, int roomId, string docId, int syncState, DateTime lastUpdateTime,
                                    string version, int downloadType, string hash, string localId, string docurl, long? size)
            {
                return m_Dal.CreateInsertQuery("SYNC_DOCUMENT",
                                               new string[] {"FULL_PATH","ROOM_ID", "DOC_ID", 
                                               "SYNC_STATE", "LAST_VERSION_TIME_UTC", "VERSION_ID", "DOWNLOAD_TYPE", 
                                               "LOCAL_HASH", "LOCAL_ID", "url", "SIZE_IN_BYTES"},
                                               new object[] { EscString(path.ToLower()), roomId, docId.ToLower(), syncState,
                                               lastUpdateTime.ToString(DATE_FORMAT, DAL.DATE_PROVIDER), version.ToLower(), downloadType, EscString(hash), EscString(localId).ToLower(),
                                               EscString(docurl), size});
            }

            /// <summary>
            /// Finds the row by DOC_ID and rewrites every other column. Here a null permissions or
            /// size is written as NULL rather than skipped, because the update builder turns null
            /// values into the null keyword.
            /// </summary>
            public int UpdateDocumentById(string path, int roomId, string docId, int syncState, DateTime lastUpdateTime,
                                          string version, int downloadType, string hash, string localId, string docurl, long? permissions, long? size)
            {
                return m_Dal.UpdateTableData("SYNC_DOCUMENT",
                                           new String[] { "DOC_ID" },
                                           new object[] { docId.ToLower() },
                                           new string[] 
                                            {"FULL_PATH","ROOM_ID", "SYNC_STATE", "LAST_VERSION_TIME_UTC", 
                                                    "VERSION_ID", "DOWNLOAD_TYPE", "LOCAL_HASH", "LOCAL_ID", "url", "PERMISSIONS", "SIZE_IN_BYTES"},
                                           new object[] { EscString(path.ToLower()), roomId, syncState, lastUpdateTime.ToString(DATE_FORMAT, DAL.DATE_PROVIDER), version.ToLower(), 
                                               downloadType, EscString(hash), EscString(localId).ToLower(), EscString(docurl), permissions, size});
            }

            /// <summary>
            /// Chooses between update and insert by DOC_ID. A new DOC_ID whose path is already
            /// taken by another row fails on the FULL_PATH key during the insert. size is optional
            /// and defaults to null.
            /// </summary>
            public int InsertOrUpdateDocument(string path, int roomId, string docId, int syncState, DateTime lastUpdateTime, 
                                                string version, int downloadType, string hash, string localId, string docurl, long? permissions,
                                                long? size = null)
            {
                if (DocumentExists(docId))
                {
                    return UpdateDocumentById(path, roomId, docId, syncState, lastUpdateTime, version, downloadType, hash, localId, docurl, permissions, size);
                }
                else
                {
                    return SaveDocument(path, roomId, docId, syncState, lastUpdateTime, version, downloadType, hash, localId, docurl, permissions, size);
                }
            }

            /// <summary>
            /// true stores 1 and false stores NULL rather than 0, so this column is either 1 or
            /// NULL when set through here.
            /// </summary>
            public int ForceAnnotationsDownload(string docId, bool force)
            {
                return m_Dal.UpdateTableData("SYNC_DOCUMENT",
                            new [] { "DOC_ID" },
                            new [] { docId.ToLower() },
                            new[] { "FORCE_ANNOTATIONS_UPDATE" }, 
                            new object[] { force ? 1 : (int?)null });
            }

            /// <summary>
            /// localId is quote-doubled and lowercased like the stored form; two matches throw.
            /// </summary>
            public DataRow GetDocByLocalId(string localId)
            {
                DataTable dt = m_Dal.QueryTable(ReturnColumns.All, "SYNC_DOCUMENT",
                                           new string[] { "LOCAL_ID" },
                                           new object[] { EscString(localId).ToLower() });

                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }

                if (dt.Rows.Count > 1)
                {
                    throw new DalException(string.Format("Two documents found for local id " + localId), DalException.ErrorType.UniqueAmbiguity);
                }
                return dt.Rows[0];
            }

            /// <summary>
            /// Keyed by lowercased path; returns 0 for an unknown path.
            /// </summary>
            public int SetSyncStateByPath(String path, int state)
            {
                return m_Dal.UpdateTableData("SYNC_DOCUMENT",
                                          new String[] { "FULL_PATH" },
                                          new object[] { EscString(path.ToLower()) },
                                          new String[] { "SYNC_STATE" },
                                          new object[] { state });
            }

            /// <summary>
            /// Keyed by lowercased DOC_ID.
            /// </summary>
            public int SetSyncStateById(string docId, int state)
            {
                return m_Dal.UpdateTableData("SYNC_DOCUMENT",
                                          new String[] { "DOC_ID" },
                                          new String[] { docId.ToLower() },
                                          new String[] { "SYNC_STATE" },
                                          new object[] { state });
            }

            /// <summary>
            /// Stored as DATE_FORMAT text, which sorts in time order because every field is
            /// zero-padded and most significant first.
            /// </summary>
            public int SetLastUpdateTime(string docId, DateTime updateTime)
            {
                return m_Dal.UpdateTableData("SYNC_DOCUMENT",
                                           new String[] { "DOC_ID" },
                                           new String[] { docId.ToLower() },
                                           new String[] { "LAST_VERSION_TIME_UTC" },
                                           new object[] { updateTime.ToString(DATE_FORMAT, DAL.DATE_PROVIDER)});
            }

            /// <summary>
            /// A null clears ANNOTATIONS_DATE, which takes the document out of HasAnnotations and
            /// out of the rooms that RoomsTable.ResetAnnotatedRoomDates resets.
            /// </summary>
            public int SetLastAnnotationsDate(string docId, DateTime? annotationUpdateTime)
            {
                return m_Dal.UpdateTableData("SYNC_DOCUMENT",
                                           new String[] { "DOC_ID" },
                                           new String[] { docId.ToLower() },
                                           new String[] { "ANNOTATIONS_DATE" },
                                           new object[] { annotationUpdateTime.HasValue 
                                            ? annotationUpdateTime.Value.ToString(DATE_FORMAT, DAL.DATE_PROVIDER) 
                                            : null});
            }

            /// <summary>
            /// Deletes by lowercased path.
            /// </summary>
            public int DeleteDocumentByPath(String path)
            {
                return m_Dal.DeleteRecordsFromTable("SYNC_DOCUMENT",
                                               new String[] { "FULL_PATH" },
                                               new String[] { EscString(path.ToLower()) });
            }

            /// <summary>
            /// Deletes by lowercased DOC_ID.
            /// </summary>
            public int DeleteDocumentById(string docId)
            {
                return m_Dal.DeleteRecordsFromTable("SYNC_DOCUMENT",
                                               new String[] { "DOC_ID" },
                                               new String[] { docId.ToLower()  });
            }

            /// <summary>
            /// Count of rows with the lowercased id, turned into a bool.
            /// </summary>
            public bool DocumentExists(string docId)
            {
                return m_Dal.CountTable("SYNC_DOCUMENT",
                                   new string[] { "DOC_ID" }, new object[] { docId.ToLower() }) > 0;
            }

            public bool DocumentExistsByPath(string fullPath)
            {
                return m_Dal.CountTable("SYNC_DOCUMENT",
                                   new string[] { "FULL_PATH" }, new object[] { EscString(fullPath.ToLower()) }) > 0;
            }

            /// <summary>
            /// Changes only FULL_PATH. The new path must not already belong to another row, or the
            /// FULL_PATH key rejects the update.
            /// </summary>
            public int RenameDoc(string docId, string newPath)
            {
                return m_Dal.UpdateTableData("SYNC_DOCUMENT",
                                          new String[] { "DOC_ID" },
                                          new object[] { docId.ToLower() },
                                          new String[] { "FULL_PATH" },
                                          new String[] { EscString(newPath).ToLower() });
            }

            /// <summary>
            /// Documents at any depth under rootPath. The separator is appended so that root "docs"
            /// does not also match "docs2\x"; matching ignores ASCII case through LIKE.
            /// </summary>
            public DataTable GetDocsInFolder(string rootPath)
            {
                if (!rootPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    rootPath = rootPath + Path.DirectorySeparatorChar;
                }

                return m_Dal.QueryTable(String.Format("Select * from {0} where {1} like '{2}%'", "SYNC_DOCUMENT", "FULL_PATH", EscString(rootPath)));
            }
            /// <summary>
            /// Only documents directly in rootPath, using the same two-pattern test as
            /// SyncFolders.GetSubFoldersById.
            /// </summary>
            public DataTable GetDocsInSpecificFolder(string rootPath)
            {
                if (!rootPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    rootPath = rootPath + Path.DirectorySeparatorChar;
                }
                return m_Dal.QueryTable(String.Format("Select * from {0} where {1} like '{2}%' and not {1} like '{2}%\\%'", "SYNC_DOCUMENT", "FULL_PATH", EscString(rootPath)));
            }
            /// <summary>
            /// No filter: empties the document mirror for every room.
            /// </summary>
            public int DeleteAll()
            {
                return m_Dal.DeleteRecordsFromTable("SYNC_DOCUMENT", null, null);
            }

            /// <summary>
            /// Removes every document row of one room, with the id written as a number.
            /// </summary>
            public int DeleteDocumentsByRoom(int roomId)
            {
                return m_Dal.DeleteRecordsFromTable("SYNC_DOCUMENT", new string[] { "ROOM_ID" }, new object[] { roomId });
            }

            public DataTable GetAllDocuments()
            {
                return m_Dal.QueryTable(ReturnColumns.All, "SYNC_DOCUMENT", null, null);
            }

            /// <summary>
            /// Lowercases before quote-doubling; the stored text is the same as with the opposite
            /// order.
            /// </summary>
            public int SetLocalId(string docId, string localId)
            {
                return m_Dal.UpdateTableData("SYNC_DOCUMENT",
                                          new String[] { "DOC_ID" },
                                          new String[] { docId.ToLower() },
                                          new String[] { "LOCAL_ID" },
                                          new String[] { EscString(localId.ToLower()) });
            }

            /// <summary>
            /// permissions is a long and goes into the SQL as a number.
            /// </summary>
            public int SetPermissions(string docId, long permissions)
            {
                return m_Dal.UpdateTableData("SYNC_DOCUMENT",
                                          new String[] { "DOC_ID" },
                                          new String[] { docId.ToLower() },
                                          new String[] { "PERMISSIONS" },
                                          new object[] { permissions });
            }

            /// <summary>
            /// Raw query: the id is neither lowercased nor bound, so it must already be lowercase
            /// to match ids stored by the other methods, because = compares text case-sensitively.
            /// It is written as a quote-doubled literal.
            /// </summary>
            public bool HasAnnotations(string docID)
            {
                return m_Dal.QueryTable(String.Format("select * from {0} where {1} is not null AND {2} = '{3}'",
                                                            "SYNC_DOCUMENT", "ANNOTATIONS_DATE", "DOC_ID", EscString(docID))).Rows.Count>0;
            }

            /// <summary>
            /// Empty where arrays produce no where clause, so ANNOTATIONS_DATE is cleared on every
            /// document.
            /// </summary>
            public int ResetAnnotationsDates()
            {
                return m_Dal.UpdateTableData("SYNC_DOCUMENT", new String[]{}, new String[]{}, new[] { "ANNOTATIONS_DATE" }, new object[]{ null });
            }

            DAL m_Dal;
        }

        /// <summary>
        /// Sync root per server and email. The getters treat more than one matching row as an
        /// error, so when no server filter is given the whole table may hold at most one row.
        /// </summary>
        public sealed class SyncRootsTable
        {
            public SyncRootsTable(DAL dal)
            {
                m_Dal = dal;
            }

            /// <summary>
            /// True once any root exists, whatever its server.
            /// </summary>
            public bool SyncInitialized()
            {
                return m_Dal.CountTable("SYNC_ROOTS") > 0;
            }

            /// <summary>
            /// Values are stored as given, without lowercasing or quote-doubling, so later lookups
            /// by server must use the same spelling.
            /// </summary>
            public int AddSyncRoot(string server, string email, string root)
            {
                return m_Dal.InsertRecordToTable("SYNC_ROOTS",
                                               new String[] { "SERVER", "email", "ROOT_FOLDER" },
                                               new String[] { server, email, root});
            }

            /// <summary>
            /// Exact match on both values as given.
            /// </summary>
            public int DeleteSyncRoot(string server, string email)
            {
                return m_Dal.DeleteRecordsFromTable("SYNC_ROOTS",
                                               new String[] { "SERVER", "email" },
                                               new String[] { server, email });
            }

            /// <summary>
            /// Reads SERVER from the only row: an empty table gives null and two rows throw
            /// UniqueAmbiguity.
            /// </summary>
            public string GetSyncUserServer()
            {
                DataTable dt = null;
                dt = m_Dal.QueryTable(ReturnColumns.All, "SYNC_ROOTS",
                                           null,
                                           null);


                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                else if (dt.Rows.Count > 1)
                {
                    throw new DalException("duplicate roots found", DalException.ErrorType.UniqueAmbiguity);
                }

                return (string) dt.Rows[0]["SERVER"];
            }

            /// <summary>
            /// A null or empty server means no filter, which turns the call into "the email of the
            /// only root". DataRow lookup by name falls back to a case-insensitive match, so
            /// "email" finds the EMAIL column.
            /// </summary>
            public string GetSyncUserEmailByServer(string server = "" )
            {
                DataTable dt = null;
                dt = m_Dal.QueryTable(ReturnColumns.All, "SYNC_ROOTS",
                                           string.IsNullOrEmpty(server) ? null : new string[] { "SERVER" },
                                           string.IsNullOrEmpty(server) ? null : new string[] { server });


                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                else if (dt.Rows.Count > 1)
                {
                    throw new DalException("duplicate roots found for server: " + server??string.Empty, DalException.ErrorType.UniqueAmbiguity);
                }

                return (string)dt.Rows[0]["email"];
            }

            /// <summary>
            /// Same rules as GetSyncUserEmailByServer, reading ROOT_FOLDER.
            /// </summary>
            public string GetSyncRootFolderByServer(string server = "")
            {
                DataTable dt = null;
                dt = m_Dal.QueryTable(ReturnColumns.All, "SYNC_ROOTS",
                                           string.IsNullOrEmpty(server) ? null : new string[] { "SERVER" },
                                           string.IsNullOrEmpty(server) ? null : new string[] { server });


                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                else if (dt.Rows.Count > 1)
                {
                    throw new DalException("duplicate roots found for server: " + server ?? string.Empty, DalException.ErrorType.UniqueAmbiguity);
                }

                return (string)dt.Rows[0]["ROOT_FOLDER"];
            }

            /// <summary>
            /// Checks whether the SyncRoots table exists
            /// </summary>
            /// <returns>true if SyncRoots table exists</returns>
            public bool TableExists()
            {
                // The filter on type "table" keeps an index or view of that name from counting,
                // and any failure, including a DalException from a connection that never opened,
                // reads as false.
                try
                {
                    return m_Dal.CountTable("sqlite_master", new string[] { "type", "name" }, new object[] { "table", "SYNC_ROOTS" }) > 0;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            DAL m_Dal;
        }

        /// <summary>
        /// Registered users per lowercased email and server. isverified and type are text columns
        /// holding digits, so the filters pass "1" and "0" as strings. The Verification enum
        /// decides which isverified filter, if any, a query applies.
        /// </summary>
        public sealed class RegistrationTable
        {
            public RegistrationTable(DAL dal)
            {
                m_Dal = dal;
            }

            /// <summary>
            /// True when any registration row exists on any server.
            /// </summary>
            public bool IsAnyoneRegistered()
            {
                return m_Dal.CountTable("Registration") > 0;
            }

            /// <summary>
            /// Server is lowercased, matching how rows are inserted.
            /// </summary>
            public bool IsAnyoneRegisteredOnServer(string server)
            {
                return
                  m_Dal.CountTable("Registration", 
                    new string[] { "SERVER" }, new string[] { server.ToLower() }) > 0;
            }

            /// <summary>
            /// Verified users on any server and of any type.
            /// </summary>
            public bool IsAnyoneVerified()
            {
                return m_Dal.CountTable("Registration", 
                    new String[] { "isverified" }, 
                    new String[] { "1" }) > 0;
            }

            /// <summary>
            /// Unlike IsAnyoneVerified this also requires type "0", so verified users of other
            /// types on the server do not count.
            /// </summary>
            public bool IsAnyoneVerifiedOnServer(string server)
            {
                return m_Dal.CountTable("Registration",
                    new String[] { "isverified", "SERVER" , "type"}, new string[] { "1", server.ToLower(), "0"}) > 0;
            }

            /// <summary>
            /// Unverified users on any server.
            /// </summary>
            public bool IsAnyoneNotVerified()
            {
                return m_Dal.CountTable("Registration",
                    new String[] { "isverified" },
                    new String[] { "0" }) > 0;
            }

            public bool IsAnyoneNotVerifiedOnServer(string server)
            {
                return m_Dal.CountTable("Registration",
                    new String[] { "isverified", "SERVER"  },
                    new String[] { "0", server.ToLower()}) > 0;
            }

            /// <summary>
            /// True when the pair exists, verified or not.
            /// </summary>
            public bool IsEmailRegistered(string email, string server)
            {
                return m_Dal.CountTable("Registration",
                                        new String[] { "email", "SERVER" },
                                        new String[] { EscString(email).ToLower(), server.ToLower() }) > 0;
            }

            /// <summary>
            /// Adds the verified state to the match, written as "1" or "0" text.
            /// </summary>
            public bool IsEmailRegistered(string email, string server, bool verified)
            {
                return m_Dal.CountTable("Registration",
                                        new String[] { "email", "isverified", "SERVER" },
                                        new String[] { EscString(email).ToLower(), BoolToString(verified), server.ToLower() }) > 0;
            }

            /// <summary>
            /// inserttime is whole seconds since EPOCH stored as text. The type column is not
            /// written and stays NULL; the overload below sets it.
            /// </summary>
            public int InsertRegisteredUser(string email, string server, string username, bool isVerified)
            {
                long currTime = (long)((DateTime.UtcNow - m_Dal.EPOCH).TotalSeconds);
                return m_Dal.InsertRecordToTable("Registration",
                                               new String[] { "email", "name", "isverified", "inserttime", "SERVER" },
                                               new String[] { EscString(email).ToLower(), EscString(username), BoolToString(isVerified), currTime.ToString(), server.ToLower() });
            }

            /// <summary>
            /// Same insert plus the type column, stored as decimal text.
            /// </summary>
            public int InsertRegisteredUser(string email, string server, string username, bool isVerified, int userType)
            {
                long currTime = (long)((DateTime.UtcNow - m_Dal.EPOCH).TotalSeconds);
                return m_Dal.InsertRecordToTable("Registration",
                                               new String[] { "email", "name", "isverified", "inserttime", "type", "SERVER" },
                                               new String[] { EscString(email).ToLower(), EscString(username), BoolToString(isVerified), currTime.ToString(), userType.ToString(), server.ToLower() });
            }

            /// <summary>
            /// Refreshes inserttime along with the flag, so the column records the latest change
            /// rather than the first registration.
            /// </summary>
            public int UpdateRegisteredUser(string email, string server, bool isVerified)
            {
                long currTime = (long)((DateTime.UtcNow - m_Dal.EPOCH).TotalSeconds);
                return m_Dal.UpdateTableData("Registration",
                                                new String[] { "email", "SERVER" },
                                                new String[] { EscString(email).ToLower(), server.ToLower() },
                                                new String[] { "isverified", "inserttime" },
                                                new String[] { BoolToString(isVerified), currTime.ToString() });
            }

            /// <summary>
            /// Also rewrites name and type, and refreshes inserttime like the overload above.
            /// </summary>
            public int UpdateRegisteredUser(string email, string server, string username, bool isVerified, int userType)
            {
                long currTime = (long)((DateTime.UtcNow - m_Dal.EPOCH).TotalSeconds);
                return m_Dal.UpdateTableData("Registration",
                                                new String[] { "email", "SERVER" },
                                                new String[] { EscString(email).ToLower(), server.ToLower() },
                                                new String[] { "name", "isverified", "type", "inserttime" },
                                                new String[] { EscString(username), BoolToString(isVerified), userType.ToString(), currTime.ToString() });
            }

            /// <summary>
            /// Loads the matching rows and counts them in memory instead of issuing count(*).
            /// </summary>
            public int GetRegisteredUsersCount(DAL.Verification type, string server)
            {
                return GetRegisteredUsersInfo(type, server).Rows.Count;
            }

            public int GetRegisteredUsersCount(DAL.Verification type, string server, int userType)
            {
                return GetRegisteredUsersInfo(type, server, userType).Rows.Count;
            }

            /// <summary>
            /// Verified and NotVerified filter on isverified; every other value, All and its
            /// aliases Any and None among them, filters on server only.
            /// </summary>
            public DataTable GetRegisteredUsersInfo(DAL.Verification type, string server)
            {
                DataTable dt = null;
                switch (type)
                {
                    case Verification.Verified:
                        dt = m_Dal.QueryTable(ReturnColumns.All, "Registration",
                                              new string[] { "isverified" ,"SERVER" },
                                              new string[] { "1", server.ToLower() });
                        break;
                    case Verification.NotVerified:
                        dt = m_Dal.QueryTable(ReturnColumns.All, "Registration",
                                              new string[] { "isverified" , "SERVER" },
                                              new string[] { "0", server.ToLower() });
                        break;
                    default:
                        {
                            dt = m_Dal.QueryTable(ReturnColumns.All, "Registration",
                                                  new string[] { "SERVER" },
                                                  new string[] { server.ToLower() });
                            break;
                        }
                }

                return dt;
            }

            /// <summary>
            /// Same switch without a server filter; the default branch returns every registration.
            /// </summary>
            public DataTable GetRegisteredUsersInfo(DAL.Verification type)
            {
                DataTable dt = null;
                switch (type)
                {
                    case Verification.Verified:
                        dt = m_Dal.QueryTable(ReturnColumns.All, "Registration",
                                              new string[] { "isverified" },
                                              new string[] { "1" });
                        break;
                    case Verification.NotVerified:
                        dt = m_Dal.QueryTable(ReturnColumns.All, "Registration",
                                              new string[] { "isverified" },
                                              new string[] { "0" });
                        break;
                    default:
                        {
                            dt = m_Dal.QueryTable(ReturnColumns.All, "Registration",
                                                  null,
                                                  null);
                            break;
                        }
                }

                return dt;
            }

            /// <summary>
            /// Same switch with the type filter and no server filter.
            /// </summary>
            public DataTable GetRegisteredUsersInfo(DAL.Verification type, int userType)
            {
                DataTable dt = null;
                switch (type)
                {
                    case Verification.Verified:
                        dt = m_Dal.QueryTable(ReturnColumns.All, "Registration",
                                              new string[] { "isverified", "type" },
                                              new string[] { "1", userType.ToString() });
                        break;
                    case Verification.NotVerified:
                        dt = m_Dal.QueryTable(ReturnColumns.All, "Registration",
                                              new string[] { "isverified", "type" },
                                              new string[] { "0", userType.ToString() });
                        break;
                    default:
                        {
                            dt = m_Dal.QueryTable(ReturnColumns.All, "Registration",
                                                  new string[] { "type" },
                                                  new string[] { userType.ToString() });
                            break;
                        }
                }

                return dt;
            }

            /// <summary>
            /// Combines the verified state, type and server filters.
            /// </summary>
            public DataTable GetRegisteredUsersInfo(DAL.Verification type, string server, int userType)
            {
                DataTable dt = null;
                switch (type)
                {
                    case Verification.Verified:
                        dt = m_Dal.QueryTable(ReturnColumns.All, "Registration",
                                              new string[] { "isverified", "type", "SERVER" },
                                              new string[] { "1", userType.ToString(), server.ToLower() });
                        break;
                    case Verification.NotVerified:
                        dt = m_Dal.QueryTable(ReturnColumns.All, "Registration",
                                              new string[] { "isverified", "type", "SERVER" },
                                              new string[] { "0", userType.ToString(), server.ToLower() });
                        break;
                    default:
                        {
                            dt = m_Dal.QueryTable(ReturnColumns.All, "Registration",
                                                  new string[] { "type", "SERVER" },
                                                  new string[] { userType.ToString(), server.ToLower() });
                            break;
                        }
                }

                return dt;
            }

            /// <summary>
            /// Removes the registration of one email on one server, whatever its verified state.
            /// </summary>
            public int DeleteRegisteredMail(string email, string server)
            {
                return m_Dal.DeleteRecordsFromTable("Registration",
                                               new String[] { "email", "SERVER" },
                                               new String[] { EscString(email).ToLower(), server.ToLower() });
            }

            /// <summary>
            /// Returns null for an unknown pair and throws UniqueAmbiguity when two rows share it.
            /// </summary>
            public DataRow GetRegisteredUserInfo(string email, string server)
            {
                DataTable dt = null;
                dt = m_Dal.QueryTable(ReturnColumns.All, "Registration",
                                           new string[] { "email", "SERVER" },
                                           new string[] { EscString(email).ToLower(), server.ToLower() });


                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                else if (dt.Rows.Count > 1)
                {
                    throw new DalException(string.Format("Two registered users found for email: {0}, and server: {1}", email, server), DalException.ErrorType.UniqueAmbiguity);
                }

                return dt.Rows[0];
            }

            /// <summary>
            /// First verified user of type "0" on the server, or null. Several matches are not an
            /// error here, and which is first is up to SQLite because no order is given.
            /// </summary>
            public string GetDefaultEmail(string server)
            {
                DataTable dt = m_Dal.QueryTable(ReturnColumns.All, "Registration",
                                          new string[] { "isverified", "type", "SERVER" },
                                          new string[] { "1", "0", server.ToLower() }); 

                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }

                return dt.Rows[0]["email"] as String; 
            }

            /// <summary>
            /// Deletes verified users of every server; unverified rows stay.
            /// </summary>
            public int ClearAllVerifiedRegisteredUsers()
            {
                return m_Dal.DeleteRecordsFromTable("Registration",
                                                    new string[] { "isverified" },
                                                    new string[] { "1" });
            }

            /// <summary>
            /// Updates an existing registration only; returns 0 when the pair has no row, since
            /// nothing is inserted.
            /// </summary>
            public int SaveSecureTransferPlans(string email, string server, int secureTransferMode, bool securityTransferNotAllowed, bool secureTransferFileNotConverted)
            {
                return m_Dal.UpdateTableData("Registration",
                                                new String[] { "email", "SERVER" },
                                                new String[] { EscString(email).ToLower(), server.ToLower() },
                                                new String[] { "SecureTransferMode", "isSecureTransferNotAllowed", "isSecureTransferNotConverted" },
                                                new String[] { secureTransferMode.ToString(), BoolToString(securityTransferNotAllowed), BoolToString(secureTransferFileNotConverted) });
            }

            /// <summary>
            /// The older text columns get "1"/"0" strings, while SEND_PROTECTED_ENABLED and
            /// WD_SENT_ITEMS_ENABLED, declared INTEGER, get the numbers 1/0; the object array lets
            /// both kinds sit in one update.
            /// </summary>
            public int SavePermissionsPlans(string email, string server, bool watermarkDefault, int downloadOriginalMode, int downloadProtectedMode, bool sendAllowed, bool sendProtectedAllowed, bool wsSentItemsEnabled)
            {
                return m_Dal.UpdateTableData("Registration",
                                                new String[] { "email", "SERVER" },
                                                new String[] { EscString(email).ToLower(), server.ToLower() },
                                                new[] { "WatermarkDefault", "DownloadOriginal", "DownloadProtected", "is_outlook_send_allowed", "SEND_PROTECTED_ENABLED", "WD_SENT_ITEMS_ENABLED"},
                                                new object[] { BoolToString(watermarkDefault), downloadOriginalMode.ToString(), downloadProtectedMode.ToString(), BoolToString(sendAllowed), BoolToInt(sendProtectedAllowed), BoolToInt(wsSentItemsEnabled)});

            }

            /// <summary>
            /// attempts is stored as decimal text in sync_decline_count.
            /// </summary>
            public int SetSyncAttempts(string email, string server, int attempts)
            {
                return m_Dal.UpdateTableData("Registration",
                                                new String[] { "email", "SERVER" },
                                                new String[] { EscString(email).ToLower(), server.ToLower() },
                                                new String[] { "sync_decline_count" },
                                                new String[] { attempts.ToString() });
            }

            /// <summary>
            /// The token is quote-doubled and then collapsed again when bound, so the stored text
            /// equals the argument.
            /// </summary>
            public int SetRefreshToken(string email, string server, string token)
            {
                return m_Dal.UpdateTableData("Registration",
                                                new String[] { "email", "SERVER" },
                                                new String[] { EscString(email).ToLower(), server.ToLower() },
                                                new String[] { "refresh_token" },
                                                new String[] { EscString(token) });
            }

            /// <summary>
            /// Stored as DATE_FORMAT text; GetLastCheckedDate reads it back through the DATETIME
            /// column type.
            /// </summary>
            public int SetLastCheckedDate(string email, string server, DateTime lastCheckedDate)
            {
                return m_Dal.UpdateTableData("Registration",
                new String[] { "email", "SERVER" },
                new String[] { EscString(email).ToLower(), server.ToLower() },
                new String[] { "LAST_CHECKED_DATE" },
                new String[] { lastCheckedDate.ToString(DATE_FORMAT, DAL.DATE_PROVIDER) });
            }

            /// <summary>
            /// Server is matched as given, not lowercased as SetLastCheckedDate does, so the
            /// argument must already be lowercase to find the row. The direct DateTime cast relies
            /// on the column's declared DATETIME type, which System.Data.SQLite turns into DateTime
            /// values when reading.
            /// </summary>
            public DateTime? GetLastCheckedDate(string server, string email)
            {
              DataTable dt = null;
              dt = m_Dal.QueryTable(ReturnColumns.All, "Registration",
                  new string[] { "SERVER", "email" },
                  new object[] { server, EscString(email).ToLower() });

              if (dt == null || dt.Rows.Count == 0)
              {
                return null;
              }
              else if (dt.Rows.Count > 1)
              {
                throw new DalException(string.Format("Two registered users found for email: {0}, and server: {1}", email, server), DalException.ErrorType.UniqueAmbiguity);
              }

              object val = dt.Rows[0]["LAST_CHECKED_DATE"];
              DateTime? res = null;

              if (val != DBNull.Value)
              {
                res = (DateTime) val;
              }

              return res;
            }

            /// <summary>
            /// Null for an unknown user and for a NULL name; two rows for the pair throw through
            /// GetRegisteredUserInfo.
            /// </summary>
            public string GetUserFullName(string email, string server)
            {
                DataRow registrationRow = GetRegisteredUserInfo(email, server);
                if (registrationRow == null)
                {
                    return null;
                }

                object val = registrationRow["name"];
                if (val == DBNull.Value)
                {
                    return null;
                }

                return (string)val;
            }

            DAL m_Dal;
        }

        /// <summary>
        /// Documents the user sent, keyed by the unique text id. Inserts lowercase the id, but
        /// lookups, updates and deletes use it as passed, so callers need to hold the lowercase
        /// form.
        /// </summary>
        public sealed class DocumentsTable
        {
            public DocumentsTable(DAL dal)
            {
                m_Dal = dal;
            }

            /// <summary>
            /// Matches the id exactly as given.
            /// </summary>
            public bool DocumentExists(string docId)
            {
                return m_Dal.CountTable("Documents", 
                    new String[] { "id" }, 
                    new Object[] { docId }) > 0;
            }

            /// <summary>
            /// Name is quote-doubled and compared with case kept.
            /// </summary>
            public bool DocumentNameExists(string docName)
            {
              return m_Dal.CountTable("Documents",
                  new String[] { "name" },
                  new Object[] { EscString(docName) }) > 0;
            }

            /// <summary>
            /// Returns 0 without writing when the id already exists, otherwise the result of the
            /// insert.
            /// </summary>
            public int InsertDocumentIfDoesNotExist(string docId, string server)
            {
                if (!DocumentExists(docId))
                {
                    return InsertDocument(docId, server);
                }

                return 0;
            }

            /// <summary>
            /// Changes the key itself. Permissions rows refer to documents by documentid and are
            /// not touched here; PermissionsTable.UpdatePermissionDocId changes them.
            /// </summary>
            public int UpdateDocumentDocId(string currentId, string newId)
            {
                return m_Dal.UpdateTableData("Documents",
                    new String[] { "id" },
                    new String[] { currentId },
                    new String[] { "id" },
                    new String[] { newId });
            }

            /// <summary>
            /// Removes only the Documents row; Permissions and Upload rows for the id are removed
            /// by their own tables.
            /// </summary>
            public int DeleteDocumentById(string docId)
            {
                return m_Dal.DeleteRecordsFromTable("Documents",
                                               new String[] { "id" },
                                               new String[] { docId });
            }

            /// <summary>
            /// Total row count through count(*).
            /// </summary>
            public long GetDocumentsCount()
            {
                return m_Dal.CountTable("Documents");
            }

            /// <summary>
            /// Counts documents whose mailid equals the argument as given.
            /// </summary>
            public long GetDocumentsCountInMail(string MailId)
            {
                return m_Dal.CountTable("Documents", 
                    new String[] { "mailid" }, 
                    new String[] { MailId});
            }


            public DataTable GetDocumentsInMail(string MailId)
            {
                return m_Dal.QueryTable(ReturnColumns.All, "Documents",
                    new String[] { "mailid"}, 
                    new String[] { MailId});
            }

            public DataTable GetAllDocuments()
            {
                return m_Dal.QueryTable(ReturnColumns.All, "Documents",
                                        null,
                                        null);
            }

            /// <summary>
            /// Returns null for an unknown id and throws UniqueAmbiguity on two rows.
            /// </summary>
            public DataRow GetDocumentById(string docId)
            {
                DataTable dt = null;
                dt = m_Dal.QueryTable(ReturnColumns.All, "Documents",
                                           new string[] { "id" },
                                           new string[] { docId });


                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                else if (dt.Rows.Count > 1)
                {
                    throw new DalException("duplicate documents found for id: " + docId, DalException.ErrorType.UniqueAmbiguity);
                }

                return dt.Rows[0];
            }

            /// <summary>
            /// Looks up the mail of docId and reports whether every document of that mail, docId's
            /// own row included, has a url of at least three characters. A document with no mail id
            /// counts as done. dbLock keeps other holders of the lock from writing between the two
            /// reads.
            /// </summary>
            public bool AreAllOtherDocumentsInMailUploaded(string docId)
            {
                lock (m_Dal.dbLock)
                {
                    string mailid = GetDocumentById(docId)["mailid"] as string;
                    if (String.IsNullOrEmpty(mailid))
                    {
                        return true;
                    }

                    foreach (DataRow doc in GetDocumentsInMail(mailid).Rows)
                    {
                        string url = doc["url"] as string;
                        if (String.IsNullOrEmpty(url) || url.Length < 3)
                        {//when guid = null, url = 0.

                            return false;
                        }
                    }

                    return true;
                }
            }

            /// <summary>
            /// Marks every document of the same mail as reported with the text "1", issuing one
            /// update per document and summing the rows changed. A document without a mail id
            /// changes nothing and returns 0.
            /// </summary>
            public int SetAllDocumentsReportedByDocId(string docId)
            {
                string mailid = GetDocumentById(docId)["mailid"] as string;
                if (String.IsNullOrEmpty(mailid))
                {
                    return 0; 
                }

                DataTable tableDocs = GetDocumentsInMail(mailid);
                int count = 0;

                foreach (DataRow doc in tableDocs.Rows)
                {
                    string docIdInMail = doc["id"] as string;    
                    count += m_Dal.UpdateTableData("Documents",
                                               new String[] { "id" },
                                               new String[] { docIdInMail },
                                               new String[] { "reported" },
                                               new String[] { "1" });
                }

                return count; 
            }
            
            /// <summary>
            /// expiry is written as the decimal text of the UInt64. Server is stored as given, not
            /// lowercased as InsertDocument does.
            /// </summary>
            public int UpdateDocumentState(string docId, string server, UInt64 expirationDate, string name, string path, string recipients, int sendingMethod)
            {
                return m_Dal.UpdateTableData("Documents",
                                           new String[] { "id" },
                                           new String[] { docId },
                                           new String[] { "expiry", "name", "path", "recipients", "SendingMethod", "SERVER"},
                                           new String[] { expirationDate.ToString(), EscString(name), EscString(path), EscString(recipients), sendingMethod.ToString(), server});
            }

            /// <summary>
            /// Same update without touching path.
            /// </summary>
            public int UpdateDocumentState(string docId, string server, UInt64 expirationDate, string name, string recipients, int sendingMethod)
            {
                return m_Dal.UpdateTableData("Documents",
                                           new String[] { "id" },
                                           new String[] { docId },
                                           new String[] { "expiry", "name", "recipients", "SendingMethod", "SERVER"},
                                           new String[] { expirationDate.ToString(), EscString(name), EscString(recipients), sendingMethod.ToString(), server});
            }

            public int SetNameOfDocumentByDocId(string docId, string name)
            {
                return m_Dal.UpdateTableData("Documents",
                                           new String[] { "id" },
                                           new String[] { docId },
                                           new String[] { "name" },
                                           new String[] { EscString(name) });
            }

            /// <summary>
            /// The description is quote-doubled; the schema default for errormsg is "0".
            /// </summary>
            public int SetDocumentErrorDescription(string docId, string desc)
            {
                return m_Dal.UpdateTableData("Documents",
                                           new String[] { "id" },
                                           new String[] { docId },
                                           new String[] { "errormsg"},
                                           new String[] { EscString(desc) });
            }

            public int SetDocumentURLByDocId(string docId, string URL)
            {
                return m_Dal.UpdateTableData("Documents",
                                           new String[] { "id" },
                                           new String[] { docId },
                                           new String[] { "url" },
                                           new String[] { EscString(URL) });
            }

            public int SetDocumentViewerURLByDocId(string docId, string ViewerURL)
            {
                return m_Dal.UpdateTableData("Documents",
                                           new String[] { "id" },
                                           new String[] { docId },
                                           new String[] { "VIEWER_URL" },
                                           new String[] { EscString(ViewerURL) });
            }

            public int SetOpenToAnyoneByDocId(string docId, string openToAnyone)
            {
                return m_Dal.UpdateTableData("Documents",
                                           new String[] { "id" },
                                           new String[] { docId },
                                           new String[] { "OPEN_TO_ANYONE" },
                                           new String[] { EscString(openToAnyone) });
            }

            /// <summary>
            /// DOWNLOAD_ENABLED is an INTEGER column, so the flag goes in as the number 1 or 0.
            /// </summary>
            public int SetDownalodEnabledByDocId(string docId, bool downloadEnabled)
            {
                return m_Dal.UpdateTableData("Documents",
                                           new String[] { "id" },
                                           new String[] { docId },
                                           new String[] { "DOWNLOAD_ENABLED" },
                                           new object[] { BoolToInt(downloadEnabled) });
            }

            public int SetSupportedFileTypeByDocId(string docId, string supportedFileType)
            {
                return m_Dal.UpdateTableData("Documents",
                                           new String[] { "id" },
                                           new String[] { docId },
                                           new String[] { "SUPPORTED_FILE_TYPE" },
                                           new String[] { EscString(supportedFileType) });
            }

            public int SetDocumentProcessedPathByDocId(string docId, string path)
            {
                return m_Dal.UpdateTableData("Documents",
                                           new String[] { "id" },
                                           new String[] { docId },
                                           new String[] { "processedpath" },
                                           new String[] { EscString(path) });
            }

            public int SetDocumentMailIDByDocId(string docId, string mailId)
            {
                return m_Dal.UpdateTableData("Documents",
                                           new String[] { "id" },
                                           new String[] { docId },
                                           new String[] { "mailid" },
                                           new String[] { mailId });
            }

            /// <summary>
            /// The long HRESULT is stored as decimal text in hr.
            /// </summary>
            public int SetDocumentHResultByDocId(string docId, long hResult)
            {
                return m_Dal.UpdateTableData("Documents",
                                          new String[] { "id" },
                                          new String[] { docId },
                                          new String[] { "hr" },
                                          new String[] { hResult.ToString() });
            }

            public int SetDocumentUUIDByDocId(string docId, string uuidFromSrv)
            {
                return m_Dal.UpdateTableData("Documents",
                                          new String[] { "id" },
                                          new String[] { docId },
                                          new String[] { "server_doc_id" },
                                          new String[] { uuidFromSrv });
            }

            /// <summary>
            /// Internal; lowercases both id and server, which the lookups elsewhere in this class
            /// do not do.
            /// </summary>
            internal int InsertDocument(string docId, string server)
            {
                return m_Dal.InsertRecordToTable("Documents",
                                               new String[] { "id", "SERVER" },
                                               new String[] { docId.ToLower(), server.ToLower() });
            }

            public DataTable UserPendingUploads(string user, string server)
            {
                ReturnColumns returnAll = ReturnColumns.All;

                // The joins are written into the table text: the where helper binds every string
                // as a value, so a column name given there would be compared as text.
                string table = "Permissions join Upload on Upload.docid = Permissions.documentid join Documents on Documents.id = Permissions.documentid";
                // Qualified names such as Permissions.useremail work here because the where
                // builder appends column names as written.
                string[] columns1 = new string[] {  "Permissions.useremail", "Permissions.permission", 
                                                    "Documents.SERVER"};

                // All three values are bound as text; user and server are neither lowercased nor
                // quote-doubled.
                string[] columns2 = new string[] {  user, "1",
                                                server};

                return m_Dal.QueryTable(returnAll, table, columns1, columns2);
            }

            /// <summary>
            /// Only an existing row whose reported text parses to 0 gives false; an unknown
            /// document reads as reported.
            /// </summary>
            public bool IsDocumentReported(string docId)
            {
                DataRow dr = GetDocumentById(docId);

                if (dr != null && (int.Parse(dr["reported"] as String) == 0) )
                {
                    return false; 
                }
                return true;
            }

            /// <summary>
            /// Returns 0 when the id already exists, since Documents.id is unique. Name, path,
            /// subject and body are quote-doubled; recipients and mailId are stored as given.
            /// </summary>
            public int InsertFullDocument(string id, string name, int appId, long expiry, string path,
                string chainedRecipients, string mailId, string server, string subject, string body)
            {
                if (DocumentExists(id))
                {
                    return 0;
                }

                return m_Dal.InsertRecordToTable("Documents",
                                               new String[] { "id", "name", "app", 
                                               "expiry", "path", "recipients", "mailid", "SERVER", "MAIL_SUBJECT", "MAIL_BODY"},
                                               new string[] { id.ToLower(), EscString(name), appId.ToString(), expiry.ToString(), 
                                               EscString(path), chainedRecipients, mailId, server.ToLower(), EscString(subject), EscString(body)});
            }

            DAL m_Dal;
        }

        /// <summary>
        /// Permission value per document and user, stored as decimal text in permission. The schema
        /// puts no key on this table, so one row per (documentid, useremail) is kept by
        /// SetDocumentPermissionsForUser checking before it inserts.
        /// </summary>
        public sealed class PermissionsTable
        {
            public PermissionsTable(DAL dal)
            {
                m_Dal = dal;
            }

            /// <summary>
            /// ENTITY_TYPE is not written and takes the schema default of -1.
            /// </summary>
            public int InsertPermission(string docId, string email, int permission)
            {
                return m_Dal.InsertRecordToTable("Permissions",
                                               new String[] { "documentid", "useremail", "permission" },
                                               new String[] { docId, email, permission.ToString() });
            }

            /// <summary>
            /// Same insert with ENTITY_TYPE set; the int is written as a number.
            /// </summary>
            public int InsertPermission(string docId, string email, int permission, int entityType)
            {
                return m_Dal.InsertRecordToTable("Permissions",
                                               new String[] { "documentid", "useremail", "permission", "ENTITY_TYPE"},
                                               new object[] { docId, email, permission.ToString(), entityType });
            }
            /// <summary>
            /// Returns -1 when there is no row or the permission text is empty, and throws on two
            /// rows. A stored "-1" reads the same as no row.
            /// </summary>
            public int GetDocumentPermissionsForUser(string docId, string email)
            {
                DataTable dt = m_Dal.QueryTable(ReturnColumns.All, "Permissions",
                                                                   new string[] { "documentid", "useremail" },
                                                                   new string[] { docId, email });
                if (dt == null || dt.Rows.Count == 0)
                {
                    return -1;
                }

                if (dt.Rows.Count > 1)
                {
                    throw new DalException(string.Format("duplicate permissions found for id = {0}, email = {1}", docId, email), DalException.ErrorType.UniqueAmbiguity);
                }

                string perm = dt.Rows[0]["permission"] as String;
                if (!String.IsNullOrEmpty(perm))
                {
                    return int.Parse(perm);
                }

                return -1;
            }

            /// <summary>
            /// Under dbLock the read and the write cannot be split by another holder of the lock.
            /// The uint is written as its decimal text on update, while the insert path casts it to
            /// int first.
            /// </summary>
            public int SetDocumentPermissionsForUser(string docId, string email, uint permset)
            {
                lock (m_Dal.dbLock)
                {
                    if (GetDocumentPermissionsForUser(docId, email) != -1)//if exists				
                    {
                        return m_Dal.UpdateTableData("Permissions",
                                               new String[] { "documentid", "useremail" },
                                               new String[] { docId, email },
                                               new String[] { "permission" },
                                               new String[] { permset.ToString() });
                    }
                    else
                    {
                        return InsertPermission(docId, email, (int)permset);
                    }
                }
            }

            /// <summary>
            /// Moves every permission of one document to a new id, for use alongside
            /// DocumentsTable.UpdateDocumentDocId.
            /// </summary>
            public int UpdatePermissionDocId(string currentId, string newId)
            {
                return m_Dal.UpdateTableData("Permissions",
                    new String[] { "documentid" },
                    new String[] { currentId },
                    new String[] { "documentid" },
                    new String[] { newId });
            }
            /// <summary>
            /// All permission rows of one document, one per user entry.
            /// </summary>
            public DataTable GetDocumentPermissions(string docId)
            {
                return m_Dal.QueryTable(ReturnColumns.All, "Permissions",
                                                                   new string[] { "documentid" },
                                                                   new string[] { docId });
            }

            /// <summary>
            /// Removes every user's permission on the document.
            /// </summary>
            public int DeletePermissionsByDocumentID(string docId)
            {
                return m_Dal.DeleteRecordsFromTable("Permissions",
                                               new String[] { "documentid" },
                                               new String[] { docId });
            }

            /// <summary>
            /// entityType is a long and goes into the SQL as a number.
            /// </summary>
            public int UpdateEntityType(string docId, string user, long entityType)
            {
                return m_Dal.UpdateTableData("Permissions", new[] {"documentid", "useremail"}, new[] {docId, user}, new[] { "ENTITY_TYPE" }, new object[]{entityType});
            }

            DAL m_Dal;
        }

        /// <summary>
        /// Temporary copies awaiting upload. ORIGINAL_PATH links each row to the local file,
        /// alongside the content GUID and base document and version GUIDs. Paths are compared
        /// exactly, with case kept.
        /// </summary>
        public sealed class TempUpload
        {
            public TempUpload(DAL dal)
            {
                m_Dal = dal;
            }

            public int ClearAll()
            {
                // No filter: removes every temporary upload row.
                return m_Dal.DeleteRecordsFromTable("TEMP_UPLOAD", null, null);
            }

            public int DeleteByOriginalPath(string originalPath)
            {
                return m_Dal.DeleteRecordsFromTable("TEMP_UPLOAD", new string[] { "ORIGINAL_PATH" }, new object[] { EscString(originalPath) });
            }

            public DataTable GetAll()
            {
                return m_Dal.QueryTable(ReturnColumns.All, "TEMP_UPLOAD", null, null);
            }

            /// <summary>
            /// All five values are quote-doubled. ORIGINAL_PATH, TEMP_PATH and CONTENT_GUID are NOT
            /// NULL in the schema, so a null in one of them drops the column from the insert and
            /// the statement is rejected.
            /// </summary>
            public int InsertTempUpload(string originalPath, string tmpPath, int roomId, string contentId, string docId, string versionId)
            {
                return m_Dal.InsertRecordToTable("TEMP_UPLOAD",
                                               new String[] { "ORIGINAL_PATH", "TEMP_PATH", "CONTENT_GUID", "BASE_DOCUMENT_GUID", "BASE_VERSION_GUID"},
                                               new object[] { EscString(originalPath), EscString(tmpPath), EscString(contentId), EscString(docId), EscString(versionId) });
            }

            /// <summary>
            /// Returns null for an unknown path and throws UniqueAmbiguity on two rows.
            /// </summary>
            public DataRow GetRowByOriginalPath(string origPath)
            {
                DataTable dt = null;
                dt = m_Dal.QueryTable(ReturnColumns.All, "TEMP_UPLOAD",
                                           new string[] { "ORIGINAL_PATH" },
                                           new object[] { EscString(origPath) });

                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }

                else if (dt.Rows.Count > 1)
                {
                    throw new DalException("duplicate temp uploads found for path: " + origPath, DalException.ErrorType.UniqueAmbiguity);
                }

                return dt.Rows[0];
            }

            DAL m_Dal;
        }

        /// <summary>
        /// Name/value pairs of machine identifiers; only the MAC_ADDRESS name is written by this
        /// class.
        /// </summary>
        public sealed class UniqueIdTable
        {
            public UniqueIdTable(DAL dal)
            {
                m_Dal = dal;
            }

            public int InsertMacAddress(string mac)
            {
                return m_Dal.InsertRecordToTable("UniqueID",
                                               new String[] { "name", "value"},
                                               new String[] { MAC_ADDRESS, mac });
            }

            /// <summary>
            /// Raw query whose name literal matches the MAC_ADDRESS constant; returns an empty list
            /// rather than null when nothing is stored.
            /// </summary>
            public List<string> GetAllMacAddresses()
            {
                var dt = m_Dal.QueryTable(String.Format("select {0} from {1} where {2}='MacAddress'", "value", "UniqueID", "name"));

                if (dt == null || dt.Rows.Count == 0)
                {
                    return new List<string>();
                }

                // Field<string> maps a NULL value to null, so a row with no value adds a null
                // entry.
                return dt.AsEnumerable().Select(row => row.Field<string>(0)).ToList();
            }

            /// <summary>
            /// Deletes every UniqueID row, whatever its name.
            /// </summary>
            public int ClearAllMachineIdentifiers()
            {
                return m_Dal.DeleteRecordsFromTable("UniqueID", null, null);
            }

            DAL m_Dal;
        }

        /// <summary>
        /// Named integer flags kept as text in UserFlags.intvalue, written through DAL.SetUserFlag.
        /// </summary>
        public sealed class UserFlagsTable
        {
            public UserFlagsTable(DAL dal)
            {
                m_Dal = dal;
            }

            /// <summary>
            /// Returns -1 for a missing flag and for an empty value, so a flag stored as -1 reads
            /// the same as none. long.Parse throws on text that is not a number.
            /// </summary>
            public long GetIntFlag(string flagName)
            {
                DataTable dt = null;
                dt = m_Dal.QueryTable(ReturnColumns.All, "UserFlags",
                                           new string[] { "name" },
                                           new string[] { flagName});

                if (dt == null || dt.Rows.Count == 0)
                {
                    return -1;
                }

                else if (dt.Rows.Count > 1)
                {
                    throw new DalException(string.Format("duplicate user flag found for key = {0}", flagName), DalException.ErrorType.UniqueAmbiguity);
                }

                string val = dt.Rows[0]["intvalue"] as String;
                if (!String.IsNullOrEmpty(val))
                {
                    return long.Parse(val);
                }

                return -1;
            }

            /// <summary>
            /// Delegates to DAL.SetUserFlag, which updates first and inserts when no row changed.
            /// </summary>
            public int SetUserFlag(string key, int value)
            {
                return m_Dal.SetUserFlag(key, value.ToString());
            }

            /// <summary>
            /// Removes the flag so GetIntFlag returns -1 again.
            /// </summary>
            public int DeleteUserFlag(string parameterName)
            {
                return m_Dal.DeleteRecordsFromTable("UserFlags",
                                               new String[] { "name" },
                                               new String[] { parameterName });
            }

            DAL m_Dal;
        }

        /// <summary>
        /// Users by email. Emails are quote-doubled but not lowercased, so matching keeps case.
        /// </summary>
        public sealed class UsersTable
        {
            public UsersTable(DAL dal)
            {
                m_Dal = dal;
            }

            public bool UserEmailExists(string email)
            {
                return m_Dal.CountTable("Users",
                    new String[] { "email" },
                    new String[] { EscString(email) }) > 0;
            }

            /// <summary>
            /// Returns null for an unknown email, and for a NULL name through the as cast; two rows
            /// throw.
            /// </summary>
            public string GetUserNameByEmail(string email)
            {
                DataTable dt = null;
                dt = m_Dal.QueryTable(ReturnColumns.All, "Users",
                                           new string[] { "email" },
                                           new string[] { EscString(email) });

                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }

                else if(dt.Rows.Count > 1)
                {
                    throw new DalException(string.Format("duplicate users found for email = {0}", EscString(email)), DalException.ErrorType.UniqueAmbiguity);
                }
                    
                return dt.Rows[0]["name"] as string;
            }

            /// <summary>
            /// Inserts only the email; name stays NULL until UpdateUserNameByEMail.
            /// </summary>
            public int InsertNewUser(string email)
            {
                return m_Dal.InsertRecordToTable("Users",
                                                new String[] { "email" },
                                                new String[] { EscString(email) });
            }

            /// <summary>
            /// Returns 0 when the email has no row; nothing is inserted.
            /// </summary>
            public int UpdateUserNameByEMail(string email, string name)
            {
                return m_Dal.UpdateTableData("Users",
                                           new String[] { "email" },
                                           new String[] { EscString(email) },
                                           new String[] { "name" },
                                           new String[] { EscString(name) });
            }

            DAL m_Dal;
        }

        /// <summary>
        /// Name/value configuration store: each row has a name and a value in stringvalue or
        /// intvalue, both text columns. Getters treat two rows with one name as an error, and
        /// setters go through DAL.SetSysParam, which updates or inserts.
        /// </summary>
        public sealed class SettingsTable
        {
            /// <summary>
            /// Primary server written only when neither argument of WriteDefaultSettings is given.
            /// </summary>
            const string DEFAULT_SERVER = "www.docvault.example";
            public SettingsTable(DAL dal)
            {
                m_Dal = dal;
            }

            /// <summary>
            /// Returns -1 when the key is missing or its intvalue is empty, so a stored -1 cannot
            /// be told apart from absence. The text is parsed with long.Parse.
            /// </summary>
            public long GetIntSysParam(string key)
            {
                DataTable dt = null;
                dt = m_Dal.QueryTable(ReturnColumns.All, "Settings",
                                           new string[] { "name" },
                                           new string[] { key });

                if (dt == null || dt.Rows.Count == 0)
                {
                    return -1;
                }
                
                else if (dt.Rows.Count > 1)
                {
                    throw new DalException(string.Format("duplicate settings found for key = {0}", key), DalException.ErrorType.UniqueAmbiguity);
                }    

                string val = dt.Rows[0]["intvalue"] as String;
                if (!String.IsNullOrEmpty(val))
                {
                    return long.Parse(val);
                }

                return -1;

            }

            /// <summary>
            /// Returns null for a missing key and for a NULL stringvalue.
            /// </summary>
            public string GetStringSysParam(string key)
            {
                DataTable dt = null;
                dt = m_Dal.QueryTable(ReturnColumns.All, "Settings",
                                           new string[] { "name" },
                                           new string[] { key });

                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                    
                else if(dt.Rows.Count > 1 )
                {
                    throw new DalException(string.Format("duplicate settings found for key = {0}", key), DalException.ErrorType.UniqueAmbiguity);
                }

                return dt.Rows[0]["stringvalue"] as string;
            }

            /// <summary>
            /// Stores the number as text in intvalue; a row created this way has a NULL
            /// stringvalue.
            /// </summary>
            public int SetSysParam(string key, int value)
            {
                return m_Dal.SetSysParam(key, "intvalue", value.ToString());
            }

            /// <summary>
            /// ToString on a string returns the string itself, so a null value throws here before
            /// any SQL runs.
            /// </summary>
            public int SetSysParam(string key, string value)
            {
                return m_Dal.SetSysParam(key, "stringvalue", value.ToString());
            }

            /// <summary>
            /// Removes the row so the getters report absence again (-1 or null).
            /// </summary>
            public int DeleteSystemParameter(string parameterName)
            {
                return m_Dal.DeleteRecordsFromTable("Settings",
                                               new String[] { "name" },
                                               new String[] { parameterName });
            }

            /// <summary>
            /// Resets Settings to a fixed list and returns the rows inserted, 26 on success.
            /// PrimaryServer and EmailServer come from the arguments: with both, the install
            /// property and regServer; with only regServer, it for both; with only the install
            /// property, it as primary and an empty email server; with neither, DEFAULT_SERVER and
            /// an empty email server.
            /// </summary>
            public int WriteDefaultSettings(string regServer, string primaryServerInstallProperty)
            {
                int rows = 0;

                // dbLock plus the transaction keeps other lock holders from seeing the table
                // between the delete and the last insert.
                lock (m_Dal.dbLock)
                {
                    // StartTransaction returns false when a transaction is already open; the
                    // statements then join it, and the CommitTransaction below commits that outer
                    // transaction.
                    m_Dal.StartTransaction();

                    string primaryServer = string.Empty;
                    string emailServer = string.Empty;

                    bool isRegServer = !string.IsNullOrEmpty(regServer);
                    bool isPrimaryServerInstallProperty = !string.IsNullOrEmpty(primaryServerInstallProperty);

                    // The single & evaluates both sides; for two bools already computed this gives
                    // the same result as &&.
                    if (isRegServer & isPrimaryServerInstallProperty)
                    {
                        primaryServer = primaryServerInstallProperty;
                        emailServer = regServer;
                    }
                    else if (isRegServer && !isPrimaryServerInstallProperty) // if client just registered
                    { 
                        primaryServer = regServer;
                        emailServer = regServer;
                    }
                    else if (!isRegServer & isPrimaryServerInstallProperty) // installation done, but client never registered
                    {
                        primaryServer = primaryServerInstallProperty;
                    }
                    else if (!isRegServer && !isPrimaryServerInstallProperty) // full clean install.
                    {
                        primaryServer = DEFAULT_SERVER;
                    }


                    // Every existing setting is removed, including keys written by other code such
                    // as the license migration marker; only the names inserted below remain.
                    m_Dal.DeleteRecordsFromTable("Settings", null, null);

                    // An empty string is bound as empty text, not NULL, so the PrimaryServer and
                    // EmailServer rows always exist after this method.
                    rows += m_Dal.InsertRecordToTable("Settings",
                                                            new String[] { "stringvalue", "name" },
                                                            new String[] { primaryServer, "PrimaryServer" });

                    rows += m_Dal.InsertRecordToTable("Settings",
                                                            new String[] { "stringvalue", "name" },
                                                            new String[] { emailServer, "EmailServer" });

                    rows += m_Dal.InsertRecordToTable("Settings",
                                                            new String[] { "intvalue", "name" },
                                                            new String[] { "30", "WaitForEngineSec" });

                    rows += m_Dal.InsertRecordToTable("Settings",
                                                            new String[] { "intvalue", "name" },
                                                            new String[] { "2000", "ConfirmFirstTimeoutMil" });

                    rows += m_Dal.InsertRecordToTable("Settings",
                                                            new String[] { "intvalue", "name" },
                                                            new String[] { "8000", "ConfirmTimeoutMil"});

                    rows += m_Dal.InsertRecordToTable("Settings",
                                                            new String[] { "intvalue", "name" },
                                                            new String[] { "1", "WithConfirmation"});

                    rows += m_Dal.InsertRecordToTable("Settings",
                                                            new String[] { "stringvalue", "name" },
                                                            new String[] { ";.doc;.xls;.ppt;.pdf;.docx;.xlsx;.pptx;.pps;.ppsx;.rtf;.txt;.eps;.jpg;.jpe;.jpeg;.gif;.bmp;.png;.tif;.tiff;.psd;", 
                                                                            "SupportedUploadFileExt" });

                    rows += m_Dal.InsertRecordToTable("Settings",
                                                            new String[] { "stringvalue", "name" },
                                                            new String[] { "/download/VersionManifest.xml", "VersionManifestURL" });

                    rows += m_Dal.InsertRecordToTable("Settings",
                                                            new String[] { "stringvalue", "name"},
                                                            new String[] { "messages-noreply@mail.docvault.example", "ConfirmSender"});

                    rows += m_Dal.InsertRecordToTable("Settings",
                                                            new String[] { "stringvalue", "name"},
                                                            new String[] { "/documents", "TrackingPageURL"});

                    rows += m_Dal.InsertRecordToTable("Settings",
                                                            new String[] { "stringvalue", "name" },
                                                            new String[] { "/account", "AccoundPageURL" });

                    rows += m_Dal.InsertRecordToTable("Settings",
                                                            new String[] { "stringvalue", "name" },
                                                            new String[] { "/support", "SupportPageURL" });

                    rows += m_Dal.InsertRecordToTable("Settings",
                                                            new String[] { "stringvalue", "name" },
                                                            new String[] { "/FAQ", "HelpPageURL" });

                    rows += m_Dal.InsertRecordToTable("Settings",
                                                            new String[] { "stringvalue", "name" },
                                                            new String[] { "/privacy", "PrivacyPageURL" });

                    rows += m_Dal.InsertRecordToTable("Settings",
                                                            new String[] { "intvalue", "name" },
                                                            new String[] { "30000", "AutoVerificationTimeout" });

                    rows += m_Dal.InsertRecordToTable("Settings",
                                                            new String[] { "intvalue", "name" },
                                                            new String[] { "10", "MaxNumberUploadSuppotedFiles" });

                    rows += m_Dal.InsertRecordToTable("Settings",
                                                            new String[] { "intvalue", "name" },
                                                            new String[] { "3000", "MaxRecipientsNumber" });

                    rows += m_Dal.InsertRecordToTable("Settings",
                                                            new String[] { "intvalue", "name" },
                                                            new String[] { "7200", "EngineCheckFlashCookie" });

                    rows += m_Dal.InsertRecordToTable("Settings",
                                                            new String[] { "intvalue", "name" },
                                                            new String[] { "3600", "EngineUpdateInterval" });

                    rows += m_Dal.InsertRecordToTable("Settings",
                                                            new String[] { "intvalue", "name"},
                                                            new String[] { "18000", "EngineVersionCheckInterval"});

                    rows += m_Dal.InsertRecordToTable("Settings",
                                                            new String[] { "intvalue", "name" },
                                                            new String[] { "3", "EngineIsVerifiedShortInterval" });

                    rows += m_Dal.InsertRecordToTable("Settings",
                                                            new String[] { "intvalue", "name" },
                                                            new String[] { "15", "EngineIsVerifiedShortIntervalLength" });

                    rows += m_Dal.InsertRecordToTable("Settings",
                                                            new String[] { "intvalue", "name" },
                                                            new String[] { "300", "EngineIsVerifiedLongInterval" });

                    rows += m_Dal.InsertRecordToTable("Settings",
                                                            new String[] { "intvalue", "name" },
                                                            new String[] { "1440", "EngineIsVerifiedLongIntervalLength" });

                    rows += m_Dal.InsertRecordToTable("Settings",
                                                            new String[] { "intvalue", "name" },
                                                            new String[] { "3", "EngineMaximumUploads" });

                    rows += m_Dal.InsertRecordToTable("Settings",
                                                            new String[] { "intvalue", "name" },
                                                            new String[] { "18000", "EngineKeysInterval" });

                    // Makes all 26 inserts visible at once.
                    m_Dal.CommitTransaction();
                }
                return rows;
            }

            DAL m_Dal;
        }

        /// <summary>
        /// Upload progress per document id. Every column is declared text, so state, hresult and
        /// failures are written as decimal strings and parsed back when read.
        /// </summary>
        public sealed class UploadsTable
        {
            public UploadsTable(DAL dal)
            {
                m_Dal = dal;
            }

            /// <summary>
            /// A new upload starts with failures "0", which IncreaseUploadFailedAttempts counts up
            /// from.
            /// </summary>
            public int InsertUpload(string docId, int state, int hResult, string url, string processedPath)
            {
                return m_Dal.InsertRecordToTable("Upload",
                                               new String[] { "docid", "state", "hresult", "url", "failures", "processedpath" },
                                               new String[] { docId, state.ToString(), hResult.ToString(), EscString(url), "0", EscString(processedPath) });
            }

            /// <summary>
            /// Returns null for an unknown id and throws UniqueAmbiguity on two rows.
            /// </summary>
            public DataRow GetUploadByDocId(string docId)
            {
                DataTable dt = null;
                dt = m_Dal.QueryTable(ReturnColumns.All, "Upload",
                                           new string[] { "docid" },
                                           new string[] { docId});

                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }

                else if (dt.Rows.Count > 1)
                {
                    throw new DalException("duplicate uploads found for id: " + docId, DalException.ErrorType.UniqueAmbiguity);
                }

                return dt.Rows[0];
            }

            public DataTable GetAllUploads()
            {
                return m_Dal.QueryTable(ReturnColumns.All, "Upload", null, null);
            }

            /// <summary>
            /// state is compared as text, so "2" matches rows written here, which all store the
            /// plain decimal form.
            /// </summary>
            public DataTable GetUploadsByState(int state)
            {
                return m_Dal.QueryTable(ReturnColumns.All, "Upload",
                                            new string[] { "state" },
                                            new string[] { state.ToString() });
            }

            /// <summary>
            /// Rewrites state, hresult and url; processedpath keeps its old value.
            /// </summary>
            public int UpdateUpload(string docId, int state, long hResult, string url)
            {
                return m_Dal.UpdateTableData("Upload",
                                          new String[] { "docid" },
                                          new String[] { docId },
                                          new String[] { "state", "hresult", "url" },
                                          new String[] { state.ToString(), hResult.ToString(), EscString(url) });
            }

            /// <summary>
            /// Same update plus processedpath.
            /// </summary>
            public int UpdateUpload(string docId, int state, long hResult, string url, string processedPath )
            {
                return m_Dal.UpdateTableData("Upload",
                                          new String[] { "docid" },
                                          new String[] { docId },
                                          new String[] { "state", "hresult", "url", "processedpath" },
                                          new String[] { state.ToString(), hResult.ToString(), EscString(url), EscString(processedPath)});
            }

            public int UpdateUploadStatus(string docId, int state)
            {
                return m_Dal.UpdateTableData("Upload",
                                          new String[] { "docid" },
                                          new String[] { docId },
                                          new String[] { "state"},
                                          new String[] { state.ToString() });
            }

            /// <summary>
            /// Removes the Upload row only; the Documents row stays.
            /// </summary>
            public int DeleteUploadByDocId(string docId)
            {
                return m_Dal.DeleteRecordsFromTable("Upload",
                                               new String[] { "docid" },
                                               new String[] { docId});
            }

            public bool UploadExists(string docId)
            {
                return m_Dal.CountTable("Upload",
                        new string[] { "docid" },
                        new string[] { docId}) > 0;
            }

            public int DeleteAllUploads()
            {
                return m_Dal.DeleteRecordsFromTable("Upload", null, null);
            }

            /// <summary>
            /// Read, add one, write back under dbLock so two lock holders cannot both read the same
            /// count. A stored "2" becomes "3"; an empty failures value reads as -1 and returns 0
            /// without writing.
            /// </summary>
            public int IncreaseUploadFailedAttempts(string docId)
            {
                lock (m_Dal.dbLock)
                {
                    long attempts = GetUploadFailedAttempts(docId);

                    if (attempts < 0)
                    {
                        return 0;
                    }
                    attempts++;

                    return m_Dal.UpdateTableData("Upload",
                                              new String[] { "docid" },
                                              new String[] { docId },
                                              new String[] { "failures"},
                                              new String[] { attempts.ToString() });
                }
            }
            /// <summary>
            /// Returns -1 when failures is empty or NULL; otherwise the parsed count.
            /// </summary>
            public long GetUploadFailedAttempts(string docId)
            {
                string attnum = GetUploadByDocId(docId)["failures"] as string;
                if (!String.IsNullOrEmpty(attnum))
                {
                    return long.Parse(attnum);
                }

                return -1;
            }

            /// <summary>
            /// Moves every row in the Uploading state back to Pending, with both UploadStatus
            /// values written as decimal text to match the text state column.
            /// </summary>
            public int SetAllUploadingToPending()
            {
                return m_Dal.UpdateTableData("Upload",
                                          new String[] { "state" },
                                          new String[] { ((int)UploadStatus.Uploading).ToString() },
                                          new String[] { "state" },
                                          new String[] { ((int)UploadStatus.Pending).ToString() });
            }

            /// <summary>
            /// Finds the mail's document ids in Documents, materialises them into a list, then
            /// deletes each one's Upload row; returns the total rows removed.
            /// </summary>
            public int DeleteUploadsByMailId(string mailId)
            {
                int count = 0;

                foreach (string docId in m_Dal.Documents.GetDocumentsInMail(mailId).AsEnumerable().Select(x => x["id"] as string).ToList())
                {
                    count += DeleteUploadByDocId(docId);
                }

                return count;
            }

            DAL m_Dal;
        }

        /// <summary>
        /// Stores user licenses. The license text lives in a file named by a new GUID in the
        /// Licenses folder beside the database, and the Licenses table row holds that file name in
        /// userlicense with email, document id, version, server and a last-update time. Lookups
        /// match the quote-doubled email with case kept and the documentid, plus documentversion
        /// when one is given.
        /// </summary>
        public sealed class EULTable
        {
            public EULTable(DAL dal)
            {
                m_Dal = dal;
            }

            /// <summary>
            /// Saves only when no license exists for that email, document and version, returning 0
            /// if one does. Its parameter order differs from LicenseSaveRaw, which takes the
            /// version third.
            /// </summary>
            public int LicenseSave(string email, string docId, string eul, string mostUpdateDocumentURL, string mostUpdatedDocVersion, string server)
            {
                lock (m_Dal.dbLock)
                {
                    if (LicenseExists(email, docId, mostUpdatedDocVersion))
                    {
                        return 0;
                    }

                    return LicenseSaveRaw(email, docId, mostUpdatedDocVersion, eul, mostUpdateDocumentURL, server);
                }
            }

            /// <summary>
            /// Used both as the table name and as the folder name under the database's directory.
            /// </summary>
            const string LicensesFolderName = "Licenses";
            /// <summary>
            /// Writes the file first, then the row, which stores only the file name;
            /// LicensePathForRow rebuilds the full path from it. LAST_UPDATE_DATE is local time
            /// from DateTime.Now in DATE_FORMAT.
            /// </summary>
            private int LicenseSaveRaw(string email, string docId, string docVersion, string eul, string mostUpdateDocumentURL, string server)
            {
                if (!Directory.Exists(LicensesFolderPath))
                {
                    Directory.CreateDirectory(LicensesFolderPath);
                }

                // A fresh GUID per license means two licenses never share a file, even for the
                // same document and user.
                var fileName = NewUniqueLicenseFileName();         

                File.WriteAllText(Path.Combine(LicensesFolderPath, fileName), eul);

                // docVersion.ToString() on a string returns the same string, so a null version
                // throws at this point.
                return m_Dal.InsertRecordToTable(LicensesFolderName,
                                               new String[] { "email", "documentid", "documentversion", "userlicense", "updateddocumenturl", "SERVER", "LAST_UPDATE_DATE"},
                                               new object[] { EscString(email), docId, docVersion.ToString(),
                                               EscString(fileName),        
                                               EscString(mostUpdateDocumentURL), server,
                                               DateTime.Now.ToString(DAL.DATE_FORMAT,DAL.DATE_PROVIDER)});
            }

            /// <summary>
            /// An empty or null version widens the test to any version of that document for the
            /// email.
            /// </summary>
            public bool LicenseExists(string email, string docId, string docVersion)
            {
                if (String.IsNullOrEmpty(docVersion))
                {
                    return m_Dal.CountTable(LicensesFolderName,
                                   new String[] { "email", "documentid" },
                                   new object[] { EscString(email), docId }) > 0;
                }
                else
                {
                    return m_Dal.CountTable(LicensesFolderName,
                                   new String[] { "email", "documentid", "documentversion" },
                                   new object[] { EscString(email), docId, docVersion }) > 0;
                }
            }

            /// <summary>
            /// Tries three owners in order and returns the first holding a license: for an email of
            /// the form name@domain it checks the whole email, then the domain part, then EVERYONE.
            /// It returns string.Empty when none match.
            /// </summary>
            public string LicenseExistsUserOrDomainOrEveryone(string email, string docId, string docVersion)
            {
                lock (m_Dal.dbLock)
                {
                    if (LicenseExists(email, docId, docVersion))
                    {
                        return string.Copy(email);
                    }
                    // An email without '@' skips the domain step; with several '@' the domain is
                    // everything after the first one.
                    if (email.IndexOf('@') != -1)
                    {
                        var domode = email.Substring(email.IndexOf('@') + 1);
                        if (LicenseExists(domode, docId, docVersion))
                        {
                            return string.Copy(domode);
                        }
                    }
                    if (LicenseExists(EVERYONE, docId, docVersion))
                    {
                        return string.Copy(EVERYONE);
                    }
                    return string.Empty;
                }
            }

            /// <summary>
            /// Finds the row first to learn its file, then deletes rows: every version when
            /// docVersion is empty, only that version otherwise. Anything but exactly one deleted
            /// row is logged; when none was deleted the file stays and 0 is returned. Only the file
            /// of the row LicenseLoad returned is removed.
            /// </summary>
            public int LicenseDelete(string email, string docId, string docVersion = "")
            {
                var row = LicenseLoad(email, docId, docVersion);
                if (row == null)
                {
                    return 0;
                }

                var path = LicensePathForRow(row);
                int rowsAffected;

                // DELETE ONLY FORMAT WITHOUT VERSION
                if(String.IsNullOrEmpty(docVersion))
                {
                    rowsAffected = m_Dal.DeleteRecordsFromTable(LicensesFolderName, new String[] { "email", "documentid" }, 
                                                                      new String[] { EscString(email), docId });
                }
                else
                {
                    rowsAffected = m_Dal.DeleteRecordsFromTable(LicensesFolderName, new string[] { "email", "documentid", "documentversion" },
                                                                      new string[] { EscString(email), docId, docVersion.ToString() });
                }

                if (rowsAffected != 1)
                {
                    Logger.Log.Warn(string.Format("Unexpected - Deleted {0} user licenses with docId={1} email={2} version={3}", 
                                                  rowsAffected, docId, email, docVersion));
                }

                if (rowsAffected == 0)
                {
                    return 0;
                }

                // A file that cannot be deleted is logged and skipped; its row is already gone, so
                // the count still reports it.
                try
                {
                    File.Delete(path);
                }
                catch (Exception ex)
                {
                    Logger.Log.WarnException(string.Format("Failed to delete user license with path={0} docId={1} email={2} version={3}", 
                                                           path, docId, email, docVersion), ex);
                }

                return rowsAffected;
            }

            /// <summary>
            /// File names are collected before the rows are deleted, because the names are gone
            /// once the rows are. If the deleted count differs from the number collected, a warning
            /// is logged and the files are kept. server is quote-doubled but not lowercased.
            /// </summary>
            public int DeleteUserLicenses(string email, string server)
            {
                var licenseFileNames = m_Dal.QueryTable(
                    ReturnColumns.All,
                    LicensesFolderName,
                    new String[] { "email", "SERVER"},
                    new String[] { EscString(email), EscString(server)})
                    .AsEnumerable().Select(licenseRow => licenseRow["userlicense"] as String).ToList();

                var rowsAffected = m_Dal.DeleteRecordsFromTable(LicensesFolderName, new string[] { "email", "SERVER" }, new string[]{ EscString(email), EscString(server)});
                if (rowsAffected != licenseFileNames.Count)
                {
                    Logger.Log.Warn(string.Format("Unexpected - Number of deleted licenses {0} doesn't match number of queried licenses {1} for email={2} on server={3}",
                                                  rowsAffected, licenseFileNames.Count, email, server));
                    return rowsAffected;
                }

                // Each file is deleted on its own, so one failure does not stop the rest.
                foreach (var licenceFileName in licenseFileNames)
                {
                    string licensePath = null;

                    try
                    {
                        licensePath = Path.Combine(LicensesFolderPath, licenceFileName);
                        File.Delete(licensePath);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.WarnException(string.Format("Failed to delete user license with path={0} for email={1} on server={2}",
                                              licensePath, email, server), ex);
                    }
                }

                return rowsAffected;
            }

            /// <summary>
            /// Same collect, delete and remove sequence for every license on one server, across all
            /// emails.
            /// </summary>
            public int DeleteUserLicensesByServer(string server)
            {
                var licenseFileNames = m_Dal.QueryTable(
                    ReturnColumns.All,
                    LicensesFolderName,
                    new String[] { "SERVER" },
                    new String[] { EscString(server) })
                    .AsEnumerable().Select(licenseRow => licenseRow["userlicense"] as String).ToList();

                var rowsAffected = m_Dal.DeleteRecordsFromTable(LicensesFolderName, new string[] { "SERVER" }, new string[] { EscString(server) });
                if (rowsAffected != licenseFileNames.Count)
                {
                    Logger.Log.Warn(string.Format("Unexpected - Number of deleted licenses {0} doesn't match number of queried licenses {1} for server={2}",
                                                  rowsAffected, licenseFileNames.Count, server));
                    return rowsAffected;
                }

                foreach (var licenceFileName in licenseFileNames)
                {
                    string licensePath = null;

                    try
                    {
                        licensePath = Path.Combine(LicensesFolderPath, licenceFileName);
                        File.Delete(licensePath);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.WarnException(string.Format("Failed to delete user license with path={0} on server={1}",
                                              licensePath, server), ex);
                    }
                }

                return rowsAffected;
            }

            /// <summary>
            /// Same sequence for every license of one email, across all servers.
            /// </summary>
            public int DeleteUserLicenses(string email)
            {
                var licenseFileNames = m_Dal.QueryTable(
                    ReturnColumns.All,
                    LicensesFolderName,
                    new String[] { "email" },
                    new String[] { EscString(email) })
                    .AsEnumerable().Select(licenseRow => licenseRow["userlicense"] as String).ToList();

                var rowsAffected = m_Dal.DeleteRecordsFromTable(LicensesFolderName, new string[] { "email", }, new string[] { EscString(email) });
                if (rowsAffected != licenseFileNames.Count)
                {
                    Logger.Log.Warn(string.Format("Unexpected - Number of deleted licenses {0} doesn't match number of queried licenses {1} for email={2}",
                                                  rowsAffected, licenseFileNames.Count, email));
                    return rowsAffected;
                }

                foreach (var licenceFileName in licenseFileNames)
                {
                    string licensePath = null;

                    try
                    {
                        licensePath = Path.Combine(LicensesFolderPath, licenceFileName);
                        File.Delete(licensePath);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.WarnException(string.Format("Failed to delete user license with path={0} for email={1}",
                                              licensePath, email), ex);
                    }
                }

                return rowsAffected;
            }

            /// <summary>
            /// Deletes every row, then every file in the Licenses folder, whether or not a row
            /// named it. A missing folder makes GetFiles throw, which is logged, and the row count
            /// is still returned.
            /// </summary>
            public int DeleteUserLicenses()
            {
                var rowsAffected = m_Dal.DeleteRecordsFromTable(LicensesFolderName, null, null);

                DirectoryInfo di;
                FileInfo[] fileList;

                try
                {
                    di = new DirectoryInfo(LicensesFolderPath);
                    fileList = di.GetFiles();
                }
                catch (Exception ex)
                {
                    Logger.Log.WarnException(string.Format("Failed to get license file infos"), ex);

                    return rowsAffected;
                }

                foreach (var eulFile in fileList)
                {
                    try
                    {
                        eulFile.Delete();
                    }
                    catch (Exception ex2)
                    {
                        Logger.Log.WarnException(string.Format("Failed to delete user license path={0}", eulFile.FullName), ex2);
                    }
                }

                return rowsAffected;
            }

            /// <summary>
            /// Replaces a license: any licenses of that email and document, whatever the version,
            /// are deleted first, then the new one is saved. LicenseSave takes dbLock again, which
            /// works because a C# lock can be re-entered by the thread holding it.
            /// </summary>
            public int LicenseUpdate(string email, string docId, string docVersion, string eul, string mostUpdateDocumentURL, string server)
            {
                lock (m_Dal.dbLock)
                {
                    if (LicenseExists(email, docId, null))
                    {
                        LicenseDelete(email, docId, null); // delete before add to avoid DB conflict
                    }

                    return LicenseSave(email, docId, eul, mostUpdateDocumentURL, docVersion, server);
                }
            }

            /// <summary>
            /// Returns the row and, through license, the file contents; both are null when no row
            /// matches. File.ReadAllText throws if the row's file is missing.
            /// </summary>
            public DataRow LicenseLoad(string email, string docId, string docVersion, out string license)
            {
                var row = LicenseLoad(email, docId, docVersion);
                license = row == null ? null : LicenseContentsForRow(row);
                return row;
            }

            /// <summary>
            /// Rows last updated before the given time, newest first, at most limit rows. The
            /// comparison is on DATE_FORMAT text, which orders like the times it encodes; rows are
            /// written with local time, so a local updatedBefore compares like with like.
            /// </summary>
            public DataTable GetLicensesToUpdate(DateTime updatedBefore, int limit)
            {
              var query = String.Format("SELECT * FROM licenses where last_update_date < '{0}' order by last_update_date desc limit {1}", updatedBefore.ToString(DAL.DATE_FORMAT, DAL.DATE_PROVIDER), limit);
              return m_Dal.QueryTable(query);
            }

            /// <summary>
            /// Return the folder where license files are saved in
            /// </summary>
            private string LicensesFolderPath { get { return Path.Combine(Path.GetDirectoryName(m_Dal.DbPath), LicensesFolderName);  } }

            /// <summary>
            /// Return the full path of the license file for the given DataRow
            /// </summary>
            private string LicensePathForRow(DataRow row)
            {
                // The direct string cast throws on a NULL userlicense.
                string licenseFileName = (string)row["userlicense"];
                return Path.Combine(LicensesFolderPath, licenseFileName);
            }

            /// <summary>
            /// Return the XML string of the license file for the given DataRow
            /// </summary>
            private string LicenseContentsForRow(DataRow row)
            {
                return File.ReadAllText(LicensePathForRow(row));
            }

            /// <summary>
            /// Generate a unique file name
            /// </summary>
            private string NewUniqueLicenseFileName()
            {
                // GUID text with no extension; nothing in the name ties it to the user or
                // document.
                return Guid.NewGuid().ToString();
            }

            /// <summary>
            /// Query the license record
            /// </summary>
            private DataRow LicenseLoad(string email, string docId, string docVersion)
            {
                // Two matches are logged as an error but not thrown, and the first row is
                // returned.
                DataTable dt;
                if (String.IsNullOrEmpty(docVersion))
                {
                    dt = m_Dal.QueryTable(ReturnColumns.All, LicensesFolderName,
                                new String[] { "email", "documentid" },
                                new object[] { EscString(email), docId });
                }
                else
                {
                    dt = m_Dal.QueryTable(ReturnColumns.All, LicensesFolderName,
                                new String[] { "email", "documentid", "documentversion" },
                                new object[] { EscString(email), docId, docVersion.ToString() });
                }

                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }

                if (dt.Rows.Count > 1)
                {
                    Logger.Log.Error("More than one license found for email = {0}, docId = {1}, version = {2}", email, docId, docVersion);
                }

                return dt.Rows[0];
            }

            /// <summary>
            /// Migrate old licences in the DB to files
            /// </summary>
            const string LicensesInFilesMigrationCompleteKeyInSettings = "LicensesInFilesMigrationComplete";
            /// <summary>
            /// One-time move of licenses held inline in the table into files. The Settings marker
            /// is checked first and written only after a successful run, so a failure, logged by
            /// the catch, leaves it unset and the migration runs again on the next call.
            /// </summary>
            internal void MigrateOnceToSaveLicensesInFiles()
            {
                try
                {
                    // if we don't have a value, it is the first migration
                    if (m_Dal.Settings.GetIntSysParam(LicensesInFilesMigrationCompleteKeyInSettings) != -1)
                    {
                        return;
                    }

                    if (!Directory.Exists(LicensesFolderPath))
                    {
                        Directory.CreateDirectory(LicensesFolderPath);
                    }

                    // Inline licenses are rows whose userlicense starts with "<body"; rows already
                    // moved hold a GUID file name and do not match. In LIKE, "%%" acts as one
                    // wildcard, and ASCII case is ignored.
                    var query = String.Format("SELECT * FROM {0} where {1} like '<body%%'",  LicensesFolderName, "userlicense");
                    // QueryTable loads every row into a DataTable, so the delete below does not
                    // affect the rows this loop reads.
                    var licensesInDbToMigrate = m_Dal.QueryTable(query).AsEnumerable();

                    m_Dal.StartTransaction();
                    // Every row is deleted, not only the selected ones; only the rows selected
                    // above are written back, each as a file plus a new row.
                    m_Dal.DeleteRecordsFromTable(LicensesFolderName, null, null);
                    foreach (DataRow row in licensesInDbToMigrate)
                    {
                        string email = (string)row["email"];
                        string docId = (string)row["documentid"];
                        string docVersion = row["documentversion"] as string;
                        string eul = (string)row["userlicense"];
                        string updateDocumentURL = (string)row["updateddocumenturl"];
                        string server = row["SERVER"] as string;

                        if (String.IsNullOrEmpty(server))
                        {
                            // Rows without a server get the host of the license's documenturl;
                            // when that cannot be read the row is not written back.
                            server = ReadHostFromLicense(eul);
                        }

                        if (server != null)
                        {
                            LicenseSaveRaw(email, docId, docVersion, eul, updateDocumentURL, server);
                        }
                    }

                    m_Dal.CommitTransaction();
                    // SQLite cannot VACUUM inside a transaction, so this runs after the commit and
                    // reclaims the space the inline texts used.
                    m_Dal.Vacuum();
                    // Any value other than -1 marks completion, since the check at the top only
                    // tests for -1.
                    m_Dal.Settings.SetSysParam(LicensesInFilesMigrationCompleteKeyInSettings, 1); // arbitrary value
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("Failed to migrate licenses", ex);
                }
            }

            /// <summary>
            /// Parses eul as XML, takes the first documenturl element at any depth and returns the
            /// host part of its URL. Bad XML, a missing element (SelectSingleNode returns null) or
            /// an invalid URL is logged and gives null.
            /// </summary>
            private static string ReadHostFromLicense(string eul)
            {
                string server = null;
                try
                {
                    XmlDocument xml = new XmlDocument();
                    xml.LoadXml(eul);
                    var uri = new Uri(xml.SelectSingleNode("//documenturl").InnerText);
                    server = uri.Host;
                }
                catch (Exception ex)
                {
                  Logger.Log.ErrorException("Failed to parse server from " + eul, ex);
                }

                return server;
            }

            /// <summary>
            /// Empty and NULL versions are left alone, because length(NULL) is NULL and the first
            /// condition needs a length above zero; versions of 30 characters or more are kept as
            /// they are.
            /// </summary>
            internal void ResetNumberVersions()
            {
                // update any version which = toString is less than 30 characters 
                m_Dal.RunNonQuery(String.Format(@"update {0} set {1}='' where length({1}) > 0 and length({1}) < 30;", 
                    LicensesFolderName, 
                    "documentversion"));
            }

            /// <summary>
            /// Deletes the folder and everything in it; failures are swallowed.
            /// </summary>
            public void RemoveLicensesFolderOnUninstall()
            {
                try
                {
                    Directory.Delete(LicensesFolderPath, true);
                }
                catch(Exception )
                {
                    // do nothing - the uninstaller will remove the folder
                }
            }

            DAL m_Dal;

        }

        /// <summary>
        /// Workspaces keyed by (SERVER, ROOM_ID). A NULL LAST_UPDATE_TIME marks a room not yet
        /// synced: GetNewWorkspaces and GetAlreadySyncedWorkspaces split on it, and the
        /// ResetUpdateTimes overloads move rooms back to the new side. RoomExists lowercases the
        /// server; the other methods use it as passed.
        /// </summary>
        public sealed class RoomsTable
        {
            public RoomsTable(DAL dal)
            {
                m_Dal = dal;
            }

            /// <summary>
            /// Server is lowercased here, so it only matches rows whose SERVER was stored
            /// lowercase.
            /// </summary>
            public bool RoomExists(string server, int room)
            {
                return m_Dal.CountTable("Rooms",
                  new string[] { "SERVER", "ROOM_ID" },
                  new object[] { server.ToLower(), room }) > 0;
            }

            /// <summary>
            /// Returns null for an unknown room and for one never synced. The cast relies on the
            /// DATETIME column type being read back as DateTime.
            /// </summary>
            public DateTime? GetLastUpdateTime(string server, int room)
            {
                DataTable dt = null;
                dt = m_Dal.QueryTable(ReturnColumns.All, "Rooms",
                                           new String[] { "SERVER", "ROOM_ID" },
                                           new object[] { server, room });

                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                else if (dt.Rows.Count > 1)
                {
                    throw new DalException(string.Format("duplicate workspaces found with server:{0} and room_id:{1}", server, room), DalException.ErrorType.UniqueAmbiguity);
                }

                if (dt.Rows[0]["LAST_UPDATE_TIME"] != DBNull.Value)
                {
                    return (DateTime?)dt.Rows[0]["LAST_UPDATE_TIME"];
                }

                return null;
            }

            /// <summary>
            /// Stored as DATE_FORMAT text, which moves the room into GetAlreadySyncedWorkspaces.
            /// </summary>
            public int SetLastUpdateTime(string server, int roomId, DateTime lastUpdateTime)
            {
                return m_Dal.UpdateTableData("Rooms",
                    new String[] { "SERVER", "ROOM_ID" },
                    new object[] { server, roomId },
                    new String[] { "LAST_UPDATE_TIME" },
                    new String[] { lastUpdateTime.ToString(DATE_FORMAT, DAL.DATE_PROVIDER) });
            }

            public DataTable GetAllWorkspaces()
            {
                return m_Dal.QueryTable(ReturnColumns.All, "Rooms", null, null);
            }

            /// <summary>
            /// Rooms never synced, or reset by one of the ResetUpdateTimes methods.
            /// </summary>
            public DataTable GetNewWorkspaces()
            {
                return m_Dal.QueryTable(String.Format("select * from {0} where {1} is null", "Rooms", "LAST_UPDATE_TIME"));
            }

            /// <summary>
            /// Complement of GetNewWorkspaces.
            /// </summary>
            public DataTable GetAlreadySyncedWorkspaces()
            {
                return m_Dal.QueryTable(String.Format("select * from {0} where {1} is not null", "Rooms", "LAST_UPDATE_TIME"));
            }

            /// <summary>
            /// Requires the name to match as well, so a room whose name has changed since the
            /// caller read it is not deleted.
            /// </summary>
            public int DeleteRoom(string server, int roomId, string roomName)
            {
                return m_Dal.DeleteRecordsFromTable("Rooms",
                                               new String[] { "ROOM_NAME" , "ROOM_ID", "SERVER"},
                                               new object[] { EscString(roomName), roomId, server});
            }

            /// <summary>
            /// Deletes by server and id alone.
            /// </summary>
            public int DeleteRoom(string server, int roomId)
            {
                return m_Dal.DeleteRecordsFromTable("Rooms",
                                               new String[] { "ROOM_ID", "SERVER"},
                                               new object[] { roomId, server});
            }

            /// <summary>
            /// fsid goes into the SQL as a number; a null capabilities drops ROOT_CAPABILITIES from
            /// the insert.
            /// </summary>
            public int InsertRoom(string server, int roomId, string roomName, UInt64 fsid, string capabilities)
            {
                return m_Dal.InsertRecordToTable("Rooms",
                                               new String[] { "SERVER", "ROOM_ID", "ROOM_NAME", "LOCAL_ID", "ROOT_CAPABILITIES" },
                                               new object[] { server, roomId, EscString(roomName), fsid, capabilities});
            }

            /// <summary>
            /// Stores the lowercased, quote-doubled path; LOCAL_ID and ROOT_CAPABILITIES are not
            /// set.
            /// </summary>
            public int InsertRoomEx(string server, int roomId, string roomName, String path)
            {
                return m_Dal.InsertRecordToTable("Rooms",
                                               new String[] { "SERVER", "ROOM_ID", "ROOM_NAME", "FULL_PATH" },
                                               new object[] { server, roomId, EscString(roomName), EscString(path).ToLower() });
            }

            /// <summary>
            /// The UInt64 is written into the SQL as a number.
            /// </summary>
            public int UpdateRoomFSID(string server, int roomID, UInt64 fsid)
            {
                return m_Dal.UpdateTableData("Rooms",
                                               new String[] { "SERVER", "ROOM_ID" },
                                               new object[] { server, roomID },
                                               new String[] { "LOCAL_ID" },
                                               new object[] { fsid });
            }

            /// <summary>
            /// The new name is quote-doubled and collapsed again when bound, so the stored text
            /// equals the argument.
            /// </summary>
            public int UpdateRoomName(string server, int roomId, string newName)
            {
                return m_Dal.UpdateTableData("Rooms",
                                             new String[] { "SERVER", "ROOM_ID" },
                                             new object[] { server, roomId },
                                             new String[] { "ROOM_NAME" },
                                             new object[] { EscString(newName) });
            }

            /// <summary>
            /// The column slot holds the expression lower(LOCAL_ID), which works because the where
            /// builder appends names as written; the id is compared as its decimal text.
            /// </summary>
            public DataRow GetRoomByFSID(string server, UInt64 fsid)
            {
                DataTable dt = null;
                dt = m_Dal.QueryTable(ReturnColumns.All, "Rooms",
                                           new string[] { "SERVER", String.Format("lower({0})", "LOCAL_ID") },
                                           new string[] { server, fsid.ToString() });


                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                else if (dt.Rows.Count > 1)
                {
                    throw new DalException(string.Format("duplicate workspaces found with server:{0} and room:{1}", server, fsid), DalException.ErrorType.UniqueAmbiguity);
                }

                return dt.Rows[0];
            }

            /// <summary>
            /// Case-insensitive by name: the column is lowercased with lower() and the argument
            /// with ToLower. ROOM_ID comes back as Int64 and is narrowed to int.
            /// </summary>
            public int? GetRoomId(string server, string roomName)
            {
                DataTable dt = null;
                dt = m_Dal.QueryTable(ReturnColumns.All, "Rooms",
                                           new string[] { "SERVER", String.Format("lower({0})", "ROOM_NAME") },
                                           new string[] { server, EscString(roomName.ToLower()) });


                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                else if (dt.Rows.Count > 1)
                {
                    throw new DalException(string.Format("duplicate workspaces found with server:{0} and room:{1}", server, roomName), DalException.ErrorType.UniqueAmbiguity);
                }

                return (int)(Int64)dt.Rows[0]["ROOM_ID"];
            }

            /// <summary>
            /// Empty where arrays give no where clause, so every room on every server becomes new.
            /// </summary>
            public int ResetUpdateTimes()
            {
                return m_Dal.UpdateTableData("Rooms",
                                          new String[] {},
                                          new String[] {},
                                          new String[] { "LAST_UPDATE_TIME" },
                                          new Object[] { null});
            }

            /// <summary>
            /// Marks as new every room that has at least one document with an annotations date. The
            /// subquery compares ROOM_ID only, so a room id used on two servers is reset on both.
            /// </summary>
            public int ResetAnnotatedRoomDates()
            {
                var query = string.Format("update {0} set {1}=null where {2} IN (select {3} from {4} where {5} is not null)",
                        "Rooms", 
                        "LAST_UPDATE_TIME", 
                        "ROOM_ID", 
                        "ROOM_ID", 
                        "SYNC_DOCUMENT", 
                        "ANNOTATIONS_DATE");

                return m_Dal.RunNonQuery(query);
            }

            /// <summary>
            /// Every room of one server becomes new.
            /// </summary>
            public int ResetUpdateTimes(string server)
            {
                return m_Dal.UpdateTableData("Rooms",
                                          new String[] { "SERVER" },
                                          new object[] { server },
                                          new String[] { "LAST_UPDATE_TIME" },
                                          new Object[] { null });
            }

            /// <summary>
            /// One room becomes new.
            /// </summary>
            public int ResetUpdateTimes(string server, int room)
            {
                return m_Dal.UpdateTableData("Rooms",
                                          new String[] { "SERVER", "ROOM_ID" },
                                          new object[] { server, room },
                                          new String[] { "LAST_UPDATE_TIME" },
                                          new Object[] { null });
            }


            /// <summary>
            /// No filter: removes every room of every server.
            /// </summary>
            public int DeleteAll()
            {
                return m_Dal.DeleteRecordsFromTable("Rooms", null, null);
            }

            /// <summary>
            /// Returns null for an unknown room and throws on two rows.
            /// </summary>
            public DataRow GetRoomById(int roomId, string server)
            {
                DataTable dt = null;
                dt = m_Dal.QueryTable(ReturnColumns.All, "Rooms",
                                           new string[] { "SERVER", "ROOM_ID" },
                                           new object[] { server, roomId });


                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                else if (dt.Rows.Count > 1)
                {
                    throw new DalException(string.Format("duplicate workspaces found with server:{0} and room:{1}", server, roomId), DalException.ErrorType.UniqueAmbiguity);
                }

                return dt.Rows[0];

            }
            /// <summary>
            /// Moves every room of one server to a new server name in one update.
            /// </summary>
            public int UpdateServerNameForAllRoomsByServer(string server, string newServer)
            {
              return m_Dal.UpdateTableData("Rooms", 
                new string[] { "SERVER" }, 
                new object[] { server }, 
                new string[] { "SERVER" }, 
                new object[] { newServer });
            }

            /// <summary>
            /// roomId arrives as a string and is bound as text; SQLite applies the INTEGER column's
            /// numeric affinity to it in the comparison, so "5" matches ROOM_ID 5. Rooms with that
            /// id on every server are changed.
            /// </summary>
            public int UpdateServerNameByRoomId(string roomId, string newServer)
            {
              return m_Dal.UpdateTableData("Rooms", 
                new string[] { "ROOM_ID" }, 
                new string[] { roomId }, 
                new string[] { "SERVER" }, 
                new object[] { newServer });
            }

            /// <summary>
            /// Rewrites ROOT_CAPABILITIES for one room; returns 0 when it is unknown.
            /// </summary>
            public int UpdateRootCapabilities(int roomId, string server, string capabilities)
            {
                return m_Dal.UpdateTableData("Rooms",
                                             new String[] { "SERVER", "ROOM_ID" },
                                             new object[] { server, roomId },
                                             new String[] { "ROOT_CAPABILITIES" },
                                             new object[] { capabilities });
            }

            DAL m_Dal;
        }

        #endregion //tables

        /// <summary>
        /// Raised synchronously on the calling thread by ReportLocalIdAdded.
        /// </summary>
        public event LocalIdAddedHandler LocalIdAdded;

        /// <summary>
        /// Raised synchronously by ReportDatabaseUpgraded with the version it receives.
        /// </summary>
        public event DatabaseUpgradedHandler DatabaseUpgraded;

        /// <summary>
        /// Each table wrapper below is created on first use and then kept. The null check is not
        /// synchronised, but the wrappers hold nothing except the DAL reference, so an extra
        /// instance made by a race behaves the same.
        /// </summary>
        private BlockedPrintDriversTable m_BlockedPrinterDriversTable;
        public BlockedPrintDriversTable BlockedPrintDrivers
        {
            get
            {
                if (null == m_BlockedPrinterDriversTable)
                {
                    m_BlockedPrinterDriversTable = new BlockedPrintDriversTable(this);
                }
                return m_BlockedPrinterDriversTable;
            }
        }

        private DocumentTrackingReportsTable m_TrackingTable;
        public DocumentTrackingReportsTable DocumentTrackingReports
        {
            get
            {
                if (null == m_TrackingTable)
                {
                    m_TrackingTable = new DocumentTrackingReportsTable(this);
                }
                return m_TrackingTable;
            }
        }

        private ExchangePermissionsTable m_ExchangePermissions;
        public ExchangePermissionsTable ExchangePermissions
        {
            get
            {
                if (null == m_ExchangePermissions)
                {
                    m_ExchangePermissions = new ExchangePermissionsTable(this);
                }
                return m_ExchangePermissions;
            }
        }

        private ManualUploadsTable m_table;
        public ManualUploadsTable ManualUploads
        {
            get
            {
                if (m_table == null)
                {
                    m_table = new ManualUploadsTable(this);
                }
                return m_table;
            }
        }

        private RoomsInitialStateTable m_RoomsInitialStateTable;
        public RoomsInitialStateTable RoomsInitialState
        {
            get
            {
                if (null == m_RoomsInitialStateTable)
                {
                    m_RoomsInitialStateTable = new RoomsInitialStateTable(this);
                }
                return m_RoomsInitialStateTable;
            }
        }

        private SyncFolders m_SyncFoldersTable;
        public SyncFolders SyncDirs
        {
            get
            {
                if (null == m_SyncFoldersTable)
                {
                    m_SyncFoldersTable = new SyncFolders(this);
                }
                return m_SyncFoldersTable;
            }
        }

        private ServerTable m_ServerTable;
        public ServerTable Servers
        {
            get
            {
                if (null == m_ServerTable)
                {
                    m_ServerTable = new ServerTable(this);
                }
                return m_ServerTable;
            }
        }

        private KeysTable m_KeysTable;
        public KeysTable Keys
        {
            get
            {
                if (null == m_KeysTable)
                {
                    m_KeysTable = new KeysTable(this);
                }
                return m_KeysTable;
            }
        }

        private SyncDocuments m_SyncDocsTable;
        public SyncDocuments SyncDocs
        {
            get
            {
                if (null == m_SyncDocsTable)
                {
                    m_SyncDocsTable = new SyncDocuments(this);
                }
                return m_SyncDocsTable;
            }
        }

        private SyncRootsTable m_SyncRootsTable;
        public SyncRootsTable SyncRoots
        {
            get
            {
                if (null == m_SyncRootsTable)
                {
                    m_SyncRootsTable = new SyncRootsTable(this);
                }
                return m_SyncRootsTable;
            }
        }

        private RegistrationTable m_RegistrationTable;
        public RegistrationTable Registrations
        {
            get
            {
                if (null == m_RegistrationTable)
                {
                    m_RegistrationTable = new RegistrationTable(this);
                }
                return m_RegistrationTable;
            }
        }

        private DocumentsTable m_DocumentsTable;
        public DocumentsTable Documents
        {
            get
            {
                if (null == m_DocumentsTable)
                {
                    m_DocumentsTable = new DocumentsTable(this);
                }
                return m_DocumentsTable;
            }
        }

        private PermissionsTable m_PermissionsTable;
        public PermissionsTable Permissions
        {
            get
            {
                if (null == m_PermissionsTable)
                {
                    m_PermissionsTable = new PermissionsTable(this);
                }

                return m_PermissionsTable;
            }
        }

        private TempUpload m_TmpUploadsTable;
        public TempUpload TempUploads
        {
            get
            {
                if (null == m_TmpUploadsTable)
                {
                    m_TmpUploadsTable = new TempUpload(this);
                }
                return m_TmpUploadsTable;
            }
        }

        private UniqueIdTable m_UniqueIdTable;
        public UniqueIdTable UniqueIds
        {
            get
            {
                if(null == m_UniqueIdTable)
                {
                    m_UniqueIdTable = new UniqueIdTable(this);
                }
                return m_UniqueIdTable;
            }
        }
        private UserFlagsTable m_UserFlagsTable;
        public UserFlagsTable UserFlags
        {
            get
            {
                if (null == m_UserFlagsTable)
                {
                    m_UserFlagsTable = new UserFlagsTable(this);
                }
                return m_UserFlagsTable;
            }
        }

        private UsersTable m_UsersTable;
        public UsersTable Users
        {
            get
            {
                if (null == m_UsersTable)
                {
                    m_UsersTable = new UsersTable(this);
                }
                return m_UsersTable;
            }
        }

        private SettingsTable m_SettingsTable;
        public SettingsTable Settings
        {
            get
            {
                if (null == m_SettingsTable)
                {
                    m_SettingsTable = new SettingsTable(this);
                }
                return m_SettingsTable;
            }
        }

        private UploadsTable m_UploadsTable;
        public UploadsTable Uploads
        {
            get
            {
                if (null == m_UploadsTable)
                {
                    m_UploadsTable = new UploadsTable(this);
                }
                return m_UploadsTable;
            }
        }

        private EULTable m_EULTable;
        public EULTable Licenses
        {
            get
            {
                if (null == m_EULTable)
                {
                    m_EULTable = new EULTable(this);
                }
                return m_EULTable;
            }
        }

        /// <summary>
        /// Name written into UniqueID rows by InsertMacAddress and matched by GetAllMacAddresses.
        /// </summary>
        private const string MAC_ADDRESS = "MacAddress";
        private const string USERNAME = "username";
        private const string CLIENT_ID = "clientid";
        /// <summary>
        /// Owner value tried last by LicenseExistsUserOrDomainOrEveryone, after the email and its
        /// domain.
        /// </summary>
        private const string EVERYONE = "everyone";

        #region Date format
        /// <summary>
        /// Text form for every date this class writes: four-digit year, month, day, a literal T,
        /// then 24-hour time to the second. Every field is zero-padded, so text order matches time
        /// order; fractions of a second and the time zone are not written.
        /// </summary>
        public const string DATE_FORMAT = "yyyy-MM-ddTHH:mm:ss";
        /// <summary>
        /// A DateTimeFormatInfo built with its parameterless constructor is culture-independent, so
        /// the formatted text does not change with the machine's regional settings.
        /// </summary>
        public static readonly IFormatProvider DATE_PROVIDER = new System.Globalization.DateTimeFormatInfo();
        #endregion

        /// <summary>
        /// Path given to the constructor; OpenDB, BackUp and the license folder are all derived
        /// from it.
        /// </summary>
        private string m_dbPath;
        /// <summary>
        /// Null when opening failed; every command then goes through CreateCommand, which throws a
        /// DalException.
        /// </summary>
        private SQLiteConnection m_Connection;
        /// <summary>
        /// The open transaction, if any. CreateCommand enlists each new command in it, and only one
        /// can be open at a time.
        /// </summary>
        private SQLiteTransaction m_Transaction;

        /// <summary>
        /// Static, so it serialises ExecuteNonQuery calls of every DAL instance in the process, not
        /// only this one; reads do not take it.
        /// </summary>
        private static object s_WriteLockObject = new object();

        /// <summary>
        /// Per-instance lock taken by read-then-write sequences (upserts, counters, replace-all
        /// operations) so they do not interleave. The nested table classes reach it through m_Dal
        /// because nested types may use private members of their enclosing class.
        /// </summary>
        private object dbLock = new object();

        private RoomsTable m_RoomsTable;
        public RoomsTable Rooms
        {
            get
            {
                if (null == m_RoomsTable)
                {
                    m_RoomsTable = new RoomsTable(this);
                }
                return m_RoomsTable;
            }
        }

        /// <summary>
        /// Opens the connection at once. A failure is logged, not thrown, and leaves IsValid false.
        /// useJournal true selects SQLite's default journal mode, false selects write-ahead
        /// logging.
        /// </summary>
        public DAL(string dbPath, bool useJournal)
        {
            m_dbPath = dbPath;

            OpenDB(useJournal);
            
        }
        /// <summary>
        /// Uses write-ahead logging.
        /// </summary>
        public DAL(string dbPath):this(dbPath,false)
        {}
        


        public String DbPath
        {
            get { return m_dbPath; }
        }
        
        /// <summary>
        /// True whenever a connection object exists; it is set to null only by a failed open.
        /// </summary>
        public bool IsValid
        {
            get { return m_Connection != null; }
        }

        /// <summary>
        /// Column list for the structured QueryTable: every column, or a single count(*).
        /// </summary>
        internal enum ReturnColumns
        {
            All = 0,
            Count = 1
        }

        /// <summary>
        /// CountTable also uses this text as the name of the result column it reads.
        /// </summary>
        private static string VerbToText(ReturnColumns v)
        {
            switch (v)
            {
                case ReturnColumns.All:
                    return "*";
                case ReturnColumns.Count:
                    return "count(*)";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Quote character to put around a value in SQL text: a single quote for strings, nothing
        /// for other types.
        /// </summary>
        private static string GetPrefix(Object value)
        {
            if (value is String)
            {
                return "'";
            }
            return "";
        }

        /// <summary>
        /// For text columns that hold flags, such as Registration.isverified.
        /// </summary>
        private static string BoolToString(bool value)
        {
            return value ? "1" : "0";
        }

        /// <summary>
        /// For INTEGER flag columns, whose values are written into the SQL as numbers.
        /// </summary>
        private static int BoolToInt(bool value)
        {
            return value ? 1 : 0;
        }

        /// <summary>
        /// Doubles every single quote, the SQL way to write a quote inside a literal: "it's"
        /// becomes "it''s". A null stays null, which the insert builder treats as a missing value
        /// and the update builder writes as NULL.
        /// </summary>
        private static string EscString(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// At least one character, all letters, digits or underscores; char.IsLetterOrDigit also
        /// accepts non-ASCII letters. BackUp checks table names with it before putting them on a
        /// command line.
        /// </summary>
        private static bool IsPlainIdentifier(string value)
        {
            return !string.IsNullOrEmpty(value) && value.All(c => char.IsLetterOrDigit(c) || c == '_');
        }

        /// <summary>
        /// Accepts what long.TryParse accepts under the current culture, including a leading sign
        /// and surrounding white space: "-3" and " 12" pass, "12a" does not. BackUp uses it to
        /// choose which room ids to write into SQL.
        /// </summary>
        private static bool IsNumericId(string value)
        {
            long parsed;
            return long.TryParse(value, out parsed);
        }

        /// <summary>
        /// Drops each null value and the column name at the same index, walking the indexes from
        /// the end so earlier positions stay valid. For values [a, null, b, null] it removes index
        /// 3, then 1, leaving names and values from positions 0 and 2.
        /// </summary>
        private static void RemoveNullFields(List<string> columnNames, List<object> columnValues)
        {
            List<int> indexesToRemove = new List<int>();

            for (int i = 0; i < columnValues.Count; i++)
            {
                if (columnValues[i] == null)
                {
                    indexesToRemove.Add(i);
                }
            }

            indexesToRemove.Reverse();

            foreach (int index in indexesToRemove)
            {
                columnNames.RemoveAt(index);
                columnValues.RemoveAt(index);
            }
        }

        /// <summary>
        /// String values may arrive in SQL literal form (quotes doubled by EscString). Renders a value
        /// as a quoted literal with that same meaning.
        /// </summary>
        private static string ToLiteral(object value)
        {
            // Collapsing "''" first and doubling again makes the result the same whether or not
            // the caller escaped: "it's" and "it''s" both give 'it''s'. Non-strings, numbers among
            // them, go through String.Concat, so a null becomes empty text.
            string text = value as string;
            if (text == null)
            {
                return String.Concat(value);
            }
            return "'" + EscString(text.Replace("''", "'")) + "'";
        }

        /// <summary>
        /// Binds a string value to the command as a parameter with the same meaning as its literal form
        /// and returns the parameter name; other values are rendered as they are.
        /// </summary>
        private static string BindValue(SQLiteCommand cmd, object value)
        {
            string text = value as string;
            if (text == null)
            {
                return String.Concat(value);
            }
            // Parameter names count up from the parameters already on the command, so the first
            // string bound is @p0 and the next @p1, in the order the builder reaches the values.
            // As in ToLiteral, "''" is collapsed first, so an escaped and an unescaped string bind
            // the same value.
            string name = "@p" + cmd.Parameters.Count;
            cmd.Parameters.AddWithValue(name, text.Replace("''", "'"));
            return name;
        }

        /// <summary>
        /// Literal form, for SQL text that has no command to bind to.
        /// </summary>
        private static void CreateWhereBlock(StringBuilder sb, string[] columnNames, Object[] columnValues)
        {
            CreateWhereBlock(sb, columnNames, columnValues, ToLiteral);
        }

        /// <summary>
        /// Appends " where c1 = v1 and c2 = v2". Null or empty names add nothing, so the statement
        /// applies to every row. Names are appended as written, which lets callers pass qualified
        /// names or expressions. A length mismatch throws SizeMismatch; values are not read when
        /// there are no names.
        /// </summary>
        private static void CreateWhereBlock(StringBuilder sb, string[] columnNames, Object[] columnValues, Func<object, string> formatValue)
        {
            if (columnNames == null || columnNames.Length == 0)
            {
                return;
            }

            if (columnNames.Length != columnValues.Length)
            {
                throw new DalException("Sizes of columns and values arrays do not match", DalException.ErrorType.SizeMismatch);
            }

            sb.Append(" where ");
            for (int i = 0; i < columnNames.Length; i++)
            {
                sb.Append(columnNames[i]);
                sb.Append(" = ");
                sb.Append(formatValue(columnValues[i]));
                if (i < columnValues.Length - 1)
                    sb.Append(" and ");
            }
        }

        /// <summary>
        /// Any failure, including a null m_Connection after a failed open, is rethrown as
        /// DalException.
        /// </summary>
        protected SQLiteCommand CreateCommand()
        {
            try
            {
                SQLiteCommand cmd = m_Connection.CreateCommand();

                if (m_Transaction != null)
                {
                    cmd.Transaction = m_Transaction;
                }

                return cmd;
            }
            catch (Exception e)
            {
                throw new DalException(e);
            }
        }

        /// <summary>
        /// Runs arbitrary SQL text and loads the whole result into a new DataTable. Errors are
        /// logged with the query text and rethrown as DalException, so on success the result is
        /// never null.
        /// </summary>
        internal DataTable QueryTable(string query)
        {
            DataTable dt = null;

            try
            {
                using (var cmd = CreateCommand())
                {
                    cmd.CommandText = query;
                    using (var rd = cmd.ExecuteReader())
                    {
                        dt = new DataTable();
                        dt.Load(rd);
                        rd.Close();
                    }
                }
                return dt;
            }
            catch (Exception e)
            {
                DalException de = new DalException(e);
                Logger.Log.LogException(LogLevel.Error, "Exception caught while attempting to perform query: " + query, de);
                throw de;
            }
        }

        /// <summary>
        /// Builds "select * from T where ...", or select count(*), with strings bound as parameters
        /// and other values inlined. The logged query shows parameter names, not their values.
        /// </summary>
        internal DataTable QueryTable(ReturnColumns columns, string tableName, string[] columnNames, Object[] columnValues)
        {
            DataTable dt = null;

            var query = String.Empty;

            try
            {
                using (var cmd = CreateCommand())
                {
                    StringBuilder sb = new StringBuilder("select ");
                    sb.Append(VerbToText(columns));
                    sb.Append(" from ");
                    sb.Append(tableName);
                    CreateWhereBlock(sb, columnNames, columnValues, v => BindValue(cmd, v));
                    query = sb.ToString();

                    cmd.CommandText = query;
                    using (var rd = cmd.ExecuteReader())
                    {
                        dt = new DataTable();
                        dt.Load(rd);
                        rd.Close();
                    }
                }

                return dt;
            }
            catch (Exception e)
            {
                DalException de = new DalException(e);
                Logger.Log.LogException(LogLevel.Error, "Exception caught while attempting to perform query: " + query, de);
                throw de;
            }
        }

        /// <summary>
        /// count(*) always yields one row, zero when nothing matches, and SQLite returns it as
        /// Int64, so reading row 0 under the name "count(*)" and unboxing to long works for any
        /// filter.
        /// </summary>
        internal long CountTable(string tableName, string[] columnNames, Object[] columnValues)
        {

            DataTable dt = QueryTable(ReturnColumns.Count, tableName, columnNames, columnValues);

            return (long)(dt.Rows[0][VerbToText(ReturnColumns.Count)]);
        }

        internal long CountTable(string tableName)
        {
            return CountTable(tableName, null, null);
        }

        /// <summary>
        /// Strings are bound on the command as CreateInsertQuery reaches them; the insert then runs
        /// under the process-wide write lock. Returns the affected row count, 1 for a successful
        /// single-row insert.
        /// </summary>
        internal int InsertRecordToTable(string tableName, string[] columnNames, Object[] columnValues)
        {
            string query = null;
            try
            {
                int rows = 0;

                using (var cmd = CreateCommand())
                {
                    query = CreateInsertQuery(tableName, columnNames, columnValues, v => BindValue(cmd, v));
                    cmd.CommandText = query;
                    Logger.Log.Info("Attempting to perform insert command on table: " + tableName);

                    lock (s_WriteLockObject)
                    {
                        rows = cmd.ExecuteNonQuery();
                    }
                    Logger.Log.Debug("result = " + rows);
                }

                return rows;
            }
            catch (Exception e)
            {
                DalException de = new DalException(e);
                Logger.Log.LogException(LogLevel.Error, "Exception caught while attempting to perform insert command on table: " + tableName, de);
                throw de;
            }
        }

        /// <summary>
        /// Literal variant returning SQL text with ToLiteral rendering; nothing is bound, so the
        /// text can run on any command, for instance in RunBatchNonQuery.
        /// </summary>
        internal string CreateInsertQuery(string tableName, string[] columnNames, Object[] columnValues)
        {
            return CreateInsertQuery(tableName, columnNames, columnValues, ToLiteral);
        }

        /// <summary>
        /// Null values are dropped with their column names before the SQL is built, so those
        /// columns take their defaults. With no column names the text is just "insert into T" with
        /// no values part. The size check compares the arrays as given, before filtering.
        /// </summary>
        private static string CreateInsertQuery(string tableName, string[] columnNames, Object[] columnValues, Func<object, string> formatValue)
        {
            var sb = new StringBuilder("insert into ");
            sb.Append(tableName);
            if (columnNames != null && columnNames.Length != 0)
            {
                var filteredColumnNames = new List<string>(columnNames);
                var filteredColumnValues = new List<object>(columnValues);

                RemoveNullFields(filteredColumnNames, filteredColumnValues);

                if (columnNames.Length != columnValues.Length)
                {
                    throw new DalException("Sizes of columns and values arrays do not match", DalException.ErrorType.SizeMismatch);
                }

                sb.Append("(");
                for (int i = 0; i < filteredColumnNames.Count; i++)
                {
                    sb.Append(filteredColumnNames[i]);
                    if (i < filteredColumnNames.Count - 1)
                        sb.Append(", ");
                }
                sb.Append(") values (");
                for (int i = 0; i < filteredColumnValues.Count; i++)
                {
                    sb.Append(formatValue(filteredColumnValues[i]));
                    if (i < filteredColumnValues.Count - 1)
                        sb.Append(", ");
                }
                sb.Append(");");
            }
            
            var query = sb.ToString();

            return query;
        }
        
        /// <summary>
        /// Builds "update T set a = v, ... where ...": null values become the keyword null, strings
        /// are bound and other values inlined. Null or empty id arrays update every row, which
        /// ResetUpdateTimes and ResetAnnotationsDates use. Returns the affected count, 0 when
        /// nothing matched, which is how SetUserFlag and SetSysParam know to insert.
        /// </summary>
        internal int UpdateTableData(string tableName, string[] idColumnNames, Object[] idColumnValues, string[] updateColumnNames, Object[] updateColumnValues)
        {
            string query = null;
            try
            {
                int rows = 0;

                using (var cmd = CreateCommand())
                {
                    StringBuilder sb = new StringBuilder("update ");
                    sb.Append(tableName);

                    if (updateColumnNames != null && updateColumnNames.Length != 0)
                    {
                        if (updateColumnNames.Length != updateColumnValues.Length)
                        {
                            throw new DalException("Sizes of columns and values arrays do not match", DalException.ErrorType.SizeMismatch);
                        }

                        sb.Append(" set ");
                        for (int i = 0; i < updateColumnNames.Length; i++)
                        {
                            sb.Append(updateColumnNames[i]);
                            sb.Append(" = ");
                            if (updateColumnValues[i] != null)
                            {
                                sb.Append(BindValue(cmd, updateColumnValues[i]));
                            }
                            else
                            {
                                sb.Append("null");
                            }
                            if (i < updateColumnNames.Length - 1)
                                sb.Append(", ");
                        }
                    }
                    CreateWhereBlock(sb, idColumnNames, idColumnValues, v => BindValue(cmd, v));
                    sb.Append(";");
                    query = sb.ToString();

                    cmd.CommandText = query;
                    Logger.Log.Info("Attempting to perform update command on table: " + tableName);

                    lock (s_WriteLockObject)
                    {
                        rows = cmd.ExecuteNonQuery();
                    }

                    Logger.Log.Debug("result = " + rows);
                }

                return rows;
            }
            catch (Exception e)
            {
                DalException de = new DalException(e);
                Logger.Log.LogException(LogLevel.Error, "Exception caught while attempting to perform update command on table: " + tableName, de);
                throw de;
            }
        }

        /// <summary>
        /// With null or empty filters the where clause is left out and every row is deleted;
        /// ClearTable and the DeleteAll methods use this. Unlike insert and update, the full query
        /// text is logged before it runs.
        /// </summary>
        internal int DeleteRecordsFromTable(string tableName, string[] columnNames, Object[] columnValues)
        {
            string query = null;
            try
            {
                int rows = 0;

                using (var cmd = CreateCommand())
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(String.Format("delete from {0}", tableName));
                    CreateWhereBlock(sb, columnNames, columnValues, v => BindValue(cmd, v));
                    sb.Append(";");
                    query = sb.ToString();

                    cmd.CommandText = query;
                    Logger.Log.Info("Attempting to perform command: " + query);
                    lock (s_WriteLockObject)
                    {
                        rows = cmd.ExecuteNonQuery();
                    }
                    Logger.Log.Debug("result = " + rows);
                    
                }

                return rows;
            }
            catch (Exception e)
            {
                DalException de = new DalException(e);
                Logger.Log.LogException(LogLevel.Error, "Exception caught while attempting to perform command: " + query, de);
                throw de;
            }
        }

        /// <summary>
        /// Update first, insert when no row changed, all under dbLock so another lock holder cannot
        /// insert the same name between the two steps. Returns the rows written by whichever
        /// statement ran last.
        /// </summary>
        internal int SetUserFlag(string flagName, string value) {
            int rows = -1;

            lock (dbLock)
            {
                // try to UPDATE
                rows = UpdateTableData("UserFlags",
                                       new String[] { "name" },
                                       new String[] { flagName },
                                       new String[] { "intvalue" },
                                       new String[] { value });

                // if no rows updated, create one
                if (rows < 1)
                {
                    rows = InsertRecordToTable("UserFlags",
                                               new String[] { "name", "intvalue" },
                                               new String[] { flagName, value });
                }
            }
            return rows;
        }

        /// <summary>
        /// Same update-then-insert pattern for Settings, writing into columnName; on insert the
        /// other value column stays NULL.
        /// </summary>
        internal int SetSysParam(string key, string columnName, string value)
        {
            int rows = -1;

            lock (dbLock)
            {
                // try to UPDATE
                rows = UpdateTableData("Settings",
                                       new String[] { "name" },
                                       new String[] { key },
                                       new String[] { columnName },
                                       new String[] { value });

                // if no rows updated, create one
                if (rows < 1)
                {
                    rows = InsertRecordToTable("Settings",
                                               new String[] { "name", columnName },
                                               new String[] { key, value });
                }
            }
            return rows;
        }

        /// <summary>
        /// The connection string carries the data source, the journal mode and a Cache Size
        /// setting; the path goes in as given. Any failure is logged and leaves m_Connection null
        /// instead of throwing.
        /// </summary>
        private void OpenDB(bool useJournal)
        {
            try
            {
                // assign PRAGMA parameters 
                string journalMode = useJournal ? "Default" : "WAL"; // write-ahead_log https://www.sqlite.org/wal.html
                string connectionString = String.Format("Data Source={0}; Journal Mode={1}; Cache Size=20000;", this.m_dbPath, journalMode);
                m_Connection = new SQLiteConnection(connectionString);
                m_Connection.Open();
            }
            catch (Exception ex)
            {
                Logger.Log.LogException(LogLevel.Error, "Failed to connect to DB in path: " + m_dbPath, ex);
                m_Connection = null;
            }
        }

        /// <summary>
        /// Closes an open connection; close errors are logged, never thrown.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (IsValid)
                {
                    m_Connection.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Log.LogException(LogLevel.Error, "Failed to close connection to DB", ex);
            }
        }

        /// <summary>
        /// Returns false and changes nothing when a transaction is already open; callers then run
        /// inside the existing one.
        /// </summary>
        public bool StartTransaction()
        {
            if (m_Transaction != null)
            {
                return false;
            }

            Logger.Log.Info("Starting transaction");
            m_Transaction = m_Connection.BeginTransaction();

            return true;
        }

        /// <summary>
        /// Commits and disposes the open transaction, then clears the field, after which new
        /// commands run in autocommit. If Commit throws, the field keeps the transaction and the
        /// error is rethrown as DalException; calling this with no transaction open fails the same
        /// way.
        /// </summary>
        public void CommitTransaction()
        {
            try
            {
                Logger.Log.Info("Attempting to commit transaction");
                m_Transaction.Commit();
                m_Transaction.Dispose();
                Logger.Log.Info("Transaction committed");
                m_Transaction = null;
            }
            catch (Exception e)
            {
                DalException de = new DalException(e);
                Logger.Log.LogException(LogLevel.Error, "Failed to commit transaction", de);
                throw de;
            }
        }

        /// <summary>
        /// Runs any SQL text, which may hold several statements: System.Data.SQLite executes each
        /// in turn, and CreateSchema relies on that. Returns the affected row count the provider
        /// reports.
        /// </summary>
        public int RunNonQuery(string sql)
        {
            try
            {
                int result = 0;

                using (var cmd = CreateCommand())
                {
                    cmd.CommandText = sql;
                    Logger.Log.Info("Attempting to perform command: " + sql);
                    lock (s_WriteLockObject)
                    {
                        result = cmd.ExecuteNonQuery();
                    }
                }
                Logger.Log.Debug("Ran non query, received {0} return code", result);

                return result;

            }
            catch (Exception e)
            {
                DalException de = new DalException(e);
                Logger.Log.LogException(LogLevel.Error, "Exception caught while attempting to perform command: " + sql, de);
                throw de;
            }
            
        }

        /// <summary>
        /// Run insert queries in a single transaction
        /// </summary>
        public int RunBatchNonQuery(String[] batch)
        {
            Logger.Log.Debug("About to run bulk insert query to DB");
            // If a transaction is already open StartTransaction leaves it alone, and the commit
            // below ends that outer transaction. The result is the sum of the rows each statement
            // touched.
            StartTransaction();
            int rowsTouched = 0;
            foreach (var sql in batch)
            {
                rowsTouched += RunNonQuery(sql);
            }
            CommitTransaction();
            Logger.Log.Debug("Finished running batch on {0} rows", rowsTouched);
            return rowsTouched;
        }

        /// <summary>
        /// Remove free space after deleting rows iteratively
        /// </summary>
        public void Vacuum()
        {
            // VACUUM rebuilds the database file and fails inside a transaction, so callers run it
            // after committing.
            RunNonQuery("vacuum;");
        }

        /// <summary>
        /// Creates every table and index in one multi-statement command without IF NOT EXISTS, so
        /// it fails on a database that already has any of them; RunInitScripts calls it only when
        /// Settings is absent. Returns true whenever no exception was thrown.
        /// </summary>
        public bool CreateSchema()
        {
            var sb = new StringBuilder();

            // Columns such as url, mailid and reported default to "0", which is why
            // AreAllOtherDocumentsInMailUploaded treats urls under three characters as missing and
            // IsDocumentReported parses reported.
            sb.Append("CREATE TABLE Documents(id text  UNIQUE, name text ,  handle  text,  app text  DEFAULT \"1\", policy  text , expiry  text, path text, processedpath text, url text DEFAULT \"0\", hr blob DEFAULT \"0\", errormsg text DEFAULT \"0\", recipients text DEFAULT \"0\", mailid text DEFAULT \"0\", reported text DEFAULT \"0\", SendingMethod text DEFAULT \"0\", \"Server\" TEXT, \"server_doc_id\" TEXT, MAIL_SUBJECT TEXT, MAIL_BODY TEXT, VIEWER_URL TEXT, OPEN_TO_ANYONE TEXT, SUPPORTED_FILE_TYPE TEXT, DOWNLOAD_ENABLED INTEGER NOT NULL DEFAULT 0);");
            sb.Append("CREATE TABLE Permissions (policyid text DEFAULT 0,documentid text DEFAULT 0,useremail text , permission text  DEFAULT \"0\", ENTITY_TYPE INTEGER NOT NULL DEFAULT -1);");
            sb.Append("CREATE TABLE Policies (id text PRIMARY KEY  UNIQUE,name text ,\"desc\"  text );");
            // Column names here differ in case from those used in queries (Email versus email);
            // SQLite identifiers ignore case, so both name the same column.
            sb.Append("CREATE TABLE Registration (Email text ,isVerified text ,Name text,\"Type\" text, InsertTime text, isOnline text DEFAULT \"1\", isSecureTransferNotAllowed text DEFAULT \"0\", SecureTransferMode text DEFAULT \"0\", isSecureTransferNotConverted text DEFAULT \"0\", WatermarkDefault text DEFAULT \"0\", DownloadOriginal text DEFAULT \"1\", DownloadProtected text DEFAULT \"1\", sync_decline_count VARCHAR DEFAULT 0,  \"Server\" TEXT, \"refresh_token\" TEXT, is_outlook_send_allowed TEXT DEFAULT \"0\", \"LAST_CHECKED_DATE\" DATETIME, \"SEND_PROTECTED_ENABLED\" INTEGER NOT NULL DEFAULT 1, \"WD_SENT_ITEMS_ENABLED\" INTEGER NOT NULL DEFAULT 1);");
            sb.Append("CREATE TABLE Settings (name text, stringvalue  text, intvalue text);");
            sb.Append("CREATE TABLE UserFlags (name text, intvalue text);");
            sb.Append("CREATE TABLE Users (email text ,name text);");
            sb.Append("CREATE TABLE Updates (policyid text,documentid text,useremail text,permission text);");
            sb.Append("CREATE TABLE Offline (xml text);");
            sb.Append("CREATE TABLE Upload (docid text, state text, hresult text, url text, failures text, processedpath text);");
            sb.Append("CREATE TABLE UniqueID (name text, value text);");
            sb.Append("CREATE TABLE Mails (mailid text, documentid text UNIQUE);");
            // userlicense holds a license file name once MigrateOnceToSaveLicensesInFiles has run;
            // LAST_UPDATE_DATE is the DATE_FORMAT text GetLicensesToUpdate compares.
            sb.Append("CREATE TABLE Licenses (email text, documentid text, userlicense text, documentversion text ,updateddocumenturl text, updateddocumentversion text, LAST_UPDATE_DATE DATETIME, SERVER text);");
            sb.Append("CREATE TABLE OLSignatures (signature text);");
            sb.Append("CREATE TABLE BlockedPrintDrivers (drivername text);");
            // The composite primary key is what the RoomsTable lookups rely on when they treat a
            // second row as an error.
            sb.Append("CREATE TABLE Rooms (\"SERVER\" VARCHAR NOT NULL , \"ROOM_ID\" INTEGER NOT NULL , \"ROOM_NAME\" VARCHAR, \"LAST_UPDATE_TIME\" DATETIME, \"FULL_PATH\" TEXT, \"LOCAL_ID\" VARCHAR, ROOT_CAPABILITIES TEXT, PRIMARY KEY (\"SERVER\", \"ROOM_ID\"));");
            sb.Append("CREATE TABLE SYNC_ROOTS (\"SERVER\" VARCHAR NOT NULL , \"EMAIL\" VARCHAR NOT NULL , \"ROOT_FOLDER\" VARCHAR NOT NULL );");
            sb.Append("CREATE TABLE SERVER (\"url\" TEXT PRIMARY KEY  NOT NULL , \"client_id\" TEXT);");
            sb.Append("CREATE TABLE KEY (\"email\" TEXT NOT NULL , \"server\" TEXT NOT NULL , \"ssize\" INTEGER, \"pvtk\" TEXT, \"pk\" TEXT, PRIMARY KEY (\"email\", \"server\"));");
            // FULL_PATH is the primary key and DOC_ID has its own unique index below, so both
            // identities of a document are enforced by the database.
            sb.Append("CREATE TABLE SYNC_DOCUMENT (FULL_PATH TEXT PRIMARY KEY NOT NULL UNIQUE , ROOM_ID INTEGER, DOC_ID TEXT, SYNC_STATE INTEGER NOT NULL  DEFAULT 0, LAST_VERSION_TIME_UTC DATETIME, VERSION_ID TEXT, DOWNLOAD_TYPE INTEGER NOT NULL  DEFAULT 0, LOCAL_HASH TEXT, LOCAL_ID TEXT, URL TEXT, PERMISSIONS INTEGER, SIZE_IN_BYTES INTEGER, ANNOTATIONS_DATE DATETIME, FORCE_ANNOTATIONS_UPDATE INTEGER);");
            sb.Append("CREATE TABLE EXCHANGE_PERMISSIONS (\"EMAIL\" TEXT NOT NULL, \"SERVER\" TEXT NOT NULL, \"CAN_COPY\" INTEGER NOT NULL DEFAULT 0, \"CAN_EDIT\" INTEGER NOT NULL DEFAULT 0, \"CAN_PRINT\" INTEGER NOT NULL DEFAULT 0, \"SPOTLIGHT\" INTEGER NOT NULL DEFAULT 0, \"CAN_DOWNLOAD_ORIGINAL\" INTEGER NOT NULL DEFAULT 0, \"CAN_DOWNLOAD_PROTECTED\" INTEGER NOT NULL DEFAULT 0, \"WATERMARK\" INTEGER NOT NULL DEFAULT 0, \"PROGRAMMATIC_ACCESS\" INTEGER NOT NULL DEFAULT 0, \"DEFAULT_EXPIRATION_DAYS\" INTEGER NOT NULL DEFAULT 0, \"CURTAIN\" INTEGER NOT NULL DEFAULT 0, \"PDF_PRINT\" INTEGER NOT NULL DEFAULT 0, \"WHO_CAN_VIEW\" INTEGER NOT NULL DEFAULT 2, \"CAN_AUTO_COMPLETE_EXCHANGE\" INTEGER NOT NULL DEFAULT 0, \"CAN_AUTO_COMPLETE_WORKSPACE\" INTEGER NOT NULL DEFAULT 0, \"SIMPLE_SHARE_ENABLED\" INTEGER NOT NULL DEFAULT 0, \"SIMPLE_SHARE_DEFAULT\" INTEGER NOT NULL DEFAULT 0, CONSTRAINT P_KEY PRIMARY KEY (EMAIL, SERVER));");
            sb.Append("CREATE UNIQUE INDEX SYNC_DOCS_FULL_PATH ON SYNC_DOCUMENT (FULL_PATH ASC);");
            sb.Append("CREATE UNIQUE INDEX SYNC_DOCS_DOC_ID ON SYNC_DOCUMENT (DOC_ID ASC);");
            sb.Append("CREATE INDEX SYNC_DOCS_ROOM_ID ON SYNC_DOCUMENT (ROOM_ID ASC);");
            sb.Append("CREATE INDEX SYNC_DOCS_LOCAL_ID_INDEX ON SYNC_DOCUMENT (LOCAL_ID ASC);");
            // Together with FOLDER_ID_INDEX below, both the path and the (ROOM_ID, FOLDER_ID) pair
            // of a folder are unique.
            sb.Append("CREATE TABLE main.SYNC_FOLDER (FULL_PATH VARCHAR PRIMARY KEY NOT NULL UNIQUE, ROOM_ID INTEGER, FOLDER_ID INTEGER, SYNC_STATE INTEGER, LAST_UPDATE_TIME_UTC DATETIME, LOCAL_ID TEXT, CAPABILITIES TEXT);");
            sb.Append("CREATE UNIQUE INDEX main.FOLDER_PATH_INDEX ON SYNC_FOLDER (FULL_PATH ASC);");
            sb.Append("CREATE UNIQUE INDEX main.FOLDER_ID_INDEX ON SYNC_FOLDER (ROOM_ID ASC, FOLDER_ID ASC);");
            sb.Append("CREATE INDEX main.FOLDER_ROOM_INDEX ON SYNC_FOLDER (ROOM_ID ASC);");
            sb.Append("CREATE INDEX main.SYNC_FOLDER_LOCAL_ID_INDEX ON SYNC_FOLDER (LOCAL_ID ASC);");
            sb.Append("CREATE TABLE TEMP_UPLOAD (ORIGINAL_PATH TEXT NOT NULL, TEMP_PATH TEXT NOT NULL, CONTENT_GUID TEXT NOT NULL, BASE_DOCUMENT_GUID TEXT, BASE_VERSION_GUID TEXT);");
            // AUTOINCREMENT IDs are never reused, so DeleteReportByRowID cannot hit a report
            // inserted after the one it was told to remove.
            sb.Append("CREATE TABLE DocumentTrackingReports( ID INTEGER PRIMARY KEY AUTOINCREMENT, docid text NOT NULL, useremail text NOT NULL, server text NOT NULL, actiontype INTEGER NOT NULL, actiondate DATETIME, CMIS_WORKSPACE_ID text, CMIS_DOCUMENT_PATH text); ");
            sb.Append(@"CREATE TABLE MANUAL_UPLOADS(FULL_PATH TEXT, ROOM_ID INTEGER, FOLDER_ID INTEGER, SEND_NOTIFICATION INTEGER NOT NULL DEFAULT 0, STATE INTEGER NOT NULL DEFAULT 0, BATCH_GUID TEXT, DOC_ID TEXT);");
            // One call runs every statement in order, outside any transaction unless the caller
            // opened one.
            RunNonQuery(sb.ToString());
            return true;
        }

        /// <summary>
        /// First run or upgrade is decided by whether a Settings table exists: a new database gets
        /// the schema, default settings and default blocked drivers, an existing one goes through
        /// UpgradeUtils' multi-server and encryption steps, and upgrade scripts run in both cases.
        /// Only SQLiteException is caught and logged. Returns true when this call created the
        /// schema, even if a later step then failed that way.
        /// </summary>
        public bool RunInitScripts(string regServer, string primaryServerInstallProperty)
        {
            bool isDbInit = false;

            try
            {
                if (!TableExist("Settings"))
                {
                    CreateSchema();
                    Settings.WriteDefaultSettings(regServer, primaryServerInstallProperty);
                    BlockedPrintDrivers.SetBlockedPrintDrivers(null);                    
                    isDbInit = true;
                }
                else
                {
                    UpgradeUtils.UpdateSysParamsForMultiServer(this);
                    UpgradeUtils.TreatNewEncryption(this);
                }

                UpgradeUtils.RunUpgradeScripts(this, false);
            }
            catch (SQLiteException sl3Ex)
            {
                Logger.Log.ErrorException("Error found when upgrading the DB", sl3Ex);
            }

            return isDbInit;
        }

        /// <summary>
        /// Passes the flag to UpgradeUtils unchanged; only SQLiteException is caught and logged.
        /// </summary>
        public void RunUpgradeScripts(bool returnTrueIfTableDoesNotExist = false)
        {
            try
            {
                UpgradeUtils.RunUpgradeScripts(this, returnTrueIfTableDoesNotExist);
            }
            catch (SQLiteException sl3Ex)
            {
                Logger.Log.ErrorException("Error found when upgrading the DB", sl3Ex);
            }
        }

        /// <summary>
        /// Matches any sqlite_master entry of that name, whether table, index or view, and compares
        /// the name case-sensitively with =.
        /// </summary>
        public bool TableExist(string table)
        {
            return CountTable("sqlite_master", new String[] { "name" }, new String[] { table }) > 0;
        }

        public bool ColumnExist(string tableName, string columnName, bool returnTrueIfTableDoesNotExist = false)
        {
            string query = "PRAGMA table_info(" + tableName + ")";
            DataTable dt = QueryTable(query);

            if (dt == null )
            {
                return false;
            }

            if (dt.Rows.Count == 0)
            {
                if (returnTrueIfTableDoesNotExist)
                {
                    return true;   // no need to remove a column
                }
                else
                {
                    return false;
                }
            }

            return dt.AsEnumerable().Any(x => string.Equals((string)x["name"], columnName, StringComparison.InvariantCultureIgnoreCase) );
        }

        /// <summary>
        /// Deletes every row of the named table and returns how many went.
        /// </summary>
        public int ClearTable(string tableName)
        {
            return DeleteRecordsFromTable(tableName, null, null);
        }

        /// <summary>
        /// Copies nothing and catches nothing: a handler's exception reaches the caller.
        /// </summary>
        internal void ReportLocalIdAdded()
        {
            if (null != LocalIdAdded)
            {
                LocalIdAdded(this);
            }
        }

        internal void ReportDatabaseUpgraded(string version)
        {
            if (null != DatabaseUpgraded)
            {
                DatabaseUpgraded(this, version);
            }
        }

        /// <summary>
        /// Backup tables to *.sql
        /// </summary>
        /// <param name="tables">Table names</param>
        /// <returns>Paths to backup files</returns>
        public List<string> BackUp(string[] tables)
        {
            // Each table is dumped separately; failures are logged per table and only successfully
            // dumped paths are returned.
            var paths = new List<string>();

            // executable
            var workingDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // sqlite3.exe is looked for next to this assembly, not next to the database.
            var exePath = Path.Combine(workingDirectory, "sqlite3.exe");

            foreach (var tableName in tables)
            {
                // Only names of letters, digits and underscores reach the command line below;
                // others are logged and skipped.
                if (!IsPlainIdentifier(tableName))
                {
                    Logger.Log.Error("Skipping backup of invalid table name: " + tableName);
                    continue;
                }

                // paths
                var directory = Path.GetDirectoryName(m_dbPath);
                // Each dump lands next to the database file as <table>.sql, replacing any earlier
                // dump of that table.
                var backupPath = Path.Combine(directory, tableName + ".sql");

                // cmd.exe pipes the .dump command into sqlite3 and redirects its output into the
                // file; the quotes around the paths allow spaces.
                var argument = string.Format("/c echo .dump {0} | \"{1}\" \"{2}\" > \"{3}\"", tableName, exePath, m_dbPath, backupPath);

                var processStartInfo = new ProcessStartInfo();
                processStartInfo.FileName = "cmd.exe";
                processStartInfo.Arguments = argument;
                processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                Logger.Log.Debug("About to run: " + processStartInfo.FileName + " " + processStartInfo.Arguments);


                try
                {
                    // The process is waited for before the file is read. A non-zero exit code is
                    // raised, caught below and logged, and that table is left out of the returned
                    // list.
                    using (var process = Process.Start(processStartInfo))
                    {
                        process.WaitForExit();
                        var exitCode = process.ExitCode;
                        if (exitCode != 0)
                        {
                            throw new Exception(string.Format("Received exit code {0} while running {1}", exitCode, processStartInfo.FileName));
                        }
                    }

                    // The CREATE statements are rewritten only after sqlite3 has finished writing
                    // the file.
                    FixSchemaCreateStatements(backupPath);
                    paths.Add(backupPath);
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("Failed to dump table to file: " + argument, ex);
                }
            }

            return paths;
        }

        /// <summary>
        /// Adds IF NOT EXISTS to each CREATE TABLE, CREATE INDEX and CREATE UNIQUE INDEX so a dump
        /// can be replayed into a database that already has the schema. The replacements do not
        /// overlap, since "CREATE INDEX" does not occur inside "CREATE UNIQUE INDEX"; running it
        /// twice on one file would add the clause twice.
        /// </summary>
        private static void FixSchemaCreateStatements(string filename)
        {
            var text = File.ReadAllText(filename);
            text = text.Replace("CREATE TABLE", "CREATE TABLE IF NOT EXISTS");
            text = text.Replace("CREATE INDEX", "CREATE INDEX IF NOT EXISTS");
            text = text.Replace("CREATE UNIQUE INDEX", "CREATE UNIQUE INDEX IF NOT EXISTS");

            File.WriteAllText(filename, text);
        }

        /// <summary>
        /// Backup specific rooms into insert clauses
        /// </summary>
        /// <param name="roomIds">Room IDs</param>
        /// <param name="outputLocation">Output directory</param>
        /// <returns>Paths to backup files</returns>
        public List<string> BackUp(string[] roomIds, string outputLocation)
        {
            // Dumps schema and matching rows of Rooms, SYNC_DOCUMENT and SYNC_FOLDER for the given
            // rooms into three files under outputLocation.
            var paths = new List<string>();

            // Ids that do not parse as a long are dropped, so only numbers are written into the IN
            // list below: ["3", "x", "7"] gives "3,7".
            var roomIdList = string.Join(",", roomIds.Where(IsNumericId));

            // executable
            var workingDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var exePath = Path.Combine(workingDirectory, "sqlite3.exe");

            var processStartInfo = new ProcessStartInfo();
            // sqlite3 is started directly with the database path as its argument and reads
            // commands from redirected standard input; redirection requires UseShellExecute to be
            // false.
            processStartInfo.FileName = exePath;
            processStartInfo.Arguments = m_dbPath;
            processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            processStartInfo.RedirectStandardInput = true;
            processStartInfo.UseShellExecute = false;

            try
            {
                using (var process = Process.Start(processStartInfo))
                {
                    // For each table: direct output to its file, switch to insert mode naming the
                    // table so rows print as INSERT statements, print its schema, then select the
                    // rows of the chosen rooms.
                    foreach (var tableName in new[] { "Rooms", "SYNC_DOCUMENT", "SYNC_FOLDER" })
                    {
                        var outputPath = Path.Combine(outputLocation, tableName + ".sql");
                        paths.Add(outputPath);
                        // Backslashes are doubled because the sqlite3 shell treats a backslash as
                        // an escape inside a quoted argument.
                        process.StandardInput.WriteLine(".out \"{0}\"", outputPath.Replace("\\", "\\\\"));
                        process.StandardInput.WriteLine(".mode insert {0}", tableName);
                        process.StandardInput.WriteLine(".schema {0}", tableName);
                        process.StandardInput.WriteLine("select * from {0} where {1} in ({2});", tableName, "ROOM_ID", roomIdList);
                    }

                    // .quit ends the shell after the queued commands, which lets WaitForExit
                    // return.
                    process.StandardInput.WriteLine(".quit");

                    process.WaitForExit();
                    var exitCode = process.ExitCode;
                    if (exitCode != 0)
                    {
                        throw new Exception(string.Format("Received exit code {0} while running {1}", exitCode, processStartInfo.FileName));
                    }

                    // Each output file is rewritten only after sqlite3 has exited and closed it.
                    foreach (var path in paths)
                    {
                        FixSchemaCreateStatements(path);
                    }
                }


            }
            catch (Exception ex)
            {
                // The failure is logged and the list built so far is still returned, with each
                // path added as its commands were sent.
                Logger.Log.ErrorException("Failed to dump table to file: ", ex);
            }

            return paths;
        }

        /// <summary>
        /// Opens a new connection with write-ahead logging and assigns it to m_Connection; a
        /// failure sets it to null, so IsValid turns false.
        /// </summary>
        public void Connect()
        {
            OpenDB(false);
        }

        /// <summary>
        /// Filter choice for RegistrationTable queries; Verified and NotVerified select on
        /// isverified, and every other value applies no such filter.
        /// </summary>
        public enum Verification
        {
            Verified = 0,
            NotVerified,
            All,
            // Callers ask for "no verification filter" under these names too.
            Any = All,
            None = All
        }
    }
}
