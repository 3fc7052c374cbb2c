/*
 * Describes one entity given access: its address, type, name, role, id, expiry, four permission
 * bools, members and identifier.
 */
using System;

namespace WELSAVO.Interfaces
{
    public interface IPermittedEntity
    {
        String address { get; set; }
        String entityType { get; set; }
        String name { get; set; }
        /// <summary>
        /// Expiry is held both as a day count and as a DateTime; nothing here ties the two
        /// together.
        /// </summary>
        int expirationDays { get; set; }
        DateTime expirationDate { get; set; }
        int id { get; set; }
        bool permissionPrint { get; set; }
        bool permissionEdit { get; set; }
        bool permissionCopyPaste { get; set; }
        bool permissionSpotlight { get; set; }
        String role { get; set; }
        bool isDefaultEntity { get; set; }
        Members members { get; set; }
        String identifier { get; set; }
    }
}
