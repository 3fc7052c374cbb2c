/*
 * Describes one entity of a room: its identity, type, role, expiry, member and manager lists, and
 * a row of permission flags. Every value is nullable, so a key absent from the JSON reads as null,
 * which callers must tell apart from false.
 */
namespace GallaVia.Workspaces.Json
{
    using System;

    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RoomEntityJson : BaseJson
    {
        [JsonProperty(PropertyName = "identifier")]
    public string Identifier
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "permissionSpotlight")]
    public bool? PermissionSpotlight
    {
        get;
        set;
    }

    /// <summary>
    /// Obsolete only produces compiler warnings where code uses this property. It does not stop
    /// Newtonsoft from reading or writing the address key.
    /// </summary>
    [Obsolete]
    [JsonProperty(PropertyName = "address")]
    public string Address
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "role")]
    public string Role
    {
        get;
        set;
    }

    /// <summary>
    /// Expiry can be given here as a day count or as a fixed date in ExpirationDate, and the class
    /// keeps no link between the two.
    /// </summary>
    [JsonProperty(PropertyName = "expirationDays")]
    public int? ExpirationDays
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "entityType")]
    public RoomEntityType? EntityType
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "isDefaultEntity")]
    public bool? IsDefaultEntity
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "description")]
    public string Description
    {
        get;
        set;
    }
            /// <summary>
            /// Both older download flags are obsolete but are still serialized. They sit alongside
            /// the separate PermissionDownloadProtected and PermissionDownloadOriginal flags.
            /// </summary>
            [Obsolete]
            [JsonProperty(PropertyName = "permissionDownload")]
    public bool? PermissionDownload
    {
        get;
        set;
    }

            [Obsolete]
            [JsonProperty(PropertyName = "permissionDownloadType")]
    public DownloadType? PermissionDownloadType
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "permissionProgrammaticAccess")]
    public bool? PermissionProgrammaticAccess
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "permissionCopyPaste")]
    public bool? PermissionCopyPaste
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "permissionWatermark")]
    public bool? PermissionWatermark
    {
        get;
        set;
    }

    /// <summary>
    /// Members and Managers share the MembersJson shape but are separate objects, each filled from
    /// its own key.
    /// </summary>
    [JsonProperty(PropertyName = "members")]
    public MembersJson Members
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "name")]
    public string Name
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "permissionEdit")]
    public bool? PermissionEdit
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "permissionDownloadProtected")]
    public bool? PermissionDownloadProtected
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "permissionPrint")]
    public bool? PermissionPrint
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "id")]
    public string Id
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "permissionDownloadOriginal")]
    public bool? PermissionDownloadOriginal
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "managers")]
    public MembersJson Managers
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "expirationDate")]
    public DateTime? ExpirationDate
    {
        get;
        set;
    }
    }
}
