/*
 * Wraps the workspace listing endpoints as pairs of methods on the partial Workspaces class, one
 * that blocks and one that returns a Task. Each method builds a fixed request path, and for a few
 * endpoints a dictionary of query values. It then hands the HTTP method, path, body, the
 * "application/json" content type and APIVersion.v3_0 to the shared m_ApiRunner field and returns
 * the result unchanged. Every call here targets v3_0, and every call uses POST with the caller's
 * JSON object as the body, except the four GET methods for /rooms/admin/list and /rooms. Apart
 * from m_ApiRunner, no state is kept between calls. Each pair repeats its path string, so an edit
 * to a path must be made in both methods.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;

namespace GallaVia.Workspaces.Resource
{
    public partial class Workspaces
    {
        /// <summary>
        /// Returns the runner's Task directly instead of awaiting it, so no async state machine is
        /// built. Anything SendAPIRequestAsync throws before it produces a Task reaches the caller
        /// at the call itself, not at the later await.
        /// </summary>
        public Task<GallaVia.Workspaces.Json.ListExternalRoomsJson> ListExternalRoomsV30Async(GallaVia.Workspaces.Json.ExternalRoomsGetJson externalRoomsGetJson)
        {
            // The path has no variable part, so everything that picks which external rooms come
            // back travels in the externalRoomsGetJson body.
            string requestPath = "/rooms/external/list";

            // The generic argument sets the type the runner produces, and it has to match the
            // declared return type or the method will not compile; change both together.
            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.ListExternalRoomsJson>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, externalRoomsGetJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// This is the blocking form, so the calling thread waits until SendAPIRequest hands back
        /// the result. The request type ListFolderDefaultPermissionsJson and the response type
        /// FolderDefaultPermissionsJson differ only in their leading word, which makes them easy to
        /// swap by mistake when editing.
        /// </summary>
        public GallaVia.Workspaces.Json.FolderDefaultPermissionsJson ListFolderDefaultPermissionsV30(GallaVia.Workspaces.Json.ListFolderDefaultPermissionsJson listFolderDefaultPermissionsJson)
        {
            // The path is shared word for word with the Async twin below and is passed to the
            // runner as written.
            string requestPath = "/rooms/permissionDetails/list/folder";

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.FolderDefaultPermissionsJson>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listFolderDefaultPermissionsJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Task-returning twin of ListFolderDefaultPermissionsV30, with the same path, body and
        /// response type; it hands back the runner's Task without awaiting it.
        /// </summary>
        public Task<GallaVia.Workspaces.Json.FolderDefaultPermissionsJson> ListFolderDefaultPermissionsV30Async(GallaVia.Workspaces.Json.ListFolderDefaultPermissionsJson listFolderDefaultPermissionsJson)
        {
            string requestPath = "/rooms/permissionDetails/list/folder";

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.FolderDefaultPermissionsJson>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listFolderDefaultPermissionsJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Lists pending folder permission requests as an ItemListJson of
        /// FolderPendingPermissionRequestsJson. The sibling endpoint further down, under the same
        /// /rooms/folders/permissions/requests prefix, lists the last resolved requests instead.
        /// </summary>
        public GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.FolderPendingPermissionRequestsJson> ListFolderPermissionRequestsV30(GallaVia.Workspaces.Json.ListFolderPermissionRequestsJson listFolderPermissionRequestsJson)
        {
            string requestPath = "/rooms/folders/permissions/requests/list";

            // The nested generic type has to be spelled out in full here and in the return type;
            // the two must stay identical.
            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.FolderPendingPermissionRequestsJson>>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listFolderPermissionRequestsJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Async twin of ListFolderPermissionRequestsV30, using the same path and the same nested
        /// response type.
        /// </summary>
        public Task<GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.FolderPendingPermissionRequestsJson>> ListFolderPermissionRequestsV30Async(GallaVia.Workspaces.Json.ListFolderPermissionRequestsJson listFolderPermissionRequestsJson)
        {
            string requestPath = "/rooms/folders/permissions/requests/list";

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.FolderPendingPermissionRequestsJson>>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listFolderPermissionRequestsJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Returns the same PermissionDetailsJson type as ListPermissionDetailsV30, but it takes a
        /// different request type, ListBulkFolderPermissionsJson, and posts to its own path.
        /// </summary>
        public GallaVia.Workspaces.Json.PermissionDetailsJson ListFolderPermissionsBulkV30(GallaVia.Workspaces.Json.ListBulkFolderPermissionsJson listBulkFolderPermissionsJson)
        {
            // The trailing slash is part of the literal and is passed on exactly as written. The
            // similar path in ListPermissionDetailsV30 lacks both the folders segment and the
            // slash, so the two strings are not interchangeable.
            string requestPath = "/rooms/folders/permissionDetails/list/";

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.PermissionDetailsJson>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listBulkFolderPermissionsJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Async twin of the bulk folder permission call; its path literal repeats the trailing
        /// slash, and any edit must keep both copies the same.
        /// </summary>
        public Task<GallaVia.Workspaces.Json.PermissionDetailsJson> ListFolderPermissionsBulkV30Async(GallaVia.Workspaces.Json.ListBulkFolderPermissionsJson listBulkFolderPermissionsJson)
        {
            string requestPath = "/rooms/folders/permissionDetails/list/";

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.PermissionDetailsJson>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listBulkFolderPermissionsJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// This is the only method in the file that takes an identifier in the path instead of in a
        /// body or query; the request sends no body at all.
        /// </summary>
        public GallaVia.Workspaces.Json.FoldersDocumentsJson ListFoldersAndDocumentsV30(string roomId)
        {
            // roomId is spliced between fixed segments as is, with no escaping or null check at
            // this layer. For example, "r1" gives "/rooms/r1/folders/documents/list". A null
            // roomId concatenates as an empty string, giving "/rooms//folders/documents/list".
            string requestPath = "/rooms/" + roomId + "/folders/documents/list";

            // POST with a null body, because the room is named only by the path;
            // "application/json" is still passed as the content type.
            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.FoldersDocumentsJson>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, null, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Async twin of ListFoldersAndDocumentsV30; it builds roomId into the path the same way
        /// and also sends a null body.
        /// </summary>
        public Task<GallaVia.Workspaces.Json.FoldersDocumentsJson> ListFoldersAndDocumentsV30Async(string roomId)
        {
            string requestPath = "/rooms/" + roomId + "/folders/documents/list";

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.FoldersDocumentsJson>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, null, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Folder-level counterpart of ListRoomsExternalDataV30 further down. The two share the
        /// /external/data/list suffix but use different request and response types.
        /// </summary>
        public GallaVia.Workspaces.Json.FoldersExternalDataJson ListFoldersExternalDataV30(GallaVia.Workspaces.Json.FoldersExternalDataGetJson foldersExternalDataGetJson)
        {
            string requestPath = "/rooms/folders/external/data/list";

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.FoldersExternalDataJson>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, foldersExternalDataGetJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Async twin of ListFoldersExternalDataV30, posting foldersExternalDataGetJson to the same
        /// path.
        /// </summary>
        public Task<GallaVia.Workspaces.Json.FoldersExternalDataJson> ListFoldersExternalDataV30Async(GallaVia.Workspaces.Json.FoldersExternalDataGetJson foldersExternalDataGetJson)
        {
            string requestPath = "/rooms/folders/external/data/list";

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.FoldersExternalDataJson>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, foldersExternalDataGetJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Lists the most recently resolved folder permission requests, each wrapped as
        /// LastResolvedFolderPermissionRequestResultJson inside an ItemListJson.
        /// </summary>
        public GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.LastResolvedFolderPermissionRequestResultJson> ListLastResolvedFolderPermissionRequestsV30(GallaVia.Workspaces.Json.ListLastResolvedFolderPermissionRequestsJson listLastResolvedFolderPermissionRequestsJson)
        {
            // The last segment is the single word listLastResolve, unlike the other paths here,
            // which mostly end in a separate list segment.
            string requestPath = "/rooms/folders/permissions/requests/listLastResolve";

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.LastResolvedFolderPermissionRequestResultJson>>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listLastResolvedFolderPermissionRequestsJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Async twin of ListLastResolvedFolderPermissionRequestsV30, with the same path and the
        /// same nested result type.
        /// </summary>
        public Task<GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.LastResolvedFolderPermissionRequestResultJson>> ListLastResolvedFolderPermissionRequestsV30Async(GallaVia.Workspaces.Json.ListLastResolvedFolderPermissionRequestsJson listLastResolvedFolderPermissionRequestsJson)
        {
            string requestPath = "/rooms/folders/permissions/requests/listLastResolve";

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.LastResolvedFolderPermissionRequestResultJson>>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listLastResolvedFolderPermissionRequestsJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Room-level permission details. It produces the same PermissionDetailsJson as the bulk
        /// folder call above, so callers may receive one response shape from either endpoint.
        /// </summary>
        public GallaVia.Workspaces.Json.PermissionDetailsJson ListPermissionDetailsV30(GallaVia.Workspaces.Json.ListPermissionDetailsJson listPermissionDetailsJson)
        {
            string requestPath = "/rooms/permissionDetails/list";

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.PermissionDetailsJson>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listPermissionDetailsJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Async twin of ListPermissionDetailsV30.
        /// </summary>
        public Task<GallaVia.Workspaces.Json.PermissionDetailsJson> ListPermissionDetailsV30Async(GallaVia.Workspaces.Json.ListPermissionDetailsJson listPermissionDetailsJson)
        {
            string requestPath = "/rooms/permissionDetails/list";

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.PermissionDetailsJson>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listPermissionDetailsJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Returns PagingItemListJson rather than ItemListJson, the same wrapper used here for the
        /// recycle-bin and admin-suggestion lists. Since no query values are passed, any paging
        /// input has to go inside roomReadConfirmationUnreadJson.
        /// </summary>
        public GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.DocumentJson> ListRoomDocumentsReadConfirmedUnreadV30(GallaVia.Workspaces.Json.RoomReadConfirmationUnreadJson roomReadConfirmationUnreadJson)
        {
            string requestPath = "/rooms/read/confirmation/unread";

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.DocumentJson>>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, roomReadConfirmationUnreadJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Async twin of ListRoomDocumentsReadConfirmedUnreadV30, returning the same paged
        /// DocumentJson list.
        /// </summary>
        public Task<GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.DocumentJson>> ListRoomDocumentsReadConfirmedUnreadV30Async(GallaVia.Workspaces.Json.RoomReadConfirmationUnreadJson roomReadConfirmationUnreadJson)
        {
            string requestPath = "/rooms/read/confirmation/unread";

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.DocumentJson>>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, roomReadConfirmationUnreadJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Posts a filter object to /rooms/list. It is a different endpoint and result type from
        /// ListRoomsV30, which issues a GET to /rooms with query flags.
        /// </summary>
        public GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.ListRoomsByTypeResultJson> ListRoomsByTypeV30(GallaVia.Workspaces.Json.ListRoomsByTypeJson listRoomsByTypeJson)
        {
            string requestPath = "/rooms/list";

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.ListRoomsByTypeResultJson>>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listRoomsByTypeJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Async twin of ListRoomsByTypeV30.
        /// </summary>
        public Task<GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.ListRoomsByTypeResultJson>> ListRoomsByTypeV30Async(GallaVia.Workspaces.Json.ListRoomsByTypeJson listRoomsByTypeJson)
        {
            string requestPath = "/rooms/list";

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.ListRoomsByTypeResultJson>>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listRoomsByTypeJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Room-level external data, which parallels the folder-level ListFoldersExternalDataV30
        /// above.
        /// </summary>
        public GallaVia.Workspaces.Json.RoomsExternalDataJson ListRoomsExternalDataV30(GallaVia.Workspaces.Json.RoomsExternalDataGetJson roomsExternalDataGetJson)
        {
            string requestPath = "/rooms/external/data/list";

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.RoomsExternalDataJson>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, roomsExternalDataGetJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Async twin of ListRoomsExternalDataV30.
        /// </summary>
        public Task<GallaVia.Workspaces.Json.RoomsExternalDataJson> ListRoomsExternalDataV30Async(GallaVia.Workspaces.Json.RoomsExternalDataGetJson roomsExternalDataGetJson)
        {
            string requestPath = "/rooms/external/data/list";

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.RoomsExternalDataJson>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, roomsExternalDataGetJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// One of the four GET methods in the file. Its inputs arrive as plain parameters that are
        /// packed into a query dictionary, and no request object is used. addExternalData defaults
        /// to true, so a call that passes only workspaceTypes asks for external data.
        /// </summary>
        public GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.WorkspaceInfoJson> ListRoomsForAdminV30(HashSet<String> workspaceTypes, Boolean addExternalData = true)
        {
            string requestPath = "/rooms/admin/list";

            // A new dictionary is created on every call, so concurrent calls never share query
            // state.
            Dictionary<String, object> queryParams = new Dictionary<String, object>();

            // Both entries are stored whatever their values. The default true is therefore passed
            // explicitly rather than left out, and a null workspaceTypes is stored as a null value
            // instead of being skipped.
            queryParams["addExternalData"] = addExternalData;
            queryParams["workspaceTypes"] = workspaceTypes;

            // GET with a null body. The extra null argument fills the runner parameter that comes
            // before queryParams, so the positional order here has to match the runner's
            // signature.
            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.WorkspaceInfoJson>>(GallaVia.Workspaces.Core.RequestMethod.GET, requestPath, null, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0, null, queryParams);
        }
        /// <summary>
        /// Async twin of ListRoomsForAdminV30. Its default for addExternalData must be kept in step
        /// with the blocking form, or the two methods will send different values when called the
        /// same way.
        /// </summary>
        public Task<GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.WorkspaceInfoJson>> ListRoomsForAdminV30Async(HashSet<String> workspaceTypes, Boolean addExternalData = true)
        {
            string requestPath = "/rooms/admin/list";

            // Built fresh per call, as in the blocking form; the two methods share no dictionary.
            Dictionary<String, object> queryParams = new Dictionary<String, object>();

            queryParams["addExternalData"] = addExternalData;
            queryParams["workspaceTypes"] = workspaceTypes;

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.WorkspaceInfoJson>>(GallaVia.Workspaces.Core.RequestMethod.GET, requestPath, null, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0, null, queryParams);
        }
        /// <summary>
        /// The general room listing sends five query values. Calling ListRoomsV30(types) yields
        /// addExternalData=true, adminMode=true, includeSyncData=false and
        /// includeWorkspacePolicyData=false, which means admin mode is on unless the caller turns
        /// it off.
        /// </summary>
        public GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.WorkspaceInfoJson> ListRoomsV30(HashSet<String> workspaceTypes, Boolean addExternalData = true, Boolean adminMode = true, Boolean includeSyncData = false, Boolean includeWorkspacePolicyData = false)
        {
            string requestPath = "/rooms";

            Dictionary<String, object> queryParams = new Dictionary<String, object>();

            // Every flag is placed in the dictionary regardless of its value, so defaults are
            // passed on explicitly at this layer rather than omitted.
            queryParams["addExternalData"] = addExternalData;
            queryParams["adminMode"] = adminMode;
            queryParams["includeSyncData"] = includeSyncData;
            queryParams["includeWorkspacePolicyData"] = includeWorkspacePolicyData;
            queryParams["workspaceTypes"] = workspaceTypes;

            // The response type is the same ItemListJson of WorkspaceInfoJson as the admin
            // listing, so callers can handle both results with the same code.
            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.WorkspaceInfoJson>>(GallaVia.Workspaces.Core.RequestMethod.GET, requestPath, null, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0, null, queryParams);
        }
        /// <summary>
        /// Async twin of ListRoomsV30. It repeats the four boolean defaults, and any change to one
        /// default must be mirrored in both methods.
        /// </summary>
        public Task<GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.WorkspaceInfoJson>> ListRoomsV30Async(HashSet<String> workspaceTypes, Boolean addExternalData = true, Boolean adminMode = true, Boolean includeSyncData = false, Boolean includeWorkspacePolicyData = false)
        {
            string requestPath = "/rooms";

            Dictionary<String, object> queryParams = new Dictionary<String, object>();

            // The same five entries as the blocking form, set in the same way whatever their
            // values.
            queryParams["addExternalData"] = addExternalData;
            queryParams["adminMode"] = adminMode;
            queryParams["includeSyncData"] = includeSyncData;
            queryParams["includeWorkspacePolicyData"] = includeWorkspacePolicyData;
            queryParams["workspaceTypes"] = workspaceTypes;

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.WorkspaceInfoJson>>(GallaVia.Workspaces.Core.RequestMethod.GET, requestPath, null, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0, null, queryParams);
        }
        /// <summary>
        /// Takes ListUserRoomsRevokedAndDeletedDocumentsJson and returns
        /// ListRevokedAndDeletedDocumentsForUserRoomsResultsJson; the words in the two type names
        /// are arranged differently.
        /// </summary>
        public GallaVia.Workspaces.Json.ListRevokedAndDeletedDocumentsForUserRoomsResultsJson ListUsersRevokedAndDeletedDocumentsV30(GallaVia.Workspaces.Json.ListUserRoomsRevokedAndDeletedDocumentsJson listUserRoomsRevokedAndDeletedDocumentsJson)
        {
            string requestPath = "/rooms/documents/listRevokedAndDeleted";

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.ListRevokedAndDeletedDocumentsForUserRoomsResultsJson>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listUserRoomsRevokedAndDeletedDocumentsJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Async twin of ListUsersRevokedAndDeletedDocumentsV30, using the same path.
        /// </summary>
        public Task<GallaVia.Workspaces.Json.ListRevokedAndDeletedDocumentsForUserRoomsResultsJson> ListUsersRevokedAndDeletedDocumentsV30Async(GallaVia.Workspaces.Json.ListUserRoomsRevokedAndDeletedDocumentsJson listUserRoomsRevokedAndDeletedDocumentsJson)
        {
            string requestPath = "/rooms/documents/listRevokedAndDeleted";

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.ListRevokedAndDeletedDocumentsForUserRoomsResultsJson>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listUserRoomsRevokedAndDeletedDocumentsJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Marked Obsolete with no message and no error flag, so code that calls it still builds.
        /// Its request type, ListUserRoomUpdatedDocumentsJson with the singular Room, is distinct
        /// from the ListUserRoomsUpdatedDocumentsJson taken by the ListUsersUpdatedDocumentsV30
        /// pair below.
        /// </summary>
        [Obsolete]
        public GallaVia.Workspaces.Json.ListUserRoomUpdatedDocumentsResultJson ListUsersUpdatedDocumentsCompleteV30(GallaVia.Workspaces.Json.ListUserRoomUpdatedDocumentsJson listUserRoomUpdatedDocumentsJson)
        {
            string requestPath = "/rooms/documents/listCompleteUpdates";

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.ListUserRoomUpdatedDocumentsResultJson>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listUserRoomUpdatedDocumentsJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Async twin of the obsolete listCompleteUpdates call; it carries the same Obsolete
        /// attribute, also without a message.
        /// </summary>
        [Obsolete]
        public Task<GallaVia.Workspaces.Json.ListUserRoomUpdatedDocumentsResultJson> ListUsersUpdatedDocumentsCompleteV30Async(GallaVia.Workspaces.Json.ListUserRoomUpdatedDocumentsJson listUserRoomUpdatedDocumentsJson)
        {
            string requestPath = "/rooms/documents/listCompleteUpdates";

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.ListUserRoomUpdatedDocumentsResultJson>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listUserRoomUpdatedDocumentsJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Posts to listRoomsUpdates rather than listCompleteUpdates and uses the plural
        /// ListUserRoomsUpdatedDocumentsJson request and result types; it carries no Obsolete
        /// attribute.
        /// </summary>
        public GallaVia.Workspaces.Json.ListUserRoomsUpdatedDocumentsResultJson ListUsersUpdatedDocumentsV30(GallaVia.Workspaces.Json.ListUserRoomsUpdatedDocumentsJson listUserRoomsUpdatedDocumentsJson)
        {
            string requestPath = "/rooms/documents/listRoomsUpdates";

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.ListUserRoomsUpdatedDocumentsResultJson>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listUserRoomsUpdatedDocumentsJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Async twin of ListUsersUpdatedDocumentsV30.
        /// </summary>
        public Task<GallaVia.Workspaces.Json.ListUserRoomsUpdatedDocumentsResultJson> ListUsersUpdatedDocumentsV30Async(GallaVia.Workspaces.Json.ListUserRoomsUpdatedDocumentsJson listUserRoomsUpdatedDocumentsJson)
        {
            string requestPath = "/rooms/documents/listRoomsUpdates";

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.ListUserRoomsUpdatedDocumentsResultJson>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listUserRoomsUpdatedDocumentsJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Marked Obsolete. It is the only call here that sends a POST body together with a query
        /// dictionary, and it returns a single FolderJson rather than a list wrapper.
        /// </summary>
        [Obsolete]
        public GallaVia.Workspaces.Json.FolderJson ListUsersUpdatedFoldersV30(string roomId, string folderUuid, GallaVia.Workspaces.Json.ListUserRoomsUpdatedFoldersJson listUserRoomsUpdatedFoldersJson)
        {
            string requestPath = "/rooms/folders/listUpdated";

            Dictionary<String, object> queryParams = new Dictionary<String, object>();

            // folderUuid is placed in the query dictionary while the rest of the request travels
            // as the body. A null folderUuid is stored as a null entry, not left out.
            queryParams["folderUuid"] = folderUuid;

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.FolderJson>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listUserRoomsUpdatedFoldersJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0, null, queryParams);
        }
        /// <summary>
        /// Async twin of the obsolete folder update call, which passes the same query entry
        /// alongside the body.
        /// </summary>
        [Obsolete]
        public Task<GallaVia.Workspaces.Json.FolderJson> ListUsersUpdatedFoldersV30Async(string roomId, string folderUuid, GallaVia.Workspaces.Json.ListUserRoomsUpdatedFoldersJson listUserRoomsUpdatedFoldersJson)
        {
            string requestPath = "/rooms/folders/listUpdated";

            Dictionary<String, object> queryParams = new Dictionary<String, object>();

            queryParams["folderUuid"] = folderUuid;

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.FolderJson>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listUserRoomsUpdatedFoldersJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0, null, queryParams);
        }
        /// <summary>
        /// Posts to listUpdatedBulk and returns UpdatedWorkspaceFoldersJson. Unlike the obsolete
        /// listUpdated pair above, it takes no separate arguments and builds no query dictionary,
        /// so the whole request travels in the body.
        /// </summary>
        public GallaVia.Workspaces.Json.UpdatedWorkspaceFoldersJson ListUsersWorkspacesUpdatedFoldersV30(GallaVia.Workspaces.Json.ListUserSelectedWorkspacesUpdatedFoldersJson listUserSelectedWorkspacesUpdatedFoldersJson)
        {
            string requestPath = "/rooms/folders/listUpdatedBulk";

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.UpdatedWorkspaceFoldersJson>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listUserSelectedWorkspacesUpdatedFoldersJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Async twin of ListUsersWorkspacesUpdatedFoldersV30.
        /// </summary>
        public Task<GallaVia.Workspaces.Json.UpdatedWorkspaceFoldersJson> ListUsersWorkspacesUpdatedFoldersV30Async(GallaVia.Workspaces.Json.ListUserSelectedWorkspacesUpdatedFoldersJson listUserSelectedWorkspacesUpdatedFoldersJson)
        {
            string requestPath = "/rooms/folders/listUpdatedBulk";

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.UpdatedWorkspaceFoldersJson>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listUserSelectedWorkspacesUpdatedFoldersJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Group memberships are returned in the unpaged ItemListJson wrapper, so the result has
        /// the same list shape as the permission-request and room listings.
        /// </summary>
        public GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.WorkspaceGroupMembershipForUserInfoJson> ListWorkspaceGroupMembershipsForUserV30(GallaVia.Workspaces.Json.ListWorkspaceGroupMembershipsForUserRequestJson listWorkspaceGroupMembershipsForUserRequestJson)
        {
            string requestPath = "/rooms/groups/memberships/list";

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.WorkspaceGroupMembershipForUserInfoJson>>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listWorkspaceGroupMembershipsForUserRequestJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Async twin of ListWorkspaceGroupMembershipsForUserV30.
        /// </summary>
        public Task<GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.WorkspaceGroupMembershipForUserInfoJson>> ListWorkspaceGroupMembershipsForUserV30Async(GallaVia.Workspaces.Json.ListWorkspaceGroupMembershipsForUserRequestJson listWorkspaceGroupMembershipsForUserRequestJson)
        {
            string requestPath = "/rooms/groups/memberships/list";

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.WorkspaceGroupMembershipForUserInfoJson>>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listWorkspaceGroupMembershipsForUserRequestJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Recycle-bin documents come back in PagingItemListJson of RecycleBinDocumentJson, which
        /// is a different element type from the DocumentJson used by the read-confirmation list.
        /// </summary>
        public GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.RecycleBinDocumentJson> ListWorkspacesRecycleBinDocumentsV30(GallaVia.Workspaces.Json.ListWorkspaceRecycleBinDocumentsJson listWorkspaceRecycleBinDocumentsJson)
        {
            string requestPath = "/rooms/recycleBin/documents/list";

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.RecycleBinDocumentJson>>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listWorkspaceRecycleBinDocumentsJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Async twin of ListWorkspacesRecycleBinDocumentsV30.
        /// </summary>
        public Task<GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.RecycleBinDocumentJson>> ListWorkspacesRecycleBinDocumentsV30Async(GallaVia.Workspaces.Json.ListWorkspaceRecycleBinDocumentsJson listWorkspaceRecycleBinDocumentsJson)
        {
            string requestPath = "/rooms/recycleBin/documents/list";

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.RecycleBinDocumentJson>>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listWorkspaceRecycleBinDocumentsJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Recycle-bin workspaces reuse WorkspaceInfoJson, the element type of the /rooms listings,
        /// but inside the paged wrapper rather than ItemListJson.
        /// </summary>
        public GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.WorkspaceInfoJson> ListWorkspacesRecycleBinWorkspacesV30(GallaVia.Workspaces.Json.ListWorkspaceRecycleBinWorkspacesJson listWorkspaceRecycleBinWorkspacesJson)
        {
            string requestPath = "/rooms/recycleBin/rooms/list";

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.WorkspaceInfoJson>>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listWorkspaceRecycleBinWorkspacesJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Async twin of ListWorkspacesRecycleBinWorkspacesV30.
        /// </summary>
        public Task<GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.WorkspaceInfoJson>> ListWorkspacesRecycleBinWorkspacesV30Async(GallaVia.Workspaces.Json.ListWorkspaceRecycleBinWorkspacesJson listWorkspaceRecycleBinWorkspacesJson)
        {
            string requestPath = "/rooms/recycleBin/rooms/list";

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.WorkspaceInfoJson>>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listWorkspaceRecycleBinWorkspacesJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Admin suggestions are posted to a path under /rooms/admin, like the GET admin listing,
        /// but this call uses POST with a body and returns a paged list.
        /// </summary>
        public GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.WorkspaceSuggestionJson> ListWorkspacesSuggestionsForAdminV30(GallaVia.Workspaces.Json.ListWorkspacesSuggestionsJson listWorkspacesSuggestionsJson)
        {
            string requestPath = "/rooms/admin/suggestions/list";

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.WorkspaceSuggestionJson>>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listWorkspacesSuggestionsJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
        /// <summary>
        /// Async twin of ListWorkspacesSuggestionsForAdminV30; like every Async method in the file,
        /// it returns the runner's Task without awaiting it.
        /// </summary>
        public Task<GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.WorkspaceSuggestionJson>> ListWorkspacesSuggestionsForAdminV30Async(GallaVia.Workspaces.Json.ListWorkspacesSuggestionsJson listWorkspacesSuggestionsJson)
        {
            string requestPath = "/rooms/admin/suggestions/list";

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.WorkspaceSuggestionJson>>(GallaVia.Workspaces.Core.RequestMethod.POST, requestPath, listWorkspacesSuggestionsJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
    }

}
