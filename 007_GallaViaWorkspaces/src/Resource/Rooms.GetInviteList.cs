using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Threading.Tasks;
using static GallaVia.Workspaces.Enums.FtsEnum;

namespace GallaVia.Workspaces.Resource
{
    public partial class Rooms
    {
        /**
         * Return information about a particular room you have admin privilege on.
         *
         * <p>DESCRIPTION:</p>
         *
         * Returns information about the requested room must be and admin to call
         * this API.
         *
         * Sample URI:
         * /rooms/admin/00000000-0000-0000-0000-00105A8352A8/info
         *
         * Sample output: 
         * {
         *   "apiResult": [
         *     {
         *       "code": 200,
         *       "message": "OK",
         *       "success": true
         *     }
         *   ],
         *   "labels": [],
         *   "roomId": "28d85808-2229-4c27-b99b-d6783c35a125",
         *   "roomName": "Room#39",
         *   "timestamp": 1422092649353
         * }
         *
         * @param roomId  Room Id
         * @param addExternalData  Adds roomExternalData to results
         * @param fetchEvenIfDeleted  Should we return deleted rooms.   Default is false
         * @param includeWorkspacePolicyData  
         */
        public Task<WorkspaceInfoJson> GetInfoForAdminV30Async(string roomId, bool addExternalData = true, bool fetchEvenIfDeleted = false, bool includeWorkspacePolicyData = false)
        {
            // roomId goes into the path as given, with no escaping. A value holding "/", "?" or
            // "#" would change which resource is addressed. A null roomId becomes empty by
            // concatenation and yields "/rooms/admin//info".
            var resourceUri = "/rooms/admin/" + roomId + "/info";

            // Every flag is sent on every call, even at its default. The server therefore always
            // sees an explicit value and never falls back to a default of its own. Keys must match
            // the server's parameter names exactly, since they are not checked here.
            var queryParameters = new Dictionary<String, Object>
            {
                {"addExternalData", addExternalData},
                {"fetchEvenIfDeleted", fetchEvenIfDeleted},
                {"includeWorkspacePolicyData", includeWorkspacePolicyData},
            };

            // POST with a null body. All the inputs travel in the path and the query string, and
            // the JSON content type is declared anyway.
            return m_ApiRunner.SendAPIRequestAsync<WorkspaceInfoJson>(RequestMethod.POST, resourceUri, null, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, queryParameters);
        }
        /**
         * Return information about a particular room you have admin privilege on.
         *
         * <p>DESCRIPTION:</p>
         *
         * Returns information about the requested room and if the adminMode is set
         * to true you must have admin privilege on the room. If the room is based
         * in a VDR folder then the addExternalData is ignored (since there is no
         * external data for rooms mapped to VDR).
         *
         * Sample URI:
         * /rooms/00000000-0000-0000-0000-00105A8352A8/info
         *
         * Sample output if synInfo set to true: 
         * {
         *   "apiResult": [
         *     {
         *       "code": 200,
         *       "message": "OK",
         *       "success": true
         *     }
         *   ],
         *   "labels": [],
         *   "roomId": "5d1c94cd-15f1-4025-bb8f-00c4b91d7d18",
         *   "roomName": "Room#67",
         *   "syncData": {
         *     "syncEnabled": false,
         *     "syncEnabledByAdmin": false,
         *     "syncMode": "NORMAL",
         *     "timestamp": 1421348717943,
         *     "dalmedexSyncStatus": "NONE"
         *   },
         *   "timestamp": 1422257264936
         * }
         *
         * @param roomId  Room Id
         * @param addExternalData  Adds roomExternalData to results. If room is based
         * in a VDR folder then addExternalData is ignored.
         * @param adminMode  Admin mode
         * @param fetchEvenIfDeleted  Should we return deleted rooms.   Default is false
         * @param includeSyncData  Adds syncData to results
         * @param includeWorkspacePolicyData  
         */
        public WorkspaceInfoJson GetInfoV30(string roomId, bool addExternalData = true, bool adminMode = true, bool fetchEvenIfDeleted = false, bool includeSyncData = false, bool includeWorkspacePolicyData = false)
        {
            // roomId is inserted unescaped. It must be a bare id, since any "/" or "?" in it would
            // redirect the request. Null gives "/rooms//info".
            var  resourceUri = "/rooms/" + roomId + "/info";

            // All five flags are always sent. adminMode defaults to true here, so a caller without
            // admin rights on the room must pass false explicitly.
            var queryParameters = new Dictionary<String, Object>
            {
                { "addExternalData", addExternalData },
                { "adminMode", adminMode },
                { "fetchEvenIfDeleted", fetchEvenIfDeleted },
                { "includeSyncData", includeSyncData },
                { "includeWorkspacePolicyData", includeWorkspacePolicyData },
            };

            // Blocking form. It must stay in step with GetInfoV30Async in URI, method, body and
            // parameters, so both return the same result.
            return m_ApiRunner.SendAPIRequest<WorkspaceInfoJson>(RequestMethod.POST, resourceUri, null, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, queryParameters);
        }
        /**
         * Return information about a particular room you have admin privilege on.
         *
         * <p>DESCRIPTION:</p>
         *
         * Returns information about the requested room and if the adminMode is set
         * to true you must have admin privilege on the room. If the room is based
         * in a VDR folder then the addExternalData is ignored (since there is no
         * external data for rooms mapped to VDR).
         *
         * Sample URI:
         * /rooms/00000000-0000-0000-0000-00105A8352A8/info
         *
         * Sample output if synInfo set to true: 
         * {
         *   "apiResult": [
         *     {
         *       "code": 200,
         *       "message": "OK",
         *       "success": true
         *     }
         *   ],
         *   "labels": [],
         *   "roomId": "5d1c94cd-15f1-4025-bb8f-00c4b91d7d18",
         *   "roomName": "Room#67",
         *   "syncData": {
         *     "syncEnabled": false,
         *     "syncEnabledByAdmin": false,
         *     "syncMode": "NORMAL",
         *     "timestamp": 1421348717943,
         *     "dalmedexSyncStatus": "NONE"
         *   },
         *   "timestamp": 1422257264936
         * }
         *
         * @param roomId  Room Id
         * @param addExternalData  Adds roomExternalData to results. If room is based
         * in a VDR folder then addExternalData is ignored.
         * @param adminMode  Admin mode
         * @param fetchEvenIfDeleted  Should we return deleted rooms.   Default is false
         * @param includeSyncData  Adds syncData to results
         * @param includeWorkspacePolicyData  
         */
        public Task<WorkspaceInfoJson> GetInfoV30Async(string roomId, bool addExternalData = true, bool adminMode = true, bool fetchEvenIfDeleted = false, bool includeSyncData = false, bool includeWorkspacePolicyData = false)
        {
            // Same URI rule as the blocking form: roomId goes in unescaped and must not contain
            // path or query characters.
            var resourceUri = "/rooms/" + roomId + "/info";

            // Mirrors the blocking overload key for key. Adding a flag to one and not the other
            // would make the two forms disagree.
            var queryParameters = new Dictionary<String, Object>
            {
                { "addExternalData", addExternalData },
                { "adminMode", adminMode },
                { "fetchEvenIfDeleted", fetchEvenIfDeleted },
                { "includeSyncData", includeSyncData },
                { "includeWorkspacePolicyData", includeWorkspacePolicyData },
            };

            // The returned task is not awaited here. Any failure from the runner surfaces to the
            // caller through the task.
            return m_ApiRunner.SendAPIRequestAsync<WorkspaceInfoJson>(RequestMethod.POST, resourceUri, null, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, queryParameters);
        }
        /**
         * Get room info of given external room.
         *
         * <p>DESCRIPTION:</p>
         *
         * Get room info of given external room.
         *
         * <p>ERROR CODES:</p>
         *
         * <table>
         * <tr>
         * <th>Http Code</th>
         * <th>API Error Code</th>
         * <th>Description</th>
         * </tr>
         * <tr>
         *   <td>401</td>
         *   <td>KEY.PERMISSION.DENIED</td>
         *   <td>User does not has permission to access the requested room </td>
         * </tr>
         * <tr>
         *   <td>404</td>
         *   <td>UNSPECIFIC.ERROR</td>
         *   <td>Some resource is not found Possible causes: invalid room ID. </td>
         * </tr>
         * <tr>
         *   <td>500</td>
         *   <td>VAL.12080</td>
         *   <td>Internal Server Error : Bad request</td>
         * </tr>
         * </table>
         *
         * Sample URI:
         * /rooms/external/initialsync/status
         *
         * Sample input: 
         * {
         *   "initialSyncRoom": [
         *     {
         *       "roomId": "a4301ed5-45ef-4152-9c71-40e3ef6c8550",
         *       "userId": "f29673ce-0a1b-41b3-8f73-d5fa7e382d05",
         *       "workspacesVersion": 5
         *     }
         *   ]
         * }
         *
         * Sample output: 
         * {
         *   "apiResult": [
         *     {
         *       "code": 200,
         *       "message": "OK",
         *       "success": true
         *     }
         *   ],
         *   "timestamp": 1419504288579,
         *   "workspaceIds": [
         *     {
         *       "roomId": 1,
         *       "syncReady": true,
         *       "totalFiles": 1
         *     }
         *   ]
         * }
         *
         * @param json  InitialSyncRoomDataJson Object containing the external room
         * ID.
         */
        public InitialSyncStatusJson GetInitialSyncStateForExternalRoomV30(InitialSyncRoomDataJson initialSyncRoomDataJson)
        {
            var resourceUri = "/rooms/external/initialsync/status";

            // The room and user ids travel only in the body. The path is fixed, so one call can
            // ask about several rooms listed in the request object.
            return m_ApiRunner.SendAPIRequest<InitialSyncStatusJson>(RequestMethod.POST, resourceUri, initialSyncRoomDataJson, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * Get room info of given external room.
         *
         * <p>DESCRIPTION:</p>
         *
         * Get room info of given external room.
         *
         * <p>ERROR CODES:</p>
         *
         * <table>
         * <tr>
         * <th>Http Code</th>
         * <th>API Error Code</th>
         * <th>Description</th>
         * </tr>
         * <tr>
         *   <td>401</td>
         *   <td>KEY.PERMISSION.DENIED</td>
         *   <td>User does not has permission to access the requested room </td>
         * </tr>
         * <tr>
         *   <td>404</td>
         *   <td>UNSPECIFIC.ERROR</td>
         *   <td>Some resource is not found Possible causes: invalid room ID. </td>
         * </tr>
         * <tr>
         *   <td>500</td>
         *   <td>VAL.12080</td>
         *   <td>Internal Server Error : Bad request</td>
         * </tr>
         * </table>
         *
         * Sample URI:
         * /rooms/external/initialsync/status
         *
         * Sample input: 
         * {
         *   "initialSyncRoom": [
         *     {
         *       "roomId": "a4301ed5-45ef-4152-9c71-40e3ef6c8550",
         *       "userId": "f29673ce-0a1b-41b3-8f73-d5fa7e382d05",
         *       "workspacesVersion": 5
         *     }
         *   ]
         * }
         *
         * Sample output: 
         * {
         *   "apiResult": [
         *     {
         *       "code": 200,
         *       "message": "OK",
         *       "success": true
         *     }
         *   ],
         *   "timestamp": 1419504288579,
         *   "workspaceIds": [
         *     {
         *       "roomId": 1,
         *       "syncReady": true,
         *       "totalFiles": 1
         *     }
         *   ]
         * }
         *
         * @param json  InitialSyncRoomDataJson Object containing the external room
         * ID.
         */
        public Task<InitialSyncStatusJson> GetInitialSyncStateForExternalRoomV30Async(InitialSyncRoomDataJson initialSyncRoomDataJson)
        {
            var resourceUri = "/rooms/external/initialsync/status";

            // Asynchronous twin of the blocking call above. It uses the same fixed path and the
            // same body.
            return m_ApiRunner.SendAPIRequestAsync<InitialSyncStatusJson>(RequestMethod.POST, resourceUri, initialSyncRoomDataJson, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * Get invite details when inviting users to a room.
         *
         * @param emailSubject  The subject of the email
         */
        public InviteTextJson GetInviteTextV30(string emailSubject, string guid, string roomId)
        {
            // Argument order here is guid, then roomId, but the URI places roomId first. Swapping
            // the two arguments still builds a well-formed URI that names the wrong resource.
            var resourceUri = "/rooms/" + roomId + "/documents/" + guid + "/invite/list";

            // POST with no body and no query parameters, so only the path identifies the document.
            return m_ApiRunner.SendAPIRequest<InviteTextJson>(RequestMethod.POST, resourceUri, null, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * Get invite details when inviting users to a room.
         *
         * @param emailSubject  The subject of the email
         */
        public Task<InviteTextJson> GetInviteTextV30Async(string emailSubject, string guid, string roomId)
        {
            // Parameter order differs from URI order: guid comes first in the signature, roomId
            // first in the path. Callers must pass them in signature order.
            var resourceUri = "/rooms/" + roomId + "/documents/" + guid + "/invite/list";

            // Same request as the blocking overload, returned as an unawaited task.
            return m_ApiRunner.SendAPIRequestAsync<InviteTextJson>(RequestMethod.POST, resourceUri, null, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * Get invite details when inviting users to a room.
         *
         * @param emailSubject  The subject of the email
         */
        public InviteTextJson GetInviteTextV30(string emailSubject, string roomId)
        {
            // This overload addresses the room as a whole rather than one document in it. The path
            // has no "/documents/" segment.
            var resourceUri = "/rooms/" + roomId + "/invite/list";

            // POST with no body. The room id in the path is the only input sent.
            return m_ApiRunner.SendAPIRequest<InviteTextJson>(RequestMethod.POST, resourceUri, null, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * Get invite details when inviting users to a room.
         *
         * @param emailSubject  The subject of the email
         */
        public Task<InviteTextJson> GetInviteTextV30Async(string emailSubject, string roomId)
        {
            // Room-level variant, the same as the blocking form above.
            var resourceUri = "/rooms/" + roomId + "/invite/list";

            // Same request as the blocking room-level call, returned as a task.
            return m_ApiRunner.SendAPIRequestAsync<InviteTextJson>(RequestMethod.POST, resourceUri, null, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * Get permission templates for given room.
         *
         * <p>DESCRIPTION:</p>
         *
         * Get permission templates for given room.
         *
         * <p>ERROR CODES:</p>
         *
         * <table>
         * <tr>
         * <th>Http Code</th>
         * <th>API Error Code</th>
         * <th>Description</th>
         * </tr>
         * <tr>
         *   <td>401</td>
         *   <td>KEY.PERMISSION.DENIED</td>
         *   <td>User does not has permission to access the requested room </td>
         * </tr>
         * <tr>
         *   <td>404</td>
         *   <td>KEY.OBJ.NOT.FOUND</td>
         *   <td>Requested room not found. </td>
         * </tr>
         * <tr>
         *   <td>404</td>
         *   <td>UNSPECIFIC.ERROR</td>
         *   <td>Some resource is not found Possible causes: invalid room ID. </td>
         * </tr>
         * </table>
         *
         * Sample URI:  /rooms/{roomId}/permission/template/
         * Sample input URI: /rooms/c11c14c8-5660-4052-b16b-5460bc51c48d/permission/template/list
         *
         * Sample OUTPUT :
         * {
         *   "apiResult": [
         *     {
         *       "code": 200,
         *       "message": "OK",
         *       "success": true
         *     }
         *   ],
         *   "item": [
         *     {
         *       "canPrint": false,
         *       "copy": true,
         *       "delete": false,
         *       "download": false,
         *       "name": "View only no printing",
         *       "offline": true,
         *       "reshare": false,
         *       "share": false,
         *       "watermark": {
         *         "backgroundTransparency": 100,
         *         "color": "#c0c0c0",
         *         "fontSize": 12,
         *         "opacity": 30,
         *         "orientation": "Diagonal",
         *         "text": "Strictly Confidential",
         *         "textTransparency": 100
         *       }
         *     }
         *   ],
         *   "timestamp": 1421740063630
         * }
         *
         * Special and default permission will be return always.
         *
         * <p>USAGE:</p>
         *
         * Use this call to get a list of all permission available on the given
         * room.
         */
        [Obsolete]
        public BulkOperationResultJson GetPermissionTemplatesV30()
        {
            // The path is sent exactly as written, with the literal text "{roomId}", because
            // nothing is substituted into it. The method takes no parameters.
            var resourceUri = "/rooms/{roomId}/permission/template/list";

            // POST with no body and no query parameters. The result is read as
            // BulkOperationResultJson.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, resourceUri, null, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * Get permission templates for given room.
         *
         * <p>DESCRIPTION:</p>
         *
         * Get permission templates for given room.
         *
         * <p>ERROR CODES:</p>
         *
         * <table>
         * <tr>
         * <th>Http Code</th>
         * <th>API Error Code</th>
         * <th>Description</th>
         * </tr>
         * <tr>
         *   <td>401</td>
         *   <td>KEY.PERMISSION.DENIED</td>
         *   <td>User does not has permission to access the requested room </td>
         * </tr>
         * <tr>
         *   <td>404</td>
         *   <td>KEY.OBJ.NOT.FOUND</td>
         *   <td>Requested room not found. </td>
         * </tr>
         * <tr>
         *   <td>404</td>
         *   <td>UNSPECIFIC.ERROR</td>
         *   <td>Some resource is not found Possible causes: invalid room ID. </td>
         * </tr>
         * </table>
         *
         * Sample URI:  /rooms/{roomId}/permission/template/
         * Sample input URI: /rooms/c11c14c8-5660-4052-b16b-5460bc51c48d/permission/template/list
         *
         * Sample OUTPUT :
         * {
         *   "apiResult": [
         *     {
         *       "code": 200,
         *       "message": "OK",
         *       "success": true
         *     }
         *   ],
         *   "item": [
         *     {
         *       "canPrint": false,
         *       "copy": true,
         *       "delete": false,
         *       "download": false,
         *       "name": "View only no printing",
         *       "offline": true,
         *       "reshare": false,
         *       "share": false,
         *       "watermark": {
         *         "backgroundTransparency": 100,
         *         "color": "#c0c0c0",
         *         "fontSize": 12,
         *         "opacity": 30,
         *         "orientation": "Diagonal",
         *         "text": "Strictly Confidential",
         *         "textTransparency": 100
         *       }
         *     }
         *   ],
         *   "timestamp": 1421740063630
         * }
         *
         * Special and default permission will be return always.
         *
         * <p>USAGE:</p>
         *
         * Use this call to get a list of all permission available on the given
         * room.
         */
        [Obsolete]
        public Task<BulkOperationResultJson> GetPermissionTemplatesV30Async()
        {
            // Same literal path as the blocking form; nothing is substituted into it.
            var resourceUri = "/rooms/{roomId}/permission/template/list";

            // Asynchronous twin of the blocking call, with the same path and no body.
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, resourceUri, null, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * Same as /rooms/{workspaceId}/documents/{id}/permissions, with lite
         * version for iOS client.
         *
         * <p>DESCRIPTION:</p>
         *
         * Used only by the iOS client to reduce the size and amount of data on the
         * client.
         */
        public ItemListJson<EntityPermissionJson> GetPermissionsForIOSV30(string guid, string roomId)
        {
            // This is the same path as GetPermissionsV30 with "/ios" appended. The two must keep
            // sharing the prefix "/rooms/{roomId}/documents/{guid}/permissions". The signature
            // takes guid first but the URI places roomId first.
            var resourceUri = "/rooms/" + roomId + "/documents/" + guid + "/permissions/ios";

            // GET with a null body. Both ids are carried in the path only.
            return m_ApiRunner.SendAPIRequest<ItemListJson<EntityPermissionJson>>(RequestMethod.GET, resourceUri, null, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * Same as /rooms/{workspaceId}/documents/{id}/permissions, with lite
         * version for iOS client.
         *
         * <p>DESCRIPTION:</p>
         *
         * Used only by the iOS client to reduce the size and amount of data on the
         * client.
         */
        public Task<ItemListJson<EntityPermissionJson>> GetPermissionsForIOSV30Async(string guid, string roomId)
        {
            // Same "/ios" suffix rule as the blocking form. Argument order is still guid, then
            // roomId.
            var resourceUri = "/rooms/" + roomId + "/documents/" + guid + "/permissions/ios";

            // Same GET as the blocking form, returned as a task.
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<EntityPermissionJson>>(RequestMethod.GET, resourceUri, null, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * Get enabled sharing permission for the files, including owner permission.
         *
         * @param guid  The GUID of the resource
         * @return apiResult:
         * List of enable permission (active user and permission, not include"owner"
         * user), notSignedUpOnly: true/false - indicate if invite right is
         * restricted to non existing BbWS users.
         */
        public ItemListJson<EntityPermissionJson> GetPermissionsV30(string guid, string roomId)
        {
            // guid comes first in the signature, roomId first in the path. Neither is escaped, so
            // both must be bare ids.
            var resourceUri = "/rooms/" + roomId + "/documents/" + guid + "/permissions";

            // GET with no body. The result is the list type shared with the "/ios" variant.
            return m_ApiRunner.SendAPIRequest<ItemListJson<EntityPermissionJson>>(RequestMethod.GET, resourceUri, null, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * Get enabled sharing permission for the files, including owner permission.
         *
         * @param guid  The GUID of the resource
         * @return apiResult:
         * List of enable permission (active user and permission, not include"owner"
         * user), notSignedUpOnly: true/false - indicate if invite right is
         * restricted to non existing BbWS users.
         */
        public Task<ItemListJson<EntityPermissionJson>> GetPermissionsV30Async(string guid, string roomId)
        {
            // Same URI as the blocking form, including the reversed order of ids relative to the
            // signature.
            var resourceUri = "/rooms/" + roomId + "/documents/" + guid + "/permissions";

            // Asynchronous GET, otherwise identical to the blocking call.
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<EntityPermissionJson>>(RequestMethod.GET, resourceUri, null, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * List links on the given room.
         */
        public RoomLinksJson GetRoomLinksV30(string roomId)
        {
            // roomId goes in unescaped. Null gives "/rooms//links".
            var resourceUri = "/rooms/" + roomId + "/links";

            // This call is a POST even though it only reads links. It sends no body.
            return m_ApiRunner.SendAPIRequest<RoomLinksJson>(RequestMethod.POST, resourceUri, null, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * List links on the given room.
         */
        public Task<RoomLinksJson> GetRoomLinksV30Async(string roomId)
        {
            // Same unescaped room path as the blocking form.
            var resourceUri = "/rooms/" + roomId + "/links";

            // Asynchronous POST with no body, mirroring the blocking call.
            return m_ApiRunner.SendAPIRequestAsync<RoomLinksJson>(RequestMethod.POST, resourceUri, null, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Fetches tag values for the rooms named in the request body. The path is fixed, so the
        /// body alone decides which rooms are covered.
        /// </summary>
        public TagListJson GetRoomsTagValuesV30(RoomListJson roomListJson)
        {
            // Fixed path; the room list travels in the POST body.
            var resourceUri = "/rooms/tags/values/get";

            // The body object is handed to the runner as given. An empty or null room list is not
            // checked here.
            return m_ApiRunner.SendAPIRequest<TagListJson>(RequestMethod.POST, resourceUri, roomListJson, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Asynchronous twin of GetRoomsTagValuesV30, with the same path and body.
        /// </summary>
        public Task<TagListJson> GetRoomsTagValuesV30Async(RoomListJson roomListJson)
        {
            // Fixed path, as in the blocking form.
            var resourceUri = "/rooms/tags/values/get";

            // The task is returned unawaited. Errors reach the caller through it.
            return m_ApiRunner.SendAPIRequestAsync<TagListJson>(RequestMethod.POST, resourceUri, roomListJson, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * This API method returns a list of skipped rooms (identified by the
         * roomUuid property) to which the calling user has access to (or skipped
         * rooms that the calling user has even created by mistake). Workspaces
         * Portal client will use this list to avoid running the Retention Policy
         * check on unnecessary rooms.
         *
         * @param json  GetSkipRoomsForRetentionInputJson Object that includes a flag
         * that the calling will avoid deleting the rooms created by the calling
         * user.
         */
        public SkipRoomsForRetentionOutputJson GetSkipRoomUuidsForRetentionV30(GetSkipRoomsForRetentionInputJson getSkipRoomsForRetentionInputJson)
        {
            // Fixed path. Which rooms are reported is decided only by the input object in the
            // body.
            var resourceUri = "/rooms/skip/retention/list";

            // POST with the input object as its JSON body and no query parameters.
            return m_ApiRunner.SendAPIRequest<SkipRoomsForRetentionOutputJson>(RequestMethod.POST, resourceUri, getSkipRoomsForRetentionInputJson, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * This API method returns a list of skipped rooms (identified by the
         * roomUuid property) to which the calling user has access to (or skipped
         * rooms that the calling user has even created by mistake). Workspaces
         * Portal client will use this list to avoid running the Retention Policy
         * check on unnecessary rooms.
         *
         * @param json  GetSkipRoomsForRetentionInputJson Object that includes a flag
         * that the calling will avoid deleting the rooms created by the calling
         * user.
         */
        public Task<SkipRoomsForRetentionOutputJson> GetSkipRoomUuidsForRetentionV30Async(GetSkipRoomsForRetentionInputJson getSkipRoomsForRetentionInputJson)
        {
            // Same fixed path as the blocking form.
            var resourceUri = "/rooms/skip/retention/list";

            // Asynchronous twin; it sends the same body.
            return m_ApiRunner.SendAPIRequestAsync<SkipRoomsForRetentionOutputJson>(RequestMethod.POST, resourceUri, getSkipRoomsForRetentionInputJson, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * Get subdomain of given room
         *
         * <p>DESCRIPTION:</p>
         *
         * Get subdomain of given room
         *
         * <p>ERROR CODES:</p>
         *
         * <table>
         * <tr>
         * <th>Http Code</th>
         * <th>API Error Code</th>
         * <th>Description</th>
         * </tr>
         * <tr>
         *   <td>404</td>
         *   <td>UNSPECIFIC.ERROR</td>
         *   <td>Some resource is not found Possible causes: invalid room ID. </td>
         * </tr>
         * </table>
         *
         * Sample URI:
         * /rooms/unauth/subdomain/info
         *
         * Sample INPUT: 
         * {
         *   "roomId": "b7218e31-816f-45ae-97bc-edd0a748911d"
         * }
         *
         * Sample OUTPUT: 
         * {
         *   "isKbcFound": false,
         *   "isRoomFound": true,
         *   "roomId": "b7218e31-816f-45ae-97bc-edd0a748911d",
         *   "roomStatus": "ACTIVE",
         *   "scope": "HERE"
         * }
         *
         * @param json  GetSubdomainForRoomRequestJson Object
         */
        public GetSubdomainForRoomResponseJson GetSubdomainForRoomV30(GetSubdomainForRoomRequestJson getSubdomainForRoomRequestJson)
        {
            // The "unauth" segment is part of the server path and is passed through unchanged. The
            // room id goes in the body, not the path.
            var resourceUri = "/rooms/unauth/subdomain/info";

            // POST with the request object as its body. No query parameters are sent.
            return m_ApiRunner.SendAPIRequest<GetSubdomainForRoomResponseJson>(RequestMethod.POST, resourceUri, getSubdomainForRoomRequestJson, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * Get subdomain of given room
         *
         * <p>DESCRIPTION:</p>
         *
         * Get subdomain of given room
         *
         * <p>ERROR CODES:</p>
         *
         * <table>
         * <tr>
         * <th>Http Code</th>
         * <th>API Error Code</th>
         * <th>Description</th>
         * </tr>
         * <tr>
         *   <td>404</td>
         *   <td>UNSPECIFIC.ERROR</td>
         *   <td>Some resource is not found Possible causes: invalid room ID. </td>
         * </tr>
         * </table>
         *
         * Sample URI:
         * /rooms/unauth/subdomain/info
         *
         * Sample INPUT: 
         * {
         *   "roomId": "b7218e31-816f-45ae-97bc-edd0a748911d"
         * }
         *
         * Sample OUTPUT: 
         * {
         *   "isKbcFound": false,
         *   "isRoomFound": true,
         *   "roomId": "b7218e31-816f-45ae-97bc-edd0a748911d",
         *   "roomStatus": "ACTIVE",
         *   "scope": "HERE"
         * }
         *
         * @param json  GetSubdomainForRoomRequestJson Object
         */
        public Task<GetSubdomainForRoomResponseJson> GetSubdomainForRoomV30Async(GetSubdomainForRoomRequestJson getSubdomainForRoomRequestJson)
        {
            // Same fixed path as the blocking form.
            var resourceUri = "/rooms/unauth/subdomain/info";

            // Asynchronous twin, with the same body and path.
            return m_ApiRunner.SendAPIRequestAsync<GetSubdomainForRoomResponseJson>(RequestMethod.POST, resourceUri, getSubdomainForRoomRequestJson, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * Get user info for specified internal/external user.
         *
         * @param json  GetUserInfoJson Object
         */
        public GetUserInfoResponseJson GetUserInfoV30(GetUserInfoJson getUserInfoJson)
        {
            // Fixed path. The user is identified only through the body object.
            var resourceUri = "/rooms/user/info";

            // POST with the request object as its body.
            return m_ApiRunner.SendAPIRequest<GetUserInfoResponseJson>(RequestMethod.POST, resourceUri, getUserInfoJson, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * Get user info for specified internal/external user.
         *
         * @param json  GetUserInfoJson Object
         */
        public Task<GetUserInfoResponseJson> GetUserInfoV30Async(GetUserInfoJson getUserInfoJson)
        {
            // Same fixed path as the blocking form.
            var resourceUri = "/rooms/user/info";

            // Asynchronous twin of GetUserInfoV30.
            return m_ApiRunner.SendAPIRequestAsync<GetUserInfoResponseJson>(RequestMethod.POST, resourceUri, getUserInfoJson, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * Get roomId and userId of given workspacesRoomId and workspacesUserId.
         *
         * <p>DESCRIPTION:</p>
         *
         * Get roomId and userId of given workspacesRoomId and workspacesUserId.
         *
         * Sample URI:
         * /rooms/external/translateToIds
         *
         * Sample input: 
         * {
         *   "workspaceIds": [
         *     {
         *       "roomId": 94552,
         *       "userId": "d1f6b0fa-6166-49ac-be58-a3d88e4ef185",
         *       "workspacesVersion": 1
         *     },
         *     {
         *       "roomId": 22112,
         *       "userId": "fcffe9a2-ec42-48ee-bccd-027a699dbf91",
         *       "workspacesVersion": 1
         *     }
         *   ]
         * }
         *
         * Sample output: 
         * {
         *   "apiResult": [
         *     {
         *       "code": 200,
         *       "message": "OK",
         *       "success": true
         *     }
         *   ],
         *   "timestamp": 1422798297642,
         *   "workspaceIds": [
         *     {
         *       "roomId": "87c063eb-e1ae-4d0b-b4ce-7a288f0b4d41",
         *       "userId": "d1f6b0fa-6166-49ac-be58-a3d88e4ef185",
         *       "workspacesRoomId": "94552"
         *     },
         *     {
         *       "roomId": "a950a637-fea1-426d-843f-528c38f78e2f",
         *       "userId": "fcffe9a2-ec42-48ee-bccd-027a699dbf91",
         *       "workspacesRoomId": "22112"
         *     }
         *   ]
         * }
         *
         * @param json  RoomDalmedexIdsGetJson Object
         */
        public RoomDalmedexIdsResultJson GetDalmedexIdsV30(RoomDalmedexIdsGetJson roomDalmedexIdsGetJson)
        {
            // Fixed path. The ids to translate are carried in the body, so one call can translate
            // many pairs.
            var resourceUri = "/rooms/external/translateToIds";

            // POST with the ids object as its JSON body.
            return m_ApiRunner.SendAPIRequest<RoomDalmedexIdsResultJson>(RequestMethod.POST, resourceUri, roomDalmedexIdsGetJson, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * Get roomId and userId of given workspacesRoomId and workspacesUserId.
         *
         * <p>DESCRIPTION:</p>
         *
         * Get roomId and userId of given workspacesRoomId and workspacesUserId.
         *
         * Sample URI:
         * /rooms/external/translateToIds
         *
         * Sample input: 
         * {
         *   "workspaceIds": [
         *     {
         *       "roomId": 94552,
         *       "userId": "d1f6b0fa-6166-49ac-be58-a3d88e4ef185",
         *       "workspacesVersion": 1
         *     },
         *     {
         *       "roomId": 22112,
         *       "userId": "fcffe9a2-ec42-48ee-bccd-027a699dbf91",
         *       "workspacesVersion": 1
         *     }
         *   ]
         * }
         *
         * Sample output: 
         * {
         *   "apiResult": [
         *     {
         *       "code": 200,
         *       "message": "OK",
         *       "success": true
         *     }
         *   ],
         *   "timestamp": 1422798297642,
         *   "workspaceIds": [
         *     {
         *       "roomId": "87c063eb-e1ae-4d0b-b4ce-7a288f0b4d41",
         *       "userId": "d1f6b0fa-6166-49ac-be58-a3d88e4ef185",
         *       "workspacesRoomId": "94552"
         *     },
         *     {
         *       "roomId": "a950a637-fea1-426d-843f-528c38f78e2f",
         *       "userId": "fcffe9a2-ec42-48ee-bccd-027a699dbf91",
         *       "workspacesRoomId": "22112"
         *     }
         *   ]
         * }
         *
         * @param json  RoomDalmedexIdsGetJson Object
         */
        public Task<RoomDalmedexIdsResultJson> GetDalmedexIdsV30Async(RoomDalmedexIdsGetJson roomDalmedexIdsGetJson)
        {
            // Same fixed path as the blocking form.
            var resourceUri = "/rooms/external/translateToIds";

            // Asynchronous twin; it sends the same body.
            return m_ApiRunner.SendAPIRequestAsync<RoomDalmedexIdsResultJson>(RequestMethod.POST, resourceUri, roomDalmedexIdsGetJson, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * invite someone to a room. Sample URI: http://hostname/rooms/{id}/invite
         * 
         * @param roomId
         */
        public BulkOperationResultJson InviteV30(string roomId, InviteJson inviteJson)
        {
            // Room-level invite. roomId goes in unescaped and the invite details travel in the
            // body.
            var resourceUri = "/rooms/" + roomId + "/invite";

            // POST with inviteJson as its body. The result is read as BulkOperationResultJson.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, resourceUri, inviteJson, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * invite someone to a room. Sample URI: http://hostname/rooms/{id}/invite
         * 
         * @param roomId
         */
        public Task<BulkOperationResultJson> InviteV30Async(string roomId, InviteJson inviteJson)
        {
            // Same room-level path as the blocking form.
            var resourceUri = "/rooms/" + roomId + "/invite";

            // Asynchronous twin of the room-level invite.
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, resourceUri, inviteJson, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * Invite a user to share a file in a room. Sample URI:
         * http://hostname/rooms/{id}/documents/{guid}/invite
         * 
         * @param roomId
         * @param guid
         */
        public BulkOperationResultJson InviteV30(string guid, string roomId, InviteJson inviteJson)
        {
            // Document-level invite. guid comes first in the signature but second in the path.
            // This overload differs from the room-level one only by the extra guid argument, so
            // overload resolution depends on argument count.
            var resourceUri = "/rooms/" + roomId + "/documents/" + guid + "/invite";

            // POST with inviteJson as its body, as in the room-level form.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, resourceUri, inviteJson, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * Invite a user to share a file in a room. Sample URI:
         * http://hostname/rooms/{id}/documents/{guid}/invite
         * 
         * @param roomId
         * @param guid
         */
        public Task<BulkOperationResultJson> InviteV30Async(string guid, string roomId, InviteJson inviteJson)
        {
            // Same document-level path and the same reversed argument order as the blocking form.
            var resourceUri = "/rooms/" + roomId + "/documents/" + guid + "/invite";

            // Asynchronous twin of the document-level invite.
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, resourceUri, inviteJson, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * List rooms and the documents inside. This call acts like /rooms/list, but
         * also returns list of documents for each room. Sample URI:
         * http://hostname/rooms/admin/documents/listAll
         * 
         * 
         * 
         * 
         * <!-- API META {
         *   "labels": [
         *     "Admin",
         *     "Room"
         *   ],
         *   "response": {
         *     "exampleValue": {
         *       "apiResult": [
         *         {
         *           "code": 200,
         *           "message": "OK",
         *           "success": true
         *         }
         *       ],
         *       "documents": [
         *         {
         *           "createdByNameEmail": "",
         *           "createdDate": 1419974677209,
         *           "documentConversionRequired": true,
         *           "documentConversionRetryCount": 0,
         *           "documentConversionStatus": "CREATED",
         *           "documentNumPages": 0,
         *           "documentOption": "READ_WATERMARK",
         *           "documentPermissions": {
         *             "PRINT": null
         *           },
         *           "documentPreviewSet": false,
         *           "documentSize": "78812",
         *           "documentStatus": 6,
         *           "documentSyncStatus": 0,
         *           "documentThumbnailSet": false,
         *           "documentVersionComment": "",
         *           "documentVersionNumber": 1,
         *           "documentVersionSize": 78812,
         *           "documentVersionStatus": 6,
         *           "folderKey": 0,
         *           "guid": "dc827c8c-d8b7-4977-8728-dd5f431e89ad",
         *           "isDeleted": false,
         *           "isFolder": false,
         *           "isQuickLink": false,
         *           "isRemote": false,
         *           "isRetained": false,
         *           "isTransferring": false,
         *           "key": "192453",
         *           "lastOpened": 1421151288273,
         *           "lastUpdated": 1419974680671,
         *           "lastUpdatedByNameEmail": "",
         *           "name": "untitled2.doc",
         *           "pathKey": "/74452",
         *           "pathName": "/",
         *           "position": 1419974680671,
         *           "rootKey": "/74452",
         *           "rootName": "/",
         *           "serverDownloadTime": 1419974681486,
         *           "sharedDocumentPolicy": "RESHARE_INVITE_ALLOWED",
         *           "sharedWithGroup": false,
         *           "syncToMobile": "ON",
         *           "type": "DOCUMENT",
         *           "userPermissions": [
         *             "DELETE",
         *             "DOWNLOAD",
         *             "PRINT",
         *             "COPY",
         *             "OFFLINE",
         *             "SHARE",
         *             "RESHARE"
         *           ],
         *           "webViewUrl": "/workspacesweb/document/view/dc827c8c-d8b7-4977-8728-dd5f431e89ad",
         *           "wsDocumentId": "192453"
         *         }
         *       ],
         *       "labels": [],
         *       "numDocumentsTotal": 1,
         *       "numFoldersTotal": 2,
         *       "numMembers": 1,
         *       "protocolVersion": 1.7999999999999998,
         *       "rooms": [
         *         {
         *           "alias": 154329,
         *           "disasterRecovery": false,
         *           "labels": [],
         *           "masterPerm": "",
         *           "memberCount": 0,
         *           "respectGlobalBlackout": false,
         *           "roomCrypto": {
         *             "alg": "PBKDF2WithHmacSHA1",
         *             "b": false,
         *             "c": 150000,
         *             "dl": 16,
         *             "hl": 32,
         *             "k": "DES3"
         *           },
         *           "roomEvents": [
         *             {
         *               "name": "EVENT1",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT2",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT3",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT4",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT5",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             }
         *           ],
         *           "roomEvents2": [
         *             {
         *               "name": "EVENT1",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT2",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT3",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT4",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT5",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             }
         *           ],
         *           "roomId": "527632eb-18b0-4d60-9cc8-e86ee4ccc375",
         *           "roomName": "Very Old Room Demo",
         *           "roomScope": {
         *             "publicData": {}
         *           },
         *           "roomStatus": "ACTIVE"
         *         }
         *       ],
         *       "serverTouchTimeUI": 1422221871811,
         *       "timestamp": 1422222273365
         *     }
         *   }
         * }
         * --><!-- END API META -->
         */
        public RoomsDocumentsListJson ListAllRoomsDocumentsForAdminV30(RoomListJson roomListJson)
        {
            // This is the admin path. It differs from ListAllRoomsDocumentsV30 only by the
            // "/admin" segment, and both send the same body type.
            var resourceUri = "/rooms/admin/documents/listAll";

            // POST with the room list as its body. No query parameters are sent.
            return m_ApiRunner.SendAPIRequest<RoomsDocumentsListJson>(RequestMethod.POST, resourceUri, roomListJson, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * List rooms and the documents inside. This call acts like /rooms/list, but
         * also returns list of documents for each room. Sample URI:
         * http://hostname/rooms/admin/documents/listAll
         * 
         * 
         * 
         * 
         * <!-- API META {
         *   "labels": [
         *     "Admin",
         *     "Room"
         *   ],
         *   "response": {
         *     "exampleValue": {
         *       "apiResult": [
         *         {
         *           "code": 200,
         *           "message": "OK",
         *           "success": true
         *         }
         *       ],
         *       "documents": [
         *         {
         *           "createdByNameEmail": "",
         *           "createdDate": 1419974677209,
         *           "documentConversionRequired": true,
         *           "documentConversionRetryCount": 0,
         *           "documentConversionStatus": "CREATED",
         *           "documentNumPages": 0,
         *           "documentOption": "READ_WATERMARK",
         *           "documentPermissions": {
         *             "PRINT": null
         *           },
         *           "documentPreviewSet": false,
         *           "documentSize": "78812",
         *           "documentStatus": 6,
         *           "documentSyncStatus": 0,
         *           "documentThumbnailSet": false,
         *           "documentVersionComment": "",
         *           "documentVersionNumber": 1,
         *           "documentVersionSize": 78812,
         *           "documentVersionStatus": 6,
         *           "folderKey": 0,
         *           "guid": "dc827c8c-d8b7-4977-8728-dd5f431e89ad",
         *           "isDeleted": false,
         *           "isFolder": false,
         *           "isQuickLink": false,
         *           "isRemote": false,
         *           "isRetained": false,
         *           "isTransferring": false,
         *           "key": "192453",
         *           "lastOpened": 1421151288273,
         *           "lastUpdated": 1419974680671,
         *           "lastUpdatedByNameEmail": "",
         *           "name": "untitled2.doc",
         *           "pathKey": "/74452",
         *           "pathName": "/",
         *           "position": 1419974680671,
         *           "rootKey": "/74452",
         *           "rootName": "/",
         *           "serverDownloadTime": 1419974681486,
         *           "sharedDocumentPolicy": "RESHARE_INVITE_ALLOWED",
         *           "sharedWithGroup": false,
         *           "syncToMobile": "ON",
         *           "type": "DOCUMENT",
         *           "userPermissions": [
         *             "DELETE",
         *             "DOWNLOAD",
         *             "PRINT",
         *             "COPY",
         *             "OFFLINE",
         *             "SHARE",
         *             "RESHARE"
         *           ],
         *           "webViewUrl": "/workspacesweb/document/view/dc827c8c-d8b7-4977-8728-dd5f431e89ad",
         *           "wsDocumentId": "192453"
         *         }
         *       ],
         *       "labels": [],
         *       "numDocumentsTotal": 1,
         *       "numFoldersTotal": 2,
         *       "numMembers": 1,
         *       "protocolVersion": 1.7999999999999998,
         *       "rooms": [
         *         {
         *           "alias": 154329,
         *           "disasterRecovery": false,
         *           "labels": [],
         *           "masterPerm": "",
         *           "memberCount": 0,
         *           "respectGlobalBlackout": false,
         *           "roomCrypto": {
         *             "alg": "PBKDF2WithHmacSHA1",
         *             "b": false,
         *             "c": 150000,
         *             "dl": 16,
         *             "hl": 32,
         *             "k": "DES3"
         *           },
         *           "roomEvents": [
         *             {
         *               "name": "EVENT1",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT2",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT3",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT4",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT5",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             }
         *           ],
         *           "roomEvents2": [
         *             {
         *               "name": "EVENT1",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT2",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT3",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT4",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT5",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             }
         *           ],
         *           "roomId": "527632eb-18b0-4d60-9cc8-e86ee4ccc375",
         *           "roomName": "Very Old Room Demo",
         *           "roomScope": {
         *             "publicData": {}
         *           },
         *           "roomStatus": "ACTIVE"
         *         }
         *       ],
         *       "serverTouchTimeUI": 1422221871811,
         *       "timestamp": 1422222273365
         *     }
         *   }
         * }
         * --><!-- END API META -->
         */
        public Task<RoomsDocumentsListJson> ListAllRoomsDocumentsForAdminV30Async(RoomListJson roomListJson)
        {
            // Admin path, the same as the blocking form.
            var resourceUri = "/rooms/admin/documents/listAll";

            // Asynchronous twin of the admin listing.
            return m_ApiRunner.SendAPIRequestAsync<RoomsDocumentsListJson>(RequestMethod.POST, resourceUri, roomListJson, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * List rooms and the documents inside. This call acts like /rooms/list, but
         * also returns list of documents for each room. Sample URI:
         * http://hostname/rooms/documents/listAll
         * 
         * 
         * 
         * 
         * <!-- API META {
         *   "labels": [
         *     "Admin",
         *     "Room"
         *   ],
         *   "response": {
         *     "exampleValue": {
         *       "apiResult": [
         *         {
         *           "code": 200,
         *           "message": "OK",
         *           "success": true
         *         }
         *       ],
         *       "documents": [
         *         {
         *           "createdByNameEmail": "",
         *           "createdDate": 1419974677209,
         *           "documentConversionRequired": true,
         *           "documentConversionRetryCount": 0,
         *           "documentConversionStatus": "CREATED",
         *           "documentNumPages": 0,
         *           "documentOption": "READ_WATERMARK",
         *           "documentPermissions": {
         *             "PRINT": null
         *           },
         *           "documentPreviewSet": false,
         *           "documentSize": "78812",
         *           "documentStatus": 6,
         *           "documentSyncStatus": 0,
         *           "documentThumbnailSet": false,
         *           "documentVersionComment": "",
         *           "documentVersionNumber": 1,
         *           "documentVersionSize": 78812,
         *           "documentVersionStatus": 6,
         *           "folderKey": 0,
         *           "guid": "dc827c8c-d8b7-4977-8728-dd5f431e89ad",
         *           "isDeleted": false,
         *           "isFolder": false,
         *           "isQuickLink": false,
         *           "isRemote": false,
         *           "isRetained": false,
         *           "isTransferring": false,
         *           "key": "192453",
         *           "lastOpened": 1421151288273,
         *           "lastUpdated": 1419974680671,
         *           "lastUpdatedByNameEmail": "",
         *           "name": "untitled2.doc",
         *           "pathKey": "/74452",
         *           "pathName": "/",
         *           "position": 1419974680671,
         *           "rootKey": "/74452",
         *           "rootName": "/",
         *           "serverDownloadTime": 1419974681486,
         *           "sharedDocumentPolicy": "RESHARE_INVITE_ALLOWED",
         *           "sharedWithGroup": false,
         *           "syncToMobile": "ON",
         *           "type": "DOCUMENT",
         *           "userPermissions": [
         *             "DELETE",
         *             "DOWNLOAD",
         *             "PRINT",
         *             "COPY",
         *             "OFFLINE",
         *             "SHARE",
         *             "RESHARE"
         *           ],
         *           "webViewUrl": "/workspacesweb/document/view/dc827c8c-d8b7-4977-8728-dd5f431e89ad",
         *           "wsDocumentId": "192453"
         *         }
         *       ],
         *       "labels": [],
         *       "numDocumentsTotal": 1,
         *       "numFoldersTotal": 2,
         *       "numMembers": 1,
         *       "protocolVersion": 1.7999999999999998,
         *       "rooms": [
         *         {
         *           "alias": 154329,
         *           "disasterRecovery": false,
         *           "labels": [],
         *           "masterPerm": "",
         *           "memberCount": 0,
         *           "respectGlobalBlackout": false,
         *           "roomCrypto": {
         *             "alg": "PBKDF2WithHmacSHA1",
         *             "b": false,
         *             "c": 150000,
         *             "dl": 16,
         *             "hl": 32,
         *             "k": "DES3"
         *           },
         *           "roomEvents": [
         *             {
         *               "name": "EVENT1",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT2",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT3",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT4",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT5",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             }
         *           ],
         *           "roomEvents2": [
         *             {
         *               "name": "EVENT1",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT2",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT3",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT4",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT5",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             }
         *           ],
         *           "roomId": "527632eb-18b0-4d60-9cc8-e86ee4ccc375",
         *           "roomName": "Very Old Room Demo",
         *           "roomScope": {
         *             "publicData": {}
         *           },
         *           "roomStatus": "ACTIVE"
         *         }
         *       ],
         *       "serverTouchTimeUI": 1422221871811,
         *       "timestamp": 1422222273365
         *     }
         *   }
         * }
         * --><!-- END API META -->
         */
        public RoomsDocumentsListJson ListAllRoomsDocumentsV30(RoomListJson roomListJson)
        {
            // Non-admin path. It takes the same body type as the admin listing.
            var resourceUri = "/rooms/documents/listAll";

            // POST with the room list as its body.
            return m_ApiRunner.SendAPIRequest<RoomsDocumentsListJson>(RequestMethod.POST, resourceUri, roomListJson, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /**
         * List rooms and the documents inside. This call acts like /rooms/list, but
         * also returns list of documents for each room. Sample URI:
         * http://hostname/rooms/documents/listAll
         * 
         * 
         * 
         * 
         * <!-- API META {
         *   "labels": [
         *     "Admin",
         *     "Room"
         *   ],
         *   "response": {
         *     "exampleValue": {
         *       "apiResult": [
         *         {
         *           "code": 200,
         *           "message": "OK",
         *           "success": true
         *         }
         *       ],
         *       "documents": [
         *         {
         *           "createdByNameEmail": "",
         *           "createdDate": 1419974677209,
         *           "documentConversionRequired": true,
         *           "documentConversionRetryCount": 0,
         *           "documentConversionStatus": "CREATED",
         *           "documentNumPages": 0,
         *           "documentOption": "READ_WATERMARK",
         *           "documentPermissions": {
         *             "PRINT": null
         *           },
         *           "documentPreviewSet": false,
         *           "documentSize": "78812",
         *           "documentStatus": 6,
         *           "documentSyncStatus": 0,
         *           "documentThumbnailSet": false,
         *           "documentVersionComment": "",
         *           "documentVersionNumber": 1,
         *           "documentVersionSize": 78812,
         *           "documentVersionStatus": 6,
         *           "folderKey": 0,
         *           "guid": "dc827c8c-d8b7-4977-8728-dd5f431e89ad",
         *           "isDeleted": false,
         *           "isFolder": false,
         *           "isQuickLink": false,
         *           "isRemote": false,
         *           "isRetained": false,
         *           "isTransferring": false,
         *           "key": "192453",
         *           "lastOpened": 1421151288273,
         *           "lastUpdated": 1419974680671,
         *           "lastUpdatedByNameEmail": "",
         *           "name": "untitled2.doc",
         *           "pathKey": "/74452",
         *           "pathName": "/",
         *           "position": 1419974680671,
         *           "rootKey": "/74452",
         *           "rootName": "/",
         *           "serverDownloadTime": 1419974681486,
         *           "sharedDocumentPolicy": "RESHARE_INVITE_ALLOWED",
         *           "sharedWithGroup": false,
         *           "syncToMobile": "ON",
         *           "type": "DOCUMENT",
         *           "userPermissions": [
         *             "DELETE",
         *             "DOWNLOAD",
         *             "PRINT",
         *             "COPY",
         *             "OFFLINE",
         *             "SHARE",
         *             "RESHARE"
         *           ],
         *           "webViewUrl": "/workspacesweb/document/view/dc827c8c-d8b7-4977-8728-dd5f431e89ad",
         *           "wsDocumentId": "192453"
         *         }
         *       ],
         *       "labels": [],
         *       "numDocumentsTotal": 1,
         *       "numFoldersTotal": 2,
         *       "numMembers": 1,
         *       "protocolVersion": 1.7999999999999998,
         *       "rooms": [
         *         {
         *           "alias": 154329,
         *           "disasterRecovery": false,
         *           "labels": [],
         *           "masterPerm": "",
         *           "memberCount": 0,
         *           "respectGlobalBlackout": false,
         *           "roomCrypto": {
         *             "alg": "PBKDF2WithHmacSHA1",
         *             "b": false,
         *             "c": 150000,
         *             "dl": 16,
         *             "hl": 32,
         *             "k": "DES3"
         *           },
         *           "roomEvents": [
         *             {
         *               "name": "EVENT1",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT2",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT3",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT4",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT5",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             }
         *           ],
         *           "roomEvents2": [
         *             {
         *               "name": "EVENT1",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT2",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT3",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT4",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             },
         *             {
         *               "name": "EVENT5",
         *               "notificationViewAccess": "ALL_MEMBERS",
         *               "notify": true,
         *               "viewAccess": "ALL_MEMBERS",
         *               "viewUpdatedOnlyIfChanged": true
         *             }
         *           ],
         *           "roomId": "527632eb-18b0-4d60-9cc8-e86ee4ccc375",
         *           "roomName": "Very Old Room Demo",
         *           "roomScope": {
         *             "publicData": {}
         *           },
         *           "roomStatus": "ACTIVE"
         *         }
         *       ],
         *       "serverTouchTimeUI": 1422221871811,
         *       "timestamp": 1422222273365
         *     }
         *   }
         * }
         * --><!-- END API META -->
         */
        public Task<RoomsDocumentsListJson> ListAllRoomsDocumentsV30Async(RoomListJson roomListJson)
        {
            // Non-admin path, the same as the blocking form.
            var resourceUri = "/rooms/documents/listAll";

            // Asynchronous twin of the non-admin listing.
            return m_ApiRunner.SendAPIRequestAsync<RoomsDocumentsListJson>(RequestMethod.POST, resourceUri, roomListJson, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Body-driven admin listing. Filters and paging come from listDocumentsVdrJson, not from
        /// query parameters.
        /// </summary>
        public PagingItemListJson<BaseJson> ListDocumentsForAdminV30(string roomId, ListDocumentsVdrJson listDocumentsVdrJson)
        {
            // roomId goes in unescaped. The path ends in "/documents/list", unlike the GET
            // overloads, which use "/root".
            var resourceUri = "/rooms/admin/" + roomId + "/documents/list";

            // POST with the filter object as its body.
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<BaseJson>>(RequestMethod.POST, resourceUri, listDocumentsVdrJson, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Asynchronous twin of the body-driven admin listing.
        /// </summary>
        public Task<PagingItemListJson<BaseJson>> ListDocumentsForAdminV30Async(string roomId, ListDocumentsVdrJson listDocumentsVdrJson)
        {
            // Same path as the blocking form.
            var resourceUri = "/rooms/admin/" + roomId + "/documents/list";

            // Sends the same body as the blocking form, returned as a task.
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<BaseJson>>(RequestMethod.POST, resourceUri, listDocumentsVdrJson, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Query-driven admin listing. pageNumber starts at 0 by default and pageSize at 20. For
        /// example, pageNumber 2 with pageSize 20 asks the server for items 40 to 59. Neither value
        /// is range-checked here.
        /// </summary>
        public PagingItemListJson<BaseJson> ListDocumentsForAdminV30(string path, string roomId, Enums.ApiDocumentFilter filter, bool addExternalData = false, Enums.ApiFilterScope filterScope = Enums.ApiFilterScope.SPECIFIC_FOLDER, bool folders = true, bool noTags = false, Enums.ApiDocumentOrderVDR order = Enums.ApiDocumentOrderVDR.LAST_UPDATED, bool orderAscending = true, int pageNumber = 0, int pageSize = 20, bool shortJson = false)
        {
            // C# binds + tighter than ??, so the whole concatenation is built before ?? is
            // checked. A null path adds nothing, because string concatenation treats null as
            // empty. For example, path null and roomId "r1" give "/rooms/admin/r1/root", and path
            // "/a/b" gives "/rooms/admin/r1/root/a/b". The path should therefore begin with "/"
            // when it is given.
            var resourceUri = "/rooms/admin/" + roomId + "/root" + path ?? "";

            // Every option is sent on each call, even at its default, so the server never applies
            // defaults of its own. The enum values are handed to the runner as they are.
            var queryParameters = new Dictionary<String, Object>
            {
                {"addExternalData", addExternalData},
                {"filter", filter},
                {"filterScope", filterScope},
                {"folders", folders},
                {"noTags", noTags},
                {"order", order},
                {"orderAscending", orderAscending},
                {"pageNumber", pageNumber},
                {"pageSize", pageSize},
                {"shortJson", shortJson}
            };

            // GET with no body. All options travel in the query string.
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<BaseJson>>(RequestMethod.GET, resourceUri, null, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, queryParameters);
        }
        /// <summary>
        /// Asynchronous twin of the query-driven admin listing. It takes the same defaults: page 0,
        /// size 20, ordered by LAST_UPDATED ascending.
        /// </summary>
        public Task<PagingItemListJson<BaseJson>> ListDocumentsForAdminV30Async(string path, string roomId, Enums.ApiDocumentFilter filter, bool addExternalData = false, Enums.ApiFilterScope filterScope = Enums.ApiFilterScope.SPECIFIC_FOLDER, bool folders = true, bool noTags = false, Enums.ApiDocumentOrderVDR order = Enums.ApiDocumentOrderVDR.LAST_UPDATED, bool orderAscending = true, int pageNumber = 0, int pageSize = 20, bool shortJson = false)
        {
            // Same precedence as the blocking overload. The concatenation finishes before ??
            // applies, and a null path just ends the URI at "/root". Keep these two URIs identical
            // so blocking and async callers hit the same folder.
            var resourceUri = "/rooms/admin/" + roomId + "/root" + path ?? "";

            // Same keys as the blocking overload. They must be kept identical to it.
            var queryParameters = new Dictionary<String, Object>
            {
                {"addExternalData", addExternalData},
                {"filter", filter},
                {"filterScope", filterScope},
                {"folders", folders},
                {"noTags", noTags},
                {"order", order},
                {"orderAscending", orderAscending},
                {"pageNumber", pageNumber},
                {"pageSize", pageSize},
                {"shortJson", shortJson}
            };

            // Asynchronous GET, with all options in the query string.
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<BaseJson>>(RequestMethod.GET, resourceUri, null, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, queryParameters);
        }
        /// <summary>
        /// Body-driven listing, the non-admin path. Filters and paging come from the body object.
        /// </summary>
        public PagingItemListJson<BaseJson> ListDocumentsV30(string roomId, ListDocumentsVdrJson listDocumentsVdrJson)
        {
            // roomId goes in unescaped, into the "/documents/list" path.
            var resourceUri = "/rooms/" + roomId + "/documents/list";

            // POST with the filter object as its body.
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<BaseJson>>(RequestMethod.POST, resourceUri, listDocumentsVdrJson, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Asynchronous twin of the body-driven listing.
        /// </summary>
        public Task<PagingItemListJson<BaseJson>> ListDocumentsV30Async(string roomId, ListDocumentsVdrJson listDocumentsVdrJson)
        {
            // Same path as the blocking form.
            var resourceUri = "/rooms/" + roomId + "/documents/list";

            // Sends the same body, returned as a task.
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<BaseJson>>(RequestMethod.POST, resourceUri, listDocumentsVdrJson, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Query-driven listing. It differs from the admin overload by the adminMode flag, which
        /// defaults to true. A caller without admin rights must pass false. Paging starts at page 0
        /// with 20 items.
        /// </summary>
        public PagingItemListJson<BaseJson> ListDocumentsV30(string path, string roomId, Enums.ApiDocumentFilter filter, bool addExternalData = false, bool adminMode = true, Enums.ApiFilterScope filterScope = Enums.ApiFilterScope.SPECIFIC_FOLDER, bool folders = true, bool noTags = false, Enums.ApiDocumentOrderVDR order = Enums.ApiDocumentOrderVDR.LAST_UPDATED, bool orderAscending = true, int pageNumber = 0, int pageSize = 20, bool shortJson = false)
        {
            // + binds before ??, so a null path turns into nothing through string concatenation
            // and the URI ends at "/rooms/{roomId}/root". A non-null path is appended as given,
            // with no separator, so it must start with "/" itself.
            var resourceUri = "/rooms/" + roomId + "/root" + path ?? "";

            // All eleven options are sent on every call, including adminMode. Keys must match the
            // server's parameter names exactly.
            var queryParameters = new Dictionary<String, Object>
            {
                {"addExternalData", addExternalData},
                {"adminMode", adminMode},
                {"filter", filter},
                {"filterScope", filterScope},
                {"folders", folders},
                {"noTags", noTags},
                {"order", order},
                {"orderAscending", orderAscending},
                {"pageNumber", pageNumber},
                {"pageSize", pageSize},
                {"shortJson", shortJson}
            };

            // GET with no body; the query string carries every option.
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<BaseJson>>(RequestMethod.GET, resourceUri, null, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, queryParameters);
        }
        /// <summary>
        /// Asynchronous twin. Its defaults are identical, including adminMode true.
        /// </summary>
        public Task<PagingItemListJson<BaseJson>> ListDocumentsV30Async(string path, string roomId, Enums.ApiDocumentFilter filter, bool addExternalData = false, bool adminMode = true, Enums.ApiFilterScope filterScope = Enums.ApiFilterScope.SPECIFIC_FOLDER, bool folders = true, bool noTags = false, Enums.ApiDocumentOrderVDR order = Enums.ApiDocumentOrderVDR.LAST_UPDATED, bool orderAscending = true, int pageNumber = 0, int pageSize = 20, bool shortJson = false)
        {
            // Same rule as the blocking overload: a null path leaves the URI ending at "/root",
            // and a given path must carry its own leading "/". Keep this line identical to its
            // blocking twin.
            var resourceUri = "/rooms/" + roomId + "/root" + path ?? "";

            // Same keys as the blocking overload, in the same set.
            var queryParameters = new Dictionary<String, Object>
            {
                {"addExternalData", addExternalData},
                {"adminMode", adminMode},
                {"filter", filter},
                {"filterScope", filterScope},
                {"folders", folders},
                {"noTags", noTags},
                {"order", order},
                {"orderAscending", orderAscending},
                {"pageNumber", pageNumber},
                {"pageSize", pageSize},
                {"shortJson", shortJson}
            };

            // Asynchronous GET mirroring the blocking call.
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<BaseJson>>(RequestMethod.GET, resourceUri, null, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, queryParameters);
        }
        /**
         * List information on external rooms.
         *
         * <p>DESCRIPTION:</p>
         *
         * List information on external rooms.
         *
         * Sample URI:
         * /rooms/external/list
         *
         * Sample input: 
         * To list all external rooms:
         * {
         *   "listAllRooms": true
         * }
         *
         * To list specific external rooms:
         * {
         *   "roomIds": [
         *     "a4301ed5-45ef-4152-9c71-40e3ef6c8550",
         *     "d88b33f1-3b29-4e3b-8f5d-7aa32ec68ec0"
         *   ]
         * }
         *
         * Sample output: 
         * {
         *   "apiResult": [
         *     {
         *       "code": 200,
         *       "message": "OK",
         *       "success": true
         *     }
         *   ],
         *   "rooms": [
         *     {
         *       "externalEnv": "Prod",
         *       "externalType": "WD4US",
         *       "externalUserKey": "f9cb073e-e44d-4eb7-8074-9a50f18b0aae",
         *       "extraPublicData": "showcase:dev:dalmedex:WD4US",
         *       "roomId": "a4301ed5-45ef-4152-9c71-40e3ef6c8550"
         *     }
         *   ],
         *   "timestamp": 1421344329722
         * }
         *
         * @param json  ExternalRoomsGetJson Object
         */
        public ListExternalRoomsJson ListExternalRoomsV30(ExternalRoomsGetJson externalRoomsGetJson)
        {
            // Fixed path. Whether all rooms or only some are listed is decided by the body object.
            var  resourceUri = "/rooms/external/list";

            // POST with the request object as its body and no query parameters.
            return m_ApiRunner.SendAPIRequest<ListExternalRoomsJson>(RequestMethod.POST, resourceUri, externalRoomsGetJson, ApiRunner.CONTENT_TYPE_APPLICATION_JSON, APIVersion.v3_0, null, null);
        }
    }
}
