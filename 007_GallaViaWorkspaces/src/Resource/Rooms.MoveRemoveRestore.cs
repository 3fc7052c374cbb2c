using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;
using System;
using System.Linq;
using System.Threading.Tasks;
using ICSharpCode.SharpZipLib.Zip;
using System.Web;

namespace GallaVia.Workspaces.Resource
{
    public partial class Rooms
    {
        /// <summary>Synchronously adding documents to cache.</summary>
        public BulkOperationResultJson LoadToCacheV30(LoadToCacheJson loadToCacheJson)
        {
            String path = "/rooms/cache/load";
            // Each call here sends JSON with the API version fixed at v3_0. Changing the version
            // or content type on one form of a call without the other would make the blocking and
            // task-based forms diverge.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, (object)loadToCacheJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>Synchronously adding documents to cache.</summary>
        public Task<BulkOperationResultJson> LoadToCacheV30Async(LoadToCacheJson loadToCacheJson)
        {
            String path = "/rooms/cache/load";
            // This returns the runner's task directly, without awaiting it, so any failure
            // surfaces to the caller when that task is awaited.
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, (object)loadToCacheJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>Lock wrapped documents.</summary>
        public BulkOperationResultJson LockDocumentsV30(LockDocumentsRequestJson lockDocumentsRequestJson)
        {
            String path = "/rooms/documents/lock";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, (object)lockDocumentsRequestJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>Lock wrapped documents.</summary>
        public Task<BulkOperationResultJson> LockDocumentsV30Async(LockDocumentsRequestJson lockDocumentsRequestJson)
        {
            String path = "/rooms/documents/lock";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, (object)lockDocumentsRequestJson, "application/json", APIVersion.v3_0);
        }
        /// Mark a room as explicit or not.
        public String MarkRoomAsExplicitV30(String roomId, RoomExplicitJson roomExplicitJson)
        {
            // The room id is concatenated into the path verbatim, with no encoding. A null id
            // becomes an empty string under C# concatenation, giving "/rooms//mark". Callers must
            // pass a value that is already a valid single path segment.
            String path = "/rooms/" + roomId + "/mark";
            return m_ApiRunner.SendAPIRequest<String>(RequestMethod.POST, path, (object)roomExplicitJson, "application/json", APIVersion.v3_0);
        }

        /// Mark a room as explicit or not.
        public Task<String> MarkRoomAsExplicitV30Async(String roomId, RoomExplicitJson roomExplicitJson)
        {
            String path = "/rooms/" + roomId + "/mark";
            return m_ApiRunner.SendAPIRequestAsync<String>(RequestMethod.POST, path, (object)roomExplicitJson, "application/json", APIVersion.v3_0);
        }
        /// Mark wrapped documents across several workspaces.
        public BulkOperationResultJson MarkV30(MarkDocumentsSelectionJson markDocumentsSelectionJson)
        {
            String path = "/rooms/documents/mark";
            // This overload marks documents across workspaces and takes no room id. The
            // room-scoped overload below differs only by its path and body type.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, (object)markDocumentsSelectionJson, "application/json", APIVersion.v3_0);
        }

        /// Mark wrapped documents across several workspaces.
        public Task<BulkOperationResultJson> MarkV30Async(MarkDocumentsSelectionJson markDocumentsSelectionJson)
        {
            String path = "/rooms/documents/mark";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, (object)markDocumentsSelectionJson, "application/json", APIVersion.v3_0);
        }
        /// Mark wrapped documents in a room.
        public BulkOperationResultJson MarkV30(String roomId, MarkDocumentsSelectionVdrJson markDocumentsSelectionVdrJson)
        {
            // The room-scoped mark uses MarkDocumentsSelectionVdrJson. Passing the cross-workspace
            // body type here will not compile, which keeps the two overloads apart.
            String path = "/rooms/" + roomId + "/documents/mark";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, (object)markDocumentsSelectionVdrJson, "application/json", APIVersion.v3_0);
        }

