/*
 * Request body that resolves pending permission requests on a transient folder: the room and path,
 * the requesters, the admin action and an optional message. A key left out of the JSON leaves its
 * property null, except SendEmail, which starts as false.
 */
namespace GallaVia.Workspaces.Json
{
    using System;
    using System.Collections.Generic;

    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class ResolveActionForTransientFolderPermissionRequestJson : BaseJson
    {
        [JsonProperty(PropertyName = "groupAddressToBeApprovedBy")]
    public string GroupAddressToBeApprovedBy
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "path")]
    public string Path
    {
        get;
        set;
    }

    /// <summary>
    /// Repeated requesters collapse only as far as the equality of PermissionRequestUserAndTypeJson
    /// allows.
    /// </summary>
    [JsonProperty(PropertyName = "requesters")]
    public HashSet<PermissionRequestUserAndTypeJson> Requesters
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "roomGuid")]
    public string RoomGuid
    {
        get;
        set;
    }
            [JsonProperty(PropertyName = "action")]
    public PermissionRequestAdminAction? Action
    {
        get;
        set;
    }
            /// <summary>
            /// The initializer makes an omitted sendEmail key read as false, but an explicit JSON
            /// null still overwrites it with null.
            /// </summary>
            [JsonProperty(PropertyName = "sendEmail")]
    public bool? SendEmail { get; set; } = false;

    [JsonProperty(PropertyName = "directUserPermissionsToBeApprovedBy")]
    public UserDirectMembershipResolveDataJson DirectUserPermissionsToBeApprovedBy
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "messageToSend")]
    public string MessageToSend
    {
        get;
        set;
    }
    }
}
