/*
 * Mutable holder of one document's permission flags and expiry, exposed as
 * IDocumentInfo.permissionsJson; when unset, expirationDate is DateTime.MinValue and every flag is
 * false.
 */
using System;

namespace WELSAVO.Interfaces
{
    public class DocPermissions
    {
        public bool downloadOriginal { get; set; }
        public bool download { get; set; }
        public bool copy { get; set; }
        public bool print { get; set; }
        public bool edit { get; set; }
        public bool spotlight { get; set; }
        public bool watermark { get; set; }
        public DateTime expirationDate { get; set; }
        public bool neverExpires { get; set; }
        public bool progAccess { get; set; }
    }
}