        /// Mark wrapped documents in a room.
        public Task<BulkOperationResultJson> MarkV30Async(String roomId, MarkDocumentsSelectionVdrJson markDocumentsSelectionVdrJson)
        {
            String path = "/rooms/" + roomId + "/documents/mark";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, (object)markDocumentsSelectionVdrJson, "application/json", APIVersion.v3_0);
        }
        /// Modify a group's name, add/remove members from a group according to identifiers given in the request body.
        public String ModifyGroupV30(String groupName, String roomId, ModifyGroupJson modifyGroupJson)
        {
            // The group name sits between the room id and "/modify" with no encoding. A name
            // containing '/' or '?' would change which path the request targets, so callers must
            // pass a segment-safe value.
            String path = "/rooms/" + roomId + "/groups/" + groupName + "/modify";
            return m_ApiRunner.SendAPIRequest<String>(RequestMethod.POST, path, (object)modifyGroupJson, "application/json", APIVersion.v3_0);
        }

        /// Modify a group's name, add/remove members from a group according to identifiers given in the request body.
        public Task<String> ModifyGroupV30Async(String groupName, String roomId, ModifyGroupJson modifyGroupJson)
        {
            String path = "/rooms/" + roomId + "/groups/" + groupName + "/modify";
            return m_ApiRunner.SendAPIRequestAsync<String>(RequestMethod.POST, path, (object)modifyGroupJson, "application/json", APIVersion.v3_0);
        }
        /// Modify group name (according to group id), add/remove/delete members from a group according to identifiers given in the request body.
        public String ModifyGroupV30(ModifyGroupWithGroupJson modifyGroupWithGroupJson)
        {
            // This overload identifies the room and group in the body instead of the path. That is
            // why it takes only the JSON object and uses the fixed "/rooms/group/modify" path.
            String path = "/rooms/group/modify";
            return m_ApiRunner.SendAPIRequest<String>(RequestMethod.POST, path, (object)modifyGroupWithGroupJson, "application/json", APIVersion.v3_0);
        }

