using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;
using System;
using System.Threading.Tasks;

namespace GallaVia.Workspaces.Resource
{
    public partial class Workspaces
    {
        #region Methods

        /// <summary>
        ///     Load to cache
        /// </summary>
        /// <param name="loadToCacheJson">
        /// </param>
        public BulkOperationResultJson LoadToCacheV30(LoadToCacheJson loadToCacheJson)
        {
            // The selection travels in the body, so no room segment appears in the path. Every
            // call in this class goes through m_ApiRunner as JSON against API version 3.0.
            string url = "/rooms/cache/load";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, loadToCacheJson, "application/json", APIVersion.v3_0);


        }

        /// <summary>
        ///     Load to cache
        /// </summary>
        /// <param name="loadToCacheJson">
        /// </param>
        public Task<BulkOperationResultJson> LoadToCacheV30Async(LoadToCacheJson loadToCacheJson)
        {
            // Same route and body as the blocking form; only the call style differs.
            string url = "/rooms/cache/load";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, loadToCacheJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Lock documents
        /// </summary>
        /// <param name="lockDocumentsRequestJson">Selection of passed documents.Maximum per request is 100 documents</param>
        public BulkOperationResultJson LockDocumentsV30(LockDocumentsRequestJson lockDocumentsRequestJson)
        {
            // The body selects the documents. Its own comment caps a request at 100 documents, so
            // larger selections need splitting by the caller.
            string url = "/rooms/documents/lock";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, lockDocumentsRequestJson, "application/json", APIVersion.v3_0);


        }

