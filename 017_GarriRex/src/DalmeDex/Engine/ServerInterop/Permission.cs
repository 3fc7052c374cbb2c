/*
 * Holds a document's permission flags and expiry behind IPermission. It is either built empty for
 * callers to fill in, or filled from a row of default settings, where each flag column is read as
 * a long and is true only when exactly 1. The expiry becomes Unix seconds, or zero when the
 * default days mark the permission as never expiring.
 */
using WELSAVO.Interfaces;
using System;
using System.Data;

namespace DalmeDex.Engine.ServerInterop
{
    /// <summary>
    /// Simple class containing the permissions on a document.
    /// </summary>
    public class Permission : IPermission
    {
        public bool DownloadOriginal { get; set; }
        public bool DownloadProtected { get; set; }
        public bool Copy { get; set; }
        public bool Print { get; set; }
        public bool Edit { get; set; }
        public bool Spotlight { get; set; }
        public bool Watermark { get; set; }
        public long ExpirationDate { get; set; }
        public int DefaultExpirationDays { get; set; }
        public bool NeverExpires { get; set; }
        public bool ProgAccess { get; set; }
        public bool IsOpenForAnyone { get; set; }

        public Permission()
        { }
        
        public Permission(DataRow defaultPermissionsRow)
        {
            // Field<long> throws if a column holds DBNull or a non-Int64 value. Any value other
            // than 1, such as 2, yields false.
            Copy = defaultPermissionsRow.Field<long>("CAN_COPY") == 1;
            Edit = defaultPermissionsRow.Field<long>("CAN_EDIT") == 1;
            Print = defaultPermissionsRow.Field<long>("CAN_PRINT") == 1;
            Spotlight = defaultPermissionsRow.Field<long>("SPOTLIGHT") == 1;
            DownloadOriginal = defaultPermissionsRow.Field<long>("CAN_DOWNLOAD_ORIGINAL") == 1;
            DownloadProtected = defaultPermissionsRow.Field<long>("CAN_DOWNLOAD_PROTECTED") == 1;
            Watermark = defaultPermissionsRow.Field<long>("WATERMARK") == 1;
            ProgAccess = defaultPermissionsRow.Field<long>("PROGRAMMATIC_ACCESS") == 1;
            DefaultExpirationDays = (int) defaultPermissionsRow.Field<long>("DEFAULT_EXPIRATION_DAYS");
            IsOpenForAnyone = defaultPermissionsRow.Field<long>("SIMPLE_SHARE_DEFAULT") == 1;

            // Zero or negative days means no expiry, and ExpirationDate is set to 0.
            if (DefaultExpirationDays < 1)
            {
                NeverExpires = true;
                ExpirationDate = 0;
            }
            else
            {
                // Seconds since 1970 UTC at now plus the given days; with 30 days that is the
                // current Unix time plus 2,592,000. NeverExpires keeps its default of false.
                ExpirationDate = (long)(DateTime.UtcNow.AddDays(DefaultExpirationDays) - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            }
        }
    }
}