        /// Modify group name (according to group id), add/remove/delete members from a group according to identifiers given in the request body.
        public Task<String> ModifyGroupV30Async(ModifyGroupWithGroupJson modifyGroupWithGroupJson)
        {
            String path = "/rooms/group/modify";
            return m_ApiRunner.SendAPIRequestAsync<String>(RequestMethod.POST, path, (object)modifyGroupWithGroupJson, "application/json", APIVersion.v3_0);
        }
        /// Move all the content from a room/folder to a folder in the destination room (according to body).
        public BulkOperationResultJson MoveAllV30(String roomId, MoveAllJson moveAllJson)
        {
            // The destination is taken from the body. The room id in the path is only the source.
            String path = "/rooms/" + roomId + "/moveAll";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, (object)moveAllJson, "application/json", APIVersion.v3_0);
        }

        /// Move all the content from a room/folder to a folder in the destination room (according to body).
        public Task<BulkOperationResultJson> MoveAllV30Async(String roomId, MoveAllJson moveAllJson)
        {
            String path = "/rooms/" + roomId + "/moveAll";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, (object)moveAllJson, "application/json", APIVersion.v3_0);
        }
        /// Synchronously move and rename workspaces-wrapped document.
        public BulkOperationResultJson MoveAndRenameDocumentV30(MoveWorkspaceDocumentJson moveWorkspaceDocumentJson)
        {
            // Moving and renaming happen in one request. The target location and new name both
            // come from the body.
            String path = "/rooms/documents/move";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, (object)moveWorkspaceDocumentJson, "application/json", APIVersion.v3_0);
        }

        /// Synchronously move and rename workspaces-wrapped document.
        public Task<BulkOperationResultJson> MoveAndRenameDocumentV30Async(MoveWorkspaceDocumentJson moveWorkspaceDocumentJson)
        {
            String path = "/rooms/documents/move";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, (object)moveWorkspaceDocumentJson, "application/json", APIVersion.v3_0);
        }
        /// Move document in the vdr and rename if requested.
        public BulkOperationResultJson MoveDocumentV30(String guid, String roomId, PathOrFolderIdJson pathOrFolderIdJson)
        {
            // The order is room id, then document guid. The parameter list puts the guid first, so
            // positional callers must not assume the argument order matches the path order.
            String path = "/rooms/" + roomId + "/documents/" + guid + "/move";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, (object)pathOrFolderIdJson, "application/json", APIVersion.v3_0);
        }

        /// Move document in the vdr and rename if requested.
        public Task<BulkOperationResultJson> MoveDocumentV30Async(String guid, String roomId, PathOrFolderIdJson pathOrFolderIdJson)
        {
            String path = "/rooms/" + roomId + "/documents/" + guid + "/move";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, (object)pathOrFolderIdJson, "application/json", APIVersion.v3_0);
        }
        /// Move folder into another folder.
        public BulkOperationResultJson MoveFolderIntoFolderV30(MoveFolderIntoFolderJson moveFolderIntoFolderJson)
        {
            // No room id appears here. Both the source and target folders are named in the body.
            String path = "/rooms/folders/move";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, (object)moveFolderIntoFolderJson, "application/json", APIVersion.v3_0);
        }

        /// Move folder into another folder.
        public Task<BulkOperationResultJson> MoveFolderIntoFolderV30Async(MoveFolderIntoFolderJson moveFolderIntoFolderJson)
        {
            String path = "/rooms/folders/move";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, (object)moveFolderIntoFolderJson, "application/json", APIVersion.v3_0);
        }
        /// Synchronously move VDR folder to given target (move to root is not supported).
        public BulkOperationResultJson MoveFolderV30(String roomId, MoveFolderJson moveFolderJson)
        {
            // Per the summary, the target in the body must not be the room root.
            String path = "/rooms/" + roomId + "/folders/move";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, (object)moveFolderJson, "application/json", APIVersion.v3_0);
        }

        /// Synchronously move VDR folder to given target (move to root is not supported).
        public Task<BulkOperationResultJson> MoveFolderV30Async(String roomId, MoveFolderJson moveFolderJson)
        {
            String path = "/rooms/" + roomId + "/folders/move";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, (object)moveFolderJson, "application/json", APIVersion.v3_0);
        }
        /// Move a room to other domain /location .
        public BulkOperationResultJson MoveV30(String roomId, MoveJson moveJson)
        {
            // The target domain or location is read from the body. The path carries only the room
            // being moved.
            String path = "/rooms/" + roomId + "/move";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, (object)moveJson, "application/json", APIVersion.v3_0);
        }

        /// Move a room to other domain /location .
        public Task<BulkOperationResultJson> MoveV30Async(String roomId, MoveJson moveJson)
        {
            String path = "/rooms/" + roomId + "/move";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, (object)moveJson, "application/json", APIVersion.v3_0);
        }
        /// Open a document from internal properties room to the shared room as edit using the open-for-all mechanism.
        public BulkOperationResultJson OpenForAllRoomV30(String roomId, OpenForAllRoomEditJson openForAllRoomEditJson)
        {
            // The last two segments, "openForAllRoom/edit", select the edit mode. They are fixed
            // here and not read from the body.
            String path = "/rooms/" + roomId + "/documents/openForAllRoom/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, (object)openForAllRoomEditJson, "application/json", APIVersion.v3_0);
        }

        /// Open a document from internal properties room to the shared room as edit using the open-for-all mechanism.
        public Task<BulkOperationResultJson> OpenForAllRoomV30Async(String roomId, OpenForAllRoomEditJson openForAllRoomEditJson)
        {
            String path = "/rooms/" + roomId + "/documents/openForAllRoom/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, (object)openForAllRoomEditJson, "application/json", APIVersion.v3_0);
        }
        ///Untag a specific field from the document. By adding this field to the content of the request you can untag tags in custom fields only.
        public String RemoveAllTagsV30(String documentGuid, String roomId, TagFieldJson tagFieldJson)
        {
            // The document guid is placed after the room id, although it is the first parameter.
            // The endpoint is "untagField", not the "untag" bulk endpoint used by RemoveTagsV30.
            String path = "/rooms/" + roomId + "/documents/" + documentGuid + "/untagField";
            return m_ApiRunner.SendAPIRequest<String>(RequestMethod.POST, path, (object)tagFieldJson, "application/json", APIVersion.v3_0);
        }

        ///Untag a specific field from the document. By adding this field to the content of the request you can untag tags in custom fields only.
        public Task<String> RemoveAllTagsV30Async(String documentGuid, String roomId, TagFieldJson tagFieldJson)
        {
            String path = "/rooms/" + roomId + "/documents/" + documentGuid + "/untagField";
            return m_ApiRunner.SendAPIRequestAsync<String>(RequestMethod.POST, path, (object)tagFieldJson, "application/json", APIVersion.v3_0);
        }
        /// Determines whether or not to remove classification from user's wrapped documents.
        [Obsolete]
        public String RemoveClassificationV30(String roomId, DocumentsSelectionJson documentsSelectionJson)
        {
            // This call is marked Obsolete, so callers get a compiler warning. The path and body
            // still match the task-based form below.
            String path = "/rooms/" + roomId + "/documents/classification/remove";
            return m_ApiRunner.SendAPIRequest<String>(RequestMethod.POST, path, (object)documentsSelectionJson, "application/json", APIVersion.v3_0);
        }

        /// Determines whether or not to remove classification from user's wrapped documents.
        [Obsolete]
        public Task<String> RemoveClassificationV30Async(String roomId, DocumentsSelectionJson documentsSelectionJson)
        {
            String path = "/rooms/" + roomId + "/documents/classification/remove";
            return m_ApiRunner.SendAPIRequestAsync<String>(RequestMethod.POST, path, (object)documentsSelectionJson, "application/json", APIVersion.v3_0);
        }
		/// Remove separate members from a group.
        public BulkOperationResultJson RemoveMembersFromGroupV30(String groupName, String roomId, MembersJson membersJson)
        {
            // The room-scoped form takes the group name in the path and the member list in the
            // body.
            String path = "/rooms/" + roomId + "/groups/" + groupName + "/members/remove";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, (object)membersJson, "application/json", APIVersion.v3_0);
        }

        /// Remove separate members from a group.
        public Task<BulkOperationResultJson> RemoveMembersFromGroupV30Async(String groupName, String roomId, MembersJson membersJson)
        {
            String path = "/rooms/" + roomId + "/groups/" + groupName + "/members/remove";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, (object)membersJson, "application/json", APIVersion.v3_0);
        }
        ///Remove specific members from a group according to their identifiers specified in the body request. Either a name or id.
        public BulkOperationResultJson RemoveMembersFromGroupV30(RemoveMembersFromGroupJson removeMembersFromGroupJson)
        {
            // The global form puts everything, including the group, in the body. It returns the
            // same BulkOperationResultJson, so callers can handle both results alike.
            String path = "/rooms/group/members/remove";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, (object)removeMembersFromGroupJson, "application/json", APIVersion.v3_0);
        }

        ///Remove specific members from a group according to their identifiers specified in the body request. Either a name or id.
        public Task<BulkOperationResultJson> RemoveMembersFromGroupV30Async(RemoveMembersFromGroupJson removeMembersFromGroupJson)
        {
            String path = "/rooms/group/members/remove";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, (object)removeMembersFromGroupJson, "application/json", APIVersion.v3_0);
        }
        /// Remove tags from documents.
        public BulkOperationResultJson RemoveTagsV30(string roomId, RemoveDocumentsTagValuesJson removeDocumentsTagValuesJson)
        {
            // This is the bulk untag endpoint. The tag values and document selection come only
            // from the body.
            String path = "/rooms/" + roomId + "/documents/untag";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, (object)removeDocumentsTagValuesJson, "application/json", APIVersion.v3_0);
        }

        /// Remove tags from documents.
        public Task<BulkOperationResultJson> RemoveTagsV30Async(string roomId, RemoveDocumentsTagValuesJson removeDocumentsTagValuesJson)
        {
            String path = "/rooms/" + roomId + "/documents/untag";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, (object)removeDocumentsTagValuesJson, "application/json", APIVersion.v3_0);
        }
		/// Remove a user from a group according to the given name and domain.
        [Obsolete]
        public String RemoveUserFromGroupV30(String domain, String groupName, String name, String roomId)
        {
            // Domain and name fill two consecutive segments of this path, in that order, after the
            // group name. Swapping the domain and name arguments still builds a well-formed path
            // but addresses a different user. The trailing empty string adds nothing to the path.
            String path = "/rooms/" + roomId + "/groups/" + groupName + "/users/" + domain + "/" + name + "";
            // This DELETE sends no body; the null payload is passed through to the runner
            // unchanged, the same as the bodiless POST calls in this class.
            return m_ApiRunner.SendAPIRequest<String>(RequestMethod.DELETE, path, (object)null, "application/json", APIVersion.v3_0);
        }

        /// Remove a user from a group according to the given name and domain.
        [Obsolete]
        public Task<String> RemoveUserFromGroupV30Async(String domain, String groupName, String name, String roomId)
        {
            String path = "/rooms/" + roomId + "/groups/" + groupName + "/users/" + domain + "/" + name + "";
            return m_ApiRunner.SendAPIRequestAsync<String>(RequestMethod.DELETE, path, (object)null, "application/json", APIVersion.v3_0);
        }
        /// Remove a user from the room according to the given name and domain.
        [Obsolete]
        public String RemoveUserFromRoomDeprecatedV30(String domain, String name, String roomId, ListRoomEntitiesJson listRoomEntitiesJson)
        {
            String path = "/rooms/" + roomId + "/removeUser/" + domain + "/" + name + "";
            // Unlike the other DELETE in this class, this one carries a JSON body. The removeUser
            // path form must stay in step with the async twin below, because the two are called
            // interchangeably.
            return m_ApiRunner.SendAPIRequest<String>(RequestMethod.DELETE, path, (object)listRoomEntitiesJson, "application/json", APIVersion.v3_0);
        }

        /// Remove a user from the room according to the given name and domain.
        [Obsolete]
        public Task<String> RemoveUserFromRoomDeprecatedV30Async(String domain, String name, String roomId, ListRoomEntitiesJson listRoomEntitiesJson)
        {
            String path = "/rooms/" + roomId + "/removeUser/" + domain + "/" + name + "";
            return m_ApiRunner.SendAPIRequestAsync<String>(RequestMethod.DELETE, path, (object)listRoomEntitiesJson, "application/json", APIVersion.v3_0);
        }
        /// Remove a user from the room according to the given name and domain.
        [Obsolete]
        public String RemoveUserFromRoomV30(String domain, String name, String roomId)
        {
            // This variant removes the same user by POST to a path ending in "/delete". Its
            // domain/name order matches RemoveUserFromRoomDeprecatedV30, but it takes no body.
            String path = "/rooms/" + roomId + "/users/" + domain + "/" + name + "/delete";
            return m_ApiRunner.SendAPIRequest<String>(RequestMethod.POST, path, (object)null, "application/json", APIVersion.v3_0);
        }

        /// Remove a user from the room according to the given name and domain.
        [Obsolete]
        public Task<String> RemoveUserFromRoomV30Async(String domain, String name, String roomId)
        {
            String path = "/rooms/" + roomId + "/users/" + domain + "/" + name + "/delete";
            return m_ApiRunner.SendAPIRequestAsync<String>(RequestMethod.POST, path, (object)null, "application/json", APIVersion.v3_0);
        }
        ///Synchronously rename wrapped document.
        public String RenameDocumentV30(String guid, String roomId, UpdateDocumentJson updateDocumentJson)
        {
            String path = "/rooms/" + roomId + "/documents/" + guid + "/rename";
            // Both the blocking and task forms of this rename return a String, unlike the move
            // calls, which return BulkOperationResultJson.
            return m_ApiRunner.SendAPIRequest<String>(RequestMethod.POST, path, (object)updateDocumentJson, "application/json", APIVersion.v3_0);
        }

        ///Synchronously rename wrapped document.
        public Task<String> RenameDocumentV30Async(String guid, String roomId, UpdateDocumentJson updateDocumentJson)
        {
            String path = "/rooms/" + roomId + "/documents/" + guid + "/rename";
            return m_ApiRunner.SendAPIRequestAsync<String>(RequestMethod.POST, path, (object)updateDocumentJson, "application/json", APIVersion.v3_0);
        }
		/// Asynchronously rename folder in the vdr.
        public String RenameFolderV30(String roomId, RenameFolderJson renameFolderJson)
        {
            // The folder to rename and its new name are given in the body. Only the room comes
            // from the path.
            String path = "/rooms/" + roomId + "/folders/rename";
            return m_ApiRunner.SendAPIRequest<String>(RequestMethod.POST, path, (object)renameFolderJson, "application/json", APIVersion.v3_0);
        }

        /// Asynchronously rename folder in the vdr.
        public Task<String> RenameFolderV30Async(String roomId, RenameFolderJson renameFolderJson)
        {
            String path = "/rooms/" + roomId + "/folders/rename";
            return m_ApiRunner.SendAPIRequestAsync<String>(RequestMethod.POST, path, (object)renameFolderJson, "application/json", APIVersion.v3_0);
        }
        /// Resolve an action on a folder permission request/s. Approve - will create a permission to the user and update request status to approved, reject - only update request status for the request to rejected.
        public BulkOperationResultJson ResolveActionForFolderPermissionRequestV30(ResolveActionForFolderPermissionRequestJson resolveActionForFolderPermissionRequestJson)
        {
            // Approve and reject requests share this one endpoint. The body decides the action,
            // and only approve grants a permission.
            String path = "/rooms/folders/permissions/requests/resolve";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, (object)resolveActionForFolderPermissionRequestJson, "application/json", APIVersion.v3_0);
        }

        /// Resolve an action on a folder permission request/s. Approve - will create a permission to the user and update request status to approved, reject - only update request status for the request to rejected.
        public Task<BulkOperationResultJson> ResolveActionForFolderPermissionRequestV30Async(ResolveActionForFolderPermissionRequestJson resolveActionForFolderPermissionRequestJson)
        {
            String path = "/rooms/folders/permissions/requests/resolve";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, (object)resolveActionForFolderPermissionRequestJson, "application/json", APIVersion.v3_0);
        }
        /// Restore all documents in workspace's recycle bin.
        public BulkOperationResultJson RestoreWorkspaceRecycleBinAllDocumentsV30(String roomUuid)
        {
            // This path is built from a room UUID rather than a room id. No body is sent, so every
            // document in that room's recycle bin is targeted.
            String path = "/rooms/" + roomUuid + "/recycleBin/restoreall";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, (object)null, "application/json", APIVersion.v3_0);
        }

        /// Restore all documents in workspace's recycle bin.
        public Task<BulkOperationResultJson> RestoreWorkspaceRecycleBinAllDocumentsV30Async(String roomUuid)
        {
            String path = "/rooms/" + roomUuid + "/recycleBin/restoreall";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, (object)null, "application/json", APIVersion.v3_0);
        }
        /// Restore workspaces documents from recycle bin.
        public BulkOperationResultJson RestoreWorkspacesRecycleBinDocumentsV30(RestoreWorkspacesRecycleBinDocumentJson restoreWorkspacesRecycleBinDocumentJson)
        {
            // The documents to restore, and the rooms they belong to, are given in the body. No
            // room appears in the path.
            String path = "/rooms/recycleBin/documents/restore";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, (object)restoreWorkspacesRecycleBinDocumentJson, "application/json", APIVersion.v3_0);
        }

        /// Restore workspaces documents from recycle bin.
        public Task<BulkOperationResultJson> RestoreWorkspacesRecycleBinDocumentsV30Async(RestoreWorkspacesRecycleBinDocumentJson restoreWorkspacesRecycleBinDocumentJson)
        {
            String path = "/rooms/recycleBin/documents/restore";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, (object)restoreWorkspacesRecycleBinDocumentJson, "application/json", APIVersion.v3_0);
        }
        /// Restore workspaces from recycle bin.
        public BulkOperationResultJson RestoreWorkspacesRecycleBinWorkspacesV30(RestoreWorkspacesRecycleBinWorkspacesJson restoreWorkspacesRecycleBinWorkspacesJson)
        {
            // The segment "rooms" appears twice here. The second is the recycle-bin collection of
            // rooms, not the base resource.
            String path = "/rooms/recycleBin/rooms/restore";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, (object)restoreWorkspacesRecycleBinWorkspacesJson, "application/json", APIVersion.v3_0);
        }

        /// Restore workspaces from recycle bin.
        public Task<BulkOperationResultJson> RestoreWorkspacesRecycleBinWorkspacesV30Async(RestoreWorkspacesRecycleBinWorkspacesJson restoreWorkspacesRecycleBinWorkspacesJson)
        {
            String path = "/rooms/recycleBin/rooms/restore";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, (object)restoreWorkspacesRecycleBinWorkspacesJson, "application/json", APIVersion.v3_0);
        }
        /// Revoke a permission, propagate to sharing in other rooms with full remove (unsync) like sharing from the Workspaces portal.
        public BulkOperationResultJson RevokePermissionsV30(String roomId, VdrRevokePermissionJson vdrRevokePermissionJson)
        {
            // This request is sent in blocking form only. Revocation is carried to other rooms by
            // the service, not by anything done here.
            String path = "/rooms/" + roomId + "/documents/permissions/revoke";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, (object)vdrRevokePermissionJson, "application/json", APIVersion.v3_0);
        }
    }
}
