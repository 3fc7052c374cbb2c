/*
 * Brings an existing SQLite database up to the current schema and runs one-off data migrations.
 * RunUpgradeScripts is the entry point. It walks a fixed sequence of steps, and each step checks
 * for a marker column or table through DAL.ColumnExist or DAL.TableExist. When the marker is
 * missing, the step runs SQL through DAL.RunNonQuery and sometimes a data fix as well. The steps
 * run top to bottom, so a later step can rely on tables and columns created by an earlier one. The
 * remaining helpers read and write settings, keys, permissions and rooms through the DAL's
 * accessor members.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Wd.Types;

namespace SQLiteDal
{
    /// <summary>
    /// Holds only static helpers; each one works through the DAL instance passed to it.
    /// </summary>
    internal class UpgradeUtils
    {
        /// <summary>
        /// The flag is forwarded to every ColumnExist check. It also skips three table-creation
        /// steps: the SERVER step with its Registration rebuild, MANUAL_UPLOADS and UserFlags. The
        /// TableExist checks for the other tables ignore it. Each step is keyed on a single marker,
        /// so a step that adds several columns is skipped as a whole once its checked column
        /// exists.
        /// </summary>
        internal static void RunUpgradeScripts(DAL dal, bool returnTrueIfTableDoesNotExist = false)
        {
            if (!dal.ColumnExist("Registration", "sync_decline_count", returnTrueIfTableDoesNotExist))
            {
                string query = "ALTER TABLE \"main\".\"Registration\" ADD COLUMN \"sync_decline_count\" VARCHAR DEFAULT 0";
                dal.RunNonQuery(query);
            }

            if (!dal.ColumnExist("Documents", "server_doc_id", returnTrueIfTableDoesNotExist))
            {
                string query = "ALTER TABLE \"main\".\"Documents\" ADD COLUMN \"server_doc_id\" TEXT";
                dal.RunNonQuery(query);
            }

            if (!dal.ColumnExist("Registration", "SERVER", returnTrueIfTableDoesNotExist))
            {
                // All Registration rows are deleted before the Server column is added, and
                // Documents gains its own Server column in the same batch, though only
                // Registration is checked.
                string query = "delete from registration;\n";
                query += "ALTER TABLE \"main\".\"Registration\" ADD COLUMN \"Server\" TEXT;\n";
                query += "ALTER TABLE \"main\".\"Documents\" ADD COLUMN \"Server\" TEXT";
                dal.RunNonQuery(query);
            }
            // When the SERVER table is missing, Registration is dropped and rebuilt with a fixed
            // column list that already has sync_decline_count and Server, and the SERVER and KEY
            // tables are created. MigrateSettings has to follow this batch because it inserts into
            // SERVER. The rebuilt table lacks the columns added by the later Registration steps,
            // which is why those steps come after this one.
            if (!returnTrueIfTableDoesNotExist && !dal.TableExist("SERVER"))
            {
                string query = "DROP TABLE Registration;\n";
                query += "CREATE TABLE \"SERVER\" (\"url\" TEXT PRIMARY KEY  NOT NULL , \"client_id\" TEXT);\n";
                query += "CREATE TABLE \"KEY\" (\"email\" TEXT NOT NULL , \"server\" TEXT NOT NULL , \"ssize\" INTEGER, \"pvtk\" TEXT, \"pk\" TEXT, PRIMARY KEY (\"email\", \"server\"));\n";
                query += "CREATE TABLE Registration (Email text ,isVerified text ,Name text,\"Type\" text, InsertTime text, isOnline text DEFAULT \"1\", isSecureTransferNotAllowed text DEFAULT \"0\", SecureTransferMode text DEFAULT \"0\", isSecureTransferNotConverted text DEFAULT \"0\", WatermarkDefault text DEFAULT \"0\", DownloadOriginal text DEFAULT \"1\", DownloadProtected text DEFAULT \"1\", sync_decline_count VARCHAR DEFAULT 0, \"Server\" TEXT);";
                dal.RunNonQuery(query);
                MigrateSettings(dal);
            }

            if (!dal.ColumnExist("Registration", "refresh_token", returnTrueIfTableDoesNotExist))
            {
                string query = "ALTER TABLE \"main\".\"Registration\" ADD COLUMN \"refresh_token\" TEXT;\n";
                dal.RunNonQuery(query);
            }

            if (!dal.ColumnExist("Registration", "is_outlook_send_allowed", returnTrueIfTableDoesNotExist))
            {
                string query = "ALTER TABLE \"main\".\"Registration\" ADD COLUMN \"is_outlook_send_allowed\" TEXT DEFAULT \"0\";\n";
                dal.RunNonQuery(query);
            }

            if (!dal.ColumnExist("Registration", "LAST_CHECKED_DATE", returnTrueIfTableDoesNotExist))
            {
                string query = "ALTER TABLE \"main\".\"Registration\" ADD COLUMN \"LAST_CHECKED_DATE\" DATETIME;\n";
                dal.RunNonQuery(query);
            }

            // Keyed on LAST_UPDATE_DATE, this step also adds Licenses.SERVER, so both columns
            // arrive in one batch.
            if (!dal.ColumnExist("Licenses", "LAST_UPDATE_DATE", returnTrueIfTableDoesNotExist))
            {
                string query = "ALTER TABLE \"main\".\"Licenses\" ADD COLUMN \"LAST_UPDATE_DATE\" DATETIME;\n";
                query += "ALTER TABLE \"main\".\"Licenses\" ADD COLUMN \"SERVER\" TEXT;\n";
                dal.RunNonQuery(query);
            }

            // FULL_PATH and DOC_ID get unique indexes, so a later insert that repeats a path or a
            // non-null document id is rejected by SQLite.
            if (!dal.TableExist("SYNC_DOCUMENT"))
            {
                string query = "CREATE TABLE SYNC_DOCUMENT (FULL_PATH TEXT PRIMARY KEY NOT NULL UNIQUE , ROOM_ID INTEGER, DOC_ID TEXT, SYNC_STATE INTEGER NOT NULL DEFAULT 0, LAST_VERSION_TIME_UTC DATETIME, VERSION_ID TEXT, DOWNLOAD_TYPE INTEGER NOT NULL  DEFAULT 0);";
                query += "CREATE UNIQUE INDEX SYNC_DOCS_FULL_PATH ON SYNC_DOCUMENT (FULL_PATH ASC);";
                query += "CREATE UNIQUE INDEX SYNC_DOCS_DOC_ID ON SYNC_DOCUMENT (DOC_ID ASC);";
                query += "CREATE INDEX SYNC_DOCS_ROOM_ID ON SYNC_DOCUMENT (ROOM_ID ASC);";
                dal.RunNonQuery(query);
            }

            if (!dal.TableExist("SYNC_FOLDER"))
            {
                string query = "CREATE TABLE main.SYNC_FOLDER (FULL_PATH VARCHAR PRIMARY KEY NOT NULL UNIQUE, ROOM_ID INTEGER, FOLDER_ID INTEGER, SYNC_STATE INTEGER, LAST_UPDATE_TIME_UTC DATETIME);";
                query += "CREATE UNIQUE INDEX main.FOLDER_PATH_INDEX ON SYNC_FOLDER (FULL_PATH ASC);";
                // The composite unique index lets a FOLDER_ID repeat only across different rooms;
                // the pair (ROOM_ID, FOLDER_ID) must be distinct.
                query += "CREATE UNIQUE INDEX main.FOLDER_ID_INDEX ON SYNC_FOLDER (ROOM_ID ASC, FOLDER_ID ASC);";
                query += "CREATE INDEX main.FOLDER_ROOM_INDEX ON SYNC_FOLDER (ROOM_ID ASC);";
                dal.RunNonQuery(query);
            }

            if (!dal.TableExist("TEMP_UPLOAD"))
            {
                string query = "CREATE TABLE TEMP_UPLOAD (ORIGINAL_PATH TEXT NOT NULL, TEMP_PATH TEXT NOT NULL, CONTENT_GUID TEXT NOT NULL, BASE_DOCUMENT_GUID TEXT, BASE_VERSION_GUID TEXT);";
                dal.RunNonQuery(query);
            }

            if (!dal.TableExist("EXCHANGE_PERMISSIONS"))
            {
                // Rows are keyed by the EMAIL and SERVER pair; WHO_CAN_VIEW defaults to 2, while
                // every other flag defaults to 0.
                string query = "CREATE TABLE EXCHANGE_PERMISSIONS (\"EMAIL\" TEXT NOT NULL, \"SERVER\" TEXT NOT NULL, \"CAN_COPY\" INTEGER NOT NULL DEFAULT 0, \"CAN_EDIT\" INTEGER NOT NULL DEFAULT 0, \"CAN_PRINT\" INTEGER NOT NULL DEFAULT 0, \"SPOTLIGHT\" INTEGER NOT NULL DEFAULT 0, \"CAN_DOWNLOAD_ORIGINAL\" INTEGER NOT NULL DEFAULT 0, \"CAN_DOWNLOAD_PROTECTED\" INTEGER NOT NULL DEFAULT 0, \"WATERMARK\" INTEGER NOT NULL DEFAULT 0, \"PROGRAMMATIC_ACCESS\" INTEGER NOT NULL DEFAULT 0, \"DEFAULT_EXPIRATION_DAYS\" INTEGER NOT NULL DEFAULT 0, \"CURTAIN\" INTEGER NOT NULL DEFAULT 0, \"PDF_PRINT\" INTEGER NOT NULL DEFAULT 0, \"WHO_CAN_VIEW\" INTEGER NOT NULL DEFAULT 2, CONSTRAINT P_KEY PRIMARY KEY (EMAIL, SERVER));";
                dal.RunNonQuery(query);
            }

            if (!dal.ColumnExist("Registration", "SEND_PROTECTED_ENABLED", returnTrueIfTableDoesNotExist))
            {
                String query = "ALTER TABLE \"main\".\"Registration\" ADD COLUMN \"SEND_PROTECTED_ENABLED\" INTEGER NOT NULL  DEFAULT 1";
                dal.RunNonQuery(query);
            }

            // This and the later SYNC_DOCUMENT and SYNC_FOLDER column steps rely on the tables
            // created above already existing.
            if (!dal.ColumnExist("SYNC_DOCUMENT", "LOCAL_HASH", returnTrueIfTableDoesNotExist))
            {
                String query = "ALTER TABLE \"main\".\"SYNC_DOCUMENT\" ADD COLUMN \"LOCAL_HASH\" TEXT";
                dal.RunNonQuery(query);
            }

            // Keyed on SYNC_DOCUMENT.LOCAL_ID, this step also adds SYNC_FOLDER.LOCAL_ID and an
            // index on each table, and it calls ReportLocalIdAdded only after the whole batch has
            // run.
            if (!dal.ColumnExist("SYNC_DOCUMENT", "LOCAL_ID", returnTrueIfTableDoesNotExist))
            {
                String query = "ALTER TABLE main.SYNC_DOCUMENT ADD COLUMN LOCAL_ID TEXT;";
                query += "ALTER TABLE main.SYNC_FOLDER ADD COLUMN LOCAL_ID TEXT;";
                query += "CREATE INDEX main.SYNC_DOCS_LOCAL_ID_INDEX ON SYNC_DOCUMENT (LOCAL_ID ASC);";
                query += "CREATE INDEX main.SYNC_FOLDER_LOCAL_ID_INDEX ON SYNC_FOLDER (LOCAL_ID ASC);";
                dal.RunNonQuery(query);
                dal.ReportLocalIdAdded();
            }

            if (!dal.ColumnExist("SYNC_DOCUMENT", "url", returnTrueIfTableDoesNotExist))
            {
                String query = "ALTER TABLE main.SYNC_DOCUMENT ADD COLUMN URL TEXT;";
                dal.RunNonQuery(query);
            }

            if (!dal.ColumnExist("Documents", "MAIL_SUBJECT", returnTrueIfTableDoesNotExist))
            {
                String query = String.Format("ALTER TABLE main.{0} ADD COLUMN {1} TEXT;", Tables.DOCUMENTS, "MAIL_SUBJECT");
                query += String.Format("ALTER TABLE main.{0} ADD COLUMN {1} TEXT;", Tables.DOCUMENTS, "MAIL_BODY");
                dal.RunNonQuery(query);
            }

            if (!dal.ColumnExist("Permissions", "ENTITY_TYPE", returnTrueIfTableDoesNotExist))
            {
                // New ENTITY_TYPE values start at -1. UpdatePermissionsEntityType then sets the
                // recipient rows of uploaded documents to ChannelType.NONE, so any permission row
                // it does not reach keeps -1.
                String query = String.Format("ALTER TABLE main.{0} ADD COLUMN {1} INTEGER NOT NULL DEFAULT -1;", Tables.PERMISSIONS, "ENTITY_TYPE");
                dal.RunNonQuery(query);
                UpdatePermissionsEntityType(dal);
            }

            if (!dal.ColumnExist("EXCHANGE_PERMISSIONS", "CAN_AUTO_COMPLETE_EXCHANGE", returnTrueIfTableDoesNotExist))
            {
                // The marker is CAN_AUTO_COMPLETE_EXCHANGE, and CAN_AUTO_COMPLETE_WORKSPACE is
                // added alongside it in the same batch.
                String query = String.Format("ALTER TABLE main.{0} ADD COLUMN {1} INTEGER NOT NULL DEFAULT 0;\n", Tables.EXCHANGE_PERMISSIONS, "CAN_AUTO_COMPLETE_EXCHANGE");
                query += String.Format("ALTER TABLE main.{0} ADD COLUMN {1} INTEGER NOT NULL DEFAULT 0;\n", Tables.EXCHANGE_PERMISSIONS, "CAN_AUTO_COMPLETE_WORKSPACE");
                dal.RunNonQuery(query);
            }

            if (!dal.ColumnExist("EXCHANGE_PERMISSIONS", "SIMPLE_SHARE_DEFAULT", returnTrueIfTableDoesNotExist))
            {
                // The marker checked above is SIMPLE_SHARE_DEFAULT, the second of the two columns
                // added here.
                String query = String.Format("ALTER TABLE main.{0} ADD COLUMN {1} INTEGER NOT NULL DEFAULT 0;\n", Tables.EXCHANGE_PERMISSIONS, "SIMPLE_SHARE_ENABLED");
                query += String.Format("ALTER TABLE main.{0} ADD COLUMN {1} INTEGER NOT NULL DEFAULT 0;\n", Tables.EXCHANGE_PERMISSIONS, "SIMPLE_SHARE_DEFAULT");
                dal.RunNonQuery(query);
            }

            if (!dal.ColumnExist("Registration", "WD_SENT_ITEMS_ENABLED", returnTrueIfTableDoesNotExist))
            {
                String query = String.Format("ALTER TABLE main.{0} ADD COLUMN {1} INTEGER NOT NULL DEFAULT 1;\n", Tables.REGISTRATION, "WD_SENT_ITEMS_ENABLED");
                dal.RunNonQuery(query);
            }

            if (!dal.ColumnExist("Documents", "VIEWER_URL", returnTrueIfTableDoesNotExist))
            {
                String query = String.Format("ALTER TABLE main.{0} ADD COLUMN {1} TEXT;\n", Tables.DOCUMENTS, "VIEWER_URL");
                dal.RunNonQuery(query);
            }

            if (!dal.ColumnExist("Documents", "OPEN_TO_ANYONE", returnTrueIfTableDoesNotExist))
            {
                String query = String.Format("ALTER TABLE main.{0} ADD COLUMN {1} TEXT;\n", Tables.DOCUMENTS, "OPEN_TO_ANYONE");
                dal.RunNonQuery(query);
            }

            if (!dal.ColumnExist("Documents", "SUPPORTED_FILE_TYPE", returnTrueIfTableDoesNotExist))
            {
                String query = String.Format("ALTER TABLE main.{0} ADD COLUMN {1} TEXT;\n", Tables.DOCUMENTS, "SUPPORTED_FILE_TYPE");
                dal.RunNonQuery(query);
            }

            if (!dal.ColumnExist("Documents", "DOWNLOAD_ENABLED", returnTrueIfTableDoesNotExist))
            {
                String query = String.Format("ALTER TABLE main.{0} ADD COLUMN {1} INTEGER NOT NULL DEFAULT 0;\n", Tables.DOCUMENTS, "DOWNLOAD_ENABLED");
                dal.RunNonQuery(query);
            }

            if (!dal.ColumnExist(Tables.SYNC_DOCUMENT, "PERMISSIONS", returnTrueIfTableDoesNotExist))
            {
                String query = String.Format("ALTER TABLE main.{0} ADD COLUMN {1} INTEGER;", Tables.SYNC_DOCUMENT, "PERMISSIONS");
                dal.RunNonQuery(query);
            }

            if (!dal.ColumnExist(Tables.ROOMS, "FULL_PATH", returnTrueIfTableDoesNotExist))
            {
                String query = String.Format("ALTER TABLE main.{0} ADD COLUMN {1} TEXT;", Tables.ROOMS, "FULL_PATH");
                dal.RunNonQuery(query);
            }

            if (!dal.ColumnExist(Tables.ROOMS, "LOCAL_ID", returnTrueIfTableDoesNotExist))
            {
                String query = String.Format("ALTER TABLE main.{0} ADD COLUMN {1} TEXT;", Tables.ROOMS, "LOCAL_ID");
                dal.RunNonQuery(query);
            }

            if (!dal.ColumnExist(Tables.SYNC_DOCUMENT, "SIZE_IN_BYTES", returnTrueIfTableDoesNotExist))
            {
                String query = String.Format("ALTER TABLE main.{0} ADD COLUMN {1} INTEGER;", Tables.SYNC_DOCUMENT, "SIZE_IN_BYTES");
                dal.RunNonQuery(query);
            }

            if (!dal.TableExist("DocumentTrackingReports"))
            {
                const string query = "CREATE TABLE DocumentTrackingReports( " +
                                            "ID INTEGER PRIMARY KEY AUTOINCREMENT, " +
                                            "docid text NOT NULL, " +
                                            "useremail text NOT NULL, " +
                                            "server text NOT NULL, " +
                                            "actiontype INTEGER NOT NULL, " +
                                            "actiondate DATETIME); ";
                dal.RunNonQuery(query);
            }

            if (!dal.ColumnExist(Tables.SYNC_DOCUMENT, "ANNOTATIONS_DATE", returnTrueIfTableDoesNotExist))
            {
                // Besides the new column, this step resets room update times, rewrites VERSION_ID
                // on selected sync documents, deletes licenses for one hard-coded server and
                // reports the upgrade to the DAL, in that order.
                String query = String.Format("ALTER TABLE main.{0} ADD COLUMN {1} DATETIME;", Tables.SYNC_DOCUMENT, "ANNOTATIONS_DATE");
                dal.RunNonQuery(query);
                dal.Rooms.ResetUpdateTimes();

                // The placeholders resolve as {0}=SYNC_DOCUMENT, {1}=VERSION_ID, {2}=ROOM_ID,
                // {3}=Rooms, {4}=SERVER and {5}=DOWNLOAD_TYPE. The result reads "update
                // SYNC_DOCUMENT set VERSION_ID = '<literal>' where ROOM_ID in (select ROOM_ID from
                // Rooms where SERVER = '<server>') and DOWNLOAD_TYPE = 2".
                const string query355 = "update {0} set {1} = 'fc28bd7b-781d-4be9-a806-c19cdeadbeef' " +
                                        "where {2} in (select {2} from {3} where {4} = 'www.dalmedex.com') and {5} = 2;";
                string query356 = string.Format(query355, Tables.SYNC_DOCUMENT, "VERSION_ID", "ROOM_ID", Tables.ROOMS,
                                                                "SERVER", "DOWNLOAD_TYPE");

                dal.RunNonQuery(query356);
                // The licenses are removed for the same server literal that the update above
                // filters on.
                dal.Licenses.DeleteUserLicensesByServer("www.dalmedex.com");
                dal.ReportDatabaseUpgraded("4.6.0");
            }

            if (!dal.ColumnExist(Tables.ROOMS, "ROOT_CAPABILITIES", returnTrueIfTableDoesNotExist))
            {
                StringBuilder stat = new StringBuilder();
                // Adds Rooms.ROOT_CAPABILITIES and SYNC_FOLDER.CAPABILITIES in one batch, one
                // statement per line, then resets room update times.
                stat.AppendLine(String.Format("ALTER TABLE main.{0} ADD COLUMN {1} TEXT;", Tables.ROOMS, "ROOT_CAPABILITIES"));
                stat.AppendLine(String.Format("ALTER TABLE main.{0} ADD COLUMN {1} TEXT;", Tables.SYNC_FOLDER, "CAPABILITIES"));
                dal.RunNonQuery(stat.ToString());
                dal.Rooms.ResetUpdateTimes();
            }

            if (!dal.ColumnExist(Tables.DOCUMENT_TRACKING_REPORTS, "CMIS_DOCUMENT_PATH", returnTrueIfTableDoesNotExist))
            {
                StringBuilder stat = new StringBuilder();
                // The marker is CMIS_DOCUMENT_PATH, the second column here; CMIS_WORKSPACE_ID is
                // added first in the same batch.
                stat.AppendLine(String.Format("ALTER TABLE main.{0} ADD COLUMN {1} TEXT;", Tables.DOCUMENT_TRACKING_REPORTS, "CMIS_WORKSPACE_ID"));
                stat.AppendLine(String.Format("ALTER TABLE main.{0} ADD COLUMN {1} TEXT;", Tables.DOCUMENT_TRACKING_REPORTS, "CMIS_DOCUMENT_PATH"));
                dal.RunNonQuery(stat.ToString());
            }

            if (!returnTrueIfTableDoesNotExist && !dal.TableExist(Tables.MANUAL_UPLOADS))
            {
                string query = String.Format("CREATE TABLE {0}(FULL_PATH TEXT, ROOM_ID INTEGER, FOLDER_ID INTEGER, " +
                                                 "SEND_NOTIFICATION INTEGER NOT NULL DEFAULT 0, STATE INTEGER NOT NULL DEFAULT 0, " +
                                                 "BATCH_GUID TEXT, DOC_ID TEXT);", Tables.MANUAL_UPLOADS);
                dal.RunNonQuery(query);
            }

            if (!dal.ColumnExist(Tables.SYNC_DOCUMENT, "FORCE_ANNOTATIONS_UPDATE", returnTrueIfTableDoesNotExist))
            {
                string query355 = String.Format("ALTER TABLE main.{0} ADD COLUMN {1} INTEGER",
                                            Tables.SYNC_DOCUMENT, "FORCE_ANNOTATIONS_UPDATE");
                dal.RunNonQuery(query355);
            }

            if (!returnTrueIfTableDoesNotExist && !dal.TableExist(Tables.USERFLAGS))
            {
                string query = "CREATE TABLE UserFlags (name text, intvalue text)";
                dal.RunNonQuery(query);
            }

            // Unlike the steps above, this runs on every call whenever the Licenses table exists,
            // with no marker, so both license calls execute each time RunUpgradeScripts runs.
            if (dal.TableExist(Tables.LICENSES))
            {
                dal.Licenses.MigrateOnceToSaveLicensesInFiles();
                dal.Licenses.ResetNumberVersions();
            }
        }

        /// <summary>
        /// Walks every upload row, looks up its document's comma-separated recipients and marks
        /// each recipient's permission as ChannelType.NONE. The ENTITY_TYPE upgrade step calls it
        /// just after adding that column.
        /// </summary>
        internal static void UpdatePermissionsEntityType(DAL dal)
        {
            DataTable uploads = dal.Uploads.GetAllUploads();
            foreach (DataRow upload in uploads.Rows)
            {
                // The cast requires docid to hold a string; a DBNull value would make it throw
                // InvalidCastException.
                string docId = (string)upload["docid"];

                // The "as string" cast turns DBNull or a missing value into null, and ?? then
                // turns that into an empty string, so such documents skip the update loop.
                string recipients = ((dal.Documents.GetDocumentById(docId)["recipients"] as string) ?? string.Empty).Trim();
                if (!string.IsNullOrEmpty(recipients))
                {
                    string[] emails = recipients.Split(',');
                    foreach (string email in emails)
                    {
                        dal.Permissions.UpdateEntityType(docId, email, (int)ChannelType.NONE);
                    }
                }
            }
        }

        /// <summary>
        /// Runs once per database: the NewEncryption system parameter, when it equals "True" in any
        /// letter case, marks the work as done.
        /// </summary>
        internal static void TreatNewEncryption(DAL dal)
        {
            String param = dal.Settings.GetStringSysParam("NewEncryption");
            if (!String.IsNullOrEmpty(param) && param.Equals("True", StringComparison.InvariantCultureIgnoreCase))
            {
                return;
            }

            // Keys are deleted before the flag is written, so if the deletion throws, the flag
            // stays unset and the next call tries again.
            dal.Keys.DeleteAllKeys();

            dal.Settings.SetSysParam("NewEncryption", "True");
        }

        /// <summary>
        /// Moves the client id from settings into the new SERVER table, removes settings that match
        /// a stored PK name, and then clears old files from the registry and disk. It does nothing
        /// if no clientid setting exists.
        /// </summary>
        internal static void MigrateSettings(DAL dal)
        {
            string clientId = dal.Settings.GetStringSysParam("clientid");
            if (String.IsNullOrEmpty(clientId))
            {
                return;
            }

            string primarServer = dal.Settings.GetStringSysParam("PrimaryServer");

            // Both values go through EscapeSqlText; a null PrimaryServer becomes null there and
            // concatenates as an empty string, giving url ''.
            string query = "INSERT INTO \"main\".\"SERVER\" (\"url\",\"client_id\") VALUES ('" + EscapeSqlText(primarServer) + "','" + EscapeSqlText(clientId) + "');\n";

            query += "delete from settings where name = 'clientid';";
            dal.RunNonQuery(query);

            // In LIKE, each "_" matches exactly one character, so this selects names that end in
            // PK with at least two characters before it, such as "abPK".
            string sql = "SELECT name FROM settings where name like '%__PK'";
            string userPKqueries = string.Empty;
            DataTable result = dal.QueryTable(sql);
            List<string> userPKs = new List<string>();
            if (result != null)
            {
                userPKs = (from x in result.AsEnumerable() select x[0] as string).ToList();

            }
            foreach (string pk in userPKs)
            {
                // For a selected name "u__PK", the pattern "u__PK__%" removes names that start
                // with it and have at least two more characters. The PK row itself does not match,
                // because it lacks those two extra characters.
                userPKqueries += "delete from settings where name like '" + EscapeSqlText(pk) + "__%';\n";
            }

            if (!string.IsNullOrEmpty(userPKqueries))
            {
                dal.RunNonQuery(userPKqueries);
            }

            // removing the Set location from the registry
            try
            {
                // OpenSubKey returns null when the key is absent, and DeleteSubKey throws when
                // "Set" is missing. Either case lands in the catch, which logs the error and lets
                // the migration continue.
                using (Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\DalmeDex\OfficePlugIn", true))
                {
                    regkey.DeleteSubKey("Set");
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to open key to remove old keys from registry", ex);
            }

            // removing the Set location from the hard disk
            try
            {
                // %appdata% is expanded for the current user, and the folder is deleted
                // recursively only if it exists; any IO or permission error is logged.
                var setFolder = new DirectoryInfo(Environment.ExpandEnvironmentVariables(@"%appdata%\DalmeDex\Set"));
                if (setFolder.Exists)
                {
                    setFolder.Delete(true);
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to delete old set folder", ex);
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a SQL string literal, for example
        /// O'Brien becomes O''Brien. Null is returned as null.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Stores page locations as server-relative paths, each starting with "/", and deletes five
        /// older system parameters.
        /// </summary>
        internal static void UpdateSysParamsForMultiServer(DAL dal)
        {
            dal.Settings.SetSysParam("VersionManifestURL", "/download/VersionManifest.xml");
            dal.Settings.SetSysParam("TrackingPageURL", "/documents");
            dal.Settings.SetSysParam("AccoundPageURL", "/account");
            dal.Settings.SetSysParam("SupportPageURL", "/support");
            dal.Settings.SetSysParam("HelpPageURL", "/FAQ");
            dal.Settings.SetSysParam("PrivacyPageURL", "/privacy");

            dal.Settings.DeleteSystemParameter("ConfirmURL");
            dal.Settings.DeleteSystemParameter("RequestHandlerURL");
            dal.Settings.DeleteSystemParameter("ClientName");
            dal.Settings.DeleteSystemParameter("LannetoHTTPURL");
            dal.Settings.DeleteSystemParameter("ApiServerHTTPURL");
        }

        /// <summary>
        /// Gives every workspace the initial state 5 with an empty string as the third argument,
        /// calling SetInitialState once per room.
        /// </summary>
        private static void AddRoomsInitialState(DAL dal)
        {
            const int notInitilizedStatus = 5;
            // SQLite returns integers as Int64, so the boxed value must be unboxed to Int64 before
            // narrowing to int; unboxing straight to int would throw InvalidCastException.
            var roomIds = (from x in dal.Rooms.GetAllWorkspaces().AsEnumerable()
                           select (int)(Int64)x["ROOM_ID"]).ToList();

            foreach (int roomId in roomIds)
            {
                dal.RoomsInitialState.SetInitialState(roomId, notInitilizedStatus, String.Empty);
            }
        }
    }
}
