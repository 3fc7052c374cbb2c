/*
 * Defines the request and result bodies for list, sync, support-report and cache-load calls. Each
 * is a BaseJson subclass whose properties map to camelCase JSON keys through JsonProperty.
 * Newtonsoft.Json builds each object with its parameterless constructor before it fills
 * properties, so initializers run first, and any key missing from the JSON keeps its initializer
 * value. Flags, sort orders and page sizes therefore carry defaults. Many collections start empty
 * rather than null, while collections with no initializer stay null when omitted. The types share
 * no state, though some nest others: the folder result holds folders of its own type, and the
 * room-sync result wraps per-room results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GallaVia.Workspaces.Json;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request with a single field, the device GUID string; it is null when the body omits
    /// deviceGuid.
    /// </summary>
    public class ListSupportAuthenticatedDeviceUsersIappJson : BaseJson
    {
        [JsonProperty(PropertyName = "deviceGuid")]
        public string DeviceGuid { get; set; }

        public ListSupportAuthenticatedDeviceUsersIappJson() { }
    }
    
    /// <summary>
    /// Support-report input for one user address, optionally narrowed by workspace types and
    /// organisation id.
    /// </summary>
    public class ListSupportReportUserDetailsInputJson : BaseJson
    {
        [JsonProperty(PropertyName = "userAddress")]
        public string UserAddress { get; set; }

        /// <summary>
        /// No initializer, so an omitted workspaceTypes leaves this null rather than empty, unlike
        /// the pre-filled sets elsewhere in this file; test for null before enumerating. Duplicate
        /// type strings in the JSON array collapse to one entry.
        /// </summary>
        [JsonProperty(PropertyName = "workspaceTypes")]
        public HashSet<string> WorkspaceTypes { get; set; }

        [JsonProperty(PropertyName = "orgId")]
        public int? OrgId { get; set; }

        /// <summary>
        /// Defaults to false, so a body without includeRoomList reads as false. With default
        /// serializer settings, an explicit JSON null still sets it to null, so readers of this
        /// bool? must also handle null.
        /// </summary>
        [JsonProperty(PropertyName = "includeRoomList")]
        public bool? IncludeRoomList { get; set; } = false;

        public ListSupportReportUserDetailsInputJson() { }
    }
    
    /// <summary>
    /// Time-range request for one user's actions; both bounds are nullable with no default, so
    /// either end can be left open, and nothing here checks that From comes before To.
    /// </summary>
    public class ListSupportUserActionsIappJson : BaseJson
    {
        [JsonProperty(PropertyName = "userAddress")]
        public string UserAddress { get; set; }

        [JsonProperty(PropertyName = "from")]
        public DateTime? From { get; set; }

        [JsonProperty(PropertyName = "to")]
        public DateTime? To { get; set; }

        public ListSupportUserActionsIappJson() { }
    }
    
    /// <summary>
    /// Single-field request keyed by user address; null when userAddress is absent.
    /// </summary>
    public class ListSupportUserAuthenticatedDevicesIappJson : BaseJson
    {
        [JsonProperty(PropertyName = "userAddress")]
        public string UserAddress { get; set; }

        public ListSupportUserAuthenticatedDevicesIappJson() { }
    }
    
    /// <summary>
    /// Single-field request keyed by user address; null when userAddress is absent.
    /// </summary>
    public class ListSupportUserRolesIappJson : BaseJson
    {
        [JsonProperty(PropertyName = "userAddress")]
        public string UserAddress { get; set; }

        public ListSupportUserRolesIappJson() { }
    }
    
    /// <summary>
    /// Same user-address, workspace-type and org filters as the support-report input, without the
    /// room-list flag; WorkspaceTypes and OrgId are null when omitted.
    /// </summary>
    public class ListSupportUserRoomMembershipsIappJson : BaseJson
    {
        [JsonProperty(PropertyName = "userAddress")]
        public string UserAddress { get; set; }

        [JsonProperty(PropertyName = "workspaceTypes")]
        public HashSet<string> WorkspaceTypes { get; set; }

        [JsonProperty(PropertyName = "orgId")]
        public int? OrgId { get; set; }

        public ListSupportUserRoomMembershipsIappJson() { }
    }
    
    /// <summary>
    /// System account entry; OrgSystemAccounts and Domains start as empty sets, so code can add to
    /// them or enumerate them without a null check when the JSON leaves them out.
    /// </summary>
    public class ListSystemAccountItemJson : BaseJson
    {
        [JsonProperty(PropertyName = "signingAlgorithm")]
        public SigningAlgorithm? SigningAlgorithm { get; set; }

        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        [JsonProperty(PropertyName = "publicKey")]
        public string PublicKey { get; set; }

        [JsonProperty(PropertyName = "orgSystemAccounts")]
        public HashSet<string> OrgSystemAccounts { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "issuer")]
        public string Issuer { get; set; }

        /// <summary>
        /// HashSet&lt;string&gt; uses the default case-sensitive string comparer, so
        /// ["a.com","a.com"] yields one entry but ["A.com","a.com"] yields two.
        /// </summary>
        [JsonProperty(PropertyName = "domains")]
        public HashSet<string> Domains { get; set; } = new HashSet<string>();

        public ListSystemAccountItemJson() { }
    }
    
    /// <summary>
    /// Tag-listing request. A body carrying only workspaceGuid reads as ordered by TagsOrder.NAME,
    /// ascending, with Pagination null.
    /// </summary>
    public class ListTagsJson : BaseJson
    {
        [JsonProperty(PropertyName = "pagination")]
        public PaginationJson Pagination { get; set; }

        /// <summary>
        /// Both workspaceGuid and workspaceId can be given; nothing in this class chooses between
        /// them or requires either.
        /// </summary>
        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }

        [JsonProperty(PropertyName = "workspaceId")]
        public int? WorkspaceId { get; set; }

        [JsonProperty(PropertyName = "getTagsOrder")]
        public TagsOrder? GetTagsOrder { get; set; } = TagsOrder.NAME;

        [JsonProperty(PropertyName = "ascending")]
        public bool? Ascending { get; set; } = true;

        public ListTagsJson() { }
    }
    
    /// <summary>
    /// Tags has no initializer and is null when the tags key is missing.
    /// </summary>
    public class ListTagTreeJson : BaseJson
    {
        [JsonProperty(PropertyName = "tags")]
        public List<TagTreeJson> Tags { get; set; }

        public ListTagTreeJson() { }
    }
    
    public class ListTierJson : BaseJson
    {
        [JsonProperty(PropertyName = "tierUuid")]
        public string TierUuid { get; set; }

        public ListTierJson() { }
    }
    
    /// <summary>
    /// Adds no properties of its own, so its JSON carries only what BaseJson declares.
    /// </summary>
    public class ListTransientConnectorSettingsJson : BaseJson
    {
        public ListTransientConnectorSettingsJson() { }
    }
    
    public class ListTransientDocumentCommentsJson : BaseJson
    {
        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }

        [JsonProperty(PropertyName = "path")]
        public string Path { get; set; }

        public ListTransientDocumentCommentsJson() { }
    }
    
    /// <summary>
    /// AdminMode defaults to false, so an empty body asks for the non-admin listing.
    /// </summary>
    public class ListTransientDocumentsPermissionRequestsJson : BaseJson
    {
        [JsonProperty(PropertyName = "adminMode")]
        public bool? AdminMode { get; set; } = false;

        public ListTransientDocumentsPermissionRequestsJson() { }
    }
    
    /// <summary>
    /// Same single defaulted flag as the document permission-request listing: AdminMode is false
    /// unless the body sets it.
    /// </summary>
    public class ListTransientFolderPermissionRequestsJson : BaseJson
    {
        [JsonProperty(PropertyName = "adminMode")]
        public bool? AdminMode { get; set; } = false;

        public ListTransientFolderPermissionRequestsJson() { }
    }
    
    /// <summary>
    /// Paged folder-and-document listing. Tracing {"workspaceGuid":"w"}: PageSize 25, PageNumber 0,
    /// OrderAscending true, ApiDocumentOrderVDR NAME, FolderPath null.
    /// </summary>
    public class ListTransientFoldersAndDocumentsJson : BaseJson
    {
        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }

        [JsonProperty(PropertyName = "orderAscending")]
        public bool? OrderAscending { get; set; } = true;

        [JsonProperty(PropertyName = "apiDocumentOrderVDR")]
        public ApiDocumentOrderVDR? ApiDocumentOrderVDR { get; set; } = GallaVia.Workspaces.Enums.ApiDocumentOrderVDR.NAME;

        [JsonProperty(PropertyName = "pageSize")]
        public int? PageSize { get; set; } = 25;

        /// <summary>
        /// Starts at 0, not 1, so the first page is requested when pageNumber is omitted.
        /// </summary>
        [JsonProperty(PropertyName = "pageNumber")]
        public int? PageNumber { get; set; } = 0;

        [JsonProperty(PropertyName = "folderPath")]
        public string FolderPath { get; set; }

        public ListTransientFoldersAndDocumentsJson() { }
    }
    
    /// <summary>
    /// Folder listing request; FolderPath is null when omitted, and nothing here gives that case a
    /// meaning.
    /// </summary>
    public class ListTransientFoldersJson : BaseJson
    {
        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }

        [JsonProperty(PropertyName = "folderPath")]
        public string FolderPath { get; set; }

        public ListTransientFoldersJson() { }
    }
    
    /// <summary>
    /// One folder in a listing. SubFolders holds more instances of this same type, so a JSON tree
    /// of any depth deserializes into nested objects, each with its own empty SubFolders list and
    /// HasSubfolders false until set.
    /// </summary>
    public class ListTransientFoldersSingleLevelResultJson : BaseJson
    {
        [JsonProperty(PropertyName = "fullPath")]
        public string FullPath { get; set; }

        [JsonProperty(PropertyName = "folderCapabilities")]
        public HashSet<WorkspaceCapabilityType> FolderCapabilities { get; set; } = new HashSet<WorkspaceCapabilityType>();

        /// <summary>
        /// Set independently of SubFolders, not computed from it; a single-level result can report
        /// true here while SubFolders stays empty.
        /// </summary>
        [JsonProperty(PropertyName = "hasSubfolders")]
        public bool? HasSubfolders { get; set; } = false;

        [JsonProperty(PropertyName = "updateDate")]
        public DateTime? UpdateDate { get; set; }

        [JsonProperty(PropertyName = "fullPathDisplay")]
        public string FullPathDisplay { get; set; }

        /// <summary>
        /// Obsolete only raises compiler warnings at C# uses; Newtonsoft.Json still reads and
        /// writes the room key because JsonProperty is present.
        /// </summary>
        [Obsolete]
        [JsonProperty(PropertyName = "room")]
        public string Room { get; set; }

        [JsonProperty(PropertyName = "subFolders")]
        public List<ListTransientFoldersSingleLevelResultJson> SubFolders { get; set; } = new List<ListTransientFoldersSingleLevelResultJson>();

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "externalIdentifier")]
        public ExternalRepositoryIdResultJson ExternalIdentifier { get; set; }

        [JsonProperty(PropertyName = "modifiedBy")]
        public string ModifiedBy { get; set; }

        /// <summary>
        /// Nullable with no default, so null means the body said nothing about inheritance, which
        /// differs from an explicit false.
        /// </summary>
        [JsonProperty(PropertyName = "isPermsInherited")]
        public bool? IsPermsInherited { get; set; }

        [JsonProperty(PropertyName = "parentFullPath")]
        public string ParentFullPath { get; set; }

        [JsonProperty(PropertyName = "roomUUID")]
        public string RoomUUID { get; set; }

        public ListTransientFoldersSingleLevelResultJson() { }
    }
    
    public class ListTransientOrganizationPolicyJson : BaseJson
    {
        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }

        public ListTransientOrganizationPolicyJson() { }
    }
    
    /// <summary>
    /// Permission-details request. Unlike most flags in this file, IncludeExpired defaults to true,
    /// so omitting includeExpired includes expired entries.
    /// </summary>
    public class ListTransientPermissionDetailsJson : BaseJson
    {
        [JsonProperty(PropertyName = "includeExpired")]
        public bool? IncludeExpired { get; set; } = true;

        /// <summary>
        /// DocumentPaths and FolderPaths start empty; duplicate paths in the JSON collapse to one,
        /// compared case-sensitively.
        /// </summary>
        [JsonProperty(PropertyName = "documentPaths")]
        public HashSet<string> DocumentPaths { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "folderPaths")]
        public HashSet<string> FolderPaths { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "permissionTemplateFilter")]
        public TemplatePermissionsFilter? PermissionTemplateFilter { get; set; }

        [JsonProperty(PropertyName = "roomRoleFilter")]
        public string RoomRoleFilter { get; set; }

        [JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }

        public ListTransientPermissionDetailsJson() { }
    }
    
    /// <summary>
    /// Adds no properties of its own, so its JSON carries only what BaseJson declares.
    /// </summary>
    public class ListTransientRepositoriesSettingsJson : BaseJson
    {
        public ListTransientRepositoriesSettingsJson() { }
    }
    
    /// <summary>
    /// Repository-settings result; every field is nullable with no default, so missing keys leave
    /// null values.
    /// </summary>
    public class ListTransientRepositorySettingsResultJson : BaseJson
    {
        [JsonProperty(PropertyName = "externalRepositoryType")]
        public ExternalRepositoryType? ExternalRepositoryType { get; set; }

        [JsonProperty(PropertyName = "transientRepositoryDisplayName")]
        public string TransientRepositoryDisplayName { get; set; }

        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        [JsonProperty(PropertyName = "defaultConnectorUrl")]
        public string DefaultConnectorUrl { get; set; }

        public ListTransientRepositorySettingsResultJson() { }
    }
    
    public class ListTransientWorkspacesJson : BaseJson
    {
        [JsonProperty(PropertyName = "emailAddress")]
        public string EmailAddress { get; set; }

        public ListTransientWorkspacesJson() { }
    }
    
    /// <summary>
    /// Adds no properties of its own, so its JSON carries only what BaseJson declares.
    /// </summary>
    public class ListUserAvailableSubdomainsRequestJson : BaseJson
    {
        public ListUserAvailableSubdomainsRequestJson() { }
    }
    
    public class ListUserAvailableSubdomainsResponseJson : BaseJson
    {
        /// <summary>
        /// A List, not a HashSet, so order and duplicates from the JSON array are kept; it starts
        /// empty, so an omitted key yields zero names rather than null.
        /// </summary>
        [JsonProperty(PropertyName = "subdomainNames")]
        public List<string> SubdomainNames { get; set; } = new List<string>();

        public ListUserAvailableSubdomainsResponseJson() { }
    }
    
    public class ListUserDocumentsRevokedAndDeletedDocumentsJson : BaseJson
    {
        [JsonProperty(PropertyName = "fromDate")]
        public DateTime? FromDate { get; set; }

        public ListUserDocumentsRevokedAndDeletedDocumentsJson() { }
    }
    
    /// <summary>
    /// Both bounds are nullable and independent, so either end of the window may be open.
    /// </summary>
    public class ListUserMentionInCommentsJson : BaseJson
    {
        [JsonProperty(PropertyName = "endDate")]
        public DateTime? EndDate { get; set; }

        [JsonProperty(PropertyName = "startDate")]
        public DateTime? StartDate { get; set; }

        public ListUserMentionInCommentsJson() { }
    }
    
    public class ListUserMentionInUnreadDocumentCommentsJson : BaseJson
    {
        [JsonProperty(PropertyName = "documentUuid")]
        public string DocumentUuid { get; set; }

        public ListUserMentionInUnreadDocumentCommentsJson() { }
    }
    
    /// <summary>
    /// Suggestion request for a room by prefix. EntityTypesToSuggest starts as an empty set,
    /// IncludeActiveDirectoryGroups starts false, and PaginationInfo is null when omitted.
    /// </summary>
    public class ListUserPermittedEntitiesSuggestionsJson : BaseJson
    {
        [JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { get; set; }

        [JsonProperty(PropertyName = "prefix")]
        public string Prefix { get; set; }

        [JsonProperty(PropertyName = "paginationInfo")]
        public PaginationJson PaginationInfo { get; set; }

        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }

        [JsonProperty(PropertyName = "entityTypesToSuggest")]
        public HashSet<EntityType> EntityTypesToSuggest { get; set; } = new HashSet<EntityType>();

        [JsonProperty(PropertyName = "includeActiveDirectoryGroups")]
        public bool? IncludeActiveDirectoryGroups { get; set; } = false;

        /// <summary>
        /// Still defaults to true and still travels under showOnlyFromMyOrg; Obsolete changes
        /// neither serialization nor the default.
        /// </summary>
        [Obsolete]
        [JsonProperty(PropertyName = "showOnlyFromMyOrg")]
        public bool? ShowOnlyFromMyOrg { get; set; } = true;

        public ListUserPermittedEntitiesSuggestionsJson() { }
    }
    
    /// <summary>
    /// Per-user room document request. When omitted, Doclimit is 20 and IncludePermittedEntities is
    /// false.
    /// </summary>
    public class ListUserRoomDocumentsIappJson : BaseJson
    {
        [JsonProperty(PropertyName = "userAddress")]
        public string UserAddress { get; set; }

        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }

        [JsonProperty(PropertyName = "includePermittedEntities")]
        public bool? IncludePermittedEntities { get; set; } = false;

        /// <summary>
        /// The serialized key is written exactly as doclimit, all lowercase after the first letter.
        /// </summary>
        [JsonProperty(PropertyName = "doclimit")]
        public int? Doclimit { get; set; } = 20;

        public ListUserRoomDocumentsIappJson() { }
    }
    
    /// <summary>
    /// FromDate is nullable with no default, so the start point is absent rather than a fixed date
    /// when omitted.
    /// </summary>
    public class ListUserRoomsRevokedAndDeletedDocumentsJson : BaseJson
    {
        [JsonProperty(PropertyName = "fromDate")]
        public DateTime? FromDate { get; set; }

        public ListUserRoomsRevokedAndDeletedDocumentsJson() { }
    }
    
    /// <summary>
    /// Sync request across rooms. RoomGuids and RoomIds are Lists that keep duplicates and order,
    /// while GroupsToIgnore is a set, so [3,3] becomes {3}. WorkspaceTypes alone stays null when
    /// omitted.
    /// </summary>
    public class ListUserRoomsUpdatedDocumentsJson : BaseJson
    {
        [JsonProperty(PropertyName = "fromDate")]
        public DateTime? FromDate { get; set; }

        [JsonProperty(PropertyName = "workspaceTypes")]
        public HashSet<string> WorkspaceTypes { get; set; }

        [JsonProperty(PropertyName = "includeAnnotationsUpdate")]
        public bool? IncludeAnnotationsUpdate { get; set; } = false;

        [JsonProperty(PropertyName = "roomGuids")]
        public List<string> RoomGuids { get; set; } = new List<string>();

        [JsonProperty(PropertyName = "roomIds")]
        public List<int> RoomIds { get; set; } = new List<int>();

        [JsonProperty(PropertyName = "groupsToIgnore")]
        public HashSet<int> GroupsToIgnore { get; set; } = new HashSet<int>();

        public ListUserRoomsUpdatedDocumentsJson() { }
    }
    
    /// <summary>
    /// Wraps one per-room result per entry; an omitted key yields an empty list, not null.
    /// </summary>
    public class ListUserRoomsUpdatedDocumentsResultJson : BaseJson
    {
        [JsonProperty(PropertyName = "userRoomSyncUpdate")]
        public List<ListUserRoomUpdatedDocumentsResultJson> UserRoomSyncUpdate { get; set; } = new List<ListUserRoomUpdatedDocumentsResultJson>();

        public ListUserRoomsUpdatedDocumentsResultJson() { }
    }
    
    /// <summary>
    /// Folder-update request for one room, identified by GUID or numeric id; all three fields are
    /// null when omitted.
    /// </summary>
    public class ListUserRoomsUpdatedFoldersJson : BaseJson
    {
        [JsonProperty(PropertyName = "fromDate")]
        public DateTime? FromDate { get; set; }

        [JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { get; set; }

        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }

        public ListUserRoomsUpdatedFoldersJson() { }
    }
    
    /// <summary>
    /// Single-room form of the multi-room sync request, with the same false default for
    /// includeAnnotationsUpdate.
    /// </summary>
    public class ListUserRoomUpdatedDocumentsJson : BaseJson
    {
        [JsonProperty(PropertyName = "fromDate")]
        public DateTime? FromDate { get; set; }

        [JsonProperty(PropertyName = "includeAnnotationsUpdate")]
        public bool? IncludeAnnotationsUpdate { get; set; } = false;

        [JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { get; set; }

        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }

        public ListUserRoomUpdatedDocumentsJson() { }
    }
    
    /// <summary>
    /// Per-room sync result. Reset is nullable with no default. RoomId is a string here, while the
    /// request types carry roomId as int?, so matching the two needs a conversion.
    /// </summary>
    public class ListUserRoomUpdatedDocumentsResultJson : BaseJson
    {
        [JsonProperty(PropertyName = "reset")]
        public bool? Reset { get; set; }

        [JsonProperty(PropertyName = "roomName")]
        public string RoomName { get; set; }

        [JsonProperty(PropertyName = "roomId")]
        public string RoomId { get; set; }

        [JsonProperty(PropertyName = "modifiedDocuments")]
        public List<DocumentJson> ModifiedDocuments { get; set; } = new List<DocumentJson>();

        /// <summary>
        /// All three sets start empty and are independent, so a result with nothing removed,
        /// revoked or deleted serializes as empty arrays rather than nulls.
        /// </summary>
        [JsonProperty(PropertyName = "roomRemovedGroups")]
        public HashSet<int> RoomRemovedGroups { get; set; } = new HashSet<int>();

        [JsonProperty(PropertyName = "revokedDocumentGuids")]
        public HashSet<string> RevokedDocumentGuids { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "deletedDocumentGuids")]
        public HashSet<string> DeletedDocumentGuids { get; set; } = new HashSet<string>();

        public ListUserRoomUpdatedDocumentsResultJson() { }
    }
    
    /// <summary>
    /// Folder-update request over selected workspaces; WorkspaceIds and WorkspaceGuids start as
    /// empty sets, while WorkspaceTypes is null when omitted.
    /// </summary>
    public class ListUserSelectedWorkspacesUpdatedFoldersJson : BaseJson
    {
        [JsonProperty(PropertyName = "fromDate")]
        public DateTime? FromDate { get; set; }

        [JsonProperty(PropertyName = "workspaceTypes")]
        public HashSet<string> WorkspaceTypes { get; set; }

        [JsonProperty(PropertyName = "workspaceIds")]
        public HashSet<int> WorkspaceIds { get; set; } = new HashSet<int>();

        [JsonProperty(PropertyName = "workspaceGuids")]
        public HashSet<string> WorkspaceGuids { get; set; } = new HashSet<string>();

        public ListUserSelectedWorkspacesUpdatedFoldersJson() { }
    }
    
    /// <summary>
    /// Sent-documents request for a user. As in the room-documents request, Doclimit defaults to 20
    /// and IncludePermittedEntities to false; DocumentFilter and OrgId are null when omitted.
    /// </summary>
    public class ListUserSentDocumentsIappJson : BaseJson
    {
        [JsonProperty(PropertyName = "userAddress")]
        public string UserAddress { get; set; }

        [JsonProperty(PropertyName = "documentFilter")]
        public string DocumentFilter { get; set; }

        [JsonProperty(PropertyName = "orgId")]
        public int? OrgId { get; set; }

        [JsonProperty(PropertyName = "includePermittedEntities")]
        public bool? IncludePermittedEntities { get; set; } = false;

        [JsonProperty(PropertyName = "doclimit")]
        public int? Doclimit { get; set; } = 20;

        public ListUserSentDocumentsIappJson() { }
    }
    
    /// <summary>
    /// HashSet membership depends on UserWorkspaceNotificationsSettingsJson's Equals and
    /// GetHashCode. If that type keeps reference equality, every deserialized element counts as
    /// distinct even when its fields match. The set is null when the key is omitted.
    /// </summary>
    public class ListUserWorkspaceNotificationsSettingsJson : BaseJson
    {
        [JsonProperty(PropertyName = "userWorkspaceNotificationsSettings")]
        public HashSet<UserWorkspaceNotificationsSettingsJson> UserWorkspaceNotificationsSettings { get; set; }

        public ListUserWorkspaceNotificationsSettingsJson() { }
    }
    
    /// <summary>
    /// Request listing version UUIDs; the set has no initializer, so it is null when omitted, and
    /// duplicate UUIDs collapse.
    /// </summary>
    public class ListVersionsReadConfirmationJson : BaseJson
    {
        [JsonProperty(PropertyName = "versionUuids")]
        public HashSet<string> VersionUuids { get; set; }

        public ListVersionsReadConfirmationJson() { }
    }
    
    /// <summary>
    /// Result splitting version UUIDs into two sets. Both are null unless the JSON supplies them,
    /// and nothing here keeps a UUID out of both.
    /// </summary>
    public class ListVersionsReadConfirmationRetJson : BaseJson
    {
        [JsonProperty(PropertyName = "readConfirmed")]
        public HashSet<string> ReadConfirmed { get; set; }

        [JsonProperty(PropertyName = "wereNotReadConfirmed")]
        public HashSet<string> WereNotReadConfirmed { get; set; }

        public ListVersionsReadConfirmationRetJson() { }
    }
    
    /// <summary>
    /// Group-membership lookup for a user within one room, given by GUID or numeric id, each null
    /// when omitted.
    /// </summary>
    public class ListWorkspaceGroupMembershipsForUserRequestJson : BaseJson
    {
        [JsonProperty(PropertyName = "userAddress")]
        public string UserAddress { get; set; }

        [JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { get; set; }

        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }

        public ListWorkspaceGroupMembershipsForUserRequestJson() { }
    }
    
    /// <summary>
    /// Recycle-bin document listing. When unspecified, it orders by DISPLAY_NAME ascending,
    /// RoomGuids and RoomIds are empty sets, and WorkspaceTypes and Pagination are null.
    /// </summary>
    public class ListWorkspaceRecycleBinDocumentsJson : BaseJson
    {
        [JsonProperty(PropertyName = "workspaceTypes")]
        public HashSet<string> WorkspaceTypes { get; set; }

        [JsonProperty(PropertyName = "pagination")]
        public PaginationJson Pagination { get; set; }

        [JsonProperty(PropertyName = "orderBy")]
        public RecycleBinWorkspaceDocumentsOrder? OrderBy { get; set; } = RecycleBinWorkspaceDocumentsOrder.DISPLAY_NAME;

        [JsonProperty(PropertyName = "ascending")]
        public bool? Ascending { get; set; } = true;

        [JsonProperty(PropertyName = "roomGuids")]
        public HashSet<string> RoomGuids { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "roomIds")]
        public HashSet<int> RoomIds { get; set; } = new HashSet<int>();

        public ListWorkspaceRecycleBinDocumentsJson() { }
    }
    
    /// <summary>
    /// Recycle-bin workspace listing. When unspecified, it orders by NAME ascending with
    /// IncludeExternalData false; WorkspaceTypes and Pagination are null.
    /// </summary>
    public class ListWorkspaceRecycleBinWorkspacesJson : BaseJson
    {
        [JsonProperty(PropertyName = "workspaceTypes")]
        public HashSet<string> WorkspaceTypes { get; set; }

        [JsonProperty(PropertyName = "pagination")]
        public PaginationJson Pagination { get; set; }

        [JsonProperty(PropertyName = "includeExternalData")]
        public bool? IncludeExternalData { get; set; } = false;

        [JsonProperty(PropertyName = "orderBy")]
        public RecycleBinWorkspacesOrder? OrderBy { get; set; } = RecycleBinWorkspacesOrder.NAME;

        [JsonProperty(PropertyName = "ascending")]
        public bool? Ascending { get; set; } = true;

        public ListWorkspaceRecycleBinWorkspacesJson() { }
    }
    
    /// <summary>
    /// Workspace suggestion request by prefix; RoomSearchTypes starts empty, while WorkspaceTypes
    /// and PaginationInfo are null when omitted.
    /// </summary>
    public class ListWorkspacesSuggestionsJson : BaseJson
    {
        [JsonProperty(PropertyName = "workspaceTypes")]
        public HashSet<string> WorkspaceTypes { get; set; }

        [JsonProperty(PropertyName = "prefix")]
        public string Prefix { get; set; }

        [JsonProperty(PropertyName = "paginationInfo")]
        public PaginationJson PaginationInfo { get; set; }

        [JsonProperty(PropertyName = "roomSearchTypes")]
        public HashSet<RoomSearchType> RoomSearchTypes { get; set; } = new HashSet<RoomSearchType>();

        public ListWorkspacesSuggestionsJson() { }
    }
    
    /// <summary>
    /// Cache-load request. The GUID, id and path sets each start empty, so a body naming only a
    /// room yields zero documents, folders and paths rather than nulls. RoomGuid and RoomId stay
    /// null when omitted.
    /// </summary>
    public class LoadToCacheJson : BaseJson
    {
        [JsonProperty(PropertyName = "documentGuids")]
        public HashSet<string> DocumentGuids { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "folderGuids")]
        public HashSet<string> FolderGuids { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "folderIds")]
        public HashSet<int> FolderIds { get; set; } = new HashSet<int>();

        [JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { get; set; }

        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }

        [JsonProperty(PropertyName = "folderPaths")]
        public HashSet<string> FolderPaths { get; set; } = new HashSet<string>();

        public LoadToCacheJson() { }
    }
}
