/*
 * Describes one workspace as read from or sent to the API: identity, name and type, dates, counts
 * and sizes, policies, external repository data, creator, access level and user-facing flags.
 * Properties are nullable values or references, so an absent key leaves null. The exception is
 * properties with initializers, which keep their default when the key is missing. Nested objects
 * are other JSON types and stay null unless present.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class WorkspaceInfoJson : BaseJson
    {
        /// <summary>
        /// Dates are nullable DateTime, so a missing key stays null rather than becoming
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "updateDate")]
        public DateTime? UpdateDate { get; set; }

        [JsonProperty(PropertyName = "logAccessActionsToFiles")]
        public bool? LogAccessActionsToFiles { get; set; }

        [JsonProperty(PropertyName = "containsFolders")]
        public bool? ContainsFolders { get; set; }

        /// <summary>
        /// Counts are nullable ints, while TotalFilesSize below is a long, so totals above
        /// int.MaxValue still fit.
        /// </summary>
        [JsonProperty(PropertyName = "totalFoldersCount")]
        public int? TotalFoldersCount { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "externalRepositoryCloudStatus")]
        public ExternalRepositoryCloudStatus? ExternalRepositoryCloudStatus { get; set; }

        [JsonProperty(PropertyName = "sharepoint")]
        public SharepointRoomJson Sharepoint { get; set; }

        /// <summary>
        /// Defaults to false rather than null, so it reads false when the JSON omits it; an
        /// explicit JSON null still sets null.
        /// </summary>
        [JsonProperty(PropertyName = "shared")]
        public bool? Shared { get; set; } = false;

        /// <summary>
        /// Only used with Approve/Reject Workspaces type
        /// </summary>
        [JsonProperty(PropertyName = "actualAdmins")]
        public HashSet<string> ActualAdmins { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "explicitRoom")]
        public bool? ExplicitRoom { get; set; }

        [JsonProperty(PropertyName = "externalSiteDataJson")]
        public ExternalSiteDataJson ExternalSiteDataJson { get; set; }

        /// <summary>
        /// Kept as a long so large totals do not overflow; WorkspacesStorageReportJson holds the
        /// same key as a double.
        /// </summary>
        [JsonProperty(PropertyName = "totalFilesSize")]
        public long? TotalFilesSize { get; set; }

        /// <summary>
        /// Uuid and Id are separate keys, both kept as strings here.
        /// </summary>
        [JsonProperty(PropertyName = "uuid")]
        public string Uuid { get; set; }

        /// <summary>
        /// The property name must match the JSON key exactly, so changing this string stops the
        /// value from binding.
        /// </summary>
        [JsonProperty(PropertyName = "origianlForcePinState")]
        public bool? OrigianlForcePinState { get; set; }

        [JsonProperty(PropertyName = "organizationPolicyJson")]
        public OrganizationPolicyJson OrganizationPolicyJson { get; set; }

        [JsonProperty(PropertyName = "externalRepositoryData")]
        public RoomExternalRepositoryDataJson ExternalRepositoryData { get; set; }

        [JsonProperty(PropertyName = "externalIdentifier")]
        public ExternalRepositoryIdResultJson ExternalIdentifier { get; set; }

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "lastFileModifiedDate")]
        public DateTime? LastFileModifiedDate { get; set; }

        /// <summary>
        /// Nullable with no default, unlike ProtectorEnabled, so an absent key reads null.
        /// </summary>
        [JsonProperty(PropertyName = "forcePin")]
        public bool? ForcePin { get; set; }

        [JsonProperty(PropertyName = "syncPolicy")]
        public OrganizationSyncPolicyJson SyncPolicy { get; set; }

        [JsonProperty(PropertyName = "deletedItemsCount")]
        public int? DeletedItemsCount { get; set; }

        [JsonProperty(PropertyName = "deletingUserAddress")]
        public string DeletingUserAddress { get; set; }

        [JsonProperty(PropertyName = "deleteDate")]
        public DateTime? DeleteDate { get; set; }

        [JsonProperty(PropertyName = "hyperlink")]
        public string Hyperlink { get; set; }

        [JsonProperty(PropertyName = "totalFilesCount")]
        public int? TotalFilesCount { get; set; }

        [JsonProperty(PropertyName = "product")]
        public string Product { get; set; }

        /// <summary>
        /// Defaults to false, so when absent from the JSON it reads false rather than null.
        /// </summary>
        [JsonProperty(PropertyName = "protectorEnabled")]
        public bool? ProtectorEnabled { get; set; } = false;

        [JsonProperty(PropertyName = "creator")]
        public PersonalRoomJson Creator { get; set; }

        [JsonProperty(PropertyName = "accessLevel")]
        public RoomAccessLevel? AccessLevel { get; set; }

        /// <summary>
        /// Only used with Workspaces type
        /// </summary>
        [JsonProperty(PropertyName = "workspacesPolicy")]
        public OrganizationWorkspacesPolicyJson WorkspacesPolicy { get; set; }

        [JsonProperty(PropertyName = "adminNote")]
        public string AdminNote { get; set; }

        [JsonProperty(PropertyName = "creationDate")]
        public DateTime? CreationDate { get; set; }

        /// <summary>
        /// Starts as an empty set, and a HashSet keeps each capability once even if the JSON
        /// repeats it. With Newtonsoft's default handling, items from the JSON are added to this
        /// existing set.
        /// </summary>
        [JsonProperty(PropertyName = "roomCapabilities")]
        public HashSet<WorkspaceCapabilityType> RoomCapabilities { get; set; } = new HashSet<WorkspaceCapabilityType>();

        [JsonProperty(PropertyName = "enabledWorkspaceNotifications")]
        public bool? EnabledWorkspaceNotifications { get; set; }

        [JsonProperty(PropertyName = "personalWorkspaceFlag")]
        public bool? PersonalWorkspaceFlag { get; set; }

        /// <summary>
        /// Defaults to ApiDocumentOrderVDR.NAME, so a response that omits the key yields name
        /// order, not null.
        /// </summary>
        [JsonProperty(PropertyName = "defaultWorkspaceOrder")]
        public ApiDocumentOrderVDR? DefaultWorkspaceOrder { get; set; } = ApiDocumentOrderVDR.NAME;

        [JsonProperty(PropertyName = "personalRestrictedWorkspaceFlag")]
        public bool? PersonalRestrictedWorkspaceFlag { get; set; }

        [JsonProperty(PropertyName = "explicit")]
        public bool? Explicit { get; set; }

        [JsonProperty(PropertyName = "workspaceType")]
        public string WorkspaceType { get; set; }

        /// <summary>
        /// Defaults to false, while StarredDate has no default and stays null when absent.
        /// </summary>
        [JsonProperty(PropertyName = "starred")]
        public bool? Starred { get; set; } = false;

        [JsonProperty(PropertyName = "starredDate")]
        public DateTime? StarredDate { get; set; }

        /// <summary>
        /// Marked Obsolete, so code that reads or sets it is flagged, yet it still maps the size
        /// key during serialization.
        /// </summary>
        [Obsolete]
        [JsonProperty(PropertyName = "size")]
        public float? Size { get; set; }

        [JsonProperty(PropertyName = "readConfirmationRequired")]
        public bool? ReadConfirmationRequired { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "rootFolderUuid")]
        public string RootFolderUuid { get; set; }
    }
}
