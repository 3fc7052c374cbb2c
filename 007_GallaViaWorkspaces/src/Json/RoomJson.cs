/*
 * Full description of a room as exchanged with the server: its identifiers, descriptive text,
 * creator, dates, access level, policies, capability set and several flags. Most members start
 * null, but RoomCapabilities, DefaultWorkspaceOrder and Shared begin with values, so a missing key
 * still yields something usable.
 */
namespace GallaVia.Workspaces.Json
{
    using System;
    using System.Collections.Generic;

    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RoomJson : BaseJson
    {
        [JsonProperty(PropertyName = "logAccessActionsToFiles")]
    public bool? LogAccessActionsToFiles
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

    [JsonProperty(PropertyName = "sharepoint")]
    public SharepointRoomJson Sharepoint
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "explicitRoom")]
    public bool? ExplicitRoom
    {
        get;
        set;
    }

    /// <summary>
    /// Uuid, Id and RootFolderUuid are three separate string keys, and any one of them can be set
    /// without the others.
    /// </summary>
    [JsonProperty(PropertyName = "uuid")]
    public string Uuid
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "organizationPolicyJson")]
    public OrganizationPolicyJson OrganizationPolicyJson
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "externalIdentifier")]
    public ExternalRepositoryIdResultJson ExternalIdentifier
    {
        get;
        set;
    }

    /// <summary>
    /// Starts as an empty set, so a Contains check needs no null test when the key is omitted. An
    /// explicit JSON null would still replace it.
    /// </summary>
    [JsonProperty(PropertyName = "roomCapabilities")]
    public HashSet<WorkspaceCapabilityType> RoomCapabilities { get; set; } = new HashSet<WorkspaceCapabilityType>();

    [JsonProperty(PropertyName = "id")]
    public string Id
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "forcePin")]
    public bool? ForcePin
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "syncPolicy")]
    public OrganizationSyncPolicyJson SyncPolicy
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "deleteDate")]
    public DateTime? DeleteDate
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "hyperlink")]
    public string Hyperlink
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "creator")]
    public PersonalRoomJson Creator
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "product")]
    public string Product
    {
        get;
        set;
    }

    /// <summary>
    /// Falls back to ordering by NAME when the JSON leaves defaultWorkspaceOrder out.
    /// </summary>
    [JsonProperty(PropertyName = "defaultWorkspaceOrder")]
    public ApiDocumentOrderVDR? DefaultWorkspaceOrder { get; set; } = ApiDocumentOrderVDR.NAME;

    [JsonProperty(PropertyName = "accessLevel")]
    public RoomAccessLevel? AccessLevel
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "workspacePolicyJson")]
    public OrganizationWorkspacesPolicyJson WorkspacePolicyJson
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "creationDate")]
    public DateTime? CreationDate
    {
        get;
        set;
    }

    /// <summary>
    /// These two personal flags are independent, and nothing in this class stops both from being
    /// true.
    /// </summary>
    [JsonProperty(PropertyName = "personalWorkspaceFlag")]
    public bool? PersonalWorkspaceFlag
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "personalRestrictedWorkspaceFlag")]
    public bool? PersonalRestrictedWorkspaceFlag
    {
        get;
        set;
    }

    /// <summary>
    /// Explicit and ExplicitRoom map to the different keys explicit and explicitRoom and are set
    /// independently of each other.
    /// </summary>
    [JsonProperty(PropertyName = "explicit")]
    public bool? Explicit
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

    [JsonProperty(PropertyName = "rootFolderUuid")]
    public string RootFolderUuid
    {
        get;
        set;
    }

    /// <summary>
    /// Shared starts as false, so an omitted key reads as not shared rather than null.
    /// </summary>
    [JsonProperty(PropertyName = "shared")]
    public bool? Shared { get; set; } = false;
    }
}
