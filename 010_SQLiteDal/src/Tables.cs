/*
 * Gathers the table-name constants used by the SQLite data layer, along with the exception type
 * that the layer raises with a numeric error category.
 */
using SQLiteDal;
using System;
using System.Collections.Concurrent;
using Wd.Types;

namespace SQLiteDal
{
    public class Tables
    {
        /// <summary>
        /// SQLite's built-in schema catalog, which lists every table and index in the database.
        /// </summary>
        public const string MASTER = "sqlite_master";
        public const string DOCUMENTS = "Documents";
        public const string DOCUMENT_TRACKING_REPORTS = "DocumentTrackingReports";
        /// <summary>
        /// Holds the same string as POLICIES, so both constants address one table.
        /// </summary>
        public const string OUTLOOK_POLICIES = "Policies";
        public const string PERMISSIONS = "Permissions";
        public const string POLICIES = "Policies";
        public const string REGISTRATION = "Registration";
        public const string SETTINGS = "Settings";
        public const string USERFLAGS = "UserFlags";
        public const string USERS = "Users";
        public const string UPDATES = "Updates";
        public const string OFFLINE = "Offline";
        public const string UPLOAD = "Upload";
        public const string UNIQUEID = "UniqueID";
        public const string LICENSES = "Licenses";
        public const string OLSIGNATURES = "OLSignatures";
        public const string BLOCKED_PRINT_DRIVERS = "BlockedPrintDrivers";
        public const string ROOMS = "Rooms";
        public const string SYNC_ROOTS = "SYNC_ROOTS";
        public const string SERVER = "SERVER";
        public const string KEY = "KEY";
        public const string SYNC_DOCUMENT = "SYNC_DOCUMENT";
        public const string SYNC_FOLDER = "SYNC_FOLDER";
        public const string TEMP_UPLOAD = "TEMP_UPLOAD";
        public const string EXCHANGE_PERMISSIONS = "EXCHANGE_PERMISSIONS";
        public const string ROOM_INITIAL_STATE = "ROOM_INITIAL_STATE";
        public const string MANUAL_UPLOADS = "MANUAL_UPLOADS";
    }

    public class DalException : Exception
    {
        /// <summary>
        /// The values are explicit codes from 2001 to 2004, so default(ErrorType), which is 0,
        /// matches no named member.
        /// </summary>
        public enum ErrorType
        {
            Unknown = 2001,
            UniqueAmbiguity = 2002,
            InternalError = 2003,
            SizeMismatch = 2004
        }

        private ErrorType m_ErrorType;

        public ErrorType Type { get { return m_ErrorType; } }

        /// <summary>
        /// Wraps any lower-level exception with a fixed message, keeps it as the InnerException and
        /// always tags it InternalError.
        /// </summary>
        public DalException(Exception ex) : base("Internal error occurred", ex) { m_ErrorType = ErrorType.InternalError; }

        public DalException(string message, ErrorType type) : base(message) { m_ErrorType = type; }
    }      
}
