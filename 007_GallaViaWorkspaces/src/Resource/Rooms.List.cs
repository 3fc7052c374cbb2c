using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GallaVia.Workspaces.Json;
using GallaVia.Workspaces.Core;

namespace GallaVia.Workspaces.Resource {
	/// <summary>
	/// Rooms Resource
	/// </summary>
    public partial class Rooms {
		/// <summary>
		/// List external rooms (API Version: 3.0)
		/// </summary>
		/// <param name="externalRoomsGetJson">external rooms get json</param>
        public async Task<ListExternalRoomsJson> ListExternalRoomsV30Async(ExternalRoomsGetJson externalRoomsGetJson) {
            /* Create REST API path */
            var path = "/rooms/external/list";

            /* Send API request */
            return await m_ApiRunner.SendAPIRequestAsync<ListExternalRoomsJson>(RequestMethod.POST, path, externalRoomsGetJson, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Returns the Default Permissions for a Folder in a workspace
		/// (API Version: 3.0)
		/// </summary>
        public FolderDefaultPermissionsJson ListFolderDefaultPermissionsV30(ListFolderDefaultPermissionsJson listFolderDefaultPermissionsJson) {
            /* Create REST API path */
            var path = "/rooms/permissionDetails/list/folder";

            /* Send API request */
            return m_ApiRunner.SendAPIRequest<FolderDefaultPermissionsJson>(RequestMethod.POST, path, listFolderDefaultPermissionsJson, "application/json", APIVersion.v3_0, null, null);
		}
		/// <summary>
		/// Returns the Default Permissions for a Folder in a workspace
		/// (API Version: 3.0)
		/// </summary>
        public async Task<FolderDefaultPermissionsJson> ListFolderDefaultPermissionsV30Async(ListFolderDefaultPermissionsJson listFolderDefaultPermissionsJson) {
            /* Create REST API path */
            var path = "/rooms/permissionDetails/list/folder";

            /* Send API request */
            return await m_ApiRunner.SendAPIRequestAsync<FolderDefaultPermissionsJson>(RequestMethod.POST, path, listFolderDefaultPermissionsJson, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Returns the policy to view the permission request list of a Workspace
		/// ** This API is deprecated. See Permission Requests v3 for
		/// the new implementation. **
		///
		/// The Maximum Constraint is 1000. (API Version: 3.0)
		/// </summary>
        public ItemListJson<FolderPendingPermissionRequestsJson> ListFolderPermissionRequestsV30(ListFolderPermissionRequestsJson listFolderPermissionRequestsJson) {
            /* Create REST API path */
            var path = "/rooms/folders/permissions/requests/list";

            /* Send API request */
            return m_ApiRunner.SendAPIRequest<ItemListJson<FolderPendingPermissionRequestsJson>>(RequestMethod.POST, path, listFolderPermissionRequestsJson, "application/json", APIVersion.v3_0, null, null);
		}
		/// <summary>
		/// Returns the policy to view the permission request list of a Workspace
		/// ** This API is deprecated. See Permission Requests v3 for
		/// the new implementation. **
		///
		/// The Maximum Constraint is 1000. (API Version: 3.0)
		/// </summary>
        public async Task<ItemListJson<FolderPendingPermissionRequestsJson>> ListFolderPermissionRequestsV30Async(ListFolderPermissionRequestsJson listFolderPermissionRequestsJson) {
            /* Create REST API path */
            var path = "/rooms/folders/permissions/requests/list";

            /* Send API request */
            return await m_ApiRunner.SendAPIRequestAsync<ItemListJson<FolderPendingPermissionRequestsJson>>(RequestMethod.POST, path, listFolderPermissionRequestsJson, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Lists all the folder permissions for a list of folder ids in a
		/// workspace (API Version: 3.0)
		/// </summary>
        public PermissionDetailsJson ListFolderPermissionsBulkV30(ListBulkFolderPermissionsJson listBulkFolderPermissionsJson) {
            /* Create REST API path */
            var path = "/rooms/folders/permissionDetails/list/";

            /* Send API request */
            return m_ApiRunner.SendAPIRequest<PermissionDetailsJson>(RequestMethod.POST, path, listBulkFolderPermissionsJson, "application/json", APIVersion.v3_0, null, null);
		}
		/// <summary>
		/// Lists all the folder permissions for a list of folder ids in a
		/// workspace (API Version: 3.0)
		/// </summary>
        public async Task<PermissionDetailsJson> ListFolderPermissionsBulkV30Async(ListBulkFolderPermissionsJson listBulkFolderPermissionsJson) {
            /* Create REST API path */
            var path = "/rooms/folders/permissionDetails/list/";

            /* Send API request */
            return await m_ApiRunner.SendAPIRequestAsync<PermissionDetailsJson>(RequestMethod.POST, path, listBulkFolderPermissionsJson, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Lists all the folders and documents of a workspace including all the
		/// subdirectories. Scandir behaves like list only it scans each directory
		/// recursively. Each directory scan runs for a maximum of 20 seconds. Once the
		/// time expires or all the directories have been scanned, the result is
		/// returned. (API Version: 3.0)
		/// </summary>
		/// <param name="roomId">room Id</param>
        public FoldersDocumentsJson ListFoldersAndDocumentsV30(string roomId) {
            /* Create REST API path */
            var path = "/rooms/" + roomId + "/folders/documents/list";

            /* Send API request */
            return m_ApiRunner.SendAPIRequest<FoldersDocumentsJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0, null, null);
		}
		/// <summary>
		/// Lists all the folders and documents of a workspace including all the
		/// subdirectories. Scandir behaves like list only it scans each directory
		/// recursively. Each directory scan runs for a maximum of 20 seconds. Once the
		/// time expires or all the directories have been scanned, the result is
		/// returned. (API Version: 3.0)
		/// </summary>
		/// <param name="roomId">room Id</param>
        public async Task<FoldersDocumentsJson> ListFoldersAndDocumentsV30Async(string roomId) {
            /* Create REST API path */
            var path = "/rooms/" + roomId + "/folders/documents/list";

            /* Send API request */
            return await m_ApiRunner.SendAPIRequestAsync<FoldersDocumentsJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// List external data of folders and their documents (API Version: 3.0)
		/// </summary>
        public FoldersExternalDataJson ListFoldersExternalDataV30(FoldersExternalDataGetJson foldersExternalDataGetJson) {
            /* Create REST API path */
            var path = "/rooms/folders/external/data/list";

            /* Send API request */
            return m_ApiRunner.SendAPIRequest<FoldersExternalDataJson>(RequestMethod.POST, path, foldersExternalDataGetJson, "application/json", APIVersion.v3_0, null, null);
		}
		/// <summary>
		/// List external data of folders and their documents (API Version: 3.0)
		/// </summary>
        public async Task<FoldersExternalDataJson> ListFoldersExternalDataV30Async(FoldersExternalDataGetJson foldersExternalDataGetJson) {
            /* Create REST API path */
            var path = "/rooms/folders/external/data/list";

            /* Send API request */
            return await m_ApiRunner.SendAPIRequestAsync<FoldersExternalDataJson>(RequestMethod.POST, path, foldersExternalDataGetJson, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Returns the policy to view last processed Permission Requests of a
		/// Workspace. (API Version: 3.0)
		/// </summary>
        public ItemListJson<LastResolvedFolderPermissionRequestResultJson> ListLastResolvedFolderPermissionRequestsV30(ListLastResolvedFolderPermissionRequestsJson listLastResolvedFolderPermissionRequestsJson) {
            /* Create REST API path */
            var path = "/rooms/folders/permissions/requests/listLastResolve";

            /* Send API request */
            return m_ApiRunner.SendAPIRequest<ItemListJson<LastResolvedFolderPermissionRequestResultJson>>(RequestMethod.POST, path, listLastResolvedFolderPermissionRequestsJson, "application/json", APIVersion.v3_0, null, null);
		}
		/// <summary>
		/// Returns the policy to view last processed Permission Requests of a
		/// Workspace. (API Version: 3.0)
		/// </summary>
        public async Task<ItemListJson<LastResolvedFolderPermissionRequestResultJson>> ListLastResolvedFolderPermissionRequestsV30Async(ListLastResolvedFolderPermissionRequestsJson listLastResolvedFolderPermissionRequestsJson) {
            /* Create REST API path */
            var path = "/rooms/folders/permissions/requests/listLastResolve";

            /* Send API request */
            return await m_ApiRunner.SendAPIRequestAsync<ItemListJson<LastResolvedFolderPermissionRequestResultJson>>(RequestMethod.POST, path, listLastResolvedFolderPermissionRequestsJson, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Returns all the permission details of members in a workspace. It returns
		/// complete Permission detail object of room members like documents, folders
		/// and room share. (API Version: 3.0)
		/// </summary>
        public PermissionDetailsJson ListPermissionDetailsV30(ListPermissionDetailsJson listPermissionDetailsJson) {
            /* Create REST API path */
            var path = "/rooms/permissionDetails/list";

            /* Send API request */
            return m_ApiRunner.SendAPIRequest<PermissionDetailsJson>(RequestMethod.POST, path, listPermissionDetailsJson, "application/json", APIVersion.v3_0, null, null);
		}
		/// <summary>
		/// Returns all the permission details of members in a workspace. It returns
		/// complete Permission detail object of room members like documents, folders
		/// and room share. (API Version: 3.0)
		/// </summary>
        public async Task<PermissionDetailsJson> ListPermissionDetailsV30Async(ListPermissionDetailsJson listPermissionDetailsJson) {
            /* Create REST API path */
            var path = "/rooms/permissionDetails/list";

            /* Send API request */
            return await m_ApiRunner.SendAPIRequestAsync<PermissionDetailsJson>(RequestMethod.POST, path, listPermissionDetailsJson, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// For each of the given rooms, this API retrieves the 'Confirm receipt'
		/// documents that the user hasn't read yet. The rooms must be in the list of
		/// enterprise rooms, and for Personal rooms the given user must be its owner.
		/// The results of this API do not include Personal rooms and root Enterprise
		/// rooms. (API Version: 3.0)
		/// </summary>
        public PagingItemListJson<DocumentJson> ListRoomDocumentsReadConfirmedUnreadV30(RoomReadConfirmationUnreadJson roomReadConfirmationUnreadJson) {
            /* Create REST API path */
            var path = "/rooms/read/confirmation/unread";

            /* Send API request */
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<DocumentJson>>(RequestMethod.POST, path, roomReadConfirmationUnreadJson, "application/json", APIVersion.v3_0, null, null);
		}
		/// <summary>
		/// For each of the given rooms, this API retrieves the 'Confirm receipt'
		/// documents that the user hasn't read yet. The rooms must be in the list of
		/// enterprise rooms, and for Personal rooms the given user must be its owner.
		/// The results of this API do not include Personal rooms and root Enterprise
		/// rooms. (API Version: 3.0)
		/// </summary>
        public async Task<PagingItemListJson<DocumentJson>> ListRoomDocumentsReadConfirmedUnreadV30Async(RoomReadConfirmationUnreadJson roomReadConfirmationUnreadJson) {
            /* Create REST API path */
            var path = "/rooms/read/confirmation/unread";

            /* Send API request */
            return await m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<DocumentJson>>(RequestMethod.POST, path, roomReadConfirmationUnreadJson, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Lists the user's or object's workspaces by the type(s) (specified in
		/// the request payload)
		/// deprecated. Use **/v3_0/rooms** instead. (API Version: 3.0)
		/// </summary>
        public ItemListJson<ListRoomsByTypeResultJson> ListRoomsByTypeV30(ListRoomsByTypeJson listRoomsByTypeJson) {
            /* Create REST API path */
            var path = "/rooms/list";

            /* Send API request */
            return m_ApiRunner.SendAPIRequest<ItemListJson<ListRoomsByTypeResultJson>>(RequestMethod.POST, path, listRoomsByTypeJson, "application/json", APIVersion.v3_0, null, null);
		}
		/// <summary>
		/// Lists the user's or object's workspaces by the type(s) (specified in
		/// the request payload)
		/// deprecated. Use **/v3_0/rooms** instead. (API Version: 3.0)
		/// </summary>
        public async Task<ItemListJson<ListRoomsByTypeResultJson>> ListRoomsByTypeV30Async(ListRoomsByTypeJson listRoomsByTypeJson) {
            /* Create REST API path */
            var path = "/rooms/list";

            /* Send API request */
            return await m_ApiRunner.SendAPIRequestAsync<ItemListJson<ListRoomsByTypeResultJson>>(RequestMethod.POST, path, listRoomsByTypeJson, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Lists the rooms external data for specified roomUuids (API Version:
		/// 3.0)
		/// </summary>
        public RoomsExternalDataJson ListRoomsExternalDataV30(RoomsExternalDataGetJson roomsExternalDataGetJson) {
            /* Create REST API path */
            var path = "/rooms/external/data/list";

            /* Send API request */
            return m_ApiRunner.SendAPIRequest<RoomsExternalDataJson>(RequestMethod.POST, path, roomsExternalDataGetJson, "application/json", APIVersion.v3_0, null, null);
		}
		/// <summary>
		/// Lists the rooms external data for specified roomUuids (API Version:
		/// 3.0)
		/// </summary>
        public async Task<RoomsExternalDataJson> ListRoomsExternalDataV30Async(RoomsExternalDataGetJson roomsExternalDataGetJson) {
            /* Create REST API path */
            var path = "/rooms/external/data/list";

            /* Send API request */
            return await m_ApiRunner.SendAPIRequestAsync<RoomsExternalDataJson>(RequestMethod.POST, path, roomsExternalDataGetJson, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Lists the workspaces for an admin (API Version: 3.0)
		/// </summary>
		/// <param name="addExternalData">If true, add members from other
		/// enterprises, indirect members and group members</param>
		/// <param name="workspaceTypes">filter by workspaceTypes</param>
        public ItemListJson<WorkspaceInfoJson> ListRoomsForAdminV30(HashSet<string> workspaceTypes, bool addExternalData = true) {
            /* Create REST API path */
            var path = "/rooms/admin/list";

            /* Dictionary to store query parameters */
            var queryParams = new Dictionary<string, object>() {
                { "addExternalData" , addExternalData },
                { "workspaceTypes" , workspaceTypes },
            };

            /* Send API request */
            return m_ApiRunner.SendAPIRequest<ItemListJson<WorkspaceInfoJson>>(RequestMethod.GET, path, null, "application/json", APIVersion.v3_0, null, queryParams);
		}
		/// <summary>
		/// Lists the workspaces for an admin (API Version: 3.0)
		/// </summary>
		/// <param name="addExternalData">If true, add members from other
		/// enterprises, indirect members and group members</param>
		/// <param name="workspaceTypes">filter by workspaceTypes</param>
        public async Task<ItemListJson<WorkspaceInfoJson>> ListRoomsForAdminV30Async(HashSet<string> workspaceTypes, bool addExternalData = true) {
            /* Create REST API path */
            var path = "/rooms/admin/list";

            /* Dictionary to store query parameters */
            var queryParams = new Dictionary<string, object>() {
                { "addExternalData" , addExternalData },
                { "workspaceTypes" , workspaceTypes },
            };

            /* Send API request */
            return await m_ApiRunner.SendAPIRequestAsync<ItemListJson<WorkspaceInfoJson>>(RequestMethod.GET, path, null, "application/json", APIVersion.v3_0, null, queryParams);
		}

		/// <summary>
		/// Lists the user's or object's workspaces by the type(s) (specified in
		/// the request parameter). This API will include actual permission, access
		/// code (if any) and share permission details in its response (API Version:
		/// 3.0)
		/// </summary>
		/// <param name="addExternalData">If true, add members from other
		/// enterprises, indirect members and group members</param>
		/// <param name="adminMode">If true, skips enterprise admin check</param>
		/// <param name="includeSyncData">If true, include sync data of
		/// workspaces</param>
		/// <param name="includeWorkspacePolicyData">If true, include workspace
		/// policies</param>
		/// <param name="workspaceTypes">filter by workspaceTypes</param>
        public ItemListJson<WorkspaceInfoJson> ListRoomsV30(HashSet<string> workspaceTypes, bool addExternalData = true, bool adminMode = true, bool includeSyncData = false, bool includeWorkspacePolicyData = false) {
            /* Create REST API path */
            var path = "/rooms";

            /* Dictionary to store query parameters */
            var queryParams = new Dictionary<string, object>() {
                { "addExternalData" , addExternalData },
                { "adminMode" , adminMode },
                { "includeSyncData" , includeSyncData },
                { "includeWorkspacePolicyData" , includeWorkspacePolicyData },
                { "workspaceTypes" , workspaceTypes },
            };

            /* Send API request */
            return m_ApiRunner.SendAPIRequest<ItemListJson<WorkspaceInfoJson>>(RequestMethod.GET, path, null, "application/json", APIVersion.v3_0, null, queryParams);
		}
		/// <summary>
		/// Lists the user's or object's workspaces by the type(s) (specified in
		/// the request parameter). This API will include actual permission, access
		/// code (if any) and share permission details in its response (API Version:
		/// 3.0)
		/// </summary>
		/// <param name="addExternalData">If true, add members from other
		/// enterprises, indirect members and group members</param>
		/// <param name="adminMode">If true, skips enterprise admin check</param>
		/// <param name="includeSyncData">If true, include sync data of
		/// workspaces</param>
		/// <param name="includeWorkspacePolicyData">If true, include workspace
		/// policies</param>
		/// <param name="workspaceTypes">filter by workspaceTypes</param>
        public async Task<ItemListJson<WorkspaceInfoJson>> ListRoomsV30Async(HashSet<string> workspaceTypes, bool addExternalData = true, bool adminMode = true, bool includeSyncData = false, bool includeWorkspacePolicyData = false) {
            /* Create REST API path */
            var path = "/rooms";

            /* Dictionary to store query parameters */
            var queryParams = new Dictionary<string, object>() {
                { "addExternalData" , addExternalData },
                { "adminMode" , adminMode },
                { "includeSyncData" , includeSyncData },
                { "includeWorkspacePolicyData" , includeWorkspacePolicyData },
                { "workspaceTypes" , workspaceTypes },
            };

            /* Send API request */
            return await m_ApiRunner.SendAPIRequestAsync<ItemListJson<WorkspaceInfoJson>>(RequestMethod.GET, path, null, "application/json", APIVersion.v3_0, null, queryParams);
		}

		/// <summary>
		/// Returns all the documents (both objects and external files) of the
		/// calling user for whom the user has VIEW permission in a room/folder and has
		/// been deleted or revoked after the specified time range defined by start and
		/// end timestamps. The API by default doesn't return documents for which user
		/// doesn't have VIEW, DOWNLOAD, &amp; EDIT permission. External files are
		/// documents(+affected by permission/access code/expiry time) which contain a
		/// link to a file on an external server. This API is only valid for
		/// Enterprise, Local and SharePoint rooms. This API will consider only the
		/// documents events of type REVOKED and the client must send the source room
		/// uuid. For SharePoint rooms only the documents which are revoked through
		/// UAPI[^uapi] and those documents which are not synced to external SharePoint
		/// server will be returned. [^uapi]: Unified API is a collective name used for
		/// REST API running on Document Server starting with URL /v2.0 and used
		/// internally by Workspaces. (API Version: 3.0)
		/// </summary>
        public ListRevokedAndDeletedDocumentsForUserRoomsResultsJson ListUsersRevokedAndDeletedDocumentsV30(ListUserRoomsRevokedAndDeletedDocumentsJson listUserRoomsRevokedAndDeletedDocumentsJson) {
            /* Create REST API path */
            var path = "/rooms/documents/listRevokedAndDeleted";

            /* Send API request */
            return m_ApiRunner.SendAPIRequest<ListRevokedAndDeletedDocumentsForUserRoomsResultsJson>(RequestMethod.POST, path, listUserRoomsRevokedAndDeletedDocumentsJson, "application/json", APIVersion.v3_0, null, null);
		}
		/// <summary>
		/// Returns all the documents (both objects and external files) of the
		/// calling user for whom the user has VIEW permission in a room/folder and has
		/// been deleted or revoked after the specified time range defined by start and
		/// end timestamps. The API by default doesn't return documents for which user
		/// doesn't have VIEW, DOWNLOAD, &amp; EDIT permission. External files are
		/// documents(+affected by permission/access code/expiry time) which contain a
		/// link to a file on an external server. This API is only valid for
		/// Enterprise, Local and SharePoint rooms. This API will consider only the
		/// documents events of type REVOKED and the client must send the source room
		/// uuid. For SharePoint rooms only the documents which are revoked through
		/// UAPI[^uapi] and those documents which are not synced to external SharePoint
		/// server will be returned. [^uapi]: Unified API is a collective name used for
		/// REST API running on Document Server starting with URL /v2.0 and used
		/// internally by Workspaces. (API Version: 3.0)
		/// </summary>
        public async Task<ListRevokedAndDeletedDocumentsForUserRoomsResultsJson> ListUsersRevokedAndDeletedDocumentsV30Async(ListUserRoomsRevokedAndDeletedDocumentsJson listUserRoomsRevokedAndDeletedDocumentsJson) {
            /* Create REST API path */
            var path = "/rooms/documents/listRevokedAndDeleted";

            /* Send API request */
            return await m_ApiRunner.SendAPIRequestAsync<ListRevokedAndDeletedDocumentsForUserRoomsResultsJson>(RequestMethod.POST, path, listUserRoomsRevokedAndDeletedDocumentsJson, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Returns all documents which have been modified in a room or folder
		/// after a particular time. The API by default doesn't return documents for
		/// which user doesn't have VIEW, DOWNLOAD, and EDIT permissions. (API
		/// Version: 3.0)
		///
		/// **This API is deprecated. Use `scandir` API instead.**
		/// </summary>
        [System.ObsoleteAttribute]
        public ListUserRoomUpdatedDocumentsResultJson ListUsersUpdatedDocumentsCompleteV30(ListUserRoomUpdatedDocumentsJson listUserRoomUpdatedDocumentsJson) {
            /* Create REST API path */
            var path = "/rooms/documents/listCompleteUpdates";

            /* Send API request */
            return m_ApiRunner.SendAPIRequest<ListUserRoomUpdatedDocumentsResultJson>(RequestMethod.POST, path, listUserRoomUpdatedDocumentsJson, "application/json", APIVersion.v3_0, null, null);
		}
		/// <summary>
		/// Returns all documents which have been modified in a room or folder
		/// after a particular time. The API by default doesn't return documents for
		/// which user doesn't have VIEW, DOWNLOAD, and EDIT permissions. (API
		/// Version: 3.0)
		///
		/// **This API is deprecated. Use `scandir` API instead.**
		/// </summary>
        [System.ObsoleteAttribute]
        public async Task<ListUserRoomUpdatedDocumentsResultJson> ListUsersUpdatedDocumentsCompleteV30Async(ListUserRoomUpdatedDocumentsJson listUserRoomUpdatedDocumentsJson) {
            /* Create REST API path */
            var path = "/rooms/documents/listCompleteUpdates";

            /* Send API request */
            return await m_ApiRunner.SendAPIRequestAsync<ListUserRoomUpdatedDocumentsResultJson>(RequestMethod.POST, path, listUserRoomUpdatedDocumentsJson, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Returns all the documents of the calling user in all rooms for which
		/// the user has VIEW permission and has been added, modified or deleted after
		/// the specified time range defined by start and end timestamps. The API by
		/// default doesn't return documents for which user doesn't have VIEW,
		/// DOWNLOAD, and EDIT permission. External files are documents(+affected by
		/// permission/access code/expiry time) which contain a link to a file on an
		/// external server. This API is only valid for Enterprise, Local and
		/// SharePoint rooms. For SharePoint rooms only the modified Workspaces
		/// documents (in SharePoint document library) and external SharePoint
		/// documents (Synced) will be returned. Modified documents here represent
		/// actual modifications made to the file content / file name, and not
		/// movement of document from one folder to another. This API do not
		/// reflect/return document deletion from the recycle bin.
		///
		/// Note: Document event listing will be skipped for offsets greater than
		/// 2000. Also user provided timestamps for date segment range will be capped
		/// to current timestamp. (API Version: 3.0)
		/// </summary>
        public ListUserRoomsUpdatedDocumentsResultJson ListUsersUpdatedDocumentsV30(ListUserRoomsUpdatedDocumentsJson listUserRoomsUpdatedDocumentsJson) {
            /* Create REST API path */
            var path = "/rooms/documents/listRoomsUpdates";

            /* Send API request */
            return m_ApiRunner.SendAPIRequest<ListUserRoomsUpdatedDocumentsResultJson>(RequestMethod.POST, path, listUserRoomsUpdatedDocumentsJson, "application/json", APIVersion.v3_0, null, null);
		}
		/// <summary>
		/// Returns all the documents of the calling user in all rooms for which
		/// the user has VIEW permission and has been added, modified or deleted after
		/// the specified time range defined by start and end timestamps. The API by
		/// default doesn't return documents for which user doesn't have VIEW,
		/// DOWNLOAD, and EDIT permission. External files are documents(+affected by
		/// permission/access code/expiry time) which contain a link to a file on an
		/// external server. This API is only valid for Enterprise, Local and
		/// SharePoint rooms. For SharePoint rooms only the modified Workspaces
		/// documents (in SharePoint document library) and external SharePoint
		/// documents (Synced) will be returned. Modified documents here represent
		/// actual modifications made to the file content / file name, and not
		/// movement of document from one folder to another. This API do not
		/// reflect/return document deletion from the recycle bin.
		///
		/// Note: Document event listing will be skipped for offsets greater than
		/// 2000. Also user provided timestamps for date segment range will be capped
		/// to current timestamp. (API Version: 3.0)
		/// </summary>
        public async Task<ListUserRoomsUpdatedDocumentsResultJson> ListUsersUpdatedDocumentsV30Async(ListUserRoomsUpdatedDocumentsJson listUserRoomsUpdatedDocumentsJson) {
            /* Create REST API path */
            var path = "/rooms/documents/listRoomsUpdates";

            /* Send API request */
            return await m_ApiRunner.SendAPIRequestAsync<ListUserRoomsUpdatedDocumentsResultJson>(RequestMethod.POST, path, listUserRoomsUpdatedDocumentsJson, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Returns all folders which have been modified in a room or folder
		/// after a particular time. The API by default doesn't return folders for
		/// which user doesn't have VIEW, DOWNLOAD, and EDIT permissions.
		///
		/// This API is deprecated. (API Version: 3.0)
		/// </summary>
		/// <param name="folderUuid">(optional) folder uuid</param>
        [System.ObsoleteAttribute]
        public FolderJson ListUsersUpdatedFoldersV30(string roomId, string folderUuid, ListUserRoomsUpdatedFoldersJson listUserRoomsUpdatedFoldersJson) {
            /* Create REST API path */
            var path = "/rooms/folders/listUpdated";

            /* Dictionary to store query parameters */
            var queryParams = new Dictionary<string, object>() {
                { "folderUuid" , folderUuid },
            };

            /* Send API request */
            return m_ApiRunner.SendAPIRequest<FolderJson>(RequestMethod.POST, path, listUserRoomsUpdatedFoldersJson, "application/json", APIVersion.v3_0, null, queryParams);
		}
		/// <summary>
		/// Returns all folders which have been modified in a room or folder
		/// after a particular time. The API by default doesn't return folders for
		/// which user doesn't have VIEW, DOWNLOAD, and EDIT permissions.
		///
		/// This API is deprecated. (API Version: 3.0)
		/// </summary>
		/// <param name="folderUuid">(optional) folder uuid</param>
        [System.ObsoleteAttribute]
        public async Task<FolderJson> ListUsersUpdatedFoldersV30Async(string roomId, string folderUuid, ListUserRoomsUpdatedFoldersJson listUserRoomsUpdatedFoldersJson) {
            /* Create REST API path */
            var path = "/rooms/folders/listUpdated";

            /* Dictionary to store query parameters */
            var queryParams = new Dictionary<string, object>() {
                { "folderUuid" , folderUuid },
            };

            /* Send API request */
            return await m_ApiRunner.SendAPIRequestAsync<FolderJson>(RequestMethod.POST, path, listUserRoomsUpdatedFoldersJson, "application/json", APIVersion.v3_0, null, queryParams);
		}

		/// <summary>
		/// For each of the given rooms, this API retrieves the updated
		/// subdirectories of the user starting from the root. The rooms must be in
		/// the list of enterprise rooms, or for Personal rooms the given user must be
		/// its owner. (API Version: 3.0)
		/// </summary>
        public UpdatedWorkspaceFoldersJson ListUsersWorkspacesUpdatedFoldersV30(ListUserSelectedWorkspacesUpdatedFoldersJson listUserSelectedWorkspacesUpdatedFoldersJson) {
            /* Create REST API path */
            var path = "/rooms/folders/listUpdatedBulk";

            /* Send API request */
            return m_ApiRunner.SendAPIRequest<UpdatedWorkspaceFoldersJson>(RequestMethod.POST, path, listUserSelectedWorkspacesUpdatedFoldersJson, "application/json", APIVersion.v3_0, null, null);
		}
		/// <summary>
		/// For each of the given rooms, this API retrieves the updated
		/// subdirectories of the user starting from the root. The rooms must be in
		/// the list of enterprise rooms, or for Personal rooms the given user must be
		/// its owner. (API Version: 3.0)
		/// </summary>
        public async Task<UpdatedWorkspaceFoldersJson> ListUsersWorkspacesUpdatedFoldersV30Async(ListUserSelectedWorkspacesUpdatedFoldersJson listUserSelectedWorkspacesUpdatedFoldersJson) {
            /* Create REST API path */
            var path = "/rooms/folders/listUpdatedBulk";

            /* Send API request */
            return await m_ApiRunner.SendAPIRequestAsync<UpdatedWorkspaceFoldersJson>(RequestMethod.POST, path, listUserSelectedWorkspacesUpdatedFoldersJson, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Lists the workspace group memberships for given users in a specific
		/// workspace. A workspace group membership holds the combination of
		/// workspace, group and its permission as well as other group properties
		/// (API Version: 3.0)
		/// </summary>
        public ItemListJson<WorkspaceGroupMembershipForUserInfoJson> ListWorkspaceGroupMembershipsForUserV30(ListWorkspaceGroupMembershipsForUserRequestJson listWorkspaceGroupMembershipsForUserRequestJson) {
            /* Create REST API path */
            var path = "/rooms/groups/memberships/list";

            /* Send API request */
            return m_ApiRunner.SendAPIRequest<ItemListJson<WorkspaceGroupMembershipForUserInfoJson>>(RequestMethod.POST, path, listWorkspaceGroupMembershipsForUserRequestJson, "application/json", APIVersion.v3_0, null, null);
		}
		/// <summary>
		/// Lists the workspace group memberships for given users in a specific
		/// workspace. A workspace group membership holds the combination of
		/// workspace, group and its permission as well as other group properties
		/// (API Version: 3.0)
		/// </summary>
        public async Task<ItemListJson<WorkspaceGroupMembershipForUserInfoJson>> ListWorkspaceGroupMembershipsForUserV30Async(ListWorkspaceGroupMembershipsForUserRequestJson listWorkspaceGroupMembershipsForUserRequestJson) {
            /* Create REST API path */
            var path = "/rooms/groups/memberships/list";

            /* Send API request */
            return await m_ApiRunner.SendAPIRequestAsync<ItemListJson<WorkspaceGroupMembershipForUserInfoJson>>(RequestMethod.POST, path, listWorkspaceGroupMembershipsForUserRequestJson, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Returns the paging list of documents in the workspace's recycle
		/// bin (API Version: 3.0)
		/// </summary>
        public PagingItemListJson<RecycleBinDocumentJson> ListWorkspacesRecycleBinDocumentsV30(ListWorkspaceRecycleBinDocumentsJson listWorkspaceRecycleBinDocumentsJson) {
            /* Create REST API path */
            var path = "/rooms/recycleBin/documents/list";

            /* Send API request */
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<RecycleBinDocumentJson>>(RequestMethod.POST, path, listWorkspaceRecycleBinDocumentsJson, "application/json", APIVersion.v3_0, null, null);
		}
		/// <summary>
		/// Returns the paging list of documents in the workspace's recycle
		/// bin (API Version: 3.0)
		/// </summary>
        public async Task<PagingItemListJson<RecycleBinDocumentJson>> ListWorkspacesRecycleBinDocumentsV30Async(ListWorkspaceRecycleBinDocumentsJson listWorkspaceRecycleBinDocumentsJson) {
            /* Create REST API path */
            var path = "/rooms/recycleBin/documents/list";

            /* Send API request */
            return await m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<RecycleBinDocumentJson>>(RequestMethod.POST, path, listWorkspaceRecycleBinDocumentsJson, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Returns the paging list of workspaces in the user's recycle bin (API
		/// Version: 3.0)
		/// </summary>
        public PagingItemListJson<WorkspaceInfoJson> ListWorkspacesRecycleBinWorkspacesV30(ListWorkspaceRecycleBinWorkspacesJson listWorkspaceRecycleBinWorkspacesJson) {
            /* Create REST API path */
            var path = "/rooms/recycleBin/rooms/list";

            /* Send API request */
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<WorkspaceInfoJson>>(RequestMethod.POST, path, listWorkspaceRecycleBinWorkspacesJson, "application/json", APIVersion.v3_0, null, null);
		}
		/// <summary>
		/// Returns the paging list of workspaces in the user's recycle bin (API
		/// Version: 3.0)
		/// </summary>
        public async Task<PagingItemListJson<WorkspaceInfoJson>> ListWorkspacesRecycleBinWorkspacesV30Async(ListWorkspaceRecycleBinWorkspacesJson listWorkspaceRecycleBinWorkspacesJson) {
            /* Create REST API path */
            var path = "/rooms/recycleBin/rooms/list";

            /* Send API request */
            return await m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<WorkspaceInfoJson>>(RequestMethod.POST, path, listWorkspaceRecycleBinWorkspacesJson, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Returns the paginated workspace suggestions list for specified
		/// workspace (This api is restricted to access by enterprise admin only) (API
		/// Version: 3.0)
		/// </summary>
        public PagingItemListJson<WorkspaceSuggestionJson> ListWorkspacesSuggestionsForAdminV30(ListWorkspacesSuggestionsJson listWorkspacesSuggestionsJson) {
            /* Create REST API path */
            var path = "/rooms/admin/suggestions/list";

            /* Send API request */
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<WorkspaceSuggestionJson>>(RequestMethod.POST, path, listWorkspacesSuggestionsJson, "application/json", APIVersion.v3_0, null, null);
		}
		/// <summary>
		/// Returns the paginated workspace suggestions list for specified
		/// workspace (This api is restricted to access by enterprise admin only) (API
		/// Version: 3.0)
		/// </summary>
        public async Task<PagingItemListJson<WorkspaceSuggestionJson>> ListWorkspacesSuggestionsForAdminV30Async(ListWorkspacesSuggestionsJson listWorkspacesSuggestionsJson) {
            /* Create REST API path */
            var path = "/rooms/admin/suggestions/list";

            /* Send API request */
            return await m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<WorkspaceSuggestionJson>>(RequestMethod.POST, path, listWorkspacesSuggestionsJson, "application/json", APIVersion.v3_0, null, null);
		}
	}
}