        /// <summary>
        /// Lock documents
        /// </summary>
        /// <param name="lockDocumentsRequestJson">Selection of passed documents.Maximum per request is 100 documents</param>
        public Task<BulkOperationResultJson> LockDocumentsV30Async(LockDocumentsRequestJson lockDocumentsRequestJson)
        {
            // Same route and limit as the blocking form.
            string url = "/rooms/documents/lock";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, lockDocumentsRequestJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Mark room as explicit
        /// </summary>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="roomExplicitJson">
        /// </param>
        public string MarkRoomAsExplicitV30(string roomId, RoomExplicitJson roomExplicitJson)
        {
            // roomId is concatenated into the path as given. It must therefore already be a valid
            // path segment, since nothing here encodes it. The reply is read as a plain string,
            // not a bulk result.
            string url = "/rooms/" + roomId + "/mark";
            return m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, url, roomExplicitJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Mark room as explicit
        /// </summary>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="roomExplicitJson">
        /// </param>
        public Task<string> MarkRoomAsExplicitV30Async(string roomId, RoomExplicitJson roomExplicitJson)
        {
            // Same route as the blocking form; the result is the raw string reply.
            string url = "/rooms/" + roomId + "/mark";
            return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, url, roomExplicitJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Mark (bulk)
        /// </summary>
        /// <param name="markDocumentsSelectionJson">
        /// </param>
        public BulkOperationResultJson MarkV30(MarkDocumentsSelectionJson markDocumentsSelectionJson)
        {
            // This form has no room in the path, so the body alone must say which rooms and
            // documents are meant.
            string url = "/rooms/documents/mark";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, markDocumentsSelectionJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Mark (bulk)
        /// </summary>
        /// <param name="markDocumentsSelectionJson">
        /// </param>
        public Task<BulkOperationResultJson> MarkV30Async(MarkDocumentsSelectionJson markDocumentsSelectionJson)
        {
            // Same route as the blocking form.
            string url = "/rooms/documents/mark";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, markDocumentsSelectionJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Mark (bulk, by the given workspace ID)
        /// </summary>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="markDocumentsSelectionVdrJson">
        /// </param>
        public BulkOperationResultJson MarkV30(string roomId, MarkDocumentsSelectionVdrJson markDocumentsSelectionVdrJson)
        {
            // This overload puts the room in the path and takes the room-scoped selection type.
            // The other overload instead uses a body that names rooms itself.
            string url = "/rooms/" + roomId + "/documents/mark";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, markDocumentsSelectionVdrJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Mark (bulk, by the given workspace ID)
        /// </summary>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="markDocumentsSelectionVdrJson">
        /// </param>
        public Task<BulkOperationResultJson> MarkV30Async(string roomId, MarkDocumentsSelectionVdrJson markDocumentsSelectionVdrJson)
        {
            // Same room-scoped route as the blocking form.
            string url = "/rooms/" + roomId + "/documents/mark";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, markDocumentsSelectionVdrJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Modify a group members and name (bulk modify)
        /// </summary>
        /// <param name="groupName">
        ///     The group name
        /// </param>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="modifyGroupJson">
        /// </param>
        public string ModifyGroupV30(string groupName, string roomId, ModifyGroupJson modifyGroupJson)
        {
            // Path order is room, then group, then "/modify". Both values are inserted unencoded,
            // so a group name holding '/' or '?' would change the route.
            string url = "/rooms/" + roomId + "/groups/" + groupName + "/modify";
            return m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, url, modifyGroupJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Modify a group members and name (bulk modify)
        /// </summary>
        /// <param name="groupName">
        ///     The group name
        /// </param>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="modifyGroupJson">
        /// </param>
        public Task<string> ModifyGroupV30Async(string groupName, string roomId, ModifyGroupJson modifyGroupJson)
        {
            // Same route as the blocking form; the reply comes back as a string.
            string url = "/rooms/" + roomId + "/groups/" + groupName + "/modify";
            return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, url, modifyGroupJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Modify a group members and name (bulk modify)
        /// </summary>
        /// <param name="modifyGroupWithGroupJson">
        /// </param>
        public string ModifyGroupV30(ModifyGroupWithGroupJson modifyGroupWithGroupJson)
        {
            // The group is named in the body, not in the path. This is the counterpart of the room
            // and group path overload.
            string url = "/rooms/group/modify";
            return m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, url, modifyGroupWithGroupJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Modify a group members and name (bulk modify)
        /// </summary>
        /// <param name="modifyGroupWithGroupJson">
        /// </param>
        public Task<string> ModifyGroupV30Async(ModifyGroupWithGroupJson modifyGroupWithGroupJson)
        {
            // Same route as the blocking form.
            string url = "/rooms/group/modify";
            return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, url, modifyGroupWithGroupJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Move
        /// </summary>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="moveAllJson">
        /// </param>
        public BulkOperationResultJson MoveAllV30(string roomId, MoveAllJson moveAllJson)
        {
            // Path ends in "moveAll", unlike "move" in MoveV30, so the two calls reach different
            // endpoints despite sharing a room segment.
            string url = "/rooms/" + roomId + "/moveAll";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, moveAllJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Move
        /// </summary>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="moveAllJson">
        /// </param>
        public Task<BulkOperationResultJson> MoveAllV30Async(string roomId, MoveAllJson moveAllJson)
        {
            // Same "moveAll" route as the blocking form.
            string url = "/rooms/" + roomId + "/moveAll";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, moveAllJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Move and rename in an expanded path across rooms
        /// </summary>
        /// <param name="moveWorkspaceDocumentJson">
        /// </param>
        public BulkOperationResultJson MoveAndRenameDocumentV30(MoveWorkspaceDocumentJson moveWorkspaceDocumentJson)
        {
            // Source and target are both described in the body, which lets a move cross rooms with
            // no room in the path.
            string url = "/rooms/documents/move";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, moveWorkspaceDocumentJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Move and rename in an expanded path across rooms
        /// </summary>
        /// <param name="moveWorkspaceDocumentJson">
        /// </param>
        public Task<BulkOperationResultJson> MoveAndRenameDocumentV30Async(MoveWorkspaceDocumentJson moveWorkspaceDocumentJson)
        {
            // Same route as the blocking form.
            string url = "/rooms/documents/move";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, moveWorkspaceDocumentJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Move
        /// </summary>
        /// <param name="guid">
        ///     File unique ID. Example:"12da9d5c-1d51-4803-bdc6-d29c29627adb"
        /// </param>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="pathOrFolderIdJson">
        /// </param>
        public BulkOperationResultJson MoveDocumentV30(string guid, string roomId, PathOrFolderIdJson pathOrFolderIdJson)
        {
            // Path order is room, then document guid, then "/move". The destination folder or path
            // comes from the body.
            string url = "/rooms/" + roomId + "/documents/" + guid + "/move";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, pathOrFolderIdJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Move
        /// </summary>
        /// <param name="guid">
        ///     File unique ID. Example:"12da9d5c-1d51-4803-bdc6-d29c29627adb"
        /// </param>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="pathOrFolderIdJson">
        /// </param>
        public Task<BulkOperationResultJson> MoveDocumentV30Async(string guid, string roomId, PathOrFolderIdJson pathOrFolderIdJson)
        {
            // Same route as the blocking form.
            string url = "/rooms/" + roomId + "/documents/" + guid + "/move";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, pathOrFolderIdJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Move folder into folder API
        /// </summary>
        /// <param name="moveFolderIntoFolderJson">
        /// </param>
        public BulkOperationResultJson MoveFolderIntoFolderV30(MoveFolderIntoFolderJson moveFolderIntoFolderJson)
        {
            // Folder source and target are both in the body; no room segment is used.
            string url = "/rooms/folders/move";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, moveFolderIntoFolderJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Move folder into folder API
        /// </summary>
        /// <param name="moveFolderIntoFolderJson">
        /// </param>
        public Task<BulkOperationResultJson> MoveFolderIntoFolderV30Async(MoveFolderIntoFolderJson moveFolderIntoFolderJson)
        {
            // Same route as the blocking form.
            string url = "/rooms/folders/move";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, moveFolderIntoFolderJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Move folder
        /// </summary>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="moveFolderJson">
        /// </param>
        public BulkOperationResultJson MoveFolderV30(string roomId, MoveFolderJson moveFolderJson)
        {
            // Room-scoped folder move. The folder details come from the body.
            string url = "/rooms/" + roomId + "/folders/move";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, moveFolderJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Move folder
        /// </summary>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="moveFolderJson">
        /// </param>
        public Task<BulkOperationResultJson> MoveFolderV30Async(string roomId, MoveFolderJson moveFolderJson)
        {
            // Same route as the blocking form.
            string url = "/rooms/" + roomId + "/folders/move";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, moveFolderJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Move
        /// </summary>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="moveJson">
        /// </param>
        public BulkOperationResultJson MoveV30(string roomId, MoveJson moveJson)
        {
            // Path ends in "/move", directly under the room; compare "moveAll" above.
            string url = "/rooms/" + roomId + "/move";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, moveJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Move
        /// </summary>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="moveJson">
        /// </param>
        public Task<BulkOperationResultJson> MoveV30Async(string roomId, MoveJson moveJson)
        {
            // Same route as the blocking form.
            string url = "/rooms/" + roomId + "/move";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, moveJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Open for all room
        /// </summary>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="openForAllRoomEditJson">
        /// </param>
        public BulkOperationResultJson OpenForAllRoomV30(string roomId, OpenForAllRoomEditJson openForAllRoomEditJson)
        {
            // The route nests "openForAllRoom/edit" under the room's documents. The body decides
            // which documents it covers.
            string url = "/rooms/" + roomId + "/documents/openForAllRoom/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, openForAllRoomEditJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Open for all room
        /// </summary>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="openForAllRoomEditJson">
        /// </param>
        public Task<BulkOperationResultJson> OpenForAllRoomV30Async(string roomId, OpenForAllRoomEditJson openForAllRoomEditJson)
        {
            // Same route as the blocking form.
            string url = "/rooms/" + roomId + "/documents/openForAllRoom/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, openForAllRoomEditJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Untag field
        /// </summary>
        /// <param name="documentGuid">
        ///     File unique ID. Example:"12da9d5c-1d51-4803-bdc6-d29c29627adb"
        /// </param>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="tagFieldJson">
        /// </param>
        public string RemoveAllTagsV30(string documentGuid, string roomId, TagFieldJson tagFieldJson)
        {
            // Path order is room, then document guid, then "untagField". The field to clear
            // travels in the body and the reply is a plain string.
            string url = "/rooms/" + roomId + "/documents/" + documentGuid + "/untagField";
            return m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, url, tagFieldJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Untag field
        /// </summary>
        /// <param name="documentGuid">
        ///     File unique ID. Example:"12da9d5c-1d51-4803-bdc6-d29c29627adb"
        /// </param>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="tagFieldJson">
        /// </param>
        public Task<string> RemoveAllTagsV30Async(string documentGuid, string roomId, TagFieldJson tagFieldJson)
        {
            // Same route as the blocking form.
            string url = "/rooms/" + roomId + "/documents/" + documentGuid + "/untagField";
            return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, url, tagFieldJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Remove classification (bulk)
        /// </summary>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="documentsSelectionJson">
        /// </param>
        [Obsolete]
        public string RemoveClassificationV30(string roomId, DocumentsSelectionJson documentsSelectionJson)
        {
            // Room-scoped removal over a document selection given in the body. The method is
            // marked Obsolete, so callers get a compiler warning.
            string url = "/rooms/" + roomId + "/documents/classification/remove";
            return m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, url, documentsSelectionJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Remove classification (bulk)
        /// </summary>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="documentsSelectionJson">
        /// </param>
        [Obsolete]
        public Task<string> RemoveClassificationV30Async(string roomId, DocumentsSelectionJson documentsSelectionJson)
        {
            // Same route as the blocking form; also marked Obsolete.
            string url = "/rooms/" + roomId + "/documents/classification/remove";
            return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, url, documentsSelectionJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Remove members from group by workspace ID
        /// </summary>
        /// <param name="groupName">
        ///     The group name
        /// </param>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="membersJson">
        /// </param>
        public BulkOperationResultJson RemoveMembersFromGroupV30(string groupName, string roomId, MembersJson membersJson)
        {
            // Room and group are in the path; the members to remove are in the body. The result is
            // a bulk result, so outcomes are reported as a whole.
            string url = "/rooms/" + roomId + "/groups/" + groupName + "/members/remove";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, membersJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Remove members from group by workspace ID
        /// </summary>
        /// <param name="groupName">
        ///     The group name
        /// </param>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="membersJson">
        /// </param>
        public Task<BulkOperationResultJson> RemoveMembersFromGroupV30Async(string groupName, string roomId, MembersJson membersJson)
        {
            // Same route as the blocking form.
            string url = "/rooms/" + roomId + "/groups/" + groupName + "/members/remove";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, membersJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Remove members from group
        /// </summary>
        /// <param name="removeMembersFromGroupJson">
        /// </param>
        public BulkOperationResultJson RemoveMembersFromGroupV30(RemoveMembersFromGroupJson removeMembersFromGroupJson)
        {
            // The group is identified in the body, not the path. This is the counterpart of the
            // room and group path overload.
            string url = "/rooms/group/members/remove";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, removeMembersFromGroupJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Remove members from group
        /// </summary>
        /// <param name="removeMembersFromGroupJson">
        /// </param>
        public Task<BulkOperationResultJson> RemoveMembersFromGroupV30Async(RemoveMembersFromGroupJson removeMembersFromGroupJson)
        {
            // Same route as the blocking form.
            string url = "/rooms/group/members/remove";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, removeMembersFromGroupJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Untag (bulk) by workspace ID
        /// </summary>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="removeDocumentsTagValuesJson">
        /// </param>
        public BulkOperationResultJson RemoveTagsV30(string roomId, RemoveDocumentsTagValuesJson removeDocumentsTagValuesJson)
        {
            // Room-scoped untag. The tag values and documents come from the body.
            string url = "/rooms/" + roomId + "/documents/untag";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, removeDocumentsTagValuesJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Untag (bulk) by workspace ID
        /// </summary>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="removeDocumentsTagValuesJson">
        /// </param>
        public Task<BulkOperationResultJson> RemoveTagsV30Async(string roomId, RemoveDocumentsTagValuesJson removeDocumentsTagValuesJson)
        {
            // Same route as the blocking form.
            string url = "/rooms/" + roomId + "/documents/untag";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, removeDocumentsTagValuesJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Remove a user from a group
        /// </summary>
        /// <param name="domain">
        ///     A domain similar to email. Example: "@DOMAIN"
        /// </param>
        /// <param name="groupName">
        ///     The group name
        /// </param>
        /// <param name="name">
        ///     The user's name
        /// </param>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        [Obsolete]
        public string RemoveUserFromGroupV30(string domain, string groupName, string name, string roomId)
        {
            // Sent as a DELETE with no body, so the path alone names the user. Domain and name are
            // separate segments, in that order, after the group name.
            string url = "/rooms/" + roomId + "/groups/" + groupName + "/users/" + domain + "/" + name ?? "";
            return m_ApiRunner.SendAPIRequest<string>(RequestMethod.DELETE, url, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Remove a user from a group
        /// </summary>
        /// <param name="domain">
        ///     A domain similar to email. Example: "@DOMAIN"
        /// </param>
        /// <param name="groupName">
        ///     The group name
        /// </param>
        /// <param name="name">
        ///     The user's name
        /// </param>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        [Obsolete]
        public Task<string> RemoveUserFromGroupV30Async(string domain, string groupName, string name, string roomId)
        {
            // Same path and verb as the blocking form. The user is identified only by roomId,
            // groupName, domain and name in the path.
            string url = "/rooms/" + roomId + "/groups/" + groupName + "/users/" + domain + "/" + name ?? "";
            return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.DELETE, url, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     [DEPRECATED] Remove a user from a room
        /// </summary>
        /// <param name="domain">
        ///     A domain similar to email. Example: "@DOMAIN"
        /// </param>
        /// <param name="name">
        ///     The user's name
        /// </param>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="listRoomEntitiesJson">
        ///     The list object contains all information that uniquely identifies the target entity.
        /// </param>
        [Obsolete]
        public string RemoveUserFromRoomDeprecatedV30(string domain, string name, string roomId, ListRoomEntitiesJson listRoomEntitiesJson)
        {
            // This DELETE carries a JSON body. The entities listed in listRoomEntitiesJson travel
            // with the request, while domain and name sit in the path.
            string url = "/rooms/" + roomId + "/removeUser/" + domain + "/" + name ?? "";
            return m_ApiRunner.SendAPIRequest<string>(RequestMethod.DELETE, url, listRoomEntitiesJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     [DEPRECATED] Remove a user from a room
        /// </summary>
        /// <param name="domain">
        ///     A domain similar to email. Example: "@DOMAIN"
        /// </param>
        /// <param name="name">
        ///     The user's name
        /// </param>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="listRoomEntitiesJson">
        ///     The list object contains all information that uniquely identifies the target entity.
        /// </param>
        [Obsolete]
        public Task<string> RemoveUserFromRoomDeprecatedV30Async(string domain, string name, string roomId, ListRoomEntitiesJson listRoomEntitiesJson)
        {
            // Same route, verb and body as the blocking form, so both stay in step if either
            // changes.
            string url = "/rooms/" + roomId + "/removeUser/" + domain + "/" + name ?? "";
            return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.DELETE, url, listRoomEntitiesJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Remove user from room API
        /// </summary>
        /// <param name="domain">
        ///     A domain similar to email. Example: "@DOMAIN"
        /// </param>
        /// <param name="name">
        ///     The user's name
        /// </param>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        [Obsolete]
        public string RemoveUserFromRoomV30(string domain, string name, string roomId)
        {
            // The removal is a POST to a path ending in "/delete", not an HTTP DELETE, and has no
            // body. The target is given entirely by roomId, domain and name.
            string url = "/rooms/" + roomId + "/users/" + domain + "/" + name + "/delete";
            return m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, url, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Remove user from room API
        /// </summary>
        /// <param name="domain">
        ///     A domain similar to email. Example: "@DOMAIN"
        /// </param>
        /// <param name="name">
        ///     The user's name
        /// </param>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        [Obsolete]
        public Task<string> RemoveUserFromRoomV30Async(string domain, string name, string roomId)
        {
            // Same POST-with-no-body route as the blocking form.
            string url = "/rooms/" + roomId + "/users/" + domain + "/" + name + "/delete";
            return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, url, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Rename
        /// </summary>
        /// <param name="guid">
        ///     File unique ID. Example:"12da9d5c-1d51-4803-bdc6-d29c29627adb"
        /// </param>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="updateDocumentJson">
        /// </param>
        public string RenameDocumentV30(string guid, string roomId, UpdateDocumentJson updateDocumentJson)
        {
            // Path order is room, then document guid, then "/rename". The new name comes from the
            // body.
            string url = "/rooms/" + roomId + "/documents/" + guid + "/rename";
            return m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, url, updateDocumentJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Rename
        /// </summary>
        /// <param name="guid">
        ///     File unique ID. Example:"12da9d5c-1d51-4803-bdc6-d29c29627adb"
        /// </param>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="updateDocumentJson">
        /// </param>
        public Task<string> RenameDocumentV30Async(string guid, string roomId, UpdateDocumentJson updateDocumentJson)
        {
            // Same route as the blocking form.
            string url = "/rooms/" + roomId + "/documents/" + guid + "/rename";
            return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, url, updateDocumentJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Rename folder
        /// </summary>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="renameFolderJson">
        /// </param>
        public string RenameFolderV30(string roomId, RenameFolderJson renameFolderJson)
        {
            // Only the room is in the path. The body must identify the folder and its new name.
            string url = "/rooms/" + roomId + "/folders/rename";
            return m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, url, renameFolderJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Rename folder
        /// </summary>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="renameFolderJson">
        /// </param>
        public Task<string> RenameFolderV30Async(string roomId, RenameFolderJson renameFolderJson)
        {
            // Same route as the blocking form.
            string url = "/rooms/" + roomId + "/folders/rename";
            return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, url, renameFolderJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Resolve Action For Folder Permission Requests API
        /// </summary>
        /// <param name="resolveActionForFolderPermissionRequestJson">
        /// </param>
        public BulkOperationResultJson ResolveActionForFolderPermissionRequestV30(ResolveActionForFolderPermissionRequestJson resolveActionForFolderPermissionRequestJson)
        {
            // The requests to resolve and the action taken are carried in the body; no room is in
            // the path.
            string url = "/rooms/folders/permissions/requests/resolve";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, resolveActionForFolderPermissionRequestJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Resolve Action For Folder Permission Requests API
        /// </summary>
        /// <param name="resolveActionForFolderPermissionRequestJson">
        /// </param>
        public Task<BulkOperationResultJson> ResolveActionForFolderPermissionRequestV30Async(ResolveActionForFolderPermissionRequestJson resolveActionForFolderPermissionRequestJson)
        {
            // Same route as the blocking form.
            string url = "/rooms/folders/permissions/requests/resolve";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, resolveActionForFolderPermissionRequestJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Restore all documents in a room recycle bin
        /// </summary>
        /// <param name="roomUuid">
        /// </param>
        public BulkOperationResultJson RestoreWorkspaceRecycleBinAllDocumentsV30(string roomUuid)
        {
            // The room is addressed by roomUuid and no body is sent. The whole recycle bin of that
            // room is restored, with the outcome reported as a bulk result.
            string url = "/rooms/" + roomUuid + "/recycleBin/restoreall";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Restore all documents in a room recycle bin
        /// </summary>
        /// <param name="roomUuid">
        /// </param>
        public Task<BulkOperationResultJson> RestoreWorkspaceRecycleBinAllDocumentsV30Async(string roomUuid)
        {
            // Same body-less POST as the blocking form.
            string url = "/rooms/" + roomUuid + "/recycleBin/restoreall";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Restore documents
        /// </summary>
        /// <param name="restoreWorkspacesRecycleBinDocumentJson">
        /// </param>
        public BulkOperationResultJson RestoreWorkspacesRecycleBinDocumentsV30(RestoreWorkspacesRecycleBinDocumentJson restoreWorkspacesRecycleBinDocumentJson)
        {
            // The body names the documents to restore across rooms; no room is in the path.
            string url = "/rooms/recycleBin/documents/restore";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, restoreWorkspacesRecycleBinDocumentJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Restore documents
        /// </summary>
        /// <param name="restoreWorkspacesRecycleBinDocumentJson">
        /// </param>
        public Task<BulkOperationResultJson> RestoreWorkspacesRecycleBinDocumentsV30Async(RestoreWorkspacesRecycleBinDocumentJson restoreWorkspacesRecycleBinDocumentJson)
        {
            // Same route as the blocking form.
            string url = "/rooms/recycleBin/documents/restore";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, restoreWorkspacesRecycleBinDocumentJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Restore workspaces
        /// </summary>
        /// <param name="restoreWorkspacesRecycleBinWorkspacesJson">
        /// </param>
        public BulkOperationResultJson RestoreWorkspacesRecycleBinWorkspacesV30(RestoreWorkspacesRecycleBinWorkspacesJson restoreWorkspacesRecycleBinWorkspacesJson)
        {
            // This restores whole rooms from the recycle bin. The body lists the rooms.
            string url = "/rooms/recycleBin/rooms/restore";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, restoreWorkspacesRecycleBinWorkspacesJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Restore workspaces
        /// </summary>
        /// <param name="restoreWorkspacesRecycleBinWorkspacesJson">
        /// </param>
        public Task<BulkOperationResultJson> RestoreWorkspacesRecycleBinWorkspacesV30Async(RestoreWorkspacesRecycleBinWorkspacesJson restoreWorkspacesRecycleBinWorkspacesJson)
        {
            // Same route as the blocking form.
            string url = "/rooms/recycleBin/rooms/restore";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, restoreWorkspacesRecycleBinWorkspacesJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        ///     Revoke permissions
        /// </summary>
        /// <param name="roomId">
        ///     All workspaces in Watermarked format will have a unique identifier which is the "roomId". For
        ///     custom WorkAssure repositories will not exist.
        /// </param>
        /// <param name="vdrRevokePermissionJson">
        /// </param>
        public BulkOperationResultJson RevokePermissionsV30(string roomId, VdrRevokePermissionJson vdrRevokePermissionJson)
        {
            // Room-scoped revoke over documents. The permissions and targets are given in the
            // body.
            string url = "/rooms/" + roomId + "/documents/permissions/revoke";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, vdrRevokePermissionJson, "application/json", APIVersion.v3_0);
        }

        #endregion Methods
    }
}
